/*
 * Launches an external program whose executable path is read through two configured registry
 * locations, trying the first location before the second. If neither path exists, it asks the
 * user, then downloads and runs an installer. It also exposes a static check for a service
 * executable under the same locations. When that check succeeds, it loads two settings from an ini
 * file into static fields that every caller shares.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Alvorio.QB.ZLGLCommon;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.ProForm;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Profile;


namespace TorveRex.Pro.QuickMenu
{
    public class JJB : IRunner
    {
        private TBContext m_TBContext;

        public TBContext TBContext
        {
            get
            {
                return m_TBContext;
            }
            set
            {
                m_TBContext = value;
            }
        }

        /// <summary>
        /// These are shared by all instances and stay empty until IsShowZJInfo succeeds and the ini
        /// file is present.
        /// </summary>
        public static string IsNotShowTips = "";
        public static string IsAddZJModule = "";
        /// <summary>
        /// 软件
        /// </summary>
        /// <param name="parameters"></param>
        public void RunModule(params object[] parameters)
        {
            //打开软件
            string sName = BasicDB.Instance.SWB_SoftName;
            string sLocation = BasicDB.Instance.SWB_RegLocation;//软件注册表位置
            // A missing or unreadable registry entry simply makes File.Exists below return false,
            // which leads to the download prompt.
            Reg reg = new Reg();
            string RegExePath = reg.GetExePath(sLocation);

            string sLocation2 = BasicDB.Instance.SWB_RegLocation2;//软件注册表位置
            string RegExePath2 = reg.GetExePath(sLocation2);


            if (File.Exists(RegExePath))
            {
                Process.Start(RegExePath);
                return;
            }
            else if (File.Exists(RegExePath2))
            {
                Process.Start(RegExePath2);
                return;
            }

            // Declining the prompt ends the method with no further action.
            if (MsgBox.ShowQuestionYesNo("请检查是否已安装" + sName + "，确定是否需要为您下载？"))
            {
                // A new Guid folder under the startup path gives each download its own empty
                // directory, so its first file can be taken as the installer.
                string sTempDir = Application.StartupPath + "\\Temp\\" +
                                  Guid.NewGuid() + "\\"; //下载临时存放目录
                if (SystemHelper.NetWorkStatus())
                {
                    try
                    {
                        Directory.CreateDirectory(sTempDir);
                        // A failed or cancelled download dialog shows the failure message and
                        // returns before anything is executed.
                        if (!PrepareDownLoad(sTempDir))
                        {
                            new MessageForm("下载" + sName + "失败", 2, null).ShowDialog();
                            return;
                        }

                        // If the folder is still empty, indexing [0] throws, and the catch below
                        // logs it and shows the same failure message.
                        Process.Start(Directory.GetFiles(sTempDir)[0]); //安装软件  
                    }
                    catch (Exception ex)
                    {
                        Log.Error("下载" + sName + "未成功," + ex.Message + Environment.NewLine + ex.StackTrace);
                        new MessageForm("下载" + sName + "失败", 2, null).ShowDialog();
                    }
                }
                else
                {
                    new MessageForm("无网络，请稍后。", 2, null).ShowDialog();
                }
            }

        }

        /// <summary>
        /// Returns true only when the dialog closes with DialogResult.Yes, so cancelling or closing
        /// it counts as failure.
        /// </summary>
        private bool PrepareDownLoad(string dir)
        {
            DownloadForm dlg = new DownloadForm("下载文件",
               dir, BasicDB.Instance.SWB_SoftGuid);
            if (dlg.ShowDialog() == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断是已经安装了塔帮APP
        /// </summary>
        /// <returns></returns>
        public static bool IsShowZJInfo()
        {
            try
            {
                string sName = BasicDB.Instance.SWB_SoftName;
                string sLocation = BasicDB.Instance.SWB_RegLocation;//软件注册表位置
                string sLocation2 = BasicDB.Instance.SWB_RegLocation2;//软件注册表位置
                // It gives up early only when all three settings are empty; if just some are
                // empty, the lookups below still run.
                if (string.IsNullOrEmpty(sName) && string.IsNullOrEmpty(sLocation) && string.IsNullOrEmpty(sLocation2))
                {
                    return false;
                }
                Reg reg = new Reg();
                // Both registry results get the service executable name appended, and the check
                // passes if either resulting file exists.
                string RegExePath = reg.GetExePath(sLocation) + "\\TaBangService.exe";

                string RegExePath2 = reg.GetExePath(sLocation2) + "\\TaBangService.exe";//旧版塔帮


                if (!File.Exists(RegExePath) && !File.Exists(RegExePath2))
                {
                    return false;
                }

                // The ini values are refreshed only on success, and any exception in the whole
                // check returns false.
                GetIniValue();
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// When the ini file is missing, both static fields keep their earlier values.
        /// </summary>
        private static void GetIniValue()
        {
            string iniFileName = Application.StartupPath + "\\ZJTBConfig.ini";
            if (File.Exists(iniFileName))
            {
                Ini ini = new Ini(iniFileName);
                IsNotShowTips = ini.GetValue("ZJTBConfigInfo", "IsNotShowTips").ToString();
                IsAddZJModule = ini.GetValue("ZJTBConfigInfo", "IsAddZJModule").ToString();
            }
        }
    }
}
