/*
 * Writes a DataTable to a CSV file with the caller's file name inside the fixed FileIO.path
 * folder, choosing the exporter class by the current device. On an IOException the message is
 * shown in a dialog and Export returns false; otherwise it returns true.
 */
using WatchBPOfficeLibrary.Setting;
using System.Data;
using System.IO;
using System.Windows.Forms;
using static WatchBPOfficeLibrary.Setting.ProgramSetting;

namespace WatchBPOfficeLibrary.Utilities
{
    // Create csv file
    public class CSVFileIO : FileIO
    {
        /// <summary>
        /// Replaced on every Export call, so it only reflects the device of the latest export.
        /// </summary>
        private IExportData exportData;
        private ProgramSetting programSetting;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="programSetting">Program setting variable</param>
        public CSVFileIO(ProgramSetting programSetting)
        {
            this.programSetting = programSetting;
        }

        /// <summary>
        /// Export data
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="data">Data</param>
        /// <param name="curDevice">Current device</param>
        public bool Export(string fileName,DataTable data, DeviceVerEnum curDevice)
        {
            // Only the file name comes from the caller; the folder is always FileIO.path.
            string path = FileIO.path + string.Format("\\{0}", fileName);

            switch (curDevice)
            {
                case DeviceVerEnum.Central_Recoder: exportData = new CentralExportData(programSetting);break;
                case DeviceVerEnum.Afib: exportData = new AfibExportData(programSetting); break;
                // Any device other than Central_Recoder and Afib falls back to the ABI exporter.
                default: exportData = new ABIExportData(programSetting); break;
            }

            try
            {
                // FileMode.Create overwrites an existing file of that name, and the Encoding.UTF8
                // object writes a byte-order mark before the text.
                using (StreamWriter sw = new StreamWriter(
                new FileStream(path, FileMode.Create), System.Text.Encoding.UTF8))
                {
                    sw.Write(exportData.ExportData(data));
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
    }
}
