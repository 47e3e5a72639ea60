// Own code written for the build: the bid information (投标信息) of a unit project that 058's bid-file view model
// (CreateTbViewModel_GarneTia) checks before the bid file is made, and the bid-file rows' year and score columns.
namespace Alvorio.WPF.ZaoJia.Core.Model.Ztb
{
    public partial class ZaoJia_Gc
    {
        /// <summary>外观编号</summary>
        public string ZTB_WGBH { get; set; }
        /// <summary>外观名称</summary>
        public string ZTB_WGMC { get; set; }
        /// <summary>工程编号</summary>
        public string ZTB_GCBH { get; set; }
        /// <summary>工程名称</summary>
        public string ZTB_GCMC { get; set; }
        /// <summary>标底价格</summary>
        public string ZTB_BDJG { get; set; }
        /// <summary>描述</summary>
        public string ZTB_MS { get; set; }
        /// <summary>建设规模</summary>
        public string ZTB_JSG { get; set; }
        /// <summary>建设地点</summary>
        public string ZTB_JSDD { get; set; }
        /// <summary>施工有效期</summary>
        public string ZTB_SGYXQ { get; set; }
        /// <summary>开始日期</summary>
        public string ZTB_KSRQ { get; set; }
        /// <summary>结束日期</summary>
        public string ZTB_JSRQ { get; set; }
        /// <summary>招标代理机构</summary>
        public string ZTB_ZBDLJG { get; set; }
        /// <summary>工程地点</summary>
        public string ZTB_GCDD { get; set; }
        /// <summary>项目经理</summary>
        public string ZTB_XMJLXM { get; set; }
        /// <summary>标段(包)名称</summary>
        public string ZTB_BDLBMC { get; set; }
        /// <summary>投标联系人</summary>
        public string TBLXRSJ { get; set; }
        /// <summary>投标电话</summary>
        public string TBSJ { get; set; }
        /// <summary>造价咨询编号</summary>
        public string ZJKSBH { get; set; }
        /// <summary>工程项目名称: names the bid file.</summary>
        public string GCXMMC { get; set; }
    }

    public partial class ZtbFile
    {
        public string CJNY { get; set; }
        public string RHNY { get; set; }
        public decimal CJFZ { get; set; }
        public decimal RHFZ { get; set; }
    }
}
