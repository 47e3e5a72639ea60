/*
 * Connects the client to a web service through state shared in Consts. ShowMessage reads the last
 * service error text and the sent text from files named in Consts. On the WPF dispatcher it then
 * either shows the error in a tooltip attached to the main frame's imgWsError element, or hides
 * that element when no error file exists. CheckUser logs in by posting the account and the
 * MD5-hashed password, caches the logon result, refreshes the server cookie, fetches and caches
 * the user record, and then checks the account's CA certificate binding. Every post reports its
 * outcome through the shared Consts.strddWebServiceCode by ref, so each step must read that value
 * before the next post overwrites it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.IO;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Model;
using System.Xml;
using System.Threading;

namespace Alvorio.WPF.ZaoJia.Core.CoreFunctions
{
    /// <summary>
    /// 办理业务功能类

    /// </summary>
    public class WebCheckFunction
    {
        /// <summary>
        /// 显示错误信息

        /// </summary>
        public static void ShowMessage()
        {
            // Any failure before the dispatcher call is swallowed by the empty catch, and the
            // error image keeps its current state. This includes an unreadable file or a missing
            // send file.
            try
            {
                string WebCheckMessage;
                string WebCheckSendMessage;
                // Only the error file's existence decides whether an error is shown; the send file
                // is opened without a check of its own.
                if (File.Exists(Consts.strddWebServiceMsg))
                {
                    using (StreamReader reader = new StreamReader(Consts.strddWebServiceMsg, System.Text.Encoding.Default))
                    {
                        WebCheckMessage = reader.ReadToEnd();
                    }
                    using (StreamReader reader = new StreamReader(Consts.strddWebServiceSend, System.Text.Encoding.Default))
                    {
                        WebCheckSendMessage = reader.ReadToEnd();
                    }
                    // UI objects must be touched on the dispatcher thread, so the tooltip work is
                    // queued with BeginInvoke. The method returns before that work runs, and
                    // exceptions inside the delegate are not caught by the outer try.
                    Application.Current.Dispatcher.BeginInvoke((ThreadStart)delegate
                    {
                        ActiproSoftware.Windows.Controls.SuperTooltipLib.SuperTooltipScreen stMyTooltipScreen = new ActiproSoftware.Windows.Controls.SuperTooltipLib.SuperTooltipScreen(2);
                        // The tooltip is attached to the element named imgWsError. If the lookup
                        // returns something that is not a FrameworkElement, the as cast passes
                        // null.
                        ActiproSoftware.Windows.Controls.SuperTooltipLib.SuperTooltip stMyTooltipBalloon = stMyTooltipScreen.CreateTooltip(MainFrame.MainFrameClass.FindElementByName("imgWsError") as FrameworkElement, true);
                        stMyTooltipScreen.AutoDestroyTooltips = true;
                        stMyTooltipScreen.TooltipPosition = ActiproSoftware.Windows.Controls.SuperTooltipLib.SuperTooltipDisplayPosition.TopCenter;
                        stMyTooltipBalloon.Header.Text = "错误信息";
                        if (WebCheckSendMessage != null)
                        {
                            //如果发送的与错误信息一致则
                            if (WebCheckMessage == WebCheckSendMessage)
                            {
                                WebCheckMessage = WebCheckMessage.Replace("\0", "");
                                stMyTooltipBalloon.Body.Content = WebCheckMessage;
                            }
                        }
                        else
                        {
                            stMyTooltipBalloon.Body.Content = WebCheckMessage;
                        }
                        stMyTooltipBalloon.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Alvorio.WPF.ZaoJia.Themes;component/Images/exclamation.png", UriKind.Relative));
                        MainFrame.MainFrameClass.FindElementByName("imgWsError").Visibility = Visibility.Visible;
                        stMyTooltipScreen.ShowContiguousTooltips = false;
                    });
                }
                else
                {
                    // No error file means no current error, so the image is collapsed; this is
                    // also done on the dispatcher.
                    Application.Current.Dispatcher.BeginInvoke((ThreadStart)delegate
                    {
                        MainFrame.MainFrameClass.FindElementByName("imgWsError").Visibility = Visibility.Collapsed;
                    });
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true only when logon, getUser and the certificate check all succeed. Any failed
        /// step returns false, and the certificate failures also show a message box first.
        /// </summary>
        public static bool CheckUser(string Login, string Password, bool IsAuto = false)
        {
            Dictionary<string, string> dicParamData;
            //调用logon

            string Md5Password = Alvorio.WPF.ZaoJia.ExtensionCore.Common.EncryHelper.MD5Encrypt(Password);
            if (IsAuto == false)
            {
                // PostData writes its status into Consts.strddWebServiceCode through ref. That
                // shared value, not the returned dictionary, decides success below.
                dicParamData = Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.PostData(Consts.CacheServerCookie, Consts.strddWebServiceUrl + "/Login", "logon", ref Consts.strddWebServiceCode, "userAccount=" + Login + "&userPsw=" + Md5Password+ "&operType=login");
            }
            else
            {
                dicParamData = Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.PostData(Consts.CacheServerCookie, Consts.strddWebServiceUrl + "/Login", "logon", ref Consts.strddWebServiceCode, "userAccount=" + Login + "&userPsw=" + Md5Password + "&operType=login");
            }

            //将返回的xml解析
            if (Consts.strddWebServiceCode == "Success")
            {
                // The response under the key "type" is XML, and the payload is the inner text of
                // its first string element. LoadXml or the [0] index throws if the text is not XML
                // or has no such element, and nothing here catches that.
                string xmlText = dicParamData["type"];
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlText);
                xmlText = xmlDoc.GetElementsByTagName("string")[0].InnerText;

                //将logon返回的结果放入缓存中 
                Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.SetCache("logon", xmlText);

                //调用更新Cookie值方法 
                Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.SetCacheServerCookie();

                // The service zone chooses the endpoint path for getUser, either /temporal or
                // /BimApi. The same zone test later chooses how the certificate binding is
                // checked.
                if(Consts.strddServiceZone == "zaltadextest")
                {
                    //调用getUser
                    dicParamData = Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.PostData(Consts.CacheServerCookie, Consts.strddWebServiceUrl + "/temporal", "getUser", ref Consts.strddWebServiceCode, "userAccount=" + Login);
                }
                else
                {
                    //调用getUser
                    dicParamData = Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.PostData(Consts.CacheServerCookie, Consts.strddWebServiceUrl + "/BimApi", "getUser", ref Consts.strddWebServiceCode, "userAccount=" + Login);
                }
                

                //将返回的xml解析
                if (Consts.strddWebServiceCode == "Success")
                {
                    // The getUser response is parsed the same way as the logon response before it
                    // is cached.
                    xmlText = dicParamData["type"];
                    xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xmlText);
                    xmlText = xmlDoc.GetElementsByTagName("string")[0].InnerText;

                    //将getUser返回的结果放入缓存中 

                    Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.SetCache("getUser", xmlText);

                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            if (Consts.strddServiceZone == "zaltadextest")
            {
                //初始化个人签章列表
                ObservableCollection<BlindCAModel> CAList = Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.GetBlindCA("", CoreFunctions.Consts.strYezt, "", Login);
                // In this zone the CA list is always fetched. When strEnableZJCA is not "true",
                // the count is ignored and login succeeds.
                if (Consts.strEnableZJCA == "true")
                {
                    // Exactly one bound certificate is required. Zero or more than one each show a
                    // message and fail.
                    if (CAList.Count == 0)
                    {
                        MessageBox.Show("账号未绑定浙江CA证书，请绑定后再进行操作");
                        return false;
                    }
                    else if (CAList.Count > 1)
                    {
                        MessageBox.Show("账号绑定多个浙江CA证书，请删除多余CA证书绑定");
                        return false;
                    }
                    else
                    {
                        // Copies four fields of the single entry into a new model stored in
                        // Consts.UseableCA. Together with the online state, this lets later code
                        // find the chosen certificate through shared state.
                        BlindCAModel blindCA = new BlindCAModel();
                        blindCA.BaseInfo_GUID = CAList[0].BaseInfo_GUID;
                        blindCA.QYCONTENT = CAList[0].QYCONTENT;
                        blindCA.QYNAME = CAList[0].QYNAME;
                        blindCA.QYREGNO = CAList[0].QYREGNO;
                        Consts.UseableCA = blindCA;
                        Consts.CAKZSTATE = "online";//在线模式
                    }
                }
            }
            else
            {
                // Other zones only ask whether any binding exists. When none does, the status text
                // is set, cached under zjCAStatus and mirrored to the status bar value before the
                // method fails.
                if ((Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.GetBindingCANumberBySearch("", CoreFunctions.Consts.strYezt, "", Login)) == false)
            {
                MessageBox.Show("账号未绑定浙江CA证书，请绑定后再进行操作");
                //如果没绑定CA的情况下 修改输入CA中显示的标志 浙江
                CoreFunctions.Consts.zjCAStatus = "账号未绑定CA";
                Alvorio.WPF.ZaoJia.BaseExtension.Common.HttpHelper.SetCache("zjCAStatus", CoreFunctions.Consts.zjCAStatus);
                //状态栏中放上标志 浙江
                Consts.strWebCAState = CoreFunctions.Consts.strCAAccount;
                return false;
            }
            }


            // Reached only after both service calls succeed and the zone's certificate rule is
            // satisfied.
            return true;
        }
    }
}
