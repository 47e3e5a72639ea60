/*
 * Represents one selectable row of a bill listing for printing: a selection flag, several id and
 * marker fields that place the row, and text and decimal amounts whose properties carry
 * PrintSource attributes. The class derives from ModelBase and is declared partial. Subscribers to
 * CheckValueChanged are kept in a private delegate field through custom add and remove accessors.
 * Every property here is a plain stored value, and its setter assigns without validation or
 * recalculation.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public partial class SelectableBillItem : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        /// <summary>
        /// Backing multicast delegate for CheckValueChanged. It stays null until the first handler
        /// is added, so any code that invokes it must check for null first.
        /// </summary>
        private EventHandler chVschecked;
        /// <summary>
        /// Defaults to true, so every new row starts out selected.
        /// </summary>
        private bool _issel = true;
        //清单项目
        private string xh;
        /// <summary>
        /// These three int fields start at 0, so an id that was never assigned reads as 0.
        /// </summary>
        private int _ysid;
        private int _PYsid;
        private int _fbcch;
        private string _zybj;
        private string bh;
        private string mc;
        private string qdtz;
        private string dw;
        /// <summary>
        /// All quantity and money fields are decimal, which gives exact base-10 sums for currency
        /// amounts, and each starts at 0.
        /// </summary>
        private decimal yssl;
        private decimal zhdj;
        private decimal zhhj;
        private decimal rgf;
        private decimal clf;
        private decimal zcf;
        private decimal fcf;
        private decimal jxf;
        private decimal glf;
        private decimal lr;


        #region 事件
        /// <summary>
        /// 参照值发生改变
        /// </summary>
        public event EventHandler CheckValueChanged//单选框选择事件
        {
            add
            {
                // Combining with += appends the handler, so adding the same handler twice makes it
                // run twice each time the event is raised.
                chVschecked += value;
            }
            remove
            {
                // Removing with -= takes out the last matching occurrence, and removing a handler
                // that was never added leaves the list unchanged without throwing.
                chVschecked -= value;
            }
        }
        #endregion
        #region 属性
        /// <summary>
        /// 选择
        /// </summary>
        public bool IsSel
        {
            get
            {
                return _issel;
            }
            set
            {
                _issel = value;
            }
        }
        /// <summary>
        /// 序号
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("序号", "Xh", 2, 0)]
        public string Xh
        {
            get
            {
                return xh;
            }
            set
            {
                xh = value;
            }
        }
        /// <summary>
        /// 预算ID
        /// </summary>
        public int Ysid
        {
            // Unlike the surrounding display fields, Ysid, PYsid, Fbcch, Zybj and IsSel carry no
            // PrintSource attribute.
            get
            {
                return _ysid;
            }
            set
            {
                _ysid = value;
            }
        }
        /// <summary>
        /// 取费工程预算id
        /// </summary>
        public int PYsid
        {
            get
            {
                return _PYsid;
            }
            set
            {
                _PYsid = value;
            }
        }
        /// <summary>
        /// 部分项费用行ID
        /// </summary>
        public int Fbcch
        {
            get
            {
                return _fbcch;
            }
            set
            {
                _fbcch = value;
            }
        }
        /// <summary>
        /// 主要标记，L是部分项|Q清单|F费用
        /// </summary>
        public string Zybj
        {
            get
            {
                return _zybj;
            }
            // The setter accepts any string, including null or lower-case letters, and nothing
            // here checks it against the L, Q and F markers.
            set
            {
                _zybj = value;
            }
        }
        /// <summary>
        /// 编号
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("编号", "Bh", 2, 0)]
        public string Bh
        {
            get
            {
                return bh;
            }
            set
            {
                bh = value;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("名称", "Mc", 2, 0)]
        public string Mc
        {
            // Mc, Bh and the other string fields start as null, so code that reads them before
            // they are assigned gets null.
            get
            {
                return mc;
            }
            set
            {
                mc = value;
            }
        }
        /// <summary>
        /// 清单特征
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("清单特征", "Qdtz", 2, 0)]
        public string Qdtz
        {
            get
            {
                return qdtz;
            }
            set
            {
                qdtz = value;
            }
        }
        /// <summary>
        /// 单位
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("单位", "Dw", 2, 0)]
        public string Dw
        {
            get
            {
                return dw;
            }
            set
            {
                dw = value;
            }
        }
        /// <summary>
        /// 预算数量
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("预算数量", "Yssl", 2, 0)]
        public decimal Yssl
        {
            get
            {
                return yssl;
            }
            // Yssl, Zhdj and Zhhj are each stored as given, and Zhhj is not computed here from
            // Yssl times Zhdj, so a caller that changes one must update the others. For example,
            // changing Yssl from 2 to 3 while Zhdj is 10 leaves Zhhj at 20.
            set
            {
                yssl = value;
            }
        }
        /// <summary>
        /// 综合单价
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("综合单价", "Zhdj", 2, 0)]
        public decimal Zhdj
        {
            get
            {
                return zhdj;
            }
            set
            {
                zhdj = value;
            }
        }
        /// <summary>
        /// 综合合价
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("综合合价", "Zhhj", 2, 0)]
        public decimal Zhhj
        {
            get
            {
                return zhhj;
            }
            set
            {
                zhhj = value;
            }
        }
        /// <summary>
        /// 人工费
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("人工费", "Rgf", 2, 0)]
        public decimal Rgf
        {
            get
            {
                return rgf;
            }
            // Rgf through Lr are separate components, and this class keeps no running total of
            // them, so any summing is left to the caller.
            set
            {
                rgf = value;
            }
        }
        /// <summary>
        /// 材料费
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("材料费", "Clf", 2, 0)]
        public decimal Clf
        {
            get
            {
                return clf;
            }
            set
            {
                clf = value;
            }
        }
        /// <summary>
        /// 主材费
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("主材费", "Zcf", 2, 0)]
        public decimal Zcf
        {
            get
            {
                return zcf;
            }
            set
            {
                zcf = value;
            }
        }
        /// <summary>
        /// 辅材费
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("辅材费", "Fcf", 2, 0)]
        public decimal Fcf
        {
            get
            {
                return fcf;
            }
            set
            {
                fcf = value;
            }
        }
        /// <summary>
        /// 机械费
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("机械费", "Jxf", 2, 0)]
        public decimal Jxf
        {
            get
            {
                return jxf;
            }
            set
            {
                jxf = value;
            }
        }
        /// <summary>
        /// 管理费
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("管理费", "Glf", 2, 0)]
        public decimal Glf
        {
            get
            {
                return glf;
            }
            set
            {
                glf = value;
            }
        }
        /// <summary>
        /// 利润
        /// </summary>
        [Alvorio.WPF.ZaoJia.Common.Attributes.PrintSource("利润", "Lr", 2, 0)]
        public decimal Lr
        {
            get
            {
                return lr;
            }
            // This setter, like every other one here, accepts zero and negative values without
            // complaint.
            set
            {
                lr = value;
            }
        }
        #endregion
    }
}
