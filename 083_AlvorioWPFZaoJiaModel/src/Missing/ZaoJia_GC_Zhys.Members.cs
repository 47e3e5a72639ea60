// Own code written for the build: the members of the budget row (ZaoJia_GC_Zhys) and the unit project that the
// print dialogs and reports (060) read and no part holds.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Zhys
    {
        /// <summary>The rows under this one.</summary>
        public List<ZaoJia_GC_Zhys> Child { get; set; } = new List<ZaoJia_GC_Zhys>();
        /// <summary>The id and name of the parent budget row (父预算).</summary>
        public int PYSID { get; set; }
        public string PYSMC { get; set; }
        public string YSMC { get; set; }
        /// <summary>The form (表单) the row comes from.</summary>
        public string FromFm { get; set; }
        /// <summary>The item's unit cost and overhead rate (项目单价).</summary>
        public XmDj xmDj { get; set; } = new XmDj();
        /// <summary>The item's quantities (项目数量).</summary>
        public XmSl xmSl { get; set; } = new XmSl();

        [Serializable]
        public class XmDj
        {
            /// <summary>The unit cost (计费单价), per thousand.</summary>
            public decimal? jfdj { get; set; }
            /// <summary>The overhead rate (管理费率), a percentage.</summary>
            public decimal? ggf_rate { get; set; }
        }

        [Serializable]
        public class XmSl
        {
            /// <summary>The quantity.</summary>
            public decimal sl { get; set; }
            /// <summary>The extra (未计) quantity.</summary>
            public decimal wsl { get; set; }
        }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The unit project's budget rows.</summary>
        public List<ZaoJia_GC_Zhys> Child { get; set; } = new List<ZaoJia_GC_Zhys>();
    }
}
