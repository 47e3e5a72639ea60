/*
 * Console test harness for a CAIS COM client. The constructor picks the first certificate from
 * SOF_GetUserList and exports its signing and exchange certificates; each method then signs,
 * encrypts or verifies with them through one static CAIS instance. Calls pass state through
 * fields, so order matters: SignData reads inputData, which EncryptData and SymEncryptData
 * encrypt, and each decrypt needs its encrypt first. VerifySignedFile needs SignFile, and
 * DataContractJsonDeserializer decodes the response of PostData, which posts what
 * DataContractJsonSerializer built.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Net;
using CAISCOMLib;

namespace sm2_test
{
    /// <summary>
    /// Request body for PostData; Json.NET uses the property names as written for the JSON keys.
    /// </summary>
    class CertInfo
    {
        public string action { get; set; }
        public string signData { get; set; }
        public string cert { get; set; }
        public string plain { get; set; }
    }
    class ClientEncrypt
    {  
        
        /// <summary>
        /// One COM instance shared by all ClientEncrypt objects, created when the class is first
        /// used.
        /// </summary>
        private static CAIS cais = new CAISClass();
        //环境配置
        private static string base64str = "";
        /// <summary>
        /// These static fields are shared by every instance, so a second ClientEncrypt, or any call
        /// that sets them, changes what the others read.
        /// </summary>
        private static string certification = "";
        private static string inputData = "";
        private static string signData = "";
        private static string retext = "";
        string ex_certification = "";
        string certId = "";
        string sysencryption = "";
        string encryption = "";
        string signedFile="";
        /// <summary>
        /// Generated once per instance and passed as the first argument of every Sym* call, so
        /// symmetric encryption and decryption match only within the same instance.
        /// </summary>
        public string random = cais.SOF_GenRandom(128);

        public ClientEncrypt()
        {
            string certlist = cais.SOF_GetUserList();
            string userName="";
            // begin > 0 needs at least one character before the first "&&&"; with no certificate
            // listed, certId and both certificates stay empty.
            int begin = cais.SOF_GetUserList().IndexOf("&&&");
            if (begin > 0)
            {
                string aa = certlist.Substring(0, begin);
                // For a first entry "Name||ID1", this keeps everything after "||", giving "ID1".
                certId = aa.Substring(aa.IndexOf("||") + 2);
                certification = cais.SOF_ExportUserCert(certId);
                ex_certification = cais.SOF_ExportExChangeUserCert(certId);
                userName = cais.SOF_GetCertInfo(certification, 5);
            }
        }
 
                     
        /// <summary>
        /// GetIssuer and GetUser read info items 34 and 33 from the signing certificate exported in
        /// the constructor.
        /// </summary>
        public string GetIssuer()
        {
            
            return cais.SOF_GetCertInfo(certification, 34);
        }
        public string GetUser()
        {
            return cais.SOF_GetCertInfo(certification, 33);
        }
        /// <summary>
        /// Stores the console line in the shared inputData, which EncryptData and SymEncryptData
        /// encrypt later.
        /// </summary>
        public string SignData()
        {
            Console.WriteLine("请输入要签名的数据:");
            inputData = Console.ReadLine();
            signData = cais.SOF_SignData(certId, inputData);
            return signData;
        }
        public string SignFile(string infile)
        {
            signedFile = cais.SOF_SignFile(certId, infile);
            return signedFile;
        }
        /// <summary>
        /// Checks the signedFile kept from the last SignFile call against infile and the
        /// constructor's certificate.
        /// </summary>
        public bool VerifySignedFile(string infile)
        {
            return cais.SOF_VerifySignedFile(certification, infile, signedFile);
        }
        /// <summary>
        /// Serializes the request with Json.NET, Base64-encodes it using the system default code
        /// page, and stores the result in base64str for PostData as well as returning it. The
        /// parameters hide the static fields of the same names.
        /// </summary>
        public string DataContractJsonSerializer(string verify_action, string signData, string certification, string inputData)
        {     
            CertInfo c = new CertInfo();
            c.action = verify_action;
            c.signData = signData;
            c.cert = certification;
            c.plain = inputData;
            string jsonText = "";
            jsonText = JsonConvert.SerializeObject(c);

            //Base64编码
            byte[] strEncode = System.Text.Encoding.Default.GetBytes(jsonText);
            base64str = Convert.ToBase64String(strEncode);

            return base64str;
        }
        /// <summary>
        /// Decodes retext with the same default code page and returns "1" only when it parses to a
        /// VerifySign whose error is null or empty.
        /// </summary>
        public string DataContractJsonDeserializer()
        {
            //Base64解码
            byte[] bytes = Convert.FromBase64String(retext);
            string str = System.Text.Encoding.Default.GetString(bytes);
            VerifySign v = JsonConvert.DeserializeObject<VerifySign>(str);

            if (v != null && string.IsNullOrEmpty(v.error))
            {
                return "1";
            }
            else
            {
                return "0";
            }          
        }
        /// <summary>
        /// Posts base64str with a 25-second timeout and without following redirects, and keeps the
        /// response body in retext for DataContractJsonDeserializer.
        /// </summary>
        public string PostData(string TheURL)
        {
            try
            {
                Uri httpUrl = new Uri(TheURL);
                #region 使用HttpWebRequest
                HttpWebRequest httpReq = (HttpWebRequest)HttpWebRequest.Create(httpUrl);
                httpReq.Method = "POST";
                httpReq.ContentType = "application/json";
                httpReq.AllowAutoRedirect = false;
                httpReq.Timeout = 25000;
                // The body is the Base64 text itself, sent as UTF-8 under an application/json
                // content type.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(base64str);
                httpReq.ContentLength = data.Length;
                using (Stream stream = httpReq.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                    stream.Close();
                    stream.Dispose();
                }
                HttpWebResponse httpResp = (HttpWebResponse)httpReq.GetResponse();
                Stream respStream = httpResp.GetResponseStream();
                StreamReader stmReader = new StreamReader(respStream, System.Text.Encoding.UTF8);
                retext = stmReader.ReadToEnd().ToString();
                stmReader.Close();
                return retext;

                #endregion
            }
            catch (Exception e)
            {
                // The exception text is returned in place of a response and retext is cleared.
                retext = "";
                return e.ToString();
            }


        }
        public void get_error()
        {
            Console.WriteLine(cais.SOF_GetLastError());
        }
        /// <summary>
        /// Encrypts inputData to the exchange certificate and keeps the result in encryption, which
        /// DecryptData decrypts using certId.
        /// </summary>
        public string EncryptData()
        {        
            encryption = cais.SOF_EncryptData(ex_certification, inputData);
            return encryption;
        }

        public string DecryptData()
        {         
            return cais.SOF_DecryptData(certId, encryption);
        }

        public string SymEncryptData()
        {
            sysencryption = cais.SOF_SymEncryptData(random, inputData);
            return sysencryption;
        }

        public string SymDecryptData()
        {            
            return cais.SOF_SymDecryptData(random, sysencryption);
        }

        /// <summary>
        /// Writes infile + ".p7". SymDecryptFile appends ".de" to whatever name it gets, so
        /// "a.txt.p7" is decrypted to "a.txt.p7.de".
        /// </summary>
        public bool SymEncryptFile(string infile)
        {
            return cais.SOF_SymEncryptFile(random, infile, infile+".p7");
        }

        public bool SymDecryptFile(string infile)
        {
            return cais.SOF_SymDecryptFile(random, infile, infile+".de");
        }
    }
}
