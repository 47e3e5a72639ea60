/*
 * Fetches a download address from the app API and saves the file next to the executable, off the
 * UI thread. Loading the form starts the background worker, whose Do call picks an endpoint and
 * URL field by the type string, then downloads with the shared WebClient. Do records failure in
 * ifDoSuccess, which the completion handler reads on the UI thread to set DialogResult to Yes or
 * No before closing.
 */
using DSkin.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using System.Net;
using Newtonsoft.Json;

namespace TorveRex.Pro.ProForm
{
    public partial class DownloadForm : DSkinForm
    {
        /// <summary>
        /// Starts true and is set false only by Do's outer catch, so any run that reaches the end
        /// without throwing counts as success.
        /// </summary>
        bool ifDoSuccess = true;
        string downType;
        string exeDir;
        string softGuid;


        WebClient webClient = new WebClient();

        public DownloadForm(string type, string exeDirPath,string relateGuid)
        {
            InitializeComponent();
            downType = type;
            exeDir = exeDirPath;
            // softGuid is only set for "软件" and is only read on that branch of Do.
            if (type == "软件")
            {
                softGuid = relateGuid;
            }
        }

        private void PrepareDriverForm_Load(object sender, EventArgs e)
        {
            // Starting the worker from Load means the download begins as soon as the form is
            // shown, with no user action.
            backgroundWorker1.RunWorkerAsync();
        }

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Close();
                Dispose();
            }
        }

        private void Do()
        {
            try
            {
                string path = "";
                string path2 = "";
                string apiPath = "";
                string parameter = "";
                string info = "";

                // Any downType other than the two literals leaves info empty, so the parse below
                // fails and the outer catch marks the run failed.
                if (downType == "插件")
                {
                    apiPath = "api/Api_GetTbpilotPlugDownload";
                    info = ComFunction.InvokePost(Golobal.config.API_AppUrl, apiPath);
                }
                else if(downType=="软件")
                {
                    apiPath = "api/Api_GetTbpilotSoftDownload";
                    parameter = "?softGuid=" + softGuid+"&softVersion="+Golobal.SOFT_VERSION;
                    info = ComFunction.InvokePost(Golobal.config.API_AppUrl, apiPath+parameter);
                }

                var dataObj = JsonConvert.DeserializeObject<dynamic>(info);
                // Each nested value ("d", "data", then "list") is turned back into JSON text with
                // ToString and parsed again as a dictionary, so each must be a JSON object.
                Dictionary<string, object> dataResult = JsonConvert.DeserializeObject<Dictionary<string, object>>(dataObj["d"].ToString());

                if (dataResult["success"].ToString() == "false")
                {
                    Golobal.Log.Error("错误:" + Convert.ToString(dataResult["error"]));
                    throw new Exception("错误:" + dataObj.d.error);
                }

                Dictionary<string, object> dataResultList = JsonConvert.DeserializeObject<Dictionary<string, object>>(dataObj["data"].ToString());

                if (dataResult["success"].ToString() == "false")
                {
                    Golobal.Log.Error("错误:" + Convert.ToString(dataResultList["error"]));
                    throw new Exception("错误:" + dataObj.data.error);
                }

                Dictionary<string, object> dataList = JsonConvert.DeserializeObject<Dictionary<string, object>>(dataObj["data"].ToString());
                // For "软件" the fallback URL comes from taConnten, for "插件" from randomUrl;
                // FilePath is optional in both and is tried first below.
                if (dataList.Count > 0)
                {
                    Dictionary<string, object> firstDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(dataList["list"].ToString());
                    if (downType == "软件")
                    {
                        path = firstDic["taConnten"].ToString();
                        if (firstDic.ContainsKey("FilePath"))
                        {
                            path2 = Convert.ToString(firstDic["FilePath"]);
                        }
                    }
                    else if (downType == "插件")
                    {
                        path = firstDic["randomUrl"].ToString();
                        if (firstDic.ContainsKey("FilePath"))
                        {
                            path2 = Convert.ToString(firstDic["FilePath"]);
                        }
                    }
                    
                }
                // With neither URL present the throw reaches the outer catch, which logs it and
                // sets ifDoSuccess to false.
                if (path == "" && path2 == "")
                {
                    Golobal.Log.Error("没有获取到下载路径");
                    throw new Exception("没有获取到下载路径");
                }

                string fileName = "";
                string localPath = "";
                try
                {
                    fileName = path2.Substring(path2.LastIndexOf('/') + 1); // 获取文件名
                    localPath = exeDir +  fileName; // 构造本地保存路径

                    if (path2 != "")
                    {
                        webClient.DownloadFile(path2, localPath);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
                catch
                {
                    fileName = path.Substring(path.LastIndexOf('/') + 1); // 获取文件名
                    localPath = exeDir + fileName; // 构造本地保存路径
                    // An exception from this fallback download propagates to the outer catch; an
                    // empty path downloads nothing and the run still counts as success.
                    if (path != "")
                    {
                        webClient.DownloadFile(path, localPath);
                    }
                }

               
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("下载更新失败"+ex.Message + Environment.NewLine + ex.StackTrace);
                ifDoSuccess = false;
            }
        }
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Do catches its own exceptions, so failure is reported through ifDoSuccess rather
            // than through the worker's completed event arguments.
            Do();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after Do returns; setting DialogResult before Close lets a
            // ShowDialog caller read Yes or No.
            if (ifDoSuccess)
            {
                DialogResult = DialogResult.Yes;
            }
            else
            {
                DialogResult = DialogResult.No;
            }
            Close();
        }
    }
}
