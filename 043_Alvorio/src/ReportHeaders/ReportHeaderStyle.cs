/*
 * Carries a report header's print flag and title text along with its font settings (name, int
 * size, int style code and color). Its members match TextStyle's, with Title added.
 */
namespace ReportHeaders
{
    class ReportHeaderStyle
    {
        bool isPrint;
        public bool IsPrint
        {
            get { return isPrint; }
            set { isPrint = value; }
        }
        string title;
        public string Title
        {
            get { return title; }
            set { title = value; }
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
        /// <summary>
        /// FontStyle is an int code, as in the other style classes, and no range is checked when it
        /// is set.
        /// </summary>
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
