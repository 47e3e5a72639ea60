/*
 * Describes one cell of text for a TextBlock's list: whether it prints, its content string, a
 * float width and an int alignment code, with no logic of its own.
 */
namespace ReportCells
{
    class TextCell
    {
        bool isPrint;
        public bool IsPrint
        {
            get { return isPrint; }
            set { isPrint = value; }
        }
        string content;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        float width;
        public float Width
        {
            get { return width; }
            set { width = value; }
        }
        /// <summary>
        /// Alignment is a bare int here, while TableColumn keeps its alignments as strings.
        /// </summary>
        int alignment;
        public int Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }
    }
}
