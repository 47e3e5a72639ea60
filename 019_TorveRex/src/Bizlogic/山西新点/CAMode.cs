/*
 * Fetches the CA-selection HTML for the current platform code and cuts out its iframe element. It
 * then injects that iframe into the embedded browser through the page's InsertObjContent script.
 * If the fetch or the cutting throws, an iframe pointing at a bundled local page is injected
 * instead.
 */
using CefSharp;
using TorveRex.PlugInBase.PlugInProxy;
using LorroLin;
using System;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.山西新点
{
    public class CAMode : Bizlogic.CAMode
    {
        public override void InitView(object sender, EventArgs e)
        {
            string pluginCode = base.TBContext.CAContext.CAParamInstance()["PlatFormCode"];
            string url = base.TBContext.BasicDB.MP_CAHtmlURL + "?platform=" + pluginCode;
            string html;

            if (string.IsNullOrEmpty(base.TBContext.BasicDB.MP_CAHtmlURL))
            {
                Uri uri_serverurl = new Uri(base.TBContext.BasicDB.MP_ServerURL);
                url = uri_serverurl.Scheme + "://" + uri_serverurl.Authority + "/EpMCertFrame/rest/mcert/getcahtml?platform=" + pluginCode;
            }
            try
            {
                html = ComFunction.InvokeGet(url);
                html = html.Substring(html.IndexOf("<iframe"));
                html = html.Substring(0, html.IndexOf("</iframe>") + 10);
                // Double quotes become single quotes so the markup fits inside the double-quoted
                // script argument built below.
                html = html.Replace("\"", "'").Trim();
                html = html.Replace("<iframe", "<iframe frameborder='no'").Trim();
            }
            catch (Exception ex)
            {
                // A response with no opening iframe tag makes Substring throw, so it also lands
                // here.
                Golobal.Log.Error("认证方式信息获取失败：" + ex.ToString() + " url:" + url);
                html = GetLocalHtmlIFrame();
            }
            if (string.IsNullOrEmpty(html))
            {
                return;
            }
            base.webbrowser.ExecuteScriptAsync("InsertObjContent(\"" + html + "\")");
        }
        private string GetLocalHtmlIFrame()
        {
            // Backslashes become slashes and spaces become %20 so the local path can serve as an
            // iframe src.
            string vs_info_url = Application.StartupPath + "\\Ephtml\\switch_one.html";
            return "<iframe frameborder='no' id='bztqzswitch' style='border:none;' src='"
                + vs_info_url.Replace("\\", "/").Replace(" ", "%20")
                + "' width='100%' height='100%' ></iframe>";
        }
    }
}
