/*
 * Runs the bid-file generation flow for this screen by overriding two hooks of the base generator
 * form. The click handler runs a fixed series of checks and stops at the first one that fails. It
 * then collects options from a confirmation dialog and reads the certificate from the CA lock.
 * Next it builds one or two XML bid files, and when a certificate is present and IsNeedJM() allows
 * it, signs them, verifies them and encrypts them with the tenderer's public key. The plain and
 * encrypted files are copied into a backup folder and then into a folder the user picks, and each
 * copy is checked against the hash of its source.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using AlvorioWinLib.Common;
using NorvoBex;
using System.Threading;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.UI;
using TorveRex.Bizlogic.ZTBException;
using TorveRex.UI.Authorize;
using ComFunction = TorveRex.Bizlogic.ComFunction;
namespace TorveRex.UI.ObmeTor
{
    /// <summary>
    /// 标书生成界面
    /// </summary>
    [TBUIAttribute("-100", true)]
    public class GenTouBiaoFile : TorveRex.UI.GenBiaoShu.GenTouBiaoFile
    {
        /// <summary>
        /// Shows the confirmation dialog and passes back the options the user chose. All four ref
        /// values are reset first, so if the user cancels, the caller gets false flags and a null
        /// KBYLB. The dialog's values are copied out only when it returns OK. The PDF link list
        /// that Check3 produced is handed to the dialog.
        /// </summary>
        protected override bool ShowConvertFrm(ref bool IsRegistCert, ref DataTable KBYLB, ref bool IsNeedCheckBS, ref bool IsLimitBS, List<string> lstPdfLinks)
        {
            IsRegistCert = false;
            IsNeedCheckBS = false;
            IsLimitBS = false;
            KBYLB = null;
            // The form is made TopMost so it stays above the opaque layer that pStepGen_Click puts
            // over the main panel.
            BiaoShuInfoConfirm frm = new BiaoShuInfoConfirm();
            frm.TopMost = true;
            frm.TBContext = TBContext;
            frm.lstPdfLinks=lstPdfLinks;
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // Copied only after OK, so a cancelled dialog never leaves partial values behind.
            KBYLB = frm.KBYLB;
            IsRegistCert = frm.IsRegistCert;
            IsNeedCheckBS = frm.IsNeedCheckBS;
            IsLimitBS = frm.IsLimitBS;
            return true;
        }
		
		/// <summary>
		/// Handles the generate step, which runs in order: checks, confirmation dialog, certificate
		/// read, XML build, optional sign and encrypt, backup copies, copies to the chosen folder,
		/// and hash comparison. Every early return before the try block calls HideOpaqueLayer
		/// itself. Returns inside the try rely on the finally block, which always refreshes the
		/// page and removes the layer.
		/// </summary>
		protected override void pStepGen_Click(object sender, EventArgs e)
        {
            // Covers the main panel for the whole run. Every exit path must hide this layer again,
            // or the form stays blocked.
            ShowOpaqueLayer(mainPanel, 125, true);
            string fileerr = ComFunction.GetRepositoryFile();
            // A message from GetRepositoryFile is only shown to the user. Generation carries on
            // after it.
            if (!String.IsNullOrEmpty(fileerr))
            {
                MsgBox.ShowInformation(fileerr);
            }

            // The check stages move the progress bar to 20, 40, 60, 80 and 99. Each failing stage
            // closes the bar and the layer before it returns.
            TBContext.FireInitProcessBar("文件检测中，请稍后....", 0, 100, ProcessEventArgs.SowType.TIME, false);
            // Filled by Check3 and later passed to the confirmation dialog.
            List<string> lstPdfLinks = null;
            DataView dv = GetListData();
            TBContext.FireDoProcess("检测文件是否完成", 20);
            Golobal.Log.Info("检测文件是否完成");
            if (!Check1(dv))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            TBContext.FireDoProcess("检测是否转PDF", 40);
            Golobal.Log.Info("检测是否转PDF");
            if (!Check2(dv))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            TBContext.FireDoProcess("检测PDF超链接是否正常", 60);
            Golobal.Log.Info("检测PDF超链接是否正常");
            // Check3 is the only check that produces data used later: the PDF link list.
            if (!Check3(dv, out lstPdfLinks))
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }
            
            TBContext.FireDoProcess("检测PDF文件中是否存在章", 80);
            Golobal.Log.Info("检测PDF文件中是否存在章");
            if (!CheckSignCount())
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            TBContext.FireDoProcess("检测投标文件菜单是否符合招标文件要求", 99);
            Golobal.Log.Info("检测投标文件菜单是否符合招标文件要求");
            if (!CheckTBFileForm())
            {
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            // The check progress bar is closed before the modal dialog opens, and a new bar is
            // started inside the try block.
            TBContext.FireProcessEnd();
            bool IsRegistCert = false;
            bool IsNeedCheckBS = false;
            bool IsLimitBS = false;
            DataTable KBYLB = null;
            // A cancelled dialog ends the run here, and nothing has been written to disk yet.
            if (!ShowConvertFrm(ref IsRegistCert, ref KBYLB, ref IsNeedCheckBS, ref IsLimitBS,lstPdfLinks))
            {
                HideOpaqueLayer();
                return;
            }

            // A failed Check5 blocks generation only when the dialog set IsLimitBS. Otherwise the
            // run continues.
            if (!Check5(dv) && IsLimitBS)
            {
                HideOpaqueLayer();
                return;
            }
            
            // When true, the project is built as two XML files: an economic one at path1 and a
            // technical one at path2. When false, only path1 is built.
            bool isTowEnv = IXSXF();
            string gcmc = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC);
            string gcbh = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
            // For a filter such as ".abc", the three suffixes become ".abcTF" for encrypted files,
            // ".nabcTF" for plain files and ".tabcTF" for the separate encrypted technical file.
            string SaveFileName = TBContext.BasicDB.FileFilter + "TF";
            string SaveFileName2 = TBContext.BasicDB.FileFilter.Replace(".", ".n") + "TF";
            string SaveFileName3 = ".t" + TBContext.BasicDB.FileFilter.Replace(".", "") + "TF";
            // Only the first two suffixes switch from TF to SF. SaveFileName3 keeps TF.
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                SaveFileName2 = SaveFileName2.Replace("TF", "SF");
                SaveFileName = SaveFileName.Replace("TF", "SF");
            }
            // The backup folder sits under the application folder and is named after the cleaned
            // project number, so each project gets its own backup.
            string WorkPath = Application.StartupPath + "\\标书备份\\" + gcbh;
            DirectoryOpi.Exists(WorkPath, true);

            // Old backups are deleted first because the File.Copy calls below do not overwrite. An
            // existing target would make them throw.
            FileOpi.Delete(WorkPath + "\\" + gcmc + "(不加密)" + SaveFileName2);
            FileOpi.Delete(WorkPath + "\\" + gcmc +  SaveFileName);
            FileOpi.Delete(WorkPath + "\\" + gcmc + "(不加密经济标)" + SaveFileName2);
            FileOpi.Delete(WorkPath + "\\" + gcmc + "(不加密技术标)" + SaveFileName2);
            FileOpi.Delete(WorkPath + "\\" + gcmc + "(加密经济标)" + SaveFileName);
            FileOpi.Delete(WorkPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3);
           
            try
            {
                
                TBContext.FireInitProcessBar("文件生成中，请稍候....", 0, 100, ProcessEventArgs.SowType.TIME, false);
                
                // Asks the CA component for the serial number, unit name and certificate content
                // in one request, joined with ★. The dialog's IsRegistCert value is forwarded as
                // IsNeedRegistCert.
                CaCerInfo certInfo = new ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertSN★GetCertUnitName★GetCertConext", new Dictionary<string, string> { { "IsNeedRegistCert", IsRegistCert.ToString() } });
                // A certificate error ends the run. The return inside try still reaches the
                // finally block, which hides the layer.
                if (!string.IsNullOrEmpty(certInfo.ErrorInfo))
                {
                    AlvorioWinLib.Common.MsgBox.ShowError(certInfo.ErrorInfo);
                    TBContext.FireProcessEnd();
                    return;
                }
                //检验锁单位名称是否与一体机单位名称一致
                if (TBContext.TalmeLiaContext.IsInstallTalmeLia())
                {
                    string installCompanyName = TBContext.TalmeLiaContext.GetCompanyName();
                    // When the TalmeLia context reports an installation, its company name must
                    // exactly match the certificate's unit name. An empty installed name also
                    // blocks generation.
                    if (string.IsNullOrEmpty(installCompanyName) || !installCompanyName.Equals(certInfo.CertUnitName))
                    {
                        Golobal.Log.Error("当前投标单位非投标一体机注册单位，无法生成文件！一体机：" + installCompanyName + ";CA锁：" + certInfo.CertUnitName);
                        AlvorioWinLib.Common.MsgBox.ShowError("当前投标单位非投标一体机注册单位，无法生成文件！\r\n一体机单位名称为：" + installCompanyName + "\r\n当前CA锁单位名称为：" + certInfo.CertUnitName);
                        TBContext.FireProcessEnd();
                        return;
                    }
                }
                string CertSN =certInfo.CertSN;
                // A missing serial number means there is no usable lock. For projects where IsZGYS
                // is 1 this question is skipped, and the run continues without encryption.
                if (string.IsNullOrEmpty(CertSN) && TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
                {
                    if (!AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo("未检测到CA锁，将无法生成加密文件！是否继续？"))
                    {
                        TBContext.FireProcessEnd();
                        return;
                    }
                }
                // A missing bidder name, or the placeholder "none" or " ", is replaced with the
                // certificate's unit name.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none" || TBContext.TBDW == " ")
                {
                    TBContext.TBDW = certInfo.CertUnitName;
                }
                // This flag, together with IsNeedJM(), decides whether the signing and encryption
                // branch and all encrypted copies below take place.
                TBContext.IsHaveCAZhengShu = !String.IsNullOrEmpty(CertSN);
                /********************开始生成标书**************************/
                //初始化标书
                string path1 = TBContext.TemplatePath + "\\TB.xml";
                // Old XML outputs are deleted so that a later File.Exists(path2) reflects only
                // this run.
                FileOpi.Delete(path1);
                string path2 = TBContext.TemplatePath + "\\TB2.xml";
                FileOpi.Delete(path2);
                // This applies only if the certificate's unit name was empty as well. The name
                // then falls back to " " when there is no certificate.
                if (String.IsNullOrEmpty(TBContext.TBDW))
                {
                    if (TBContext.IsHaveCAZhengShu)
                    {
                        TBContext.TBDW = certInfo.CertUnitName;
                    }
                    else
                    {
                        TBContext.TBDW = " ";
                    }
                }
                // temp_TB is recreated empty for every run.
                string tbPath = TBContext.TemplatePath + "\\temp_TB";
                if (Directory.Exists(tbPath))
                {
                    Directory.Delete(tbPath, true);
                }
                Directory.CreateDirectory(tbPath);
                string fileGLGuid = "";
                string fileGLGuid2 = "";
                if (isTowEnv)
                {
                    // genType must be set before each CreatXMLFiles call, because it selects which
                    // part is written. Each call returns the GUID that is later passed to
                    // encryption as FileGLGuid.
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.Eco;
                    fileGLGuid = TBContext.BiaoShuManage.CreatXMLFiles(path1, KBYLB);

                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.Tech;
                    fileGLGuid2 = TBContext.BiaoShuManage.CreatXMLFiles(path2, KBYLB);
                }
                else
                {
                    TBContext.BiaoShuManage.genType = BiaoShuManage.GenType.One;
                    fileGLGuid = TBContext.BiaoShuManage.CreatXMLFiles(path1, KBYLB);
                }
                
                //XSD校验
                TBContext.FireDoProcess("XSD校验", 55);
                /********************标书生成完毕**************************/
                string JMPath = "";
                string JMPath1 = "";
                // Signing and encryption run only with a certificate and when IsNeedJM() returns
                // true. Otherwise only plain files are produced.
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    // A bidder name shorter than five characters shows tip GZ007. Only OK lets
                    // generation continue.
                    if (TBContext.TBDW.Length < 5)
                    {
                        MsgTips _MsgTips = new TorveRex.Bizlogic.MsgTips("GZ007", new Dictionary<string, string>() { { "TBDW", TBContext.TBDW }, { "_solutionTitle", "具体步骤：" } });
                        DialogResult dRes = _MsgTips.ShowDialog();
                        if (dRes != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    JMPath = TBContext.TemplatePath + "\\TB(加密).xml";
                    JMPath1 = TBContext.TemplatePath + "\\TB技术标(加密).xml";
                    FileOpi.Delete(JMPath);
                    // Signs path1 with SHA-256, then checks the signature against the certificate
                    // content from the lock. An empty signature or any verify result other than
                    // "1" aborts through a NorvoBexException.
                    string signData = AlvoRioCA.SignFile(path1, AlvorioCAType.EpCreateTBFileHashMode.myEpCreateTBFileHashModeSHA256);
                    if (string.IsNullOrEmpty(signData))
                    {
                        throw new NorvoBexException("请选择签名证书！");
                    }
                    string enCertString = certInfo.CertConext;
                    if (AlvoRioCA.FileVerify(path1, enCertString, signData, 0, "", 0, 0) != "1")
                    {
                        throw new NorvoBexException("验证签名失败，请重新生成投标文件！");
                    }

                    string ZBRcerPath = TBContext.TemplatePath + "\\ZBRcer.cer";
                    FileOpi.Delete(ZBRcerPath);
                    
                    // dv is reused here to read the tenderer's encryption public key from the
                    // first row of ZBRPubKey. That DER value is base64-encoded, stripped of
                    // carriage returns and spaces, and wrapped in PEM certificate markers in
                    // ZBRcer.cer.
                    dv = TBContext.ProjectFileInfo.ExecuteDataView("select ZBREncryptPubKey from ZBRPubKey"); 
                    string certCotext = Convert.ToBase64String(dv[0][0] as byte[]);
                    certCotext = certCotext.Replace('\r', ' ');
                    certCotext = certCotext.Replace(" ", "");
                    string oPubicKeyCertBase64 = "-----BEGIN CERTIFICATE-----" + "\r\n" + certCotext + "\r\n-----END CERTIFICATE-----";
                    File.WriteAllText(ZBRcerPath, oPubicKeyCertBase64);
                    //检测文件大小
                    long fileLen = new FileInfo(path1).Length;
                    if ((fileLen >= 52428800) & (fileLen < 104857600))
                    {
                        MsgTips _MsgTips = new TorveRex.Bizlogic.MsgTips("GZ001", new Dictionary<string, string>() { { "FileSize", "50" } });
                        DialogResult dRes = _MsgTips.ShowDialog();
                        if (dRes != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    if ((fileLen >= 104857600) & (fileLen < 157286400))
                    {
                        MsgTips _MsgTips = new TorveRex.Bizlogic.MsgTips("GZ001", new Dictionary<string, string>() { { "FileSize", "100" } });
                        DialogResult dRes = _MsgTips.ShowDialog();
                        if (dRes != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    if ((fileLen >= 157286400) & (fileLen < 209715200))
                    {
                        MsgTips _MsgTips = new TorveRex.Bizlogic.MsgTips("GZ001", new Dictionary<string, string>() { { "FileSize", "150" } });
                        DialogResult dRes = _MsgTips.ShowDialog();
                        if (dRes != DialogResult.OK)
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    if (fileLen >= 209715200)
                    {
                        MsgBox.ShowInformation("文件大于200M，无法继续生成！请裁剪后生成");
                        TBContext.FireProcessEnd();
                        return;
                    }

                    TBContext.FireDoProcess("文件加密", 60);
                    // Routes the CA component's progress events to ImportProgressBar while
                    // encryption runs.
                    CABase.importProcess += new CABase.ProcessHandle(ImportProgressBar);
                    string version = TorveRex.Bizlogic.@global.BasicDB.Instance.BanBenHao;
                    // The version number and its hash are passed into every CreateLastTBFile call.
                    string versionHash = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(version));

                    string strBiaoduanNo = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
                    // The bid section name is cleaned with ReplaceZhunYiFileName, and "m³" is
                    // spelled out as 立方米 before it is embedded.
                    string strBiaoduanName = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC).Replace("m³", "立方米");
                    string createResult = "";
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                       // For projects where IsZGYS is 1, path1 alone is encrypted into JMPath,
                       // with -1 passed in place of the JiaMi setting.
                       createResult= AlvoRioCA.CreateLastTBFile(path1, JMPath, ZBRcerPath, -1, 0, TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, fileGLGuid, strBiaoduanNo, strBiaoduanName, TBContext.BasicDB.DataFileVersion.Replace("V", ""), version, versionHash);
                    }
                    else
                    {
                        if (isTowEnv)
                        {
                           
                            // With TBFileCount "1", both XML paths and both GUIDs are joined with
                            // "*_@_#" and encrypted together into a single JMPath.
                            if (TBContext.BasicDB.TBFileCount == "1")
                            {
                                createResult = AlvoRioCA.CreateLastTBFile(path2 + "*_@_#" + path1, 2, JMPath, ZBRcerPath, TorveRex.Bizlogic.@global.BasicDB.Instance.JiaMi, 0, TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, fileGLGuid2 + "*_@_#" + fileGLGuid, strBiaoduanNo, strBiaoduanName, TBContext.BasicDB.DataFileVersion.Replace("V", ""), version, versionHash);
                            }
                            else if (TBContext.BasicDB.TBFileCount == "2")
                            {
                                // With TBFileCount "2", the technical file is encrypted into
                                // JMPath1 first. If that file is missing, the result is forced to
                                // "0", so the economic encryption into JMPath is skipped and the
                                // failure is thrown below.
                                createResult = AlvoRioCA.CreateLastTBFile(path2, JMPath1, ZBRcerPath, TorveRex.Bizlogic.@global.BasicDB.Instance.JiaMi, 0, TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, fileGLGuid2 + "*_@_#" + fileGLGuid, strBiaoduanNo, strBiaoduanName, TBContext.BasicDB.DataFileVersion.Replace("V", ""), version, versionHash);
                                if (!File.Exists(JMPath1))
                                {
                                    createResult = "0";
                                }
                                if (createResult != "0")
                                {
                                    createResult = AlvoRioCA.CreateLastTBFile(path1, JMPath, ZBRcerPath, TorveRex.Bizlogic.@global.BasicDB.Instance.JiaMi, 0, TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, fileGLGuid2 + "*_@_#" + fileGLGuid, strBiaoduanNo, strBiaoduanName, TBContext.BasicDB.DataFileVersion.Replace("V", ""), version, versionHash);
                                }
                            }
                           
                        }
                        else
                        {
                            createResult = AlvoRioCA.CreateLastTBFile(path1, JMPath, ZBRcerPath, TorveRex.Bizlogic.@global.BasicDB.Instance.JiaMi, 0, TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, fileGLGuid, strBiaoduanNo, strBiaoduanName, TBContext.BasicDB.DataFileVersion.Replace("V", ""), version, versionHash);
                        }
                    }
                   // "0" marks failure. This also covers the forced "0" set above.
                   if (createResult == "0")
                    {
                        Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：" + createResult);//返回值为接口说明的失败Code时，打印Log
                        throw new NorvoBexException("生成最终加密投标文件XML失败！");
                    }

                    // A success code without an output file still counts as failure. Before
                    // throwing, the parameters used are written to gen.xml beside the template
                    // files.
                    if (File.Exists(JMPath) == false)
                    {
                        string strXml = "<genconfig>\r\n<cfg Name='strOrgFilePath'>TB.xml</cfg>\r\n" +
                                        "<cfg Name='strTBFilePath'>TB(加密).xml</cfg>\r\n" +
                                        "<cfg Name='strCertPath'>ZBRcer.cer</cfg>\r\n" +
                                        "<cfg Name='intCryptType'>" + TorveRex.Bizlogic.@global.BasicDB.Instance.JiaMi + "</cfg>\r\n" +
                                        "<cfg Name='nDigest'>0</cfg>\r\n" +
                                        "<cfg Name='TBFileGuid'>" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "</cfg>\r\n" +
                                        "<cfg Name='FileGLGuid'>" + fileGLGuid + "</cfg>\r\n" +
                                        "<cfg Name='strBiaoDuanNo'>" + strBiaoduanNo + "</cfg>\r\n" +
                                        "<cfg Name='strBiaoDuanName'>" + strBiaoduanName + "</cfg>\r\n" +
                                        "<cfg Name='strVersion'>" + TBContext.BasicDB.DataFileVersion.Replace("V", "") + "</cfg>\r\n" +
                                        "</genconfig>";
                        string xmlpath = TBContext.TemplatePath + "\\gen.xml";
                        FileOpi.Delete(xmlpath);
                        File.WriteAllText(xmlpath, strXml, System.Text.Encoding.UTF8);//写入xml配置文件

                        Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：null");//返回值为接口说明的失败Code时，打印Log
                        throw new NorvoBexException("生成最终加密投标文件XML失败：未找到生成后的加密文件");
                    }
                   //循环判断锁文件是否被关闭再进行下一步文件生成。
                    while (true)
                    {
                        if (ComFunction.IsFileOpen(JMPath))
                        {
                            System.Threading.Thread.Sleep(2000);
                        }
                        else
                        {
                            break;
                        }
                    }
                    //投标文件生成后自动校验XML文件是否符合XSD格式。
                    string xsdResult = ComFunction.CheckGenTBXML(TBContext, JMPath, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                    if (!string.IsNullOrEmpty(xsdResult))
                    {
                        // Long results are cut for the message box; for example, a 450-character
                        // result shows its first 300 characters followed by "...".
                        if (xsdResult.Length > 300)
                        {
                            xsdResult = xsdResult.Substring(0, 300) + "...";
                        }
                        // This is a plain Exception, not a NorvoBexException, so the catch block
                        // logs it, shows it and clears the backup folder.
                        throw new Exception("生成的投标文件存在问题:\r\n" + xsdResult);
                    }
                }
                

                // The encryption IV and key stored in ProjectInfor are set to null after each run,
                // whether or not encryption took place.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set EncryptIV=null,EncryptKey=null");//删除生成标书的密钥信息
 
                TBContext.FireDoProcess("文件生成成功", 100);
                TBContext.FireProcessEnd();
                // Plain copies always go to the backup folder. The two-file layout stores the
                // technical XML and the economic XML under separate names.
                if (isTowEnv)
                {
                    File.Copy(path2, WorkPath + "\\" +gcmc+ "(不加密技术标)" + SaveFileName2);
                    File.Copy(path1, WorkPath + "\\" +  gcmc + "(不加密经济标)" + SaveFileName2);
                }
                else
                {
                    File.Copy(path1, WorkPath + "\\" + gcmc + "(不加密)" + SaveFileName2);
                }
                
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    // Separate encrypted backups exist only for the two-file layout with
                    // TBFileCount "2". The other cases have one encrypted file, saved without a
                    // label.
                    if (isTowEnv && TBContext.BasicDB.TBFileCount == "2")
                    {
                        File.Copy(JMPath, WorkPath + "\\" + gcmc + "(加密经济标)" + SaveFileName);//'生成加密标书文件
                        // CheckTBREncrpt runs on each backup copy right after it is made.
                        CheckTBREncrpt(WorkPath + "\\" + gcmc + "(加密经济标)" + SaveFileName);
                        
                        File.Copy(JMPath1, WorkPath + "\\" +  gcmc + "(加密技术标)" + SaveFileName3);//'生成加密标书文件
                        CheckTBREncrpt(WorkPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3);
                    }
                    else
                    {
                        File.Copy(JMPath, WorkPath + "\\" +  gcmc + SaveFileName);//'生成加密标书文件
                        CheckTBREncrpt(WorkPath + "\\" + gcmc + SaveFileName);
                    }
                }
                // In U open mode, the folder dialog is skipped because the || short-circuits. The
                // output then goes to the folder of the project file instead of the dialog's
                // selection.
                if (TBContext.OpenModel == TBContext.OCType.U || dlgSaveTBFile.ShowDialog() == DialogResult.OK)
                {
                    string SelectedPath = dlgSaveTBFile.SelectedPath;
                    if (TBContext.OpenModel == TBContext.OCType.U)
                    {
                        SelectedPath = Path.GetDirectoryName(TBContext.ProjectFilePathName);
                    }
                    //再校验标书格式
                    if (IsNeedCheckBS)
                    {
                        // path1 is checked as the economic part. path2 is checked only if this run
                        // created it and the first check passed.
                        string checkResult = CheckBS(path1, BiaoShuManage.GenType.Eco);
                        if (File.Exists(path2) && String.IsNullOrEmpty(checkResult) )
                        {
                            checkResult = CheckBS(path2, BiaoShuManage.GenType.Tech);
                        }
                        if (!string.IsNullOrEmpty(checkResult))
                        {
                            AlvorioWinLib.Common.MsgBox.ShowError("标书校验失败：" + checkResult);
                            // A format failure clears the backup folder and ends the run. No file
                            // has been copied into SelectedPath yet at this point.
                            DirectoryOpi.TruncateDirPath(Application.StartupPath + "\\标书备份\\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH), false);
                            return;
                        }
                    }
                    
                    // Every possible output name is deleted from the target folder, so the copies
                    // below do not fail and no file from an earlier run remains.
                    FileOpi.Delete(SelectedPath + "\\" + gcmc + "(加密经济标)" + SaveFileName);
                    FileOpi.Delete(SelectedPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3);
                    FileOpi.Delete(SelectedPath + "\\" + gcmc + "(不加密经济标)" + SaveFileName2);
                    FileOpi.Delete(SelectedPath + "\\" + gcmc + "(不加密技术标)" + SaveFileName2);
                    FileOpi.Delete(SelectedPath + "\\" + gcmc + "(加密)" + SaveFileName);
                    FileOpi.Delete(SelectedPath + "\\" + gcmc + "(不加密)" + SaveFileName2);

                    //标书文件复制前校验
                    string oldmd5 = "";
                    // The source hashes are taken before copying. With no encryption, JMPath is
                    // "", File.Exists is false, and oldmd5 stays empty.
                    if (File.Exists(JMPath))
                    {
                        oldmd5 = FileOpi.HashFile(JMPath);
                    }
                    string oldmd52 = "";
                    string oldmd53 = "";
                    string oldmd54 = "";
                    if (isTowEnv)
                    {
                        if (TBContext.BasicDB.TBFileCount == "2")
                        {
                            if (File.Exists(JMPath1))
                            {
                                oldmd52 = FileOpi.HashFile(JMPath1);
                            }
                        }
                        // In the two-file layout, oldmd53 and oldmd54 hold the plain economic and
                        // plain technical hashes. In the single layout they stay empty, and
                        // oldmd52 holds the plain file's hash.
                        oldmd53 = FileOpi.HashFile(path1);
                        oldmd54 = FileOpi.HashFile(path2);
                    }
                    else
                    {
                        oldmd52 = FileOpi.HashFile(path1);
                    }
                    string TBFiles = "";
                    string JMFiles = "";
                    string TBFile = "";
                    string JMFile = "";
                    if (isTowEnv)
                    {
                        if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            if (TBContext.BasicDB.TBFileCount == "1")
                            {
                                File.Copy(JMPath, SelectedPath + "\\" +gcmc  + "(加密)" + SaveFileName);
                                JMFiles = SelectedPath + "\\" +gcmc  + "(加密)" + SaveFileName;
                            }
                            else if (TBContext.BasicDB.TBFileCount == "2")
                            {
                                File.Copy(JMPath, SelectedPath + "\\" + gcmc + "(加密经济标)" + SaveFileName);
                                File.Copy(JMPath1, SelectedPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3);
                                JMFiles = SelectedPath + "\\" + gcmc + "(加密经济标)" + SaveFileName;
                                JMFile = SelectedPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3;
                            }
                        }
                        
                        File.Copy(path1, SelectedPath + "\\" + gcmc +"(不加密经济标)"+ SaveFileName2);
                        File.Copy(path2, SelectedPath + "\\" + gcmc + "(不加密技术标)" + SaveFileName2);
                        TBFiles = SelectedPath + "\\" + gcmc + "(不加密经济标)" + SaveFileName2;
                        TBFile = SelectedPath + "\\" + gcmc + "(不加密技术标)" + SaveFileName2;
                    }
                    else
                    {
                        if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                        {
                            File.Copy(JMPath, SelectedPath + "\\" + gcmc + "(加密)" + SaveFileName);
                            JMFiles = SelectedPath + "\\" + gcmc + "(加密)" + SaveFileName;
                        }
                        File.Copy(path1, SelectedPath + "\\" + gcmc + "(不加密)" + SaveFileName2);
                        TBFiles = SelectedPath + "\\" + gcmc + "(不加密)" + SaveFileName2;
                    }
                    // Passes the project GUID and the copied paths to the TalmeLia context. The
                    // encrypted path arguments stay empty when nothing was encrypted.
                    TBContext.TalmeLiaContext.PushTBFilesPath(TBContext.ProjectFileInfo.CurrentProject.CreateGuid, TBFiles, JMFiles, TBFile, JMFile);

                    string tbfilepath1, tbfilepath2, jmfilepath1, jmfilepath2;
                    //双阶段
                    tbfilepath1 = "";
                    jmfilepath1 = "";
                    tbfilepath2 = "";
                    jmfilepath2 = "";
                    // The destination hashes are placed to line up with the source hashes. In the
                    // two-file case: encrypted economic or combined, encrypted technical, plain
                    // economic, plain technical.
                    if (isTowEnv)
                    {
                        if (TBContext.BasicDB.TBFileCount == "1")
                        {
                            if (File.Exists(SelectedPath + "\\" + gcmc + "(加密)" + SaveFileName))
                            {
                                jmfilepath1 = FileOpi.HashFile(SelectedPath + "\\" + gcmc + "(加密)" + SaveFileName);
                            }
                            if (File.Exists(SelectedPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3))
                            {
                                jmfilepath2 = FileOpi.HashFile(SelectedPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3);
                            }
                        }
                        else if (TBContext.BasicDB.TBFileCount == "2")
                        {
                            if (File.Exists(SelectedPath + "\\" + gcmc + "(加密经济标)" + SaveFileName))
                            {
                                jmfilepath1 = FileOpi.HashFile(SelectedPath + "\\" + gcmc + "(加密经济标)" + SaveFileName);
                            }
                            if (File.Exists(SelectedPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3))
                            {
                                jmfilepath2 = FileOpi.HashFile(SelectedPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3);
                            }
                        }
                        tbfilepath1 = FileOpi.HashFile(SelectedPath + "\\" + gcmc  + "(不加密经济标)" + SaveFileName2);
                        tbfilepath2 = FileOpi.HashFile(SelectedPath + "\\" + gcmc  + "(不加密技术标)" + SaveFileName2);
                    }
                    //单阶段
                    else
                    {
                        // In the single layout, jmfilepath2 holds the plain copy's hash so that it
                        // lines up with oldmd52, which holds the hash of path1.
                        if (File.Exists(SelectedPath + "\\" + gcmc  + "(加密)" + SaveFileName))
                        {
                            jmfilepath1 = FileOpi.HashFile(SelectedPath + "\\" + gcmc  + "(加密)" + SaveFileName);
                        }
                        jmfilepath2 = FileOpi.HashFile(SelectedPath + "\\" + gcmc + "(不加密)" + SaveFileName2);
                    }

                    // Any mismatch, including a source that has a hash but no copied file, deletes
                    // all six possible output names from SelectedPath, logs the hashes and stops.
                    // For example, if the plain copy's hash differs from oldmd52, every output is
                    // removed.
                    if (oldmd5 != jmfilepath1 || oldmd52 != jmfilepath2 || oldmd53 != tbfilepath1 || oldmd54 != tbfilepath2)
                    {

                        FileOpi.Delete(SelectedPath + "\\" + gcmc+ "(不加密)" + SaveFileName2);
                        FileOpi.Delete(SelectedPath + "\\" + gcmc + "(加密)" + SaveFileName);
                        FileOpi.Delete(SelectedPath + "\\" + gcmc + "(加密经济标)" + SaveFileName);
                        FileOpi.Delete(SelectedPath + "\\" + gcmc + "(加密技术标)" + SaveFileName3);
                        FileOpi.Delete(SelectedPath + "\\" + gcmc + "(不加密经济标)" + SaveFileName2);
                        FileOpi.Delete(SelectedPath + "\\" + gcmc + "(不加密技术标)" + SaveFileName2);
                        Golobal.Log.Error("投标文件生成出错!\r\n复制到指定目录时失败，原md5:" + oldmd5 + "和" + oldmd52 + " 复制后md5:" + jmfilepath1 + "和" + jmfilepath2);
                        AlvorioWinLib.Common.MsgBox.ShowError("投标文件生成出错，请重新生成!\r\n复制到指定目录时失败");
                        return;
                    }
                    AlvorioWinLib.Common.MsgBox.ShowInformation("文件生成成功!\r\n请务必携带当前生成标书时所插的CA锁按招标文件要求进行解密!");
                    // Opens Explorer with the plain economic file, or the single plain file,
                    // selected.
                    if (isTowEnv)
                    {
                        ComFunction.CallAppExRun("Explorer", "/select," + SelectedPath + "\\" +gcmc + "(不加密经济标)" +SaveFileName2);
                    }
                    else
                    {
                        ComFunction.CallAppExRun("Explorer", "/select," + SelectedPath + "\\" +gcmc  + "(不加密)" +SaveFileName2);
                    }
                }
                
            }
            catch (Exception ex)
            {
                // A NorvoBexException is rethrown with only its message, so the backup folder is
                // not cleared for it. Any other error is logged and shown, and then the backup
                // folder is cleared.
                TBContext.FireProcessEnd();
                if (ex.GetType().Name == "NorvoBexException")
                    throw new NorvoBexException(ex.Message);
                else
                {
                    Golobal.Log.Error("生成失败", ex);
                    AlvorioWinLib.Common.MsgBox.ShowError("生成失败:" + ex.Message);
                }
                DirectoryOpi.TruncateDirPath(Application.StartupPath + "\\标书备份\\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH), false);
            }
            finally
            {
                // This runs on every exit from the try block, including its early returns, so the
                // page is refreshed and the opaque layer is removed.
                RefreshPage();
                HideOpaqueLayer();
            }
        }
    }
}
