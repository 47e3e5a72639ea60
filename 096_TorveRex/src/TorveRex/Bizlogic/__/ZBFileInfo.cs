/*
 * Specializes the shared tender-file reader for this region by overriding three of its steps.
 * GetTBFileTender reuses the base structure list and only changes one entry's display type.
 * SeparateBDFile streams the Base64 text of the BDFileContent element into bd.tmp under TmpPath,
 * decodes it to bd.xml, and copies two root attributes into base-class fields. GetTechPS loads the
 * scoring XML and builds a table of technical review items, taking the detailed TechPS list when
 * it has items and a CBPS node otherwise.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;

using TorveRex.Bizlogic.global;
using Base64Encoding.FilesEncoding;



namespace TorveRex.Bizlogic.广西
{
    public class ZBFileInfo : TorveRex.Bizlogic.global.ZBFileInfo
    {
        public ZBFileInfo(string TmpPath)
            : base(TmpPath)
        {

        }

        /// <summary>
        /// 获取电子标书结构列表
        /// </summary>
        /// <returns>电子标书结构列表</returns>
        public override DataView GetTBFileTender()
        {
            DataView dv = base.GetTBFileTender();
            // The filter narrows the view to the qualification-seal scan entry. Only the first
            // match gets DisplayType "11". The filter is then cleared so the caller receives every
            // row again.
            dv.RowFilter = "RealName='职业资格章扫描件'";
            if (dv.Count > 0)
            {
                dv[0]["DisplayType"] = "11";
            }
            dv.RowFilter = "";
            return dv;
        }

        #region 分离电子标书中的bd.xml文件
        /// <summary>
        /// 分离电子标书中的bd.xml文件
        /// </summary>
        public override void SeparateBDFile()
        {
            // When isFormFile is false, the method returns without creating files or setting
            // m_JianSheDW and m_ZhaoBiaoDL.
            if (!isFormFile)
                return;
            string bd = "bd.tmp";
            string bdxml = "bd.xml";

            // FileMode.Create truncates any bd.tmp left by an earlier run, so the decoder never
            // sees stale bytes.
            FileStream fsBD = File.Open(TmpPath + "\\" + bd, FileMode.Create);

            #region XML方式取信息
            XmlReader rdBD = XmlReader.Create(ZBFilePath);

            while (rdBD.Read())
            {
                if (rdBD.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                switch (rdBD.Name)
                {
                    case "BDFileContent":
                        {
                            // This moves the reader from the start tag onto the element's text
                            // content, which ReadValueChunk then reads in 1000-character pieces
                            // until it returns 0.
                            rdBD.Read();
                            const int bufferSize = 1000;
                            char[] buffer = new char[bufferSize];
                            while (true)
                            {
                                int readOffBD = rdBD.ReadValueChunk(buffer, 0, bufferSize);
                                if (readOffBD == 0)
                                {
                                    break;
                                }
                                for (int i = 0; i < readOffBD; i++)
                                {
                                    // Each character is written as a single byte. Convert.ToByte
                                    // throws OverflowException for any character above 255, so the
                                    // content must be plain Base64 text. Spaces (code 32) are
                                    // dropped before decoding.
                                    byte bt = Convert.ToByte(buffer[i]);
                                    if (bt != 32)//过滤空格
                                        fsBD.WriteByte(bt);
                                }
                            }
                        }
                        break;
                }
            }

            // The stream is closed before the decoder opens bd.tmp, so every written byte is on
            // disk when decoding starts.
            fsBD.Close();
            rdBD.Close();

            //解码转换
            FilesBase64Decoder fbdBD = new FilesBase64Decoder(TmpPath + "\\" + bd, TmpPath + "\\" + bdxml);
            fbdBD.Decode();
            #endregion

            //读取招标项目信息
            if (!string.IsNullOrEmpty(m_Version.ToString()))
            {
                XmlDocument xmlted = new XmlDocument();
                // With no resolver, external resources referenced by bd.xml are not fetched during
                // loading.
                xmlted.XmlResolver = null;
                xmlted.Load(TmpPath + "\\bd.xml");
                // If the root element is not XiangMuInfo, or either attribute is absent, the
                // following lines throw NullReferenceException.
                XmlNode node_XMinfo_ted = xmlted.SelectSingleNode("/XiangMuInfo");
                this.m_JianSheDW = node_XMinfo_ted.Attributes["JianSheDW"].Value;
                this.m_ZhaoBiaoDL = node_XMinfo_ted.Attributes["ZhaoBiaoDL"].Value;
            }
            else
            {
                XmlDocument xmlted = new XmlDocument();
                xmlted.XmlResolver = null;
                xmlted.Load(TmpPath + "\\bd.xml");
                XmlNode node_XMinfo_ted = xmlted.SelectSingleNode("/XiangMuInfo");
                this.m_JianSheDW = node_XMinfo_ted.Attributes["JianSheDW"].Value;
                this.m_ZhaoBiaoDL = node_XMinfo_ted.Attributes["ZhaoBiaoDL"].Value;
            }
        }
        #endregion
        #region 取各评审细则类型表中数据
        /// <summary>
        /// 取技术评审表
        /// </summary>
        public override DataView GetTechPS()
        {
            XmlDocument xmldoc_zb = new XmlDocument();
            xmldoc_zb.XmlResolver = null;
            // Without an explicit PBZBPath, the scoring file is read from ZB\ZB_Tech.xml under
            // TmpPath.
            if (string.IsNullOrEmpty(PBZBPath))
                xmldoc_zb.Load(TmpPath + "\\ZB\\ZB_Tech.xml");
            else
                xmldoc_zb.Load(PBZBPath);
            string strPFFS = "";
            //获取评分方法代码
            try
            {
                // If this node or its PBBFCode attribute is missing, the exception is swallowed
                // and strPFFS stays empty, which leads to the sorted branch at the end.
                XmlNode PFFFCodeNode = xmldoc_zb.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
                strPFFS = PFFFCodeNode.Attributes["PBBFCode"].Value;
            }
            catch
            { }
            XmlNode node_techps = null;
            XmlNode node_techpsxx = xmldoc_zb.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS");

            // The CBPS fallback takes the first node whose PSType is "7". If none matches,
            // node_techps stays null and no technical rows are added.
            if (node_techpsxx == null || node_techpsxx.ChildNodes.Count == 0)
            {


                XmlNodeList cbpsL = xmldoc_zb.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS");

                foreach (XmlNode node in cbpsL)
                {
                    if (node.Attributes["PSType"].Value == "7")
                    {
                        node_techps = node;
                        break;
                    }
                }
            }
            else
                node_techps = node_techpsxx;
            //创建记录集表结构
            DataTable dt_PS_TECH = new DataTable();
            dt_PS_TECH.Columns.Add("PFDMapDesp");
            dt_PS_TECH.Columns.Add("PSYS");
            dt_PS_TECH.Columns.Add("XH");
            dt_PS_TECH.Columns.Add("MaxDF");
            dt_PS_TECH.Columns.Add("MinDF");
            dt_PS_TECH.Columns.Add("MapUrl");
            // Only OrdXH is typed as double, so sorting on it is numeric: "10" orders after "9"
            // rather than before "2".
            dt_PS_TECH.Columns.Add("OrdXH", typeof(double));
            if (node_techps != null)
            {
                foreach (object cbpsnode in node_techps.ChildNodes)
                {
                    XmlNode node_cbps = (XmlNode)cbpsnode;

                    DataRow dr_PS_add = dt_PS_TECH.NewRow();
                    // The attribute name's casing depends on the source node. TechPS children
                    // carry Psys, and CBPS children carry PSYS.
                    if (node_techps.Name == "TechPS")
                        dr_PS_add["PSYS"] = node_cbps.Attributes["Psys"].Value;
                    else
                        dr_PS_add["PSYS"] = node_cbps.Attributes["PSYS"].Value;
                    dr_PS_add["XH"] = node_cbps.Attributes["Xh"].Value;
                    dr_PS_add["MaxDF"] = node_cbps.Attributes["MaxDF"].Value;
                    dr_PS_add["MinDF"] = node_cbps.Attributes["MinDF"].Value;
                    dr_PS_add["MapUrl"] = node_cbps.Attributes["PFDMapUrl"].Value;
                    dr_PS_add["PFDMapDesp"] = node_cbps.Attributes["PFDMapDesp"].Value;
                    dr_PS_add["OrdXH"] = ComFunction.ConvertToOrderXH(dr_PS_add["XH"].ToString());
                    dt_PS_TECH.Rows.Add(dr_PS_add);
                }
            }
            // For this one scoring-method code, rows from Qtps are appended after the technical
            // rows. The view is returned without sorting or transformation. If Qtps is absent,
            // node_Qtps is null and the loop throws.
            if (strPFFS == "GXJTSYZHPGF4[KC]")
            {

                XmlNode node_Qtps = xmldoc_zb.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/XXPS/Qtps");

                foreach (object cbpsnode in node_Qtps.ChildNodes)
                {
                    XmlNode node_cbps = (XmlNode)cbpsnode;

                    DataRow dr_PS_add = dt_PS_TECH.NewRow();

                    dr_PS_add["PSYS"] = node_cbps.Attributes["Psys"].Value;
                    dr_PS_add["XH"] = node_cbps.Attributes["Xh"].Value;
                    dr_PS_add["MaxDF"] = node_cbps.Attributes["MaxDF"].Value;
                    dr_PS_add["MinDF"] = node_cbps.Attributes["MinDF"].Value;
                    dr_PS_add["MapUrl"] = node_cbps.Attributes["PFDMapUrl"].Value;
                    dr_PS_add["PFDMapDesp"] = node_cbps.Attributes["PFDMapDesp"].Value;
                    // Adding 9999 to the converted sequence number keeps these rows' OrdXH values
                    // separate from those of the technical rows.
                    dr_PS_add["OrdXH"] = 9999d + ComFunction.ConvertToOrderXH(dr_PS_add["XH"].ToString());
                    dt_PS_TECH.Rows.Add(dr_PS_add);
                }
                return dt_PS_TECH.DefaultView;
            }
            else
            {
                // For every other code, the view is sorted by OrdXH and then handed to
                // ComFunction.TransformationDV with XH as the key column.
                dt_PS_TECH.DefaultView.Sort = "OrdXH";
                //转换牵扯到的表中的数据
                return ComFunction.TransformationDV(dt_PS_TECH.DefaultView, "XH");
            }

        }
        #endregion
    }
}
