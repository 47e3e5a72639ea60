/*
 * Holds a string list and a selected value for a selection window, and raises a change
 * notification when either is set. btnOk and btnQuit both only raise WindowClosed, so the caller
 * must read BtSel itself. Neither checks for a null event, so a handler has to be subscribed
 * before either button is used.
 */
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    /// <summary>
    /// 理货反面
    /// </summary>
    public class FmBtSelViewModel : ModelBase
    {
        #region  设置页面关闭委托
        public delegate void WindowClosed_Handler();
        public event WindowClosed_Handler WindowClosed;
        #endregion

        private ObservableCollection<string> btSelList;
        private string btSel;

        //底帮列表
        public ObservableCollection<string> BtSelList
        {
            get { return btSelList; }
            set { btSelList = value; OnPropertyChanged("BtSelList"); }
        }

        //绑定的选中值
        public string BtSel
        {
            get { return btSel; }
            set { btSel = value; OnPropertyChanged("BtSel"); }
        }

        #region 初始化

        public FmBtSelViewModel()
        {

        }


        #endregion

        #region 确定
        public void btnOk()
        {
            //开启反面配置
            this.WindowClosed();
        }
        #endregion

        #region 关闭
        public void btnQuit()
        {
            this.WindowClosed();
        }
        #endregion
    }

}
