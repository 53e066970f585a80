/*
 * Holds process-wide state that the rest of the library reads and writes through public static
 * members: the database folder, a shared list of readings, settings, managers, exporters, the
 * active measure mode and the per-mode measure counts. Reference fields stay null until something
 * assigns them.
 */
using System.Collections.Generic;
using System.Data;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;
using WatchBPOfficeLibrary.Utilities;

namespace WatchBPOfficeLibrary
{
    public abstract class AppManager
    {
        #region Property
        public const string currentDB = "c:\\Vallerix\\WatchBPOffice\\dataBase";
        public static List<Data> currentData = new List<Data>();
        public static ProgramSetting programSetting;
        public const int sIADThreashold = 20;
        public const int dIADThreashold = 10;
        public static InfoManager infoManager;
        public static DataTable infoDataTable;
        public static DataManager dataManager;
        public static Data.MeasureTypesEnum CurrentMeasureMode { get; set; }
        public static CSVFileIO csvFileIO;
        public static PdfFileIO pdfFileIO;

        /// <summary>
        /// The measure counts are mutable statics, so a change here is seen by every later reader
        /// in the process.
        /// </summary>
        public static int CentralMeasureTimes = 2;
        public static int ScreenMeasureTimes = 3;
        public static bool isCentral2plus1;
        #endregion
    }
}
