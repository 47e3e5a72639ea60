/*
 * Signs and verifies strings as a CommonCA implementation, using COM objects created by CLSID and
 * called by name through reflection. CAInit must run first, because it creates the signed-data,
 * signer, attribute and store objects that every later call dereferences. The signing certificate
 * is chosen lazily. The first SignData or GetCertConext call finds a thumbprint in the store,
 * looks the certificate up by it, and caches both in fields. SignData signs the string's hash
 * rather than the string itself. DataVerify compares the content read back after verification with
 * a fresh hash of the original data.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace NorvoBex.COMCA
{
    /// <summary>
    /// USBKey CA接口数字证书，取得数字签名及验证签名。
    /// </summary>
    class COMCAImp : CommonCA
    {
        #region private 变量类

        /// <summary>
        /// COM objects created in CAInit and cleared in CAClose. All member access on them goes
        /// through Type.InvokeMember.
        /// </summary>
        private object SignedData;
        private object Signer;
        private object Attribute;
        private object Store;
        private object DigitalCert;

        /// <summary>
        /// An empty value means no certificate has been chosen yet, and getDigitalCert then calls
        /// InitszThumbprint. CAClose does not reset it, so after a new CAInit the same thumbprint
        /// is looked up again.
        /// </summary>
        private string Thumbprint = "";
        #endregion

        #region 继成基类必要函数
        //这里应该返回所有支持的CA控件的ProgID        
        private string[] ProgIDS = {"", ""};
        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Returns 1 when all four objects are created. If any creation fails it returns 0, and
        /// objects created before the failure stay assigned. CAType does not change what is
        /// created.
        /// </summary>
        public override int CAInit(int CAType)
        {
            Type type;
            try
            {
                type = Type.GetTypeFromCLSID(new Guid("94AFFFCC-6C05-4814-B123-A941105AA77F"));
                SignedData = Activator.CreateInstance(type);

                type = Type.GetTypeFromCLSID(new Guid("60A9863A-11FD-4080-850E-A8E184FC3A3C"));
                Signer = Activator.CreateInstance(type);

                type = Type.GetTypeFromCLSID(new Guid("54BA1E8F-818D-407F-949D-BAE1692C5C18"));
                Attribute = Activator.CreateInstance(type);

                type = Type.GetTypeFromCLSID(new Guid("91D221C4-0CD4-461C-A728-01D509321556"));
                Store = Activator.CreateInstance(type);
                return 1;
            }
            catch
            {
                return 0;
            }



        }

        /// <summary>
        /// The cached certificate is dropped too. The next use looks it up again by the kept
        /// Thumbprint.
        /// </summary>
        public override void CAClose()
        {
            SignedData = null;
            Attribute = null;
            Signer = null;
            Store = null;
            DigitalCert = null;
        }
        /// <summary>
        /// Returns 1 without reading its arguments or changing state; the certificate is chosen on
        /// first use in getDigitalCert instead.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                return 1;
            }
            catch
            {
                return 0;
            }

        }

        public override string GetCertConext()
        {
            // This method has no catch, so the exception that getDigitalCert throws on failure
            // reaches the caller.
            if (DigitalCert == null)
            {
                DigitalCert = getDigitalCert();
            }
            object o = DigitalCert;
            Type oType = o.GetType();
            // 封装Export方法
            object oResult = oType.InvokeMember("Export", System.Reflection.BindingFlags.InvokeMethod, null, o, new object[] { 0 });

            return oResult.ToString();
        }


        /// <summary>
        /// Creates a new COM object on every call, sets its Algorithm property to 0, passes data to
        /// its Hash method and returns its Value property as a string. Verification depends on
        /// equal input giving equal output, because DataVerify compares two results of this method.
        /// </summary>
        private string GetHash(string data)
        {
            object o = null;
            Type type;
            type = Type.GetTypeFromCLSID(new Guid("CE32ABF6-475D-41F6-BF82-D27F03E3D38B"));
            o = Activator.CreateInstance(type);
            object objAlgorithm1 = o.GetType().InvokeMember("Algorithm", System.Reflection.BindingFlags.SetProperty, null, o, new object[] { 0 });
            object objHash1 = o.GetType().InvokeMember("Hash", System.Reflection.BindingFlags.InvokeMethod, null, o, new object[] { data });
            Object returnValue = o.GetType().InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, o, null);
            return returnValue.ToString();
        }

        /// <summary>
        /// 初始化digitalCert
        /// </summary>
        /// <returns></returns>
        private object getDigitalCert()
        {
            if (Thumbprint == "")
            {
                InitszThumbprint();
            }
            object Certificates = null;
            object Certificate = null;
            object DigitalCert;
            try
            {
                // Opens the store, then calls Find with 0 and the thumbprint and takes item 1, the
                // first, since these collections are indexed from 1.
                Store.GetType().InvokeMember(("Open"), System.Reflection.BindingFlags.InvokeMethod, null, Store, new object[] { (int)0x2, "my", 0 });
                Certificates = Store.GetType().InvokeMember(("Certificates"), System.Reflection.BindingFlags.GetProperty, null, Store, null);
                Certificate = Certificates.GetType().InvokeMember(("Find"), System.Reflection.BindingFlags.InvokeMethod, null, Certificates, new object[] { 0, Thumbprint });
                DigitalCert = Certificate.GetType().InvokeMember(("Item"), System.Reflection.BindingFlags.GetProperty, null, Certificate, new object[] { 1 });
                // The local variable hides the field, so the result is stored in the field
                // explicitly as well as returned.
                this.DigitalCert = DigitalCert;
                return DigitalCert;
            }
            catch
            {
                // Every failure above is replaced by one message asking whether the USB key is
                // inserted; the original exception is not kept.
                throw new Exception("选择的证书有问题，请确认USBkey是否正确插入!");
            }
        }

        /// <summary>
        /// Narrows the store's certificates with two successive Find calls, takes the first match
        /// and keeps its Thumbprint in the field.
        /// </summary>
        private string InitszThumbprint()
        {
            //跳动控件中确定签名数字证书
            object Certificates = null;
            object Certificate = null;
            object Certificate2 = null;
            object Certificate3;
            try
            {
                Store.GetType().InvokeMember(("Open"), System.Reflection.BindingFlags.InvokeMethod, null, Store, new object[] { (int)0x2, "My", 0 });
                Certificates = Store.GetType().InvokeMember(("Certificates"), System.Reflection.BindingFlags.GetProperty, null, Store, null);
                Certificate = Certificates.GetType().InvokeMember(("Find"), System.Reflection.BindingFlags.InvokeMethod, null, Certificates, new object[] { 12, 128 });
                Certificate2 = Certificate.GetType().InvokeMember("Find", System.Reflection.BindingFlags.InvokeMethod, null, Certificate, new object[] { 9 });
                Certificate3 = Certificate2.GetType().InvokeMember(("Item"), System.Reflection.BindingFlags.GetProperty, null, Certificate2, new object[] { 1 });
                Thumbprint = Certificate3.GetType().InvokeMember("Thumbprint", System.Reflection.BindingFlags.GetProperty, null, Certificate3, null).ToString();
                return Thumbprint;
            }
            catch
            {
                throw new Exception("选择的证书有问题，请确认USBkey是否正确插入!");
            }
        }

        /// <summary>
        /// 采用数据存储方式对数据片段签名,本方法将所有实现，包括使用本机证书
        /// </summary>
        /// <param name="strData">待签名数据</param>
        /// <returns>返回base64格式的签名值</returns>
        public override string SignData(string strData,short nDigest)
        {
            try
            {
                // The hash becomes the signed content, so DataVerify has to hash the original data
                // the same way before comparing.
                string hash = GetHash(strData);

                SignedData.GetType().InvokeMember(("Content"), System.Reflection.BindingFlags.SetProperty, null, SignedData, new object[] { hash });
                if (DigitalCert == null)
                {
                    DigitalCert = getDigitalCert();
                }
                Signer.GetType().InvokeMember(("Certificate"), System.Reflection.BindingFlags.SetProperty, null, Signer, new object[] { DigitalCert });
                // Sign receives the signer, false and 0, and its result is returned as the
                // signature string.
                object result = SignedData.GetType().InvokeMember("Sign", System.Reflection.BindingFlags.InvokeMethod, null, SignedData, new object[] { Signer, false, 0 });
                return (result.ToString());

            }
            catch (Exception ex)
            {
                // Every failure, including the missing-certificate exception, is shown in a
                // message box and reported as an empty string instead of being thrown.
                MessageBox.Show(ex.Message);
                return ("");
            }

        }

        /// <summary>
        /// 采用数据存储方式对数字证书签名值验证。
        /// </summary>
        /// <param name="strOrgData">原始数据</param>        
        /// <param name="StrDs">签名值</param>
        /// <returns>验证结果</returns>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                // 验证签名是否成功
                SignedData.GetType().InvokeMember(("Verify"), System.Reflection.BindingFlags.InvokeMethod, null, SignedData, new object[] { StrDs, false, 1 });

                // Example: a signature from SignData("abc") was made over GetHash("abc"), so the
                // check returns "1" only when strOrgData hashes to the same value as "abc".
                string Result1 = SignedData.GetType().InvokeMember("Content", System.Reflection.BindingFlags.GetProperty, null, SignedData, null).ToString();
                string Result2 = GetHash(strOrgData);

                if (Result1.Equals(Result2))
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception)
            {
                // A failed Verify also gives "0", so callers cannot tell an error from a mismatch.
                return "0";
            }
           
        }

        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        #region 没用途的东西

        /// <summary>
        /// These overrides do nothing and return empty strings.
        /// </summary>
        public override string GetServerCer()
        {
            return ("");
        }
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return ("");
        }
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return ("");
        }
        public override string GetRandomData(int length)
        {
            return ("");
        }
        
        #endregion

        #endregion
    }
}
