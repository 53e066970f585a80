/*
 * Builds an A4 PDF report for a Central measurement session. CreateReport splits the latest data
 * into screen, Central and ABI tables. It then adds a title logo, patient info, the paired right
 * and left ABI, brachial and ankle tables around a body image, the screen list and the Central
 * list, and ends with a rule drawn on the final page. GetCentralTable lays out three numbered
 * measurement rows plus a closing row. Localized strings and column widths come from
 * programSetting, which the constructor stores before applying the logo and language.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Properties;
using WatchBPOfficeLibrary.Setting;
using WatchBPOfficeLibrary.Utilities.Fonts;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace WatchBPOfficeLibrary.Utilities
{
    public class CentralPdfFileIO : PdfFileIO
    {
        /// <summary>
        /// Used only for the localized error text in Central cells; the other cells use the
        /// inherited pdfFonts and arial9Bold.
        /// </summary>
        private iTextSharpFont font = new enFont();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="programSetting">Program setting variable</param>
        public CentralPdfFileIO(ProgramSetting programSetting)
        {
            this.programSetting = programSetting;
            // Both calls run only at construction, after programSetting is stored.
            SetUserLogo(programSetting.LogoPath);
            ChangeLang(programSetting);
        }

        /// <summary>
        /// Create the Central report
        /// </summary>
        /// <param name="autoOpen">Auto open after report created</param>
        public override void CreateReport(string fileName, bool autoOpen, DataTable latestData, Info info)
        {
            // Split data
            DataTable screenData, centralData,ABIData;
            // ABIData feeds the ABI, brachial and ankle tables, screenData feeds the screen list,
            // and centralData feeds the Central list.
            LoadData(latestData, out screenData, out centralData, out ABIData);

            //Document
            iTextSharp.text.Document report = new iTextSharp.text.Document
                          (iTextSharp.text.PageSize.A4, 30f, 30f, 30f, 30f);

            //Open the PDF document
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            using (PdfWriter writer = PdfWriter.GetInstance(report, stream))
            {
                // The page event is set before report.Open so that iTextReportEvent.OnEndPage
                // stamps its logo at the bottom right of every page, the first included.
                writer.PageEvent = new iTextReportEvent(); // Set page event
                report.Open();

                // Print title
                iTextSharp.text.Image titleImage = iTextSharp.text.Image.GetInstance(BitmapToBytes(Resources.WatchBP_Office_Central_logo));
                report.Add(GetTitleTable(titleImage, report));
                report.Add(new Paragraph(" "));

                // Print Patient info
                report.Add(GetPatientInfoTable(info,latestData, report));

                // Print ABI&Brachial Index.
                report.Add(MergeTwoTable(GetRightABITable(ABIData, report),GetLeftABITable( ABIData, report), report));
                // Each MergeTwoTable call combines a right-side and a left-side table into one
                // table; the brachial pair gets 30 points above it, the ankle pair only 10.
                PdfPTable  rightBrach =  MergeTwoTable(GetRightBrachialTable(ABIData, report), GetLeftBrachialTable(ABIData, report), report);
                rightBrach.SpacingBefore = 30f;
                report.Add(rightBrach);

                // Add human body image
                float imageHeight = writer.GetVerticalPosition(true) - 100f;
                // imageWidth is the x coordinate and imageHeight the y coordinate of the image's
                // lower-left corner, not sizes. With the writer's vertical position at 500, the
                // body image sits at (255, 400).
                float imageWidth = 255f;
                iTextSharp.text.Image humanBody = iTextSharp.text.Image.GetInstance(BitmapToBytes(Resources.body));
                // An absolutely positioned image takes no room in the text flow, so the ankle
                // table that follows is laid out as if the image were not there.
                humanBody.SetAbsolutePosition(imageWidth, imageHeight);
                report.Add(humanBody);

                // Print Ankle
                PdfPTable ankle = MergeTwoTable(GetRightAnkleTable(ABIData, report), GetLeftAnkleTable(ABIData, report), report);
                ankle.SpacingBefore = 10f;
                report.Add(ankle);

                // Print Screen list
                report.Add(GetScreenTable(screenData, report));

                // Print Central list
                report.Add(GetCentralTable(centralData, report));

                // Draw end line
                PdfContentByte cb = writer.DirectContent;
                cb.SetLineWidth(1.5f);
                // Bottom is the 30-point margin, so on A4 the rule runs at y = 55 from x = 30 to
                // 565. It is drawn on the direct content of the current page, which is the last
                // page.
                cb.MoveTo(30, report.Bottom + 25);
                cb.LineTo(report.PageSize.Width - 30, report.Bottom + 25);
                cb.Stroke();

                // Close runs inside the using block so the document finishes writing before the
                // writer and stream are disposed, and the file is complete before autoOpen opens
                // it.
                report.Close();
            }
            if (autoOpen)
            {
                // Opens the PDF with the program the system associates with it; a launch failure
                // is ignored and the report file stays in place.
                try { Process.Start(fileName); } catch (Exception) { }
            }
        }

        /// <summary>
        /// Get Central table
        /// </summary>
        /// <param name="centralData">Central data</param>
        /// <param name="report">Document </param>
        /// <returns>Central table</returns>
        private PdfPTable GetCentralTable(DataTable centralData, iTextSharp.text.Document report)
        {
            // Set table
            PdfPTable table;
            // Each width set has 14 relative widths summing to 50, one per cell of a full row.
            // Polish widens the LDia and RDia columns, Italian widens LPP and Pulse, and the
            // default widens LPP.
            if (programSetting.language.Cul == LanguageManager.CultureEnum.pl_PL)
            {
                table  = new PdfPTable(new float[] { 4, 8, 3, 4, 3, 3, 3,4, 3, 3, 3, 3, 3, 3 });
            }
            else if (programSetting.language.Cul == LanguageManager.CultureEnum.it_IT)
            {
                table = new PdfPTable(new float[] { 4, 8, 3, 3, 3, 4, 3, 3, 3, 3, 4,3, 3,3});
            }
            else
            {
                table = new PdfPTable(new float[] { 4, 8, 3, 3, 3, 5,  3, 3, 3, 3, 3, 3, 3,3 });
            }
            
            table.DefaultCell.Border = Rectangle.TOP_BORDER;
            // The margins are 30 points on each side, so A4's 595-point width gives a locked width
            // of 535 points; the date column then gets 535 × 8 / 50 ≈ 86 points.
            table.TotalWidth = report.PageSize.Width - 60f;
            table.LockedWidth = true;
            table.SpacingBefore = 15f;

            // Title
            PdfPCell cell = new PdfPCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_centralMode), pdfFonts.GetFont(12, true)));
            cell.Border = Rectangle.TOP_BORDER;
            cell.PaddingTop = 10f;
            // The title spans the number and date columns. CompleteRow fills the rest of the row
            // with empty default cells that carry the top border, so the line spans the full
            // width.
            cell.Colspan = 2;
            table.AddCell(cell);
            table.CompleteRow();

            // Header row
            table.DefaultCell.Border = Rectangle.NO_BORDER;
            cell = new PdfPCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurementDateTime), pdfFonts.GetFont(7, true)));
            // The date header spans two columns, so 13 header cells cover all 14 columns.
            cell.Colspan = 2;
            cell.PaddingBottom = 10f;
            cell.Border = Rectangle.NO_BORDER;
            table.AddCell(cell);
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LSys), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LDia), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LMAP), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LPP), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RSys), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RDia), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RMAP), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RPP), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Pulse), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_cSys), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_cDia), pdfFonts.GetFont(7, true)));
            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_cPP), pdfFonts.GetFont(7, true)));

            // Add Central data 
            if (centralData.Rows.Count > 0)
            {
                // There are always three numbered rows. A record is listed only while row is at
                // most Count - 1, so the last record goes to the closing row. With 3 records, rows
                // 1 and 2 show records 0 and 1, row 3 stays blank, and record 2 fills the closing
                // row; with 1 record all three rows are blank.
                for (int row = 1; row < 4; row++)
                {
                    // The padding is set before the third row, so rows 1 and 2 keep none. It stays
                    // on the default cell, so the closing row's default cells get it too.
                    if (row == 3) table.DefaultCell.PaddingBottom = 5f;
                    if (row > centralData.Rows.Count - 1)
                    {
                        table.AddCell(new Paragraph(row.ToString() + ".", arial9Bold));
                        table.CompleteRow();
                    }
                    else
                    {
                        table.AddCell(new Paragraph(row.ToString() + ".", arial9Bold));
                        // Date is stored as text and parsed with the current culture; a value that
                        // does not parse throws a FormatException out of CreateReport.
                        DateTime dateTime = Convert.ToDateTime(centralData.Rows[row - 1]["Date"].ToString());
                        // Month, day, hour and minute are zero-padded to two digits and seconds
                        // are dropped, whatever the culture.
                        string dt = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}",
                                                        dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute);
                        table.AddCell(new Paragraph(dt, arial9Bold));
                        table.AddCell(new Paragraph(centralData.Rows[row - 1]["LSys"].ToString(), arial9Bold));
                        table.AddCell(new Paragraph(centralData.Rows[row - 1]["LDia"].ToString(), arial9Bold));
                        table.AddCell(new Paragraph(centralData.Rows[row - 1]["LMAP"].ToString(), arial9Bold));
                        table.AddCell(new Paragraph(centralData.Rows[row - 1]["LPP"].ToString(), arial9Bold));
                        table.AddCell(new Paragraph(centralData.Rows[row - 1]["RSys"].ToString(), arial9Bold));
                        table.AddCell(new Paragraph(centralData.Rows[row - 1]["RDia"].ToString(), arial9Bold));
                        table.AddCell(new Paragraph(centralData.Rows[row - 1]["RMAP"].ToString(), arial9Bold));
                        table.AddCell(new Paragraph(centralData.Rows[row - 1]["RPP"].ToString(), arial9Bold));
                        table.AddCell(new Paragraph(centralData.Rows[row - 1]["Pulse"].ToString(), arial9Bold));

                        // For Central
                        if (centralData.Rows[row - 1]["cSys"].ToString() == "Err")
                        {
                            // When cSys holds the marker Err, all three central cells show the
                            // localized error text in the enFont face, and cDia and cPP are not
                            // read.
                            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.data_err), font.GetFont(7, true)));
                            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.data_err), font.GetFont(7, true)));
                            table.AddCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.data_err), font.GetFont(7, true)));
                        }
                        else
                        {
                            table.AddCell(new Paragraph(centralData.Rows[row - 1]["cSys"].ToString(), arial9Bold));
                            table.AddCell(new Paragraph(centralData.Rows[row - 1]["cDia"].ToString(), arial9Bold));
                            table.AddCell(new Paragraph(centralData.Rows[row - 1]["cPP"].ToString(), arial9Bold));
                        }
                    }
                }
            }
            else
            {
                // With no Central records the table still shows three numbered but otherwise empty
                // rows.
                for (int row = 1; row < 4; row++)
                {
                    if (row == 3) table.DefaultCell.PaddingBottom = 5f;
                    table.AddCell(new Paragraph(row.ToString() + ".", arial9Bold));
                    table.CompleteRow();
                }
            }

            // last row
            table.DefaultCell.Border = Rectangle.TOP_BORDER;
            if (centralData.Rows.Count > 0)
            {
                // Every value of the closing row comes from the last record of centralData, shown
                // under the localized average label.
                cell = new PdfPCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true)));
                cell.Border = Rectangle.TOP_BORDER;

                table.AddCell(cell);
                DateTime dateTime = Convert.ToDateTime(centralData.Rows[centralData.Rows.Count - 1]["Date"].ToString());
                string dt = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}",
                                                dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute);
                table.AddCell(new Paragraph(dt, arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["LSys"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["LDia"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["LMAP"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["LPP"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["RSys"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["RDia"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["RMAP"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["RPP"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["Pulse"].ToString(), arial9Bold));

                // For Central
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["cSys"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["cDia"].ToString(), arial9Bold));
                table.AddCell(new Paragraph(centralData.Rows[centralData.Rows.Count - 1]["cPP"].ToString(), arial9Bold));
            }
            else
            {
                cell = new PdfPCell(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true)));
                cell.Border = Rectangle.TOP_BORDER;
                table.AddCell(cell);
                // Only the label cell is added; CompleteRow fills the remaining 13 columns with
                // empty default cells that carry the top border.
                table.CompleteRow(); 
            }
            return table;
        }
    }
}
