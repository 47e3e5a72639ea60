using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// One row of a non-bill check result. Every field is a plain string with no validation, so
    /// each starts as null until set, and callers that show or compare values must handle null
    /// themselves.
    /// </summary>
    public class QingBiao_Date_OtherAccordCheck
    {

        /// <summary>
        /// 单位工程编号
        /// </summary>
        private string _danweigcno;

        /// <summary>
        /// 单位工程编号
        /// </summary>
        public string DanWeiGCNo
        {
            get { return _danweigcno; }
            set { _danweigcno = value; }
        }

        /// <summary>
        /// 单位工程名称
        /// </summary>
        private string _danweigcname;

        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string DanWeiGCName
        {
            get { return _danweigcname; }
            set { _danweigcname = value; }
        }


        /// <summary>
        /// 序号, 以公式计算为编制“分析试算表”的行号，以导入数据为标书属性行号
        /// </summary>
        private string _xh;

        /// <summary>
        /// 序号
        /// </summary>
        public string XH
        {
            // XH is kept as text, not a number, so sorting by it is textual: "10" comes before
            // "9".
            get { return _xh; }
            set { _xh = value; }
        }

        /// <summary>
        /// 项目名称
        /// </summary>
        private string _ItemName;

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }

        /// <summary>
        /// 错误内容
        /// </summary>
        private string _errorcontent;

        /// <summary>
        /// 错误内容
        /// </summary>
        public string ErrorContent
        {
            get { return _errorcontent; }
            set { _errorcontent = value; }
        }

        /// <summary>
        /// 正确内容
        /// </summary>
        private string _rightcontent;

        /// <summary>
        /// 正确内容
        /// </summary>
        public string RightContent
        {
            // ErrorContent and RightContent are stored apart and never compared here. Whether they
            // differ is left to the code that fills them.
            get { return _rightcontent; }
            set { _rightcontent = value; }
        }


        /// <summary>
        /// 错误类型
        /// </summary>
        private string _ErrorType;

        /// <summary>
        /// 错误类型
        /// </summary>
        public string ErrorType
        {
            // ErrorType has no fixed set of values here. Any string is accepted.
            get { return _ErrorType; }
            set { _ErrorType = value; }
        }


        /// <summary>
        /// 错误描述
        /// </summary>
        private string _ErrorDescription;

        /// <summary>
        /// 错误描述
        /// </summary>
        public string ErrorDescription
        {
            get { return _ErrorDescription; }
            set { _ErrorDescription = value; }
        }


    }
}
