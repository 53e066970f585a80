/*
 * Drives the patient list control and the patient dialog by invoking their handlers by name, and
 * checks what reaches the list view, the database and AppManager's current patient. xUnit builds a
 * fresh control for each test; the constructor creates it, sets its language and fills it.
 * Patients are added by filling the dialog's named fields and calling its save handler. The
 * message boxes raised along the way are answered and their texts collected by Answer, so an empty
 * list means nothing was shown.
 */
using System;
using System.Windows.Forms;
using WatchBPOfficeControl;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Setting;
using Xunit;

namespace WatchBPOffice.Tests
{
    public class ControlTests : TestFolder
    {
        private readonly PatientInfoControl patientList = new PatientInfoControl();

        public ControlTests()
        {
            // The control is created, given its UI language and filled before any test reads its
            // list view.
            patientList.CreateControl();
            patientList.ChangeUILang(AppManager.programSetting);
            patientList.UpdatePatientInfoListView(AppManager.programSetting);
        }

        /// <summary>
        /// Fills the add dialog and presses its save button; returns the messages it showed.
        /// </summary>
        private static System.Collections.Generic.List<string> AddThroughDialog(string id, string name)
        {
            // The true argument is used for a new patient, where the edit test passes a stored
            // Info. Sex is never set here, so every patient added this way is listed as "Male".
            using (PatientInfoFrm dialog = new PatientInfoFrm(AppManager.programSetting, AppManager.currentDB, true))
            {
                Field<TextBox>(dialog, "tb_id").Text = id;
                Field<TextBox>(dialog, "tb_name").Text = name;
                Field<TextBox>(dialog, "tb_surname").Text = "Nowak";
                Field<ComboBox>(dialog, "cb_physicianId").Text = "D1";
                Field<ComboBox>(dialog, "cb_physicianName").Text = "Jan";
                Field<ComboBox>(dialog, "cb_physicianSurname").Text = "Kowalski";
                // OK answers every box the save raises, and the returned texts are what the tests
                // compare.
                return Answer(DialogResult.OK, () => Call(dialog, "btn_patientInfoSave_Click", null, EventArgs.Empty));
            }
        }

        [Fact]
        public void PatientAddedThroughTheDialogIsListedAndSelectingItMakesItCurrent()
        {
            Assert.Empty(AddThroughDialog("P1", "Anna"));
            // The list is refreshed from the database before it is read.
            patientList.UpdatePatientInfoListView(AppManager.programSetting);

            ListView list = Field<ListView>(patientList, "listView_patient");
            Assert.Single(list.Items);
            // Shows the ID, name, surname, sex, physician ID and a physician column that joins
            // name and surname with a space.
            Assert.Equal(new[] { "P1", "Anna", "Nowak", "Male", "D1", "Jan Kowalski" },
                new[] { list.Items[0].Text, list.Items[0].SubItems[1].Text, list.Items[0].SubItems[2].Text, list.Items[0].SubItems[3].Text, list.Items[0].SubItems[5].Text, list.Items[0].SubItems[6].Text });
            Assert.Equal(1, AppManager.infoDataTable.Rows.Count);

            bool cleared = false;
            // Selecting a patient must raise NeedClearListViewData as well as make that patient
            // current.
            patientList.NeedClearListViewData += (sender, e) => cleared = true;
            list.Items[0].Selected = true;
            Call(patientList, "listView_patient_SelectedIndexChanged", list, EventArgs.Empty);

            Assert.Equal("P1", AppManager.infoManager.CurrentPatient.Id);
            Assert.Equal("Jan", AppManager.infoManager.CurrentPatient.Physician.Name);
            Assert.True(cleared);
        }

        [Fact]
        public void RepeatedIdEmptyFieldAndBadCharacterAreRefused()
        {
            AddThroughDialog("P1", "Anna");
            patientList.UpdatePatientInfoListView(AppManager.programSetting);

            // IDs are compared without regard to case: "p1" is refused, and the message names both
            // spellings.
            Assert.Equal(new[] { "ID p1 ( = P1 ) already exists." }, AddThroughDialog("p1", "Ewa"));
            // A blank name is refused with the localised message for empty required fields.
            Assert.Equal(new[] { AppManager.programSetting.language.GetString(LanguageManager.UITitle.TITLE_patientId_physicianId_name_eMailNull_check) }, AddThroughDialog("P2", ""));
            // An ID with a non-ASCII character shows no message. The single row checked below
            // shows that only P1 was stored, so this one was not.
            Assert.Empty(AddThroughDialog("Pé3", "Ewa"));
            Assert.Single(AppManager.infoManager.LoadProfileToDataTable().Rows);
        }

        [Fact]
        public void SelectingAnotherPatientWithUnsavedReadingsAsksToSaveFirst()
        {
            AddThroughDialog("P1", "Anna");
            AddThroughDialog("P2", "Ewa");
            patientList.UpdatePatientInfoListView(AppManager.programSetting);
            // An unsaved reading in currentData is what makes a change of patient ask to save
            // first.
            AppManager.currentData.Add(Reading("P1", WatchBPOffice.Decode.Data.MeasureTypesEnum.UpperArm, "1", 1, 120, 80, 120, 80, "2026/12/01 09:00:00"));
            string currentWhenAsked = null;
            // Records the current ID at the moment CheckSave is raised. A null ID becomes "", so a
            // handler that is never called (leaving null) fails the check below.
            patientList.CheckSave += (sender, e) => currentWhenAsked = AppManager.infoManager.CurrentPatient.Id ?? "";

            ListView list = Field<ListView>(patientList, "listView_patient");
            list.Items[1].Selected = true;
            Call(patientList, "listView_patient_SelectedIndexChanged", list, EventArgs.Empty);

            // No patient had been selected yet, so "" shows CheckSave was raised before P2 became
            // current.
            Assert.Equal("", currentWhenAsked);
            Assert.Equal("P2", AppManager.infoManager.CurrentPatient.Id);
        }

        [Fact]
        public void ButtonsAreLockedWhileMeasuring()
        {
            // btn_add is disabled while the status is Measuring and enabled again at
            // MeasureComplete.
            patientList.UpdateFuncBTNRbStatus(ProgramSetting.Status.Measuring);
            Assert.False(Field<Button>(patientList, "btn_add").Enabled);
            patientList.UpdateFuncBTNRbStatus(ProgramSetting.Status.MeasureComplete);
            Assert.True(Field<Button>(patientList, "btn_add").Enabled);
        }
    
        [Fact]
        public void EditedPhysicianNameReachesEveryPatientOfThatPhysician()
        {
            AddThroughDialog("P1", "Anna");
            AddThroughDialog("P2", "Ewa");
            // Opens the dialog on P1's stored Info. P1 and P2 share physician D1, so the new
            // physician name must also reach P2.
            using (PatientInfoFrm dialog = new PatientInfoFrm(AppManager.programSetting, AppManager.currentDB, AppManager.infoManager.GetInfo("P1")))
            {
                Field<TextBox>(dialog, "tb_name").Text = "Maria";
                Field<ComboBox>(dialog, "cb_physicianName").Text = "Adam";
                Assert.Equal(new[] { AppManager.programSetting.language.GetString(LanguageManager.UITitle.DB_UpdateToDatabaseSuccess) },
                    Answer(DialogResult.OK, () => Call(dialog, "btn_patientInfoSave_Click", null, EventArgs.Empty)));
            }

            Assert.Equal("Maria", AppManager.infoManager.GetInfo("P1").Name);
            Assert.Equal("Adam", AppManager.infoManager.GetInfo("P2").Physician.Name);
        }

        [Fact]
        public void DeletingTheCurrentPatientRemovesItAndClearsTheSelection()
        {
            AddThroughDialog("P1", "Anna");
            patientList.UpdatePatientInfoListView(AppManager.programSetting);
            ListView list = Field<ListView>(patientList, "listView_patient");
            list.Items[0].Selected = true;
            Call(patientList, "listView_patient_SelectedIndexChanged", list, EventArgs.Empty);

            // Yes confirms the delete question.
            Answer(DialogResult.Yes, () => Call(patientList, "btn_delete_Click", null, EventArgs.Empty));

            Assert.Empty(list.Items);
            Assert.Empty(AppManager.infoManager.LoadProfileToDataTable().Rows);
            // CurrentPatient itself stays set, with its Id back to null.
            Assert.Null(AppManager.infoManager.CurrentPatient.Id);
        }
    }
}
