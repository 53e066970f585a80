/*
 * Shows a patient entry form that either creates a new record or edits an existing one, depending
 * on which constructor is used. The first constructor takes the save-or-update choice from its
 * caller. The edit constructor fills the controls from a given Info and forces the update path.
 * Both fill the three physician combo boxes in parallel, so one index names the same physician in
 * each, and the selection handlers keep those indices in step. The shared info object takes its
 * sex from the radio handlers as they fire; the save click copies every other field from the
 * controls, and only after checking the input.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;


namespace WatchBPOfficeControl
{
    public partial class PatientInfoFrm : Form
    {
        /// <summary>
        /// Built from databasePath for this form's own save and update calls, while the physician
        /// list and the duplicate-ID table come from AppManager's shared objects.
        /// </summary>
        InfoManager infoManager;
        /// <summary>
        /// Record being built or edited; Sex is written right away by rb_CheckedChanged, and every
        /// other field is copied from the controls only inside InfoSaveToDB or InfoUpdateToDB.
        /// </summary>
        Info info;
        ProgramSetting programSetting;
        /// <summary>
        /// True sends the save click down the insert path, with its duplicate checks; false sends
        /// it down the update path.
        /// </summary>
        bool isSaveStatus = false;

        /// <summary>
        /// Set only while saved physician settings are pushed into the combo boxes, so that the
        /// selection events those assignments raise do not copy one box's index onto the others.
        /// </summary>
        bool isFirstLoad = false;

        public PatientInfoFrm(ProgramSetting programSetting, string databasePath, bool isSaveStatus)
        {
            InitializeComponent();
            info = new Info();
            this.isSaveStatus = isSaveStatus;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            // The designer checks rb_male before it attaches rb_CheckedChanged, so the handler
            // never ran for the default and the matching sex has to be set here.
            info.Sex = "male"; //預設為男生
            this.programSetting = programSetting;

            #region 文字語系化
            // In zh-TW the surname row is hidden, and the save path then stores an empty surname
            // and skips the surname checks.
            if (programSetting.language.Cul.ToString() == "zh-TW")
            {
                lb_surname.Visible = false;
                tb_surname.Visible = false;
            }
            infoManager = new InfoManager(databasePath); 
            this.btn_patientInfoSave.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_saveBtn);
            this.lb_id.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_patientId);
            this.lb_dob.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_dob);
            this.lb_name.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_name);
            this.lb_surname.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_surname);
            this.gb_physician.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physician_panel);
            this.gb_patient.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_patient_panel);
            this.lb_physicianID.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physicianId);
            this.lb_physicianName.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physicianName);
            this.lb_physicianSurname.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physicianSurname);
            this.lb_sex.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_sex);
            this.rb_female.Text = programSetting.language.GetString(LanguageManager.UITitle.LINE_female);
            this.rb_male.Text = programSetting.language.GetString(LanguageManager.UITitle.LINE_male);
            #endregion

            // Items must exist before SelectedIndex = 0 below, which would otherwise be out of
            // range.
            loadPhysiciansToComboBox();
            if (cb_physicianId.Items.Count > 0 || cb_physicianName.Items.Count > 0)
            {
                // With no saved physician, selecting index 0 on the ID box raises its
                // SelectedIndexChanged, which moves the name and surname boxes to index 0 as well.
                if (AppManager.programSetting.physicianId == null && AppManager.programSetting.physicianName == null)
                    cb_physicianId.SelectedIndex = 0;
                else
                {
                    // The flag is raised before the three texts are set, in the order ID, surname,
                    // name; it stays up until the name box raises SelectedIndexChanged, so the
                    // restored values are not replaced by whatever sits at another box's index.
                    isFirstLoad = true;
                    cb_physicianId.Text = AppManager.programSetting.physicianId == null ? string.Empty : AppManager.programSetting.physicianId;
                    cb_physicianSurname.Text = AppManager.programSetting.physicianSurname == null ? string.Empty : AppManager.programSetting.physicianSurname;
                    cb_physicianName.Text = AppManager.programSetting.physicianName == null ? string.Empty : AppManager.programSetting.physicianName;                       
                }
            }
        }
        /// <summary>
        /// 修改使用
        /// </summary>
        /// <param name="databasePath"></param>
        public PatientInfoFrm(ProgramSetting programSetting, string databasePath, Info info)
        {
            InitializeComponent();
            // An existing record always goes through InfoUpdateToDB, which never writes info.Id.
            isSaveStatus = false;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.programSetting = programSetting;
            this.info = info;

            #region 文字語系化
            if (programSetting.language.Cul.ToString() == "zh-TW")
            {
                lb_surname.Visible = false;
                tb_surname.Visible = false;
            }
            infoManager = new InfoManager(databasePath);
            this.btn_patientInfoSave.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_updateBtn);
            this.lb_id.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_patientId);
            this.lb_dob.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_dob);
            this.lb_name.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_name);
            this.lb_surname.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_surname);
            this.gb_physician.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physician_panel);
            this.gb_patient.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_patient_panel);
            this.lb_physicianID.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physicianId);
            this.lb_physicianName.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physicianName);
            this.lb_physicianSurname.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_physicianSurname);
            this.lb_sex.Text = programSetting.language.GetString(LanguageManager.UITitle.TITLE_sex);
            this.rb_female.Text = programSetting.language.GetString(LanguageManager.UITitle.LINE_female);
            this.rb_male.Text = programSetting.language.GetString(LanguageManager.UITitle.LINE_male);
            #endregion

            // ID is read-only because the update path keys the record by the ID it already has.
            tb_id.ReadOnly = true;            
            tb_id.Text = info.Id;
            tb_name.Text = info.Name;            
            // The combo boxes are still empty here, because loadPhysiciansToComboBox runs only at
            // the end, so these texts cannot match an item and move the other boxes' selection.
            cb_physicianId.Text = info.Physician.Id;
            cb_physicianName.Text = info.Physician.Name;
            cb_physicianSurname.Text = info.Physician.Surname;
            tb_surname.Text = info.Surname;            
            // Any stored value other than "female" is shown as male.
            if (info.Sex == "female")
                rb_female.Checked = true;
            else
                rb_male.Checked = true;
            // DOB is turned into a string and split by DOBformat.TransferDOBformat into year,
            // month and day parts, which are then parsed into a date.
            string dob = Convert.ToString(info.DOB);
            string finalDob = " ";

            string year = "";
            string month = "";
            string day = "";

            finalDob = DOBformat.TransferDOBformat(dob, out year, out month, out day);
            // If a part is not a number or the parts form no real date (for example month "02"
            // with day "30"), the conversion throws and the picker keeps its default of 1 January
            // 1960.
            try
            {
                DateTime transDate2 = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day), 0, 0, 0);
                // The round trip through ToShortDateString and Convert.ToDateTime uses the current
                // culture in both directions, so it yields the same date at midnight.
                finalDob = transDate2.ToShortDateString();
                dtp_dob.Value = Convert.ToDateTime(finalDob);
            }
            catch (Exception)
            {
                finalDob = DOBformat.TransferDOBformat(dob, out year, out month, out day);
            }

            loadPhysiciansToComboBox();
        }

        /// <summary>
        /// Adds each physician's Id, Name and Surname at the same position in the three boxes;
        /// index syncing in cb_physician_SelectedIndexChanged depends on this alignment. Each call
        /// appends, so it is run once per constructor.
        /// </summary>
        private void loadPhysiciansToComboBox()
        {
            foreach (Physician p in AppManager.infoManager.GetAllPhysician())
            {
                cb_physicianId.Items.Add(p.Id);
                cb_physicianName.Items.Add(p.Name);
                cb_physicianSurname.Items.Add(p.Surname);
            }
        }

        private void btn_patientInfoSave_Click(object sender, EventArgs e)
        {
            #region input check - if there is a null value, then break
            // Lengths are taken before stripping, so any removed character shows up as a length
            // difference.
            int orgLength = tb_id.Text.Length;
            int orgLength2 = cb_physicianId.Text.Length;

            // Anything that is not an ASCII letter or digit is removed. When something was
            // removed, the cleaned text is written back and focus returned without saving, so the
            // user sees the change and clicks again; "AB-12" (5) becomes "AB12" (4) and the click
            // stops.
            string remove_repair_tb_id = Regex.Replace(tb_id.Text, "[^a-zA-Z0-9]", "").ToString();
            string remove_repair_cb_physicianId = Regex.Replace(cb_physicianId.Text, "[^a-zA-Z0-9]", "").ToString();
            if (remove_repair_tb_id.Length != orgLength)
            {                
                tb_id.Text = remove_repair_tb_id;
                tb_id.Select();
                return;
            }
            else if(remove_repair_cb_physicianId.Length != orgLength2)
            {
                cb_physicianId.Text = remove_repair_cb_physicianId;
                cb_physicianId.Select();
                return;
            }
            else if ((tb_id.Text == string.Empty) || (tb_name.Text == string.Empty) || (cb_physicianId.Text == string.Empty) || (cb_physicianName.Text == string.Empty))
            {
                MessageBox.Show(programSetting.language.GetString(LanguageManager.UITitle.TITLE_patientId_physicianId_name_eMailNull_check), programSetting.language.GetString(LanguageManager.UITitle.TITLE_ask_warning), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            #endregion

            #region 語系化
            if (programSetting.language.Cul.ToString() != "zh-TW") //非中文的話，檢查姓的欄位
            {
                if (tb_surname.Text == string.Empty || cb_physicianSurname.Text == string.Empty)
                {
                    MessageBox.Show(programSetting.language.GetString(LanguageManager.UITitle.TITLE_patientId_physicianId_name_eMailNull_check), programSetting.language.GetString(LanguageManager.UITitle.TITLE_ask_warning), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion
            
                // On insert, an ID that matches a known physician must also match that physician's
                // name and surname; for example, known P1 Ann/Lee typed as P1 Ann/Li is refused. A
                // new ID, or a full match, goes on.
                if (isSaveStatus)
                {
                    foreach (Physician p in AppManager.infoManager.GetAllPhysician())
                    {
                        if (p.Id == cb_physicianId.Text)
                        {
                            if (p.Name != cb_physicianName.Text ||p.Surname != cb_physicianSurname.Text)
                            {
                                MessageBox.Show(string.Format(programSetting.language.GetString(LanguageManager.UITitle.TITLE_physician) + ": " + programSetting.language.GetString(LanguageManager.UITitle.DB_IDRepeat), p.Id), programSetting.language.GetString(LanguageManager.UITitle.TITLE_ask_warning), MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                                return;
                            }
                        }
                    }
                    // The form stays open on failure; InfoSaveToDB has already shown the reason.
                    if (InfoSaveToDB(false))
                    {
                        this.Close();
                    }                        
                }
                else
                {
                    // Only this non-zh-TW update path passes the entered physician to
                    // UpdateAllSameIdPhysician; the zh-TW update below does not call it.
                    if (InfoUpdateToDB(false))
                    {
                        AppManager.infoManager.UpdateAllSameIdPhysician(new Physician { Id = cb_physicianId.Text, Name = cb_physicianName.Text, Surname = cb_physicianSurname.Text });
                        this.Close();
                    }                        
                }
            }
            else //中文的話
            {
                // The zh-TW paths skip the physician consistency check and save an empty surname.
                if (isSaveStatus)
                {
                    if (InfoSaveToDB(true))
                        this.Close();
                }
                else
                {
                    if (InfoUpdateToDB(true))
                        this.Close();
                }
            }
        }

        /// <summary>
        /// Fills info from the controls and inserts it; returns true only when the database save
        /// succeeds.
        /// </summary>
        private bool InfoSaveToDB(bool isChinese)
        {
            dtp_dob.Format = DateTimePickerFormat.Custom;
            dtp_dob.CustomFormat = "MM/dd/yyyy";
            // The picker is switched to the same pattern the DOB is stored in, so 15 March 1960 is
            // stored as "03/15/1960".
            info.DOB = dtp_dob.Value.ToString("MM/dd/yyyy");
            info.Id = tb_id.Text;
            info.Name = tb_name.Text;
            if (isChinese)
                info.Surname = "";
            else
                info.Surname = tb_surname.Text;
            info.Physician.Id = cb_physicianId.Text;
            info.Physician.Name = cb_physicianName.Text;
            info.Physician.Surname = cb_physicianSurname.Text;

            // A match in the loaded table stops the save before the database is touched;
            // CheckIdRepeat shows its own message.
            if (CheckIdRepeat(info.Id))
                return false;

            if (infoManager.SaveRecordToDB(info))
                return true;
            else
            {
                // dbErr tells an ID collision found by the database apart from any other failure,
                // so each gets its own message.
                if (infoManager.dbErr == RecordManager.DBErr.IDRepeat)
                    MessageBox.Show(string.Format(programSetting.language.GetString(LanguageManager.UITitle.DB_IDRepeat), info.Id));
                else
                    MessageBox.Show(programSetting.language.GetString(LanguageManager.UITitle.DB_SaveToDatabaseFailed));
            }
            return false;
        }

        /// <summary>
        /// Compares the ID against the "ID" column of AppManager.infoDataTable without regard to
        /// case and shows both spellings on a match; typed "ab12" against stored "AB12" reports
        /// "ab12 ( = AB12 )". Only rows in that table are seen.
        /// </summary>
        private bool CheckIdRepeat(string id)
        {
            foreach (DataRow row in AppManager.infoDataTable.Rows)
            {
                string full_compare_id = row["ID"].ToString().ToLower();
                if (full_compare_id == id.ToLower())
                {
                    MessageBox.Show(string.Format(programSetting.language.GetString(LanguageManager.UITitle.DB_IDRepeat), id + " ( = " + row["ID"].ToString() + " )"));
                    return true;
                }                    
            }
            return false;
        }

        /// <summary>
        /// Same field copy as InfoSaveToDB except info.Id, which keeps the value the record was
        /// opened with; shows its own success or failure message.
        /// </summary>
        private bool InfoUpdateToDB(bool isChinese)
        {
            dtp_dob.Format = DateTimePickerFormat.Custom;
            dtp_dob.CustomFormat = "MM/dd/yyyy";
            info.DOB = dtp_dob.Value.ToString("MM/dd/yyyy");
            info.Name = tb_name.Text;

            if (isChinese)
                info.Surname = "";
            else
                info.Surname = tb_surname.Text;

            info.Physician.Id = cb_physicianId.Text;
            info.Physician.Name = cb_physicianName.Text;
            info.Physician.Surname = cb_physicianSurname.Text;

            if (infoManager.UpdateToDB(info))
            {
                MessageBox.Show(programSetting.language.GetString(LanguageManager.UITitle.DB_UpdateToDatabaseSuccess));
                return true;
            }
            else
            {
                MessageBox.Show(programSetting.language.GetString(LanguageManager.UITitle.DB_SaveToDatabaseFailed));
                return false;
            }
        }

        /// <summary>
        /// Filters the patient ID as it is typed. When the text is not purely ASCII letters and
        /// digits, it is replaced by the text with the listed punctuation, spaces, backslash,
        /// hyphen and underscore removed, and the caret steps back one place; typing "-" into "AB"
        /// leaves "AB" with the caret at 2. Characters outside that list stay here and are stripped
        /// by the save click.
        /// </summary>
        private void tb_id_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            int currentIndex = tb.SelectionStart;
            string str = tb.Text;
            string val = "[`~!@#$^&*()=|{}':;',\\[\\].<>/?~！@#￥……&*（）——|{}【】『；：」「'。，、？+%\"]";
            Regex r = new Regex(val);
            string resultStr = "";
            resultStr = r.Replace(str, "");
            resultStr = resultStr.Replace(" ", "");
            resultStr = resultStr.Replace(@"\", "");
            resultStr = resultStr.Replace("-", "");
            resultStr = resultStr.Replace("_", "");
            if (tb.Text.Length > 0)
            {
                if (!new Regex("^[A-Za-z0-9]+$").IsMatch(tb.Text))
                {
                    tb.Text = resultStr;
                    // The guard keeps SelectionStart from going to -1 when the caret was at the
                    // start.
                    if (currentIndex != 0)
                        tb_id.SelectionStart = currentIndex - 1;
                }
                else
                    tb.SelectionStart = currentIndex;
            }
        }

        /// <summary>
        /// The switch goes by control Name, so renaming either designer radio button would stop
        /// info.Sex from changing.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            switch (rb.Name)
            {
                case "rb_male":                    
                    info.Sex = "male";
                    break;
                case "rb_female":                    
                    info.Sex = "female";
                    break;  
            }
        }

        /// <summary>
        /// Copies the sender's index to the other two boxes, so picking ID index 2 also shows the
        /// name and surname at index 2; this relies on the aligned lists from
        /// loadPhysiciansToComboBox.
        /// </summary>
        private void cb_physician_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;            
            // While saved settings are being restored, events are ignored; the name box's event,
            // raised by the last of the three text assignments, ends that phase.
            if (isFirstLoad)
            {
                if(cb.Name == "cb_physicianName")
                    isFirstLoad = false;
            }
            else
            {
                switch (cb.Name) //當同步ID，Name及surname的值不會有沒找到index正常的情況
                {
                    case "cb_physicianId":
                        cb_physicianName.SelectedIndex = cb.SelectedIndex;
                        this.cb_physicianSurname.SelectedIndex = cb.SelectedIndex;
                        return;
                    case "cb_physicianName":
                        cb_physicianId.SelectedIndex = cb.SelectedIndex;
                        this.cb_physicianSurname.SelectedIndex = cb.SelectedIndex;
                        return;
                    default:
                        cb_physicianId.SelectedIndex = cb.SelectedIndex;
                        this.cb_physicianName.SelectedIndex = cb.SelectedIndex;
                        return;
                }
            }
        }

        /// <summary>
        /// Typing an ID that exactly matches an item selects it, and through
        /// cb_physician_SelectedIndexChanged that also fills in the name and surname; with items
        /// "P1" and "P2", typing "P2" selects index 1. Text that matches no item falls through to
        /// the same filtering used for the patient ID.
        /// </summary>
        private void cb_physicianId_TextChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // Empty or blank text leaves the box as it is, so clearing the field does nothing
            // here.
            if (string.IsNullOrWhiteSpace(cb.Text))
                return;

            #region 亂序要對
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if (cb.Items[i].ToString() == cb.Text)
                {                    
                    cb.SelectedIndex = i;
                    return;
                }
            }
            #endregion

            int currentIndex = cb.SelectionStart;
            string str = cb.Text;
            string val = "[`~!@#$^&*()=|{}':;',\\[\\].<>/?~！@#￥……&*（）——|{}【】『；：」「'。，、？+%\"]";
            Regex r = new Regex(val);
            string resultStr = "";
            resultStr = r.Replace(str, "");
            resultStr = resultStr.Replace(" ", "");
            resultStr = resultStr.Replace(@"\", "");
            resultStr = resultStr.Replace("-", "");
            resultStr = resultStr.Replace("_", "");
            if (cb.Text.Length > 0)
            {
                if (!new Regex("^[A-Za-z0-9]+$").IsMatch(cb.Text))
                {
                    cb.Text = resultStr;
                    if (currentIndex != 0)
                        cb.SelectionStart = currentIndex - 1;
                }
                else
                    cb.SelectionStart = currentIndex;
            }
        }
        /// <summary>
        /// A future date is pulled back to today; the time of day it brings along is dropped when
        /// the DOB is formatted for saving.
        /// </summary>
        private void dtp_dob_ValueChanged(object sender, EventArgs e)
        {
            if(dtp_dob.Value.Date > DateTime.Now.Date)
                dtp_dob.Value = DateTime.Now;          
        }

        private void myTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }
    }
}
