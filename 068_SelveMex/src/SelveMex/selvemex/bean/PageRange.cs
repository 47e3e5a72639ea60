namespace SelveMex.selvemex.bean
{
    /// <summary>
    /// Pages from start to end, both included, counted from 1.
    /// </summary>
    public class PageRange
    {
        public int start;
        public int end;

        public PageRange(int start, int end)
        {
            this.start = start;
            this.end = end;
        }

        public bool Contains(int page)
        {
            return page >= start && page <= end;
        }
    }
}
