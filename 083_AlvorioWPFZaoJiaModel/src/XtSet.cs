/*
 * Plain data holders for system settings. XtSet groups the version, software, quota database, UI,
 * custom module user, tender and cost summary sections with two lists of code, title and value
 * project rows. None of these types has behaviour, so callers fill and read them.
 */
using System.Collections.Generic;
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// Every section is a public field with no initializer, so each starts null until assigned, and
    /// any holder can replace it.
    /// </summary>
    public class XtSet
    {
        #region properties

        /// <summary>
        /// 版本信息
        /// </summary>
        public XtSet_Version Version;

        /// <summary>
        /// 软件信息
        /// </summary>
        public XtSet_SoftInfo SoftInfo;

        /// <summary>
        /// 定额数据库信息
        /// </summary>
        public XtSet_DeData DeData;

        /// <summary>
        /// UserEvdebex_UI
        /// </summary>
        public XtSet_UI UI;

        /// <summary>
        /// 自定义模块用户信息
        /// </summary>
        public XtSet_UserEvdebex UserEvdebex;

        /// <summary>
        /// 招标信息
        /// </summary>
        public XtSet_Ztb TenderInfo;

        public CostSummary CostIndex;

        /// <summary>
        /// 工程信息(全部)
        /// </summary>
        public List<XtSet_Gcxx> ProjectItems;
        /// <summary>
        /// 工程信息(标模)
        /// </summary>
        public List<XtSet_Gcxx> ProjectItemsByCode;

        public List<Function_Using> lstUsing;
        #endregion

    }




    /// <summary>
    /// 工程信息
    /// </summary>
    public partial class XtSet_Gcxx
    {
        private string _bh;
        private string _mc;
        private string _shuzhi;

        /// <summary>
        /// Rows hold plain strings with no checks, so null, empty or repeated codes are kept as
        /// given.
        /// </summary>
        public string Code { get; set; }
        public string Title { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// 版本信息
    /// </summary>
    public class XtSet_Version
    {
        private string _title;
        private string _version;
        private string _publishDate;
        private string _stdVersion;

        /// <summary>
        /// The setters are private, so outside code can read these values but only this class can
        /// assign them.
        /// </summary>
        public string Title { get; private set; }
        public string Version { get; private set; }
        public string PublishDate { get; private set; }
        /// <summary>
        /// 标准版本号
        /// </summary>
        public string StdVersion { get; private set; }
    }




}
