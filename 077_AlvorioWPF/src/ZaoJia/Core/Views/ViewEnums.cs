namespace Alvorio.WPF.ZaoJia.Core.Views
{
    public enum EnumMcTree
    {
        floder = 1,
        @file = 2,
        /// <summary>
        /// errFile is 0, so a node type that was never set reads as errFile.
        /// </summary>
        errFile = 0,
        /// <summary>
        /// A bill-of-quantities template file (.xml), as 044's GchzMobanSetViewModel lists them; the value 3
        /// was chosen.
        /// </summary>
        工程量清单 = 3,
    }

    public enum EnumMobanLB
    {
        JJCX = 1,
        QTXM = 2,
        GCHZ = 3,
    }
}
