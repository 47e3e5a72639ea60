// Own code written for the build: the project's switches for adjusting a composite unit price (as 044's
// YssViewModel.EditZhdj takes them: by quantity, by content, by management fee and profit, and which parts are
// adjusted), a second set for the control-price comparison (Kzj…), and the comparison's material choices (its
// provisional-price, supplied, evaluated materials and the 代理费), which the ZenbeNo province's dialogs bind
// (065 ProjectDialog, CompDjViewModel).
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        public bool IsGCL { get; set; }
        public bool IsRcjHl { get; set; }
        public bool IsGlfLr { get; set; }
        public bool IsTzGlf { get; set; }
        public bool IsTzLr { get; set; }
        public bool IsTzRg { get; set; }
        public bool IsTzZc { get; set; }
        public bool IsTzSb { get; set; }
        public bool IsTzFc { get; set; }
        public bool IsTzJx { get; set; }

        public bool KzjIsGCL { get; set; }
        public bool KzjIsRcjHl { get; set; }
        public bool KzjIsGlfLr { get; set; }
        public bool KzjIsTzGlf { get; set; }
        public bool KzjIsTzLr { get; set; }
        public bool KzjIsTzRg { get; set; }
        public bool KzjIsTzZc { get; set; }
        public bool KzjIsTzSb { get; set; }
        public bool KzjIsTzFc { get; set; }
        public bool KzjIsTzJx { get; set; }

        public bool ChkJpcl { get; set; }
        public bool ChkJgcl { get; set; }
        public bool ChkZgcl { get; set; }
        public bool ChkDLF { get; set; }
        /// <summary>Whether the project has bid materials (招标材料) and a 代理费, which enable their choices.</summary>
        public bool ZBCL { get; set; }
        public bool DLF { get; set; }
    }
}
