/*
 * A user control for picking the inputs of a bid check: a ZB file, a TB file and, unless the
 * layout is "公开标", a BD file. Each pick handler opens a dialog, checks the file type with
 * TBContext.CheckBSManage, and records the path through ShowSelectFileView into checkInfo and the
 * path properties. ShowSelectFileView also marks TBContext.IsReCheckBS. pBoxNext_Click then turns
 * those raw paths into the list paths and login parameters the check needs, verifies the user may
 * go on, and raises DoCheckBS for the host. The area and project-type drop-downs fill MapSelect,
 * which steers dialog filters and defaults, and changing either drop-down clears all picks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using System.IO;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Common;
using System.Data;
using TorveRex.Pro.BSUIForm;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.@global;
using DSkin.TaskDialog;
using AlvorioWinLib.Common;
using TorveRex.UI.Tool;
using Newtonsoft.Json;
using TorveRex.Bizlogic.EntityPro;
using SDKSignManager;
using Alvorio.CaSdkManager;
using TorveRex.Bizlogic.Helper.Base;
using System.Drawing;
using TorveRex.Pro.Report;
using Alvorio.ZTB.QingBiao.Entity;
using AlvorioWinLib.Common.BaseForm;
using TalreNex.Controls;
using TorveRex.Pro.Properties;
using Alvorio.ZTB.QingBiao.UIForm;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 选择报审文件
    /// </summary>
    public class CtrChooseFile : DSkinUserControl, ICommonable
    {
        #region ICommonable
        /// <summary>
        /// Host that opens the file dialogs when TBContext.IsMock is true. Only the ICommonable
        /// constructor sets it, and the pick handlers read it only in mock mode.
        /// </summary>
        protected ICommonable _common;
        #endregion
        /// <summary>
        /// Key into TBContext.FuncContext. Every FuncContext lookup in this control uses it, and
        /// btnSelectZB_Click creates the entry through FuncContext.Init.
        /// </summary>
        protected string FuncCode = FunctionCode.BiaoShu.ToString();

        /// <summary>
        /// Raw paths as the user picked them. ShowSelectFileView overwrites them, and
        /// pBoxNext_Click may blank them once it has derived the list paths.
        /// </summary>
        private string _zbFilePath;
        private string _bdFilePath;
        /// <summary>
        /// Pipe-separated extension list. pBoxNext_Click passes it to EndsWithFilter to decide
        /// whether the picked TB file is a list file rather than an entry file. btnSelectTB_Click
        /// resets it on every pick.
        /// </summary>
        private string _selectTBFilter;
        /// <summary>
        /// 总包文件路径
        /// </summary>
        public string ZBFilePath
        {
            get
            {
                return _zbFilePath;
            }

            set
            {
                _zbFilePath = value;

            }
        }

        /// <summary>
        /// 标单文件路径
        /// </summary>
        public string BDFilePath
        {
            get
            {

                return _bdFilePath;
            }

            set
            {
                _bdFilePath = value;
            }
        }

        /// <summary>
        /// 选择投标文件
        /// </summary>
        public string SelectTBFilter
        {
            get
            {
                return _selectTBFilter;
            }

            set
            {
                _selectTBFilter = value;
            }
        }
        /// <summary>
        /// 校验备案时
        /// </summary>
        public event EventHandler<EventArgs> DoCheckBS;

        /// <summary>
        /// Nearly every method dereferences this context, so it must be assigned before Load runs
        /// or before any button is clicked.
        /// </summary>
        private TBContext _tbContext;
        /// <summary>
        /// 标段上下文
        /// </summary>
        public TBContext TBContext
        {
            get
            {
                return _tbContext;
            }

            set
            {
                _tbContext = value;
            }
        }

        /// <summary>
        /// 一键备案跳转时的状态保存时
        /// </summary>
        public Dictionary<string, Object> dicDefaultFile
        {
            get
            {
                return _dicDefaultFile;
            }
            set
            {
                _dicDefaultFile = value;
            }
        }
        /// <summary>
        /// Saved picks for restoring state. Load reads the keys "zbFile", "checkInfo",
        /// "selectTBFilter" and optionally "bdFile", replays them, runs the next step once and then
        /// sets this to null.
        /// </summary>
        Dictionary<string, Object> _dicDefaultFile;



        /// <summary>
        /// 标段设置信息
        /// </summary>
        protected ZBFileInfo zbInfo;

        /// <summary>
        /// 标书信息
        /// </summary>
        public BSCheckInfo checkInfo;

        /// <summary>
        /// Settings row of the selected area, with keys CHOOSED_XZQH, CHOOSED_DQINFO, ZBQD_FILTER,
        /// TBQD_FILTER, KZJ_FILTER and CHOOSED_XMTYPENAME. It stays null when the area panel is not
        /// built, so every use checks for null first.
        /// </summary>
        public Dictionary<string, string> MapSelect { get; set; }
        private EpHomeBase _formHomeBase;
        public EpHomeBase formHomeBase
        {
            get { return _formHomeBase; }

            set
            {
                _formHomeBase = value;
            }
        }
        /// <summary>
        /// Constructor for hosts that also supply mock dialogs. checkInfo is not created here and
        /// must be assigned by the owner before files are picked.
        /// </summary>
        public CtrChooseFile(ICommonable common)
        {
            InitializeComponent();
            _common = common;
        }
        public CtrChooseFile()
        {
            InitializeComponent();
        }

        #region 事件
        /// <summary>
        /// 选择总包文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSelectZB_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx fileDialog = new OpenFileDialogEx();
            // A non-empty ZBQD_FILTER for the area means only the list file named by that filter
            // may be picked. Otherwise the entry-file types are offered, plus every other type
            // BasicDB allows, minus those that ExculdeFilter removes.
            if (MapSelect != null && !string.IsNullOrEmpty(MapSelect["ZBQD_FILTER"]))
            {
                fileDialog.Title = "请选择能源交易中心总包文件";
                fileDialog.Filter = "请选择总包清单文件(" + MapSelect["ZBQD_FILTER"];
            }
            else
            {
                fileDialog.Title = "请选择总包唯一入口文件";
                fileDialog.Filter = "唯一入口文件(*.ebzf;*.bzfx;*.gcl;*.zxdb)|*.ebzf;*.bzfx;*.gcl;*.zxdb"
         + TBContext.BasicDB.GetAllFileFilter(ExculdeFilter(new string[] { "ebzf文件", "bzfx文件", "工程量文件", "招标文件校验码" }), true);
            }
            // In mock mode the injected host supplies the dialog result. Otherwise a real dialog
            // opens. Either way FileName is empty when nothing was chosen.
            fileDialog = TBContext.IsMock ? _common.OpenFileDialogMock(fileDialog) : OpenFileDialogMock(fileDialog);
            if (fileDialog.FileName == "")
                return;
            // The file is rejected when its type does not match what ValiSelectFile allows for the
            // chosen filter. In that case no state changes.
            if (!TBContext.CheckBSManage.ValiSelectFile(fileDialog.FileName, fileDialog.Filter))
            {
                MsgBox.ShowInformation("你选择的文件类型与开标大厅限定的类型不符，请检查文件格式。");
                return;
            }
            // ZB entry files carry their own section settings, so the list path and zbInfo come
            // from SeparateZB. Any other file is taken as the list itself.
            if (fileDialog.FileName.ToLower().EndsWith(".ebzf") ||
                fileDialog.FileName.ToLower().EndsWith(".bzfx") ||
                fileDialog.FileName.ToLower().EndsWith(".gcl") ||
                fileDialog.FileName.ToLower().EndsWith(".zxdb"))//招标文件
            {
                string zbQDPath;//清单文件路径
                try
                {
                    // SeparateZB returns the extracted list path and fills zbInfo. If it throws,
                    // the handler returns before touching checkInfo, so the earlier pick stays
                    // intact.
                    zbQDPath = TBContext.CheckBSManage.SeparateZB(fileDialog.FileName, out zbInfo);

                }
                catch (Exception ex)
                {
                    Log.Error("选择总包文件失败", ex);
                    MsgBox.ShowError("选择总包文件失败，请核对总包文件是否正确！");
                    return;
                }
                // Must run before the assignments below, because ShowSelectFileView blanks
                // checkInfo.ZBQDPath for the "zb" slot.
                ShowSelectFileView("zb", fileDialog.FileName, true);
                checkInfo.ZBQDPath = zbQDPath;
                checkInfo.BiaoDuanBM = zbInfo.BiaoDuanBM;
                checkInfo.XMType = zbInfo.ProjectType;
                checkInfo.BiaoDuanType = zbInfo.BiaoDuanType;
                checkInfo.ZBGuid = zbInfo.ZBGuid;
                checkInfo.ZBTemplatePath = zbInfo.TmpPath;
                checkInfo.DQInfo = TBContext.ReviseAreaName(zbInfo.AreaName);
                checkInfo.loginParams.BiaoDuanName = zbInfo.BiaoDuanMC;
                checkInfo.UseZBTempCode = zbInfo.UseZBTempCode;
                checkInfo.UseZBTempName = zbInfo.UseZBTempName;
                // Creates the FuncContext entry for FuncCode. The basic data is then reloaded for
                // this area and template, and the list context is initialised from the list and
                // template paths, in that order.
                TBContext.FuncContext.Init(FuncCode);
                TBContext.FuncContext[FuncCode].BasicDB.ReloadBasinInfo(checkInfo.DQInfo, zbInfo.UseZBTempCode, true);
                TBContext.FuncContext[FuncCode].QDContext.QDInit(zbInfo, new Dictionary<string, string> { { "QDFilePath", checkInfo.ZBQDPath }, { "TemplateFilePath", checkInfo.ZBTemplatePath } });
            }
            else
            {
                // A bare list file has no embedded section settings. The area and project type
                // come from MapSelect and the drop-down, and BiaoDuanBM is left empty, so the
                // later section-code comparisons are skipped.
                ShowSelectFileView("zb", fileDialog.FileName, true);
                checkInfo.ZBQDPath = fileDialog.FileName;
                checkInfo.BiaoDuanBM = "";
                checkInfo.ZBGuid = "";
                // The drop-down text is parsed as an XMTypeName name and stored as its numeric
                // value in text. A name whose value is 2 gives "2". A text that matches no enum
                // name throws ArgumentException.
                checkInfo.XMType = ((int)Enum.Parse(typeof(XMTypeName), dpPrjType.Text)).ToString();
                checkInfo.BiaoDuanType = "公开标";
                checkInfo.DQInfo = MapSelect["CHOOSED_XZQH"];
                TBContext.FuncContext.Init(FuncCode);
                TBContext.FuncContext[FuncCode].BasicDB.ReloadBasinInfo(MapSelect["CHOOSED_XZQH"], "", true);
                Dictionary<string, string> map = new Dictionary<string, string>();
                map.Add("ZBQD_DQINFO", MapSelect["CHOOSED_XZQH"]);
                map.Add("ZBQD_XMTYPE", ((int)Enum.Parse(typeof(XMTypeName), dpPrjType.Text)).ToString());
                map.Add("ZBQD_BIAODUANTYPE", "公开标");
                TBContext.FuncContext[FuncCode].QDContext.QDInit(map, new Dictionary<string, string> { { "QDFilePath", checkInfo.ZBQDPath } });
            }
            // If the list context produced a decrypted copy of the list, checkInfo points at that
            // copy instead of the picked file.
            string zbDecryptPath = TBContext.FuncContext[FuncCode].QDContext.GetZBDecryptQDPath();
            if (File.Exists(zbDecryptPath))
            {
                checkInfo.ZBQDPath = zbDecryptPath;
            }
            // Lays the panels out again, because CheckBSSelectType is now read from the
            // FuncContext entry created above.
            SetControl();
        }

        /// <summary>
        /// 选择投标文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSelectTB_Click(object sender, EventArgs e)
        {
            // A ZB file, either as a raw path or as a list path, must be picked first, because the
            // filters and checks below depend on its FuncContext entry.
            if (string.IsNullOrEmpty(ZBFilePath) && string.IsNullOrEmpty(checkInfo.ZBQDPath))
            {
                MsgBox.ShowInformation(MapSelect != null && !string.IsNullOrEmpty(MapSelect["ZBQD_FILTER"]) ? "请先选择能源交易中心总包文件！" : "请先选择总包唯一入口文件！");
                return;
            }
            OpenFileDialogEx fileDialog = new OpenFileDialogEx();
            fileDialog.Title = "请选择投标单位标段唯一入口文件";
            // The TB entry types come first, then the other allowed types for the current area.
            // The area comes from MapSelect, or from checkInfo.DQInfo when there is no area panel.
            fileDialog.Filter = "唯一入口文件(*.ebtf;*.gfg)|*.ebtf;*.gfg"
                    + TBContext.FuncContext[FuncCode].BasicDB.GetAllFileFilter(ExculdeFilter(new string[] { "ebtf文件", "ebbs文件" }), true, MapSelect != null ? MapSelect["CHOOSED_XZQH"] : checkInfo.DQInfo);
            // Default set of extensions that pBoxNext_Click treats as list files. It is replaced
            // below when a list-specific filter applies.
            SelectTBFilter = "ebtf|gfg|exe|txt";


            //如果是电子预审模式，选择包含清单报审的路径时，只能选择报审模式，不支持加密方式
            if (string.IsNullOrEmpty(TBContext.FuncContext[FuncCode].BasicDB.EconCheckSupportXMType) ||
                ComFunction.GetSplitList(TBContext.FuncContext[FuncCode].BasicDB.EconCheckSupportXMType, ';').Contains(checkInfo.XMType))
            {
                // A TB list file is offered only when the ZB list exists and the list context is
                // not multi-list. The outer test also requires that the project type is supported,
                // or that no support list is configured. Example: "1;3" allows XMType "3" but not
                // "2".
                if (!TBContext.FuncContext[FuncCode].QDContext.QDInfo.IsMutipleEcon &&
                    TBContext.CheckBSManage.ExistsZBQD(checkInfo.ZBQDPath))
                {
                    string filter;
                    if (MapSelect != null && !string.IsNullOrEmpty(MapSelect["TBQD_FILTER"]))
                    {
                        // Flags the list context that the area's own TBQD_FILTER is in use before
                        // the econ filter is built from it.
                        TBContext.FuncContext[FuncCode].QDContext.QDInfo.IsCtrChooseFile = true;
                        filter = TBContext.FuncContext[FuncCode].QDContext.GetEconTBFileFilter(MapSelect["TBQD_FILTER"]);
                    }
                    else
                    {
                        filter = TBContext.FuncContext[FuncCode].QDContext.GetEconTBFileFilter(TBContext.FuncContext[FuncCode].BasicDB.EconTBFileFilter);
                    }

                    if (!string.IsNullOrEmpty(filter))
                    {
                        // The filter is appended after other description|pattern pairs, so it must
                        // start with '|' for the dialog filter string to stay well-formed.
                        filter = filter.StartsWith("|") ? filter : ("|" + filter);

                        //选择套招标对应的投标清单
                        SelectTBFilter = filter;
                        fileDialog.Title = "请选择套用招标清单的投标文件";
                        fileDialog.Filter = "唯一入口文件(*.ebtf;*.gfg)|*.ebtf;*.gfg" +
                            TBContext.FuncContext[FuncCode].BasicDB.GetAllFileFilter(ExculdeFilter(new string[] { "ebtf文件", "ebbs文件" }), true, MapSelect != null ? MapSelect["CHOOSED_XZQH"] : checkInfo.DQInfo) +
                                filter +
                            "|exe文件(*.exe)|*.exe";
                    }
                }
            }
            // The same routing as for the ZB pick: a mock host or a real dialog, with an empty
            // FileName meaning the user cancelled.
            fileDialog = TBContext.IsMock ? _common.OpenFileDialogMock(fileDialog) : OpenFileDialogMock(fileDialog);


            if (fileDialog.FileName == "")
                return;
            if (!TBContext.CheckBSManage.ValiSelectFile(fileDialog.FileName, fileDialog.Filter))
            {
                MsgBox.ShowInformation("你选择的文件类型与开标大厅限定的类型不符，请检查文件格式。");
                return;
            }
            // Only entry files are unpacked and checked for section code and company. List, exe or
            // other files skip straight to ShowSelectFileView.
            if (fileDialog.FileName.ToLower().EndsWith(".ebtf") || fileDialog.FileName.ToLower().EndsWith(".gfg"))
            {
                // The file is unpacked into a new folder named by a GUID under TempPath so that
                // repeated picks never share a folder. The folder is removed once BiaoDuanBM has
                // been read.
                string newTBTempPath = TBContext.TempPath + "\\" + Guid.NewGuid();
                TBFileInfo unJmTBFileInfo = new TBFileInfo(newTBTempPath);
                unJmTBFileInfo.InitTBInfo(fileDialog.FileName);
                //检测投标单位是否授权
                string tBDW = TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.BQCompanyName;
                // When the company limit is on, the TB file's unit name must begin with the
                // logged-in user's company name. An empty company name always rejects the file.
                if (TBContext.FuncContext[FuncCode].BasicDB.EnableBSCheckCompanyNameLimit)
                {
                    if (string.IsNullOrEmpty(tBDW) || !unJmTBFileInfo.TBDW.StartsWith(tBDW))
                    {
                        MsgBox.ShowInformation("当前选择的标段文件，不是本单位制作的，请检查后进行备案！", "提示", MessageBoxButtons.OK, this);
                        return;
                    }
                }

                string biaoDuanBM = unJmTBFileInfo.BiaoDuanBM;
                ComFunction.DeleteFolder(newTBTempPath);
                // The section codes are compared only when both are known. A ZB list picked as a
                // bare file leaves checkInfo.BiaoDuanBM empty, so any TB file then passes this
                // check.
                if (!string.IsNullOrEmpty(checkInfo.BiaoDuanBM) && !string.IsNullOrEmpty(biaoDuanBM))
                {//标段编码不一致的情况下
                    if (!biaoDuanBM.Equals(checkInfo.BiaoDuanBM))
                    {
                        MsgBox.ShowInformation("投标文件与招标文件不一致，不允许备案，请重试，如果仍有问题请退出重试或选择先关闭投标工具再重试！");
                        return;
                    }
                }
            }
            // Records the TB pick. This blanks checkInfo.TBQDPath, so pBoxNext_Click later derives
            // the list path from UnJmTbFilePath.
            ShowSelectFileView("tb", fileDialog.FileName, true);

        }

        /// <summary>
        /// 选择标单文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSelectBD_Click(object sender, EventArgs e)
        {
            // Like the TB pick, this needs a ZB pick first, because the BD filter comes from the
            // FuncContext entry that the ZB pick created.
            if (string.IsNullOrEmpty(ZBFilePath) && string.IsNullOrEmpty(checkInfo.ZBQDPath))
            {
                MsgBox.ShowInformation(MapSelect != null && !string.IsNullOrEmpty(MapSelect["ZBQD_FILTER"]) ? "请先选择能源交易中心总包文件！" : "请先选择总包唯一入口文件！");
                return;
            }
            string filter;
            // The area's KZJ_FILTER, when present, takes priority over BasicDB.EconBDFileFilter as
            // the source of the BD list filter.
            if (MapSelect != null && !string.IsNullOrEmpty(MapSelect["KZJ_FILTER"]))
            {
                TBContext.FuncContext[FuncCode].QDContext.QDInfo.IsCtrChooseFile = true;
                filter = TBContext.FuncContext[FuncCode].QDContext.GetEconKZJFileFilter(MapSelect["KZJ_FILTER"]);
            }
            else
            {
                filter = TBContext.FuncContext[FuncCode].QDContext.GetEconKZJFileFilter(TBContext.FuncContext[FuncCode].BasicDB.EconBDFileFilter);
            }
            // Adds the leading '|' so the filter can be appended after the earlier
            // description|pattern pairs.
            filter = filter.StartsWith("|") ? filter : ("|" + filter);
            OpenFileDialogEx fileDialog = new OpenFileDialogEx();
            fileDialog.Title = "请选择标单文件";
            fileDialog.Filter = "文件(*.ebtf;*.gfg)|*.ebtf;*.gfg"
                    + TBContext.FuncContext[FuncCode].BasicDB.GetAllFileFilter(ExculdeFilter(new string[] { "标单文件" }), true, MapSelect != null ? MapSelect["CHOOSED_XZQH"] : checkInfo.DQInfo)
                     + filter +
                    "|exe文件(*.exe)|*.exe";
            fileDialog = TBContext.IsMock ? _common.OpenFileDialogMock(fileDialog) : OpenFileDialogMock(fileDialog);


            if (fileDialog.FileName == "")
                return;
            if (!TBContext.CheckBSManage.ValiSelectFile(fileDialog.FileName, fileDialog.Filter))
            {
                MsgBox.ShowInformation("你选择的文件类型与开标大厅限定的类型不符，请检查文件格式。");
                return;
            }
            // The BD file is only recorded here. Splitting and decryption wait until
            // pBoxNext_Click.
            ShowSelectFileView("bd", fileDialog.FileName, true);

        }


        /// <summary>
        /// 一键备案跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void pBoxNext_Click(object sender, EventArgs e)
        {
            // The control stays disabled for the whole step so a second click cannot start a
            // parallel run. The finally block re-enables it on every exit path.
            Enabled = false;
            try
            {
                // Stops with a message unless a usable ZB path and TB path exist, either raw or
                // derived.
                if (!ValidProjectInfo())
                {
                    return;
                }
                // When the ZB pick is the econ list file itself, the raw ZB path is dropped and
                // only checkInfo.ZBQDPath is used from here on.
                if (ZBFilePath.ToLower().EndsWith(TBContext.FuncContext[FuncCode].BasicDB.EconZBFileFilter.ToLower()))
                {
                    //使用电子预审的时候 不需要 总包库 但是 需要对应的 招标清单文件，
                    //1.如果是单份文件 则ZBFilePath不置空
                    //2.如果是两份文件 则ZBFilePath置空
                    ZBFilePath = "";
                }
                // A TB file matching SelectTBFilter is a list file. It becomes TBQDPath directly,
                // and it is accepted only when a ZB list exists and passes QDImportCheck.
                if (TBContext.CheckBSManage.EndsWithFilter(checkInfo.UnJmTbFilePath, SelectTBFilter))
                {
                    checkInfo.TBQDPath = checkInfo.UnJmTbFilePath;
                    if (!TBContext.CheckBSManage.ExistsZBQD(checkInfo.ZBQDPath))
                    {
                        MsgBox.ShowInformation("已经选择了标段文件，备案模式下不支持选择机构下载的投标专用清单");
                        return;
                    }
                    // Any non-empty message from QDImportCheck is a blocking error, and the step
                    // ends without changing checkInfo.
                    string errMsg = TBContext.FuncContext[FuncCode].QDContext.QDImportCheck(checkInfo.TBQDPath, "");
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        MsgBox.ShowError(errMsg);
                        return;
                    }
                    // Clearing UnJmTbFilePath marks the run as list mode. AssignCheckInfoVariable
                    // must run after TBQDPath is set, because it reads that path.
                    checkInfo.UnJmTbFilePath = ""; AssignCheckInfoVariable();

                }
                else
                {
                    // The section code is checked again here, because a restored state can reach
                    // this step without going through btnSelectTB_Click.
                    if (!string.IsNullOrEmpty(checkInfo.UnJmTbFilePath))
                    {
                        string newTBTempPath = TBContext.TempPath + "\\" + Guid.NewGuid();
                        TBFileInfo unJmTBFileInfo = new TBFileInfo(newTBTempPath);
                        unJmTBFileInfo.InitTBInfo(checkInfo.UnJmTbFilePath);
                        string biaoDuanBM = unJmTBFileInfo.BiaoDuanBM;
                        ComFunction.DeleteFolder(newTBTempPath);
                        if (!string.IsNullOrEmpty(checkInfo.BiaoDuanBM) && !string.IsNullOrEmpty(biaoDuanBM))
                        {//标段编码不一致的情况下
                            if (!biaoDuanBM.Equals(checkInfo.BiaoDuanBM))
                            {
                                MsgBox.ShowInformation("投标文件与招标文件不一致，不允许备案，请重试，如果仍有问题请退出重试或选择先关闭投标工具再重试！");
                                return;
                            }
                        }
                    }
                    // In entry-file mode, the login parameters come from the TB file itself. The
                    // section code is then overwritten with the one taken from the ZB side.
                    checkInfo.loginParams = TBContext.CheckBSManage.GetLoginParams(false, checkInfo.UnJmTbFilePath, "");
                    checkInfo.loginParams.BiaoDuanBM = checkInfo.BiaoDuanBM;
                }
                // The BD file is optional. When BDFilePath is empty, checkInfo.BDQDPath keeps
                // whatever value it already has.
                if (!string.IsNullOrEmpty(BDFilePath))
                {
                    // A BD file ending in BSCheckBDFileFilter is a package, and the list must be
                    // split out of it first. Any other file is used as the list as it stands.
                    if (BDFilePath.ToLower().EndsWith(TBContext.FuncContext[FuncCode].BasicDB.BSCheckBDFileFilter))
                    {
                        try
                        {
                            checkInfo.BDQDPath = TBContext.CheckBSManage.SeparateBD(BDFilePath);
                            GetOrgBDQDPath();
                            if (string.IsNullOrEmpty(checkInfo.BDQDPath))
                            {
                                MsgBox.ShowError("由于选择是标单文件，请检查标单文件是否是正确的工程量文档！");
                                return;
                            }
                            
                        }
                        catch (Exception ex)
                        {
                            MsgBox.ShowError("不能从标单文件中分离出工程量清单，请检查标单文件是否是正确的招标文件！");
                            Log.Error("不能从标单文件中分离出工程量清单,错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
                            return;
                        }
                    }
                    else
                    {
                        // The raw BD path is cleared once it has been moved into BDQDPath.
                        checkInfo.BDQDPath = BDFilePath;
                        GetOrgBDQDPath();
                        BDFilePath = "";
                    }
                }
                // Runs only after every path and login parameter above is in place, because the
                // rights check reads checkInfo.loginParams.
                CheckCanUseAndDoCheckBS();
                return;
            }
            catch(Exception ex)
            {
                // Any exception in the step is logged at info level and swallowed, so the user
                // sees no message for it.
                Log.Info(ex.ToString());
                return;
            }
            
            finally
            {
                Enabled = true;
            }
        }


        /// <summary>
        /// 给总包清单和 投标清单等变量赋值
        /// </summary>
        protected virtual void AssignCheckInfoVariable()
        {
            // The selected list path is kept as OrgTBQDPath before TBQDPath is replaced by the XML
            // path. The login parameters are read from that XML, and the section code from the ZB
            // side is then applied to them.
            checkInfo.OrgTBQDPath = checkInfo.TBQDPath;//校验码清单文件
            string orgXmlPath = TBContext.FuncContext[FuncCode].QDContext.GetOrgEconXml(checkInfo.TBQDPath);
            checkInfo.loginParams = TBContext.CheckBSManage.GetLoginParams(true, orgXmlPath,FuncCode);//使用经过原始加密和解密的投标清单
            checkInfo.loginParams.BiaoDuanBM = checkInfo.BiaoDuanBM;//取投标文件里的
            checkInfo.TBQDPath = orgXmlPath;//投标工具使用原始 
        }
        /// <summary>
        /// 检查是否可以使用总价校验功能
        ///并开始标书校验
        /// </summary>
        protected void CheckCanUseAndDoCheckBS()
        { 
            // The app state decides the flow. Right runs CheckCanUse, Forbid shows a message and
            // stops, and any other state goes straight to DoCheckBS.
            ModuleHelper.ChildAppInfo appInfo=ModuleHelper.GetAppState(System.Windows.Forms.Application.ProductName, TBContext);
            bool bgoOn = true;
            if(appInfo.ChildAppState == ModuleHelper.ChildAppState.Right)
            {
                bgoOn = CheckCanUse();
            }
            else if (appInfo.ChildAppState == ModuleHelper.ChildAppState.Forbid)
            {
                MsgBox.ShowInformation("全程电子化交易工具已被禁止查看或使用，请联系造价通客服。");
                return;
            }
            // The event is raised with a null sender and null args. Handlers must read everything
            // they need from this control's public state.
            if (bgoOn && DoCheckBS != null)
            {
                DoCheckBS(null, null);
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 把加密的标单文件解密
        /// </summary>
        protected virtual void GetOrgBDQDPath()
        {
            //把标单文件解压
            try
            {
                // Tries to zlib-decompress the BD list into temp.xml in the same folder. If that
                // fails, the catch keeps the original path, so a file that is not compressed is
                // passed on as it is to GetOrgEconXml below.
                string outFile = Path.GetDirectoryName(checkInfo.BDQDPath) + "\\temp.xml";
                DelSole.DotZLibCompressor.DotZLib.Decompress(checkInfo.BDQDPath, outFile);
                checkInfo.BDQDPath = outFile;
            }
            catch
            {
            }
            //把标单文件解密并赋值Auto_序列号、BiaoDuanType字段
            checkInfo.BDQDPath = TBContext.FuncContext[FuncCode].QDContext.GetOrgEconXml(checkInfo.BDQDPath, Alvorio.ZTB.QingBiao.Common.TBContext.Econ.标单文件);
        }

        /// <summary>
        /// 检查是否可以使用
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckCanUse()
        {
            // Fills the remaining login parameters, then hands them to the parent form's
            // CheckUserType.
            checkInfo.loginParams.EffectiveType = "0";//原来0
            checkInfo.loginParams.ApplicationGuid = ModuleHelper.GetApplicationGuid(
                System.Windows.Forms.Application.ProductName);
            // Only when IfGiftedRight is set and a TB entry file is present is the file unpacked
            // to a temporary folder. There it is checked whether its SoftWare value is "ep", and
            // the result is stored in the login parameters.
            if (TBContext.BasicDB.IfGiftedRight)//使用赠权的地西，增加判断标记
            {
                if (!string.IsNullOrEmpty(this.checkInfo.UnJmTbFilePath))
                {
                    string tempP = this.TBContext.TempPath + "\\" + System.Guid.NewGuid().ToString();
                    TBFileInfo tbFileInfo = new TBFileInfo(tempP);
                    tbFileInfo.InitTBInfo(this.checkInfo.UnJmTbFilePath);
                    checkInfo.loginParams.IsAlvorioSoftWare = tbFileInfo.SoftWare == "ep";
                    ComFunction.DeleteFolder(tempP);
                }
            }
            // ParentForm must be an EpHomeBase. Any other parent fails the cast with
            // InvalidCastException.
            return ((EpHomeBase)ParentForm).CheckUserType(checkInfo.loginParams);

        }
        /// <summary>
        /// 验证是否选择了备案文件
        /// </summary>
        /// <returns></returns>
        public virtual bool ValidProjectInfo()
        {
            // A raw ZB path is enough if the file exists. Otherwise a derived list path that
            // exists also passes.
            if (string.IsNullOrEmpty(ZBFilePath) || !File.Exists(ZBFilePath))
            {
                if (string.IsNullOrEmpty(checkInfo.ZBQDPath) || !File.Exists(checkInfo.ZBQDPath))
                {
                    if (MapSelect != null && !string.IsNullOrEmpty(MapSelect["ZBQD_FILTER"]))
                    {
                        MsgBox.ShowInformation("请选择能源交易中心总包文件！");
                    }
                    else
                    {
                        MsgBox.ShowInformation("请选择总包唯一入口文件！");
                    }
                    return false;
                }
            }
            // The same rule applies to the TB side. A list-mode run has an empty UnJmTbFilePath
            // but a valid TBQDPath.
            if (string.IsNullOrEmpty(checkInfo.UnJmTbFilePath) || !File.Exists(checkInfo.UnJmTbFilePath))
            {
                if (string.IsNullOrEmpty(checkInfo.TBQDPath) || !File.Exists(checkInfo.TBQDPath))
                {
                    MsgBox.ShowInformation("请选择投标单位标段文件入口文件！");
                    return false;
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// The delete buttons reset their slot to the empty state, which also hides the button
        /// itself.
        /// </summary>
        protected virtual void btnDelZB_Click(object sender, EventArgs e)
        {
            ShowSelectFileView("zb", "", false);
        }

        private void btnDelTB_Click(object sender, EventArgs e)
        {
            ShowSelectFileView("tb", "", false);
        }

        private void btnDelBD_Click(object sender, EventArgs e)
        {
            ShowSelectFileView("bd", "", false);
        }

        /// <summary>
        /// "zb", checkInfo.ZBQDPath
        /// </summary>
        /// <param name="type"></param>
        protected void ShowSelectFileView(string type, string filePath = "", bool hasFile = false)
        {
            // Each slot clears its derived path, stores the raw path, and updates the tooltip, the
            // icon and the delete button. An unknown type changes nothing except the flag below.
            switch (type)
            {
                case "zb"://c:\\zbqd
                    checkInfo.ZBQDPath = "";
                    ZBFilePath = filePath;
                    this.dSkinToolTip.SetToolTip(btnSelectZB, ZBFilePath);
                    btnSelectZB.BackgroundImage = hasFile ? Properties.Resources.zbFile_Added : Properties.Resources.addFile;
                    btnDelZB.Visible = hasFile;
                    break;
                case "tb"://tender.tbtf
                    checkInfo.TBQDPath = "";
                    checkInfo.UnJmTbFilePath = filePath;
                    this.dSkinToolTip.SetToolTip(btnSelectTB, checkInfo.UnJmTbFilePath);
                    btnSelectTB.BackgroundImage = hasFile ? Properties.Resources.tbFile_Added : Properties.Resources.addFile;
                    btnDelTB.Visible = hasFile;
                    break;
                case "bd"://tender.ebtf
                    checkInfo.BDQDPath = "";
                    BDFilePath = filePath;
                    this.dSkinToolTip.SetToolTip(btnSelectBD, BDFilePath);
                    btnSelectBD.BackgroundImage = hasFile ? Properties.Resources.kzjFile_Added : Properties.Resources.addFile;
                    btnDelBD.Visible = hasFile;
                    break;
                default:
                    break;
            }
            // Any change to a pick, including deleting or restoring one, marks the check as
            // needing to run again.
            TBContext.IsReCheckBS = true;
        }
        protected virtual void CtrChooseFile_Load(object sender, EventArgs e)
        {
            // The designer has no TBContext, so runtime setup is skipped there.
            if (DesignMode)
            {
                return;
            }
            SetControl();
            // Trial licences never get the area and type panel. MapSelect then stays null, and the
            // dialogs fall back to the BasicDB filters.
            if (!TBContext.BasicDB.Vip_BuyType.Equals(BasicDB.ProVipBuyType.Trial))
            {
                ShowChooseAreaInfo();
            }
            else
            {
                panTop.Visible = false;
            }

            // Replays a saved state. Each ShowSelectFileView call blanks a derived path, so the
            // list paths are saved first and restored afterwards.
            if (dicDefaultFile != null)
            {
                ZBFilePath = dicDefaultFile["zbFile"].ToString();
                checkInfo = (BSCheckInfo)dicDefaultFile["checkInfo"];
                string zbQDPath = checkInfo.ZBQDPath;
                string tbQDPath = checkInfo.TBQDPath;
                SelectTBFilter = dicDefaultFile["selectTBFilter"].ToString();
                ShowSelectFileView("zb", ZBFilePath, !string.IsNullOrEmpty(ZBFilePath));
                ShowSelectFileView("tb", checkInfo.UnJmTbFilePath, !string.IsNullOrEmpty(checkInfo.UnJmTbFilePath));
                if (dicDefaultFile.ContainsKey("bdFile"))
                {
                    BDFilePath = dicDefaultFile["bdFile"].ToString();
                    ShowSelectFileView("bd", BDFilePath, !string.IsNullOrEmpty(BDFilePath));
                }
                // checkInfo is fetched from the saved state again after the slot resets, and the
                // saved list paths are put back before the next step runs.
                checkInfo = (BSCheckInfo)dicDefaultFile["checkInfo"];
                checkInfo.ZBQDPath = zbQDPath;
                checkInfo.TBQDPath = tbQDPath;
                // Runs the whole next step once with the restored picks. dicDefaultFile is then
                // dropped so a later Load does not replay it.
                pBoxNext_Click(null, null);
                dicDefaultFile = null;
            }

            // The tip panel is shown whenever advertising is on. A TipForChooseFile.png in the
            // area folder replaces its image only when that file exists.
            if (ModuleHelper.GetAdvertisingStatus(System.Windows.Forms.Application.ProductName))
            {
                string tipPath = Application.StartupPath + "\\" + BasicDB.Instance.SoftWareArea + "\\TipForChooseFile.png";
                if (File.Exists(tipPath))
                {
                    this.PaneTip.BackgroundImage = System.Drawing.Image.FromFile(tipPath);
                }
                this.PaneTip.Visible = true;
            }

        }

        protected void SetControl()
        {

            // The layout mode comes from the FuncContext entry when one exists, which is once a ZB
            // file has been picked. Otherwise it falls back to the global BasicDB value.
            string patn = TBContext.BasicDB.CheckBSSelectType;
            if (TBContext.FuncContext.ContainsKey(this.FuncCode))//如果存在Key，就用内存的Key，解决外边标段选择界面切换标段的问题
            {
                patn = TBContext.FuncContext[FuncCode].BasicDB.CheckBSSelectType;
            }
            // In the "公开标" mode, two panels are centred with a 180 px gap. At the designer width
            // of 1056 and a panel width of 212, x = (1056 - 212 - 212 - 180) / 2 = 226, and the TB
            // panel goes to 226 + 212 + 180 = 618.
            if (patn == "公开标")
            {
                this.pnlKZJ.Visible = false;
                int space = 180;
                int x = (this.Width - this.pnlZB.Width - pnlTB.Width - space) / 2;
                this.pnlZB.Location = new Point(x, this.pnlZB.Location.Y);
                this.pnlTB.Location = new Point(x + this.pnlZB.Width + space, pnlTB.Location.Y);
            }
            else
            {
                this.pnlKZJ.Visible = true;
                // Three panels with 113 px gaps. At a width of 1056, x = (1056 - 636 - 226) / 2 =
                // 97, the TB panel goes to 422, and the KZJ panel goes to 422 + 212 + 113 = 747.
                int space = 113;
                int x = (this.Width - this.pnlZB.Width - pnlTB.Width - pnlKZJ.Width - space * 2) / 2;
                this.pnlZB.Location = new Point(x, this.pnlZB.Location.Y);
                this.pnlTB.Location = new Point(this.pnlZB.Location.X + this.pnlZB.Width + space, pnlTB.Location.Y);
                this.pnlKZJ.Location = new Point(pnlTB.Location.X + pnlKZJ.Width + space, pnlTB.Location.Y);
            }
        }
        #region 省级范围录入支持
        /// <summary>
        /// 选择省级范围录入
        /// </summary>
        private void ShowChooseAreaInfo()
        {
            // Both lists are emptied before filling, and the panel is hidden when BasicDB returns
            // no view.
            this.dpDQInfo.Items.Clear();
            this.dpPrjType.Items.Clear();
            DataView dqTable = TBContext.BasicDB.GetCheckBSInfo();
            if (dqTable == null)
            {
                this.panTop.Visible = false;
                return;
            }
            List<string> DQInfoList = new List<string>();
            Dictionary<string, Dictionary<string, string>> mapAll = new Dictionary<string, Dictionary<string, string>>();
            // One settings map is built per row, keyed by CHOOSED_DQINFO. Dictionary.Add throws
            // ArgumentException if two rows share the same area name.
            foreach (DataRowView row in dqTable)
            {
                Dictionary<string, string> map = new Dictionary<string, string>();
                map.Add("CHOOSED_XZQH", row["CHOOSED_XZQH"].ToString());
                map.Add("CHOOSED_DQINFO", row["CHOOSED_DQINFO"].ToString());
                map.Add("ZBQD_FILTER", row["ZBQD_FILTER"].ToString());
                map.Add("TBQD_FILTER", row["TBQD_FILTER"].ToString());
                map.Add("KZJ_FILTER", row["KZJ_FILTER"].ToString());
                map.Add("CHOOSED_XMTYPENAME", row["CHOOSED_XMTYPENAME"].ToString());
                mapAll.Add(row["CHOOSED_DQINFO"].ToString(), map);
                DQInfoList.Add(row["CHOOSED_DQINFO"].ToString());
            }
            // With no rows the panel is hidden and MapSelect stays null.
            if (DQInfoList.Count == 0 || mapAll.Count == 0)
            {
                this.panTop.Visible = false;
                return;
            }
            this.dpDQInfo.InitByList(DQInfoList);
            this.dpDQInfo.Tag = mapAll;
            // The first area and its first project type are preselected, and MapSelect is set to
            // that area's row.
            this.dpDQInfo.SelectedIndex = 0;
            this.dpPrjType.InitByList(GetDQBasicInfoByCol(mapAll[DQInfoList[0]]["CHOOSED_XMTYPENAME"]));
            this.dpPrjType.SelectedIndex = 0;
            MapSelect = mapAll[DQInfoList[0]];
            // The handlers are attached only after the first selection, so the initial fill does
            // not trigger the pick-clearing handlers.
            this.dpDQInfo.TextChanged += new EventHandler(dpDQInfo_TextChanged);
            this.dpPrjType.TextChanged += new EventHandler(dpPrjType_TextChanged);
            HideControl(DQInfoList, mapAll);//如果只有一行数据，隐藏控制，不显示
            // Areas with a ZB list filter get the list background image on the ZB panel.
            if (MapSelect != null && !string.IsNullOrEmpty(MapSelect["ZBQD_FILTER"]))
            {
                this.pBoxBgZB.BackgroundImage = Properties.Resources.zbqdBg;
            }

        }

        /// <summary>
        /// 隐藏对应的控件
        /// </summary>
        private void HideControl(List<string> lstDQInfos, Dictionary<string, Dictionary<string, string>> mapAll)
        {
            //如果只有一行的数据，那么只有项目类型为1个时候
            if (lstDQInfos.Count.Equals(1))
            {
                this.picArea.Visible = false;
                this.lblArea.Visible = false;
                this.dpDQInfo.Visible = false;
            }
            // With a single area, the area selector is hidden. If that area also has a single
            // project type, the type selector is hidden too.
            if (lstDQInfos.Count.Equals(1))
            {
                if (GetDQBasicInfoByCol(mapAll[lstDQInfos[0]]["CHOOSED_XMTYPENAME"]).Count.Equals(1))
                {
                    this.picPrjType.Visible = false;
                    this.lblPrjType.Visible = false;
                    this.dpPrjType.Visible = false;
                }
            }
        }
        private void dpDQInfo_TextChanged(object sender, EventArgs e)
        {
            // A different area changes every filter and default, so all three picks are cleared.
            // The type list is then rebuilt from the map stored in the drop-down's Tag.
            ShowSelectFileView("zb", "", false);
            ShowSelectFileView("tb", "", false);
            ShowSelectFileView("bd", "", false);
            this.dpPrjType.Items.Clear();
            Dictionary<string, Dictionary<string, string>> mapAll = (Dictionary<string, Dictionary<string, string>>)((DropDownList)sender).Tag;
            this.dpPrjType.InitByList(GetDQBasicInfoByCol(mapAll[this.dpDQInfo.Text]["CHOOSED_XMTYPENAME"]));
            this.dpPrjType.SelectedIndex = 0;
            MapSelect = mapAll[this.dpDQInfo.Text];
        }
        private void dpPrjType_TextChanged(object sender, EventArgs e)
        {
            // A different project type changes XMType, so all picks are cleared.
            ShowSelectFileView("zb", "", false);
            ShowSelectFileView("tb", "", false);
            ShowSelectFileView("bd", "", false);
        }
        private List<string> GetDQBasicInfoByCol(string colName)
        {
            List<string> list = new List<string>();
            // The value holds one enum name or several names separated by '|', and each part is
            // parsed as XMTypeName. For example, "A|B" gives the list ["A","B"]. A part that
            // matches no name throws ArgumentException.
            if (colName.Contains("|"))
            { //多个
                string[] sInfos = colName.Split(new char[] { '|' });
                foreach (string strFristName in sInfos)
                {
                    list.Add(Enum.Parse(typeof(XMTypeName), strFristName).ToString());
                }
            }
            else
                list.Add(Enum.Parse(typeof(XMTypeName), colName).ToString());
            return list;
        }
        #endregion

        #region 选择电子预审文件排除文件
        /// <summary>
        /// 选择电子预审文件排除文件
        /// </summary>
        /// <param name="orgFilter"></param>
        /// <returns></returns>
        protected string[] ExculdeFilter(string[] orgFilter)
        {
            // Without an exclusion setting the list is returned unchanged.
            if (string.IsNullOrEmpty(TBContext.BasicDB.BSCheckExcludeFilter))
            {
                return orgFilter;
            }
            else
            {
                // An entry is dropped when its text appears anywhere in the exclusion string. For
                // example, the exclusion "ebzf文件;工程量文件" removes those two and keeps the rest.
                orgFilter = orgFilter.Where(val => !TBContext.BasicDB.BSCheckExcludeFilter.Contains(val)).ToArray();
                return orgFilter;

            }
        }
        #endregion
        #region ICommonable
        /// <summary>
        /// Shows the dialog, modal to the owner when one is given. The same dialog object is
        /// returned, with FileName blanked on cancel so that callers test only for "".
        /// </summary>
        public OpenFileDialog OpenFileDialogMock(OpenFileDialog ofd, IWin32Window owner = null)
        {
            DialogResult reslut;
            if (owner != null)
            {
                reslut = ofd.ShowDialog(owner);
            }
            else
            {
                reslut = ofd.ShowDialog();
            }
            if (reslut == DialogResult.OK)
            {
                return ofd;
            }
            else
            {
                ofd.FileName = "";
                return ofd;
            }
        }

        /// <summary>
        /// The same behaviour for the OpenFileDialogEx type that the pick handlers use.
        /// </summary>
        public TalreNex.Controls.OpenFileDialogEx OpenFileDialogMock(TalreNex.Controls.OpenFileDialogEx ofd, IWin32Window owner = null)
        {
            DialogResult reslut;
            if (owner != null)
            {
                reslut = ofd.ShowDialog(owner);
            }
            else
            {
                reslut = ofd.ShowDialog();
            }
            if (reslut == DialogResult.OK)
            {
                return ofd;
            }
            else
            {
                ofd.FileName = "";
                return ofd;
            }
        }

        /// <summary>
        /// The multi-select and other dialog members of ICommonable return null in this control.
        /// </summary>
        public string[] OpenFileDialogMockMulti(OpenFileDialog ofd)
        {
            return null;
        }

        public string[] OpenFileDialogMockMulti(TalreNex.Controls.OpenFileDialogEx ofd)
        {
            return null;
        }

        public SaveFileDialog SaveFileDialogMock(SaveFileDialog sfd)
        {
            return null;
        }

        public FolderBrowserDialog FolderBrowserDialogMock(FolderBrowserDialog fbd)
        {
            return null;
        }

        public Form BiaoShuInfoConfirmMock(Form biaoShuInfoConfirm)
        {
            return null;
        }
        #endregion

        private void CtrChooseFile_SizeChanged(object sender, EventArgs e)
        {
            // The tip height scales with the width. At width 1056, 200 * (1056 / 1256.0) ≈ 168.15,
            // and Convert.ToInt32 rounds that to 168.
            this.PaneTip.Height = Convert.ToInt32(200 * (this.Width / 1256.000000));
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        public DSkin.Controls.DSkinPanel palChoseFile;
        private DSkin.Controls.DSkinToolTip dSkinToolTip;
        protected DSkin.Controls.DSkinPictureBox pBoxNext;
        protected DSkin.Controls.DSkinPanel pnlZB;
        private DSkin.Controls.DSkinButton btnDelZB;
        private DSkin.Controls.DSkinPictureBox btnSelectZB;
        protected DSkin.Controls.DSkinPictureBox pBoxBgZB;
        protected DSkin.Controls.DSkinPanel pnlTB;
        private DSkin.Controls.DSkinButton btnDelTB;
        private DSkin.Controls.DSkinPictureBox btnSelectTB;
        protected DSkin.Controls.DSkinPictureBox pBoxBgTB;
        protected DSkin.Controls.DSkinPanel pnlKZJ;
        private DSkin.Controls.DSkinButton btnDelBD;
        private DSkin.Controls.DSkinPictureBox btnSelectBD;
        private DSkin.Controls.DSkinPictureBox pBoxBgKZJ;
        protected DSkin.Controls.DSkinPictureBox picArea;
        protected DSkin.Controls.DSkinLabel lblArea;
        protected DSkin.Controls.DSkinPictureBox picPrjType;
        protected DSkin.Controls.DSkinLabel lblPrjType;
        protected DSkin.Controls.DSkinPanel panTop;
        protected TalreNex.Controls.DropDownList dpPrjType;
        protected TalreNex.Controls.DropDownList dpDQInfo;
        private DSkin.Controls.DSkinPanel PaneTip;

        /// <summary>
        /// Disposes the designer container, which owns the tooltip component, before the base class
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 1056×700 designer layout. It wires the click handlers of the pick,
        /// delete and next controls, plus Load and SizeChanged. The tip panel and the delete
        /// buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrChooseFile));
            this.palChoseFile = new DSkin.Controls.DSkinPanel();
            this.panTop = new DSkin.Controls.DSkinPanel();
            this.dpPrjType = new TalreNex.Controls.DropDownList();
            this.dpDQInfo = new TalreNex.Controls.DropDownList();
            this.picArea = new DSkin.Controls.DSkinPictureBox();
            this.picPrjType = new DSkin.Controls.DSkinPictureBox();
            this.lblPrjType = new DSkin.Controls.DSkinLabel();
            this.lblArea = new DSkin.Controls.DSkinLabel();
            this.pnlZB = new DSkin.Controls.DSkinPanel();
            this.btnDelZB = new DSkin.Controls.DSkinButton();
            this.btnSelectZB = new DSkin.Controls.DSkinPictureBox();
            this.pBoxBgZB = new DSkin.Controls.DSkinPictureBox();
            this.pnlTB = new DSkin.Controls.DSkinPanel();
            this.btnDelTB = new DSkin.Controls.DSkinButton();
            this.btnSelectTB = new DSkin.Controls.DSkinPictureBox();
            this.pBoxBgTB = new DSkin.Controls.DSkinPictureBox();
            this.pnlKZJ = new DSkin.Controls.DSkinPanel();
            this.btnDelBD = new DSkin.Controls.DSkinButton();
            this.btnSelectBD = new DSkin.Controls.DSkinPictureBox();
            this.pBoxBgKZJ = new DSkin.Controls.DSkinPictureBox();
            this.pBoxNext = new DSkin.Controls.DSkinPictureBox();
            this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
            this.PaneTip = new DSkin.Controls.DSkinPanel();
            this.palChoseFile.SuspendLayout();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpPrjType.InnerListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpDQInfo.InnerListBox)).BeginInit();
            this.pnlZB.SuspendLayout();
            this.pnlTB.SuspendLayout();
            this.pnlKZJ.SuspendLayout();
            this.SuspendLayout();
            // 
            // palChoseFile
            // 
            this.palChoseFile.BackColor = System.Drawing.Color.White;
            this.palChoseFile.Controls.Add(this.panTop);
            this.palChoseFile.Controls.Add(this.pnlZB);
            this.palChoseFile.Controls.Add(this.pnlTB);
            this.palChoseFile.Controls.Add(this.pnlKZJ);
            this.palChoseFile.Controls.Add(this.pBoxNext);
            this.palChoseFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palChoseFile.DuiBackgroundRender.Radius = 5;
            this.palChoseFile.Location = new System.Drawing.Point(0, 170);
            this.palChoseFile.Name = "palChoseFile";
            this.palChoseFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("palChoseFile.RightBottom")));
            this.palChoseFile.Size = new System.Drawing.Size(1056, 530);
            this.palChoseFile.TabIndex = 0;
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.Transparent;
            this.panTop.Controls.Add(this.dpPrjType);
            this.panTop.Controls.Add(this.dpDQInfo);
            this.panTop.Controls.Add(this.picArea);
            this.panTop.Controls.Add(this.picPrjType);
            this.panTop.Controls.Add(this.lblPrjType);
            this.panTop.Controls.Add(this.lblArea);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTop.RightBottom")));
            this.panTop.Size = new System.Drawing.Size(1056, 65);
            this.panTop.TabIndex = 34;
            // 
            // dpPrjType
            // 
            this.dpPrjType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dpPrjType.AutoDrawSelecedItem = true;
            this.dpPrjType.ButtonBorderWidth = 1;
            this.dpPrjType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dpPrjType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dpPrjType.DisplayMember = null;
            this.dpPrjType.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.dpPrjType.DuiBackgroundRender.Radius = 4;
            this.dpPrjType.DuiBackgroundRender.RenderBorders = true;
            this.dpPrjType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dpPrjType.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dpPrjType.HoverColor = System.Drawing.Color.White;
            this.dpPrjType.HoverImage = null;
            this.dpPrjType.Image = ((System.Drawing.Image)(resources.GetObject("dpPrjType.Image")));
            this.dpPrjType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dpPrjType.ImageOffset = new System.Drawing.Point(-10, 0);
            this.dpPrjType.InnerListBox.BackColor = System.Drawing.Color.White;
            this.dpPrjType.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dpPrjType.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dpPrjType.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dpPrjType.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dpPrjType.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dpPrjType.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.dpPrjType.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.dpPrjType.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.dpPrjType.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dpPrjType.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dpPrjType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dpPrjType.InnerListBox.Name = "";
            this.dpPrjType.InnerListBox.ScrollBarWidth = 12;
            this.dpPrjType.InnerListBox.TabIndex = 0;
            this.dpPrjType.InnerListBox.Value = 0D;
            this.dpPrjType.IsDrawText = false;
            this.dpPrjType.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.dpPrjType.Location = new System.Drawing.Point(554, 21);
            this.dpPrjType.Margin = new System.Windows.Forms.Padding(0);
            this.dpPrjType.Name = "dpPrjType";
            this.dpPrjType.NormalImage = null;
            this.dpPrjType.PaddingLeft = 2;
            this.dpPrjType.PressColor = System.Drawing.Color.White;
            this.dpPrjType.PressedImage = null;
            this.dpPrjType.Radius = 0;
            this.dpPrjType.SelectedIndex = -1;
            this.dpPrjType.ShowArrow = false;
            this.dpPrjType.ShowButtonBorder = false;
            this.dpPrjType.Size = new System.Drawing.Size(163, 32);
            this.dpPrjType.TabIndex = 35;
            this.dpPrjType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dpPrjType.TextPadding = 3;
            this.dpPrjType.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dpPrjType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.dpPrjType.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dpPrjType.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dpPrjType.ToolStripDropDown.Name = "";
            this.dpPrjType.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dpPrjType.ToolStripDropDown.Resizable = false;
            this.dpPrjType.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.dpPrjType.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dpPrjType.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dpPrjType.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dpPrjType.ValueMember = null;
            // 
            // dpDQInfo
            // 
            this.dpDQInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dpDQInfo.AutoDrawSelecedItem = true;
            this.dpDQInfo.ButtonBorderWidth = 1;
            this.dpDQInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dpDQInfo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dpDQInfo.DisplayMember = null;
            this.dpDQInfo.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.dpDQInfo.DuiBackgroundRender.Radius = 4;
            this.dpDQInfo.DuiBackgroundRender.RenderBorders = true;
            this.dpDQInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dpDQInfo.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dpDQInfo.HoverColor = System.Drawing.Color.White;
            this.dpDQInfo.HoverImage = null;
            this.dpDQInfo.Image = ((System.Drawing.Image)(resources.GetObject("dpDQInfo.Image")));
            this.dpDQInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dpDQInfo.ImageOffset = new System.Drawing.Point(-10, 0);
            this.dpDQInfo.InnerListBox.BackColor = System.Drawing.Color.White;
            this.dpDQInfo.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dpDQInfo.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dpDQInfo.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dpDQInfo.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dpDQInfo.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dpDQInfo.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.dpDQInfo.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.dpDQInfo.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.dpDQInfo.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dpDQInfo.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dpDQInfo.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dpDQInfo.InnerListBox.Name = "";
            this.dpDQInfo.InnerListBox.ScrollBarWidth = 12;
            this.dpDQInfo.InnerListBox.TabIndex = 0;
            this.dpDQInfo.InnerListBox.Value = 0D;
            this.dpDQInfo.IsDrawText = false;
            this.dpDQInfo.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.dpDQInfo.Location = new System.Drawing.Point(231, 21);
            this.dpDQInfo.Margin = new System.Windows.Forms.Padding(0);
            this.dpDQInfo.Name = "dpDQInfo";
            this.dpDQInfo.NormalImage = null;
            this.dpDQInfo.PaddingLeft = 2;
            this.dpDQInfo.PressColor = System.Drawing.Color.White;
            this.dpDQInfo.PressedImage = null;
            this.dpDQInfo.Radius = 0;
            this.dpDQInfo.SelectedIndex = -1;
            this.dpDQInfo.ShowArrow = false;
            this.dpDQInfo.ShowButtonBorder = false;
            this.dpDQInfo.Size = new System.Drawing.Size(176, 32);
            this.dpDQInfo.TabIndex = 34;
            this.dpDQInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dpDQInfo.TextPadding = 3;
            this.dpDQInfo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dpDQInfo.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.dpDQInfo.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dpDQInfo.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dpDQInfo.ToolStripDropDown.Name = "";
            this.dpDQInfo.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dpDQInfo.ToolStripDropDown.Resizable = false;
            this.dpDQInfo.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.dpDQInfo.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dpDQInfo.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dpDQInfo.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dpDQInfo.ValueMember = null;
            // 
            // picArea
            // 
            this.picArea.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picArea.Image = global::TorveRex.Pro.Properties.Resources.step_DqArea;
            this.picArea.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.step_DqArea};
            this.picArea.Location = new System.Drawing.Point(98, 12);
            this.picArea.Name = "picArea";
            this.picArea.Size = new System.Drawing.Size(48, 48);
            this.picArea.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picArea.TabIndex = 28;
            // 
            // picPrjType
            // 
            this.picPrjType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picPrjType.Image = global::TorveRex.Pro.Properties.Resources.step_PrjType;
            this.picPrjType.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.step_PrjType};
            this.picPrjType.Location = new System.Drawing.Point(421, 12);
            this.picPrjType.Name = "picPrjType";
            this.picPrjType.Size = new System.Drawing.Size(48, 47);
            this.picPrjType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picPrjType.TabIndex = 30;
            // 
            // lblPrjType
            // 
            this.lblPrjType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblPrjType.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrjType.Location = new System.Drawing.Point(474, 27);
            this.lblPrjType.Name = "lblPrjType";
            this.lblPrjType.Size = new System.Drawing.Size(77, 21);
            this.lblPrjType.TabIndex = 29;
            this.lblPrjType.Text = "项目类型：";
            // 
            // lblArea
            // 
            this.lblArea.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblArea.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblArea.Location = new System.Drawing.Point(152, 27);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(77, 21);
            this.lblArea.TabIndex = 27;
            this.lblArea.Text = "所属地区：";
            // 
            // pnlZB
            // 
            this.pnlZB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlZB.BackColor = System.Drawing.Color.Transparent;
            this.pnlZB.Controls.Add(this.btnDelZB);
            this.pnlZB.Controls.Add(this.btnSelectZB);
            this.pnlZB.Controls.Add(this.pBoxBgZB);
            this.pnlZB.Location = new System.Drawing.Point(97, 101);
            this.pnlZB.Name = "pnlZB";
            this.pnlZB.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlZB.RightBottom")));
            this.pnlZB.Size = new System.Drawing.Size(212, 267);
            this.pnlZB.TabIndex = 26;
            // 
            // btnDelZB
            // 
            this.btnDelZB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDelZB.BaseColor = System.Drawing.Color.Transparent;
            this.btnDelZB.ButtonBorderWidth = 1;
            this.btnDelZB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelZB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelZB.HoverColor = System.Drawing.Color.Empty;
            this.btnDelZB.HoverImage = global::TorveRex.Pro.Properties.Resources.img_btn_delete_hov;
            this.btnDelZB.Location = new System.Drawing.Point(111, 104);
            this.btnDelZB.Name = "btnDelZB";
            this.btnDelZB.NormalImage = global::TorveRex.Pro.Properties.Resources.img_btn_delete;
            this.btnDelZB.PressColor = System.Drawing.Color.Empty;
            this.btnDelZB.PressedImage = null;
            this.btnDelZB.Radius = 10;
            this.btnDelZB.ShowButtonBorder = false;
            this.btnDelZB.Size = new System.Drawing.Size(44, 44);
            this.btnDelZB.TabIndex = 21;
            this.btnDelZB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelZB.TextPadding = 0;
            this.btnDelZB.Visible = false;
            this.btnDelZB.Click += new System.EventHandler(this.btnDelZB_Click);
            // 
            // btnSelectZB
            // 
            this.btnSelectZB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSelectZB.BackgroundImage = global::TorveRex.Pro.Properties.Resources.addFile;
            this.btnSelectZB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSelectZB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectZB.Image = null;
            this.btnSelectZB.Images = new System.Drawing.Image[1];
            this.btnSelectZB.Location = new System.Drawing.Point(36, 81);
            this.btnSelectZB.Name = "btnSelectZB";
            this.btnSelectZB.Size = new System.Drawing.Size(141, 141);
            this.btnSelectZB.TabIndex = 20;
            this.btnSelectZB.Click += new System.EventHandler(this.btnSelectZB_Click);
            // 
            // pBoxBgZB
            // 
            this.pBoxBgZB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pBoxBgZB.BackgroundImage = global::TorveRex.Pro.Properties.Resources.zbBg;
            this.pBoxBgZB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pBoxBgZB.Image = null;
            this.pBoxBgZB.Images = null;
            this.pBoxBgZB.Location = new System.Drawing.Point(0, 0);
            this.pBoxBgZB.Name = "pBoxBgZB";
            this.pBoxBgZB.Size = new System.Drawing.Size(212, 267);
            this.pBoxBgZB.TabIndex = 19;
            // 
            // pnlTB
            // 
            this.pnlTB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlTB.BackColor = System.Drawing.Color.Transparent;
            this.pnlTB.Controls.Add(this.btnDelTB);
            this.pnlTB.Controls.Add(this.btnSelectTB);
            this.pnlTB.Controls.Add(this.pBoxBgTB);
            this.pnlTB.Location = new System.Drawing.Point(422, 101);
            this.pnlTB.Name = "pnlTB";
            this.pnlTB.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTB.RightBottom")));
            this.pnlTB.Size = new System.Drawing.Size(212, 267);
            this.pnlTB.TabIndex = 25;
            // 
            // btnDelTB
            // 
            this.btnDelTB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDelTB.BaseColor = System.Drawing.Color.Transparent;
            this.btnDelTB.ButtonBorderWidth = 1;
            this.btnDelTB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelTB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelTB.HoverColor = System.Drawing.Color.Empty;
            this.btnDelTB.HoverImage = global::TorveRex.Pro.Properties.Resources.img_btn_delete_hov;
            this.btnDelTB.Location = new System.Drawing.Point(112, 104);
            this.btnDelTB.Name = "btnDelTB";
            this.btnDelTB.NormalImage = global::TorveRex.Pro.Properties.Resources.img_btn_delete;
            this.btnDelTB.PressColor = System.Drawing.Color.Empty;
            this.btnDelTB.PressedImage = null;
            this.btnDelTB.Radius = 10;
            this.btnDelTB.ShowButtonBorder = false;
            this.btnDelTB.Size = new System.Drawing.Size(44, 44);
            this.btnDelTB.TabIndex = 22;
            this.btnDelTB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelTB.TextPadding = 0;
            this.btnDelTB.Visible = false;
            this.btnDelTB.Click += new System.EventHandler(this.btnDelTB_Click);
            // 
            // btnSelectTB
            // 
            this.btnSelectTB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSelectTB.BackgroundImage = global::TorveRex.Pro.Properties.Resources.addFile;
            this.btnSelectTB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSelectTB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectTB.Image = null;
            this.btnSelectTB.Images = new System.Drawing.Image[1];
            this.btnSelectTB.Location = new System.Drawing.Point(36, 81);
            this.btnSelectTB.Name = "btnSelectTB";
            this.btnSelectTB.Size = new System.Drawing.Size(141, 141);
            this.btnSelectTB.TabIndex = 21;
            this.btnSelectTB.Click += new System.EventHandler(this.btnSelectTB_Click);
            // 
            // pBoxBgTB
            // 
            this.pBoxBgTB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pBoxBgTB.BackgroundImage = global::TorveRex.Pro.Properties.Resources.tbBg;
            this.pBoxBgTB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pBoxBgTB.Image = null;
            this.pBoxBgTB.Images = null;
            this.pBoxBgTB.Location = new System.Drawing.Point(0, 0);
            this.pBoxBgTB.Name = "pBoxBgTB";
            this.pBoxBgTB.Size = new System.Drawing.Size(212, 267);
            this.pBoxBgTB.TabIndex = 20;
            // 
            // pnlKZJ
            // 
            this.pnlKZJ.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlKZJ.BackColor = System.Drawing.Color.Transparent;
            this.pnlKZJ.Controls.Add(this.btnDelBD);
            this.pnlKZJ.Controls.Add(this.btnSelectBD);
            this.pnlKZJ.Controls.Add(this.pBoxBgKZJ);
            this.pnlKZJ.Location = new System.Drawing.Point(732, 101);
            this.pnlKZJ.Name = "pnlKZJ";
            this.pnlKZJ.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlKZJ.RightBottom")));
            this.pnlKZJ.Size = new System.Drawing.Size(212, 267);
            this.pnlKZJ.TabIndex = 24;
            // 
            // btnDelBD
            // 
            this.btnDelBD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDelBD.BaseColor = System.Drawing.Color.Transparent;
            this.btnDelBD.ButtonBorderWidth = 1;
            this.btnDelBD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelBD.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelBD.HoverColor = System.Drawing.Color.Empty;
            this.btnDelBD.HoverImage = global::TorveRex.Pro.Properties.Resources.img_btn_delete_hov;
            this.btnDelBD.Location = new System.Drawing.Point(111, 104);
            this.btnDelBD.Name = "btnDelBD";
            this.btnDelBD.NormalImage = global::TorveRex.Pro.Properties.Resources.img_btn_delete;
            this.btnDelBD.PressColor = System.Drawing.Color.Empty;
            this.btnDelBD.PressedImage = null;
            this.btnDelBD.Radius = 10;
            this.btnDelBD.ShowButtonBorder = false;
            this.btnDelBD.Size = new System.Drawing.Size(44, 44);
            this.btnDelBD.TabIndex = 23;
            this.btnDelBD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelBD.TextPadding = 0;
            this.btnDelBD.Visible = false;
            this.btnDelBD.Click += new System.EventHandler(this.btnDelBD_Click);
            // 
            // btnSelectBD
            // 
            this.btnSelectBD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSelectBD.BackgroundImage = global::TorveRex.Pro.Properties.Resources.addFile;
            this.btnSelectBD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSelectBD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectBD.Image = null;
            this.btnSelectBD.Images = new System.Drawing.Image[1];
            this.btnSelectBD.Location = new System.Drawing.Point(36, 81);
            this.btnSelectBD.Name = "btnSelectBD";
            this.btnSelectBD.Size = new System.Drawing.Size(141, 141);
            this.btnSelectBD.TabIndex = 22;
            this.btnSelectBD.Click += new System.EventHandler(this.btnSelectBD_Click);
            // 
            // pBoxBgKZJ
            // 
            this.pBoxBgKZJ.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pBoxBgKZJ.BackgroundImage = global::TorveRex.Pro.Properties.Resources.kzjBg;
            this.pBoxBgKZJ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pBoxBgKZJ.Image = null;
            this.pBoxBgKZJ.Images = new System.Drawing.Image[1];
            this.pBoxBgKZJ.Location = new System.Drawing.Point(0, 0);
            this.pBoxBgKZJ.Name = "pBoxBgKZJ";
            this.pBoxBgKZJ.Size = new System.Drawing.Size(212, 267);
            this.pBoxBgKZJ.TabIndex = 21;
            // 
            // pBoxNext
            // 
            this.pBoxNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pBoxNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxNext.Image = global::TorveRex.Pro.Properties.Resources.btnNextStep;
            this.pBoxNext.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.btnNextStep};
            this.pBoxNext.Location = new System.Drawing.Point(458, 409);
            this.pBoxNext.Name = "pBoxNext";
            this.pBoxNext.Size = new System.Drawing.Size(132, 36);
            this.pBoxNext.TabIndex = 17;
            this.pBoxNext.Click += new System.EventHandler(this.pBoxNext_Click);
            // 
            // dSkinToolTip
            // 
            this.dSkinToolTip.AutoPopDelay = 5000;
            this.dSkinToolTip.InitialDelay = 500;
            this.dSkinToolTip.OwnerDraw = true;
            this.dSkinToolTip.ReshowDelay = 800;
            this.dSkinToolTip.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // PaneTip
            // 
            this.PaneTip.BackColor = System.Drawing.Color.Transparent;
            this.PaneTip.BackgroundImage = global::TorveRex.Pro.Properties.Resources.BSChooseFileBG;
            this.PaneTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PaneTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.PaneTip.Location = new System.Drawing.Point(0, 0);
            this.PaneTip.Name = "PaneTip";
            this.PaneTip.RightBottom = ((System.Drawing.Image)(resources.GetObject("PaneTip.RightBottom")));
            this.PaneTip.Size = new System.Drawing.Size(1056, 170);
            this.PaneTip.TabIndex = 1;
            this.PaneTip.Visible = false;
            // 
            // CtrChooseFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.palChoseFile);
            this.Controls.Add(this.PaneTip);
            this.Name = "CtrChooseFile";
            this.Size = new System.Drawing.Size(1056, 700);
            this.Load += new System.EventHandler(this.CtrChooseFile_Load);
            this.SizeChanged += new System.EventHandler(this.CtrChooseFile_SizeChanged);
            this.palChoseFile.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpPrjType.InnerListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpDQInfo.InnerListBox)).EndInit();
            this.pnlZB.ResumeLayout(false);
            this.pnlTB.ResumeLayout(false);
            this.pnlKZJ.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
