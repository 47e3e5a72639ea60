/*
 * Reads the XML header of a packaged file into a SimulateInfo, checks that file against a plain
 * copy, and then performs a trial decryption of its digital envelopes. The expected order is:
 * ReadTBFileInfo first; the caller then sets JMFilePath, UnJMFilePath and DecryptFile; then
 * SimulateDecryptCheck or SimulateDecryptCheckNew; then SimulateDecryptFile. The check step
 * compares hashes, verifies the login and fills BiaoDuanBM, which SimulateDecryptFile later needs
 * as the key for an encrypted public key. Decryption takes one of two routes: a request to the EMP
 * service, or local CA calls that open each envelope and compare key hashes. InitAndSaveOuterInfo
 * appends an encrypted JSON record to a local log file.
 */
using TorveRex.Bizlogic.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// 模拟解密
    /// </summary>
    public class SimulateDecrypt
    {
        /// <summary>
        /// Supplies IsEMPCAType, BasicDB, CAContext and CheckBSManage to every instance method, so
        /// it must be assigned before any of them is called.
        /// </summary>
        private global.TBContext _TBContext;
        public global.TBContext TBContext
        {
            get { return _TBContext; }
            set { _TBContext = value; }
        }
        /// <summary>
        /// Used only for CheckUserType in the two check methods.
        /// </summary>
        private AlvorioWinLib.Common.BaseForm.EpHomeBase _frmHomeBase;
        public AlvorioWinLib.Common.BaseForm.EpHomeBase frmHomeBase
        {
            get { return _frmHomeBase; }
            set { _frmHomeBase = value; }
        }
        /// <summary>
        /// Assigned only by SimulateDecryptCheckNew. It holds the parsed info for UnJMFilePath so
        /// the caller can reuse it after a successful check.
        /// </summary>
        private global.TBFileInfo _TBFileInfo;
        public global.TBFileInfo TBFileInfo
        {
            get { return _TBFileInfo; }
            set { _TBFileInfo = value; }
        }
        /// <summary>
        /// 模拟解密    
        /// </summary>
        /// <param name="tbInfo"></param>
        /// <returns></returns>
        public DecryptResult SimulateDecryptFile(SimulateInfo tbInfo)
        {
            // The certificate fields are filled only when the header carried text inside Ext_CA;
            // otherwise they keep whatever ReadTBFileInfo left in them.
            string tbrPublicKey = tbInfo.TBREncryptPublicKey;
            if (!string.IsNullOrEmpty(tbrPublicKey))
            {
                try
                {
                    //保密性    
                    if (tbInfo.IfTBREncrypt)
                    {
                        // decryptType "3" decrypts the key text with 3DES, keyed by the MD5 of
                        // BiaoDuanBM; "12" uses SM4, keyed by BiaoDuanBM directly. Any other value
                        // leaves the text unchanged. BiaoDuanBM must therefore already be set by a
                        // check method.
                        if (tbInfo.decryptType == "3")
                        {
                            tbrPublicKey = NorvoBex.ComFunction.Decrypt3DES(tbInfo.TBREncryptPublicKey, ComFunction.GetMD5(tbInfo.BiaoDuanBM));
                        }
                        else if (tbInfo.decryptType == "12")
                        {
                            tbrPublicKey = NorvoBex.ComFunction.DecryptSM4(tbInfo.TBREncryptPublicKey, tbInfo.BiaoDuanBM);
                        }
                    }
                    // The UTF-8 bytes of the key text are parsed as a certificate, and its serial
                    // number, issuer, expiry and subject are copied into tbInfo for display.
                    var TBRPublicKeyCert = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Text.Encoding.UTF8.GetBytes(tbrPublicKey));
                    tbInfo.UserIdentifier = TBRPublicKeyCert.SerialNumber;
                    tbInfo.ISSUser = TBRPublicKeyCert.Issuer;
                    tbInfo.ValidDate = TBRPublicKeyCert.NotAfter.ToString();
                    tbInfo.CertUnitName = TBRPublicKeyCert.Subject;
                }
                catch (Exception)
                {
                    // Any failure, such as a wrong decryption key or text that is not a
                    // certificate, blanks all four fields instead of aborting. Decryption below
                    // still runs.
                    tbInfo.UserIdentifier = tbInfo.ISSUser = tbInfo.ValidDate = tbInfo.CertUnitName = "";
                }
            }
            // The CA type alone decides the route: the EMP service request or the local CA calls.
            if (TBContext.IsEMPCAType(tbInfo.CAType))
            {
                return EMPDecrypt(tbInfo);
            }
            else
            {
                return CADecrypt(tbInfo);
            }
        }

        /// <summary>
        /// EMP解密
        /// </summary>
        /// <param name="tbInfo"></param>
        /// <returns></returns>
        public virtual DecryptResult EMPDecrypt(SimulateInfo tbInfo)
        {
            // Sends one request holding every envelope as a decrypt object and every original hash
            // as a signature object. ProcessTBFileRequest fills each decrypt object's org in
            // place, and the result is Success only if all of them came back non-empty.
            NorvoBex.CABase cabase = AlvoRioCA.GetCAInstance(TBContext.BasicDB.BZT_CAType);
            Dictionary<string, string> dic = TBContext.CAContext.CAParamInstance();
            // Overrides whatever CAType the shared parameters carry, so this request is always
            // sent as the EMP type.
            dic["CAType"] = "EMP_CA_TYPE";
            NorvoBex.TBFile.TBFileCAContext context = NorvoBex.TBFile.TBFileCAContext.getInstance(dic);
            context.body.qrinfo.des = "获取（一级【主体私钥】二级【签名证书】）数字证书信息";
            foreach (string DigitalEnvelope in tbInfo.lstTBREncryInfo)
            {
                context.body.qrinfo.decryptobjects.Add(new NorvoBex.TBFile.DecryBean { encryed = DigitalEnvelope });
            }
            foreach (string OrgHash in tbInfo.lstOrgTBFileHash)
            {
                context.body.qrinfo.signatureobjects.Add(new NorvoBex.TBFile.SignBean { org = OrgHash });
            }
            cabase.ProcessTBFileRequest(context);
            // The objects checked here are the same ones added above, now carrying results. An
            // empty envelope list skips the loop and yields Success.
            foreach (var result in context.body.qrinfo.decryptobjects)
            {
                if (string.IsNullOrEmpty(result.org))
                {
                    return DecryptResult.Fail;
                }
            }
            return DecryptResult.Success;
        }
        /// <summary>
        /// CA解密
        /// </summary>
        /// <param name="tbInfo"></param>
        /// <returns></returns>
        public virtual DecryptResult CADecrypt(SimulateInfo tbInfo)
        {
            AlvoRioCA.CAInit(Convert.ToInt32(tbInfo.CAType));
            // A return of 0 from certificate initialisation yields None rather than Fail, keeping
            // an unusable certificate apart from envelopes that failed to open.
            if (AlvoRioCA.EpCertInit(0, "", "") == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("【用户签名证书】错误！");
                return DecryptResult.None;
            }
            if (string.IsNullOrEmpty(tbInfo.cryptType))
                return DecryptResult.None;
            // This index keeps lstTBREncryInfo, lstSKHash and lstSK1Hash aligned and also suffixes
            // the output file name. Every path through the loop (key missing, decrypt error,
            // normal end) increments it exactly once.
            int nDigitalEnvelope = 0;
            DecryptResult success = DecryptResult.Success;
            // The second test is true only when lstTBREncryInfo is null, because a non-null list
            // converts to its type name.
            if (tbInfo.cryptType == "1" || string.IsNullOrEmpty(Convert.ToString(tbInfo.lstTBREncryInfo)))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("非文件摘要，没有数字信封");
                return DecryptResult.Fail;
            }
            foreach (string DigitalEnvelope in tbInfo.lstTBREncryInfo)
            {
                // An empty key means this envelope could not be opened. The overall result becomes
                // Fail, but the remaining envelopes are still tried.
                string SK = AlvoRioCA.GetDecryptSK(DigitalEnvelope);
                if (string.IsNullOrEmpty(SK))
                {
                    success = DecryptResult.Fail;
                    nDigitalEnvelope++;
                    continue;
                }
                string SKHash = "";
                switch (tbInfo.cryptType)
                {
                    case "3":
                        // The expected key hash comes from the part of OrgDigest before "(Φ)",
                        // taken at the same position as the envelope. Output goes to DecryptFile
                        // plus the index; with DecryptFile "out", the second envelope writes
                        // "out1".
                        SKHash = tbInfo.lstSKHash[nDigitalEnvelope];
                        try
                        {
                            if (tbInfo.xVersion == "4.0.0.0003")
                            {
                                Version Version = new Version("4.0.0.0003");
                                // decryptType must name or number a member of the algorithm enum.
                                // Otherwise Enum.Parse throws, and the catch below turns that into
                                // Fail.
                                AlvoRioCA.EpDecryptFile(tbInfo.JMFilePath, tbInfo.DecryptFile + nDigitalEnvelope.ToString(),
                                    SK, (NorvoBex.AlvorioCAType.EpCreateTBFileAlgorithm)Enum.Parse(typeof(NorvoBex.AlvorioCAType.EpCreateTBFileAlgorithm), tbInfo.decryptType),
                                    nDigitalEnvelope, tbInfo.lstTBREncryInfo.Count, Version.ToString(2),  NorvoBex.AlvorioCAType.EpCreateTBFileOrgFileType.TBFileElectronFile);
                                AlvoRioCA.EpDecryptFile(tbInfo.JMFilePath, tbInfo.DecryptFile + nDigitalEnvelope.ToString(),
                                    SK, (NorvoBex.AlvorioCAType.EpCreateTBFileAlgorithm)Enum.Parse(typeof(NorvoBex.AlvorioCAType.EpCreateTBFileAlgorithm), tbInfo.decryptType),
                                    nDigitalEnvelope, tbInfo.lstTBREncryInfo.Count, Version.ToString(2),  NorvoBex.AlvorioCAType.EpCreateTBFileOrgFileType.TBFileTransactionInstruct);
                            }
                            else
                            {
                                // Every other version uses the shorter overload, without the
                                // version and file-kind arguments.
                                AlvoRioCA.EpDecryptFile(tbInfo.JMFilePath, tbInfo.DecryptFile + nDigitalEnvelope.ToString(),
                                     SK, (NorvoBex.AlvorioCAType.EpCreateTBFileAlgorithm)Enum.Parse(typeof(NorvoBex.AlvorioCAType.EpCreateTBFileAlgorithm), tbInfo.decryptType),
                                      nDigitalEnvelope, tbInfo.lstTBREncryInfo.Count);
                            }
                        }
                        catch
                        {
                            // A decryption error marks Fail, advances the index and skips the hash
                            // comparison for this envelope.
                            success = DecryptResult.Fail;
                            nDigitalEnvelope++;
                            continue;
                        }
                        break;
                    case "4":
                        if (tbInfo.lstSK1Hash == null)
                        {
                            // SK is always non-empty at this point, since empty keys were skipped
                            // above. Without SKHash1, this returns Success at the first envelope
                            // that opens and leaves the rest unchecked.
                            return string.IsNullOrEmpty(SK) ? DecryptResult.Fail : DecryptResult.Success;
                        }
                        else
                        {
                            SKHash = tbInfo.lstSK1Hash[nDigitalEnvelope];
                        }
                        break;
                    default:
                        // Any cryptType other than "3" or "4" ends the whole run with None.
                        AlvorioWinLib.Common.MsgBox.ShowInformation("非文件摘要，没有数字信封");
                        return DecryptResult.None;
                }
                // An empty hashType selects mode 0. A non-numeric value makes Convert.ToInt32
                // throw, which is not caught here.
                NorvoBex.AlvorioCAType.EpCreateTBFileHashMode hashModeGet = (NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)(string.IsNullOrEmpty(tbInfo.hashType) ? 0 : Convert.ToInt32(tbInfo.hashType));
                // The key is hashed as UTF-8 text and compared with an ordinal, case-sensitive
                // Equals. A mismatch marks Fail, but the loop continues.
                if (!NorvoBex.ComFunction.HashString(SK, System.Text.Encoding.UTF8, hashModeGet).Equals(SKHash))
                    success = DecryptResult.Fail;
                nDigitalEnvelope++;
            }
            // Success survives only if every envelope opened, decrypted where required and matched
            // its expected hash.
            return success;
        }

        /// <summary>
        /// 读取投标文件信息
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static SimulateInfo ReadTBFileInfo(string filePath)
        {
            // Streams the XML once. For each element it first reads the attributes of interest,
            // then advances one node to take the element's text.
            SimulateInfo tbInfo = new SimulateInfo();
            var reader = System.Xml.XmlReader.Create(filePath);
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    string nodeName = reader.Name;
                    #region XfType
                    if (nodeName == "Xf")
                    {
                        if (reader["Type"] != null)
                        {
                            // The Type attribute can be replaced later by the envelope count when
                            // a DigitalEnvelope element follows.
                            tbInfo.xfType = reader["Type"].ToString();
                        }
                        if (reader["CryptType"] != null)
                        {
                            tbInfo.cryptType = reader["CryptType"].ToString();
                        }
                        if (reader["DecryptType"] != null)
                        {
                            tbInfo.decryptType = reader["DecryptType"].ToString();
                        }
                        if (reader["HashType"] != null)
                        {
                            tbInfo.hashType = reader["HashType"].ToString();
                        }
                        if (reader["Version"] != null)
                        {
                            tbInfo.xVersion = reader["Version"].ToString();
                        }
                    }

                    if (nodeName == "Ext_CA")
                    {
                        if (reader["Type"] != null)
                        {
                            tbInfo.CAType = reader["Type"].ToString();
                        }
                        if (reader["IfTBREncrypt"] != null)
                        {
                            // True only for "3" or "12", the two values SimulateDecryptFile knows
                            // how to decrypt.
                            tbInfo.IfTBREncrypt = (reader["IfTBREncrypt"].ToString() == "3" || reader["IfTBREncrypt"].ToString() == "12");
                        }
                    }
                    if (nodeName == "DigitalEnvelope" && reader["SKHash1"] != null)
                    {
                        tbInfo.SK1Hash = reader["SKHash1"].ToString(); ;
                        // The SKHash1 attribute is read while the reader is still on the element,
                        // before the advance below.
                        tbInfo.lstSK1Hash = SplitStringToList(tbInfo.SK1Hash, ";");
                    }
                    // Attributes must be read before this line, because afterwards the reader sits
                    // on the first child node. For an element like
                    // <SerialNumber>abc</SerialNumber> that child is the text "abc". An empty
                    // element or one with child elements gives an empty or whitespace Value.
                    reader.Read();
                    if (nodeName == "SerialNumber")
                    {
                        tbInfo.UserIdentifier = reader.Value;
                    }
                    if (nodeName == "DigitalEnvelope")
                    {
                        tbInfo.DigitalEnvelope = reader.Value;
                        tbInfo.lstTBREncryInfo = SplitStringToList(tbInfo.DigitalEnvelope, ";");
                        // xfType becomes the number of envelopes, so "a;b;c" sets "3". The check
                        // methods' test for "4" therefore means four envelopes whenever this
                        // element appears after Xf.
                        tbInfo.xfType = tbInfo.lstTBREncryInfo.Count.ToString();
                    }
                    if (nodeName == "OrgDigest")
                    {
                        tbInfo.OrgHash = reader.Value;
                        // The whole digest is split here. "h1;h2(Φ)f1;f2" gives
                        // ["h1","h2(Φ)f1","f2"], and these are the values the EMP request signs.
                        tbInfo.lstOrgTBFileHash = SplitStringToList(tbInfo.OrgHash, ";");
                        //区分一下  保密性单位签名时候需要区分
                        if (tbInfo.OrgHash.Contains("(Φ)"))
                        {
                            // With "h1;h2(Φ)f1;f2", SKHash becomes "h1;h2", lstSKHash becomes
                            // [h1,h2] and nTBFileHash becomes "f1;f2". Without the separator,
                            // nTBFileHash keeps its initial empty string.
                            tbInfo.SKHash = tbInfo.OrgHash.Split(new string[] { "(Φ)" }, StringSplitOptions.None)[0];
                            tbInfo.lstSKHash = SplitStringToList(tbInfo.SKHash, ";");
                            tbInfo.nTBFileHash = tbInfo.OrgHash.Split(new string[] { "(Φ)" }, StringSplitOptions.None)[1];

                        }

                    }
                    if (nodeName == "Ext_CA")
                    {
                        // Ext_CA text is the public key, possibly encrypted, that
                        // SimulateDecryptFile turns into certificate details.
                        tbInfo.TBREncryptPublicKey = reader.Value;
                    }
                    if (nodeName == "PublicKey")
                    {
                        tbInfo.TBRPublicKey = reader.Value;
                    }
                    #endregion
                }
            }
            reader.Close();
            return tbInfo;
        }

        /// <summary>
        /// Keeps empty entries and always returns a new list with at least one item. "a;;b" gives
        /// [a,"",b], "x" gives [x] and "" gives [""]. A null orgStr throws on Contains.
        /// </summary>
        public static List<string> SplitStringToList(string orgStr, string splitStr)
        {
            List<string> lstStr = new List<string>();
            if (orgStr.Contains(splitStr))
            {
                var tmp = orgStr.Split(new string[] { splitStr }, StringSplitOptions.None);
                foreach (var item in tmp)
                {
                    lstStr.Add(item);
                }
            }
            else
            {
                lstStr.Add(orgStr);
            }
            return lstStr;
        }

        /// <summary>
        /// 文件打包特征码校验
        /// </summary>
        /// <param name="tbInfo"></param>
        /// <returns></returns>
        public virtual bool SimulateDecryptCheck(SimulateInfo tbInfo)
        {
            // Each failed check shows its own message and returns false. The input files are
            // checked first, then the CA environment, then the package hash, then the login, and
            // finally BiaoDuanBM is filled.
            if (tbInfo == null || string.IsNullOrEmpty(tbInfo.JMFilePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请选择要模拟解密的文件!");
                return false;
            }
            if (!System.IO.File.Exists(tbInfo.JMFilePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先用如下软件打开" + System.IO.Path.GetDirectoryName(tbInfo.JMFilePath) + "目录下的.exe文件");
                return false;
            }
            if (string.IsNullOrEmpty(tbInfo.UnJMFilePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请选择解密后与标准文件进行比对的文件!");
                return false;
            }
            if (!System.IO.File.Exists(tbInfo.UnJMFilePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先用如下软件打开" + System.IO.Path.GetDirectoryName(tbInfo.UnJMFilePath) + "目录下的.exe文件");
                return false;
            }
            //先校验环境，无需校验打包指纹是否成功
            if (!TBContext.IsEMPCAType(tbInfo.CAType))
            {
                //Ca环境校验
                AlvoRioCA.CAInit(Convert.ToInt32(tbInfo.CAType));
                // Only non-EMP types need the local CA and signing certificate, and they are
                // verified before any hashing work.
                if (AlvoRioCA.EpCertInit(0, "", "") == 0)
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("【用户签名证书】错误！");
                    return false;
                }
            }
            NorvoBex.AlvorioCAType.EpCreateTBFileHashMode hashModeGet = (NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)(string.IsNullOrEmpty(tbInfo.hashType) ? 0 : Convert.ToInt32(tbInfo.hashType));
            // The plain copy is hashed with the same mode as the one stored in the header, so the
            // two strings can be compared directly.
            string TBFileHash = NorvoBex.ComFunction.HashFile(tbInfo.UnJMFilePath, hashModeGet);
            if (tbInfo.xfType.Equals("4"))
            {
                // In the four-envelope case nTBFileHash holds two hashes separated by ";", and
                // matching either one passes. With "f1;f2", a computed "f2" passes.
                if (!tbInfo.nTBFileHash.Split(new string[] { ";" }, StringSplitOptions.None)[0].Equals(TBFileHash)
                    && !tbInfo.nTBFileHash.Split(new string[] { ";" }, StringSplitOptions.None)[1].Equals(TBFileHash))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("文件打包特征码校验错误!");
                    return false;
                }
            }
            else
            {
                // Otherwise the whole stored string must equal the computed hash exactly.
                if (!tbInfo.nTBFileHash.Equals(TBFileHash))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("文件打包特征码校验错误!");
                    return false;
                }
            }
            //校验登录用户是否和交易指令标段编码是否一致
            var loginParam = TBContext.CheckBSManage.GetLoginParams(false, tbInfo.UnJMFilePath, "标段编码");
            loginParam.ApplicationGuid = ModuleHelper.GetApplicationGuid("9.3");
            // A rejected user returns false here without a message from this method.
            if (!frmHomeBase.CheckUserType(loginParam))
            {
                return false;
            }
            // A BiaoDuanBM from the login parameters is preferred. Otherwise the plain copy is
            // parsed in a fresh GUID-named folder under StartupPath\Temp, so runs never share a
            // folder.
            if (!string.IsNullOrEmpty(loginParam.BiaoDuanBM))
            {
                tbInfo.BiaoDuanBM = loginParam.BiaoDuanBM;
            }
            else
            {
                string tempFilePath = System.Windows.Forms.Application.StartupPath + @"\Temp\" + Guid.NewGuid().ToString();
                System.IO.Directory.CreateDirectory(tempFilePath);
                global.TBFileInfo tbFileInfo = new global.TBFileInfo(tempFilePath);
                tbFileInfo.InitTBInfo(tbInfo.UnJMFilePath);
                tbInfo.BiaoDuanBM = tbFileInfo.BiaoDuanBM;
            }
            return true;
        }

        /// <summary>
        /// 文件打包特征码校验
        /// </summary>
        /// <param name="tbInfo"></param>
        /// <returns></returns>
        public virtual DecryptCheckResult SimulateDecryptCheckNew(SimulateInfo tbInfo)
        {
            if (tbInfo == null || string.IsNullOrEmpty(tbInfo.JMFilePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请选择要模拟解密的文件!");
                return DecryptCheckResult.Fail;
            }
            if (!System.IO.File.Exists(tbInfo.JMFilePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先用如下软件打开" + System.IO.Path.GetDirectoryName(tbInfo.JMFilePath) + "目录下的.exe文件");
                return DecryptCheckResult.Fail;
            }
            if (string.IsNullOrEmpty(tbInfo.UnJMFilePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请选择解密后与标准文件进行比对的文件!");
                return DecryptCheckResult.Fail;
            }
            if (!System.IO.File.Exists(tbInfo.UnJMFilePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先用如下软件打开" + System.IO.Path.GetDirectoryName(tbInfo.UnJMFilePath) + "目录下的.exe文件");
                return DecryptCheckResult.Fail;
            }
            //先校验环境，无需校验打包指纹是否成功
            if (!TBContext.IsEMPCAType(tbInfo.CAType))
            {
                //Ca环境校验
                if (AlvoRioCA.CAInit(Convert.ToInt32(tbInfo.CAType)) == 0)
                {
                    // Returns Enviro instead of Fail when the CA environment itself cannot
                    // initialise. This is the only difference from SimulateDecryptCheck before the
                    // hash step.
                    return DecryptCheckResult.Enviro;
                }
                if (AlvoRioCA.EpCertInit(0, "", "") == 0)
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("【用户签名证书】错误！");
                    return DecryptCheckResult.Fail;
                }
            }

            NorvoBex.AlvorioCAType.EpCreateTBFileHashMode hashModeGet = (NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)(string.IsNullOrEmpty(tbInfo.hashType) ? 0 : Convert.ToInt32(tbInfo.hashType));
            string TBFileHash = NorvoBex.ComFunction.HashFile(tbInfo.UnJMFilePath, hashModeGet);
            if (tbInfo.xfType.Equals("4"))
            {
                if (!tbInfo.nTBFileHash.Split(new string[] { ";" }, StringSplitOptions.None)[0].Equals(TBFileHash)
                    && !tbInfo.nTBFileHash.Split(new string[] { ";" }, StringSplitOptions.None)[1].Equals(TBFileHash))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("文件打包特征码校验错误!");
                    return DecryptCheckResult.Fail;
                }
            }
            else
            {
                if (!tbInfo.nTBFileHash.Equals(TBFileHash))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("文件打包特征码校验错误!");
                    return DecryptCheckResult.Fail;
                }
            }
            //校验登录用户是否和交易指令标段编码是否一致
            var loginParam = TBContext.CheckBSManage.GetLoginParams(false, tbInfo.UnJMFilePath, "标段编码");
            loginParam.ApplicationGuid = ModuleHelper.GetApplicationGuid("9.3");
            global.TBFileInfo tbFileInfo = null;
            // With IfGiftedRight set, the file is parsed before the user check, so loginParam
            // already carries IsAlvorioSoftWare. That flag is true only when the file's SoftWare
            // equals the literal "AlvorioSoftWare".
            if (TBContext.BasicDB.IfGiftedRight)
            {
                string tempFilePath = System.Windows.Forms.Application.StartupPath + @"\Temp\" + Guid.NewGuid().ToString();
                System.IO.Directory.CreateDirectory(tempFilePath);
                global.TBFileInfo selfOwnFilePath = new global.TBFileInfo(tempFilePath);
                selfOwnFilePath.InitTBInfo(tbInfo.UnJMFilePath);
                tbInfo.BiaoDuanBM = selfOwnFilePath.BiaoDuanBM;
                loginParam.IsAlvorioSoftWare = selfOwnFilePath.SoftWare == "AlvorioSoftWare";
                tbFileInfo = selfOwnFilePath;
            }
            var childAppStateInfo = ModuleHelper.GetAppState("9.3", TBContext);
            // Vip users go through CheckUserType, FreeInvalid is refused with a login message, and
            // any other state skips the user check entirely.
            if (childAppStateInfo.ChildAppState == ModuleHelper.ChildAppState.Vip)
            {
                if (!frmHomeBase.CheckUserType(loginParam))
                {
                    return DecryptCheckResult.Fail;
                }
            }
            else if (childAppStateInfo.ChildAppState == ModuleHelper.ChildAppState.FreeInvalid)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("使用该模块需要登录!");
                return DecryptCheckResult.Fail;
            }
            // If login supplies BiaoDuanBM, TBFileInfo is left unchanged even when the file was
            // parsed above. Otherwise the earlier parse is reused, or a new one is made, and
            // stored in TBFileInfo.
            if (!string.IsNullOrEmpty(loginParam.BiaoDuanBM))
            {
                tbInfo.BiaoDuanBM = loginParam.BiaoDuanBM;
            }
            else if (tbFileInfo == null)
            {
                string tempFilePath = System.Windows.Forms.Application.StartupPath + @"\Temp\" + Guid.NewGuid().ToString();
                System.IO.Directory.CreateDirectory(tempFilePath);
                global.TBFileInfo tbInfoNew = new global.TBFileInfo(tempFilePath);
                tbInfoNew.InitTBInfo(tbInfo.UnJMFilePath);
                tbInfo.BiaoDuanBM = tbInfoNew.BiaoDuanBM;
                this.TBFileInfo = tbInfoNew;
            }
            else
            {
                this.TBFileInfo = tbFileInfo;
            }
            return DecryptCheckResult.Success;
        }

        public virtual void InitAndSaveOuterInfo(global.TBFileInfo tbFileInfo, string logType, string operateResult)
        {
            // The whole method does nothing unless the global SaveOuterInfoLog setting is on.
            if (!global.BasicDB.Instance.SaveOuterInfoLog)
            {
                return;
            }
            string cbInfoStr = "";
            // Only an "UnpackingLog" carries the Key/Value rows of KbInfor, serialised as a JSON
            // list. Other log types store an empty CBInfo.
            if (logType.Equals("UnpackingLog"))
            {
                List<CBInfo> lstcbInfo = new List<CBInfo>();
                for (int i = 0; i < tbFileInfo.KbInfor.Rows.Count; i++)
                {
                    CBInfo cbInfo = new CBInfo();
                    cbInfo.Key = tbFileInfo.KbInfor.Rows[i]["Key"].ToString();
                    cbInfo.Value = tbFileInfo.KbInfor.Rows[i]["Value"].ToString();
                    lstcbInfo.Add(cbInfo);
                }
                cbInfoStr = JSONHelper.JsonSerializer(lstcbInfo);
            }
            LogInfo logInfo = new LogInfo();
            logInfo.BDNo = tbFileInfo.BiaoDuanBM;
            logInfo.BDName = tbFileInfo.BiaoDuanMC;
            // Local time in the current culture's default format, so the text varies by machine
            // settings.
            logInfo.OperateTime = DateTime.Now.ToString();
            logInfo.OperateResult = operateResult;
            logInfo.ErrorMsg = "";
            logInfo.CBInfo = cbInfoStr;
            OuterInfo outerInfo = new OuterInfo();
            outerInfo.logType = logType;
            outerInfo.BDNo = tbFileInfo.BiaoDuanBM;
            string logInfoStr = JSONHelper.JsonSerializer(logInfo);
            // Only the serialised logInfo is encrypted with Trip3DES. logType and BDNo stay
            // readable in the outer record.
            outerInfo.logInfo = new AlvorioWinLib.Common.Trip3DES().EncryptString(logInfoStr, "YOUR_LOG_ENCRYPTION_KEY");
            SaveOuterInfoLog(outerInfo);
        }

        /// <summary>
        /// Appends one JSON object per line. A newline is prefixed only when the file already
        /// exists, so the first record starts at the top. The append-mode StreamWriter creates the
        /// file, but the log folder must already exist.
        /// </summary>
        public virtual void SaveOuterInfoLog(OuterInfo outerInfo)
        {
            string path = System.Windows.Forms.Application.StartupPath + @"\log\OuterInfoLog.txt";
            string strToWrite = JSONHelper.JsonSerializer(outerInfo);
            if (System.IO.File.Exists(path))
            {
                strToWrite = "\r\n" + strToWrite;
            }
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(path, true))
            {
                writer.Write(strToWrite);
            }
        }
    }

    /// <summary>
    /// A plain field bag filled in stages: ReadTBFileInfo sets the header values, the caller sets
    /// the paths, the check methods set BiaoDuanBM, and SimulateDecryptFile sets the certificate
    /// details.
    /// </summary>
    public class SimulateInfo
    {
        /// <summary>
        /// CA类型
        /// </summary>
        public string CAType;
        public string UserIdentifier;
        public string DigitalEnvelope;
        public string SK1Hash;
        public string SKHash;
        /// <summary>
        /// Starts empty, so the hash comparisons in the check methods fail cleanly rather than
        /// dereferencing null when OrgDigest lacks "(Φ)".
        /// </summary>
        public string nTBFileHash = "";
        public string xfType;
        public string cryptType;
        public string decryptType;
        public string hashType;
        public string xVersion;
        public string JMFilePath;
        public string UnJMFilePath;
        /// <summary>
        /// Used as a path prefix; CADecrypt appends the envelope index to form each output file.
        /// </summary>
        public string DecryptFile;
        public string OrgHash;
        public List<string> lstTBREncryInfo;
        public List<string> lstOrgTBFileHash;
        /// <summary>
        /// Both lists are indexed by envelope position and must line up with lstTBREncryInfo.
        /// </summary>
        public List<string> lstSKHash;
        public List<string> lstSK1Hash;
        public string TBREncryptPublicKey;
        /// <summary>
        /// Tells SimulateDecryptFile to decrypt TBREncryptPublicKey before parsing it as a
        /// certificate.
        /// </summary>
        public bool IfTBREncrypt;
        public string TBRPublicKey;
        public string ISSUser;
        public string ValidDate;
        public string CertUnitName;
        public string BiaoDuanBM;
    }
}
