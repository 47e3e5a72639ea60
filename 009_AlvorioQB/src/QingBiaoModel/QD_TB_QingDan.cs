/*
 * Holds one bill of quantities line for a unit project, keyed by section and unit GUIDs plus the
 * unit project's number and name, with its item text and numeric columns. All members are private
 * fields behind pass-through properties. Nothing here computes one value from another or checks
 * that the money columns agree.
 */
namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 清单数据对象
    /// </summary>
    public class QD_TB_QingDan
    {
        #region 属性
        /// <summary>
        /// Row_ID is a double rather than an integer, so whole row numbers are exact only up to
        /// 2^53, and equality tests rely on exact stored values.
        /// </summary>
        private double row_ID;
        /// <summary>
        /// GUIDs are stored as plain strings with no format check, so an empty or malformed value
        /// is accepted as is.
        /// </summary>
        private string biaoDuanGuid;
        private string danWeiGuid;
        private string danWeiGCNo;
        private string danWeiGCName;
        private string bh;
        private string mc;
        private string xmtz;
        /// <summary>
        /// The numeric columns are non-nullable decimals, so a line that never had a value set
        /// reads as 0 and cannot be told apart from a real zero.
        /// </summary>
        private decimal sl;
        private string dw;
        private decimal dj;
        private decimal rgf;
        private decimal clf;
        private decimal jxf;
        private decimal glf;
        private string jjcxId;
        public double Row_ID
        {
            get { return row_ID; }
            set { row_ID = value; }
        }

        public string BiaoDuanGuid
        {
            get { return biaoDuanGuid; }
            set { biaoDuanGuid = value; }
        }

        public string DanWeiGuid
        {
            get { return danWeiGuid; }
            set { danWeiGuid = value; }
        }

        public string DanWeiGCNo
        {
            get { return danWeiGCNo; }
            set { danWeiGCNo = value; }
        }

        public string DanWeiGCName
        {
            get { return danWeiGCName; }
            set { danWeiGCName = value; }
        }

        public string Bh
        {
            get { return bh; }
            set { bh = value; }
        }

        public string Mc
        {
            get { return mc; }
            set { mc = value; }
        }

        public string Xmtz
        {
            get { return xmtz; }
            set { xmtz = value; }
        }

        public decimal Sl
        {
            get { return sl; }
            set { sl = value; }
        }
        public string Dw
        {
            get { return dw; }
            set { dw = value; }
        }

        public decimal Dj
        {
            get { return dj; }
            set { dj = value; }
        }

        public decimal Rgf
        {
            get { return rgf; }
            set { rgf = value; }
        }

        public decimal Clf
        {
            get { return clf; }
            set { clf = value; }
        }

        public decimal Jxf
        {
            get { return jxf; }
            set { jxf = value; }
        }
        public decimal Glf
        {
            get { return glf; }
            set { glf = value; }
        }

        /// <summary>
        /// 节加措施ID
        /// </summary>
        public string JjcxId
        {
            get { return jjcxId; }
            set { jjcxId = value; }
        }

        #endregion
    }
}
