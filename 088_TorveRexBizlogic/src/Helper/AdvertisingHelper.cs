/*
 * Shows at most one advertising prompt per call and, if the user accepts, opens a matching module
 * inside the home form. It first checks an advertising status switch. It then reads a last-record
 * time from an INI file in the startup folder and stays quiet if that time is less than seven days
 * old. On OK it looks the target module up by relate code in the context's module list, fills in a
 * default definition when none is found, and hands it to the home form. frmHomeBase must be set
 * before the prompt is reached, and TBContext before OK is handled.
 */
namespace TorveRex.Bizlogic.Helper
{
    using TorveRex.Bizlogic.Profile;
    using TorveRex.Bizlogic.@global;
    using AlvorioWinLib.Common;
    using AlvorioWinLib.Common.BaseForm;
    using AlvorioWinLib.Common.Entity;
    using AlvorioWinLib.Common.Enum;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// 广告栏提示
    /// </summary>
    #pragma warning disable CS1591
    public class AdvertisingHelper
    {
        private EpHomeBase m_frmHomeBase = null;
        private TBContext m_TBContext = null;
        /// <summary>
        /// 主页form
        /// </summary>
        public EpHomeBase frmHomeBase
        {
            get { return this.m_frmHomeBase; }
            set { this.m_frmHomeBase = value; }
        }

        public TBContext TBContext
        {
            get { return this.m_TBContext; }
            set { this.m_TBContext = value; }
        }

        public virtual void LoadAdvertisingInfo()
        {
            // 检查广告展示状态
            if (TorveRex.Bizlogic.Helper.ModuleHelper.GetAdvertisingStatus(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59018)))
            {
                string path = System.Windows.Forms.Application.StartupPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8664);
                // 是否弹出
                if (System.IO.File.Exists(path))
                {
                    TorveRex.Bizlogic.Profile.Ini ini = new TorveRex.Bizlogic.Profile.Ini(path);
                    string LastRecTime = ini.GetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59036), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59062)).ToString();
                    if (!string.IsNullOrEmpty(LastRecTime))
                    {
                        // For example, a stored time three days old plus seven days is four days
                        // ahead of now, so the method returns with no prompt, while at eight days
                        // old it is one day behind and the prompt shows; a value
                        // Convert.ToDateTime cannot parse throws here.
                        if (Convert.ToDateTime(LastRecTime).AddDays(7) > DateTime.Now) return;
                    }
                }

                // The prompt is modal and sized from the home form's current width and height, so
                // frmHomeBase must be non-null by this point.
                DialogResult dr = new BSCheckTipForm(frmHomeBase.Width, frmHomeBase.Height, BasicDB.Instance.SoftWareArea).ShowDialog();
                if (dr == DialogResult.OK)
                {
                    EpModule module = new EpModule();
                    // Loops over a copy of the module list, so changes to the context list do not
                    // disturb the loop, and keeps the first entry whose relate code matches.
                    List<AlvorioWinLib.Common.Entity.EpModule> modules = new List<EpModule>(this.TBContext.AllModuleList);
                    foreach (AlvorioWinLib.Common.Entity.EpModule item in modules)
                    {
                        if (item.RelateCode == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59096))
                        {
                            module = item;
                            break;
                        }
                    }

                    // A fresh EpModule marks the not-found case because its ModuleCode is still
                    // null or empty, and these defaults also apply to a found entry whose
                    // ModuleCode is empty.
                    if (module.ModuleCode == null || module.ModuleCode == "")
                    {
                        module.ModuleCode = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59124);
                        module.RelateCode = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59096);
                        module.AssemblyName_Form = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59140);
                        module.FullClassName_Form = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59176);
                        module.IfVIP = true;
                        module.NeedLogin = true;
                        module.ModuleType = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(47924);
                        module.ModuleName = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59266);
                        module.Introduce = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59266);
                        module.AssemblyName_Icon = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59140);
                        module.Target = FormTarget.boxed;
                    }

                    // Opens the chosen module, whether found or defaulted, and passes null as the
                    // second argument.
                    frmHomeBase.OpenCustomForm(module, null);

                }

            }
        }
    }
    #pragma warning restore CS1591
}
