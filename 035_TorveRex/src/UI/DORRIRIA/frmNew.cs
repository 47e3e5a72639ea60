/*
 * Builds a new bid project from a selected tender, Q&A or qualification file, extending the
 * LorroLin base form. On load it lays out the controls, adds a red notice and builds the
 * open-dialog filter from the configured extension. On create it checks the bidder unit name, the
 * tender file and the target folder and name, then parses the tender file and asks for a section
 * when it holds several. It rejects files older than version 2.0 and confirms any overwrite before
 * starting DoCreateProject on a separate STA thread. Results pass through the shared TBContext
 * (TBDW, ProjectFilePathName, ZbFilePathName).
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.DAL;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Profile;
using LorroLin;
using AlvorioWinLib.Common.Entity;
using log4net.Config;
using System;
using System.Data;
using System.IO;
using System.Security.AccessControl;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.UI.DORRIRIA
{
    [TBUIAttribute("M_NewFile", true)]
	public class frmNew : LorroLin.frmNew
	{
		protected override void frmNew_Load(object sender, EventArgs e)
		{
            // All three controls get the same 576x270 size, so the tab area and the new-project
            // control line up.
            this.tabControlNew.Size = new System.Drawing.Size(576, 270);
            this.tabPageNew.Size = new System.Drawing.Size(576, 270);
            this.tbProjectNew.Size = new System.Drawing.Size(576, 270);

            Label label = new Label();
            // The notice asks the user to read the CA lock first, or else type the exact unit
            // name, because the bid file cannot be generated without it.
            label.Text = "请优先选择“读取CA锁”进行单位认证，如暂未办理CA，请手动准确填写单位名称，否则\r\n无法生成投标文件。";
            label.ForeColor = System.Drawing.Color.Red;
            label.Font = new System.Drawing.Font("微软雅黑", 10F);
            label.Location = new System.Drawing.Point(6, 136);
            label.Size = new System.Drawing.Size(576, 150);
            label.TabIndex = 2;
            this.tbProjectNew.Controls.Add(label);
            label.Visible = true;
            // The bottom row sits at y=313, just below the 270-high tab area.
            this.panTBDW.Location = new System.Drawing.Point(4, 313);
            this.btnNew.Location = new System.Drawing.Point(401, 313);
            this.btnCancel.Location = new System.Drawing.Point(495, 313);
            this.pross.Location = new System.Drawing.Point(15, 313);
            // In YWCA mode the unit-name panel is hidden, because btnNew_Click takes the unit name
            // from the certificate instead.
            if (BasicDB.Instance.CAModeType == BasicDB.EpCAModeType.YWCA) { this.panTBDW.Visible = false; }

            string strExt = base.TBContext.BasicDB.FileFilter;
            // For example, with FileFilter ".abc" the pattern becomes
            // "*.abcZF;*.abcCF;*.abcZS;*.abcCS" under one description.
            this.openFileDialog1.Filter = ResourceCulture.GetString("招标文件、答疑文件、资审文件、资审澄清文件") +
                "|*" + strExt + "ZF;*" + strExt + "CF;*" + strExt + "ZS;*" + strExt + "CS";
            // For the 铁塔 area, the same four suffixes are added for ".ztj" inside the same filter
            // entry, so both extensions match together.
            if (TBContext.Instance.BasicDB.AreaAliasName == "铁塔")
            {
                strExt = ".ztj";
                this.openFileDialog1.Filter += ";*" + strExt + "ZF;*" + strExt + "CF;*" + strExt + "ZS;*" + strExt + "CS";
            }
            this.saveFileDialog1.Filter = "投标工程文件(*" + base.TBContext.BasicDB.ExtendFileName + ")|*" + base.TBContext.BasicDB.ExtendFileName;
            // This runs after the extra patterns are appended, so SetLinkSuffix receives the
            // complete filter.
            SetLinkSuffix(this.openFileDialog1.Filter);
            base.RefreshControl("", "");
            this.cboZBFilePath.SelectedIndexChanged += new EventHandler(cboZBFilePath_SelectedIndexChanged);

            // When T_SHOW_QUrl is "1", the two link labels are hidden.
            if (BasicDB.Instance.T_SHOW_QUrl == "1")
            {
                lbkNewTBFile.Visible = false;
                lbkDlZBFile.Visible = false;
            }

            // In collusion-check mode, the tender path already held in TBContext is recorded in
            // history and selected. Creation then starts at once with null sender and args, which
            // btnNew_Click never reads.
            if (base.TBContext.OpenModel == TBContext.OCType.串通投标检查)
            {
                new ProZBFileHistory().InsertHistory(base.TBContext.ZbFilePathName);
                base.RefreshControl("ZB", base.TBContext.ZbFilePathName);
                btnNew_Click(null, null);
            }

            // This runs last so it also covers the label added above.
            ResourceCulture.SetUIChanges(this);
        }

        /// <summary>
        /// In Default mode this copies CertUnitName from CAContext without calling the proxy; in
        /// any other mode it reads the certificate first.
        /// </summary>
        protected override void btnGetCerName_Click(object sender, EventArgs e)
        {
            // With centralized configuration, an existing tender file must be selected before the
            // certificate is read.
            if (base.TBContext.BasicDB.CentralizedConfiguration)
            {
                if (this.cboZBFilePath.SelectedValue == null || !File.Exists(this.cboZBFilePath.SelectedValue.ToString()))
                {
                    MsgBoxA.ShowInformation("请先选择招标/答疑/资审文件！");
                    return;
                }
            }

            if (TBContext.Instance.IsSelectedEntity!=BasicDB.CAModeSelected.Default)
            {
                base.TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName");
                if (string.IsNullOrEmpty(TBContext.Instance.CAContext.CertUnitName))
                {
                    // The message depends on the mode: web scanning or a physical CA lock.
                    if (TBContext.Instance.IsSelectedEntity==BasicDB.CAModeSelected.ToolGetWebCADeviceInfo)
                        MsgBoxA.ShowWarning("请确认是否成功扫码,或可手动填写投标单位名称!");
                    else
                        MsgBoxA.ShowWarning("请确认是否插入CA锁,或可手动填写投标单位名称!");
                    // After a failed read the mode falls back to Default, so the next click only
                    // copies whatever CertUnitName holds.
                    TBContext.Instance.IsSelectedEntity = BasicDB.CAModeSelected.Default;
                    return;
                }
            }
            this.txtTBDW.Text = TBContext.Instance.CAContext.CertUnitName;
        }

        protected override void btnNew_Click(object sender, EventArgs e)
        {
            // YWCA mode skips this check because the unit name is later taken from the
            // certificate.
            if (BasicDB.Instance.CAModeType != BasicDB.EpCAModeType.YWCA && string.IsNullOrEmpty(this.txtTBDW.Text.Trim()))
            {
                MsgBoxA.ShowWarning("请点击'读取CA锁'按钮获取投标单位名称或手动填写投标单位名称!");
                return;
            }

            // Buttons are disabled before the M_CloseProj module is opened; every early return
            // below re-enables them with GetButtonState(true).
            GetButtonState(false);
            EpModule ep = new EpModule();
            ep.ModuleCode = "M_CloseProj";
            base.frmHomeBase.OpenCustomForm(ep);

            if (this.cboZBFilePath.SelectedValue == null || !File.Exists(this.cboZBFilePath.SelectedValue.ToString()))
            {
                MsgBoxA.ShowWarning("请选择招标或答疑文件!");
                GetButtonState(true);
                return;
            }

            #region 合法性验证
            // The same three checks run against whichever tab is active, tbProjectNew or
            // tbProjectCopy. A name of exactly 100 characters passes; 101 fails.
            if (this.tabControlNew.SelectedTab == this.tabPageNew)
            {
                if (string.IsNullOrEmpty(this.tbProjectNew.FilePath) || !Directory.Exists(this.tbProjectNew.FilePath))
                {
                    MsgBoxA.ShowWarning("请选择投标工程文件保存的路径或者所选目录不存在!");
                    GetButtonState(true);
                    return;
                }

                if (string.IsNullOrEmpty(this.tbProjectNew.FileName))
                {
                    MsgBoxA.ShowWarning("投标工程文件名称未填写，请修改!");
                    GetButtonState(true);
                    return;
                }

                if (this.tbProjectNew.FileName.Length > 100)
                {
                    MsgBoxA.ShowWarning("请限制投标工程文件名称在100字符以内!");
                    GetButtonState(true);
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.tbProjectCopy.FilePath) || !Directory.Exists(this.tbProjectCopy.FilePath))
                {
                    MsgBoxA.ShowWarning("请选择投标工程文件保存的路径或者所选目录不存在!");
                    GetButtonState(true);
                    return;
                }

                if (string.IsNullOrEmpty(this.tbProjectCopy.FileName))
                {
                    MsgBoxA.ShowWarning("投标工程文件名称未填写，请修改!");
                    GetButtonState(true);
                    return;
                }

                if (this.tbProjectCopy.FileName.Length > 100)
                {
                    MsgBoxA.ShowWarning("请限制投标工程文件名称在100字符以内!");
                    GetButtonState(true);
                    return;
                }
            }
            #endregion

            GetButtonState(false);
            // The typed unit name is used unless YWCA mode replaces it below.
            base.TBContext.TBDW = this.txtTBDW.Text;

            if (BasicDB.Instance.CAModeType == BasicDB.EpCAModeType.YWCA)
            {
                // One call asks for both the serial and the unit name, joined by ★.
                CaCerInfo cerinfo = base.TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertSN★GetCertUnitName");
                if (!string.IsNullOrEmpty(cerinfo.ErrorInfo))
                {
                    MsgBoxA.ShowError(cerinfo.ErrorInfo);
                    GetButtonState(true);
                    return;
                }
                base.TBContext.TBDW = cerinfo.CertUnitName;
                // The project is marked as having a CA certificate only when a serial was
                // returned.
                base.TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(cerinfo.CertSN);
            }

            this.pross.Minimum = 0;
            this.pross.Maximum = 100;
            this.pross.Value = 0;

            ZBFileInfo zbFileInfo = ZBFileInfo.CreateInstance(base.TBContext.Area, "");

            try
            {
                zbFileInfo.InitFormFile(this.cboZBFilePath.SelectedValue.ToString());

                #region 标段选择
                // The dialog appears only when there are two or more section numbers. Cancelling
                // it aborts creation.
                if (zbFileInfo.MultBiaoDuanNo != null && zbFileInfo.MultBiaoDuanNo.Length > 1)
                {
                    SelBD selbd = new SelBD();
                    selbd.BiaoDuanS = zbFileInfo.MultBiaoDuanName;
                    selbd.BiaoDuanN = zbFileInfo.MultBiaoDuanNo;
                    if (selbd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        GetButtonState(true);
                        return;
                    }
                    zbFileInfo.MultIndex = selbd.index;
                }
                #endregion

                zbFileInfo.SeparateZBFile();
                // The handlers are attached before FireInitProcessBar, so the base form receives
                // the 0–100 progress setup.
                base.TBContext.InitProcessBar += new TBContext.ProcessHandler(base.TBContext_InitProcessBar);
                base.TBContext.DoProcess += new TBContext.ProcessHandler(base.TBContext_DoProcess);
                base.TBContext.FireInitProcessBar("新建工程", 0, 100, ProcessEventArgs.SowType.TextBox, false);
            }
            catch (Exception ee)
            {
                GetButtonState(true);
                Log.Error("招标或答疑文件有问题，无法正常解析", ee);
                // Only this exact message maps to the unsupported-version error; any other failure
                // shows tip NZB001.
                if (ee.Message.ToString().Equals("该版本不支持接受该招标文件！"))
                {
                    MsgBoxA.ShowError("目前版本不支持接受该招标文件，请联系客服人员！");
                }
                else
                {
                    MsgTips tips = new MsgTips("NZB001");
                    tips.ShowDialog();
                }
                return;
            }
            if (!string.IsNullOrEmpty(zbFileInfo.Version))
            {
                // Version needs at least major.minor, so ".0" is added when there is no dot.
                // Example: "V1" becomes "1.0", which is below 2.0 and rejected; "V2.1" is
                // accepted.
                Version v1 = new Version(zbFileInfo.Version.TrimStart('V') + (zbFileInfo.Version.Contains(".") ? "" : ".0"));
                Version v2 = new Version("2.0");
                if (v1 < v2)
                {
                    GetButtonState(true);
                    MsgBoxA.ShowWarning("该招标文件需要用老版的投标工具来打开！");
                    return;
                }
            }

            // The path is built only when none is set yet. Example: FilePath "D:\Bids" and
            // FileName "A" give "D:\Bids\A" plus ExtendFileName.
            if (string.IsNullOrEmpty(base.TBContext.ProjectFilePathName))
            {
                if (this.tabControlNew.SelectedTab == this.tabPageNew)
                {
                    base.TBContext.ProjectFilePathName = this.tbProjectNew.FilePath + "\\" + this.tbProjectNew.FileName + base.TBContext.BasicDB.ExtendFileName;
                }
                else
                {
                    base.TBContext.ProjectFilePathName = this.tbProjectCopy.FilePath + "\\" + this.tbProjectCopy.FileName + base.TBContext.BasicDB.ExtendFileName;
                }
            }

            // Answering No keeps the existing file and aborts creation.
            if (File.Exists(TBContext.ProjectFilePathName))
            {
                if (!MsgBoxA.ShowQuestionYesNo("目录下已存在相同文件，是否替换？"))
                {
                    GetButtonState(true);
                    return;
                }
            }

            // In 标书制作工具 mode, ZbFilePathName is set to the new project's file name.
            if (TBContext.OpenModel == TBContext.OCType.标书制作工具)
            {
                TBContext.ZbFilePathName = tbProjectNew.FileName;
            }

            // The worker runs in an STA apartment and receives the project path and the parsed
            // zbFileInfo as one object array.
            thd = new System.Threading.Thread(new ParameterizedThreadStart(this.DoCreateProject));
            thd.SetApartmentState(System.Threading.ApartmentState.STA);
            thd.Start(new object[] { base.TBContext.ProjectFilePathName, zbFileInfo });
        }
    }
}
