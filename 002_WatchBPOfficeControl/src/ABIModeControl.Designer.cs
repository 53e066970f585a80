namespace WatchBPOfficeControl
{
    partial class ABIModeControl
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.listView_abi = new System.Windows.Forms.ListView();
            this.cH_abiItem = new System.Windows.Forms.ColumnHeader();
            this.cH_abiBrachial = new System.Windows.Forms.ColumnHeader();
            this.cH_abiSys = new System.Windows.Forms.ColumnHeader();
            this.cH_abiDia = new System.Windows.Forms.ColumnHeader();
            this.cH_abiMAP = new System.Windows.Forms.ColumnHeader();
            this.cH_abiPP = new System.Windows.Forms.ColumnHeader();
            this.cH_abiAnkle = new System.Windows.Forms.ColumnHeader();
            this.cH_abiAnkleSys = new System.Windows.Forms.ColumnHeader();
            this.cH_abiAnkleDia = new System.Windows.Forms.ColumnHeader();
            this.cH_abiAnkleMAP = new System.Windows.Forms.ColumnHeader();
            this.cH_abiAnklePP = new System.Windows.Forms.ColumnHeader();
            this.cH_abiPulse = new System.Windows.Forms.ColumnHeader();
            this.cH_abiIndex = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.rb_RightAnkleRightBrachial = new WatchBPOfficeControl.WatchBPRadioBtn();
            this.rb_LeftAnkleRightBrachial = new WatchBPOfficeControl.WatchBPRadioBtn();
            this.rb_LeftAnkleLeftBrachial = new WatchBPOfficeControl.WatchBPRadioBtn();
            this.rb_RightAnkleLeftBrachial = new WatchBPOfficeControl.WatchBPRadioBtn();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_abi
            // 
            this.listView_abi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cH_abiItem,
            this.cH_abiBrachial,
            this.cH_abiSys,
            this.cH_abiDia,
            this.cH_abiMAP,
            this.cH_abiPP,
            this.cH_abiAnkle,
            this.cH_abiAnkleSys,
            this.cH_abiAnkleDia,
            this.cH_abiAnkleMAP,
            this.cH_abiAnklePP,
            this.cH_abiPulse,
            this.cH_abiIndex});
            this.listView_abi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_abi.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.listView_abi.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_abi.Location = new System.Drawing.Point(3, 25);
            this.listView_abi.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.listView_abi.Name = "listView_abi";
            this.listView_abi.Size = new System.Drawing.Size(980, 125);
            this.listView_abi.TabIndex = 41;
            this.listView_abi.UseCompatibleStateImageBehavior = false;
            this.listView_abi.View = System.Windows.Forms.View.Details;
            // 
            // cH_abiItem
            // 
            this.cH_abiItem.Text = "Item";
            // 
            // cH_abiBrachial
            // 
            this.cH_abiBrachial.Text = "Brachial";
            this.cH_abiBrachial.Width = 77;
            // 
            // cH_abiSys
            // 
            this.cH_abiSys.Text = "Sys";
            // 
            // cH_abiDia
            // 
            this.cH_abiDia.Text = "Dia";
            // 
            // cH_abiMAP
            // 
            this.cH_abiMAP.Text = "MAP";
            this.cH_abiMAP.Width = 80;
            // 
            // cH_abiPP
            // 
            this.cH_abiPP.Text = "PP";
            // 
            // cH_abiAnkle
            // 
            this.cH_abiAnkle.Text = "Ankle";
            this.cH_abiAnkle.Width = 85;
            // 
            // cH_abiAnkleSys
            // 
            this.cH_abiAnkleSys.Text = "Sys";
            // 
            // cH_abiAnkleDia
            // 
            this.cH_abiAnkleDia.Text = "Dia";
            // 
            // cH_abiAnkleMAP
            // 
            this.cH_abiAnkleMAP.Text = "MAP";
            this.cH_abiAnkleMAP.Width = 80;
            // 
            // cH_abiAnklePP
            // 
            this.cH_abiAnklePP.Text = "PP";
            // 
            // cH_abiPulse
            // 
            this.cH_abiPulse.Text = "Pulse";
            this.cH_abiPulse.Width = 106;
            // 
            // cH_abiIndex
            // 
            this.cH_abiIndex.Text = "Index";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel6, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.listView_abi, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(986, 150);
            this.tableLayoutPanel1.TabIndex = 43;
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.rb_RightAnkleRightBrachial);
            this.flowLayoutPanel6.Controls.Add(this.rb_LeftAnkleRightBrachial);
            this.flowLayoutPanel6.Controls.Add(this.rb_LeftAnkleLeftBrachial);
            this.flowLayoutPanel6.Controls.Add(this.rb_RightAnkleLeftBrachial);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(986, 25);
            this.flowLayoutPanel6.TabIndex = 43;
            this.flowLayoutPanel6.WrapContents = false;
            // 
            // rb_RightAnkleRightBrachial
            // 
            this.rb_RightAnkleRightBrachial.AutoSize = true;
            this.rb_RightAnkleRightBrachial.BackColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.rb_RightAnkleRightBrachial.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_RightAnkleRightBrachial.ForeColorChecked = System.Drawing.Color.White;
            this.rb_RightAnkleRightBrachial.Location = new System.Drawing.Point(3, 3);
            this.rb_RightAnkleRightBrachial.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.rb_RightAnkleRightBrachial.Name = "rb_RightAnkleRightBrachial";
            this.rb_RightAnkleRightBrachial.Size = new System.Drawing.Size(195, 20);
            this.rb_RightAnkleRightBrachial.TabIndex = 33;
            this.rb_RightAnkleRightBrachial.TabStop = true;
            this.rb_RightAnkleRightBrachial.Text = "ABI-Right Ankle-Right Brachial";
            this.rb_RightAnkleRightBrachial.UseVisualStyleBackColor = true;
            this.rb_RightAnkleRightBrachial.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            this.rb_RightAnkleRightBrachial.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rb_MouseClick);
            // 
            // rb_LeftAnkleRightBrachial
            // 
            this.rb_LeftAnkleRightBrachial.AutoSize = true;
            this.rb_LeftAnkleRightBrachial.BackColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.rb_LeftAnkleRightBrachial.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_LeftAnkleRightBrachial.ForeColorChecked = System.Drawing.Color.White;
            this.rb_LeftAnkleRightBrachial.Location = new System.Drawing.Point(201, 3);
            this.rb_LeftAnkleRightBrachial.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.rb_LeftAnkleRightBrachial.Name = "rb_LeftAnkleRightBrachial";
            this.rb_LeftAnkleRightBrachial.Size = new System.Drawing.Size(163, 20);
            this.rb_LeftAnkleRightBrachial.TabIndex = 34;
            this.rb_LeftAnkleRightBrachial.TabStop = true;
            this.rb_LeftAnkleRightBrachial.Text = "Left Ankle-Right Brachial";
            this.rb_LeftAnkleRightBrachial.UseVisualStyleBackColor = true;
            this.rb_LeftAnkleRightBrachial.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            this.rb_LeftAnkleRightBrachial.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rb_MouseClick);
            // 
            // rb_LeftAnkleLeftBrachial
            // 
            this.rb_LeftAnkleLeftBrachial.AutoSize = true;
            this.rb_LeftAnkleLeftBrachial.BackColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.rb_LeftAnkleLeftBrachial.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_LeftAnkleLeftBrachial.ForeColorChecked = System.Drawing.Color.White;
            this.rb_LeftAnkleLeftBrachial.Location = new System.Drawing.Point(367, 3);
            this.rb_LeftAnkleLeftBrachial.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.rb_LeftAnkleLeftBrachial.Name = "rb_LeftAnkleLeftBrachial";
            this.rb_LeftAnkleLeftBrachial.Size = new System.Drawing.Size(154, 20);
            this.rb_LeftAnkleLeftBrachial.TabIndex = 35;
            this.rb_LeftAnkleLeftBrachial.TabStop = true;
            this.rb_LeftAnkleLeftBrachial.Text = "Left Ankle-Left Brachial";
            this.rb_LeftAnkleLeftBrachial.UseVisualStyleBackColor = true;
            this.rb_LeftAnkleLeftBrachial.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            this.rb_LeftAnkleLeftBrachial.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rb_MouseClick);
            // 
            // rb_RightAnkleLeftBrachial
            // 
            this.rb_RightAnkleLeftBrachial.AutoSize = true;
            this.rb_RightAnkleLeftBrachial.BackColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.rb_RightAnkleLeftBrachial.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_RightAnkleLeftBrachial.ForeColorChecked = System.Drawing.Color.White;
            this.rb_RightAnkleLeftBrachial.Location = new System.Drawing.Point(524, 3);
            this.rb_RightAnkleLeftBrachial.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.rb_RightAnkleLeftBrachial.Name = "rb_RightAnkleLeftBrachial";
            this.rb_RightAnkleLeftBrachial.Size = new System.Drawing.Size(163, 20);
            this.rb_RightAnkleLeftBrachial.TabIndex = 36;
            this.rb_RightAnkleLeftBrachial.TabStop = true;
            this.rb_RightAnkleLeftBrachial.Text = "Right Ankle-Left Brachial";
            this.rb_RightAnkleLeftBrachial.UseVisualStyleBackColor = true;
            this.rb_RightAnkleLeftBrachial.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            this.rb_RightAnkleLeftBrachial.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rb_MouseClick);
            // 
            // ABIModeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ABIModeControl";
            this.Size = new System.Drawing.Size(986, 150);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView_abi;
        private System.Windows.Forms.ColumnHeader cH_abiItem;
        private System.Windows.Forms.ColumnHeader cH_abiBrachial;
        private System.Windows.Forms.ColumnHeader cH_abiSys;
        private System.Windows.Forms.ColumnHeader cH_abiDia;
        private System.Windows.Forms.ColumnHeader cH_abiMAP;
        private System.Windows.Forms.ColumnHeader cH_abiPP;
        private System.Windows.Forms.ColumnHeader cH_abiAnkle;
        private System.Windows.Forms.ColumnHeader cH_abiAnkleSys;
        private System.Windows.Forms.ColumnHeader cH_abiAnkleDia;
        private System.Windows.Forms.ColumnHeader cH_abiAnkleMAP;
        private System.Windows.Forms.ColumnHeader cH_abiAnklePP;
        private System.Windows.Forms.ColumnHeader cH_abiPulse;
        private System.Windows.Forms.ColumnHeader cH_abiIndex;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private WatchBPRadioBtn rb_RightAnkleRightBrachial;
        private WatchBPRadioBtn rb_LeftAnkleRightBrachial;
        private WatchBPRadioBtn rb_LeftAnkleLeftBrachial;
        private WatchBPRadioBtn rb_RightAnkleLeftBrachial;
    }
}
