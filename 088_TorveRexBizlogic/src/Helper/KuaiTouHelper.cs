/*
 * Manages an external pre-encryption and parsing tool around a bid project. Its version is kept in
 * config.ini and compared with the one the download service reports, which decides whether the
 * tool must be fetched and unzipped again. StartKssjExe gets tokens from a remote interface,
 * copies the project's bid file into the template temp folder and launches the tool. Later, files
 * in the Tools\<project CreateGuid> folder are located and compared with the stored list file.
 * When they differ, DoUploadQDFile validates and saves them and records a timestamp in
 * t_projectcache. Every instance works through the shared TBContext singleton.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Profile;
using AlvorioWinLib.Common;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Data;
using static TorveRex.Bizlogic.EntitiyPro.KSZJ_ZJInterface;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.EntityPro;
using System.Collections.Generic;
using TorveRex.Bizlogic.@global;
using Newtonsoft.Json;

namespace TorveRex.Bizlogic.Helper
{

    public class KuaiTouHelper
    {
        //采集端 
        //开始预加密所需参数
        string ktExePath;//快投exe
        /// <summary>
        /// 下载快投的兼容exe路径
        /// </summary>
        public string KTUrl { get; set; }
        /// <summary>
        /// 下载快投的兼容exe的版本
        /// </summary>
        public string KTVesion { get; set; }
        /// <summary>
        /// 与工具箱交互对象
        /// </summary>
        public TBContext tBContext { get; set; }
        /// <summary>
        /// Set by GetKuaiTouExeDetail: empty after a successful query, otherwise the service's
        /// DownExceptionInfo text.
        /// </summary>
        public string _exceptionInfo { get; set; }
        public KuaiTouHelper()
        {
            // GetVersion only reports a real version when this file exists. StartKssjExe builds
            // the same location separately with forward slashes, so a path change must be made in
            // both places.
            ktExePath = Application.StartupPath + @"\PreEncryption\PreEncryptionTools.exe";
            tBContext = TBContext.Instance;
        }
        /// <summary>
        /// 下载获取快投预加密二合一exe
        /// </summary>
        public bool GetKuaiTouExeDetail()
        {
            string position = GetVersion();
            if (position == "0.0.0.0")
            {
                position = "0";
            }
            else
            {
                position = "1";
            }

            // With pagesize 1 and pageindex 0, the service returns only the first record.
            var service = new Service_DownKuaiTouExe(new Dictionary<string, object> {
                {"pagesize","1"},
                {"pageindex","0"},
                {"position",position}
            });
            // Result blocks the calling thread until the service task completes.
            if (service.GetTask().Result)
            {
                KTUrl = service.KTInfo;
                KTVesion = service.KTVersion;
                _exceptionInfo = "";
                return true;
            }
            else
            {
                // Both values are cleared on failure so that stale values from an earlier call are
                // not reused.
                KTUrl = "";
                KTVesion = "";
                _exceptionInfo = service.DownExceptionInfo;
                return false;
            }
        }

        /// <summary>
        /// 解压文件到文件夹
        /// </summary>
        /// <param name="zipPath">zip文件的路径</param>
        /// <param name="unZipPath">解压文件后存放的路径</param>
        public void ZipFileOperate(string zipPath, string unZipPath)
        {
            try
            {
                ZipFile zf = new ZipFile();
                zf.UnZipFile(zipPath, unZipPath, "");
                // The zip is deleted only after UnZipFile returns normally. If extraction throws,
                // the zip stays on disk and the error is only logged, and the caller gets no
                // signal.
                File.Delete(zipPath);
            }
            catch (Exception ex)
            {
                Golobal.Log.Info("解压快投文件：", ex);
            }
        }

        /// <summary>
        /// 检查快投预加密二合一exe 是否需要重新下载
        /// </summary>
        /// <returns>ture:要重新下载</returns>
        public bool CheckKuaiTouExeVersion(string downloadKTExeVersion)
        {
            return CompareVersion(downloadKTExeVersion, GetVersion());
        }

        /// <summary>
        /// 获取存储在本地的版本号
        /// </summary>
        /// <returns></returns>
        public string GetVersion()
        {
            if (File.Exists(ktExePath))
            {
                string version = getKuaiTouExeVersion();
                if (!string.IsNullOrEmpty(version))
                {
                    return version;
                }
                return "0.0.0.0";
            }
            return "0.0.0.0";
        }

        /// <summary>
        /// 相当于数字大小对比
        /// </summary>
        /// <param name="v1Num">原先的版本号</param>
        /// <param name="v2Num">需要对比的版本号</param>
        /// <returns>ture：需要对比的数据较大</returns>
        public bool CompareVersion(string v1Num, string v2Num)
        {
            try
            {
                // Empty input yields false, which callers read as "no download needed".
                if (string.IsNullOrEmpty(v1Num) || string.IsNullOrEmpty(v2Num))
                {
                    return false;
                }
                // Every v or V anywhere in the string is removed, so "V1.2.3" becomes "1.2.3".
                v1Num = v1Num.Replace("v", "").Replace("V", "");
                v2Num = v2Num.Replace("v", "").Replace("V", "");
                // System.Version needs two to four numeric parts. Input like "1" or "1.2.x"
                // throws, and the catch below turns that into false.
                Version v1 = new Version(v1Num);
                Version v2 = new Version(v2Num);
                // The comparison goes part by part, so "1.10" beats "1.9". An undefined part
                // counts as lower than a defined one, so "1.2.0" beats "1.2".
                if (v1 > v2)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 设置本地中的预加密二合一版本号
        /// </summary>
        /// <param name="version"></param>
        public void setKuaiTouExeVersion(string version)
        {
            // An empty config.ini is created when it is missing, so that Ini can open it.
            string filePath = Application.StartupPath + "/config.ini";
            if (!File.Exists(filePath))
            {
                File.WriteAllText(filePath, "");
            }

            Ini ini = new Ini(filePath);
            ini.RemoveEntry("PreEncryption", "EncryptionToolVersion");
            ini.SetValue("PreEncryption", "EncryptionToolVersion", version);
        }

        /// <summary>
        /// 获取本地中的预加密二合一版本号
        /// </summary>
        /// <returns>目前预加密二合一的版本号</returns>
        public string getKuaiTouExeVersion()
        {
            string filePath = Application.StartupPath + "/config.ini";
            if (!File.Exists(filePath))
            {
                File.WriteAllText(filePath, "");
            }

            return new Ini(filePath).GetValue("PreEncryption", "EncryptionToolVersion", "").ToString();
        }

        /// <summary>
        /// 获取进程
        /// </summary>
        /// <param name="processName"></param>
        /// <returns>process</returns>
        public bool IsProcessWorking(string processName)
        {
            // GetProcessesByName expects the name without ".exe" and returns an empty array when
            // nothing matches, which gives false. One responding match is enough for true.
            foreach (Process workingProcess in Process.GetProcessesByName(processName))
            {
                if (workingProcess.Responding)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Being static, this flag is shared by every instance. Nothing in this class reads or sets
        /// it.
        /// </summary>
        public static bool IfUseKszjUploadQD
        {
            get { return m_IfUseKszjUploadQD; }
            set { m_IfUseKszjUploadQD = value; }
        }
        private static bool m_IfUseKszjUploadQD = false;
        /// <summary>
        /// 检查勘探助检是否可用，其流程为：检查文件夹下是否配置文件（交互标识符），检查是否登录，检查是否年费用户，检查是否网络连接正常
        /// 不可用时需要提示检查环境，提示登录，提示续费
        /// </summary>
        /// <returns>不可用</returns>
        public virtual bool CheckKSZJCanUse()
        {
            ModuleHelper.ChildAppInfo childApp = ModuleHelper.GetChildAppState("勘探助检图", tBContext, "勘探助检图");
            bool bResult = false;
            // Only login and VIP status decide the result. A user who is not logged in gets false
            // whatever the child app state is.
            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                bResult = false;
            }
            else
            {
                bool isVip = false;
                if (AdvanceTBGlobalInfo.gUser.IsVip)
                {
                    isVip = true;
                }
                // Usable when the child app state is not Vip, or when it is Vip and the user is
                // Vip. State Vip with a non-VIP user gives false.
                if ((childApp.ChildAppState == ModuleHelper.ChildAppState.Vip && isVip) || (childApp.ChildAppState != ModuleHelper.ChildAppState.Vip))
                {
                    bResult = true;
                }
            }
            return bResult;
        }

        public virtual string StartKssjExe()
        {
            string kssjExePath = Application.StartupPath + "/PreEncryption/PreEncryptionTools.exe";
            // This CreateGuid also names the Tools subfolder that KuaiTouEndToUploadQD,
            // CheckKszjQDAndAutoUpload and DeleteKszjAbout work on.
            string projGUID = tBContext.ProjectFileInfo.CurrentProject.CreateGuid;

            //Down the confing file 
            string templateTmpPath = tBContext.TemplateTmpPath;
            string downConfigFileTo = "";
            string access_token = "";
            string refresh_token = "";
            string EconZB_Path = "";

            //下载勘探助检所需的配置文件
            string zjInterfaceUrl = tBContext.BasicDB.ZJYInterfaceUrl == null ? "" : tBContext.BasicDB.ZJYInterfaceUrl;
            string userId = AdvanceTBGlobalInfo.gUser.Phone;
            string password = AdvanceTBGlobalInfo.gUser.Password;
            string jsonString = JsonConvert.SerializeObject(new ZJRequire() { username = userId, password = password, loadtype = "1" });//1表示解析，2表示加密，3全部
            Dictionary<string, string> sDic = new Dictionary<string, string>();
            sDic.Add("requestBase", jsonString);
            // The return convention is "" for success and any other string as a message for the
            // user.
            if (string.IsNullOrEmpty(zjInterfaceUrl))
            {
                return "新库未配置勘探助检预加密工具包!";
            }
            // This call sits outside the try below, so a failing post propagates to the caller.
            string retData = ComFunction.InvokePost(zjInterfaceUrl, sDic);

            // A failed parse or a non-200 code leaves both tokens empty. The tool is still
            // launched, with empty token arguments.
            try
            {
                var result1 = JsonConvert.DeserializeObject<ZJReturn>(retData);
                if (result1.status.code == "200")
                {
                    access_token = result1.custom.access_token;
                    refresh_token = result1.custom.refresh_token;
                }
                else
                {
                    access_token = "";
                    refresh_token = "";
                }
            }
            catch
            {
                access_token = "";
                refresh_token = "";
            }

            downConfigFileTo = templateTmpPath;


            // The template ID selects the file in both branches below and is used as FILE_ID in
            // the name lookup.
            int template = tBContext.ProjectFileInfo.ExecuteToInt("select TEMPLATE from T_Project where ID={?Id}", null);
            string oncePath = "";
            string ewb_Path = tBContext.ProjectFileInfo.GetFilePathByFileType(TBProjectInfo.fileType.EWBPath, out oncePath, template);
            // The EWB file is preferred and copied under its T_File_Name name. Otherwise the
            // ECONZB file is checked before it is used.
            if (FileOpi.Exists(ewb_Path))
            {
                oncePath = tBContext.ProjectFileInfo.ExecuteToString("select NAME from T_File_Name where ID = (select FILE_NAME_ID from T_File where ID = {?FILE_ID})", new { FILE_ID = template });
                EconZB_Path = downConfigFileTo + oncePath;
                // The copy overwrites any earlier file of the same name in the template temp
                // folder.
                File.Copy(ewb_Path, EconZB_Path, true);
            }
            else
            {
                ewb_Path = tBContext.ProjectFileInfo.GetFile(NodeEvdebex.TBQDFile, TBProjectInfo.fileType.ECONZB, true, template);
                if (!FileOpi.Exists(ewb_Path))
                {
                    return "请前往【数据交换】模块下载文件";
                }
                DataSet ds = new DataSet();
                ds.ReadXml(ewb_Path);
                // The file is rejected when it has no TenderText table, or when TenderText's only
                // column is "标记". Either way the user is sent to download the file first.
                if (ds.Tables["TenderText"] == null || (ds.Tables["TenderText"] != null && ds.Tables["TenderText"].Columns.Count == 1 && ds.Tables["TenderText"].Columns.Contains("标记")))
                {
                    return "请前往【数据交换】模块下载文件";
                }
                oncePath = "/" + tBContext.BasicDB.EconZBFileFilter;
                EconZB_Path = downConfigFileTo + oncePath;
                File.Copy(ewb_Path, EconZB_Path, true);
            }

            try
            {
                // The arguments look like /s"<copied file>" /id"<guid>" /ztoken"<token>"
                // /rztoken"<token>". Process.Start does not wait for the tool, so "" is returned
                // as soon as it starts.
                Process.Start(kssjExePath, " /s\"" + EconZB_Path + "\" /id\"" + projGUID + "\" /ztoken\"" + access_token + "\" /rztoken\"" + refresh_token + "\"");
                return "";
            }
            catch (Exception exx)
            {
                // The full exception is logged while the caller gets a generic message.
                Golobal.Log.Info("调用勘探助检出现问题，原因：" + exx.Message + "，" + exx.StackTrace);
                return "调用勘探助检出现问题，请联系开发人员";
            }
        }

        public virtual string KuaiTouEndToUploadQD(string OpenNodeName, string FileCatalog)
        {
            //解析后存储在此位置，作为采集端上传清单
            //预解析结果的Xml路径
            string FilePath = "";

            //在文档目录搜寻解析好的Xml
            string folderPath = System.Windows.Forms.Application.StartupPath + "\\Tools" + "\\" + tBContext.ProjectFileInfo.CurrentProject.CreateGuid;
            // The folder is Tools\<CreateGuid> under the startup folder. If it is absent, FilePath
            // stays "" and the method returns at the existence check.
            if (Directory.Exists(folderPath))
            {
                string[] files = Directory.GetFiles(folderPath);
                foreach (string file in files)
                {
                    // Only the part of KszjExt before the first '#' is used, as a substring of the
                    // full path. For example, "abc#def" matches any path containing "abc". The
                    // first match in GetFiles order wins.
                    if (file.Contains(tBContext.BasicDB.KszjExt.Split('#')[0]))
                    {
                        FilePath = file;
                        break;
                    }
                }
            }

            //需要判断是否解析了，没有解析就退出来，不允许直接上传，防止原其他文件加载
            if (!File.Exists(FilePath))
            {
                // With no parsed file, nothing is deleted and "" tells the caller there is nothing
                // to upload.
                return "";
            }

            //“工程预算和招标文件”点了下载清单就不让自动上传了：FileCatalog
            if (!string.IsNullOrEmpty(tBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, "", true, 0, true)))
            {
                // A file already stored for the node is removed together with the KuaiTouQDFile
                // entries. These are the same deletes as ResetImportStatus, but PDFs and category
                // "4" info are not cleared.
                tBContext.ProjectFileInfo.DeleteFiles(OpenNodeName, FileCatalog, "");
                tBContext.ProjectFileInfo.DeleteFiles(NodeEvdebex.KuaiTouQDFile, FileCatalog, "gcgc(YSTB).xml");
                tBContext.ProjectFileInfo.DeleteFiles(NodeEvdebex.KuaiTouQDFile, FileCatalog, "gcyj(YSTB).xml,gcgczjwjq(YSTB).xml");
            }

            // The returned path is the parsed file found above, whether or not anything was
            // deleted.
            return FilePath;
        }


        /// <summary>
        /// 删除好投生成的文件
        /// </summary>
        public virtual void DeleteKszjAbout()
        {
            string guID = tBContext.ProjectFileInfo.CurrentProject.CreateGuid;

            string path = System.Windows.Forms.Application.StartupPath + "/Tools/" + guID;

            if (Directory.Exists(path))
            {
                string[] filePaths = Directory.GetFiles(path);
                foreach (string filePath in filePaths)
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                // Directory.Delete is non-recursive, so a subfolder left in the Tools folder makes
                // it throw, and nothing here catches that.
                Directory.Delete(path);
            }
        }

        /// <summary>
        /// 比较文件（返回false则两个文件有不一样的地方）
        /// </summary>
        /// <param name="FilePath1"></param>
        /// <param name="FilePath2"></param>
        /// <returns></returns>
        public bool CompareFileContent(string FilePath1, string FilePath2)
        {
            // A length mismatch sets false but does not stop the byte loop. The result stays false
            // because nothing resets it to true.
            bool result = true;

            FileInfo fileInfo_Origin = new FileInfo(FilePath1);

            // FileInfo.Length and OpenRead throw when a file is missing. Both callers in this
            // class check existence first.
            FileInfo fileInfo_Edited = new FileInfo(FilePath2);

            if (fileInfo_Origin.Length != fileInfo_Edited.Length)
            {
                result = false;
            }

            using (FileStream fileStream_Origin = fileInfo_Origin.OpenRead())
            {
                using (FileStream fileStream_Edited = fileInfo_Edited.OpenRead())
                {
                    // The loop runs for the first file's length. If the second file is shorter,
                    // its ReadByte returns -1 at the end, which differs from any real byte.
                    for (int i = 0; i < fileInfo_Origin.Length; i++)

                        if (fileStream_Origin.ReadByte() != fileStream_Edited.ReadByte())
                        {
                            result = false;

                            break;
                        }
                }
            }

            return result;
        }

        /// <summary>
        /// 传QD文件前的检查
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckKszjQDAndAutoUpload(string OpenNodeName, string FileCatalog, out string KszjQDPath)
        {
            //获取采集端上传清单的路径
            if (string.IsNullOrEmpty(OpenNodeName) && string.IsNullOrEmpty(FileCatalog))
            {
                // With no node or catalog given, the first T_File row whose name is owned by '1#1'
                // or '1#3' is used. If there is none, both stay empty.
                DataView dtPerpare = tBContext.ProjectFileInfo.ExecuteDataView("select * from T_File where PROJECT_ID = ?ProjectId and FILE_NAME_ID in (select ID from T_File_Name where OwnTo='1#1' or OwnTo='1#3')", null);
                if (dtPerpare.Count > 0)
                {
                    OpenNodeName = dtPerpare[0]["FILE_NAME_ID"].ToString();
                    FileCatalog = dtPerpare[0]["CATALOG_ID"].ToString();
                }
            }
            // True only when the contents differed and an upload was attempted. DoUploadQDFile's
            // success is not reflected here.
            bool reUpdata = false;
            string ProjectGuid = tBContext.ProjectFileInfo.CurrentProject.CreateGuid;
            KszjQDPath = "";
            string FolderPath = System.Windows.Forms.Application.StartupPath + "/Tools/" + ProjectGuid;
            if (Directory.Exists(FolderPath))
            {
                //获取路径
                foreach (string file in Directory.GetFiles(FolderPath))
                {
                    // This is the same first-match rule as KuaiTouEndToUploadQD, so both methods
                    // pick the same file.
                    if (KszjQDPath == "" && file.Contains(tBContext.BasicDB.KszjExt.Split('#')[0]))
                    {
                        KszjQDPath = file;
                        break;
                    }
                }
                //判断此路径存不存在采集端清单
                if (File.Exists(KszjQDPath))
                {
                    //获取招标文件的清单路径
                    string ZBQdFile = tBContext.ProjectFileInfo.GetFile(NodeEvdebex.KuaiTouQDFile, FileCatalog, "", true, 0, true);
                    // Without a stored list file there is nothing to compare against, so no upload
                    // happens.
                    if (File.Exists(ZBQdFile))
                    {
                        //比较文件
                        if (!CompareFileContent(KszjQDPath, ZBQdFile))
                        {
                            //不相同就需要上传一次
                            reUpdata = true;
                            DoUploadQDFile(KszjQDPath, OpenNodeName, FileCatalog);
                        }
                    }
                }
            }
            return reUpdata;
        }

        /// <summary>
        /// 采集端清单不一致重新上传（解析后）
        /// </summary>
        public virtual bool DoUploadQDFile(string filePath, string OpenNodeName, string FileCatalog)
        {
            try
            {
                // Each validation failure rolls back through ResetImportStatus before returning
                // false.
                if (ComFunction.CheckFileAttributes(filePath))
                {
                    //清理数据
                    ResetImportStatus(OpenNodeName, FileCatalog);
                    return false;
                }
                // A non-empty string from QDImportCheck is treated as an error.
                if (!string.IsNullOrEmpty(tBContext.QDContext.QDImportCheck(filePath, "")))
                {
                    //清理数据
                    ResetImportStatus(OpenNodeName, FileCatalog);
                    return false;
                }
                // From here on, filePath is the file returned by GetOrgEconTBFile, not the parsed
                // file passed in.
                filePath = tBContext.QDContext.GetOrgEconTBFile(filePath);
                // CheckRealName may show message boxes and a progress bar before returning.
                if (!CheckRealName(filePath))
                {
                    ResetImportStatus(OpenNodeName, FileCatalog);
                    return false;
                }
                // The copy is named after the node with the "_采" suffix. SaveFile runs even when
                // the copy step was skipped.
                string tbQDName2 = tBContext.TemplateTmpPath + OpenNodeName + "_采";
                if (File.Exists(filePath))
                {
                    File.Copy(filePath, tbQDName2, true);
                }
                tBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, tbQDName2, "", "", true);
                // The same file is stored twice under KuaiTouQDFile, with the two names that the
                // delete calls elsewhere remove.
                tBContext.ProjectFileInfo.SaveFile(NodeEvdebex.KuaiTouQDFile, FileCatalog, filePath, "gcgczjwjq(YSTB).xml", "", true);
                tBContext.ProjectFileInfo.SaveFile(NodeEvdebex.KuaiTouQDFile, FileCatalog, filePath, "gcyj(YSTB).xml", "", true);
                // Old PDFs and script databases are cleared after the new list is saved, so later
                // steps rebuild them from it.
                ClearGenPDF(OpenNodeName, FileCatalog);
                Dictionary<string, string> itemList = new Dictionary<string, string>();
                tBContext.QDContext.GetQDItems(filePath, out itemList);
                foreach (var item in itemList)
                {
                    // Items are saved under category "4", which is the category ResetImportStatus
                    // clears.
                    tBContext.ProjectFileInfo.SaveEptInfor(item.Key, item.Value, "4");
                }

                // The upload time is recorded as a KSZJ upload (isKszjUpload true), based on the
                // saved file's write time.
                SaveQDUploadTime(true, filePath);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception in the steps above also triggers the rollback and is logged as an
                // error.
                ResetImportStatus(OpenNodeName, FileCatalog);
                Golobal.Log.Error("更新清单出错：", ex);
                return false;
            }
        }

        /// <summary>
        /// 重置导入状态
        /// </summary>
        /// <param name="OpenNodeName"></param>
        /// <param name="FileCatalog"></param>
        protected virtual void ResetImportStatus(string OpenNodeName, string FileCatalog)
        {
            // This undoes what DoUploadQDFile saves: the node file, the KuaiTouQDFile entries,
            // generated PDFs and category "4" info.
            tBContext.ProjectFileInfo.DeleteFiles(OpenNodeName, FileCatalog, "");
            tBContext.ProjectFileInfo.DeleteFiles(NodeEvdebex.KuaiTouQDFile, FileCatalog, "gcgc(YSTB).xml");
            tBContext.ProjectFileInfo.DeleteFiles(NodeEvdebex.KuaiTouQDFile, FileCatalog, "gcyj(YSTB).xml,gcgczjwjq(YSTB).xml");
            ClearGenPDF(OpenNodeName, FileCatalog);
            tBContext.ProjectFileInfo.ClearEptInfor("4");
        }

        /// <summary>
        /// 清除投标文件中的东西防止Bug出现
        /// </summary>
        /// <returns></returns>
        public virtual void ClearGenPDF(string OpenNodeName, string FileCatalog)
        {
            //删除pdf文档
            tBContext.ProjectFileInfo.DeletePDF(OpenNodeName, FileCatalog);
            // Two script databases in the template temp folder are removed together with the PDFs.
            FileOpi.Delete(tBContext.TemplateTmpPath + "/RemoteScript_TB.db");
            FileOpi.Delete(tBContext.TemplateTmpPath + "/RemoteScript_BuildTB.db");
        }

        /// <summary>
        /// 招标文件中的真实姓名验证
        /// </summary>
        /// <param name="TBQDPath"></param>
        /// <returns></returns>
        public virtual bool CheckRealName(string TBQDPath)
        {
            // When no area configuration is found, the real-name check is skipped and the result
            // is true.
            DataView dt = tBContext.BasicDB.SoftWameAreaInfo(tBContext.DQInfo);
            if (dt == null || dt.Count == 0)
            {
                //如果智能化系统配置区域信息为空则不校验
                return true;
            }
            string checkRealName = "";
            if (dt.Table.Columns.Contains("REAL_NAME_MANAGE"))
            {
                checkRealName = dt[0]["REAL_NAME_MANAGE"].ToString();
            }
            // An empty or "0" REAL_NAME_MANAGE skips the check. With "2", any non-zero result flag
            // fails. Other values such as "1" run the check and show errors but still return true.
            if (string.IsNullOrEmpty(checkRealName) || checkRealName == "0")
            {
                return true;
            }
            // Every return after this point calls FireProcessEnd, so the progress bar is closed.
            tBContext.FireInitProcessBar("开始监测投标基本信息…", 0, 100, ProcessEventArgs.SowType.Popup, false, "", null);
            tBContext.FireDoProcess("解析中…", 10, "", -1, false);
            string interfaceUrl = "";
            if (dt.Table.Columns.Contains("REAL_NAME_URL"))
            {
                interfaceUrl = dt[0]["REAL_NAME_URL"].ToString();
            }
            tBContext.FireDoProcess("解析中…", 20, "", -1, false);
            if (!ComFunction.IsNetConnect())
            {
                MsgBox.ShowError("未连接到互联网，无法检测法人是否匹配");
                tBContext.FireProcessEnd();
                return false;
            }
            tBContext.FireDoProcess("连接投标中心网", 30, "", -1, false);
            //查投标尽调库获取E投标文件
            if (!File.Exists(TBQDPath))
            {
                tBContext.FireProcessEnd();
                return false;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (!tBContext.QDContext.GetInfoList(TBQDPath, out dic))
            {
                tBContext.FireProcessEnd();
                return false;
            }
            tBContext.FireDoProcess("解析中", 40, "", -1, false);
            // The company name from the bid file is replaced with the certificate holder's unit
            // name, and an empty one aborts the check.
            dic["companyName"] = tBContext.CAContext.GetCertUnitName();
            if (string.IsNullOrEmpty(dic["companyName"]))
            {
                MsgBox.ShowError("获取数字证书持有人信息失败，请确认是否安装数字证书");
                tBContext.FireProcessEnd();
                return false;
            }
            tBContext.FireDoProcess("连接投标中心网", 70, "", -1, false);
            string retData = "";
            List<Dictionary<string, string>> arrayList = new List<Dictionary<string, string>>();
            arrayList.Add(dic);
            string token = ComFunction.CreateToken("alvorio", System.Text.Encoding.UTF8.GetBytes("YOUR_TOKEN_SECRET"));
            Dictionary<string, string> dic2List = new Dictionary<string, string>();
            dic2List["token"] = token;
            // The body is {"requestBase":{"token":...},"bidders":[{...}]}, with one bidder only.
            Dictionary<string, object> dicMap = new Dictionary<string, object>
            {
                { "requestBase",dic2List },
                { "bidders", arrayList }
            };
            string data = JSONHelper.JsonSerializer(dicMap);
            // Only the bidders part is kept for the log lines, so the token is not written to the
            // log.
            string str2 = JSONHelper.JsonSerializer(dicMap["bidders"]);
            try
            {
                retData = ComFunction.InvokePost(interfaceUrl, data);
            }
            catch (Exception ex)
            {
                // The message names the cost clerk when the bid file supplied "createname".
                if (dic.ContainsKey("createname"))
                {
                    MsgBox.ShowError("验证法人主体失败:造价员" + dic["createname"]);
                }
                else
                {
                    MsgBox.ShowError("验证法人主体失败:无法连接到验证中心网");
                }
                Golobal.Log.Error("验证法人主体失败:无法连接到验证中心网", ex);
                Golobal.Log.Error("验证法人主体失败，地址:" + interfaceUrl + "，参数:" + str2);
                tBContext.FireProcessEnd();
                return false;
            }
            tBContext.FireDoProcess("解析中", 80, "", -1, false);
            // The reply is read as requestBase.code plus msg, and responseBase.list of flag and
            // exception. A code of "1" is a failure.
            Dictionary<string, object> dicRetData = JSONHelper.DeserializeObject<Dictionary<string, object>>(retData);
            Dictionary<string, string> requestBase = JSONHelper.DeserializeObject<Dictionary<string, string>>(dicRetData["requestBase"].ToString());
            if (requestBase["code"] == "1")
            {
                MsgBox.ShowError("验证法人主体失败:无法连接到验证中心网");
                Golobal.Log.Error(requestBase["msg"]);
                Golobal.Log.Error("验证法人主体失败，地址:" + interfaceUrl + "，参数:" + str2);
                tBContext.FireProcessEnd();
                return false;
            }
            List<Dictionary<string, object>> listResult = JSONHelper.DeserializeObject<List<Dictionary<string, object>>>(JSONHelper.DeserializeObject<Dictionary<string, object>>(dicRetData["responseBase"].ToString())["list"].ToString());
            // Only the first list entry is checked because one bidder was sent. Flags "1" and "9"
            // show the exception text.
            if (listResult[0]["flag"].ToString() == "1")
            {
                MsgBox.ShowError("验证法人主体错误:" + listResult[0]["exception"].ToString());
                Golobal.Log.Error("验证法人主体失败，地址:" + interfaceUrl + "，参数:" + str2 + "，错误:" + listResult[0]["exception"].ToString());
            }
            else if (listResult[0]["flag"].ToString() == "9")
            {
                MsgBox.ShowError(listResult[0]["exception"].ToString());
                Golobal.Log.Error("验证法人主体失败，地址:" + interfaceUrl + "，参数:" + str2 + "，错误:" + listResult[0]["exception"].ToString());
            }
            if (checkRealName == "2" && listResult[0]["flag"].ToString() != "0")
            {
                tBContext.FireProcessEnd();
                return false;
            }
            tBContext.FireDoProcess("", 100, "", -1, false);
            tBContext.FireProcessEnd();
            return true;
        }

        /// <summary>
        /// 保存标书上传时间
        /// </summary>
        /// <param name="isKszjUpload">是否勘探助检上传</param>
        /// <param name="filePath"></param>
        public static void SaveQDUploadTime(bool isKszjUpload, string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    return;
                }
                // The stored time is the file's last write time, not the current time.
                DateTime lastOperationDate = File.GetLastWriteTime(filePath);
                // Nothing is recorded when the child app state is None.
                if (ModuleHelper.GetChildAppState("勘探助检图", TBContext.Instance, "勘探助检图").ChildAppState != ModuleHelper.ChildAppState.None)
                {
                    // This keeps one SaveQDTime row: it is updated when present and inserted
                    // otherwise. ReadOnly holds 1 for a KSZJ upload and 0 for others.
                    if (TBContext.Instance.ProjectFileInfo.ExecuteToInt("select count(*) from t_projectcache where Classify = 'SaveQDTime'", null) > 0)
                    {
                        TBContext.Instance.ProjectFileInfo.ExecuteNonQuery("update t_projectcache set classvalue = '" + lastOperationDate.ToString("yyyy-MM-dd HH:mm:ss") + "', ReadOnly = " + (isKszjUpload ? "1" : "0") + " where Classify = 'SaveQDTime'", null);
                    }
                    else
                    {
                        // newid() and getdate() are evaluated by the database, and DBKEYCODE is
                        // set to 1.
                        TBContext.Instance.ProjectFileInfo.ExecuteNonQuery("insert into t_projectcache (ID,classvalue,Classify,DBKEYCODE,CREATETIME,UPDATETIME,ReadOnly) values (newid(),'" + lastOperationDate.ToString("yyyy-MM-dd HH:mm:ss") + "','SaveQDTime',1,getdate(),getdate()," + (isKszjUpload ? "1" : "0") + ")", null);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are only logged, so a failed timestamp never interrupts the upload that
                // called this.
                Golobal.Log.Error("更新清单时间失败", e);
            }
        }

        /// <summary>
        /// 获取标书上传时间
        /// </summary>
        /// <returns></returns>
        public static string GetQDUploadTime()
        {
            try
            {
                // Returns "" when the child app state is None or when the query fails, otherwise
                // the stored time string.
                if (ModuleHelper.GetChildAppState("勘探助检图", TBContext.Instance, "勘探助检图").ChildAppState != ModuleHelper.ChildAppState.None)
                {
                    return TBContext.Instance.ProjectFileInfo.ExecuteToString("select classvalue from t_projectcache where Classify='SaveQDTime'", new { Classify = "SaveQDTime" });
                }
                return "";
            }
            catch (Exception e)
            {
                Golobal.Log.Error("获取TBTool中上传投标文件时间失败", e);
                return "";
            }
        }

        /// <summary>
        /// 删除标书上传时间
        /// </summary>
        public static void DelQDUploadTime()
        {
            try
            {
                // Unlike saving and reading, deletion does not depend on the child app state.
                if (TBContext.Instance.ProjectFileInfo.ExecuteToInt("select count(*) from t_projectcache where Classify = 'SaveQDTime'", null) > 0)
                {
                    TBContext.Instance.ProjectFileInfo.ExecuteNonQuery("delete from t_projectcache where Classify = 'SaveQDTime'", null);
                }
            }
            catch (Exception se)
            {
                // Errors are logged and not rethrown.
                Golobal.Log.Error("DelQDUploadTime：", se);
            }
        }
    }
}
