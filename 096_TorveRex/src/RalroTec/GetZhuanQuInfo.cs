/*
 * Refreshes a local zone-info file from a web service when the server reports a newer version than
 * the one recorded locally. Load resolves the parent of the startup directory, runs the update on
 * the UI thread and then sets DialogResult. The update compares the server version with
 * Version.ini; when an update is needed it downloads XML, saves it to the parent directory, copies
 * it into the startup directory and records the new version. Each step reports progress through
 * TBContext_DoProcess, which moves the bar and closes the form once the bar reaches its Maximum.
 */
using AlvorioWinLib.Common;
using log4net;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RalroTec
{
    public partial class GetZhuanQuInfo : LorroLin.ViewZBFile.BaseForm
    {
        DirectoryInfo CurrentPath = null;   // 要查找的目录
        /// <summary>
        /// Stays empty until Load runs, so Getversion and InsertDQInfoVersion only find the
        /// intended Version.ini after Load.
        /// </summary>
        string Parent_path = "";//父级目录
        public GetZhuanQuInfo()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// 加载
        /// </summary>
        private void GetZhuanQuInfo_Load(object sender, EventArgs e)
        {
            CurrentPath = new DirectoryInfo(Application.StartupPath);
            Parent_path = CurrentPath.Parent.FullName;
            // UpdateDQInfo catches every exception itself, so the dialog result below is OK
            // whether the update succeeded or failed.
            UpdateDQInfo();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 更新专区信息
        /// </summary>
        public void UpdateDQInfo()
        {
            // On any failure the error is logged and the bar is reset to 0, which clears the label
            // and never triggers the automatic close.
            try
            {
                //专区服务器
                string DQUrl = AppSetting.ConfigGetValue("UpdateDQInfoUrl");
                //如果地址为空停止更新
                if (!string.IsNullOrEmpty(DQUrl))
                {
                    //初始化
                    this.TBContext_DoProcess("", 0, 100, 30);
                    //生成调用服务的token
                    string tokenkey = "dqtoolinfo";
                    string unitGuid = "dqtoolinfo**##";
                    // The same token is passed to both service calls below.
                    var token = TorveRex.Bizlogic.ComFunction.CreateToken(tokenkey, System.Text.Encoding.UTF8.GetBytes(unitGuid));
                    this.TBContext_DoProcess("", 0, 100, 45);
                    //获取服务里专区信息版本
                    var obj = TorveRex.Bizlogic.ComFunction.InvokeWebService(DQUrl, "InfoToDQToolInfoWebService", "GetDqToolVersion",
                        new object[] { token, "ALVORIO" });
                    // Getversion returns "" when Version.ini was missing, and that empty value
                    // skips the comparison below.
                    string version = Getversion();//本地版本
                    // The version check applies only when the startup copy exists; without it the
                    // file is always downloaded.
                    if(File.Exists(Application.StartupPath + "\\DQInfo.info"))
                    {
                        //校验版本
                        if (string.IsNullOrEmpty(version) == false && string.IsNullOrEmpty(obj.ToString()) == false)
                        {
                            // Versions are compared as numbers, not text: local "1.5" and server
                            // "1.10" parse to 1.5 and 1.1, so no update happens; a value that does
                            // not parse throws into the catch.
                            if (double.Parse(version) >= double.Parse(obj.ToString()))
                            {
                                // Reaching 100 closes the form before the download steps.
                                this.TBContext_DoProcess("", 0, 100, 100);
                                return;//本地版本不低于服务器版本，退出更新
                            }
                        }
                    }
                    this.TBContext_DoProcess("", 0, 100, 50);


                    this.TBContext_DoProcess("", 0, 100, 60);
                    object result = "";
                    result = TorveRex.Bizlogic.ComFunction.InvokeWebService(DQUrl, "InfoToDQToolInfoWebService", "GetDqTool",
                        new object[] { token, "" });
                    this.TBContext_DoProcess("", 0, 100, 75);
                    // A non-string result becomes null here, and GetBytes(null) then throws into
                    // the catch.
                    string resultStr = result as string;
                    byte[] databy = System.Text.Encoding.UTF8.GetBytes(resultStr);
                    MemoryStream ms = new MemoryStream(databy);
                    var reDoc = new System.Xml.XmlDocument();
                    // With no resolver, no external resources are fetched while the XML loads.
                    reDoc.XmlResolver = null;
                    reDoc.Load(ms);
                    // The parent-directory copy is written first and is the source for the
                    // overwrite into the startup directory.
                    reDoc.Save(Parent_path + "\\DQInfo.info");//备份
                    this.TBContext_DoProcess("", 0, 100, 85);
                    File.Copy(Parent_path + "\\DQInfo.info", Application.StartupPath + "\\DQInfo.info", true);//覆盖
                    // The new version is stored only once the working copy is written, so a failed
                    // download or save leaves the old version and the next run tries again.
                    InsertDQInfoVersion(obj.ToString());//将版本写入本地的Version.ini

                    this.TBContext_DoProcess("", 0, 100, 100);
                }
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("获取专区信息失败", ex);
                this.TBContext_DoProcess("", 0, 100, 0);
            }
            
        }

        public string Getversion()
        {
            //得到专区版本
            string StrVersion = "";
            // Built from Parent_path, so Version.ini sits beside the startup directory, not inside
            // it.
            string dqversionpath = Parent_path + "\\Version.ini";
            if (!File.Exists(dqversionpath))
            {
                // 创建一个文件用于写入 
                File.WriteAllText(dqversionpath, "[Version]");
                // A new file holds only the section header, so there is no stored version yet.
                return "";
            }
            else
            {
                TorveRex.Bizlogic.Profile.Ini INI_dq = new TorveRex.Bizlogic.Profile.Ini(dqversionpath);
                StrVersion = INI_dq.GetValue("Version", "Version").ToString();
                return StrVersion;
            }
        }
        public void InsertDQInfoVersion(string version)
        {
            //写入专区版本
            string DQInfoPath = Parent_path + "\\Version.ini";
            // The section header is written first so the Ini helper has a [Version] section to set
            // the key in.
            if (!File.Exists(DQInfoPath))
            {
                // 创建一个文件用于写入 
                File.WriteAllText(DQInfoPath, "[Version]");
            }
            TorveRex.Bizlogic.Profile.Ini INI_dq = new TorveRex.Bizlogic.Profile.Ini(DQInfoPath);
            INI_dq.SetValue("Version", "Version", version);
        }
        
        public void Do()
        {
            Thread th = new Thread(() =>
            {
                // Invoke marshals the whole update back to the UI thread, so this thread only
                // waits for it to finish; the panel's handle must already exist.
                mainPanel.Invoke(new MethodInvoker(() => UpdateDQInfo()));
            });
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }
        #region 进度条
        protected void TBContext_DoProcess(string Message, int min, int max, int current)
        {
            try
            {
                // The update runs on the UI thread, so pumping messages here lets the bar and
                // label repaint between steps.
                Application.DoEvents();
                TorveRex.Bizlogic.ProcessEventArgs pea = new TorveRex.Bizlogic.ProcessEventArgs();
                pea.Message = Message;
                pea.minVal = min;
                pea.MaxVal = max;
                pea.CurrentVal = current;
                // For example, 45 shows "已加载45%", while 0 clears the text.
                lbInfo.Text = current != 0 ? "已加载" + current.ToString() + "%" : "";
                TBContext_DoProcess(pea);
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("下载专区信息进度",ex);
            }
        }

        /// <summary>
        /// 进度提示
        /// </summary>
        /// <param name="e">进度参数</param>
        protected void TBContext_DoProcess(TorveRex.Bizlogic.ProcessEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Re-enters this overload on the UI thread through a ProcessHandler delegate.
                TorveRex.Bizlogic.@global.TBContext.ProcessHandler ph = new TorveRex.Bizlogic.@global.TBContext.ProcessHandler(TBContext_DoProcess);
                this.Invoke(ph, new object[] { e });
            }
            else
            {
                progressBar.Value = e.CurrentVal;

                if (e.CurrentVal == progressBar.Maximum)
                {
                    // Pauses on the UI thread so the full bar is visible before the form closes.
                    System.Threading.Thread.Sleep(500);
                    this.Close();
                }
            }
        }
        #endregion
    }
}
