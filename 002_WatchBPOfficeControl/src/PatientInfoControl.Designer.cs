namespace WatchBPOfficeControl
{
    partial class PatientInfoControl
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
            this.listView_patient = new System.Windows.Forms.ListView();
            this.cH_id = new System.Windows.Forms.ColumnHeader();
            this.cH_name = new System.Windows.Forms.ColumnHeader();
            this.cH_surname = new System.Windows.Forms.ColumnHeader();
            this.cH_sex = new System.Windows.Forms.ColumnHeader();
            this.cH_dob = new System.Windows.Forms.ColumnHeader();
            this.cH_physicianId = new System.Windows.Forms.ColumnHeader();
            this.cH_physician = new System.Windows.Forms.ColumnHeader();
            this.panel_function = new System.Windows.Forms.Panel();
            this.lb_doctor = new System.Windows.Forms.Label();
            this.lb_doctorName = new System.Windows.Forms.Label();
            this.btn_add = new WatchBPBtn();
            this.btn_edit = new WatchBPBtn();
            this.btn_delete = new WatchBPBtn();
            this.panel_function.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_patient
            // 
            this.listView_patient.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cH_id,
            this.cH_name,
            this.cH_surname,
            this.cH_sex,
            this.cH_dob,
            this.cH_physicianId,
            this.cH_physician});
            this.listView_patient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_patient.Font = new System.Drawing.Font("Arial", 9F);
            this.listView_patient.FullRowSelect = true;
            this.listView_patient.GridLines = true;
            this.listView_patient.HideSelection = false;
            this.listView_patient.Location = new System.Drawing.Point(5, 5);
            this.listView_patient.MultiSelect = false;
            this.listView_patient.Name = "listView_patient";
            this.listView_patient.Size = new System.Drawing.Size(786, 127);
            this.listView_patient.TabIndex = 0;
            this.listView_patient.UseCompatibleStateImageBehavior = false;
            this.listView_patient.View = System.Windows.Forms.View.Details;
            this.listView_patient.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_patient_ColumnClick);
            this.listView_patient.SelectedIndexChanged += new System.EventHandler(this.listView_patient_SelectedIndexChanged);
            // 
            // cH_id
            // 
            this.cH_id.Text = "ID";
            this.cH_id.Width = 100;
            // 
            // cH_name
            // 
            this.cH_name.Text = "Name";
            this.cH_name.Width = 100;
            // 
            // cH_surname
            // 
            this.cH_surname.Text = "Surname";
            this.cH_surname.Width = 100;
            // 
            // cH_sex
            // 
            this.cH_sex.Text = "Sex";
            this.cH_sex.Width = 100;
            // 
            // cH_dob
            // 
            this.cH_dob.Text = "DOB";
            this.cH_dob.Width = 100;
            // 
            // cH_physicianId
            // 
            this.cH_physicianId.Text = "Physician ID";
            this.cH_physicianId.Width = 100;
            // 
            // cH_physician
            // 
            this.cH_physician.Text = "Physician";
            this.cH_physician.Width = 100;
            // 
            // panel_function
            // 
            this.panel_function.Controls.Add(this.lb_doctor);
            this.panel_function.Controls.Add(this.lb_doctorName);
            this.panel_function.Controls.Add(this.btn_add);
            this.panel_function.Controls.Add(this.btn_edit);
            this.panel_function.Controls.Add(this.btn_delete);
            this.panel_function.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_function.Location = new System.Drawing.Point(791, 5);
            this.panel_function.Name = "panel_function";
            this.panel_function.Size = new System.Drawing.Size(150, 127);
            this.panel_function.TabIndex = 1;
            // 
            // lb_doctor
            // 
            this.lb_doctor.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lb_doctor.Location = new System.Drawing.Point(6, 0);
            this.lb_doctor.Name = "lb_doctor";
            this.lb_doctor.Size = new System.Drawing.Size(141, 16);
            this.lb_doctor.TabIndex = 0;
            // 
            // lb_doctorName
            // 
            this.lb_doctorName.Font = new System.Drawing.Font("Arial", 9F);
            this.lb_doctorName.Location = new System.Drawing.Point(6, 17);
            this.lb_doctorName.Name = "lb_doctorName";
            this.lb_doctorName.Size = new System.Drawing.Size(141, 16);
            this.lb_doctorName.TabIndex = 1;
            // 
            // btn_add
            // 
            this.btn_add.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btn_add.Location = new System.Drawing.Point(6, 36);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(141, 27);
            this.btn_add.TabIndex = 2;
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // btn_edit
            // 
            this.btn_edit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btn_edit.Location = new System.Drawing.Point(6, 66);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(141, 27);
            this.btn_edit.TabIndex = 3;
            this.btn_edit.UseVisualStyleBackColor = true;
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btn_delete.Location = new System.Drawing.Point(6, 96);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(141, 27);
            this.btn_delete.TabIndex = 4;
            this.btn_delete.UseVisualStyleBackColor = true;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // PatientInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView_patient);
            this.Controls.Add(this.panel_function);
            this.Name = "PatientInfoControl";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(946, 137);
            this.panel_function.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView_patient;
        private System.Windows.Forms.ColumnHeader cH_id;
        private System.Windows.Forms.ColumnHeader cH_name;
        private System.Windows.Forms.ColumnHeader cH_surname;
        private System.Windows.Forms.ColumnHeader cH_sex;
        private System.Windows.Forms.ColumnHeader cH_dob;
        private System.Windows.Forms.ColumnHeader cH_physicianId;
        private System.Windows.Forms.ColumnHeader cH_physician;
        private System.Windows.Forms.Panel panel_function;
        private System.Windows.Forms.Label lb_doctor;
        private System.Windows.Forms.Label lb_doctorName;
        private WatchBPBtn btn_add;
        private WatchBPBtn btn_edit;
        private WatchBPBtn btn_delete;
    }
}
