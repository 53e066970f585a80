using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;
using WatchBPOfficeLibrary.Utilities;

namespace WatchBPOfficeControl
{
    /// <summary>
    /// The patient list with its add, edit and delete buttons. The selected patient becomes the
    /// current patient, and the list also writes that patient's CSV record and PDF report.
    /// </summary>
    public partial class PatientInfoControl : UserControl
    {
        #region Field
        private ProgramSetting programSetting;
        private int sortColumn = -1;
        private SortOrder sortOrder = SortOrder.None;
        #endregion

        #region Event/Delegate
        /// <summary>
        /// Another patient was selected while no readings were waiting to be saved.
        /// </summary>
        public event EventHandler NeedClearListViewData;

        /// <summary>
        /// Another patient was selected while readings were waiting to be saved.
        /// </summary>
        public event EventHandler CheckSave;

        protected void OnNeedClearListViewData(EventArgs e)
        {
            NeedClearListViewData?.Invoke(this, e);
        }

        protected void OnCheckSave(EventArgs e)
        {
            CheckSave?.Invoke(this, e);
        }
        #endregion

        public PatientInfoControl()
        {
            InitializeComponent();
        }

        #region Method
        /// <summary>
        /// Reloads the patients from the database, keeps the table in AppManager.infoDataTable and
        /// selects the current patient again.
        /// </summary>
        public void UpdatePatientInfoListView(ProgramSetting programSetting)
        {
            this.programSetting = programSetting;
            AppManager.infoDataTable = AppManager.infoManager.LoadProfileToDataTable();

            listView_patient.SelectedIndexChanged -= listView_patient_SelectedIndexChanged;
            listView_patient.BeginUpdate();
            listView_patient.Items.Clear();
            foreach (DataRow row in AppManager.infoDataTable.Rows)
            {
                ListViewItem item = new ListViewItem(row["ID"].ToString());
                string sex = row["Sex"].ToString() == "female" ? programSetting.language.GetString(LanguageManager.UITitle.LINE_female) : programSetting.language.GetString(LanguageManager.UITitle.LINE_male);
                item.SubItems.AddRange(new string[] { row["Name"].ToString(), row["Surname"].ToString(), sex, row["DOB"].ToString(),
                    row["PhysicianId"].ToString(), string.Format("{0} {1}", row["PhysicianName"], row["PhysicianSurname"]) });
                item.Selected = item.Text == AppManager.infoManager.CurrentPatient.Id;
                listView_patient.Items.Add(item);
            }
            listView_patient.EndUpdate();
            listView_patient.SelectedIndexChanged += listView_patient_SelectedIndexChanged;
            UpdateButtons();
        }

        public void SetDoctorName(string doctorName)
        {
            lb_doctorName.Text = doctorName;
        }

        public void ResizeListViewColumn()
        {
            // Weights 3, 3, 3, 2, 3, 3, 4 sum to 21.
            int widthValue = Math.Max(1, listView_patient.ClientSize.Width / 21);
            int[] weights = { 3, 3, 3, 2, 3, 3, 4 };
            for (int i = 0; i < weights.Length; i++)
                listView_patient.Columns[i].Width = widthValue * weights[i];
        }

        public void ChangeUILang(ProgramSetting programSetting)
        {
            this.programSetting = programSetting;
            cH_id.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_patientId);
            cH_name.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_name);
            cH_surname.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_surname);
            cH_sex.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_sex);
            cH_dob.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_dob);
            cH_physicianId.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physicianId);
            cH_physician.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physician);
            btn_add.Text = programSetting.language.GetString(LanguageManager.UITitle.BtnTextAdd);
            btn_edit.Text = programSetting.language.GetString(LanguageManager.UITitle.BtnTextEdit);
            btn_delete.Text = programSetting.language.GetString(LanguageManager.UITitle.BtnTextDelete);
            lb_doctor.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physician) + ":";
        }

        /// <summary>
        /// Drops the column sort, so the list shows the database order.
        /// </summary>
        public void InitSortingColumn()
        {
            sortColumn = -1;
            sortOrder = SortOrder.None;
            listView_patient.ListViewItemSorter = null;
        }

        /// <summary>
        /// The list and its buttons are locked while the device measures.
        /// </summary>
        public void UpdateFuncBTNRbStatus(ProgramSetting.Status status)
        {
            listView_patient.Enabled = status != ProgramSetting.Status.Measuring;
            UpdateButtons();
        }

        /// <summary>
        /// Writes every reading of the current patient for the current device to FileIO.path.
        /// </summary>
        public bool LoadDataToCSV(string fileName)
        {
            ProgramSetting.DeviceVerEnum deviceVer = AppManager.programSetting.DeviceVer;
            DataTable data = AppManager.dataManager.GetAllDataByIDAndDeivceVer(AppManager.infoManager.CurrentPatient.Id, deviceVer);
            return AppManager.csvFileIO.Export(fileName, data, deviceVer);
        }

        /// <summary>
        /// Writes the report of the current patient's latest readings to FileIO.path, under the
        /// name mainFrm announces for the device. A file that cannot be written returns false,
        /// after its message when showError is set.
        /// </summary>
        public bool ExportReport(bool showError, bool autoOpen)
        {
            Info info = AppManager.infoManager.CurrentPatient;
            string fileName;
            switch (AppManager.programSetting.DeviceVer)
            {
                case ProgramSetting.DeviceVerEnum.Central_Recoder:
                    fileName = info.Id + "ReportCentral.pdf";
                    break;
                case ProgramSetting.DeviceVerEnum.Afib:
                    fileName = info.Id + "AFIBReport.pdf";
                    break;
                default:
                    fileName = info.Id + "ABIReport.pdf";
                    break;
            }
            try
            {
                DataTable latestData = AppManager.dataManager.GetLatestData(info.Id, AppManager.programSetting.DeviceVer);
                AppManager.pdfFileIO.CreateReport(Path.Combine(FileIO.path, fileName), autoOpen, latestData, info);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                if (showError)
                    MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region 介面動作
        private string SelectedId
        {
            get { return listView_patient.SelectedItems.Count > 0 ? listView_patient.SelectedItems[0].Text : null; }
        }

        private void UpdateButtons()
        {
            bool unlocked = listView_patient.Enabled;
            btn_add.Enabled = unlocked;
            btn_edit.Enabled = unlocked && SelectedId != null;
            btn_delete.Enabled = unlocked && SelectedId != null;
        }

        /// <summary>
        /// Selecting another patient first offers to save the readings still unsaved (CheckSave),
        /// or clears the lists (NeedClearListViewData), then makes it the current patient.
        /// </summary>
        private void listView_patient_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
            string id = SelectedId;
            if (id == null || id == AppManager.infoManager.CurrentPatient.Id)
                return;

            if (AppManager.currentData.Count > 0)
                OnCheckSave(EventArgs.Empty);
            else
                OnNeedClearListViewData(EventArgs.Empty);

            AppManager.infoManager.CurrentPatient = AppManager.infoManager.GetInfo(id);
            SetDoctorName(string.Format("{0} {1}", AppManager.infoManager.CurrentPatient.Physician.Name, AppManager.infoManager.CurrentPatient.Physician.Surname));
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            using (PatientInfoFrm patientInfoFrm = new PatientInfoFrm(programSetting, AppManager.currentDB, true))
                patientInfoFrm.ShowDialog();
            UpdatePatientInfoListView(programSetting);
        }

        /// <summary>
        /// After an edit the current patient is read again, so a new physician name reaches it.
        /// </summary>
        private void btn_edit_Click(object sender, EventArgs e)
        {
            string id = SelectedId;
            using (PatientInfoFrm patientInfoFrm = new PatientInfoFrm(programSetting, AppManager.currentDB, AppManager.infoManager.GetInfo(id)))
                patientInfoFrm.ShowDialog();
            if (AppManager.infoManager.CurrentPatient.Id != null)
                AppManager.infoManager.CurrentPatient = AppManager.infoManager.GetInfo(AppManager.infoManager.CurrentPatient.Id);
            UpdatePatientInfoListView(programSetting);
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            string id = SelectedId;
            if (MessageBox.Show(string.Format(programSetting.language.GetString(LanguageManager.UITitle.AskDeleteMsg), id), programSetting.language.GetString(LanguageManager.UITitle.TITLE_ask_warning), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            AppManager.infoManager.DeleteRecordByID(id);
            if (id == AppManager.infoManager.CurrentPatient.Id)
            {
                OnNeedClearListViewData(EventArgs.Empty);
                AppManager.infoManager.CurrentPatient = new Info();
            }
            UpdatePatientInfoListView(programSetting);
        }

        /// <summary>
        /// A click on a column sorts by it; a second click reverses the order.
        /// </summary>
        private void listView_patient_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            sortOrder = (e.Column == sortColumn && sortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            sortColumn = e.Column;
            listView_patient.ListViewItemSorter = new ItemComparer(sortColumn, sortOrder);
        }

        private class ItemComparer : IComparer
        {
            private readonly int column;
            private readonly SortOrder order;

            public ItemComparer(int column, SortOrder order)
            {
                this.column = column;
                this.order = order;
            }

            public int Compare(object x, object y)
            {
                int result = string.Compare(((ListViewItem)x).SubItems[column].Text, ((ListViewItem)y).SubItems[column].Text, StringComparison.CurrentCultureIgnoreCase);
                return order == SortOrder.Descending ? -result : result;
            }
        }
        #endregion
    }
}
