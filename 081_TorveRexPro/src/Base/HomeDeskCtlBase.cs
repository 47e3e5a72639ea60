/*
 * Base user control for the home desktop. On load, outside the designer, it checks the network,
 * stores the current platform info on the shared context, fills the module lists, lets a subclass
 * build its view, and hands the login control to whichever parent form is set. Buttons and file
 * clicks build or look up a module and pass it to each non-null parent form (parentForm and
 * parentFormPro). Recent files come from the project history. Subclasses fill in layout and list
 * drawing through the empty virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using System.IO;
using TorveRex.Bizlogic.Profile;
using AlvorioWinLib.Common.Entity;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Component;
using DSkin.Controls;

namespace TorveRex.Pro.Base
{
    public class HomeDeskCtlBase : DSkinUserControl
    {
        frmTabHomeBase parentForm_Field;
        public frmTabHomeBase parentForm
        {
            get { return parentForm_Field; }
            set { parentForm_Field = value; }
        }
        AdvfrmHomeBase parentFormPro_Field;
        public AdvfrmHomeBase parentFormPro
        {
            get { return parentFormPro_Field; }
            set { parentFormPro_Field = value; }
        }
        /// <summary>
        /// Shared context. Load dereferences it to store platform info and module lists, so it must
        /// be assigned before the control is loaded.
        /// </summary>
        TBContext tBContext_field;
        public TBContext tBContext
        {
            get { return tBContext_field; }
            set { tBContext_field = value; }
        }
        /// <summary>
        /// Starts true in the constructor and is replaced on Load by the network check. When false,
        /// module lists are built by the no-network path.
        /// </summary>
        public bool NetConnect;
        public HomeLoginBase ctrLogin;
        private IContainer components;
        public DSkinToolTip dSkinToolTip1;

        public HomeDeskCtlBase()
        {
            NetConnect = true;
            InitializeComponent();
        }

        /// <summary>
        /// The network check runs first because BindFuncByPrefecture reads NetConnect.
        /// InitShowControl runs after the module lists are filled so a subclass can draw from them.
        /// </summary>
        private void HomeDeskCtlBase_Load(object sender, EventArgs e)
        {
            // The designer has no context to work with, so all runtime setup is skipped there.
            if (this.DesignMode)
            {
                return;
            }
            NetConnect = ComFunction.IsNetConnectOrNoPlatform();
            tBContext.PrefecturePlatformInfo = new ProPlatformHistory().GetNowPlatformInfo(tBContext.PrefectureInfo);
            BindFuncByPrefecture();
            InitShowControl();

            // Login wiring happens only when a subclass has supplied ctrLogin.
            if (ctrLogin != null)
            {
                if (parentForm != null)
                {
                    parentForm.LoadLoginTop(ctrLogin);
                }
                if (parentFormPro != null)
                {
                    parentFormPro.ResetLoginCtl();
                }
            }
        }

        public virtual void InitShowControl()
        {
            
        }

        /// <summary>
        /// A home page change rebuilds both module lists from the current state.
        /// </summary>
        public virtual void CtrLogin_DoChangeHomePage(object sender, EventArgs e)
        {
            SetFunctionList();
        }

        /// <summary>
        /// Does nothing without parentForm. Offline, one call fills both lists. Online, the flag
        /// passed to ResetEpModulesByAppNew picks the full list (false) or the configured list
        /// (true).
        /// </summary>
        private void SetFunctionList()
        {
            if (parentForm == null)
            {
                return;
            }
            if (!NetConnect)
            {
                // Both properties receive the same list object from a single call.
                tBContext.AllModuleList = tBContext.ConfigModuleList = ModuleHelper.ResetEpModulesNoNet(tBContext, parentForm);
                return;
            }
            tBContext.AllModuleList = ModuleHelper.ResetEpModulesByAppNew(tBContext, parentForm, false);

            tBContext.ConfigModuleList = ModuleHelper.ResetEpModulesByAppNew(tBContext, parentForm, true);
        }

        /// <summary>
        /// Same module-list logic as SetFunctionList, made virtual so subclasses can replace it.
        /// Load and BindFuncList call it.
        /// </summary>
        public virtual void BindFuncByPrefecture()
        {
            if (parentForm == null)
            {
                return;
            }
            if (!NetConnect)
            {
                tBContext.AllModuleList = tBContext.ConfigModuleList = ModuleHelper.ResetEpModulesNoNet(tBContext, parentForm);
                return;
            }
            tBContext.AllModuleList = ModuleHelper.ResetEpModulesByAppNew(tBContext, parentForm, false);
            tBContext.ConfigModuleList = ModuleHelper.ResetEpModulesByAppNew(tBContext, parentForm, true);
        }

        public virtual void BindFuncList()
        {
            BindFuncByPrefecture();
        }

        public virtual void LoadLoginInfo()
        {

        }

        /// <summary>
        /// Builds view entries for the recent files in the history. An empty or null history gives
        /// an empty list, never null.
        /// </summary>
        public virtual List<TalreNex.Entities.HistroyViewFileInfo> getRecentFiles()
        {
            var retRecentFiles = new List<TalreNex.Entities.HistroyViewFileInfo>();
            string[] histroyFiles = new ProHistory().ShowHistory();
            if (histroyFiles == null || histroyFiles.Length == 0)
            {
                return new List<TalreNex.Entities.HistroyViewFileInfo>();
            }
            // Walks the history from its last entry to its first, so the result is in reverse of
            // stored order.
            for (var i = (histroyFiles.Length - 1); i >= 0; i--)
            {
                string FileName = histroyFiles[i];
                // Paths that no longer exist are left out silently here; removal is offered only
                // when one is clicked.
                if (File.Exists(FileName))
                {
                    var newFileInfo = new TalreNex.Entities.HistroyViewFileInfo();
                    newFileInfo.FilePath = FileName;
                    newFileInfo.FileName = Path.GetFileName(FileName);
                    // The shown "last open time" is taken from the file's last write time.
                    newFileInfo.FileLastOpenTime = File.GetLastWriteTime(FileName).ToString("yyyy-MM-dd HH:mm:ss");
                    FileInfo fi = new FileInfo(FileName);
                    // Rounds up to whole kilobytes: 1500 bytes gives 1500/1024 ≈ 1.46, which
                    // becomes "2KB", while an empty file gives "0KB".
                    newFileInfo.FileSize = Math.Ceiling(fi.Length / 1024.0).ToString() + "KB";
                    retRecentFiles.Add(newFileInfo);
                }
            }
            return retRecentFiles;
        }

        /// <summary>
        /// The sender's Tag must hold an EpModule. The module is opened through parentForm first;
        /// usage is logged only when it has a non-empty applicationGuid.
        /// </summary>
        public void Item_MouseClick(object sender, MouseEventArgs e)
        {
            var ctr = (Control)sender;
            parentForm.DoItemClick((EpModule)(ctr.Tag));

            if (!string.IsNullOrEmpty(((EpModule)(ctr.Tag)).applicationGuid))
            {
                new AccessLogHelper().AddFuncLog(((EpModule)(ctr.Tag)).applicationGuid);
            }
        }

        private void HomeDeskCtlBase_SizeChanged(object sender, EventArgs e)
        {
            SetControlSize();
        }
        public virtual void SetControlSize()
        {

        }

        public void CtrLogin_AfterChoosePlatForm(object sender, EventArgs e)
        {

        }
         
        /// <summary>
        /// Builds a module for the open-project form, shown as a modal dialog. The caption comes
        /// from BasicDB when ShowZfTBTool is set, otherwise from the fixed text.
        /// </summary>
        public void btnOpenPrj_MouseClick(object sender, MouseEventArgs e)
        {
            var FuncModule = new EpModule();
            FuncModule.ModuleCode = "OpenForm";
            FuncModule.AssemblyName_Form = "TorveRex.UI";
            FuncModule.FullClassName_Form = "TorveRex.UI.FrmOpenForm";
            FuncModule.ModuleName = tBContext.ShowZfTBTool ? tBContext.BasicDB.ZfTBTool : "打开工程";
            FuncModule.Target = AlvorioWinLib.Common.Enum.FormTarget.ModelDialog;
            if (parentForm != null)
            {
                parentForm.DoItemClick(FuncModule);
            }
            if (parentFormPro != null)
            {
                parentFormPro.DoItemClick(FuncModule);
            }
        }
        /// <summary>
        /// Same dispatch as the open button, but the new-project form opens in a tab with a fixed
        /// caption.
        /// </summary>
        public void btnNewPrj_MouseClick(object sender, MouseEventArgs e)
        {
            var FuncModule = new EpModule();
            FuncModule.ModuleCode = "NewForm";
            FuncModule.AssemblyName_Form = "TorveRex.UI";
            FuncModule.FullClassName_Form = "TorveRex.UI.FrmNewForm";
            FuncModule.ModuleName = "新建工程";
            FuncModule.Target = AlvorioWinLib.Common.Enum.FormTarget.Tab;
            if (parentForm != null)
            {
                parentForm.DoItemClick(FuncModule);
            }
            if (parentFormPro != null)
            {
                parentFormPro.DoItemClick(FuncModule);
            }
        }

        /// <summary>
        /// The sender's Tag holds the file path. An existing file is opened through the "OpenForm"
        /// module code, the same code btnOpenPrj uses, and any failure is logged and shown. For a
        /// missing file the user may remove it from history, after which LoadFileList redraws the
        /// list.
        /// </summary>
        public void OneFile_MouseClick(object sender, MouseEventArgs e)
        {
            string FileName = ((Control)sender).Tag.ToString();
            if (File.Exists(FileName))
            {
                try
                {
                    if (parentForm != null)
                    {
                        parentForm.OpenFormByModuleCode("OpenForm", FileName);
                    }
                    if (parentFormPro != null)
                    {
                        parentFormPro.OpenFormByModuleCode("OpenForm", FileName);
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("打开文件失败", ex);
                    MsgBox.ShowError("打开文件失败" + ex.Message);
                }
                return;
            }
            else if (MsgBox.ShowQuestionYesNo("该文件已经不存在，是否将其从记录中删除"))
            {
                new ProHistory().RemoveHistory(FileName);
                LoadFileList();
            }
        }

        public virtual void LoadFileList()
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires Load and SizeChanged, so setup runs once on load and the SetControlSize hook runs
        /// on every resize.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.dSkinToolTip1 = new DSkinToolTip(this.components);
            this.SuspendLayout();
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "HomeDeskCtlBase";
            this.Size = new Size(372, 177);
            this.Load += new EventHandler(this.HomeDeskCtlBase_Load);
            this.SizeChanged += new EventHandler(this.HomeDeskCtlBase_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
