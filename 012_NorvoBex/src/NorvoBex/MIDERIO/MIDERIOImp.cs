/*
 * Adds a certificate-authority adapter on top of SDRCCAImp that works on both the server and the
 * browser. On the server, GetDecryptSK calls SOF_DecodeP7EnvelopedData on the inherited
 * g_clsSDRCCA object, passing the inherited ClientID. DataVerifyOnServer loads Interop.NetONEX.dll
 * from InteropFolder, creates its NetONEX.MainXClass, and drives an SVS client and a Base64 helper
 * entirely through reflection. For the browser, EpClientJS writes script that adds methods to
 * EpCaObj.prototype, and EpClientObj writes the object tags those methods look up by id, so both
 * outputs belong on the same page. The remaining overrides return empty strings, an empty builder
 * or a fixed type code.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Reflection;
using System.Configuration;
using NorvoBex.SDRCCA;



namespace NorvoBex.MIDERIO
{
    /// <summary>
    /// Every member below overrides a base SDRCCAImp member; anything not overridden here keeps the
    /// base class behavior.
    /// </summary>
    class MIDERIOImp : SDRCCAImp
    {
        /// <summary>
        /// These are the two ProgIDs handed out by GetProgID. The array instance itself is returned
        /// rather than a copy, so a caller that writes into it changes what every later call sees.
        /// </summary>
        private string[] ProgIDS = { "PDFREADER_OCX.PDFReader_OCXCtrl.1", "SDCASecurityClient.CASecurityClient.1" };

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// 动态读取CA实现类型
        /// </summary>
        /// <returns></returns>
        Type GetDynCAType()
        {
            // The interop assembly is expected in the application's assembly folder (bin under a
            // web host), not in the host process folder or the current working directory.
            string m_CAPath = InteropFolder;
            Assembly m_Assembly;
            try
            {
                // LoadFile loads from exactly this path. Any failure, whether the file is absent
                // or cannot be loaded, is replaced by one fixed message about the missing module,
                // and the original exception is not attached.
                m_Assembly = Assembly.LoadFile(m_CAPath + "\\Interop.NetONEX.dll");

            }
            catch
            {
                throw new Exception("CA模块文件[Interop.NetONEX.dll]丢失，请从DllImport获取。");
            }
            // GetType returns null instead of throwing when the assembly has no type with this
            // full name, which is why the null check follows.
            Type DynCAType = m_Assembly.GetType("NetONEX.MainXClass");
            if (DynCAType == null)
            {
                throw new Exception("CA模块丢失，请检查。");
            }
            return DynCAType;
        }

        /// <summary>
        /// 服务器形式的解密
        /// </summary>
        /// <param name="strData">需要解密的数据</param>
        /// <returns></returns>
        public override string GetDecryptSK(string strData)
        {
            // The decrypt method is found by name at run time on whatever concrete type
            // g_clsSDRCCA has. The inherited ClientID goes first and the cipher text second.
            Type t = g_clsSDRCCA.GetType();
            string mn = "SOF_DecodeP7EnvelopedData";

            int bg = (int)System.Reflection.BindingFlags.InvokeMethod;
            object result = new object();
            object obj = g_clsSDRCCA;
            object[] objs = new object[2] { ClientID, strData };
            // An exception thrown inside the invoked method reaches the caller wrapped in a
            // TargetInvocationException, which is not caught here. A null return makes the
            // following ToString throw a NullReferenceException.
            result = t.InvokeMember(mn, (System.Reflection.BindingFlags)bg, null, obj, objs);
            return result.ToString();
        }

        /// <summary>
        /// Returns "0" only when SVSVerifyPKCS1 answers 200 and "1" for any other code. OrgDate is
        /// Base64-encoded by the component's own encoder first, while Cer and Ds are passed through
        /// unchanged.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                object m_SVSClientX = null, m_Base64X = null;

                Type DynCAType = GetDynCAType();
                // CAVerifyURL must have the form host:port; for example, svs:8000 gives address
                // "svs" and port 8000, and anything after a second colon is ignored. A missing key
                // leaves the value null, and a value without a colon makes index 1 out of range.
                // Neither exception is one of the two caught below, so both reach the caller
                // unchanged.
                string m_ServerIPPort = ConfigurationManager.AppSettings["CAVerifyURL"];
                string m_ServerIP = m_ServerIPPort.Split(':')[0];
                string m_ServerPort = m_ServerIPPort.Split(':')[1];

                //动态激活COM对象
                object DynCAObj = "";
                try
                {
                    // Any activation failure is replaced by a fixed message. Because that is a
                    // plain Exception, it passes by both outer catch blocks untouched, as do the
                    // missing-method exceptions below.
                    DynCAObj = Activator.CreateInstance(DynCAType);

                }
                catch (Exception)
                {
                    throw new Exception("创建CA模块实例失败。");
                }
                //获取CreateSVSClientXInstance方法
                MethodInfo svsMethod = DynCAType.GetMethod("CreateSVSClientXInstance");
                if (svsMethod == null)
                {
                    throw new Exception("CA模块函数CreateSVSClientXInstance丢失，请检查。");
                }
                // The factory takes no arguments, hence the empty array. Its result is then
                // configured through its own runtime type, since this code has no compile-time
                // reference to it.
                m_SVSClientX = svsMethod.Invoke(DynCAObj, new object[] { });//调用实例化方法


                //设置SVS地址及端口
                PropertyInfo pi = m_SVSClientX.GetType().GetProperty("ServerAddress");
                pi.SetValue(m_SVSClientX, m_ServerIP, null);
                PropertyInfo pi2 = m_SVSClientX.GetType().GetProperty("ServerPort");
                // The port text must parse as an Int32. Convert.ToInt32 throws FormatException for
                // text such as 80a, and that exception also reaches the caller directly.
                pi2.SetValue(m_SVSClientX, Convert.ToInt32(m_ServerPort), null);

                //获取CreateBase64XInstance方法
                MethodInfo b64Method = DynCAType.GetMethod("CreateBase64XInstance");
                if (b64Method == null)
                {
                    throw new Exception("CA模块函数CreateBase64XInstance丢失，请检查。");
                }
                m_Base64X = b64Method.Invoke(DynCAObj, new object[] { });//调用实例化方法
                // The original data is encoded by the component itself, and only this encoded
                // text, never OrgDate as given, is sent to SVSVerifyPKCS1.
                MethodInfo base64encode = m_Base64X.GetType().GetMethod("EncodeString");
                object m_OutBase64 = "";
                m_OutBase64 = base64encode.Invoke(m_Base64X, new object[] { OrgDate });

                //Base64编码
                string strOrgData = string.Format("{0}", m_OutBase64.ToString().Replace("'", "''"));

                //调用验签方法
                MethodInfo mi = m_SVSClientX.GetType().GetMethod("SVSVerifyPKCS1");
                if (mi == null)
                {
                    throw new Exception("CA模块函数SVSVerifyPKCS1丢失，请检查。");
                }
                // The arguments go in the order certificate, signature value, encoded data. This
                // differs from the method's own parameter order of data, certificate, signature.
                object ret = mi.Invoke(m_SVSClientX, new object[] { Cer, Ds, strOrgData });
                // Convert.ToInt32 accepts the boxed return whether it is an integer or numeric
                // text. Only exactly 200 counts as success, so 0, 1 or any other code yields "1".
                int errCode = Convert.ToInt32(ret);
                if (errCode == 200)
                    return "0";
                return "1";
            }
            catch (System.Reflection.TargetInvocationException Ex)
            {
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + Ex.Message);
            }
            catch (System.Runtime.InteropServices.COMException Ex)
            {
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + Ex.Message);
            }

        }

        #region 上传网页中所用到的CA函数，内容不同



        /// <summary>
        /// JS文件内容
        /// 如果使用自定义布局，则对象名加后面加*，实际对象名加个关键字
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {
            // Both branches emit the same prototype methods around one page-global clientID. The
            // custom-layout branch only returns values, while the other branch also copies results
            // into page elements whose ids start with the literal text [PID].
            StringBuilder ret = new StringBuilder();
            if (UseCustomLayOut)
            {
                //给网页用的函数，都检查一次客户端构件
                ret.AppendLine("var clientID='';");
                // GetCertID fills clientID from SOF_GetUserList. When the list contains '&&&'
                // after its first character, it is split and the first entry equal to its next
                // neighbour wins: 'A&&&A&&&B' splits into A, A, B and sets clientID to 'A'. If no
                // two neighbours match, clientID stays ''. Without '&&&', or with it only at
                // position 0, the list is fetched again and used whole.
                ret.AppendLine("function GetCertID() {try{var userlist=$$('CASecurityClient').SOF_GetUserList();var temp=userlist.indexOf('&&&');if(temp>0){var list=userlist.split('&&&');for(var x=0;x<list.length;x++){if(list[x]==list[x+1]){clientID=list[x];break}}}else{clientID=$$('CASecurityClient').SOF_GetUserList()}}catch(ex){ThrowEx('读取锁信息出错！');}}");

                // InitClientCert must run before the certificate readers, SignData, SignFile and
                // Encrypt, because they pass clientID as it stands. Only Decrypt calls GetCertID
                // on its own when clientID is still empty.
                ret.AppendLine("EpCaObj.prototype.InitClientCert = function () { GetCertID();return true;}");

                ret.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var keyCertSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000002'));return keyCertSerial;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var userid=$$('CASecurityClient').SOF_GetUserInfo(clientID,parseInt('1'));return userid;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);return signcertview;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var encertview=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);return encertview;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                // DeviceNum and QianZhangInfo call the object with id Ax rather than
                // CASecurityClient, so both tags from EpClientObj are needed.
                ret.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('Ax').GetKeyID();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var userSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000025'));return userSerial;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('Ax').GetSignImage(3);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var validate=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000012'));return validate;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ var signValue=$$('CASecurityClient').SOF_SignData(clientID,OrgData); return signValue;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,OrgData,SinInfo);return flag;}catch(ex){ThrowEx('数据验签出现异常!');}}");

                // SignFile signs the value returned by iWebOA.HashFile, not the file contents.
                // VerifyFile recomputes that value the same way before checking.
                ret.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);var signValue=$$('CASecurityClient').SOF_SignData(clientID,hashValue);return signValue;}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,$$('iWebOA').HashFile(FilePath),SinInfo); return flag;}catch(ex){ThrowEx('文件验签出现异常!');}}");

                // Encrypt envelopes the data to the exchange certificate exported for clientID,
                // which is the same identity that Decrypt passes to SOF_DecodeP7EnvelopedData.
                ret.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var encert=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);var cipherText=$$('CASecurityClient').SOF_EncodeP7EnvelopedData(encert,OrgData);return cipherText;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");

                ret.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData){try{ if(clientID==''){GetCertID();};var res=$$('CASecurityClient').SOF_DecodeP7EnvelopedData(clientID,JiaMiData);return res;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");

                // Bfjg has no try block, so a component error propagates to the page instead of
                // going through ThrowEx.
                ret.AppendLine("EpCaObj.prototype.Bfjg = function () { var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var issuerDN=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000020'));return issuerDN;}");

                // CheckPin has no try block either and returns the iWebOA answer directly.
                ret.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(16, pwd, 'HSIC SKF CSP For HD Provider');}");
            }
            else
            {
                // This script matches the custom branch except that the certificate readers,
                // DeviceNum, QianZhangInfo and SignData also store their results in [PID] fields.
                // GetCertID, InitClientCert, the verifiers, SignFile, Encrypt, Decrypt, Bfjg and
                // CheckPin are identical in both branches.
                ret.AppendLine("var clientID='';");
                ret.AppendLine("function GetCertID() {try{var userlist=$$('CASecurityClient').SOF_GetUserList();var temp=userlist.indexOf('&&&');if(temp>0){var list=userlist.split('&&&');for(var x=0;x<list.length;x++){if(list[x]==list[x+1]){clientID=list[x];break}}}else{clientID=$$('CASecurityClient').SOF_GetUserList()}}catch(ex){ThrowEx('读取锁信息出错！');}}");

                ret.AppendLine("EpCaObj.prototype.InitClientCert = function () { GetCertID();return true;}");

                ret.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var keyCertSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000002'));var rtn= keyCertSerial;$$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var userid=$$('CASecurityClient').SOF_GetUserInfo(clientID,parseInt('1'));$$('[PID]CN').value=userid; return userid;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);$$('[PID]PublicKey').value=signcertview; return signcertview;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var encertview=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);$$('[PID]EPublicKey').value=encertview;return encertview;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn= $$('Ax').GetKeyID();$$('[PID]DeviceNum').value=rtn;return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var userSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000025'));$$('[PID]CK').value=userSerial;return userSerial;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('Ax').GetSignImage(3);$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var validate=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000012'));$$('[PID]YXQ').value=validate; return validate;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                // SignData writes the input into [PID]OrgData before signing. If signing throws,
                // that field is already set while [PID]DS keeps its old value.
                ret.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var signValue=$$('CASecurityClient').SOF_SignData(clientID,OrgData);$$('[PID]DS').value=signValue;return signValue;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,OrgData,SinInfo);return flag;}catch(ex){ThrowEx('数据验签出现异常!');}}");

                ret.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);var signValue=$$('CASecurityClient').SOF_SignData(clientID,hashValue);return signValue;}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");

                ret.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,$$('iWebOA').HashFile(FilePath),SinInfo); return flag;}catch(ex){ThrowEx('文件验签出现异常!');}}");

                ret.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var encert=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);var cipherText=$$('CASecurityClient').SOF_EncodeP7EnvelopedData(encert,OrgData);return cipherText;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");

                ret.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData){try{ if(clientID==''){GetCertID();};var res=$$('CASecurityClient').SOF_DecodeP7EnvelopedData(clientID,JiaMiData);return res;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");

                ret.AppendLine("EpCaObj.prototype.Bfjg = function () { var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var issuerDN=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000020'));return issuerDN;}");

                ret.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(16, pwd, 'HSIC SKF CSP For HD Provider');}");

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
            // Emits the two tags whose ids, CASecurityClient and Ax, are the names the EpClientJS
            // script passes to $$. Renaming an id here breaks those lookups.
            ret.AppendLine("<object classid='clsid:F8119DB1-73CB-49F7-8559-2B5EDD869D2A' width='1' height='1' id='CASecurityClient'></object>");

            ret.AppendLine("<object classid='clsid:43082EBE-9478-445E-BF83-2727A10738D3' width='0' height='0' id='Ax' ></object>");
            return ret;
        }


        /// <summary>
        /// Axd文件名
        /// </summary>
        /// <returns></returns>
        public override string EpClientAxdName()
        {
            // No Axd file name is supplied; the empty string is the whole result.
            return "";
        }

        /// <summary>
        /// 客户端客户事件的处理
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS4JS()
        {
            // No extra client-side event script is produced, only an empty builder.
            return new StringBuilder();
        }


        /// <summary>
        /// 返回证书请求时的证书类型
        /// </summary>
        /// <returns></returns>
        public override string ZhengShuType()
        {
            // The certificate type code used for certificate requests is this fixed string,
            // whatever the caller's context.
            return "2";
        }

        /// <summary>
        /// This adapter supplies no server certificate and returns an empty string.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }

        /// <summary>
        /// The second server verification always answers with an empty string, whatever data,
        /// certificate or signature is passed.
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
        /// The length argument is ignored, including zero or negative values, and the result is
        /// always empty.
        /// </summary>
        public override string GetRandomData(int length)
        {
            return "";
        }


        #endregion//上传网页中所用到的CA函数，内容不同
    }
}
