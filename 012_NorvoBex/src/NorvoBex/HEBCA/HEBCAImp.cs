/*
 * Implements a certificate back end on CommonCA by late-binding to a COM certificate manager
 * created from a CLSID. CAInit creates that object into g_clsHEBCA and sets its Licence, and
 * CAClose drops it. Every getter, signing, verification and envelope method dereferences
 * g_clsHEBCA, so CAInit must succeed first. Each of those calls selects a signing or encryption
 * certificate anew (SelectSignCert or SelectEncryptCert) or builds one from base64, then invokes a
 * member on that certificate. Encryption and decryption go through a new PKCS#7 object from
 * CreatePkcs7, whose recipient list is cleared after use. Server-side overrides return empty
 * strings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
namespace NorvoBex.HEBCA
{
    internal class HEBCAImp : CommonCA
    {
        /// <summary>
        /// Null until CAInit creates the object, and null again after CAClose; any certificate
        /// method called while it is null throws NullReferenceException.
        /// </summary>
        private object g_clsHEBCA;  //Used to operate the device
        /// <summary>
        /// ProgIDs reported for this back end, returned as the same array instance each time.
        /// </summary>
        String[] ProgIDS =
            {
                "iWebPDF.PDFReader",
                "HebcaP11X.CertMgr.1"
            };







        public override String[] GetProgID()
        {

            return ProgIDS;
    
    
        }

        /// <summary>
        ///  Creates the device object and sets its licence
        /// </summary>
        /// <returns>Returns 1 on success, 0 on failure</returns>
        public override Int32 CAInit(Int32 CAType)
        {
            try
            {
                // Type.GetTypeFromCLSID returns a type even for an unregistered class, so a
                // missing component surfaces as a COMException from CreateInstance, which the
                // catch turns into a return value of 0.
                Type objCAType = Type.GetTypeFromCLSID(new Guid("59B3BFD5-6CC5-4FFA-90E8-C1E5AFCB42E9"));

                g_clsHEBCA = Activator.CreateInstance(objCAType);
                // The Licence property is set through late-bound SetProperty immediately after
                // creation, before any other member is used.
                objCAType.InvokeMember("Licence", BindingFlags.SetProperty, null,
                    g_clsHEBCA, new object[] { "YOUR_LICENCE_KEY" });

                return 1;
            }
            catch (Exception e)
            {
                // If setting Licence throws, g_clsHEBCA is already assigned even though 0 is
                // returned.
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        public override void     CAClose()
        {
            g_clsHEBCA = null;
        }

        /// <summary>
        /// Certificate initialization
        /// </summary>
        /// <param name="CertType">0为签名证书，1为加密证书</param>
        /// <returns>  Returns success(1) or error(0)</returns>
        public override Int32 CertInit(Int32 CertType, String szSignCert, String szEncCert)
        {
            try
            {
                // Returns 1 without setting any state; each getter below selects its own
                // certificate on every call.
                return 1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }


        /// <summary>
        /// Return certificate SN
        /// </summary>
        /// <returns></returns>
        public override String GetCertSN()
        {
            // Asks the device for the signing certificate, then for its serial number in hex; a
            // null from either COM call makes the next step throw.
            object objCert = g_clsHEBCA.GetType().InvokeMember("SelectSignCert", BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] {});
            object objCert1 = objCert.GetType().InvokeMember("GetSerialNumberHex", BindingFlags.InvokeMethod, null, objCert, new object[] { });
            return objCert1.ToString();
        }


        /// <summary>
        /// Returns the CN of the user certificate subject
        /// </summary>
        /// <returns></returns>
        public override String GetCertUnitName()
        {
            object objCert = g_clsHEBCA.GetType().InvokeMember("SelectSignCert", BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] {});
            // GetSubjectItem is asked for the "CN" field of the selected signing certificate's
            // subject.
            object objCert1 = objCert.GetType().InvokeMember("GetSubjectItem", BindingFlags.InvokeMethod, null, objCert, new object[] {"CN"});
            return objCert1.ToString();

        }

        /// <summary>
        /// Get a valid certificate of the user
        /// </summary>
        /// <returns></returns>
        public override String GetCertValidDate()
        {
            object objCert = g_clsHEBCA.GetType().InvokeMember("SelectSignCert", BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] {});
            // NotAfter is read as a property, and its text form is whatever ToString gives for the
            // value the COM object returns.
            object objCert1 = objCert.GetType().InvokeMember("NotAfter", BindingFlags.GetProperty, null, objCert, new object[] { });
            return objCert1.ToString();

        }

        /// <summary>
        /// Gets the root CA certificate subject information
        /// </summary>
        /// <param name="WhichDN"></param>
        /// <returns></returns>
        public override String GetCertDN(String WhichDN)
        {
            // WhichDN is not consulted. The same fixed issuer text is also emitted by the Bfjg
            // script function in HBESCAImp.
            return "CN = HBCA O = HuiBei Digital Certificate Authority Center CO.LTD  L = WUHAN S = HUBEI C = CN";
        }

        /// <summary>
        /// Get the contents of the certificate signature

        /// </summary>
        /// <returns></returns>
        public override String GetCertConext()
        {
            object objCert = g_clsHEBCA.GetType().InvokeMember("SelectSignCert", BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] { });
            // The whole signing certificate is returned base64-encoded.
            object objCert1 = objCert.GetType().InvokeMember("GetCertB64", BindingFlags.InvokeMethod, null, objCert, new object[] { });
            return objCert1.ToString();

        }



        /// <summary>
        /// Signature string
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="nDigest"></param>
        /// <returns>The signature result</returns>
        public override String SignData(String strData, Int16 nDigest)
        {
            object objCert = g_clsHEBCA.GetType().InvokeMember("SelectSignCert", BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] { });

            // The text is signed with the selected signing certificate, passing 1 as the second
            // argument, and the returned signature is given back as a string.
            object objCert1 = objCert.GetType().InvokeMember("SignText", BindingFlags.InvokeMethod,
                                                                  null, objCert, new object[] { strData, 1 });
            return objCert1.ToString();


        }

        /// <summary>
        /// Verify a signature.
        /// strOrgData is original value，StrDs is the signature.
        /// </summary>
        /// <param name="strOrgData"></param>
        /// <param name="strCer"></param>
        /// <param name="StrDs"></param>
        /// <param name="nDigest"></param>
        /// <param name="strAddress"></param>
        /// <param name="intPort"></param>
        /// <param name="intSerVerify"></param>
        /// <returns></returns>
        public override String DataVerify(String strOrgData, String strCer, String StrDs, Int16 nDigest, String strAddress, Int16 intPort,
                                          Int16 intSerVerify)
        {

            try
            {
 
                object objCert;
                // A base64 certificate in strCer is used when supplied; otherwise the user's own
                // signing certificate is selected.
                if (!String.IsNullOrEmpty(strCer))
                    objCert = g_clsHEBCA.GetType().InvokeMember("CreateCertFromB64", BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] { strCer });
                else
                    objCert = g_clsHEBCA.GetType().InvokeMember("SelectSignCert", BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] { });

                // The return value of VerifySignatureText is discarded, so the result depends only
                // on whether it throws. Any exception gives "0" and normal completion gives "1",
                // the reverse of the codes that HBESCAImp.DataVerifyOnServer uses.
                objCert.GetType().InvokeMember("VerifySignatureText", BindingFlags.InvokeMethod,
                                                              null, objCert, new object[] { strOrgData, StrDs, 1 });

                return "1";

           }
            catch
            {

                return "0";

            }
            


            
            
        }

        /// <summary>
        /// Get encrypted certificate information
        /// </summary>
        /// <returns></returns>
        public override String GetCertEncrypt()
        {
            // Selects the encryption certificate rather than the signing one and returns it
            // base64-encoded.
            object objCert = g_clsHEBCA.GetType().InvokeMember("SelectEncryptCert", BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] { });
            object objCert1 = objCert.GetType().InvokeMember("GetCertB64", BindingFlags.InvokeMethod, null, objCert, new object[] { });

            return objCert1.ToString();
        }


        /// <summary>
        /// Envelopes strData for one recipient. The recipient is the certificate read from
        /// strCertPath when that file exists, otherwise the user's own encryption certificate. Each
        /// call builds a new PKCS#7 object, adds the recipient, envelopes with 2 as the second
        /// argument, and clears the recipients.
        /// </summary>
        public override String GetEncryptSK(String strData, String strCertPath)
        {
            String s;
            if (File.Exists(strCertPath))
            {
                String strCert = "";
                // Encoding.Default is the system's ANSI code page under .NET Framework.
                StreamReader SR = new StreamReader(strCertPath, Encoding.Default);
                while (SR.ReadLine() != null)
                {
                    strCert += SR.ReadLine();
                }
                object objPkcs7 = g_clsHEBCA.GetType().InvokeMember("CreatePkcs7", BindingFlags.InvokeMethod,
                                                                    null, g_clsHEBCA, new object[] { });


                objPkcs7.GetType().InvokeMember("AddRecipientCert", BindingFlags.InvokeMethod, null, objPkcs7, new object[] { strCert }); 
                
                object objPkcs71 = objPkcs7.GetType().InvokeMember("EnvelopB64", BindingFlags.InvokeMethod, null, objPkcs7, new object[] { strData, 2 }); 

                objPkcs7.GetType().InvokeMember("RemoveAllRecipientCert", BindingFlags.InvokeMethod, null, objPkcs7, new object[] { });

                s = objPkcs71.ToString();
            }
            else
            {
               
                // With no certificate file available, the data is enveloped for the user's own
                // encryption certificate, so GetDecryptSK with the same device can open it.
                object objCert = g_clsHEBCA.GetType().InvokeMember("SelectEncryptCert", BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] { });
                object objCert1 = objCert.GetType().InvokeMember("GetCertB64", BindingFlags.InvokeMethod, null, objCert, new object[] { });

                object objPkcs7 = g_clsHEBCA.GetType().InvokeMember("CreatePkcs7", BindingFlags.InvokeMethod,
                                                                    null, g_clsHEBCA, new object[] { });

                objPkcs7.GetType().InvokeMember("AddRecipientCert", BindingFlags.InvokeMethod, null, objPkcs7, new object[] { objCert1 }); 
                object objPkcs71 = objPkcs7.GetType().InvokeMember("EnvelopB64", BindingFlags.InvokeMethod, null, objPkcs7, new object[] { strData, 2 });

                objPkcs7.GetType().InvokeMember("RemoveAllRecipientCert", BindingFlags.InvokeMethod, null, objPkcs7, new object[] { });
                
                s = objPkcs71.ToString();
            }

            return s;
        }


        /// <summary>
        /// Decrypt an enveloped string with the encryption certificate.
        /// </summary>
        /// <param name="strData">the string to be decrypted.</param>
        /// <returns>The decryption result.</returns>
        public override String GetDecryptSK(String strData)
       {

      
           // The user's encryption certificate is added as recipient before UnEnvelopB64 on a
           // fresh PKCS#7 object, and the recipient list is cleared afterward.
           object objCert = g_clsHEBCA.GetType().InvokeMember("SelectEncryptCert",  BindingFlags.InvokeMethod, null, g_clsHEBCA, new object[] { });
           object objCert1 = objCert.GetType().InvokeMember("GetCertB64",  BindingFlags.InvokeMethod, null, objCert, new object[] { });

           object objPkcs7 = g_clsHEBCA.GetType().InvokeMember("CreatePkcs7",  BindingFlags.InvokeMethod, null,g_clsHEBCA, new object[] { }); 

           objPkcs7.GetType().InvokeMember("AddRecipientCert",  BindingFlags.InvokeMethod, null, objPkcs7, new object[] { objCert1.ToString() });
           object objPkcs71 = objPkcs7.GetType().InvokeMember("UnEnvelopB64",  BindingFlags.InvokeMethod, null, objPkcs7, new object[] { strData });

           objPkcs7.GetType().InvokeMember("RemoveAllRecipientCert", BindingFlags.InvokeMethod, null, objPkcs7, new object[] { });
           return objPkcs71.ToString();
       }


        public override StringBuilder EpClientJS4JS()
        {


            // No script is emitted for this back end.
            return new StringBuilder();




        }
        /// <summary>
        /// This override and the ones after it return empty strings whatever their arguments.
        /// </summary>
        public override String GetServerCer()
        {

            return "";
       
        }



        public override String DataVerifyOnServer2(String OrgDate, String Cer, String Ds)
        {
            
            return "";

        }


        public override String SignDataOnServer(String strData, Int16 nDigest)
        {

            

             return "";
        }
        public override String GetRandomData(int length)
        {

            return "";

        }
    
    
    }
}
