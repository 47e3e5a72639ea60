/*
 * Adapts project-file reading for this region. GetTBFileTender gives one attachment row a special
 * display type. SeparateBDFile streams the base64 BDFileContent element into bd.tmp, decodes it to
 * bd.xml, extracts bd.xml as a zip for some versions, and stores the JianSheDW and ZhaoBiaoDL
 * attributes in fields. GetTechPS builds a sorted table of technical review items from the
 * review-method XML.
 */
using System;
using System.Xml;
using System.IO;
using System.Data;
using TorveRex.Bizlogic.Common;
using Alvorio.Data.DataAccess;
using Alvorio.Tools;
using Alvorio.Tools.FileTools;
using Alvorio.Controls.DataGridViewEmumCell;
using TorveRex.Bizlogic.@global;
using System.Windows.Forms;
using Base64Encoding;
using System.Data.SqlClient;
using Alvorio.Data;
using System.Security.Cryptography.X509Certificates;
using TorveRex.Bim;
using System.Web;

namespace TorveRex.Bizlogic.广西
{
    public class ZBFileInfo:@global.ZBFileInfo
    {
        public ZBFileInfo(string TmpPath)
            : base(TmpPath)
        {
            
        }
        public override DataView GetTBFileTender()
        {
            // Only the first row whose RealName matches gets DisplayType "11". The filter is then
            // reset, so callers receive the full view.
            DataView dvTBFile = base.GetTBFileTender();
            dvTBFile.RowFilter = "RealName='职业资格章扫描件'";
            if (dvTBFile.Count > 0)
            {
                dvTBFile[0]["DisplayType"] = "11";
            }
            dvTBFile.RowFilter = "";
            return dvTBFile;
        }
        //读取经办人和建设单位。
        public override void SeparateBDFile()
        {
            // Does nothing unless isFormFile is set.
            if (isFormFile)
            {
                string tmpfilename = "bd.tmp";
                string bdfilename = "bd.xml";
                // FileMode.Create truncates any earlier bd.tmp, so only this call's base64 text
                // ends up in it.
                FileStream fsb = File.Open(TmpPath + @"\" + tmpfilename, FileMode.Create);
                XmlReader xmlRead = XmlReader.Create(ZBFilePath);
                while (xmlRead.Read())
                {
                    //获取包图内容
                    if (xmlRead.NodeType == XmlNodeType.Element && xmlRead.Name == "BDFileContent")
                    {
                        // Moves from the start tag to its text node, so that ReadValueChunk reads
                        // the content in blocks of up to 1000 characters.
                        xmlRead.Read();
                        char[] cha = new char[1000];
                        int bufferchabase64;
                        byte bt;
                        while ((bufferchabase64 = xmlRead.ReadValueChunk(cha, 0, 1000)) != 0)
                        {
                            for (int j = 0; j < bufferchabase64; j++)
                            {
                                // Each char is narrowed to one byte, which fits base64 text.
                                // Spaces (code 32) are dropped, while other whitespace such as
                                // line breaks is kept. Convert.ToByte throws for chars above 255.
                                bt = Convert.ToByte(cha[j]);
                                if (Convert.ToInt16(bt) != 32)
                                {
                                    fsb.WriteByte(bt);
                                }
                            }
                        }
                    }
                }
                // Both streams are closed before decoding so the decoder sees the complete bytes.
                // If there is no BDFileContent element, bd.tmp is empty.
                fsb.Close();
                xmlRead.Close();
                Base64Encoding.FilesEncoding.FilesBase64Decoder fd = new Base64Encoding.FilesEncoding.FilesBase64Decoder(TmpPath + @"\" + tmpfilename, TmpPath + @"\" + bdfilename);
                fd.Decode();
                XmlNode xmlN;
                if (!string.IsNullOrEmpty(m_Version.ToString()))
                {
                    // Example: "V3.1" becomes "3.1", which is at least 3.0 and not 6.0, so bd.xml
                    // is extracted into the BD folder and the inner bd.xml is read. "v6.0" and
                    // "2.5" both read bd.xml directly.
                    if (new Version(m_Version.ToLower().Replace("v", "")) >= new Version("3.0") && new Version(m_Version.ToLower().Replace("v", "")) != new Version("6.0"))
                    {
                        ZipFile zp = new ZipFile();
                        zp.UnZipFile(TmpPath + @"\bd.xml", TmpPath + @"\BD", "");
                        XmlDocument doc = new XmlDocument();
                        doc.Load(TmpPath + @"\BD\bd.xml");
                        xmlN = doc.SelectSingleNode("/XiangMuInfo");
                        // A missing XiangMuInfo node or attribute throws a NullReferenceException
                        // here, and the same holds in the other branches.
                        m_JianSheDW = xmlN.Attributes["JianSheDW"].Value;
                        m_ZhaoBiaoDL = xmlN.Attributes["ZhaoBiaoDL"].Value;
                    }
                    else
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(TmpPath + "\\bd.xml");
                        xmlN = doc.SelectSingleNode("/XiangMuInfo");
                        m_JianSheDW = xmlN.Attributes["JianSheDW"].Value;
                        m_ZhaoBiaoDL = xmlN.Attributes["ZhaoBiaoDL"].Value;
                    }
                }
                else
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(TmpPath + "\\bd.xml");
                    XmlNode nodebd = doc.SelectSingleNode("/XiangMuInfo");
                    m_JianSheDW = nodebd.Attributes["JianSheDW"].Value;
                    m_ZhaoBiaoDL = nodebd.Attributes["ZhaoBiaoDL"].Value;
                }
            }
        }
        #region 读取技术评审办法数据源。
        public override DataView GetTechPS()
        {
            XmlDocument doc = new XmlDocument();
            //使用pbzbpath，兼容不可评审的情况，不可评审情况下，是原始招标文件，用ZBPath读取不到。
            if (string.IsNullOrEmpty(PBZBPath))
            {
                doc.Load(TmpPath + @"\ZB\ZB_Tech.xml");
            }
            else
            {
                doc.Load(PBZBPath);
            }
            string PBBFCode = "";
            // A missing PBBFSet node or attribute leaves PBBFCode empty instead of failing, which
            // skips the Qtps merge below.
            try
            {
                PBBFCode = doc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet").Attributes["PBBFCode"].Value;
            }
            catch
            { 
                
            }
            XmlNode tmpNode = null;

            XmlNode nodeTechPS = doc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS");
            // When TechPS is absent or has no children, the first CBPS node whose PSType is "7" is
            // used instead. If none matches, tmpNode stays null and no rows come from this step. A
            // CBPS node without PSType throws.
            if ((nodeTechPS == null || nodeTechPS.ChildNodes.Count == 0))
            {
                XmlNodeList tpnNodeList = doc.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS");
                foreach (XmlNode tnode in tpnNodeList)
                {
                    if (tnode.Attributes["PSType"].Value == "7")
                    {
                        tmpNode = tnode;
                        break;
                    }
                }
            }
            else
            {
                tmpNode = nodeTechPS;
            }
            DataTable dtTechPS = new DataTable();
            dtTechPS.Columns.Add("PFDMapDesp");
            dtTechPS.Columns.Add("PSYS");
            dtTechPS.Columns.Add("XH");
            dtTechPS.Columns.Add("MaxDF");
            dtTechPS.Columns.Add("MinDF");
            dtTechPS.Columns.Add("MapUrl");
            // OrdXH holds the numeric key that ComFunction.ConvertToOrderXH derives from XH, so
            // the sort compares numbers rather than text.
            dtTechPS.Columns.Add("OrdXH", typeof(double));
            if (tmpNode != null)
            {

                foreach (XmlNode nodeTechP in tmpNode.ChildNodes)
                {
                    DataRow drTTPS = dtTechPS.NewRow();
                    // Only the review-factor attribute name differs by source: "Psys" under TechPS
                    // and "PSYS" under a CBPS node. Every attribute read here must exist, or a
                    // NullReferenceException is thrown.
                    if (tmpNode.Name == "TechPS")
                    {
                        //技术部分还是用原有的属性名
                        drTTPS["PSYS"] = nodeTechP.Attributes["Psys"].Value;
                    }
                    else
                    {
                        //大盘里面就换掉了。
                        drTTPS["PSYS"] = nodeTechP.Attributes["PSYS"].Value;
                    }
                    drTTPS["XH"] = nodeTechP.Attributes["Xh"].Value;
                    drTTPS["MaxDF"] = nodeTechP.Attributes["MaxDF"].Value;
                    drTTPS["MinDF"] = nodeTechP.Attributes["MinDF"].Value;
                    drTTPS["MapUrl"] = nodeTechP.Attributes["PFDMapUrl"].Value;
                    drTTPS["PFDMapDesp"] = nodeTechP.Attributes["PFDMapDesp"].Value;
                    drTTPS["OrdXH"] = ComFunction.ConvertToOrderXH(drTTPS["XH"].ToString());
                    dtTechPS.Rows.Add(drTTPS);
                }
               
            }
            // For this PBBFCode only, the Qtps children are appended with 9999 added to their key.
            // For example, a key of 2 becomes 10001, so these rows rank after any technical item
            // whose key is below 9999. Qtps must exist in this case.
            if (PBBFCode == "GXJTSYZHPGF4[KC]")
            {
                XmlNode xmlQTPn = doc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/XXPS/Qtps");
                foreach (XmlNode nodeTechP in xmlQTPn.ChildNodes)
                {
                    DataRow drTTPS = dtTechPS.NewRow();
                    drTTPS["PSYS"] = nodeTechP.Attributes["Psys"].Value;
                    drTTPS["XH"] = nodeTechP.Attributes["Xh"].Value;
                    drTTPS["MaxDF"] = nodeTechP.Attributes["MaxDF"].Value;
                    drTTPS["MinDF"] = nodeTechP.Attributes["MinDF"].Value;
                    drTTPS["MapUrl"] = nodeTechP.Attributes["PFDMapUrl"].Value;
                    drTTPS["PFDMapDesp"] = nodeTechP.Attributes["PFDMapDesp"].Value;
                    //特殊处理
                    drTTPS["OrdXH"] = 9999 + ComFunction.ConvertToOrderXH(drTTPS["XH"].ToString());
                        
                    dtTechPS.Rows.Add(drTTPS);
                }
                // This path returns the DefaultView unsorted and without TransformationDV, unlike
                // the normal path.
                return dtTechPS.DefaultView;    
            }
            // The view sorted by OrdXH and the column name XH are passed to
            // ComFunction.TransformationDV, and its result is returned.
            dtTechPS.DefaultView.Sort = "OrdXH";
            return ComFunction.TransformationDV(dtTechPS.DefaultView, "XH");
        }
        #endregion
    }
}
