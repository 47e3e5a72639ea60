using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// The two calls at the end of Import_shandongsjk20's InitDelayData whose declaring piece is not in the repo. They are
    /// joined to the project step and the two unit steps of the piece Import_shandongsjk20.OtherSteps.cs, which nothing
    /// else calls: the one that takes the project, and the two that take a unit (they change different lists).
    /// </summary>
    public partial class Import_shandongsjk20
    {
        /// <summary>After the project totals: the submit fields after every unit's bill data.</summary>
        void InitXmOther(XmData xm)
        {
            AddSubmitValue(xm);
        }

        /// <summary>After the unit's rates: its provisional materials' freight amounts and its bill items' RGF/CLF/JXF.</summary>
        void InitGcOther(Dwgc gc)
        {
            GetYUanLiao_YunFeiDiff(gc);
            GetRgfClfJxfDiff(gc);
        }
    }
}
