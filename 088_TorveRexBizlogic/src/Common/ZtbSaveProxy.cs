/*
 * Sends three kinds of jobs (backup, special-file install, and bin download) to an external ZTB
 * tool. Each method puts its arguments in a string dictionary, serializes it to JSON, and wraps it
 * in an InteraInfo with a task name. It then passes that to the shared ZtbCommonProxy together
 * with a per-task limit value. A reply starting with "Error:", or any exception thrown during the
 * call, is logged and returned in SaveInfo.ErrorInfo instead of being thrown to the caller.
 */
using TorveRex.Bizlogic.@global;
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// 备份上传客户端代理类
    /// </summary>
    public class ZtbSaveProxy
    {
        /// <summary>
        /// Configured once in the constructor and shared by all three methods, so every job targets
        /// the same tool folder and executable.
        /// </summary>
        private ZtbCommonProxy ztbCommonProxy;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ZtbSaveProxy()
        {
            ztbCommonProxy = new ZtbCommonProxy();

            // The folder is the application startup path joined with a literal backslash, so the
            // path reported by TBContext is expected not to end in one.
            ztbCommonProxy.ZtbToolPath = TBContext.Instance.GetApplicationStartupPath() + @"\Alvorio.ZTB.Tool";
            ztbCommonProxy.ZtbToolExeName = @"Alvorio.ZTB.Tool.exe";
        }

        public SaveInfo SaveProject(string ProjectName,string ProjectFile,string TmpPath,string TemplatePath)//备份上传
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("ProjectName", ProjectName);
            param.Add("ProjectFile", ProjectFile);
            param.Add("TmpPath", TmpPath);
            param.Add("TemplatePath", TemplatePath);
            InteraInfo info = new InteraInfo();
            info.TaskName = "Backup";
            info.ParamData = JSONHelper.JsonSerializer(param);
            SaveInfo result = new SaveInfo();
            try
            {
                // 36000 is passed here, against 3000 for InstallFile and 30000 for
                // SilentDownLoadAssembly.
                var rtn = this.ztbCommonProxy.ExecuteZtbTool(info, 1000 * 36);
                if (rtn.StartsWith("Error:"))
                {
                    result.ErrorInfo = rtn;
                    // This throw is caught by the handler below, so ErrorInfo is replaced by
                    // "Error:" plus the exception text, which still contains the tool's reply.
                    throw new Exception(result.ErrorInfo);
                }
            }
            catch (Exception ex)
            {
                result.ErrorInfo = "Error:" + ex.ToString();
                Golobal.Log.Error("Error:", ex);
            }
            // On success this code never sets ErrorInfo, so callers can tell success from failure
            // by whether it was filled.
            return result;
        }

        public SaveInfo InstallFile(Dictionary<string, string> dicAreaFilter,string ZBIcon,string DYIcon,string BDIcon,string TBIcon,string nTBIcon,string EtbpIcon)//安装特殊文件
        {
            string FilterKeys = "";
            string FilterValues = "";

            // Keys and values come from one pass over the same dictionary, so they stay aligned by
            // position; for {"a":"1","b":"2"} this gives "a★b★" and "1★2★" before trimming, and an
            // empty dictionary gives two empty strings.
            foreach (var dic in dicAreaFilter)
            {
                FilterKeys += dic.Key + "★";
                FilterValues += dic.Value + "★";
            }
            Dictionary<string, string> param = new Dictionary<string, string>();
            // TrimEnd removes every trailing ★, so a last key or value that itself ends in ★ loses
            // those characters too.
            param.Add("FilterKeys", FilterKeys.TrimEnd('★'));
            param.Add("FilterValues", FilterValues.TrimEnd('★'));
            param.Add("StartupPath", System.Windows.Forms.Application.StartupPath + @"\");
            // This sends the path of the running executable, not the tool path set on
            // ztbCommonProxy.
            param.Add("ZTBToolPath", System.Windows.Forms.Application.ExecutablePath);
            param.Add("ZBIcon", ZBIcon);
            param.Add("DYIcon", DYIcon);
            param.Add("BDIcon", BDIcon);
            param.Add("TBIcon", TBIcon);
            param.Add("nTBIcon", nTBIcon);
            param.Add("EtbpIcon", EtbpIcon);
            InteraInfo info = new InteraInfo();
            info.TaskName = "InstallFile";
            info.ParamData = JSONHelper.JsonSerializer(param);
            SaveInfo result = new SaveInfo();
            try
            {
                var rtn = this.ztbCommonProxy.ExecuteZtbTool(info, 1000 * 3);
                if (rtn.StartsWith("Error:"))
                {
                    result.ErrorInfo = rtn;
                    throw new Exception(result.ErrorInfo);
                }
            }
            catch (Exception ex)
            {
                result.ErrorInfo = "Error:" + ex.ToString();
                Golobal.Log.Error("Error:", ex);
            }
            return result;
        }

        public SaveInfo SilentDownLoadAssembly()//下载最新BIN
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("RequestType", "main");
            // These reads happen before the try block, so an exception raised while reading the
            // context or BasicDB reaches the caller and is not logged.
            param.Add("prefectureguid", TBContext.Instance.PrefectureInfo.basic.prefectureguid);
            param.Add("prefecturename", TBContext.Instance.PrefectureInfo.basic.prefecturename);
            param.Add("RESTUrl", BasicDB.Instance.BQ_RestUrl);
            param.Add("SoftWareArea", BasicDB.Instance.SoftWareArea);
            InteraInfo info = new InteraInfo();
            info.TaskName = "DownBinFile";
            info.ParamData = JSONHelper.JsonSerializer(param);
            SaveInfo result = new SaveInfo();
            try
            {
                var rtn = this.ztbCommonProxy.ExecuteZtbTool(info, 1000 * 30);
                if (rtn.StartsWith("Error:"))
                {
                    result.ErrorInfo = rtn;
                    throw new Exception(result.ErrorInfo);
                }
            }
            catch (Exception ex)
            {
                result.ErrorInfo = "Error:" + ex.ToString();
                Golobal.Log.Error("Error:", ex);
            }
            return result;
        }
    }
}
