// Own code no part holds (the web-service business library's alliance helpers), written from 011's
// calls: building the XML messages, the access token and the 3DES wrapping of a message.
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using AlvorioServiceSecurity.Auth;
using AlvorioServiceSecurity.Util;

namespace Alvorio.ZtbMis.WebService.Bizlogic
{
    public class CHLMBusiness
    {
        /// <summary>Adds an empty child element and returns it.</summary>
        public static XmlElement CreateChildNode(XmlDocument doc, XmlElement parent, string name)
        {
            XmlElement element = doc.CreateElement(name);
            parent.AppendChild(element);
            return element;
        }

        /// <summary>Adds a child element holding the text (null as empty) and returns it.</summary>
        public static XmlElement CreateChildNode(XmlDocument doc, XmlElement parent, string name, string value)
        {
            XmlElement element = CreateChildNode(doc, parent, name);
            element.InnerText = value ?? "";
            return element;
        }

        /// <summary>The access token for the platform key pair, valid for expiresMilliseconds.</summary>
        public static string createToken(string appKey, string appSecret, int expiresMilliseconds)
        {
            return TokenAuth.CreateToken(new Mac(appKey, Encoding.UTF8.GetBytes(appSecret)), expiresMilliseconds / 1000);
        }

        /// <summary>
        /// The text encrypted with 3DES (ECB, PKCS7) under the appSettings key "CHLM_3DESKey" (24
        /// characters), as Base64.
        /// </summary>
        public static string Encrypt3DES(string text)
        {
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
            {
                des.Key = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["CHLM_3DESKey"]);
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.PKCS7;
                byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                using (ICryptoTransform encryptor = des.CreateEncryptor())
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
