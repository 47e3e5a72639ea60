/*
 * Signs, verifies, encrypts and decrypts text with certificates from the current user's personal
 * store through CAPICOM, and also emits the page script and object tags that do the same work in
 * the browser. CAInit must run first: it creates the COM objects kept in MyStore, SignedData,
 * Signer, TimeAttribute and EnvelopedData, and most server-side methods call through those fields
 * by reflection. The signing certificate is found once by a chain of Find filters. Its thumbprint
 * is cached in Thumbprint and the certificate in DigitalCert, so later reads of serial number,
 * name and export reuse it. The encryption certificate is picked again through a selection dialog
 * on every call, and most failures end in a message box and an empty string or null.
 */
using CAPICOM;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;

namespace NorvoBex.SNCA
{
    class SNCAImp:CommonCA
    {
        /// <summary>
        /// Thumbprint of the signing certificate, set by InitszThumbprint; once it is non-null,
        /// getDigitalCert skips the filter search and looks the certificate up by this value alone.
        /// </summary>
        private object Thumbprint = null;
        /// <summary>
        /// Store object created in CAInit; InitszThumbprint, getDigitalCert and getKeyCert reopen
        /// it on every call before reading its Certificates collection.
        /// </summary>
        private object MyStore = null;
        /// <summary>
        /// Cached signing certificate. GetCertSN, GetCertUnitName, GetCertConext and SignData fill
        /// it only when it is null, while GetCertValidDate calls getDigitalCert directly and so
        /// refreshes it each time.
        /// </summary>
        private object DigitalCert = null;
        /// <summary>
        /// One signed-data object shared by SignData, DataVerify and DataVerifyOnServer; each of
        /// them sets Content first, because the value left by the previous call would otherwise be
        /// used.
        /// </summary>
        private object SignedData = null;
        /// <summary>
        /// Signer reused across SignData calls; its Certificate is reassigned on each call.
        /// </summary>
        private object Signer = null;
        /// <summary>
        /// Single attribute object whose Name and Value are rewritten before each signing.
        /// </summary>
        private object TimeAttribute = null;
        /// <summary>
        /// Encryption certificate last chosen in the dialog by getKeyCert; GetCertEncrypt and
        /// GetDecryptSK overwrite it on every call and never read the old value.
        /// </summary>
        private object KeyCert = null;
        /// <summary>
        /// Enveloped-data object used only by GetDecryptSK; EncryptDatabyCert builds its own
        /// instead.
        /// </summary>
        private object EnvelopedData = null;
        private object CertificateClass = null;
       

        /// <summary>
        /// 中等安全度下的客户端组件检测标准，只检测签章控件。
        /// </summary>
        private String[] ProgIDS = new string[]{
            "HWPOSTIL.HWPostilCtrl.1",
            "CAPICOM.Settings.1",
        };

        /// <summary>
        /// Returns the same array instance each time, so a caller that writes into it changes what
        /// every later call returns.
        /// </summary>
        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// CA初始化
        /// </summary>
        /// <returns></returns>
        public override int CAInit(int CAType)
        {
            // Each object is created from a fixed CLSID in turn; the first CreateInstance that
            // throws stops the sequence, leaving the later fields at their previous value (null on
            // a fresh instance). Returns 1 only when all six were created, 0 after showing the
            // error text.
            try
            {
                Type capStore = System.Type.GetTypeFromCLSID(new Guid("91D221C4-0CD4-461C-A728-01D509321556"));
                MyStore = System.Activator.CreateInstance(capStore);
                Type capSignedData = System.Type.GetTypeFromCLSID(new Guid("94AFFFCC-6C05-4814-B123-A941105AA77F"));
                SignedData = System.Activator.CreateInstance(capSignedData);
                Type capSigner = System.Type.GetTypeFromCLSID(new Guid("60A9863A-11FD-4080-850E-A8E184FC3A3C"));
                Signer = System.Activator.CreateInstance(capSigner);
                Type capAttribute = System.Type.GetTypeFromCLSID(new Guid("54BA1E8F-818D-407F-949D-BAE1692C5C18"));
                TimeAttribute = System.Activator.CreateInstance(capAttribute);
                Type capEnvelopedData = System.Type.GetTypeFromCLSID(new Guid("F3A12E08-EDE9-4160-8B51-334D982A9AD0"));
                EnvelopedData = System.Activator.CreateInstance(capEnvelopedData);
                Type capCertificate = System.Type.GetTypeFromCLSID(new Guid("9171C115-7DD9-46BA-B1E5-0ED50AFFC1B8"));
                CertificateClass = System.Activator.CreateInstance(capCertificate);
            }
            catch (Exception eX)
            {
                System.Windows.Forms.MessageBox.Show(eX.Message);
                return 0;
            }


            return 1;

        }

        /// <summary>
        /// 释放客户端
        /// </summary>
        public override void CAClose()
        {
            // Drops the references so the COM objects can be released. Thumbprint, DigitalCert and
            // KeyCert are kept, so a later CAInit still reuses the cached certificate. Methods
            // that call through these fields need CAInit again; DataVerifyOnServer is the only one
            // that recreates its object itself.
            MyStore = null;
            SignedData=null;
            Signer = null;
            TimeAttribute = null;
            EnvelopedData = null;
            CertificateClass = null;
        }


 


        /// <summary>
        /// 读取证书初始
        /// </summary>
        /// <param name="CertType"></param>
        /// <param name="szSignCert"></param>
        /// <param name="szEncCert"></param>
        /// <returns></returns>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
            }
            catch (Exception es)
            {
                return 0;
            }
            return 1;
        }


        /// <summary>
        /// Opens the store with location 2, name 'my' and mode 0, which the emitted script names as
        /// current-user store and read-only. It narrows the certificates by key usage (12) with
        /// value 128 (digital signature), by time validity (9), by extended property (6) with the
        /// key-spec id 6, and by issuer name (2) against a fixed string. It caches and returns the
        /// first match's thumbprint, or returns null when nothing survives the filters.
        /// </summary>
        public object InitszThumbprint()
        {
            try
            {
                // A failure to open is only reported here and does not stop the method; the reads
                // below still run against the store object.
                MyStore.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod,
                null, MyStore, new object[] { 2, "my", 0 });
            }
            catch (Exception eX)
            {
                System.Windows.Forms.MessageBox.Show("选择的证书有问题，请确认USBkey是否正确插入!");
            }
            object Certificates = MyStore.GetType().InvokeMember(
                            "Certificates", System.Reflection.BindingFlags.GetProperty,
                            null, MyStore, null);
            object FilteredCertificates = Certificates.GetType().InvokeMember(
                            "Find", System.Reflection.BindingFlags.InvokeMethod,
                            null, Certificates, new object[] { 12, 128 });
            object FilteredCertificatesl = FilteredCertificates.GetType().InvokeMember(
                            "Find", System.Reflection.BindingFlags.InvokeMethod,
                            null, FilteredCertificates, new object[] { 9 });
            object FilteredCertificatesn = FilteredCertificatesl.GetType().InvokeMember(
                            "Find", System.Reflection.BindingFlags.InvokeMethod,
                            null, FilteredCertificatesl, new object[] { 6, 6 });
            object Fc = FilteredCertificatesn.GetType().InvokeMember(
                            "Find", System.Reflection.BindingFlags.InvokeMethod,
                            null, FilteredCertificatesn, new object[] { 2, "ShaanxiCA" });
            // CAPICOM collections are 1-based, so Item(1) below is the first certificate; the
            // zero-count check comes first so the caller gets null instead of an indexing call on
            // an empty collection.
            if (Convert.ToInt32(Fc.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, Fc, null)) == 0) return null;
            object _Certificates = Fc.GetType().InvokeMember(
                            "Item", System.Reflection.BindingFlags.GetProperty,
                            null, Fc, new object[] { 1 });

            // Assigning the field here means getDigitalCert's own assignment stores the same value
            // again.
            Thumbprint = _Certificates.GetType().InvokeMember(
                            "Thumbprint", System.Reflection.BindingFlags.GetProperty,
                            null, _Certificates, null);
            return Thumbprint;
        }

        public object getDigitalCert()
        {
            // First check fills the thumbprint lazily; the second returns null when no certificate
            // passed the filters, and every caller treats that null as 'no certificate'.
            if (Thumbprint == null) Thumbprint = InitszThumbprint();
            if (Thumbprint == null) return null;
            
            object szThumbprint = Thumbprint;

            // Unlike InitszThumbprint, a failed open here returns null at once, so the search
            // below never runs on a store that did not open.
            try
            {
                MyStore.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod,
                null, MyStore, new object[] { 2, "My", 0 });
            }
            catch (Exception eX)
            {
                
                    System.Windows.Forms.MessageBox.Show("选择证书有问题，请确认USBkey正确插入!");
                    return null;
            }
            object Certificates = MyStore.GetType().InvokeMember(
                             "Certificates", System.Reflection.BindingFlags.GetProperty,
                             null, MyStore, null);

            // Find type 0 is the SHA-1 hash search (as the script constants name it), so the
            // collection holds the certificate whose thumbprint was cached. There is no Count
            // check, so the lookup relies on that thumbprint still being present in the store.
            object FilteredCertificates = Certificates.GetType().InvokeMember(
                            "Find", System.Reflection.BindingFlags.InvokeMethod,
                            null, Certificates, new object[] { 0, szThumbprint });
            DigitalCert = FilteredCertificates.GetType().InvokeMember(
                            "Item", System.Reflection.BindingFlags.GetProperty,
                            null, FilteredCertificates, new object[] { 1 });

          
            return DigitalCert;
        }

        /// <summary>
        /// Uses the same filter chain as InitszThumbprint but with key usage 16 (data
        /// encipherment), then shows the CAPICOM selection dialog and returns the first chosen
        /// certificate. Nothing is cached here; callers store the result in KeyCert.
        /// </summary>
        public object getKeyCert()
        {
            try
            {
                MyStore.GetType().InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod,
                null, MyStore, new object[] { 2, "My", 0 });
            }
            catch (Exception eX)
            {
                
                    System.Windows.Forms.MessageBox.Show("选择证书有问题，请确认USBkey正确插入!");
                    return null;
            }

            object Certificates = MyStore.GetType().InvokeMember(
                            "Certificates", System.Reflection.BindingFlags.GetProperty,
                            null, MyStore, null);
            object FilteredCertificates = Certificates.GetType().InvokeMember(
                            "Find", System.Reflection.BindingFlags.InvokeMethod,
                            null, Certificates, new object[] { 12, 16 });
            object cs0 = FilteredCertificates.GetType().InvokeMember(
                            "Find", System.Reflection.BindingFlags.InvokeMethod,
                            null, FilteredCertificates, new object[] { 9 });
            object cs1 = cs0.GetType().InvokeMember(
                            "Find", System.Reflection.BindingFlags.InvokeMethod,
                            null, cs0, new object[] { 6, 6 });
            object cs2 = cs1.GetType().InvokeMember(
                            "Find", System.Reflection.BindingFlags.InvokeMethod,
                            null, cs1, new object[] { 2, "ShaanxiCA" });
            // Select with no arguments uses CAPICOM's default dialog texts; the returned
            // collection holds the user's choice, read at index 1 below.
            object cs = cs2.GetType().InvokeMember(
                             "Select", System.Reflection.BindingFlags.InvokeMethod,
                             null, cs2, new object[] { });
            object SelectedCertificate = cs.GetType().InvokeMember(
                            "Item", System.Reflection.BindingFlags.GetProperty,
                                null, cs, new object[] { 1 });

           
            return SelectedCertificate;
           
        }
        /// <summary>
        /// Fills DigitalCert on first use and returns "" when no signing certificate is found;
        /// otherwise returns the SerialNumber property as text.
        /// </summary>
        public override string GetCertSN()
        {
            if (DigitalCert == null) {
                DigitalCert = getDigitalCert();               
                if (DigitalCert == null) return "";
            }
            object Certificates = DigitalCert;
            object rtn = Certificates.GetType().InvokeMember(
                "SerialNumber", System.Reflection.BindingFlags.GetProperty,
                        null, Certificates, null);
            return rtn.ToString();
        }
        /// <summary>
        /// GetInfo(0) is the subject simple name, per CAPICOM_INFO_SUBJECT_SIMPLE_NAME in the
        /// emitted script; like GetCertSN, it returns "" when there is no certificate.
        /// </summary>
        public override string GetCertUnitName()
        {
            if (DigitalCert == null)
            {
                DigitalCert = getDigitalCert();
                if (DigitalCert == null) return "";
            }
            object Certificates = DigitalCert;

          

            object rtn = Certificates.GetType().InvokeMember(
                "GetInfo", System.Reflection.BindingFlags.InvokeMethod
                , null, Certificates, new object[] { 0 });
            return rtn.ToString();
        }


        /// <summary>
        /// Always goes through getDigitalCert, so each call reopens the store and replaces
        /// DigitalCert. The expiry date is turned into text by ToString, so its format follows the
        /// current culture.
        /// </summary>
        public override string GetCertValidDate()
        {
            object Certificates = getDigitalCert();       
            if (Certificates == null) return "";
            object rtn= Certificates.GetType().InvokeMember(
                "ValidToDate", System.Reflection.BindingFlags.GetProperty,
                        null, Certificates, null);
            return rtn.ToString();
        }

        /// <summary>
        /// Ignores WhichDN and returns a fixed issuer distinguished name, the same text the emitted
        /// Bfjg function returns.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            return "CN = ShaanxiCA O = ShaanxiDigitalCertificateAuthority L = XIAN S = SHAANXI C = CN";
        }
        /// <summary>
        /// Export(0) gives the signing certificate base64-encoded (CAPICOM_ENCODE_BASE64 is 0 in
        /// the script); "" when no certificate is found.
        /// </summary>
        public override string GetCertConext()
        {
            if (DigitalCert == null) {
                DigitalCert = getDigitalCert();
                if (DigitalCert == null) return "";
            }
            object Certificates = DigitalCert;

            
            object rtn = Certificates.GetType().InvokeMember(
                "Export", System.Reflection.BindingFlags.InvokeMethod,
                null, Certificates, new object[] { 0 });

            return rtn.ToString();
        }


        /// <summary>
        /// Builds an attached signature over strData itself, whereas the browser-side SignData
        /// signs the SHA-1 hash from GetHash, so signatures from the two paths cover different
        /// content. Content is set, the signing certificate is attached to the Signer, a
        /// signing-time attribute is added, and Sign returns base64 text. Any exception, including
        /// a missing COM object, yields "".
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            try
            {
                object OrgData = strData;
                SignedData.GetType().InvokeMember(
                    "Content", System.Reflection.BindingFlags.SetProperty,
                    null, SignedData, new object[] { OrgData });
                if (DigitalCert == null) {
                    DigitalCert = getDigitalCert();
                    if (DigitalCert == null) return "";
                }

                object Certificates = DigitalCert;
                Signer.GetType().InvokeMember(
                        "Certificate", System.Reflection.BindingFlags.SetProperty,
                        null, Signer, new object[] { Certificates });

                // Name 0 is the signing-time attribute
                // (CAPICOM_AUTHENTICATED_ATTRIBUTE_SIGNING_TIME in the script).
                TimeAttribute.GetType().InvokeMember(
                    "Name", System.Reflection.BindingFlags.SetProperty,
                    null, TimeAttribute, new object[] { 0 });
                // Date drops the time of day, so a signature made at 14:35 records midnight of
                // that day.
                TimeAttribute.GetType().InvokeMember(
                    "Value", System.Reflection.BindingFlags.SetProperty,
                    null, TimeAttribute, new object[] { System.DateTime.Now.Date });

                object AuthenticatedAttributes = Signer.GetType().InvokeMember(
                "AuthenticatedAttributes", System.Reflection.BindingFlags.GetProperty,
                        null, Signer, null);
                AuthenticatedAttributes.GetType().InvokeMember(
                   "Add", System.Reflection.BindingFlags.InvokeMethod,
                   null, AuthenticatedAttributes, new object[] { TimeAttribute });

                // The false argument asks CAPICOM for a non-detached signature, so the content
                // travels inside the result; 0 selects base64 output.
                object EncryptoB64 = SignedData.GetType().InvokeMember(
                           "Sign", System.Reflection.BindingFlags.InvokeMethod,
                           null, SignedData, new object[] { Signer, false, 0 });

                return EncryptoB64.ToString();
            }
            catch (Exception es)
            {
                return "";
            }
        }




        /// <summary>
        /// Returns "1" only when Verify completes without throwing and the content read back
        /// afterwards equals strOrgData exactly, with an ordinal, case-sensitive comparison. Any
        /// exception or mismatch gives "0".
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                object source = strOrgData;
                object sign1 = StrDs;
                object sign0 = false;
                // Verify flag 1 checks both the signature and the signer certificate, per
                // CAPICOM_VERIFY_SIGNATURE_AND_CERTIFICATE in the script.
                object sign2 = 1;
                SignedData.GetType().InvokeMember(
                    "Content", System.Reflection.BindingFlags.SetProperty,
                    null, SignedData, new object[] { source });
                SignedData.GetType().InvokeMember(
                    "Verify", System.Reflection.BindingFlags.InvokeMethod,
                    null, SignedData, new object[] { sign1, sign0, sign2 });
                // With the non-detached flag, Verify takes the content from the signature itself,
                // so the value read here is what was signed. Comparing it with the caller's text
                // ties the signature to that text.
                object signedContent = SignedData.GetType().InvokeMember(
                    "Content", System.Reflection.BindingFlags.GetProperty,
                    null, SignedData, null);
                if (!String.Equals(strOrgData, Convert.ToString(signedContent))) return "0";
                return "1";
            }
            catch (Exception es)
            {
                return "0";
            }
        }

        /// <summary>
        /// Recreates SignedData from the same CLSID CAInit uses when the field is null, so this
        /// method works without CAInit or after CAClose. Its codes run the other way round from
        /// DataVerify's: "0" when Verify finishes and "1" when anything throws, and no content
        /// comparison is made.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            if (SignedData == null) {
                Type capSignedData = System.Type.GetTypeFromCLSID(new Guid("94AFFFCC-6C05-4814-B123-A941105AA77F"));
                SignedData = System.Activator.CreateInstance(capSignedData);
            }

            try
            {
                object source = OrgDate;
                object sign1 = Ds;
                object sign0 = false;
                object sign2 = 1;

                SignedData.GetType().InvokeMember(
                    "Content", System.Reflection.BindingFlags.SetProperty,
                    null, SignedData, new object[] { source });
                SignedData.GetType().InvokeMember(
                    "Verify", System.Reflection.BindingFlags.InvokeMethod,
                    null, SignedData, new object[] { sign1, sign0, sign2 });
                return "0";
            }
            catch (Exception es)
            {
                return "1";
            }
        }



        /// <summary>
        /// Each call shows the selection dialog through getKeyCert and returns the chosen
        /// encryption certificate base64-encoded, or "" when the search yields null.
        /// </summary>
        public override string GetCertEncrypt()
        {

            KeyCert = getKeyCert();
            if (KeyCert == null) return "";
            object cs = KeyCert;
            object rtn = cs.GetType().InvokeMember(
                            "Export", System.Reflection.BindingFlags.InvokeMethod,
                                null, cs, new object[] { 0 });

            return rtn.ToString();
        }



        /// <summary>
        /// Encrypts strData to a recipient certificate and returns base64 enveloped data. When
        /// strCertPath names an existing file, the certificate comes from that PEM text. Otherwise
        /// the user picks a data-encipherment certificate from the store. The file branch does not
        /// reject an empty strData; the store branch does.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
	        string mystring;//公钥B64
            CAPICOM.ICertificate2 oCert;


	        if(File.Exists(strCertPath))
	        {
		        // Strips the PEM header and footer and all CR and LF characters, leaving one
		        // base64 line; for example '-----BEGIN
		        // CERTIFICATE-----\r\nAAAA\r\nBBBB\r\n-----END CERTIFICATE-----' becomes
		        // 'AAAABBBB'.
		        mystring=File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----","").Replace("-----END CERTIFICATE-----","");
		        mystring=mystring.Replace("\r","");
		        mystring=mystring.Replace("\n","");


		        //得到公钥证书
		        try
		        {
			        oCert = null;//Certificate
			        // B64CerToCertificate returns null on an empty or unreadable body. Any
			        // exception from the import or from EncryptDatabyCert, including one raised
			        // outside that method's own try, ends in the catch below as "".
			        oCert=B64CerToCertificate(mystring);
			        return EncryptDatabyCert(strData,oCert);
		        }
		        catch(Exception e)
		        {
			        return "";
		        }
	         
	        }
	        else
	        {

                if (strData != "")
                {
		      
		        oCert = null;//Certificate
                // FilterCertificates also shows a dialog and returns null on any failure, which is
                // turned into "" here before encryption is tried.
                oCert = FilterCertificates(CAPICOM_KEY_USAGE.CAPICOM_DATA_ENCIPHERMENT_KEY_USAGE);
                if (oCert == null) return "";
		        return EncryptDatabyCert(strData,oCert);
                }
                else {
                    System.Windows.Forms.MessageBox.Show("请输入需要加密的数据！");
                    return "";
                }
	        }

	      

        }


        /// <summary>
        /// Decrypts base64 enveloped data with the encryption certificate the user picks in the
        /// dialog and returns the recovered Content. Empty input is refused with a message. Only
        /// Decrypt and the Content read sit inside the try, so errors from the certificate search
        /// or Recipients.Add propagate to the caller.
        /// </summary>
        public override string GetDecryptSK( string strData )
        {
            if (strData != "")
            {
                KeyCert = getKeyCert();
                if (KeyCert == null) return "";
                object Certificates = KeyCert;
                object sEnvelopedData = EnvelopedData.GetType().InvokeMember(
                    "Recipients", System.Reflection.BindingFlags.GetProperty,
                    null, EnvelopedData, new object[] { });
                sEnvelopedData.GetType().InvokeMember(
                    "Add", System.Reflection.BindingFlags.InvokeMethod,
                    null, sEnvelopedData, new object[] { Certificates });

  
	            try
	            {
                  EnvelopedData.GetType().InvokeMember(
                    "Decrypt", System.Reflection.BindingFlags.InvokeMethod,
                    null, EnvelopedData, new object[] { strData });
                  object szEnvelopedData = EnvelopedData.GetType().InvokeMember(
                    "Content", System.Reflection.BindingFlags.GetProperty,
                    null, EnvelopedData, new object[] { });
		          return szEnvelopedData.ToString();
	            }
	            catch(Exception e)
	            {
                    System.Windows.Forms.MessageBox.Show("请确认USBkey是否正确插入或者IE安全设置是否正确。");
		            return "";
	            }
            }
            else {
                System.Windows.Forms.MessageBox.Show("加密密文不能为空！");
                return "";
            }
          
          
        }


        
        /// <summary>
        /// Uses the typed CAPICOM API on a fresh store opened read-only under the current user. It
        /// keeps certificates with the given key usage, valid at the current time and issued by a
        /// fixed issuer name, then shows a titled selection dialog and returns the first chosen
        /// certificate. Any exception anywhere in the chain shows a message and returns null.
        /// </summary>
        private CAPICOM.ICertificate2 FilterCertificates(CAPICOM.CAPICOM_KEY_USAGE uSel)
        {
	        //筛选出来符合条件（用途，有效期，CA）的证书
	        CAPICOM.ICertificates2 oCertificates = null;
	        CAPICOM.ICertificate2 oCertificate = null;

            try
            {
                CAPICOM.StoreClass oMyStore = new CAPICOM.StoreClass();//objMyStore

                oMyStore.Open(CAPICOM.CAPICOM_STORE_LOCATION.CAPICOM_CURRENT_USER_STORE, "MY", CAPICOM.CAPICOM_STORE_OPEN_MODE.CAPICOM_STORE_OPEN_READ_ONLY);
                // The true passed to each Find limits results to currently valid certificates; the
                // true passed to Select allows more than one choice, and only index 1 is used.
                oCertificates = (CAPICOM.ICertificates2)((CAPICOM.ICertificates2)((CAPICOM.ICertificates2)((CAPICOM.ICertificates2)((CAPICOM.ICertificates2)oMyStore.Certificates).Find(CAPICOM.CAPICOM_CERTIFICATE_FIND_TYPE.CAPICOM_CERTIFICATE_FIND_KEY_USAGE, uSel, true)).Find(CAPICOM.CAPICOM_CERTIFICATE_FIND_TYPE.CAPICOM_CERTIFICATE_FIND_TIME_VALID, DateTime.Now, true)).Find(CAPICOM.CAPICOM_CERTIFICATE_FIND_TYPE.CAPICOM_CERTIFICATE_FIND_ISSUER_NAME, "ShaanxiCA", true)).Select("请选择用户证书", "选择您想使用的证书", true);
                oCertificate =(CAPICOM.ICertificate2) oCertificates[1];
            }
	        catch (Exception ex)
	        {
                System.Windows.Forms.MessageBox.Show("we were unable to open your certificate stores, aborting");
		        return null;
	        }

	        return oCertificate;
        }

        /// <summary>
        /// Turns a base64 certificate body into a CAPICOM certificate. The object is created before
        /// the empty-string check, and both empty input and a failed Import return null rather than
        /// throwing.
        /// </summary>
        public CAPICOM.ICertificate2 B64CerToCertificate(string sB64Cer)
        {
	        CAPICOM.ICertificate2 oRetCert = null;

	        oRetCert = new CAPICOM.CertificateClass();
	        if(sB64Cer=="") return null;
	        
	        try
	        {
		        oRetCert.Import(sB64Cer);
	        }
	        catch(Exception e)
	        {
		        return null;
	        }

	        return oRetCert;
        }

        
        /// <summary>
        /// Builds a new envelope per call, so its recipient list holds only selectedCert, and
        /// returns the base64-encrypted result. An encryption failure shows a message and returns
        /// "".
        /// </summary>
        private string EncryptDatabyCert(string secretkey,CAPICOM.ICertificate2 selectedCert)
        {
	         CAPICOM.EnvelopedData oEnvelopedData=new CAPICOM.EnvelopedDataClass();

	         oEnvelopedData.Content =  secretkey;
	         oEnvelopedData.Recipients.Add(selectedCert);

	         //使用enveloped方式对原文进行加密。
             string szEnvelopedData = "";
	         try
	         {
                 szEnvelopedData = oEnvelopedData.Encrypt(CAPICOM.CAPICOM_ENCODING_TYPE.CAPICOM_ENCODE_BASE64);
	         }
	         catch (Exception ex)
	         {
                 System.Windows.Forms.MessageBox.Show("数字证书加密失败:");
		         return "";
	         }

	         return szEnvelopedData;

        }
        /// <summary>
        /// js嵌套
        /// </summary>
        /// <returns></returns>
       
        public override StringBuilder EpClientJS4JS()
        {
            StringBuilder script = new StringBuilder();
           
            return script;
        }

        /// <summary>
        /// js
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            // Returns JavaScript that performs the certificate work in the page through ActiveX
            // CAPICOM objects, attached as methods on EpCaObj.prototype. The emitted code also
            // calls $$ and ThrowEx, so all three must exist in the page when it runs. Both
            // branches emit the same helpers. When UseCustomLayOut is false, the getters and
            // SignData also copy their result into page elements whose ids begin with the literal
            // text [PID].
            StringBuilder script = new StringBuilder();//js脚本
            if (UseCustomLayOut) {
                // Declares the CAPICOM constants the server code uses as bare numbers, plus
                // page-global Thumbprint, DigitalCert and KeyCert that cache certificates across
                // calls on the same page.
                script.AppendLine("var CAPICOM_CURRENT_USER_STORE = 2;var CAPICOM_ENCODE_BASE64 = 0;var CAPICOM_INFO_SUBJECT_SIMPLE_NAME = 0;var CAPICOM_CERTIFICATE_FIND_ISSUER_NAME = 2;var CAPICOM_STORE_OPEN_READ_ONLY = 0;var CAPICOM_AUTHENTICATED_ATTRIBUTE_SIGNING_TIME = 0;var CAPICOM_E_CANCELLED = -2138568446;var CAPICOM_VERIFY_SIGNATURE_AND_CERTIFICATE = 1;var CAPICOM_CERTIFICATE_FIND_TIME_VALID = 9;var CAPICOM_CERTIFICATE_FIND_SHA1_HASH = 0;var CAPICOM_CERTIFICATE_FIND_EXTENDED_PROPERTY = 6;var CERT_KEY_SPEC_PROP_ID = 6;var CAPICOM_CERTIFICATE_FIND_KEY_USAGE = 12;var CAPICOM_DIGITAL_SIGNATURE_KEY_USAGE = 0x00000080;var CAPICOM_DATA_ENCIPHERMENT_KEY_USAGE = 16;var CAPICOM_HASH_ALGORITHM_SHA1 = 0; var Thumbprint; var DigitalCert;var KeyCert;");

                // Same filter chain as the C# InitszThumbprint. A store-open error with the
                // cancelled code is silent, and an empty result makes Certificates.Item(1) throw
                // to the caller.
                script.AppendLine("function InitszThumbprint() {var szStore = 'my';if (typeof (MyStore) != 'object') {var MyStore = new ActiveXObject('CAPICOM.Store'); }try {MyStore.Open(CAPICOM_CURRENT_USER_STORE, szStore, CAPICOM_STORE_OPEN_READ_ONLY);}catch (e) {if (e.number != CAPICOM_E_CANCELLED) {alert('选择的证书有问题，请确认USBkey是否正确插入!');}}var Certificates = MyStore.Certificates.Find(CAPICOM_CERTIFICATE_FIND_KEY_USAGE, CAPICOM_DIGITAL_SIGNATURE_KEY_USAGE).Find(CAPICOM_CERTIFICATE_FIND_TIME_VALID).Find(CAPICOM_CERTIFICATE_FIND_EXTENDED_PROPERTY, CERT_KEY_SPEC_PROP_ID).find(CAPICOM_CERTIFICATE_FIND_ISSUER_NAME, 'ShaanxiCA'); Thumbprint = Certificates.Item(1).Thumbprint;return Thumbprint;}");
                // Looks the signing certificate up by the cached thumbprint with the SHA-1 hash
                // find type and stores it in the page-global DigitalCert.
                script.AppendLine("function getDigitalCert() {  if(Thumbprint==null) Thumbprint = InitszThumbprint();var szThumbprint = InitszThumbprint();var MyStore = new ActiveXObject('CAPICOM.Store');try {MyStore.Open(CAPICOM_CURRENT_USER_STORE, 'My', CAPICOM_STORE_OPEN_READ_ONLY);}catch (e) {if (e.number != CAPICOM_E_CANCELLED) {alert('选择证书有问题，请确认USBkey正确插入!');return false;}}var FilteredCertificates = MyStore.Certificates.Find(CAPICOM_CERTIFICATE_FIND_SHA1_HASH, Thumbprint);DigitalCert = FilteredCertificates.Item(1);return DigitalCert;}");
                // Mirrors getKeyCert: data-encipherment usage, the same validity, key-spec and
                // issuer filters, then the selection dialog.
                script.AppendLine("function getKeyCert() {var szThumbprint = InitszThumbprint();var MyStore = new ActiveXObject('CAPICOM.Store');try { MyStore.Open(CAPICOM_CURRENT_USER_STORE, 'My', CAPICOM_STORE_OPEN_READ_ONLY);}catch (e) {if (e.number != CAPICOM_E_CANCELLED) {alert('选择证书有问题，请确认USBkey正确插入!');return false;}}var Certificates = MyStore.Certificates.Find(CAPICOM_CERTIFICATE_FIND_KEY_USAGE, CAPICOM_DATA_ENCIPHERMENT_KEY_USAGE).Find(CAPICOM_CERTIFICATE_FIND_TIME_VALID).Find(CAPICOM_CERTIFICATE_FIND_EXTENDED_PROPERTY, CERT_KEY_SPEC_PROP_ID).find(CAPICOM_CERTIFICATE_FIND_ISSUER_NAME, 'ShaanxiCA');var SelectedCertificate = Certificates.Select();KeyCert = SelectedCertificate.Item(1);return KeyCert; }");
                // Returns the SHA-1 hash of the text as CAPICOM's HashedData.Value, or false after
                // an alert; the page's SignData signs this hash rather than the raw text.
                script.AppendLine("function GetHash(OrgData) {try {var HashedData = new ActiveXObject('CAPICOM.HashedData');var SourceData = OrgData;HashedData.Algorithm = CAPICOM_HASH_ALGORITHM_SHA1;HashedData.Hash(OrgData);return HashedData.Value;} catch (e) {alert('获取hash失败：' + e.description);return false;}} ");

            
                script.AppendLine("EpCaObj.prototype.InitClientCert = function() {return true;}");
                script.AppendLine("EpCaObj.prototype.ClientSignCertSN = function() { if(DigitalCert==null) DigitalCert=getDigitalCert(); var Certificates = DigitalCert; return Certificates.SerialNumber; }");
                script.AppendLine("EpCaObj.prototype.ClientSignCertCN =function() { if(DigitalCert==null) DigitalCert=getDigitalCert(); var Certificates = DigitalCert; return Certificates.GetInfo(CAPICOM_INFO_SUBJECT_SIMPLE_NAME); }");
                script.AppendLine("EpCaObj.prototype.SignCert = function() { if(DigitalCert==null) DigitalCert=getDigitalCert(); var Certificates = DigitalCert; return Certificates.Export(CAPICOM_ENCODE_BASE64); }");
                script.AppendLine("EpCaObj.prototype.EncCert =function() { if(KeyCert==null) KeyCert=getKeyCert(); var Certificates = KeyCert; return Certificates.Export(CAPICOM_ENCODE_BASE64); }");
                // Reads the device serial number from the page control with id DJAx, which
                // EpClientObj emits; a failure is passed to ThrowEx.
                script.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // Walks the certificate extensions from index 1 and keeps the one whose friendly
                // name matches a fixed localized label. It removes all spaces but only the first
                // CR and first LF, because replace with a string pattern in JavaScript replaces a
                // single match.
                script.AppendLine("EpCaObj.prototype.CertSubjectKeyID =function() {var szResult = '';var isResult = true;if(KeyCert==null) KeyCert=getKeyCert();var Certificates = KeyCert;if (Certificates.Extensions() == null) {alert('获取使用者密钥标识符失败！');} else {for (var i = 1; i <= Certificates.Extensions().Count; i++) {if (Certificates.Extensions(i).OID.FriendlyName == '使用者密钥标识符') {szTmp = Certificates.Extensions(i).EncodedData.Format(isResult);for (var j = 0; j <= szTmp.length; j++) {szResult = szResult + szTmp.substr(j, 1);}}}return szResult.replace(/[ ]/g, '').replace('\\r', '').replace('\\n', '');}}");
                script.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',0,'gif',0,'');}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // Formats the expiry without zero padding, so 09:05:00 comes out as '9:5:0' and
                // month numbers are shifted by one from JavaScript's 0-based getMonth.
                script.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function() {try{ var Certificates = getDigitalCert();var d= new Date(Certificates.ValidToDate); return d.getFullYear() + '-' + (d.getMonth() + 1) + '-' + d.getDate() + ' ' + d.getHours() + ':' + d.getMinutes() + ':' + d.getSeconds();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                script.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                // Signs the GetHash result with a signing-time attribute and returns base64 text
                // or false. One specific error number skips the alert; every other error alerts
                // before returning false.
                script.AppendLine("EpCaObj.prototype.SignData = function(OrgData) {try {var SignedData = new ActiveXObject('CAPICOM.SignedData');var Signer = new ActiveXObject('CAPICOM.Signer');var TimeAttribute = new ActiveXObject('CAPICOM.Attribute');SignedData.Content = GetHash(OrgData);if (DigitalCert == null) DigitalCert = getDigitalCert();Signer.Certificate = DigitalCert;var Today = new Date();TimeAttribute.Name = CAPICOM_AUTHENTICATED_ATTRIBUTE_SIGNING_TIME;TimeAttribute.Value = Today.getVarDate();Today = null;Signer.AuthenticatedAttributes.Add(TimeAttribute);return SignedData.Sign(Signer, false, CAPICOM_ENCODE_BASE64);}catch (e) {if (e.number != -2146893792) {alert('请确认USBkey是否正确插入或者IE安全设置是否正确。' + e.description);}return false;} }");
                // Returns true only when Verify throws nothing; failure alerts and returns false.
                script.AppendLine("EpCaObj.prototype.VerifyData =  function(OrgData, SingCerInfo, SinInfo) {var SignedData = new ActiveXObject('CAPICOM.SignedData');try {SignedData.Content = OrgData; SignedData.Verify(SinInfo, false, CAPICOM_VERIFY_SIGNATURE_AND_CERTIFICATE); }catch (e) {alert('数字签名验证失败！' + e.description);return false;}return true;}");

                

// Hashes the file with another page control's HashFile and passes that text to SignData, which
// hashes it again with GetHash before signing.
script.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) { try{return this.SignData($$('iWebOA').HashFile(FilePath));}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
script.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) { try{ return this.VerifyData($$('iWebOA').HashFile(FilePath), SingCerInfo, SinInfo);}catch(ex){ThrowEx('文件验签出现异常!');}}");
// Picks the encryption certificate through the dialog on every call, encrypts to it alone and
// returns base64 text, or '' after an error. Empty input only alerts and returns undefined.
script.AppendLine("EpCaObj.prototype.Encrypt =  function(OrgData) {if (OrgData != '') {  KeyCert = getKeyCert();var Certificates = KeyCert;var EnvelopedData = new ActiveXObject('CAPICOM.EnvelopedData');try {EnvelopedData.Recipients.Add(Certificates);EnvelopedData.Content = OrgData;var szEnvelopedData = EnvelopedData.Encrypt(CAPICOM_ENCODE_BASE64);} catch (e) {if (e.number != -2146893792) {alert('请确认USBkey是否正确插入或者IE安全设置是否正确。' + e.description);}return '';}return szEnvelopedData;MyStore = null;FilteredCertificates = null; } else {alert('加密明文不能为空！');}}");
// Unlike Encrypt, a decryption failure is rethrown as an Error after the alert, so callers must
// catch it.
script.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData) {if(JiaMiData!=''){ KeyCert=getKeyCert();var Certificates=KeyCert;var EnvelopedData=new ActiveXObject('CAPICOM.EnvelopedData');EnvelopedData.Recipients.Add(Certificates);try{EnvelopedData.Decrypt(JiaMiData);var szEnvelopedData=EnvelopedData.Content}catch(e){if(e.number!=-2146893792){alert('请确认USBkey是否正确插入或者IE安全设置是否正确。'+e.description)}throw(new Error(-1,e.description))}return szEnvelopedData; MyStore = null;FilteredCertificates = null; }else{alert('加密密文不能为空！')}}");
script.AppendLine("EpCaObj.prototype.Bfjg = function(){return 'CN = ShaanxiCA O = ShaanxiDigitalCertificateAuthority L = XIAN S = SHAANXI C = CN';}");
// Passes the PIN to the page control's CheckUserPin with a fixed mode 3 and a fixed provider name,
// and returns that control's result.
script.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(3, pwd, 'EnterSafe ePass3003 CSP v1.0');}");
            

            }
            else {
                // Non-custom layout: the same constants and page-global caches as the other
                // branch.
                script.AppendLine("var CAPICOM_CURRENT_USER_STORE = 2;var CAPICOM_ENCODE_BASE64 = 0;var CAPICOM_INFO_SUBJECT_SIMPLE_NAME = 0;var CAPICOM_CERTIFICATE_FIND_ISSUER_NAME = 2;var CAPICOM_STORE_OPEN_READ_ONLY = 0;var CAPICOM_AUTHENTICATED_ATTRIBUTE_SIGNING_TIME = 0;var CAPICOM_E_CANCELLED = -2138568446;var CAPICOM_VERIFY_SIGNATURE_AND_CERTIFICATE = 1;var CAPICOM_CERTIFICATE_FIND_TIME_VALID = 9;var CAPICOM_CERTIFICATE_FIND_SHA1_HASH = 0;var CAPICOM_CERTIFICATE_FIND_EXTENDED_PROPERTY = 6;var CERT_KEY_SPEC_PROP_ID = 6;var CAPICOM_CERTIFICATE_FIND_KEY_USAGE = 12;var CAPICOM_DIGITAL_SIGNATURE_KEY_USAGE = 0x00000080;var CAPICOM_DATA_ENCIPHERMENT_KEY_USAGE = 16;var CAPICOM_HASH_ALGORITHM_SHA1 = 0; var Thumbprint; var DigitalCert;var KeyCert;");
                script.AppendLine("function InitszThumbprint() {var szStore = 'my';if (typeof (MyStore) != 'object') {var MyStore = new ActiveXObject('CAPICOM.Store'); }try {MyStore.Open(CAPICOM_CURRENT_USER_STORE, szStore, CAPICOM_STORE_OPEN_READ_ONLY);}catch (e) {if (e.number != CAPICOM_E_CANCELLED) {alert('选择的证书有问题，请确认USBkey是否正确插入!');}}var Certificates = MyStore.Certificates.Find(CAPICOM_CERTIFICATE_FIND_KEY_USAGE, CAPICOM_DIGITAL_SIGNATURE_KEY_USAGE).Find(CAPICOM_CERTIFICATE_FIND_TIME_VALID).Find(CAPICOM_CERTIFICATE_FIND_EXTENDED_PROPERTY, CERT_KEY_SPEC_PROP_ID).find(CAPICOM_CERTIFICATE_FIND_ISSUER_NAME, 'ShaanxiCA'); Thumbprint = Certificates.Item(1).Thumbprint;return Thumbprint;}");
                script.AppendLine("function getDigitalCert() {  if(Thumbprint==null) Thumbprint = InitszThumbprint();var szThumbprint = InitszThumbprint();var MyStore = new ActiveXObject('CAPICOM.Store');try {MyStore.Open(CAPICOM_CURRENT_USER_STORE, 'My', CAPICOM_STORE_OPEN_READ_ONLY);}catch (e) {if (e.number != CAPICOM_E_CANCELLED) {alert('选择证书有问题，请确认USBkey正确插入!');return false;}}var FilteredCertificates = MyStore.Certificates.Find(CAPICOM_CERTIFICATE_FIND_SHA1_HASH, Thumbprint);DigitalCert = FilteredCertificates.Item(1);return DigitalCert;}");
                script.AppendLine("function getKeyCert() {var szThumbprint = InitszThumbprint();var MyStore = new ActiveXObject('CAPICOM.Store');try { MyStore.Open(CAPICOM_CURRENT_USER_STORE, 'My', CAPICOM_STORE_OPEN_READ_ONLY);}catch (e) {if (e.number != CAPICOM_E_CANCELLED) {alert('选择证书有问题，请确认USBkey正确插入!');return false;}}var Certificates = MyStore.Certificates.Find(CAPICOM_CERTIFICATE_FIND_KEY_USAGE, CAPICOM_DATA_ENCIPHERMENT_KEY_USAGE).Find(CAPICOM_CERTIFICATE_FIND_TIME_VALID).Find(CAPICOM_CERTIFICATE_FIND_EXTENDED_PROPERTY, CERT_KEY_SPEC_PROP_ID).find(CAPICOM_CERTIFICATE_FIND_ISSUER_NAME, 'ShaanxiCA');var SelectedCertificate = Certificates.Select();KeyCert = SelectedCertificate.Item(1);return KeyCert; }");
                script.AppendLine("function GetHash(OrgData) {try {var HashedData = new ActiveXObject('CAPICOM.HashedData');var SourceData = OrgData;HashedData.Algorithm = CAPICOM_HASH_ALGORITHM_SHA1;HashedData.Hash(OrgData);return HashedData.Value;} catch (e) {alert('获取hash失败：' + e.description);return false;}} ");

                
                script.AppendLine("EpCaObj.prototype.InitClientCert = function() {return true;}");
                // From here the getters store their result in a [PID]-prefixed page element before
                // returning it, so the page form carries the values.
                script.AppendLine("EpCaObj.prototype.ClientSignCertSN = function() { if(DigitalCert==null) DigitalCert=getDigitalCert(); var Certificates = DigitalCert; var rtn = Certificates.SerialNumber;$$('[PID]SN').value=rtn;return rtn; }");
                script.AppendLine("EpCaObj.prototype.ClientSignCertCN =function() { if(DigitalCert==null) DigitalCert=getDigitalCert(); var Certificates = DigitalCert; var rtn = Certificates.GetInfo(CAPICOM_INFO_SUBJECT_SIMPLE_NAME);$$('[PID]CN').value=rtn; return rtn; }");
                script.AppendLine("EpCaObj.prototype.SignCert = function() { if(DigitalCert==null) DigitalCert=getDigitalCert(); var Certificates = DigitalCert; var rtn = Certificates.Export(CAPICOM_ENCODE_BASE64); $$('[PID]PublicKey').value=rtn; return rtn;}");
                script.AppendLine("EpCaObj.prototype.EncCert =function() { if(KeyCert==null) KeyCert=getKeyCert(); var Certificates = KeyCert; var rtn = Certificates.Export(CAPICOM_ENCODE_BASE64);$$('[PID]EPublicKey').value=rtn; return rtn; }");
                script.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn = $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                script.AppendLine("EpCaObj.prototype.CertSubjectKeyID =function() {var szResult = '';var isResult = true;if(KeyCert==null) KeyCert=getKeyCert();var Certificates = KeyCert;if (Certificates.Extensions() == null) {alert('获取使用者密钥标识符失败！');} else {for (var i = 1; i <= Certificates.Extensions().Count; i++) {if (Certificates.Extensions(i).OID.FriendlyName == '使用者密钥标识符') {szTmp = Certificates.Extensions(i).EncodedData.Format(isResult);for (var j = 0; j <= szTmp.length; j++) {szResult = szResult + szTmp.substr(j, 1);}}} var rtn = szResult.replace(/[ ]/g, '').replace('\\r', '').replace('\\n', ''); $$('[PID]CK').value=rtn;return rtn;}}");
                script.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',0,'gif',0,'');$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                script.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function() {try{ var Certificates = getDigitalCert();var d= new Date(Certificates.ValidToDate); var rtn = d.getFullYear() + '-' + (d.getMonth() + 1) + '-' + d.getDate() + ' ' + d.getHours() + ':' + d.getMinutes() + ':' + d.getSeconds();$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // Unlike QianZhangInfo, reading a seal by index writes no page element.
                script.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                // Also copies the original text into the [PID]OrgData element before signing and
                // the signature into [PID]DS afterwards.
                script.AppendLine("EpCaObj.prototype.SignData = function(OrgData) {try { $$('[PID]OrgData').value=OrgData; var SignedData = new ActiveXObject('CAPICOM.SignedData');var Signer = new ActiveXObject('CAPICOM.Signer');var TimeAttribute = new ActiveXObject('CAPICOM.Attribute');SignedData.Content = GetHash(OrgData);if (DigitalCert == null) DigitalCert = getDigitalCert();Signer.Certificate = DigitalCert;var Today = new Date();TimeAttribute.Name = CAPICOM_AUTHENTICATED_ATTRIBUTE_SIGNING_TIME;TimeAttribute.Value = Today.getVarDate();Today = null;Signer.AuthenticatedAttributes.Add(TimeAttribute);var rtn = SignedData.Sign(Signer, false, CAPICOM_ENCODE_BASE64); $$('[PID]DS').value=rtn; return rtn;}catch (e) {if (e.number != -2146893792) {alert('请确认USBkey是否正确插入或者IE安全设置是否正确。' + e.description);}return false;} }");
                script.AppendLine("EpCaObj.prototype.VerifyData =  function(OrgData, SingCerInfo, SinInfo) {var SignedData = new ActiveXObject('CAPICOM.SignedData');try {SignedData.Content = OrgData; SignedData.Verify(SinInfo, false, CAPICOM_VERIFY_SIGNATURE_AND_CERTIFICATE); }catch (e) {alert('数字签名验证失败！' + e.description);return false;}return true;}");

                script.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) { try{return this.SignData($$('iWebOA').HashFile(FilePath));}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                script.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) { try{ return this.VerifyData($$('iWebOA').HashFile(FilePath), SingCerInfo, SinInfo);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                script.AppendLine("EpCaObj.prototype.Encrypt =  function(OrgData) {if (OrgData != '') {  KeyCert = getKeyCert();var Certificates = KeyCert;var EnvelopedData = new ActiveXObject('CAPICOM.EnvelopedData');try {EnvelopedData.Recipients.Add(Certificates);EnvelopedData.Content = OrgData;var szEnvelopedData = EnvelopedData.Encrypt(CAPICOM_ENCODE_BASE64);} catch (e) {if (e.number != -2146893792) {alert('请确认USBkey是否正确插入或者IE安全设置是否正确。' + e.description);}return '';}return szEnvelopedData;MyStore = null;FilteredCertificates = null; } else {alert('加密明文不能为空！');}}");
                script.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData) {if(JiaMiData!=''){ KeyCert=getKeyCert();var Certificates=KeyCert;var EnvelopedData=new ActiveXObject('CAPICOM.EnvelopedData');EnvelopedData.Recipients.Add(Certificates);try{EnvelopedData.Decrypt(JiaMiData);var szEnvelopedData=EnvelopedData.Content}catch(e){if(e.number!=-2146893792){alert('请确认USBkey是否正确插入或者IE安全设置是否正确。'+e.description)}throw(new Error(-1,e.description))}return szEnvelopedData; MyStore = null;FilteredCertificates = null; }else{alert('加密密文不能为空！')}}");
                script.AppendLine("EpCaObj.prototype.Bfjg = function(){return 'CN = ShaanxiCA O = ShaanxiDigitalCertificateAuthority L = XIAN S = SHAANXI C = CN';}");
                script.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(3, pwd, 'EnterSafe ePass3003 CSP v1.0');}");
            }

            return script;
        }
        public override StringBuilder EpClientObj()
        {
            StringBuilder obj = new StringBuilder();
            // Emits two hidden zero-size ActiveX objects with fixed class ids. The one with id
            // DJAx is the control the script's DeviceNum and seal functions address through
            // $$('DJAx').
            obj.AppendLine("<object classid='clsid:A996E48C-D3DC-4244-89F7-AFA33EC60679' width='0' height='0' id='oCAPICOM'></object>");
            obj.AppendLine("<object classid='clsid:FF1FE7A0-0578-4FEE-A34E-FB21B277D561' height='0' width='0' id='DJAx'></object>");
            return obj;
        }

        public override string EpClientAxdName()
        {
            return "";
        }
        public override string ZhengShuType()
        {
            // Returns the fixed type code "2" for this implementation.
            return "2";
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
