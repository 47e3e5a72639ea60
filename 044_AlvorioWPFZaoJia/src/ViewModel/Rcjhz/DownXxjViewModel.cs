/*
 * Backs a price-statistics dialog. The constructor takes the shared city list from
 * AppModel.VmMain, uses its first entry as the province, and loads the second list through
 * DownXxjBusiness.GetArea, picking that list's first entry. AreaOrYearChanged turns null bounds on
 * each row into empty strings. btnDown_Click opens a progress window and checks the bounds of
 * every ticked row in order. It prints each valid row, shows a single message, clears lstXxjInfo
 * and marks the progress complete.
 */
using Alvorio.WPF.ZaoJia.Business;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.InfoCollect;
using Alvorio.WPF.ZaoJia.Common.Log;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print.XxjStatistic;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Win.CommandExtension;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// 下浮价统计的ViewModel
    /// </summary>
    public partial class DownXxjViewModel : ModelBase
    {
        private string _province;//省份

        private string _areas;//地区

        private string _xxjInfo;//专业名称

        private string _city;//城市

        private string _years;//年份

        private ObservableCollection<string> _lstCitys;//保存不同地区数据源,绑定combobox

        private ObservableCollection<string> _lstYear;//保存不同年份数据源,绑定combobox
        /// <summary>
        /// This public field can be written directly, which skips the SetValue call that the
        /// lstXxjInfo property makes.
        /// </summary>
        public ObservableCollection<XxjInfo> _lstXxjInfo;//保存地区，年份对应的所有信息
        /// <summary>
        /// Starts true and is set false only in AreaOrYearChanged.
        /// </summary>
        public bool FirstLoad = true;//第一次加载，判断地区、年份改变的事件要执行的内容

        public string province
        {
            get { return _province; }
            set { _province = value; }
        }
        public string areas
        {
            get { return _areas; }
            set { _areas = value; }
        }

        public string xxjInfo
        {
            get { return _xxjInfo; }
            set { _xxjInfo = value; }
        }
        public string city
        {
            get { return _city; }
            set { _city = value; }
        }
        public string years
        {
            get { return _years; }
            set { _years = value; }
        }
        /// <summary>
        /// 地区数据源
        /// </summary>
        public ObservableCollection<string> lstCitys
        {
            get { return _lstCitys; }
            // Besides storing the collection, the setter passes it to ModelBase.SetValue, as
            // lstYear and lstXxjInfo do.
            set { _lstCitys = value; SetValue(value); }
        }
        /// <summary>
        /// 年份数据源
        /// </summary>
        public ObservableCollection<string> lstYear
        {
            get { return _lstYear; }
            set { _lstYear = value; SetValue(value); }
        }
        /// <summary>
        /// 单项数据源
        /// </summary>
        public ObservableCollection<XxjInfo> lstXxjInfo
        {
            get { return _lstXxjInfo; }
            set { _lstXxjInfo = value; SetValue(value); }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public DownXxjViewModel()
        {
            this.lstCitys = AppModel.VmMain.ObsCity;
            // Count is read without a null check, so AppModel.VmMain.ObsCity must already be set
            // when this view model is built, and an empty list leaves province and the second list
            // unset.
            if (this.lstCitys.Count > 0)
            {
                this.province = this.lstCitys[0];
                this.GetArea();
            }
        }
        /// <summary>
        /// 获取地区
        /// </summary>
        public virtual void GetArea()
        {
            // GetArea may return null, so the null test below guards areas, which keeps its old
            // value when the list is null or empty.
            this.lstYear = DownXxjBusiness.GetArea(this.province);
            if (this.lstYear != null && this.lstYear.Count > 0)
            {
                this.areas = this.lstYear[0];
            }
        }
        public virtual void AreaOrYearChanged()
        {
            this.FirstLoad = false;
            // Reassigning the same reference sends it through the property setter, so SetValue
            // runs for the current rows.
            this.lstXxjInfo = _lstXxjInfo;
            // lstXxjInfo must be set before this call, because Count is read without a null check.
            if (this.lstXxjInfo.Count > 0)
            {

                foreach (XxjInfo item in this.lstXxjInfo)
                {
                    //判断XxjMax，XxjMin是否有值
                    if (string.IsNullOrEmpty(item.XxjMax))
                    {
                        item.XxjMax = "";
                    }
                    if (string.IsNullOrEmpty(item.XxjMin))
                    {
                        item.XxjMin = "";
                    }
                }
            }
        }
        /// <summary>
        /// 下浮价统计
        /// </summary>
        public void btnDown_Click()
        {
            // The progress window is handed to cpwvmLoop before any row is checked, and each
            // return below first sets EventStatus to Complete so the window can close.
            ProgressWinViewModel vm = new ProgressWinViewModel();
            vm.UpdateTitle($"下浮价统计中请稍等!");
            CommandProgressWinViewModelManager.cpwvmLoop.do_Event_EndInvoke(vm);
            // Becomes true once any ticked row has been printed, and it chooses between the two
            // closing messages after the loop.
            bool IsSave = false;
            // One printer instance is shared by every ticked row in this run.
            DownXxjPrint downXxj = new DownXxjPrint();
            foreach (XxjInfo item in this.lstXxjInfo)
            {
                //判断是否有勾选
                if (item.Xxjcheck)
                {
                    // Rows are checked in list order, so if rows 1 and 2 are ticked and row 2
                    // fails, row 1 has already been printed when the method returns.
                    if (string.IsNullOrEmpty(item.XxjMax) || string.IsNullOrEmpty(item.XxjMin))
                    {
                        MessageBoxResult ret = MessageBoxResult.Yes;
                        StringBuilder msg = new StringBuilder();
                        msg.Append($"注意：您填写的专业: {item.SpecialtyCombox} 的系数为空");
                        ret = MessageBox.Show
                            (msg.ToString(), @"确认信息", MessageBoxButton.OK, MessageBoxImage.Warning);
                        BusinessLog.Log_Business
                            (AppModel.VmMain.SysUserName + " 造价统计", msg.ToString());
                        // An OK-only box returns OK, so control reaches the else branch, which
                        // returns without clearing the rows.
                        if (MessageBoxResult.Yes == ret)
                        {
                            this.lstXxjInfo.Clear();
                            vm.EventStatus = ProgressEventStatus.Complete;
                            return;
                        }
                        else
                        {
                            vm.EventStatus = ProgressEventStatus.Complete;
                            return;
                        }
                    }
                    else
                    {
                        //判断下限是否是大于0的数
                        if (!double.TryParse(item.XxjMin, out double xxjMin) || xxjMin <= 0)
                        {
                            MessageBoxResult ret = MessageBoxResult.Yes;
                            string str = $"注意：您填写的专业: {item.SpecialtyCombox} 的系数过小!";
                            ret = MessageBox.Show
                                (str, @"确认信息", MessageBoxButton.OK, MessageBoxImage.Question);
                            BusinessLog.Log_Business(AppModel.VmMain.SysUserName + " 造价统计", str);

                            this.lstXxjInfo.Clear();
                            vm.EventStatus = ProgressEventStatus.Complete;
                            return;
                        }
                        // xxjMin from the check above is still in scope, so a minimum of "10" with
                        // a maximum of "5" is rejected, while a minimum and maximum of "3" pass.
                        if (!double.TryParse(item.XxjMax, out double xxjMax) || xxjMin > xxjMax)
                        {
                            MessageBoxResult ret = MessageBoxResult.Yes;
                            string str = $"注意：您填写的专业: {item.SpecialtyCombox},系数设置不正确，请重新输入";
                            ret = MessageBox.Show
                                (str, @"确认信息", MessageBoxButton.OK, MessageBoxImage.Question);
                            BusinessLog.Log_Business(AppModel.VmMain.SysUserName + " 造价统计", str);

                            this.lstXxjInfo.Clear();
                            vm.EventStatus = ProgressEventStatus.Complete;
                            return;
                        }
                    }
                    //专业为空的时候
                    if (item.SpecialtyCombox == string.Empty)
                    {
                        MessageBoxResult ret = MessageBoxResult.Yes;
                        string str = $"注意：您填写的专业: {item.SpecialtyCombox} 的系数为空";
                        ret = MessageBox.Show
                            (str, @"确认信息", MessageBoxButton.OK, MessageBoxImage.Question);
                        BusinessLog.Log_Business(AppModel.VmMain.SysUserName + " 造价统计", str);

                        this.lstXxjInfo.Clear();
                        vm.EventStatus = ProgressEventStatus.Complete;
                        return;
                    }

                    // The static XxjBusinessType flag is set to true before each row is printed.
                    DownXxjPrint.XxjBusinessType = true;
                    downXxj.PrintXxj(item);

                    IsSave = true;
                }
            }
            // If no row was ticked, or if ticked rows were skipped, the loop ends with IsSave
            // false, and the "no specialty selected" message is shown instead.
            if (IsSave)
            {
                MessageBoxResult ret = MessageBoxResult.Yes;
                string str = $"统计完毕!";
                ret = MessageBox.Show(str, "消息提示", MessageBoxButton.OK, MessageBoxImage.Information);
                this.lstXxjInfo.Clear();
                vm.EventStatus = ProgressEventStatus.Complete;
                return;
            }
            else
            {
                if (IsSave == false)
                {
                    MessageBoxResult ret = MessageBoxResult.Yes;
                    string str = $"没有选择专业，请先选择专业";
                    ret = MessageBox.Show(str, "消息提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    this.lstXxjInfo.Clear();
                    vm.EventStatus = ProgressEventStatus.Complete;
                    return;
                }
            }
        }
    }
}
