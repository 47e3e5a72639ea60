/*
 * Wraps two late-bound COM objects, created from fixed CLSIDs, as a CommonCA provider for
 * certificate lookup, signing, verification and encryption. CAInit must run first, since every
 * other call reaches those objects through reflection. filterCerts gathers the current user's
 * certificates for each issuer DN in ZtbDN and can drop some by validity date. The key-usage
 * filters then keep only signing or only encryption certificates. InitSCert and InitECert store
 * that result in the shared AllCerts field, so each public method calls one of them and then reads
 * AllCerts[0].
 */
using System;
using System.Linq;
using System.Text;

namespace NorvoBex.SCCA
{
    class SCCAImp : CommonCA
    {
        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        /// <summary>
        /// Created in CAInit and null again after CAClose; supplies the certificate Filter, the
        /// MyCertificates collection and VerifySignature.
        /// </summary>
        private object iTrusPTA = null;
        /// <summary>
        /// Created in CAInit; GetEncryptSK loads a certificate into it with SetEncryptCertificate
        /// before calling EncryptMessage, and GetDecryptSK calls DecryptMessage on it.
        /// </summary>
        private object SecureTool = null;
        /// <summary>
        /// Returns 1 when both COM objects are created and 0 otherwise, leaving any field not yet
        /// assigned as null; CAType is not read.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                Type Type1 = Type.GetTypeFromCLSID(new Guid("1E0DFFCF-27FF-4574-849B-55007349FEDA"));
                iTrusPTA = Activator.CreateInstance(Type1);

                Type Type2 = Type.GetTypeFromCLSID(new Guid("0AA5FDF3-548C-4907-96A3-8C12CAC1932D"));
                SecureTool = Activator.CreateInstance(Type2);
                return 1;
            }
            catch (Exception ex)
            {
                // The failure is shown to the user in a message box rather than thrown, so callers
                // only see the 0 result.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 0;
            }
        }
        


        /// <summary>
        /// Dropping both references means any later call that uses them throws a
        /// NullReferenceException until CAInit runs again.
        /// </summary>
        public override void CAClose()
        {
            iTrusPTA = null;
            SecureTool = null;
        }
        /// <summary>
        /// Always returns 1 and reads none of its arguments.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                return 1;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 0;
            }

        }
        /// <summary>
        /// Issuer DNs searched by both InitSCert and InitECert; GetCertDN returns the first entry.
        /// </summary>
        string[] ZtbDN = new String[] { "C=CN, O=四川省数字证书认证管理中心有限公司, OU=SCEB CA, CN=SCEB CA", "C=CN, O=四川省数字证书认证管理中心有限公司, OU=绵阳市CA, CN=绵阳市CA", "C=CN, O=四川省数字证书认证管理中心有限公司, OU=China Trust Network, OU=Terms of use at https://www.itrus.com.cn/ctnrpa (c)2008, OU=Class 2 Enterprise Individual Subscriber CA, CN=SCEGB CA" };
        string[] ProgIDS =  {"Foxit.FoxitReaderSDKCtrl.3"  ,"PTA.iTrusPTA.1"};

        string[] arrayIssuerDN; // string[] 数组，元素为IssuerDN，可理解为根证书的标识字段
        // 方法返回值为满足条件的证书组成的数组
        object[] AllCerts = null;
        /// <summary>
        /// Runs the issuer loop once per DN, appends each kept certificate to one list, and returns
        /// it as object[]; an empty DN array returns an empty array.
        /// </summary>
        private object[] filterCerts(string[] arrayIssuerDN,  // string[] 数组，元素为IssuerDN(因为允许设置多个IssuerDN)
                                     // 参数DateFlag有效值：0-全部证书，1-在有效期内，2-有效期内以及超过有效期30天内的证书，3-被冻结的证书
                                     string dateFlag,
                                     string serialNumber       // 证书序列号，可为空
                                    )
        {
            System.Collections.ArrayList aList = new System.Collections.ArrayList();
            this.arrayIssuerDN = arrayIssuerDN;
            // An empty or null serial number becomes "0", so the Substring below has a first
            // character to read.
            if (string.IsNullOrEmpty(serialNumber))
            {
                serialNumber = '0' + serialNumber;
            }
            // A leading digit above 7 gets "00" prefixed: "8a" becomes "008a", while "0" is left
            // unchanged. A non-digit first character such as "a1" makes Convert.ToInt16 throw a
            // FormatException.
            if (Convert.ToInt16(serialNumber.Substring(0, 1)) > 7)
            {
                serialNumber = "00" + serialNumber;
            }
            System.Data.DataSet dsIssurDN = new System.Data.DataSet();


            serialNumber = serialNumber.ToLower();
            // 循环处理每一个IssuerDN
            for (int i = 0; i < arrayIssuerDN.Length; i++)
            {
                // The Filter is fetched and cleared on every pass, so only the current issuer DN
                // is set when MyCertificates is read.
                object Filter = iTrusPTA.GetType().InvokeMember("Filter", System.Reflection.BindingFlags.GetProperty, null, iTrusPTA, new object[] { });
                // 清空过滤器中的所有条件集合，之后重新添加
                Filter.GetType().InvokeMember("Clear", System.Reflection.BindingFlags.InvokeMethod, null, Filter, new object[] { });

                Filter.GetType().InvokeMember("Issuer", System.Reflection.BindingFlags.PutDispProperty, null, Filter, new object[] { arrayIssuerDN[i] });

                // 获取本地Windows证书数据库中所有当前用户的证书集合
                object MyCertificates = iTrusPTA.GetType().InvokeMember("MyCertificates", System.Reflection.BindingFlags.GetProperty, null, iTrusPTA, new object[] { });

                // 以下为添加的证书ArrayList处理
                // 获取当前证书集合中证书的数量
                int n = Convert.ToInt32(MyCertificates.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, MyCertificates, new object[] { }));
                DateTime dtNow = DateTime.Now;
                // The collection is indexed from 1 to n, not from 0, so the loop below runs j =
                // 1..n.
                if (n > 0)
                {
                    // 循环获取集合中的每一个证书
                    for (int j = 1; j <= n; j++)
                    {
                        // 利用索引获取集合中的某一个证书
                        object theCert = MyCertificates.GetType().InvokeMember("Item",
                                      System.Reflection.BindingFlags.InvokeMethod, null, MyCertificates, new object[] { j });


                        // 获取证书有效期的起始日期
                        object certValidFrom = theCert.GetType().InvokeMember("ValidFrom", System.Reflection.BindingFlags.GetProperty, null, theCert, null);

                        // 获取证书有效期的终止日期
                        object certValidTo = theCert.GetType().InvokeMember("ValidTo", System.Reflection.BindingFlags.GetProperty, null, theCert, null);
                        DateTime dtCertValidFrom = Convert.ToDateTime(certValidFrom);
                        DateTime dtCertValidTo = Convert.ToDateTime(certValidTo);

                        // Only the strings "0" to "3" are recognised; any other value falls to
                        // default and keeps every certificate, just as "0" does.
                        switch (dateFlag)
                        {
                            case "0":
                                aList.Add(theCert);
                                break;
                            case "1":
                                // Case "1" keeps a certificate only when ValidFrom < now < ValidTo
                                // strictly; a certificate whose ValidTo equals now is skipped.
                                if ((dtCertValidFrom >= dtNow) || (dtNow >= dtCertValidTo))
                                {
                                    break;
                                }
                                aList.Add(theCert);
                                break;
                            case "2":
                                // Case "2" keeps a certificate only when ValidTo is still ahead
                                // but less than 30 days away. For ValidTo 20 days ahead, ValidTo −
                                // 30 is 10 days ago, so it is kept; for 40 days ahead it is
                                // skipped, and an expired certificate is skipped too.
                                if (((dtCertValidTo.AddDays(-30)) >= dtNow) || (dtNow >= dtCertValidTo))
                                {
                                    break;
                                }
                                aList.Add(theCert);
                                break;
                            case "3":
                                // Case "3" keeps only certificates outside the range
                                // ValidFrom..ValidTo, meaning not yet valid or already expired.
                                if ((dtNow >= dtCertValidFrom) && (dtCertValidTo >= dtNow))
                                {
                                    break;
                                }
                                aList.Add(theCert);
                                break;
                            default:
                                aList.Add(theCert);
                                break;
                        }



                    }
                }
            }
            return aList.ToArray(); ;
        }

        /// <summary>
        /// 通过证书密钥用法过滤签名证书
        /// </summary>
        /// <param name="arrayCerts"></param>
        /// <returns></returns>
        public object[] filterCertsByKeyUsageSignature(object[] arrayCerts)
        {
            System.Collections.ArrayList aList = new System.Collections.ArrayList();
            // Keeps certificates whose KeyUsage has bit 128 set. For example, 192 & 128 = 128 is
            // kept, and 32 & 128 = 0 is dropped.
            int keyUsage = 128;

            for (int i = 0; i < arrayCerts.Length; i++)
            {
                object certKeyUsage = arrayCerts[i].GetType().InvokeMember("KeyUsage",
                                      System.Reflection.BindingFlags.GetProperty,
                                      null, arrayCerts[i], new object[] { });

                int iCertKeyUsage = Convert.ToInt32(certKeyUsage);
                if ((iCertKeyUsage & keyUsage) != 0)
                    aList.Add(arrayCerts[i]);
            }
            arrayCerts = aList.ToArray();

            return arrayCerts;
        }

        /// <summary>
        /// 通过证书密钥用法过滤加密证书
        /// </summary>
        /// <param name="arrayCerts"></param>
        /// <returns></returns>
        public object[] filterCertsByKeyUsageEncipherment(object[] arrayCerts)
        {
            System.Collections.ArrayList aList = new System.Collections.ArrayList();

            // Keeps certificates with either bit 16 or bit 32 set (mask 48). For example, 32 is
            // kept, while 64 & 48 = 0 is dropped.
            int keyUsage = 16;
            int keyUsage2 = 32;

            for (int i = 0; i < arrayCerts.Length; i++)
            {
                object certKeyUsage = arrayCerts[i].GetType().InvokeMember("KeyUsage",
                                      System.Reflection.BindingFlags.GetProperty,
                                      null, arrayCerts[i], new object[] { });
                int iCertKeyUsage = Convert.ToInt32(certKeyUsage);
                if ((iCertKeyUsage & (keyUsage | keyUsage2)) != 0)
                {
                    aList.Add(arrayCerts[i]);
                }

            }
            arrayCerts = aList.ToArray();

            return arrayCerts;
        }
        /// <summary>
        /// Loads the signing certificates from every issuer DN with no date filter.
        /// </summary>
        public bool InitSCert()
        {
            try
            {
                AllCerts = filterCerts(ZtbDN, "0", "");
                AllCerts = filterCertsByKeyUsageSignature(AllCerts);
                // A single match returns true. No match also returns true but leaves AllCerts
                // empty, so a later AllCerts[0] throws IndexOutOfRangeException. Several matches
                // raise the message below.
                if (AllCerts.Length == 1)
                {

                    return true;
                }
                else if (AllCerts.Length > 1)
                {
                    throw new Exception("系统检测到您有多把锁，请只插入一把！");
                }
                else
                {
                    return true;
                }


            }
            catch (Exception E)
            {
                System.Windows.Forms.MessageBox.Show(E.Message);
                // Reset to an empty array so that no stale certificate from an earlier call
                // survives a failure.
                AllCerts = new object[0];
                return false;
            }

        }
        /// <summary>
        /// Works the same way as InitSCert but keeps encryption-usage certificates, which replace
        /// any signing certificates held in AllCerts.
        /// </summary>
        public bool InitECert()
        {
            try
            {
                AllCerts = filterCerts(ZtbDN, "0", "");
                AllCerts = filterCertsByKeyUsageEncipherment(AllCerts);

                if (AllCerts.Length == 1)
                {
                    return true;
                }
                else if (AllCerts.Length > 1)
                {
                    throw new Exception("系统检测到您有多把锁，请只插入一把！");
                }
                return true;
            }
            catch (Exception E)
            {
                System.Windows.Forms.MessageBox.Show(E.Message);
                AllCerts = new object[0];
                return false;
            }

        }



        /// <summary>
        /// If there is no certificate or the COM call fails, the catch returns "" rather than
        /// throwing.
        /// </summary>
        public override string GetCertSN()
        {
            try
            {
                InitSCert();
                object xCert = AllCerts[0];
                object SerialNumber = xCert.GetType().InvokeMember("SerialNumber",
                          System.Reflection.BindingFlags.GetProperty,
                          null, xCert, new object[] { });

                return SerialNumber.ToString();

            }
            catch (Exception err)
            {
                return "";
            }

        }

        public override string GetCertUnitName()
        {
            try
            {
                InitSCert();
                object xCert = AllCerts[0];
                string sPublisher = xCert.GetType().InvokeMember("Subject",
                          System.Reflection.BindingFlags.GetProperty,
                          null, xCert, new object[] { }).ToString();
                // Takes the text after ", CN=" up to the next comma; the appended ',' ensures a
                // comma exists when CN is last. For "C=CN, O=X, CN=Alice, E=a" the result is
                // "Alice". If ", CN=" is missing, IndexOf gives -1 and the text is taken from
                // index 4 instead.
                sPublisher = sPublisher.Substring(sPublisher.IndexOf(", CN=") + 5, sPublisher.Length - sPublisher.IndexOf(", CN=") - 5) + ',';
                return sPublisher.Substring(0, sPublisher.IndexOf(","));

            }
            catch (Exception es)
            {
                return "";
            }
        }

        /// <summary>
        /// No try/catch here, so an empty AllCerts or a failed COM call throws to the caller.
        /// </summary>
        public override string GetCertValidDate()
        {
            InitSCert(); //使用之前调用
            object xCert = AllCerts[0];
            object ValidTo = xCert.GetType().InvokeMember("ValidTo",
                  System.Reflection.BindingFlags.GetProperty,
                  null, xCert, null);

            // Formatted with the current culture by DateTime.ToString().
            return Convert.ToDateTime(ValidTo).ToString();
        }

        /// <summary>
        /// Always returns ZtbDN[0], whatever WhichDN is; the InitSCert call only refreshes
        /// AllCerts.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            InitSCert(); //使用之前调用
            return ZtbDN[0].ToString();
        }

        public override string GetCertConext()
        {

            InitSCert(); //使用之前调用


            object xCert = AllCerts[0];
            // Exports the single signing certificate chosen by InitSCert, using the same
            // GetEncodedCert argument as GetCertEncrypt.
            object desSign = xCert.GetType().InvokeMember("GetEncodedCert",
                     System.Reflection.BindingFlags.InvokeMethod,
                     null, xCert, new object[] { 2 });

            return desSign.ToString();
        }

        public override string SignData(string strData, short nDigest)
        {
            try
            {
                InitSCert(); //使用之前调用

                object xCert = AllCerts[0];

                // Signs strData with the certificate's own SignMessage; any failure, including
                // having no certificate, gives "".
                object desSign = xCert.GetType().InvokeMember("SignMessage",
                      System.Reflection.BindingFlags.InvokeMethod,
                      null, xCert, new object[] { strData, 4 });

                return desSign.ToString();
            }
            catch (Exception err)
            {
                return "";
            }

        }
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                InitSCert(); //使用之前调用
                // Verifies StrDs against strOrgData through iTrusPTA; the certificate loaded by
                // InitSCert is not passed in.
                object VerifyResult = iTrusPTA.GetType().InvokeMember("VerifySignature",
                    System.Reflection.BindingFlags.InvokeMethod,
                   null, iTrusPTA, new object[] { strOrgData, StrDs, 1 });




                // Any non-null result counts as verified, and both null and an exception give "0".
                if (VerifyResult != null)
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


        /// <summary>
        /// Exports the single encryption certificate from InitECert; with none loaded, AllCerts[0]
        /// throws to the caller.
        /// </summary>
        public override string GetCertEncrypt()
        {
            InitECert(); //使用之前调用


            object xCert = AllCerts[0];
            object desSign = xCert.GetType().InvokeMember("GetEncodedCert",
                     System.Reflection.BindingFlags.InvokeMethod,
                     null, xCert, new object[] { 2 });

            return desSign.ToString();
        }

        /// <summary>
        /// Encrypts strData for one recipient certificate, taken from the file at strCertPath when
        /// it exists and from the certificate found by InitECert otherwise.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string strExternalCertificate;
            object desData;
            if (System.IO.File.Exists(strCertPath))//本地证书
            {

                // Removes the PEM header and footer and then all CR and LF characters, leaving one
                // unbroken Base64 line for SetEncryptCertificate.
                strExternalCertificate = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");


                strExternalCertificate = strExternalCertificate.Replace("\r", "");
                strExternalCertificate = strExternalCertificate.Replace("\n", "");
                // SetEncryptCertificate must run before EncryptMessage, because EncryptMessage
                // uses the certificate it set.
                SecureTool.GetType().InvokeMember("SetEncryptCertificate",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null, SecureTool, new object[] { strExternalCertificate });


                desData = SecureTool.GetType().InvokeMember("EncryptMessage",
                 System.Reflection.BindingFlags.InvokeMethod,
                 null, SecureTool, new object[] { strData });

                return desData.ToString();
            }
            else//UC证书
            {

                // With no file, the encoded encryption certificate goes straight to
                // SetEncryptCertificate; if InitECert found none, AllCerts[0] throws.
                InitECert();
                object xCert = AllCerts[0];
                object desSign = xCert.GetType().InvokeMember("GetEncodedCert",
                  System.Reflection.BindingFlags.InvokeMethod,
                  null, xCert, new object[] { 2 });
                SecureTool.GetType().InvokeMember("SetEncryptCertificate",
System.Reflection.BindingFlags.InvokeMethod,
null, SecureTool, new object[] { desSign });


                desData = SecureTool.GetType().InvokeMember("EncryptMessage",
                 System.Reflection.BindingFlags.InvokeMethod,
                 null, SecureTool, new object[] { strData });

                return desData.ToString();
            }


        }


        /// <summary>
        /// Decrypts through SecureTool; InitECert only refreshes AllCerts, and its certificate is
        /// not passed to DecryptMessage.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            InitECert(); //使用之前调用
            object desData = SecureTool.GetType().InvokeMember("DecryptMessage",
                System.Reflection.BindingFlags.InvokeMethod,
                null, SecureTool, new object[] { strData });

            return desData.ToString();
        }


        /// <summary>
        /// These members return an empty StringBuilder or an empty string and do nothing else.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }
        public override string GetServerCer()
        {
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
        public override string GetRandomData(int length)
        {
            return "";
        }
    }
}
