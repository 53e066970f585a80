namespace WatchBPOfficeControl
{
    partial class ScreenModeControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.checkBox_hide = new System.Windows.Forms.CheckBox();
            this.listView_screen = new System.Windows.Forms.ListView();
            this.cH_sceenItem = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenLeft = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenLSys = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenLDia = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenLMAP = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenLPP = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenRight = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenRSys = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenRDia = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenRMAP = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenRPP = new System.Windows.Forms.ColumnHeader();
            this.cH_sceenPulse = new System.Windows.Forms.ColumnHeader();
            this.cH_sIAD = new System.Windows.Forms.ColumnHeader();
            this.cH_dIAD = new System.Windows.Forms.ColumnHeader();
            this.cH_Afib = new System.Windows.Forms.ColumnHeader();
            this.cb_screenTimes = new System.Windows.Forms.ComboBox();
            this.lb_screenTimes = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rb_screen = new WatchBPRadioBtn();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_hide
            // 
            this.checkBox_hide.AutoSize = true;
            this.checkBox_hide.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.checkBox_hide.Location = new System.Drawing.Point(231, 3);
            this.checkBox_hide.Name = "checkBox_hide";
            this.checkBox_hide.Size = new System.Drawing.Size(378, 20);
            this.checkBox_hide.TabIndex = 41;
            this.checkBox_hide.Text = " Hide record (Device display in both Screen and Central mode)";
            this.checkBox_hide.UseVisualStyleBackColor = true;
            this.checkBox_hide.CheckedChanged += new System.EventHandler(this.checkBox_hide_CheckedChanged);
            // 
            // listView_screen
            // 
            this.listView_screen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cH_sceenItem,
            this.cH_sceenLeft,
            this.cH_sceenLSys,
            this.cH_sceenLDia,
            this.cH_sceenLMAP,
            this.cH_sceenLPP,
            this.cH_sceenRight,
            this.cH_sceenRSys,
            this.cH_sceenRDia,
            this.cH_sceenRMAP,
            this.cH_sceenRPP,
            this.cH_sceenPulse,
            this.cH_sIAD,
            this.cH_dIAD,
            this.cH_Afib});
            this.tableLayoutPanel1.SetColumnSpan(this.listView_screen, 2);
            this.listView_screen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_screen.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.listView_screen.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_screen.Location = new System.Drawing.Point(3, 28);
            this.listView_screen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.listView_screen.Name = "listView_screen";
            this.listView_screen.Size = new System.Drawing.Size(928, 122);
            this.listView_screen.TabIndex = 40;
            this.listView_screen.UseCompatibleStateImageBehavior = false;
            this.listView_screen.View = System.Windows.Forms.View.Details;
            // 
            // cH_sceenItem
            // 
            this.cH_sceenItem.Text = "Item";
            // 
            // cH_sceenLeft
            // 
            this.cH_sceenLeft.Text = "Left";
            this.cH_sceenLeft.Width = 64;
            // 
            // cH_sceenLSys
            // 
            this.cH_sceenLSys.Text = "Sys";
            this.cH_sceenLSys.Width = 55;
            // 
            // cH_sceenLDia
            // 
            this.cH_sceenLDia.Text = "Dia";
            this.cH_sceenLDia.Width = 53;
            // 
            // cH_sceenLMAP
            // 
            this.cH_sceenLMAP.Text = "MAP";
            // 
            // cH_sceenLPP
            // 
            this.cH_sceenLPP.Text = "PP";
            // 
            // cH_sceenRight
            // 
            this.cH_sceenRight.Text = "Right";
            this.cH_sceenRight.Width = 66;
            // 
            // cH_sceenRSys
            // 
            this.cH_sceenRSys.Text = "Sys";
            // 
            // cH_sceenRDia
            // 
            this.cH_sceenRDia.Text = "Dia";
            // 
            // cH_sceenRMAP
            // 
            this.cH_sceenRMAP.Text = "MAP";
            // 
            // cH_sceenRPP
            // 
            this.cH_sceenRPP.Text = "PP";
            // 
            // cH_sceenPulse
            // 
            this.cH_sceenPulse.Text = "Pulse";
            this.cH_sceenPulse.Width = 77;
            // 
            // cH_sIAD
            // 
            this.cH_sIAD.Text = "sIAD";
            // 
            // cH_dIAD
            // 
            this.cH_dIAD.Text = "dIAD";
            // 
            // cH_Afib
            // 
            this.cH_Afib.Text = "Afib";
            this.cH_Afib.Width = 53;
            // 
            // cb_screenTimes
            // 
            this.cb_screenTimes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_screenTimes.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.cb_screenTimes.FormattingEnabled = true;
            this.cb_screenTimes.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cb_screenTimes.Location = new System.Drawing.Point(90, 3);
            this.cb_screenTimes.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.cb_screenTimes.Name = "cb_screenTimes";
            this.cb_screenTimes.Size = new System.Drawing.Size(44, 24);
            this.cb_screenTimes.TabIndex = 38;
            this.cb_screenTimes.SelectedIndexChanged += new System.EventHandler(this.cb_screenTimes_SelectedIndexChanged);
            // 
            // lb_screenTimes
            // 
            this.lb_screenTimes.AutoSize = true;
            this.lb_screenTimes.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_screenTimes.Location = new System.Drawing.Point(140, 5);
            this.lb_screenTimes.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lb_screenTimes.Name = "lb_screenTimes";
            this.lb_screenTimes.Size = new System.Drawing.Size(41, 16);
            this.lb_screenTimes.TabIndex = 39;
            this.lb_screenTimes.Text = "Times";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.42563F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75.57436F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_hide, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.listView_screen, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(934, 150);
            this.tableLayoutPanel1.TabIndex = 43;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rb_screen);
            this.flowLayoutPanel1.Controls.Add(this.cb_screenTimes);
            this.flowLayoutPanel1.Controls.Add(this.lb_screenTimes);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(228, 28);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // rb_screen
            // 
            this.rb_screen.AutoSize = true;
            this.rb_screen.BackColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.rb_screen.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_screen.ForeColorChecked = System.Drawing.Color.White;
            this.rb_screen.Location = new System.Drawing.Point(3, 3);
            this.rb_screen.Name = "rb_screen";
            this.rb_screen.Size = new System.Drawing.Size(64, 20);
            this.rb_screen.TabIndex = 42;
            this.rb_screen.TabStop = true;
            this.rb_screen.Text = "Screen";
            this.rb_screen.UseVisualStyleBackColor = true;
            this.rb_screen.CheckedChanged += new System.EventHandler(this.rb_screen_CheckedChanged);
            // 
            // ScreenModeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ScreenModeControl";
            this.Size = new System.Drawing.Size(934, 150);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WatchBPRadioBtn rb_screen;
        private System.Windows.Forms.CheckBox checkBox_hide;
        private System.Windows.Forms.ListView listView_screen;
        private System.Windows.Forms.ColumnHeader cH_sceenItem;
        private System.Windows.Forms.ColumnHeader cH_sceenLeft;
        private System.Windows.Forms.ColumnHeader cH_sceenLSys;
        private System.Windows.Forms.ColumnHeader cH_sceenLDia;
        private System.Windows.Forms.ColumnHeader cH_sceenLMAP;
        private System.Windows.Forms.ColumnHeader cH_sceenLPP;
        private System.Windows.Forms.ColumnHeader cH_sceenRight;
        private System.Windows.Forms.ColumnHeader cH_sceenRSys;
        private System.Windows.Forms.ColumnHeader cH_sceenRDia;
        private System.Windows.Forms.ColumnHeader cH_sceenRMAP;
        private System.Windows.Forms.ColumnHeader cH_sceenRPP;
        private System.Windows.Forms.ColumnHeader cH_sceenPulse;
        private System.Windows.Forms.ColumnHeader cH_sIAD;
        private System.Windows.Forms.ColumnHeader cH_dIAD;
        private System.Windows.Forms.ColumnHeader cH_Afib;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ComboBox cb_screenTimes;
        private System.Windows.Forms.Label lb_screenTimes;
    }
}
