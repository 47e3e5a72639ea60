// Own code written for the build: the shared project information 065's project-information grid (ZaoJia_GC_Gcxx)
// keeps its bid date in (ModelBase.XmInfo.Zb_BzRq).
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ModelBase
    {
        public static SharedXmInfo XmInfo { get; } = new SharedXmInfo();
    }

    public class SharedXmInfo
    {
        /// <summary>The tender's compilation date (招标编制日期).</summary>
        public DateTime Zb_BzRq { get; set; }
    }
}
