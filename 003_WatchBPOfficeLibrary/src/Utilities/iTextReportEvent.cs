using iTextSharp.text;
using iTextSharp.text.pdf;
using WatchBPOfficeLibrary.Properties;

namespace WatchBPOfficeLibrary.Utilities
{
    public class iTextReportEvent : PdfPageEventHelper
    {
        public override void OnEndPage(PdfWriter writer, iTextSharp.text.Document document)
        {
            base.OnEndPage(writer, document);
            // The logo is read afresh for each page and released once its bytes are taken.
            System.Drawing.Bitmap logo = Resources.zalterex_logo;
            iTextSharp.text.Image MLFlogo = iTextSharp.text.Image.GetInstance(PdfFileIO.BitmapToBytes(logo));
            logo.Dispose();
            // On A4, which is about 595pt wide, the logo starts near x = 385 and sits 15pt above
            // the bottom edge, inside the 30pt margin.
            MLFlogo.SetAbsolutePosition(document.PageSize.Width - 210f, 15f);
            document.Add(MLFlogo);
        }
    }
}
