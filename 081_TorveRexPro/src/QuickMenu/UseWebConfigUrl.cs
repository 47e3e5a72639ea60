/*
 * Builds the address for a configured web module and opens it in one of four ways, chosen by the
 * module's Target: a modal popup, a main-form tab, the home widget area, or the external browser.
 * RunModule reads the main form from parameters[0] and the module from parameters[1] and resolves
 * a base address. It then appends prefecture, platform, product, exchange platform, auth and user
 * query parameters according to the module's login mode and code. Some module codes wire extra
 * browser callbacks: ZFGAS runs a local tool and returns its ini values as JSON, HIVIPORTAL_HW
 * gets file filtering, upload and copy-to-clipboard handlers, and KBYLB can reopen its own tab.
 */
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.EntityPro.Del;
using static TorveRex.Bizlogic.EntityPro.JsFile;
using TorveRex.Bizlogic.Log;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.Profile;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Enum;
using AlvorioWinLib.Common.MsgForm;
using AlvorioWinLib.Common.Network;
using AlvorioWinLib.Common.Tree;
using TalreNex.Forms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace TorveRex.Pro.QuickMenu
{
    public class UseWebConfigUrl : IRunner
    {
        TBContext m_TBContext;
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        /// <summary>
        /// Set on each RunModule call and read later by KBYLB_AddTab, so that handler acts on the
        /// form that last ran a module here.
        /// </summary>
        frmTabHomeBase frmHome;
        public void RunModule(params object[] parameters)
        {
            frmHome = (frmTabHomeBase)parameters[0];
            var epModule = (EpModule)parameters[1];
            string url = "";
            //优先取自定义url
            if (!string.IsNullOrEmpty(epModule.ApplicationUrl))
            {
                url = epModule.ApplicationUrl;
            }
            else
            {
                // The network check is reached only when no ApplicationUrl is set. When it returns
                // false no lookup is done and url stays empty, so none of the query parameters
                // below are added, yet the chosen target still opens; a tab then gets only
                // ?defaulttitle=1.
                if (ComFunction.IsNetConnectOrNoPlatform() == false)   //  没有网，且在线平台
                {
                    url = "";
                }
                else
                {
                    //取应用标识匹配的url
                    var applist = TBContext.PrefectureInfo.applicationlist.Where(a => a.applicationno == epModule.RelateCode).ToList();
                    // RelateCode must match applicationno, ModuleType only breaks ties among
                    // several matches, and the first remaining entry supplies the address.
                    if (applist.Count > 1)
                    {
                        applist = applist.Where(a => a.applicationtype == epModule.ModuleType).ToList();
                    }
                    if (applist.Count > 0)
                    {
                        url = applist[0].applicationurl;
                    }
                }
            }
            if (!string.IsNullOrEmpty(url))
            {
                // In api mode the base address first goes through ApiAutoLoginUrl, so every
                // parameter below is appended to whatever that call returns.
                if (epModule.ApplicationLoginMode == "api")
                {
                    url = new Service_LoginPro(new Dictionary<string, object>()).ApiAutoLoginUrl(url);
                }

                //域和公有域参数 
                if (url.Contains("?"))
                {
                    url += "&";
                }
                else
                {
                    url = url + "?";
                }
                // Example: a base without a query becomes base?prefectureguid=G&platformguid=P,
                // while one that already holds a query gets &prefectureguid=G&platformguid=P
                // instead. These two parameters are added whenever url is non-empty.
                url = url + "prefectureguid=" + TBContext.PrefectureInfo.basic.prefectureguid;
                url = url + "&platformguid=" + TBContext.PrefecturePlatformInfo.platformguid;

                //指定项目标识
                if (!url.ToLower().Contains("bqproductguid"))
                {
                    // The check uses a lower-cased copy, so an address that already carries
                    // bqproductguid in any letter case keeps its own value; an empty
                    // BQ_ProductGuid adds nothing.
                    if (!string.IsNullOrEmpty(TBContext.Instance.BasicDB.BQ_ProductGuid))
                    {
                        url = url + "&bqproductguid=" + TBContext.Instance.BasicDB.BQ_ProductGuid;
                    }
                }
                //指定平台（没有指定平台，就自动取第一个）
                if (!url.ToLower().Contains("exchangeplatformcode"))
                {
                    // The same rule applies to exchangeplatformcode: a value already in the
                    // address wins, and an empty platform code adds nothing.
                    if (!string.IsNullOrEmpty(TBContext.PrefecturePlatformInfo.exchangeplatformcode))
                    {
                        url = url + "&exchangeplatformcode=" + TBContext.PrefecturePlatformInfo.exchangeplatformcode;
                    }
                }

                // This runs only in the 加密auth mode and only when the address does not already
                // contain the text auth anywhere (case-sensitive). A token is created from the
                // Emall key and secret, then URL-encoded before it is appended.
                if (epModule.ApplicationLoginMode == "加密auth" && !url.Contains("auth"))
                {
                    string Emall_AppKey = TBContext.BasicDB.Emall_AppKey;
                    string Emall_AppSecret = TBContext.BasicDB.Emall_AppSecret;
                    string tokenEncode = ComFunction.CreateToken(Emall_AppKey, Encoding.UTF8.GetBytes(Emall_AppSecret));
                    url = url + "&auth=" + HttpUtility.UrlEncode(tokenEncode);
                }

                //清标系统访问方式
                if (epModule.RelateCode == "QBXT")
                {
                    // For QBXT the district code is appended, then GetBQUrl is applied unless the
                    // mode is api加密. In that mode GetBQUrl runs once in the branch below instead,
                    // so a QBXT address passes through it exactly once either way.
                    url = url + "&BelongXianQu=" + TBContext.PrefecturePlatformInfo.BelongXiaQuCode;

                    if (epModule.ApplicationLoginMode != "api加密")  //外网打开的时间，不要使用api加密了，因为清标是新系统，在线电脑上可能没部署程序
                    {
                        url = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(url);
                    }
                }

                //api加密访问方式
                if (epModule.ApplicationLoginMode == "api加密")
                {
                    // api加密 and the userguid parameter exclude each other: in that mode the whole
                    // address goes through GetBQUrl and no user id is appended.
                    url = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(url);
                }else
                {//需要登录标识
                    // userguid is added only for modules that need login, and only when the global
                    // user has a non-empty UserGuid.
                    if (epModule.NeedLogin && !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
                    {
                        url = url + "&userguid=" + AdvanceTBGlobalInfo.gUser.UserGuid;
                    }
                }
            }

            // Any Target other than the three named cases, including TragetExternalBrowser, hands
            // the address to the system browser through CallWebBrowserRun.
            switch (epModule.Target)
            {
                case FormTarget.TragetPopUp:
                    {
                        string Title = "点击打开";
                        // The mask covers the main form while the fixed 870x572 dialog is modal;
                        // after the dialog closes, the main form is activated again and the mask
                        // is removed.
                        frmHome.ShowMaskLayer();
                        WebBrowserForm f = new WebBrowserForm(Title, url, epModule.ModuleName);
                        f.TBContext = TBContext;
                        f.Size = new System.Drawing.Size(870, 572);
                        f.ShowDialog(frmHome);
                        frmHome.Activate();
                        frmHome.HideMaskLayer();
                    }
                    break;
                case FormTarget.TragetTab:
                    {
                        string Title = "点击打开";
                        // defaulttitle=1 is added unless that text already appears anywhere in the
                        // address; for example, an empty url becomes ?defaulttitle=1.
                        if (!url.Contains("defaulttitle") )
                        {
                            if (url.Contains("?"))
                            {
                                url += "&";
                            }
                            else
                            {
                                url += "?";
                            }
                            url += "defaulttitle=1";

                        }
                        if(epModule.ModuleCode== "SHARE_KSZJ")
                        {
                            Title = "新开访问"; 
                        }

                        WebBrowserForm f = new WebBrowserForm(Title, url, epModule.ModuleName);

                        // Callbacks are attached by module code before the form goes into its tab;
                        // all other codes get none of them.
                        if (epModule.ModuleCode == "ZFGAS")
                        {
                            f.doGetConfig += new DelGetConfig(Web_doGetConfig);
                        }

                        if (epModule.ModuleCode == "KBYLB")
                        {
                            f.doAddTab += new EventHandler(KBYLB_AddTab);
                        }

                        if (epModule.ModuleCode == "HIVIPORTAL_HW")
                        {
                            // The AnalysisHelper type name is built from SoftWareArea, and the
                            // same instance serves both file filtering and upload for this form.
                            var analy =  TBContext.Instance.GetExtType<AnalysisHelper>("TorveRex.Pro." + BasicDB.Instance.SoftWareArea + ".Helper.AnalysisHelper", null);
                            f.doGetFileFilter += new GetFileFileter(analy.DoGetFileFilter);
                            f.doUploadFile += new DoUploadFile(analy.DoUploadFile);
                            f.doCopyText += new EventHandler(CopyText);
                            f.dialogHandler = new CefDialogHandler();
                            f.dragHandler = new CefDragHandler();
                        }
                        f.TBContext = TBContext;
                        // As in the other tab paths, the form is placed in the tab first, then a
                        // menu tab item for the module is added and selected.
                        frmHome.OpenFormInTab(f, epModule.ModuleCode);
                        MenuTabItem item = frmHome.AddMenuTabItem(epModule, true);
                        frmHome.ResetTabSelected(item, true);
                    }
                    break;
                case FormTarget.TragetWigetHome:
                    {
                        string Title = "点击打开";
                        WebBrowserForm f = new WebBrowserForm(Title, url, epModule.ModuleName);
                        f.TBContext = TBContext;
                        // For the widget home target the page replaces the home content, and no
                        // tab or menu item is created.
                        frmHome.ReplaceHome(f);
                    }
                    break;
                case FormTarget.TragetExternalBrowser:
                default:
                    ComFunction.CallWebBrowserRun(url, true);
                    break;
            }
        }
        /// <summary>
        /// The browser passes the text to copy as the sender; it is written to the clipboard
        /// through SetText and then shown in an information message.
        /// </summary>
        private void CopyText(object sender, EventArgs e)
        {
            SetText(sender.ToString());
            MsgBox.ShowInformation("复制成功:" + sender.ToString());
        }

        /// <summary>
        /// These are native User32 clipboard calls used by SetText; SetLastError lets a caller read
        /// the error code through Marshal.GetLastWin32Error after a failed call.
        /// </summary>
        [DllImport("User32", SetLastError = true)]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);
        /// <summary>
        /// 关闭剪切板
        /// </summary>
        /// <returns></returns>
        [DllImport("User32", SetLastError = true)]
        public static extern bool CloseClipboard();
        /// <summary>
        /// 清空剪贴板数据
        /// </summary>
        /// <returns></returns>
        [DllImport("User32", SetLastError = true)]
        public static extern bool EmptyClipboard();

        /// <summary>
        /// 检查剪切板是否可以已经对应格式数据
        /// </summary>
        /// <returns></returns>
        [DllImport("User32", SetLastError = true)]
        public static extern bool IsClipboardFormatAvailable(int format);

        /// <summary>
        /// 从剪切板获取数据
        /// </summary>
        /// <param name="uFormat"></param>
        /// <returns></returns>
        [DllImport("User32", SetLastError = true)]
        public static extern IntPtr GetClipboardData(int uFormat);
        /// <summary>
        /// 复制数据到剪贴板
        /// </summary>
        /// <returns></returns>
        [DllImport("User32", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr SetClipboardData(int uFormat, IntPtr hMem);
        /// <summary>
        /// 复制文本数据到剪贴
        /// </summary>
        /// <param name="text"></param>
        public static void SetText(string text)
        {
            // If the clipboard cannot be opened, for example while another program holds it,
            // the attempt is repeated a few times, then nothing is copied.
            for (int tries = 0; !OpenClipboard(IntPtr.Zero); tries++)
            {
                // Trace: each failed OpenClipboard raises tries by one, and the loop returns when
                // tries reaches 10. That gives at most 11 attempts with 10 pauses of 10 ms, about
                // 100 ms in all, before giving up.
                if (tries == 10)
                {
                    return;
                }
                System.Threading.Thread.Sleep(10);
            }
            EmptyClipboard();    //先清空剪切板 自己玩的时候不清空会影响其他数据
            // The text is copied into a global memory block by Marshal.StringToHGlobalUni, and
            // that handle is passed to the clipboard.
            SetClipboardData(13, Marshal.StringToHGlobalUni(text));     //13是压的数据格式 代表着UNICODE文本数据格式
            CloseClipboard();
        }
        /// <summary>
        /// 看板云绿办新开tab页
        /// </summary>
        private void KBYLB_AddTab(object sender, EventArgs e)
        {
            // The sender carries the new address. Any existing KBYLB tab is closed first so that
            // only one such tab stays open, then a fresh module with a fixed code, name and tab
            // target is built for it.
            frmHome.CloseTabPageWithTabItem("KBYLB");  //关闭原先的标签页
            string url = sender.ToString();
            EpModule epModuleX = new EpModule();
            epModuleX.ModuleCode = "KBYLB";
            epModuleX.ModuleName = "看板云绿办";
            epModuleX.Target = FormTarget.TragetTab;
            WebBrowserForm f = new WebBrowserForm("点击打开", url, epModuleX.ModuleName);
            f.TBContext = TBContext;
            frmHome.OpenFormInTab(f, epModuleX.ModuleCode);
            MenuTabItem item = frmHome.AddMenuTabItem(epModuleX, true);
            frmHome.ResetTabSelected(item, true);
        }



        private void Web_doCopyText(object sender, EventArgs e)
        {
            Clipboard.SetText(sender.ToString());
        }

        /// <summary>
        /// Runs for the ZFGAS page: starts zfgas.exe hidden from the tools folder and blocks until
        /// it exits, then reads data.ini from the same folder.
        /// </summary>
        private string Web_doGetConfig()
        {
            string appPath = Application.StartupPath + "\\tools\\";
            // The tool is started and waited for, so data.ini is read after the tool writes it.
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = appPath + "zfgas.exe",
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true
            };

            // 启动进程
            using (Process process = new Process())
            {
                process.StartInfo = startInfo;
                process.Start();
                process.WaitForExit();
            }

            string savePath = appPath + @"data.ini";
            // Returns null when no data.ini exists after the tool has exited.
            if (!File.Exists(savePath))
            {
                return null;
            }

            Ini ini = new Ini(savePath);

            // Each key joins the section and key names, so the JSON holds
            // Prefecture_prefectureguid and Prefecture_name, both read from the Prefecture section
            // of the ini.
            var x = new Dictionary<string, string>();
            x[$"{nameof(Prefecture)}_{nameof(Prefecture.prefectureguid)}"] = ini.GetValue(nameof(Prefecture), nameof(Prefecture.prefectureguid)).ToString();
            x[$"{nameof(Prefecture)}_{nameof(Prefecture.name)}"] = ini.GetValue(nameof(Prefecture), nameof(Prefecture.name)).ToString();
            return JsonConvert.SerializeObject(x);
        }
    }
}
