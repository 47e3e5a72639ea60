/*
 * Implements the CommonCA operations on two COM objects that are created from class ids and driven
 * entirely through late-bound InvokeMember calls. CAInit must run first: it creates iTrusPTA,
 * which enumerates and verifies certificates, and SecureTool, which encrypts and decrypts. Each
 * certificate operation re-runs InitSCert or InitECert and then reads AllCerts[0]. Those methods
 * filter the store by the issuers in ZtbDN and by KeyUsage bits, and leave the result in the
 * shared AllCerts array. The server-side members and GetRandomData return empty values.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using NorvoBex;
using System.Runtime.InteropServices;
using System.IO;
using AxJITDSIGNLib;

namespace NorvoBex.SCGGZYCA
{

    internal class SCGGZYCAImp: CommonCA
    {
        /// <summary>
        /// Late-bound COM object created in CAInit and cleared by CAClose; filterCerts and
        /// DataVerify read from it.
        /// </summary>
        private Object iTrusPTA;
        /// <summary>
        /// Second COM object, used only through SetEncryptCertificate, EncryptMessage and
        /// DecryptMessage.
        /// </summary>
        private Object SecureTool;

        /// <summary>
        /// Issuer DNs that InitSCert and InitECert search, with one store query per entry;
        /// GetCertDN returns the first entry.
        /// </summary>
        string[] ZtbDN = {
                             "C=CN, O=四川省数字证书认证管理中心有限公司, OU=SCEB CA, CN=SCEB CA",
                             "C=CN, O=四川省数字证书认证管理中心有限公司, OU=绵阳市CA, CN=绵阳市CA",
                             "C=CN, O=四川省数字证书认证管理中心有限公司, OU=China Trust Network, OU=Terms of use at https://www.itrus.com.cn/ctnrpa (c)2008, OU=Class 2 Enterprise Individual Subscriber CA, CN=SCEGB CA"
                         };
        string[] ProgIDS = {
                               "Foxit.FoxitReaderSDKCtrl.3", 
                               "PTA.iTrusPTA.1"
                           };
        /// <summary>
        /// Holds the issuer list last passed to filterCerts, and the loop there iterates this
        /// field.
        /// </summary>
        private string[] arrayIssuerDN;
        /// <summary>
        /// Shared result of the most recent InitSCert or InitECert. Each call overwrites it, so the
        /// same index refers to different certificates depending on which ran last, and it is empty
        /// after a failed init.
        /// </summary>
        private Object[] AllCerts=null;

        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        
        public override int CAInit(int CAType)
        {
            try
            {
                // A class id that isn't registered makes GetTypeFromCLSID or CreateInstance throw,
                // and the catch below then shows the message and returns 0.
                Type iTrusPTAType = System.Type.GetTypeFromCLSID(new System.Guid("F1F0506B-E2DC-4910-9CFC-4D7B18FEA5F9"));
                iTrusPTA = System.Activator.CreateInstance(iTrusPTAType);

                Type SecureToolType = System.Type.GetTypeFromCLSID(new System.Guid("0AA5FDF3-548C-4907-96A3-8C12CAC1932D"));
                SecureTool = System.Activator.CreateInstance(SecureToolType);

                // 1 means both objects exist. A failure on the second creation leaves iTrusPTA set
                // but SecureTool null.
                return 1;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return 0;
            }
        }
        public override void CAClose()
        {
            // After this, any call that reaches iTrusPTA or SecureTool throws on the null
            // reference until CAInit runs again.
            iTrusPTA = null;
            SecureTool = null;
        }
        
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                // Always returns 1, because certificates are looked up on each later call through
                // InitSCert or InitECert.
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }

        }

        //过滤证书

        private Object[] filterCerts(string[] arrayIssuerDN, string dateFlag, string serialNumber)
        {
            // Collects matching certificates in issuer order, then in store order; a certificate
            // matching two issuers would be added twice, since nothing removes duplicates.
            System.Collections.ArrayList tmpCertsArray = new System.Collections.ArrayList();
			this.arrayIssuerDN = arrayIssuerDN;

            //增加超级CA被加一个0位的改改
            if (string.IsNullOrEmpty(serialNumber))
            {
                // An empty serial becomes "0", so Substring(0, 1) below has a character to read. A
                // first character that is not a digit makes Convert.ToInt16 throw a
                // FormatException, which reaches the caller's catch.
                serialNumber = '0' + serialNumber;
            }
            // For example, "9a3f" starts with 9, which is greater than 7, so it becomes "009a3f";
            // "5a3f" stays as it is.
            if (Convert.ToInt16(serialNumber.Substring(0, 1)) > 7)
            {
                serialNumber = "00" + serialNumber;
            }

            DataSet MyCertDataSet = new DataSet();
            //证书序列号统一转为小写
            serialNumber = serialNumber.ToLower();
            for (int i = 0; i < this.arrayIssuerDN.Length; i++)
            {
                // The shared Filter is cleared and given only this pass's issuer before
                // MyCertificates is read, so no issuer from an earlier pass is still set.
                Object Filter = iTrusPTA.GetType().InvokeMember("Filter", System.Reflection.BindingFlags.GetProperty, null, iTrusPTA, new Object[] { });
                Filter.GetType().InvokeMember("Clear", System.Reflection.BindingFlags.InvokeMethod, null, Filter, new Object[] { });
                Filter.GetType().InvokeMember("Issuer", System.Reflection.BindingFlags.SetProperty, null, Filter, new Object[] { this.arrayIssuerDN[i] });

                Object MyCertificates = iTrusPTA.GetType().InvokeMember("MyCertificates", System.Reflection.BindingFlags.GetProperty, null, iTrusPTA, new Object[] { });

                // Count arrives as a late-bound object, hence Convert.ToInt32.
                int num = Convert.ToInt32(MyCertificates.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, MyCertificates, new Object[] { }));

                DateTime dateTimeNow = new DateTime();
                if (num > 0)
                {
                    // Items are read with indexes 1 through num, so the collection is addressed
                    // from 1, not 0.
                    for (int cert_index = 1; cert_index <= num; cert_index++)
                    {
                        Object MyCertificate = MyCertificates.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, MyCertificates, new Object[] { cert_index });

                        Object MyCertificateValidFrom = MyCertificate.GetType().InvokeMember("ValidFrom", System.Reflection.BindingFlags.GetProperty, null, MyCertificate, null);
                        Object MyCertificateValidTo = MyCertificate.GetType().InvokeMember("ValidTo", System.Reflection.BindingFlags.GetProperty, null, MyCertificate, null);

                        // Convert.ToDateTime accepts a boxed DateTime or a string it can parse;
                        // any other value throws out of the loop.
                        DateTime dtMyCertificateValidFrom = Convert.ToDateTime(MyCertificateValidFrom);
                        DateTime dtMyCertificateValidTo = Convert.ToDateTime(MyCertificateValidTo);
                        // dateFlag "0" and any unlisted value keep every certificate. "1" keeps
                        // those whose ValidFrom is before dateTimeNow and whose ValidTo is after
                        // it, "2" those whose ValidTo falls within 30 days after dateTimeNow, and
                        // "3" those outside the From–To window.
                        switch (dateFlag)
                        {
                            case "0":  //all cert
                                tmpCertsArray.Add(MyCertificate);
                                break;
                            case "1":  //valid cert
                                if (dtMyCertificateValidFrom < dateTimeNow && dateTimeNow < dtMyCertificateValidTo)
                                {
                                    tmpCertsArray.Add(MyCertificate);
                                }
                                break;
                            case "2":  //about expired cert
                                // For example, a ValidTo 10 days after dateTimeNow gives ValidTo
                                // minus 30 days as 20 days before it, so both tests pass and the
                                // certificate is kept.
                                if (dtMyCertificateValidTo.AddDays(-30) < dateTimeNow && dateTimeNow < dtMyCertificateValidTo)
                                {
                                    tmpCertsArray.Add(MyCertificate);
                                }
                                break;
                            case "3":  //expired cert
                                if (!(dateTimeNow >= dtMyCertificateValidFrom && dtMyCertificateValidTo >= dateTimeNow))
                                {
                                    tmpCertsArray.Add(MyCertificate);
                                }
                                break;
                            default://default all cert
                                tmpCertsArray.Add(MyCertificate);
                                break;

                        }
                    }// for
                }// if(num > 0)

            }// for i

            // ArrayList.ToArray returns object[]. No issuers, an empty store or no matches all
            // give a zero-length array, never null.
            return tmpCertsArray.ToArray();

        }
        //过滤证书
        public Object[] filterCertsByKeyUsageSignature(Object[] arrayCerts)
        {
            System.Collections.ArrayList tmpCertsArray = new System.Collections.ArrayList();
            int iFlag = 0x00000080;
            for (int i = 0; i < arrayCerts.Length; i++)
            {
                Object objKeyUsage = arrayCerts[i].GetType().InvokeMember("KeyUsage", System.Reflection.BindingFlags.GetProperty, null, arrayCerts[i], new Object[] { });

                int iKeyUsage = Convert.ToInt32(objKeyUsage);
                // Keeps a certificate when bit 0x80 is set in KeyUsage. For example, 0xC0 & 0x80 =
                // 0x80 keeps it, and 0x30 & 0x80 = 0 drops it.
                if ((iKeyUsage & iFlag) != 0)
                    tmpCertsArray.Add(arrayCerts[i]);
            }

            // Only the local parameter is reassigned; the caller's array is unchanged and the
            // filtered copy is what is returned.
            arrayCerts = tmpCertsArray.ToArray();

            return arrayCerts;
        }
        public Object[] filterCertsByKeyUsageEncipherment(Object[] arrayCerts)
        {
            System.Collections.ArrayList tmpCertsArray = new System.Collections.ArrayList();

            int iFlag_1 = 0x00000010;
            int iFlag_2 = 0x00000020;

            for (int i = 0; i < arrayCerts.Length; i++)
            {
                Object objKeyUsage = arrayCerts[i].GetType().InvokeMember("KeyUsage", System.Reflection.BindingFlags.GetProperty, null, arrayCerts[i], new Object[] { });

                int iKeyUsage = Convert.ToInt32(objKeyUsage);

                // Either bit is enough. For example, 0x20 & 0x30 = 0x20 keeps the certificate, and
                // 0x80 & 0x30 = 0 drops it.
                if ((iKeyUsage & (iFlag_1 | iFlag_2)) != 0)
                {
                    tmpCertsArray.Add(arrayCerts[i]);
                }
            }
            arrayCerts = tmpCertsArray.ToArray();
            return arrayCerts;
        }
        public bool InitSCert()
        {
            try
            {
                // Searches every listed issuer with dateFlag "0", so no date filtering applies,
                // and then keeps only certificates with bit 0x80 set.
                AllCerts = filterCerts(ZtbDN, "0", "");
                AllCerts = filterCertsByKeyUsageSignature(AllCerts);

                // Exactly one match returns true. More than one throws into the catch, which shows
                // the message asking for a single key, empties AllCerts and returns false.
                if(AllCerts.Length==1){
                    return true;
                }
                else if (AllCerts.Length > 1)
                {
                    throw new Exception("系统检测到您有多把锁，请只插入一把！");
                }
                // Zero matches also return true, with AllCerts empty, so a caller that then reads
                // AllCerts[0] gets an IndexOutOfRangeException.
                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                // Emptied so that no result from an earlier call survives a failed init.
                AllCerts = new Object[0];
                return false;
            }
            
        }

        public bool InitECert()
        {
            try
            {
                AllCerts = filterCerts(ZtbDN, "0", "");
                // Same flow as InitSCert, but filtered on KeyUsage bits 0x10 or 0x20, and it
                // overwrites the same AllCerts.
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
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                AllCerts = new Object[0];
                return false;
            }
        }

        public override string GetCertSN()
        {
            try
            {
                // The bool result is not checked here; a failed or empty init shows up as the
                // index exception below, which the catch turns into an empty string.
                InitSCert();
                Object SN = AllCerts[0].GetType().InvokeMember("SerialNumber", System.Reflection.BindingFlags.GetProperty, null, AllCerts[0], new Object[] { });
                return SN.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public override string GetCertUnitName()
        {
            try
            {

                InitSCert();

                Object Subject = AllCerts[0].GetType().InvokeMember("Subject", System.Reflection.BindingFlags.GetProperty, null, AllCerts[0], new Object[] { });

                string SubStr = Subject.ToString();

                // For example, Subject "C=CN, O=Org, CN=Unit, OU=Dept" becomes "Unit, OU=Dept,",
                // and the next line cuts at the first comma to give "Unit". The appended comma
                // makes that cut work when CN is last. If ", CN=" is absent, IndexOf returns -1,
                // so the text from index 4 is used.
                SubStr = SubStr.Substring(SubStr.IndexOf(", CN=") + 5, SubStr.Length - SubStr.IndexOf(", CN=") - 5)+',';
                
                return SubStr.Substring(0, SubStr.IndexOf(","));
            }
            catch (Exception)
            {
                return "";
            }
        }

        public override string GetCertValidDate()
        {
            // There is no try/catch, so an empty AllCerts lets the index exception reach the
            // caller.
            InitSCert();

            Object ValidTo = AllCerts[0].GetType().InvokeMember("ValidTo", System.Reflection.BindingFlags.GetProperty, null, AllCerts[0], null);
            // Formatted with the current culture's default DateTime pattern.
            return Convert.ToDateTime(ValidTo).ToString();
        }

        public override string GetCertDN(string WhichDN)
        {
            InitSCert();
            // Returns the first ZtbDN entry whatever WhichDN is and whichever certificate was
            // found; InitSCert only affects AllCerts here.
            return ZtbDN[0].ToString();

        }

        public override string GetCertConext()
        {
            InitSCert();
            // GetEncodedCert is invoked on the selected certificate with the argument 2, and its
            // result is returned as a string with no further processing.
            Object GetEncodedCert = AllCerts[0].GetType().InvokeMember("GetEncodedCert", System.Reflection.BindingFlags.InvokeMethod, null, AllCerts[0], new Object[] { 2 });

            return GetEncodedCert.ToString();
        }

        public override string SignData(string strData, short nDigest)
        {
            try
            {
                InitSCert();

                // uint lets the top bit be set without overflowing a signed int. signType ends as
                // 4 | 0x80000000 | 0x40 = 0x80000044.
                uint signType = 0;
                signType = 4;
                signType |= 0x80000000;

                signType |= 0x40;

                // Signs with whichever certificate InitSCert left first in AllCerts; an empty
                // AllCerts throws, and the catch returns "".
                Object SignMessage = AllCerts[0].GetType().InvokeMember("SignMessage", System.Reflection.BindingFlags.InvokeMethod, null, AllCerts[0], new Object[] { strData, signType });
                return SignMessage.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                // InitSCert runs first, so several matching keys show its message box even during
                // verification.
                InitSCert();

                // VerifySignature receives strOrgData, StrDs and 1. Any non-null result counts as
                // "1", and a null result or any exception gives "0".
                Object VerificationData = iTrusPTA.GetType().InvokeMember("VerifySignature", System.Reflection.BindingFlags.InvokeMethod, null, iTrusPTA, new Object[] { strOrgData, StrDs, 1 });

                if (VerificationData != null)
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
        
        public override string GetCertEncrypt()
        {
            InitECert();

            // Same as GetCertConext, but the certificate comes from InitECert; with no catch, an
            // empty AllCerts throws to the caller.
            Object GetEncodedCert = AllCerts[0].GetType().InvokeMember("GetEncodedCert", System.Reflection.BindingFlags.InvokeMethod, null, AllCerts[0], new Object[] { 2 });
            return GetEncodedCert.ToString();
        }

        public override string GetEncryptSK(string strData, string strCertPath)
        {

            // Either source ends in SetEncryptCertificate before EncryptMessage, because
            // EncryptMessage receives only the data and relies on the certificate already set on
            // SecureTool.
            if (File.Exists(strCertPath))
            {

                // Strips the PEM header and footer and then every line break, so only the Base64
                // body is passed. For example, "-----BEGIN CERTIFICATE-----\r\nABCD\r\n-----END
                // CERTIFICATE-----" becomes "ABCD".
                string strCert = File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                strCert = strCert.Replace("\r", "");
                strCert = strCert.Replace("\n", "");
                SecureTool.GetType().InvokeMember("SetEncryptCertificate", System.Reflection.BindingFlags.InvokeMethod, null, SecureTool, new Object[] { strCert });

                Object retdata = SecureTool.GetType().InvokeMember("EncryptMessage", System.Reflection.BindingFlags.InvokeMethod, null, SecureTool, new Object[] { strData });
                return retdata.ToString();
            }
            else
            {
                InitECert();
                // The object returned by GetEncodedCert(2) is passed on as returned, not converted
                // to a string first.
                Object strCert = AllCerts[0].GetType().InvokeMember("GetEncodedCert", System.Reflection.BindingFlags.InvokeMethod, null, AllCerts[0], new Object[] { 2 });

                SecureTool.GetType().InvokeMember("SetEncryptCertificate", System.Reflection.BindingFlags.InvokeMethod, null, SecureTool, new Object[] { strCert });

                Object retdata = SecureTool.GetType().InvokeMember("EncryptMessage", System.Reflection.BindingFlags.InvokeMethod, null, SecureTool, new Object[] { strData });

                return retdata.ToString();
            }
        }
        public override string GetDecryptSK(string strData)
        {
            InitECert();


            // DecryptMessage is called on SecureTool with the data alone. InitECert beforehand
            // refreshes AllCerts and shows its message if several keys are present.
            Object DecryptMessage = SecureTool.GetType().InvokeMember("DecryptMessage", System.Reflection.BindingFlags.InvokeMethod, null, SecureTool, new Object[] { strData });
            return DecryptMessage.ToString();
        }



        public override StringBuilder EpClientJS4JS()
        {
            StringBuilder sb = new StringBuilder();

            // Returns an empty builder; no script text is produced.
            return sb;
        }

        //服务器端自动调用功能
        public override string GetServerCer()
        {
            // The server-side members below return empty strings without touching either COM
            // object.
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
            // Returns an empty string for any length, including zero or negative values.
            return "";
        }

    }
}
