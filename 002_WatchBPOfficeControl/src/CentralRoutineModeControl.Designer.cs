namespace WatchBPOfficeControl
{
    partial class CentralRoutineModeControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CentralRoutineModeControl));
            this.listView_central = new System.Windows.Forms.ListView();
            this.cH_centralItem = new System.Windows.Forms.ColumnHeader();
            this.cH_centralSys = new System.Windows.Forms.ColumnHeader();
            this.cH_centralDia = new System.Windows.Forms.ColumnHeader();
            this.cH_centralMAP = new System.Windows.Forms.ColumnHeader();
            this.cH_centralPP = new System.Windows.Forms.ColumnHeader();
            this.cH_centralPulse = new System.Windows.Forms.ColumnHeader();
            this.cH_centralcSys = new System.Windows.Forms.ColumnHeader();
            this.cH_centralcDia = new System.Windows.Forms.ColumnHeader();
            this.cH_centralcPP = new System.Windows.Forms.ColumnHeader();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.rb_central = new WatchBPRadioBtn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rb_centralLeft = new System.Windows.Forms.RadioButton();
            this.rb_centralRight = new System.Windows.Forms.RadioButton();
            this.gb_selectNoMeasure = new System.Windows.Forms.GroupBox();
            this.rb_central3Times = new System.Windows.Forms.RadioButton();
            this.lb_central2plus1 = new System.Windows.Forms.Label();
            this.rb_central2Plus1 = new System.Windows.Forms.RadioButton();
            this.rb_central1Times = new System.Windows.Forms.RadioButton();
            this.rb_central2Times = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gb_selectNoMeasure.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_central
            // 
            this.listView_central.AutoArrange = false;
            this.listView_central.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cH_centralItem,
            this.cH_centralSys,
            this.cH_centralDia,
            this.cH_centralMAP,
            this.cH_centralPP,
            this.cH_centralPulse,
            this.cH_centralcSys,
            this.cH_centralcDia,
            this.cH_centralcPP});
            this.listView_central.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_central.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.listView_central.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_central.Location = new System.Drawing.Point(3, 28);
            this.listView_central.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.listView_central.Name = "listView_central";
            this.listView_central.Size = new System.Drawing.Size(545, 192);
            this.listView_central.TabIndex = 41;
            this.listView_central.UseCompatibleStateImageBehavior = false;
            this.listView_central.View = System.Windows.Forms.View.Details;
            // 
            // cH_centralItem
            // 
            this.cH_centralItem.Text = "Item";
            this.cH_centralItem.Width = 53;
            // 
            // cH_centralSys
            // 
            this.cH_centralSys.Text = "Sys";
            this.cH_centralSys.Width = 53;
            // 
            // cH_centralDia
            // 
            this.cH_centralDia.Text = "Dia";
            this.cH_centralDia.Width = 53;
            // 
            // cH_centralMAP
            // 
            this.cH_centralMAP.Text = "MAP";
            this.cH_centralMAP.Width = 53;
            // 
            // cH_centralPP
            // 
            this.cH_centralPP.Text = "PP";
            this.cH_centralPP.Width = 53;
            // 
            // cH_centralPulse
            // 
            this.cH_centralPulse.Text = "Pulse";
            this.cH_centralPulse.Width = 53;
            // 
            // cH_centralcSys
            // 
            this.cH_centralcSys.Text = "cSys";
            this.cH_centralcSys.Width = 53;
            // 
            // cH_centralcDia
            // 
            this.cH_centralcDia.Text = "cDia";
            this.cH_centralcDia.Width = 53;
            // 
            // cH_centralcPP
            // 
            this.cH_centralcPP.Text = "cPP";
            this.cH_centralcPP.Width = 53;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.rb_central);
            this.flowLayoutPanel4.Controls.Add(this.flowLayoutPanel1);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(545, 22);
            this.flowLayoutPanel4.TabIndex = 40;
            this.flowLayoutPanel4.WrapContents = false;
            // 
            // rb_central
            // 
            this.rb_central.AutoSize = true;
            this.rb_central.BackColor = System.Drawing.SystemColors.Control;
            this.rb_central.BackColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.rb_central.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_central.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rb_central.ForeColorChecked = System.Drawing.Color.White;
            this.rb_central.Location = new System.Drawing.Point(3, 3);
            this.rb_central.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.rb_central.Name = "rb_central";
            this.rb_central.Size = new System.Drawing.Size(66, 20);
            this.rb_central.TabIndex = 42;
            this.rb_central.Text = "Central";
            this.rb_central.UseVisualStyleBackColor = false;
            this.rb_central.CheckedChanged += new System.EventHandler(this.rb_central_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rb_centralLeft);
            this.flowLayoutPanel1.Controls.Add(this.rb_centralRight);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(79, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(169, 26);
            this.flowLayoutPanel1.TabIndex = 43;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // rb_centralLeft
            // 
            this.rb_centralLeft.AutoSize = true;
            this.rb_centralLeft.Enabled = false;
            this.rb_centralLeft.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_centralLeft.Location = new System.Drawing.Point(5, 3);
            this.rb_centralLeft.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.rb_centralLeft.Name = "rb_centralLeft";
            this.rb_centralLeft.Size = new System.Drawing.Size(47, 20);
            this.rb_centralLeft.TabIndex = 20;
            this.rb_centralLeft.TabStop = true;
            this.rb_centralLeft.Text = "Left";
            this.rb_centralLeft.UseVisualStyleBackColor = true;
            this.rb_centralLeft.CheckedChanged += new System.EventHandler(this.rb_arm_CheckedChanged);
            // 
            // rb_centralRight
            // 
            this.rb_centralRight.AutoSize = true;
            this.rb_centralRight.Enabled = false;
            this.rb_centralRight.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_centralRight.Location = new System.Drawing.Point(60, 3);
            this.rb_centralRight.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.rb_centralRight.Name = "rb_centralRight";
            this.rb_centralRight.Size = new System.Drawing.Size(56, 20);
            this.rb_centralRight.TabIndex = 21;
            this.rb_centralRight.TabStop = true;
            this.rb_centralRight.Text = "Right";
            this.rb_centralRight.UseVisualStyleBackColor = true;
            this.rb_centralRight.CheckedChanged += new System.EventHandler(this.rb_arm_CheckedChanged);
            // 
            // gb_selectNoMeasure
            // 
            this.gb_selectNoMeasure.Controls.Add(this.rb_central3Times);
            this.gb_selectNoMeasure.Controls.Add(this.lb_central2plus1);
            this.gb_selectNoMeasure.Controls.Add(this.rb_central2Plus1);
            this.gb_selectNoMeasure.Controls.Add(this.rb_central1Times);
            this.gb_selectNoMeasure.Controls.Add(this.rb_central2Times);
            this.gb_selectNoMeasure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_selectNoMeasure.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.gb_selectNoMeasure.Location = new System.Drawing.Point(554, 3);
            this.gb_selectNoMeasure.Name = "gb_selectNoMeasure";
            this.tableLayoutPanel1.SetRowSpan(this.gb_selectNoMeasure, 2);
            this.gb_selectNoMeasure.Size = new System.Drawing.Size(424, 214);
            this.gb_selectNoMeasure.TabIndex = 39;
            this.gb_selectNoMeasure.TabStop = false;
            this.gb_selectNoMeasure.Text = "Select the number of measurement(s) : ";
            // 
            // rb_central3Times
            // 
            this.rb_central3Times.AutoSize = true;
            this.rb_central3Times.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_central3Times.Location = new System.Drawing.Point(8, 115);
            this.rb_central3Times.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.rb_central3Times.Name = "rb_central3Times";
            this.rb_central3Times.Size = new System.Drawing.Size(315, 20);
            this.rb_central3Times.TabIndex = 23;
            this.rb_central3Times.Text = "3 measurements: take 3 consecutive measurements.";
            this.rb_central3Times.UseVisualStyleBackColor = true;
            this.rb_central3Times.CheckedChanged += new System.EventHandler(this.rb_centralTimes_CheckedChanged);
            // 
            // lb_central2plus1
            // 
            this.lb_central2plus1.Location = new System.Drawing.Point(5, 34);
            this.lb_central2plus1.Name = "lb_central2plus1";
            this.lb_central2plus1.Size = new System.Drawing.Size(410, 80);
            this.lb_central2plus1.TabIndex = 22;
            this.lb_central2plus1.Text = resources.GetString("lb_central2plus1.Text");
            // 
            // rb_central2Plus1
            // 
            this.rb_central2Plus1.AutoSize = true;
            this.rb_central2Plus1.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_central2Plus1.Location = new System.Drawing.Point(8, 14);
            this.rb_central2Plus1.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.rb_central2Plus1.Name = "rb_central2Plus1";
            this.rb_central2Plus1.Size = new System.Drawing.Size(140, 20);
            this.rb_central2Plus1.TabIndex = 21;
            this.rb_central2Plus1.Text = "2+1 measurements: ";
            this.rb_central2Plus1.UseVisualStyleBackColor = true;
            this.rb_central2Plus1.CheckedChanged += new System.EventHandler(this.rb_centralTimes_CheckedChanged);
            // 
            // rb_central1Times
            // 
            this.rb_central1Times.AutoSize = true;
            this.rb_central1Times.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_central1Times.Location = new System.Drawing.Point(8, 149);
            this.rb_central1Times.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.rb_central1Times.Name = "rb_central1Times";
            this.rb_central1Times.Size = new System.Drawing.Size(263, 20);
            this.rb_central1Times.TabIndex = 20;
            this.rb_central1Times.Text = "1 measurement: take 1 measurement only.";
            this.rb_central1Times.UseVisualStyleBackColor = true;
            this.rb_central1Times.CheckedChanged += new System.EventHandler(this.rb_centralTimes_CheckedChanged);
            // 
            // rb_central2Times
            // 
            this.rb_central2Times.AutoSize = true;
            this.rb_central2Times.Checked = true;
            this.rb_central2Times.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_central2Times.Location = new System.Drawing.Point(8, 133);
            this.rb_central2Times.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.rb_central2Times.Name = "rb_central2Times";
            this.rb_central2Times.Size = new System.Drawing.Size(315, 20);
            this.rb_central2Times.TabIndex = 19;
            this.rb_central2Times.TabStop = true;
            this.rb_central2Times.Text = "2 measurements: take 2 consecutive measurements.";
            this.rb_central2Times.UseVisualStyleBackColor = true;
            this.rb_central2Times.CheckedChanged += new System.EventHandler(this.rb_centralTimes_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 430F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gb_selectNoMeasure, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.listView_central, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(981, 220);
            this.tableLayoutPanel1.TabIndex = 43;
            // 
            // CentralRoutineModeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CentralRoutineModeControl";
            this.Size = new System.Drawing.Size(981, 220);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.gb_selectNoMeasure.ResumeLayout(false);
            this.gb_selectNoMeasure.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private WatchBPRadioBtn rb_central;
        private System.Windows.Forms.ListView listView_central;
        private System.Windows.Forms.ColumnHeader cH_centralItem;
        private System.Windows.Forms.ColumnHeader cH_centralSys;
        private System.Windows.Forms.ColumnHeader cH_centralDia;
        private System.Windows.Forms.ColumnHeader cH_centralMAP;
        private System.Windows.Forms.ColumnHeader cH_centralPP;
        private System.Windows.Forms.ColumnHeader cH_centralPulse;
        private System.Windows.Forms.ColumnHeader cH_centralcSys;
        private System.Windows.Forms.ColumnHeader cH_centralcDia;
        private System.Windows.Forms.ColumnHeader cH_centralcPP;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.RadioButton rb_centralLeft;
        private System.Windows.Forms.RadioButton rb_centralRight;
        private System.Windows.Forms.GroupBox gb_selectNoMeasure;
        private System.Windows.Forms.RadioButton rb_central3Times;
        private System.Windows.Forms.Label lb_central2plus1;
        private System.Windows.Forms.RadioButton rb_central2Plus1;
        private System.Windows.Forms.RadioButton rb_central1Times;
        private System.Windows.Forms.RadioButton rb_central2Times;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
