/*
 * Gives a radio button a configurable pair of checked colors. Becoming checked saves its current
 * colors and applies that pair, and becoming unchecked restores the saved colors. Both branches
 * share the two snapshot fields, so a restore relies on an earlier check having filled them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WatchBPOfficeControl
{
    public class WatchBPRadioBtn : RadioButton
    {        
        private Color backColorChecked = ColorTranslator.FromHtml("0x647D87");
        private Color foreColorChecked = Color.White;

        private Color oriBackColor;
        private Color oriForeColor;
        public Color BackColorChecked
        {
            get
            {
                return this.backColorChecked;
            }
            set
            {
                this.backColorChecked = value;
            }
        }
        public Color ForeColorChecked
        {
            get
            {
                return this.foreColorChecked;
            }
            set
            {
                this.foreColorChecked = value;
            }
        }
        
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // Selecting another radio button in the same group also unchecks this one, which runs
            // this handler with Checked false and takes the restore branch.
            if (this.Checked == true)
            {
                oriBackColor = this.BackColor;
                oriForeColor = this.ForeColor;
                this.BackColor = this.BackColorChecked;
                this.ForeColor = this.ForeColorChecked;
            }
            else
            {
                this.BackColor = oriBackColor;
                this.ForeColor = oriForeColor;
            }
        }

            
    }
}
