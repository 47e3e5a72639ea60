/*
 * Runs the whole bid-file generation when the generate button is clicked. It runs a chain of
 * pre-checks and shows a confirmation dialog, then builds one or two unencrypted XML bid files,
 * and optionally encrypts them through the CA context. It copies the results into a per-project
 * backup folder and into a chosen output folder, compares file hashes to confirm each copy, and
 * reports to the files' paths pushed to the TalmeLia context. The checks share progress-bar state
 * through TBContext, so every early exit after FireInitProcessBar calls FireProcessEnd. The
 * paid-fee check and the confirmation dialog are overridable virtual steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using System.IO;
using System.Threading;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using System.Data;
using TorveRex.Bizlogic.Generater;
using NorvoBex;
using Alvorio.Data;
using TalreNex;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.AppExtend.DataDIc;
using TorveRex.Bizlogic.AppExtend;
using System.Data.SqlClient;
using TorveRex.Bizlogic.Common.RtfParse;
using TorveRex.UI.AppExtend.DataDIc;
using TorveRex.UI.GenBiaoShu;



namespace TorveRex.UI.TellaFen
{
    using Common = TorveRex.Bizlogic.Common;
    using ComFunction = TorveRex.Bizlogic.ComFunction;
    using TBFile = NorvoBex.TBFile;
    /// <summary>
    /// Subclass of the shared generation form that overrides the generate click, the confirmation
    /// dialog and adds a fee-payment check; the attribute arguments are kept as given.
    /// </summary>
    [TBUIAttribute("-205", true)]
    public class GenTouBiaoFile : TorveRex.UI.GenBiaoShu.GenTouBiaoFile
    {


        /// <summary>
        /// 生成标书按钮时运行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void pStepGen_Click(object sender, EventArgs e)
        {
            // A certificate authentication mode must be chosen first; HideOpaqueLayer removes the
            // overlay because no progress bar has been opened yet at this point.
            if (TBContext.Instance.IsSelectedEntity == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先选择证书认证方式！");
                HideOpaqueLayer();
                return;
            }
            // A non-empty message here is only shown to the user; it does not stop generation.
            string msg = ComFunction.GetRepositoryFile();
            if (!string.IsNullOrEmpty(msg))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation(msg);
            }

            // Each check below advances the bar (20, 40, 60, 80, 95, 99) and, on failure, closes
            // the bar and returns, so later checks run only if every earlier one passed.
            TBContext.FireInitProcessBar("文件检测中，请稍候....", 0, 100, ProcessEventArgs.SowType.Common);
            DataView dtContent = TBContext.ProjectFileInfo.GetListData(true);
            TBContext.FireDoProcess("检测文件是否完成", 20, "");
            Golobal.Log.Info("检测文件是否完成");
            if (!Check1(dtContent))
            {
                TBContext.FireProcessEnd();
                return;
            }
            TBContext.FireDoProcess("检测是否转PDF", 40, "");
            Golobal.Log.Info("检测是否转PDF");
            if (!Check2(dtContent))
            {
                TBContext.FireProcessEnd();
                return;
            }
            TBContext.FireDoProcess("检测PDF超链接是否正常", 60, "");
            Golobal.Log.Info("检测PDF超链接是否正常");
            // Filled by Check3 and later handed to the confirmation dialog, so Check3 must run
            // before ShowConvertFrm.
            List<string> lstPdfLinks;
            if (!Check3(dtContent, out lstPdfLinks))
            {
                TBContext.FireProcessEnd();
                return;
            }
            TBContext.FireDoProcess("检测PDF文件中是否存在章", 80, "");
            Golobal.Log.Info("检测PDF文件中是否存在章");
            if (!CheckSignCount())
            {
                TBContext.FireProcessEnd();
                return;
            }
            TBContext.FireDoProcess("检测投标文件菜单是否符合招标文件要求", 95, "");
            Golobal.Log.Info("检测投标文件菜单是否符合招标文件要求");
            if (!CheckTBFileForm())
            {
                TBContext.FireProcessEnd();
                return;
            }
            TBContext.FireDoProcess("检测是否支付费用", 99, "");
            Golobal.Log.Info("检测是否支付费用");
            if (!CheckTBPay())
            {
                TBContext.FireProcessEnd();
                return;
            }

            // The check bar is closed here; a second bar is opened for the generation phase inside
            // the try block.
            TBContext.FireProcessEnd();

            ////真正生成文件开始，检测是否需要手动转换的
            DataTable dtKBYLB = null;
            // Returns the table that both CreatXMLFiles calls receive; cancelling the dialog
            // leaves it null and aborts.
            if (!ShowConvertFrm(ref dtKBYLB, lstPdfLinks))
            {
                return;
            }
            if (!Check5(dtContent))
            {
                return;
            }
            //控制生成流程
            bool isNeedTwoTB = IXSXF();

            // isNeedTwoTB, from IXSXF, decides between one combined file and separate economic and
            // technical files. Names are sanitised for use as file names. With a FileFilter of
            // ".abc" the suffixes are ".abcTF" (encrypted), ".nabcTF" (unencrypted) and ".tabcTF"
            // (encrypted technical).
            string strGCMC = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC);
            string strGCBH = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
            string strTBEnd = TBContext.BasicDB.FileFilter + "TF";
            string strTBNEnd = TBContext.BasicDB.FileFilter.Replace(".", ".n") + "TF";
            string strTBTEnd = ".t" + TBContext.BasicDB.FileFilter.Replace(".", "") + "TF";

            // When IsZGYS is 1 the encrypted and unencrypted suffixes end in "SF" instead of "TF";
            // the technical suffix keeps "TF".
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                strTBNEnd = strTBNEnd.Replace("TF", "SF");
                strTBEnd = strTBEnd.Replace("TF", "SF");
            }

            // Backups go under the startup folder, one subfolder per sanitised project number; old
            // backups are deleted so the later File.Copy calls, which do not overwrite, can
            // succeed.
            string BSFilePath = System.Windows.Forms.Application.StartupPath + "\\标书备份\\" + strGCBH;
            Common.DirectoryOpi.Exists(BSFilePath, true); //是否存在，不存在则创建

            //删除原文件 不加密
            Common.FileOpi.Delete(BSFilePath + "\\" + strGCMC + "(不加密)" + strTBNEnd);
            //删除原文件 加密
            Common.FileOpi.Delete(BSFilePath + "\\" + strGCMC + strTBEnd);

            Common.FileOpi.Delete(BSFilePath + "\\" + strGCMC + "(不加密经济标)" + strTBNEnd);
            Common.FileOpi.Delete(BSFilePath + "\\" + strGCMC + "(不加密技术标)" + strTBNEnd);
            Common.FileOpi.Delete(BSFilePath + "\\" + strGCMC + "(加密经济标)" + strTBEnd);
            Common.FileOpi.Delete(BSFilePath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd);

            try
            {
                TBContext.FireInitProcessBar("文件生成中，请稍候....", 0, 100, ProcessEventArgs.SowType.Common);

                // When the TalmeLia context is installed, its registered company name must match
                // the certificate's unit name exactly; an empty name also blocks generation.
                if (TBContext.TalmeLiaContext.IsInstallTalmeLia())
                {
                    string strCompanyName = TBContext.TalmeLiaContext.GetCompanyName();
                    if (string.IsNullOrEmpty(strCompanyName) || !strCompanyName.Equals(TBContext.CAContext.GetCertUnitName()))
                    {
                        Golobal.Log.Error("当前投标单位非投标一体机注册单位，无法生成文件！一体机：" + strCompanyName + ";CA锁：" + TBContext.CAContext.GetCertUnitName());
                        AlvorioWinLib.Common.MsgBox.ShowError("当前投标单位非投标一体机注册单位，无法生成文件！\r\n一体机单位名称为：" + strCompanyName + "\r\n当前CA锁单位名称为：" + TBContext.CAContext.GetCertUnitName());
                        TBContext.FireProcessEnd();
                        return;
                    }
                }

                string strCertSN = TBContext.CAContext.GetCertSN();
                // With no certificate serial the user may still continue, but IsHaveCAZhengShu
                // becomes false, so only unencrypted files are produced; IsZGYS projects skip this
                // prompt.
                if (string.IsNullOrEmpty(strCertSN) && TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
                {
                    if (!MsgBox.ShowQuestionYesNo("未检测到CA锁，将无法生成加密文件！是否继续？"))
                    {
                        TBContext.FireProcessEnd();
                        return;
                    }
                }


                // Bidder unit name falls back in two steps: to the certificate unit name, then, if
                // that is still empty or "none", to DWName read from QyXinYongList.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none" || TBContext.TBDW == " ")
                {
                    TBContext.TBDW = TBContext.CAContext.GetCertUnitName();
                }
                if (TBContext.TBDW == "none" || TBContext.TBDW == "" || TBContext.TBDW == null)
                {
                    TBContext.TBDW = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
                }
                TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(strCertSN);
                // Old TB.xml and TB2.xml are removed and temp_TB is recreated empty, so stale
                // outputs from an earlier run cannot be picked up.
                string orgFile = TBContext.TemplatePath + "\\TB.xml";
                Common.FileOpi.Delete(orgFile);
                string tbFile2 = TBContext.TemplatePath + "\\TB2.xml";
                Common.FileOpi.Delete(tbFile2);

                string path = TBContext.TemplatePath + "\\temp_TB";
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
                Directory.CreateDirectory(path);

                ////生成未加密的xml
                string fileGLGuid = "";
                string fileGLGuid2 = "";
                // genType is state on the shared BiaoShuManage and must be set before each
                // CreatXMLFiles call. In two-file mode TB.xml holds the economic part and TB2.xml
                // holds the technical part; otherwise TB.xml holds the single business file.
                if (isNeedTwoTB)
                {
                    TBContext.BiaoShuManage.genType = TorveRex.Bizlogic.@global.BiaoShuManage.GenType.经济标;
                    fileGLGuid = TBContext.BiaoShuManage.CreatXMLFiles(orgFile, dtKBYLB);
                    TBContext.BiaoShuManage.genType = TorveRex.Bizlogic.@global.BiaoShuManage.GenType.技术标;
                    fileGLGuid2 = TBContext.BiaoShuManage.CreatXMLFiles(tbFile2, dtKBYLB);
                }
                else
                {
                    TBContext.BiaoShuManage.genType = TorveRex.Bizlogic.@global.BiaoShuManage.GenType.商务;
                    fileGLGuid = TBContext.BiaoShuManage.CreatXMLFiles(orgFile, dtKBYLB);
                }

                TBContext.FireDoProcess("XSD校验", 55, "");

                //生成加密的xml
                string tbFile = "";
                // Both paths stay empty when encryption is skipped; File.Exists on an empty path
                // is false, so the hash steps below leave their values empty.
                string tbFile4 = "";
                // Encryption runs only with a certificate present and when IsNeedJM allows it.
                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {
                    // A unit name shorter than five characters shows tip GZ007; generation
                    // continues only if the user confirms with OK.
                    if (TBContext.TBDW.Length < 5)
                    {
                        if (!new TorveRex.Bizlogic.MsgTips("GZ007", new Dictionary<string, string> { { "TBDW", TBContext.TBDW }, { "_solutionTitle", "具体步骤：" } }).ShowDialog().Equals(DialogResult.OK))
                        {
                            TBContext.FireProcessEnd();
                            return;
                        }
                    }
                    tbFile = TBContext.TemplatePath + "\\TB(加密).xml";
                    tbFile4 = TBContext.TemplatePath + "\\TB技术标(加密).xml";
                    Common.FileOpi.Delete(tbFile);

                    // The tenderer public key is read from the first row of ZBRPubKey as bytes,
                    // Base64-encoded and wrapped in PEM certificate markers, and is written to
                    // ZBRcer.cer, which is passed as CertPath.
                    string strZBRCert = TBContext.TemplatePath + "\\ZBRcer.cer";
                    Common.FileOpi.Delete(strZBRCert);
                    dtContent = this.TBContext.ProjectFileInfo.ExecuteDataView("select ZBREncryptPubKey from ZBRPubKey");
                    string strDER64 = Convert.ToBase64String(dtContent[0][0] as byte[]);
                    strDER64 = strDER64.Replace('\r', ' ');
                    strDER64 = strDER64.Replace(" ", "");
                    strDER64 = @"-----BEGIN CERTIFICATE-----" + "\r\n" + strDER64 + "\r\n" + @"-----END CERTIFICATE-----";
                    File.WriteAllText(strZBRCert, strDER64);

                    // A failed size check returns without closing the bar; the finally block still
                    // calls ShowLoad.
                    if (!CheckFileSize(orgFile))
                    {
                        return;
                    }

                    TBContext.FireDoProcess("文件加密", 60, "");
                    // Progress reported by the CA library is forwarded to this form's progress
                    // bar.
                    CABase.importProcess += ImportProgressBar;
                    string softVersion = Bizlogic.@global.BasicDB.Instance.BanBenHao;
                    // FileType is a hash of the UTF-8 bytes of the software version string.
                    string fileType = TorveRex.Bizlogic.ComFunction.ComputeHashString(System.Text.Encoding.UTF8.GetBytes(softVersion));
                    string BDNo = TorveRex.Bizlogic.ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);

                    // The cubic-metre symbol is spelled out in the section name passed to the
                    // encryptor.
                    string BDName = TorveRex.Bizlogic.ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC).Replace("m³", "立方米");
                    Dictionary<string, string> dic = TBContext.CAContext.CAParamInstance();
                    // Multiple paths are joined with "*_@_#", technical before economic;
                    // FileGLGuid at 269 uses the same order. Only when TBFileCount is "2" does
                    // TBFilePath carry two targets; otherwise both inputs are encrypted into
                    // TB(加密).xml alone.
                    dic["OrgFilePath"] = (isNeedTwoTB ? tbFile2 + "*_@_#" + orgFile : orgFile);
                    dic["TBFilePath"] = (isNeedTwoTB && TBContext.BasicDB.TBFileCount == "2" ? tbFile4 + "*_@_#" + tbFile : tbFile);
                    //修改最低限价项目要求
                    dic["CryptType"] = TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1
                                     ? ((int)CryptType.MinPrice).ToString()
                                     : Bizlogic.@global.BasicDB.Instance.JiaMi.ToString();
                    // The SM flag switches the encryption mode, envelope algorithm and digest
                    // together between SM4/SM2/SM3 and RSA/DES. IsZGYS projects use the
                    // minimum-price crypt type instead of the configured JiaMi value.
                    dic["EncryMode"] = (TBContext.BasicDB.IsSMAlgorithm ? ((int)CryptType.ZBB_SM4_ZBR_SM2).ToString() : ((int)CryptType.ZBB_RSA_ZBR_DES).ToString());

                    dic["EnvelopeAlgorithm"] = (TBContext.BasicDB.IsSMAlgorithm ? ((int)CheckZLH.CertAlgorithmProperty.SM2).ToString()
                                               : ((int)CheckZLH.CertAlgorithmProperty.RSA).ToString());


                    //带投标人CA加密开始
                    dic["ZBBCertCAType"] = "";
                    dic["ZBBCertPaths"] = "";
                    //带投标人CA加密结束

                    dic["ZBRCertCAType"] = string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.ZBFileCAType) ? Bizlogic.@global.BasicDB.Instance.Bid_CAType.ToString() : TBContext.ProjectFileInfo.CurrentProject.ZBFileCAType;


                    // ZBRCertCAType prefers the project's own CA type and falls back to the
                    // configured Bid_CAType when that is empty.
                    dic["CertPath"] = strZBRCert;
                    dic["TBFileGuid"] = TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
                    dic["FileGLGuid"] = isNeedTwoTB ? fileGLGuid2 + "*_@_#" + fileGLGuid : fileGLGuid;
                    dic["BiaoDuanNo"] = BDNo;
                    dic["BiaoDuanName"] = BDName;
                    // Leading "V" is stripped, so a DataFileVersion of "V2.0" is sent as "2.0".
                    dic["Version"] = TBContext.BasicDB.DataFileVersion.Replace("V", "");
                    dic["SoftVersion"] = softVersion;
                    dic["FileType"] = fileType;
                    dic["Digest"] = TBContext.BasicDB.IsSMAlgorithm ? ((int)CryptType.OutAndInDecrypt_BasedSM3).ToString() : ""; //sm3摘要形式

                    dic["QrCodeType"] = "9";

                    //单位
                    if (TBContext.BasicDB.CAModeType != BasicDB.EpCAModeType.纯FJCA锁加密)
                        dic["UnitName"] = TBContext.TBDW;
                    // UnitName is set except in the pure FJCA lock mode, and AppSecret is blanked
                    // unless the current CA type matches EMPCAType.
                    if (!TBContext.CAContext.CAType.ToString().Equals(TBContext.Instance.EMPCAType))
                    {
                        dic["AppSecret"] = "";
                    }

                    if (TBContext.BasicDB.IsUseEpReadFile)
                    {
                        dic["MachineKey"] = TBContext.CAContext.GetCurrentMachineKey2();
                    }

                    //指定投标人章书
                    if (!string.IsNullOrEmpty(TBContext.BasicDB.IsNeedTBRCertInfo))
                    {
                        dic["isNeedTBRCertInfo"] = TBContext.BasicDB.IsNeedTBRCertInfo;
                    }

                    // All parameters above go to the CA context in one call, which writes the
                    // encrypted files to the TBFilePath targets.
                    TBFile.RtnMsg Msg = TBContext.CAContext.CreateTBFile(dic);

                    // Return code "1" means success. Code C010 is raised as a plain Exception, so
                    // the catch block shows it and truncates the backup folder. Any other code is
                    // raised as NorvoBexException, which the catch block rethrows without a
                    // message box.
                    if (Msg.RtnCode != "1")
                    {
                        TorveRex.Bizlogic.Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：" + Msg.RtnCode + "--" + Msg.RtnContent);
                        if (Msg.RtnCode == "C010")
                        {
                            throw new Exception(Msg.RtnCode + ":" + Msg.RtnContent);
                        }
                        throw new NorvoBexException("生成最终加密投标文件XML失败：" + Msg.RtnCode + "！\r\n" + Msg.RtnContent);
                    }
                    //生成gen.xml,文件是否是空文件
                    if (!System.IO.File.Exists(tbFile))
                    {
                        string xmlContent = "<genconfig>\r\n<cfg Name='strOrgFilePath'>TB.xml</cfg>\r\n<cfg Name='strTBFilePath'>TB(加密).xml</cfg>\r\n<cfg Name='strCertPath'>ZBRcer.cer</cfg>\r\n<cfg Name='intCryptType'>" + Bizlogic.@global.BasicDB.Instance.JiaMi.ToString() + "</cfg>\r\n<cfg Name='nDigest'>0</cfg>\r\n<cfg Name='TBFileGuid'>" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "</cfg>\r\n<cfg Name='FileGLGuid'>" + fileGLGuid + "</cfg>\r\n<cfg Name='strBiaoDuanNo'>" + BDNo + "</cfg>\r\n<cfg Name='strBiaoDuanName'>" + BDName + "</cfg>\r\n<cfg Name='strVersion'>" + TBContext.BasicDB.DataFileVersion.Replace("V", "") + "</cfg>\r\n</genconfig>";
                        string genConfig = TBContext.TemplatePath + "\\gen.xml";
                        Common.FileOpi.Delete(genConfig);
                        System.IO.File.WriteAllText(genConfig, xmlContent, System.Text.Encoding.UTF8);
                        TorveRex.Bizlogic.Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：null");
                        throw new NorvoBexException("生成最终加密投标文件XML失败：未找到生成后的加密文件");
                    }

                    // Polls every two seconds; the loop ends only when IsFileOpen reports the file
                    // closed, so the XSD check reads a finished file.
                    while (ComFunction.IsFileOpen(tbFile))//文件生成完毕，能否打开
                    {
                        Thread.Sleep(2000);
                    }

                    // A non-empty result is a validation error; a 450-character message is cut to
                    // its first 300 characters plus "..." before being thrown.
                    string checkMsg = TorveRex.Bizlogic.ComFunction.CheckGenTBXML(TBContext, tbFile, TBContext.BasicDB.XSDCheckArea,
                        TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                    if (!string.IsNullOrEmpty(checkMsg))
                    {
                        if (checkMsg.Length > 300)
                        {
                            checkMsg = checkMsg.Substring(0, 300) + "...";
                        }
                        throw new Exception("生成的投标文件存在问题:\r\n" + checkMsg);
                    }
                }
                // Stored encryption IV and key are cleared from the project database once
                // generation has finished.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set EncryptIV=null,EncryptKey=null");
                TBContext.FireDoProcess("文件生成成功", 100, "");
                TBContext.FireProcessEnd();
                // Unencrypted files are copied to the backup folder first, using the same names
                // that were deleted before the try block.
                if (isNeedTwoTB)
                {
                    File.Copy(tbFile2, BSFilePath + "\\" + strGCMC + "(不加密技术标)" + strTBNEnd);
                    File.Copy(orgFile, BSFilePath + "\\" + strGCMC + "(不加密经济标)" + strTBNEnd);

                }
                else
                {
                    File.Copy(orgFile, BSFilePath + "\\" + strGCMC + "(不加密)" + strTBNEnd);
                }

                if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                {

                    // Each encrypted backup copy is passed to CheckTBREncrpt right after it is
                    // written.
                    if (isNeedTwoTB && TBContext.BasicDB.TBFileCount == "2")
                    {
                        File.Copy(tbFile, BSFilePath + "\\" + strGCMC + "(加密经济标)" + strTBEnd);
                        CheckTBREncrpt(BSFilePath + "\\" + strGCMC + "(加密经济标)" + strTBEnd);
                        File.Copy(tbFile4, BSFilePath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd);
                        CheckTBREncrpt(BSFilePath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd);
                    }
                    else
                    {
                        File.Copy(tbFile, BSFilePath + "\\" + strGCMC + strTBEnd);
                        CheckTBREncrpt(BSFilePath + "\\" + strGCMC + strTBEnd);
                    }
                }
                // In the default open model the user must pick a folder with OK, or the method
                // returns (finally still runs). In any other model no dialog is shown and the
                // project file's own folder is used.
                if (!(TBContext.OpenModel != TBContext.OCType.Default || dlgSaveTBFile.ShowDialog() == DialogResult.OK))
                {
                    return;
                }
                string resultPath = dlgSaveTBFile.SelectedPath;
                if (!(TBContext.OpenModel == TBContext.OCType.Default))
                {
                    resultPath = Path.GetDirectoryName(TBContext.ProjectFilePathName);
                }

                //生成并且拷贝标书到生成目录

                //标书校验
                string errMsgBS = CheckBS(orgFile, Bizlogic.@global.BiaoShuManage.GenType.经济标);
                // TB2.xml exists only when two-file mode recreated it, so the technical check runs
                // only then and only if the economic check passed.
                if (File.Exists(tbFile2) && string.IsNullOrEmpty(errMsgBS))
                {
                    errMsgBS = CheckBS(tbFile2, Bizlogic.@global.BiaoShuManage.GenType.技术标);
                }

                if (!string.IsNullOrEmpty(errMsgBS))
                {

                    AlvorioWinLib.Common.MsgBox.ShowError("标书校验失败：" + errMsgBS);
                    //删除.s文件
                    Common.DirectoryOpi.TruncateDirPath(System.Windows.Forms.Application.StartupPath + "\\标书备份\\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH), false);

                    return;
                }

                //删除已存在标书
                Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(加密经济标)" + strTBEnd);
                Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd);
                Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(不加密经济标)" + strTBNEnd);
                Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(不加密技术标)" + strTBNEnd);
                Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(加密)" + strTBEnd);
                Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(不加密)" + strTBNEnd);

                // Source hashes are taken before copying and compared with hashes of the copies
                // below. Slot pairing: in single-file mode slot 2 is the unencrypted file; in
                // two-file mode slot 2 is the encrypted technical file and slots 3 and 4 are the
                // unencrypted economic and technical files.
                string befor_md5 = "";        //加密文件MD5校验
                if (File.Exists(tbFile))
                {
                    befor_md5 = Common.FileOpi.HashFile(tbFile);
                }
                string befor_md5_2 = "";
                string befor_md5_3 = "";        //未加密文件MD5校验
                string befor_md5_4 = "";        //未加密文件MD5校验

                if (isNeedTwoTB)
                {
                    if (TBContext.BasicDB.TBFileCount == "2" && File.Exists(tbFile4))
                    {
                        befor_md5_2 = Common.FileOpi.HashFile(tbFile4);
                    }
                    befor_md5_3 = Common.FileOpi.HashFile(orgFile);
                    befor_md5_4 = Common.FileOpi.HashFile(tbFile2);
                }
                else
                {
                    befor_md5_2 = Common.FileOpi.HashFile(orgFile);
                }

                string strJMEndFileName1 = "";
                string strJMEndFileName2 = "";
                string strBJMEndFileName1 = "";
                string strBJMEndFileName2 = "";
                if (isNeedTwoTB)
                {
                    if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                    {
                        // With two-file mode and TBFileCount "1", the single encrypted file takes
                        // the "(加密)" name, while both unencrypted parts are still copied
                        // separately.
                        if (TBContext.BasicDB.TBFileCount == "1")
                        {
                            File.Copy(tbFile, resultPath + "\\" + strGCMC + "(加密)" + strTBEnd);
                            strJMEndFileName1 = resultPath + "\\" + strGCMC + "(加密)" + strTBEnd;
                        }
                        else if (TBContext.BasicDB.TBFileCount == "2")
                        {
                            File.Copy(tbFile, resultPath + "\\" + strGCMC + "(加密经济标)" + strTBEnd);//加密1
                            File.Copy(tbFile4, resultPath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd);//加密4
                            strJMEndFileName1 = resultPath + "\\" + strGCMC + "(加密经济标)" + strTBEnd;
                            strJMEndFileName2 = resultPath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd;
                        }
                    }
                    File.Copy(orgFile, resultPath + "\\" + strGCMC + "(不加密经济标)" + strTBNEnd);//不加密3
                    File.Copy(tbFile2, resultPath + "\\" + strGCMC + "(不加密技术标)" + strTBNEnd);//不加密2
                    strBJMEndFileName1 = resultPath + "\\" + strGCMC + "(不加密经济标)" + strTBNEnd;
                    strBJMEndFileName2 = resultPath + "\\" + strGCMC + "(不加密技术标)" + strTBNEnd;
                }
                else
                {
                    if (TBContext.IsHaveCAZhengShu && IsNeedJM())
                    {
                        File.Copy(tbFile, resultPath + "\\" + strGCMC + "(加密)" + strTBEnd);
                        strJMEndFileName1 = resultPath + "\\" + strGCMC + "(加密)" + strTBEnd;
                    }
                    File.Copy(orgFile, resultPath + "\\" + strGCMC + "(不加密)" + strTBNEnd);
                    strBJMEndFileName1 = resultPath + "\\" + strGCMC + "(不加密)" + strTBNEnd;
                }
                // Passes unencrypted and encrypted paths for the first and second file; unused
                // slots stay empty strings.
                TBContext.TalmeLiaContext.PushTBFilesPath(TBContext.ProjectFileInfo.CurrentProject.CreateGuid,
                                                              strBJMEndFileName1,
                                                              strJMEndFileName1,
                                                              strBJMEndFileName2,
                                                              strJMEndFileName2);

                string after_md5 = "";
                string after_md5_2 = "";
                string after_md5_3 = "";//未加密文件MD5校验
                string after_md5_4 = "";//未加密文件MD5校验

                if (isNeedTwoTB)
                {
                    // With TBFileCount "1" the encrypted technical name was deleted above and
                    // never recreated, so after_md5_2 stays empty and still matches the empty
                    // befor_md5_2.
                    if (TBContext.BasicDB.TBFileCount == "1")
                    {
                        if (File.Exists(resultPath + "\\" + strGCMC + "(加密)" + strTBEnd))
                        {
                            after_md5 = Common.FileOpi.HashFile(resultPath + "\\" + strGCMC + "(加密)" + strTBEnd);
                        }
                        if (File.Exists(resultPath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd))
                        {
                            after_md5_2 = Common.FileOpi.HashFile(resultPath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd);
                        }
                    }
                    else if (TBContext.BasicDB.TBFileCount == "2")
                    {
                        if (File.Exists(resultPath + "\\" + strGCMC + "(加密经济标)" + strTBEnd))
                        {
                            after_md5 = Common.FileOpi.HashFile(resultPath + "\\" + strGCMC + "(加密经济标)" + strTBEnd);
                        }
                        if (File.Exists(resultPath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd))
                        {
                            after_md5_2 = Common.FileOpi.HashFile(resultPath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd);
                        }
                    }

                    after_md5_3 = Common.FileOpi.HashFile(resultPath + "\\" + strGCMC + "(不加密经济标)" + strTBNEnd);
                    after_md5_4 = Common.FileOpi.HashFile(resultPath + "\\" + strGCMC + "(不加密技术标)" + strTBNEnd);
                }
                else
                {

                    if (File.Exists(resultPath + "\\" + strGCMC + "(加密)" + strTBEnd))
                    {
                        after_md5 = Common.FileOpi.HashFile(resultPath + "\\" + strGCMC + "(加密)" + strTBEnd);
                    }
                    after_md5_2 = Common.FileOpi.HashFile(resultPath + "\\" + strGCMC + "(不加密)" + strTBNEnd);

                }
                //判断MD5校验是否通过
                if (befor_md5 != after_md5 ||
                     befor_md5_2 != after_md5_2 || befor_md5_3 != after_md5_3 ||
                     befor_md5_4 != after_md5_4)
                {
                    // Any hash mismatch removes every output name in the result folder, so no
                    // partial set is left there, then logs both hash lists and returns.
                    Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(不加密)" + strTBNEnd);
                    Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(加密)" + strTBEnd);
                    Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(加密经济标)" + strTBEnd);
                    Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(加密技术标)" + strTBTEnd);
                    Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(不加密经济标)" + strTBNEnd);
                    Common.FileOpi.Delete(resultPath + "\\" + strGCMC + "(不加密技术标)" + strTBNEnd);

                    Golobal.Log.Error("投标文件生成出错!\r\n复制到指定目录时失败，原md5:" + befor_md5 + "和" + befor_md5_2 + " 复制后md5:" + after_md5 + "和" + after_md5_2);
                    AlvorioWinLib.Common.MsgBox.ShowError("投标文件生成出错，请重新生成!\r\n复制到指定目录时失败");
                    return;
                }

                // The success text comes from BZT_CreateTip or CA_CreateTip depending on whether
                // the CA type matches EMPCAType, with a built-in text when the configured tip is
                // empty.
                if (TBContext.CAContext.CAType.ToString().Equals(TBContext.Instance.EMPCAType))
                {
                    AlvorioWinLib.Common.MsgBox.ShowOK(string.IsNullOrEmpty(TBContext.BasicDB.BZT_CreateTip) ? "文件生成成功!" : TBContext.BasicDB.BZT_CreateTip);
                }
                else
                {

                    AlvorioWinLib.Common.MsgBox.ShowOK(string.IsNullOrEmpty(TBContext.BasicDB.CA_CreateTip) ? "文件生成成功!\r\n请务必携带当前生成标书时所插的CA锁按招标文件要求进行解密!" : TBContext.BasicDB.CA_CreateTip);

                }

                if (isNeedTwoTB)
                {
                    // Opens Explorer with the unencrypted (economic) file selected.
                    ComFunction.CallAppExRun("Explorer", "/select," + resultPath + "\\" + strGCMC + "(不加密经济标)" + strTBNEnd);
                }
                else
                {
                    ComFunction.CallAppExRun("Explorer", "/select," + resultPath + "\\" + strGCMC + "(不加密)" + strTBNEnd);
                }
            }
            catch (Exception ex)
            {
                // The bar is closed on every failure. NorvoBexException is identified by type name
                // and rethrown with its message only; all other exceptions are logged, shown, and
                // the backup folder is truncated.
                TBContext.FireProcessEnd();
                if (ex.GetType().Name == "NorvoBexException")
                {
                    throw new NorvoBexException(ex.Message);
                }
                TorveRex.Bizlogic.Golobal.Log.Error("生成失败", ex);
                AlvorioWinLib.Common.MsgBox.ShowError("生成失败:" + ex.Message);
                //删除.s文件
                Common.DirectoryOpi.TruncateDirPath(System.Windows.Forms.Application.StartupPath + "\\标书备份\\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH), false);
            }
            finally
            {
                // ShowLoad runs on every exit from the try block, including the early returns.
                ShowLoad();
            }
        }

        /// <summary>
        /// 检测关于纸质投标人支付费用，是否支付
        /// </summary>
        /// <returns></returns>
        protected virtual bool CheckTBPay()
        {
            // With no network connection the check fails silently, with no message.
            if (!ComFunction.IsNetConnect())
            {
                return false;
            }
            string certsn = TBContext.CAContext.GetCertSN();
            if (string.IsNullOrEmpty(certsn))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("未检测到CA锁，请插入CA锁生成文件！");
                return false;

            }
            // The project file GUID and the certificate serial are logged, and then sent in that
            // order as the two web-service arguments.
            Golobal.Log.Info("ZBGUID:" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "★CertSN" + certsn);
            string url = TBContext.BasicDB.WebServiceIP;
            string nameSpace = "WebService";
            string method = "getPayInfoResult";
            Dictionary<string, string> dicMsg;
            object o;
            object[] oArray = new string[] { TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, certsn }; //项目guid
            o = ComFunction.InvokeWebService(url, nameSpace, method, oArray);
            // The service result is parsed as a string dictionary. Only a present "code" other
            // than "200" counts as unpaid, so a reply without "code" passes the check.
            dicMsg = Bizlogic.Common.JSONHelper.DeserializeObject<Dictionary<string, string>>(o.ToString());
            if (dicMsg.ContainsKey("code") && dicMsg["code"].ToString() != "200")
            {
                Golobal.Log.Info(dicMsg["msg"].ToString());
                AlvorioWinLib.Common.MsgBox.ShowInformation(dicMsg["msg"].ToString());
                frmPayInfo fPayInfo = new frmPayInfo();
                AlvorioWinLib.Common.CryptData crt = new AlvorioWinLib.Common.CryptData();
                // The payment page address is decoded from the T_PayUrl app setting and extended
                // with the project GUID, certificate serial and a client identifier of 1.
                fPayInfo.url = crt.DeCode(System.Configuration.ConfigurationManager.AppSettings["T_PayUrl"], "T_PayUrl") + "&UseZBFileGuid=" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "&UserIdentifier=" + TBContext.CAContext.GetCertSN() + "&clientIdentifier=1";
                fPayInfo.CertNO = TBContext.CAContext.GetCertSN();
                fPayInfo.ZBFILEGUID = TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
                fPayInfo.WEBServiceip = TBContext.BasicDB.WebServiceIP;
                fPayInfo.TopMost = true;//置于顶层

                // Generation continues only if the payment form closes with OK.
                if (fPayInfo.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Confirmation step before generation; it returns false when no authentication mode is
        /// chosen or the dialog is cancelled.
        /// </summary>
        protected override bool ShowConvertFrm(ref DataTable KBYLB, List<string> lstPdfLinks)
        {
            if (TBContext.Instance.IsSelectedEntity == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先选择证书认证方式！");
                return false;
            }

            // Reset first so the caller receives null whenever this returns false.
            KBYLB = null;
            //手动转换
            BiaoShuInfoConfirm frmShow = new BiaoShuInfoConfirm();
            frmShow.TBContext = TBContext;
            frmShow.lstPdfLinks = lstPdfLinks;
            if (frmShow.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // The table chosen in the confirmation dialog is handed back for both CreatXMLFiles
            // calls.
            KBYLB = frmShow.KBYLB;
            return true;
        }
    }
}
