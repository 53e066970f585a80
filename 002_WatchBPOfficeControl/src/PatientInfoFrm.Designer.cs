namespace WatchBPOfficeControl
{
    partial class PatientInfoFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientInfoFrm));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rb_male = new System.Windows.Forms.RadioButton();
            this.rb_female = new System.Windows.Forms.RadioButton();
            this.dtp_dob = new System.Windows.Forms.DateTimePicker();
            this.tb_surname = new System.Windows.Forms.TextBox();
            this.tb_name = new System.Windows.Forms.TextBox();
            this.tb_id = new System.Windows.Forms.TextBox();
            this.lb_dob = new System.Windows.Forms.Label();
            this.lb_sex = new System.Windows.Forms.Label();
            this.lb_surname = new System.Windows.Forms.Label();
            this.lb_name = new System.Windows.Forms.Label();
            this.lb_id = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_physician = new System.Windows.Forms.GroupBox();
            this.cb_physicianSurname = new System.Windows.Forms.ComboBox();
            this.cb_physicianName = new System.Windows.Forms.ComboBox();
            this.cb_physicianId = new System.Windows.Forms.ComboBox();
            this.lb_physicianID = new System.Windows.Forms.Label();
            this.lb_physicianSurname = new System.Windows.Forms.Label();
            this.lb_physicianName = new System.Windows.Forms.Label();
            this.gb_patient = new System.Windows.Forms.GroupBox();
            this.btn_patientInfoSave = new WatchBPBtn();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gb_physician.SuspendLayout();
            this.gb_patient.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rb_male);
            this.flowLayoutPanel1.Controls.Add(this.rb_female);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(98, 133);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(214, 26);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // rb_male
            // 
            this.rb_male.AutoSize = true;
            this.rb_male.Checked = true;
            this.rb_male.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_male.Location = new System.Drawing.Point(3, 3);
            this.rb_male.Name = "rb_male";
            this.rb_male.Size = new System.Drawing.Size(55, 20);
            this.rb_male.TabIndex = 0;
            this.rb_male.TabStop = true;
            this.rb_male.Text = "Male";
            this.rb_male.UseVisualStyleBackColor = true;
            this.rb_male.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rb_female
            // 
            this.rb_female.AutoSize = true;
            this.rb_female.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.rb_female.Location = new System.Drawing.Point(64, 3);
            this.rb_female.Name = "rb_female";
            this.rb_female.Size = new System.Drawing.Size(67, 20);
            this.rb_female.TabIndex = 1;
            this.rb_female.Text = "Female";
            this.rb_female.UseVisualStyleBackColor = true;
            this.rb_female.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // dtp_dob
            // 
            this.dtp_dob.CalendarFont = new System.Drawing.Font("Microsoft JhengHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.dtp_dob.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.dtp_dob.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_dob.Location = new System.Drawing.Point(98, 165);
            this.dtp_dob.Margin = new System.Windows.Forms.Padding(20, 15, 0, 10);
            this.dtp_dob.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dtp_dob.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtp_dob.Name = "dtp_dob";
            this.dtp_dob.ShowUpDown = true;
            this.dtp_dob.Size = new System.Drawing.Size(214, 23);
            this.dtp_dob.TabIndex = 4;
            this.dtp_dob.Value = new System.DateTime(1960, 1, 1, 0, 0, 0, 0);
            this.dtp_dob.ValueChanged += new System.EventHandler(this.dtp_dob_ValueChanged);
            // 
            // tb_surname
            // 
            this.tb_surname.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tb_surname.Location = new System.Drawing.Point(98, 103);
            this.tb_surname.Margin = new System.Windows.Forms.Padding(20, 15, 0, 10);
            this.tb_surname.MaxLength = 20;
            this.tb_surname.Name = "tb_surname";
            this.tb_surname.Size = new System.Drawing.Size(214, 23);
            this.tb_surname.TabIndex = 2;
            // 
            // tb_name
            // 
            this.tb_name.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tb_name.Location = new System.Drawing.Point(98, 64);
            this.tb_name.Margin = new System.Windows.Forms.Padding(20, 15, 0, 10);
            this.tb_name.MaxLength = 20;
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new System.Drawing.Size(214, 23);
            this.tb_name.TabIndex = 1;
            // 
            // tb_id
            // 
            this.tb_id.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tb_id.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tb_id.Location = new System.Drawing.Point(98, 25);
            this.tb_id.Margin = new System.Windows.Forms.Padding(20, 15, 0, 10);
            this.tb_id.MaxLength = 20;
            this.tb_id.Name = "tb_id";
            this.tb_id.Size = new System.Drawing.Size(214, 23);
            this.tb_id.TabIndex = 0;
            this.tb_id.TextChanged += new System.EventHandler(this.tb_id_TextChanged);
            this.tb_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.myTextbox_KeyPress);
            // 
            // lb_dob
            // 
            this.lb_dob.AutoSize = true;
            this.lb_dob.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_dob.Location = new System.Drawing.Point(14, 171);
            this.lb_dob.Margin = new System.Windows.Forms.Padding(30, 20, 3, 3);
            this.lb_dob.Name = "lb_dob";
            this.lb_dob.Size = new System.Drawing.Size(34, 16);
            this.lb_dob.TabIndex = 21;
            this.lb_dob.Text = "DOB";
            // 
            // lb_sex
            // 
            this.lb_sex.AutoSize = true;
            this.lb_sex.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_sex.Location = new System.Drawing.Point(14, 140);
            this.lb_sex.Margin = new System.Windows.Forms.Padding(30, 20, 3, 3);
            this.lb_sex.Name = "lb_sex";
            this.lb_sex.Size = new System.Drawing.Size(28, 16);
            this.lb_sex.TabIndex = 3;
            this.lb_sex.Text = "Sex";
            // 
            // lb_surname
            // 
            this.lb_surname.AutoSize = true;
            this.lb_surname.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_surname.Location = new System.Drawing.Point(14, 103);
            this.lb_surname.Margin = new System.Windows.Forms.Padding(30, 20, 3, 3);
            this.lb_surname.Name = "lb_surname";
            this.lb_surname.Size = new System.Drawing.Size(58, 16);
            this.lb_surname.TabIndex = 18;
            this.lb_surname.Text = "Surname";
            // 
            // lb_name
            // 
            this.lb_name.AutoSize = true;
            this.lb_name.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_name.Location = new System.Drawing.Point(14, 67);
            this.lb_name.Margin = new System.Windows.Forms.Padding(30, 20, 3, 3);
            this.lb_name.Name = "lb_name";
            this.lb_name.Size = new System.Drawing.Size(43, 16);
            this.lb_name.TabIndex = 19;
            this.lb_name.Text = "Name";
            // 
            // lb_id
            // 
            this.lb_id.AutoSize = true;
            this.lb_id.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_id.Location = new System.Drawing.Point(14, 30);
            this.lb_id.Margin = new System.Windows.Forms.Padding(30, 20, 3, 3);
            this.lb_id.Name = "lb_id";
            this.lb_id.Size = new System.Drawing.Size(20, 16);
            this.lb_id.TabIndex = 17;
            this.lb_id.Text = "ID";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btn_patientInfoSave, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 360);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(350, 46);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // gb_physician
            // 
            this.gb_physician.Controls.Add(this.cb_physicianSurname);
            this.gb_physician.Controls.Add(this.cb_physicianName);
            this.gb_physician.Controls.Add(this.cb_physicianId);
            this.gb_physician.Controls.Add(this.lb_physicianID);
            this.gb_physician.Controls.Add(this.lb_physicianSurname);
            this.gb_physician.Controls.Add(this.lb_physicianName);
            this.gb_physician.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.gb_physician.Location = new System.Drawing.Point(12, 232);
            this.gb_physician.Name = "gb_physician";
            this.gb_physician.Size = new System.Drawing.Size(326, 122);
            this.gb_physician.TabIndex = 1;
            this.gb_physician.TabStop = false;
            this.gb_physician.Text = "Physician";
            // 
            // cb_physicianSurname
            // 
            this.cb_physicianSurname.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.cb_physicianSurname.FormattingEnabled = true;
            this.cb_physicianSurname.Location = new System.Drawing.Point(98, 84);
            this.cb_physicianSurname.MaxLength = 20;
            this.cb_physicianSurname.Name = "cb_physicianSurname";
            this.cb_physicianSurname.Size = new System.Drawing.Size(214, 24);
            this.cb_physicianSurname.TabIndex = 2;
            this.cb_physicianSurname.SelectedIndexChanged += new System.EventHandler(this.cb_physician_SelectedIndexChanged);
            // 
            // cb_physicianName
            // 
            this.cb_physicianName.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.cb_physicianName.FormattingEnabled = true;
            this.cb_physicianName.Location = new System.Drawing.Point(98, 54);
            this.cb_physicianName.MaxLength = 20;
            this.cb_physicianName.Name = "cb_physicianName";
            this.cb_physicianName.Size = new System.Drawing.Size(214, 24);
            this.cb_physicianName.TabIndex = 1;
            this.cb_physicianName.SelectedIndexChanged += new System.EventHandler(this.cb_physician_SelectedIndexChanged);
            // 
            // cb_physicianId
            // 
            this.cb_physicianId.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.cb_physicianId.FormattingEnabled = true;
            this.cb_physicianId.Location = new System.Drawing.Point(98, 24);
            this.cb_physicianId.MaxLength = 20;
            this.cb_physicianId.Name = "cb_physicianId";
            this.cb_physicianId.Size = new System.Drawing.Size(214, 24);
            this.cb_physicianId.TabIndex = 0;
            this.cb_physicianId.SelectedIndexChanged += new System.EventHandler(this.cb_physician_SelectedIndexChanged);
            this.cb_physicianId.TextChanged += new System.EventHandler(this.cb_physicianId_TextChanged);
            // 
            // lb_physicianID
            // 
            this.lb_physicianID.AutoSize = true;
            this.lb_physicianID.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_physicianID.Location = new System.Drawing.Point(15, 30);
            this.lb_physicianID.Margin = new System.Windows.Forms.Padding(30, 20, 3, 3);
            this.lb_physicianID.Name = "lb_physicianID";
            this.lb_physicianID.Size = new System.Drawing.Size(20, 16);
            this.lb_physicianID.TabIndex = 42;
            this.lb_physicianID.Text = "ID";
            // 
            // lb_physicianSurname
            // 
            this.lb_physicianSurname.AutoSize = true;
            this.lb_physicianSurname.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_physicianSurname.Location = new System.Drawing.Point(15, 86);
            this.lb_physicianSurname.Margin = new System.Windows.Forms.Padding(30, 20, 3, 3);
            this.lb_physicianSurname.Name = "lb_physicianSurname";
            this.lb_physicianSurname.Size = new System.Drawing.Size(58, 16);
            this.lb_physicianSurname.TabIndex = 37;
            this.lb_physicianSurname.Text = "Surname";
            // 
            // lb_physicianName
            // 
            this.lb_physicianName.AutoSize = true;
            this.lb_physicianName.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_physicianName.Location = new System.Drawing.Point(15, 57);
            this.lb_physicianName.Margin = new System.Windows.Forms.Padding(30, 20, 3, 3);
            this.lb_physicianName.Name = "lb_physicianName";
            this.lb_physicianName.Size = new System.Drawing.Size(43, 16);
            this.lb_physicianName.TabIndex = 38;
            this.lb_physicianName.Text = "Name";
            // 
            // gb_patient
            // 
            this.gb_patient.Controls.Add(this.tb_id);
            this.gb_patient.Controls.Add(this.lb_id);
            this.gb_patient.Controls.Add(this.lb_name);
            this.gb_patient.Controls.Add(this.flowLayoutPanel1);
            this.gb_patient.Controls.Add(this.lb_surname);
            this.gb_patient.Controls.Add(this.dtp_dob);
            this.gb_patient.Controls.Add(this.lb_sex);
            this.gb_patient.Controls.Add(this.tb_surname);
            this.gb_patient.Controls.Add(this.lb_dob);
            this.gb_patient.Controls.Add(this.tb_name);
            this.gb_patient.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.gb_patient.Location = new System.Drawing.Point(12, 10);
            this.gb_patient.Name = "gb_patient";
            this.gb_patient.Size = new System.Drawing.Size(326, 201);
            this.gb_patient.TabIndex = 0;
            this.gb_patient.TabStop = false;
            this.gb_patient.Text = "Patient";
            // 
            // btn_patientInfoSave
            // 
            this.btn_patientInfoSave.AutoSize = true;
            this.btn_patientInfoSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_patientInfoSave.BackColorOnMouseEnter = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(125)))), ((int)(((byte)(135)))));
            this.btn_patientInfoSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_patientInfoSave.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_patientInfoSave.ForeColorOnMouseEnter = System.Drawing.Color.White;
            this.btn_patientInfoSave.Location = new System.Drawing.Point(30, 5);
            this.btn_patientInfoSave.Margin = new System.Windows.Forms.Padding(30, 5, 30, 10);
            this.btn_patientInfoSave.MinimumSize = new System.Drawing.Size(88, 26);
            this.btn_patientInfoSave.Name = "btn_patientInfoSave";
            this.btn_patientInfoSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btn_patientInfoSave.Size = new System.Drawing.Size(290, 31);
            this.btn_patientInfoSave.TabIndex = 0;
            this.btn_patientInfoSave.Text = "Save";
            this.btn_patientInfoSave.UseVisualStyleBackColor = false;
            this.btn_patientInfoSave.Click += new System.EventHandler(this.btn_patientInfoSave_Click);
            // 
            // PatientInfoFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 406);
            this.Controls.Add(this.gb_patient);
            this.Controls.Add(this.gb_physician);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "PatientInfoFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gb_physician.ResumeLayout(false);
            this.gb_physician.PerformLayout();
            this.gb_patient.ResumeLayout(false);
            this.gb_patient.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton rb_male;
        private System.Windows.Forms.RadioButton rb_female;
        private WatchBPBtn btn_patientInfoSave;
        private System.Windows.Forms.DateTimePicker dtp_dob;
        private System.Windows.Forms.TextBox tb_surname;
        private System.Windows.Forms.TextBox tb_name;
        private System.Windows.Forms.TextBox tb_id;
        private System.Windows.Forms.Label lb_dob;
        private System.Windows.Forms.Label lb_sex;
        private System.Windows.Forms.Label lb_surname;
        private System.Windows.Forms.Label lb_name;
        private System.Windows.Forms.Label lb_id;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox gb_physician;
        private System.Windows.Forms.Label lb_physicianID;
        private System.Windows.Forms.Label lb_physicianSurname;
        private System.Windows.Forms.Label lb_physicianName;
        private System.Windows.Forms.ComboBox cb_physicianSurname;
        private System.Windows.Forms.ComboBox cb_physicianName;
        private System.Windows.Forms.ComboBox cb_physicianId;
        private System.Windows.Forms.GroupBox gb_patient;
    }
}
