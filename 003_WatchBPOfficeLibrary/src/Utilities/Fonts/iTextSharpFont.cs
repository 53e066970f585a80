using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace WatchBPOfficeLibrary.Utilities.Fonts
{
    /// <summary>
    /// Report fonts over the Arial Unicode base font of the system font folder, the same file
    /// PdfFileIO reads.
    /// </summary>
    public abstract class iTextSharpFont
    {
        protected static BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "ARIALUNI.TTF"), BaseFont.IDENTITY_H, BaseFont.EMBEDDED);

        public Font GetFont(float size, bool bold)
        {
            return new Font(baseFont, size, bold ? Font.BOLD : Font.NORMAL);
        }
    }
}
