/*
 * Estimates bandwidth by timing a download of the URL in the "speedurl" app setting into a
 * "download" folder under the startup path. It then divides whole megabytes by elapsed seconds.
 * The check fails with a network hint when the download reports failure or the speed is under 5.
 * Exceptions are logged and count as a pass. The finally block removes the downloaded file on
 * every return path.
 */
using log4net;
using MessageObject;
using MessageObject.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.g开标大厅配置检测, Des_CN = "当前带宽检测", Xh = 4, AreaFlag = "OpenBid")]
    public class CheckNetSpeed : CheckBase
    {
        public override ChkMsg Check(Object obj)
        {
            string downloadpath = System.Windows.Forms.Application.StartupPath + "\\download";

            try
            {
                // Any HasControl value other than "0" passes immediately, without creating the
                // folder or downloading.
                if (!DetectionContext.Instance.HasControl.Equals("0"))
                {
                    return new ChkMsg
                    {
                        rtnResut = true
                    };
                }
                if (!Directory.Exists(downloadpath))
                {
                    Directory.CreateDirectory(downloadpath);
                }
                string downloadUrl = ConfigurationManager.AppSettings["speedurl"];

                // The timer starts just before the call, so elapsed time covers only the download
                // itself.
                DateTime start = DateTime.Now;
                if (!WebDownload.DownLoad(downloadUrl, downloadpath+"\\45MB.txt"))
                {
                    return new ChkMsg
                    {
                        rtnResut = false,
                        rtnExtends = new Dictionary<string, string> {
                            { "解决方法", "协商现场网络异常，请联系服务商。" }
                        }
                    };
                }

                TimeSpan ts = DateTime.Now - start;

                Double second = ts.TotalSeconds;

                FileInfo info = new FileInfo(downloadpath + "\\45MB.txt");

                // The long division drops partial megabytes before dividing by seconds. For
                // example, 47185920 bytes becomes 45; over 9 seconds that is 5.0 and passes, while
                // over 10 seconds it is 4.5 and fails.
                Double speed = Math.Round((info.Length / (1024 * 1024)) / second, 2);

                if (speed < 5)
                {
                    return new ChkMsg
                    {
                        rtnResut = false,
                        rtnExtends = new Dictionary<string, string> {
                            { "解决方法", "协商现场网络异常，请联系服务商。" }
                        }
                    };
                }

                return new ChkMsg
                {
                    rtnResut = true
                };
            }
            catch (Exception e)
            {
                EPlatform.Log.LogHelper.Warn("带宽测试失败", e);
                return new ChkMsg
                {
                    rtnResut = true
                };
            }
            finally
            {
                // This runs after every return, including the early pass and the catch, so the
                // file never lingers between runs.
                if (File.Exists(downloadpath + "\\45MB.txt"))
                {
                    File.Delete(downloadpath + "\\45MB.txt");
                }
            }
        }
    }
}
