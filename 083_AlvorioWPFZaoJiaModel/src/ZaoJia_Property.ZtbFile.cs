// Own code written for the build: a unit work as the province's bid-file trees make it from a tender file
// (065 CostTreeItem: by name, from a project .mdb file, its code and specialty); no part holds these members.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>A unit work named mc.</summary>
        public ZaoJia_Property(string mc) : this()
        {
            Mc = mc;
        }

        /// <summary>标识: the unit work's code (its GcGuid).</summary>
        public string Bs { get { return GcGuid; } set { GcGuid = value; } }

        /// <summary>专业: the unit work's specialty.</summary>
        public string Zy { get; set; }

        /// <summary>The project code (编号) of the unit work, taken from the environment by HuanJingBianLiang().</summary>
        public string CurrGcBh { get; private set; }

        /// <summary>The name of the project file the unit work is read from.</summary>
        public string MdFile { get; private set; }

        /// <summary>The full path of that project file.</summary>
        public string MdbPath { get; private set; }

        /// <summary>Takes the open project's environment values (环境变量): its code, and its guid as the unit work's code.</summary>
        public void HuanJingBianLiang()
        {
            CurrGcBh = global::Alvorio.WPF.ZaoJia.Model.HuanJingBianLiang.Projectnumber;
            if (!string.IsNullOrEmpty(global::Alvorio.WPF.ZaoJia.Model.HuanJingBianLiang.Projectguid))
                GcGuid = global::Alvorio.WPF.ZaoJia.Model.HuanJingBianLiang.Projectguid;
        }

        public void GcMdFile(string fileName)
        {
            MdFile = fileName;
        }

        public void GcMdbPath(string path)
        {
            MdbPath = path;
        }
    }
}
