using CefSharp.WinForms;
using TorveRex.Bizlogic.common;
using TorveRex.Bizlogic.@global;
using System;
using System.Windows.Forms;
using CefSharp;

namespace TorveRex.Bizlogic.dradarix
{
    /// <summary>
    /// 认证页面上的相关操作
    /// </summary>
    public class CAMode : TorveRex.Bizlogic.CAMode
    {
        /// <summary>
        /// 重加载CA
        /// </summary>
        private void ReLoadCA()
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ReLoadCA()));
                return;
            }
            TBContext.CAContext.IsReload = true;

        }

        protected override void bnCA_Click(object sender, EventArgs e)
        {
            TBContext.CAContext.IsCertInit = 0;
            WeakenDelay();

#if !TianJinCA
            if (BasicDB.Instance.CentralizedConfiguration)
            {
                this.TopMost = false;
                TBContext.recognitionType = sender;
            }
            else
            {
                Hide();
            }
#endif

            TBContext.IsSelectedEntity = BasicDB.CAModeSelected.arg;

            ReLoadCA();


            if (BasicDB.Instance.IsCAModeAutoClose)
            {
                if (!string.IsNullOrEmpty(TBContext.CAContext.CertUnitName))
                {
                    RZSuccess();

                    return;
                }

                if (BasicDB.Instance.CentralizedConfiguration)
                {
                    webbrowser.Reload();
                }
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        public override void Webbrowser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            CheckIFrameContent();

            if (!string.IsNullOrEmpty(TBContext.CAContext.CertUnitName) && !string.IsNullOrEmpty(TBContext.CAContext.CertValidDate))
            {
                base.PostMessage(TBContext.CAContext.CertUnitName, TBContext.CAContext.CertValidDate, TBContext.recognitionType);
            }

            base.HideOpaqueLayer();
        }

        /// <summary>
        /// 验证是否加载正确
        /// </summary>
        public override void CheckIFrameContent()
        {
            var ids = webbrowser.GetBrowser().GetFrameIdentifiers();
            for (int i = 0; i < ids.Count; i++)
            {
                if (i == 1)
                {
                    var frame = webbrowser.GetBrowser().GetFrame(ids[i]);
                    if (frame != null)
                    {
                        frame.GetSourceAsync().ContinueWith(t =>
                        {
                            if (!t.IsFaulted && !t.Result.Contains("重新操作"))
                            {
                                Golobal.Log.Error($"认证页面内容加载不正确，加载本地页面");
                                webbrowser.ExecuteScriptAsync(String.Format("InsertObjContent(\"{0}\")", GetLocalHtmlIFrame()));
                            }
                        });
                    }
                }
            }
        }

        private string GetLocalHtmlIFrame()
        {
            string sPath = Application.StartupPath + @"\Ephtml\switch_one.html";
            return @"<iframe frameborder='no' id='bztqzswitch' style='border:none;' src='" + sPath.Replace(@"\", @"/").Replace(" ", "%20") + "' width='100%' height='100%' ></iframe>";
        }
    }
}
