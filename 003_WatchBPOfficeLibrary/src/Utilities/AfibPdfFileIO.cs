/*
 * Writes an A4 Afib report to a PDF file with iTextSharp, optionally opening it afterwards. The
 * constructor applies the logo and report language from the settings. CreateReport splits the
 * measurement table into screen, routine and ABI sets. It then adds, in this order, the Afib
 * title, patient info, a blank spacer, screen and routine tables and a bottom rule.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;

namespace WatchBPOfficeLibrary.Utilities
{
    /// <summary>
    /// Afib PDF Report
    /// pdfFile is save filePath
    /// </summary>
    public class AfibPdfFileIO : PdfFileIO
    {
        public AfibPdfFileIO(ProgramSetting programSetting)
        {
            this.programSetting = programSetting;
            SetUserLogo(programSetting.LogoPath);
            ChangeLang(programSetting);
        }

        /// <summary>
        /// Create a pdf report file
        /// </summary>
        /// <param name="info">Check patient info</param>
        /// <param name="latestData">Curtern measure result</param>
        public override void CreateReport(string fileName, bool autoOpen, DataTable latestData, Info info)
        {
            DataTable screenData, routineData, abiData;
            LoadData(latestData, out screenData, out routineData, out abiData);

            PdfContentByte content;
            //pdf document
            Document document = new Document(PageSize.A4, 30f, 30f, 30f, 30f);
            // FileMode.Create overwrites any existing file. The document is opened and closed
            // inside these using blocks, so the PDF is complete before the stream is disposed.
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            using (PdfWriter writer = PdfWriter.GetInstance(document, stream))
            {
                writer.PageEvent = new iTextReportEvent();
                document.Open();  //開啟Document文件 

                //title
                Image titleImage = Image.GetInstance(BitmapToBytes(Properties.Resources.WatchBP_Office_Afib_logo));
                document.Add(GetTitleTable(titleImage, document));
                document.Add(new Paragraph(" "));

                //info table
                document.Add(GetPatientInfoTable(info, latestData, document));

                //blank table
                PdfPTable table = new PdfPTable(1);
                table.DefaultCell.Border = 0;
                table.SpacingAfter = 50f;
                table.AddCell("");
                document.Add(table);

                //add screen table
                document.Add(GetScreenTable(screenData, document));

                //add routine table
                document.Add(GetRoutineTable(routineData, document));

                //add line
                content = writer.DirectContent;
                // The rule sits 25 points above the bottom margin and is drawn on the current page
                // only.
                content.SetLineWidth(1.5f);
                content.MoveTo(30, document.Bottom + 25);
                content.LineTo(document.PageSize.Width - 30, document.Bottom + 25);
                content.Stroke();

                document.Close();
            }
            // Any failure to launch the viewer is ignored; the file is already written.
            if (autoOpen)
            {
                try
                {
                    System.Diagnostics.Process.Start(fileName);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
