/*
 * Holds a CostItem3 source record with tax and processing flags, plus a list of QdModel rows from
 * which a checked subset is filtered. GcItems keeps the rows of two command types, ListSelQd keeps
 * the checked ones among them, and SelectedItem reads the first of those. Setting SelectedItem
 * checks a row and raises OnCheck, so subscribers hear of each newly checked row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Interface.BLL.DaYsj;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Caliburn.Micro;



namespace Alvorio.WPF.ZaoJia.Core.Model
{
    /// <summary>
    /// 当前工作内是让我处理的转换资源
    /// </summary>
    public partial class GzyczModel : ModelBase
    {
        #region 属性
        /// <summary>
        /// A row built with no arguments keeps IsTaxIncluded and Deal true; the record constructors
        /// replace IsTaxIncluded with btx, which defaults to false.
        /// </summary>
        public  bool IsTaxIncluded { set; get; } = true;
        public bool Deal { get; set; } = true;
        public CostItem3 SourceRecord { set; get; } = null;

        public ZaoJia_GC_Azfyjs TaxFeeSource { set; get; } = null;

        public QdModel SelectedItem
        {
            set
            {
                // A value not in GcItems, including null, is ignored, and an already checked row
                // returns early, so OnCheck fires only when a row goes from unchecked to checked.
                if (GcItems != null && GcItems.Contains(value) == true)
                {
                    if (value.IsChecked == true)
                        return;
                    value.IsChecked = true;
                  if(OnCheck!=null)
                        OnCheck(this, new EventCheckBoxArgs(value));

                }

            }
            get
            {
                // Returns the first checked row in QdItems order, or null when none is checked;
                // each read filters QdItems twice.
                if (ListSelQd == null || ListSelQd.Count == 0)
                    return null;
                else
                    return ListSelQd[0];
            }
        }

        public List<QdModel> ListSelQd
        {
            get { return GcItems.FindAll(o => { return o.IsChecked == true; }); }
        }

        public List<QdModel> GcItems
        {
            get
            {

                return QdItems.FindAll(o => o.CommandType == ZaoJiaConstCommon.EC_CMD_TYPE_TJ_XIAOJI_FX || o.CommandType ==ZaoJiaConstCommon.EC_CMD_TYPE_TJ_XIAOJI_GC);
            }
        }

        public List<QdModel> QdItems { get; } = new List<QdModel>();
        #endregion
        #region 事件
        public delegate void CheckBoxEvent(object sender, EventCheckBoxArgs e);
        public event CheckBoxEvent OnCheck;

        #endregion

        #region 构造函数
        /// <summary>
        /// A row with no source record yet (the province rows BsfModel and GzyczModel_Hun are made this way).
        /// </summary>
        public GzyczModel()
        {
        }

        public GzyczModel(CostItem3 _zhys, bool btx = false)
        {
            this.SourceRecord = _zhys;
            this.IsTaxIncluded = btx;
        }
        /// <summary>
        /// Unlike the two-argument overload, which leaves Deal at its initializer value true, this
        /// one sets Deal from bDeal, whose default is false.
        /// </summary>
        public GzyczModel(CostItem3 _zhys, bool btx = false, bool bDeal = false)
        {
            this.SourceRecord = _zhys;
            this.IsTaxIncluded = btx;
            Deal = bDeal;
        }

        #endregion




    }




}
