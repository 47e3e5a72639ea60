/*
 * Describes one column of a table: a print flag, a header title, a float width, a data string,
 * separate string alignments for the title and the data, and a merge flag. TableBlock keeps a list
 * of these through SetColumns.
 */
namespace ReportColumns
{
    class TableColumn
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
        float width;
        public float Width
        {
            get { return width; }
            set { width = value; }
        }
        string data;
        public string Data
        {
            get { return data; }
            set { data = value; }
        }
        /// <summary>
        /// The title and the data each get their own alignment string, so a header can align
        /// differently from its column's values.
        /// </summary>
        string titleAlignment;
        public string TitleAlignment
        {
            get { return titleAlignment; }
            set { titleAlignment = value; }
        }
        string dataAlignment;
        public string DataAlignment
        {
            get { return dataAlignment; }
            set { dataAlignment = value; }
        }
        /// <summary>
        /// This flag belongs to one column; TableBlock has its own block-level IsMerge.
        /// </summary>
        bool isMerge;
        public bool IsMerge
        {
            get { return isMerge; }
            set { isMerge = value; }
        }
    }
}
