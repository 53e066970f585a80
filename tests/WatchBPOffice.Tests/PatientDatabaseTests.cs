/*
 * Checks how the data manager stores readings. This covers which table each mode goes to, the
 * average row saved with each series, the per-device combined view, the latest-series query,
 * DataSet import with its repeat check, and the list of used devices. SaveSeries builds and
 * averages every series by the same formula, so each expected number follows from it.
 */
using System.Data;
using System.Linq;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Setting;
using Xunit;

namespace WatchBPOffice.Tests
{
    public class PatientDatabaseTests : TestFolder
    {
        /// <summary>
        /// Saves one series the way mainFrm does: every reading, the last one tagged "end" with
        /// its averages.
        /// </summary>
        private static void SaveSeries(string id, Data.MeasureTypesEnum type, string mode, string minute, int count)
        {
            // Reading i has 120+i/80+i as its first pair and 110+i/70+i as its second, with i as
            // the last seconds digit. For a count of 2 that gives 121/81 with 111/71, then 122/82
            // with 112/72.
            var series = Enumerable.Range(1, count).Select(i => Reading(id, type, mode, i, 120 + i, 80 + i, 110 + i, 70 + i, "2026/12/01 10:" + minute + ":0" + i)).ToList();
            Data last = series.Last();
            // Only the last reading gets the averages, taken over the readings before it together
            // with itself.
            BPDataOperation.CalDataAvg(last, series.Take(count - 1).ToList(), 0, type, AppManager.programSetting.DeviceVer);
            foreach (Data data in series)
                Assert.True(AppManager.dataManager.SaveRecordToDB(data));
        }

        [Fact]
        public void SeriesGoToTheTableOfTheirModeWithAnAverageRow()
        {
            AppManager.programSetting.DeviceVer = ProgramSetting.DeviceVerEnum.Central_Recoder;
            // A right-arm central series in mode "2" goes to CentralData. A left-arm central
            // series in mode "4" goes to RoutineData, and the upper-arm series goes to ScreenData.
            SaveSeries("P1", Data.MeasureTypesEnum.Central_RArm, "2", "00", 2);
            SaveSeries("P1", Data.MeasureTypesEnum.Central_LArm, "4", "05", 1);
            SaveSeries("P1", Data.MeasureTypesEnum.UpperArm, "1", "10", 3);

            DataSet all = AppManager.dataManager.GetAllDataByID("P1");
            DataTable central = all.Tables["CentralData"];
            Assert.Equal(new[] { "1", "2", "Avg." }, central.Rows.Cast<DataRow>().Select(r => r["Item"].ToString()));
            // A right-arm reading leaves the left columns as "---" and stores its second pair as
            // RSys.
            Assert.Equal(new[] { "---", "111", "Central_Recoder" }, new[] { central.Rows[0]["LSys"].ToString(), central.Rows[0]["RSys"].ToString(), central.Rows[0]["DeviceVer"].ToString() });
            // The average RSys is (111 + 112) / 2 = 111.5, rounded to "112".
            Assert.Equal("112", central.Rows[2]["RSys"].ToString());
            Assert.Equal(2, all.Tables["RoutineData"].Rows.Count);
            Assert.Equal("121", all.Tables["RoutineData"].Rows[0]["LSys"].ToString());
            // Three upper-arm readings plus their average give four rows.
            Assert.Equal(4, all.Tables["ScreenData"].Rows.Count);
            Assert.Equal(0, all.Tables["ABIData"].Rows.Count);
            // GetAllData counts 3 central, 2 routine and 4 screening rows: 9 in all.
            Assert.Equal(9, AppManager.dataManager.GetAllData().Rows.Count);

            // Central device: screening, a blank separator, the central rows, a blank separator.
            DataTable shown = AppManager.dataManager.GetAllDataByIDAndDeivceVer("P1", ProgramSetting.DeviceVerEnum.Central_Recoder);
            Assert.Equal(4 + 1 + 3 + 1, shown.Rows.Count);
            Assert.Equal("", shown.Rows[4]["ID"].ToString());
            // For the Afib device the two routine rows take the place of the three central ones,
            // giving 4 + 1 + 2 + 1.
            Assert.Equal(4 + 1 + 2 + 1, AppManager.dataManager.GetAllDataByIDAndDeivceVer("P1", ProgramSetting.DeviceVerEnum.Afib).Rows.Count);
        }

        [Fact]
        public void LatestDataKeepsOnlyTheLatestSeries()
        {
            AppManager.programSetting.DeviceVer = ProgramSetting.DeviceVerEnum.Central_Recoder;
            SaveSeries("P1", Data.MeasureTypesEnum.Central_LArm, "2", "00", 3);
            SaveSeries("P1", Data.MeasureTypesEnum.Central_LArm, "2", "20", 2);

            // The earlier series of three readings at 10:00 is left out; only the 10:20 readings
            // and their average remain.
            DataTable latest = AppManager.dataManager.GetLatestData("P1", ProgramSetting.DeviceVerEnum.Central_Recoder);
            Assert.Equal(new[] { "1", "2", "Avg." }, latest.Rows.Cast<DataRow>().Select(r => r["Item"].ToString()));
            Assert.All(latest.Rows.Cast<DataRow>(), r => Assert.StartsWith("2026/12/01 10:20", r["Date"].ToString()));
        }

        [Fact]
        public void DataSetImportSkipsReadingsAlreadyStored()
        {
            AppManager.infoManager.SaveRecordToDB(NewPatient("P1"));
            SaveSeries("P1", Data.MeasureTypesEnum.UpperArm, "1", "00", 2);
            DataSet exported = AppManager.dataManager.GetAllDataByID("P1");
            // Clone copies the schema only, and the two readings are then imported as rows of a
            // new table.
            DataTable extra = exported.Tables["ScreenData"].Clone();
            extra.ImportRow(exported.Tables["ScreenData"].Rows[0]);
            extra.ImportRow(exported.Tables["ScreenData"].Rows[1]);
            // Both new readings share one date; the second matches a stored reading of another day.
            extra.Rows[0]["Date"] = extra.Rows[1]["Date"] = "2026/12/02 09:00:00";
            extra.TableName = "Extra";
            exported.Tables.Add(extra);

            // The three stored rows come back as repeats and are skipped; only the two re-dated
            // rows are added, giving 3 + 2 = 5.
            AppManager.dataManager.SaveDataSetToDB(exported);

            Assert.Equal(5, AppManager.dataManager.GetAllDataByID("P1").Tables["ScreenData"].Rows.Count);
            // The first stored reading, rebuilt with the same values and time, counts as a repeat.
            Assert.True(AppManager.dataManager.CheckDataRepeat(Reading("P1", Data.MeasureTypesEnum.UpperArm, "1", 1, 121, 81, 111, 71, "2026/12/01 10:00:01"), "P1"));
        }

        [Fact]
        public void UsedDevicesAreStoredOnce()
        {
            // The first save returns true and the repeat returns false. The list comes back in the
            // order the devices were saved.
            Assert.True(AppManager.dataManager.SaveDeviceVerToDB(ProgramSetting.DeviceVerEnum.ABI_V2));
            Assert.False(AppManager.dataManager.SaveDeviceVerToDB(ProgramSetting.DeviceVerEnum.ABI_V2));
            AppManager.dataManager.SaveDeviceVerToDB(ProgramSetting.DeviceVerEnum.Afib);
            Assert.Equal(new[] { "ABI_V2", "Afib" }, AppManager.dataManager.GetUsedDevicesFromDb());
        }
    }
}
