// Own code written for the build: the resource-category dictionary the material and machine combo boxes read
// (no part holds it). DicRcjLb_Jlds stays null until a dictionary is loaded into it; its rows carry the category
// (Cllb) and the spec name (Ggmc) the boxes filter on.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static class DicRcjHelper
    {
        public static DicRcjLb DicRcjLb_Jlds;
    }

    public class DicRcjLb
    {
        public List<DicRcjLbMx> LstData = new List<DicRcjLbMx>();
    }

    public class DicRcjLbMx
    {
        /// <summary>材料类别</summary>
        public string Cllb { get; set; }
        /// <summary>规格名称</summary>
        public string Ggmc { get; set; }
    }
}
