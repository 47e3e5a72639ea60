/*
 * Holds the view-model state for listing cost items of a project with their information prices,
 * plus the row type QtgcXxj_RcjHz that those lists hold. LoadData is virtual and its body is
 * empty, so ListRcj, ListMyRcj, ListMyRcj_All, Xmtree and the string fields stay unset until an
 * override or a caller fills them. Each setter only stores its value and calls no notification
 * method.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class QqtgcXXJViewModel : ModelBase
    {

        public QqtgcXXJViewModel()
        {
           
        }

        /// <summary>
        /// 缓存类型
        /// </summary>
        string m_TzFs = "价格信息";

        /// <summary>
        /// 已选投标方式
        /// </summary>
        public string SelTzfs
        {
            get { return m_TzFs; }
            set
            {
                m_TzFs = value;
            }
        }    

        /// <summary>
        /// 当前工程下的材料 
        /// </summary>
        public List<CostLineItem> ListRcj { get; set; }

        /// <summary>
        /// RcjLb and LbIndex are public fields, not properties, so WPF binding cannot reach them.
        /// They have the same types as the last two parameters of LoadData.
        /// </summary>
        public RcjLeibie RcjLb;
        public int LbIndex;

        public ObservableCollection<ZaoJia_Property> Xmtree { get; set; }
        public ZaoJia_Property SelectedDwgc { get; set; }

         /// <summary>
        /// 当前工程下已有的当前材料
        /// </summary>
        List<QtgcXxj_RcjHz> _ListMyRcj;
        public List<QtgcXxj_RcjHz> ListMyRcj
        {
            get
            {
                return _ListMyRcj;
            }
            set
            {
                _ListMyRcj = value;
            }
        }
        /// <summary>
        /// A public field beside ListMyRcj; nothing here keeps the two lists in step.
        /// </summary>
        public List<QtgcXxj_RcjHz> ListMyRcj_All;
        public string YgzJsfs, YgzCsfs,YgzJsfs_Qt;

        /// <summary>
        /// 加载签收/投标/工程下 信息记录
        /// </summary>
        public virtual void LoadData(XmProject_Data _XMData, ZaoJia_Property _Dwgc, RcjLeibie _RcjLb, int _LbIndex)
        {
        }

        private void LoadDataGC(CostLineItem p)
        {

        }
    }


    public partial class QtgcXxj_RcjHz : ModelBase
    {
       
        /// <summary>
        /// 材料类别
        /// </summary>
        public CostLineItem RcjHz { get; set; }

        /// <summary>
        /// Both prices start at 0 and are stored apart; nothing here works out XinXiJiaHs from
        /// XinXiJia.
        /// </summary>
        decimal _XinxijiaCl = 0;
        /// <summary>
        /// 信息价
        /// </summary>
        public decimal XinXiJia
        {
            get
            {
                return _XinxijiaCl;
            }
            set
            {
                _XinxijiaCl = value;
            }
        }
        decimal _XinxijiaClHs = 0;
        /// <summary>
        /// 信息价（含税）
        /// </summary>
        public decimal XinXiJiaHs
        {
            get
            {
                return _XinxijiaClHs;
            }
            set
            {
                _XinxijiaClHs = value;
            }
        }

        bool _sel;
        /// <summary>
        /// Selection flag for the row, false by default.
        /// </summary>
        public bool Sel
        {
            get
            {
                return _sel;
            }
            set
            {
                _sel = value;
            }
        }



    }



}
