/*
 * Holds the settings for a block of text: a print flag, font name, int size, int style code and
 * color, plus a list of TextCell objects. GetCells and GetTitleItems both hand out the one list
 * stored by SetCells, so callers share it with the block.
 */
using System.Collections.Generic;

namespace ReportBlocks
{
    class TextBlock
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
        /// <summary>
        /// Stays null until SetCells is called, so both getters return null before that.
        /// </summary>
        System.Collections.Generic.List<ReportCells.TextCell> cells;
        public System.Collections.Generic.List<ReportCells.TextCell> GetCells()
        {
            return cells;
        }
        // the report renderer (ReportExport.ReportRenderer) reads the same list as GetTitleItems()
        public System.Collections.Generic.List<ReportCells.TextCell> GetTitleItems()
        {
            return cells;
        }
        /// <summary>
        /// Stores the given list itself, not a copy, so later edits to it show through both
        /// getters; passing null makes both return null again.
        /// </summary>
        public void SetCells(System.Collections.Generic.List<ReportCells.TextCell> m)
        {
            cells = m;
        }
        Alvorio.CreatePdf.Color fontColor;
        public Alvorio.CreatePdf.Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }
    }
}
