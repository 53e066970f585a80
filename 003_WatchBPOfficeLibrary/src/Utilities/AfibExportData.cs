/*
 * Builds the CSV text for an Afib export from a localized data table: a header of column names,
 * then one comma-terminated line per row, with ID, DeviceVer and uuid left out. Central pressure
 * columns and the ABI index are masked. The header shows "---" for them; data rows drop the
 * central pressure columns and leave the ABI index cell empty. Rows of type "3" stop at their Type
 * column, and a blank line follows each average row.
 */
using System;
using System.Data;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary.Setting;

namespace WatchBPOfficeLibrary.Utilities
{
    public class AfibExportData : CsvExportData, IExportData
    {
        /// <summary>
        /// Stores the settings whose language object provides the localized titles compared below.
        /// </summary>
        public AfibExportData(ProgramSetting programSetting)
        {
            this.programSetting = programSetting;
        }

        /// <summary>
        /// Export csv file
        /// </summary>
        public string ExportData(DataTable dataTable)
        {
            // Must run before the name comparisons below, which match columns against localized
            // titles.
            ChangeColumnLang(dataTable);

            #region Column
            string exportString = "";

            //add column name
            foreach (DataColumn dc in dataTable.Columns)
            {
                if (dc.ColumnName != "ID" && dc.ColumnName != "DeviceVer" && dc.ColumnName != "uuid")
                {
                    // Besides the central pressure titles, the ABI index title is also replaced by
                    // "---" in the header.
                    if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_cSys) || dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_cDia) || (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_cPP)) || dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_abiIndex))
                        exportString += "---,";
                    else
                        exportString += dc.ColumnName + ",";
                }
            }
            exportString += Environment.NewLine;
            #endregion

            // Records whether the last item cell seen was "Avg.". Each row's item cell resets it.
            bool isAvg = false;

            //add data
            foreach (DataRow dr in dataTable.Rows)
            {
                foreach (DataColumn dc in dataTable.Columns)
                {
                    // This test uses the literal name "Type", not the localized title, and runs
                    // before the column filter below.
                    if(dc.ColumnName == "Type")
                    {
                        if(dr[dc].ToString() == "3")
                        {
                            // Leaving the column loop ends the row at this column. Cells already
                            // written stay, later ones are skipped, and the line still ends with
                            // "\n".
                            break;
                        }
                    }

                    if (dc.ColumnName != "ID" && dc.ColumnName != "DeviceVer" && dc.ColumnName != "uuid" && dc.ColumnName != programSetting.language.GetString(LanguageManager.UITitle.csv_cSys) && (dc.ColumnName != programSetting.language.GetString(LanguageManager.UITitle.csv_cDia) && dc.ColumnName != programSetting.language.GetString(LanguageManager.UITitle.csv_cPP)))
                    {
                        if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_type))
                        {
                            // Codes "1", "4" and "3" map to the screen, routine and ABI mode
                            // labels.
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
                        else if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_abiIndex))
                        {
                            // The ABI index keeps its column in data rows but is always written
                            // empty.
                            exportString += ",";
                        }
                        else if (dc.ColumnName == programSetting.language.GetString(LanguageManager.UITitle.csv_remark))
                        {
                            // Ankle/brachial pairing names become localized labels, "1" becomes
                            // "Afib", and anything else becomes an empty cell.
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
                            // An exact "Avg." marks an average row and is shown with the localized
                            // average label.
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
                // The extra "\n" after an average row separates each series from the next.
                if (isAvg)
                    exportString += "\n";
            }
            return exportString;
        }
    }
}
