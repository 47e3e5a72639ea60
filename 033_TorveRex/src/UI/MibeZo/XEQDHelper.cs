/*
 * Looks up entries in the embedded XEQD XML resource, whose ArrayOfFilter/QDInfo elements are
 * keyed by a TBQDSuffix attribute and optionally an XSDCode attribute. It uses them to resolve a
 * version code for a file suffix, build file-dialog filters, decide whether a version check
 * applies, and pull numbered rows out of an already loaded XML document. When several QDInfo
 * entries share one suffix, the input file is first tried as a compressed stream and then probed
 * with each entry's GCInfo path to pick the match. Other helpers extract archives into GUID-named
 * folders, locate an .xml inside, hash strings to MD5 hex and test file headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TorveRex.UI.MibeZo.Properties;
using Alvorio.CtlSkin.Wf.Utils;
using TorveRex.UI;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using TorveRex.Bizlogic.Common;


namespace TorveRex.UI.MibeZo
{
    public class XEQDHelper
    {
        /// <summary>
        /// 获取协议清单版本编号
        /// </summary>
        /// <param name="TBQDSuffix"></param>
        /// <param name="TemplatePath"></param>
        /// <returns></returns>
        public static string GetXSDBySuffix(string TBQDSuffix, string TemplatePath, string filePath = "")
        {
            string XSDCode = "";
            XmlDocument xmlDocJMFilter = new XmlDocument();
            xmlDocJMFilter.LoadXml(Resources.XEQD);
            // The suffix is spliced into the XPath as given, so it must match the TBQDSuffix
            // attribute exactly, including case; unlike GetGCInfo and IsNeedCheckVesion, this
            // method does not lowercase it.
            XmlNodeList qdnodeList = xmlDocJMFilter.SelectNodes("ArrayOfFilter/QDInfo[@TBQDSuffix='" + TBQDSuffix + "']");
            if (qdnodeList.Count < 1)
            {
                return "";
            }
            else if (qdnodeList.Count > 1)
            {
                // Several entries share this suffix, so the file's contents decide which XSDCode
                // applies; filePath is only used on this branch.
                XSDCode = CompareQD(filePath, qdnodeList, TemplatePath);
            }
            else
            {
                // A single entry without a non-empty XSDCode attribute yields an empty string, the
                // same as no entry at all.
                if (qdnodeList[0].Attributes["XSDCode"] != null && !string.IsNullOrEmpty(qdnodeList[0].Attributes["XSDCode"].Value))
                {
                    XSDCode = qdnodeList[0].Attributes["XSDCode"].Value;
                }
            }
            return XSDCode;
        }

        /// <summary>
        /// 确定版本编号
        /// </summary>
        public static string CompareQD(string filePath, XmlNodeList qdnodeList, string TemplatePath)
        {
            string XSDCode = "";
            string result = filePath;
            //判断是否要解压文件
            string beiyongfilePath = TemplatePath + Guid.NewGuid().ToString() + ".xml";
            try
            {
                // If decompression throws, the file is treated as plain XML and parsed directly
                // from its own path.
                DelSole.DotZLibCompressor.DotZLib.Decompress(filePath, beiyongfilePath);
                result = beiyongfilePath;
            }
            catch (Exception)
            {
                result = filePath;
            }
            // Every entry is tested, and a later match overwrites an earlier one, so the last
            // matching entry in resource order wins; no match returns an empty string.
            foreach (XmlNode node in qdnodeList)
            {
                // Only the text before the first '|' of the GCInfo attribute is used, as an XPath
                // probed against the file.
                string qdPath = node.Attributes["GCInfo"].Value.ToString().Split('|')[0];
                //确定索引路径
                XmlDocument xmlDoc = new XmlDocument();
                // The file is parsed again for every candidate entry.
                xmlDoc.Load(result);
                if (xmlDoc.SelectSingleNode(qdPath) != null)
                {
                    if (node.Attributes["XSDCode"] != null && !string.IsNullOrEmpty(node.Attributes["XSDCode"].Value))
                    {
                        XSDCode = node.Attributes["XSDCode"].Value;
                    }
                }
            }
            return XSDCode;
        }
        /// <summary>
        /// Single-entry variant: the same decompress-or-fall-back step, then a test for whether the
        /// entry's GCInfo path exists in the file.
        /// </summary>
        public static bool CompareQD(string filePath, XmlNode qdnode, string TemplatePath)
        {
            //判断是否要解压文件
            string beiyongfilePath = TemplatePath + Guid.NewGuid().ToString() + ".xml";
            string result = filePath;
            try
            {
                DelSole.DotZLibCompressor.DotZLib.Decompress(filePath, beiyongfilePath);
                result = beiyongfilePath;
            }
            catch (Exception)
            {
                result = filePath;
            }
            string qdPath = qdnode.Attributes["GCInfo"].Value.ToString().Split('|')[0];
            //确定索引路径
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(result);
            XmlNode getNode = xmlDoc.SelectSingleNode(qdPath);
            // This overload returns true only when the configured path is found in the file.
            return getNode != null;
        }



        // 获取筛选框
        public static string GetFilter(string filters)
        {
            string rnstringresult = "";
            // Input without any ';' gives an empty filter, so even a single suffix needs a ';'
            // beside it to be considered.
            if (!filters.Contains(";"))
            {
                return rnstringresult;
            }
            XmlDocument xmlDocJMFilter = new XmlDocument();
            xmlDocJMFilter.LoadXml(Resources.XEQD);
            string[] strSourcearry = filters.Split(';');
            for (int i = 0; i < strSourcearry.Length; i++)
            {
                // Only suffixes that have a QDInfo entry in the resource are kept; unknown ones
                // are dropped.
                if (xmlDocJMFilter.SelectNodes("ArrayOfFilter/QDInfo[@TBQDSuffix='" + strSourcearry[i] + "']").Count > 0)
                {
                    if (i == strSourcearry.Length - 1)
                    {
                        rnstringresult = rnstringresult + "*." + strSourcearry[i];
                    }
                    else
                    {
                        rnstringresult = rnstringresult + "*." + strSourcearry[i] + ";";
                    }
                }
            }
            // For "abc;def" with both known, the pattern is "*.abc;*.def" and the result is
            // "支持文件类型(*.abc,*.def)|*.abc;*.def", the description|pattern form a file dialog filter
            // takes.
            rnstringresult = "支持文件类型(" + rnstringresult.Replace(";", ",") + ")|" + rnstringresult;
            return rnstringresult;
        }

        public static bool CheckQDSuffix(string allsuffix, string suffix, out string strsuffix)
        {
            strsuffix = "";
            // A list without ';' is rejected outright, even if it equals the suffix.
            if (!allsuffix.Contains(';'))
            {
                return false;
            }
            string[] strarry = allsuffix.Split(';');
            foreach (string st in strarry)
            {
                // suffix is compared with its leading dot and case-sensitively, e.g. allsuffix
                // "a;b" with suffix ".b" returns true and sets strsuffix to "b".
                if (("." + st).Equals(suffix))
                {
                    strsuffix = st;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 解压清单
        /// </summary>
        /// <param name="CYNONEXPath"></param>
        /// <returns></returns>
        public static string UnzipCYNONEX(string CYNONEXPath, string TemplatePath)
        {
            // Each call extracts into a new GUID-suffixed folder under TemplatePath and returns
            // that folder, not a file.
            string jiemifilePath = TemplatePath + "\\jssltb解压清单" + Guid.NewGuid().ToString();
            //解密目录是否存在
            if (!Directory.Exists(jiemifilePath))
            {
                Directory.CreateDirectory(jiemifilePath);
            }
            //解压
            ZipFile newzipfile = new ZipFile();
            newzipfile.UnZipFile(CYNONEXPath, jiemifilePath, "");
            return jiemifilePath;
        }

        /// <summary>
        /// 获取江苏工程量清单里"文件名.xml"的文件全名。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public static string GetJSSLFileName(string path, string fileType)
        {
            Dictionary<string, string[]> result = new Dictionary<string, string[]>();
            result = GetFileName(path);
            foreach (KeyValuePair<string, string[]> keyvale in result)
            {
                // fileType must be lowercase and include its dot, e.g. ".xml", since only the
                // file's extension is lowercased; the first match in enumeration order is
                // returned, and no match gives an empty string.
                if (keyvale.Value[1].ToString().ToLower().Equals(fileType))
                {
                    return keyvale.Value[0].ToString();
                }
            }
            return "";
        }


        /// <summary>
        /// 获取目录下所有文件名称：扩展名
        /// </summary>
        /// <param name="path"></param>
        public static Dictionary<string, string[]> GetFileName(string path)
        {
            Dictionary<string, string[]> result = new Dictionary<string, string[]>();
            DirectoryInfo dir = new DirectoryInfo(path);
            FileInfo[] filestype = dir.GetFiles();//显示所有文件
            foreach (FileInfo temfile in filestype)
            {
                string[] value = new string[2];
                value[0] = temfile.FullName;
                value[1] = temfile.Extension;
                // Only the top-level directory is listed, keyed by file name; value[0] is the full
                // path and value[1] the extension including its dot.
                result.Add(temfile.Name, value);
            }
            return result;
        }

        /// <summary>
        /// Repeats the UnzipCYNONEX extraction, then reads the Tbzj attribute of
        /// /JingJiBiao/TouBiaoXx from the first .xml in the extracted folder; a missing node or
        /// attribute gives an empty string.
        /// </summary>
        public static string GetjsslqdTbzj(string CYNONEXPath, string TemplatePath)
        {
            string jiemifilePath = TemplatePath + "\\jssltb解压清单" + Guid.NewGuid().ToString();
            //解密目录是否存在
            if (!Directory.Exists(jiemifilePath))
            {
                Directory.CreateDirectory(jiemifilePath);
            }
            //解压
            ZipFile newzipfile = new ZipFile();
            newzipfile.UnZipFile(CYNONEXPath, jiemifilePath, "");
            //获取工程量清单里面的文件.xml
            string filePath = GetJSSLFileName(jiemifilePath, ".xml");
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(filePath);
            XmlNode xmlNode = xmldoc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
            if (xmlNode == null)
            {
                return "";
            }
            if (xmlNode.Attributes["Tbzj"] == null)
            {
                return "";
            }
            return xmlNode.Attributes["Tbzj"].Value;
        }

        public static bool IsNeedCheckVesion(string TBQDSuffix, string xsdCode, out Dictionary<string, string> pairs)
        {
            pairs = new Dictionary<string, string>();
            //匹配清单解压版本问题
            string xpath = "ArrayOfFilter/QDInfo[@TBQDSuffix='" + TBQDSuffix.ToLower() + "' and  @XSDCode='" + xsdCode + "']";
            if (string.IsNullOrEmpty(TBQDSuffix))
            {
                xpath = "ArrayOfFilter/QDInfo[@XSDCode='" + xsdCode + "']";
            }
            if (string.IsNullOrEmpty(xsdCode))
            {
                xpath = "ArrayOfFilter/QDInfo[@TBQDSuffix='" + TBQDSuffix.ToLower() + "']";
            }
            XmlDocument xmlDocJMFilter = new XmlDocument();
            xmlDocJMFilter.LoadXml(Resources.XEQD);
            // Only the first matching QDInfo is used.
            XmlNode xmlNode = xmlDocJMFilter.SelectSingleNode(xpath);
            if (xmlNode == null)
            {
                return false;
            }
            // Version children carrying a Version attribute supply VersionRout and VersionName
            // from their text split on '|', and QDType children supply QDType; Dictionary.Add
            // throws if a second such child adds the same key.
            foreach (XmlNode tmpnode in xmlNode.ChildNodes)
            {
                if (tmpnode.Name.Equals("Version") && tmpnode.Attributes["Version"] != null)
                {
                    pairs.Add("VersionRout", tmpnode.InnerText.ToString().Split('|')[0]);
                    pairs.Add("VersionName", tmpnode.InnerText.ToString().Split('|')[1]);
                }
                if (tmpnode.Name.Equals("QDType"))
                {
                    pairs.Add("QDType", tmpnode.InnerText);
                }
            }
            // A missing IsNeedCheckVesion attribute counts as true; any value other than exactly
            // "true" returns false, though pairs is still filled either way.
            if (xmlNode.Attributes["IsNeedCheckVesion"] == null || xmlNode.Attributes["IsNeedCheckVesion"].Value == "true")
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Appends one row per node matched by the configured GCInfo path, numbering XH from 1; dt
        /// must already have XH, BH and Name columns. Any exception is swallowed, and dt is
        /// returned with whatever rows were added before it.
        /// </summary>
        public static DataTable GetGCInfos(DataTable dt, string TBQDSuffix, string xsdCode, XmlDocument xmlDoc)
        {

            try
            {
                if (xmlDoc == null)
                {
                    return dt;
                }
                Dictionary<string, string> gcInfo = new Dictionary<string, string>();
                gcInfo = XEQDHelper.GetGCInfo(TBQDSuffix, xsdCode);
                if (gcInfo.Count == 0)
                {
                    return dt;
                }
                XmlNodeList gcNodes = xmlDoc.SelectNodes(gcInfo["XmlPath"]);
                int index = 1;
                foreach (XmlNode gcNode in gcNodes)
                {
                    DataRow newRow = dt.NewRow();
                    newRow["XH"] = index;
                    // An empty attribute name in the configuration leaves the column blank instead
                    // of reading it from the node.
                    if (!string.IsNullOrEmpty(gcInfo["BH"]))
                    {
                        newRow["BH"] = gcNode.Attributes[gcInfo["BH"]].Value;
                    }
                    else
                    {
                        newRow["BH"] = "";
                    }
                    if (!string.IsNullOrEmpty(gcInfo["Name"]))
                    {
                        newRow["Name"] = gcNode.Attributes[gcInfo["Name"]].Value;
                    }
                    else
                    {
                        newRow["Name"] = "";
                    }
                    dt.Rows.Add(newRow);
                    index++;
                }
            }
            catch (Exception)
            {

            }
            return dt;
        }

        public static Dictionary<string, string> GetGCInfo(string TBQDSuffix, string xsdCode)
        {
            Dictionary<string, string> pairs = new Dictionary<string, string>();
            XmlDocument xmlDocJMFilter = new XmlDocument();
            xmlDocJMFilter.LoadXml(Resources.XEQD);
            XmlNode parentNode = xmlDocJMFilter.SelectSingleNode("ArrayOfFilter/QDInfo[@TBQDSuffix='" + TBQDSuffix.ToLower() + "' and  @XSDCode='" + xsdCode + "']/GCInfo");
            if (parentNode == null)
            {
                return pairs;
            }
            //检测GCInfo是否有必要读取
            if (parentNode.Attributes["ReadOrNot"] == null || parentNode.Attributes["ReadOrNot"].Value != "true")
            {
                return pairs;
            }
            // The text needs at least three '|'-separated parts, e.g. "a/b|Code|Title" gives
            // XmlPath "a/b", BH "Code" and Name "Title"; fewer parts make the indexing throw.
            string[] gcloc = parentNode.InnerText.Split('|');
            pairs.Add("XmlPath", gcloc[0]);
            pairs.Add("BH", gcloc[1]);
            pairs.Add("Name", gcloc[2]);
            return pairs;

        }
        public static string ComputeMd5Hash(string rawData)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                // The string is hashed as UTF-8, and each byte becomes two lowercase hex digits,
                // giving a 32-character result.
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(rawData));

                // Convert byte array to a string   
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sBuilder.Append(data[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }
        }

        public static bool IsZlibFile(string filename)
        {
            // Returns false when FileOpi.Exists reports no file.
            if (!FileOpi.Exists(filename))
            {
                return false;
            }
            FileStream fs = null;
            byte[] b = null;
            try
            {
                fs = File.OpenRead(filename);
                // Only the first six bytes are read; read errors are ignored, and if the file
                // cannot be opened, b stays null and the byte overload returns false.
                b = new byte[6];
                new BufferedStream(fs).Read(b, 0, 6);
            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return IsZlibFile(b);
        }
        public static bool IsZlibFile(byte[] bts)
        {
            // Null or empty input gives false; any other array must hold at least six elements,
            // since positions 3 to 5 are read.
            if (bts == null || bts.Length == 0)
            {
                return false;
            }
            // Passes when byte 3 is zero and byte 4 is 120, or when byte 4 is 120 and byte 5 is
            // one of the listed values.
            if (bts[3] == 0 && 120 == bts[4] || (120 == bts[4] && bts[5] == 156) || (120 == bts[4] && -38 == bts[5]) || (bts[4] == 120 && bts[5] == 156) || (bts[4] == 120 && bts[5] == 1) || (bts[4] == 120 && bts[5] == 218))
            {
                return true;
            }
            return false;
        }
    }
}
