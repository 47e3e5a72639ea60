/*
 * Runs the file-selection step of a bid-document consistency check: the user picks a 招标 file, then
 * a 投标 file and, optionally, a 清单/观摩 file, and the button then opens a check page in a tab of the
 * host form. Each click handler shows a dialog (a real one or `_common`'s mock, chosen by
 * `tBContext.IsMock`), validates the chosen path and passes it to ShowSelectFileView. That method
 * updates the label, tooltip, icon and `checkInfo`, then re-evaluates the button. The 招标 handler
 * also parses the file and initialises `tBContext.FuncContext[FuncCode]`, which the other two
 * handlers later read. `tBContext` and `checkInfo` must be assigned before the control loads or
 * any handler runs.
 */
using DSkin.Controls;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Pro.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using AlvorioWinLib.Common;
using TalreNex.Controls;
using AlvorioWinLib.Common.Enum;
using AlvorioWinLib.Common.Entity;

namespace TorveRex.Pro.Base
{
    public partial class BSCheckFileBase : DSkinUserControl
    {

        #region 构造函数

        public BSCheckFileBase()
        {
            // Set before InitializeComponent; this code is the key every handler uses to index
            // `tBContext.FuncContext`.
            FuncCode = FunctionCode.BS_CHECK.ToString();
            InitializeComponent();
        }
        #endregion


        #region 属性

        public AlvorioWinLib.Common.BaseForm.frmTabHomeBase frmHomeBase;
        public TBContext tBContext;
        protected TorveRex.Bizlogic.Common.ICommonable _common;
        protected string FuncCode;
        /// <summary>
        /// Filled by SeparateZB in the 招标 handler and then copied field by field into `checkInfo`.
        /// </summary>
        ZBFileInfo zbInfo;
        public Dictionary<string, string> MapSelect { get; set; }//map
        public string ZBFilePath { get; set; }//zbpath
        /// <summary>
        /// Path of the optional third file; it is passed on only when non-empty.
        /// </summary>
        public string BDFilePath { get; set; }
        public BSCheckInfo checkInfo;//对象
        /// <summary>
        /// Defaults to "*.epspx;*.epx" in the 投标 handler and may be swapped for the economic
        /// filter; it is forwarded to the check page.
        /// </summary>
        public string SelectTBFilter { get; set; }

        #endregion

        #region 事件
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BSCheckFileBase_Load(object sender, EventArgs e)
        {
            //根据选择标段类型设置选择界面图标
            SetDefaultView();
        }

        /// <summary>
        /// 设置默认界面
        /// </summary>
        public virtual void SetDefaultView()
        {
            // Every icon starts as the same "add file" image; ShowSelectFileView later swaps in
            // the per-type image.
            this.picZB.BackgroundImage = Properties.Resources.addFile3;
            this.picTB.BackgroundImage = Properties.Resources.addFile3;
            this.picQD.BackgroundImage = Properties.Resources.addFile3;
            // Reads `checkInfo`, so `checkInfo` must already be set when the control loads.
            setButtonEnable();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="type">文件类型</param>
        /// <param name="filePath">路径</param>
        /// <param name="hasFile">是否存在</param>
        public virtual void ShowSelectFileView(string type, string filePath = "", bool hasFile = false)
        {
            // Cases are matched on string codes; the handlers pass RELATEDTYPE constants. Any
            // other value changes nothing here, but the button state is still refreshed.
            switch (type)
            {
                case "11"://z
                    // Each case first clears that file's derived path. The 招标 handler therefore
                    // must call this method before it assigns ZBQDPath, or its value would be
                    // wiped.
                    checkInfo.ZBQDPath = "";
                    this.lblFileZB.Text = ZBFilePath = filePath;
                    dSkinToolTip1.SetToolTip(lblFileZB, ZBFilePath);
                    this.picZB.BackgroundImage = hasFile ? Properties.Resources.zbFile_Added : Properties.Resources.addFile;
                    break;
                case "12"://t
                    checkInfo.TBQDPath = "";
                    this.lblFileTB.Text = checkInfo.UnJmTbFilePath = filePath;
                    dSkinToolTip1.SetToolTip(lblFileTB, checkInfo.UnJmTbFilePath);
                    this.picTB.BackgroundImage = hasFile ? Properties.Resources.tbFile_Added : Properties.Resources.addFile;
                    break;
                case "18"://q
                    checkInfo.BDQDPath = "";
                    this.lblFileQD.Text = BDFilePath = filePath;
                    dSkinToolTip1.SetToolTip(lblFileQD, BDFilePath);
                    this.picQD.BackgroundImage = hasFile ? Properties.Resources.kzjFile_Added : Properties.Resources.addFile;
                    break;
            }
            setButtonEnable();
        }

        /// <summary>
        /// 设置按钮可点击状态
        /// </summary>
        public virtual void setButtonEnable()
        {
            // Only null counts as "not chosen". An empty string, such as the default `filePath` of
            // "", enables the button, and the optional third file never affects it.
            if (ZBFilePath == null || checkInfo.UnJmTbFilePath == null)
            {
                this.btnDoCheck.EnableClick = false;
                this.btnDoCheck.BaseColor = Color.FromArgb(163, 172, 201);
            }
            else
            {
                this.btnDoCheck.EnableClick = true;
                this.btnDoCheck.BaseColor = Color.Blue;
            }

        }
        #region patch

        /// <summary>
        /// 选择招标文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblFileZB_MouseClick(object sender, MouseEventArgs e)
        {
            // Right or middle clicks on the panel, label or icon are ignored.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            OpenFileDialogEx ofd = new OpenFileDialogEx();
            ofd.Title = "选择招标文件";

            ofd.Filter = "招标文件";
            // The filter text is built by appending the helper's pattern string to a leading
            // description.
            ofd.Filter += tBContext.BasicDB.GetAllFileFilter(new string[] { AppConfig.ZBEXT, AppConfig.ZBEXTOLD, AppConfig.SZEXT, AppConfig.SZEXTOLD }, true);


            if (!tBContext.IsMock)
                ofd = OpenFileDialogMock(ofd);
            else
                ofd = _common.OpenFileDialogMock(ofd);

            // An empty FileName is how the dialog helpers signal that the user cancelled.
            if (ofd.FileName == "")
            {
                return;
            }

            if (!tBContext.CheckBSManage.ValiSelectFile(ofd.FileName, ofd.Filter))
            {
                MsgBox.ShowInformation("请选择正确格式文件。");
                return;
            }

            string path = "";
            // If SeparateZB throws, the error is logged and the method returns before any label or
            // `checkInfo` field changes, so the earlier selection stays in place.
            try
            {
                path = tBContext.CheckBSManage.SeparateZB(ofd.FileName, out zbInfo);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("打开招标文件异常", ex);
                MsgBox.ShowError("打开招标文件异常，无法获取基本的步骤。");
                return;
            }
            ShowSelectFileView(RELATEDTYPE.ZBFlie, ofd.FileName, true);
            // The path returned by SeparateZB is the fallback ZBQDPath. It is replaced below only
            // if a decrypted list file actually exists.
            checkInfo.ZBQDPath = path;
            checkInfo.BiaoDuanBM = zbInfo.BiaoDuanBM;
            checkInfo.XMType = zbInfo.ProjectType;
            checkInfo.BiaoDuanType = zbInfo.BiaoDuanType;
            checkInfo.ZBGuid = zbInfo.ZBGuid;
            checkInfo.ZBTemplatePath = zbInfo.TmpPath;
            checkInfo.DQInfo = tBContext.ReviseAreaName(zbInfo.AreaName);
            checkInfo.loginParams.BiaoDuanName = zbInfo.BiaoDuanMC;
            // Init must run before the FuncContext indexer is used here and by the other two
            // handlers.
            tBContext.FuncContext.Init(FuncCode);
            tBContext.FuncContext[FuncCode].BasicDB.ReloadBasinInfo(checkInfo.DQInfo, zbInfo.UseZBTempCode, true);
            Dictionary<string, string> dicOther = new Dictionary<string, string>() { { "ZBQDPath", checkInfo.ZBQDPath } };

            // ZBQDPath goes to QDInit through this dictionary, so it must already hold the path
            // from SeparateZB.
            tBContext.FuncContext[FuncCode].QDContext.QDInit(zbInfo, dicOther);

            string qdZBPath = tBContext.FuncContext[FuncCode].QDContext.GetZBDecryptQDPath();
            if (File.Exists(qdZBPath))
            {
                checkInfo.ZBQDPath = qdZBPath;
            }
        }

        #endregion
        /// <summary>
        /// 选择观摩文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblFileQD_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The third file can be chosen only after a 招标 file, because the filter below comes
            // from the context that the 招标 handler initialises.
            if (string.IsNullOrEmpty(ZBFilePath) && string.IsNullOrEmpty(this.checkInfo.ZBQDPath))
            {
                MsgBox.ShowInformation("请先选择对应文件.");
                return;
            }
            string kzjFilter = tBContext.FuncContext[FuncCode].QDContext.GetEconKZJFileFilter(tBContext.FuncContext[FuncCode].BasicDB.EconBDFileFilter, "");
            // A leading "|" is added when missing so the filter joins the concatenated string
            // below as a separate pattern.
            kzjFilter = kzjFilter.StartsWith("|") ? kzjFilter : "|" + kzjFilter;
            OpenFileDialogEx ofd = new OpenFileDialogEx();
            ofd.Title = "选择澄清文件";

            ofd.Filter = "观摩文件";
            ofd.Filter +=
                tBContext.BasicDB.GetAllFileFilter(new string[] { ".xml" }, true) +
                "|标准招标文件.xml" + kzjFilter + "|投标文本，标准招标文件.epspx;*.doc;*.docx;*.xls;*.xlsx";

            if (!tBContext.IsMock)
                ofd = OpenFileDialogMock(ofd);
            else
                ofd = _common.OpenFileDialogMock(ofd);

            if (ofd.FileName == "")
            {
                return;
            }

            if (!tBContext.CheckBSManage.ValiSelectFile(ofd.FileName, ofd.Filter))
            {
                MsgBox.ShowInformation("请选择正确格式文件。");
                return;
            }

            ShowSelectFileView(RELATEDTYPE.QDFile, ofd.FileName, true);
        }


        /// <summary>
        /// 选择确认文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblFileTB_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Like the third file, this needs the 招标 selection first, because it reads the XMType
            // and ZBQDPath stored from it.
            if (string.IsNullOrEmpty(ZBFilePath) && string.IsNullOrEmpty(this.checkInfo.ZBQDPath))
            {
                MsgBox.ShowInformation("请先选择对应文件.");
                return;
            }
            OpenFileDialogEx ofd = new OpenFileDialogEx();
            ofd.Title = "选择投标文件";

            ofd.Filter = "投标文件";
            ofd.Filter += tBContext.BasicDB.GetAllFileFilter(new string[] { ".epspx", ".epx" }, true);

            SelectTBFilter = "*.epspx;*.epx";
            // The economic response filter applies when the supported-type list is empty or
            // contains this project type, the list is not multi-economic, and the 招标 list file
            // exists. Otherwise the plain epspx/epx filter stays.
            if (string.IsNullOrEmpty(tBContext.FuncContext[FuncCode].BasicDB.EconCheckSupportXMType) || ComFunction.GetSplitList(tBContext.FuncContext[FuncCode].BasicDB.EconCheckSupportXMType, ';').Contains(checkInfo.XMType))
            {
                if (!this.tBContext.FuncContext[FuncCode].QDContext.QDInfo.IsMutipleEcon && this.tBContext.CheckBSManage.ExistsZBQD(this.checkInfo.ZBQDPath))
                {
                    string tbFilter = tBContext.FuncContext[FuncCode].QDContext.GetEconTBFileFilter(tBContext.FuncContext[FuncCode].BasicDB.EconTBFileFilter, "");
                    if (!string.IsNullOrEmpty(tbFilter))
                    {
                        tbFilter = tbFilter.StartsWith("|") ? tbFilter : "|" + tbFilter;
                        SelectTBFilter = tbFilter;
                        ofd.Title = "选择应答文件";
                        ofd.Filter = "应答文件" + tBContext.BasicDB.GetAllFileFilter(new string[] { ".epspx", ".epx" }, true) + "|应答文件.epspx;应答文件.epx;" + tbFilter + "|投标文本，标准招标文件.epspx;*.doc;*.docx;*.xls;*.xlsx";
                    }
                }
            }


            if (!tBContext.IsMock)
                ofd = OpenFileDialogMock(ofd);
            else
                ofd = _common.OpenFileDialogMock(ofd);

            if (ofd.FileName == "")
            {
                return;
            }

            if (!tBContext.CheckBSManage.ValiSelectFile(ofd.FileName, ofd.Filter))
            {
                MsgBox.ShowInformation("请选择正确格式文件。");
                return;
            }
            // The extension test is lower-cased, so "FILE.EPSPX"-style names match as well.
            if (ofd.FileName.ToLower().EndsWith(AppConfig.SZEXT) || ofd.FileName.ToLower().EndsWith(AppConfig.SZEXTOLD))
            {
                //解压到指定文件夹
                string unPackBZ = System.Windows.Forms.Application.StartupPath + "\\temp\\" + Guid.NewGuid().ToString();
                //取标段编码
                TBFileInfo tb = new TBFileInfo(unPackBZ);
                tb.InitTBInfo(ofd.FileName);
                string bdbm = tb.BiaoDuanBM;
                ComFunction.DeleteFolder(unPackBZ);
                // The selection is rejected only when both codes are non-empty and differ. For
                // example, "A1" against "A2" is refused, but an empty code on either side lets the
                // file through.
                if (!string.IsNullOrEmpty(this.checkInfo.BiaoDuanBM) && !string.IsNullOrEmpty(bdbm) && !bdbm.Equals(this.checkInfo.BiaoDuanBM))
                {
                    MsgBox.ShowInformation("您选择的文件标段编码与已选文件的标段编码不一致,请确认是否选择了同一标段类型，检查文件名称是否包含了'记录文件'，记录文件了可能解压失败。");
                    return;
                }
            }
            ShowSelectFileView(RELATEDTYPE.TBFile, ofd.FileName, true);
        }
        #endregion
        #region update
        public OpenFileDialog OpenFileDialogMock(OpenFileDialog ofd, System.Windows.Forms.IWin32Window owner = null)
        {
            // The dialog is modal to `owner` when one is given, otherwise to the active window.
            if ((owner != null ? ofd.ShowDialog(owner) : ofd.ShowDialog()) == DialogResult.OK)
            {
                return ofd;
            }
            else
            {
                // Any result other than OK clears FileName. Callers then test for "" rather than
                // checking the dialog result.
                ofd.FileName = "";
                return ofd;
            }
        }

        /// <summary>
        /// Same behaviour as the overload above, for the project's extended dialog type.
        /// </summary>
        public OpenFileDialogEx OpenFileDialogMock(OpenFileDialogEx ofd, IWin32Window owner = null)
        {
            if ((owner != null ? ofd.ShowDialog(owner) : ofd.ShowDialog()) == DialogResult.OK)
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
        /// 选择标书对照的方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void btnDoCheck_Click(object sender, EventArgs e)
        {
            TorveRex.ProForm.QingBiao.CheckBSExtend extend = new TorveRex.ProForm.QingBiao.CheckBSExtend();
            extend.TBContext = tBContext;
            // If no host form was assigned, the parent form is used, but only when it is a
            // frmTabHomeBase. The tab calls below need one of the two.
            if (frmHomeBase == null)
            {
                if (this.ParentForm is frmTabHomeBase)
                {
                    frmHomeBase = (frmTabHomeBase)this.ParentForm;
                }
            }
            //传递以下参数,打开对照页面并初始化相关信息
            extend.frmHomeBase = frmHomeBase;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("zbpath", ZBFilePath);
            // "kzjpath" is omitted when no third file was chosen, so the check page sees the key
            // as absent rather than empty.
            if (!string.IsNullOrEmpty(BDFilePath))
            {
                dic.Add("kzjpath", BDFilePath);
            }
            // `checkInfo` is handed over as the same object, carrying the section code, template
            // path and list paths gathered by the handlers.
            dic.Add("checkinfo", checkInfo);
            dic.Add("SelectTBFilter", SelectTBFilter);
            extend.dicDefaultFile = dic;
            AlvorioWinLib.Common.Entity.EpModule module = new AlvorioWinLib.Common.Entity.EpModule();
            module.ModuleCode = "CheckBSExtend";
            module.ModuleName = "标书一致性检查";
            module.Target = AlvorioWinLib.Common.Enum.FormTarget.Tab;
            // Any tab already open under this module code is closed first, then the new page is
            // opened under the same code.
            frmHomeBase.CloseTabPage("CheckBSExtend");
            frmHomeBase.OpenFormInTab(extend, module.ModuleCode);
            TalreNex.Controls.MenuTabItem tabItem;
            // The menu tab is added after the form is placed in a tab, and is then marked as the
            // selected tab.
            tabItem = frmHomeBase.AddMenuTabItem(module, true, null);
            frmHomeBase.ResetTabSelected(tabItem, true);

        }
        #endregion
    }
}
