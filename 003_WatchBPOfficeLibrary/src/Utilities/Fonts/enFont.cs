namespace WatchBPOfficeLibrary.Utilities.Fonts
{
    /// <summary>
    /// The font set of the Latin-script languages (English, Polish, Italian).
    /// </summary>
    public class enFont : iTextSharpFont
    {
    }
}
