/*
 * Builds the CSV text for an ABI export from a localized data table. After ChangeColumnLang runs,
 * it writes a header line from the column names and then one line per row. Each cell is trimmed
 * and followed by a comma, and the ID, DeviceVer and uuid columns are left out. Coded cells
 * (measure type, remark, date, item) become localized labels or a fixed date layout. A blank line
 * follows each average row, so each series forms its own block.
 */
using System;
using System.Data;
using WatchBPOfficeLibrary.Setting;

namespace WatchBPOfficeLibrary.Utilities
{
    public class ABIExportData : CsvExportData, IExportData
    {
        /// <summary>
        /// Keeps the settings whose language object supplies every localized column title and label
        /// used in ExportData.
        /// </summary>
        public ABIExportData(ProgramSetting programSetting)
        {
            this.programSetting = programSetting;
        }

        /// <summary>
        /// Export csv file
        /// </summary>
        public string ExportData(DataTable dataTable)
        {
            // Runs first because every column check below compares names with localized titles
            // from programSetting.language.
            ChangeColumnLang(dataTable);

            #region Column
            string exportString = "";

            //add column name
            foreach (DataColumn dc in dataTable.Columns)
            {
                if (dc.ColumnName != "ID" && dc.ColumnName != "DeviceVer" && dc.ColumnName != "uuid")
                {
                    // Central pressure columns keep their place in the header but are shown as
                    // "---" instead of their titles.
                    if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_cSys) || dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_cDia) || dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_cPP))
                        exportString += "---,";
                    else
                        exportString += dc.ColumnName + ",";
                }
            }
            // The header ends with Environment.NewLine, while data lines end with "\n".
            exportString += Environment.NewLine;
            #endregion

            // Declared outside the row loop. Each row's item cell resets it, and it decides
            // whether a blank line follows that row.
            bool isAvg = false;

            //add data
            foreach (DataRow dr in dataTable.Rows)
            {
                foreach (DataColumn dc in dataTable.Columns)
                {
                    // Data rows leave out the three central pressure columns as well as the ID,
                    // DeviceVer and uuid columns.
                    if (dc.ColumnName != "ID" && dc.ColumnName != "DeviceVer" && dc.ColumnName != "uuid" && dc.ColumnName != programSetting.language.GetString(LanguageManager.UITitle.csv_cSys) && (dc.ColumnName != programSetting.language.GetString(LanguageManager.UITitle.csv_cDia) && dc.ColumnName != programSetting.language.GetString(LanguageManager.UITitle.csv_cPP)))
                    {
                        if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_type))
                        {
                            // Type codes become mode labels: "1" screen, "4" routine, "3" ABI.
                            switch (dr[dc].ToString())
                            {
                                case "1":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_screenMode) + ",";
                                    break;
                                case "4":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_routineMode) + ",";
                                    break;
                                case "3":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_abiMode) + ",";
                                    break;
                            }
                        }
                        else if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_remark))
                        {
                            // Remark text naming an ankle/brachial pairing becomes its localized
                            // label, and "1" becomes "Afib". Any other remark is written as an
                            // empty cell.
                            switch (dr[dc].ToString())
                            {
                                case "LeftAnkleLeftBrachial":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_leftAnkleLeftBrachial) + ",";
                                    break;
                                case "LeftAnkleRightBrachial":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_leftAnkleRightBrachial) + ",";
                                    break;
                                case "RightAnkleLeftBrachial":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_RightAnkleLeftBrachial) + ",";
                                    break;
                                case "RightAnkleRightBrachial":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_RightAnkleRightBrachial) + ",";
                                    break;
                                case "1":
                                    exportString += "Afib,";
                                    break;
                                default:
                                    exportString += ",";
                                    break;
                            }
                        }
                        else if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_date))
                        {
                            // The date is written as year/month/day hour:minute, only the minute
                            // zero-padded. If the value cannot be parsed as a date, the raw text is
                            // written instead.
                            try
                            {
                                DateTime time = Convert.ToDateTime(dr[dc].ToString());
                                exportString += $"{time.Year}/{time.Month}/{time.Day} {time.Hour}:{time.Minute:00},";
                            }
                            catch (Exception)
                            {
                                exportString += dr[dc].ToString().Trim() + ",";
                            }
                        }
                        else if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_item))
                        {
                            // Only an exact "Avg." marks an average row, and its text is replaced
                            // by the localized average label.
                            if (dr[dc].ToString() == "Avg.")
                            {
                                isAvg = true;
                                exportString += programSetting.language.GetString(LanguageManager.UITitle.data_avg) + ",";
                            }
                            else
                            {
                                isAvg = false;
                                exportString += dr[dc].ToString().Trim() + ",";
                            }
                        }
                        else
                            exportString += dr[dc].ToString().Trim() + ",";
                    }
                }
                exportString += "\n";
                // Example: rows 1, 2 and Avg. produce three lines, then an empty line before the
                // next series.
                if (isAvg)
                    exportString += "\n";
            }
            return exportString;
        }
    }
}
