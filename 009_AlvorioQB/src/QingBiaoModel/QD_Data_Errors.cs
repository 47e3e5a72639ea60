namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 清标错误对象
    /// </summary>
    public class QD_Data_Errors
    {
        #region 属性
        /// <summary>
        /// Unit project number; it is the only field without a summary comment, and by name it
        /// pairs with DanWeiGCName below.
        /// </summary>
        private string danWeiGCNo;
        public string DanWeiGCNo
        {
            get { return danWeiGCNo; }
            set { danWeiGCNo = value; }
        }

        /// <summary>
        /// 单位工程名称
        /// </summary>
        private string danWeiGCName;
        public string DanWeiGCName
        {
            get { return danWeiGCName; }
            set { danWeiGCName = value; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        private string bh;
        /// <summary>
        /// 编号
        /// </summary>
        public string Bh
        {
            get { return bh; }
            set { bh = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        private string mc;
        /// <summary>
        /// 名称
        /// </summary>
        public string Mc
        {
            get { return mc; }
            set { mc = value; }
        }

        /// <summary>
        /// 主要错误简述
        /// </summary>
        private string summary;
        public string Summary
        {
            get { return summary; }
            set { summary = value; }
        }

        /// <summary>
        /// 错误类型
        /// </summary>
        private string errorCode;
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// 检查类型
        /// </summary>
        private string checkType;
        public string CheckType
        {
            get { return checkType; }
            set { checkType = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string bz;
        public string Bz
        {
            get { return bz; }
            set { bz = value; }
        }

        /// <summary>
        /// The right value and the wrong value are kept as strings, so a number shown here is
        /// compared as text unless it is parsed first.
        /// </summary>
        private string strRight;
        /// <summary>
        /// 正确值
        /// </summary>
        public string StrRight
        {
            get { return strRight; }
            set { strRight = value; }
        }
        private string strError;
        /// <summary>
        /// 错误值
        /// </summary>
        public string StrError
        {
            get { return strError; }
            set { strError = value; }
        }

        /// <summary>
        /// 序号
        /// </summary>
        private string xh;
        /// <summary>
        /// 序号
        /// </summary>
        public string Xh
        {
            get { return xh; }
            set { xh = value; }
        }

        /// <summary>
        /// 是否OK （0 错误  1通过  2  通用）
        /// </summary>
        private double isOK;
        /// <summary>
        /// 是否OK
        /// </summary>
        public double IsOK
        {
            get { return isOK; }
            set { isOK = value; }
        }

        /// <summary>
        /// 数字A
        /// </summary>
        private string numA;
        /// <summary>
        /// 数字A
        /// </summary>
        public string NumA
        {
            get { return numA; }
            set { numA = value; }
        }

        /// <summary>
        /// 数字B
        /// </summary>
        private string numB;
        /// <summary>
        /// 数字B
        /// </summary>
        public string NumB
        {
            get { return numB; }
            set { numB = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string bz2;
        /// <summary>
        /// 备注
        /// </summary>
        public string Bz2
        {
            get { return bz2; }
            set { bz2 = value; }
        }

        /// <summary>
        /// 偏移量
        /// </summary>
        private decimal subValue;
        /// <summary>
        /// 偏移量
        /// </summary>
        public decimal SubValue
        {
            get { return subValue; }
            set { subValue = value; }
        }

        #endregion
    }
}
