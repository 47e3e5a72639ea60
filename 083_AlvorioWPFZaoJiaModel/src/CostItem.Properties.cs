/*
 * Holds one cost row as a plain data object made of identifying strings and integers, descriptive
 * text and decimal amounts, with no calculation between them. Id, ParentId, DetailId, LibraryId
 * and SerialNo are auto-properties that start as null or 0. Every other value has a backing field
 * that starts as an empty string or 0.00m. Those setters store a new value only when it differs
 * from the stored one, and they raise no notification, so callers read back what they assigned,
 * subject to decimal equality.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 支出表_资料表（大工）_实体类
    /// </summary>
    public partial class CostItem : ModelBase, IKey
    {


        /// <summary>
        /// 定额子id
        /// </summary>	
        public string DetailId { get; set; }

        /// <summary>
        /// 材料用量实体类的主键
        /// </summary>	
        public int LibraryId { get; set; }

        /// <summary>
        /// 父键
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 专业ID
        /// </summary>
        public string SerialNo { get; set; }


        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }


        /// <summary>
        /// Starts as an empty string, so a new object reports "" rather than null. Assigning null
        /// is accepted and stored, because string inequality handles null on either side.
        /// </summary>
        private string _Debh = "";
        /// <summary>
        /// 子定额编号
        /// </summary>	
        public string Debh
        {
            get { return _Debh; }
            set
            {
                // String != compares ordinal content, so assigning an equal string held in a
                // different instance keeps the existing instance.
                if (_Debh != value)
                {
                    _Debh = value;
                }
            }
        }
        private string _Demc = "";
        /// <summary>
        /// 子定额名称
        /// </summary>	
        public string Demc
        {
            get { return _Demc; }
            set
            {
                if (_Demc != value)
                {
                    _Demc = value;
                }
            }
        }
        private string _Unit = "";
        /// <summary>
        /// 单位
        /// </summary>	
        public string Unit
        {
            get { return _Unit; }
            set
            {
                if (_Unit != value)
                {
                    _Unit = value;
                }
            }
        }
        /// <summary>
        /// Starts at 0.00m, a decimal with scale two, which formats as "0.00" until a different
        /// value is stored.
        /// </summary>
        private decimal _Quantity = 0.00m;
        /// <summary>
        /// 数量
        /// </summary>	
        public decimal Quantity
        {
            get { return _Quantity; }
            set
            {
                // Decimal equality ignores scale. Assigning 0m compares equal to 0.00m, so the
                // field keeps 0.00m and still prints "0.00". Assigning 1.5m differs, so 1.5m is
                // stored and prints "1.5".
                if (_Quantity != value)
                {
                    _Quantity = value;
                }
            }
        }
        /// <summary>
        /// No range is enforced, so negative weights are stored unchanged.
        /// </summary>
        private decimal _Weight = 0.00m;
        /// <summary>
        /// 权重
        /// </summary>	
        public decimal Weight
        {
            get { return _Weight; }
            set
            {
                if (_Weight != value)
                {
                    _Weight = value;
                }
            }
        }
        /// <summary>
        /// Qfid and Kind are plain ints starting at 0, so an unset value cannot be told apart from
        /// an explicit 0. No set of allowed values is checked.
        /// </summary>
        private int _Qfid = 0;
        /// <summary>
        /// QFID
        /// </summary>	
        public int Qfid
        {
            get { return _Qfid; }
            set
            {
                if (_Qfid != value)
                {
                    _Qfid = value;
                }
            }
        }
        /// <summary>
        /// This amount and each one down to ActualPrice is stored on its own. Nothing in this class
        /// sums or derives one from another, so related amounts stay consistent only if callers
        /// assign them that way.
        /// </summary>
        private decimal _DistributionFee = 0.00m;
        /// <summary>
        /// 施方
        /// </summary>	
        public decimal DistributionFee
        {
            get { return _DistributionFee; }
            set
            {
                if (_DistributionFee != value)
                {
                    _DistributionFee = value;
                }
            }
        }
        private decimal _SubcontractCost = 0.00m;
        /// <summary>
        /// 辅助生产
        /// </summary>	
        public decimal SubcontractCost
        {
            get { return _SubcontractCost; }
            set
            {
                if (_SubcontractCost != value)
                {
                    _SubcontractCost = value;
                }
            }
        }
        private decimal _SubcontractFee = 0.00m;
        /// <summary>
        /// 辅助生产费
        /// </summary>	
        public decimal SubcontractFee
        {
            get { return _SubcontractFee; }
            set
            {
                if (_SubcontractFee != value)
                {
                    _SubcontractFee = value;
                }
            }
        }
        private decimal _SupplierCost = 0.00m;
        /// <summary>
        /// 供应商给
        /// </summary>	
        public decimal SupplierCost
        {
            get { return _SupplierCost; }
            set
            {
                if (_SupplierCost != value)
                {
                    _SupplierCost = value;
                }
            }
        }
        private decimal _SupplierFee = 0.00m;
        /// <summary>
        /// 供应商给费
        /// </summary>	
        public decimal SupplierFee
        {
            get { return _SupplierFee; }
            set
            {
                if (_SupplierFee != value)
                {
                    _SupplierFee = value;
                }
            }
        }
        private decimal _ActualPrice = 0.00m;
        /// <summary>
        /// 实际预计
        /// </summary>	
        public decimal ActualPrice
        {
            get { return _ActualPrice; }
            set
            {
                if (_ActualPrice != value)
                {
                    _ActualPrice = value;
                }
            }
        }
        private int _Kind = 0;
        /// <summary>
        /// 类型引用值
        /// </summary>	
        public int Kind
        {
            get { return _Kind; }
            set
            {
                if (_Kind != value)
                {
                    _Kind = value;
                }
            }
        }

        /// <summary>
        /// Labour, material and machine fees use the same compare-then-assign pattern. If 12.5m is
        /// stored, assigning 12.50m compares equal, so 12.5m is kept and the displayed scale
        /// reflects the earlier value.
        /// </summary>
        private decimal _LaborFee = 0.00m;
        /// <summary>
        /// 人工费
        /// </summary>	
        public decimal LaborFee
        {
            get { return _LaborFee; }
            set
            {
                if (_LaborFee != value)
                {
                    _LaborFee = value;
                }
            }
        }
        private decimal _MaterialFee = 0.00m;
        /// <summary>
        /// 材料费
        /// </summary>	
        public decimal MaterialFee
        {
            get { return _MaterialFee; }
            set
            {
                if (_MaterialFee != value)
                {
                    _MaterialFee = value;
                }
            }
        }
        private decimal _MachineFee = 0.00m;
        /// <summary>
        /// 机械费
        /// </summary>	
        public decimal MachineFee
        {
            get { return _MachineFee; }
            set
            {
                if (_MachineFee != value)
                {
                    _MachineFee = value;
                }
            }
        }
    }
}
