/*
 * Contract for turning a DataTable into an exported string.
 */
using System.Data;

namespace WatchBPOfficeLibrary.Utilities
{
    public interface IExportData
    {
        string ExportData(DataTable dataTable);
    }
}
