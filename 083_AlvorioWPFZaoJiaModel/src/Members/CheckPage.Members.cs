// Own code written for the build: the keys and fields 044's check page (CheckGcVM) reads on the sheets and
// their rows: the project and sheet GUIDs that tie a row to its sheet (ParentGUID), the sheet's category
// (GC_Lb), kind (E_Type "1"-"6"), place in the project (SJId, FBFX), review time, and the rows' codes and names.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        private List<ZaoJia_Property> _childrens = new List<ZaoJia_Property>();

        public string PROJECTUID { get; set; }
        public string ZaoJia_Property_GUID { get; set; }
        public string ParentGUID { get; set; }
        public string GC_Lb { get; set; }
        public string E_Type { get; set; }
        public string SJId { get; set; }
        public string FBFX { get; set; }
        public DateTime? ShenHe_Time { get; set; }

        /// <summary>The sheet's child sheets (sub-pages).</summary>
        public List<ZaoJia_Property> Childrens
        {
            get { return _childrens; }
            set { _childrens = value; }
        }
    }

    public partial class XmProject_Data
    {
        public string PROJECTUID { get; set; }
    }

    public partial class ZaoJia_GC_Dwhz
    {
        public string PROJECTUID { get; set; }
        public string ZaoJia_Property_GUID { get; set; }
        /// <summary>The unit project's name, contact person and contact phone.</summary>
        public string DWGCMC { get; set; }
        public string LXR { get; set; }
        public string LXRDH { get; set; }
    }

    public partial class ZaoJia_GC_Qtxm
    {
        public string ParentGUID { get; set; }
        /// <summary>"100" a discipline total, "200" another fee.</summary>
        public string mxlx { get; set; }
        public string mxbm { get; set; }
        public string mxmc { get; set; }
        public DateTime? ShenHe_Time { get; set; }
    }

    public partial class ZaoJia_GC_Jrg
    {
        public string ParentGUID { get; set; }
        public string xmbm { get; set; }
        public string xmmc { get; set; }
        public DateTime? ShenHe_Time { get; set; }
    }

    public partial class CostLineItem
    {
        public string ParentGUID { get; set; }
        /// <summary>The resource category (人工, 材料 …).</summary>
        public string Fclx { get; set; }
    }

    public partial class CostItem
    {
        public string ZaoJia_Property_GUID { get; set; }
        public string GC_Lb { get; set; }
        public string ShortName { get; set; }
        /// <summary>The chief supervising engineer.</summary>
        public string E_BuzhangJJJG { get; set; }
    }
}
