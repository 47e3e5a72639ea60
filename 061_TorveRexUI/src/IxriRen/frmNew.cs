/*
 * Implements the new-bid-project form on top of the base LorroLin.frmNew. frmNew_Load sets up the
 * file filters, pre-fills the company name and any pre-selected tender file, and passes that file
 * to RefreshControl. RefreshControl parses the file, lists its lots or shows its single-lot
 * details, resizes the form, and may try a CA init that leaves an "IsGXCA" flag in
 * TBContext.ExtObject. frmNew_FormClosing later reads that flag. btnNew_Click validates the
 * inputs, re-parses the file and checks its template code and version, then starts
 * DoCreateProject; CreateFinish opens MainForm and can export the quantity list file.
 */
using TalreNex;
using TalreNex.Controls;
using TalreNex.Template;
using DSkin.DirectUI;
using TalreNex.Common;
using DSkin.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.US;
using TorveRex.Bizlogic.global;
using LorroLin;
using AlvorioWinLib.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic.three;
using System.Text.RegularExpressions;


namespace TorveRex.UI.IxriRen
{
    [TBUI("M_NewFile", true)]
    public class frmNew : LorroLin.frmNew
    {
        /// <summary>
        /// Reloads basic info for the open project's area and template code, using empty strings
        /// when no project is loaded, and clears the platform code. It then reapplies the CA
        /// settings recorded by RefreshControl; these come after the reload call, so within this
        /// method they are the last values written.
        /// </summary>
        protected override void frmNew_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            string areaCode = TBContext.ProjectFileInfo.CurrentProject == null ? "" : TBContext.ProjectFileInfo.CurrentProject.AreaName;
            string evalTempCode = TBContext.ProjectFileInfo.CurrentProject == null ? "" : TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
            TBContext.BasicDB.ReloadBasicInfoOnStepNew(areaCode, evalTempCode);
            TBContext.ZBPlatFormCode = "";

                // The "as" cast yields null when ExtObject is not a string dictionary, and
                // TryGetValue covers a missing key. The flag is "1" only when RefreshControl's
                // CAInit(340) returned 1, and these four assignments repeat the settings made
                // there.
                Dictionary<string, string> objErr = TBContext.ExtObject as Dictionary<string, string>;
                string isGXCal;
                if(objErr != null && objErr.TryGetValue("IsGXCA", out isGXCal) && isGXCal=="1")
                {
                    TBContext.BasicDB.Bid_CAType = 340;
                    TBContext.BasicDB.PdfOpenType = "86";
                    TBContext.BasicDB.OrgPdfOpenType = "86";
                    TBContext.BasicDB.CAModeType = BasicDB.EpCAModeType.Java;
                }

            // This fallback runs only for the Yangzhou Java configuration and is skipped when the
            // main title is the Zaltadex mutual-recognition edition; a CA init result other than 1
            // or an exception both switch to Java mode.
            if (TBContext.DQInfo == "DQYangZhouJava" && TBContext.BasicDB.MainFormTitle !=  "标桥（江苏省CA互认版）")
            {
                // A CAInit(357) result other than 1 and a thrown exception lead to the same Java
                // mode; the exception is only logged as a warning.
                try
                {
                    if (AlvoRioCA.CAInit(357) != 1)
                    {
                        TBContext.BasicDB.CAModeType = BasicDB.EpCAModeType.Java;
                    }
                }
                catch(Exception ex)
                {
                    Golobal.Log.Warn(ex.ToString());
                    TBContext.BasicDB.CAModeType = BasicDB.EpCAModeType.Java;
                }
                     
            }
            // Pairs with the ShowMaskLayer call at the start of frmNew_Load.
            this.frmHomeBase.HideMaskLayer();
        }

        /// <summary>
        /// When FileLx is "ZB", the project name is set from the file name without extension, so
        /// "D:\bids\Road.ZF" gives "Road". The save folder comes from ProjectFilePathName in open
        /// mode, otherwise from the folder of openFileDialog1.FileName. These fields are filled
        /// before the empty-path check, so they update even when no parsing follows.
        /// </summary>
        public override void RefreshControl(string FileLx = "", string FilePath = "")
        {
            if (FileLx == "ZB")
            {
                this.txtPrjName.Text = Path.GetFileNameWithoutExtension(FilePath);
                if(TBContext.OpenModel  == TBContext.OCType.OC_OPEN)
                {
                    this.txtSaveFile.Text = TBContext.ProjectFilePathName;
                }
                else
                {
                    this.txtSaveFile.Text = Path.GetDirectoryName(openFileDialog1.FileName);
                }           
            }
            if (string.IsNullOrEmpty(FilePath))
                return;

            // Any exception from here on, including the UI and CA steps below, goes to the catch
            // at the end rather than to the caller.
            ZBFileInfo zBFileInfo = ZBFileInfo.CreateInstance(TBContext.Area);
            try
            {
                zBFileInfo.InitFormFile(FilePath);
                zBFileInfo.SeparateZBFile();

                // Reloads basic info for the file's own area and template code before the related
                // tool and default company name are shown.
                TBContext.BasicDB.ReloadBasicInfoOnStepNew(zBFileInfo.AreaName, zBFileInfo.UseZBTempCode);
                TBContext.ZBPlatFormCode = zBFileInfo.PlatFormCode;
                base.ShowRelateTBTool();
                ShowDefaultCompanyName();
                // Collects one row per lot: ID is the 1-based position, GCMC the name and GCBH the
                // number. Lots with empty names are skipped but keep their position, so names
                // ["A", "", "C"] give IDs 1 and 3.
                System.Data.DataTable dtBD = new System.Data.DataTable();
                dtBD.Columns.Add("ID");
                dtBD.Columns.Add("GCMC");
                dtBD.Columns.Add("GCBH");
                // Takes the multi-lot layout only when there are at least two lot numbers. The
                // loop runs over the names array and reads the number at the same index, so the
                // two arrays are used as parallel lists.
                if (zBFileInfo.MultBiaoDuanNo != null && zBFileInfo.MultBiaoDuanNo.Length > 1)
                {
                    for (int i = 0; i < zBFileInfo.MultBiaoDuanName.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(zBFileInfo.MultBiaoDuanName[i]))
                        {
                            DataRow dr = dtBD.NewRow();
                            dr["ID"] = i + 1;
                            dr["GCMC"] = zBFileInfo.MultBiaoDuanName[i];
                            if (zBFileInfo.MultBiaoDuanNo != null)
                            {
                                dr["GCBH"] = zBFileInfo.MultBiaoDuanNo[i];
                            }
                            dtBD.Rows.Add(dr);
                        }
                    }
                    // The list is rebuilt on every call. Each item is wired to Chk_CheckedChanged
                    // and shows "number|name", for example "B01|Section one", as both text and
                    // tooltip.
                    lstBoxBD.Items.Clear();
                    for (int i = 0; i < dtBD.Rows.Count; i++)
                    {
                        BDListItemTemplate itembt = new BDListItemTemplate();
                        itembt.chk.CheckedChanged += new EventHandler(Chk_CheckedChanged);
                        itembt.BDInfo.Text = itembt.BDInfo.ToolTip = dtBD.Rows[i]["GCBH"].ToString() + "|" + dtBD.Rows[i]["GCMC"].ToString();
                        itembt.Margin = new Padding(0, 5, 0, 0);
                        lstBoxBD.Items.Add(itembt);
                    }
                    // With several lots the single-file details are cleared and the form height is
                    // the sum of the fixed panels plus the list height. The single-lot branch
                    // below hides the list panel and leaves it out of the sum.
                    this.SetZBInfoText(null);
                    this.panelChange.Visible = true;
                    this.panelChange.Height = this.lstBoxBD.Height;
                    this.Height = this.pnlZftBInfo.Height + this.panTop.Height + this.panelBottom.Height + panelSolid1.Height + panelSolid2.Height + this.panelChange.Height;
                }
                else
                {
                    this.SetZBInfoText(zBFileInfo);
                    this.panelChange.Visible = false;
                    this.Height = this.pnlZftBInfo.Height + this.panTop.Height + this.panelBottom.Height + panelSolid1.Height + panelSolid2.Height;
                }

                    // Replaced with an empty dictionary here, so an IsGXCA flag left from an
                    // earlier file is dropped before the checks below may set it again.
                    TBContext.ExtObject = new Dictionary<string, string>();
                if (TorveRex.Bizlogic.lorvenia.ComFunction.EnableGXArea(zBFileInfo.AreaName))
                {
                    // Only CA types "127" or "340" in an enabled area, and only when the driver
                    // file named by T_Driver_Name is absent from the Windows directory, lead to a
                    // CAInit(340) attempt.
                    if (zBFileInfo.ZBFileCAType == "127" || zBFileInfo.ZBFileCAType == "340")
                    {
                        if (!File.Exists(ComFunction.GetWinDir() + "\\" + TBContext.BasicDB.T_Driver_Name))
                        {
                           
                                try
                                {
                                    // Only a result of 1 applies the Java CA settings and records
                                    // the flag that frmNew_FormClosing reads. A failure is logged
                                    // here and does not reach the outer catch.
                                    if (AlvoRioCA.CAInit(340) == 1)
                                    {
                                        TBContext.BasicDB.Bid_CAType = 340;
                                        TBContext.BasicDB.PdfOpenType = "86";
                                        TBContext.BasicDB.OrgPdfOpenType = "86";
                                        TBContext.BasicDB.CAModeType = BasicDB.EpCAModeType.Java;

                                        Dictionary<string, string> objErr = TBContext.ExtObject as Dictionary<string, string>;
                                        if(objErr != null)
                                        {
                                            objErr["IsGXCA"] = "1";
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Golobal.Log.Error(ex.ToString());
                                }                           
                        }
                    }
                }           
            }
            catch (Exception ex)
            {
                // The exact message text is compared against the one thrown by btnNew_Click's
                // template check; any other failure shows the generic "NZB001" tip. Returning
                // leaves whatever controls were already updated before the failure.
                Golobal.Log.Error("招标或答疑文件有问题，无法正常解析", ex);
                if (ex.Message.ToString().Equals("该版本不支持接受该招标文件！"))
                {
                    MsgBox.ShowError("目前版本不支持接收该招标文件，请联系客服人员！", this);
                }
                else
                {
                    new MsgTips("NZB001").ShowDialog();
                }
                return;
            }
        }

        /// <summary>
        /// Shows the mask layer that frmNew_FormClosing and btnNew_Click later hide. In the
        /// advanced edition a non-empty certificate company name pre-fills the company box.
        /// </summary>
        protected override void frmNew_Load(object sender, System.EventArgs e)
        {
            this.frmHomeBase.ShowMaskLayer();
            if (BasicDB.Instance.AdvancedEdition == true && !string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDanweiName))
            {
                this.txtDWName.Text = AdvanceTBGlobalInfo.gUser.CertDanweiName;
            }
            // When ThemeType is "2" only the "ZF" and "CF" file types are offered; otherwise "ZS"
            // and "CS" are added. The filter string has the form "description|patterns".
            if (TBContext.BasicDB.ThemeType == "2")
            {
                this.openFileDialog1.Filter = $"{TorveRex.Bizlogic.Common.ResourceCulture.GetString("招标文件、答疑文件")}|{BasicDB.Instance.GetAllFileFilter(new string[] { "ZF", "CF" })}";
            }
            else
            {
                this.openFileDialog1.Filter = $"{TorveRex.Bizlogic.Common.ResourceCulture.GetString("招标文件、答疑文件、资审文件、资审澄清文件")}|{BasicDB.Instance.GetAllFileFilter(new string[] { "ZF", "CF", "ZS", "CS" })}";
            }
            if(BasicDB.Instance.SoftWameAreaInfo("DQWuXiJGGZ").Count>0)
            {
                // This text is appended directly to the end of the pattern part of the existing
                // filter entry, so it joins that same entry rather than adding a new one.
                this.openFileDialog1.Filter += "*.WXZS;*.WXCS;";
            }
            
            // With ExtendFileName ".ext", the save filter becomes "投标工程文件(*.ext)|*.ext".
            this.saveFileDialog1.Filter = "投标工程文件(*" + TBContext.BasicDB.ExtendFileName + ")|*" + TBContext.BasicDB.ExtendFileName;
            if (TBContext.BasicDB.AdvancedEdition == true)
            {
                this.tabItemHistroy.Visible = false;
            }
            // In open mode the file controls are shown and the name and path fields are locked.
            // The file is then recorded in history and parsed, and creation starts at once through
            // btnNew_Click without a user click. Because the next condition excludes open mode,
            // its else branch still calls ShowSelectControl in this mode.
            if (TBContext.OpenModel == TBContext.OCType.OC_OPEN)
            {
                this.lblSelectFile.Visible = this.panelSolid1.Visible = this.panelSolid2.Visible = this.panelBottom.Visible = true;
                tabItemHistroy.Visible = this.txtPrjName.Enabled = this.txtSaveFile.Enabled = false;               
                this.lblSelectFile.Text = TBContext.ZbFilePathName;
                this.dSkinToolTip1.SetToolTip(this.lblSelectFile, this.lblSelectFile.Text);
                ProZBFileHistory fileHistory = new ProZBFileHistory();
                fileHistory.InsertHistory(TBContext.ZbFilePathName);
                RefreshControl("ZB", TBContext.ZbFilePathName);
                this.btnNew_Click(null, null);
            }
            if (!string.IsNullOrEmpty(TBContext.ViewZbFilePath) && TBContext.OpenModel != TBContext.OCType.OC_OPEN)
            {
                // ViewZbFilePath is used once: it is cleared right after being copied, so a later
                // load does not pick up the same file again.
                this.openFileDialog1.FileName = TBContext.ViewZbFilePath;
                TBContext.ViewZbFilePath = string.Empty;
                lblSelectFile.Text = this.openFileDialog1.FileName;
                this.dSkinToolTip1.SetToolTip(this.lblSelectFile, this.lblSelectFile.Text);
                lblSelectFile.Visible = true;
                panelSolid1.Visible = true;
                panelSolid2.Visible = true;
                panelBottom.Visible = true;
                string filePathName = this.openFileDialog1.FileName;
                RefreshControl("ZB", filePathName);
            }
            else
            {
                this.ShowSelectControl();
            }
            if (!string.IsNullOrEmpty(BasicDB.Instance.frmNewNotice))
            {
                this.lblDWInfo.Text = BasicDB.Instance.frmNewNotice;
            }


            // Grid columns and culture texts are set last, after all labels have been filled.
            this.InitGridColumns();
            this.InitCultureUI(this);

        }

        /// <summary>
        /// Each check below shows a message and returns, in this order: company name, tender file,
        /// at least one lot, project name, save folder, name length, and overwrite confirmation.
        /// </summary>
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            // Because && binds tighter than ||, this reads as "cert name is null, or cert name is
            // non-empty and differs from the box". In those cases the typed name is passed through
            // ExcludeCompanyNameChar. An empty cert name, or one equal to the box, leaves the text
            // unchanged.
            if (TBContext.CAContext.CertUnitName == null || !String.IsNullOrEmpty(TBContext.CAContext.CertUnitName) && !this.txtDWName.Text.Equals(TBContext.CAContext.CertUnitName))
            {
                txtDWName.Text = ComFunction.ExcludeCompanyNameChar(txtDWName.Text);
            }
            if (string.IsNullOrEmpty(this.txtDWName.Text.Trim()))
            {
                MsgBox.ShowInformation("请点击'读取单位名称'按钮获取投标单位名称!");
                return;
            }
            if (string.IsNullOrEmpty(this.lblSelectFile.Text) || !System.IO.File.Exists(this.lblSelectFile.Text.ToString()))
            {
                MsgBox.ShowWarning("请选择招标或答疑文件!");
                return;
            }
            if (!base.IfSelectBD())
            {
                MsgBox.ShowWarning("请至少选择一个标段!");
                return;
            }
            if (string.IsNullOrEmpty(this.txtPrjName.Text))
            {
                MsgBox.ShowWarning("投标工程文件名称未填写，请修改!");
                return;
            }
            if (string.IsNullOrEmpty(this.txtSaveFile.Text) || !Directory.Exists(this.txtSaveFile.Text))
            {
                MsgBox.ShowWarning("请选择投标工程文件保存的路径或者所选目录不存在!");
                return;
            }
            if (txtPrjName.Text.Length > 100)
            {
                // A name longer than 100 characters is replaced with the "BiaoDuanNo" element read
                // from the selected file. Only when that value is also too long does the method
                // stop.
                txtPrjName.Text = ComFunction.ReadXmlFileElement(lblSelectFile.Text, "BiaoDuanNo");
                if (txtPrjName.Text.Length > 100)
                {
                    MsgBox.ShowWarning("请限制投标工程文件名称在100字符以内!");
                    return;
                }

            }
            if ((File.Exists(txtSaveFile.Text + "\\" + txtPrjName.Text + TBContext.BasicDB.ExtendFileName) && !MsgBox.ShowQuestionYesNo("目录下已存在相同文件，是否替换？", this)))
                return;
            // The form is minimized and "M_CloseProj" is opened before the file is parsed. From
            // here on, every failure path calls base.GetButtonState(true) before returning.
            this.WindowState = FormWindowState.Minimized;
            this.frmHomeBase.OpenFormByModuleCode("M_CloseProj", null);
            TBContext.TBDW = this.txtDWName.Text;
            if (string.IsNullOrEmpty(TBContext.TBDW) && BasicDB.Instance.CAModeType == BasicDB.EpCAModeType.Java)
            {
                TBContext.TBDW = TBContext.CAContext.GetCertUnitName();
            }
            ZBFileInfo zBFileInfo = ZBFileInfo.CreateInstance(TBContext.Area);
            try
            {
                zBFileInfo.InitFormFile(this.lblSelectFile.Text.ToString());
                if (zBFileInfo.MultBiaoDuanNo != null && zBFileInfo.MultBiaoDuanNo.Length > 1)
                {//如果Div则做选择框
                    // When there is more than one lot, a cancelled SelBD dialog ends the method.
                    // On OK, MultIndex is set from selMultiBDIndex before SeparateZBFile runs.
                    SelBD frm = new SelBD();
                    frm.BiaoDuanS = zBFileInfo.MultBiaoDuanName;
                    frm.BiaoDuanN = zBFileInfo.MultBiaoDuanNo;
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        base.GetButtonState(true);
                        return;
                    }
                    else
                    {
                        zBFileInfo.MultIndex = selMultiBDIndex;
                    }
                }
                zBFileInfo.SeparateZBFile();

                #region CheckFBCode
                // The template check runs only when the FB list has rows. Single quotes are
                // doubled for the RowFilter, so O'Neil becomes 'O''Neil', and a null code filters
                // on ''. No match throws the message that the catch below recognizes.
                DataView fbView = BasicDB.Instance.OpenFBList();
                if (fbView.Count > 0)
                {
                    fbView.RowFilter = "FBCode='" + (zBFileInfo.UseZBTempCode ?? "").Replace("'", "''") + "'";
                    if (fbView.Count == 0)
                    {
                        base.GetButtonState(true);
                        throw new Exception("该版本不支持接受该招标文件！");
                    }
                }
                #endregion CheckFBCode

            }
            catch (Exception ex)
            {
                base.GetButtonState(true);
                Golobal.Log.Error("招标或答疑文件有问题，无法正常解析", ex);
                if (ex.Message.ToString().Equals("该版本不支持接受该招标文件！"))
                {
                    MsgBox.ShowError("目前版本不支持接受该招标文件，请联系客服人员！", this);
                }
                else
                {
                    new MsgTips("NZB001").ShowDialog();
                }
                return;
            }            
            if (!string.IsNullOrEmpty(zBFileInfo.Version))
            {
                // The leading 'V' is stripped before parsing, so "V1.5" compares as 1.5 and is
                // rejected as older than 2.0; a single number is read as a major version, and a
                // version string that does not parse is reported like an unreadable file.
                System.Version zbVersion;
                if (!System.Version.TryParse(zBFileInfo.Version.TrimStart('V') + (zBFileInfo.Version.Contains(".") ? "" : ".0"), out zbVersion))
                {
                    base.GetButtonState(true);
                    new MsgTips("NZB001").ShowDialog();
                    return;
                }
                // Following the parse above, "V2.3" becomes 2.3 and passes, while "V1" becomes
                // "1.0" and is rejected as older than 2.0.
                if (zbVersion < new System.Version("2.0"))
                {
                    base.GetButtonState(true);
                    MsgBox.ShowWarning("该招标文件需要用老版的投标工具来打开！");
                    return;
                }
            }

            #region CheckEntrust
            // A false result from CheckExt ends creation with the same button-state reset as the
            // other failures.
            if (!CheckExt(this.lblSelectFile.Text, zBFileInfo))
            {
                base.GetButtonState(true);
                return;
            }
            #endregion CheckEntrust
            // The project path is built from folder, name and extension only when it is still
            // empty, so a path already set, as in open mode, is kept.
            if (string.IsNullOrEmpty(TBContext.ProjectFilePathName))
            {
                this.TBContext.ProjectFilePathName = txtSaveFile.Text + "\\" + this.txtPrjName.Text + TBContext.BasicDB.ExtendFileName;

            }

            if (TBContext.OpenModel == TBContext.OCType.OC_CODE)
            {
                base.TBContext.ZbFilePathName = this.lblSelectFile.Text;
            }
            // Desk controls are disabled and a modal 0–100 progress bar starts before
            // DoCreateProject receives the project path and the parsed file info as an object
            // array.
            frmHomeBase.SetHomeDeskCtlEnabled(false);
            this.frmHomeBase.HideMaskLayer();
            this.TBContext.FireInitProcessBar("新建工程", 0, 100, ProcessEventArgs.SowType.Modal, false);
            this.DoCreateProject(new object[] { this.TBContext.ProjectFilePathName, zBFileInfo, });
        }

        protected override void CreateFinish(string FileName)
        {
            // When called off the UI thread, the method re-invokes itself through dlgCreateFinish
            // and returns, so the body below runs only on the UI thread.
            if (base.InvokeRequired)
            {
                dlgCreateFinish dg = new dlgCreateFinish(this.CreateFinish);
                base.Invoke(dg, new object[]
                {
                    FileName
                });
                return;
            }
            
            InsertQDZBFile();
            
            // MainForm shares this form's TBContext and frmHomeBase. If OnPrepareOpen returns
            // false, the method stops before opening the form or exporting anything.
            MainForm FrmMain = new MainForm(FileName);
            FrmMain.IfNewPrj = false;
            FrmMain.TBContext = base.TBContext;
            FrmMain.frmHomeBase = base.frmHomeBase;
            
            if (!FrmMain.OnPrepareOpen())
            {
                return;
            }
            base.OpenNewFrm(FrmMain);

            // The exported bytes come from the first source that yields them: the latest-round
            // "工程量清单.zip" row (FileType 12); then the JingJiBiao node of the XML at PbzbPath, as
            // base64 inner text when DataType is "zip" or else its FileBase64 attribute; and then
            // stored file types "911" and "99".
            if (TBContext.CanExpQD)
            {
                // Times is the highest ZBDYTimes value, so the query picks the zip stored for the
                // latest round.
                int Times = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                string strSql = $"select BinFile,FileName from TBFiles where FileType=12 and FileName ='工程量清单.zip' and ZBDYTimes ={Times}";
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView(strSql);
                byte[] bValue = null;
                 string strFileName = string.Empty;
                if (dv.Count != 0 && dv[0]["BinFile"] != null)
                {
                    bValue = dv[0]["BinFile"] as byte[];
                }
                else
                {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(TBContext.ProjectFileInfo.PbzbPath);

                    // JingJiBiao is looked up under XiangMuInfo first, then as the root element.
                    XmlNode xnAttri = xd.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                    if (xnAttri == null)
                    {
                        xnAttri = xd.SelectSingleNode("/JingJiBiao");
                    }
                    if (xnAttri.Attributes["DataType"] != null && xnAttri.Attributes["DataType"].Value == "zip")
                    {                        
                        bValue = Convert.FromBase64String(xnAttri.InnerText);
                    }
                    else if (xnAttri.Attributes["FileBase64"] != null)
                    {
                        bValue = Convert.FromBase64String(xnAttri.Attributes["FileBase64"].Value);
                    }
                    else
                    {
                        bValue = TBContext.ProjectFileInfo.GetFileByFileType("911",out strFileName);
                        
                        if(bValue  == null)
                        {
                            bValue = TBContext.ProjectFileInfo.GetFileByFileType("99",out strFileName);
                            // The XML of file type "99" is read into a DataSet. With no JingJiBiao
                            // table, or one holding only a QdCS column, the method returns without
                            // exporting. Read errors are logged at Info level and the export
                            // continues.
                            try
                            {
                                string filePath;
                                string strError = string.Empty;
                                filePath = TBContext.ProjectFileInfo.GetFilePathByFileType("99", out strError);
                                DataSet aDataSet = new DataSet();
                                aDataSet.ReadXml(filePath);
                                if (aDataSet.Tables["JingJiBiao"] == null || (aDataSet.Tables["JingJiBiao"] != null && aDataSet.Tables["JingJiBiao"].Columns.Count == 1 && aDataSet.Tables["JingJiBiao"].Columns.Contains("QdCS")))
                                {
                                    return;
                                }
                            }
                            catch(Exception aEx)
                            {
                                Golobal.Log.Info(aEx.Message);
                            }
                        }                     
                    }
                }
                // Nothing is exported when no bytes were found or the array is empty. The Yangzhou
                // "YCCNJG" template also returns here.
                if (bValue != null && bValue.Length != 0)
                {
                    if (TBContext.BasicDB.ProV == "DQYangZhouTB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCCNJG")
                    {
                        return;
                    }
                    if (TBContext.DQInfo == "DQSytaVik" && TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        //zip格式没办法打开，所以默认导出xml格式
                        string xmlExt = "jsslzb";
                        // Sytavik type-3 files are saved as XML under the jsslzb extension,
                        // because the zip form cannot be opened.
                        strFileName = strFileName.Replace("xml", xmlExt);
                        SaveFileDialog jssaveFileDlg = new SaveFileDialog();
                        jssaveFileDlg.FileName = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.XiangMuMC) + strFileName;
                        jssaveFileDlg.Filter = $"工程量清单|*.{xmlExt}";
                        string xmlFilePath;
                        // This branch saves the FileBase64 attribute of the root JingJiBiao
                        // element rather than bValue. It reads the "911" file, falling back to the
                        // "99" file when that path does not exist. strFileName is overwritten
                        // after the dialog's default name was already built from it.
                        xmlFilePath = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out strFileName);
                        if(!File.Exists(xmlFilePath))
                        {
                            xmlFilePath = TBContext.ProjectFileInfo.GetFilePathByFileType("99", out strFileName);
                        }
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.Load(xmlFilePath);
                        XmlNode xnnn = xmldoc.SelectSingleNode("/JingJiBiao");
                        if (jssaveFileDlg.ShowDialog() == DialogResult.OK)
                        {
                            byte[] byFile = Convert.FromBase64String(((System.Xml.XmlElement)xnnn).GetAttribute("FileBase64"));
                            File.WriteAllBytes(jssaveFileDlg.FileName, byFile);
                            ComFunction.CallAppExRun("Explorer", "/select," + jssaveFileDlg.FileName, true);

                        }
                    }
                    else
                    {
                        // Uses the newest "911" row, or the newest "99" row when there is none.
                        // Only a "911" row supplies its stored FileName as the default name.
                        DataView aViewEcon = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileType='911' order by ZBDYTimes desc");
                        if (aViewEcon.Count==0)
                        {
                            aViewEcon = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileType='99' order by ZBDYTimes desc");
                        }
                        string defaultFileName = string.Empty;
                        if (aViewEcon.Count > 0 && aViewEcon[0]["FileType"].ToString() == "911")
                        {
                            defaultFileName = aViewEcon[0]["FileName"].ToString();
                        }
                        else
                        {
                            string econZBFileExt = TBContext.QDContext.GetEconZBFileFilter(TBContext.BasicDB.EconZBFileFilter, TBContext.ProjectFileInfo.CurrentProject.XMType);

                            // The last extension of strFileName is swapped for the economic-file
                            // extension and prefixed with the cleaned project name; for example,
                            // with extension "abc", "list.xml" on project "P" gives "Plist.abc".
                            defaultFileName = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.XiangMuMC) + Regex.Replace(strFileName, @"\.[^.]+$", "." + econZBFileExt);
                        }
                        SaveFileDialog saveFileDlg = new SaveFileDialog();
                        saveFileDlg.FileName = defaultFileName;
                        saveFileDlg.Filter = $"工程量清单|*{Path.GetExtension(defaultFileName)}";                      
                        // The dialog goes through SaveFileDialogMock. An empty FileName means
                        // nothing is written, and Explorer is opened on the saved file only when
                        // not in mock mode.
                        saveFileDlg = _common.SaveFileDialogMock(saveFileDlg);
                        if (saveFileDlg.FileName != "")
                        {
                            File.WriteAllBytes(saveFileDlg.FileName, bValue);
                            if (!TBContext.IsMock)
                            {
                                ComFunction.CallAppExRun("Explorer", "/select," + saveFileDlg.FileName, true);
                            }
                        }
                    }
                }
            }
        }
    }
}
