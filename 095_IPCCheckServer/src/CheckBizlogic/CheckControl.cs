/*
 * Defines the environment checks, each a CheckBase subclass whose Check returns a ChkMsg with a
 * pass flag in rtnResut and, on some failures, a user message under the "ExendMsg" key of
 * rtnExtends. CheckMethodAttribute tags a check class with its group, Chinese description, order
 * number and area flag; CountOfSignature and OcxVersionCheck carry no tag. The checks read their
 * configuration from the DetectionContext.Instance singleton and probe the machine through
 * Controls.CheckControl.Instance, SignControl.Instance, CA instances from AlvoRioCA, WMI, the
 * registry and files in the Windows system folder. They cover signing, signature count, core DLL
 * registration and versions, root certificates, and the key and decrypt controls.
 */
using System;
using NorvoBex;
using MessageObject;
using System.Windows.Forms;
// using IPCCheckUI.Logics.CheckBizlogic;  (a namespace declared nowhere; nothing in this file uses it)
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using MessageObject.Bizlogic;
using IPCCheckServer.SignCheck;
// using AlvorioClient;  (a namespace declared nowhere; nothing in this file uses it)
// using DotNetMessageClient;  (a namespace declared nowhere; nothing in this file uses it)
using System.Management.Instrumentation;
using System.Management;
using IPCCheckServer.Certificates;
using IPCCheckServer.Controls;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// Metadata attached to check classes: the group a check belongs to, its display text, its
    /// position number and a special-scenario flag. The defaults are an empty description, number
    /// -1 and an empty flag.
    /// </summary>
    public class CheckMethodAttribute : System.Attribute
    {
        /// <summary>
        /// 检测组
        /// </summary>
        public CheckGroup GName;
        /// <summary>
        /// 中文描述
        /// </summary>
        public string Des_CN = "";
        /// <summary>
        /// 序号
        /// </summary>
        public int Xh = -1;

        /// <summary>
        /// 特殊场景标识
        /// </summary>
        public string AreaFlag = "";
    }

    /// <summary>
    /// 检测及修复基础类
    /// </summary>
    public class CheckBase : ICheck
    {
        /// <summary>
        /// 重写此方法
        /// </summary>
        /// <param name="obj">参数在加载时去查看了，需要的话则修改加载时的方法</param>
        /// <returns></returns>
        public virtual ChkMsg Check(object obj)
        {
            // Default result is success with the "检测完成" message, so a subclass that does not
            // override Check always passes.
            ChkMsg chk = new ChkMsg();
            chk.rtnResut = true;
            chk.rtnMsg = "检测完成";
            return chk;
        }
        /// <summary>
        /// 重写此方法
        /// </summary>
        /// <param name="obj">参数在加载时去查看了，需要的话则修改加载时的方法</param>
        /// <returns></returns>
        public virtual ChkMsg Repair(object obj)
        {
            // Repair has the same default success result; none of the checks here override it.
            ChkMsg chk = new ChkMsg();
            chk.rtnResut = true;
            chk.rtnMsg = "检测完成";
            return chk;
        }



    }

    /// <summary>
    /// 签章检测
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.b证书检测, Des_CN = "签章检测", Xh = 7, AreaFlag = "nomoralCA")]
    public class SignatureCheck : CheckBase
    {

        /// <summary>
        /// 签章检测
        /// </summary>
        public override ChkMsg Check(object param)
        {


            // CAType is parsed with Convert.ToInt32; a non-numeric value throws out of Check,
            // since there is no try block here.
            string selType = MessageObject.DetectionContext.Instance.CAType;
            CABase cbase = AlvoRioCA.GetCAInstance(Convert.ToInt32(selType));

            // Only a CA whose pin level is 9 runs the signing test; every other level passes at
            // once.
            if (cbase.CheckPinLevel() != 9)
            {
                ChkMsg curChk = new ChkMsg();
                curChk.rtnResut = true;
                return curChk;
            }


            // The parameter must be a Dictionary<string,string> holding "certPwd"; otherwise the
            // cast or the key lookup throws.
            string Pwd = ((Dictionary<string, string>)param)["certPwd"];
            //检测签名，需要复制文件到临时文件夹
            string samplingPDFFilePath = CopyPDFFile(Application.StartupPath, "ExampleAddin\\ExampleAddin.exe");
            bool signRet = SignControl.Instance.SignCheck(samplingPDFFilePath
                , Pwd
                , DetectionContext.Instance.LicenseKey);

            if (signRet)
            {
                ChkMsg chk1 = new ChkMsg();
                chk1.rtnResut = signRet;
                return chk1;
            }
            else
            {
                //检测返回错误信息
                ChkMsg chk = new ChkMsg();
                chk.rtnResut = signRet;

                Dictionary<string, string> _param = new Dictionary<string, string>();
                _param.Add("ExendMsg", DetectionContext.Instance.CheckErrorMsgTip);
                chk.rtnExtends = _param;

                return chk;
            }
        }

        private string CopyPDFFile(string dicPath, string fileName)
        {
            string sourceFilePath = Path.Combine(dicPath, fileName);
            FileInfo fi = new FileInfo(sourceFilePath);
            if (!Directory.Exists(fi.DirectoryName)) Directory.CreateDirectory(fi.DirectoryName);
            FileOpi.CreateDir(fi.DirectoryName + "\\unsigPDFFile\\", false);

            string newFilePath = fi.DirectoryName + "\\unsigPDFFile\\" + System.Guid.NewGuid().ToString() + ".pdf";
            File.Copy(sourceFilePath, newFilePath);
            return newFilePath;
        }
    }

    /// <summary>
    /// 检测当前PDF文件的签名个数
    /// 用于规划非签章文件导出证明材料的影响
    /// 例如：CA组合文档，包括非签章和签章文件生成证明材料
    /// </summary>
    public class CountOfSignature : CheckBase
    {

        /// <summary>
        /// 签章个数检测
        /// </summary>
        public override ChkMsg Check(object param)
        {
            try
            {
                // The check is skipped, with an empty success message, when its description is
                // listed in NoCheckDes_CN.
                if (MessageObject.DetectionContext.Instance.NoCheckDes_CN.Contains("检测当前PDF文件的签名个数"))
                {
                    ChkMsg Msg1 = new ChkMsg();
                    Msg1.rtnResut = true;
                    Msg1.rtnMsg = "";
                    return Msg1;
                }
                // The count travels as the decimal text of rtnMsg, so 3 images give "3"; rtnResut
                // is true whatever the count.
                int imgCnt = SignControl.Instance.GetImgCnt(MessageObject.DetectionContext.Instance.LicenseKey);
                ChkMsg curChk = new ChkMsg();
                curChk.rtnResut = true;
                curChk.rtnMsg = imgCnt.ToString();
                return curChk;
            }
            catch (Exception exp)
            {
                ChkMsg chk = new ChkMsg();
                chk.rtnResut = false;
                // Any exception becomes a failure whose message holds the exception text and stack
                // trace.
                chk.rtnMsg = "检测签章个数异常，请排查！\r\n"+exp.Message+exp.StackTrace;
                return chk;
            }
        }
    }
    /// <summary>
    /// OcxCab控件版本检测
    /// </summary>
    public class OcxVersionCheck : CheckBase
    {
        /// <summary>
        /// OcxCab控件版本检测
        /// </summary>
        public override ChkMsg Check(object param)
        {
            // Always passes.
            ChkMsg chk = new ChkMsg();
            chk.rtnResut = true;
            return chk;
        }
    }

    /// <summary>
    /// 核心组件检测
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.e控件检测, Des_CN = "核心组件检测", Xh = 5, AreaFlag = "nomoralCo")]
    public class CoreDllCheck : CheckBase
    {
        /// <summary>
        /// 根据操作系统位数检测核心组件的注册及版本
        /// </summary>
        /// <returns>返回检查结果 检查成功返回true 否则返回false</returns>
        public override ChkMsg Check(object param)
        {
            // bit comes from the WMI AddressWidth of the processors; with several rows the last
            // one wins, and with none it stays empty.
            string bit = string.Empty;
            try
            {
                ConnectionOptions mConnOption = new ConnectionOptions();
                ManagementScope mMs = new ManagementScope(@"\\localhost", mConnOption);
                ObjectQuery mQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(mMs, mQuery);
                ManagementObjectCollection mObjectCollection = mSearcher.Get();
                foreach (ManagementObject mObject in mObjectCollection)
                {
                    bit = mObject["AddressWidth"].ToString();
                }
            }
            catch (Exception)
            {
                // If WMI fails, the pointer size of the running process decides. A 32-bit process
                // on a 64-bit system therefore reports "32".
                if (System.IntPtr.Size == 4)
                {
                    bit = "32";
                }
                else if (System.IntPtr.Size == 8)
                {
                    bit = "64";
                }
                else
                {
                    ChkMsg chk = new ChkMsg();
                    chk.rtnResut = false;
                    chk.rtnMsg = "核心程序校验失败";
                    return chk;
                }
            }

            // Parent of the System folder, for example "C:\Windows" from "C:\Windows\System32".
            string systemPath = System.IO.Path.GetDirectoryName(Environment.GetFolderPath(System.Environment.SpecialFolder.System));

            //  判断认证程序是否注册成功
            if (bit.Equals("32"))
            {
                if (!RegHelper.IsRegistryExist(Microsoft.Win32.Registry.ClassesRoot, "IPCClient.Logic", "CLSID\\"))
                {
                    ChkMsg chk = new ChkMsg();
                    chk.rtnResut = false;
                    return chk;
                }

                //非X64操作系统 读取System32目录下文件
                systemPath = systemPath + @"\System32";
            }
            else
            {
                // On 64-bit systems registration is looked up under the Wow6432Node CLSID key, and
                // the DLLs are then read from SysWOW64.
                if (!RegHelper.IsRegistryExist(Microsoft.Win32.Registry.ClassesRoot, @"Wow6432Node\CLSID\{0470B26E-9DCC-4B2B-B4EB-F627865FB5AE}", "CLSID\\"))
                {
                    ChkMsg chk = new ChkMsg();
                    chk.rtnResut = false;
                    return chk;
                }

                //X64位操作系统 读取SysWOW64目录下文件
                systemPath = systemPath + @"\SysWOW64";
            }

            List<string> list_ver = new List<string>();
            FileVersionInfo[] myFileVersionInfos = new FileVersionInfo[2];
            try
            {
                //  打开指定路径下的核心组件，获取版本号
                myFileVersionInfos[0] = FileVersionInfo.GetVersionInfo(systemPath + @"\esqieapi.dll");
                myFileVersionInfos[1] = FileVersionInfo.GetVersionInfo(systemPath + @"\esqee_x.dll");

                //  将每个模块的版本号进行保存
                for (int i = 0; i < myFileVersionInfos.Length; i++)
                {
                    list_ver.Add(myFileVersionInfos[i].FileMajorPart + "."
                        + myFileVersionInfos[i].FileMinorPart + "."
                        + myFileVersionInfos[i].FileBuildPart + "."
                        + myFileVersionInfos[i].FilePrivatePart);
                }
            }
            catch (Exception)
            {
                ChkMsg chk = new ChkMsg();
                chk.rtnResut = false;
                return chk;
            }

            // The first DLL is compared with Core_Edit and the second with Core_Multi; each must
            // be at least the configured version.
            if (!ComparerVersion(list_ver[0], DetectionContext.Instance.Core_Edit))
            {
                ChkMsg chk = new ChkMsg();
                chk.rtnResut = false;

                Dictionary<string, string> _param = new Dictionary<string, string>();
                _param.Add("ExendMsg", "核心程序版本不是最新版本！\r\n  当前版本：" + list_ver[0]);
                chk.rtnExtends = _param;

                return chk;
            }
            if (!ComparerVersion(list_ver[1], DetectionContext.Instance.Core_Multi))
            {
                ChkMsg chk = new ChkMsg();
                chk.rtnResut = false;

                Dictionary<string, string> _param = new Dictionary<string, string>();
                _param.Add("ExendMsg", "核心程序版本不是最新版本！\r\n  当前版本：" + list_ver[1]);
                chk.rtnExtends = _param;

                return chk;
            }

            // The configured file name is appended with no separator, so it must carry its own
            // leading backslash.
            if (!File.Exists(systemPath + DetectionContext.Instance.OcxVersionFileName))
            {
                ChkMsg chk = new ChkMsg();
                chk.rtnResut = false;

                Dictionary<string, string> _param = new Dictionary<string, string>();
                _param.Add("ExendMsg", "传输插件未安装，请联系该单位管理员!");
                chk.rtnExtends = _param;

                return chk;
            }
            FileStream fileStream = System.IO.File.OpenRead(systemPath + DetectionContext.Instance.OcxVersionFileName);
            StreamReader myStreamReader = new System.IO.StreamReader(fileStream);
            string res = myStreamReader.ReadToEnd();
            fileStream.Close();
            myStreamReader.Close();
            // A plain substring search: the file passes if the configured version text appears
            // anywhere in it, and an empty configured version always matches.
            if (res.IndexOf(DetectionContext.Instance.OcxVersion) < 0)
            {
                ChkMsg chk = new ChkMsg();
                chk.rtnResut = false;

                Dictionary<string, string> _param = new Dictionary<string, string>();
                _param.Add("ExendMsg", "传输插件未安装，请联系该单位管理员!");
                chk.rtnExtends = _param;

                return chk;


            }

            ChkMsg chkOk = new ChkMsg();
            chkOk.rtnResut = true;

            return chkOk;
        }

        private bool ComparerVersion(string now, string must)
        {
            var curVers = now.Split('.');
            var mustVers = must.Split('.');
            for (int i = 0; i < curVers.Length; i++)
            {
                if (Convert.ToInt32(curVers[i]) > Convert.ToInt32(mustVers[i]))
                {
                    return true;
                }
                else
                {
                    if (Convert.ToInt32(curVers[i]) == Convert.ToInt32(mustVers[i]))
                    {
                        if (i == curVers.Length - 1)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }
    }

    /// <summary>
    /// 根证书下载检测
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.b证书检测, Des_CN = "根证书检测", Xh = 1, AreaFlag = "nomoralCA")]
    public class CheckRootControl : CheckBase
    {
        /// <summary>
        /// 根证书下载检测
        /// </summary>
        public override ChkMsg Check(object param)
        {
            string selType = MessageObject.DetectionContext.Instance.CAType;
            CABase cbase = AlvoRioCA.GetCAInstance(Convert.ToInt32(selType));

            // CAs that need no root check pass at once.
            if (!cbase.NeedRootCheck())
            {
                ChkMsg curChk = new ChkMsg();
                curChk.rtnResut = true;
                return curChk;
            }

            //获取根证书存放地址
            String SignResult = DetectionContext.Instance.RootCA;
            // RootCA is a comma-separated list, and only its first two entries are checked. The
            // failure message names the entry that failed.
            string[] listRootCA = SignResult.Split(',');
            if (!Controls.CheckControl.Instance.CheckRoot(listRootCA[0]))
            {
                ChkMsg chk = new ChkMsg();
                chk.rtnResut = false;

                Dictionary<string, string> _param = new Dictionary<string, string>();
                _param.Add("ExendMsg", listRootCA[0] + "根证书检测失败");
                chk.rtnExtends = _param;

                return chk;
            }
            else if (listRootCA.Length > 1)
            {
                if (!Controls.CheckControl.Instance.CheckRoot(listRootCA[1]))
                {
                    ChkMsg chk = new ChkMsg();
                    chk.rtnResut = false;

                    Dictionary<string, string> _param = new Dictionary<string, string>();
                    _param.Add("ExendMsg", listRootCA[1] + "根证书检测失败");
                    chk.rtnExtends = _param;

                    return chk;
                }
            }

            ChkMsg chkOk = new ChkMsg();
            chkOk.rtnResut = true;
            return chkOk;
        }
    }



    /// <summary>
    /// 读锁控件检测
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.e控件检测, Des_CN = "读锁控件检测", Xh = 4, AreaFlag = "nomoralCo")]
    public class CheckKeyControl : CheckBase
    {
        /// <summary>
        /// 读锁控件检测
        /// </summary>
        public override ChkMsg Check(object param)
        {
            Boolean b_chk_oc;
            try
            {
                // The pass flag comes from CheckKeyObj. The version read that follows only matters
                // if it throws, which turns the result into a failure.
                if (Controls.CheckControl.Instance.CheckKeyObj())
                {
                    b_chk_oc = true;
                }
                else
                {
                    b_chk_oc = false;
                }
                var DecryptVersion = Controls.CheckControl.Instance.GetKeyObjVersion();
            }
            catch (Exception)
            {
                // Any exception while probing the control counts as a failure.
                b_chk_oc = false;
            }

            // The result carries no message, only the pass flag.
            ChkMsg chk = new ChkMsg();
            chk.rtnResut = b_chk_oc;

            return chk;
        }
    }


    /// <summary>
    /// 加解密控件检测
    /// </summary>
    [CheckMethodAttribute(GName = CheckGroup.e控件检测, Des_CN = "加密控件检测", Xh = 3, AreaFlag = "nomoralCo")]
    public class CheckDecryptControl : CheckBase
    {
        /// <summary>
        /// 加解密控件检测
        /// </summary>
        public override ChkMsg Check(object param)
        {
           Boolean b_chk_oc;
            try
            {
                // The pass flag starts from CheckDecryptObj and can then be cleared by the version
                // match below.
                if (Controls.CheckControl.Instance.CheckDecryptObj())
                {
                    b_chk_oc = true;
                }
                else
                {
                    b_chk_oc = false;
                }
                var DecryptVersion = Controls.CheckControl.Instance.GetDecryptObjVersion();
                // An empty configured version turns off the version match. Otherwise the versions
                // must be exactly equal as strings, so a newer version also fails. A missing
                // DecryptObj key throws, and that counts as a failure.
                String ocxVersion = DetectionContext.Instance.Controls["DecryptObj"];
                if (ocxVersion != "")
                {
                    if (DecryptVersion.CompareTo(ocxVersion) != 0)
                    {
                        b_chk_oc = false;
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions count as a failure, the same as in the lock control check.
                b_chk_oc = false;
            }

            // As with the key control, only the pass flag is returned.
            ChkMsg chk = new ChkMsg();
            chk.rtnResut = b_chk_oc;

            return chk;
        }
    }




}
