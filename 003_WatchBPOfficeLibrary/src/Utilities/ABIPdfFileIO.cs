/*
 * Writes an A4 ABI report to a PDF file with iTextSharp and can open it afterwards. The
 * constructor stores the settings and applies the user logo and report language before any report
 * is made. CreateReport splits the measurement table into screen, routine and ABI sets. It then
 * adds, in this order, the title, patient info, ABI and brachial tables, a body picture, ankle
 * tables, screen and routine tables and a bottom rule, using helpers inherited from PdfFileIO.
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
    /// ABI PDF Report
    /// pdfFile is save filePath
    /// </summary>
    public class ABIPdfFileIO : PdfFileIO
    {
        public ABIPdfFileIO(ProgramSetting programSetting)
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
            float width, height;
            //pdf document
            Document document = new Document(PageSize.A4, 30f, 30f, 30f, 30f);
            // FileMode.Create replaces any file already at fileName. The document is opened and
            // closed inside these using blocks, before they dispose the writer and stream.
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            using (PdfWriter writer = PdfWriter.GetInstance(document, stream))
            {
                writer.PageEvent = new iTextReportEvent();
                document.Open();  //開啟Document文件 

                //title
                Image titleImage = Image.GetInstance(BitmapToBytes(Properties.Resources.WatchBP_Office_ABI_logo));
                document.Add(GetTitleTable(titleImage, document));
                document.Add(new Paragraph(" "));

                //info table
                document.Add(GetPatientInfoTable(info, latestData, document));

                //brachial ABI table
                document.Add(MergeTwoTable(GetRightABITable(abiData, document), GetLeftABITable(abiData, document), document));

                //brachial table
                PdfPTable brachialTable = MergeTwoTable(GetRightBrachialTable(abiData, document), GetLeftBrachialTable(abiData, document), document);
                brachialTable.SpacingBefore = 30f;
                document.Add(brachialTable);

                //body
                height = writer.GetVerticalPosition(true) - 100f;
                width = 255f;
                Image bodyImage = Image.GetInstance(BitmapToBytes(Properties.Resources.body));
                bodyImage.SetAbsolutePosition(width, height);
                document.Add(bodyImage);  // 加入背影

                //ankle table
                PdfPTable ankleTable = MergeTwoTable(GetRightAnkleTable(abiData, document), GetLeftAnkleTable(abiData, document), document);
                ankleTable.SpacingBefore = 10f;
                document.Add(ankleTable);

                //add screen table
                document.Add(GetScreenTable(screenData, document));

                //add routine table
                document.Add(GetRoutineTable(routineData, document));

                //add line
                content = writer.DirectContent;
                // The rule is drawn directly on the current page, 25 points above the bottom
                // margin, running from 30 points in from each side.
                content.SetLineWidth(1.5f);
                content.MoveTo(30, document.Bottom + 25);
                content.LineTo(document.PageSize.Width - 30, document.Bottom + 25);
                content.Stroke();

                // Closing the document writes out the PDF while the stream is still open.
                document.Close();
            }
            // Opening uses the system's default handler for the file. Any failure there is
            // ignored, and the report is already saved.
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
