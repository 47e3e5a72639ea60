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
        /// <summary>The row's name (组合运算名称), as the over-height fee dialog lists it.</summary>
        public string Zhsymc { get; set; }
        /// <summary>The scheme (方案) number the over-height fee dialog files the row under.</summary>
        public decimal Sgcj { get; set; }
        /// <summary>A code of the row; 046's AzfyViewModel tells a main material (是否是主材) by one row's Fmth equal to another's Yzmth.</summary>
        public string Fmth { get; set; }
        /// <summary>A code of the row, matched against another row's Fmth (see Fmth).</summary>
        public string Yzmth { get; set; }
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

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>What the settlement comparison (086 CompareHTDataViewModel) reads of a budget row.</summary>
    public partial class ZaoJia_GC_Zhys
    {
        /// <summary>The row's node in the project tree; node 1 is the unit project's root.</summary>
        public int Zhys_NodeId { get; set; }
        public bool Zhys_IsDel { get; set; }
        /// <summary>A summary row (汇总), left out of the sums.</summary>
        public bool Zhys_IsSum { get; set; }
        /// <summary>The code of the top row the row sits under.</summary>
        public string Zhys_RootCode { get; set; }
        /// <summary>The quantity (工程量).</summary>
        public decimal Zhys_Zhsl { get; set; }
        /// <summary>The unit price (综合单价).</summary>
        public decimal Zhys_Zhdj { get; set; }
        public bool Zhys_IsDiscount { get; set; }
        public decimal Zhys_DiscountFactor { get; set; }
        /// <summary>The unit project the row belongs to; set by whoever loads the row.</summary>
        public ZaoJia_Property Zhys_Property { get; set; }
    }

    public static class ZaoJia_GC_ZhysExtension
    {
        /// <summary>The unit project a budget row belongs to, or null (also for no row).</summary>
        public static ZaoJia_Property ZhysConvProperty(this ZaoJia_GC_Zhys zhys)
        {
            return zhys == null ? null : zhys.Zhys_Property;
        }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The child projects as an observable collection (a new one over Items).</summary>
        public System.Collections.ObjectModel.ObservableCollection<ZaoJia_Property> xmOCChildren
        {
            get { return new System.Collections.ObjectModel.ObservableCollection<ZaoJia_Property>(Items ?? new List<ZaoJia_Property>()); }
        }
    }

    /// <summary>Project files.</summary>
    public static class Public_Func
    {
        /// <summary>Reads a project saved as a .Bfc file (the binary-serialised project).</summary>
        public static XmProject_Data RestoreProject(string fileName)
        {
            using (var fs = System.IO.File.OpenRead(fileName))
                return (XmProject_Data)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(fs);
        }
    }
}
