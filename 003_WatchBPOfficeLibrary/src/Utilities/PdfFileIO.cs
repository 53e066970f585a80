/*
 * Builds the iTextSharp tables that make up a blood-pressure measurement report; derived classes
 * assemble the page through the abstract CreateReport. LoadData first splits the measurement
 * DataTable by its Type column into screen, central and ABI tables. The measurement builders turn
 * those tables into PdfPTable blocks, each with three numbered rows and a closing average row, and
 * MergeTwoTable pairs a right-side and a left-side block into one full-width row. Every builder
 * reads the shared programSetting for localized labels and the current culture, and reads pdfFonts
 * for label fonts, so both must be set before any builder runs. The ABI, brachial and ankle
 * averages come from CalAbiAvgType over the last three rows, and GetScreenTable stores its
 * arm-difference verdict in the IAD field.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using WatchBPOfficeLibrary.Setting;
using WatchBPOfficeLibrary.Utilities.Fonts;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using WatchBPOffice;
using Decode = WatchBPOffice.Decode;
using Image = iTextSharp.text.Image;
using Font = iTextSharp.text.Font;

namespace WatchBPOfficeLibrary.Utilities
{
    /// <summary>
    /// PDF檔案輸入輸出操作(抽象)
    /// </summary>
    public abstract class PdfFileIO
    {
        /// <summary>
        /// 程式所在資料夾
        /// </summary>
        private static DirectoryInfo dir = new DirectoryInfo(Application.StartupPath);

        /// <summary>
        /// 作業系統字型資料夾中的字型
        /// </summary>
        private static BaseFont bf = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "ARIALUNI.TTF"), BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
        
        /// <summary>
        /// Arial 12
        /// </summary>
        protected Font arial12Bold = new Font(bf, 12, Font.BOLD);
        
        /// <summary>
        /// Arial 10
        /// </summary>
        protected Font arial10Bold = new Font(bf, 10, Font.BOLD);
        
        /// <summary>
        /// Arial 12
        /// </summary>
        protected Font arial12 = new Font(bf, 12);
        
        /// <summary>
        /// Arial 10
        /// </summary>
        protected Font arial10 = new Font(bf, 10);

        /// <summary>
        /// Arial 9
        /// </summary>
        protected Font arial9Bold = new Font(bf, 9, Font.BOLD);

        /// <summary>
        /// Arial 12紅色
        /// </summary>
        protected Font red_Arial12Bold = new Font(iTextSharp.text.FontFactory.GetFont("Arial", BaseFont.IDENTITY_H, 12, iTextSharp.text.Font.BOLD, BaseColor.Red));
        
        /// <summary>
        /// Arial 12白色
        /// </summary>
        protected Font white_Arial12Bold = new Font(iTextSharp.text.FontFactory.GetFont("Arial", BaseFont.IDENTITY_H, 12, iTextSharp.text.Font.BOLD, BaseColor.White)); //設定 字型

        /// <summary>
        /// Arial 9白色
        /// </summary>
        protected Font white_arial9Bold = new Font(bf, 9, Font.BOLD, BaseColor.White);

        /// <summary>
        /// 語言載入語
        /// </summary>
        protected ProgramSetting programSetting;
        
        /// <summary>
        /// 頁邊距
        /// </summary>
        protected const float pageMargin = 30f;

        /// <summary>
        /// 是否基於左臂或右臂血壓變化率大於20，脈搏壓差大於等於10
        /// </summary>
        private IADEnum IAD;

        /// <summary>
        /// Supplies the fonts for localized labels through GetFont(size, bold). ChangeLang assigns
        /// it, and every table builder dereferences it, so it must be set before the first builder
        /// runs. Patient data and measured values mostly use the bf-based Arial fonts declared
        /// above rather than this provider.
        /// </summary>
        protected iTextSharpFont pdfFonts;

        /// <summary>
        /// 初始化
        /// </summary>
        protected PdfFileIO()
        {
        }

        /// <summary>
        /// 建立PDF報告
        /// </summary>
        /// <param name="fileName">欲存檔的名稱</param>
        /// <param name="autoOpen">是否自動叫出PDF</param>
        /// <param name="latestData">PDF報告的紀錄</param>
        /// <param name="info">PDF報告中患者的資訊</param>
        public abstract void CreateReport(string fileName, bool autoOpen, DataTable latestData, Patient.Info info);

        /// <summary>
        /// 使用者LOGO
        /// </summary>
        public Image userLogo { get; private set; }

        /// <summary>
        /// 把圖片匯出為byte數組
        /// </summary>
        /// <param name="Bitmap">圖片</param>        
        /// <returns>匯出的byte數組</returns>
        public static byte[] BitmapToBytes(Bitmap Bitmap)
        {
            // Encodes the bitmap in the format recorded in its RawFormat and returns the stream's
            // contents as a new array. The finally block closes the stream whether Save succeeds
            // or throws.
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                Bitmap.Save(ms, Bitmap.RawFormat);
                byte[] byteImage = new Byte[ms.Length];
                // ToArray returns exactly the bytes written, with length ms.Length, as a fresh
                // array that stays valid after the stream is closed.
                byteImage = ms.ToArray();
                return byteImage;
            }
            catch (ArgumentNullException ex)
            {
                // Only ArgumentNullException is caught, and it is thrown again, so every failure
                // still reaches the caller; this handler adds no recovery.
                throw ex;
            }
            finally
            {
                // Runs on both the success path and the failure path, after the return value has
                // already been taken from the stream.
                ms.Close();
            }
        }

        /// <summary>
        /// 重新切換語系
        /// </summary>
        /// <param name="programSetting">程式設定</param>
        public void ChangeLang(ProgramSetting programSetting)
        {
            // Whatever culture the settings carry, pdfFonts becomes a newly created enFont, so
            // callers must invoke this, or set pdfFonts another way, before building any table.
            // The parameter shadows the programSetting field, and this method leaves that field
            // unchanged.
            var cul = programSetting.language.Cul;
            
     
            pdfFonts = new enFont();
        }

        /// <summary>
        /// 設置使用者LOGO
        /// </summary>
        /// <param name="filePath">使用者LOGO的位置</param>
        /// <returns>是否有成功設置使用者Logo</returns>
        public bool SetUserLogo(string filePath)
        {
            // Loads the image from filePath into userLogo and reports whether that worked. Any
            // exception from Image.GetInstance, such as for a missing or unreadable file, returns
            // false. The assignment never happens in that case, so a previously set logo stays in
            // place.
            try
            {
                userLogo = Image.GetInstance(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 取得標題欄的表格
        /// </summary>
        /// <param name="watchBPLogo">產品LOGO</param>
        /// <param name="report">標題 </param>
        /// <returns>回傳標題列</returns>
        protected PdfPTable GetTitleTable(Image watchBPLogo, Document report)
        {
            // Two equal columns span the page width minus the 30-point margin on each side. For a
            // 595-point-wide page that is 595 - 60 = 535 points, or 267.5 per column. LockedWidth
            // makes iTextSharp use TotalWidth exactly instead of a percentage of the page.
            PdfPTable tblTitle = new PdfPTable(2);
            tblTitle.TotalWidth = report.PageSize.Width - (pageMargin + pageMargin);
            tblTitle.LockedWidth = true;
            // Default cells carry no border, so the empty filler cells that CompleteRow adds below
            // stay invisible.
            tblTitle.DefaultCell.Border = PdfPCell.NO_BORDER;

            // GetImageCell scales the product logo to 95 percent, which changes the passed Image
            // object itself. The resulting cell is then copied into a new cell so its border,
            // height and alignment can be set here. The fixed 50-point height matches the
            // user-logo cell, so both logos sit in one row of equal height, aligned to the bottom.
            PdfPCell watchBPTitlecell = new PdfPCell(GetImageCell(watchBPLogo, 95));
            watchBPTitlecell.Border = PdfPCell.NO_BORDER;
            watchBPTitlecell.FixedHeight = 50;
            watchBPTitlecell.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            tblTitle.AddCell(watchBPTitlecell);

            // The second column gets the user logo only when one was set and the file at its Url's
            // local path still exists. In every other case CompleteRow fills the second column
            // with an empty borderless cell, so the logo row is closed before the title row
            // starts.
            if (userLogo != null)
            {
                if (File.Exists(userLogo.Url.LocalPath))
                {
                    // With fit set to true, the logo is scaled to the cell, bounded by the
                    // 50-point fixed height. It is right-aligned, with 10 points of padding on its
                    // left.
                    watchBPTitlecell = new PdfPCell(userLogo, true);
                    watchBPTitlecell.Border = PdfPCell.NO_BORDER;
                    watchBPTitlecell.PaddingLeft = 10;
                    watchBPTitlecell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                    watchBPTitlecell.FixedHeight = 50;
                    tblTitle.AddCell(watchBPTitlecell);
                }
                else
                {
                    tblTitle.CompleteRow();
                }
            }
            else
            {
                tblTitle.CompleteRow();
            }

            // The localized report title is set in 18-point bold from pdfFonts. It spans both
            // columns on its own row below the logos, with 7 points of padding above it.
            watchBPTitlecell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_title), pdfFonts.GetFont(18, true))));
            watchBPTitlecell.Border = PdfPCell.NO_BORDER;
            watchBPTitlecell.Colspan = 2;
            watchBPTitlecell.PaddingTop = 7;
            tblTitle.AddCell(watchBPTitlecell);

            tblTitle.HorizontalAlignment = PdfPCell.ALIGN_LEFT;

            return tblTitle;
        }

        /// <summary>
        /// 取得病患資料欄位的表格
        /// </summary>
        /// <param name="info">病患資料</param>
        /// <param name="latestData">測量資料</param>
        /// <param name="report">病患資料表格 </param>
        /// <returns>回傳病患資料表格</returns>
        protected PdfPTable GetPatientInfoTable(Patient.Info info, DataTable latestData ,Document report)
        {
            // Builds a six-column grid of label/value pairs in three rows: ID, age and physician;
            // then name, date of birth and latest measurement; then sex. Polish uses relative
            // widths 3,5,2,3,3,5, which total 21 parts, or about 25.5 points per part on a
            // 535-point width. Every other culture uses 2,6,2,3,4,6, which total 23 parts, or
            // about 23.3 points per part.
            PdfPTable tblInfo;

            if(programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblInfo = new PdfPTable(new float[] { 3, 5, 2, 3, 3, 5 });
            }
            else
            {
                tblInfo = new PdfPTable(new float[] { 2, 6, 2, 3, 4, 6 });
            }

            // Leaves 5 points of space between this block and whatever the caller adds next.
            tblInfo.SpacingAfter = 5;
            tblInfo.TotalWidth = report.PageSize.Width - (pageMargin + pageMargin);
            tblInfo.LockedWidth = true;

            // Each first-row cell gets only a 1.5-point top border, which draws one rule across
            // the top of the block. The ID label and value use the bf-based Arial fonts, while the
            // other labels come from pdfFonts.
            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.lb_IDTitle), arial10Bold)));
            cell.BorderWidth = 1.5f;
            cell.Border = PdfPCell.TOP_BORDER;
            tblInfo.AddCell(cell);

            cell = new PdfPCell(new Phrase(new Paragraph(info.Id, arial10)));
            cell.BorderWidth = 1.5f;
            cell.Border = PdfPCell.TOP_BORDER;
            tblInfo.AddCell(cell);

            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_age), pdfFonts.GetFont(10, true))));
            cell.BorderWidth = 1.5f;
            cell.Border = PdfPCell.TOP_BORDER;
            tblInfo.AddCell(cell);

            DateTime dateValue;

            // These receive the year, month and day parts from TransferDOBformat. They are used
            // only if the string that TransferDOBformat returns will not parse.
            string dobyear = "";
            string dobmonth = "";
            string dobdays = "";
            string spilt = "/";
            string handeledDob = "";
            //PL轉換

            handeledDob = Patient.DOBformat.TransferDOBformat(info.DOB.ToString(), out dobyear, out dobmonth, out dobdays);

            // The string that TransferDOBformat returned is tried first, parsed under the current
            // culture. If that throws, the parts are joined as year/month/day, so parts Y, M and D
            // become "Y/M/D", and the result is parsed with DateTime.Parse. A failure in that
            // second parse is not caught and ends the whole table build.
            try
            {
                dateValue = Convert.ToDateTime(handeledDob);
            }
            catch (Exception)
            {
                handeledDob = string.Format("{0}{1}{2}{3}{4}", dobyear, spilt, dobmonth, spilt, dobdays);
                dateValue = DateTime.Parse(handeledDob);
            }
             
            // Completed years: one less until this year's birthday is reached.
            int age = DateTime.Now.Year - dateValue.Year;
            if (DateTime.Now < dateValue.AddYears(age)) age--;
            
            // The age is printed as a whole number. A birth date later than today gives a negative
            // age, which prints with its minus sign.
            cell = new PdfPCell(new Phrase(new Paragraph(age.ToString("0"), arial10)));
            cell.BorderWidth = 1.5f;
            cell.Border = PdfPCell.TOP_BORDER;
            tblInfo.AddCell(cell);

            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(Setting.LanguageManager.UITitle.pdf_Physician), pdfFonts.GetFont(10, true))));
            cell.BorderWidth = 1.5f;
            cell.Border = PdfPCell.TOP_BORDER;
            tblInfo.AddCell(cell);

            // Name and surname are joined with a single space and drawn with a pdfFonts font, like
            // the localized labels. Explicit cells such as this one set their own border,
            // independent of DefaultCell.
            cell = new PdfPCell(new Phrase(new Paragraph(string.Format("{0} {1}", info.Physician.Name, info.Physician.Surname), pdfFonts.GetFont(10, false))));
            cell.BorderWidth = 1.5f;
            cell.Border = PdfPCell.TOP_BORDER;
            tblInfo.AddCell(cell);

            // The six cells above already fill the row, so this adds no cells in the normal case.
            tblInfo.CompleteRow();
            
            // Second-row cells are added as phrases, so they take DefaultCell's settings. Turning
            // its border off here keeps the middle row free of rules.
            tblInfo.DefaultCell.Border = PdfPCell.NO_BORDER;
            
            // Label cells use bold pdfFonts text, and value cells use plain text, so each pair
            // reads label then value across the row.
            tblInfo.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Name), pdfFonts.GetFont(10, true))));
            
            tblInfo.AddCell(new Phrase(new Paragraph(string.Format("{0} {1}", info.Name, info.Surname), pdfFonts.GetFont(10, false))));

            tblInfo.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_DOB), pdfFonts.GetFont(10, true))));
            
            // ToShortDateString follows the current culture's short date pattern, so the same
            // birth date prints differently under different cultures. The latest-measurement value
            // below uses a fixed pattern instead.
            tblInfo.AddCell(new Phrase(new Paragraph(dateValue.ToShortDateString(), arial10)));

            tblInfo.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurementDay), pdfFonts.GetFont(10, true))));

            // Finds the newest Date among all rows of latestData with a linear scan, each value
            // parsed from its string form under the current culture. Rows[0] is read before the
            // loop, so latestData must hold at least one row, or an IndexOutOfRangeException ends
            // the build.
            DateTime latestDateTime = Convert.ToDateTime(latestData.Rows[0]["Date"].ToString());

            for (int i = 1; i < latestData.Rows.Count; i++)
            {
                DateTime datatime = Convert.ToDateTime(latestData.Rows[i]["Date"].ToString());
                if (datatime > latestDateTime)
                {
                    latestDateTime = datatime;
                }
            }

            // Uses a fixed year-month-day hour:minute layout with zero-padded fields; for example,
            // month 3, day 9, hour 8 and minute 5 print as 03, 09, 08 and 05. Seconds are dropped.
            tblInfo.AddCell(new Phrase(new Paragraph(string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}", latestDateTime.Year, latestDateTime.Month, latestDateTime.Day, latestDateTime.Hour, latestDateTime.Minute), arial10)));

            // From here on, default cells draw a 1.5-point bottom border. The filler cells that
            // CompleteRow adds after the sex value therefore continue the bottom rule to the right
            // edge of the table.
            tblInfo.DefaultCell.Border = PdfPCell.BOTTOM_BORDER;
            tblInfo.DefaultCell.BorderWidth = 1.5f;

            // The sex label cell sets its own 1.5-point bottom border, matching the new default,
            // and adds 5 points of padding under its text.
            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sex), pdfFonts.GetFont(10, true))));
            cell.BorderWidth = 1.5f;
            cell.Border = PdfPCell.BOTTOM_BORDER;
            cell.PaddingBottom = 5f;
            tblInfo.AddCell(cell);

            string sexInfo = string.Empty;
            // Only the exact lowercase strings male and female are translated. Any other value,
            // including other casing or null, falls to the default branch and prints an empty
            // cell.
            switch (info.Sex)
            {
                case "male":
                    sexInfo = programSetting.language.GetString(LanguageManager.UITitle.pdf_male);
                    break;
                case "female":
                    sexInfo = programSetting.language.GetString(LanguageManager.UITitle.pdf_female);
                    break;
                default:
                    sexInfo = string.Empty;
                    break;
            }

            cell = new PdfPCell(new Phrase(new Paragraph(sexInfo, pdfFonts.GetFont(10, false))));
            cell.BorderWidth = 1.5f;
            cell.Border = PdfPCell.BOTTOM_BORDER;
            
            tblInfo.AddCell(cell);

            // Fills the last four columns of the third row with DefaultCell copies that carry the
            // bottom rule set above.
            tblInfo.CompleteRow();

            return tblInfo;
        }

        private void checkAvgABIOverRange(string avgABIStr,ref PdfPCell cell)
        {
            // Parses the formatted average under the current culture and replaces the caller's
            // cell with a new one. A non-zero value outside 0.9 to 1.3 gets red bold 12-point
            // text, a non-zero value inside that range gets black bold 12-point text, and zero
            // gets white. Both comparisons are strict, so the bounds count as inside: "1.30" and
            // "0.90" print black, "1.31" prints red and "0.00" prints white. Because the cell is
            // new, callers must set its border and alignment after the call.
            double abi = Convert.ToDouble(avgABIStr);
            if ((abi > 1.3 || abi < 0.9) && abi != 0)
            {
                cell = new PdfPCell(new Phrase(new Paragraph(avgABIStr, red_Arial12Bold)));
            }
            else if (abi != 0)
            {
                cell = new PdfPCell(new Phrase(new Paragraph(avgABIStr, arial12Bold)));
            }
            else
            {
                // A zero average comes from CalAbiAvgType when no row in its window matched. White
                // text keeps the cell's height but does not stand out on a white page.
                cell = new PdfPCell(new Phrase(new Paragraph(avgABIStr, white_Arial12Bold)));
            }
        }

        private void checkAvgisZero(string avgStr, ref PdfPCell cell)
        {
            // Parses the text as an integer, which suits the "0"-formatted averages; a value such
            // as "1.02" makes Convert.ToInt32 throw FormatException. Only a zero result replaces
            // the cell, using white bold 12-point text. Any other value leaves the caller's cell
            // untouched.
            int avg = Convert.ToInt32(avgStr);
            if (avg == 0)
            {
                cell = new PdfPCell(new Phrase(new Paragraph(avgStr, white_Arial12Bold)));
            }
        }

        /// <summary>
        /// 取得右側ABI數據的表格
        /// </summary>
        /// <param name="abiData">ABI的測量值</param>
        /// <param name="report">欲輸出的PDF報告</param>
        /// <returns>回傳右側ABI數據</returns>
        protected PdfPTable GetRightABITable(DataTable abiData, Document report)
        {
            // Lays out a 200-point, three-column table for number, date-time and ABI, split 2:5:3,
            // which gives 40, 100 and 60 points. It always shows three numbered rows, walked from
            // the newest data row backwards, followed by an average row. count is kept so that
            // Rows[count - i] picks the i-th row from the end.
            int count = abiData.Rows.Count;

            PdfPTable tblRightABI = new PdfPTable(new float[] { 2, 5, 3 });
            tblRightABI.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            tblRightABI.DefaultCell.Border = PdfPCell.NO_BORDER;
            tblRightABI.TotalWidth = 200;
            tblRightABI.LockedWidth = true;
            

            // The section title spans the first two columns, and CompleteRow adds an empty
            // borderless third cell, so the headings start on a fresh row.
            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_rightABI), pdfFonts.GetFont(12, true))));
            cell.Border = PdfPCell.NO_BORDER;
            cell.Colspan = 2;
            tblRightABI.AddCell(cell);
            tblRightABI.CompleteRow();

            // Polish shrinks these two headings from 9 to 7 points. The date heading spans two
            // columns, and its 10 points of bottom padding set the height of the header row.
            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurementDateTime), pdfFonts.GetFont(7, true))));
            }
            else
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurementDateTime), pdfFonts.GetFont(9, true))));
            }
            
            cell.Border = PdfPCell.NO_BORDER;
            cell.Colspan = 2;
            cell.PaddingBottom = 10f;
            tblRightABI.AddCell(cell);

            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_abi), pdfFonts.GetFont(7, true))));
            }
            else
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_abi), pdfFonts.GetFont(9, true))));
            }

            cell.Border = PdfPCell.NO_BORDER;
            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            // The ABI heading fills the third column and is right-aligned, matching the
            // right-aligned values beneath it.
            tblRightABI.AddCell(cell);
            
            string tmpType = string.Empty;

            DateTime dt;
            string tmpDate;
            Decode.Data temp = null;
            // addCount is one past the number of rows to list. Three or more rows give 4, so rows
            // 1 to 3 are listed; one row gives 2 and two rows give 3. The loop therefore reads
            // min(rows, 3) data rows, newest first.
            int addCount = abiData.Rows.Count;

            if (abiData.Rows.Count > 0)
            {
                if (addCount >= 3)
                {
                    addCount = 4;
                }
                else
                {
                    addCount++;
                }

                // For i = 1, 2 and 3, the rows read are Rows[count - 1], Rows[count - 2] and
                // Rows[count - 3]; with 5 rows these are indexes 4, 3 and 2. A row whose Remark is
                // not a right-ankle type still uses up its number and prints only that number, so
                // a right-ankle reading older than the last three rows never appears here.
                for (int i = 1; i < addCount; i++)
                {
                    // In ABI data, Remark is compared as text with the enum member names from
                    // ToString, so a row counts only when it holds exactly one of those names.
                    tmpType = abiData.Rows[count - i]["Remark"].ToString();

                    if (tmpType == Decode.Data.MeasureTypesEnum.RightAnkleLeftBrachial.ToString() || tmpType == Decode.Data.MeasureTypesEnum.RightAnkleRightBrachial.ToString())
                    {
                        // The padding is set before the third row is added, so that row already
                        // gets it. It affects cells added as phrases, such as the number and the
                        // date, but not the explicit ABI cell.
                        if (i == 3)
                        {
                            tblRightABI.DefaultCell.PaddingBottom = 5f;
                        }

                        if (i > abiData.Rows.Count)
                        {
                            tblRightABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                            tblRightABI.CompleteRow();
                        }
                        else
                        {
                            tblRightABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));

                            // The Date text is parsed under the current culture and printed again
                            // in the fixed zero-padded pattern. The AbiIndex text is copied as
                            // stored, without reformatting.
                            dt = Convert.ToDateTime(abiData.Rows[count - i]["Date"].ToString());
                            tmpDate = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);

                            tblRightABI.AddCell(new Phrase(new Paragraph(tmpDate, arial9Bold)));

                            // The ABI value is an explicit cell, so it is right-aligned and
                            // borderless regardless of DefaultCell's settings.
                            cell = new PdfPCell(new Phrase(new Paragraph(abiData.Rows[count - i]["AbiIndex"].ToString(), arial9Bold)));
                            cell.Border = PdfPCell.NO_BORDER;
                            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;

                            tblRightABI.AddCell(cell);
                        }
                    }
                    else
                    {
                        // A non-matching row still shows its number, and CompleteRow pads the
                        // remaining two columns with borderless default cells.
                        if (i == 3)
                        {
                            tblRightABI.DefaultCell.PaddingBottom = 5f;
                        }

                        tblRightABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblRightABI.CompleteRow();
                    }
                }

                // Only tables with one or two rows arrive here, with addCount 2 or 3, and the loop
                // adds blank numbered rows up to 3. With one row, row 1 is listed and then blank
                // rows 2 and 3 are added. With three or more rows addCount is 4 and this loop adds
                // nothing.
                if (addCount <= 3)
                {
                    for (int i = addCount; i < 4; i++)
                    {
                        if (i == 3)
                        {
                            tblRightABI.DefaultCell.PaddingBottom = 5f;
                        }

                        tblRightABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblRightABI.CompleteRow();
                    }
                }
            }
            else
            {
                // An empty table gets three blank numbered rows, so the block still shows rows 1
                // to 3 above its average row.
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        tblRightABI.DefaultCell.PaddingBottom = 5f;
                    }

                    tblRightABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                    tblRightABI.CompleteRow();
                }
            }

            // Switches DefaultCell to a top border. Both cells of the average row are explicit and
            // set their own top border, which draws a rule under the listed rows.
            tblRightABI.DefaultCell.Border = PdfPCell.TOP_BORDER;

            // Averages only the right-ankle rows within the last three rows, the same window the
            // list above used, so the average matches the listed values. With no match the result
            // is "0.00", which checkAvgABIOverRange prints in white.
            temp = CalAbiAvgType(abiData, Decode.Data.MeasureTypesEnum.RightAnkleLeftBrachial.ToString(), Decode.Data.MeasureTypesEnum.RightAnkleRightBrachial.ToString());
            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));
            cell.Colspan = 2;
            cell.Border = PdfPCell.TOP_BORDER;
            tblRightABI.AddCell(cell);
            // The ref call replaces cell with a new value cell, which is why the border and
            // alignment are set after the call rather than before it.
            checkAvgABIOverRange(temp.Avg_ABI,ref cell);
            cell.Border = PdfPCell.TOP_BORDER;
            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            tblRightABI.AddCell(cell);
            // The label spans two columns and the value fills the third, so the row is already
            // complete and this adds nothing.
            tblRightABI.CompleteRow();

            return tblRightABI;
        }

        /// <summary>
        /// 取得左側ABI數據的表格
        /// </summary>
        /// <param name="abiData">ABI的測量值</param>
        /// <param name="report">欲輸出的PDF報告</param>
        /// <returns>回傳左側ABI數據</returns>
        protected PdfPTable GetLeftABITable(DataTable abiData, Document report)
        {
            // Same layout and row rules as GetRightABITable, for rows whose Remark is LeftAnkleLeftBrachial or
            // LeftAnkleRightBrachial; only the table's horizontal alignment differs.
            int count = abiData.Rows.Count;

            PdfPTable tblLeftABI = new PdfPTable(new float[] { 2, 5, 3 });
            tblLeftABI.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            tblLeftABI.DefaultCell.Border = PdfPCell.NO_BORDER;
            tblLeftABI.TotalWidth = 200;
            tblLeftABI.LockedWidth = true;

            // The left-ankle title spans two columns, and the empty third cell from CompleteRow
            // keeps the heading row separate.
            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_leftABI), pdfFonts.GetFont(12, true))));
            cell.Border = PdfPCell.NO_BORDER;
            cell.Colspan = 2;
            tblLeftABI.AddCell(cell);
            tblLeftABI.CompleteRow();

            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurementDateTime), pdfFonts.GetFont(7, true))));
            }
            else
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurementDateTime), pdfFonts.GetFont(9, true))));
            }

            cell.Border = PdfPCell.NO_BORDER;
            cell.Colspan = 2;
            cell.PaddingBottom = 10f;
            tblLeftABI.AddCell(cell);

            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_abi), pdfFonts.GetFont(7, true))));
            }
            else
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_abi), pdfFonts.GetFont(9, true))));
            }
          
            cell.Border = PdfPCell.NO_BORDER;
            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            tblLeftABI.AddCell(cell);

            string tmpType = string.Empty;

            DateTime dt;
            string tmpDate;
            Decode.Data temp;
            int addCount = abiData.Rows.Count;

            if (abiData.Rows.Count > 0)
            {
                if (addCount >= 3)
                {
                    addCount = 4;
                }
                else
                {
                    addCount++;
                }

                for (int i = 1; i < addCount; i++)
                {
                    // With two rows the loop reads Rows[1] and then Rows[0]. If only Rows[0] has a
                    // left-ankle Remark, row 1 prints just its number and row 2 shows Rows[0]'s
                    // date and ABI; the padding loop then adds a blank row 3.
                    tmpType = abiData.Rows[count - i]["Remark"].ToString();

                    if (tmpType == Decode.Data.MeasureTypesEnum.LeftAnkleLeftBrachial.ToString() || tmpType == Decode.Data.MeasureTypesEnum.LeftAnkleRightBrachial.ToString())
                    {
                        if (i == 3)
                        {
                            tblLeftABI.DefaultCell.PaddingBottom = 5f;
                        }

                        if (i > abiData.Rows.Count)
                        {
                            tblLeftABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                            tblLeftABI.CompleteRow();
                        }
                        else
                        {
                            tblLeftABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));

                            dt = Convert.ToDateTime(abiData.Rows[count - i]["Date"].ToString());
                            tmpDate = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);

                            tblLeftABI.AddCell(new Phrase(new Paragraph(tmpDate, arial9Bold)));

                            cell = new PdfPCell(new Phrase(new Paragraph(abiData.Rows[count - i]["AbiIndex"].ToString(), arial9Bold)));
                            cell.Border = PdfPCell.NO_BORDER;
                            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;

                            tblLeftABI.AddCell(cell);
                        }
                    }
                    else
                    {
                        if (i == 3)
                        {
                            tblLeftABI.DefaultCell.PaddingBottom = 5f;
                        }

                        tblLeftABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblLeftABI.CompleteRow();
                    }
                }

                // Only one- and two-row tables reach this padding, so the block always ends with
                // rows numbered 1 to 3.
                if (addCount <= 3)
                {
                    for (int i = addCount; i < 4; i++)
                    {
                        if (i == 3)
                        {
                            tblLeftABI.DefaultCell.PaddingBottom = 5f;
                        }

                        tblLeftABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblLeftABI.CompleteRow();
                    }
                }
            }
            else
            {
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        tblLeftABI.DefaultCell.PaddingBottom = 5f;
                    }

                    tblLeftABI.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                    tblLeftABI.CompleteRow();
                }
            }

            tblLeftABI.DefaultCell.Border = PdfPCell.TOP_BORDER;

            // For left-ankle ABIs of 1.10 and 0.96 in the window, the average is 2.06 / 2 = 1.03,
            // shown as "1.03" and printed black because it lies inside 0.9 to 1.3.
            temp = CalAbiAvgType(abiData, Decode.Data.MeasureTypesEnum.LeftAnkleLeftBrachial.ToString(), Decode.Data.MeasureTypesEnum.LeftAnkleRightBrachial.ToString());
            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));
            cell.Colspan = 2;
            cell.Border = PdfPCell.TOP_BORDER;
            tblLeftABI.AddCell(cell);
            checkAvgABIOverRange(temp.Avg_ABI, ref cell);
            cell.Border = PdfPCell.TOP_BORDER;
            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            tblLeftABI.AddCell(cell);
            tblLeftABI.CompleteRow();

            return tblLeftABI;
        }

        /// <summary>
        /// 取得右側手臂收縮壓和舒張壓的表格數據
        /// </summary>
        /// <param name="abiData">ABI的測量值</param>
        /// <param name="report">欲輸出的PDF報告</param>
        /// <returns>回傳右側手臂數據</returns>
        protected PdfPTable GetRightBrachialTable(DataTable abiData, Document report)
        {
            // Five columns hold the number, systolic, diastolic, MAP and PP in a 200-point table.
            // Widths 4,2,2,2,2 total 12 parts, giving about 66.7 points for the number column and
            // 33.3 for each value. Polish widens the diastolic column to 3 parts out of 13, which
            // gives about 61.5, 30.8 and 46.2 points.
            int count = abiData.Rows.Count;
            PdfPTable tblRightBrachial;
            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblRightBrachial = new PdfPTable(new float[] { 4, 2, 3, 2, 2 });                
            }
            else
            {
                tblRightBrachial = new PdfPTable(new float[] { 4, 2, 2, 2, 2 });
            }

            tblRightBrachial.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            tblRightBrachial.DefaultCell.Border = PdfPCell.NO_BORDER;
            tblRightBrachial.TotalWidth = 200;
            tblRightBrachial.LockedWidth = true;

            // The title spans two of the five columns, and CompleteRow fills the other three with
            // borderless cells.
            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_rightBrachial), pdfFonts.GetFont(12,true))));
            cell.Border = PdfPCell.NO_BORDER;
            cell.Colspan = 2;
            tblRightBrachial.AddCell(cell);
            tblRightBrachial.CompleteRow();

            // The measurement heading sits over the number column, and its 10 points of bottom
            // padding set the header row's height; the four value headings follow as default
            // cells.
            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurement), pdfFonts.GetFont(9, true))));
            cell.PaddingBottom = 10f;
            cell.Border = PdfPCell.NO_BORDER;

            tblRightBrachial.AddCell(cell);

            // Polish shrinks only the systolic and diastolic headings to 7 points; MAP and PP stay
            // at 9 points.
            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblRightBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sys), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblRightBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sys), pdfFonts.GetFont(9, true))));
            }


            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblRightBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_dia), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblRightBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_dia), pdfFonts.GetFont(9, true))));
            }

            tblRightBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_MAP), pdfFonts.GetFont(9, true))));
            tblRightBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_PP), pdfFonts.GetFont(9, true))));

            string tmpType = string.Empty;

            Decode.Data temp;
            int addCount = abiData.Rows.Count;
            if (abiData.Rows.Count > 0)
            {
                if (addCount >= 3)
                {
                    addCount = 4;
                }
                else
                {
                    addCount++;
                }

                // Uses the same newest-first walk over at most three rows as the ABI tables, but a
                // matching row fills four value cells and shows no date.
                for (int i = 1; i < addCount; i++)
                {
                    tmpType = abiData.Rows[count - i]["Remark"].ToString();

                    // Rows whose Remark is RightAnkleRightBrachial or LeftAnkleRightBrachial fill this table, and
                    // their LSys, LDia, LMAP and LPP columns are shown.
                    if (tmpType == Decode.Data.MeasureTypesEnum.RightAnkleRightBrachial.ToString() || tmpType == Decode.Data.MeasureTypesEnum.LeftAnkleRightBrachial.ToString())
                    {
                        if (i == 3)
                        {
                            tblRightBrachial.DefaultCell.PaddingBottom = 5f;
                        }

                        if (i > abiData.Rows.Count)
                        {
                            tblRightBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                            tblRightBrachial.CompleteRow();
                        }
                        else
                        {
                            // The number and the four stored texts make five cells, which fills
                            // the row without CompleteRow.
                            tblRightBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                            tblRightBrachial.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["LSys"].ToString(), arial9Bold)));
                            tblRightBrachial.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["LDia"].ToString(), arial9Bold)));
                            tblRightBrachial.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["LMAP"].ToString(), arial9Bold)));
                            tblRightBrachial.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["LPP"].ToString(), arial9Bold)));
                        }
                    }
                    else
                    {
                        if (i == 3)
                        {
                            tblRightBrachial.DefaultCell.PaddingBottom = 5f;
                        }

                        tblRightBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblRightBrachial.CompleteRow();
                    }
                }

                // One- or two-row tables get blank numbered rows up to 3 here, so three numbered
                // rows always precede the average.
                if (addCount <= 3)
                {
                    for (int i = addCount; i < 4; i++)
                    {
                        if (i == 3)
                        {
                            tblRightBrachial.DefaultCell.PaddingBottom = 5f;
                        }

                        tblRightBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblRightBrachial.CompleteRow();
                    }
                }
            }
            else
            {
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        tblRightBrachial.DefaultCell.PaddingBottom = 5f;
                    }

                    tblRightBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                    tblRightBrachial.CompleteRow();
                }
            }

            // Row 3 is always reached by one of the loops above, so the average row's phrase cells
            // also carry 5 points of bottom padding, now combined with a top border.
            tblRightBrachial.DefaultCell.Border = PdfPCell.TOP_BORDER;
            // Averages this table's two Remark types within the last-three-row window. For LSys
            // values of 120, 131 and 125, the systolic average is 376 / 3 = 125.33, printed as
            // "125".
            temp = CalAbiAvgType(abiData, Decode.Data.MeasureTypesEnum.RightAnkleRightBrachial.ToString(), Decode.Data.MeasureTypesEnum.LeftAnkleRightBrachial.ToString());

            tblRightBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));

            // Avg_R_Sys reads "0", for example, when no row in the window matched, because every
            // sum stays 0 and CalAbiAvgType then divides by 1. The values are then printed in
            // white so the zeros do not show. The fields displayed are the Avg_L values.
            if (temp.Avg_R_Sys.ToString() == "0")
            {
                tblRightBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_Sys, white_arial9Bold)));
                tblRightBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_Dia, white_arial9Bold)));
                tblRightBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_MAP, white_arial9Bold)));
                tblRightBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_PP, white_arial9Bold)));
            }
            else
            {
                tblRightBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_Sys, arial9Bold)));
                tblRightBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_Dia, arial9Bold)));
                tblRightBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_MAP, arial9Bold)));
                tblRightBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_PP, arial9Bold)));
            }
            
            tblRightBrachial.CompleteRow();

            return tblRightBrachial;
        }

        /// <summary>
        /// 取得左側手臂收縮壓和舒張壓的表格數據
        /// </summary>
        /// <param name="abiData">ABI的測量值</param>
        /// <param name="report">欲輸出的PDF報告</param>
        /// <returns>回傳左側手臂數據</returns>
        protected PdfPTable GetLeftBrachialTable(DataTable abiData, Document report)
        {
            // Follows the same column widths, header sizing and row rules as
            // GetRightBrachialTable, but selects the left-arm Remark types and aligns the table to
            // the right.
            int count = abiData.Rows.Count;
            PdfPTable tblLeftBrachial;

            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblLeftBrachial = new PdfPTable(new float[] { 4, 2, 3, 2, 2 });
            }
            else
            {
                tblLeftBrachial = new PdfPTable(new float[] { 4, 2, 2, 2, 2 });
            }

            tblLeftBrachial.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            tblLeftBrachial.DefaultCell.Border = PdfPCell.NO_BORDER;
            tblLeftBrachial.TotalWidth = 200;
            tblLeftBrachial.LockedWidth = true;

            // The left-arm title spans two columns, and CompleteRow closes the row with three
            // borderless cells.
            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_leftBrachial), pdfFonts.GetFont(12,true))));
            cell.Border = PdfPCell.NO_BORDER;
            cell.Colspan = 2;
            tblLeftBrachial.AddCell(cell);
            tblLeftBrachial.CompleteRow();

            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurement), pdfFonts.GetFont(9, true))));
            cell.PaddingBottom = 10f;
            cell.Border = PdfPCell.NO_BORDER;

            tblLeftBrachial.AddCell(cell);

            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sys), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sys), pdfFonts.GetFont(9, true))));
            }

            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_dia), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_dia), pdfFonts.GetFont(9, true))));
            }

            tblLeftBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_MAP), pdfFonts.GetFont(9, true))));
            tblLeftBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_PP), pdfFonts.GetFont(9, true))));

            string tmpType = string.Empty;

            Decode.Data temp;
            int addCount = abiData.Rows.Count;
            if (abiData.Rows.Count > 0)
            {
                if(addCount >= 3)
                {
                    addCount = 4;
                }
                else
                {
                    addCount++;
                }

                // Take four rows whose Remarks, oldest to newest, are RightAnkleLeftBrachial,
                // LeftAnkleRightBrachial, LeftAnkleLeftBrachial and RightAnkleRightBrachial. For i
                // = 1 the loop reads index 3, which does not match, so only the number prints; i =
                // 2 reads index 2, which is listed; i = 3 reads index 1, which does not match.
                // Index 0 matches but lies outside the window.
                for (int i = 1; i < addCount; i++)
                {
                    tmpType = abiData.Rows[count - i]["Remark"].ToString();

                    // Rows whose Remark is RightAnkleLeftBrachial or LeftAnkleLeftBrachial fill this table, and their
                    // LSys, LDia, LMAP and LPP columns are shown.
                    if (tmpType == Decode.Data.MeasureTypesEnum.RightAnkleLeftBrachial.ToString() || tmpType == Decode.Data.MeasureTypesEnum.LeftAnkleLeftBrachial.ToString())
                    {
                        if (i == 3)
                        {
                            tblLeftBrachial.DefaultCell.PaddingBottom = 5f;
                        }

                        if(i > abiData.Rows.Count)
                        {
                            tblLeftBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + "." , arial9Bold)));
                            tblLeftBrachial.CompleteRow();
                        }
                        else
                        {
                            tblLeftBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                            tblLeftBrachial.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["LSys"].ToString(), arial9Bold)));
                            tblLeftBrachial.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["LDia"].ToString(), arial9Bold)));
                            tblLeftBrachial.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["LMAP"].ToString(), arial9Bold)));
                            tblLeftBrachial.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["LPP"].ToString(), arial9Bold)));
                        }
                    }
                    else
                    {
                        if(i == 3)
                        {
                            tblLeftBrachial.DefaultCell.PaddingBottom = 5f;
                        }

                        tblLeftBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + ".",arial9Bold)));
                        tblLeftBrachial.CompleteRow();
                    }
                }

                // Pads one- or two-row tables with blank numbered rows up to 3.
                if (addCount <= 3)
                {
                    for (int i = addCount; i < 4; i++)
                    {
                        if (i == 3)
                        {
                            tblLeftBrachial.DefaultCell.PaddingBottom = 5f;
                        }

                        tblLeftBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblLeftBrachial.CompleteRow();
                    }
                }
            }
            else
            {
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        tblLeftBrachial.DefaultCell.PaddingBottom = 5f;
                    }

                    tblLeftBrachial.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                    tblLeftBrachial.CompleteRow();
                }             
            }

            tblLeftBrachial.DefaultCell.Border = PdfPCell.TOP_BORDER;

            // Averages the RightAnkleLeftBrachial and LeftAnkleLeftBrachial rows, the same set listed above.
            temp = CalAbiAvgType(abiData, Decode.Data.MeasureTypesEnum.RightAnkleLeftBrachial.ToString(), Decode.Data.MeasureTypesEnum.LeftAnkleLeftBrachial.ToString());

            tblLeftBrachial.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));

            // The colour test and the printed fields follow GetRightBrachialTable: Avg_R_Sys
            // decides whether the text is white, and the Avg_L fields are shown.
            if (temp.Avg_R_Sys.ToString() == "0")
            {
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_Sys, white_arial9Bold)));
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_Dia, white_arial9Bold)));
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_MAP, white_arial9Bold)));
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_PP, white_arial9Bold)));
            }
            else
            {
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_Sys, arial9Bold)));
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_Dia, arial9Bold)));
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_MAP, arial9Bold)));
                tblLeftBrachial.AddCell(new Phrase(new Paragraph(temp.Avg_L_PP, arial9Bold)));
            }
            
            tblLeftBrachial.CompleteRow();

            return tblLeftBrachial;
        }

        /// <summary>
        /// 取得右側腳踝收縮壓和舒張壓的表格數據
        /// </summary>
        /// <param name="abiData">ABI的測量值</param>
        /// <param name="report">欲輸出的PDF報告</param>
        /// <returns>回傳右側腳踝數據</returns>
        protected PdfPTable GetRightAnkleTable(DataTable abiData, Document report)
        {
            // Six columns hold the number, systolic, diastolic, MAP, PP and pulse in a 220-point
            // table. The default widths 6,3,3,3,3,3 total 21 parts, giving about 62.9 points for
            // the number column and 31.4 for each value. Polish uses 6,3,4,3,2,3, which widens
            // diastolic and narrows PP; Italian uses 6,3,3,3,2,4, which narrows PP and widens
            // pulse.
            int count = abiData.Rows.Count;
            PdfPTable tblRightAnkle;
            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblRightAnkle = new PdfPTable(new float[] { 6, 3, 4, 3, 2, 3 });
            }
            else if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.it_IT)
            {
                tblRightAnkle = new PdfPTable(new float[] { 6, 3, 3, 3, 2, 4 });
            }
            else
            {
                tblRightAnkle = new PdfPTable(new float[] { 6, 3, 3, 3, 3, 3 });
            }

            tblRightAnkle.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            tblRightAnkle.DefaultCell.Border = PdfPCell.NO_BORDER;
            tblRightAnkle.TotalWidth = 220;
            tblRightAnkle.LockedWidth = true;

            // The title spans two of the six columns, and CompleteRow fills the remaining four
            // with borderless cells.
            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_rightAnkle), pdfFonts.GetFont(12,true))));
            cell.Border = PdfPCell.NO_BORDER;
            cell.Colspan = 2;
            tblRightAnkle.AddCell(cell);
            tblRightAnkle.CompleteRow();

            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurement), pdfFonts.GetFont(9, true))));
            cell.PaddingBottom = 10f;
            cell.Border = PdfPCell.NO_BORDER;
            
            tblRightAnkle.AddCell(cell);

            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblRightAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sys), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblRightAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sys), pdfFonts.GetFont(9, true))));
            }


            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblRightAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_dia), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblRightAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_dia), pdfFonts.GetFont(9, true))));
            }

            tblRightAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_MAP), pdfFonts.GetFont(9, true))));
            tblRightAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_PP), pdfFonts.GetFont(9, true))));
            

            // Italian prints the pulse heading at 7 points, and every other culture, Polish
            // included, at 9 points.
            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.it_IT)
            {
                tblRightAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Pulse), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblRightAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Pulse), pdfFonts.GetFont(9, true))));
            }


            string tmpType = string.Empty;

            Decode.Data temp;
            int addCount = abiData.Rows.Count;
            if (abiData.Rows.Count > 0)
            {
                if (addCount >= 3)
                {
                    addCount = 4;
                }
                else
                {
                    addCount++;
                }

                // A matching row here shows the R-prefixed columns plus Pulse, read newest first
                // from at most the last three rows.
                for (int i = 1; i < addCount; i++)
                {
                    tmpType = abiData.Rows[count - i]["Remark"].ToString();

                    // Rows whose Remark is RightAnkleRightBrachial or RightAnkleLeftBrachial fill this table, showing
                    // the RSys, RDia, RMAP, RPP and Pulse columns.
                    if (tmpType == Decode.Data.MeasureTypesEnum.RightAnkleRightBrachial.ToString() || tmpType == Decode.Data.MeasureTypesEnum.RightAnkleLeftBrachial.ToString())
                    {
                        if (i == 3)
                        {
                            tblRightAnkle.DefaultCell.PaddingBottom = 5f;
                        }

                        if(i > abiData.Rows.Count)
                        {
                            tblRightAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".",arial9Bold)));
                            tblRightAnkle.CompleteRow();
                        }
                        else
                        {
                            // Six cells per listed row (the number, then RSys, RDia, RMAP, RPP and
                            // Pulse as stored) fill the row without CompleteRow.
                            tblRightAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                            tblRightAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["RSys"].ToString(), arial9Bold)));
                            tblRightAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["RDia"].ToString(), arial9Bold)));
                            tblRightAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["RMAP"].ToString(), arial9Bold)));
                            tblRightAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["RPP"].ToString(), arial9Bold)));
                            tblRightAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["Pulse"].ToString(), arial9Bold)));
                        }
                    }
                    else
                    {
                        if (i == 3)
                        {
                            tblRightAnkle.DefaultCell.PaddingBottom = 5f;
                        }

                        tblRightAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".",arial9Bold)));
                        tblRightAnkle.CompleteRow();
                    }
                }

                // One- or two-row tables are padded here with blank numbered rows up to 3.
                if (addCount <= 3)
                {
                    for (int i = addCount; i < 4; i++)
                    {
                        if (i == 3)
                        {
                            tblRightAnkle.DefaultCell.PaddingBottom = 5f;
                        }

                        tblRightAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblRightAnkle.CompleteRow();
                    }
                }
            }
            else
            {
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        tblRightAnkle.DefaultCell.PaddingBottom = 5f;
                    }

                    tblRightAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                    tblRightAnkle.CompleteRow();
                }
            }

            tblRightAnkle.DefaultCell.Border = PdfPCell.TOP_BORDER;

            // Averages the right-ankle Remark types over the last-three-row window, with pulse
            // averaged the same way; pulses of 70 and 74 give 72.
            temp = CalAbiAvgType(abiData, Decode.Data.MeasureTypesEnum.RightAnkleRightBrachial.ToString(), Decode.Data.MeasureTypesEnum.RightAnkleLeftBrachial.ToString());

            tblRightAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));
            // Here Avg_L_Sys decides the colour, while the Avg_R fields and the pulse are printed.
            // Both read "0" when nothing in the window matched, since size is then forced to 1
            // over zero sums.
            if (temp.Avg_L_Sys.ToString() == "0")
            {
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_Sys, white_arial9Bold)));
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_Dia, white_arial9Bold)));
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_MAP, white_arial9Bold)));
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_PP, white_arial9Bold)));
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_Pulse, white_arial9Bold)));
            }
            else
            {
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_Sys, arial9Bold)));
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_Dia, arial9Bold)));
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_MAP, arial9Bold)));
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_PP, arial9Bold)));
                tblRightAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_Pulse, arial9Bold)));
            }
            // The label and five values fill all six columns, so this adds nothing.
            tblRightAnkle.CompleteRow();

            return tblRightAnkle;
        }

        /// <summary>
        /// 取得左側腳踝收縮壓和舒張壓的表格數據
        /// </summary>
        /// <param name="abiData">ABI的測量值</param>
        /// <param name="report">欲輸出的PDF報告</param>
        /// <returns>回傳左側腳踝數據</returns>
        protected PdfPTable GetLeftAnkleTable(DataTable abiData, Document report)
        {
            // Uses the same widths, heading sizes and row rules as GetRightAnkleTable, but selects
            // the left-ankle Remark types and aligns the table to the right.
            int count = abiData.Rows.Count;
            PdfPTable tblLeftAnkle;
            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblLeftAnkle = new PdfPTable(new float[] { 6, 3, 4, 3, 2, 3 });
            }
            else if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.it_IT)
            {
                tblLeftAnkle = new PdfPTable(new float[] { 6, 3, 3, 3, 2, 4 });
            }
            else
            {
                tblLeftAnkle = new PdfPTable(new float[] { 6, 3, 3, 3, 3, 3 });
            }

            tblLeftAnkle.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            tblLeftAnkle.DefaultCell.Border = PdfPCell.NO_BORDER;
            tblLeftAnkle.TotalWidth = 220;
            tblLeftAnkle.LockedWidth = true;

            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_leftAnkle), pdfFonts.GetFont(12,true))));
            cell.Border = PdfPCell.NO_BORDER;
            cell.Colspan = 2;
            tblLeftAnkle.AddCell(cell);
            tblLeftAnkle.CompleteRow();

            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurement), pdfFonts.GetFont(9, true))));
            cell.PaddingBottom = 10f;
            cell.Border = PdfPCell.NO_BORDER;

            tblLeftAnkle.AddCell(cell);


            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sys), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sys), pdfFonts.GetFont(9, true))));
            }


            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_dia), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_dia), pdfFonts.GetFont(9, true))));
            }

            tblLeftAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_MAP), pdfFonts.GetFont(9, true))));
            tblLeftAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_PP), pdfFonts.GetFont(9, true))));


            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.it_IT)
            {
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Pulse), pdfFonts.GetFont(7, true))));
            }
            else
            {
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Pulse), pdfFonts.GetFont(9, true))));
            }

            string tmpType = string.Empty;

            Decode.Data temp;
            int addCount = abiData.Rows.Count;
            if (abiData.Rows.Count > 0)
            {
                if (addCount >= 3)
                {
                    addCount = 4;
                }
                else
                {
                    addCount++;
                }

                for (int i = 1; i < addCount; i++)
                {
                    // With exactly three rows addCount is 4 and no padding loop runs; i = 1, 2 and
                    // 3 read indexes 2, 1 and 0, so every row in the table is considered.
                    tmpType = abiData.Rows[count - i]["Remark"].ToString();

                    // Rows whose Remark is LeftAnkleRightBrachial or LeftAnkleLeftBrachial fill this table, showing the
                    // RSys, RDia, RMAP, RPP and Pulse columns.
                    if (tmpType == Decode.Data.MeasureTypesEnum.LeftAnkleRightBrachial.ToString() || tmpType == Decode.Data.MeasureTypesEnum.LeftAnkleLeftBrachial.ToString())
                    {
                        if (i == 3)
                        {
                            tblLeftAnkle.DefaultCell.PaddingBottom = 5f;
                        }

                        if (i > abiData.Rows.Count)
                        {
                            tblLeftAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                            tblLeftAnkle.CompleteRow();
                        }
                        else
                        {
                            tblLeftAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                            tblLeftAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["RSys"].ToString(), arial9Bold)));
                            tblLeftAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["RDia"].ToString(), arial9Bold)));
                            tblLeftAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["RMAP"].ToString(), arial9Bold)));
                            tblLeftAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["RPP"].ToString(), arial9Bold)));
                            tblLeftAnkle.AddCell(new Phrase(new Paragraph(abiData.Rows[count - i]["Pulse"].ToString(), arial9Bold)));
                        }
                    }
                    else
                    {
                        if (i == 3)
                        {
                            tblLeftAnkle.DefaultCell.PaddingBottom = 5f;
                        }

                        tblLeftAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));

                        tblLeftAnkle.CompleteRow();
                    }
                }

                if (addCount <= 3)
                {
                    for (int i = addCount; i < 4; i++)
                    {
                        if (i == 3)
                        {
                            tblLeftAnkle.DefaultCell.PaddingBottom = 5f;
                        }

                        tblLeftAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblLeftAnkle.CompleteRow();
                    }
                }
            }
            else
            {
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        tblLeftAnkle.DefaultCell.PaddingBottom = 5f;
                    }

                    tblLeftAnkle.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                    tblLeftAnkle.CompleteRow();
                }
            }

            tblLeftAnkle.DefaultCell.Border = PdfPCell.TOP_BORDER;

            // Averages only LeftAnkleRightBrachial and LeftAnkleLeftBrachial rows in the last
            // three. For RSys values of 110 and 116 the result is 113; with no match every field
            // is "0" and prints in white.
            temp = CalAbiAvgType(abiData, Decode.Data.MeasureTypesEnum.LeftAnkleRightBrachial.ToString(), Decode.Data.MeasureTypesEnum.LeftAnkleLeftBrachial.ToString());
            
            tblLeftAnkle.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));
            if (temp.Avg_L_Sys.ToString() == "0")
            {
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_Sys, white_arial9Bold)));
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_Dia, white_arial9Bold)));
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_MAP, white_arial9Bold)));
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_PP, white_arial9Bold)));
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_Pulse, white_arial9Bold)));
            }
            else
            {
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_Sys, arial9Bold)));
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_Dia, arial9Bold)));
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_MAP, arial9Bold)));
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_R_PP, arial9Bold)));
                tblLeftAnkle.AddCell(new Phrase(new Paragraph(temp.Avg_Pulse, arial9Bold)));
            }
            tblLeftAnkle.CompleteRow();

            return tblLeftAnkle;
        }

        /// <summary>
        /// 取得Screen模式的監測表格
        /// </summary>
        /// <param name="screenData">Screen模式的監測值</param>
        /// <param name="report">欲輸出的PDF報告</param>
        /// <returns>回傳Screen模式的數據</returns>
        protected PdfPTable GetScreenTable(DataTable screenData, Document report)
        {
            // Fourteen columns span the full text width: number, date, four left-arm values, four
            // right-arm values, pulse, sIAD, dIAD and the Afib mark. The default, Polish and
            // Italian width sets each total 50 parts, so one part is 10.7 points on a 535-point
            // width. Polish and Italian only move single parts between value columns.
            PdfPTable tblScreen;

            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblScreen = new PdfPTable(new float[] { 4, 8, 3, 4, 3, 3, 3, 4, 3, 3, 3, 3, 3, 3 });
            }
            else if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.it_IT)
            {
                tblScreen = new PdfPTable(new float[] { 4, 8, 3, 3, 3, 4, 3, 3, 3, 3, 4, 3, 3, 3 });
            }
            else
            {
                tblScreen = new PdfPTable(new float[] { 4, 8, 3, 3, 3, 5, 3, 3, 3, 3, 3, 3, 3, 3 });
            }

            // The title row's top border also comes from this default. CompleteRow after the
            // two-column title fills the other twelve columns with top-bordered cells, which draws
            // one rule across the page.
            tblScreen.DefaultCell.Border = PdfPCell.TOP_BORDER;

            tblScreen.TotalWidth = report.PageSize.Width - (pageMargin + pageMargin);
            tblScreen.LockedWidth = true;
            // Leaves 20 points of space above the table, separating it from the preceding element.
            tblScreen.SpacingBefore = 20f;

            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_screenMode), pdfFonts.GetFont(12,true))));
            cell.Border = PdfPCell.TOP_BORDER;
            cell.PaddingTop = 10f;
            cell.Colspan = 2;
            tblScreen.AddCell(cell);
            tblScreen.CompleteRow();

            
            tblScreen.DefaultCell.Border = PdfPCell.NO_BORDER;

            // The date heading spans the number and date columns, so the twelve value headings
            // line up over the twelve value columns.
            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurementDateTime), pdfFonts.GetFont(7, true))));
            cell.Colspan = 2;
            cell.PaddingBottom = 10f;
            cell.Border = PdfPCell.NO_BORDER;
            tblScreen.AddCell(cell);

            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LSys), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LDia), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LMAP), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LPP), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RSys), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RDia), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RMAP), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RPP), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Pulse), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_sIAD), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_dIAD), pdfFonts.GetFont(7, true))));
            tblScreen.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Afib), pdfFonts.GetFont(7, true))));
            
            // Lists at most the first three rows, Rows[0] to Rows[2], and never the last row,
            // which goes into the bottom row instead; row i is listed only when i <= rows - 1.
            // With 2 rows, row 1 shows Rows[0], rows 2 and 3 are blank, and Rows[1] appears at the
            // bottom. With 5 rows, Rows[0] to Rows[2] are listed, Rows[4] is at the bottom and
            // Rows[3] is not shown.
            if (screenData.Rows.Count > 0)
            {
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        // The 5-point padding also stays on DefaultCell for the bottom row, whose
                        // date and value cells are added as phrases.
                        tblScreen.DefaultCell.PaddingBottom = 5f;
                    }

                    if (i > (screenData.Rows.Count - 1))
                    {
                        tblScreen.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));
                        tblScreen.CompleteRow();
                    }
                    else
                    {
                        tblScreen.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));

                        // Numbered row i shows the table row at index i - 1, so the list runs from
                        // the start of the table forwards, unlike the ABI-style tables.
                        DateTime dt = Convert.ToDateTime(screenData.Rows[i-1]["Date"].ToString());
                        string tmpDate = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
                        
                        tblScreen.AddCell(new Phrase(new Paragraph(tmpDate, arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["LSys"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["LDia"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["LMAP"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["LPP"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["RSys"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["RDia"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["RMAP"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["RPP"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["Pulse"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["sIAD"].ToString(), arial9Bold)));
                        tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[i-1]["dIAD"].ToString(), arial9Bold)));
                        // In screen data, a Remark of exactly "1" puts an asterisk in the Afib
                        // column in 12-point bold. Any other value still adds an empty cell, so
                        // the row keeps all 14 cells.
                        if (screenData.Rows[i-1]["Remark"].ToString() == "1")
                        {
                            tblScreen.AddCell(new Phrase(new Paragraph("*", arial12Bold)));
                        }
                        else
                        {
                            tblScreen.AddCell(new Phrase(new Paragraph("", arial12Bold)));
                        }
                    }
                }
            }
            else
            {
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        tblScreen.DefaultCell.PaddingBottom = 5f;
                    }

                    tblScreen.AddCell(new Phrase(new Paragraph(i.ToString() + ".",arial9Bold)));
                    tblScreen.CompleteRow();
                }
            }

            // Bottom-row default cells get a top border, which rules off the listed rows.
            tblScreen.DefaultCell.Border = PdfPCell.TOP_BORDER;

            if (screenData.Rows.Count > 0)
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));
                cell.Border = PdfPCell.TOP_BORDER;
                tblScreen.AddCell(cell);

                // The row under the average label carries the last row's own date and values
                // rather than computed means.
                DateTime dt = Convert.ToDateTime(screenData.Rows[screenData.Rows.Count - 1]["Date"].ToString());
                string tmpDate = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);

                tblScreen.AddCell(new Phrase(new Paragraph(tmpDate, arial9Bold)));

                // Screen模式中，sIAD大於20且dIAD大於10時會用紅色標示。
                int sIAD = Convert.ToInt32(screenData.Rows[screenData.Rows.Count - 1]["sIAD"]);
                int dIAD = Convert.ToInt32(screenData.Rows[screenData.Rows.Count - 1]["dIAD"]);
                // sIAD and dIAD are parsed as integers, so empty or decimal text throws. When both
                // limits are exceeded, the side with the higher systolic reading is flagged: sIAD
                // 25, dIAD 12, LSys 142 and RSys 128 flag left, and equal systolic values flag
                // right. An sIAD of exactly 20 or a dIAD of exactly 10 leaves IAD as none.
                if (sIAD > 20 && dIAD > 10)
                {
                    if(Convert.ToInt32(screenData.Rows[screenData.Rows.Count - 1]["LSys"]) > Convert.ToInt32(screenData.Rows[screenData.Rows.Count - 1]["RSys"]))
                    {
                        // The verdict is stored in the IAD field, so it stays on the instance
                        // after this call returns.
                        IAD = IADEnum.left;
                    }
                    else
                    {
                        IAD = IADEnum.right;
                    }
                }
                else
                {
                    IAD = IADEnum.none;
                }

                // This is red bold 9-point Arial obtained from FontFactory by name. It is used for
                // the flagged side's four values and for both IAD values, while unflagged cells
                // keep arial9Bold.
                Font font = new Font(iTextSharp.text.FontFactory.GetFont("Arial", BaseFont.IDENTITY_H, 9, iTextSharp.text.Font.BOLD,BaseColor.Red));

                if (IAD == IADEnum.left)
                {
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["LSys"].ToString(), font)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["LDia"].ToString(), font)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["LMAP"].ToString(), font)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["LPP"].ToString(), font)));
                }
                else
                {
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["LSys"].ToString(), arial9Bold)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["LDia"].ToString(), arial9Bold)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["LMAP"].ToString(), arial9Bold)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["LPP"].ToString(), arial9Bold)));
                }

                if (IAD == IADEnum.right)
                {
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["RSys"].ToString(), font)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["RDia"].ToString(), font)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["RMAP"].ToString(), font)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["RPP"].ToString(), font)));
                }
                else
                {
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["RSys"].ToString(), arial9Bold)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["RDia"].ToString(), arial9Bold)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["RMAP"].ToString(), arial9Bold)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["RPP"].ToString(), arial9Bold)));
                }

                tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["Pulse"].ToString(), arial9Bold)));

                // Both IAD values turn red whichever side is flagged.
                if (IAD != IADEnum.none)
                {
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["sIAD"].ToString(), font)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["dIAD"].ToString(), font)));
                }
                else
                {
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["sIAD"].ToString(),arial9Bold)));
                    tblScreen.AddCell(new Phrase(new Paragraph(screenData.Rows[screenData.Rows.Count - 1]["dIAD"].ToString(), arial9Bold)));
                }

                if (screenData.Rows[screenData.Rows.Count-1]["Remark"].ToString() == "1")
                {
                    tblScreen.AddCell(new Phrase(new Paragraph("*" , arial12Bold)));
                }
                else
                {
                    tblScreen.AddCell(new Phrase(new Paragraph("", arial12Bold)));
                }
            }
            else
            {
                // With no rows, the bottom row holds only the average label, and CompleteRow fills
                // the other thirteen columns with top-bordered default cells.
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));
                cell.Border = PdfPCell.TOP_BORDER;
                tblScreen.AddCell(cell);
                tblScreen.CompleteRow();
            }

            return tblScreen;
        }

        /// <summary>
        /// 取得Routine模式的監測表格
        /// </summary>
        /// <param name="routineData">Routine模式的監測值</param>
        /// <param name="report">欲輸出的PDF報告</param>
        /// <returns>回傳Routine模式的數據</returns>
        protected PdfPTable GetRoutineTable(DataTable routineData, Document report)
        {
            // Uses the same 14-column widths and row selection as GetScreenTable, with 15 points
            // of space above instead of 20. The sIAD and dIAD columns keep empty headings and
            // cells, and no value is coloured.
            PdfPTable tblRoutine;
            if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.pl_PL)
            {
                tblRoutine = new PdfPTable(new float[] { 4, 8, 3, 4, 3, 3, 3, 4, 3, 3, 3, 3, 3, 3 });
            }
            else if (programSetting.language.Cul == Setting.LanguageManager.CultureEnum.it_IT)
            {
                tblRoutine = new PdfPTable(new float[] { 4, 8, 3, 3, 3, 4, 3, 3, 3, 3, 4, 3, 3, 3 });
            }
            else
            {
                tblRoutine = new PdfPTable(new float[] { 4, 8, 3, 3, 3, 5, 3, 3, 3, 3, 3, 3, 3, 3 });
            }

            tblRoutine.DefaultCell.Border = PdfPCell.TOP_BORDER;
           
            tblRoutine.TotalWidth = report.PageSize.Width - (pageMargin + pageMargin);
            tblRoutine.LockedWidth = true;
            tblRoutine.SpacingBefore = 15f;

            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_routineMode), pdfFonts.GetFont(12,true))));
            cell.Border = PdfPCell.TOP_BORDER;
            cell.PaddingTop = 10f;
            cell.Colspan = 2;
            tblRoutine.AddCell(cell);
            tblRoutine.CompleteRow();
            
            tblRoutine.DefaultCell.Border = PdfPCell.NO_BORDER;

            cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_measurementDateTime), pdfFonts.GetFont(7, true))));
            cell.Colspan = 2;
            cell.PaddingBottom = 10f;
            cell.Border = PdfPCell.NO_BORDER;
            tblRoutine.AddCell(cell);

            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LSys), pdfFonts.GetFont(7, true))));
            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LDia), pdfFonts.GetFont(7, true))));
            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LMAP), pdfFonts.GetFont(7, true))));
            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_LPP), pdfFonts.GetFont(7, true))));
            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RSys), pdfFonts.GetFont(7, true))));
            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RDia), pdfFonts.GetFont(7, true))));
            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RMAP), pdfFonts.GetFont(7, true))));
            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_RPP), pdfFonts.GetFont(7, true))));
            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Pulse), pdfFonts.GetFont(7, true))));
            // Empty phrases hold the two IAD columns, so the Afib heading stays in the last
            // column.
            tblRoutine.AddCell(new Phrase(new Paragraph("")));
            tblRoutine.AddCell(new Phrase(new Paragraph("")));
            tblRoutine.AddCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_Afib), pdfFonts.GetFont(7, true))));
            
            if (routineData.Rows.Count > 0)
            {
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        tblRoutine.DefaultCell.PaddingBottom = 5f;
                    }

                    // The selection matches the screen table: up to Rows[0] to Rows[2] are listed,
                    // and the last row is reserved for the bottom row. With 4 rows, Rows[0] to
                    // Rows[2] are listed and Rows[3] goes to the bottom, so every row appears.
                    if (i > (routineData.Rows.Count - 1))
                    {
                        tblRoutine.AddCell(new Phrase(new Paragraph(i.ToString() + ".",arial9Bold)));
                        tblRoutine.CompleteRow();
                    }
                    else
                    {
                        tblRoutine.AddCell(new Phrase(new Paragraph(i.ToString() + ".", arial9Bold)));

                        DateTime dt = Convert.ToDateTime(routineData.Rows[i - 1]["Date"].ToString());
                        string tmpDate = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);

                        tblRoutine.AddCell(new Phrase(new Paragraph(tmpDate, arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[i - 1]["LSys"].ToString(), arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[i - 1]["LDia"].ToString(), arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[i - 1]["LMAP"].ToString(), arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[i - 1]["LPP"].ToString(), arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[i - 1]["RSys"].ToString(), arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[i - 1]["RDia"].ToString(), arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[i - 1]["RMAP"].ToString(), arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[i - 1]["RPP"].ToString(), arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[i - 1]["Pulse"].ToString(), arial9Bold)));
                        tblRoutine.AddCell(new Phrase(new Paragraph("")));
                        tblRoutine.AddCell(new Phrase(new Paragraph("")));
                        // Each listed routine row has 14 cells: number, date, ten values including
                        // the two empty IAD cells, and the Afib asterisk or blank.
                        if (routineData.Rows[i - 1]["Remark"].ToString() == "1")
                        {
                            tblRoutine.AddCell(new Phrase(new Paragraph("*", arial12Bold)));
                        }
                        else
                        {
                            tblRoutine.AddCell(new Phrase(new Paragraph("", arial12Bold)));
                        }
                    }
                }
            }
            else
            {
                for (int i = 1; i < 4; i++)
                {
                    if (i == 3)
                    {
                        tblRoutine.DefaultCell.PaddingBottom = 5f;
                    }

                    tblRoutine.AddCell(new Phrase(new Paragraph(i.ToString() + ".",arial9Bold)));
                    tblRoutine.CompleteRow();
                }
            }

            tblRoutine.DefaultCell.Border = PdfPCell.TOP_BORDER;

            if (routineData.Rows.Count > 0)
            {
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));
                cell.Border = PdfPCell.TOP_BORDER;
                tblRoutine.AddCell(cell);

                // The date and values come from the last routine row as stored, without averaging
                // and without red marking.
                DateTime dt = Convert.ToDateTime(routineData.Rows[routineData.Rows.Count - 1]["Date"].ToString());
                string tmpDate = string.Format("{0}-{1:00}-{2:00} {3:00}:{4:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);

                tblRoutine.AddCell(new Phrase(new Paragraph(tmpDate, arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[routineData.Rows.Count - 1]["LSys"].ToString(), arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[routineData.Rows.Count - 1]["LDia"].ToString(), arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[routineData.Rows.Count - 1]["LMAP"].ToString(), arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[routineData.Rows.Count - 1]["LPP"].ToString(), arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[routineData.Rows.Count - 1]["RSys"].ToString(), arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[routineData.Rows.Count - 1]["RDia"].ToString(), arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[routineData.Rows.Count - 1]["RMAP"].ToString(), arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[routineData.Rows.Count - 1]["RPP"].ToString(), arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph(routineData.Rows[routineData.Rows.Count - 1]["Pulse"].ToString(), arial9Bold)));
                tblRoutine.AddCell(new Phrase(new Paragraph("")));
                tblRoutine.AddCell(new Phrase(new Paragraph("")));
                if (routineData.Rows[routineData.Rows.Count - 1]["Remark"].ToString() == "1")
                {
                    tblRoutine.AddCell(new Phrase(new Paragraph("*", arial12Bold)));
                }
                else
                {
                    tblRoutine.AddCell(new Phrase(new Paragraph("", arial12Bold)));
                }
            }
            else
            {
                // An empty table leaves the average label alone, and CompleteRow adds thirteen
                // top-bordered filler cells.
                cell = new PdfPCell(new Phrase(new Paragraph(programSetting.language.GetString(LanguageManager.UITitle.pdf_average), pdfFonts.GetFont(9, true))));
                cell.Border = PdfPCell.TOP_BORDER;
                tblRoutine.AddCell(cell);
                tblRoutine.CompleteRow();
            }

            return tblRoutine;
        }

        /// <summary>
        /// 把Image中比較大比較小的檔案DownSize或者UpSize
        /// </summary>
        /// <param name="img">欲調整大小的圖片</param>
        /// <param name="percent">相對img的多少百分比，ex:要調整size是img的0.95倍，則percent填95即可</param>
        /// <returns>回傳調整大小後的cell</returns>
        protected PdfPCell GetImageCell(Image img, float percent)
        {
            // ScalePercent takes a percentage, so 95 sets the image to 0.95 of its width and
            // height; the scaling is applied to the caller's Image object.
            img.ScalePercent(percent);
            // With fit set to true, the cell scales the image to fit the space it is given.
            PdfPCell cell = new PdfPCell(img, true);
            return cell;
        }

        /// <summary>
        /// 把兩個tables合併成一個table
        /// </summary>
        /// <param name="rightTable">數值靠左對其的Table</param>
        /// <param name="leftTable">數值靠右對其的Table</param>
        /// <param name="report">欲輸出的PDF報告</param>
        /// <returns>回傳合併後的tables</returns>
        protected PdfPTable MergeTwoTable(PdfPTable rightTable, PdfPTable leftTable, Document report)
        {
            // Two equal columns span the text width, 267.5 points each on a 535-point width, which
            // leaves room for the 200- and 220-point side tables. rightTable goes in the first
            // column and leftTable in the second, so argument order decides which side each lands
            // on.
            PdfPTable abiTable = new PdfPTable(2);
            abiTable.TotalWidth = report.PageSize.Width - (pageMargin + pageMargin);
            abiTable.LockedWidth = true;
            abiTable.DefaultCell.Border = PdfPCell.NO_BORDER;


            // Nested tables are added through DefaultCell, so they inherit its no-border setting.
            abiTable.AddCell(rightTable);
            abiTable.AddCell(leftTable);

            return abiTable;
        }

        /// <summary>
        /// 根據PDF出現的模式，來將數據分成螢幕、連續、動脈硬化
        /// </summary>
        /// <param name="latestData">最新紀錄的數據</param>
        /// <param name="screenData">螢幕模式的數據</param>
        /// <param name="centralData">連續測壓脈波模式的數據</param>
        /// <param name="abiData">動脈硬度監測模式的數據</param>
        protected void LoadData(DataTable latestData, out DataTable screenData, out DataTable centralData, out DataTable abiData)
        {
            // Creates three tables with the same 21 columns, declared without types and therefore
            // string-valued, so every value read later is text that the builders parse.
            screenData = new DataTable();
            centralData = new DataTable();
            abiData = new DataTable();

            screenData.Columns.AddRange(new DataColumn[] { new DataColumn("ID"), new DataColumn("Type"), new DataColumn("Date"),
                                    new DataColumn("Item"),new DataColumn("LSys"),new DataColumn("LDia"),new DataColumn("LMAP"),new DataColumn("LPP"),
                                    new DataColumn("RSys"),new DataColumn("RDia"),new DataColumn("RMAP"),new DataColumn("RPP"),new DataColumn("Pulse"),
                                    new DataColumn("AbiIndex"),new DataColumn("sIAD"),new DataColumn("dIAD"),new DataColumn("Remark"),
                                    new DataColumn("cSys"),new DataColumn("cDia"),new DataColumn("cPP"),new DataColumn("Afib")});

            centralData.Columns.AddRange(new DataColumn[] { new DataColumn("ID"), new DataColumn("Type"), new DataColumn("Date"),
                                    new DataColumn("Item"),new DataColumn("LSys"),new DataColumn("LDia"),new DataColumn("LMAP"),new DataColumn("LPP"),
                                    new DataColumn("RSys"),new DataColumn("RDia"),new DataColumn("RMAP"),new DataColumn("RPP"),new DataColumn("Pulse"),
                                    new DataColumn("AbiIndex"),new DataColumn("sIAD"),new DataColumn("dIAD"),new DataColumn("Remark"),
                                    new DataColumn("cSys"),new DataColumn("cDia"),new DataColumn("cPP"),new DataColumn("Afib")});

            abiData.Columns.AddRange(new DataColumn[] { new DataColumn("ID"), new DataColumn("Type"), new DataColumn("Date"),
                                    new DataColumn("Item"),new DataColumn("LSys"),new DataColumn("LDia"),new DataColumn("LMAP"),new DataColumn("LPP"),
                                    new DataColumn("RSys"),new DataColumn("RDia"),new DataColumn("RMAP"),new DataColumn("RPP"),new DataColumn("Pulse"),
                                    new DataColumn("AbiIndex"),new DataColumn("sIAD"),new DataColumn("dIAD"),new DataColumn("Remark"),
                                    new DataColumn("cSys"),new DataColumn("cDia"),new DataColumn("cPP"),new DataColumn("Afib")});

            // Routes each row by its Type text: "1" goes to screen, "2" and "4" both go to
            // central, and "3" goes to ABI; any other Type is dropped. Rows are appended in source
            // order, so the last row of each output table is the last row of that type in
            // latestData.
            for (int i = 0; i < latestData.Rows.Count; i++)
            {
                switch (latestData.Rows[i]["Type"].ToString())
                {
                    case "1":
                        screenData.ImportRow(latestData.Rows[i]);
                        break;
                    case "2":
                        centralData.ImportRow(latestData.Rows[i]);
                        break;
                    case "3":
                        abiData.ImportRow(latestData.Rows[i]);
                        break;
                    case "4":
                        centralData.ImportRow(latestData.Rows[i]);
                        break;
                }
            }
        }

        /// <summary>
        /// 從ABI中取得左右手平均值與左右腳踝的平均值
        /// </summary>
        /// <param name="abiData">ABI的監測值</param>
        /// <returns>回傳所有測量值的平均值</returns>
        private Decode.Data CalAbiAvg(DataTable abiData)
        {
            // Sums every row, not just the last three, and divides by the row count. Sys, Dia,
            // MAP, PP and pulse are parsed as integers, averaged as floats and printed with no
            // decimals; ABI is parsed as a double and printed with two. For example, LSys values
            // of 120, 131 and 125 average to 125.33, shown as "125"; ABIs of 1.10, 0.95 and 1.02
            // average to 1.0233, shown as "1.02". With no rows every division is 0 by 0, giving
            // NaN text.
            int l_Sys = 0;
            int l_Dia = 0;
            int l_Map = 0;
            int l_PP = 0;
            int r_Sys = 0;
            int r_Dia = 0;
            int r_Map = 0;
            int r_PP = 0;
            int pulse = 0;
            double abi = 0;

            for (int i = 0; i < abiData.Rows.Count; i++)
            {
                l_Sys += Convert.ToInt32(abiData.Rows[i]["LSys"].ToString()); ;
                l_Dia += Convert.ToInt32(abiData.Rows[i]["LDia"].ToString());
                l_Map += Convert.ToInt32(abiData.Rows[i]["LMAP"].ToString());
                l_PP += Convert.ToInt32(abiData.Rows[i]["LPP"].ToString());

                r_Sys += Convert.ToInt32(abiData.Rows[i]["RSys"].ToString());
                r_Dia += Convert.ToInt32(abiData.Rows[i]["RDia"].ToString());
                r_Map += Convert.ToInt32(abiData.Rows[i]["RMAP"].ToString());
                r_PP += Convert.ToInt32(abiData.Rows[i]["RPP"].ToString());

                pulse += Convert.ToInt32(abiData.Rows[i]["Pulse"].ToString());
                abi += Convert.ToDouble(abiData.Rows[i]["AbiIndex"].ToString());
            }

            Decode.Data tmp = new Decode.Data();
            tmp.Avg_ABI = (abi / abiData.Rows.Count).ToString("0.00");
            tmp.Avg_L_Sys = ((float)l_Sys / (float)abiData.Rows.Count).ToString("0");
            tmp.Avg_L_Dia = ((float)l_Dia / (float)abiData.Rows.Count).ToString("0");
            tmp.Avg_L_MAP = ((float)l_Map / (float)abiData.Rows.Count).ToString("0");
            tmp.Avg_L_PP = ((float)l_PP / (float)abiData.Rows.Count).ToString("0");

            tmp.Avg_R_Sys = ((float)r_Sys / (float)abiData.Rows.Count).ToString("0");
            tmp.Avg_R_Dia = ((float)r_Dia / (float)abiData.Rows.Count).ToString("0");
            tmp.Avg_R_MAP = ((float)r_Map / (float)abiData.Rows.Count).ToString("0");
            tmp.Avg_R_PP = ((float)r_PP / (float)abiData.Rows.Count).ToString("0");

            tmp.Avg_Pulse = ((float)pulse / (float)abiData.Rows.Count).ToString("0");

            return tmp;
        }

        /// <summary>
        /// 取得剩下的最後測量的3筆值的平均
        /// </summary>
        /// <param name="abiData">ABI的監測值</param>
        /// <param name="type1">測量類型</param>
        /// <param name="type2">測量類型</param>
        /// <returns>回傳剩下的最後測量的3筆值的平均</returns>
        private Decode.Data CalAbiAvgType(DataTable abiData, string type1, string type2)
        {
            // Only rows inside the last three rows of abiData are looked at, and of those only the
            // ones whose Remark equals type1 or type2 are averaged. The window of three counts
            // every row, not just matching ones. For Remarks [RightAnkleLeftBrachial, LeftAnkleRightBrachial,
            // RightAnkleLeftBrachial, RightAnkleLeftBrachial] with type1 RightAnkleLeftBrachial, rows 3, 2 and 1 are examined, two
            // match, and the averages are over those two.
            Decode.Data avgData = null;

            int l_Sys = 0;
            int l_Dia = 0;
            int l_Map = 0;
            int l_PP = 0;
            int r_Sys = 0;
            int r_Dia = 0;
            int r_Map = 0;
            int r_PP = 0;
            int pulse = 0;
            double abi = 0;

            int size = 0;
            // With one row, only that row can count. With two or three rows, all of them are
            // checked, newest first. With more than three, i runs from Count - 1 down to Count -
            // 3, for example indexes 5, 4 and 3 of a six-row table. An empty table takes no branch
            // and leaves size at 0.
            if (abiData.Rows.Count == 1)
            {
                if (abiData.Rows[0]["Remark"].ToString() == type1 || abiData.Rows[0]["Remark"].ToString() == type2)
                {
                    size++;

                    l_Sys += Convert.ToInt32(abiData.Rows[0]["LSys"].ToString()); ;
                    l_Dia += Convert.ToInt32(abiData.Rows[0]["LDia"].ToString());
                    l_Map += Convert.ToInt32(abiData.Rows[0]["LMAP"].ToString());
                    l_PP += Convert.ToInt32(abiData.Rows[0]["LPP"].ToString());

                    r_Sys += Convert.ToInt32(abiData.Rows[0]["RSys"].ToString());
                    r_Dia += Convert.ToInt32(abiData.Rows[0]["RDia"].ToString());
                    r_Map += Convert.ToInt32(abiData.Rows[0]["RMAP"].ToString());
                    r_PP += Convert.ToInt32(abiData.Rows[0]["RPP"].ToString());

                    pulse += Convert.ToInt32(abiData.Rows[0]["Pulse"].ToString());
                    abi += Convert.ToDouble(abiData.Rows[0]["AbiIndex"].ToString());
                }
            }
            else if (abiData.Rows.Count == 2 || abiData.Rows.Count == 3)
            {
                // Walks from the newest row back to index 0; the order does not change the sums,
                // only the sequence of visits.
                for (int i = abiData.Rows.Count - 1; i > -1; i--)
                {
                    if (abiData.Rows[i]["Remark"].ToString() == type1 || abiData.Rows[i]["Remark"].ToString() == type2)
                    {
                        size++;
                        l_Sys += Convert.ToInt32(abiData.Rows[i]["LSys"].ToString()); ;
                        l_Dia += Convert.ToInt32(abiData.Rows[i]["LDia"].ToString());
                        l_Map += Convert.ToInt32(abiData.Rows[i]["LMAP"].ToString());
                        l_PP += Convert.ToInt32(abiData.Rows[i]["LPP"].ToString());

                        r_Sys += Convert.ToInt32(abiData.Rows[i]["RSys"].ToString());
                        r_Dia += Convert.ToInt32(abiData.Rows[i]["RDia"].ToString());
                        r_Map += Convert.ToInt32(abiData.Rows[i]["RMAP"].ToString());
                        r_PP += Convert.ToInt32(abiData.Rows[i]["RPP"].ToString());

                        pulse += Convert.ToInt32(abiData.Rows[i]["Pulse"].ToString());
                        abi += Convert.ToDouble(abiData.Rows[i]["AbiIndex"].ToString());
                    }
                }
            }
            else if (abiData.Rows.Count > 3)
            {
                // The loop stops after index Count - 3, so with 7 rows it visits indexes 6, 5 and
                // 4 and ignores the rest.
                for (int i = abiData.Rows.Count - 1; i > abiData.Rows.Count - 3 - 1; i--)
                {
                    if (abiData.Rows[i]["Remark"].ToString() == type1 || abiData.Rows[i]["Remark"].ToString() == type2)
                    {
                        size++;
                        l_Sys += Convert.ToInt32(abiData.Rows[i]["LSys"].ToString()); ;
                        l_Dia += Convert.ToInt32(abiData.Rows[i]["LDia"].ToString());
                        l_Map += Convert.ToInt32(abiData.Rows[i]["LMAP"].ToString());
                        l_PP += Convert.ToInt32(abiData.Rows[i]["LPP"].ToString());

                        r_Sys += Convert.ToInt32(abiData.Rows[i]["RSys"].ToString());
                        r_Dia += Convert.ToInt32(abiData.Rows[i]["RDia"].ToString());
                        r_Map += Convert.ToInt32(abiData.Rows[i]["RMAP"].ToString());
                        r_PP += Convert.ToInt32(abiData.Rows[i]["RPP"].ToString());

                        pulse += Convert.ToInt32(abiData.Rows[i]["Pulse"].ToString());
                        abi += Convert.ToDouble(abiData.Rows[i]["AbiIndex"].ToString());
                    }
                }
            }

            // When nothing matched, size becomes 1, so the divisions give 0 instead of NaN. The
            // averages then print as "0" and "0.00", which the table builders test to switch to
            // white text.
            if (size == 0)
            {
                size = 1;
            }

            avgData = new Decode.Data();
            // ABI is divided as a double and printed with two decimals, and the other values as
            // floats with none. For example, ABIs of 0.85 and 0.81 give 0.83, which lies outside
            // 0.9 to 1.3 and prints red in the ABI tables.
            avgData.Avg_ABI = (abi / (float)size).ToString("0.00");
            avgData.Avg_L_Sys = ((float)l_Sys / (float)size).ToString("0");
            avgData.Avg_L_Dia = ((float)l_Dia / (float)size).ToString("0");
            avgData.Avg_L_MAP = ((float)l_Map / (float)size).ToString("0");
            avgData.Avg_L_PP = ((float)l_PP / (float)size).ToString("0");

            avgData.Avg_R_Sys = ((float)r_Sys / (float)size).ToString("0");
            avgData.Avg_R_Dia = ((float)r_Dia / (float)size).ToString("0");
            avgData.Avg_R_MAP = ((float)r_Map / (float)size).ToString("0");
            avgData.Avg_R_PP = ((float)r_PP / (float)size).ToString("0");

            avgData.Avg_Pulse = ((float)pulse / (float)size).ToString("0");
            return avgData;
        }

        /// <summary>
        /// Holds the side flagged by GetScreenTable's arm-difference check: none unless both limits
        /// are exceeded, otherwise left or right according to the higher systolic reading.
        /// </summary>
        private enum IADEnum
        {
            none = 0,
            left = 1,
            right = 2,
        }
    }
}
