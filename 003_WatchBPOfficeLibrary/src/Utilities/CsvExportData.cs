/*
 * Renames the fixed column names of a measurement DataTable to the headers of the current
 * language, for derived exporters to call before writing CSV text. All 19 named columns must be
 * present; the other columns keep their names.
 */
using WatchBPOfficeLibrary.Setting;
using System.Data;

namespace WatchBPOfficeLibrary.Utilities
{
    public abstract class CsvExportData
    {
        /// <summary>
        /// Never assigned in this class; ChangeColumnLang reads language from it, so a derived
        /// class has to set it before calling.
        /// </summary>
        protected ProgramSetting programSetting;

        /// <summary>
        /// Set column header
        /// </summary>
        /// <param name="dataTable">Data</param>
        /// <returns>change languag base on current setting</returns>
        protected DataTable ChangeColumnLang(DataTable dataTable)
        {
            // Renames in place on the table passed in and returns that same table, so the caller's
            // table loses the original names. A second call on it fails, because "Type" no longer
            // exists and the column indexer returns null.
            dataTable.Columns["Type"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_type);
            dataTable.Columns["Date"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_date);
            dataTable.Columns["Item"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_item);
            dataTable.Columns["LSys"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_LSys);
            dataTable.Columns["LDia"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_LDia);
            dataTable.Columns["LMAP"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_LMAP);
            dataTable.Columns["LPP"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_LPP);
            dataTable.Columns["RSys"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_RSys);
            dataTable.Columns["RDia"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_RDia);
            dataTable.Columns["RMAP"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_RMAP);
            dataTable.Columns["RPP"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_RPP);
            dataTable.Columns["Pulse"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_pulse);
            // If two translated headers are equal (ignoring case), the rename throws a
            // DuplicateNameException and leaves the earlier columns already renamed.
            dataTable.Columns["AbiIndex"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_abiIndex);
            dataTable.Columns["sIAD"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_sIAD);
            dataTable.Columns["dIAD"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_dIAD);
            dataTable.Columns["Remark"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_remark);
            dataTable.Columns["cSys"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_cSys);
            dataTable.Columns["cDia"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_cDia);
            dataTable.Columns["cPP"].ColumnName = programSetting.language.GetString(
                                                    LanguageManager.UITitle.csv_cPP);
            return dataTable;
        }
    }
}
