/*
 * Builds the CSV text for a central blood-pressure export from a localized data table. A header
 * line lists every column except ID, DeviceVer and uuid. Each row then becomes one
 * comma-terminated line over those same columns. Coded cells become localized labels, central
 * pressure errors become the localized error text, and dates use a fixed layout. A blank line
 * follows each average row.
 */
using System;
using System.Data;
using WatchBPOfficeLibrary.Setting;

namespace WatchBPOfficeLibrary.Utilities
{
    public class CentralExportData : CsvExportData, IExportData
    {
        /// <summary>
        /// Stores the settings whose language object supplies every title and label used in
        /// ExportData.
        /// </summary>
        public CentralExportData(ProgramSetting programSetting)
        {
            this.programSetting = programSetting;
        }

        /// <summary>
        /// Export csv file
        /// </summary>
        public string ExportData(DataTable dataTable)
        {
            // Runs before the comparisons below, which match columns by their localized titles.
            ChangeColumnLang(dataTable);

            #region Column
            string exportString = "";

            //add column name
            foreach (DataColumn dc in dataTable.Columns)
            {
                // Central pressure columns keep their real titles in this header rather than being
                // masked.
                if (dc.ColumnName != "ID" && dc.ColumnName != "DeviceVer" && dc.ColumnName != "uuid")
                {
                    exportString += dc.ColumnName + ",";
                }
            }
            exportString += Environment.NewLine;
            #endregion

            bool isAvg = false;

            //add data
            foreach (DataRow dr in dataTable.Rows)
            {
                // Reset for every row, and set when the row's type is central mode ("2").
                bool isC2p1 = false;
                foreach (DataColumn dc in dataTable.Columns)
                {
                    if (dc.ColumnName != "ID" && dc.ColumnName != "DeviceVer" && dc.ColumnName != "uuid")
                    {
                        if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_type))
                        {
                            // Codes "1", "2" and "3" map to the screen, central and ABI mode
                            // labels.
                            switch (dr[dc].ToString())
                            {
                                case "1":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_screenMode) + ",";
                                    break;
                                case "2":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_centralMode) + ",";
                                    isC2p1 = true;
                                    break;
                                case "3":
                                    exportString += programSetting.language.GetString(LanguageManager.UITitle.csv_abiMode) + ",";
                                    break;
                            }
                        }
                        else if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_remark))
                        {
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
                                    // In a central-mode row, a remark of "1" is written as an
                                    // empty cell instead of "Afib", and the flag is cleared. This
                                    // takes effect only when the type column comes before the
                                    // remark column, since the flag is set while walking the
                                    // columns.
                                    if(isC2p1)
                                    {
                                        isC2p1 = false;
                                        exportString += ",";
                                        break;
                                    }
                                    exportString += "Afib,";
                                    break;
                                default:
                                    exportString += ",";
                                    break;
                            }
                        }
                        else if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_date))
                        {
                            try
                            {
                                // Written as year/month/day hour:minute with only the minute
                                // padded, so 9:05 becomes "9:05". Text that does not parse as a
                                // date is written as it is.
                                DateTime time = Convert.ToDateTime(dr[dc].ToString());
                                exportString += $"{time.Year}/{time.Month}/{time.Day} {time.Hour}:{time.Minute:00},";
                            }
                            catch (Exception)
                            {
                                exportString += dr[dc].ToString().Trim() + ",";
                            }
                        }
                        else if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_cSys) || dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_cDia) || dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_cPP))
                        {
                            // Only the exact text "Err" becomes the localized error label. Every
                            // other value is written trimmed.
                            if (dr[dc].ToString() == "Err")
                                exportString += programSetting.language.GetString(LanguageManager.UITitle.data_err) + ",";
                            else
                                exportString += dr[dc].ToString().Trim() + ",";
                        }
                        else if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_item))
                        {
                            // An exact "Avg." marks an average row and shows the localized average
                            // label.
                            if(dr[dc].ToString() == "Avg.")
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
                // The extra empty line after an average row separates one series from the next.
                if(isAvg)
                    exportString += "\n";
            }
            return exportString;
        }
    }
}
