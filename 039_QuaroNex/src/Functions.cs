/*
 * Saves a project by packing a report image and a temporary folder into a zip, copying it beside
 * the project file, checking its hash and swapping it in for the project file. Installs file-class
 * keys and context-menu verbs under HKEY_CLASSES_ROOT, with app settings from the executable's
 * configuration adding per-area entries. Downloads component packages listed by a server and
 * exchanges JSON files with another program through a shared folder. The public methods take
 * string-keyed dictionaries and answer with a two-item list of a "true"/"false" flag and a
 * message. InstallFile loads the configuration and resets nothing, so the registry helpers depend
 * on it having run first and IsRegFile carries over between calls on one instance.
 */
using QuaroNex.Bizlogic;
using QuaroNex.Entity;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace QuaroNex
{
    public class Functions
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Functions));
        /// <summary>
        /// Set by RegFile once a registration pass finishes writing without an exception. Nothing
        /// shown resets it, so once true it stays true for this instance. InstallFile uses it to
        /// decide whether to notify the shell.
        /// </summary>
        private bool IsRegFile;
        /// <summary>
        /// Loaded by InstallFile from EXEPath. The registry helpers and
        /// GetProjectFilter/GetProjectRegName read it, so it must be loaded before they are called.
        /// </summary>
        private System.Configuration.Configuration configuration;

        #region 项目文件自持久化（将项目中使用到的图片文件，打包到项目文件中，一起保存）
        /// <summary>
        /// 项目文件自持久化（将项目中使用到的图片文件，打包到项目文件中，一起保存）
        /// </summary>
        /// <param name="map">
        /// "ProjectPath":项目保存路径；
        /// "ReportImgPath":报告图位置；
        /// "ProjectImagePath":选中项目文件；
        /// "ExprotTempPath":zip临时路径。
        /// </param>
        public List<string> SaveProject(Dictionary<string, string> map)
        {
            // The Dictionary indexer throws KeyNotFoundException for a missing key, and nothing
            // here catches it, so all four keys are required.
            string ProjectPath = map["ProjectPath"];
            string ReportImgPath = map["ReportImgPath"];
            string ProjectImagePath = map["ProjectImagePath"];
            string ExprotTempPath = map["ExprotTempPath"];

            // 删除文件夹下所有的文件和子文件夹
            DirectoryOpi.TruncateDirPath(ProjectImagePath, true);

            //当前项目
            string projectimgName = ProjectImagePath + @"\img" + Path.GetExtension(ReportImgPath);

            // The copy keeps the report's extension: ReportImgPath D:\r\chart.png with
            // ProjectImagePath C:\w gives C:\w\img.png.
            FileOpi.Copy(ReportImgPath, projectimgName, true);

            // The default archive name inside ExprotTempPath. It can switch to AAA.zip below.
            string exprotResultFile = ExprotTempPath + @"\project.zip";

            //移除zip临时压缩文件
            try
            {
                FileOpi.Delete(exprotResultFile);
            }
            catch (Exception)
            {
                //移除失败时，改用备用压缩文件
                exprotResultFile = ExprotTempPath + @"\AAA.zip";
                // This second delete is not guarded, so a failure here leaves SaveProject as an
                // exception rather than a "false" result.
                FileOpi.Delete(exprotResultFile);
            }

            //拷贝临时目录到项目目录
            DirectoryOpi.Copy(ExprotTempPath + @"\AAA", ProjectImagePath, true);
            //压缩文件
            ZipFile zipFile = new ZipFile();

            // The archive holds the copied image and the AAA folder that was copied into
            // ProjectImagePath, and it is written to exprotResultFile in ExprotTempPath.
            zipFile.MakeZipFile(ProjectImagePath + @"\", new string[] { projectimgName, ProjectImagePath + @"\AAA" }, exprotResultFile, 0, "", "", true, true);

            DirectoryOpi.TruncateDirPath(ProjectImagePath, false);

            //文件校验
            string hashfilevalue = FileOpi.HashFile(exprotResultFile);
            // Stages the zip beside the project file first: ProjectPath D:\work\a.etbp gives
            // D:\work\project.etbp. The project file itself is not touched until both hashes
            // match.
            FileOpi.Copy(exprotResultFile, Path.GetDirectoryName(ProjectPath) + @"\project.etbp", true);
            string hashfilevalue2 = FileOpi.HashFile(Path.GetDirectoryName(ProjectPath) + @"\project.etbp");

            // On a mismatch, the original project file and the staged project.etbp are left as
            // they are, and only the log records both hashes.
            if (hashfilevalue2 != (hashfilevalue))
            {
                logger.Error($"项目保存文件校验不通过，源文件校验码：{hashfilevalue}，目标文件校验码：{hashfilevalue2}");
                return new List<string> { "false", "文件保存时经过传输校验码不一致！" };
            }

            //删除原文件，再重新命名
            try
            {
                // Waits up to 50 × 100 ms = 5 seconds for the file to disappear. If it is still
                // there, File.Move throws because the destination exists, and the catch below
                // turns that into a "false" result.
                FileOpi.Delete(ProjectPath);
                //原路径的文件，有可能被进程占用，当前要删除的话，必须保证目前没有任何进程使用这个文件】，请源头检查！
                for (int retry = 1; File.Exists(ProjectPath) && retry <= 50; retry++)
                {
                    Thread.Sleep(100);
                }

                //删除之后，重新命名文件
                System.IO.File.Move(Path.GetDirectoryName(ProjectPath) + @"\project.etbp", ProjectPath);

                // Cleanup runs only after the rename succeeds. A failure here is also reported as
                // the delete failure below.
                FileOpi.Delete(exprotResultFile);
                FileOpi.Delete(projectimgName);
            }
            catch (Exception ex)
            {
                logger.Error("SaveWork-删除" + ProjectPath + "文件失败！异常信息：" + ex);

                // The caller gets the message without the exception text, which goes only to the
                // log.
                return new List<string> { "false", "SaveWork-删除" + ProjectPath + "文件失败！异常信息：" };
            }
            var jsonMsg = "";
            return new List<string> { "true", jsonMsg };
        }
        #endregion

        #region 安装当前程序到注册表上
        /// <summary>
        /// 安装当前安装文件上下文菜单
        /// </summary>
        public List<string> InstallFile(Dictionary<string, string> map)
        {
            // All ten keys are read up front, so a missing key throws before any registry change
            // is made.
            string AreaAliasName = map["AreaAliasName"];
            string FileFilter = map["FileFilter"];
            string FileViewPath = map["FileViewPath"];
            string EXEPath = map["EXEPath"];
            string ZBIcon = map["ZBIcon"];
            string DYIcon = map["DYIcon"];
            string BDIcon = map["BDIcon"];
            string TBIcon = map["TBIcon"];
            string nTBIcon = map["nTBIcon"];
            string EtbpIcon = map["EtbpIcon"];

            // The configuration and the install record must be in place before any registration,
            // because the helpers below read app settings from it.
            configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(EXEPath);
            RecordGuidAndInstallationTime();

            // The two ★-separated lists are paired by index: "A★B" with "F1★F2" registers (A, F1)
            // and then (B, F2). Extra FileFilter parts are ignored, and fewer parts throw
            // IndexOutOfRangeException, which is not caught here.
            if (AreaAliasName.Contains("★"))
            {
                string[] afa = AreaAliasName.Split('★');
                string[] ffa = FileFilter.Split('★');
                for (int i = 0; i < afa.Length; i++)
                {
                    RegFileByAreaAliasName(afa[i], ffa[i], FileViewPath, EXEPath, ZBIcon, DYIcon, BDIcon, TBIcon, nTBIcon, EtbpIcon);
                }
            }
            else
            {
                RegFileByAreaAliasName(AreaAliasName, FileFilter, FileViewPath, EXEPath, ZBIcon, DYIcon, BDIcon, TBIcon, nTBIcon, EtbpIcon);
            }

            // SHCNE_ASSOCCHANGED with SHCNF_FLUSH asks the shell to reload file associations
            // synchronously. This is skipped when no RegFile call got through its writes.
            if (IsRegFile)
            {
                SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_FLUSH, IntPtr.Zero, IntPtr.Zero);
            }

            // Always reports success, because RegFile logs and swallows its own registry errors.
            var jsonMsg = "";
            return new List<string> { "true", jsonMsg };
        }

        //引入windows api  
        public const uint SHCNE_ASSOCCHANGED = 0x08000000;
        public const uint SHCNF_IDLIST = 0x0;
        public const uint SHCNF_FLUSH = 0x1000;

        /// <summary>
        /// Win32 shell notification used only after associations change.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);
        /// <summary>
        /// 以政府编码为区分
        /// </summary>
        /// <param name="AreaAliasName"></param>
        /// <param name="FileFilter"></param>
        /// <param name="FileViewPath"></param>
        /// <param name="EXEPath"></param>
        /// <param name="ZBIcon"></param>
        /// <param name="DYIcon"></param>
        /// <param name="BDIcon"></param>
        /// <param name="TBIcon"></param>
        private void RegFileByAreaAliasName(string AreaAliasName, string FileFilter, string FileViewPath, string EXEPath, string ZBIcon, string DYIcon, string BDIcon, string TBIcon,string nTBIcon,string EtbpIcon)
        {
            //注册菜单
            RegFile(FileFilter + @"\shell\OpenTBFileIn", AreaAliasName + "OpenTBFileIn", ZBIcon, FileViewPath);
            // Each call points a verb key under FileFilter\shell at a class key named by the area
            // prefix plus a verb suffix, with the icon and command set by RegFile.
            RegFile(FileFilter + @"\shell\OpenZBFileIn", AreaAliasName + "OpenZBFileIn", ZBIcon, FileViewPath);
            RegFile(FileFilter + @"\shell\OpenDYFileIn", AreaAliasName + "OpenDYFileIn", ZBIcon, FileViewPath);
            RegFile(FileFilter + @"\shell\LookLocalDY", AreaAliasName + "LookLocalDY", DYIcon, FileViewPath);
            RegFile(FileFilter + @"\shell\LookLocalZB", AreaAliasName + "LookLocalZB", DYIcon, FileViewPath);
            RegFile(FileFilter + @"\shell\BDYZJC", AreaAliasName + "BDYZJC", BDIcon, FileViewPath);
            // The project key is registered twice. On a fresh key, the first call sets its default
            // to AreaAliasName+ProjectName. The second call then sees that default, which differs
            // from ProjectName, so it rewrites the key to the bare ProjectName. If the key already
            // defaulted to ProjectName, the first call keeps it, because the area-prefixed name
            // contains ProjectName.
            string ProjectFilter = GetProjectFilter();
            string ProjectName = GetProjectRegName(ProjectFilter);
            RegFile(ProjectFilter, AreaAliasName + ProjectName, EtbpIcon, EXEPath);//打开
            RegFile(ProjectFilter, ProjectName, EtbpIcon, EXEPath);//打开
            RegFile(FileFilter + @"\shell\LookLocalTB", AreaAliasName + "LookLocalTB", TBIcon, FileViewPath);
            RegFile(FileFilter + @"\shell\LookLocalNTB", AreaAliasName + "LookLocalTB", TBIcon, FileViewPath);
            // The Replace is case-sensitive and swaps every "document" substring, so FileFilter
            // "document" yields the key directory\shell\LocalProject.
            RegFile(FileFilter.Replace("document", "directory") + @"\shell\LocalProject", AreaAliasName + "LookLocalTB", TBIcon, FileViewPath);
            RegFile(FileFilter.Replace("document", "directory") + @"\shell\LocalNProject", AreaAliasName + "ImportProject", nTBIcon, FileViewPath);
            RegFile(FileFilter.Replace("document", "directory") + @"\shell\LocalAProject", AreaAliasName + "AnalysisProject", nTBIcon, FileViewPath);

            //个性化
            PersonalRegFileByAreaAliasName(AreaAliasName, FileFilter, FileViewPath, EXEPath, ZBIcon, DYIcon, BDIcon, TBIcon,nTBIcon,EtbpIcon);
        }
        /// <summary>
        /// 个性化注册表路由(针对特定的政府编码，需要特别指定的规则）
        /// </summary>
        /// <param name="AreaAliasName"></param>
        /// <param name="FileFilter"></param>
        /// <param name="FileViewPath"></param>
        /// <param name="EXEPath"></param>
        /// <param name="ZBIcon"></param>
        /// <param name="DYIcon"></param>
        /// <param name="BDIcon"></param>
        /// <param name="TBIcon"></param>
        private void PersonalRegFileByAreaAliasName(string AreaAliasName, string FileFilter, string FileViewPath, string EXEPath, string ZBIcon, string DYIcon, string BDIcon, string TBIcon, string nTBIcon, string EtbpIcon)
        {
            #region 注册打开文件方式--过渡期还是在注册表保留默认打开程序
            // Each optional setting names one key or several ';'-separated keys. Each of those
            // keys gets the same area-prefixed class as the matching standard verb. An absent
            // setting is skipped.
            if (configuration.AppSettings.Settings["reg-OpenTBFileIn"] != null)
            {
                RegFileByAppSettings(configuration.AppSettings.Settings["reg-OpenTBFileIn"].Value, AreaAliasName + "OpenTBFileIn", ZBIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-OpenDYFileIn"] != null)
            {
                RegFileByAppSettings(configuration.AppSettings.Settings["reg-OpenDYFileIn"].Value, AreaAliasName + "LookLocalDY", DYIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-OpenZBFileIn"] != null)
            {
                RegFileByAppSettings(configuration.AppSettings.Settings["reg-OpenZBFileIn"].Value, AreaAliasName + "OpenZBFileIn", ZBIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-OpenZBFileIn"] != null)
            {
                RegFileByAppSettings(configuration.AppSettings.Settings["reg-OpenZBFileIn"].Value, AreaAliasName + "LookLocalZB", DYIcon, FileViewPath);
            }
            //暂时没有政府要求注册这个功能
            if (configuration.AppSettings.Settings["reg-BDYZJC"] != null)
            {
                RegFileByAppSettings(configuration.AppSettings.Settings["reg-BDYZJC"].Value, AreaAliasName + "BDYZJC", BDIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-LookLocalTB"] != null)
            {
                RegFileByAppSettings(configuration.AppSettings.Settings["reg-LookLocalTB"].Value, AreaAliasName + "LookLocalTB", TBIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-OpenDYBGFileIn"] != null)
            {
                // For these BG settings the key path is fixed under FileFilter, and the setting's
                // value is appended to the class name instead: area "A" with value "X" gives class
                // "AX".
                RegFileByAppSettings(FileFilter + @"\shell\OpenDYBGFileIn", AreaAliasName + configuration.AppSettings.Settings["reg-OpenDYBGFileIn"].Value, ZBIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-OpenZBBGFileIn"] != null)
            {
                RegFileByAppSettings(FileFilter + @"\shell\OpenZBBGFileIn", AreaAliasName + configuration.AppSettings.Settings["reg-OpenZBBGFileIn"].Value, DYIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-LookLocalTBBG"] != null)
            {
                RegFileByAppSettings(FileFilter + @"\shell\LookLocalTBBG", AreaAliasName + configuration.AppSettings.Settings["reg-LookLocalTBBG"].Value, TBIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-LookLocalNTB"] != null)
            {
                RegFileByAppSettings(configuration.AppSettings.Settings["reg-LookLocalNTB"].Value, AreaAliasName + "LookLocalTB", nTBIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-ImportProject"] != null)
            {
                RegFileByAppSettings(configuration.AppSettings.Settings["reg-ImportProject"].Value, AreaAliasName + "ImportProject", nTBIcon, FileViewPath);
            }
            if (configuration.AppSettings.Settings["reg-LookLocalNTB"] != null)
            {
                // Like the BG entries, the value becomes a class-name suffix on the fixed
                // directory key derived from FileFilter.
                RegFileByAppSettings(FileFilter.Replace("document", "directory") + @"\shell\LocalNProject", AreaAliasName + configuration.AppSettings.Settings["reg-LookLocalNTB"].Value, nTBIcon, FileViewPath);
            }

            #endregion
        }



        #region 注册表方法
        /// <summary>
        /// 注册表新增方法
        /// </summary>
        /// <param name="prefx"></param>
        /// <param name="Name"></param>
        /// <param name="Icon"></param>
        /// <param name="ExePath"></param>
        private void RegFile(string prefx, string Name, string Icon, string ExePath)
        {
            // Keeps two HKCR keys in step: prefx, whose default value names the class Name, and
            // the class key Name, which holds its own default, DefaultIcon and shell\open\command.
            // Each is rewritten only when its stored values differ, and every registry error is
            // logged rather than thrown.
            try
            {
                //注册表根
                RegistryKey reg = Registry.ClassesRoot.OpenSubKey(prefx, true);
                //注册表菜单项
                RegistryKey regname = Registry.ClassesRoot.OpenSubKey(Name, true);
                //注册key
                bool writeKey = true;
                if (reg != null)
                {
                    // A key with no default value makes GetValue return null, so ToString throws.
                    // The catch leaves writeKey true, and the key is then rebuilt.
                    try
                    {
                        string ProjectFilter = GetProjectFilter();
                        string ProjectName = GetProjectRegName(ProjectFilter);
                        // value 是 key中运行的命令
                        string RegValue = reg.GetValue("").ToString();//如果路径文件名错误则无法找到
                        if (RegValue.Equals(Name))
                        {
                            writeKey = false;
                        }
                        else if (prefx.ToLower().Equals(ProjectFilter.ToLower()))
                        {
                            // On the project key, a bare default is kept when Name carries it as a
                            // substring, so the area-prefixed registration never displaces an
                            // existing bare one.
                            if (Name.Contains(ProjectName) && RegValue.Equals(ProjectName))
                            {
                                writeKey = false;
                            }
                            // GetProjectRegName("document") always returns "OpenFile", so an
                            // existing OpenFile default is kept for any Name containing OpenFile.
                            if (Name.Contains(GetProjectRegName(@"document")) && RegValue.Equals(GetProjectRegName(@"document")))
                            {
                                writeKey = false;
                            }
                        }
                    }
                    catch (Exception EX)
                    {
                        logger.Error("当前注册表值无法获取，请排查！", EX);
                    }
                }
                //注册
                bool writeName = true;
                // The class key is kept only when both the icon and the command match exactly, for
                // example the command C:\app\QuaroNex.exe -Open "%1". A missing DefaultIcon or
                // command subkey throws inside the try, leaving writeName true.
                if (regname != null)
                {
                    try
                    {
                        // value 是 key中运行的命令
                        string RegValue = regname.OpenSubKey("DefaultIcon", true).GetValue("").ToString();//如果路径文件名错误则无法找到
                        string RegValueName = regname.OpenSubKey(@"shell\open\command", true).GetValue("").ToString();
                        if (RegValue.Equals(Icon) && RegValueName.Equals(ExePath + @"\QuaroNex.exe -Open ""%1"""))
                        {
                            writeName = false;
                        }
                        //安装旧项目时不重写菜单项
                        if (configuration.AppSettings.Settings["InstallOldProject"] != null && !string.IsNullOrEmpty(configuration.AppSettings.Settings["InstallOldProject"].Value))
                        {
                            writeName = false;
                        }
                    }
                    catch (Exception EX)
                    {
                        logger.Error("当前注册表-文件名无法获取，请排查！", EX);
                    }
                }
                //都不需要修改
                if (!writeKey && !writeName)
                {
                    return;
                }
                if (writeKey)
                {
                    //删除Key菜单
                    if (reg != null)
                    {
                        // DeleteSubKeyTree removes everything beneath prefx, including verb
                        // subkeys, before the default value is written again.
                        Registry.ClassesRoot.DeleteSubKeyTree(prefx);
                    }
                    //重新创建key
                    RegistryKey key = Registry.ClassesRoot.CreateSubKey(prefx);
                    key.SetValue("", Name);
                }
                if (writeName)
                {
                    if (regname != null)
                    {
                        Registry.ClassesRoot.DeleteSubKeyTree(Name);
                    }
                    RegistryKey menuname = Registry.ClassesRoot.CreateSubKey(Name);
                    menuname.SetValue("", Name);
                    // With an empty ExePath no command is written. The exact-match check at the
                    // next install then fails, so the class key is rebuilt every time.
                    menuname.CreateSubKey("DefaultIcon").SetValue("", Icon);
                    //运行命令
                    if (!string.IsNullOrEmpty(ExePath))
                    {
                        menuname.CreateSubKey(@"shell")
                               .CreateSubKey(@"open")
                               .CreateSubKey(@"command")
                               .SetValue("", ExePath + @"\QuaroNex.exe -Open ""%1""");//如果路径文件名错误则无法打开
                    }
                }
                // Not reached on the early return or after an exception, so IsRegFile reflects an
                // actual write pass.
                IsRegFile = true;
            }
            catch (Exception ex)
            {
                logger.Error("访问注册表出错！", ex);
            }
        }

        private void RegFileByAppSettings(string AppSettings, string Name, string Icon, string ExePath)
        {
            // A null or empty value registers nothing. "k1;k2" registers the same class on both
            // keys.
            if (!string.IsNullOrEmpty(AppSettings))
            {
                if (AppSettings.Contains(";"))
                {
                    string[] b = AppSettings.Split(';');
                    foreach (var item in b)
                    {
                        RegFile(item, Name, Icon, ExePath);
                    }
                    return;
                }
                RegFile(AppSettings, Name, Icon, ExePath);
            }
        }
        /// <summary>
        /// The match ignores case: "document" gives "OpenFile" and "directory" gives
        /// "ProjectDirectory_OpenProject". Any other filter uses a non-empty reg-Project setting,
        /// or else "OpenFile". A null or empty argument falls back to the configured filter.
        /// </summary>
        private string GetProjectRegName(string projectFilter)
        {
            if (string.IsNullOrEmpty(projectFilter))
            {
                projectFilter = GetProjectFilter();
            }
            switch (projectFilter.ToLower())
            {
                case @"document":
                    return "OpenFile";
                case @"directory":
                    return "ProjectDirectory_OpenProject";
                default:
                    if (configuration.AppSettings.Settings["reg-Project"] != null && !string.IsNullOrEmpty(configuration.AppSettings.Settings["reg-Project"].Value))
                    {
                        // 获取属性值
                        return configuration.AppSettings.Settings["reg-Project"].Value;
                    }
                    return "OpenFile";
            }
        }
        /// <summary>
        /// 获取注册表key级别
        /// </summary>
        /// <returns></returns>
        private string GetProjectFilter()
        {
            // Defaults to "document" when the setting is absent. A present setting is returned as
            // it is, even if empty.
            string projectFilter = @"document";
            if (configuration.AppSettings.Settings["reg-ProjectFilter"] != null)
            {
                // 获取属性值
                projectFilter = configuration.AppSettings.Settings["reg-ProjectFilter"].Value;
            }
            return projectFilter;
        }
        /// <summary>
        /// 记录GUID和客户端安装时间
        /// </summary>
        private void RecordGuidAndInstallationTime()
        {
            // OpenSubKey returns null for a missing key, so a missing Software key under HKCR
            // throws here, and InstallFile does not catch that.
            RegistryKey manag = Registry.ClassesRoot.OpenSubKey(@"Software", true);
            RegistryKey key = manag.OpenSubKey($@"CityMacroEpidemicInfec", true);
            if (key == null)
            {
                // The install time is written once, in invariant yyyy-MM-dd HH:mm:ss form. Later
                // installs keep it and only add a GUID if none is stored.
                key = manag.CreateSubKey($@"CityMacroEpidemicInfec");
                key.SetValue("", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo));
                key.SetValue(@"GUID", Guid.NewGuid());
            }
            else
            {
                if (key.GetValue(@"GUID") == null)
                {
                    key.SetValue(@"GUID", Guid.NewGuid());
                }
            }
        }
        #endregion
        #endregion

        #region 静默下载程序及其依赖项
        /// <summary>
        /// 静默下载程序及其依赖项
        /// </summary>
        public List<string> SilentDownLoadAssembly(Dictionary<string, string> map)
        {
            // Both keys are required. The whole map is also passed to GetPostUrlParams below.
            var packageUrl = map["packageUrl"];
            var servletUrl = map["servletUrl"];
            var postUrlConfigPath = "";
            var encText = "";
            try
            {
                var winLibConfigPath = @"WinLibAssembly.json";
                //1、动态加载双方开发的类库
                var savePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "components/" + packageUrl + @".zip");
                // Containment check: the components folder gets a trailing separator so that a
                // sibling such as components2 cannot pass as a prefix. A packageUrl of "../x"
                // resolves outside the folder and is rejected before anything is loaded.
                var componentsDir = Path.GetFullPath(Path.Combine(System.Windows.Forms.Application.StartupPath, "components"))
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!Path.GetFullPath(savePath).StartsWith(componentsDir, StringComparison.OrdinalIgnoreCase))
                {
                    return new List<string> { "false", "" };
                }

                QuaroNex.Bizlogic.PostUrlHelper pu = new PostUrlHelper();
                // The helper needs WinLibAssembly.dll from the startup folder loaded before it
                // builds parameters or downloads.
                pu.WinLibAssembly = Assembly.LoadFile(Path.Combine(System.Windows.Forms.Application.StartupPath, "WinLibAssembly"+@".dll"));
                //2、参数检查
                var Params = pu.GetPostUrlParams(map, winLibConfigPath,savePath);
                //3、接口调用
                var returninfo = pu.PostUrl(servletUrl, encText, postUrlConfigPath, Params);
                // Any code other than "true" ends the call with "false" and an empty message,
                // before any download.
                if (returninfo.code != "true")
                {
                    return new List<string> { "false", "" };
                }

                // Top-level components are recorded with an empty area code and area components
                // with their areaCode. All of them share savePath and the WinLibAssembly.json
                // record file.
                foreach (var com in returninfo.data.DllInfo)
                {
                    //4、下载记录
                    pu.DownloadAndRecordFile(com.packageurl, winLibConfigPath, savePath, com.DllSilenceid, "");
                }
                //5、下载分区依赖
                foreach(var area in returninfo.data.areasInfo)
                {
                    foreach (var com in area.DllInfo)
                    {
                        pu.DownloadAndRecordFile(com.packageurl, winLibConfigPath, savePath, com.DllSilenceid, area.areaCode);
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure partway through keeps whatever earlier downloads completed and returns
                // the exception text as the message.
                return new List<string> { "false", ex.ToString() };
            } 
            return new List<string> { "true", "" };
        }
        #endregion


        #region 与其他应用程序互动--当前关注报告生产系统基础信息的读取
        /// <summary>
        /// Returns "" when the folder is null or empty or has no log.json. Otherwise it returns the
        /// whole file decoded as UTF-8.
        /// </summary>
        public string read_Msg(string logFilePath)
        {
            if (string.IsNullOrEmpty(logFilePath) || !File.Exists(logFilePath + @"/log.json"))
            {
                return "";
            }

            return File.ReadAllText(logFilePath + @"/log.json", System.Text.Encoding.UTF8);
        }
        public void send_Msg(InteraInfo intinfo)
        {
            if (string.IsNullOrEmpty(intinfo.LogFilePath))
            {
                return;
            }
            // Overwrites EtbpInfoByObject.json in the shared folder with the serialized object in
            // UTF-8. An empty LogFilePath writes nothing.
            File.WriteAllText(intinfo.LogFilePath + @"/EtbpInfoByObject.json", JSONHelper.JsonSerializer(intinfo), System.Text.Encoding.UTF8);
        }
        #endregion
    }
}
