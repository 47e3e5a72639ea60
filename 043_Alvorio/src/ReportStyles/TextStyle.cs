/*
 * Groups font settings: a print flag, font name, int size, int style code and color, which the
 * header, footer and block classes also repeat. Values are stored exactly as given, with no
 * validation.
 */
namespace ReportStyles
{
    class TextStyle
    {
        /// <summary>
        /// Starts false, like every bool field in these classes, until it is set.
        /// </summary>
        bool isPrint;
        public bool IsPrint
        {
            get { return isPrint; }
            set { isPrint = value; }
        }
        string font;
        public string Font
        {
            get { return font; }
            set { font = value; }
        }
        int fontSize;
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }
        int fontStyle;
        public int FontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; }
        }
        Alvorio.CreatePdf.Color fontColor;
        public Alvorio.CreatePdf.Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }
    }
}
