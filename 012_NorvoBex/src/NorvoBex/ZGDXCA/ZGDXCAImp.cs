/*
 * Generates browser script and control markup for reading certificates, signing, verifying,
 * encrypting and reading seals, overriding the base implementation it inherits. EpClientObj emits
 * zero-size object elements with ids such as DigitalSignOCX and pObj. The functions that
 * EpClientJS attaches to EpCaObj.prototype look those ids up, so both outputs must go into the
 * same page for the script to reach its controls. EpClientJS picks one of two nearly identical
 * script sets by UseCustomLayOut: one only returns values, and the other also writes each value
 * into a page element. The server-side overrides return empty strings.
 */
using System.Text;
using NorvoBex.CFCA;

namespace NorvoBex.ZGDXCA
{
    /// <summary>
    /// 中国电信
    /// </summary>
    class ZGDXCAImp : CFCAImp
    {
        /// <summary>
        /// Holds the two program identifiers reported by GetProgID; the array itself is handed out,
        /// so a caller that changes an element changes what later calls return.
        /// </summary>
        string[] ProgIDS = new string[]{"iWebPDF.PDFReader", "DECRYPTAX.DeCryptAxCtrl.1"}; //ZGDX

        /// <summary>
        /// 获取服务器端实现类
        /// </summary>
        /// <returns></returns>
        public override string[] GetProgID()
        {
            // Returns the shared field rather than a copy.
            return ProgIDS;
        }

        #region 获取客户端脚本加密代码实现

        /// <summary>
        /// 获取客户端脚本加密代码实现
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {
            // Each appended line is one complete JavaScript statement or function definition, so
            // the returned text can be placed into a script block as it is.
            StringBuilder sb = new StringBuilder(); //返回
            // UseCustomLayOut is inherited. When true, the functions below only return what the
            // controls give. When false, in the else branch, each reader also stores its result
            // into an element whose id is written as '[PID]SN', '[PID]CN' and so on before
            // returning it.
            if (UseCustomLayOut)
            {             
                // Reports success without touching any control.
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");

                // SelectCert(1) runs before the serial is read. CN, SignCert and CertYouXiaoQi
                // also select slot 1, while EncCert and CertSubjectKeyID select slot 2, so each
                // reader sets its own slot instead of depending on which function ran before it. A
                // control exception is passed to ThrowEx with a message about the key.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertSn(); "
                    + "}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}"
                    + "}");

                // If the DN contains '@' after its first character, the unit name is returned
                // instead. Otherwise the value after the first 'CN=' up to the next comma, or up
                // to the end, is taken. Its last six characters are dropped when the value is
                // longer than six and they parse as a number. Example: for 'O=Org, CN=abc123456,
                // C=CN' the start is 7 and the comma within the slice is at 12, so
                // substring(10,19) gives 'abc123456', and 'abc' is returned.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(1);"
                    + "var sCertDN=$$('DigitalSignOCX').GetCertDN();"
                    + "if(sCertDN.indexOf('@')>0){"
                    + "return $$('DigitalSignOCX').GetCertUnitName()"
                    + "}else{"
                    + "var sTemp1,sTemp2;"
                    + "sTemp1=sCertDN.indexOf('CN=');"
                    + "sTemp2=sCertDN.substring(sTemp1,sCertDN.length);"
                    + "sTemp2=sTemp2.indexOf(',')<0?sTemp2.length:sTemp2.indexOf(',');"
                    + "sCertCN=sCertDN.substring(sTemp1+3,sTemp1+sTemp2);"
                    + "if(sCertCN.length>6)if(!isNaN(sCertCN.substring(sCertCN.length-6,sCertCN.length)))sCertCN=sCertCN.substring(0,sCertCN.length-6);"
                    + "return sCertCN}"
                    + "}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}"
                    + "}");

                // Returns the slot-1 certificate content from GetCertConext.
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(1);"
                    + " return $$('DigitalSignOCX').GetCertConext();"
                    + "}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}"
                    + "}");

                // Selects slot 2 before GetCertEncrypt, so the encryption certificate is read from
                // a different slot than SignCert uses.
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(2);"
                    + " return $$('DigitalSignOCX').GetCertEncrypt();"
                    + "}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}"
                    + "}");

                // Reads the device serial from the pExt control rather than DigitalSignOCX, so no
                // SelectCert call comes first.
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {"
                    + "try{"
                    + "return $$('pExt').WebGetKeySn();"
                    + "}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(2);"
                    + " return $$('DigitalSignOCX').GetCertKeyID();"
                    + "}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}"
                    + "}");

                // Passing -1 makes ReadSealInfo include every seal instead of a single index.
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {"
                    + "try{"
                    + " return ReadSealInfo(-1);"      
                    + "}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertValidDate();"
                    + "}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}"
                    + "}");

                // Passes the data straight to the control's SignData with '0' as the second
                // argument; unlike the certificate readers, it makes no SelectCert call first.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {"
                    + "try{ return $$('DigitalSignOCX').SignData(OrgData, '0');"
                    + "}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}"
                    + "}");

                // Turns the control's result into a boolean with a loose comparison against '1',
                // so any value that does not loosely equal '1' counts as failure.
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {"
                    + "try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');"
                    + "}catch(ex){ThrowEx('数据验签出现异常!');}"
                    + "}");

                // File counterpart of SignData, with the same '0' argument.
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {"
                    + "try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');"
                    + "}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}"
                    + "}");

                // Applies the same '1' check as VerifyData to FileVerify on a path.
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {"
                    + "try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');"
                    + "}catch(ex){ThrowEx('文件验签出现异常!');}"
                    + "}");

                // Encryption and decryption use separate controls, EncryptOCX and DeCryptOCX.
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {"
                    + "try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);"
                    + "}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}"
                    + "}");

                // Only this handler adds the exception's description to its message, so the user
                // sees the control's own reason.
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {"
                    + "try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);"
                    + "}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}"
                    + "}");

                // Returns a fixed issuer-style string and reads nothing from the key.
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");

                // Has no try/catch, unlike the other functions, so a control exception reaches the
                // caller, and CheckUserPin's result is returned unchanged.
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {"
                    + "return $$('iWebOA').CheckUserPin(12, pwd, '');"
                    + "}");

                // ReadSealInfo loads signatures from pObj and goes on only when
                // LoadSignature(true) returns a falsy value; otherwise it returns ''. With xh = -1
                // it walks every index below SignCount; otherwise it handles only index xh. Each
                // entry is '(i+1)-SignName@@@', then the image value with its first 65 characters
                // removed and passed through the control's decode and encode calls, then '|||'.
                // The trailing '|||' is cut only when the text is longer than 10 characters. For
                // example, two seals A and B give '1-A@@@x|||2-B@@@y'.
                sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");

            }
            else
            {
                // Same script set as above, but each reader below also writes its value into a
                // '[PID]'-prefixed element.
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Writes the serial to '[PID]SN' before returning it. The CN, SignCert, EncCert,
                // DeviceNum, key ID, seal and validity readers do the same with '[PID]CN',
                // '[PID]PublicKey', '[PID]EPublicKey', '[PID]DeviceNum', '[PID]CK', '[PID]QZ' and
                // '[PID]YXQ'.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertSn(); $$('[PID]SN').value=rtn; return rtn; "
                    + "}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}"
                    + "}");

                // Uses the same CN derivation and six-digit trim as the first branch, and both
                // exits store the chosen value in '[PID]CN'.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(1);"
                    + "var sCertDN=$$('DigitalSignOCX').GetCertDN();"
                    + "if(sCertDN.indexOf('@')>0){"
                    + "var rtn = $$('DigitalSignOCX').GetCertUnitName();$$('[PID]CN').value=rtn; return rtn;"
                    + "}else{"
                    + "var sTemp1,sTemp2;"
                    + "sTemp1=sCertDN.indexOf('CN=');"
                    + "sTemp2=sCertDN.substring(sTemp1,sCertDN.length);"
                    + "sTemp2=sTemp2.indexOf(',')<0?sTemp2.length:sTemp2.indexOf(',');"
                    + "sCertCN=sCertDN.substring(sTemp1+3,sTemp1+sTemp2);"
                    + "if(sCertCN.length>6)if(!isNaN(sCertCN.substring(sCertCN.length-6,sCertCN.length)))sCertCN=sCertCN.substring(0,sCertCN.length-6);"
                    + "$$('[PID]CN').value=sCertCN; return sCertCN}"
                    + "}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}"
                    + "}");                

                sb.AppendLine("EpCaObj.prototype.SignCert = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertConext();$$('[PID]PublicKey').value=rtn; return rtn;"
                    + "}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.EncCert = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertEncrypt();$$('[PID]EPublicKey').value=rtn; return rtn;"
                    + "}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {"
                    + "try{"
                    + " var rtn= $$('pExt').WebGetKeySn();;$$('[PID]DeviceNum').value=rtn; return rtn;"
                    + "}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertKeyID(); $$('[PID]CK').value=rtn; return rtn;"
                    + "}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {"
                    + "try{"
                    + " var rtn= ReadSealInfo(-1);$$('[PID]QZ').value=rtn; return rtn;"
                    + "}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {"
                    + "try{"
                    + " $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertValidDate();$$('[PID]YXQ').value=rtn; return rtn;"
                    + "}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}"
                    + "}");

                // Stores the input in '[PID]OrgData' before signing and the signature in '[PID]DS'
                // after it. If signing throws, the input element is already set but the signature
                // element is not.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {"
                    + "try{ $$('[PID]OrgData').value=OrgData;var rtn= $$('DigitalSignOCX').SignData(OrgData, '0');$$('[PID]DS').value=rtn; return rtn;"
                    + "}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}"
                    + "}");

                // Verification, file signing, encryption, decryption, Bfjg, CheckPin and
                // ReadSealInfo from here on match the first branch and write no page elements.
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {"
                    + "try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');"
                    + "}catch(ex){ThrowEx('数据验签出现异常!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {"
                    + "try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');"
                    + "}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {"
                    + "try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');"
                    + "}catch(ex){ThrowEx('文件验签出现异常!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {"
                    + "try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);"
                    + "}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {"
                    + "try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);"
                    + "}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}"
                    + "}");

                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");

                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {"
                    + "return $$('iWebOA').CheckUserPin(12, pwd, '');"
                    + "}");

                sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");

            }
            // Returned as a builder, so the caller decides where the text is placed and can append
            // more script.
            return sb;
        }
        #endregion

        #region 获取客户端控件加载脚本

        /// <summary>
        /// 获取客户端控件加载脚本
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientObj()
        {
            // Every tag has zero width and height, so the controls exist in the page without
            // showing anything.
            StringBuilder sb = new StringBuilder();
            // These ids must match the names that the EpClientJS script passes to $$:
            // DigitalSignOCX for certificates and signing, DSVerifyOCX for verification,
            // EncryptOCX and DeCryptOCX for the two directions of encryption, pObj for seals and
            // pExt for the device serial.
            sb.AppendLine("<object classid='clsid:5E15EC85-8A67-4420-A8BC-4E0D0FEF58AA' height='0' width='0' id='DigitalSignOCX' ></object>");
            sb.AppendLine("<object classid='clsid:1251A5BD-8972-47E8-8BBC-78C70EAF12A6' height='0' width='0' id='DSVerifyOCX'  ></object>");
            sb.AppendLine("<object classid='clsid:0316BA2A-ED6C-45A3-996C-407E44976EAE' height='0' width='0' id='EncryptOCX'  ></object>");
            sb.AppendLine("<object classid='clsid:701E42AC-2274-4703-8CE4-68D74C61315C' height='0' width='0' id='DeCryptOCX'  ></object>");
            sb.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>");
            sb.AppendLine("<object classid='clsid:C044E18E-417C-441C-8156-91D9F5544E02' width='0' height='0' id='pExt'></object>");
            // The markup is returned separately from the script, so the caller places the object
            // tags and the script wherever the page needs them.
            return sb;
        }
        #endregion

        #region 获取客户端固定脚本引用

        /// <summary>
        /// 获取客户端固定脚本引用
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS4JS()
        {
            // Returns an empty builder, so no fixed script references are added to the page.
            StringBuilder sb = new StringBuilder();
            return sb;
        }
        #endregion

        #region 获取服务器端证书

        /// <summary>
        /// 获取服务器端证书
        /// </summary>
        /// <returns></returns>
        public override string GetServerCer()
        {
            return "";
        }
        #endregion

        #region 服务器端验签v2

        /// <summary>
        /// 服务器端验签v2
        /// </summary>
        /// <param name="OrgDate"></param>
        /// <param name="Cer"></param>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            // None of OrgDate, Cer or Ds is read.
            return "";
        }

        #endregion

        #region 服务器端签名

        /// <summary>
        /// 服务器端签名
        /// </summary>
        /// <param name="strData">要签名的数据</param>
        /// <param name="nDigest">0：SHA-1摘要算法 1：MD5摘要算法</param> 
        /// <returns></returns>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            // Neither argument is read, so the digest choice has no effect here.
            return "";
        }
        #endregion

        #region 获取客户端随机数

        /// <summary>
        /// 获取客户端随机数
        /// </summary>
        /// <param name="length">获取长度</param>
        /// <returns></returns>
        public override string GetRandomData(int length)
        {
            // The requested length is not used.
            return "";
        }
        #endregion

    }
}
