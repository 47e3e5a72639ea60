using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// One row of a bill-item check result. It has the same unit-project fields as the other check
    /// row, but keys on QingDanNO instead of XH and carries no ErrorDescription.
    /// </summary>
    public class QingBiao_Date_QingDanAccordCheck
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
        /// 清单编码
        /// </summary>
        private string _QingDanNO;

        /// <summary>
        /// 清单编码
        /// </summary>
        public string QingDanNO
        {
            // The bill code is stored as given, and no trimming or case folding happens here.
            // "010101001" and " 010101001" count as different keys for any lookup built on this
            // value.
            get { return _QingDanNO; }
            set { _QingDanNO = value; }
        }

        /// <summary>
        /// 清单名称
        /// </summary>
        private string _QingDanName;

        /// <summary>
        /// 清单名称
        /// </summary>
        public string QingDanName
        {
            get { return _QingDanName; }
            set { _QingDanName = value; }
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
            // RightContent may stay null when no expected value was set.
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
            get { return _ErrorType; }
            set { _ErrorType = value; }
        }

    }


}
