/*
 * One row of the seal check: the row number, node name, whether a seal is required, the verdict,
 * how the seal was applied, and details, all as strings.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 存放公章检查数据
    /// </summary>
    public class SealCheckResultItem
    {
        /// <summary>
        /// Xh is text, so numeric order needs parsing first: as strings, "10" compares below "2".
        /// </summary>
        private string _Xh;

        /// <summary>
        /// 序号
        /// </summary>
        public string Xh
        {
            get { return _Xh; }
            set { _Xh = value; }
        }

        private string _NodeName;

        /// <summary>
        /// 校验项目名称
        /// </summary>
        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }

        /// <summary>
        /// Kept as a string rather than a bool, so readers compare text values, and null means the
        /// field was never filled.
        /// </summary>
        private string _IsNeedQianZhang;

        /// <summary>
        /// 是否需要投标人盖投标人印章
        /// </summary>
        public string IsNeedQianZhang
        {
            get { return _IsNeedQianZhang; }
            set { _IsNeedQianZhang = value; }
        }

        /// <summary>
        /// The verdict is free text that sits beside SignSituation; neither value is checked
        /// against the other here.
        /// </summary>
        private string _Result;

        /// <summary>
        /// 文件核验结论
        /// </summary>
        public string Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        private string _SignSituation;

        /// <summary>
        /// 盖章情况
        /// </summary>
        public string SignSituation
        {
            get { return _SignSituation; }
            set { _SignSituation = value; }
        }

        private string _Detail;
        /// <summary>
        /// 详情
        /// </summary>
        public string Detail
        {
            get { return _Detail; }
            set { _Detail = value; }
        }

    }

}
