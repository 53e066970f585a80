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
            iTextSharp.text.Image MLFlogo = iTextSharp.text.Image.GetInstance(PdfFileIO.BitmapToBytes(Resources.zalterex_logo));
            MLFlogo.SetAbsolutePosition(document.PageSize.Width - 210f, 15f);
            document.Add(MLFlogo);
        }
    }
}
