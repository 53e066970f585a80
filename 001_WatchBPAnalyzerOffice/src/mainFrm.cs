/*
 * Connects a HID blood pressure device to a form that holds a patient panel and three mutually
 * exclusive measurement panels. When the device arrives, state is reset and timer1 sends
 * getVersion until the version message sets DeviceVer, the data-transfer object and the PDF
 * writer. A measure click sends the mode's command and then GetData. Readings arrive through
 * FullDataReceived on the UI thread, are routed by the checked panel into AppManager.currentData,
 * and are averaged when a series ends. SaveCurrentData writes the readings to the database, a CSV
 * file and a PDF report, tracked by isSavedinDB and isExportPdfAndCsv.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using WatchBPOffice;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Setting;
using WatchBPOfficeControl;
using Patient = WatchBPOfficeLibrary.Patient;
using Utilities = WatchBPOfficeLibrary.Utilities;
using FHIR = WatchBPOfficeLibrary.FHIR;

namespace WatchBP_Analyzer_Office
{
    public partial class mainFrm : Form
    {
        /// <summary>
        /// Timing and retry limits for the device handshake and measurement start. Each interval is
        /// a Thread.Sleep on the UI thread, so the form does not respond for that long.
        /// </summary>
        private static class Constants
        {
            /// <summary>
            /// timer1_Tick gives up once versionCount exceeds this. versionCount goes from 1 to 5
            /// with the timer re-armed each time, and the sixth unanswered getVersion shows the
            /// warning, so at most six version requests are sent per arrival.
            /// </summary>
            public const int MAX_VERSION_COUNT = 5;

            /// <summary>
            /// Pause in timer2_Tick after each getVersion, before the timer is restarted.
            /// </summary>
            public const int HID_INIT_INTERVAL = 200;
            /// <summary>
            /// Pause in timer1_Tick after each getVersion. With the 1000 ms timer interval,
            /// attempts are roughly 1.1 s apart.
            /// </summary>
            public const int HID_WRITE_INTERVAL = 100;
            /// <summary>
            /// Pause between the mode's measure command and GetData in btn_measure_Click.
            /// </summary>
            public const int HID_MEASURE_INTERVAL = 300;
        }

        /// <summary>
        /// Substring searched for in error messages. Only messages containing it are counted toward
        /// errCount; other error messages are ignored.
        /// </summary>
        private static class ErrorPatterns
        {
            public const string GENERAL_ERROR = "Er";
        }
        /// <summary>
        /// IDs read from the legacy profile file by CheckPreviousInfo. CheckPreviousDataByMode
        /// builds one history path per entry, so CheckPreviousInfo has to run first. An ID is added
        /// before the rest of its line is parsed, so it stays in the list even when that line later
        /// fails.
        /// </summary>
        private List<string> previousID = new List<string>();

        /// <summary>
        /// The single device wrapper. It receives the window handle in OnHandleCreated and every
        /// window message in WndProc, raises the arrival, removal, message and full-data events,
        /// and carries every command through WriteCmd.
        /// </summary>
        private WatchBPOfficeHid watchBPOfficeHid;

        /// <summary>
        /// Device type picked in the startup dialog. It is set only when Load shows that dialog,
        /// and Load calls UpdateUIbyVer with it unless it is Not_Detect.
        /// </summary>
        private ProgramSetting.DeviceVerEnum userChooseDeviceName;

        /// <summary>
        /// Latest reading received. btn_stop_Click reads its MeasureTimes and uses it as the last
        /// reading of a stopped series. It starts as an empty Data, so Stop pressed before any
        /// reading still has an object to read.
        /// </summary>
        private Data dataTemp = new Data();
        /// <summary>
        /// General error messages in the current series. BPDataOperation.CalErrCount decides from
        /// this count, the measure mode and the device version when the series is abandoned.
        /// MeasureCompleteInit resets it to zero.
        /// </summary>
        private int errCount = 0;
        /// <summary>
        /// Counts readings flagged Afib in the current series. It is passed to averaging and reset
        /// whenever a series completes or fails.
        /// </summary>
        private int afibCount = 0;

        /// <summary>
        /// Device-specific logo shown in pictureBox1, chosen by ChangeLogoByVer.
        /// </summary>
        private Image logo;

        /// <summary>
        /// Non-null only while Load is showing the startup dialog. The version handler uses it to
        /// pass the detected device into the dialog and close it.
        /// </summary>
        private StartupFrm startupFrm;

        /// <summary>
        /// Set by the version handler when it closed the startup dialog itself. Load then leaves
        /// the window normal and clears the flag. When the flag is false but the device was already
        /// connected, Load minimises the form and hides it from the taskbar until a version
        /// arrives.
        /// </summary>
        private bool startupFrmAndConnect = false;

        /// <summary>
        /// Set by the arrival and removal events. Load checks it to decide whether to show the
        /// startup dialog and the device-not-found notice.
        /// </summary>
        private bool isHidConnected = false;

        /// <summary>
        /// Set when SaveCurrentData has written both the CSV and the PDF report. The next
        /// UpdateFuncBTNRbStatus call consumes it: it disables Save and clears the flag.
        /// </summary>
        private bool isExportPdfAndCsv = false;
        private bool isSavedinDB = false;

        /// <summary>
        /// getVersion attempts made by timer1 since the last device arrival, compared with
        /// Constants.MAX_VERSION_COUNT.
        /// </summary>
        private int versionCount = 0;

        /// <summary>
        /// Order matters. LoadPreviousProgramSetting replaces AppManager.programSetting with the
        /// instance read from disk, so the CurrentDeviceChanged handler is attached afterwards, to
        /// the object that stays in use. If loading fails, the default instance built here is kept.
        /// </summary>
        public mainFrm()
        {

            AppManager.programSetting = new ProgramSetting();
            // Patient info and readings both live under the same database folder.
            AppManager.infoManager = new Patient.InfoManager("c:\\Vallerix\\WatchBPOffice\\dataBase");
            AppManager.dataManager = new Patient.DataManager("c:\\Vallerix\\WatchBPOffice\\dataBase");

            InitializeComponent();

            // Creates the HID wrapper before SubscribeEventsNeeded, whose handlers send commands
            // through it.
            InitWBPOfficeSDK();

            // Measure and Stop start disabled; they are enabled only once a device version is
            // known.
            UpdateFuncBTNRbStatus(ProgramSetting.Status.Disconnect);

            SubscribeEventsNeeded();

            // The data folder must exist before the settings, language file and database files are
            // read or written under it.
            if (!Directory.Exists("c:\\Vallerix\\WatchBPOffice\\"))
                Directory.CreateDirectory("c:\\Vallerix\\WatchBPOffice\\");

            LoadPreviousProgramSetting();
            // When the device version changes, an ABI_V2 device switches to ABI mode if that is
            // not already checked. Any other detected version checks central mode, which unchecks
            // the other panels through SubscribeEventsNeeded. Not_Detect changes nothing.
            AppManager.programSetting.CurrentDeviceChanged += (sender1, e1) =>
            {
                if (e1.deviceVer == ProgramSetting.DeviceVerEnum.ABI_V2)
                {
                    if (!abiModeControl1.IsABIMode)
                        abiModeControl1.CheckAbiMode();
                }
                else if (e1.deviceVer != ProgramSetting.DeviceVerEnum.Not_Detect)
                {
                    centralRoutineModeControl1.CheckedCentralMode();
                }
            };
        }

        /// <summary>
        /// Chooses the UI culture from the language file, creating an empty file first if none
        /// exists. Italian is tested before Polish, and anything else, including an empty file,
        /// gives English. Read errors are swallowed and leave the current culture as it was.
        /// </summary>
        private void ReadLanguageIni()
        {
            if (!File.Exists("c:\\Vallerix\\WatchBPOffice\\\\language.ini"))
                File.Create("c:\\Vallerix\\WatchBPOffice\\\\language.ini").Dispose();
            try
            {
                using (StreamReader sr = new StreamReader("c:\\Vallerix\\WatchBPOffice\\\\language.ini"))
                {
                    String line = sr.ReadToEnd();
                    // A match only needs the culture's enum name anywhere in the file;
                    // WriteLanguageIni writes exactly that name on its own line.
                    if (line.Contains(LanguageManager.CultureEnum.it_IT.ToString()))
                        AppManager.programSetting.language.SetCulture(LanguageManager.CultureEnum.it_IT);
                    else if (line.Contains(LanguageManager.CultureEnum.pl_PL.ToString()))
                        AppManager.programSetting.language.SetCulture(LanguageManager.CultureEnum.pl_PL);
                    else
                        AppManager.programSetting.language.SetCulture(LanguageManager.CultureEnum.En);
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Overwrites the language file with the current culture's name; the StreamWriter truncates
        /// the old contents. It is called only from Form1_FormClosing, so a language chosen from
        /// the menu is stored at close. Write errors are swallowed.
        /// </summary>
        private void WriteLanguageIni()
        {
            if (!File.Exists("c:\\Vallerix\\WatchBPOffice\\\\language.ini"))
                File.Create("c:\\Vallerix\\WatchBPOffice\\\\language.ini").Dispose();
            try
            {
                using (StreamWriter sw = new StreamWriter("c:\\Vallerix\\WatchBPOffice\\\\language.ini"))
                {
                    sw.WriteLine(AppManager.programSetting.language.Cul);
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Wires the child controls and the patient manager to the form and to the device. It runs
        /// in the constructor after watchBPOfficeHid has been created.
        /// </summary>
        private void SubscribeEventsNeeded()
        {
            // The hide setting is sent to the device as soon as it is toggled. timer1 and timer2
            // send it again after each connection.
            screenModeControl1.HidePropertyChanged += (object sender, ScreenModeControl.HideEventArgs e) =>
            {
                if (e.isHide)
                    watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.hide);
                else
                    watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.unHide);
            };
            // Checking the screen panel unchecks the ABI and central panels. The next two handlers
            // do the same for the other panels, so at most one panel stays checked.
            screenModeControl1.ScreenModeChecked += (object sender, EventArgs e) =>
            {
                abiModeControl1.UnCheckedABIMode();
                centralRoutineModeControl1.UnCheckedCentralMode();
            };
            abiModeControl1.ABIModeChecked += (object sender, EventArgs e) =>
            {
                screenModeControl1.UnCheckedScreenMode();
                centralRoutineModeControl1.UnCheckedCentralMode();
            };
            centralRoutineModeControl1.CentralModeChecked += (object sender, EventArgs e) =>
            {
                abiModeControl1.UnCheckedABIMode();
                screenModeControl1.UnCheckedScreenMode();
            };
            // Clearing the list views also disables Save; the readings in currentData are left as
            // they are.
            patientInfoControl1.NeedClearListViewData += (object sender, EventArgs e) =>
            {
                ClearListViewData();
                btn_save.Enabled = false;
            };
            // The list views, readings and database-save flag are cleared whether or not the user
            // chooses to save.
            patientInfoControl1.CheckSave += (object sender, EventArgs e) =>
            {
                // CheckSaveOrNot prompts only when readings exist.
                CheckSaveOrNot();
                ClearListViewData();
                AppManager.currentData.Clear();
                isSavedinDB = false;
            };
            // current patient info changed,then update function button -> measure button status necessary
            AppManager.infoManager.CurrentPatientChanged += (object sender, Patient.InfoChangedEventArgs e) =>
            {
                // Connect is applied only when the device is communicating and identified.
                // UpdateFuncBTNRbStatus then enables Measure only if the new patient has a
                // non-blank Id.
                if (watchBPOfficeHid.CanCommunication && AppManager.programSetting.DeviceVer != ProgramSetting.DeviceVerEnum.Not_Detect)
                    UpdateFuncBTNRbStatus(ProgramSetting.Status.Connect);
                // The physician of the newly selected patient is copied into the settings, which
                // Form1_FormClosing saves.
                AppManager.programSetting.physicianId = AppManager.infoManager.CurrentPatient.Physician.Id;
                AppManager.programSetting.physicianName = AppManager.infoManager.CurrentPatient.Physician.Name;
                AppManager.programSetting.physicianSurname = AppManager.infoManager.CurrentPatient.Physician.Surname;


                // XML export is allowed only for a patient with a non-blank Id.
                if (!String.IsNullOrWhiteSpace(e.Info.Id))
                    menuItem_export.Enabled = true;
                else
                    menuItem_export.Enabled = false;
            };
        }

        /// <summary>
        /// Sets the form up before it is first shown. The sequence is: font check, startup dialog,
        /// PDF writer, one-time legacy import, CSV writer, UI language and the device-specific UI.
        /// Closing the startup dialog with Not_Detect closes the form.
        /// </summary>
        private void mainFrm_Load(object sender, EventArgs e)
        {
            // The PDF output needs this font file. Without it the user is told, and the
            // application exits before anything else loads.
            string filePath = "C:\\Windows\\Fonts\\ARIALUNI.TTF";

            if (File.Exists(filePath))
            {
            }
            else
            {
                MessageBox.Show(AppManager.programSetting.language.GetString(LanguageManager.UITitle.FontNotFindMsg), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }
            // The startup dialog is modal. Load waits until the user closes it or until the
            // version handler closes it because the device identified itself meanwhile. In that
            // case currentDeviceName holds the detected version.
            if (!isHidConnected)
            {
                startupFrm = new StartupFrm(AppManager.programSetting);
                startupFrm.ShowDialog();
                AppManager.programSetting.DeviceVer = startupFrm.currentDeviceName;
                userChooseDeviceName = startupFrm.currentDeviceName;
                startupFrm = null;
                if (userChooseDeviceName == ProgramSetting.DeviceVerEnum.Not_Detect)
                {
                    Close();
                    return;
                }
            }

            // The PDF writer follows the device version. Central_Recoder and Afib each have their
            // own writer; every other value, Not_Detect included, gets the ABI writer. The version
            // handler replaces it once the device answers.
            switch (AppManager.programSetting.DeviceVer)
            {
                case ProgramSetting.DeviceVerEnum.Central_Recoder:
                    AppManager.pdfFileIO = new Utilities.CentralPdfFileIO(AppManager.programSetting);
                    break;
                case ProgramSetting.DeviceVerEnum.Afib:
                    AppManager.pdfFileIO = new Utilities.AfibPdfFileIO(AppManager.programSetting);
                    break;
                default:
                    AppManager.pdfFileIO = new Utilities.ABIPdfFileIO(AppManager.programSetting);
                    break;
            }

            // A new DataManager on the same folder replaces the constructor's instance before the
            // legacy import writes to it.
            AppManager.dataManager = new Patient.DataManager("c:\\Vallerix\\WatchBPOffice\\dataBase");

            // Legacy text records are imported only while UsedBefore is false. CheckPreviousInfo
            // must come first because it fills previousID, which CheckPreviousData walks.
            if (!AppManager.programSetting.UsedBefore)
            {
                CheckPreviousInfo();
                CheckPreviousData();
            }

            // Set after the import so later runs skip it, provided the settings are saved at
            // close.
            if (!AppManager.programSetting.UsedBefore)
                AppManager.programSetting.UsedBefore = true;

            patientInfoControl1.UpdatePatientInfoListView(AppManager.programSetting);

            // The CSV writer takes the settings as they stand after the startup dialog.
            AppManager.csvFileIO = new Utilities.CSVFileIO(AppManager.programSetting);

            ChangeUILang();

            // When the dialog was skipped or returned Not_Detect, the version handler calls
            // UpdateUIbyVer once the device answers.
            if (userChooseDeviceName != ProgramSetting.DeviceVerEnum.Not_Detect)
                UpdateUIbyVer(userChooseDeviceName);

            // Not connected: the form is shown with a notice. Connected with the dialog closed by
            // the version handler: the form stays normal. Connected without that: the form starts
            // minimised and off the taskbar, and the version handler restores it.
            if (!isHidConnected)
            {
                startupFrmAndConnect = false;
                Show();
                MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.ShowDeviceNotFindMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (startupFrmAndConnect)
                {
                    startupFrmAndConnect = false;
                }
                else
                {
                    WindowState = FormWindowState.Minimized;
                    ShowInTaskbar = false;
                }
            }
        }

        /// <summary>
        /// Replaces AppManager.programSetting with the saved configuration and applies its hide
        /// state, language and doctor name. Any exception keeps whatever programSetting is assigned
        /// at that point and forces English. That is the constructor's default if the load itself
        /// failed, or the loaded one if a later step threw.
        /// </summary>
        private void LoadPreviousProgramSetting()
        {
            try
            {
                AppManager.programSetting = ProgramSetting.LoadSettingConfig("c:\\Vallerix\\WatchBPOffice\\setting.config");
                screenModeControl1.ChangeHideStatus(AppManager.programSetting.isHideData);

                ReadLanguageIni();

                // Ticks the menu entry of the loaded culture. A culture outside these three leaves
                // every entry unticked.
                switch (AppManager.programSetting.language.Cul)
                {
                    case LanguageManager.CultureEnum.En:
                        menuItem_en.Checked = true;
                        break;
                    case LanguageManager.CultureEnum.pl_PL:
                        menuItem_Polish.Checked = true;
                        break;
                    case LanguageManager.CultureEnum.it_IT:
                        menuItem_Italian.Checked = true;
                        break;
                }

                // The doctor name is the first and last name joined by one space, e.g. "Name" and
                // "Surname" give "Name Surname".
                string doctorName = string.Format("{0} {1}", AppManager.programSetting.physicianName, AppManager.programSetting.physicianSurname);
                patientInfoControl1.SetDoctorName(doctorName);

            }
            catch (Exception)
            {
                AppManager.programSetting.language.SetCulture(LanguageManager.CultureEnum.En);
                menuItem_en.Checked = true;
            }
        }

        /// <summary>
        /// Creates the device wrapper and subscribes to its four events. Arrival and removal drive
        /// the connection state, messages carry version answers and errors, and full-data events
        /// carry finished readings.
        /// </summary>
        private void InitWBPOfficeSDK()
        {
            watchBPOfficeHid = new WatchBPOfficeHid();
            watchBPOfficeHid.InitWatchBPSDK("YOUR_SDK_KEY");
            watchBPOfficeHid.SpecifiedDeviceArrived += new EventHandler(WatchBPOfficeHid_OnSpecifiedDeviceArrived);
            watchBPOfficeHid.SpecifiedDeviceRemoved += new EventHandler(WatchBPOfficeHid_OnSpecifiedDeviceRemoved);
            watchBPOfficeHid.MsgReceived += new EventHandler<MsgEventArgs>(WatchBPOfficeHid_OnMsgReceived);
            watchBPOfficeHid.FullDataReceived += new EventHandler<FullDataEventArgs>(WatchBPOfficeHid_OnFullDataReceived);
        }

        /// <summary>
        /// The wrapper needs the window handle to receive device notifications. Overriding this
        /// hook registers the handle again whenever it is recreated.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            watchBPOfficeHid.RegisterHandle(this.Handle);
        }

        /// <summary>
        /// Every window message goes to the wrapper's parser after the form's normal processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            watchBPOfficeHid.ParseMessages(ref m);
        }

        /// <summary>
        /// Handles version answers and error messages. When raised off the UI thread it re-enters
        /// itself through a blocking Invoke, so all the work below runs on the UI thread, and
        /// failures of the Invoke are shown as a message box. The branch is chosen from the
        /// wrapper's MsgType, not from the event arguments.
        /// </summary>
        private void WatchBPOfficeHid_OnMsgReceived(object sender, MsgEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MsgEventHandler(WatchBPOfficeHid_OnMsgReceived), new object[] { sender, e });
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                }
            }
            else
            {
                switch (watchBPOfficeHid.MsgType)
                {
                    case WatchBPOfficeHid.MsgTypeEnum.Version:
                        // Maps the version string to a device. "BT040" is Central_Recoder, "BT0c2"
                        // and "BT032" are Afib, and any other string is ABI_V2. Each case sets
                        // DeviceVer, the data-transfer object and the matching PDF writer. The
                        // Afib and ABI cases also start timer2 to poll until the link can
                        // communicate.
                        switch (e.Msg)
                        {
                            case "BT040":
                                AppManager.programSetting.DeviceVer = ProgramSetting.DeviceVerEnum.Central_Recoder;
                                watchBPOfficeHid.dataTransferHid = new DataCommCentralHid(watchBPOfficeHid);
                                AppManager.pdfFileIO = new Utilities.CentralPdfFileIO(AppManager.programSetting);
                                break;
                            case "BT0c2":
                            case "BT032":
                                AppManager.programSetting.DeviceVer = ProgramSetting.DeviceVerEnum.Afib;
                                watchBPOfficeHid.dataTransferHid = new DataCommABIAfibHid(watchBPOfficeHid);
                                timer2.Enabled = true;
                                AppManager.pdfFileIO = new Utilities.AfibPdfFileIO(AppManager.programSetting);
                                break;
                            default:
                                AppManager.programSetting.DeviceVer = ProgramSetting.DeviceVerEnum.ABI_V2;
                                watchBPOfficeHid.dataTransferHid = new DataCommABIAfibHid(watchBPOfficeHid);
                                timer2.Enabled = true;
                                AppManager.pdfFileIO = new Utilities.ABIPdfFileIO(AppManager.programSetting);
                                break;
                        }
                        // The identified version is stored in the database each time a version
                        // message is handled.
                        AppManager.dataManager.SaveDeviceVerToDB(AppManager.programSetting.DeviceVer);

                        if (AppManager.programSetting.DeviceVer != ProgramSetting.DeviceVerEnum.Not_Detect)
                            UpdateUIbyVer(AppManager.programSetting.DeviceVer);

                        // If the startup dialog is still open, the detected device is handed to it
                        // and the dialog is closed. Load then resumes with startupFrmAndConnect
                        // set, and the form is restored and relabelled here.
                        if (AppManager.programSetting.DeviceVer != ProgramSetting.DeviceVerEnum.Not_Detect && startupFrm != null)
                        {
                            startupFrmAndConnect = true;
                            startupFrm.currentDeviceName = AppManager.programSetting.DeviceVer;
                            startupFrm.Close();
                            ChangeUILang();
                            WindowState = FormWindowState.Normal;
                            ShowInTaskbar = true;
                        }

                        // Restores a form that Load minimised because the device was already
                        // connected.
                        if (!ShowInTaskbar)
                        {
                            WindowState = FormWindowState.Normal;
                            ShowInTaskbar = true;
                        }
                        // With no patient selected (blank Id), the ShowDeviceNotFindMsg notice is
                        // shown after the device identifies.
                        if (String.IsNullOrWhiteSpace(AppManager.infoManager.CurrentPatient.Id))
                            MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.ShowDeviceNotFindMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    // Each error message containing the pattern increments errCount. Once
                    // CalErrCount returns true, the series is abandoned: MeasureCompleteInit(true)
                    // drops the readings and list rows, and a timeout or stop message is chosen by
                    // comparing raw bytes 4 and 5 with a fixed pair. The stop command is sent only
                    // after the user dismisses that box. rawData must hold at least six bytes.
                    case WatchBPOfficeHid.MsgTypeEnum.Error:
                        if (e.Msg.IndexOf(ErrorPatterns.GENERAL_ERROR) != -1)
                        {
                            errCount++;
                            if (BPDataOperation.CalErrCount(errCount, AppManager.CurrentMeasureMode, AppManager.programSetting.DeviceVer))
                            {
                                MeasureCompleteInit(true);
                                if (e.rawData[4] == 48 && e.rawData[5] == 66)
                                    MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.DeviceTimeoutMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.ErrorMsg), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                else
                                    MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.DeviceStopMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.ErrorMsg), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                                watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.stopMeasure);
                                
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Handles one finished reading, with the same UI-thread marshalling as the message
        /// handler. The reading is stamped with the current mode, patient Id and local time in
        /// "yyyy/MM/dd HH:mm:ss" form, counted for Afib, and then routed by whichever panel is
        /// checked. With no panel checked it is kept only as dataTemp.
        /// </summary>
        private void WatchBPOfficeHid_OnFullDataReceived(object sender, FullDataEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new FullDataEventHandler(WatchBPOfficeHid_OnFullDataReceived), new object[] { sender, e });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // MeasureTimes is the reading's position in the series as sent by the device; it
                // must parse as a number.
                int measureTimes = Convert.ToInt16(e.data.Index.MeasureTimes);

                e.data.MeasureType = AppManager.CurrentMeasureMode;
                e.data.ID = AppManager.infoManager.CurrentPatient.Id;
                e.data.Date = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                // CountAfib runs before routing, so an average computed in this same call already
                // counts this reading's flag.
                dataTemp = e.data;
                CountAfib(e.data);

                // Central mode. A one-reading series averages the single reading and stops the
                // device. A two-reading series ends at reading 2, or at reading 3 without a stop
                // command when the 2+1 rule asks for another reading. For any other setting the
                // series ends only at reading 3.
                if (centralRoutineModeControl1.IsCentralMode)
                {
                    switch (AppManager.CentralMeasureTimes)
                    {
                        case 1:
                            MeasureComplete(true, true, measureTimes, e.data);
                            break;
                        case 2:
                            if (measureTimes == 2)
                            {
                                if (AppManager.isCentral2plus1)
                                {
                                    int valueDiff_SYS = 0, valueDiff_DIA = 0;

                                    switch (AppManager.CurrentMeasureMode)
                                    {
                                        case Data.MeasureTypesEnum.Central_LArm:
                                            // currentData[0] is the series' first reading, because
                                            // currentData is cleared when Measure is confirmed.
                                            valueDiff_SYS = Math.Abs(Convert.ToInt32(AppManager.currentData[0].L_Sys) - Convert.ToInt32(e.data.L_Sys));
                                            valueDiff_DIA = Math.Abs(Convert.ToInt32(AppManager.currentData[0].L_Dia) - Convert.ToInt32(e.data.L_Dia));

                                            break;
                                        case Data.MeasureTypesEnum.Central_RArm:
                                            valueDiff_SYS = Math.Abs(Convert.ToInt32(AppManager.currentData[0].R_Sys) - Convert.ToInt32(e.data.R_Sys));
                                            valueDiff_DIA = Math.Abs(Convert.ToInt32(AppManager.currentData[0].R_Dia) - Convert.ToInt32(e.data.R_Dia));

                                            break;
                                    }

                                    // With 2+1, two readings are enough only if none was flagged
                                    // Afib and both arm differences are below 5. Example: systolic
                                    // 130 then 133 gives a difference of 3, but diastolic 85 then
                                    // 91 gives 6, so a third reading is taken. In modes other than
                                    // the two central arms both differences stay 0 and only
                                    // afibCount decides.
                                    if ((afibCount == 0) && (valueDiff_SYS < 5) && (valueDiff_DIA < 5))
                                        MeasureComplete(true, true, measureTimes, e.data);
                                    else
                                        SaveCentralDataToList(false, measureTimes, e.data);
                                }
                                else
                                    MeasureComplete(true, true, measureTimes, e.data);
                            }
                            else if (measureTimes == 3)
                                MeasureComplete(false, true, measureTimes, e.data);
                            else
                                SaveCentralDataToList(false, measureTimes, e.data);

                            break;
                        default:
                            if (measureTimes == 3)
                                MeasureComplete(false, true, measureTimes, e.data);
                            else
                                SaveCentralDataToList(false, measureTimes, e.data);
                            break;
                    }
                }
                else if (screenModeControl1.IsScreenMode)
                {
                    switch (AppManager.ScreenMeasureTimes)
                    {
                        case 1:
                            MeasureComplete(true, false, measureTimes, e.data);
                            break;
                        case 2:
                            if (measureTimes == 2)
                                MeasureComplete(true, false, measureTimes, e.data);
                            else
                                SaveScreenDataToList(false, measureTimes, e.data);
                            break;
                        case 3:
                            if (measureTimes == 3)
                                MeasureComplete(false, false, measureTimes, e.data);
                            else
                                SaveScreenDataToList(false, measureTimes, e.data);
                            break;
                    }
                }
                else if (abiModeControl1.IsABIMode)
                {
                    abiModeControl1.LoadABIDataInListView(AppManager.CurrentMeasureMode, e.data);
                    AppManager.currentData.Add(e.data);
                    MeasureCompleteInit(false);

                }
            }
        }

        /// <summary>
        /// Marks the device as gone, stops both polling timers, restores a hidden form and disables
        /// Measure and Stop. Unsaved readings and DeviceVer are left as they are; the next arrival
        /// handles them.
        /// </summary>
        private void WatchBPOfficeHid_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            isHidConnected = false;
            ChangeUsbLabelStatus(false);
            if (timer1.Enabled)
                timer1.Enabled = false;
            if (timer2.Enabled)
                timer2.Enabled = false;
            if (!ShowInTaskbar)
            {
                ShowInTaskbar = true;
                WindowState = FormWindowState.Normal;
            }
            UpdateFuncBTNRbStatus(ProgramSetting.Status.Disconnect);
        }

        /// <summary>
        /// Starts the connection sequence. Pending readings are offered for saving first, while
        /// DeviceVer still names the old device and so picks the old CSV and report names. The
        /// readings are then dropped and DeviceVer is reset to Not_Detect, which makes timer1 send
        /// getVersion.
        /// </summary>
        private void WatchBPOfficeHid_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            isHidConnected = true;
            versionCount = 0;
            CheckSaveOrNot();
            if (AppManager.currentData.Count > 0)
                AppManager.currentData.Clear();
            AppManager.programSetting.DeviceVer = ProgramSetting.DeviceVerEnum.Not_Detect;
            timer1.Enabled = true;
        }

        private void ResizeListViewColumns()
        {
            patientInfoControl1.ResizeListViewColumn();
            abiModeControl1.ResizeListViewColumn();
            screenModeControl1.ResizeListViewColumn();
            centralRoutineModeControl1.ResizeListViewColumn();
        }

        /// <summary>
        /// Shows the connection state in the status label as localised text with distinct connected
        /// and disconnected colours.
        /// </summary>
        private void ChangeUsbLabelStatus(bool isConnect)
        {
            if (isConnect)
            {
                lb_status.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Status);
                lb_status.ForeColor = System.Drawing.Color.Black;
                lb_status.BackColor = ColorTranslator.FromHtml("0x00FF00");
            }
            else
            {
                lb_status.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.StatusDisconnect);
                lb_status.ForeColor = System.Drawing.Color.White;
                lb_status.BackColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Imports the legacy tab-separated patient file, one patient per line. Fields are Id, full
        /// name, sex, an unread column, date of birth and physician name. The loop never reads the
        /// element after the last '\n', so a final line without a newline is skipped. A line that
        /// throws is skipped, but its Id has already been added to previousID.
        /// </summary>
        private void CheckPreviousInfo()
        {
            string data = "";
            string[] record;

            string path = "c:\\Vallerix\\WatchBPOffice\\PatientProfile.txt";

            if (File.Exists(path))
            {
                data = Utilities.FileIO.ReadTxtFile(path);

                record = data.Split('\n');
                for (int i = 0; i < record.Length - 1; i++)
                {
                    try
                    {
                        Patient.Info info = new Patient.Info();
                        string[] item = record[i].Split('\t');
                        info.Id = item[0];
                        previousID.Add(item[0]);
                        // The full name is split at the first space only: "Ann Marie Lee" gives
                        // "Ann" and "Marie Lee". A name without a space throws here, and the
                        // record is skipped.
                        string[] names = item[1].Split(new[] { ' ' }, 2);
                        info.Name = names[0];
                        info.Surname = names[1];

                        // English and the two non-English sex labels map to "female" or "male";
                        // any other value leaves Sex unset.
                        switch (item[2])
                        {
                            case "Female":
                                info.Sex = "female";
                                break;
                            case "女":
                                info.Sex = "female";
                                break;
                            case "Male":
                                info.Sex = "male";
                                break;
                            case "男":
                                info.Sex = "male";
                                break;
                        }

                        info.DOB = item[4];
                        info.Physician.Name = item[5];
                        AppManager.infoManager.SaveRecordToDB(info);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Imports the readings for each device's history file, one device at a time.
        /// </summary>
        private void CheckPreviousData()
        {
            CheckPreviousDataByMode(ProgramSetting.DeviceVerEnum.Central_Recoder);
            CheckPreviousDataByMode(ProgramSetting.DeviceVerEnum.ABI_V2);
            CheckPreviousDataByMode(ProgramSetting.DeviceVerEnum.Afib);
        }

        /// <summary>
        /// Imports one device's legacy history for every previous ID, from a file named Id plus the
        /// device suffix, e.g. "P01" with ABI_V2 gives "P01RecordHistory.txt". Row 0 is skipped as
        /// a header, rows with a blank first column are ignored, and rows too short for the indexed
        /// columns throw and are skipped.
        /// </summary>
        private void CheckPreviousDataByMode(ProgramSetting.DeviceVerEnum deviceVer)
        {
            string historyFileName = string.Empty;
            switch (deviceVer)
            {
                case ProgramSetting.DeviceVerEnum.Central_Recoder:
                    historyFileName = "RecordHistoryCentral.txt";
                    break;
                case ProgramSetting.DeviceVerEnum.ABI_V2:
                    historyFileName = "RecordHistory.txt";
                    break;
                case ProgramSetting.DeviceVerEnum.Afib:
                    historyFileName = "RecordHistoryAFIB.txt";
                    break;
            }

            for (int l = 0; l < previousID.Count; l++)
            {
                string path = "c:\\Vallerix\\WatchBPOffice\\" + previousID[l] + historyFileName;
                if (File.Exists(path))
                {
                    string data = Utilities.FileIO.ReadTxtFile(path);
                    string[] historyRecord = data.Split('\n');

                    for (int i = 1; i < historyRecord.Length; i++)
                    {
                        try
                        {
                            string[] item = historyRecord[i].Split('\t');
                            if (!String.IsNullOrWhiteSpace(item[0]))
                            {
                                var data1 = new Data()
                                {
                                    ID = previousID[l]
                                };
                                switch (item[0])
                                {
                                    // For routine rows, Mode is "2" in the central file and "4"
                                    // otherwise. A left systolic of "---" marks a right-arm
                                    // reading, and only the central file carries the three extra
                                    // values in columns 16 to 18.
                                    case "Routine mode":
                                        if (deviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                                            data1.Index.Mode = "2";
                                        else
                                            data1.Index.Mode = "4";
                                        if (item[3] == "---")
                                        {
                                            data1.MeasureType = Data.MeasureTypesEnum.Central_RArm;
                                            if (deviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                                            {
                                                data1.R_CBP = item[16];
                                                data1.R_cDia = item[17];
                                                data1.R_CPP = item[18];
                                            }
                                        }
                                        else
                                        {
                                            data1.MeasureType = Data.MeasureTypesEnum.Central_LArm;
                                            if (deviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                                            {
                                                data1.L_CBP = item[16];
                                                data1.L_cDia = item[17];
                                                data1.L_CPP = item[18];
                                            }
                                        }

                                        break;
                                    case "Screen mode":
                                        data1.Index.Mode = "1";
                                        data1.MeasureType = Data.MeasureTypesEnum.UpperArm;
                                        break;
                                    case "ABI mode":
                                        data1.Index.Mode = "3";
                                        // In ABI rows column 15 names the limb pair; an unknown
                                        // label leaves MeasureType unset. An unknown mode label in
                                        // column 0 likewise keeps the defaults, but the common
                                        // columns below are still imported.
                                        switch (item[15])
                                        {
                                            case "Left Ankle-Right Brachial":
                                                data1.MeasureType = Data.MeasureTypesEnum.LeftAnkleRightBrachial;
                                                break;
                                            case "Right Ankle-Right Brachial":
                                                data1.MeasureType = Data.MeasureTypesEnum.RightAnkleRightBrachial;
                                                break;
                                            case "Right Ankle-Left Brachial":
                                                data1.MeasureType = Data.MeasureTypesEnum.RightAnkleLeftBrachial;
                                                break;
                                            case "Left Ankle-Left Brachial":
                                                data1.MeasureType = Data.MeasureTypesEnum.LeftAnkleLeftBrachial;
                                                break;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                data1.Date = item[1];
                                data1.Index.MeasureTimes = item[2];
                                data1.L_Sys = item[3];
                                data1.L_Dia = item[4];
                                data1.L_MAP = item[5];
                                data1.L_PP = item[6];
                                data1.R_Sys = item[7];
                                data1.R_Dia = item[8];
                                data1.R_MAP = item[9];
                                data1.R_PP = item[10];
                                data1.Pulse = item[11];
                                data1.ABI = item[12];
                                data1.sIAD = item[13];
                                data1.dIAD = item[14];

                                // Column 15 equal to "Afib" sets the Afib flag whatever the mode.
                                if (item[15] == "Afib")
                                    data1.Index.Afib = "1";

                                // Rows already present for this patient are not saved again, so
                                // running the import twice does not duplicate readings.
                                if (!AppManager.dataManager.CheckDataRepeat(data1, previousID[l]))
                                    AppManager.dataManager.SavePreviousRecordToDB(data1);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only an Afib index of exactly "1" counts.
        /// </summary>
        private void CountAfib(Data data)
        {
            if (data.Index.Afib == "1")
                afibCount++;
        }

        /// <summary>
        /// Central_Recoder and Afib have their own logos; every other value, Not_Detect included,
        /// shows the ABI logo.
        /// </summary>
        private void ChangeLogoByVer(ProgramSetting.DeviceVerEnum currentDeviceName)
        {
            switch (currentDeviceName)
            {
                case ProgramSetting.DeviceVerEnum.Central_Recoder:
                    logo = WatchBPOfficeLibrary.Properties.Resources.WatchBP_Office_Central_logo;
                    break;
                case ProgramSetting.DeviceVerEnum.Afib:
                    logo = WatchBPOfficeLibrary.Properties.Resources.WatchBP_Office_Afib_logo;
                    break;
                default:
                    logo = WatchBPOfficeLibrary.Properties.Resources.WatchBP_Office_ABI_logo;
                    break;
            }

            pictureBox1.Image = logo;
        }

        /// <summary>
        /// ABI mode is available for Central_Recoder and ABI_V2 devices. For any other detected
        /// device, ABI mode is switched off; if it was checked, central mode is checked first, and
        /// its handler unchecks ABI. For Not_Detect only the central panel is updated.
        /// </summary>
        private void ChangeCentralABIModeByVer(ProgramSetting.DeviceVerEnum currentDeviceName)
        {
            centralRoutineModeControl1.ChangeCentralRoutineModeByVer(currentDeviceName);
            if (currentDeviceName == ProgramSetting.DeviceVerEnum.Central_Recoder)
                abiModeControl1.ChangeABIModeFunction(true);
            else if (currentDeviceName != ProgramSetting.DeviceVerEnum.Not_Detect)
            {
                if (currentDeviceName == ProgramSetting.DeviceVerEnum.ABI_V2)
                    abiModeControl1.ChangeABIModeFunction(true);
                else
                {
                    if (abiModeControl1.IsABIMode)
                        centralRoutineModeControl1.CheckedCentralMode();
                    abiModeControl1.ChangeABIModeFunction(false);
                }
            }
        }

        /// <summary>
        /// Adapts the panels, logo and column layout to a device version. The column resize runs
        /// last, after the headers have been changed.
        /// </summary>
        private void UpdateUIbyVer(ProgramSetting.DeviceVerEnum deviceName)
        {
            centralRoutineModeControl1.ChangeCentralColumnHeader(deviceName);
            screenModeControl1.ChangeUILang();
            ChangeLogoByVer(deviceName);
            ChangeCentralABIModeByVer(deviceName);
            centralRoutineModeControl1.ResizeListViewColumn();
        }

        /// <summary>
        /// Ends a series. The final reading is averaged and listed, the device is stopped if asked,
        /// and MeasureCompleteInit then prompts to save.
        /// </summary>
        private void MeasureComplete(bool needStop, bool isCentral, int measureTimes, Data data)
        {
            if (isCentral)
                SaveCentralDataToList(true, measureTimes, data);
            else
                SaveScreenDataToList(true, measureTimes, data);

            if (needStop)
                watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.stopMeasure);

            MeasureCompleteInit(false);
        }

        /// <summary>
        /// After an error, the unsaved readings and all list views are cleared. Otherwise the user
        /// is asked to save. Either way errCount and afibCount are reset and the buttons return to
        /// the completed state.
        /// </summary>
        private void MeasureCompleteInit(bool isErr)
        {
            // With no readings, no prompt is shown. Answering No keeps the readings, and the later
            // status update leaves Save enabled for them.
            if (AppManager.currentData.Count != 0)
            {
                if (isErr)
                {
                    AppManager.currentData.Clear();
                    ClearListViewData();
                }
                else
                {
                    if (MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.AskSaveMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        SaveCurrentData();
                }
            }
            errCount = 0;
            afibCount = 0;
            UpdateFuncBTNRbStatus(ProgramSetting.Status.MeasureComplete);
        }

        /// <summary>
        /// Lists a central reading; with isAvg it also closes the series. CalDataAvg receives this
        /// final reading, the earlier readings, the Afib count, mode and version, and the same
        /// object is then listed both as a reading row and as an average row. The reading is added
        /// to currentData only after averaging, so during averaging currentData holds the earlier
        /// readings only.
        /// </summary>
        private void SaveCentralDataToList(bool isAvg, int measureTimes, Data data)
        {
            if (isAvg)
            {
                BPDataOperation.CalDataAvg(data, AppManager.currentData, afibCount, AppManager.CurrentMeasureMode, AppManager.programSetting.DeviceVer);
                afibCount = 0;
                centralRoutineModeControl1.LoadCentralDataToListView(false, data);
                centralRoutineModeControl1.LoadCentralDataToListView(true, data);
            }
            else
                centralRoutineModeControl1.LoadCentralDataToListView(false, data);

            AppManager.currentData.Add(data);
        }

        /// <summary>
        /// Screen-mode counterpart of SaveCentralDataToList, with the same averaging order and
        /// afibCount reset.
        /// </summary>
        private void SaveScreenDataToList(bool isAvg, int measureTimes, Data data)
        {
            if (isAvg)
            {
                BPDataOperation.CalDataAvg(data, AppManager.currentData,afibCount, AppManager.CurrentMeasureMode, AppManager.programSetting.DeviceVer);
                afibCount = 0;
                screenModeControl1.LoadScreenDataToListView(false, data);
                screenModeControl1.LoadScreenDataToListView(true, data);
            }
            else
                screenModeControl1.LoadScreenDataToListView(false, data);

            AppManager.currentData.Add(data);
        }

        private void ClearListViewData()
        {
            abiModeControl1.ClearListView();
            screenModeControl1.ClearListView();
            centralRoutineModeControl1.ClearListView();
        }

        /// <summary>
        /// Enables or disables the controls of all three panels together; it is turned off while
        /// measuring.
        /// </summary>
        private void UpdateModeFunction(bool status)
        {
            centralRoutineModeControl1.UpdateModeFunction(status);
            abiModeControl1.UpdateModeFunction(status);
            screenModeControl1.UpdateModeFunction(status);
        }

        // change buttons,radio buttons status from device status,ex:connect,disconnect,measuring
        private void UpdateFuncBTNRbStatus(ProgramSetting.Status status)
        {
            // Measuring also locks the language and import menus and the panels, and completion
            // unlocks them. Connect enables Measure only for a patient with a non-blank Id.
            switch (status)
            {
                case ProgramSetting.Status.Disconnect:
                    btn_measure.Enabled = false;
                    btn_stop.Enabled = false;
                    break;
                case ProgramSetting.Status.Connect:
                    if (!String.IsNullOrWhiteSpace(AppManager.infoManager.CurrentPatient.Id))
                        btn_measure.Enabled = true;
                    else
                        btn_measure.Enabled = false;
                    btn_stop.Enabled = false;
                    break;
                case ProgramSetting.Status.Measuring:
                    btn_measure.Enabled = false;
                    btn_stop.Enabled = true;
                    UpdateModeFunction(false);

                    // prevent language/import menu mis-operate
                    menuItem_language.Enabled = false;
                    menuItem_import.Enabled = false;
                    break;
                case ProgramSetting.Status.MeasureComplete:
                    btn_measure.Enabled = true;
                    btn_stop.Enabled = false;
                    UpdateModeFunction(true);

                    // after detecting the end of measurement,cancel disable
                    menuItem_language.Enabled = true;
                    menuItem_import.Enabled = true;
                    break;
            }

            // The patient panel receives the same state so it can lock or unlock its own controls.
            patientInfoControl1.UpdateFuncBTNRbStatus(status);

            // Save is enabled only when readings exist and no successful export is pending. An
            // export flag set by SaveCurrentData disables Save once and is cleared here.
            if (isExportPdfAndCsv || AppManager.currentData.Count == 0)
            {
                isExportPdfAndCsv = false;
                btn_save.Enabled = false;
            }
            else
                btn_save.Enabled = true;
        }

        /// <summary>
        /// Returns true only when readings existed and the user answered Yes, whether or not the
        /// save then succeeded. After No the readings remain, and callers decide whether to drop
        /// them.
        /// </summary>
        private bool CheckSaveOrNot()
        {
            if (AppManager.currentData.Count != 0)
            {
                if (MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.AskNotSaveMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveCurrentData();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The database write is skipped while isSavedinDB is still set, so a retry after a failed
        /// export only re-exports. The write stops at the first reading that fails, leaving the
        /// flag unset, so the readings stay for the next save. The readings are cleared and the
        /// flag reset when both the database write and the export succeed, or when the unsaved
        /// readings are dropped.
        /// </summary>
        private void SaveCurrentData()
        {
            if (!isSavedinDB)
            {
                // Readings are written one by one, so readings before a failure are already in the
                // database when the loop stops.
                for (int i = 0; i < AppManager.currentData.Count; i++)
                {
                    if (AppManager.dataManager.SaveRecordToDB(AppManager.currentData[i]))
                        isSavedinDB = true;
                    else
                    {
                        isSavedinDB = false;
                        break;
                    }
                }
            }

            // The PDF report is attempted only if the CSV write succeeded; a failure of either
            // shows the save-error message.
            if (patientInfoControl1.LoadDataToCSV(GetCSVFileName(AppManager.programSetting.DeviceVer))
                && patientInfoControl1.ExportReport(true, false))
                isExportPdfAndCsv = true;
            else
                MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.SaveErrorMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // On full success the readings are dropped and the file names for the current device
            // are shown. For a device outside these three cases both names stay empty.
            if (isSavedinDB && isExportPdfAndCsv)
            {
                isSavedinDB = false;
                AppManager.currentData.Clear();
                string fileName = "";
                string fileName2 = "";
                switch (AppManager.programSetting.DeviceVer)
				{
					case ProgramSetting.DeviceVerEnum.Central_Recoder:
                        fileName = AppManager.infoManager.CurrentPatient.Id + "ReportCentral.pdf";
                        fileName2 = AppManager.infoManager.CurrentPatient.Id + "RecordHistoryCentral.csv";
                        break;
                    case ProgramSetting.DeviceVerEnum.ABI_V2:
                        fileName = AppManager.infoManager.CurrentPatient.Id + "ABIReport.pdf";
                        fileName2 = AppManager.infoManager.CurrentPatient.Id + "RecordHistory.csv";
                        break;
                    case ProgramSetting.DeviceVerEnum.Afib:
                        fileName = AppManager.infoManager.CurrentPatient.Id + "AFIBReport.pdf";
                        fileName2 = AppManager.infoManager.CurrentPatient.Id + "RecordHistoryAFIB.csv";
                        break;
                }
                // The format arguments alternate blank-line pairs with the PDF and CSV names, in
                // the order the localised template expects.
                MessageBox.Show(this, string.Format(AppManager.programSetting.language.GetString(LanguageManager.UITitle.SaveCompleteMsg), System.Environment.NewLine + System.Environment.NewLine, fileName, System.Environment.NewLine + System.Environment.NewLine, fileName2, System.Environment.NewLine + System.Environment.NewLine), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Information);
                btn_save.Enabled = false;
            }
            else
            {
                // Save stays enabled after a partial failure so the user can retry; isSavedinDB
                // decides whether the retry writes to the database again.
                btn_save.Enabled = true;
            }
        }

        /// <summary>
        /// Reapplies every localised text after a language or device change. The status label's
        /// text follows CanCommunication, but its colours are left as they are.
        /// </summary>
        private void ChangeUILang()
        {
            Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.FormTitle);
            menuItem_language.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.MenuItemLanguage);
            menuItem_file.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.MenuItemFile);
            menuItem_import.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.MenuItemImport);
            menuItem_export.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.MenuItemExport);

            patientInfoControl1.ChangeUILang(AppManager.programSetting);
            screenModeControl1.ChangeUILang();
            abiModeControl1.ChangeUILang(AppManager.programSetting);

            lb_officeBP.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.lb_officeBP);
            if (watchBPOfficeHid.CanCommunication)
                lb_status.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Status);
            else
                lb_status.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.StatusDisconnect);
            centralRoutineModeControl1.ChangeCentralColumnHeader(AppManager.programSetting.DeviceVer);
            centralRoutineModeControl1.ChangeUILang();
            centralRoutineModeControl1.ResizeListViewColumn();
            btn_measure.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.BtnTextMeasure);
            btn_stop.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.BtnTextStop);
            btn_save.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.BtnTextSave);
            btn_openFiles.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.BtnTextOpenFiles);
            btn_close.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.BtnTextClose);
            btn_addLogo.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.BtnTextAddLogo);
            // The Add Logo button gets an 8-point font under Italian and 9 points otherwise; each
            // call builds a new Font.
            btn_addLogo.Font = AppManager.programSetting.language.Cul != LanguageManager.CultureEnum.it_IT ? new System.Drawing.Font(btn_addLogo.Font.Name, 9) : new System.Drawing.Font(btn_addLogo.Font.Name, 8);


            if (AppManager.infoManager != null)
                patientInfoControl1.UpdatePatientInfoListView(AppManager.programSetting);

        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows report, CSV and XML files in the data folder and opens the chosen file with its
        /// associated program.
        /// </summary>
        private void btn_openFiles_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists("c:\\Vallerix\\WatchBPOffice\\"))
                Directory.CreateDirectory("c:\\Vallerix\\WatchBPOffice\\");
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "pdf files(*.pdf)|*.pdf|csv files(*.csv)|*.csv|xml files(*.xml)|*.xml|All files(*.*)|*.*";
            openFileDialog.InitialDirectory = "c:\\Vallerix\\WatchBPOffice\\";
            openFileDialog.Title = AppManager.programSetting.language.GetString(LanguageManager.UITitle.OpenFilesMsg);
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.Diagnostics.Process.Start(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Builds the CSV name from the patient Id and device, e.g. Id "P01" on Central_Recoder
        /// gives "P01RecordHistoryCentral.csv". An unlisted version returns an empty string.
        /// </summary>
        private string GetCSVFileName(ProgramSetting.DeviceVerEnum currentDeviceName)
        {
            string fileName = string.Empty;
            switch (currentDeviceName)
            {
                case ProgramSetting.DeviceVerEnum.Central_Recoder:
                    return fileName = string.Format("{0}RecordHistoryCentral.csv", AppManager.infoManager.CurrentPatient.Id);
                case ProgramSetting.DeviceVerEnum.ABI_V2:
                    return fileName = string.Format("{0}RecordHistory.csv", AppManager.infoManager.CurrentPatient.Id);
                case ProgramSetting.DeviceVerEnum.Afib:
                    return fileName = string.Format("{0}RecordHistoryAFIB.csv", AppManager.infoManager.CurrentPatient.Id);
            }
            return fileName;
        }

        /// <summary>
        /// Offers to save pending readings, copies the current patient's physician into the
        /// settings, saves the settings and language file, and stops any measurement. If no device
        /// was identified this session, DeviceVer is taken from the saved configuration so the
        /// stored version is kept. The close itself is never cancelled.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            CheckSaveOrNot();

            AppManager.programSetting.physicianId = AppManager.infoManager.CurrentPatient.Physician.Id;
            AppManager.programSetting.physicianName = AppManager.infoManager.CurrentPatient.Physician.Name;
            AppManager.programSetting.physicianSurname = AppManager.infoManager.CurrentPatient.Physician.Surname;
            if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Not_Detect)
                AppManager.programSetting.DeviceVer = ProgramSetting.LoadSettingConfig("c:\\Vallerix\\WatchBPOffice\\setting.config").DeviceVer;
            ProgramSetting.SaveSettingConfig("c:\\Vallerix\\WatchBPOffice\\setting", AppManager.programSetting);
            WriteLanguageIni();
            watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.stopMeasure);
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            SaveCurrentData();
        }

        /// <summary>
        /// Shared by the three language entries and dispatched on the item's Name. It ticks one
        /// entry, switches the culture, resets the patient list's sort column, relabels the PDF
        /// writer and refreshes the UI text.
        /// </summary>
        private void LanguageMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            switch (menuItem.Name)
            {
                case "menuItem_en":
                    UncheckedAllLanguage();
                    menuItem_en.Checked = true;
                    AppManager.programSetting.language.SetCulture(LanguageManager.CultureEnum.En);
                    break;
                case "menuItem_Polish":
                    UncheckedAllLanguage();
                    menuItem_Polish.Checked = true;
                    AppManager.programSetting.language.SetCulture(LanguageManager.CultureEnum.pl_PL);
                    break;
                case "menuItem_Italian":
                    UncheckedAllLanguage();
                    menuItem_Italian.Checked = true;
                    AppManager.programSetting.language.SetCulture(LanguageManager.CultureEnum.it_IT);
                    break;
            }

            patientInfoControl1.InitSortingColumn();
            AppManager.pdfFileIO.ChangeLang(AppManager.programSetting);
            ChangeUILang();
        }

        private void UncheckedAllLanguage()
        {
            menuItem_en.Checked = false;
            menuItem_Italian.Checked = false;
            menuItem_Polish.Checked = false;
        }

        /// <summary>
        /// Polls the device version after an arrival. The timer stops itself on each tick and
        /// restarts only while the version is unknown and fewer than six requests have been sent.
        /// Once a version is set, the form shows connected, clears the lists, stops polling,
        /// enables Measure and sends the stored hide state.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Not_Detect)
            {
                watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.getVersion);
                System.Threading.Thread.Sleep(Constants.HID_WRITE_INTERVAL);
                versionCount++;
                if (versionCount > Constants.MAX_VERSION_COUNT)
                {
                    MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.VersionNotDetectMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (!ShowInTaskbar)
                    {
                        ShowInTaskbar = true;
                        WindowState = FormWindowState.Normal;
                    }
                }
                else
                {
                    timer1.Start();
                }
            }
            else if (AppManager.programSetting.DeviceVer != ProgramSetting.DeviceVerEnum.Not_Detect)
            {
                ChangeUsbLabelStatus(true);
                ClearListViewData();
                timer1.Enabled = false;

                // Only a null Id is excluded here. A blank Id still reaches Connect, which then
                // leaves Measure disabled.
                if (AppManager.infoManager.CurrentPatient.Id != null)
                    UpdateFuncBTNRbStatus(ProgramSetting.Status.Connect);

                if (AppManager.programSetting.isHideData)
                    watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.hide);
                else
                    watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.unHide);
            }
        }

        /// <summary>
        /// A save here, or confirming the new series, clears isSavedinDB so the next series is
        /// written to the database.
        /// </summary>
        private void btn_measure_Click(object sender, EventArgs e)
        {
            if (CheckSaveOrNot())
                isSavedinDB = false;

            string msg = string.Empty;
            switch (AppManager.CurrentMeasureMode)
            {
                case Data.MeasureTypesEnum.Central_LArm:
                    if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                        msg = AppManager.programSetting.language.GetString(LanguageManager.UITitle.CentralLeftArm);
                    else
                        msg = AppManager.programSetting.language.GetString(LanguageManager.UITitle.ABILeftArm);
                    break;
                case Data.MeasureTypesEnum.Central_RArm:
                    if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                        msg = AppManager.programSetting.language.GetString(LanguageManager.UITitle.CentralRightArm);
                    else
                        msg = AppManager.programSetting.language.GetString(LanguageManager.UITitle.ABIRightArm);
                    break;
                case Data.MeasureTypesEnum.LeftAnkleRightBrachial:
                    msg = AppManager.programSetting.language.GetString(LanguageManager.UITitle.ABILeftLeg);
                    break;
                case Data.MeasureTypesEnum.RightAnkleRightBrachial:
                    msg = AppManager.programSetting.language.GetString(LanguageManager.UITitle.ABIRightLeg);
                    break;
                case Data.MeasureTypesEnum.RightAnkleLeftBrachial:
                    msg = AppManager.programSetting.language.GetString(LanguageManager.UITitle.ABILeftLegByLeftArm);
                    break;
                case Data.MeasureTypesEnum.LeftAnkleLeftBrachial:
                    msg = AppManager.programSetting.language.GetString(LanguageManager.UITitle.ABIRightLegByLeftArm);
                    break;
                case Data.MeasureTypesEnum.UpperArm:
                    msg = AppManager.programSetting.language.GetString(LanguageManager.UITitle.ScreenMsg);
                    break;
            }

            // On Yes, previous readings, list rows and the database flag are cleared before
            // anything is sent, so currentData[0] will be this series' first reading.
            if (MessageBox.Show(this, msg, AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (AppManager.currentData.Count > 0)
                    AppManager.currentData.Clear();
                isSavedinDB = false;
                ClearListViewData();

                if (AppManager.CurrentMeasureMode != Data.MeasureTypesEnum.None)
                {
                    // Each arm mode and the screen mode have their own command; every ABI limb
                    // pair uses measureABIMode.
                    switch (AppManager.CurrentMeasureMode)
                    {
                        case Data.MeasureTypesEnum.Central_LArm:
                            watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.measureLeftArm);
                            break;
                        case Data.MeasureTypesEnum.Central_RArm:
                            watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.measureRightArm);
                            break;
                        case Data.MeasureTypesEnum.UpperArm:
                            watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.measurePortableMode);
                            break;
                        default:
                            watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.measureABIMode);
                            break;
                    }
                    // GetData follows the measure command after a short blocking pause, and then
                    // the buttons switch to the measuring state.
                    System.Threading.Thread.Sleep(Constants.HID_MEASURE_INTERVAL);
                    watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.GetData);

                    UpdateFuncBTNRbStatus(ProgramSetting.Status.Measuring);
                }
            }
        }

        /// <summary>
        /// Sends stop and turns a partial series into a finished one. If the last reading was
        /// number 1, currentData is emptied first. If the active panel has rows, dataTemp is
        /// averaged and stored as the final reading. MeasureCompleteInit then asks to save.
        /// </summary>
        private void btn_stop_Click(object sender, EventArgs e)
        {
            watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.stopMeasure);
            if (dataTemp.Index.MeasureTimes == "1")
                AppManager.currentData.Clear();
            if (centralRoutineModeControl1.IsCentralMode || screenModeControl1.IsScreenMode)
            {
                switch (AppManager.CurrentMeasureMode)
                {
                    case Data.MeasureTypesEnum.UpperArm:
                        if (screenModeControl1.DataCount != 0)
                        {
                            screenModeControl1.ListViewAfterStop();
                            // After two readings currentData holds [r1, r2] and r2 is dataTemp.
                            // Removing index 1 lets the next call average r1 with dataTemp and add
                            // it back once. After one reading the list was emptied above, so
                            // dataTemp is averaged alone and stored.
                            if (dataTemp.Index.MeasureTimes == "2")
                                AppManager.currentData.RemoveAt(1);
                            SaveScreenDataToList(true, Convert.ToInt16(dataTemp.Index.MeasureTimes), dataTemp);
                        }
                        break;
                    default:
                        if (centralRoutineModeControl1.DataCount != 0)
                        {
                            centralRoutineModeControl1.ListViewAfterStop();
                            if (dataTemp.Index.MeasureTimes == "2")
                                AppManager.currentData.RemoveAt(1);
                            SaveCentralDataToList(true, Convert.ToInt16(dataTemp.Index.MeasureTimes), dataTemp);
                        }
                        break;
                }
            }
            MeasureCompleteInit(false);
        }

        /// <summary>
        /// Polls with getVersion every second plus a 200 ms pause until the wrapper reports it can
        /// communicate. The connected steps then match timer1's.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            if (!watchBPOfficeHid.CanCommunication)
            {
                watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.getVersion);
                System.Threading.Thread.Sleep(Constants.HID_INIT_INTERVAL);
                timer2.Start();
            }
            else
            {
                ChangeUsbLabelStatus(true);
                ClearListViewData();
                timer2.Enabled = false;

                if (AppManager.infoManager.CurrentPatient.Id != null)
                    UpdateFuncBTNRbStatus(ProgramSetting.Status.Connect);

                if (AppManager.programSetting.isHideData)
                    watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.hide);
                else
                    watchBPOfficeHid.WriteCmd(WatchBPOfficeHid.CmdEnum.unHide);
            }
        }
        /// <summary>
        /// Lets the user choose a JPG, BMP or PNG logo for the reports. The dialog opens in the
        /// data folder, or in the folder of the previous logo when one is stored. LogoPath changes
        /// only when the PDF writer accepts the image.
        /// </summary>
        private void btn_addLogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = "JPG files(*.jpg)|*.jpg|BMP files(*.bmp)|*.bmp |PNG files(*.png)|*.png|All files(*.jpg,*.bmp,*.png)|*.jpg;*.bmp;*.png",
                Title = AppManager.programSetting.language.GetString(LanguageManager.UITitle.OpenFilesMsg),
                InitialDirectory = "c:\\Vallerix\\WatchBPOffice\\",
            };
            if (AppManager.programSetting.LogoPath != null)
            {
                DirectoryInfo logoDirectory = new DirectoryInfo(AppManager.programSetting.LogoPath);
                // LogoPath is a file path, so the DirectoryInfo's Parent is the folder that
                // contains that file.
                openFileDialog.InitialDirectory = logoDirectory.Parent.FullName;
            }
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if(AppManager.pdfFileIO.SetUserLogo(openFileDialog.FileName))
                {
                    AppManager.programSetting.LogoPath = openFileDialog.FileName;
                    MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.AddLogoOk), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                    MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.AddLogoFail), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shared by Import and Export and dispatched on the item's Name; a sender that is not a
        /// menu item gets a blank item and matches neither case.
        /// </summary>
        private async void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            if (sender is ToolStripMenuItem)
                menuItem = sender as ToolStripMenuItem;
            switch (menuItem.Name)
            {
                case "menuItem_import":
                    OpenFileDialog openFileDialog = new OpenFileDialog()
                    {
                        Filter = "xml files(*.xml)|*.xml",
                        InitialDirectory = "c:\\Vallerix\\WatchBPOffice\\",
                        Title = AppManager.programSetting.language.GetString(LanguageManager.UITitle.OpenFilesMsg)
                    };

                    if (openFileDialog.ShowDialog() != DialogResult.OK)
                        return;

                    try
                    {
                        Patient.Info info;
                        List<Data> data;
                        // The parser returns the patient info and its readings; a parse failure
                        // reaches the catch below.
                        FHIR.FhirImport.XmlParser(openFileDialog.FileName, out info, out data);

                        // A false result is treated as an existing patient. The user may then
                        // replace the stored info with the imported one.
                        if (AppManager.dataManager.SaveRecordToDB(info))
                            MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.ImportXmlSuccessMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            if (MessageBox.Show(this, string.Format(AppManager.programSetting.language.GetString(LanguageManager.UITitle.UserExist) + " " + AppManager.programSetting.language.GetString(LanguageManager.UITitle.RemoveOldData), info.Id), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            AppManager.infoManager.UpdateToDB(info);

                        patientInfoControl1.UpdatePatientInfoListView(AppManager.programSetting);

                    }
                    catch (Exception)
                    {
                        MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.ImportXmlErrorMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // After any import attempt, a notice is shown when no patient is selected.
                    if (AppManager.infoManager.CurrentPatient.Id == null)
                    {
                        MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.ShowDeviceNotFindMsg), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                case "menuItem_export":
                    // The export file is named after the current patient's Id by default.
                    SaveFileDialog saveFileDialog = new SaveFileDialog
                    {
                        Filter = "xml files (*.xml)|*.xml",
                        InitialDirectory = "c:\\Vallerix\\WatchBPOffice\\",
                        FileName = AppManager.infoManager.CurrentPatient.Id + ".xml",
                        Title = AppManager.programSetting.language.GetString(LanguageManager.UITitle.SaveFilesMsg)
                    };
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            FHIR.FhirExport.ExportBundleXml(saveFileDialog.FileName, AppManager.infoManager.CurrentPatient);
                            MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.ExportedFilesMsg) + Environment.NewLine + saveFileDialog.FileName, AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (ArgumentNullException)
                        {
                            MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.InvalidFilePath), AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, AppManager.programSetting.language.GetString(LanguageManager.UITitle.ExportFilesErrorMsg) + Environment.NewLine + ex.Message, AppManager.programSetting.language.GetString(LanguageManager.UITitle.NotifyMsg), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Keeps every list view's column widths in step with the form size.
        /// </summary>
        private void mainFrm_SizeChanged(object sender, EventArgs e)
        {
            ResizeListViewColumns();
        }
    }
}
