/*
 * Holds page footer settings: a print flag, font name, int size, int style code and color, a
 * content string, and an integer x and y pair for page information. Every member is a plain
 * property over its field, with no checks or defaults beyond the field zero values.
 */
namespace ReportFooters
{
    class PageFooter
    {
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
        string content;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        /// <summary>
        /// PageInfo_x and PageInfo_y are ints, unlike the float widths used for cells and columns;
        /// both read zero until they are set.
        /// </summary>
        int pageInfoX;
        public int PageInfo_x
        {
            get { return pageInfoX; }
            set { pageInfoX = value; }
        }
        int pageInfoY;
        public int PageInfo_y
        {
            get { return pageInfoY; }
            set { pageInfoY = value; }
        }
    }
}
