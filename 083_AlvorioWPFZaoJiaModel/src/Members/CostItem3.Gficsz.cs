// Own code written for the build: the columns of a bill row as a province's bill sheet (065 QdxmViewModel_Hun)
// lists it in its work-hour grid (LstGficsz): code, name, description, class code, item classification, the
// county/city/total work hours, the fees and the flags that decide which cells may be edited.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem3
    {
        public string Fldbm { get; set; }
        public string Fldmc { get; set; }
        public string Fldsm { get; set; }
        /// <summary>分类码 (e.g. "1-1-1", "9-10-2").</summary>
        public string FldCLASSCODE { get; set; }
        /// <summary>项目分类 code.</summary>
        public string FldXMFL { get; set; } = string.Empty;
        public string FldPdmc { get; set; }
        public string FldXMDWFZR { get; set; }
        /// <summary>类别: "0".."3".</summary>
        public string Fldlb { get; set; }
        /// <summary>总工时.</summary>
        public decimal Fldzgsl { get; set; }
        /// <summary>市工时.</summary>
        public decimal Fldsgsl { get; set; }
        /// <summary>县工时.</summary>
        public decimal Fldygsl { get; set; }
        public decimal Fldrhgsl { get; set; }
        public string Fldhsgsl { get; set; }
        public string Fldhygsl { get; set; }
        /// <summary>下浮系数.</summary>
        public decimal Fldjgzsl { get; set; }
        /// <summary>装饰工程费.</summary>
        public decimal Fldzbfy { get; set; }
        /// <summary>现场施工费.</summary>
        public decimal Fldxcsgf { get; set; }
        /// <summary>是否管理 (the row's own entry, not a derived one).</summary>
        public bool Fldsfgl { get; set; }
        /// <summary>保护换算 applied.</summary>
        public bool Fldzlkg { get; set; }
    }
}
