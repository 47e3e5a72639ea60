using System.Collections.Generic;
using System.Windows;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Persistent;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config;
using Alvorio.WPF.ZaoJia.Assert;

namespace Alvorio.Provice.ZenbeNo.Ribbon
{
    using MessageBoxWindow = Alvorio.WPF.ZaoJia.Common.MessageBoxEx;
    /// <summary>
    /// Adds the regional tender identifiers to the base settings, kept in EvdebexBasicSetExpand.
    /// </summary>
    public class SettingsViewModel_Hun : SettingsViewModel
    {

        public List<UserEvdebex_Basic_Expand> EvdebexBasicSetExpand { get; set; }


        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="n"></param>
        public override void LoadData(int n)
        {
            // Base settings load first. This list is then rebuilt on every call, so earlier edits
            // to it are replaced.
            base.LoadData(n);

            // Each value is read from the "Expand" configuration under its Evdebex_Name with a "Hun_"
            // prefix, e.g. "Hun_contractSection".
            Zfbz info = new Zfbz();
            info.SetConfiguration("Expand");

            this.EvdebexBasicSetExpand = new List<UserEvdebex_Basic_Expand> {
                new UserEvdebex_Basic_Expand { Part_Name = "招标编号",   Evdebex_Name = "bidsectionCode",       Evdebex_SName = "bidsectionCode",     Evdebex_Value = info.GetConfigurations("Hun_bidsectionCode") },
                new UserEvdebex_Basic_Expand { Part_Name = "工程编码",   Evdebex_Name = "engProjectCode",       Evdebex_SName = "engProjectCode",     Evdebex_Value = info.GetConfigurations("Hun_engProjectCode") },
                new UserEvdebex_Basic_Expand { Part_Name = "任务书编码", Evdebex_Name = "aimbookCode",          Evdebex_SName = "aimbookCode",        Evdebex_Value = info.GetConfigurations("Hun_aimbookCode") },
                new UserEvdebex_Basic_Expand { Part_Name = "清标报告书", Evdebex_Name = "examReportCode",       Evdebex_SName = "examReportCode",     Evdebex_Value = info.GetConfigurations("Hun_examReportCode") },
                new UserEvdebex_Basic_Expand { Part_Name = "评标报告书", Evdebex_Name = "evalCommitteeCode",    Evdebex_SName = "evalCommitteeCode",  Evdebex_Value = info.GetConfigurations("Hun_evalCommitteeCode") },
                new UserEvdebex_Basic_Expand { Part_Name = "合同段",   Evdebex_Name = "contractSection",       Evdebex_SName = "contractSection",    Evdebex_Value = info.GetConfigurations("Hun_contractSection") },
                new UserEvdebex_Basic_Expand { Part_Name = "标段名称",   Evdebex_Name = "bidsectionName",      Evdebex_SName = "bidsectionName",     Evdebex_Value = info.GetConfigurations("Hun_bidsectionName") },
                                    };
            
          
        }

        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="isRegZy"></param>
        protected override void SaveConfig(bool isRegZy = true)
        {
            // Base settings are saved first. The extra identifiers are then stored as a separate
            // "evdebexExpandServ"/"SWITCH" entry.
            base.SaveConfig(isRegZy);

            #region 系统配置
            //系统配置-扩展配置
            ComposeService.SaveConfigData(this.EvdebexBasicSetExpand, "evdebexExpandServ", "SWITCH");
            #endregion
        }


        /// <summary>
        /// 默认
        /// </summary>

        public override void LoadDefault()
        {
            // Nothing is deleted unless the user confirms with OK.
            if (MessageBoxWindow.Show("确定要将配置恢复到默认吗？", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Only the stored extra identifiers are removed. The base LoadDefault is not
                // called here and EvdebexBasicSetExpand is not reloaded.
                ComposeService.DeleteConfigData("evdebexExpandServ", "SWITCH");

            }
        }

        private void AddEvdebexBasicCode(UserEvdebex_Basic_Expand a)
        {
        }

        private void delEvdebexBasicCode(UserEvdebex_Basic_Expand a)
        {
        }
    }
}
