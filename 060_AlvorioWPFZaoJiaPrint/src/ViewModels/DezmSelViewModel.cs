/*
 * Lets the user tick entries in a list of SelectableSummaryItem handed in by the caller, then
 * copies the ticked ones into DezmSelList. AllSelClick ticks every entry and NoAllSelClick flips
 * each one. OkClick rebuilds DezmSelList from the ticked entries and then closes the window.
 * QuitClick closes without touching DezmSelList. Both raise WindowClosed without a null check, so
 * a handler must be attached first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;
using System.Diagnostics;
using Alvorio.WPF.ZaoJia.Print.Models;

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    /// <summary>
    /// 打印时地磅信息选择ViewModel
    /// </summary>
    public class DezmSelViewModel : ModelBase, IDisposable
    {
        #region  设置页面关闭委托
        public delegate void WindowClosed_Handler();
        public event WindowClosed_Handler WindowClosed;
        #endregion

        private ObservableCollection<ZaoJia_GC_Zhys> dezmSelList;

        /// <summary>
        /// 地磅信息列表
        /// </summary>
        public ObservableCollection<ZaoJia_GC_Zhys> DezmSelList
        {
            get { return dezmSelList; }
            set { dezmSelList = value; OnPropertyChanged("DezmSelList"); }
        }
        /// <summary>
        /// 地磅查询总数
        /// </summary>
        public ObservableCollection<SelectableSummaryItem> DezmAllList
        {
            get;
            set;
        }

        #region 初始化

        public DezmSelViewModel(ObservableCollection<SelectableSummaryItem> DezmSel)
        {
            // The caller's collection is stored by reference, so tick changes and removals are
            // visible to the caller.
            DezmAllList = DezmSel;
            DezmSelList = new ObservableCollection<ZaoJia_GC_Zhys>();
        }

        #endregion

        #region 释放内存

        public void Dispose()
        {
            GC.Collect();
        }

        #endregion

        #region 全选与反选
        /// <summary>
        /// 表格全选
        /// </summary>
        public void AllSelClick()
        {
            try
            {
                if (DezmAllList != null && DezmAllList.Count > 0)
                {
                    // ToList is needed because ObservableCollection has no ForEach. Any exception
                    // is written to debug output and swallowed.
                    DezmAllList.ToList().ForEach(x => { x.IsChecked = true; });
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }
        /// <summary>
        /// 表格反选
        /// </summary>
        public void NoAllSelClick()
        {
            try
            {
                if (DezmAllList != null && DezmAllList.Count > 0)
                {
                    // Example: ticked, unticked, ticked becomes unticked, ticked, unticked.
                    DezmAllList.ToList().ForEach(x => { x.IsChecked = !x.IsChecked; });
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }

        #endregion

        #region 确定
        /// <summary>
        /// 确定
        /// </summary>
        public void OkClick()
        {
            //清空DezmSelList
            this.DezmSelList.Clear();
            // DezmSelList is cleared before this check, so pressing OK twice does not add
            // duplicates.
            if (DezmAllList.Count != 0)
            {
                //将选中的赋给DezmSelList
                DezmAllList.Where(x => x.IsChecked == true).ToList().ForEach(x => DezmSelList.Add(x));
                //加载的时候已经明确加载是一个地磅下的称重记录，点击确定，根据称重记录的id，获取到相关ZaoJia_GC_Zhys数据
                //和FromFM进行上下级赋值
                foreach (var dezm in DezmSelList)
                {
                    // Every selected entry takes the FromFm of the first entry in DezmAllList,
                    // which exists because Count is non-zero, even when that first entry is not
                    // ticked.
                    dezm.FromFm = DezmAllList[0].FromFm;
                }
            }
            //关闭选择窗口
            this.WindowClosed();
            // Dispose only calls GC.Collect, and it runs after the close handler returns.
            Dispose();
        }
        #endregion

        #region 关闭
        /// <summary>
        /// 取消
        /// </summary>
        public void QuitClick()
        {
            //关闭选择窗口
            this.WindowClosed();
            Dispose();
        }
        #endregion

        #region 单个选择
        /// <summary>
        /// 单个数据列表选择与取消
        /// </summary>
        /// <param name="obj"></param>
        private void IsSignle(SelectableSummaryItem obj)
        {
            if (DezmAllList.Count > 0)
            {
                // Removes the first entry whose ZHYS_ID matches obj's.
                var model = DezmAllList.Where(x => x.ZHYS_ID == obj.ZHYS_ID).FirstOrDefault();
                DezmAllList.Remove(model);
            }
        }
        #endregion

    }

}
