using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// A row comparing bid unit and total prices of one bill item, keyed by Row_ID.
    /// </summary>
    public partial class QingBiao_Data_KzjBj_TbDj
    {

        /// <summary>
        /// 三级表Rowid
        /// </summary>
        private long _row_id;

        /// <summary>
        /// 三级表Rowid
        /// </summary>
        public long Row_ID
        {
            // Row_ID is a long defaulting to 0, so an unset row reads as id 0 rather than null.
            // Treat 0 as "not assigned" only if no real row can use it.
            get { return _row_id; }
            set { _row_id = value; }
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
            get { return _QingDanNO; }
            set { _QingDanNO = value; }
        }

        /// <summary>
        /// 单位工程编号
        /// </summary>
        private string _DanWeiGCNO;

        /// <summary>
        /// 单位工程编号
        /// </summary>
        public string DanWeiGCNO
        {
            get { return _DanWeiGCNO; }
            set { _DanWeiGCNO = value; }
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
        /// 项目特征
        /// </summary>
        private string _XiangMuTZ;

        /// <summary>
        /// 项目特征
        /// </summary>
        public string XiangMuTZ
        {
            get { return _XiangMuTZ; }
            set { _XiangMuTZ = value; }
        }

        /// <summary>
        /// 单位工程名称
        /// </summary>
        private string _DanWeiGCName;

        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string DanWeiGCName
        {
            get { return _DanWeiGCName; }
            set { _DanWeiGCName = value; }
        }

        /// <summary>
        /// 综合合价
        /// </summary>
        private string _ZongHeTotalPrice;

        /// <summary>
        /// 综合合价
        /// </summary>
        public string ZongHeTotalPrice
        {
            // The total and unit prices are stored separately as text. Nothing here keeps total
            // equal to unit times quantity.
            get { return _ZongHeTotalPrice; }
            set { _ZongHeTotalPrice = value; }
        }

        /// <summary>
        /// 综合单价
        /// </summary>
        private string _ZongHeUnitPrice;

        /// <summary>
        /// 综合单价
        /// </summary>
        public string ZongHeUnitPrice
        {
            get { return _ZongHeUnitPrice; }
            set { _ZongHeUnitPrice = value; }
        }

        /// <summary>
        /// 用户修改后的清单档内名称，用作判断是否修改过清单名称
        /// </summary>
        private string _QingDanName_OK;

        /// <summary>
        /// 用户修改后的清单档内名称，用作判断是否修改过清单名称
        /// </summary>
        public string QingDanName_OK
        {
            // QingDanName_OK is compared with QingDanName to tell whether the name was changed. It
            // is null until set, so a null value should not be read as "changed".
            get { return _QingDanName_OK; }
            set { _QingDanName_OK = value; }
        }

        /// <summary>
        /// 单独一项的百分比
        /// </summary>
        private double _UnitPercent;

        /// <summary>
        /// 单独一项的百分比
        /// </summary>
        public double UnitPercent
        {
            // UnitPercent is a double used for calculation. For 0.12 it holds 0.12, with no
            // percent sign and no scaling by 100.
            get { return _UnitPercent; }
            set { _UnitPercent = value; }
        }

        /// <summary>
        /// '0.12'这种百分比（不过那个百分号是单独一个表管理的，这个只有数值）
        /// </summary>
        private string _ShowUnitPercent;

        /// <summary>
        /// '0.12'这种百分比（不过那个百分号是单独一个表管理的，这个只有数值）
        /// </summary>
        public string ShowUnitPercent
        {
            // ShowUnitPercent is the text form, such as "0.12", and is set independently of
            // UnitPercent. Keep the two in step by hand.
            get { return _ShowUnitPercent; }
            set { _ShowUnitPercent = value; }
        }

    }
}
