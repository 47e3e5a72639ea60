// Own code written for the build: the members 044's ProjectCostViewModel (the project's cable-material page)
// reads from the model: the resource-summary row's fields, the category's sub-item type, the project's id and
// its project tree. Only the members it uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class StrcutRcjHz
    {
        /// <summary>The sub-item category (子目类别) the row belongs to.</summary>
        public object Type { get; set; }
        /// <summary>The project the row belongs to (-1: shared by all).</summary>
        public int ProjectId { get; set; }
        /// <summary>The material class (类别).</summary>
        public string Lb { get; set; }
        public string Rcjid { get; set; }
        public string Rcjmc { get; set; }
        public string Dw { get; set; }
        /// <summary>The standard unit price.</summary>
        public decimal DjBz { get; set; }
        public decimal Sl { get; set; }
        public string DzName { get; set; }
        public string YsMC { get; set; }
    }

    public partial class CostLineItem
    {
        /// <summary>The sub-item category of the row.</summary>
        public object LbType { get; set; }
    }

    public partial class RcjLeibie
    {
        public string 子目类别 { get; set; }
    }

    /// <summary>The project's number in its database.</summary>
    [Serializable]
    public class XmProInfo
    {
        public int ProjectID { get; set; }
    }

    public partial class XmProject_Data
    {
        public XmProInfo ProInfo { get; set; } = new XmProInfo();

        /// <summary>The project tree (工程项目树): its nodes and their entries.</summary>
        public ObservableCollection<ZaoJia_Property> XmTree1 { get; set; } = new ObservableCollection<ZaoJia_Property>();
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The node's entries in the project tree.</summary>
        public List<ZaoJia_Property> Children { get; set; } = new List<ZaoJia_Property>();

        /// <summary>The entry's value (a node's second entry holds its resource count).</summary>
        public object Value { get; set; }
    }
}
