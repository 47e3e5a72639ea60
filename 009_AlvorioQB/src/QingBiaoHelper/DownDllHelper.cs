/*
 * Keeps local assemblies and tools current by comparing the file versions on disk with versions
 * reported by remote services and, when the remote side is newer, decoding a Base64 zip payload
 * and extracting it under the application base directory. DownElvaLio checks four components at
 * once for one area, using version data already held in GlobalQingBiao.gInfo. The other Down
 * methods each handle one component in two requests: the first, with isWithOutCnt set to
 * "NoDllInfo", is read only for its version field, and the second, with the flag cleared, is read
 * for the Base64 field. GetVersion and CompareVersion make every update decision, and every method
 * logs and swallows its exceptions.
 */
using Alvorio.QB.QingBiaoService;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZTBCoreService;

namespace Alvorio.QB.QingBiaoHelper
{
    public class DownDllHelper
    {

        public static void DownElvaLio()
        {
            try
            {
                // DllAreaCode takes precedence, and AreaCode is used only when DllAreaCode is null
                // or empty.
                string areaCode = string.IsNullOrEmpty(GlobalQingBiao.gPro.DllAreaCode) ? GlobalQingBiao.gPro.AreaCode : GlobalQingBiao.gPro.DllAreaCode;
                // Only the first entry with a matching area code is used; if none matches, the
                // else branch logs and nothing is downloaded.
                var qingBiaoInfo = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(p => p.AreaCode == areaCode).FirstOrDefault();
                if (qingBiaoInfo != null)
                {
                    var alvorioXSDCheckVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "Dll/6.16/" + qingBiaoInfo.AreaCode + "/AlvorioQDEvaluation/AlvorioXSDCheck.dll");
                    var pingBiaoQingBiaoVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "PingBiao/Alvorio.PingBiao.QingBiao.dll");
                    var ztbCoreVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "AlvorioZTB/Lib/Alvorio.ZTB.Core.dll");
                    var xsdCheckVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "AlvorioBase/AlvorioXSDCheck.dll");
                    var b1 = CompareVersion(qingBiaoInfo.DllVersion, alvorioXSDCheckVersion);
                    var b2 = CompareVersion(qingBiaoInfo.PingBiaoQingBiaoVersion, pingBiaoQingBiaoVersion);
                    var b3 = CompareVersion(qingBiaoInfo.ZTBCoreVersion, ztbCoreVersion);
                    var b4 = CompareVersion(qingBiaoInfo.XsdCheckVersion, xsdCheckVersion);
                    // A single Service_DownQB call is made only when at least one component needs
                    // updating, and the flags b1 to b4 then decide which of the returned payload
                    // fields get extracted.
                    if (b1 || b2 || b3 || b4)
                    {
                        Service_DownQB service = new Service_DownQB(new Dictionary<string, object> { { "AreaCode", qingBiaoInfo.AreaCode } });
                        // Result blocks until the task finishes; a faulted task throws here and
                        // lands in the outer catch, so no component is updated in that run.
                        if (service.GetTask().Result)
                        {
                            foreach (var dllInfo in service.DllInfos)
                            {
                                if (b1)
                                {
                                    // A malformed or null Base64 field throws here and reaches the
                                    // outer catch, skipping every later component. An extraction
                                    // failure inside ZipFileOperate is logged there instead and
                                    // does not stop the loop.
                                    byte[] b = Convert.FromBase64String(dllInfo.Base64);
                                    // The archive is written inside the area folder but extracted
                                    // into the shared Dll/6.16/ folder, so the entry paths inside
                                    // the zip decide where files end up.
                                    ZipFileOperate(AppDomain.CurrentDomain.BaseDirectory + "Dll/6.16/" + qingBiaoInfo.AreaCode + "/AlvorioQDEvaluation.zip", AppDomain.CurrentDomain.BaseDirectory + "Dll/6.16/", b);
                                }
                                if (b2)
                                {
                                    byte[] b = Convert.FromBase64String(dllInfo.PingBiaoQingBiaoInfo);
                                    ZipFileOperate(AppDomain.CurrentDomain.BaseDirectory + "PingBiao/PingBiaoQingBiao.zip", AppDomain.CurrentDomain.BaseDirectory, b);
                                }
                                if (b3)
                                {
                                    byte[] b = Convert.FromBase64String(dllInfo.ZTBCoreInfo);
                                    ZipFileOperate(AppDomain.CurrentDomain.BaseDirectory + "AlvorioZTB/ZTBCore.zip", AppDomain.CurrentDomain.BaseDirectory, b);
                                }
                                if (b4)
                                {
                                    byte[] b = Convert.FromBase64String(dllInfo.XsdCheckInfo);
                                    ZipFileOperate(AppDomain.CurrentDomain.BaseDirectory + "AlvorioBase/AlvorioXSDCheck.zip", AppDomain.CurrentDomain.BaseDirectory, b);
                                }
                            }
                        }
                    }
                }
                else
                {
                    Log.Write2LogFiles("获取清单服务返回值特殊地区地区编码为空！");
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("自动获取最新清单Dll发生异常：" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }


        /// <summary>
        /// 通用操作方法
        /// </summary>
        public static void ZipFileOperate(string zipPath, string unZipPath, byte[] c)
        {
            try
            {
                // WriteAllBytes replaces any existing file at zipPath and throws if its folder
                // does not exist.
                System.IO.File.WriteAllBytes(zipPath, c);
                ZipFile.UnZipFile(zipPath, unZipPath, "");
                // The zip is deleted only after a successful extraction. An exception in either
                // earlier step skips the deletion and is logged here rather than rethrown.
                System.IO.File.Delete(zipPath);
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("压缩包" + zipPath + "解压发生异常：" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }


        /// <summary>
        ///- 所需文件的获取（更新方式），先尝试通过 Service_DownPingBiaoQingBiao 获得可能的更新版本，若没有，不进行更新；若有，通过 Service_DownPingBiaoQingBiao 再请求一次文件数据进行更新
        /// </summary>
        public static void DownPingBiaoQingBiao()
        {
            try
            {
                // The first request is used only to read PingBiaoQingBiaoVersion. A second service
                // instance is created afterwards instead of reusing this one.
                Service_DownPingBiaoQingBiao service = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>());
                service.isWithOutCnt = "NoDllInfo";
                var pingBiaoQingBiaoVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "PingBiao/Alvorio.PingBiao.QingBiao.dll");
                // The && short-circuits, so a failed first request skips the version comparison.
                // No download happens unless CompareVersion reports the remote version as newer or
                // as missing.
                if (service.GetTask().Result && CompareVersion(service.PingBiaoQingBiaoVersion, pingBiaoQingBiaoVersion))
                {
                    service = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>());
                    // With the flag cleared, the second request is the one whose
                    // PingBiaoQingBiaoInfo field is decoded below.
                    service.isWithOutCnt = "";
                    if (service.GetTask().Result)
                    {
                        byte[] b = Convert.FromBase64String(service.PingBiaoQingBiaoInfo);
                        string zipPath = AppDomain.CurrentDomain.BaseDirectory + "PingBiao/PingBiaoQingBiao.zip";
                        System.IO.File.WriteAllBytes(zipPath, b);
                        // Extraction targets the base directory rather than the PingBiao folder,
                        // so the zip entries must carry their own subfolder paths.
                        ZipFile.UnZipFile(zipPath, AppDomain.CurrentDomain.BaseDirectory, "");
                        System.IO.File.Delete(zipPath);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("自动获取最新清单PingBiao.QingBiao.dll发生异常：" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// Follows the same two-request pattern as DownPingBiaoQingBiao, but for the ZTB core
        /// library: it compares ZTBCoreVersion with the file in AlvorioZTB/Lib and extracts
        /// ZTBCoreInfo into the base directory.
        /// </summary>
        public static void DownZTBCore()
        {
            try
            {
                Service_DownZTBCore service = new Service_DownZTBCore(new Dictionary<string, object>());
                service.isWithOutCnt = "NoDllInfo";
                var ztbCoreVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "AlvorioZTB/Lib/Alvorio.ZTB.Core.dll");
                if (service.GetTask().Result && CompareVersion(service.ZTBCoreVersion, ztbCoreVersion))
                {
                    service = new Service_DownZTBCore(new Dictionary<string, object>());
                    service.isWithOutCnt = "";
                    if (service.GetTask().Result)
                    {
                        byte[] b = Convert.FromBase64String(service.ZTBCoreInfo);
                        string zipPath = AppDomain.CurrentDomain.BaseDirectory + "AlvorioZTB/ZTBCore.zip";
                        System.IO.File.WriteAllBytes(zipPath, b);
                        ZipFile.UnZipFile(zipPath, AppDomain.CurrentDomain.BaseDirectory, "");
                        System.IO.File.Delete(zipPath);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("自动获取最新清单Epoint.ZTB.Core.dll发生异常：" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }


        /// <summary>
        /// Follows the same two-request pattern for the XSD check library: it compares XSDVersion
        /// with AlvorioBase/AlvorioXSDCheck.dll and extracts XSDInfo into the base directory.
        /// </summary>
        public static void DownAlvorioXSDCheck()
        {
            try
            {
                Service_DownXSD service = new Service_DownXSD(new Dictionary<string, object>());
                service.isWithOutCnt = "NoDllInfo";
                var epoinXSDCheckVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "AlvorioBase/AlvorioXSDCheck.dll");
                if (service.GetTask().Result && CompareVersion(service.XSDVersion, epoinXSDCheckVersion))
                {
                    service = new Service_DownXSD(new Dictionary<string, object>());
                    service.isWithOutCnt = "";
                    if (service.GetTask().Result)
                    {
                        byte[] b = Convert.FromBase64String(service.XSDInfo);
                        string zipPath = AppDomain.CurrentDomain.BaseDirectory + "AlvorioBase/AlvorioXSDCheck.zip";
                        System.IO.File.WriteAllBytes(zipPath, b);
                        ZipFile.UnZipFile(zipPath, AppDomain.CurrentDomain.BaseDirectory, "");
                        System.IO.File.Delete(zipPath);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("自动获取最新清单EpointXSDCheck.dll发生异常：" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// 下载最新清标工具准备安标模块。
        /// </summary>
        public static void DownQBToolAnBiao(string areaCode)
        {
            try
            {
                // The same para dictionary is passed to both service instances, so both requests
                // carry the same area code.
                Dictionary<string, object> para = new Dictionary<string, object>() { { "AreaCode", areaCode } };
                Service_DownQBToolAnBiao service = new Service_DownQBToolAnBiao(para);
                service.isWithOutCnt = "NoDllInfo";
                // The version is read from the executable, and the payload is written to
                // QBTool/AlvorioQBToolAnBiao.zip before extraction into the base directory.
                string anBiaoVersion = GetVersion(AppDomain.CurrentDomain.BaseDirectory + "QBTool/Alvorio.QB.AnBiao.exe");
                if (service.GetTask().Result && CompareVersion(service.AnBiaoVersion, anBiaoVersion))
                {
                    service = new Service_DownQBToolAnBiao(para);
                    service.isWithOutCnt = "";
                    if (service.GetTask().Result)
                    {
                        byte[] b = Convert.FromBase64String(service.AnBiaoInfo);
                        string zipPath = AppDomain.CurrentDomain.BaseDirectory + "QBTool/AlvorioQBToolAnBiao.zip";
                        System.IO.File.WriteAllBytes(zipPath, b);
                        ZipFile.UnZipFile(zipPath, AppDomain.CurrentDomain.BaseDirectory, "");
                        System.IO.File.Delete(zipPath);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("自动获取最新清单EpointXSDCheck.dll发生异常：" + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        public static string GetVersion(string path)
        {
            if (System.IO.File.Exists(path))
            {
                return System.Diagnostics.FileVersionInfo.GetVersionInfo(path).FileVersion;
            }
            else
            {
                return "0.0.0.0";
            }
        }

        public static bool CompareVersion(string v1Num, string v2Num)
        {
            try
            {
                // An empty or null value on either side counts as needing an update, so a missing
                // remote version also returns true.
                if (string.IsNullOrEmpty(v1Num) || string.IsNullOrEmpty(v2Num))
                {
                    return true;
                }

                // Each R or r becomes a dot before parsing, so "1.2R3" parses as "1.2.3".
                v1Num = v1Num.Replace("R", ".").Replace("r", ".");
                v2Num = v2Num.Replace("R", ".").Replace("r", ".");
                System.Version v1 = new System.Version(v1Num);
                System.Version v2 = new System.Version(v2Num);
                // System.Version treats an unset component as lower than zero, so "1.2.0" compares
                // greater than "1.2".
                if (v1 > v2)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                // Any parse failure, such as a single-component string or non-numeric text,
                // returns false, so that component is not updated.
                return false;
            }
        }
    }


}
