/*
 * Changes a button's back and fore colors to a configurable hover pair while the pointer is over
 * it, and puts the earlier colors back when the pointer leaves. The enter handler saves the
 * current colors into two fields that the leave handler reads, so each leave restores what the
 * most recent enter saved.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WatchBPOfficeControl
{
    public class WatchBPBtn : Button
    {        
        private Color backColorOnMouseEnter = ColorTranslator.FromHtml("0x647D87");
        private Color foreColorOnMouseEnter = Color.White;

        /// <summary>
        /// Snapshot taken at each mouse enter; before the first enter these hold default Color
        /// values.
        /// </summary>
        private Color oriBackColor;
        private Color oriForeColor;
        public Color BackColorOnMouseEnter
        {
            get
            {
                return this.backColorOnMouseEnter;
            }
            set
            {
                this.backColorOnMouseEnter = value;
            }
        }
        public Color ForeColorOnMouseEnter
        {
            get
            {
                return this.foreColorOnMouseEnter;
            }
            set
            {
                this.foreColorOnMouseEnter = value;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);            
            // Saved just before being overwritten, so colors set on the button between hovers are
            // the ones restored.
            oriBackColor = this.BackColor;
            oriForeColor = this.ForeColor;
            this.BackColor = this.BackColorOnMouseEnter;
            this.ForeColor = this.ForeColorOnMouseEnter;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.BackColor = oriBackColor;
            this.ForeColor = oriForeColor;

        }
        
    }
}
