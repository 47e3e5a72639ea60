// The popular-service tile of the home desk (HomeDeskCtlT7). It is 081's
// T7 service tile (OneFuctionItem6T7: name, introduction, icon) whose icon may come from the module's
// logo address (logocdnurl) when the module carries no logo of its own.
using System;
using System.Drawing;
using System.IO;
using System.Net;

namespace TorveRex.UI.lorvenia
{
    public class RMMFuctionItem : TorveRex.Pro.Component.OneFuctionItem6T7
    {
        /// <summary>Address of the module's logo picture.</summary>
        public string logocdnurl { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (string.IsNullOrEmpty(WebLogoInfo) && !string.IsNullOrEmpty(logocdnurl))
            {
                try
                {
                    using (WebClient net = new WebClient())
                    {
                        pnlContent.BackgroundImage = Image.FromStream(new MemoryStream(net.DownloadData(logocdnurl)));
                    }
                }
                catch (Exception ex)
                {
                    Bizlogic.Golobal.Log.Error("加载服务图标失败：" + logocdnurl, ex);
                }
            }
        }
    }
}
