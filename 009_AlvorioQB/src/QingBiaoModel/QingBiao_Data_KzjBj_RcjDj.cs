using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// A row for comparing the labour, material, machine and overhead unit prices of one bill item.
    /// It holds raw values and display values side by side.
    /// </summary>
    public class QingBiao_Data_KzjBj_RcjDj
    {
        /// <summary>
        /// 清单编码
        /// </summary>
        private string _QingDanNO;

        /// <summary>
        /// 清单编码
        /// </summary>
        public string QingDanNO
        {
            // QingDanNO together with DanWeiGCNO identifies the row. The same bill code can appear
            // under several unit projects, so neither field is unique on its own.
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
        /// 工程量
        /// </summary>
        private string _Quantity;

        /// <summary>
        /// 工程量
        /// </summary>
        public string Quantity
        {
            // Quantity stays as text. An empty string or null is passed through unchanged.
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        /// <summary>
        /// 材料单价
        /// </summary>
        private string _MaterialUnitPrice;

        /// <summary>
        /// 材料单价
        /// </summary>
        public string MaterialUnitPrice
        {
            // The four raw unit prices are independent strings. No total is derived from them
            // here, so a sum such as 10 + 20 + 5 + 3 = 38 must be computed by the caller after
            // parsing.
            get { return _MaterialUnitPrice; }
            set { _MaterialUnitPrice = value; }
        }

        /// <summary>
        /// 人工单价
        /// </summary>
        private string _LaborUnitPrice;

        /// <summary>
        /// 人工单价
        /// </summary>
        public string LaborUnitPrice
        {
            get { return _LaborUnitPrice; }
            set { _LaborUnitPrice = value; }
        }

        /// <summary>
        /// 机械单价
        /// </summary>
        private string _MachineUnitPrice;

        /// <summary>
        /// 机械单价
        /// </summary>
        public string MachineUnitPrice
        {
            get { return _MachineUnitPrice; }
            set { _MachineUnitPrice = value; }
        }

        /// <summary>
        /// 管理单价
        /// </summary>
        private string _OverheadUnitPrice;

        /// <summary>
        /// 管理单价
        /// </summary>
        public string OverheadUnitPrice
        {
            // The overhead price is kept separate from the other three, so that callers can
            // compare it on its own.
            get { return _OverheadUnitPrice; }
            set { _OverheadUnitPrice = value; }
        }



        /// <summary>
        /// 展示用的材料单价
        /// </summary>
        private string _showmaterialUP;

        /// <summary>
        /// 展示用的材料单价
        /// </summary>
        public string ShowMaterialUnitPrice
        {
            // The Show* fields are separate display copies, not derived from the raw prices.
            // Changing MaterialUnitPrice does not update ShowMaterialUnitPrice, so set both.
            get { return _showmaterialUP; }
            set { _showmaterialUP = value; }
        }

        /// <summary>
        /// 展示用的人工单价
        /// </summary>
        private string _showlaborUP;

        /// <summary>
        /// 展示用的人工单价
        /// </summary>
        public string ShowLaborUnitPrice
        {
            get { return _showlaborUP; }
            set { _showlaborUP = value; }
        }

        /// <summary>
        /// 展示用的机械单价
        /// </summary>
        private string _showmachineUP;

        /// <summary>
        /// 展示用的机械单价
        /// </summary>
        public string ShowMachineUnitPrice
        {
            get { return _showmachineUP; }
            set { _showmachineUP = value; }
        }

        /// <summary>
        /// 展示用的管理费单价
        /// </summary>
        private string _showoverheadUP;

        /// <summary>
        /// 展示用的管理费单价
        /// </summary>
        public string ShowOverheadUnitPrice
        {
            // Like the other display fields, this one should be used for output only and never for
            // arithmetic.
            get { return _showoverheadUP; }
            set { _showoverheadUP = value; }
        }
    }
}
