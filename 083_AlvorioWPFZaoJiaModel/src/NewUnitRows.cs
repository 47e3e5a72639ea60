// Own code written for the build: the columns of the template, unit-list and pricing-procedure rows that 058's
// new-unit windows (AddDw_GarneTia, 046's AddDw) read.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class MubanList
    {
        /// <summary>The template id.</summary>
        public string Mbid { get; set; }
    }

    public partial class DeList
    {
        public int Mbid { get; set; }
        /// <summary>The pricing method's id (046's AddDw saves it).</summary>
        public string ID { get; set; }
        public string Type1 { get; set; }
        /// <summary>The unit name.</summary>
        public string Dwmc { get; set; }
    }

    public partial class ZaoJia_GC_JjcxList
    {
        /// <summary>The category (分类).</summary>
        public string Fl { get; set; }
        /// <summary>Whether the row is a procedure mark (计价程序标志, "是"/"否").</summary>
        public string Jjcxbz { get; set; }
        /// <summary>The management amount (管理金额).</summary>
        public string Glje { get; set; }
        public string Flid { get; set; }
        /// <summary>The fee.</summary>
        public string Fy { get; set; }
    }
}
