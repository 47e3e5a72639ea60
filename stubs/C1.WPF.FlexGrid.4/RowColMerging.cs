// Stand-in for ComponentOne C1.WPF.FlexGrid: what a row's or column's AllowMerging holds. Callers set it either as a
// bool (merge its cells or not) or as AllowMerging flags; it reads back as either.
namespace C1.WPF.FlexGrid
{
    public struct RowColMerging
    {
        private readonly AllowMerging value;

        public RowColMerging(AllowMerging value)
        {
            this.value = value;
        }

        public static implicit operator RowColMerging(bool merge)
        {
            return new RowColMerging(merge ? AllowMerging.Cells : AllowMerging.None);
        }

        public static implicit operator RowColMerging(AllowMerging value)
        {
            return new RowColMerging(value);
        }

        public static implicit operator bool(RowColMerging merging)
        {
            return merging.value != AllowMerging.None;
        }

        public static implicit operator AllowMerging(RowColMerging merging)
        {
            return merging.value;
        }
    }
}
