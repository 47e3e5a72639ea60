/*
 * Checks a JSON update manifest, downloads the newest files for this assembly, and launches an
 * installer when the application exits. The Load handler runs HasUpdateFiles on a worker task and
 * waits for it. If the user accepts, DownloadUpdate runs on its own thread, and a three-second
 * timer moves the progress bar between bounds that the download thread keeps raising. When
 * downloads end, UpdateFinish fires App_UpdateFinish, which on confirmation sets DialogResult to
 * OK and hooks RunInstall to Application.ApplicationExit. DialogResult records the outcome: Cancel
 * for errors or a missing address, Ignore when already current, Abort when declined.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Text;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace App_EncryptUtility
{
    /// <summary>
    /// 更新信息实体
    /// </summary>
    class UpdateEntities
    {
        /// <summary>
        /// Matches a manifest of the form {"update":[...]} read by Json.NET.
        /// </summary>
        public List<UpdateEntity> update = new List<UpdateEntity>();
    }

    /// <summary>
    /// One manifest entry; version must parse as System.Version, and updaterurl may be absolute or
    /// relative to the manifest's folder.
    /// </summary>
    class UpdateEntity
    {
        public string softname = "";
        public string version = "";
        public string updaterurl = "";
        public string remark = "";
    }

    public class FormSoftUpdate : Form
    {
        /// <summary>
        /// Progress bounds in percent, written by the download thread and read by the timer.
        /// </summary>
        public int progressMax;
        public int progressMin;
        /// <summary>
        /// 1-based index of the file currently downloading, shown in the label.
        /// </summary>
        private int progressNo;
        private string assemblyPath;
        private string assemblyName;
        /// <summary>
        /// Version string of the chosen entries; names the Update subfolder.
        /// </summary>
        private string newVerson;
        /// <summary>
        /// URLs of every manifest entry for this assembly at the highest version found.
        /// </summary>
        public List<string> downloadurls = new List<string>();
        /// <summary>
        /// First .msi or .exe saved outside a DotNetF folder; RunInstall starts it.
        /// </summary>
        private string installerPath = "";
        private string updateUrl = "";

        public FormSoftUpdate()
        {
            InitializeComponent();
            this.Load += FormSoftUpdate_Load;
            this.timer1.Tick += new EventHandler(timer1_Tick);
            assemblyPath = GlobalParams.assemblyPath;
            assemblyName = Path.GetFileNameWithoutExtension(assemblyPath);
            updateUrl = GlobalParams.updateUrl;
            if(!updateUrl.Contains("://"))
            {
                updateUrl = GlobalParams.serviceUrl + GlobalParams.updateUrl;
            }
        }

        void FormSoftUpdate_Load(object sender, EventArgs e)
        {
            // Load waits for the whole check, including the user's answer to the confirmation box,
            // before deciding whether to start the timer.
            Task<bool> task = Task.Run(() => HasUpdateFiles());

            task.Wait();

            if (task.Result) 
            {
                // The timer starts only when a download thread was launched.
                timer1.Start();
            }
        }

        /// <summary>
        /// 检查并下载软件更新文件
        /// </summary>
        /// <returns></returns>
        public bool HasUpdateFiles()
        {
            bool hasUpdate = false;
            try
            {
                // An empty address ends the check with Cancel.
                if (updateUrl == "")
                {
                    LogHelper.LogMessage("未找到xml文件中的更新地址");
                    DialogResult = DialogResult.Cancel;
                    return hasUpdate;
                }

                WebClient myClient = new WebClient();
                Stream myStream = myClient.OpenRead(new Uri(updateUrl).AbsoluteUri);

                string pageHtml = "";
                StreamReader sr = new StreamReader(myStream, Encoding.UTF8);
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    pageHtml += line + "\r\n";
                }

                UpdateEntities us = JsonConvert.DeserializeObject<UpdateEntities>(pageHtml);
                Version newver = new Version("1.0.0.0");
                string path = updateUrl.Replace("\\", "/");
                path = path.Substring(0, path.LastIndexOf("/") + 1);
                string remark = "";
                foreach (UpdateEntity u in us.update)
                {
                    if (u.softname == assemblyName)
                    {
                        Version ver = new Version(u.version);
                        int r = ver.CompareTo(newver);
                        if (r > 0)
                        {
                            newver = ver;
                            newVerson = u.version;
                            downloadurls.Clear();
                            if(!u.updaterurl.Contains("://"))
                            {
                                u.updaterurl = path + u.updaterurl;
                            }
                            downloadurls.Add(u.updaterurl);
                            remark = u.remark;
                        }
                        else if (r == 0)
                        {
                            if (!u.updaterurl.Contains("://"))
                            {
                                u.updaterurl = path + u.updaterurl;
                            }
                            downloadurls.Add(u.updaterurl);
                        }
                    }
                }

                // The local version is the larger of the assembly file's version and the
                // configured version.
                Version curVer = Assembly.LoadFrom(assemblyPath).GetName().Version;

                Version globalVer = new Version(GlobalParams.version);
                if (globalVer.CompareTo(curVer) > 0)
                    curVer = globalVer;

                if (newver.CompareTo(curVer) <= 0)
                {
                    LogHelper.LogMessage("本机版本已是最新");
                    DialogResult = DialogResult.Ignore;
                    return false;
                }

                LogHelper.LogMessage("选择是否更新");
                if (MessageBox.Show("检查到新版本，" + (remark == "" ? "" : "\n[更新内容：" + remark + "]\n") + "确认下载更新？", "更新", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // The handler is attached before the thread starts so IsFinish finds it.
                    this.UpdateFinish += new UpdateState(App_UpdateFinish);
                    Thread td = new Thread(DownloadUpdate);
                    td.Start();
                    hasUpdate = true;
                }
                else
                {
                    DialogResult = DialogResult.Abort;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("更新出现错误，请确认网络连接" + updateUrl + "无误后重试！");
                LogHelper.LogException(ex);
                DialogResult = DialogResult.Cancel;
            }
            return hasUpdate;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // While no result is set, each tick snaps the bar up to progressMin or adds 10 if that
            // stays within progressMax; e.g. bounds 1–34 move the bar 1, 11, 21, 31 and then hold.
            // Once any DialogResult is set, the timer stops.
            if (DialogResult == DialogResult.None)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    if (progressBar1.Value < progressMin)
                        progressBar1.Value = progressMin;
                    else if ((progressBar1.Value + 10) <= progressMax)
                        progressBar1.Value += 10;
                    label1.Text = @"正在下载文件..." + progressNo.ToString() + "/" + downloadurls.Count.ToString() + "（" + progressBar1.Value.ToString() + "%）";
                }));
            }
            else
                timer1.Stop();
        }

        /// <summary>
        /// 下载更新
        /// </summary>
        public void DownloadUpdate()
        {
            // Holds the URL being fetched so the error message can name it.
            string downfile = "";
            try
            {
                LogHelper.LogMessage("开始下载更新");
                WebClient myClient = new WebClient();
                string tmp = Path.GetDirectoryName(assemblyPath) + "\\Update\\" + newVerson + "\\";
                // Each file gets 100 / count percent, with the remainder given first so the last
                // upper bound is 100; e.g. 3 files give start 1, then 34, 67, 100.
                progressMax = 100 % downloadurls.Count;
                foreach (var url in downloadurls)
                {
                    progressNo++;
                    progressMin = progressMax;
                    progressMax += 100 / downloadurls.Count;

                    downfile = url;

                    string file = Path.GetFileNameWithoutExtension(url);
                    string ext = Path.GetExtension(url);
                    // URLs with no extension are skipped but still count toward progress.
                    if (ext == "")
                    {
                        LogHelper.LogMessage("文件扩展名不可以为空,忽略。");
                        continue;
                    }
                    string cdir = url.Replace("://", "").Substring(url.Replace("://", "").IndexOf("/") + 1);
                    cdir = cdir.Substring(0, cdir.Length - ext.Length - file.Length);
                    string destDir = "";
                    // Files outside a DotNetF folder go flat into the version folder; inside one,
                    // the path from the last DotNetF segment is kept, e.g. tmp + "/DotNetF/" +
                    // "x.exe".
                    if (!cdir.ToLower().Contains("/dotnetf"))
                    {
                        destDir = tmp + file + ext;
                        if (installerPath == "" && (ext.ToLower().Contains("msi") || ext.ToLower().Contains("exe")))
                        {
                            installerPath = destDir;
                        }
                    }
                    else
                    {
                        destDir = tmp + cdir.Substring(cdir.LastIndexOf("/DotNetF", StringComparison.OrdinalIgnoreCase)) + file + ext;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(destDir));
                    // Files already present from an earlier attempt are not downloaded again.
                    if (!File.Exists(destDir))
                        myClient.DownloadFile(new Uri(url).AbsoluteUri, destDir);
                }
                // A progressMin of 100 makes the next tick jump the bar to full.
                progressMin = 100;
                myClient.Dispose();
                IsFinish();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("更新出现错误或文件" + downfile + "未找到，请确认网络连接无误后重试！");
                LogHelper.LogException(ex);
                // A progressMax of 0 stops further steps; the Cancel result then stops the timer.
                progressMax = 0;
                MessageBox.Show("暂停更新，网络断开或链接失效" + downfile, "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.Cancel;
                return;
            }
        }

        public event UpdateState UpdateFinish;

        private void IsFinish()
        {
            if (UpdateFinish != null)
            {
                UpdateFinish();
            }
        }

        /// <summary>
        /// Runs on the download thread. After a pause it marshals to the UI thread to ask the user
        /// and, on OK, defers the installer to application exit.
        /// </summary>
        private void App_UpdateFinish()
        {
            System.Threading.Thread.Sleep(4000);
            this.Invoke((MethodInvoker)(() =>
            {
                if (MessageBox.Show("更新下载完成，确认关闭程序立即更新！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    DialogResult = DialogResult.OK;
                    Application.ApplicationExit += RunInstall;
                }
                else
                {
                    DialogResult = DialogResult.Abort;
                }
            }));
        }

        private void RunInstall(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(500);
            Process p = new Process();
            p.StartInfo.FileName = installerPath;
            string param = "";
            foreach (string a in GlobalParams.args)
            {
                // Each argument is Base64-encoded UTF-8, so arguments containing spaces stay
                // single space-separated tokens in startinfo.param.
                param += Convert.ToBase64String(Encoding.UTF8.GetBytes(a)) + " ";
            }
            File.WriteAllText(GlobalParams.assemblyDir + "startinfo.param", param.Trim(), Encoding.UTF8);
            // The installer starts only after the arguments file is written.
            p.Start();
        }

        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Places the label and progress bar on a borderless, semi-transparent form; timer1 ticks
        /// every 3000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            progressBar1 = new ProgressBar();
            timer1 = new System.Windows.Forms.Timer(components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.label1.Location = new System.Drawing.Point(31, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "正在下载文件...0/0(0%)";
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.Red;
            this.progressBar1.Location = new System.Drawing.Point(31, 14);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(377, 21);
            this.progressBar1.Style = ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 1;
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            // 
            // FormSoftUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.ClientSize = new System.Drawing.Size(440, 70);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSoftUpdate";
            this.Opacity = 0.8;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "更新下载进度";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;

        #endregion
    }
}
