/*
 * Finds and starts an external detection and repair tool. RunModule calls DoDetection with an
 * empty message. DoDetection takes a tool code from the open project (only when its AreaCode extra
 * info matches AreaName) or from the area alias, and IsSupportDetection resolves that code through
 * the registry App Paths key into strToolPath. Without a tool it shows an error, or, for a CA
 * driver failure, launches CAControl.exe and exits. With a tool it may warn first, then the
 * parameterless DoDetection starts it with "-CheckRun". IsSupportDetection must run before the
 * launcher, because the two share strToolPath.
 */
using System;
using System.Linq;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using Microsoft.Win32;
using System.IO;

namespace TorveRex.UI.MibeZo
{
    public class RepairEvn_XE : IRunner
    {
        /// <summary>
        /// Set only by IsSupportDetection and read by the parameterless DoDetection; an empty or
        /// missing path means no tool can be launched.
        /// </summary>
        private string strToolPath = "";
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
        public void RunModule(params object[] parameters)
        {
            DoDetection("");
        }

        /// <summary>
        /// 错误提示
        /// </summary>
        /// <param name="Message"></param>
        public void DoDetection(string Message = "", bool IsNeedReInstall = false)
        {
            string DetectionToolCode = "";
            new ZtbDetectionProxy();
            //判断项目改变后通过项目中的DetectionToolCode判断应该使用哪种检测工具
            if (TBContext.IsOpened)
            {
                // An open project whose stored AreaCode differs from its AreaName leaves the code
                // empty, which IsSupportDetection then replaces with its default code.
                if (TBContext.ProjectFileInfo.GetProjectInforEx("AreaCode").Equals(TBContext.ProjectFileInfo.CurrentProject.AreaName))
                {
                    DetectionToolCode = TBContext.ProjectFileInfo.GetProjectInforEx("DetectionToolCode");
                }
            }
            else
            {
                DetectionToolCode = BasicDB.GetDetectionToolCodeByAreaName(BasicDB.Instance.AreaAliasName);
            }
            if (!IsSupportDetection(DetectionToolCode))
            {
                if (string.IsNullOrEmpty(Message))
                {
                    Message = "本地区暂未提供检测工具，敬请期待！";
                }
                // Only when reinstall is requested and the message reports a CA driver
                // initialisation failure: the message is logged and, if CAControl.exe sits in the
                // startup folder, the user is warned, the installer is started and the process
                // exits with code 0. Without the installer, the error box follows.
                if (IsNeedReInstall && Message.Contains("CA驱动组件初始化失败"))
                {
                    Log.Error(Message);
                    string CAControlpath = Application.StartupPath + "\\CAControl.exe";
                    if (FileOpi.Exists(CAControlpath))
                    {
                        MsgBoxA.ShowWarning("驱动异常，即将为您重新安装驱动，请在安装完成后重新打开制作软件！");
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        p.StartInfo.FileName = CAControlpath;
                        p.Start();
                        Environment.Exit(0);
                    }
                }
                MsgBoxA.ShowError(Message);               
                return;
            }
            // A non-empty incoming message is replaced by a generic certificate-problem warning
            // before the tool starts; with RunModule's empty message, the tool starts without any
            // prompt.
            if (!string.IsNullOrEmpty(Message))
            {
                Message = "证书使用出现异常，可能会影响系统的正常使用，点击确定按钮后系统会弹出一键修复工具，请立即检测修复！";
                MsgBoxA.ShowError(Message);
            }
            DoDetection();
        }

        /// <summary>
        /// 检测工具是否受支持
        /// </summary>
        /// <param name="DetectionToolCode"></param>
        /// <returns></returns>
        public bool IsSupportDetection(string DetectionToolCode)
        {
            #region 根据注册表查找路径
            try
            {
                if (string.IsNullOrEmpty(DetectionToolCode))
                {
                    int CAType = BasicDB.Instance.Bid_CAType;
                    string pdfType = BasicDB.Instance.PdfOpenType;
                    // With no code given, the default is built from the CA type and the PDF open
                    // type: 2 and X give "DetectionTool2 for 2;X".
                    DetectionToolCode = "DetectionTool2 for " + CAType+";"+pdfType;
                }
                // The key under LocalMachine is opened read-only; any failure is caught and
                // leaves no tool path.
                RegistryKey rsg = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + DetectionToolCode, false);
                if (rsg != null)
                {
                    object strworkDir = rsg.GetValue("App Path");
                    if (strworkDir != null)
                    {
                        string workDir = strworkDir.ToString();
                        // The executable is expected in a DetectionTool2 subfolder under the
                        // registered App Path, and is cleared when it is not there. When the key
                        // or value is missing, strToolPath keeps whatever an earlier call stored.
                        strToolPath = workDir + "\\DetectionTool2\\DetectionTool2.exe";
                        if (!File.Exists(strToolPath))
                        {
                            strToolPath = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                strToolPath = "";
                Log.Error("获取检测工具路径出错：", ex);
            }
            #endregion
            return FileOpi.Exists(strToolPath);
        }
        /// <summary>
        /// 启动检测工具
        /// </summary>
        public void DoDetection()
        {
            // Without an existing tool path, the launcher does nothing and shows no message.
            if (!File.Exists(strToolPath))
            {
                return;
            }
            else
            {
                System.Diagnostics.Process ps = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(strToolPath, "-CheckRun");
                // With UseShellExecute off, the executable is started directly with the
                // "-CheckRun" argument, and the caller does not wait for it to finish.
                info.UseShellExecute = false;
                ps.StartInfo = info;
                ps.Start();
            }
        }
    }
}
