/*
 * Configures a table: a print flag and font settings for the whole block, merge settings made of a
 * flag, a content text and an alignment string, and a list of TableColumn objects. GetColumns
 * returns the same list that was handed to SetColumns, so edits made to that list later are seen
 * by every reader.
 */
using System.Collections.Generic;

namespace ReportTables
{
    class TableBlock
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
        /// <summary>
        /// Block-level merge flag, separate from each TableColumn's own IsMerge; MergeContent and
        /// MergeAlignment sit beside it.
        /// </summary>
        bool isMerge;
        public bool IsMerge
        {
            get { return isMerge; }
            set { isMerge = value; }
        }
        string mergeContent;
        public string MergeContent
        {
            get { return mergeContent; }
            set { mergeContent = value; }
        }
        string mergeAlignment;
        public string MergeAlignment
        {
            get { return mergeAlignment; }
            set { mergeAlignment = value; }
        }
        /// <summary>
        /// Null until SetColumns is called, so GetColumns returns null before that.
        /// </summary>
        System.Collections.Generic.List<ReportColumns.TableColumn> columns;
        public System.Collections.Generic.List<ReportColumns.TableColumn> GetColumns()
        {
            return columns;
        }
        /// <summary>
        /// Keeps the reference, not a copy; passing null clears the column list.
        /// </summary>
        public void SetColumns(System.Collections.Generic.List<ReportColumns.TableColumn> m)
        {
            columns = m;
        }
    }
}
