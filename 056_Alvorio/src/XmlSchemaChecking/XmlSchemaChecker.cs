/*
 * Validates a bid folder's XML files against XSD schemas and joins the errors into one string.
 * CheckQDXML reads the EditVersion from 投标文件.xml through CheckXMLXSD, which picks either the plain
 * or the YT schema pair under the area folder. It then validates 投标文件.xml against the first schema
 * and each file listed by an XMLFileHash node against the second. ValidateAgainstSchema collects
 * errors through ValidateEventHandler into the shared validate_message list and returns that same
 * list, so each call wipes the previous call's results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Alvorio.ZTB.QingBiao.Common;
using static Alvorio.ZTB.QingBiao.AlvoRioQD;
using SchemaCheck;

namespace XmlSchemaChecking
{
    [AreaIdent("gdcos", "DQGDYGCG", "", "1", "", "")]
    internal class XmlSchemaChecker : PluginBase
    {
        public override string CheckQDXML(string xmlpath, string tssmpath, string signxmlname, string signpkcs, string signcert, string userpw)
        {
            // An empty result means every check passed; otherwise the messages are separated by
            // CRLF.
            string errmsg = "";
            try
            {
                string QDxsdpath = Application.StartupPath + "\\" + Alvorio.ZTB.QingBiao.AlvoRioQD.context.Area + @"\txlCommXsd.xsd";
                string SmxsdPath = Application.StartupPath + "\\" + Alvorio.ZTB.QingBiao.AlvoRioQD.context.Area + @"\txlSm.xsd";
                // CheckXMLXSD returns "" on any failure, which leaves the non-YT schemas in place.
                string xmlcheckrs = CheckXMLXSD(tssmpath + "\\投标文件.xml");
                // Either edition value switches both schemas to their YT variants.
                if (xmlcheckrs == XsdCheckType.研讨版 || xmlcheckrs == XsdCheckType.终稿版)
                {
                    QDxsdpath = Application.StartupPath + "\\" + Alvorio.ZTB.QingBiao.AlvoRioQD.context.Area + @"\txlCommXsdYT.xsd";
                    SmxsdPath = Application.StartupPath + "\\" + Alvorio.ZTB.QingBiao.AlvoRioQD.context.Area + @"\txlSmYT.xsd";
                }
                List<string> checkRs = new List<string>();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // This load is used only to read the XMLFileHash list; if it fails, the outer
                // catch replaces all messages.
                doc.Load(tssmpath + "\\投标文件.xml");
                Stream sreq = null;
                try
                {
                    // ReadAllBytes reads the file and closes it, and validation then reads the
                    // in-memory copy.
                    sreq = new MemoryStream(File.ReadAllBytes(QDxsdpath));
                    // checkRs is the same list as validate_message, so its items are copied into
                    // errmsg before the next validation clears it.
                    checkRs = ValidateAgainstSchema(tssmpath + "\\投标文件.xml", sreq);
                    if (checkRs.Count > 0)
                    {
                        foreach (string item in checkRs)
                        {
                            errmsg += item + "\r\n";
                        }
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("处理广东省标书检测出错" + ex);
                    // The exception text is appended rather than returned, so the per-file checks
                    // below still run.
                    errmsg += ex.Message + "\r\n";
                }
                finally { if (sreq != null) sreq.Close(); }

                XmlNodeList hashList = doc.SelectNodes("TxlSm/SmCustomList/XMLFileHash");
                string smallxsdpath2 = "";
                List<string> checkRs2 = new List<string>();
                foreach (XmlNode node in hashList)
                {
                    string filename = node.Attributes["value"].Value;
                    // The file validated is the one named by the xsd attribute, resolved under
                    // tssmpath.
                    smallxsdpath2 = node.Attributes["xsd"].Value;
                    Stream sresp = null;
                    try
                    {
                        // The schema is read again for each listed file because the reader
                        // consumes the stream and finally closes it.
                        sresp = new MemoryStream(File.ReadAllBytes(SmxsdPath));
                        checkRs2 = ValidateAgainstSchema(tssmpath + "\\" + smallxsdpath2, sresp);
                        if (checkRs2.Count > 0)
                        {
                            foreach (string item in checkRs2)
                            {
                                errmsg += item + "\r\n";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the main check, failures here are only logged and never reach
                        // errmsg.
                        Golobal.Log.Error("处理广东省标书检测出错" + ex);
                    }
                    finally { if (sresp != null) sresp.Close(); }
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("处理广东省标书检测出" + ex);
                // Any failure outside the inner catches discards the messages gathered so far and
                // returns this fixed text.
                errmsg = "处理广东省标书检测出";
            }
            return errmsg;
        }

        /// <summary>
        /// Returns the EditVersion attribute of TxlSm/SmSign, or "" when the file cannot be loaded,
        /// the node is missing, or the attribute is absent or empty; the exceptions raised inside
        /// only lead to a log entry.
        /// </summary>
        private string CheckXMLXSD(string xmlfilepath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(xmlfilepath);
                XmlNode node = doc.SelectSingleNode("TxlSm/SmSign");
                if (node == null)
                {
                    throw new Exception("未知的签名类型");
                }
                if (node.Attributes["EditVersion"] == null || string.IsNullOrEmpty(node.Attributes["EditVersion"].Value))
                {
                    throw new Exception("编辑版本为空");
                }
                return node.Attributes["EditVersion"].Value;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("CheckXMLXSD失败", ex);
            }
            return "";
        }

        /// <summary>
        /// The field is shared by ValidateAgainstSchema and the handler, so two calls on one
        /// instance are not independent.
        /// </summary>
        private List<string> validate_message = new List<string>();
        public List<string> ValidateAgainstSchema(string xmlfilepath, Stream xsdStream)
        {
            validate_message.Clear();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlfilepath);

            XmlReaderSettings settings = new XmlReaderSettings();
            // Allowing a DTD while keeping the resolver null lets the schema contain a DTD without
            // fetching anything external.
            settings.ProhibitDtd = false;
            settings.XmlResolver = null;

            using (XmlReader reader = XmlReader.Create(xsdStream, settings))
            {
                XmlSchemaSet schema = new XmlSchemaSet();
                // A null namespace makes the schema set take the target namespace from the schema
                // itself.
                schema.Add(null, reader);

                doc.Schemas = schema;
                //验证错误设置
                validate_message.Clear();
                // Because a handler is supplied, schema errors are collected through
                // ValidateEventHandler instead of being thrown.
                doc.Validate(new ValidationEventHandler(ValidateEventHandler));
            }

            XmlReader r = System.Xml.XmlReader.Create(xmlfilepath);
            //循环读取，直到Read返回false  
            while (r.Read())
            {
                if (r.IsStartElement())
                {
                    r.Read();
                }
            }
            r.Close();
            return validate_message;
        }

        private void ValidateEventHandler(object sender, ValidationEventArgs args)
        {
            //获取验证错误时对应的节点值
            string strParht = "";
            // Only schema-validation exceptions carry a SourceObject that can locate a node; other
            // errors are reported by their message alone.
            if (args.Exception is XmlSchemaValidationException)
            {
                XmlNode node = null;
                object obJ1 = ((XmlSchemaValidationException)args.Exception).SourceObject;
                // An attribute's ParentNode is null, so the path starts from the element that owns
                // it.
                if (obJ1 is XmlAttribute)
                {
                    node = (obJ1 as XmlAttribute).OwnerElement;
                }
                else if (obJ1 is XmlNode)
                {
                    node = obJ1 as XmlNode;
                }
                // Names are prepended on the way up; element B under A gives "#document\A\B\",
                // which is then trimmed to "A\B".
                while (node != null)
                {
                    strParht = node.Name + "\\" + strParht;
                    node = node.ParentNode;
                }
                if (strParht.StartsWith(@"#document\"))
                {
                    strParht = strParht.Substring(@"#document\".Length);
                }
                strParht = strParht.TrimEnd(new char[] { '\\' });
            }
            string errStr = "";
            if (!string.IsNullOrEmpty(strParht))
            {
                // For example: "A\B节点:" followed by the validator's message.
                errStr = strParht + "节点:" + args.Message;
            }
            else
            {
                errStr = args.Message;
            }
            validate_message.Add(errStr);
        }
    }
}
