/*
 * Wraps an XmlDocument loaded from a file path, from XML text, or from an AES-encrypted file. Each
 * constructor creates the document before trying to load and swallows load errors, so callers
 * always get a document, empty when loading failed.
 */
using log4net;
using Alvorio.QB.QingBiaoCommon;
using System;
using System.Reflection;
using System.Web;
using System.Xml;
using System.IO;

namespace Alvorio.QB.QingBiaoHelper
{
    public class XmlHelper
    {
        public string path;

        /// <summary>
        /// The static initializer runs inside the type's static constructor, so DeclaringType is
        /// XmlHelper and the logger is named after it.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        public System.Xml.XmlDocument doc;

        /// <summary>
        /// Parses XML text (TorveRex.Bizlogic's DQCheckItemHelper/DQCheckSearchItemHelper read their
        /// resources through it).
        /// </summary>
        public static XmlDocument StringToXml(string xmlData)
        {
            // With one string argument C# picks the XmlHelper(string) constructor over the one
            // with an optional bool, so xmlData is parsed as text first.
            return new XmlHelper(xmlData).doc;
        }
        public XmlHelper(string spath, bool bCreate = false)
        {
            this.path = string.Empty;
            this.path = spath;
            this.doc = new System.Xml.XmlDocument();
            this.doc.XmlResolver = null;
            try
            {
                // When bCreate is true nothing is loaded and doc starts empty.
                if (!bCreate)
                {
                    this.doc.Load(this.path);
                }
            }
            catch
            {
            }
        }

        public XmlHelper(string xmlData)
        {
            this.path = string.Empty;
            this.doc = new System.Xml.XmlDocument();
            this.doc.XmlResolver = null;
            try
            {
                this.doc.LoadXml(xmlData);
            }
            catch
            {
                try
                {
                    // Text that is not XML is then tried as a file path or URI; if both fail the
                    // document stays empty.
                    this.doc.Load(xmlData);
                }
                catch { }
            }
        }

        public XmlHelper(string spath, int _IsAES)
        {
            this.path = string.Empty;
            this.path = spath;
            this.doc = new System.Xml.XmlDocument();
            this.doc.XmlResolver = null;
            try
            {
                // With _IsAES 1 the whole file is read as text, decrypted by AES.AESDecrypt and
                // parsed; any other value loads the file as plain XML, and failures are logged
                // only at debug level.
                if (_IsAES == 1)
                {
                    StreamReader sr = new StreamReader(spath);
                    string sAESXmlStr = sr.ReadToEnd();
                    string sXmlStr = new AES().AESDecrypt(sAESXmlStr);
                    sr.Close();
                    this.doc.LoadXml(sXmlStr);
                }
                else { this.doc.Load(spath); }
            }
            catch (Exception ex) { log.DebugFormat("XmlHelper——" + ex.Message + Environment.NewLine + ex.StackTrace); }
        }
    }
}
