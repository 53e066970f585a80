/*
 * Checks how BPDataOperation averages a measurement series and where its error count stops a
 * series. CalDataAvg takes the last reading of a series and the readings before it, and writes the
 * averages and the "end" tag onto that last reading. CalErrCount is asked about each error count
 * from one to five, for several pairs of mode and device.
 */
using System.Collections.Generic;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Setting;
using Xunit;

namespace WatchBPOffice.Tests
{
    public class BPDataOperationTests : TestFolder
    {
        /// <summary>
        /// Builds a left-arm central reading whose central values are passed as strings, so failed
        /// values such as "Er" can be used. The right central systolic is cleared, so any right
        /// central average would show up as non-null.
        /// </summary>
        private static Data Central(int times, int sys, int dia, string cSys, string cDia, string cPP)
        {
            // times is both the reading's number and the last digit of its seconds, so it must
            // stay a single digit to keep the timestamp's shape.
            Data data = Reading("P1", Data.MeasureTypesEnum.Central_LArm, "2", times, sys, dia, 0, 0, "2026/12/01 10:00:0" + times);
            data.R_CBP = null;
            data.L_CBP = cSys; data.L_cDia = cDia; data.L_CPP = cPP;
            return data;
        }

        [Fact]
        public void CentralLeftArmSeriesGivesLeftCentralAverages()
        {
            List<Data> series = new List<Data> { Central(1, 120, 80, "110", "81", "29") };
            Data last = Central(2, 131, 85, "115", "84", "31");

            // Each average is rounded half up. Systolic (120 + 131) / 2 = 125.5 gives "126",
            // diastolic 82.5 gives "83", central systolic 112.5 gives "113" and pulse pressure (29
            // + 31) / 2 gives "30".
            BPDataOperation.CalDataAvg(last, series, 0, Data.MeasureTypesEnum.Central_LArm, ProgramSetting.DeviceVerEnum.Central_Recoder);

            Assert.Equal("end", last.Tag);
            Assert.Equal(new[] { "126", "83", "113", "83", "30" }, new[] { last.Avg_L_Sys, last.Avg_L_Dia, last.Avg_L_CBP, last.Avg_L_cDia, last.Avg_L_CPP });
            Assert.Null(last.Avg_R_CBP);
        }

        [Fact]
        public void FailedCentralReadingMarksTheCentralAverage()
        {
            List<Data> series = new List<Data> { Central(1, 120, 80, "Er", "Er", "Er") };
            Data last = Central(2, 131, 85, "115", "84", "31");

            // One "Er" central reading turns all three central averages into "---". With 2 as the
            // third argument, AvgIndex.Afib is expected to read "1".
            BPDataOperation.CalDataAvg(last, series, 2, Data.MeasureTypesEnum.Central_LArm, ProgramSetting.DeviceVerEnum.Central_Recoder);

            Assert.Equal(new[] { "---", "---", "---" }, new[] { last.Avg_L_CBP, last.Avg_L_cDia, last.Avg_L_CPP });
            Assert.Equal("1", last.AvgIndex.Afib);
        }

        [Theory]
        [InlineData(Data.MeasureTypesEnum.UpperArm, ProgramSetting.DeviceVerEnum.Afib, 4)]
        [InlineData(Data.MeasureTypesEnum.LeftAnkleLeftBrachial, ProgramSetting.DeviceVerEnum.Central_Recoder, 1)]
        [InlineData(Data.MeasureTypesEnum.RightAnkleLeftBrachial, ProgramSetting.DeviceVerEnum.ABI_V2, 4)]
        public void ErrorCountStopsTheSeriesAtTheLimitOfModeAndDevice(Data.MeasureTypesEnum mode, ProgramSetting.DeviceVerEnum device, int limit)
        {
            // Counts run past every limit, so the call must be true only at the limit itself and
            // false both below and above it.
            for (int count = 1; count <= 5; count++)
                Assert.Equal(count == limit, BPDataOperation.CalErrCount(count, mode, device));
        }

        [Fact]
        public void ErrorCountNeverStopsWithoutADevice()
        {
            // With no detected device, no count from one to five ends the series.
            for (int count = 1; count <= 5; count++)
                Assert.False(BPDataOperation.CalErrCount(count, Data.MeasureTypesEnum.Central_RArm, ProgramSetting.DeviceVerEnum.Not_Detect));
        }
    }
}
