/*
 * Carries the figures of a compensation fee (补偿费) check between the code that fills it and the
 * code that reads it. It holds ratios and quotes for measure items and sub-items, the higher
 * ratio, the fee's total and ratio, and the area and project type. Every member is a private
 * string field behind a get/set pair that stores and returns the value unchanged. So all values
 * start as null, nothing is validated, and numbers must be parsed by callers.
 */
namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 补偿费对象
    /// </summary>
    public class BphInfo
    {
        #region 属性
        /// <summary>
        /// Ratios and prices are kept as text, so a value such as "12.5" is a number only once a
        /// caller parses it, and an empty or malformed string passes through untouched.
        /// </summary>
        private string cSXMRatio;
        private string fBFXRatio;
        private string cSXMBJ;
        private string fBFXBJ;
        private string highRatio;
        private string bphBJPrice;
        private string bphBJRatio;
        /// <summary>
        /// Here the field is PascalCase and its property areaCode is camelCase, the reverse of the
        /// other members, so callers use areaCode and projectType.
        /// </summary>
        private string AreaCode;
        private string ProjectType;
        private string dQArea;

        /// <summary>
        /// 措施项目比例
        /// </summary>
        public string CSXMRatio
        {
            get { return cSXMRatio; }
            set { cSXMRatio = value; }
        }

        /// <summary>
        /// 分部分项比例
        /// </summary>
        public string FBFXRatio
        {
            get { return fBFXRatio; }
            set { fBFXRatio = value; }
        }

        /// <summary>
        /// 措施项目报价
        /// </summary>
        public string CSXMBJ
        {
            get { return cSXMBJ; }
            set { cSXMBJ = value; }
        }

        /// <summary>
        /// 分部分项报价
        /// </summary>
        public string FBFXBJ
        {
            get { return fBFXBJ; }
            set { fBFXBJ = value; }
        }

        /// <summary>
        /// 措施和分部分项比高的比例
        /// </summary>
        public string HightRatio
        {
            get { return highRatio; }
            set { highRatio = value; }
        }

        /// <summary>
        /// 补偿费的总报价
        /// </summary>
        public string BphBJPrice
        {
            get { return bphBJPrice; }
            set { bphBJPrice = value; }
        }

        /// <summary>
        /// 补偿费的比例
        /// </summary>
        public string BphBJRatio
        {
            get { return bphBJRatio; }
            set { bphBJRatio = value; }
        }
        /// <summary>
        /// 地区编码
        /// </summary>
        public string areaCode
        {
            get { return AreaCode; }
            set { AreaCode = value; }
        }
        /// <summary>
        /// 项目类型
        /// </summary>
        public string projectType
        {
            get { return ProjectType; }
            set { ProjectType = value; }
        }
        /// <summary>
        /// 当前地区
        /// </summary>
        public string DQArea
        {
            get { return dQArea; }
            set { dQArea = value; }
        }

        #endregion

    }
}
