using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 清单
    /// 一个清单下面有多个清单子项
    /// 多个清单 = 一个清单项   -->一个单位工程
    /// </summary>
    public class QingBiao_Date_QingDanItem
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
            // DanWeiGCNo links this item to its unit project. Nothing here checks that the project
            // exists.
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
        /// 工程量
        /// </summary>
        private string _Quantity;

        /// <summary>
        /// 工程量
        /// </summary>
        public string Quantity
        {
            // Quantity is a string, not a number, so it must be parsed before use. Empty or
            // non-numeric text is not rejected here and will fail only at the parse.
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        /// <summary>
        /// 计量单位
        /// </summary>
        private string _Unit;

        /// <summary>
        /// 计量单位
        /// </summary>
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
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
            // The comprehensive unit price is also held as text. If quantity is "2.5" and price is
            // "100.00", any total (250.00) has to be computed by the caller after parsing both.
            get { return _ZongHeUnitPrice; }
            set { _ZongHeUnitPrice = value; }
        }



     

    }
}
