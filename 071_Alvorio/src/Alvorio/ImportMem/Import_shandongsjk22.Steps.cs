using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// What Import_shandongsjk22's pieces name and no piece in the repo declares. InitXmOther and InitGcOther are joined
    /// to the project step and the two unit steps of the piece Import_shandongsjk22.OtherSteps.cs, which nothing else calls
    /// (as Import_shandongsjk20's). GdFl is the name the rate-table piece (Import_shandongsjk22.RateTable.cs) gives the rate row AqwmsgfSgdfl (the same members);
    /// the rate look-up reads Ch/Zh/Km, which that table does not fill, so it finds no row.
    /// </summary>
    public partial class Import_shandongsjk22
    {
        protected class GdFl : AqwmsgfSgdfl
        {
        }

        protected partial class AqwmsgfSgdfl
        {
            public string Ch { set; get; }
            public string Zh { set; get; }
            public string Km { set; get; }
        }

        void InitXmOther(XmData xm)
        {
            SetRgfTransMeasures(xm);
        }

        void InitGcOther(Dwgc gc)
        {
            AddFaSave(gc);
            AddQzGjj2BaseJt(gc);
        }
    }
}
