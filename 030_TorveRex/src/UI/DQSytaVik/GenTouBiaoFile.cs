/*
 * Generates the bid file for this region's workflow. The button handler runs the list checks, an
 * optional certificate and project-manager confirmation, and writes the unencrypted XML. When a CA
 * certificate is present it signs, verifies and encrypts that XML with the public key stored in
 * the ZBRPubKey table, validates the result, and copies both versions to a backup folder and a
 * save folder, comparing hashes. CheckBS splits a finished file and imports it into temporary
 * databases to check it, and CheckBSExtern rejects duplicate list codes. ViewBSFile merges the
 * listed documents into one preview PDF, and all steps share TBContext, its progress bar and the
 * retViewBs slots.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.@global.BiaoShuManage;
using TorveRex.Bizlogic.@global;
using Alvorio.Data;
using TorveRex.Bizlogic;

using TorveRex.UI.DQSytaVik.Common;
using AlvorioCA;
using AlvorioWinLib.Common;


namespace TorveRex.UI.DQSytaVik
{
    using HD_CertIECtrl = TorveRex.UI.IxriRen.HD_CertIECtrl;
    /// <summary>
    /// Overrides the shared generator's hooks with this region's rules: CheckBS, CheckBSExtern,
    /// ShowConvertFrm, pStepGen_Click and ViewBSFile. The base class supplies TBContext, the
    /// Check1/Check2/Check3 steps, dlgSaveTBFile, the opaque layer and retViewBs.
    /// </summary>
    [TorveRex.Bizlogic.TBUIAttribute("-100", true)]
    public class GenTouBiaoFile : TorveRex.UI.GenBiaoShu.GenTouBiaoFile
    {
        private ProviderType m_DB_ProviderType;
        private System.Resources.ResourceManager resourcesZJG = new System.Resources.ResourceManager(typeof(ResourceZJG));
        /// <summary>
        /// Path of the local settings database under the application folder. DB_ProviderType picks
        /// the provider from its extension, and ShowConvertFrm reads WebServiceIP2 from a database
        /// at the same path.
        /// </summary>
        private string FilePath = Application.StartupPath + "\\BasicDB\\ZJOpenGC.db3";
        /// <summary>
        /// 清证书
        /// </summary>
        /// <returns></returns>
        private bool CheckZhengShu()
        {
            // Three certificate steps run in order, and each stops at the first failure with its
            // own message: remove every certificate from the IE store, register those on the
            // inserted key, then check that the key's certificate is present. Any exception is
            // logged and reported as a registration failure, so the caller only ever sees true or
            // false.
            try
            {
                Golobal.Log.Info("进入清证书方法");
                Golobal.Log.Info("清证书方法");
                bool b1 = HD_CertIECtrl.HD_DeleteAllCertFrIE();
                Golobal.Log.Info("清证书完成，返回值：" + b1.ToString());
                if (!b1)
                {
                    MsgBox.ShowError("CA证书初始化失败，请检查CA锁是否插上！");
                    return false;
                }
                Golobal.Log.Info("注册证书方法");
                b1 = HD_CertIECtrl.HD_RegisterAllCertToIE();
                Golobal.Log.Info("注册证书完成，返回值：" + b1.ToString());
                if (!b1)
                {
                    MsgBox.ShowInformation("证书注册失败，请您重新插拔一下CA锁！");
                    return false;
                }
                b1 = HD_CertIECtrl.HD_CheckKeyCertFrIE();
                if (!b1)
                {
                    MsgBox.ShowError("请确认电脑上是否插锁了或插过多把锁，或IE中证书有残留！");
                    return false; ;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Golobal.Log.Error("清证书方法出错", ex);
                MsgBox.ShowInformation("证书注册失败，请您重新插拔一下CA锁！");
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string when the file passes and otherwise the error text. All failures
        /// are caught and turned into the returned message rather than thrown. The temporary
        /// databases are removed in finally whether or not the check passes.
        /// </summary>
        protected override string CheckBS(string UnJMFile, BiaoShuManage.GenType TBFileType)
        {
            // DBFile receives the imported data. KBDBFile is an .mdb unless IsSpliteQB switches it
            // to .db3, and only the matching name is deleted here and in finally. Errors while
            // deleting are ignored, so a locked leftover file does not stop the check.
            string DBFile = TBContext.TemplateTmpPath + "TBFiledb.db3";
            string KBDBFile = TBContext.TemplateTmpPath + "123.mdb";
            try
            {
                if (TorveRex.Bizlogic.@global.BasicDB.Instance.IsSpliteQB)
                {
                    KBDBFile = TBContext.TemplateTmpPath + "123.db3";
                }
                TorveRex.Bizlogic.Common.FileOpi.Delete(KBDBFile);
            }
            catch { }

            TBContext.FireInitProcessBar("准备校验标书", 0, 100, ProcessEventArgs.SowType.Stm, false);

            // The separation folder is deleted and recreated empty, so parts left from an earlier
            // check cannot be read as parts of this file.
            string TemplateTmpKBPath_Tmp = TBContext.TemplateTmpKBPath;
            if (Directory.Exists(TemplateTmpKBPath_Tmp))
            {
                Directory.Delete(TemplateTmpKBPath_Tmp, true);
            }
            Directory.CreateDirectory(TemplateTmpKBPath_Tmp);

            KaiBiaoManage kb = new KaiBiaoManage(TBContext);
            try
            {
                string outQDBS = string.Empty;
                string outBaoJia = string.Empty;
                string outFileGL = string.Empty;
                string fileArgument;

                try
                {
                    // SeparateBS splits the file into list, quote and file-catalog parts and
                    // returns their paths through the out arguments; fileArgument is not read
                    // afterwards.
                    kb.SeparateBS(UnJMFile, TemplateTmpKBPath_Tmp, out outQDBS, out outBaoJia, out outFileGL, out fileArgument);

                    // For an opening check, if the project has any TBFiles row with FileType 330,
                    // the separated list file must exist. A missing file throws here, and the
                    // catch below replaces that text with the generic message.
                    if (TBFileType == BiaoShuManage.GenType.Kb)//开标检查清单文件
                    {

                        string sql = "select BinFile,RealName,FileGuid,FileCatalog from TBFiles where FileType=330 ";
                        DataView dv = TBContext.ProjectFileInfo.ExecuteDataView(sql);
                        if (dv.Count > 0)
                        {
                            if (!File.Exists(outQDBS))
                            {
                                throw new Exception("标书文件存在问题:投标清单不存在，请重新生成标书！");
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // The specific cause goes only to the log. The caller receives the generic
                    // text, which the outer catch returns as the result.
                    Golobal.Log.Error("拆分标书出错", ex);
                    throw new Exception("标书文件存在问题!");
                }

                try
                {
                    //标书格式文件全部都是Unicode格式
                    kb.ImportBiaoShu(outBaoJia, outFileGL, DBFile);
                }
                catch (System.Exception ex)
                {
                    Golobal.Log.Error("导入标书出错", ex);
                    throw new Exception("标书文件中存在问题!");
                }

                // The list comparison runs only when no hand-area path is set, both XMType and
                // BiaoDuanType are "1", and separation produced a list file.
                if (string.IsNullOrEmpty(TBContext.QDHandAreaPath))
                {
                    try
                    {
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                        {
                            if (File.Exists(outQDBS))
                            {
                                CheckBSForm frm = new CheckBSForm();
                                frm.TBContext = TBContext;
                                string qdzlPath = TBContext.TemplateTmpPath + "招标工程量清单.xml";
                                // Takes the stored tender file from the highest ZBDYTimes round,
                                // trying type "911" first and falling back to type "99" when that
                                // returns null or zero bytes. The bytes are written to a fresh XML
                                // so CheckBSForm can compare it with the separated list.
                                int TfTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] xmlArray = TBContext.ProjectFileInfo.GetFileByFileType("911", TfTimes);//清单和标书已集成在一起

                                if (xmlArray == null || xmlArray.Length == 0)
                                {
                                    xmlArray = TBContext.ProjectFileInfo.GetFileByFileType("99", TfTimes);//招标原文件
                                }
                                TorveRex.Bizlogic.Common.FileOpi.Delete(qdzlPath);
                                File.WriteAllBytes(qdzlPath, xmlArray);

                                frm.CheckBS(outQDBS, qdzlPath, false, true, "", "");
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Golobal.Log.Error("导入清单出错", ex);
                        throw new Exception("清单文件中存在问题!");
                    }
                }

                return "";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // Runs on every path, including returns from the catch, so the progress bar is
                // always closed.
                TBContext.FireProcessEnd();
                try
                {
                    TorveRex.Bizlogic.Common.FileOpi.Delete(DBFile);
                    TorveRex.Bizlogic.Common.FileOpi.Delete(KBDBFile);
                }
                catch { }
            }
        }

        /// <summary>
        /// 额外的doc文本校验,张家港特殊校验-清单编码不允许重复
        /// </summary>
        /// <param name="DBPath"></param>
        /// <returns></returns>
        protected override string CheckBSExtern(string DBPath)
        {
            // Opens the Access database at DBPath. The connection is closed in finally even when
            // the query fails, and the query's exception passes on to the caller.
            Alvorio.Data.DB db = new Alvorio.Data.DB(Alvorio.Data.Connection.GetConnectionString_Access2007(DBPath, "AlvorioBZBTB"), ProviderType.Access);
            DataView dv = null;
            try
            {
                dv = db.ExecuteDataView("select DanWeiGcNo,QingDanNo  from PingBiao_TB_QingDanItem");
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
            finally
            {
                if (db != null)
                {
                    db.CloseConn();
                }
            }

            // Each row's key joins DanWeiGcNo and QingDanNo with "*". Two rows (01, A1) both give
            // "01*A1", so the second finds the key already present and the method stops with the
            // duplicate message. Empty columns contribute empty text, and a table with no rows
            // returns "".
            Hashtable ha = new Hashtable();
            foreach (DataRowView item in dv)
            {
                string key = item["DanWeiGcNo"]?.ToString() + "*" + item["QingDanNo"]?.ToString();
                if (ha.ContainsKey(key))
                {
                    return "清单中存在重复编号";
                }
                ha.Add(key, "");
            }
            return "";
        }

        /// <summary>
        /// 投标函确认
        /// </summary>
        /// <param name="IsRegistCert"></param>
        /// <param name="KBYLB"></param>
        /// <param name="IsNeedCheckBS"></param>
        /// <param name="IsLimitBS"></param>
        /// <returns></returns>
        protected override bool ShowConvertFrm(ref bool IsRegistCert, ref DataTable KBYLB, ref bool IsNeedCheckBS, ref bool IsLimitBS, List<string> lstPdfLinks)
        {
            // The ref results are reset first, so any early return leaves registration, checking
            // and limiting off and the table null.
            IsRegistCert = false;
            IsNeedCheckBS = false;
            IsLimitBS = false;
            KBYLB = null;
            string deviceNum = string.Empty;
            // An ErrorInfo message is shown but does not stop the flow. Only an empty certificate
            // serial or an empty device number ends it with false.
            CaCerInfo wYCert = new ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertSN", null);

            if (!string.IsNullOrEmpty(wYCert.ErrorInfo))
            {
                MsgBox.ShowError(wYCert.ErrorInfo);
            }
            if (string.IsNullOrEmpty(wYCert.CertSN))
            {
                MsgBox.ShowWarning("请确认插入CA数字证书，如再不行，请重新插拔一下！");
                return false;
            }
            deviceNum = AlvoRioCA.GetCAInstance(Convert.ToInt32(TBContext.BasicDB.Bid_CAType)).GetDeviceNum();
            if (string.IsNullOrEmpty(deviceNum))
            {
                MsgBox.ShowWarning("请确认插入CA数字证书，如再不行，请重新插拔一下！");
                return false;
            }

            // The device number plus a fixed suffix is SHA-1 hashed. The hex digest and the raw
            // device number are both handed to GetPMInfo.
            string pwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(deviceNum + "**$$123", "sha1");
            string RetName = string.Empty;

            BiaoShuInfoConfirm frmXMInfo = null;

            #region 挑选项目经理

            // Project-manager selection depends on the template code. "ZJGSQ" queries
            // UploadJudgeIP, the two "ZJGSLSG…" codes query WebServiceIP2 from the settings row
            // for ZJGSLSGFB, and any other code skips selection. Cancelling either selection
            // dialog returns false.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGSQ")
            {
                GetPMInfo getPMInfo = new GetPMInfo(TBContext.BasicDB.UploadJudgeIP, deviceNum, pwd);

                if (getPMInfo.ShowDialog() == DialogResult.OK)
                {
                    RetName = getPMInfo.PMName;
                }
                else
                {
                    MsgBox.ShowWarning("如果选不到所需人员，则此人员可能存在不良信息，请咨询招标办。");
                    return false;
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGSLSGFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGSLSGWFB")
            {
                //取出WebServiceIP2
                string filePath = Application.StartupPath + "\\BasicDB\\ZJOpenGC.db3";
                // DB_ProviderType resolves to SQLite here because FilePath ends in .db3.
                DB db = new DB(filePath, "AlvorioBZBTB", DB_ProviderType);
                string WebServiceIP2 = db.ExecuteToString("select WebServiceIP2 from DQBasicInfo where SoftWare = 'ZJGSLSGFB' ");
                Golobal.Log.Info("张家港水利用另一IP2挑选PM");
                GetPMInfo getPMInfo = new GetPMInfo(WebServiceIP2, deviceNum, pwd);

                if (getPMInfo.ShowDialog() == DialogResult.OK)
                {
                    RetName = getPMInfo.PMName;
                }
                else
                {
                    MsgBox.ShowWarning("如果选不到所需人员，则此人员可能存在不良信息，请咨询招标办。");
                    return false;
                }
            }

            #endregion

            // The confirmation form decides the four results. They are copied back only when it
            // closes with OK; any other result returns false and keeps the reset defaults.
            frmXMInfo = new BiaoShuInfoConfirm();
            frmXMInfo.TopMost = true;
            frmXMInfo.TBContext = TBContext;
            frmXMInfo.lstPdfLinks = lstPdfLinks;
            if (frmXMInfo.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            KBYLB = frmXMInfo.KBYLB;
            IsRegistCert = frmXMInfo.IsRegistCert;
            IsNeedCheckBS = frmXMInfo.IsNeedCheckBS;
            IsLimitBS = frmXMInfo.IsLimitBS;
            return true;
        }

        /// <summary>
        /// Starts from SQLite and switches to Access only for an .accdb path. The fixed
        /// ZJOpenGC.db3 path matches the .db3 test, so SQLite is returned.
        /// </summary>
        public ProviderType DB_ProviderType
        {
            get
            {
                ProviderType db_ProviderType = ProviderType.SQLite;

                if (FilePath.ToLower().EndsWith(".db3"))
                {
                    db_ProviderType = ProviderType.SQLite;
                }
                if (FilePath.ToLower().EndsWith(".accdb"))
                {
                    db_ProviderType = ProviderType.Access;
                }

                return db_ProviderType;
            }
        }

        /// <summary>
        /// Runs a full generation. The opaque layer covers the panel, and each failed check closes
        /// the progress bar and removes the layer before returning. Once inside the try, finally
        /// refreshes the page and removes the layer on every exit.
        /// </summary>
        protected override void pStepGen_Click(object sender, EventArgs e)
        {
            ShowOpaqueLayer(mainPanel, 125, true);
            TBContext.FireInitProcessBar("文件检测校验中，请稍候....", 0, 100, ProcessEventArgs.SowType.Jdt, false);
            List<string> lstPdfLinks = null;
            DataView dv = GetListData();
            if (!Check1(dv))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            if (!Check2(dv))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            // Check3 also outputs the PDF links that the confirmation form displays.
            if (!Check3(dv, out lstPdfLinks))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            if (!CheckSignCount())
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            bool IsRegistCert_Tmp = false;
            bool IsNeedCheckBS_Tmp = false;
            bool IsLimitBS_Tmp = false;
            DataTable KBYLB_Tmp = null;
            // When IsZGYS is 1 the confirmation form is skipped. The flags then stay false and
            // KBYLB stays null, so the CheckBS step further down never runs for such projects.
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
            {
                if (!ShowConvertFrm(ref IsRegistCert_Tmp, ref KBYLB_Tmp, ref IsNeedCheckBS_Tmp, ref IsLimitBS_Tmp, lstPdfLinks))
                {
                    HideOpaqueLayer();
                    return;
                }
            }

            // Project name and number go through ReplaceFileName because both become parts of
            // folder and file names.
            string gcMC = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC);
            string gcBH = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);//GCBH里有可能有+

            // The encrypted name is FileFilter plus "TF". The unencrypted name inserts "n" after
            // each dot, so a filter ".abc" gives ".abcTF" and ".nabcTF". For IsZGYS 1, every "TF"
            // in both names becomes "SF".
            string toufilename = TBContext.BasicDB.FileFilter + "TF";
            string toufilename_NJM = TBContext.BasicDB.FileFilter.Replace(".", ".n") + "TF";

            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                toufilename_NJM = toufilename_NJM.Replace("TF", "SF");
                toufilename = toufilename.Replace("TF", "SF");
            }

            // Backups go to a folder per project number under the application folder. Earlier
            // backups are deleted first because the later File.Copy calls do not overwrite and
            // would throw on an existing file.
            string backPath = Application.StartupPath + "\\标书备份\\" + gcBH;
            if (!Directory.Exists(backPath))
            {
                Directory.CreateDirectory(backPath);
            }
            if (File.Exists(backPath + "\\" + gcMC + "(不加密)" + toufilename_NJM))
            {
                File.Delete(backPath + "\\" + gcMC + "(不加密)" + toufilename_NJM);
            }
            if (File.Exists(backPath + "\\" + gcMC + toufilename))
            {
                File.Delete(backPath + "\\" + gcMC + toufilename);
            }
            try
            {
                TBContext.FireInitProcessBar("准备生成投标文件", 0, 100, ProcessEventArgs.SowType.Jdt, false);


                // CAInit must return 1 before any certificate call. EpCertInit then runs before
                // the serial and unit name are read.
                if (AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType) != 1)
                {
                    MsgBox.ShowError("CA驱动组件初始化失败，请检查CA驱动，或重新安装！");
                    return;
                }
                AlvoRioCA.EpCertInit(0, "", "");


                #region  检查投标一体机与CA锁的对应关系
                // With the bid appliance installed, its registered company name must equal the
                // unit name on the CA certificate. An empty or different name stops generation.
                if (TBContext.TalmeLiaContext.IsInstallTalmeLia())
                {
                    string companyName = TBContext.TalmeLiaContext.GetCompanyName();
                    if (string.IsNullOrEmpty(companyName) ||
                        !companyName.Equals(AlvoRioCA.GetCertUnitName()))
                    {
                        Golobal.Log.Error("当前投标单位非投标一体机注册单位，无法生成文件！一体机：" + companyName + ";CA锁：" + AlvoRioCA.GetCertUnitName());
                        MsgBox.ShowError("当前投标单位非投标一体机注册单位，无法生成文件！\r\n一体机单位名称为：" + companyName + "\r\n当前CA锁单位名称为：" + AlvoRioCA.GetCertUnitName());
                        TBContext.FireProcessEnd();
                        return;
                    }
                }

                #endregion

                string deviceNum;

                // An empty certificate serial lets the user continue without encryption; answering
                // No ends the run.
                deviceNum = AlvoRioCA.GetCertSN();


                if (string.IsNullOrEmpty(deviceNum) && !MsgBox.ShowQuestionYesNo("未检测到CA锁，将无法生成加密文件！是否继续？"))
                {
                    return;
                }

                // A blank or "none" bidder name is replaced by the certificate's unit name. If it
                // is still empty further down, it becomes the certificate name when a certificate
                // exists and a single space otherwise.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none" || TBContext.TBDW == " ")
                {
                    TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                }



                // IsHaveCAZhengShu decides whether signing and encryption happen. With a
                // certificate present, ChargeKBTime must confirm that it stays valid until opening
                // time.
                TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(deviceNum);
                if (TBContext.IsHaveCAZhengShu)
                {
                    if (!TBContext.BiaoShuManage.ChargeKBTime())
                    {
                        MsgBox.ShowWarning("您的证书有效期在开标时间前就到期了，请延长有效期！");
                        return;
                    }
                }

                // TB.xml is deleted so CreatXMLFiles writes a fresh file. That call returns the
                // file-catalog GUID later passed to encryption.
                string Tou_UnMi = TBContext.GetTemplatePath() + "\\TB.xml";
                if (File.Exists(Tou_UnMi))
                {
                    File.Delete(Tou_UnMi);
                }
                if (string.IsNullOrEmpty(TBContext.TBDW))
                {
                    if (TBContext.IsHaveCAZhengShu)
                    {
                        TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                    }
                    else
                    {
                        TBContext.TBDW = " ";
                    }
                }

                //生成投标文件
                string OutTmpPath = TBContext.GetTemplatePath() + "\\temp_TB";
                // temp_TB is recreated empty before the XML is generated.
                if (Directory.Exists(OutTmpPath))
                {
                    Directory.Delete(OutTmpPath, true);
                }
                Directory.CreateDirectory(OutTmpPath);

                string FileGLGuid = TBContext.BiaoShuManage.CreatXMLFiles(Tou_UnMi, KBYLB_Tmp);


                #region 检查xml格式文件


                TBContext.FireDoProcess("XSD校验", 80);
                #endregion

                string Tou_Encrypt = "";

                // Encryption needs both a certificate and IsNeedJM(). Otherwise Tou_Encrypt stays
                // empty and only the unencrypted file is produced and saved.
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    // A bidder name shorter than five characters raises tip GZ007, and the run
                    // continues only if the tip is confirmed.
                    if (TBContext.TBDW.Length < 5)
                    {
                        MsgTips frmTips = new MsgTips("GZ007", new Dictionary<string, string>()
                    {
                        { "TBDW",TBContext.TBDW},
                        {"_solutionTitle", "具体步骤：" }
                    });
                        if (frmTips.ShowDialog() != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }

                    Tou_Encrypt = TBContext.GetTemplatePath() + "\\TB(加密).xml";
                    if (File.Exists(Tou_Encrypt))
                    {
                        File.Delete(Tou_Encrypt);
                    }
                    //验证签名

                    string signResult = AlvoRioCA.SignFile(Tou_UnMi);

                    // SignFile returns empty when no signing certificate was chosen. The signature
                    // is then verified against the certificate content, and any result other than
                    // "1" stops the run before encryption.
                    if (string.IsNullOrEmpty(signResult))
                    {
                        MsgBox.ShowWarning("请选择签名证书！");
                        TBContext.FireProcessEnd();
                        return;
                    }

                    string CertContent = AlvoRioCA.GetCertConext();

                    if (AlvoRioCA.FileVerify(Tou_UnMi, CertContent, signResult, 0, "", 0, 0) != "1")
                    {
                        MsgBox.ShowError("验证签名失败，请重新生成投标文件！");
                        TBContext.FireProcessEnd();
                        return;
                    }

                    //生成加密函数

                    string ZBRcerPath = TBContext.GetTemplatePath() + "\\ZBRcer.cer";
                    if (File.Exists(ZBRcerPath))
                    {
                        File.Delete(ZBRcerPath);
                    }


                    // The key in the first ZBRPubKey row is Base64-encoded, stripped of carriage
                    // returns and spaces, and wrapped in PEM certificate lines written to
                    // ZBRcer.cer for CreateLastTBFile. An empty table makes dv[0] throw, and the
                    // outer catch reports it.
                    dv = TBContext.ProjectFileInfo.ExecuteDataView("select ZBREncryptPubKey from ZBRPubKey");
                    string xmlencrcer = Convert.ToBase64String(dv[0][0] as byte[]);
                    xmlencrcer = xmlencrcer.Replace('\r', ' ');
                    xmlencrcer = xmlencrcer.Replace(" ", "");
                    string strUserPKey = "-----BEGIN CERTIFICATE-----\r\n" + xmlencrcer + "\r\n-----END CERTIFICATE-----";

                    File.WriteAllText(ZBRcerPath, strUserPKey);

                    // Size limits are in bytes: 209715200 is 200 MiB, 104857600 is 100 MiB and
                    // 52428800 is 50 MiB. At 200 MiB or more, a data version below 3.0 needs tip
                    // GZ001 confirmed, and a later version only shows a warning. From 50 MiB up to
                    // under 100 MiB, GZ001 must also be confirmed. A 150 MiB file meets neither
                    // test and passes without a prompt.
                    long TouBiaoSize = new FileInfo(Tou_UnMi).Length;
                    if (TouBiaoSize >= 209715200)
                    {
                        if (new Version(TBContext.BasicDB.DataFileVersion.Replace("V", "")) < new Version("3.0"))
                        {
                            MsgTips frmTips = new MsgTips("GZ001", new Dictionary<string, string>()
                        {
                            { "FileSize", "200" },
                        });
                            if (frmTips.ShowDialog() != DialogResult.OK)
                            {
                                TBContext.FireProcessEnd();
                                return;
                            }
                        }
                        else
                        {
                            MsgBox.ShowWarning("文件大于100兆，可能会影响评标系统结果，建议裁剪后再重新生成！");
                        }
                    }

                    if (TouBiaoSize >= 52428800 & TouBiaoSize < 104857600)
                    {
                        MsgTips frmTips = new MsgTips("GZ001", new Dictionary<string, string>()
                    {
                        { "FileSize", "50" },
                    });
                        if (frmTips.ShowDialog() != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }

                    TBContext.FireDoProcess("文件加密", 90);
                    // The version number and its hash, plus the project number and name, are
                    // passed to CreateLastTBFile. Number and name go through
                    // ReplaceZhunYiFileName, and "m³" in the name is written out in words.
                    string banbenhao = TorveRex.Bizlogic.@global.BasicDB.Instance.BanBenHao;
                    string bbHash = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(banbenhao));
                    string zbdyNo = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
                    string zbdyName = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC);
                    zbdyName = zbdyName.Replace("m³", "立方米");

                    string ret = "";
                    // IsZGYS 1 passes -1 as the encryption type; other projects pass
                    // BasicDB.JiaMi.
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        ret = AlvoRioCA.CreateLastTBFile(Tou_UnMi, Tou_Encrypt, ZBRcerPath, -1, 0, TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, FileGLGuid, zbdyNo, zbdyName, TBContext.BasicDB.DataFileVersion.Replace("V", ""), banbenhao, bbHash);
                    }
                    else
                    {
                        ret = AlvoRioCA.CreateLastTBFile(Tou_UnMi, Tou_Encrypt, ZBRcerPath, TorveRex.Bizlogic.@global.BasicDB.Instance.JiaMi, 0, TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, FileGLGuid, zbdyNo, zbdyName, TBContext.BasicDB.DataFileVersion.Replace("V", ""), banbenhao, bbHash);
                    }
                    // A return of "0" means the encrypted file could not be created.
                    if (ret == "0")
                    {
                        if (ret == null)
                            ret = "null";
                        MsgBox.ShowError("生成最终加密投标文件XML失败！ 返回值：" + ret);
                        return;
                    }
                    // If no encrypted file appears, the generation parameters are written to
                    // gen.xml in the template folder before the failure is reported.
                    if (!File.Exists(Tou_Encrypt))
                    {
                        string gConfig = "<genconfig>" +
                            "\r\n<cfg Name='strOrgFilePath'>TB.xml</cfg>" +
                            "\r\n<cfg Name='strTBFilePath'>TB(加密).xml</cfg>" +
                            "\r\n<cfg Name='strCertPath'>ZBRcer.cer</cfg>" +
                            "\r\n<cfg Name='intCryptType'>" + TorveRex.Bizlogic.@global.BasicDB.Instance.JiaMi + "</cfg>" +
                            "\r\n<cfg Name='nDigest'>0</cfg>" +
                            "\r\n<cfg Name='TBFileGuid'>" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "</cfg>" +
                            "\r\n<cfg Name='FileGLGuid'>" + FileGLGuid + "</cfg>" +
                            "\r\n<cfg Name='strBiaoDuanNo'>" + zbdyNo + "</cfg>" +
                            "\r\n<cfg Name='strBiaoDuanName'>" + zbdyName + "</cfg>" +
                            "\r\n<cfg Name='strVersion'>" + TBContext.BasicDB.DataFileVersion.Replace("V", "") + "</cfg>" +
                            "\r\n</genconfig>";
                        string fileName = TBContext.GetTemplatePath() + "\\gen.xml";
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }
                        File.WriteAllText(fileName, gConfig, Encoding.UTF8);
                        MsgBox.ShowError("生成最终加密投标文件XML失败！ 返回值：null");
                        return;
                    }

                    //等待文件释放
                    while (true)
                    {
                        // Polls every two seconds until the encrypted file is no longer open, so
                        // that validation reads a finished file.
                        bool isOpen = ComFunction.IsFileOpen(Tou_Encrypt);
                        if (!isOpen)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(2000);
                    }

                    //校验生成文件
                    string CheckResult = ComFunction.CheckGenTBXML(TBContext, Tou_Encrypt, TBContext.BasicDB.XSDCheckArea,
                        TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType);

                    // Validation output over 300 characters is cut to its first 300 plus "...", so
                    // a 450-character report shows 303 characters. The exception is caught by the
                    // outer catch and shown to the user.
                    if (!string.IsNullOrEmpty(CheckResult))
                    {
                        if (CheckResult.Length > 300)
                        {
                            CheckResult = CheckResult.Substring(0, 300) + "...";
                        }
                        throw new Exception("生成的投标文件存在问题:\r\n" + CheckResult);
                    }
                }

                // The stored encryption IV and key are cleared in ProjectInfor once generation has
                // succeeded.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set EncryptIV=null,EncryptKey=null");

                TBContext.FireDoProcess("文件生成成功", 100);

                TBContext.FireProcessEnd();
                // Backup copies are made here: the unencrypted file always, and the encrypted file
                // only when it was produced. CheckTBREncrpt then runs on the encrypted backup.
                File.Copy(Tou_UnMi, backPath + "\\" + gcMC + "(不加密)" + toufilename_NJM);
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    File.Copy(Tou_Encrypt, backPath + "\\" + gcMC + toufilename);
                    CheckTBREncrpt(backPath + "\\" + gcMC + toufilename);
                }
                // Only the TB open model asks for a folder, and cancelling ends the run. Other
                // models save next to the project file.
                if (TBContext.OpenModel == TBContext.OCType.TB)
                {
                    if (dlgSaveTBFile.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }

                string savePath = dlgSaveTBFile.SelectedPath;
                if (TBContext.OpenModel != TBContext.OCType.TB)
                {
                    savePath = Path.GetDirectoryName(TBContext.ProjectFilePathName);
                }

                #region 文件存储


                // When the confirmation form asked for it, the unencrypted file is checked with
                // CheckBS the way an opening would read it, and any message stops the run before
                // saving.
                if (IsNeedCheckBS_Tmp)
                {
                    string retB = CheckBS(Tou_UnMi, BiaoShuManage.GenType.Kb);
                    if (!String.IsNullOrEmpty(retB))
                    {
                        MsgBox.ShowError("标书校验失败：" + retB);
                        return;
                    }
                }
                #region 存储文件

                // Existing outputs are deleted so the File.Copy calls below do not throw.
                if (File.Exists(savePath + "\\" + gcMC + "(加密)" + toufilename))
                {
                    File.Delete(savePath + "\\" + gcMC + "(加密)" + toufilename);
                }
                if (File.Exists(savePath + "\\" + gcMC + "(不加密)" + toufilename_NJM))
                {
                    File.Delete(savePath + "\\" + gcMC + "(不加密)" + toufilename_NJM);
                }
                #endregion

                #region 计算MD5
                // Hashes taken before and after copying must match for both files. If no encrypted
                // file exists, both encrypted hashes stay "" and compare equal. Any mismatch
                // deletes the copies, logs all four hashes and stops.
                string earlierEncryptMD5 = "";
                if (File.Exists(Tou_Encrypt))
                {
                    earlierEncryptMD5 = AlvoRioCA.HashFile(Tou_Encrypt);
                }
                string earlierNoEncryptMD5 = AlvoRioCA.HashFile(Tou_UnMi);
                #endregion
                string EncryptPath = "";
                string OldVerPath = "";
                string OldVerQmPath = "";
                string NoEncryptPath = "";
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    File.Copy(Tou_Encrypt, savePath + "\\" + gcMC + "(加密)" + toufilename);

                    EncryptPath = savePath + "\\" + gcMC + "(加密)" + toufilename;

                }
                File.Copy(Tou_UnMi, savePath + "\\" + gcMC + "(不加密)" + toufilename_NJM);
                NoEncryptPath = savePath + "\\" + gcMC + "(不加密)" + toufilename_NJM;


                string newEncryptMD5 = "";
                if (File.Exists(savePath + "\\" + gcMC + "(加密)" + toufilename))
                {
                    newEncryptMD5 = AlvoRioCA.HashFile(savePath + "\\" + gcMC + "(加密)" + toufilename);
                }
                string newNoEncryptMD5 = AlvoRioCA.HashFile(savePath + "\\" + gcMC + "(不加密)" + toufilename_NJM);

                if (earlierEncryptMD5 != newEncryptMD5 ||
                    earlierNoEncryptMD5 != newNoEncryptMD5)
                {
                    if (File.Exists(savePath + "\\" + gcMC + "(加密)" + toufilename))
                    {
                        File.Delete(savePath + "\\" + gcMC + "(加密)" + toufilename);
                    }
                    File.Delete(savePath + "\\" + gcMC + "(不加密)" + toufilename_NJM);
                    Golobal.Log.Error("文件生成出错!\r\n复制到指定目录时失败，原md5:" + earlierEncryptMD5 + "和" + earlierNoEncryptMD5 + " 复制后md5:" + newEncryptMD5 + "和" + newNoEncryptMD5);
                    MsgBox.ShowError("文件生成出错，请重新生成!\r\n复制到指定目录时失败");
                    return;
                }

                #region 上传备份文件

                #region 上传
                // The saved paths are pushed to the bid appliance context. The two old-version
                // paths are always empty here.
                TBContext.TalmeLiaContext.PushTBFilesPath(TBContext.ProjectFileInfo.CurrentProject.CreateGuid, NoEncryptPath, EncryptPath, OldVerPath, OldVerQmPath);
                #endregion
                #endregion


                MsgBox.ShowInformation("文件生成成功!");

                // Explorer opens with the unencrypted copy selected.
                System.Diagnostics.Process.Start("Explorer", "/select," + savePath + "\\" + gcMC + "(不加密)" + toufilename_NJM);
                #endregion
            }
            catch (System.Exception ex)
            {
                // Exceptions, including the validation failure thrown above, are logged and shown
                // with their message.
                Golobal.Log.Error("生成失败", ex);
                MsgBox.ShowError("生成失败:" + ex.Message);
                TBContext.FireProcessEnd();
            }
            finally
            {
                RefreshPage();
                HideOpaqueLayer();
            }
        }

        public override bool OnPrepareClose()
        {
            return base.OnPrepareClose();
        }

        /// <summary>
        /// 预览标书
        /// </summary>
        protected override void ViewBSFile()
        {
            // lock(this) serialises previews on this control instance.
            lock (this)
            {
                DataView dv = GetListData();
                // The preview runs only Check1 and Check2, not Check3 or the signature count.
                if (!Check1(dv))
                {
                    return;
                }
                if (!Check2(dv))
                {
                    return;
                }
                string fileName = "投标文件(预览).pdf";

                TBContext.FireInitProcessBar("准备预览标书", 0, 100, ProcessEventArgs.SowType.Stm, false);


                TBContext.FireDoProcess("自动生成标书文件目录...", 40);
                // A generated table-of-contents PDF goes first as "目录" with id 0. Each list row's
                // PDF then follows with its row index, in an XML list that the merger reads.
                string bsMLFile = GenDirectoryPDFFile(dv);
                TBContext.FireDoProcess("文件转换准备中...", 60);
                string strFile = "<files>";
                if (File.Exists(bsMLFile))
                {
                    strFile += "<file id='" + 0 + "' bname='目录'>" + bsMLFile + "</file>";
                }
                for (int i = 0; i < dv.Count; i++)
                {
                    string path = TBContext.ProjectFileInfo.GetPDFFile(dv[i]["RealName"].ToString(), dv[i]["FileCatalog"].ToString());
                    strFile += "<file id='" + i + "' bname='" + dv[i]["RealName"] + "'>" + path + "</file>";
                }
                strFile += "</files>";
                TBContext.FireDoProcess("文件转换PDF格式中，请耐心等待...", 70);
                string strToSavePdfFile = TBContext.TemplateTmpPath + fileName;

                #region 新的合并处理方式

                // PdfOpenType "3", "9" or "38" uses MergePDFWidhQZandLog, and any other value uses
                // MergePDF. A non-empty result shows tip GZ012 and returns without setting
                // retViewBs[0]. On success, a note about what the preview leaves out is stored in
                // retViewBs[1].
                if (TBContext.BasicDB.PdfOpenType == "3" || TBContext.BasicDB.PdfOpenType == "9" || TBContext.BasicDB.PdfOpenType == "38")
                {
                    string msg = MergePdfFiles.MergePDFWidhQZandLog(strToSavePdfFile, strFile, false, true);


                    if (!string.IsNullOrEmpty(msg))
                    {
                        MsgTips frmTips = new MsgTips("GZ012", new Dictionary<string, string>()
                    {
                        { "Message", msg},
                        {"_solutionTitle", "解决方法：" }
                    });
                        frmTips.ShowDialog();
                        TBContext.FireDoProcess("", 100);
                        return;
                    }
                    else
                    {
                        retViewBs[1] = "此处预览将不会显示图纸文件，不会影响正常投标。";

                    }
                }
                else
                {
                    string msg = MergePdfFiles.MergePDF(strToSavePdfFile, strFile, false, true);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        MsgTips frmTips = new MsgTips("GZ012", new Dictionary<string, string>()
                    {
                        { "Message", msg},
                        {"_solutionTitle", "解决方法：" }
                    });
                        frmTips.ShowDialog();
                        TBContext.FireDoProcess("", 100);

                        return;
                    }
                    else
                    {
                        retViewBs[1] = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";

                    }
                }
                #endregion


                TBContext.FireDoProcess("文件保存中...", 80);

                // After removing any old copy, the merged PDF is copied to TemplateSavaPath, while
                // retViewBs[0] receives the temporary path.
                TorveRex.Bizlogic.Common.FileOpi.Delete(TBContext.TemplateSavaPath + fileName);
                TBContext.FileOpi.Copy(strToSavePdfFile, TBContext.TemplateSavaPath + fileName);
                TBContext.FireDoProcess("文件合并完成", 100);

                retViewBs[0] = strToSavePdfFile;


            }
        }
    }
}
