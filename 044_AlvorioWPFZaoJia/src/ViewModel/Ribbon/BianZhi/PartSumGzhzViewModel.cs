/*
 * Holds the rows of a summary grid and receives messages through IMessage. When ReceiveMessage
 * gets the one key it handles, ocDwhz is replaced by a new, empty collection, and any other key is
 * ignored. The constructor and edit handlers do nothing.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.V10;
using Alvorio.WPF.ZaoJia.Service.V10;
using Alvorio.WPF.ZaoJia.ViewModel.Generator;
using Interface;
using System;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.BianZhi
{
    public class PartSumGzhzViewModel : ModelBase,IMessage
    {
        private decimal sumTotalRmb;
        private ObservableCollection<ZaoJia_GC_Dwhz> _ocDwhz;
        public ObservableCollection<ZaoJia_GC_Dwhz> ocDwhz
        {
            get
            {
                return this._ocDwhz;
            }
            set
            {
                this._ocDwhz = value;
            }
        }

        #region 构造函数
        public PartSumGzhzViewModel()
        {
        }
        #endregion
        #region 编辑
        public void fgDwhzBeginningEdit(object sender, CellEditEventArgs e)
        {
        }

        public void fgDwhzCellEditEnded(CellEditEventArgs e)
        {
        }
        #endregion
        #region "IMessage 属性"

        /// <summary>
        /// Only Item1, the message key, is read, and the method returns true whether or not the key
        /// matched.
        /// </summary>
        public virtual bool ReceiveMessage(Tuple<string, Object> args)
        {
            switch (args.Item1)
            {
                case "历史价切换成功刷新人工汇总表":
                    // Assigning a fresh instance leaves the previous collection untouched instead
                    // of clearing it.
                    ocDwhz = new ObservableCollection<ZaoJia_GC_Dwhz>();
                    break;
                default:
                    break;
            }
            return true;
        }
        #endregion
    }
}
