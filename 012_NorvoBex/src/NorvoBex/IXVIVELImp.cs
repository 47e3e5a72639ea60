/*
 * Adapts a COM signing component to the CommonCA interface, handling certificate lookup, signing,
 * verification and envelope encryption. CAInit creates the component object from a fixed CLSID and
 * stores it in MainX, and every later call that reaches the component goes through MainX by
 * late-bound reflection. The signing and encryption certificates are each found once on the key,
 * on first use, and cached in SnCert and EnCert. CertInit clears both caches so the next access
 * searches the key again. The server-side, script and random-data members return empty results.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.IO;
namespace NorvoBex
{
    namespace IXVIVEL
    {
        internal class IXVIVELImp : CommonCA
        {
            /// <summary>
            /// Root component object created by CAInit. It is null before CAInit and after CAClose,
            /// and any member that reads it in that state will throw.
            /// </summary>
            private object MainX;
            /// <summary>
            /// Cached certificate objects for signing (SnCert) and encryption (EnCert). Null means
            /// not yet loaded, and the first getter that needs one fills it.
            /// </summary>
            private object SnCert, EnCert;

            /// <summary>
            /// Returned unchanged by GetProgID. The first entry is empty and the second holds a
            /// ProgID string.
            /// </summary>
            private string[] ProgIDS = { "", "SignerX.FormSigner.1" };
            public override string[] GetProgID()
            {
                return ProgIDS;
            }
            public IXVIVELImp()
            {
            }
            //初始化
            public override int CAInit(int CAType)
            {
                try
                {
                    // The type is resolved by CLSID rather than by the ProgID listed above, so the
                    // COM class must be registered on the machine.
                    Type t = Type.GetTypeFromCLSID(new Guid("EC336339-69E2-411A-8DE3-7FF7798F8307"));

                    MainX = Activator.CreateInstance(t);
                    return 1;
                }
                catch (Exception e)
                {
                    // Failure is shown to the user in a message box and reported as 0, not thrown.
                    // Callers must check the result before using any other member.
                    System.Windows.Forms.MessageBox.Show(e.Message);
                    return 0;
                }

            }

            //证书初始化
            public override int CertInit(int CertType, string szSignCert, string szEncCert)
            {
                try
                {
                    // The certificate arguments play no part here. Resetting both caches makes the
                    // next getter search the key again.
                    SnCert = null;
                    EnCert = null;
                    return 1;
                }
                catch (Exception)
                {
                    return 0;
                }
            }

            //释放CA
            public override void CAClose()
            {
                // Only the component is released. SnCert and EnCert keep their cached objects
                // until CertInit clears them.
                MainX = null;
            }

            //获得证书
            public void GetCert()
            {
                // Builds a fresh collection, filters it to the signing certificate and caches it
                // in SnCert. It throws when the filter matches no certificate or more than one,
                // and getters without their own catch pass that exception on to the caller.
                object CertX = MainX.GetType().InvokeMember("CreateCertificateCollectionXInstance", BindingFlags.InvokeMethod, null, MainX, null);
                // Filter values are passed as strings. The signing lookup uses "33" and the
                // encryption lookup uses "31", so each search can return a different certificate.
                CertX.GetType().InvokeMember("CF_KeyUsage", BindingFlags.SetProperty, null, CertX, new object[] { "33" });
                CertX.GetType().InvokeMember("Quiet", BindingFlags.SetProperty, null, CertX, new object[] { "0" });
                CertX.GetType().InvokeMember("DEBUG", BindingFlags.SetProperty, null, CertX, new object[] { "1" });
                // Narrows the search to certificates whose issuer contains this fixed DN, which
                // GetEnCert repeats.
                CertX.GetType().InvokeMember("CF_Issuer_Contains", BindingFlags.SetProperty, null, CertX, new object[] { "C=CN, S=湖南省, L=长沙市, O=湖南省数字认证服务中心有限公司, OU=HUNCA, CN=HUNCA" });

                // Load returns the number of matches. For example, 0 means no key is present and 2
                // means two keys are plugged in, and both raise an exception with a message for
                // the user. Only exactly 1 continues.
                object total = CertX.GetType().InvokeMember("Load", BindingFlags.InvokeMethod, null, CertX, null);
                if (Convert.ToInt32(total) == 0)
                {
                    throw new Exception("请检查锁是否已经插入！");
                }
                else if (Convert.ToInt32(total) > 1)
                {
                    throw new Exception("您插入了多把KEY，请拔掉一把！");
                }
                // The single match is read at index 0 only to get its SHA-1 thumbprint. The
                // collection is then loaded again, and Find with that thumbprint yields the object
                // that is cached.
                object certX = CertX.GetType().InvokeMember("GetAt", BindingFlags.InvokeMethod, null, CertX, new object[]{0});
                
                object sha1 = certX.GetType().InvokeMember("ThumbprintSHA1", BindingFlags.GetProperty, null, certX, null);
                CertX.GetType().InvokeMember("Load", BindingFlags.InvokeMethod, null, CertX, null);
                //3.根据SHA1值查找获取证书对应的CertificateX对象
                SnCert = CertX.GetType().InvokeMember("Find", BindingFlags.InvokeMethod, null, CertX, new object[]{sha1});
            }

            /// <summary>
            /// Mirrors GetCert step by step but uses the encryption key-usage filter and stores the
            /// result in EnCert.
            /// </summary>
            public void GetEnCert()
            {
                
                object CertX = MainX.GetType().InvokeMember("CreateCertificateCollectionXInstance", BindingFlags.InvokeMethod, null, MainX, null);

                CertX.GetType().InvokeMember("CF_KeyUsage", BindingFlags.SetProperty, null, CertX, new object[] { "31" });

                CertX.GetType().InvokeMember("Quiet", BindingFlags.SetProperty, null, CertX, new object[] { "0" });

                CertX.GetType().InvokeMember("DEBUG", BindingFlags.SetProperty, null, CertX, new object[] { "1" });

                CertX.GetType().InvokeMember("CF_Issuer_Contains", BindingFlags.SetProperty, null, CertX, new object[] { "C=CN, S=湖南省, L=长沙市, O=湖南省数字认证服务中心有限公司, OU=HUNCA, CN=HUNCA" });
                
                object total = CertX.GetType().InvokeMember("Load", BindingFlags.InvokeMethod, null, CertX, null);
                if (Convert.ToInt32(total) == 0)
                {
                    throw new Exception("请检查锁是否已经插入！");
                }
                else if (Convert.ToInt32(total) > 1)
                {
                    throw new Exception("您插入了多把KEY，请拔掉一把！");
                }

                object certX = CertX.GetType().InvokeMember("GetAt", BindingFlags.InvokeMethod, null, CertX, new object[] { 0 });

                object sha1 = certX.GetType().InvokeMember("ThumbprintSHA1", BindingFlags.GetProperty, null, certX, null);
                CertX.GetType().InvokeMember("Load", BindingFlags.InvokeMethod, null, CertX, null);
                //3.根据SHA1值查找获取证书对应的CertificateX对象
                EnCert = CertX.GetType().InvokeMember("Find", BindingFlags.InvokeMethod, null, CertX, new object[] { sha1 });
                
            }

            //获得证书序列号
            public override string GetCertSN()
            {
                if (SnCert == null)
                {
                    GetCert();
                }
                // SerialNumber is read from the signing certificate, not the encryption
                // certificate. Errors from GetCert are not caught here.
                object result = SnCert.GetType().InvokeMember("SerialNumber", BindingFlags.GetProperty, null, SnCert, null);
                return result.ToString();
            }

            //获得单位名称
            public override string GetCertUnitName()
            {
                try
                {
                    if (SnCert == null)
                    {
                        GetCert();
                    }
                    string Subject = SnCert.GetType().InvokeMember("Subject", BindingFlags.GetProperty, null, SnCert, null).ToString();
                    // Takes the text between "G=" and ", CN=". For example, with the subject
                    // "C=CN, G=Alpha, CN=Beta", "G=" is at 6 and ", CN=" is at 13, so the start is
                    // 8, the length is 13-6-2=5 and the result is "Alpha".
                    string Unit = Subject.Substring(Subject.IndexOf("G=") + 2, Subject.IndexOf(", CN=") - Subject.IndexOf("G=") - 2);

                    return Unit.ToString();
                }
                catch
                {
                    // Any exception returns "", including a missing key or a negative Substring
                    // length when ", CN=" comes before "G=".
                    return "";
                }
            }

            //获得证书有效期
            public override string GetCertValidDate()
            {
                if (SnCert == null)
                {
                    GetCert();
                }
                // Returns the component's own string form of the expiry time, not a formatted
                // DateTime.
                object result = SnCert.GetType().InvokeMember("NotAfterSystemTime", BindingFlags.GetProperty, null, SnCert, null);
                return result.ToString();
            }

            //获得证书颁发者DN
            public override string GetCertDN(string WhichDN)
            {
                if (SnCert == null)
                {
                    GetCert();
                }
                // Returns the issuer DN of the signing certificate.
                object result = SnCert.GetType().InvokeMember("Issuer", BindingFlags.GetProperty, null, SnCert, null);
                return result.ToString();
            }

            //获得证书二进制串
            public override string GetCertConext()
            {
                if (SnCert == null)
                {
                    GetCert();
                }
                // Content of the signing certificate, returned as the component renders it as a
                // string.
                object result = SnCert.GetType().InvokeMember("Content", BindingFlags.GetProperty, null, SnCert, null);
                return result.ToString();

            }

            //数字签名
            public override string SignData(string strData, Int16 nDigest)
            {
                try
                {
                    if (SnCert == null)
                    {
                        GetCert();
                    }
                    // Signs the raw string with PKCS1String on the signing certificate. nDigest is
                    // not passed to the component.
                    object result = SnCert.GetType().InvokeMember("PKCS1String", BindingFlags.InvokeMethod, null, SnCert, new object[] { strData });
                    if (result != null)
                    {
                        return result.ToString();
                    }
                    // A null result and any exception, including a missing or duplicate key raised
                    // by GetCert, both come back as "".
                    return "";
                }
                catch (Exception) 
                {
                    return "";
                }

            }

            //验证签名数据           
            public override string DataVerify(string strOrgData, string strCer, string StrDs, Int16 nDigest, string strAddress, Int16 intPort, Int16 intSerVerify)
            {
                try
                {
                    // Verification uses the certificate supplied in strCer, not the cached SnCert,
                    // so it needs only MainX and no key.
                    object CertX = MainX.GetType().InvokeMember("CreateCertificateCollectionXInstance", BindingFlags.InvokeMethod, null, MainX, null);

                    CertX.GetType().InvokeMember("Quiet", BindingFlags.SetProperty, null, CertX, new object[] { "0" });

                    CertX.GetType().InvokeMember("DEBUG", BindingFlags.SetProperty, null, CertX, new object[] { "1" });

                    object base64X = MainX.GetType().InvokeMember("CreateBase64XInstance", BindingFlags.InvokeMethod, null, MainX, null);
                    // The original data is Base64-encoded before verification. This matches the
                    // form PKCS1Verify is given here alongside the signature StrDs.
                    object text = base64X.GetType().InvokeMember("EncodeString", BindingFlags.InvokeMethod, null, base64X, new object[] { strOrgData });

                    object signX = CertX.GetType().InvokeMember("CreateCertificateBase64", BindingFlags.InvokeMethod, null, CertX, new object[] { strCer });

                    signX.GetType().InvokeMember("Quiet", BindingFlags.SetProperty, null, signX, new object[] { "0" });

                    signX.GetType().InvokeMember("DEBUG", BindingFlags.SetProperty, null, signX, new object[] { "1" });

                    object isSuccess = signX.GetType().InvokeMember("PKCS1Verify", BindingFlags.InvokeMethod, null, signX, new object[] { StrDs, text });

                    // Inverts the component's return code. For example, PKCS1Verify returning 0
                    // gives "1", any other value gives "0", and an exception also gives "0".
                    if (Convert.ToInt32(isSuccess) == 0)
                    {
                        return "1";
                    }
                    
                    return "0";
                }
                catch
                {
                    return "0";
                }

            }

            //获得加密证书
            public override string GetCertEncrypt()
            {
                // Loads the encryption certificate on first use. Errors from GetEnCert propagate
                // to the caller.
                if (EnCert == null)
                {
                    GetEnCert();
                }
                object result = EnCert.GetType().InvokeMember("Content", BindingFlags.GetProperty, null, EnCert, null);
                return result.ToString();
            }

            //数据加密
            public override string GetEncryptSK(string strData, string strCertPath)
            {
                string strEnvData = "";
                // When strCertPath names an existing file, that certificate is the recipient.
                // Otherwise the encryption certificate on the key is used.
                if (File.Exists(strCertPath))
                {
                    // Turns a PEM file into bare Base64 by removing the BEGIN/END lines and every
                    // CR and LF, the form CreateCertificateBase64 is given here.
                    string base64x = File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                    base64x = base64x.Replace("\r", "");
                    base64x = base64x.Replace("\n", "");

                    object certx = MainX.GetType().InvokeMember("CreateCertificateCollectionXInstance", BindingFlags.InvokeMethod, null, MainX, null);

                    object certxouterx = certx.GetType().InvokeMember("CreateCertificateBase64", BindingFlags.InvokeMethod, null, certx, new object[] { base64x });

                    object base64x2 = MainX.GetType().InvokeMember("CreateBase64XInstance", BindingFlags.InvokeMethod, null, MainX, null);

                    // The plaintext is Base64-encoded before sealing, and GetDecryptSK reverses
                    // this with DecodeString after opening the envelope.
                    object plaintextu = base64x2.GetType().InvokeMember("EncodeString", BindingFlags.InvokeMethod, null, base64x2, new object[] { strData });

                    strEnvData = certxouterx.GetType().InvokeMember("EnvSeal", BindingFlags.InvokeMethod, null, certxouterx, new object[] { plaintextu }).ToString();
                }
                else
                {
                    if (EnCert == null)
                    {
                        GetEnCert();
                    }

                    object base64x2 = MainX.GetType().InvokeMember("CreateBase64XInstance", BindingFlags.InvokeMethod, null, MainX, null);

                    object plaintextu = base64x2.GetType().InvokeMember("EncodeString", BindingFlags.InvokeMethod, null, base64x2, new object[] { strData });

                    strEnvData = EnCert.GetType().InvokeMember("EnvSeal", BindingFlags.InvokeMethod, null, EnCert, new object[] { plaintextu }).ToString();
                }                    
                return strEnvData;
            }

            //数据解密
            public override string GetDecryptSK(string strData)
            {
                if (EnCert == null)
                {
                    GetEnCert();
                }

                // Both flags are set on the cached certificate object itself, so they remain in
                // effect for later calls on EnCert.
                EnCert.GetType().InvokeMember("Quiet", BindingFlags.SetProperty, null, EnCert, new object[] { "0" });

                EnCert.GetType().InvokeMember("DEBUG", BindingFlags.SetProperty, null, EnCert, new object[] { "1" });

                object base64x = MainX.GetType().InvokeMember("CreateBase64XInstance", BindingFlags.InvokeMethod, null, MainX, null);
               
                // Opens the envelope with the encryption certificate on the key. A non-null result
                // is Base64 that decodes to the original string passed to GetEncryptSK.
                object result = EnCert.GetType().InvokeMember("EnvOpen", BindingFlags.InvokeMethod, null, EnCert, new object[] { strData });
                if (result != null)
                {
                    object plaintextb = base64x.GetType().InvokeMember("DecodeString", BindingFlags.InvokeMethod, null, base64x, new object[] { result });
                    return plaintextb.ToString();
                }
                // A null result from EnvOpen comes back as "", while exceptions propagate.
                return "";
            }

            /// <summary>
            /// Returns an empty builder, so no script is produced.
            /// </summary>
            public override StringBuilder EpClientJS4JS()
            {
                StringBuilder sb = new StringBuilder();

                return sb;
            }

            /// <summary>
            /// This and the server-side and random-data members below return "" without reaching
            /// the component.
            /// </summary>
            public override string GetServerCer()
            {
                return "";
            }

            public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
            {
                return "";
            }

            public override string SignDataOnServer(string strData, Int16 nDigest)
            {
                return "";               
            }

            public override string GetRandomData(int length)
            {
                return "";
            }
        }
    }
}
