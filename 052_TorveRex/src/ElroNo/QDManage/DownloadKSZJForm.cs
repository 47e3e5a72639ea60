// TorveRex.UI: the window that downloads the quick-bid pre-encryption tool
// (快投预加密二合一) when KuaiTouHelper finds a newer version than the one installed, as 052's frmXMLQD and
// SelectQDImportForm open it. It fetches the package from the address the service gave, unpacks it into
// the given folder (KuaiTouHelper.ZipFileOperate), records the version, and closes with Yes; any failure
// closes with No.
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using DSkin.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Helper;

namespace ElroNo.QDManage
{
    public class DownloadKSZJForm : DSkinForm
    {
        readonly string url;
        readonly string savePath;
        readonly KuaiTouHelper helper;
        readonly Label lblInfo = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Text = "正在下载快投工具…" };

        public DownloadKSZJForm(string url, string savePath, KuaiTouHelper helper, EpHomeBase frmHomeBase)
        {
            this.url = url;
            this.savePath = savePath;
            this.helper = helper;
            Text = "下载快投工具";
            Size = new System.Drawing.Size(360, 140);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lblInfo);
            Shown += (s, e) => Download();
        }

        void Download()
        {
            string zipPath = Path.Combine(savePath, "PreEncryption.zip");
            WebClient client = new WebClient();
            client.DownloadProgressChanged += (s, e) => lblInfo.Text = "正在下载快投工具… " + e.ProgressPercentage + "%";
            client.DownloadFileCompleted += (s, e) =>
            {
                client.Dispose();
                if (e.Error != null || e.Cancelled || !File.Exists(zipPath))
                {
                    Golobal.Log.Error("下载快投工具失败：" + url, e.Error);
                    MsgBox.ShowError("下载快投工具失败，请检查网络后重试！");
                    DialogResult = DialogResult.No;
                    return;
                }
                helper.ZipFileOperate(zipPath, savePath);
                helper.setKuaiTouExeVersion(helper.KTVesion);
                DialogResult = DialogResult.Yes;
            };
            try
            {
                client.DownloadFileAsync(new Uri(url), zipPath);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("下载快投工具失败：" + url, ex);
                MsgBox.ShowError("下载快投工具失败，请检查网络后重试！");
                DialogResult = DialogResult.No;
            }
        }
    }
}
