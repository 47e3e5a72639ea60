/*
 * Drives bid-file generation for this area: pStep3_Click checks the CA key and project data, asks
 * for options through ShowConvertFrm, has BiaoShuManage write TB.xml, then signs, verifies and
 * encrypts it into TB(加密).xml. CheckTBREncrpt confirms the embedded bidder certificate's issuer,
 * and CheckBS re-imports the plain file into a temporary database for validation. The outputs are
 * backed up under 标书备份 and copied to a user-chosen folder with hash comparison. ConvertPDF either
 * renders an ordinary form to PDF or, for display type 26, exports the price-index weight table
 * via GetJGQZ. That table goes to an external ElvaLio.dll loaded by reflection, with the filePath
 * field carrying the XML path between those steps.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using System.Xml;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using Alvorio.ZTB.Core;
using TorveRex;
using AlvorioWinLib.Common;



namespace TorveRex.UI.DorneVik
{
    /// <summary>
    /// Subclass of the shared GenBiaoShu page that overrides generation, certificate checking,
    /// validation, encryption need and PDF conversion with this area's rules.
    /// </summary>
    [TBUIAttribute("-100", true)]
    public class GenTouBiaoFile : TorveRex.UI.GenBiaoShu.GenTouBiaoFile
    {
        // 检查证书有效期
        [DllImport("AlvoRioCA.Dll")]
        public static extern int CheckCertEffectiveDate(string CertPath);

        /// <summary>
        /// Native call returning a pointer to an ANSI issuer string for a certificate file;
        /// GetCertPublisher marshals it to a managed string.
        /// </summary>
        [DllImport("AlvoRioCA.Dll")]
        public static extern IntPtr GetCertIssuer(string pCertPath);

        /// <summary>
        /// Holds the price-weight XML path written by GetJGQZ and read by ConvertPDF for display
        /// type 26, so GetJGQZ must run before ConvertJGQZPDF is called there.
        /// </summary>
        protected string filePath = "";

        public GenTouBiaoFile()
        {
            
        }

        /// <summary>
        /// 投标文件生成
        /// </summary>
        protected override void pStep3_Click(object sender, EventArgs e)
        {
            #region 检查
            // CAInit and EpCertInit both report success as 1; any other code stops generation
            // before any file is touched.
            int code = AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType);
            if (code != 1)
            {
                MsgBox.ShowError("CA驱动组件初始化失败，请检查CA驱动，或重新安装！");
                return;
            }
            code = AlvoRioCA.EpCertInit(0, "", "");
            if (code != 1)
            {
                MsgBox.ShowError("CA证书初始化失败，请检查CA锁是否插上！");
                return;
            }
            // A personal key is refused here; only an enterprise key may produce a bid file.
            if (AlvoRioCA.IsPersionalKey() == true)
            {
                MsgBox.ShowError("个人锁无法生成投标文件，请更换企业锁！");
                return;
            }
            TBContext.FireInitProcessBar("文件检测校验中，请稍候....");
            // The same list view feeds all three base checks; any one returning false ends the
            // click with nothing written.
            DataView dv = GetListData();
            if (!Check1(dv))
            {
                return;
            }
            if (!Check2(dv))
            {
                return;
            }
            if (!Check3(dv))
            {
                return;
            }
            if (!CheckSignCount())
            {
                return;
            }


            #region 需要确认的参数

            // Defaults that ShowConvertFrm overwrites only when the confirmation dialog returns
            // OK.
            bool IsRegistCert = false;
            bool IsNeedCheckBS = false;
            bool IsLimitBS = false;
            DataTable KBYLB = null;

            if (!ShowConvertFrm(ref IsRegistCert, ref KBYLB, ref IsNeedCheckBS, ref IsLimitBS))
            {
                return;
            }

            #endregion
            
            // The output base name starts as the sanitized project name and may be replaced below
            // for certain template codes.
            string zbbdmc = ComFunction.ReplaceFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCMC);
            string zbbdbh = this.TBContext.ProjectFileInfo.CurrentProject.GCBH;


            string leibietype = this.TBContext.ProjectFileInfo.GetProjectInforEx("LeiBieType");//类别
            string leibiename = this.TBContext.ProjectFileInfo.GetProjectInforEx("LeiBieName");//类别

            //变更为类别+编号+文件类型
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSCS2")
            {
                // Example: template JXGL-ZGHSCS2, category type "A", project number "B01" gives
                // "A-B01-报价文件"; with an empty category type the project name is kept.
                if (leibietype != string.Empty)
                {
                    zbbdmc = leibietype + "-" + zbbdbh + "-" + "报价文件";//类别+编号+文件类型
                }
            }
            //变更为类别+类型+文件类型
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGLZB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXJTSG")
            {
                // For the JXGLZB and JXJTSG templates both category values must be non-empty,
                // otherwise the project name stays.
                if (leibietype != string.Empty && leibiename != string.Empty)
                {
                    zbbdmc = leibietype + "-" + leibiename + "-" + "商务技术文件";// 类型+文件类型 
                }

            }

            // Sanitized again because the composite name built from category values bypassed the
            // first ReplaceFileName call.
            zbbdmc = ComFunction.ReplaceFileName(zbbdmc);
            string zbbdbhValid = ComFunction.ReplaceFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCBH);
            // Extension example: with FileFilter ".xy" the encrypted suffix is ".xyTF" and the
            // plain one ".nxyTF"; when IsZGYS is 1 both become ".xySF" and ".nxySF".
            string jiaMiExt = this.TBContext.BasicDB.FileFilter + "TF";
            string unJiaMiExt = (this.TBContext.BasicDB.FileFilter).Replace(".", ".n") + "TF";
            if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                unJiaMiExt = unJiaMiExt.Replace("TF", "SF");
                jiaMiExt = jiaMiExt.Replace("TF", "SF");
            }

            // The backup folder is keyed by the sanitized project number; CheckTBREncrpt later
            // writes TBRcer.cer into this same folder.
            string srcPath = Application.StartupPath + "\\标书备份\\" + zbbdbhValid;
            if (!Directory.Exists(srcPath))
            {
                Directory.CreateDirectory(srcPath);
            }
            // Old backups are removed because File.Copy at the end of generation is called without
            // overwrite and would throw if the targets existed.
            if (File.Exists(srcPath + "\\" + zbbdmc + "(不加密)" + unJiaMiExt))
            {
                File.Delete(srcPath + "\\" + zbbdmc + "(不加密)" + unJiaMiExt);
            }
            if (File.Exists(srcPath + "\\" + zbbdmc + jiaMiExt))
            {
                File.Delete(srcPath + "\\" + zbbdmc + jiaMiExt);
            }
            #endregion

            // Everything from here runs under the catch that logs and reports failures, and the
            // finally that calls ReleaseMemory on every exit, early returns included.
            try
            {

                //准备生成投标文件2、开始采集基础数据，生成XML	  
                this.TBContext.FireInitProcessBar("准备生成投标文件");

                #region 准备数据

                // The CA is initialized again before reading the certificate; if re-registration
                // was chosen, it runs, waits one second, and both initializations are repeated.
                int code1 = AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType);
                if (code1 != 1)
                {
                    MsgBox.ShowError("CA驱动组件初始化失败，请检查CA驱动，或重新安装！");
                    return;
                }
                code1 = AlvoRioCA.EpCertInit(0, "", "");

                if (IsRegistCert)
                {
                    AlvoRioCA.EpRe_registCert(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType);
                    System.Threading.Thread.Sleep(1000);
                    AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType);
                    AlvoRioCA.EpCertInit(0, "", "");
                }

                // An empty serial number means no certificate; the user may still continue, but
                // IsHaveCAZhengShu becomes false and the whole encryption block is skipped.
                string SN = AlvoRioCA.GetCertSN();
                if (string.IsNullOrEmpty(SN) && !MsgBox.ShowQuestion("未检测到CA锁，将无法生成加密文件！是否继续？"))
                {
                    return;
                }
                // The bidder unit is taken from the certificate when it is empty, "none" or a
                // single space.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none" || TBContext.TBDW == " ")
                {
                    TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                }

                TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(SN);

                // An expiry before bid opening only warns; generation continues.
                if (TBContext.IsHaveCAZhengShu && !TBContext.BiaoShuManage.ChargeKBTime())
                {
                    MsgBox.ShowWarning("您的证书有效期在开标时间前就到期了，请延长有效期！");
                }


                #region 模板目录

                // TB.xml is deleted first so the plain file always comes fresh from CreatXMLFiles.
                string XmlPath = this.TBContext.GetTemplatePath() + "\\TB.xml";
                if (File.Exists(XmlPath))
                {
                    File.Delete(XmlPath);
                }

                #endregion

                #region 业务数据整理

                // A second fallback: with no certificate the unit becomes a single space so it is
                // never empty afterwards.
                if (string.IsNullOrEmpty(TBContext.TBDW))
                {

                    if (TBContext.IsHaveCAZhengShu) TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                    else TBContext.TBDW = " ";
                }

                #endregion


                #endregion

                #region 生成数据文件

                //生成标书附件数据

                String TempPath = this.TBContext.GetTemplatePath() + "\\temp_TB";

                // temp_TB is recreated empty on each run before the XML is assembled.
                if (Directory.Exists(TempPath)) Directory.Delete(TempPath, true);

                Directory.CreateDirectory(TempPath);

                // The returned guid is passed on to CreateLastTBFile and recorded in gen.xml;
                // KBYLB comes from the confirmation dialog.
                string FileGLGuid = TBContext.BiaoShuManage.CreatXMLFiles(XmlPath, KBYLB);//最后一个，带参数KBYLB
                this.TBContext.FireDoProcess("XSD校验", 80);

                #endregion

                #region 生成加密文件

                String JMFile = "";

                // Encryption needs both a detected certificate and IsNeedJM; the same condition
                // guards the later copies of the encrypted file.
                if (TBContext.IsHaveCAZhengShu && IsNeedJM() == true)
                {
                    JMFile = this.TBContext.GetTemplatePath() + "\\TB(加密).xml";
                    if (File.Exists(JMFile))
                    {
                        File.Delete(JMFile);
                    }

                    // An empty signature is treated as the user not picking a certificate; the
                    // progress bar is closed before returning.
                    string strRtn = AlvoRioCA.SignFile(XmlPath, (short)0); //证书签名                 
                    if (string.IsNullOrEmpty(strRtn))
                    {
                        MsgBox.ShowWarning("请选择签名证书！");
                        this.TBContext.FireProcessEnd();
                        return;
                    }
                    string ENDataCert = AlvoRioCA.GetCertConext();
                    // The fresh signature is verified against the current certificate context, and
                    // only the string "1" counts as success.
                    string retval = AlvoRioCA.FileVerify(XmlPath, ENDataCert, strRtn, 0, "", 0, 0);
                    if (retval != "1")
                    {
                        MsgBox.ShowError("验证签名失败，请重新生成投标文件！");
                        this.TBContext.FireProcessEnd();
                        return;
                    }

                    string certPath = this.TBContext.GetTemplatePath() + "\\ZBRcer.cer";
                    if (File.Exists(certPath))
                    {
                        File.Delete(certPath);
                    }

                    // The tenderer's public key bytes come from the first row of ZBRPubKey, are
                    // Base64-encoded, wrapped in PEM certificate markers and written to
                    // ZBRcer.cer, which CreateLastTBFile receives as its certificate path.
                    dv = TBContext.ProjectFileInfo.ExecuteDataView("select ZBREncryptPubKey from ZBRPubKey");
                    Byte[] ZBREncryptPubKeyBytes = dv[0][0] as byte[];

                    string certBase64=Convert.ToBase64String(ZBREncryptPubKeyBytes);
                    certBase64 = certBase64.Replace('\r', ' ');
                    certBase64 = certBase64.Replace(" ", "");
                   
                    string cert = "-----BEGIN CERTIFICATE-----\r\n"+ certBase64 + "\r\n-----END CERTIFICATE-----";
                    File.WriteAllText(certPath,cert);

                    // Size limits are 104857600 bytes (100 MiB) and 52428800 bytes (50 MiB). At or
                    // over 100 MiB, a data file version below 3.0 (for example "V2.5" read as 2.5)
                    // blocks generation, while "V3.1" only warns.
                    long xmlLen = new FileInfo(XmlPath).Length;
                    if (xmlLen >= 104857600)
                    {
                        if (new Version(TBContext.BasicDB.DataFileVersion.Replace("V", "")) < new Version("3.0"))
                        {
                            MsgBox.ShowError("文件大于100兆，无法生成，请裁剪后再生成！");
                            return;
                        }                        
                        else
                        {
                            MsgBox.ShowWarning("文件大于100兆，可能会影响评标系统结果，建议裁剪后再重新生成！");
                        }
                    }

                    // The range from 50 MiB up to just under 100 MiB only warns.
                    if (xmlLen >= 52428800 & xmlLen < 104857600)
                    {
                        MsgBox.ShowWarning("文件大于50兆，可能会影响评标系统结果，建议裁剪后再重新生成！");
                    }

                    this.TBContext.FireDoProcess("文件加密", 90);
                    //读取配置中的版本号，并计算其哈希值
                    string version = ConfigurationManager.AppSettings["Version"];
                    // The application's configured Version string and a hash of its UTF-8 bytes
                    // are both passed to CreateLastTBFile.
                    byte[] bytesVersion = Encoding.UTF8.GetBytes(version);
                    string strVersion = ComFunction.ComputeHashString(bytesVersion);
                   
                    // Builds the encrypted file JMFile from TB.xml, the certificate, the
                    // configured JiaMi type and project identifiers; the string "0" is its failure
                    // return.
                    string body = AlvoRioCA.CreateLastTBFile(XmlPath, JMFile, certPath, BasicDB.Instance.JiaMi, 0, this.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, FileGLGuid, TBContext.ProjectFileInfo.CurrentProject.GCBH, TBContext.ProjectFileInfo.CurrentProject.GCMC, this.TBContext.BasicDB.DataFileVersion.Replace("V", ""), version, strVersion);
                    
                    
                    // A "0" result is reported as a failure. A non-"0" result with no JMFile on
                    // disk is also treated as failure, after the call's settings are saved to
                    // gen.xml.
                    if (body == "0")
                    {
                        if (body == null)
                            body = "null";
                        MsgBox.ShowError("生成最终加密投标文件XML失败！ 返回值：" + body);
                        return;
                    }
                    else if (!File.Exists(JMFile))
                    {
                        // gen.xml lists the same settings given to CreateLastTBFile, using file
                        // names relative to the template folder.
                        string genXml = "<genconfig>\r\n<cfg Name='strOrgFilePath'>TB.xml</cfg>\r\n<cfg Name='strTBFilePath'>TB(加密).xml</cfg>\r\n<cfg Name='strCertPath'>ZBRcer.cer</cfg>\r\n<cfg Name='intCryptType'>" + BasicDB.Instance.JiaMi + "</cfg>\r\n<cfg Name='nDigest'>0</cfg>"
                                    + "\r\n<cfg Name='TBFileGuid'>" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "</cfg>"
                                    + "\r\n<cfg Name='FileGLGuid'>" + FileGLGuid + "</cfg>"
                                    + "\r\n<cfg Name='strBiaoDuanNo'>" + TBContext.ProjectFileInfo.CurrentProject.GCBH + "</cfg>"
                                    + "\r\n<cfg Name='strBiaoDuanName'>" + TBContext.ProjectFileInfo.CurrentProject.GCMC + "</cfg>"
                                    + "\r\n<cfg Name='strVersion'>" + this.TBContext.BasicDB.DataFileVersion.Replace("V", "") + "</cfg>\r\n</genconfig>";
                        string GenPath = TBContext.GetTemplatePath() + "\\gen.xml";

                        if (File.Exists(GenPath)) File.Delete(GenPath);
                        File.WriteAllText(GenPath, genXml, Encoding.UTF8);
                        MsgBox.ShowError("生成最终加密投标文件XML失败！ 返回值：null");
                        return;

                    }

                    #region 校验标书合理性

                    // Polls every two seconds for as long as ComFunction.IsFileOpen reports JMFile
                    // open, and only then runs the XML check.
                    while (true)
                    {
                        if (ComFunction.IsFileOpen(JMFile))
                        {
                            System.Threading.Thread.Sleep(2000);
                        }
                        else
                        {
                            break;
                        }
                    }


                    // A non-empty result lists problems; it is cut to 300 characters plus "..."
                    // and thrown, so the outer catch logs it and shows it.
                    string result = ComFunction.CheckGenTBXML(this.TBContext, JMFile, this.TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                    if (!string.IsNullOrEmpty(result))
                    {
                        if (result.Length > 300)
                        {
                            result = result.Substring(0, 300) + "...";
                        }

                        throw new Exception("生成的投标文件存在问题:\r\n" + result);
                    }

                    #endregion

                }

                #endregion  生成加密文件

                // After a successful build the stored EncryptIV and EncryptKey values in
                // ProjectInfor are set to null.
                this.TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set EncryptIV=null,EncryptKey=null");
                this.TBContext.FireDoProcess("文件生成成功", 100);
                this.TBContext.FireProcessEnd();
                // The backup copies are made before the save dialog, so they exist even if the
                // user cancels. CheckTBREncrpt throwing here skips the dialog and reaches the
                // outer catch.
                File.Copy(XmlPath, srcPath + "\\" + zbbdmc + "(不加密)" + unJiaMiExt);
                if (TBContext.IsHaveCAZhengShu && IsNeedJM() == true)
                {
                    File.Copy(JMFile, srcPath + "\\" + zbbdmc + jiaMiExt);
                    CheckTBREncrpt(srcPath + "\\" + zbbdmc + jiaMiExt);
                }
                // Copying to the user's folder happens only on OK; optional validation with
                // CheckBS runs first and, on error, stops before any copy.
                if (dlgSaveTBFile.ShowDialog() == DialogResult.OK)
                {
                    if (IsNeedCheckBS == true)
                    {
                        string errMsg = CheckBS(XmlPath);
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            MsgBox.ShowError("标书校验失败：" + errMsg);
                            return;
                        }

                    }
                    // Existing targets are deleted so the non-overwriting File.Copy calls below do
                    // not throw.
                    if (File.Exists(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(加密)" + jiaMiExt))
                    {
                        File.Delete(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(加密)" + jiaMiExt);
                    }
                    if (File.Exists(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(不加密)" + unJiaMiExt))
                    {
                        File.Delete(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(不加密)" + unJiaMiExt);
                    }

                    // Hashes are taken before and after copying. When no encrypted file is
                    // produced, both encrypted hashes stay empty and compare equal, so only the
                    // plain file decides.
                    string md5jm = "";
                    if (File.Exists(JMFile))
                    {
                        md5jm = AlvoRioCA.HashFile(JMFile); //投标加密后原始MD5
                    }
                    string md5unjm = AlvoRioCA.HashFile(XmlPath);//不加密原始MD5
                    if (TBContext.IsHaveCAZhengShu && IsNeedJM() == true)
                    {
                        File.Copy(JMFile, dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(加密)" + jiaMiExt);
                    }
                    File.Copy(XmlPath, dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(不加密)" + unJiaMiExt);
                    string md5jm1 = "";
                    if (File.Exists(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(加密)" + jiaMiExt))
                    {
                        md5jm1 = AlvoRioCA.HashFile(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(加密)" + jiaMiExt); //投标复制后加密MD5
                    }
                    string md5unjm1 = AlvoRioCA.HashFile(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(不加密)" + unJiaMiExt);//不加密复制后MD5
                    // On any mismatch both copies are removed and the details are logged, so the
                    // folder never keeps a partial result.
                    if (md5jm != md5jm1 || md5unjm != md5unjm1)
                    {
                        if (File.Exists(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(加密)" + jiaMiExt))
                        {
                            File.Delete(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(加密)" + jiaMiExt);
                        }
                        File.Delete(dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(不加密)" + unJiaMiExt);
                        Golobal.Log.Error("文件生成出错!\r\n"
                                  + "复制到指定目录时失败，原md5:" + md5jm + "和" + md5unjm + " 复制后md5:" + md5jm1 + "和" + md5unjm1);

                        MsgBox.ShowError("文件生成出错，请重新生成!\r\n复制到指定目录时失败");
                        return;
                    }
                    MsgBox.ShowInformation("文件生成成功!");
                    // Explorer opens with the plain copy selected.
                    Process.Start("Explorer", "/select," + dlgSaveTBFile.SelectedPath + "\\" + zbbdmc + "(不加密)" + unJiaMiExt);
                }


            }
            catch (Exception ex)
            {

                Golobal.Log.Error("生成失败", ex);
                MsgBox.ShowError("生成失败:" + ex.Message);
                this.TBContext.FireProcessEnd();
            }
            finally
            {
                // Runs after both success and failure inside the try, but not for the returns made
                // during the checks before it.
                AlvoRioCA.ReleaseMemory();
            }


        }

        /// <summary>
        /// 检查投标文件中的投标人加密公钥证书的颁发机构是否正确，不正确则抛出异常
        /// </summary>
        /// <param name="JMFilePath"></param>
        protected override void CheckTBREncrpt(string JMFilePath)
        {
            // The key is read from the encrypted file, written as TBRcer.cer into the same backup
            // folder used by pStep3_Click, and its issuer is compared with "JXCA".
            string _tbrkey = "";
            string zbbdmc = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
            string tbrcerpath = Application.StartupPath + "\\标书备份\\" + zbbdmc;
            try
            {
                // Fragment conformance lets the reader accept files whose content is not a single
                // well-formed document.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;
                System.Xml.XmlReader jmfile = XmlReader.Create(JMFilePath, settings);
                // Moves to the first TBREncryptPublicKey element, and Read then steps to its text
                // node. If the element is absent, _tbrkey stays empty and an empty certificate
                // body is written.
                jmfile.ReadToFollowing("TBREncryptPublicKey");
                if (jmfile.Read())
                {
                    _tbrkey = jmfile.Value;
                }
                //生成投标人加密公钥，写到cer文件中
                CreateTBRPublicKeyCert(_tbrkey, tbrcerpath);
                string _tbrCertPath = tbrcerpath + "\\TBRcer.cer";

                // The issuer is upper-cased before comparison, so a lower-case "jxca" also
                // matches.
                string tbrCertPublisher = GetCertPublisher(_tbrCertPath).ToUpper();

                //需要验证是不是投标的那张数字证书
                if (tbrCertPublisher != "JXCA")
                {
                    throw new Exception("你选用了" + tbrCertPublisher + ",请选择正确的加密证书！");
                }
                jmfile.Close();
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as a plain Exception carrying only the message; an
                // empty message is replaced by a fixed one.
                if (ex.Message == "")
                {
                    throw new Exception("校验投标的人加密证书出现异常！");
                }
                else
                {
                    throw new Exception(ex.Message);
                }
            }
        }


        /// <summary>
        /// Drops carriage returns and spaces, wraps the rest in PEM certificate markers and writes
        /// TBFileDigitalSignalCert.cer into the given folder. For example, "AB\r\nCD" becomes
        /// "AB\nCD", because line feeds are kept.
        /// </summary>
        private void CreateTBFileDigitalSignalCert(string strTBFileDigitalSignal, string TTBFileDigitalSignalPath)
        {
            string strSBData = strTBFileDigitalSignal;
            strSBData = strSBData.Replace('\r', ' ');
            strSBData = strSBData.Replace(" ", "");
            string strENVData = "-----BEGIN CERTIFICATE-----\r\n" + strSBData + "\r\n" + "-----END CERTIFICATE-----";
            System.IO.File.WriteAllText(TTBFileDigitalSignalPath + "\\TBFileDigitalSignalCert.cer", strENVData);
        }

        /// <summary>
        /// Same PEM wrapping as above, but writes TBRcer.cer; CheckTBREncrpt reads the issuer from
        /// that exact path.
        /// </summary>
        private void CreateTBRPublicKeyCert(string strTBRPublicKey, string TBRCerPath)
        {
            string strSBData = strTBRPublicKey;
            strSBData = strSBData.Replace('\r', ' ');
            strSBData = strSBData.Replace(" ", "");
            string strENVData = "-----BEGIN CERTIFICATE-----\r\n" + strSBData + "\r\n" + "-----END CERTIFICATE-----";
            System.IO.File.WriteAllText(TBRCerPath + "\\TBRcer.cer", strENVData);
        }

        /// <summary>
        /// 获取证书的颁发机构
        /// </summary>
        /// <param name="pCertPath">证书文件路径</param>
        /// <returns></returns>
        public static string GetCertPublisher(string pCertPath)
        {
            // The native pointer is converted with ANSI decoding.
            IntPtr t = GetCertIssuer(pCertPath);
            return Marshal.PtrToStringAnsi(t);
        }

        /// <summary>
        /// Outputs are reset first so a cancelled dialog leaves every option false and KBYLB null,
        /// and the method returns false to stop generation.
        /// </summary>
        protected override bool ShowConvertFrm(ref bool IsRegistCert, ref DataTable KBYLB, ref bool IsNeedCheckBS, ref bool IsLimitBS)
        {
            IsRegistCert = false;
            IsNeedCheckBS = false;
            IsLimitBS = false;
            KBYLB = null;

            BiaoShuInfoConfirm frm = new BiaoShuInfoConfirm();
            frm.TBContext = this.TBContext;
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            KBYLB = frm.KBYLB;
            IsRegistCert = frm.IsRegistCert;
            IsNeedCheckBS = frm.IsNeedCheckBS;
            IsLimitBS = frm.IsLimitBS;

            return true;
        }

        /// <summary>
        /// This page always throws here.
        /// </summary>
        public override void ConvertToPDF()
        {
            throw new Exception("此页无需转PDF");
        }

        /// <summary>
        /// Returns an empty string when the plain bid file passes, and otherwise a message. Stage
        /// failures are logged, turned into fixed messages, and caught by the outer handler, which
        /// returns them.
        /// </summary>
        protected override string CheckBS(string UnJMFile)
        {
            // A temporary database at tmp\123.mdb receives the imported bid data; delete errors
            // before and after use are ignored.
            string DBPath = this.TBContext.GetTemplatePath() + @"\tmp\123.mdb";
            try
            {
                if (File.Exists(DBPath))
                {
                    File.Delete(DBPath);
                }
            }
            catch { }
            // tmpKB is recreated empty so SeparateBS writes into a clean folder.
            TBContext.FireInitProcessBar("准备校验标书", 0, 100, ProcessEventArgs.SowType.ActiveType);
            string currKBPath = this.TBContext.GetTemplatePath() + "\\tmpKB";
            if (Directory.Exists(currKBPath))
            {
                Directory.Delete(currKBPath, true);
            }
            Directory.CreateDirectory(currKBPath);
            KaiBiaoManage KBManage = new KaiBiaoManage(this.TBContext);
            try
            {
                string BSMainInfo;
                string BSFileInfo;
                string BSFileXML;
                string QDFilePath = "";
                try
                {
                    // Splits the plain file into main info, file info and file XML strings that
                    // feed the later import steps.
                    KBManage.SeparateBS(UnJMFile, currKBPath, out BSMainInfo, out BSFileInfo, out BSFileXML, out QDFilePath);
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("拆分标书出错", ex);
                    throw new Exception("标书文件存在问题!");
                }
                try
                {
                    // Checks the bill-of-quantities list only for projects whose XMType and
                    // BiaoDuanType are both "1" and whose template code is not one of the five
                    // listed. The tender's list (file type "99") is written to tmp first.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXFWSZZS2" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXZFCG" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXYXCBZB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "ZDGC-FJZG" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXBJCNZB" && TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")//确保标段信息已经保存
                    {
                        CheckBSForm formaddBs = new CheckBSForm();
                        formaddBs.TBContext = TBContext;

                        string filepath = TBContext.GetTemplatePath() + "\\tmp\\招标工程量清单.xml";
                        byte[] xmlbytes = TBContext.ProjectFileInfo.GetFileByFileType("99");
                        if (File.Exists(filepath)) File.Delete(filepath);
                        File.WriteAllBytes(filepath, xmlbytes);
                        formaddBs.CheckBS(BSMainInfo, filepath, false, true);
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("导入清单出错", ex);
                    throw new Exception("清单文件中存在问题!");
                }
                try
                {
                    // Imports the separated bid into DBPath, which CheckBSExtern then inspects;
                    // its non-empty result is returned as the error.
                    KBManage.ImportBiaoShu(BSFileInfo, BSFileXML, DBPath);
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("导入标书出错", ex);
                    throw new Exception("标书文件中存在问题!");
                }              
                    
                string result =  CheckBSExtern(DBPath);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // Always closes the progress bar and tries to remove the temporary database, even
                // when a message is being returned.
                this.TBContext.FireProcessEnd();
                try
                {
                    if (File.Exists(DBPath))
                    {
                        File.Delete(DBPath);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Worked cases: JiaMi -1 with IsZGYS 0 gives false; JiaMi -1 with IsZGYS 1 gives true; any
        /// other JiaMi gives true.
        /// </summary>
        protected override bool IsNeedJM()
        {
            bool bolRtn = true;
            if (BasicDB.Instance.JiaMi == -1)
            {
                bolRtn = false;
            }
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                bolRtn = true;
            }

            return bolRtn;
        }

        /// <summary>
        /// A null form type returns at once without refreshing the view. Otherwise, success and
        /// failure both end with FireProcessEnd and ShowDataView.
        /// </summary>
        protected override void ConvertPDF(string FileName, string DisplayType, string FileCatalog)
        {
            Type type = TBContext.FormTypelst[DisplayType];
            if (type == null)
            {
                return;
            }
            try
            {
                // Display type 26 exports the price-weight table to XML and converts it through
                // the external DLL. Both XML and PDF are saved only when that conversion returns
                // true.
                if (DisplayType == "26")
                {
                    string sourcePath = GetJGQZ();
                    if (ConvertJGQZPDF(filePath, FileName, DisplayType))
                    {

                        TBContext.ProjectFileInfo.SaveFile(FileName + ".xml", FileCatalog, sourcePath);
                        TBContext.ProjectFileInfo.SavePDF(FileName, FileCatalog, this.TBContext.GetTemplatePath() + "\\tmp\\" + FileName + ".pdf");
                    }
                    TBContext.FireDoProcess("", 100);
                    MsgBox.ShowInformation("转换成功!");
                }
                else
                {
                    // Other types open their form by reflection in generation mode. The properties
                    // must be set before OnPrepareOpen and ShowLoad so the form loads the right
                    // node before ConvertToPDF.
                    BaseForm frm = Activator.CreateInstance(type) as BaseForm;
                    frm.TBContext = TBContext;
                    frm.IsOnGen = true;
                    frm.OpenNodeName = FileName;
                    frm.FileCatalog = FileCatalog;
                    frm.DisplayType = DisplayType;
                    frm.OnPrepareOpen();
                    frm.ShowLoad();
                    TBContext.FireInitProcessBar("转换PDF", 0, 100, ProcessEventArgs.SowType.ActiveType);
                    frm.ConvertToPDF();
                    MsgBox.ShowInformation("转换成功!");
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("生成投标文件-转换失败", ex);
                MsgBox.ShowError("转换失败:" + ex.Message);
            }
            finally
            {
                TBContext.FireProcessEnd();
            }
            this.ShowDataView();
        }

        /// <summary>
        /// 获取价格全重xml
        /// </summary>
        private string GetJGQZ()
        {
            // The local path shadows the field, which is why the field is assigned explicitly
            // before returning.
            string filePath = this.TBContext.GetTemplatePath() + "\\tmp\\JGQZ.xml";
            DataSet ds = new DataSet();

            string sql = "select DZName,JGDaiHao ,JGZhiShu,QZDaiHao ,MinValue ,MaxValue ,TBJYZhi ,JGLaiYuan from JX_JiaGeQuanZhong";
            DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView(sql);
            string errors = string.Empty;

            //非空检验
            foreach (DataRowView drv in dv)
            {
                // A row fails when both MinValue and MaxValue are filled but TBJYZhi is empty. For
                // example, min 0.1, max 0.3 and a blank suggested value adds that row's DZName to
                // the error list.
                if (!string.IsNullOrEmpty(Convert.ToString(drv["MinValue"])) && !string.IsNullOrEmpty(Convert.ToString(drv["MaxValue"])) && string.IsNullOrEmpty(Convert.ToString(drv["TBJYZhi"])))
                {
                    errors += Convert.ToString(drv["DZName"]) + "\r\n";
                }
            }
            if (!string.IsNullOrEmpty(errors))
            {
                errors = "以下名称的投标人建议值中必须填写内容：\r\n" + errors;
                throw new Exception("价格指数权重表转换存在问题:\r\n" + errors);
            }
            else
            {
                // The table is written with its schema so the converter can read column types back
                // from the XML.
                DataTable dt = dv.ToTable();
                dt.TableName = "价格指数权重表";
                ds.Tables.Add(dt);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                ds.WriteXml(filePath, XmlWriteMode.WriteSchema);
                this.filePath = filePath;
                return filePath;
            }
        }

        /// <summary>
        /// 创建清单PDF文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="FileName"></param>
        /// <param name="DisplayType"></param>
        protected bool ConvertJGQZPDF(string filePath, string FileName, string DisplayType)
        {
            // The converter DLL is looked up under the area folder's 清单 subfolder; if it or the
            // input XML is missing, the user is told and false is returned.
            string dllPath = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll";
            if (!File.Exists(dllPath))
            {
                MsgBox.ShowError("转换PDF处理程序不存在!");
                return false;
            }
            if (!File.Exists(filePath))
            {
                MsgBox.ShowWarning("未传入清单文件，无法生成!");
                return false;
            }

            OpenFileDialog openFile = new OpenFileDialog();
            try
            {

                string pdfPath = this.TBContext.GetTemplatePath() + "\\tmp\\" + FileName + ".pdf";
                // The writer DLL is loaded by path from the area's 清单 folder. If ConvertTELLANO with
                // eight string parameters is not found, nothing is converted, yet true is still
                // returned.
                Assembly ass = Assembly.LoadFile(dllPath);
                // If the type is not found, CreateInstance throws on the null type, and the catch
                // reports it and returns false.
                Type tt = ass.GetType("ElvaLio.TELLANOCreate");
                var instance = Activator.CreateInstance(tt);
                // 获取方法 ConvertTELLANO
                MethodInfo methodd = tt.GetMethod("ConvertTELLANO", new Type[] { typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String) });
                if (methodd != null)
                {
                    // Arguments are "TB", the XML path, two empty strings, the PDF path,
                    // DisplayType twice and the area name. ConvertPDF saves the PDF from
                    // tmp\FileName.pdf.
                    methodd.Invoke(instance, new object[] { "TB", filePath, "", "", pdfPath, DisplayType, DisplayType, TBContext.ProjectFileInfo.CurrentProject.AreaName });
                }
                return true;
            }
            catch (Exception exx)
            {
                Golobal.Log.Error(FileName + "转换失败:", exx);
                MsgBox.ShowError("转换失败:" + exx.Message);
                return false;
            }

        }
    }
}
