/*
 * Runs mainFrm end to end against a device file that each test writes and names through the
 * WATCHBP_DEVICE_FILE variable, reaching the form's controls and handlers by name. StartWithDevice
 * writes the file, shows the form and pumps messages until a device version is known and both
 * timers have stopped. Tests then pick a patient and a mode, press Measure through MeasureAndSave,
 * and read back what reached the database, the list views and the report files. Message boxes are
 * answered through Answer, either with one fixed result or by a function of their text. Dispose
 * closes any open form, answering No to every question.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WatchBP_Analyzer_Office;
using WatchBPOffice.Decode;
using WatchBPOfficeControl;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;
using WatchBPOfficeLibrary.Utilities;
using Xunit;

namespace WatchBPOffice.Tests
{
    /// <summary>
    /// The program as the README's start command runs it: mainFrm shown, the device stand-in
    /// playing a device file of the test's own.
    /// </summary>
    public class ProgramTests : TestFolder
    {
        /// <summary>
        /// Sits in the per-test folder; deleting it is how a test unplugs the device.
        /// </summary>
        private readonly string deviceFile;
        /// <summary>
        /// Kept in a field so Dispose can close a form the test left open.
        /// </summary>
        private mainFrm form;

        public ProgramTests()
        {
            File.Copy(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "ARIALUNI.TTF"), "C:\\Windows\\Fonts\\ARIALUNI.TTF");
            deviceFile = Path.Combine(folder, "device.txt");
            // Set before any mainFrm is created in the test.
            Environment.SetEnvironmentVariable("WATCHBP_DEVICE_FILE", deviceFile);
        }

        public override void Dispose()
        {
            // No answers any question the closing form asks; a form already disposed is left
            // alone.
            if (form != null && !form.IsDisposed)
                Answer(DialogResult.No, () => form.Close());
            base.Dispose();
        }

        /// <summary>
        /// Runs the message loop in 10 ms steps until done() holds, so the form's timers, events
        /// and dialogs move forward on the test thread. Throws TimeoutException once the given
        /// seconds (15 by default) have passed.
        /// </summary>
        private static void Pump(Func<bool> done, int seconds = 15)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Starts the program with the device file attached and waits until the device is ready.
        /// </summary>
        private void StartWithDevice(string device)
        {
            // The file holds a version line first, then one line per reading or error.
            File.WriteAllText(deviceFile, device);
            form = new mainFrm();
            // OK answers any box shown while the form starts and finds the device.
            Answer(DialogResult.OK, () =>
            {
                form.Show();
                // Ready means a version other than Not_Detect, with both timer1 and timer2
                // stopped.
                Pump(() => AppManager.programSetting.DeviceVer != ProgramSetting.DeviceVerEnum.Not_Detect && !Control<System.Windows.Forms.Timer>("timer1").Enabled && !Control<System.Windows.Forms.Timer>("timer2").Enabled);
            });
        }

        /// <summary>
        /// Reads a named member of the form through Field.
        /// </summary>
        private T Control<T>(string name)
        {
            return Field<T>(form, name);
        }

        [Theory]
        [InlineData("BT040", ProgramSetting.DeviceVerEnum.Central_Recoder, typeof(CentralPdfFileIO), true, 9)]
        [InlineData("BT032", ProgramSetting.DeviceVerEnum.Afib, typeof(AfibPdfFileIO), false, 7)]
        [InlineData("BT020", ProgramSetting.DeviceVerEnum.ABI_V2, typeof(ABIPdfFileIO), true, 7)]
        public void DeviceVersionChoosesReportModesAndColumnsAndUnplugDisconnects(string version, ProgramSetting.DeviceVerEnum device, Type report, bool abiOffered, int centralColumns)
        {
            // The version line picks the device; the reading after it is not measured in this
            // test.
            StartWithDevice("version " + version + "\n120/80 70 c110/80\n");

            Assert.Equal(device, AppManager.programSetting.DeviceVer);
            Assert.IsType(report, AppManager.pdfFileIO);
            // The right-ankle ABI choice is enabled for the central and ABI devices but not for
            // Afib.
            Assert.Equal(abiOffered, Field<RadioButton>(Control<ABIModeControl>("abiModeControl1"), "rb_RightAnkleRightBrachial").Enabled);
            // Only the ABI device starts in ABI mode.
            Assert.Equal(device == ProgramSetting.DeviceVerEnum.ABI_V2, Control<ABIModeControl>("abiModeControl1").IsABIMode);
            // The central device's list shows 9 columns; the other two show 7.
            Assert.Equal(centralColumns, Field<ListView>(Control<CentralRoutineModeControl>("centralRoutineModeControl1"), "listView_central").Columns.Count);

            // Removing the file acts as unplugging: the status label turns to the disconnect text
            // and Measure is disabled.
            File.Delete(deviceFile);
            Pump(() => Control<Label>("lb_status").Text == AppManager.programSetting.language.GetString(LanguageManager.UITitle.StatusDisconnect));
            Assert.False(Control<Button>("btn_measure").Enabled);
        }
    
        private void SelectPatient()
        {
            // The patient is stored and listed, then made current directly rather than by
            // selecting it in the list.
            AppManager.infoManager.SaveRecordToDB(NewPatient("P1"));
            Control<PatientInfoControl>("patientInfoControl1").UpdatePatientInfoListView(AppManager.programSetting);
            AppManager.infoManager.CurrentPatient = AppManager.infoManager.GetInfo("P1");
        }

        /// <summary>
        /// Presses Measure and answers every question with yes until the series is saved or, for
        /// a series abandoned after device errors, until the buttons are back.
        /// </summary>
        private List<string> MeasureAndSave(Func<string, DialogResult> answer = null)
        {
            // Each box gets the answer function's result, Yes by default, and the box texts are
            // returned.
            return Answer(answer ?? (text => DialogResult.Yes), () =>
            {
                Assert.True(Control<Button>("btn_measure").Enabled, "measure enabled");
                Call(form, "btn_measure_Click", form, EventArgs.Empty);
                Assert.True(Control<Button>("btn_stop").Enabled, "stop enabled");
                // Done once Stop is disabled again and currentData has been emptied, allowing up
                // to 30 seconds.
                Pump(() => !Control<Button>("btn_stop").Enabled && AppManager.currentData.Count == 0, 30);
            });
        }

        private string[] Items(string table)
        {
            // The Item column holds each stored row's reading number, or "Avg." for the average
            // row.
            return AppManager.dataManager.LoadRecordToDataTableByID("P1", table).Rows.Cast<DataRow>().Select(r => r["Item"].ToString()).ToArray();
        }

        /// <summary>
        /// Each case supplies at least as many readings as the count may use. 1Times and 2Times
        /// take one and two of two readings. Under 2Plus1 a third reading is taken after a 6 mmHg
        /// systolic gap (128 vs 134) or an afib mark, but not after gaps of 3 (128/82 vs 131/85).
        /// </summary>
        [Theory]
        [InlineData("BT040", "rb_central1Times", "128/82 70 c118/83\n140/90 70 c130/91\n", new[] { "1", "Avg." })]
        [InlineData("BT040", "rb_central2Times", "128/82 70 c118/83\n140/90 70 c130/91\n", new[] { "1", "2", "Avg." })]
        [InlineData("BT032", "rb_central2Plus1", "128/82 70\n131/85 72\n", new[] { "1", "2", "Avg." })]
        [InlineData("BT032", "rb_central2Plus1", "128/82 70\n134/80 72\n126/80 69\n", new[] { "1", "2", "3", "Avg." })]
        [InlineData("BT032", "rb_central2Plus1", "128/82 70 afib\n129/83 72\n126/80 69\n", new[] { "1", "2", "3", "Avg." })]
        [InlineData("BT032", "rb_central3Times", "128/82 70\n131/85 72\n126/80 69\n", new[] { "1", "2", "3", "Avg." })]
        public void ArmSeriesTakesTheReadingsOfItsCountAndThe2Plus1Rule(string version, string count, string readings, string[] items)
        {
            StartWithDevice("version " + version + "\n" + readings);
            SelectPatient();
            CentralRoutineModeControl central = Control<CentralRoutineModeControl>("centralRoutineModeControl1");
            RadioButton choice = Field<RadioButton>(central, count);
            Assert.True(choice.Enabled);
            // The right arm is chosen, so the first stored row has "---" in LSys.
            choice.Checked = true;
            Field<RadioButton>(central, "rb_centralRight").Checked = true;

            List<string> messages = MeasureAndSave();

            // BT040 stores to CentralData with a central systolic; the Afib device stores to
            // RoutineData with "---" in that column.
            bool isCentral = version == "BT040";
            Assert.Equal(items, Items(isCentral ? "CentralData" : "RoutineData"));
            DataTable rows = AppManager.dataManager.LoadRecordToDataTableByID("P1", isCentral ? "CentralData" : "RoutineData");
            Assert.Equal(new[] { "---", "128", isCentral ? "118" : "---" }, new[] { "LSys", "RSys", "cSys" }.Select(c => rows.Rows[0][c].ToString()));
            ListView shown = Field<ListView>(central, "listView_central");
            // Every row of the list view fills all of its columns.
            Assert.Equal(shown.Columns.Count, shown.Items[0].SubItems.Count);
            Assert.Equal(new[] { AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanSys), "128" }, new[] { shown.Columns[1].Text, shown.Items[0].SubItems[1].Text });
            // Report and record names begin with the patient ID and differ by device, and the save
            // message names both.
            string report = isCentral ? "P1ReportCentral.pdf" : "P1AFIBReport.pdf", record = isCentral ? "P1RecordHistoryCentral.csv" : "P1RecordHistoryAFIB.csv";
            Assert.Contains(messages, m => m.Contains(report) && m.Contains(record));
            Assert.True(File.Exists(FileIO.path + "\\" + record));
            Assert.True(File.Exists(Path.Combine(FileIO.path, report)));
        }

        [Fact]
        public void ScreeningSeriesAveragesBothArmsAndMarksTheInterArmDifference()
        {
            // Each line gives the left pair, the right pair and the pulse; the first line carries
            // an afib mark.
            StartWithDevice("version BT032\n150/100 120/80 71 afib\n152/98 126/84 70\n148/96 124/82 69\n");
            SelectPatient();
            ScreenModeControl screen = Control<ScreenModeControl>("screenModeControl1");
            Field<RadioButton>(screen, "rb_screen").Checked = true;
            // Checking the screen choice switches the current measure mode to UpperArm.
            Assert.Equal(Data.MeasureTypesEnum.UpperArm, AppManager.CurrentMeasureMode);

            MeasureAndSave();

            DataTable rows = AppManager.dataManager.LoadRecordToDataTableByID("P1", "ScreenData");
            Assert.Equal(new[] { "1", "2", "3", "Avg." }, rows.Rows.Cast<DataRow>().Select(r => r["Item"].ToString()));
            // First row: sIAD is 150 − 120 = 30, dIAD is 100 − 80 = 20, and Remark is "1" for its
            // afib mark.
            Assert.Equal(new[] { "150", "120", "30", "20", "1" }, new[] { "LSys", "RSys", "sIAD", "dIAD", "Remark" }.Select(c => rows.Rows[0][c].ToString()));
            DataRow average = rows.Rows[3];
            // Average row: left (150+152+148)/3 = 150 over (100+98+96)/3 = 98, and right 370/3 ≈
            // 123 over 246/3 = 82. So sIAD is 150 − 123 = 27 and dIAD is 98 − 82 = 16, while
            // Remark stays empty.
            Assert.Equal(new[] { "150", "98", "123", "82", "27", "16", "" }, new[] { "LSys", "LDia", "RSys", "RDia", "sIAD", "dIAD", "Remark" }.Select(c => average[c].ToString()));
            ListViewItem shown = Field<ListView>(screen, "listView_screen").Items[3];
            // Subitems 12 and 2 of the average row are drawn red.
            Assert.Equal(System.Drawing.Color.Red, shown.SubItems[12].ForeColor);
            Assert.Equal(System.Drawing.Color.Red, shown.SubItems[2].ForeColor);
            Assert.True(File.Exists(Path.Combine(FileIO.path, "P1AFIBReport.pdf")));
            // After a screening series the right-arm central choice is disabled.
            Assert.False(Field<RadioButton>(Control<CentralRoutineModeControl>("centralRoutineModeControl1"), "rb_centralRight").Enabled);
        }

        [Fact]
        public void AbiReadingOfEachLimbPairIsSavedWithItsPair()
        {
            // The file holds one reading, yet all four measurements below store 128 and 140.
            StartWithDevice("version BT020\n128/82 140/84 70\n");
            SelectPatient();
            ABIModeControl abi = Control<ABIModeControl>("abiModeControl1");
            string[] pairs = { "rb_LeftAnkleLeftBrachial", "rb_LeftAnkleRightBrachial", "rb_RightAnkleRightBrachial", "rb_RightAnkleLeftBrachial" };
            foreach (string pair in pairs)
            {
                Field<RadioButton>(abi, pair).Checked = true;
                MeasureAndSave();
            }

            DataTable rows = AppManager.dataManager.LoadRecordToDataTableByID("P1", "ABIData");
            // Each row's Remark is its radio button name without the "rb_" prefix, in the order
            // measured.
            Assert.Equal(pairs.Select(p => p.Substring(3)), rows.Rows.Cast<DataRow>().Select(r => r["Remark"].ToString()));
            // 1.09 is 140 / 128 ≈ 1.094 to two places. For every pair the arm value goes to LSys
            // and the ankle value to RSys.
            Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(new[] { "128", "140", "1.09", "ABI_V2" }, new[] { "LSys", "RSys", "AbiIndex", "DeviceVer" }.Select(c => r[c].ToString())));
        }

        [Fact]
        public void StopEndsTheSeriesWithTheReadingsTaken()
        {
            StartWithDevice("version BT032\n128/82 70\n131/85 72\n126/80 69\n");
            SelectPatient();
            Field<RadioButton>(Control<CentralRoutineModeControl>("centralRoutineModeControl1"), "rb_central3Times").Checked = true;

            Answer(DialogResult.Yes, () =>
            {
                Call(form, "btn_measure_Click", form, EventArgs.Empty);
                // Stop is pressed once two of the three readings are in; Yes answers the questions
                // that follow.
                Pump(() => AppManager.currentData.Count == 2);
                Control<Button>("btn_stop").PerformClick();
                Pump(() => AppManager.currentData.Count == 0);
            });

            Assert.Equal(new[] { "1", "2", "Avg." }, Items("RoutineData"));
            // The average of the two readings taken is (128 + 131) / 2 = 129.5, stored as "130".
            Assert.Equal("130", AppManager.dataManager.LoadRecordToDataTableByID("P1", "RoutineData").Rows[2]["LSys"].ToString());
        }

        [Fact]
        public void DeviceErrorsAbandonTheSeriesWithTheirMessage()
        {
            // One good reading is followed by three device errors.
            StartWithDevice("version BT040\n128/82 70 c118/83\nerror 0B\nerror 0B\nerror 0B\n");
            SelectPatient();

            List<string> messages = MeasureAndSave();

            // The series ends with the timeout message, nothing is stored and the central list's
            // count drops to zero.
            Assert.Contains(AppManager.programSetting.language.GetString(LanguageManager.UITitle.DeviceTimeoutMsg), messages);
            Assert.Empty(Items("CentralData"));
            Assert.Equal(0, Control<CentralRoutineModeControl>("centralRoutineModeControl1").DataCount);
        }

        [Fact]
        public void AfibOfAnAbandonedSeriesIsNotCountedInTheNext()
        {
            // The first series gets an afib reading followed by four errors; the second gets three
            // plain readings.
            StartWithDevice("version BT032\n128/82 70 afib\nerror 0B\nerror 0B\nerror 0B\nerror 0B\n128/82 70\n129/83 72\n126/80 69\n");
            SelectPatient();
            Field<RadioButton>(Control<CentralRoutineModeControl>("centralRoutineModeControl1"), "rb_central2Plus1").Checked = true;

            MeasureAndSave();
            MeasureAndSave();

            // If the abandoned afib had counted, 2Plus1 would have taken a third reading. 128/82
            // and 129/83 alone end the series at two.
            Assert.Equal(new[] { "1", "2", "Avg." }, Items("RoutineData"));
        }

        [Fact]
        public void FailedSaveIsOfferedAgainAndWritesTheReadingsOnce()
        {
            StartWithDevice("version BT040\n128/82 70 c118/83\n");
            SelectPatient();
            Field<RadioButton>(Control<CentralRoutineModeControl>("centralRoutineModeControl1"), "rb_central1Times").Checked = true;
            // A folder at the report's path makes writing the PDF fail.
            Directory.CreateDirectory(Path.Combine(FileIO.path, "P1ReportCentral.pdf"));

            List<string> messages = Answer(DialogResult.Yes, () =>
            {
                Call(form, "btn_measure_Click", form, EventArgs.Empty);
                // Waits until the measurement has ended with Save still available.
                Pump(() => !Control<Button>("btn_stop").Enabled && Control<Button>("btn_save").Enabled);
            });
            Assert.Contains(AppManager.programSetting.language.GetString(LanguageManager.UITitle.SaveErrorMsg), messages);
            Assert.True(Control<Button>("btn_save").Enabled);

            Directory.Delete(Path.Combine(FileIO.path, "P1ReportCentral.pdf"));
            // With the folder gone, clicking Save writes the report, and CentralData holds the
            // series only once.
            messages = Answer(DialogResult.OK, () => Control<Button>("btn_save").PerformClick());
            Assert.Contains(messages, m => m.Contains("P1ReportCentral.pdf"));
            Assert.False(Control<Button>("btn_save").Enabled);
            Assert.Equal(new[] { "1", "Avg." }, Items("CentralData"));
        }

        [Fact]
        public void ReadingsOfASeriesStoredOnlyInPartAreKeptForTheNextSave()
        {
            StartWithDevice("version BT040\n128/82 70 c118/83\n140/90 70 c130/91\n");
            SelectPatient();
            Field<RadioButton>(Control<CentralRoutineModeControl>("centralRoutineModeControl1"), "rb_central2Times").Checked = true;
            // An earlier reading, so that the report written after the refused save has one to show.
            AppManager.dataManager.SaveRecordToDB(Reading("P1", Data.MeasureTypesEnum.Central_LArm, "2", 1, 120, 80, 0, 0, "2026/12/01 09:00:00"));
            DataBaseUtil dataBase = new DataBaseUtil(AppManager.currentDB);
            // This SQLite trigger aborts any insert of a row with Item "1" into CentralData. The
            // series' first reading fails to store while the later rows still can.
            dataBase.ConnectToDataBase("CREATE TRIGGER refuseFirst BEFORE INSERT ON CentralData WHEN NEW.Item = '1' BEGIN SELECT RAISE(ABORT, 'refused'); END");
            dataBase.DisConnectToDataBase();

            Answer(DialogResult.Yes, () =>
            {
                Call(form, "btn_measure_Click", form, EventArgs.Empty);
                Pump(() => !Control<Button>("btn_stop").Enabled);
            });
            // Both readings of the partly stored series stay in currentData.
            Assert.Equal(2, AppManager.currentData.Count);

            dataBase.ConnectToDataBase("DROP TRIGGER refuseFirst");
            dataBase.DisConnectToDataBase();
            string askNotSaved = AppManager.programSetting.language.GetString(LanguageManager.UITitle.AskNotSaveMsg);
            // Pressing Measure again asks about the kept readings. Yes saves them, and No answers
            // every other question.
            Answer(text => text == askNotSaved ? DialogResult.Yes : DialogResult.No, () => Call(form, "btn_measure_Click", form, EventArgs.Empty));
            // The earlier reading, then readings 1 and 2 and the average once each: rows already
            // stored are not written twice.
            Assert.Equal(new[] { "1", "1", "2", "Avg." }, Items("CentralData"));
        }

        [Fact]
        public void ReadingsAfterAFailedExportAndADeclinedSaveReachTheDatabase()
        {
            StartWithDevice("version BT040\n128/82 70 c118/83\n");
            SelectPatient();
            Field<RadioButton>(Control<CentralRoutineModeControl>("centralRoutineModeControl1"), "rb_central1Times").Checked = true;
            // As in the failed-save test, the folder blocks the PDF.
            Directory.CreateDirectory(Path.Combine(FileIO.path, "P1ReportCentral.pdf"));
            Answer(DialogResult.Yes, () =>
            {
                Call(form, "btn_measure_Click", form, EventArgs.Empty);
                Pump(() => !Control<Button>("btn_stop").Enabled && Control<Button>("btn_save").Enabled);
            });
            Directory.Delete(Path.Combine(FileIO.path, "P1ReportCentral.pdf"));

            string askNotSaved = AppManager.programSetting.language.GetString(LanguageManager.UITitle.AskNotSaveMsg);
            // This time the question about unsaved readings is declined, and every other question
            // is answered Yes.
            MeasureAndSave(text => text == askNotSaved ? DialogResult.No : DialogResult.Yes);

            // Both series are in CentralData; the first was stored despite the failed export and
            // the declined save.
            Assert.Equal(new[] { "1", "Avg.", "1", "Avg." }, Items("CentralData"));
        }
    
        private void Restart(string device)
        {
            // No answers any question on closing, and the form is disposed before the new start.
            Answer(DialogResult.No, () => form.Close());
            form.Dispose();
            StartWithDevice(device);
        }

        [Fact]
        public void LanguageAndSettingsAreKeptAfterClosingAndStartingAgain()
        {
            StartWithDevice("version BT020\n128/82 140/84 70\n");
            SelectPatient();
            // The handler is called with the Polish menu item as its sender.
            Call(form, "LanguageMenuItem_Click", Control<ToolStripMenuItem>("menuItem_Polish"), EventArgs.Empty);
            Assert.Equal("Zamknij", Control<Button>("btn_close").Text);
            Assert.Equal("ID pacjenta", Field<ColumnHeader>(Control<PatientInfoControl>("patientInfoControl1"), "cH_id").Text);
            // A screen-mode setting, checked again after the restart.
            Field<CheckBox>(Control<ScreenModeControl>("screenModeControl1"), "checkBox_hide").Checked = true;

            // The device file now holds only the version line.
            Restart("version BT020\n");

            Assert.True(Control<ToolStripMenuItem>("menuItem_Polish").Checked);
            Assert.Equal("Zamknij", Control<Button>("btn_close").Text);
            Assert.Equal(LanguageManager.CultureEnum.pl_PL, AppManager.programSetting.language.Cul);
            Assert.True(Field<CheckBox>(Control<ScreenModeControl>("screenModeControl1"), "checkBox_hide").Checked);
            // After the restart the settings hold physician D1 with its name and surname.
            Assert.Equal(new[] { "D1", "Jan", "Kowalski" }, new[] { AppManager.programSetting.physicianId, AppManager.programSetting.physicianName, AppManager.programSetting.physicianSurname });
            Assert.True(AppManager.programSetting.UsedBefore);
        }

        [Fact]
        public void OldProfileAndHistoryFilesAreTakenIntoTheDatabaseOnce()
        {
            // A tab-separated profile line, written to the program's fixed folder before it
            // starts.
            File.WriteAllText("c:\\Vallerix\\WatchBPOffice\\PatientProfile.txt", "P9\tMarco De Luca\tMale\tx\t1980/05/07\tKowalski\n");
            // Two central history rows; the second has only right-arm values and an Afib mark.
            File.WriteAllText("c:\\Vallerix\\WatchBPOffice\\P9RecordHistoryCentral.txt", "header\n"
                + "Routine mode\t2019/03/01 10:00:00\t1\t128\t82\t97\t46\t---\t---\t---\t---\t70\t---\t---\t---\t\t118\t83\t35\n"
                + "Routine mode\t2019/03/01 10:01:00\t1\t---\t---\t---\t---\t131\t85\t100\t46\t72\t---\t---\t---\tAfib\t120\t84\t36\n");
            File.WriteAllText("c:\\Vallerix\\WatchBPOffice\\P9RecordHistory.txt", "header\n"
                + "ABI mode\t2019/03/02 10:00:00\t1\t128\t82\t97\t46\t140\t84\t103\t56\t70\t1.09\t---\t---\tLeft Ankle-Left Brachial\n");

            // Starting the program takes the old files into the database.
            StartWithDevice("version BT040\n");

            Info patient = AppManager.infoManager.GetInfo("P9");
            // The full name is split at its first space into name and surname, and the sex is
            // lowered to "male".
            Assert.Equal(new[] { "Marco", "De Luca", "male", "1980/05/07", "Kowalski" }, new[] { patient.Name, patient.Surname, patient.Sex, patient.DOB, patient.Physician.Name });
            DataTable central = AppManager.dataManager.LoadRecordToDataTableByID("P9", "CentralData");
            Assert.Equal(new[] { "128", "---" }, central.Rows.Cast<DataRow>().Select(r => r["LSys"].ToString()));
            Assert.Equal(new[] { "118", "120" }, central.Rows.Cast<DataRow>().Select(r => r["cSys"].ToString()));
            // The Afib mark becomes Remark "1", and imported rows carry DeviceVer "Empty".
            Assert.Equal("1", central.Rows[1]["Remark"].ToString());
            Assert.Equal("Empty", central.Rows[0]["DeviceVer"].ToString());
            DataTable abi = AppManager.dataManager.LoadRecordToDataTableByID("P9", "ABIData");
            // The ABI remark loses its spaces and hyphen.
            Assert.Equal("LeftAnkleLeftBrachial", abi.Rows[0]["Remark"].ToString());

            Restart("version BT040\n");

            // After a restart there are still two rows, so the files are not taken in a second
            // time.
            Assert.Equal(2, AppManager.dataManager.LoadRecordToDataTableByID("P9", "CentralData").Rows.Count);
        }
    
        [Theory]
        [InlineData("btn_abi", ProgramSetting.DeviceVerEnum.ABI_V2)]
        [InlineData(null, ProgramSetting.DeviceVerEnum.Not_Detect)]
        public void WithoutADeviceTheChosenVersionIsUsedAndNoChoiceCloses(string button, ProgramSetting.DeviceVerEnum device)
        {
            form = new mainFrm();
            // A WinForms timer ticks on this thread, so it fires only while messages are pumped
            // during form.Show. Each tick closes every open startup form or presses the given
            // button on it.
            System.Windows.Forms.Timer choose = new System.Windows.Forms.Timer { Interval = 50 };
            choose.Tick += (sender, e) =>
            {
                foreach (StartupFrm startup in Application.OpenForms.OfType<StartupFrm>().ToList())
                {
                    if (button == null)
                        startup.Close();
                    else
                        Field<Button>(startup, button).PerformClick();
                }
            };
            choose.Start();
            // OK answers the boxes shown during start, and their texts are collected in messages.
            List<string> messages = Answer(DialogResult.OK, () => form.Show());
            choose.Dispose();

            Assert.Equal(device, AppManager.programSetting.DeviceVer);
            // Closing the startup form without a choice leaves the main form disposed or hidden.
            Assert.Equal(button == null, form.IsDisposed || !form.Visible);
            if (button != null)
            {
                // Choosing ABI shows exactly one box, the device-not-found message, and then sets
                // up the ABI report and mode.
                Assert.Equal(new[] { AppManager.programSetting.language.GetString(LanguageManager.UITitle.ShowDeviceNotFindMsg) }, messages);
                Assert.IsType<ABIPdfFileIO>(AppManager.pdfFileIO);
                Assert.True(Control<ABIModeControl>("abiModeControl1").IsABIMode);
            }
        }
    }
}
