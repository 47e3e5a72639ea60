/*
 * Module runner that first requires a selected CA mode and a readable certificate serial number.
 * It then opens a web page whose address is the RaldaRio HuiYan URL with that serial number
 * appended in Base64.
 */
using CefSharp.WinForms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using System;

namespace TorveRex.UI.RaldaRio
{
    [TBUIAttribute("M_LoginSSO")]
    public class LoginSSO : IRunner
    {
        public TBContext TBContext { get; set; }

        public LoginSSO()
        {

        }

        /// <summary>
        /// Each failure shows a message and stops: no CA mode selected, an error reported by the
        /// proxy, or an empty serial number, whose message depends on CAModeType.
        /// </summary>
        public virtual void RunModule(params object[] parameters)
        {
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.No)
            {
                MsgBox.ShowInformation("请先选择证书认证方式！");
                return;
            }
            string strCertSN = "";
            var info = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertSN", null);
            if (!string.IsNullOrEmpty(info.ErrorInfo))
            {
                MsgBox.ShowError(info.ErrorInfo);
                return;
            }
            strCertSN = info.CertSN;
            if (string.IsNullOrEmpty(strCertSN))
            {
                if (BasicDB.Instance.CAModeType == BasicDB.EpCAModeType.Web同系统)
                {
                    MsgBox.ShowWarning("未获取到证书信息，请点击菜单栏【CA认证】按钮重新进行认证！");
                }
                else
                {
                    MsgBox.ShowWarning("请确认插入CA数字证书，如再不行，请重新插拔一下！");
                }
                return;
            }


            // The Base64 text is appended to the URL without escaping; for example, serial "AB"
            // gives UTF-8 bytes 0x41 0x42 and the suffix "QUI=".
            ComFunction.CallWebBrowserRun(AddrCommon.GetUrl("RaldaRio", "HuiYan") + EncodeBase64(strCertSN), false);

        }

        /// <summary>
        /// The text is encoded as UTF-8 bytes and returned as Base64; if the conversion throws, the
        /// raw text is returned instead.
        /// </summary>
        public string EncodeBase64(string code)
        {
            string encode = "";
            byte[] bytes = System.Text.Encoding.GetEncoding("utf-8").GetBytes(code);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = code;
            }

            return encode;
        }
    }
}
