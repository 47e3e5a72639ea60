/*
 * Holds the editable fields of one cost item: code, names, unit, bid unit price, quantity,
 * accepted quantity, a selection flag and an integer id, plus references to rows of quantity-list
 * models. Each property reads and writes its own backing field with no validation or side effect,
 * so callers may set values in any order. The constructor fills the scalar fields with neutral
 * defaults (empty text, zero amounts and a true selection flag) before any caller assigns real
 * values.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class CostItemEditor : ModelBase
    {
        private string _bh;

        private string _mc;

        private string _fymc;
        private string _dw;

        private decimal _tbdj;

        private decimal _sl;


        private bool _xz;


        private int _deid;


        private string _jxbh;

        private decimal _yssl;

        public string Code
        {
            get
            {
                return _bh;
            }

            set
            {
                _bh = value;
            }
        }

        public string Name
        {
            get
            {
                return _mc;
            }

            set
            {
                _mc = value;
            }
        }

        public string CostName
        {
            get
            {
                return _fymc;
            }

            set
            {
                _fymc = value;
            }
        }

        public string Unit
        {
            get
            {
                return _dw;
            }

            set
            {
                _dw = value;
            }
        }

        /// <summary>
        /// Stored as entered; no total is derived from this price and Quantity anywhere in this
        /// class.
        /// </summary>
        public decimal BidUnitPrice
        {
            get
            {
                return _tbdj;
            }

            set
            {
                _tbdj = value;
            }
        }

        public decimal Quantity
        {
            get
            {
                return _sl;
            }

            set
            {
                _sl = value;
            }
        }

        /// <summary>
        /// Starts true from construction, so a new item counts as selected until a caller clears
        /// it.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _xz;
            }

            set
            {
                _xz = value;
            }
        }

        public int Deid
        {
            get
            {
                return _deid;
            }

            set
            {
                _deid = value;
            }
        }

        public string ModelCode
        {
            get
            {
                return _jxbh;
            }

            set
            {
                _jxbh = value;
            }
        }

        /// <summary>
        /// The constructor does not set this, so it holds the decimal default of zero until
        /// assigned.
        /// </summary>
        public decimal AcceptedQuantity
        {
            get
            {
                return _yssl;
            }

            set
            {
                _yssl = value;
            }
        }



        #region 清单

        /// <summary>
        /// Settable reference to one row; it starts null because the constructor never assigns it.
        /// </summary>
        public QdModel SelectedQuantityItem
        {
            get;
            set;
        }

        /// <summary>
        /// This and the next two lists are get-only, so only a constructor or initializer of this
        /// class could give them a value.
        /// </summary>
        public List<QdModel> ListSelQd
        {
            get;
        }

        public List<QdModel> QuantityItems
        {
            get;
        }

        public List<QdModel> ProjectItems
        {
            get;
        }

        #endregion


        /// <summary>
        /// Sets every scalar property except AcceptedQuantity to a fixed default, overwriting
        /// nothing since the fields are fresh.
        /// </summary>
        public CostItemEditor(ZaoJia_Property dwgc, string dekid, string jjff)
        {
            Code = "";
            Name = "";
            CostName = "";

            Unit = "";
            BidUnitPrice = 0;
            Quantity = 0;
            IsSelected = true;
            Deid = 0;
            ModelCode = "";
        }
    }
}
