/*
 * Plain nested data classes that describe generated page components as a tree, plus one flat
 * record. QuickMakeReplace holds QuickMakeMainDetail entries. Each entry holds QuickMakeJsonDetail
 * tables. Each table holds QuickMakeSiteDetail field descriptions with a label, a type, an HTML ID
 * and a read-only value. QuickMakeSaveIniEnity stands apart from that tree. All values are strings
 * or lists, none is validated, and every list is null until a caller assigns it.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 快速生成Model实体类
    /// </summary>
    public class QuickMakeEntity
    {

        #region 详细参数字段集合类
        public class QuickMakeSiteDetail
        {
            private string labelName;  //字段中文解释
            private string labelType;  //字段类型
            private string htmlID;     //对应前台ID
            /// <summary>
            /// Kept as a string rather than a bool, so whatever text is assigned is stored
            /// unchanged, and readers must decide how to treat null, empty or unexpected values.
            /// </summary>
            private string readOnly;

            public string LabelName
            {
                get { return labelName; }
                set { labelName = value; }
            }
            public string LabelType
            {
                get { return labelType; }
                set { labelType = value; }
            }
            public string HtmlID
            {
                get { return htmlID; }
                set { htmlID = value; }
            }
            public string ReadOnly
            {
                get { return readOnly; }
                set { readOnly = value; }
            }
        }
        #endregion

        #region 基础参数JSON集合类  SiteName、ColSpan、SiteInfo
        public class QuickMakeJsonDetail
        {
            private string siteName;  //必须设置，要在页面展示的组件名
            /// <summary>
            /// Stored as text even though it is used as a count, so a layout builder has to parse
            /// it and handle a missing value.
            /// </summary>
            private string colspan;   //表头的跨行数
            /// <summary>
            /// Null until assigned, so fields cannot be appended to a freshly created table.
            /// </summary>
            private List<QuickMakeSiteDetail> siteInfo;  //表格所属字段集合

            public string SiteName
            {
                get { return siteName; }
                set { siteName = value; }
            }
            public string ColSpan
            {
                get { return colspan; }
                set { colspan = value; }
            }
            public List<QuickMakeSiteDetail> SiteInfo
            {
                get { return siteInfo; }
                set { siteInfo = value; }
            }
        }

        public class QuickMakeMainDetail
        {
            /// <summary>
            /// Nothing here enforces that JsonType is unique; whatever builds the QuickMake list
            /// must avoid duplicate values itself.
            /// </summary>
            private string jsonType;  //核心JSON这个类型要设置且是自己独一无二
            private List<QuickMakeJsonDetail> jsonInfo;  //该组件下所属的表格集合

            public string JsonType
            {
                get { return jsonType; }
                set { jsonType = value; }
            }
            public List<QuickMakeJsonDetail> JsonInfo
            {
                get { return jsonInfo; }
                set { jsonInfo = value; }
            }
        }
        #endregion

        #region 替换配置文件的类
        public class QuickMakeReplace
        {
            /// <summary>
            /// Root of the tree: QuickMakeReplace to QuickMakeMainDetail to QuickMakeJsonDetail to
            /// QuickMakeSiteDetail. This list is also null on a new instance.
            /// </summary>
            private List<QuickMakeMainDetail> quickMake; //Json组件字段集合

            public List<QuickMakeMainDetail> QuickMake
            {
                get { return quickMake; }
                set { quickMake = value; }
            }
        }
        #endregion

        #region 保存初始INI的Class

        /// <summary>
        /// Repeats LabelName, LabelType and HtmlID from QuickMakeSiteDetail without inheriting from
        /// it, so a change to one class is not reflected in the other. It carries SaveContent where
        /// the other has ReadOnly.
        /// </summary>
        public class QuickMakeSaveIniEnity
        {
            private string labelName;   //控件名称
            private string labelType;  //控件类别
            private string htmlID;  //HTMLID名称
            private string saveContent; //保存内容

            public string LabelName
            {
                get { return labelName; }
                set { labelName = value; }
            }
            public string LabelType
            {
                get { return labelType; }
                set { labelType = value; }
            }
            public string HtmlID
            {
                get { return htmlID; }
                set { htmlID = value; }
            }
            public string SaveContent
            {
                get { return saveContent; }
                set { saveContent = value; }
            }
        }
        #endregion

    }
}
