namespace GridModel
{
    /// <summary>
    /// One cell of the grid ReportExport.ReportRenderer lays a table's rows out in before merging (not in the repo;
    /// written from that caller): the cell's text, its row and column, and whether a merged cell already covers it.
    /// </summary>
    internal class GridCell
    {
        public string Data { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
        public bool IsPrint { get; set; }
    }
}
