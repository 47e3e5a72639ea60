/*
 * Holds one finding from a document check as a set of strings: which check point failed, its
 * requirement, the document, a summary and a detail, and where in the document it was found. Every
 * property is a plain get/set over its own field with no validation. A new instance therefore has
 * all eleven values null until a caller fills them. Location values such as section, page,
 * paragraph and run are kept as text, so any ordering or arithmetic on them needs the caller to
 * parse them first.
 */
namespace Alvorio.QB.ZLGLEntity
{
    public class CheckPointError
    {
        private string _CheckPointType;
        private string _CheckPointName;
        private string _CheckPointRequirement;
        private string _DocName;
        private string _ErrorSummary;
        private string _ErrorSummaryDetail;
        /// <summary>
        /// _Date is a string, so its format is whatever the writer puts in. Comparing two dates as
        /// text orders them correctly only if both use the same fixed-width layout.
        /// </summary>
        private string _Date;
        private string _SectionIndex;
        /// <summary>
        /// Page, paragraph and run are text as well. As strings "10" sorts before "9", so parse
        /// these values before ordering errors by position.
        /// </summary>
        private string _ErrorPage;
        private string _ErrorParagraph;
        private string _ErrorRun;

        public string CheckPointType
        {
            get { return _CheckPointType; }
            set { _CheckPointType = value; }
        }
        /// <summary>
        /// 检查项名称
        /// </summary>
        public string CheckPointName
        {
            get { return _CheckPointName; }
            set { _CheckPointName = value; }
        }

        /// <summary>
        /// 检查项要求
        /// </summary>
        public string CheckPointRequirement
        {
            get { return _CheckPointRequirement; }
            set { _CheckPointRequirement = value; }
        }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string DocName
        {
            get { return _DocName; }
            set { _DocName = value; }
        }

        /// <summary>
        /// 错误摘要
        /// </summary>
        public string ErrorSummary
        {
            get { return _ErrorSummary; }
            set { _ErrorSummary = value; }
        }


        /// <summary>
        /// 错误摘要详情
        /// </summary>
        public string ErrorSummaryDetail
        {
            get { return _ErrorSummaryDetail; }
            set { _ErrorSummaryDetail = value; }
        }

        /// <summary>
        /// 日期
        /// </summary>
        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        /// <summary>
        /// 章节
        /// </summary>
        public string SectionIndex
        {
            get { return _SectionIndex; }
            set { _SectionIndex = value; }
        }

        /// <summary>
        /// 错误出现页码
        /// </summary>
        public string ErrorPage
        {
            get { return _ErrorPage; }
            set { _ErrorPage = value; }
        }

        /// <summary>
        /// 错误段落
        /// </summary>
        public string ErrorParagraph
        {
            get { return _ErrorParagraph; }
            set { _ErrorParagraph = value; }
        }

        /// <summary>
        /// 错误Run
        /// </summary>
        public string ErrorRun
        {
            get { return _ErrorRun; }
            set { _ErrorRun = value; }
        }

        #region ====方法====

        #region ----构造函数----
        /// <summary>
        /// The constructor sets nothing, so every value comes from setters or an object
        /// initializer.
        /// </summary>
        public CheckPointError()
        {
        }
        #endregion
        #endregion
    }
}
