namespace WatchBP_Analyzer_Office
{
    partial class mainFrm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainFrm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.patientInfoControl1 = new WatchBPOfficeControl.PatientInfoControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lb_status = new System.Windows.Forms.Label();
            this.btn_measure = new WatchBPOfficeControl.WatchBPBtn();
            this.btn_stop = new WatchBPOfficeControl.WatchBPBtn();
            this.btn_save = new WatchBPOfficeControl.WatchBPBtn();
            this.btn_openFiles = new WatchBPOfficeControl.WatchBPBtn();
            this.btn_addLogo = new WatchBPOfficeControl.WatchBPBtn();
            this.btn_close = new WatchBPOfficeControl.WatchBPBtn();
            this.lb_officeBP = new System.Windows.Forms.Label();
            this.abiModeControl1 = new WatchBPOfficeControl.ABIModeControl();
            this.screenModeControl1 = new WatchBPOfficeControl.ScreenModeControl();
            this.centralRoutineModeControl1 = new WatchBPOfficeControl.CentralRoutineModeControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuItem_file = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_import = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_export = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_language = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_en = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Polish = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Italian = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 74.66666F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(966, 582);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel1.Controls.Add(this.patientInfoControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(10, 40);
            this.panel1.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(946, 137);
            this.panel1.TabIndex = 0;
            // 
            // patientInfoControl1
            // 
            this.patientInfoControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patientInfoControl1.Location = new System.Drawing.Point(0, 0);
            this.patientInfoControl1.Margin = new System.Windows.Forms.Padding(0);
            this.patientInfoControl1.Name = "patientInfoControl1";
            this.patientInfoControl1.Padding = new System.Windows.Forms.Padding(5);
            this.patientInfoControl1.Size = new System.Drawing.Size(946, 137);
            this.patientInfoControl1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(10, 180);
            this.panel2.Margin = new System.Windows.Forms.Padding(10, 3, 10, 5);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(946, 397);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.lb_officeBP, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.abiModeControl1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.screenModeControl1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.centralRoutineModeControl1, 0, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(936, 387);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lb_status);
            this.flowLayoutPanel1.Controls.Add(this.btn_measure);
            this.flowLayoutPanel1.Controls.Add(this.btn_stop);
            this.flowLayoutPanel1.Controls.Add(this.btn_save);
            this.flowLayoutPanel1.Controls.Add(this.btn_openFiles);
            this.flowLayoutPanel1.Controls.Add(this.btn_addLogo);
            this.flowLayoutPanel1.Controls.Add(this.btn_close);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 357);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(934, 29);
            this.flowLayoutPanel1.TabIndex = 40;
            // 
            // lb_status
            // 
            this.lb_status.AutoSize = true;
            this.lb_status.BackColor = System.Drawing.Color.Red;
            this.lb_status.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lb_status.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_status.ForeColor = System.Drawing.Color.White;
            this.lb_status.Location = new System.Drawing.Point(5, 5);
            this.lb_status.Margin = new System.Windows.Forms.Padding(5, 5, 20, 5);
            this.lb_status.Name = "lb_status";
            this.lb_status.Size = new System.Drawing.Size(91, 18);
            this.lb_status.TabIndex = 26;
            this.lb_status.Text = "Disconnected!";
            // 
            // btn_measure
            // 
            this.btn_measure.BackColorOnMouseEnter = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.btn_measure.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_measure.ForeColorOnMouseEnter = System.Drawing.Color.White;
            this.btn_measure.Location = new System.Drawing.Point(118, 2);
            this.btn_measure.Margin = new System.Windows.Forms.Padding(2);
            this.btn_measure.Name = "btn_measure";
            this.btn_measure.Size = new System.Drawing.Size(101, 26);
            this.btn_measure.TabIndex = 28;
            this.btn_measure.Text = "Measure";
            this.btn_measure.UseVisualStyleBackColor = false;
            this.btn_measure.Click += new System.EventHandler(this.btn_measure_Click);
            // 
            // btn_stop
            // 
            this.btn_stop.BackColorOnMouseEnter = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.btn_stop.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_stop.ForeColorOnMouseEnter = System.Drawing.Color.White;
            this.btn_stop.Location = new System.Drawing.Point(223, 2);
            this.btn_stop.Margin = new System.Windows.Forms.Padding(2);
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Size = new System.Drawing.Size(101, 26);
            this.btn_stop.TabIndex = 29;
            this.btn_stop.Text = "Stop";
            this.btn_stop.UseVisualStyleBackColor = false;
            this.btn_stop.Click += new System.EventHandler(this.btn_stop_Click);
            // 
            // btn_save
            // 
            this.btn_save.BackColorOnMouseEnter = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.btn_save.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_save.ForeColorOnMouseEnter = System.Drawing.Color.White;
            this.btn_save.Location = new System.Drawing.Point(328, 2);
            this.btn_save.Margin = new System.Windows.Forms.Padding(2);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(101, 26);
            this.btn_save.TabIndex = 30;
            this.btn_save.Text = "Save";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_openFiles
            // 
            this.btn_openFiles.BackColorOnMouseEnter = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.btn_openFiles.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_openFiles.ForeColorOnMouseEnter = System.Drawing.Color.White;
            this.btn_openFiles.Location = new System.Drawing.Point(433, 2);
            this.btn_openFiles.Margin = new System.Windows.Forms.Padding(2);
            this.btn_openFiles.Name = "btn_openFiles";
            this.btn_openFiles.Size = new System.Drawing.Size(101, 26);
            this.btn_openFiles.TabIndex = 31;
            this.btn_openFiles.Text = "Open Files";
            this.btn_openFiles.UseVisualStyleBackColor = false;
            this.btn_openFiles.Click += new System.EventHandler(this.btn_openFiles_Click);
            // 
            // btn_addLogo
            // 
            this.btn_addLogo.BackColorOnMouseEnter = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.btn_addLogo.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_addLogo.ForeColorOnMouseEnter = System.Drawing.Color.White;
            this.btn_addLogo.Location = new System.Drawing.Point(538, 2);
            this.btn_addLogo.Margin = new System.Windows.Forms.Padding(2);
            this.btn_addLogo.Name = "btn_addLogo";
            this.btn_addLogo.Size = new System.Drawing.Size(101, 26);
            this.btn_addLogo.TabIndex = 39;
            this.btn_addLogo.Text = "Add Logo";
            this.btn_addLogo.UseVisualStyleBackColor = false;
            this.btn_addLogo.Click += new System.EventHandler(this.btn_addLogo_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColorOnMouseEnter = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.btn_close.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_close.ForeColorOnMouseEnter = System.Drawing.Color.White;
            this.btn_close.Location = new System.Drawing.Point(643, 2);
            this.btn_close.Margin = new System.Windows.Forms.Padding(2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(101, 26);
            this.btn_close.TabIndex = 32;
            this.btn_close.Text = "Close";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // lb_officeBP
            // 
            this.lb_officeBP.AutoSize = true;
            this.lb_officeBP.Font = new System.Drawing.Font("Microsoft JhengHei", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_officeBP.Location = new System.Drawing.Point(3, 3);
            this.lb_officeBP.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.lb_officeBP.Name = "lb_officeBP";
            this.lb_officeBP.Size = new System.Drawing.Size(56, 15);
            this.lb_officeBP.TabIndex = 3;
            this.lb_officeBP.Text = "Office BP";
            // 
            // abiModeControl1
            // 
            this.abiModeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.abiModeControl1.Location = new System.Drawing.Point(1, 23);
            this.abiModeControl1.Margin = new System.Windows.Forms.Padding(0);
            this.abiModeControl1.Name = "abiModeControl1";
            this.abiModeControl1.Size = new System.Drawing.Size(934, 68);
            this.abiModeControl1.TabIndex = 5;
            // 
            // screenModeControl1
            // 
            this.screenModeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenModeControl1.Location = new System.Drawing.Point(1, 92);
            this.screenModeControl1.Margin = new System.Windows.Forms.Padding(0);
            this.screenModeControl1.Name = "screenModeControl1";
            this.screenModeControl1.Size = new System.Drawing.Size(934, 83);
            this.screenModeControl1.TabIndex = 6;
            // 
            // centralRoutineModeControl1
            // 
            this.centralRoutineModeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centralRoutineModeControl1.Location = new System.Drawing.Point(1, 176);
            this.centralRoutineModeControl1.Margin = new System.Windows.Forms.Padding(0);
            this.centralRoutineModeControl1.Name = "centralRoutineModeControl1";
            this.centralRoutineModeControl1.Size = new System.Drawing.Size(934, 180);
            this.centralRoutineModeControl1.TabIndex = 41;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.35905F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.64095F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 227F));
            this.tableLayoutPanel3.Controls.Add(this.menuStrip1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox1, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.pictureBox2, 4, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 59.52381F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40.47619F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(966, 40);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // menuStrip1
            // 
            this.menuStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_file,
            this.menuItem_language});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(2);
            this.menuStrip1.Size = new System.Drawing.Size(140, 23);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuItem_file
            // 
            this.menuItem_file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_import,
            this.menuItem_export});
            this.menuItem_file.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.menuItem_file.Name = "menuItem_file";
            this.menuItem_file.Size = new System.Drawing.Size(39, 19);
            this.menuItem_file.Text = "File";
            // 
            // menuItem_import
            // 
            this.menuItem_import.Name = "menuItem_import";
            this.menuItem_import.Size = new System.Drawing.Size(140, 22);
            this.menuItem_import.Text = "Import .xml";
            this.menuItem_import.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            // 
            // menuItem_export
            // 
            this.menuItem_export.Enabled = false;
            this.menuItem_export.Name = "menuItem_export";
            this.menuItem_export.Size = new System.Drawing.Size(140, 22);
            this.menuItem_export.Text = "Export .xml";
            this.menuItem_export.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            // 
            // menuItem_language
            // 
            this.menuItem_language.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_en,
            this.menuItem_Polish,
            this.menuItem_Italian});
            this.menuItem_language.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.menuItem_language.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.menuItem_language.Name = "menuItem_language";
            this.menuItem_language.Size = new System.Drawing.Size(77, 19);
            this.menuItem_language.Text = "Language";
            // 
            // menuItem_en
            // 
            this.menuItem_en.Name = "menuItem_en";
            this.menuItem_en.Size = new System.Drawing.Size(118, 22);
            this.menuItem_en.Text = "English";
            this.menuItem_en.Click += new System.EventHandler(this.LanguageMenuItem_Click);
            // 
            // menuItem_Polish
            // 
            this.menuItem_Polish.Name = "menuItem_Polish";
            this.menuItem_Polish.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Polish.Text = "Polski";
            this.menuItem_Polish.Click += new System.EventHandler(this.LanguageMenuItem_Click);
            // 
            // menuItem_Italian
            // 
            this.menuItem_Italian.Name = "menuItem_Italian";
            this.menuItem_Italian.Size = new System.Drawing.Size(118, 22);
            this.menuItem_Italian.Text = "Italiano";
            this.menuItem_Italian.Click += new System.EventHandler(this.LanguageMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(314, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.tableLayoutPanel3.SetRowSpan(this.pictureBox1, 2);
            this.pictureBox1.Size = new System.Drawing.Size(278, 34);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(755, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.tableLayoutPanel3.SetRowSpan(this.pictureBox2, 2);
            this.pictureBox2.Size = new System.Drawing.Size(208, 34);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // mainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(966, 582);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "mainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WatchBP Analyzer Office V1.0.0.3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.mainFrm_Load);
            this.SizeChanged += new System.EventHandler(this.mainFrm_SizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lb_officeBP;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lb_status;
        private System.Windows.Forms.Timer timer1;
        private WatchBPOfficeControl.WatchBPBtn btn_measure;
        private WatchBPOfficeControl.WatchBPBtn btn_stop;
        private WatchBPOfficeControl.WatchBPBtn btn_save;
        private WatchBPOfficeControl.WatchBPBtn btn_close;
        private WatchBPOfficeControl.WatchBPBtn btn_openFiles;
        private System.Windows.Forms.Timer timer2;
        private WatchBPOfficeControl.WatchBPBtn btn_addLogo;
        private WatchBPOfficeControl.PatientInfoControl patientInfoControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Italian;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Polish;
        private System.Windows.Forms.ToolStripMenuItem menuItem_en;
        private System.Windows.Forms.ToolStripMenuItem menuItem_language;
        private System.Windows.Forms.ToolStripMenuItem menuItem_export;
        private System.Windows.Forms.ToolStripMenuItem menuItem_import;
        private System.Windows.Forms.ToolStripMenuItem menuItem_file;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private WatchBPOfficeControl.ScreenModeControl screenModeControl1;
        private WatchBPOfficeControl.ABIModeControl abiModeControl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private WatchBPOfficeControl.CentralRoutineModeControl centralRoutineModeControl1;
    }
}
