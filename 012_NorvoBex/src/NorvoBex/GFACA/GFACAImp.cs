/*
 * Wraps a COM signing control (DS20SignCtlClass) behind the CommonCA overrides, both for calls
 * made in this process and for generating browser script. CertInit reads the control's certificate
 * collection and splits it into clientSignCerts and clientEncCerts by KeySpec. The certificate
 * getters, SignData and the envelope methods then read element 0 of those lists, so CertInit must
 * run first. Verification goes straight to the control's VerifyMsg. EpClientObj emits the object
 * tags a page needs, and EpClientJS emits JavaScript that repeats the same split and calls against
 * those tags in the browser.
 */
using System;
using DS20SignLib;
using System.Collections;
using System.Text;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace NorvoBex.GFACA
{
	
	//=====公方CA实现类=====
	internal class GFACAImp : CommonCA
	{
		/// <summary>
		/// Filled by CertInit with certificates whose KeySpec reads as "2". GetCertSN,
		/// GetCertUnitName, GetCertValidDate, GetCertDN, GetCertConext and SignData all read index
		/// 0.
		/// </summary>
		private ArrayList clientSignCerts = new ArrayList(); 
		/// <summary>
		/// Filled by CertInit with every other certificate, including any whose KeySpec is null.
		/// GetCertEncrypt, GetEncryptSK's fallback branch and GetDecryptSK read index 0.
		/// </summary>
		private ArrayList clientEncCerts = new ArrayList(); 

		/// <summary>
		/// Returned by GetProgID. The first entry is the same class id that EpClientObj writes for
		/// the 'DtsSign' object tag.
		/// </summary>
		private string[] ProgIDS = new string[2] {"{717F80ED-822C-4490-8F4D-9E8981277B17}","{1BDDF4DF-43D8-4D71-82BF-C77A0405F9A7}"};

        /// <summary>
        /// Created with the instance. CAClose sets it to null and only DataVerifyOnServer creates a
        /// new one, so after CAClose the other methods that use it throw, and whether they catch
        /// that depends on the method.
        /// </summary>
        DS20SignCtlClass axDS20SignCtl1 = new DS20SignCtlClass();
		public override string[] GetProgID()
		{
			return ProgIDS;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="CAType"></param>
		/// <returns></returns>
		public override int CAInit(int CAType)
		{
			// Returns 1 without reading CAType or touching the control, which the field
			// initializer has already created.
			try
			{

				return 1;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return 0;
			}
		}

        public override void CAClose()
        {
            // After this, CertInit, DataVerify and GetEncryptSK's file branch hit a null control.
            // The first two catch it and return their failure values, while GetEncryptSK lets the
            // exception propagate.
            axDS20SignCtl1 = null;
        }

        public override int CertInit(int CertType, string szSignCert, string szEncCert)
		{
			try
			{
				Certificates certs = this.axDS20SignCtl1.Certificates;

				int count = certs.Count;
				// An empty collection returns 0 without a message box, whereas the exception path
				// shows the message before returning 0.
				if (count == 0)
					return 0;

				// The lists are not cleared first, so a repeated call appends the certificates
				// again. Index 0, which the readers use, still holds the entry from the first
				// call.
				for (int i = 0; i < count; i++)
				{
					dynamic cert = ((dynamic)certs[i]);
					// KeySpec is read by late-bound reflection and compared as text, so a numeric
					// 2 and a string "2" both match. A null value sends the certificate to the
					// encryption list.
					object kspec = cert.GetType().InvokeMember("KeySpec", BindingFlags.GetProperty, null, cert, null);
					if (kspec != null && kspec.ToString().Equals("2")) //签名证书
						clientSignCerts.Add(certs[i]);
					else
						clientEncCerts.Add(certs[i]);
				}
				return 1;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return 0;
			}
		}

		public override string GetCertSN()
		{
			try
			{
				// If CertInit has not run or found no signing certificate, indexing throws and the
				// catch turns it into an empty string. GetCertUnitName below behaves the same way.
				dynamic objCert = (dynamic)clientSignCerts[0];
				object certSn = objCert.GetType().InvokeMember("SerialNumber", BindingFlags.GetProperty, null, objCert, null);
				return certSn.ToString();
			}
			catch (Exception)
			{
				return "";
			}
		}

		//读取证书使用者信息
		public override string GetCertUnitName()
		{
			try
			{
				dynamic objCert = (dynamic)clientSignCerts[0];
				object UnitName = objCert.GetType().InvokeMember("CommonName", BindingFlags.GetProperty, null, objCert, null);
				return UnitName.ToString();
			}
			catch (Exception)
			{
				return "";
			}
		}



		public override string GetCertValidDate()
		{
			// Unlike GetCertSN, this getter and the next two have no try block, so an empty list
			// or a failing COM call reaches the caller as an exception.
			dynamic objCert = (dynamic)clientSignCerts[0];
			object certValidate = objCert.GetType().InvokeMember("ValidTo", BindingFlags.GetProperty, null, objCert, null);
			return certValidate.ToString();
		}

		//读取证书签发者信息
		public override string GetCertDN(string WhichDN)
		{
			dynamic objCert = (dynamic)clientSignCerts[0];
			object retDN = objCert.GetType().InvokeMember("Issuer", BindingFlags.GetProperty, null, objCert, null);
			return retDN.ToString();
		}

		//获取证书二进制数据
		public override string GetCertConext()
		{
			dynamic objCert = (dynamic)clientSignCerts[0];
			// GetEncodedCert is invoked as a method with no arguments, and its result is returned
			// through ToString, so a null result throws here.
			object certCont =  objCert.GetType().InvokeMember("GetEncodedCert", BindingFlags.InvokeMethod, null, objCert, null);
			return certCont.ToString();
		}

		/// <summary>
		/// 数据签名
		/// </summary>
		/// <param name="strData"></param>
		/// <param name="nDigest"></param>
		/// <returns></returns>
		public override string SignData(string strData, short nDigest)
		{
			try
			{
				dynamic objCert = (dynamic)clientSignCerts[0];
				// Any exception, including one from an empty certificate list, shows a prompt to
				// check the key device and returns an empty string, so callers must treat "" as
				// failure.
				object Signdata = objCert.GetType().InvokeMember("SignMessage", BindingFlags.InvokeMethod, null, objCert,new string[] { strData });
				return Signdata.ToString();
			}
			catch (Exception)
			{
				MessageBox.Show("签名失败，请检查锁是否插好！");
				return "";
			}
		}

		/// <summary>
		/// 数据验签
		/// </summary>
		/// <param name="strOrgData"></param>
		/// <param name="strCer"></param>
		/// <param name="StrDs"></param>
		/// <param name="nDigest"></param>
		/// <param name="strAddress"></param>
		/// <param name="intPort"></param>
		/// <param name="intSerVerify"></param>
		/// <returns></returns>
		public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
		{
			try
			{
				// VerifyMsg is called with 0 as its second argument. Any non-null result gives
				// "1", while null or any exception gives "0".
				var rtn = axDS20SignCtl1.VerifyMsg(StrDs, 0, strOrgData);
				if (rtn != null)
				{
					return "1";
				}
				else
				{
					return "0";
				}
			}
			catch
			{
				return "0";
			}

		}

		/// <summary>
		/// 服务器验签
		/// </summary>
		/// <param name="OrgDate"></param>
		/// <param name="Cer"></param>
		/// <param name="Ds"></param>
		/// <returns></returns>
		public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
		{
			try
			{
				// Recreating the control here lets this method run even after CAClose has cleared
				// the field.
				if (axDS20SignCtl1 == null)
				{
					axDS20SignCtl1 = new DS20SignCtlClass();
				}
				var rtn = axDS20SignCtl1.VerifyMsg(Ds, 0, OrgDate);
				// The codes here are the reverse of DataVerify: a non-null VerifyMsg result gives
				// "0", and null or an exception gives "1".
				if (rtn != null) //0==成功
				{
					return "0";
				}
				else
				{
					return "1";
				}
			}
			catch (Exception)
			{
				return "1";
			}
		}

		/// <summary>
		/// 获取加密证书
		/// </summary>
		/// <returns></returns>
		public override string GetCertEncrypt()
		{
			// Reads the first encryption certificate. With none present, the indexing exception is
			// not caught.
			dynamic objCert = (dynamic)clientEncCerts[0];
			object certCont = objCert.GetType().InvokeMember("GetEncodedCert", BindingFlags.InvokeMethod, null, objCert, null);
			return certCont.ToString();
		}
		//数字信封加密
		public override string GetEncryptSK(string strData, string strCertPath)
		{
			// When strCertPath names an existing file, the certificate in that file is used
			// instead of the token's encryption certificate.
			if (System.IO.File.Exists(strCertPath))
			{
				string _carStr = System.IO.File.ReadAllText(strCertPath);
				// Stripping the PEM header and footer and every CR and LF leaves only the Base64
				// body on one line. For example, "-----BEGIN
				// CERTIFICATE-----\r\nMIIB\r\nAQAB\r\n-----END CERTIFICATE-----" becomes
				// "MIIBAQAB", which is what ExCertEncrypt receives.
				_carStr = _carStr.Replace("-----BEGIN CERTIFICATE-----","");
				_carStr = _carStr.Replace("-----END CERTIFICATE-----","");
				_carStr = _carStr.Replace("\r","");
				_carStr = _carStr.Replace("\n","");
				var rtn = axDS20SignCtl1.ExCertEncrypt(_carStr, strData);
				return rtn.ToString();

			}
			else
			{
			// Without a file, the first encryption certificate from CertInit encrypts the data
			// itself, using the length figure described below.
			dynamic objCert = (dynamic)clientEncCerts[0];
			// The length argument is computed on a copy where each "×" becomes "**", so it counts
			// that character as two; for "a×b" it passes 4, not 3. Every other character outside
			// the range 0x00-0xFF is also counted as two.
			object encSK = objCert.GetType().InvokeMember("EnvelopedEncryptMsg", BindingFlags.InvokeMethod, null, objCert,new object[] { strData ,Regex.Replace(strData.Replace("×","**"), @"[^\x00-\xff]", "**").Length});
				return encSK.ToString();
			}
		}

		/// <summary>
		/// 数字信封解密
		/// DS20SignLib.dll 的函数里有一个参数是服务器对称密钥密文，可以不用进行解密；但客户端对称密钥的解密的话建议还是通过服务器端进行操作
		/// COM函数'EnvelopedDecryptMsg'需要2个参数
		/// </summary>
		/// <param name="strData"></param>
		/// <returns></returns>
		public override string GetDecryptSK(string strData)
		{
			// Reading clientEncCerts[0] throws when CertInit found no encryption certificate, and
			// nothing here catches it.
			dynamic objCert = (dynamic)clientEncCerts[0];
			// This counts each "×" as two, as GetEncryptSK does.
			object encSK = axDS20SignCtl1.EnvelopedDecryptMsg(strData, strData.Replace("×","**").Replace("/[^(\0-ÿ)]/g","**").Length );
			return encSK.ToString();
		}




		//====================================页面js实现，支持客户端签名=============================================
		//客户端使用的JS，不处理服务器那边的事情

		public override StringBuilder EpClientJS()
		{
			// Both branches define the same script functions. The non-custom branch additionally
			// writes each getter's result, and for SignData the input and signature, into page
			// fields whose ids contain the literal token [PID].
			StringBuilder str = new StringBuilder();
			if (this.UseCustomLayOut)
			{
			
				str.AppendLine("var clientCerts; var clientSignCerts = new Array(); var clientEncCerts = new Array();");
				// formatDate pads month, day, hour, minute and second to two digits and joins them
				// as y-m-d h:minute:second, so month 3, day 5 and hour 9 come out as '03', '05'
				// and '09'. In this verbatim string the doubled opening brace stays doubled in the
				// script, where it opens an inner block.
				str.AppendLine(@"function formatDate(v) {{v = new Date(v); if (v instanceof Date) {var y = v.getFullYear();var m = v.getMonth() + 1;if(m < 10)m = '0' + m;}var d = v.getDate();if(d < 10){d = '0' + d ;}var h = v.getHours();if(h < 10){h = '0' + h ;}var minute = v.getMinutes();if(minute < 10){minute = '0' + minute ;}var second = v.getSeconds();if(second < 10){second = '0' + second ;}return y + '-' + m + '-' + d+ ' ' + h+ ':' + minute+ ':' + second;}return '';}");
				// InitClientCert repeats CertInit's split on the page, testing KeySpec==2 with
				// loose equality, and returns false when the control reports no certificates. The
				// script arrays are not reset between calls either.
				str.AppendLine("EpCaObj.prototype.InitClientCert = function(){ clientCerts = $$('DtsSign').Certificates; var certCount = clientCerts.Count;if(certCount == 0) return false; else {for (var i = 0; i < certCount; i++){ if(clientCerts(i).KeySpec==2) clientSignCerts.push(clientCerts(i)); else clientEncCerts.push(clientCerts(i));} return true;}}");

				// Each getter wraps its COM call and turns any failure into ThrowEx, with a
				// message asking the user to check the key device.
				str.AppendLine("EpCaObj.prototype.ClientSignCertSN = function() { try{ return clientSignCerts[0].SerialNumber;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.ClientSignCertCN = function() { try{ return clientSignCerts[0].CommonName;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.SignCert = function() { try{ return clientSignCerts[0].GetEncodedCert();}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.EncCert = function() { try{ return clientEncCerts[0].GetEncodedCert();}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
				// Device number and seal image come from the 'DJAx' object that EpClientObj
				// declares, not from the certificates.
				str.AppendLine("EpCaObj.prototype.DeviceNum = function () { try{ return $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () { try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.QianZhangInfo = function () { try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',0,'gif',0,'');}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () { try{ return formatDate(clientSignCerts[0].ValidTo);}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh){try{ return ''; }catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

				str.AppendLine("EpCaObj.prototype.SignData = function (OrgData){ try{ return clientSignCerts[0].SignMessage(OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
				// VerifyData follows DataVerify's rule: any non-null result from VerifyMsg counts
				// as verified, and null counts as not verified.
				str.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo){try{ var signcert = $$('DtsSign').VerifyMsg(SinInfo, 0,OrgData); if(signcert==null) return false; else return true;}catch(ex){ThrowEx('数据验签出现异常!');}}");

				str.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) { try { return clientSignCerts[0].EnvelopedSignFile(FilePath);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try { var cert; cert = $$('DtsSign').EnvelopedVerifyFile(SignInfo,FilePath); if(cert!=null) return true; else return false;}catch(ex){ThrowEx('文件验签出现异常!');}}");

				// Encrypt and Decrypt pass the script string's length in UTF-16 units, not the
				// doubled count that GetEncryptSK and GetDecryptSK compute in C#.
				str.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) { try{ var cert = clientEncCerts[0]; return cert.EnvelopedEncryptMsg(OrgData,OrgData.length);} catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
				// An empty decryption result shows an alert but is still returned to the caller.
				str.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) { try{ var cert = clientEncCerts[0]; var rtn = $$('DtsSign').EnvelopedDecryptMsg(JiaMiData,JiaMiData.length); if(rtn=='') alert('解密失败！！'); return rtn;} catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");

				// Bfjg has no try block, so an empty signing list raises the script error directly
				// instead of going through ThrowEx.
				str.AppendLine("EpCaObj.prototype.Bfjg = function () {return clientSignCerts[0].Issuer;}");

                str.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { return  $$('iWebOA').CheckUserPin(22, pwd, ''); }");
			}
			else
			{
				
				str.AppendLine("var clientCerts; var clientSignCerts = new Array(); var clientEncCerts = new Array();");
				str.AppendLine(@"function formatDate(v) {{v = new Date(v); if (v instanceof Date) {var y = v.getFullYear();var m = v.getMonth() + 1;if(m < 10)m = '0' + m;}var d = v.getDate();if(d < 10){d = '0' + d ;}var h = v.getHours();if(h < 10){h = '0' + h ;}var minute = v.getMinutes();if(minute < 10){minute = '0' + minute ;}var second = v.getSeconds();if(second < 10){second = '0' + second ;}return y + '-' + m + '-' + d+ ' ' + h+ ':' + minute+ ':' + second;}return '';}");
				str.AppendLine("EpCaObj.prototype.InitClientCert = function(){ clientCerts = $$('DtsSign').Certificates; var certCount = clientCerts.Count;if(certCount == 0) return false; else {for (var i = 0; i < certCount; i++){ if(clientCerts(i).KeySpec==2) clientSignCerts.push(clientCerts(i)); else clientEncCerts.push(clientCerts(i));} return true;}}");

				// In this branch each getter stores its result in its [PID] field before returning
				// it. The field is written only when the read succeeds, because an exception skips
				// the assignment.
				str.AppendLine("EpCaObj.prototype.ClientSignCertSN = function() { try{ var rtn = clientSignCerts[0].SerialNumber; $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.ClientSignCertCN = function() { try{ var rtn = clientSignCerts[0].CommonName;$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.SignCert = function() { try{ var rtn = clientSignCerts[0].GetEncodedCert();$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.EncCert = function() { try{ var rtn =  clientEncCerts[0].GetEncodedCert();$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.DeviceNum = function () { try{ var rtn = $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () { try{ var rtn= ''; $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.QianZhangInfo = function () { try{ var rtn=  $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',0,'gif',0,'');$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () { try{ var rtn= formatDate(clientSignCerts[0].ValidTo);$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh){try{ return ''; }catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

				// The input is written to the OrgData field before signing, so that field is set
				// even when signing fails, while the DS field is set only on success.
				str.AppendLine("EpCaObj.prototype.SignData = function (OrgData){ try{ $$('[PID]OrgData').value=OrgData; var rtn= clientSignCerts[0].SignMessage(OrgData);$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo){try{ var signcert = $$('DtsSign').VerifyMsg(SinInfo, 0,OrgData); if(signcert==null) return false; else return true;}catch(ex){ThrowEx('数据验签出现异常!');}}");

				str.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) { try { return clientSignCerts[0].EnvelopedSignFile(FilePath);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try { var cert; cert = $$('DtsSign').EnvelopedVerifyFile(SignInfo,FilePath); if(cert!=null) return true; else return false;}catch(ex){ThrowEx('文件验签出现异常!');}}");

				str.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) { try{ var cert = clientEncCerts[0]; return cert.EnvelopedEncryptMsg(OrgData,OrgData.length);} catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
				str.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) { try{ var cert = clientEncCerts[0]; var rtn = $$('DtsSign').EnvelopedDecryptMsg(JiaMiData,JiaMiData.length); if(rtn=='') alert('解密失败！！'); return rtn;} catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");

				str.AppendLine("EpCaObj.prototype.Bfjg = function () {return clientSignCerts[0].Issuer;}");

                str.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { return  $$('iWebOA').CheckUserPin(22, pwd, ''); }");
			}
			return str;
		}

		public override StringBuilder EpClientObj()
		{
			StringBuilder str = new StringBuilder();
			// Both tags are zero-sized. 'DtsSign' provides certificates, signing and verification
			// to the script, and 'DJAx' serves DeviceNum and QianZhangInfo.
			str.AppendLine("<object classid='clsid:717F80ED-822C-4490-8F4D-9E8981277B17' width='0' height='0' id='DtsSign' ></object>");
			str.AppendLine("<object classid='clsid:FF1FE7A0-0578-4FEE-A34E-FB21B277D561' height='0' width='0' id='DJAx'></object>");
			return str;
		}

		public override string EpClientAxdName()
		{
			return "";
		}

		public override string ZhengShuType()
		{
			return "2";
		}

		//客户端使用的JS，不处理服务器那边的事情
		public override StringBuilder EpClientJS4JS()
		{
            // Yields an empty builder, so anything appending it adds no script.
            return new StringBuilder();
		}
		//==========================1.0.1版新赠==============================
		//取到服务器端文件
		public override string GetServerCer()
		{
			// The methods in this block do no work and return an empty string whatever their
			// arguments, so callers receive "" from each of them.
			return "";
		}

		public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
		{
			return "";
		}

		public override string SignDataOnServer(string strData, short nDigest)
		{
			return "";
		}

		/// <summary>
		/// Returns "" for any length, including zero or a negative value.
		/// </summary>
		public override string GetRandomData(int length)
		{
			return "";
		}
	}
}
