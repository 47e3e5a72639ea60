/*
 * Adapts its base class for a browser setup built from six ActiveX objects. EpClientObj writes
 * their tags, and EpClientJS writes script that adds methods to EpCaObj.prototype and reaches
 * those objects by id. Certificate readers switch the active certificate with SelectCert(1) or
 * SelectCert(2) right before each read, and seal data comes from a shared ReadSealInfo script
 * function. WriteCert saves certificate text as UTF-8 in CertContent.txt under the startup folder
 * or, failing that, the web root. GetProgID returns two empty ProgIDs, and the server-side
 * overrides return empty strings.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NorvoBex.CFCA;

namespace NorvoBex.PELBEFEN
{
    class PELBEFENImp : CFCAImp
    {
        /// <summary>
        /// Both ProgIDs are empty strings, and GetProgID hands out this same array instance.
        /// </summary>
        private string[] ProgIDS = { "", "" };

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        #region 上传网页中所用到的CA函数，内容不同



        /// <summary>
        /// JS文件内容
        /// 如果使用自定义布局，则对象名加后面加*，实际对象名加个关键字
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {
            StringBuilder ret = new StringBuilder();
            // The custom-layout branch only returns values. The other branch also writes most
            // results into page fields whose ids begin with the literal text [PID].
            if (UseCustomLayOut)
            {
                // No certificate lookup happens up front, because each reader selects its
                // certificate itself, so InitClientCert simply reports true.
                ret.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");

                // The serial, unit name, certificate content and validity reads follow
                // SelectCert(1), while EncCert and CertSubjectKeyID follow SelectCert(2). Each
                // method makes its own call, so none depends on which certificate an earlier
                // method selected.
                ret.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertSn(); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertUnitName();}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertConext();}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertEncrypt();}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                // DeviceNum reads the key serial from the pExt object, not from DigitalSignOCX.
                ret.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('pExt').WebGetKeySn();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertKeyID();}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                // Passing -1 makes ReadSealInfo collect every seal rather than one index.
                ret.AppendLine("EpCaObj.prototype.QianZhangInfo =  function () {try{ return ReadSealInfo(-1);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertValidDate();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                // Reads the seal through the ReadSealInfo script helper below.
                ret.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ return $$('DigitalSignOCX').SignData(OrgData, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                // DataVerify's result is compared with '1', so VerifyData yields a boolean.
                // Because == is loose, a numeric 1 also counts as true, and any other value gives
                // false.
                ret.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");

                // SignFile reuses the data-signing error text, so a failure here shows the same
                // message as SignData.
                ret.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");

                // Encryption and decryption go to separate objects, EncryptOCX and DeCryptOCX,
                // with no clientID or certificate argument.
                ret.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");

                // Bfjg returns a fixed issuer string and never touches the key.
                ret.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");


                // ReadSealInfo(xh) walks the seals on pObj only when LoadSignature(true) returns a
                // falsy value; otherwise it returns ''. An xh of -1 takes every seal, and any
                // other value takes only the zero-based index equal to it, while labels count from
                // 1. Each seal adds 'n-name@@@data|||', where data is ImgValue without its first
                // 65 characters, decoded with the seal's SerialNumber and re-encoded with the
                // given alphabet. One seal named S with data D gives '1-S@@@D|||', which is 10
                // characters long, fails the length > 10 test and returns ''. Longer results lose
                // only the trailing '|||'.
                ret.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");


                // CheckPin passes 1 and a provider name to iWebOA.CheckUserPin and returns the
                // answer without a try block.
                ret.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");

            }
            else
            {
                // This script matches the custom branch except that every certificate reader,
                // DeviceNum, QianZhangInfo and SignData also store their results in [PID] fields.
                // ReadQianZhangInfo, the verifiers, SignFile, Encrypt, Decrypt, Bfjg, ReadSealInfo
                // and CheckPin are unchanged.
                ret.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");

                ret.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertSn(); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertUnitName();$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertConext();$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertEncrypt();$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('pExt').WebGetKeySn();$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertKeyID(); $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                // Only the all-seals read is mirrored into [PID]QZ; ReadQianZhangInfo for a single
                // seal writes nothing to the page.
                ret.AppendLine("EpCaObj.prototype.QianZhangInfo =  function () {try{ var rtn= ReadSealInfo(-1);$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertValidDate();$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                // The input is stored in [PID]OrgData before signing. If SignData then throws,
                // that field is already set and [PID]DS keeps its previous value.
                ret.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var rtn= $$('DigitalSignOCX').SignData(OrgData, '0');$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");

                ret.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");

                ret.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");

                ret.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");


                // Script function declarations are hoisted, so defining ReadSealInfo after the
                // prototype methods that call it still works when they run.
                ret.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");


                ret.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");


            }
            return ret;
        }



        /// <summary>
        /// 网页中的控件
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientObj()
        {

            StringBuilder ret = new StringBuilder();

            // Each tag id here matches a name used by the EpClientJS script: DigitalSignOCX,
            // DSVerifyOCX, EncryptOCX, DeCryptOCX, pObj and pExt. All tags are sized 0 by 0.
            ret.AppendLine("<object classid='clsid:5E15EC85-8A67-4420-A8BC-4E0D0FEF58AA' height='0' width='0' id='DigitalSignOCX' ></object>");

            ret.AppendLine("<object classid='clsid:1251A5BD-8972-47E8-8BBC-78C70EAF12A6' height='0' width='0' id='DSVerifyOCX'  ></object>");

            ret.AppendLine("<object classid='clsid:0316BA2A-ED6C-45A3-996C-407E44976EAE' height='0' width='0' id='EncryptOCX'  ></object>");

            ret.AppendLine("<object classid='clsid:701E42AC-2274-4703-8CE4-68D74C61315C' height='0' width='0' id='DeCryptOCX'  ></object>");

            ret.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>");

            ret.AppendLine("<object classid='clsid:C044E18E-417C-441C-8156-91D9F5544E02' width='0' height='0' id='pExt'></object>");
            return ret;
        }


        /// <summary>
        /// Axd文件名
        /// </summary>
        /// <returns></returns>
        public override string EpClientAxdName()
        {
            // No Axd file name is supplied for this adapter.
            return "";
        }


        /// <summary>
        /// 客户端客户事件的处理
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS4JS()
        {
            // No extra client-side event script is produced.
            return new StringBuilder();
        }


        /// <summary>
        /// 返回证书请求时的证书类型
        /// </summary>
        /// <returns></returns>
        public override string ZhengShuType()
        {
            // The certificate type code for requests is a fixed string.
            return "2";
        }

        /// <summary>
        /// 写入cert文件
        /// </summary>
        /// <param name="CertContent"></param>
        private void WriteCert(string CertContent)
        {
            // The path starts empty and is always set by one of the two folder attempts below
            // before the file name is added.
            string path = "";
            //写老地址NorvoBex
            try
            {
                // The first choice is a NorvoBex folder under the application's startup path,
                // created if absent. If anything in this step throws, the web application root is
                // used instead.
                path = Application.StartupPath + "\\NorvoBex";
                if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
            }
            catch (Exception)
            {
                // This fallback needs a current web request. Without one, HttpContext.Current is
                // null and the exception leaves WriteCert.
                path = System.Web.HttpContext.Current.Server.MapPath("~");
                if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
            }
            string SendFileFullName = path + "\\CertContent.txt";
            try
            {
                // The old file is deleted first because the stream below opens in Append mode. If
                // deletion fails, only a log entry is written, and the new text is appended after
                // the existing content.
                if (System.IO.File.Exists(SendFileFullName)) System.IO.File.Delete(SendFileFullName);
            }
            catch (Exception)
            {
                ShowLog("删除CertContent.txt失败,生成投标文件失败");
            }
            System.IO.FileStream oFileStream = System.IO.File.Open(SendFileFullName, System.IO.FileMode.Append, System.IO.FileAccess.Write);
            // GetBytes emits no byte-order mark, so the file holds bare UTF-8 bytes, and an empty
            // CertContent leaves an empty file.
            byte[] encode = System.Text.Encoding.UTF8.GetBytes(CertContent);
            oFileStream.Write(encode, 0, encode.Length);
            oFileStream.Close();
        }

        /// <summary>
        /// This adapter supplies no server certificate and always returns an empty string.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }

        /// <summary>
        /// The second server verification ignores its arguments and answers with an empty string.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";


        }

        /// <summary>
        /// strData and nDigest are ignored, and no signature is produced.
        /// </summary>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }

        /// <summary>
        /// The length argument is ignored, and the result is always empty.
        /// </summary>
        public override string GetRandomData(int length)
        {
            return "";
        }



        #endregion//上传网页中所用到的CA函数，内容不同

    }
}
