// Own code written for the build: what 044's XmSetZszbViewModel (转自设置, the unit-indicator settings) reads of the
// project, its units' property page, fee rows and index-setting rows. No part holds them; written from that caller,
// with only the members it calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        /// <summary>The project's index record: the project itself (its ZID, its units in ZaoJia_Property).</summary>
        public XmProject_Data ZaoJia_Index { get { return this; } }
        /// <summary>The project's id (its temporary guid).</summary>
        public string ZID { get { return TempGuid; } }
        public ZaoJia_Labour ZaoJia_Labour { get; set; } = new ZaoJia_Labour();
        /// <summary>Whether split quantity rows (拆分工程量) are merged into the settings.</summary>
        public bool IsMergeCfsz { get; set; }
        /// <summary>The calculation rule (计量规则) the project was compiled with.</summary>
        public string CompileSoft_JLGZ { get; set; }
    }

    /// <summary>The project's labour record: its job number names the download folder of templates.</summary>
    [Serializable]
    public class ZaoJia_Labour
    {
        public string JobNumber { get; set; }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The unit's id (its guid).</summary>
        public string ZID { get { return GcGuid; } set { GcGuid = value; } }
        /// <summary>The child rows (Items).</summary>
        public List<ZaoJia_Property> ZaoJia_Property1 { get { return Items; } }
        /// <summary>1: the row counts in the summary (chosen default), 0: it does not.</summary>
        public int IsSummary { get; set; } = 1;
        /// <summary>The row's sort number.</summary>
        public int GXH { get; set; }
        /// <summary>The calculation rule (计量规则) the unit was compiled with.</summary>
        public string CompileSoft_JLGZ { get; set; }
        /// <summary>The unit's property page (tree groups, groups, properties).</summary>
        public DialogPage DialogPage { get; set; } = new DialogPage();

        /// <summary>The groups and properties of the row's page, then those of its child rows.</summary>
        public IEnumerable<object> GetDescendants()
        {
            foreach (TreeGroup t in DialogPage.TreeGroupCollection)
            {
                yield return t;
                foreach (PropertyGroup g in t.GroupCollection)
                {
                    yield return g;
                    foreach (_Property p in g.PropertyCollection)
                        yield return p;
                }
            }
            if (Items != null)
                foreach (ZaoJia_Property c in Items)
                    foreach (object o in c.GetDescendants())
                        yield return o;
        }
    }

    /// <summary>A property page: its tree groups.</summary>
    [Serializable]
    public class DialogPage
    {
        public List<TreeGroup> TreeGroupCollection { get; set; } = new List<TreeGroup>();
    }

    /// <summary>A tree group of a property page: its index and groups.</summary>
    [Serializable]
    public class TreeGroup
    {
        public int Index { get; set; }
        public List<PropertyGroup> GroupCollection { get; set; } = new List<PropertyGroup>();
    }

    /// <summary>A group of properties (e.g. 表达式6: the labour-fee expressions); it is each property's parent.</summary>
    [Serializable]
    public class PropertyGroup
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public List<_Property> PropertyCollection { get; set; } = new List<_Property>();

        /// <summary>Whether the group's name starts with the text.</summary>
        public bool StartsWith(string text) { return Name != null && Name.StartsWith(text, StringComparison.Ordinal); }
    }

    public partial class _Property
    {
        /// <summary>The group (or other row) holding the property.</summary>
        public object Parent { get; set; }
        public T GetParent<T>() where T : class { return Parent as T; }

        public string ID { get; set; }
        /// <summary>名称: the same value as ItemName.</summary>
        public string name { get { return ItemName; } set { ItemName = value; } }
        public string strIndex { get; set; }
        public string Expression { get; set; }
        /// <summary>The fee's expression (审核/计入 expression) and its text.</summary>
        public string shjrexpr { get; set; }
        public string shExpress { get; set; }
        public decimal shmoney { get; set; }
        public decimal shwork { get; set; }
        public bool BDonly { get; set; }
        // The local labour-fee (Jrf), work-fee (Gf) and material-fee (Clf) forms of the expression.
        public string ExpressionLocalJrf { get; set; }
        public string ValueLocalJrf { get; set; }
        public string shjrexprLocalJrf { get; set; }
        public string valueLocalJrf { get; set; }
        public string nameLocalJrf { get; set; }
        public string ExpressionLocalGf { get; set; }
        public string ValueLocalGf { get; set; }
        public string shjrexprLocalGf { get; set; }
        public string valueLocalGf { get; set; }
        public string nameLocalGf { get; set; }
        public string ExpressionLocalClf { get; set; }
        public string ValueLocalClf { get; set; }
        public string shjrexprLocalClf { get; set; }
        public string valueLocalClf { get; set; }
        public string nameLocalClf { get; set; }
    }

    public partial class CostItem
    {
        /// <summary>The fee property the row stands for (its _Property.ID).</summary>
        public string C_ZID { get; set; }
        /// <summary>The major key the row is gathered under, and the id of its unit.</summary>
        public string ZYID { get; set; }
        public string ZYID2 { get; set; }
        /// <summary>措施项目 mark: empty or "0" for a sub-item row.</summary>
        public string CSXM { get; set; }
        /// <summary>2: a measure row taken as a sub-item (no quantity setting).</summary>
        public int ZZCSXM_BT { get; set; }
        public string shjrexpr { get; set; }
        public string Histroyshjrexpr { get; set; }
        /// <summary>1: a split quantity row (拆分工程量规则 / 指标).</summary>
        public int IsCfgclgz { get; set; }
        public int IsCfgclzb { get; set; }
        /// <summary>The row's fee table (含费表): name and value of each fee.</summary>
        public List<_Property> HyfTable { get; set; } = new List<_Property>();
        public List<_Property> GetHyfTable() { return HyfTable; }
    }

    public partial class ZaoJia_Xt_ZsConfig
    {
        public string ZID { get; set; }
        public string XMID { get; set; }
        /// <summary>The saved settings (XML).</summary>
        public string Zszbsj { get; set; }
        public string CreateMan { get; set; }
        public DateTime CreateTime { get; set; }
        public string ModifyMan { get; set; }
        public DateTime ModifyTime { get; set; }
    }

    public partial class ZaoJia_Xt_ZsConfigFbfx
    {
        /// <summary>The config the row belongs to (null: a default row not yet saved); Z_ZID is the same.</summary>
        public string ZsConfigZID { get; set; }
        public string Z_ZID { get { return ZsConfigZID; } set { ZsConfigZID = value; } }
        public string ZYID { get; set; }
        public string C_ZID { get; set; }
        public string NameSb { get; set; }
        /// <summary>The unit-price expression (单价数据).</summary>
        public string DJSJ { get; set; }
        public string FBFXZID { get; set; }
        public string CreateMan { get; set; }
        public DateTime CreateTime { get; set; }
        public string ModifyMan { get; set; }
        public DateTime ModifyTime { get; set; }
    }

    public partial class ZaoJia_Xt_ZsConfigGcl
    {
        public string ZsConfigZID { get; set; }
        public string Z_ZID { get { return ZsConfigZID; } set { ZsConfigZID = value; } }
        public string ZYID { get; set; }
        public string ZhysZID { get; set; }
        public string NameSb { get; set; }
        public string CreateMan { get; set; }
        public DateTime CreateTime { get; set; }
        public string ModifyMan { get; set; }
        public DateTime ModifyTime { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Model.Model.DeModel
{
    public partial class ZaoJia_Xt_ZsConfigXhl
    {
        public string ZsConfigZID { get; set; }
        public string Z_ZID { get { return ZsConfigZID; } set { ZsConfigZID = value; } }
        /// <summary>专业id: the same value as ZyId.</summary>
        public string ZYID { get { return ZyId; } set { ZyId = value; } }
        public string M_ZYID { get; set; }
        public string NameSb { get; set; }
        public string CreateMan { get; set; }
        public DateTime CreateTime { get; set; }
        public string ModifyMan { get; set; }
        public DateTime ModifyTime { get; set; }
    }
}
