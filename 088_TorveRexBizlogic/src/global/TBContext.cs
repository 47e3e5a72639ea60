// Written for TorveRex.Bizlogic: the program context, base of the area contexts
// (TorveRex.Bizlogic.<Area>.TBContext in 018, 019, 021, 023, 025, 033, 045, 061). Written from its
// callers in 080, 001, 081, 088, 096, 052, 057, 061 and the area parts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TalreNex.Entities;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        #region enums and delegates
        /// <summary>How a project is opened (the callers use both spellings Nomal and Normal).</summary>
        public enum OCType
        {
            Default, Nomal, Normal, normal, New, Open, OpenTb, Bid, TB, Test, Creater, CSOne, AlvoRio, OP, U, none,
            OCBeiAnFile, OCOneClickCreate, OC_CODE, OC_OPEN, OneClickFile, QUICKMAKE, QingDanOpenModel,
            TorveRexsOutSide, ZhaoBiaoOpenmodel,
            OC创建工程, 串通投标检查, 创建工程文件, 否, 打开文件, 打开项目, 本地单机版, 查看, 标书制作工具, 模拟投标, 答疑文件解压
        }

        /// <summary>Step codes carried in ProcessEventArgs.CurrentStep.</summary>
        public enum FinshState
        {
            Start, Step, Step1, Step2, Step3, Step4, Step5, Step6, Step7, InitTBFile, TBFiles, CheckExtendFun,
            Success, SuccessFinish, AuthErrorSerch, AuthErrorSerchClose, DripsApp, DripsInstead,
            FinshJDQDCBFile, FinshXMMBExport, 中标, 落标
        }

        public enum TechMakeType
        {
            BiaoShu, Tech, Tech_Extend, GX, GXPF, HWCLQD, HWCLWJ, NoSetConfigAndIsSealById,
            中文通用扩展, 中文通用技术标, 诺云技术标
        }

        public enum ControlType { Button, LabelLink, VIP, 白, 蓝 }

        public enum MultiQDType { Normal, only, DaLu, Phase, 清单和工程量清单必填 }

        public enum OperateStep { CreateLog, BuildTB, BuildTBFile, GenBiaoShu, 创建标书, 打开 }

        public enum PageType { Home, Step }

        public enum Econ { 标单文件, 清单文件 }

        public delegate void ProcessHandler(ProcessEventArgs e);

        /// <summary>Names the property that changed (PropertyChanging, IsOpenChanged).</summary>
        public class PropertyChangeArgs : EventArgs
        {
            public PropertyChangeArgs(string filedName)
            {
                FiledName = filedName;
            }

            public string FiledName { get; set; }
        }
        #endregion

        #region static registry
        static TBContext m_Instance;

        /// <summary>The context of the running program (set by CreateInstance).</summary>
        public static TBContext Instance
        {
            get { return m_Instance; }
            set { m_Instance = value; }
        }

        /// <summary>Plug-in form/runner types by [TBUI] DisplayType (filled by the splash's DLL scan);
        /// one table for the program, reached through any context.</summary>
        public Dictionary<string, Type> FormTypelst { get { return m_FormTypelst; } }
        static readonly Dictionary<string, Type> m_FormTypelst = new Dictionary<string, Type>();

        /// <summary>Theme types from TorveRex.Resource DLLs (key "HomeDeskCtl").</summary>
        public Dictionary<string, Type> ThemeTypelst { get { return m_ThemeTypelst; } }
        static readonly Dictionary<string, Type> m_ThemeTypelst = new Dictionary<string, Type>();

        /// <summary>File name of the project database inside the template folder.</summary>
        public static string ProjectFolder = "Project.db3";

        /// <summary>
        /// Creates the context of the running area: the type TorveRex.Bizlogic.&lt;Area&gt;.TBContext
        /// when an area DLL (StartupPath\&lt;Area&gt;\*.dll) or a loaded assembly has one, else this class.
        /// </summary>
        public static TBContext CreateInstance()
        {
            TBContext context = null;
            Type type = FindType("TorveRex.Bizlogic." + BasicDB.Instance.SoftWareArea + ".TBContext");
            if (type != null && typeof(TBContext).IsAssignableFrom(type))
            {
                context = Activator.CreateInstance(type) as TBContext;
            }
            if (context == null)
            {
                context = new TBContext();
            }
            m_Instance = context;
            return context;
        }

        /// <summary>Looks a type up by full name in the loaded assemblies, then in the area's DLLs.</summary>
        static Type FindType(string fullName)
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = null;
                try { t = asm.GetType(fullName, false); } catch { }
                if (t != null) return t;
            }
            string dir = Path.Combine(Application.StartupPath, BasicDB.Instance.SoftWareArea ?? "");
            if (Directory.Exists(dir))
            {
                foreach (string dll in Directory.GetFiles(dir, "*.dll", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        Type t = Assembly.LoadFrom(dll).GetType(fullName, false);
                        if (t != null) return t;
                    }
                    catch (Exception ex)
                    {
                        Golobal.Log.Error("加载dll出错:" + dll, ex);
                    }
                }
            }
            return null;
        }
        #endregion

        #region events
        public event ProcessHandler InitProcessBar;
        public event ProcessHandler DoProcess;
        public event ProcessHandler ProcessEnd;
        public event EventHandler<PropertyChangeArgs> PropertyChanging;
        public event EventHandler<PropertyChangeArgs> IsOpenChanged;
        public event EventHandler<PageType> workspaceSwitched;
        public event EventHandler eventScreenCapture;
        public event EventHandler ChangeCAHandler;
        /// <summary>Shows a short message at the top of the main window: sender is the message text.</summary>
        public event EventHandler ShowTopPopMessageHandler;
        public event EventHandler USBKeyChanged;

        /// <summary>Starts a progress display (the main window shows its bar or mask layer).</summary>
        public void FireInitProcessBar(string message, decimal minVal = 0, decimal maxVal = 100,
            ProcessEventArgs.SowType sowType = ProcessEventArgs.SowType.Default, bool isAsyn = true,
            string batchMessage = "", object finshState = null)
        {
            if (InitProcessBar != null)
            {
                ProcessEventArgs e = new ProcessEventArgs();
                e.Message = message;
                e.MinVal = minVal;
                e.MaxVal = maxVal;
                e.CurrentVal = Convert.ToInt32(minVal);
                e.PorcessSowType = sowType;
                e.IsAsyn = isAsyn;
                e.BatchMessage = batchMessage;
                e.FinshState = finshState as Type;
                InitProcessBar(e);
            }
        }

        /// <summary>Moves the progress display on; same arguments as ZipFile's progress delegate.</summary>
        public void FireDoProcess(string message, decimal currentVal = 0, string batchMessage = "", int currentStep = -1, bool state = false)
        {
            if (DoProcess != null)
            {
                ProcessEventArgs e = new ProcessEventArgs();
                e.Message = message;
                e.CurrentVal = Convert.ToInt32(currentVal);
                e.BatchMessage = batchMessage;
                e.CurrentStep = currentStep;
                e.State = state;
                DoProcess(e);
            }
        }

        public void FireProcessEnd()
        {
            if (ProcessEnd != null)
            {
                ProcessEventArgs e = new ProcessEventArgs();
                e.CurrentVal = 100;
                ProcessEnd(e);
            }
        }

        public void FirePropertyChanging([System.Runtime.CompilerServices.CallerMemberName] string filedName = "")
        {
            PropertyChanging?.Invoke(this, new PropertyChangeArgs(filedName));
        }

        public void fireUSBKeyChanged(object sender = null)
        {
            USBKeyChanged?.Invoke(sender, EventArgs.Empty);
        }

        public void FireScreenCapture(object sender)
        {
            eventScreenCapture?.Invoke(sender, EventArgs.Empty);
        }

        public void FireChangeCA(object sender)
        {
            ChangeCAHandler?.Invoke(sender, EventArgs.Empty);
        }

        public void ShowTopPopMessage(string message)
        {
            ShowTopPopMessageHandler?.Invoke(message, EventArgs.Empty);
        }

        /// <summary>Switches the main window between the home page and the step page.</summary>
        public void SwitchWorkspace(object sender, PageType pageType)
        {
            workspaceSwitched?.Invoke(sender, pageType);
        }
        #endregion

        #region state
        public TBContext()
        {
            BinPath = Application.StartupPath;
            TempPath = ComFunction.GetSysTempDir() + "TorveRex\\";
            TemplatePath = TempPath + "Template\\";
            TemplateTmpPath = TempPath + "TemplateTmp\\";
            TemplateSavaPath = TempPath + "TemplateSave\\";
            TemplateTmpKBPath = TemplateTmpPath + "KB\\";
            TemplateTmpTBPath = TemplateTmpPath + "TB\\";
            TemplateTmpTBXmlPath = TemplateTmpPath + "TBXml\\";
            TemplateTechDocPath = TemplateTmpPath + "TechDoc\\";
            TemplateTBInfoLogPath = TemplateTmpPath + "TBInfoLog\\";
            TemplateHyDataPath = TemplateTmpPath + "HyData\\";
            TemplateAttachmentPath = TemplateTmpPath + "Attachment\\";
            TempUnZipPath = TempPath + "UnZip";
            FileTmpPath = TempPath + "File\\";
            TempUploadFile = new List<string>();
            PaymentOrderPath = TempPath + "PaymentOrder\\";
            ViewZbFilePath = TempPath + "ViewZbFile\\";
            ZTBFileViewPath = TempPath + "ZTBFileView\\";
            CefCachePath = TempPath + "CefCache\\";
            IntelligentPath = Application.StartupPath + "\\Intelligent\\";
            OpenModel = OCType.Default;
            IsSelectedEntity = BasicDB.CAModeSelected.UnSelected;
            AllVipProduct = new List<VipProductInfo>();
            ExtDic = new Dictionary<string, string>();
            FileOpi = new FileOpi();
            ZipFile = new ZipFile();
            ZtbCaExternalProxy = new ZtbCaExternalProxy();
        }

        /// <summary>Configuration of the running area (BasicDB.Instance).</summary>
        public virtual BasicDB BasicDB
        {
            get { return BasicDB.Instance; }
        }


        /// <summary>Area folder name (BasicDB.SoftWareArea).</summary>
        public string Area
        {
            get { return BasicDB.SoftWareArea; }
        }

        /// <summary>Region of the open project (its AreaName), else the configured area.</summary>
        public string DQInfo
        {
            get { return string.IsNullOrEmpty(m_DQInfo) ? BasicDB.SoftWareArea : m_DQInfo; }
            set { m_DQInfo = value; }
        }
        string m_DQInfo;

        /// <summary>
        /// The area (DQInfo) a tender's area name stands for in this tool: the name itself, or this
        /// tool's area when the tender names none. An area's context may map its own names.
        /// </summary>
        public virtual string ReviseAreaName(string AreaName)
        {
            return string.IsNullOrEmpty(AreaName) ? DQInfo : AreaName;
        }

        /// <summary>Bidder unit name (from the CA certificate or the project).</summary>
        public string TBDW { get; set; }

        public string BinPath { get; set; }
        public bool IsMock { get; set; }
        public string TempPath { get; set; }
        public string TemplatePath { get; set; }
        public string TemplateTmpPath { get; set; }
        public string TemplateSavaPath { get; set; }
        public string TemplateTmpKBPath { get; set; }
        public string TemplateTmpTBPath { get; set; }
        public string TemplateTmpTBXmlPath { get; set; }
        public string TemplateTechDocPath { get; set; }
        public string TemplateTBInfoLogPath { get; set; }
        public string TemplateHyDataPath { get; set; }
        public string TemplateAttachmentPath { get; set; }
        public string TempUnZipPath { get; set; }
        public string FileTmpPath { get; set; }
        /// <summary>The files the embedded page had the user choose or drop, for its upload call (AnalysisHelper.DoUploadFile).</summary>
        public List<string> TempUploadFile { get; set; }
        public string PaymentOrderPath { get; set; }
        public string ViewZbFilePath { get; set; }
        public string ZTBFileViewPath { get; set; }
        public string CefCachePath { get; set; }
        public string IntelligentPath { get; set; }
        public string QDHandAreaPath { get; set; }
        public string LocalHuiYuanDQPath { get; set; }
        public string LocalProjectDbPath { get; set; }

        /// <summary>Full path of the open project file.</summary>
        public string ProjectFilePathName
        {
            get { return m_ProjectFilePathName; }
            set
            {
                m_ProjectFilePathName = value;
                FirePropertyChanging("ProjectFilePathName");
            }
        }
        string m_ProjectFilePathName;

        /// <summary>Tender file the project was made from.</summary>
        public string ZbFilePathName { get; set; }

        public string CreateGuid { get; set; }
        public string XMType { get; set; }
        public OCType OpenModel { get; set; }
        public MultiQDType MQDType { get; set; }

        /// <summary>Whether a project is open; a change raises IsOpenChanged.</summary>
        public bool IsOpened
        {
            get { return m_IsOpened; }
            set
            {
                bool changed = m_IsOpened != value;
                m_IsOpened = value;
                if (changed)
                {
                    IsOpenChanged?.Invoke(this, new PropertyChangeArgs("IsOpened"));
                }
            }
        }
        bool m_IsOpened;

        public bool IsEnabled { get; set; }
        public bool IsZhuTi { get; set; }
        public bool IsNewBQTool { get; set; }
        public bool IsShowH5 { get; set; }
        public bool IsReCheckBS { get; set; }
        public bool AutoCheckBS { get; set; }
        public bool IsScanCode { get; set; }
        public bool IsHaveCAZhengShu { get; set; }
        public bool IsInitCef { get; set; }
        public bool IsNeedClearCefCache { get; set; }
        public bool IsNeedBZT { get; set; }
        public bool IsLargeModel { get; set; }
        public bool IsDownloadAttachment2025 { get; set; }
        public bool IsNoZGYS { get; set; }
        public bool IsNeedAttachmentNode { get; set; }
        public bool IsValidVersion { get; set; }
        public bool IsAutoInvoice { get; set; }
        public bool IfHideRisk { get; set; }
        public bool ShowZfTBTool { get; set; }
        public bool IfInterfaceFail { get; set; }
        public bool LoginInterfaceFail { get; set; }
        public bool isAdvanceVersion { get; set; }

        public bool IsAdvanceVersion
        {
            get { return isAdvanceVersion; }
            set { isAdvanceVersion = value; }
        }

        /// <summary>How the signing key was chosen (CA lock, software certificate, phone...).</summary>
        public BasicDB.CAModeSelected IsSelectedEntity { get; set; }

        /// <summary>Dongle number read at start (empty when no dongle).</summary>
        public string DogNum { get; set; }

        /// <summary>Token handed over on the command line (-token:).</summary>
        public string LoginToken { get; set; }

        /// <summary>Phone-authorised signature info; empty for a CA lock.</summary>
        public string SignatureInfo { get; set; }

        /// <summary>CA type code of the EMP phone certificate and of the national CA.</summary>
        public string EMPCAType { get; set; }
        public string EMPPdfType { get; set; }
        public string QGCAType { get; set; }

        /// <summary>Whether the CA type code is the EMP phone certificate's.</summary>
        public bool IsEMPCAType(string caType)
        {
            return !string.IsNullOrEmpty(EMPCAType) && caType == EMPCAType;
        }

        /// <summary>Platform code of projects made before the platform codes changed (kept off the CA parameters).</summary>
        public string OldPlatFormCode { get; set; }

        /// <summary>Content the scan-code CA returned (passed back on later requests of some regions).</summary>
        public string ExtContent { get; set; }

        public string ZBPlatFormCode { get; set; }
        public string PDFBaseUrl { get; set; }
        public int PDFBasePort { get; set; }

        public object recognitionType { get; set; }
        public object ExtObject { get; set; }
        public List<BqbkInfomation> bqbkList { get; set; }
        public Label lblTopPanMsg { get; set; }
        public Control navToolLeft { get; set; }
        public FlowLayoutPanel FlowPanelLeft { get; set; }

        public Dictionary<string, string> ExtDic { get; set; }

        public void SetExtDicValue(string key, string value)
        {
            ExtDic[key] = value;
        }

        /// <summary>All menu modules of the running configuration.</summary>
        public List<AlvorioWinLib.Common.Entity.EpModule> AllModuleList { get; set; } = new List<AlvorioWinLib.Common.Entity.EpModule>();

        /// <summary>Menu modules read from the configuration (before user settings).</summary>
        public List<AlvorioWinLib.Common.Entity.EpModule> ConfigModuleList { get; set; } = new List<AlvorioWinLib.Common.Entity.EpModule>();

        /// <summary>Module form shown in the work area.</summary>
        public TorveRex.BaseForm CurrentBaseForm { get; set; }

        /// <summary>Step menu of the main window.</summary>
        public TalreNex.Controls.StepMenu ucStepMenu { get; set; }

        public PrefectureInfo PrefectureInfo { get; set; }
        public PrefecturePlatform PrefecturePlatformInfo { get; set; }
        public List<HuiYuanCity> PrefectureCityList { get; set; }
        public List<VipProductInfo> AllVipProduct { get; set; }
        /// <summary>Message code entries by code (read as TBContext.MsgCodeList).</summary>
        public static Dictionary<string, MsgCodeInfo> MsgCodeList { get; set; } = new Dictionary<string, MsgCodeInfo>();
        public BSCheckResult BSCheckProResult { get; set; } = new BSCheckResult();
        /// <summary>The area's theme; an empty one until a theme DLL sets it (the splash reads it).</summary>
        public ThemeConfig ThemeConfig { get; set; } = new ThemeConfig();

        /// <summary>Login handler of the area (LoginManage.CreateInstance).</summary>
        public LoginManage LoginManage
        {
            get
            {
                if (m_LoginManage == null)
                {
                    m_LoginManage = LoginManage.CreateInstance(this);
                }
                return m_LoginManage;
            }
            set { m_LoginManage = value; }
        }
        LoginManage m_LoginManage;

        /// <summary>
        /// CA context of the area: TorveRex.Bizlogic.&lt;Area&gt;.TBCABase when an area DLL has one,
        /// else the base class (created on first use).
        /// </summary>
        public TBCABase CAContext
        {
            get
            {
                if (m_CAContext == null)
                {
                    Type type = FindType("TorveRex.Bizlogic." + Area + ".TBCABase");
                    m_CAContext = (type != null && typeof(TBCABase).IsAssignableFrom(type) ? Activator.CreateInstance(type) as TBCABase : null) ?? new TBCABase();
                    m_CAContext.context = this;
                }
                return m_CAContext;
            }
            set { m_CAContext = value; }
        }
        TBCABase m_CAContext;

        public FileOpi FileOpi { get; set; }
        public ZipFile ZipFile { get; set; }
        public ZtbCaExternalProxy ZtbCaExternalProxy { get; set; }



        #endregion

        #region virtual rules the area contexts override
        /// <summary>Title of the main window.</summary>
        public virtual string ChangeTitle()
        {
            return BasicDB.SysName + BasicDB.BanBenHao;
        }

        public string GetTitle()
        {
            return ChangeTitle();
        }

        /// <summary>Lets an area change the main window and status bar; false = nothing changed.</summary>
        public virtual bool ChageFormBasicInfo(Form mainForm, StatusStrip statusBar)
        {
            return false;
        }

        /// <summary>Whether the dongle check runs. On unless an area context says otherwise.</summary>
        public virtual bool IsNeedDog()
        {
            return true;
        }

        /// <summary>Whether the expiry check runs. On unless an area context says otherwise.</summary>
        public virtual bool IsNeedCheckYXQ()
        {
            return true;
        }

        /// <summary>Expiry date of the tool, as text; the ExpiryDate setting, else the BasicDB value.</summary>
        public virtual string GetTime()
        {
            string date = System.Configuration.ConfigurationManager.AppSettings["ExpiryDate"];
            if (string.IsNullOrEmpty(date))
            {
                date = BasicDB.ExpiryDate;
            }
            return date;
        }

        /// <summary>Whether Save As is offered: when called from Save As on an open project, only if one is open.</summary>
        public virtual bool IsEnableSaveAs(bool Fromsaveex = true)
        {
            return Fromsaveex ? IsOpened : true;
        }

        /// <summary>
        /// Module description of the area's fifth-generation dongle (keys such as ModuleID, Dqbj,
        /// AlertInfo), or null when the area defines none; with null the dongle and expiry checks
        /// run with their defaults.
        /// </summary>
        public virtual Dictionary<string, string> GetSense5Module()
        {
            return null;
        }


        /// <summary>Whether scanned files can be picked one by one.</summary>
        public virtual bool AllowScanSelection()
        {
            return true;
        }

        /// <summary>Copies the area's Word styles (TbWordFile) into the temp template folder.</summary>
        public virtual void CopyTempCtyle()
        {
            string source = GetApplicationStartupPath() + "\\" + Area + "\\TbWordFile\\";
            if (!Directory.Exists(source))
            {
                return;
            }
            DirectoryOpi.Exists(TemplateTmpPath, true);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, TemplateTmpPath + Path.GetFileName(file), true);
            }
        }

        /// <summary>
        /// Copies the area's empty project database to ProjectFile; an area that ships none in its
        /// Template folder gets the plain one of this assembly (Resources/ProjectTemplate.sql).
        /// </summary>
        public virtual void CopyTemplateDB(string ProjectFile)
        {
            string source = GetApplicationStartupPath() + "\\" + Area + "\\Template\\" + ProjectFolder;
            if (File.Exists(source) || File.Exists(source.Replace('\\', Path.DirectorySeparatorChar)))
            {
                FileOpi.Copy(source, ProjectFile, true);
                return;
            }
            string schema;
            using (Stream stream = typeof(TBContext).Assembly.GetManifestResourceStream("TorveRex.Bizlogic.Resources.ProjectTemplate.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                schema = reader.ReadToEnd();
            }
            using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + ProjectFile + ";Version=3;"))
            {
                conn.Open();
                using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(schema, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }
        #endregion

        #region paths and lookups
        public string GetApplicationStartupPath()
        {
            return IsMock ? BinPath : Application.StartupPath;
        }

        /// <summary>Folder of the area's templates.</summary>
        public string GetTemplatePath()
        {
            return GetApplicationStartupPath() + "\\" + Area + "\\Template";
        }

        /// <summary>Folder of the bill-of-quantities handler of a function (Default: the area's).</summary>
        public string GetQDHandAreaPath(string funcCode = "Default")
        {
            if (string.IsNullOrEmpty(QDHandAreaPath))
            {
                return GetApplicationStartupPath() + "\\" + Area + "\\清单\\";
            }
            return QDHandAreaPath;
        }


        /// <summary>
        /// Type by full name: a loaded assembly or a DLL of the area folder (a name starting with "\"
        /// is looked up as StartupPath + name). Null when not found.
        /// </summary>
        public Type GetExtType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }
            if (typeName.StartsWith("\\"))
            {
                typeName = typeName.TrimStart('\\').Replace("\\", ".");
            }
            return FindType(typeName);
        }

        /// <summary>
        /// Object of type T or of the area's subclass of T. The subclass is a type derived from T
        /// whose namespace names the area; when the only argument is a type name, that type is used.
        /// </summary>
        public T GetExtType<T>(params object[] args) where T : class
        {
            Type type = null;
            if (args != null && args.Length == 1 && args[0] is string name && name.Contains("."))
            {
                Type named = GetExtType(name);
                if (named != null && typeof(T).IsAssignableFrom(named))
                {
                    type = named;
                }
                args = null;
            }
            if (type == null)
            {
                type = FindAreaSubclass(typeof(T));
            }
            try
            {
                return Activator.CreateInstance(type ?? typeof(T), args) as T;
            }
            catch (MissingMethodException)
            {
                return Activator.CreateInstance(type ?? typeof(T)) as T;
            }
        }

        Type FindAreaSubclass(Type baseType)
        {
            string area = "." + Area + ".";
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
                catch { continue; }
                foreach (Type t in types)
                {
                    if (t != baseType && !t.IsAbstract && baseType.IsAssignableFrom(t) && ("." + t.Namespace + ".").Contains(area))
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Themed image by name. themeType is a theme number (empty: BasicDB.ThemeType) or the file
        /// name of an assembly whose Properties.Resources hold the image. Theme images come from
        /// TorveRex.Resource.dll (resources TorveRex.Resource.Properties.T&lt;theme&gt;.Resources), else
        /// from the skin folder (TalreNex's theme lookup, a blank image when missing).
        /// </summary>
        public Image GetThemeResource(string name, string themeType = "")
        {
            if (!string.IsNullOrEmpty(themeType) && themeType.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
            {
                Image fromAssembly = ResourceLookup(themeType, Path.GetFileNameWithoutExtension(themeType) + ".Properties.Resources", name);
                return fromAssembly ?? new Bitmap(1, 1);
            }
            string theme = string.IsNullOrEmpty(themeType) ? (BasicDB.ThemeType ?? "") : themeType;
            Image image = ResourceLookup("TorveRex.Resource.dll", "TorveRex.Resource.Properties.T" + theme + ".Resources", name);
            return image ?? TalreNex.Common.Function.GetThemeResource(name, theme);
        }

        Image ResourceLookup(string assemblyFile, string baseName, string name)
        {
            string file = Path.Combine(GetApplicationStartupPath(), assemblyFile);
            if (string.IsNullOrEmpty(name) || !File.Exists(file))
            {
                return null;
            }
            try
            {
                var rm = new System.Resources.ResourceManager(baseName, Assembly.LoadFrom(file));
                return rm.GetObject(name.TrimStart('$')) as Image;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取主题资源出错:" + name, ex);
                return null;
            }
        }

        /// <summary>Writes one line to the operation log (log4net).</summary>
        public void WriteOperationLog(string message)
        {
            Golobal.Log.Info("[操作日志]" + message);
        }
        #endregion
    }

    /// <summary>Message code entry (help page address of a message code).</summary>
    public class MsgCodeInfo
    {
        public string MsgCode { get; set; }
        public string MsgTitle { get; set; }
        public string MsgUrl { get; set; }
    }
}
