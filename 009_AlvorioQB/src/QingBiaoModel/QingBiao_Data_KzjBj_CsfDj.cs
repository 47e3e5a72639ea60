/*
 * Holds one line of a composite unit price comparison for a unit project. It carries the item ID
 * and name, the unit project number and name, the item text, and the total and unit prices. It
 * also holds the list the line belongs to, a percentage with its display text, and a JjcxId. Every
 * member is a field behind a get/set pair with no logic, so totals, percentages and display
 * strings are set by callers and are not kept consistent here.
 */
namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 综合单价实体类
    /// </summary>
    public class QingBiao_Data_KzjBj_CsfDj
    {
        #region 属性

        /// <summary>
        /// Row_ID is a long here, unlike the double Row_ID of QD_TB_QingDan, so copying that value
        /// into this one needs an explicit cast.
        /// </summary>
        private long row_ID;
        public long Row_ID
        {
            get { return row_ID; }
            set { row_ID = value; }
        }

        private string measureItemId;
        /// <summary>
        /// 工程量清单项目ID
        /// </summary>
        public string MeasureItemId
        {
            get { return measureItemId; }
            set { measureItemId = value; }
        }

        private string measureItemName;
        /// <summary>
        /// 工程量清单项目名称
        /// </summary>
        public string MeasureItemName
        {
            get { return measureItemName; }
            set { measureItemName = value; }
        }

        private string danWeiGCNO;
        /// <summary>
        ///单位工程编码
        /// </summary>
        public string DanWeiGCNO
        {
            get { return danWeiGCNO; }
            set { danWeiGCNO = value; }
        }

        private string danWeiGCName;
        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string DanWeiGCName
        {
            get { return danWeiGCName; }
            set { danWeiGCName = value; }
        }

        private string xmtz;
        /// <summary>
        /// 项目特征
        /// </summary>
        public string Xmtz
        {
            get { return xmtz; }
            set { xmtz = value; }
        }

        /// <summary>
        /// Prices are doubles, so sums of amounts such as 0.1 and 0.2 can carry binary rounding
        /// error that the decimal columns of QD_TB_QingDan do not.
        /// </summary>
        private double zongHeTotalPrice;
        /// <summary>
        /// 综合的总合价
        /// </summary>
        public double ZongHeTotalPrice
        {
            get { return zongHeTotalPrice; }
            set { zongHeTotalPrice = value; }
        }


        private double zongHeUnitPrice;
        /// <summary>
        /// 综合的综合单价（即综合单价金额）
        /// </summary>
        public double ZongHeUnitPrice
        {
            get { return zongHeUnitPrice; }
            set { zongHeUnitPrice = value; }
        }

        private string qingDanName_OK;
        /// <summary>
        /// 该比该清单属于哪个清单下的明细（例如：分部分项清单，某某市政工程等等）
        /// </summary>
        public string QingDanName_OK
        {
            get { return qingDanName_OK; }
            set { qingDanName_OK = value; }
        } 

        private double unitPercent;
        /// <summary>
        /// 综合单价的百分比（报完的比例）
        /// </summary>
        public double UnitPercent
        {
            get { return unitPercent; }
            set { unitPercent = value; }
        }

        /// <summary>
        /// ShowUnitPercent is a separate string; setting UnitPercent does not refresh it, so the
        /// two must be written together.
        /// </summary>
        private string showUnitPercent;
        /// <summary>
        ///  综合单价的百分比（报完的比例）--显示字段
        /// </summary>
        public string ShowUnitPercent
        {
            get { return showUnitPercent; }
            set { showUnitPercent = value; }
        }

        private string jjcxId;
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
