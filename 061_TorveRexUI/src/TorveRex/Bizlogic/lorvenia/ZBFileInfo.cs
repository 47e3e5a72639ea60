/*
 * Splits a tender XML file into two files in a ZB folder under TmpPath, then fills the inherited
 * project fields from it. EcoMain.xml gets the economic section and ZB_Tech.xml gets everything
 * else. SpearetePBZB derives project type, section type, scoring method and document names from
 * the root attributes and nested nodes. GetTechPS later reads ZB_Tech.xml, or PBZBPath when that
 * is set, and builds a sorted, filtered view of technical review items. The AreaName and PBBF
 * values that SpearetePBZB sets decide which review node GetTechPS picks.
 */
using System;
using System.IO;
using System.Xml;

namespace TorveRex.Bizlogic.lorvenia
{
    public class ZBFileInfo : global::TorveRex.Bizlogic.@global.ZBFileInfo
    {
        public ZBFileInfo(string TmpPath)
            : base(TmpPath)
        { }



        /// <summary>
        /// Parses PBZB twice: once from bytes to cut out the economic section, and once from the
        /// path to keep a separate copy from which that section is stripped.
        /// </summary>
        public override void SpearetePBZB(string PBZB)
        {
            string xmlFile = "";
            // Puts exactly one backslash between TmpPath and ZB, so "C:\tmp\" and "C:\tmp" both
            // give "C:\tmp\ZB\"; an empty TmpPath makes Substring throw.
            if (TmpPath.Substring(TmpPath.Length - 1, 1) == "\\")
            {
                xmlFile = TmpPath + "ZB\\";
            }
            else
            {
                xmlFile = TmpPath + "\\ZB\\";
            }
            //如果目录不存在 就新建目录
            if (!Directory.Exists(xmlFile))
            {
                Directory.CreateDirectory(xmlFile);
            }

            //保存文件的名字
            xmlFile = xmlFile + "EcoMain.xml";

            byte[] byData = System.IO.File.ReadAllBytes(PBZB);
            MemoryStream memoryStream = new MemoryStream(byData);
            XmlDocument xt = new XmlDocument();
            xt.Load(memoryStream);
            // 生成经济标xml文件
            XmlNode subNode = xt.SelectSingleNode("/XiangMuInfo/JingJiBiao");

            // The four locations are tried in order and the first match wins; if none matches, no
            // EcoMain.xml is written and any existing one is left in place.
            if (subNode == null)
            {
                subNode = xt.SelectSingleNode("/JingJiBiao");
            }
            if (subNode == null)
            {
                subNode = xt.SelectSingleNode("/XiangMuInfo/GCJingJiBiao");
            }
            if (subNode == null)
            {
                subNode = xt.SelectSingleNode("/XiangMuInfo/GCJingJiBiao/JingJiBiao");
            }
            if (subNode != null)
            {
                XmlNode KBInfoNode = subNode.SelectSingleNode("KBInfo");
                if (KBInfoNode != null)
                {
                    // KBInfo is dropped so it is not carried into the saved economic file.
                    subNode.RemoveChild(KBInfoNode);
                }
                // RemoveAll also removes the old XML declaration; AppendChild then moves the
                // economic node out of the detached old root so that it becomes the new document
                // element.
                xt.RemoveAll();
                xt.AppendChild(subNode);

                memoryStream.Position = 0;
                byData = new byte[memoryStream.Length];
                memoryStream.Read(byData, 0, byData.Length);
                if (File.Exists(xmlFile))
                {
                    File.Delete(xmlFile);
                }
                // After RemoveAll the new root is the only child, so a UTF-8 declaration is put
                // back in front of it.
                if (xt.ChildNodes.Count == 1)
                {
                    xt.InsertBefore(xt.CreateXmlDeclaration("1.0", "UTF-8", ""), xt.ChildNodes[0]);
                }
                xt.Save(xmlFile);
            }

            // A fresh load is needed because the first document no longer holds the full tree.
            XmlDocument xt2 = new XmlDocument();
            xt2.Load(PBZB);

            // The root must be XiangMuInfo; otherwise SelectSingleNode returns null and ChildNodes
            // throws.
            XmlNodeList anodes = xt2.SelectSingleNode("XiangMuInfo").ChildNodes;
            // Only direct JingJiBiao children of the root are removed, so a GCJingJiBiao section
            // stays in the technical copy.
            for (int i = 0; i < anodes.Count; i++)
            {
                XmlNode subNode2 = anodes[i];
                if (subNode2.Name == "JingJiBiao")
                {
                    subNode2.ParentNode.RemoveChild(subNode2);
                    // ChildNodes is live, so a removal shifts the later siblings down; stepping
                    // back makes the next sibling get checked, e.g. two adjacent JingJiBiao nodes
                    // at index 1 are both removed.
                    i--;
                }
            }
            // Written next to EcoMain.xml, replacing any earlier copy.
            string techFile = TmpPath + "/ZB/ZB_Tech.xml";
            if (File.Exists(techFile))
            {
                File.Delete(techFile);
            }
            // The declaration is only added when the document has no node besides the root, which
            // avoids a second declaration.
            if (xt2.ChildNodes.Count == 1)
            {
                xt2.InsertBefore(xt2.CreateXmlDeclaration("1.0", "UTF-8", ""), xt2.ChildNodes[0]);
            }
            xt2.Save(techFile);

            XmlNode anode = xt2.SelectSingleNode("/XiangMuInfo ");
            // JianSheDW, ZhaoBiaoDL, UseZBTempName, UseZBTempCode, AreaName, ProjectType and
            // XiangMuMC must exist on the root, or .Value throws; an empty JianSheDW is stored as
            // a single space.
            m_JianSheDW = anode.Attributes["JianSheDW"].Value;
            if (string.IsNullOrEmpty(anode.Attributes["JianSheDW"].Value) == true)
                m_JianSheDW = " ";
            m_ZhaoBiaoDL = anode.Attributes["ZhaoBiaoDL"].Value;
            m_UseZBTempName = anode.Attributes["UseZBTempName"].Value;
            m_UseZBTempCode = anode.Attributes["UseZBTempCode"].Value;
            base.AreaName = anode.Attributes["AreaName"].Value;

            //标段类型，未设置时默认为 1
            if (anode.Attributes["BiaoDuanType"] != null)
                m_BiaoDuanType = anode.Attributes["BiaoDuanType"].Value;
            else
                m_BiaoDuanType = "1";

            // Only the first matching branch runs. Areas not listed take the ProjectType attribute
            // only when m_ProjectType is still an empty string; otherwise the earlier value is
            // kept.
            if (anode.Attributes["ProjectType"].Value == "01")
            {
                if (m_UseZBTempName.Contains("张家港保税区建设工程无.JSZB格式清单版"))
                {
                    m_ProjectType = "1";
                    m_BiaoDuanType = "2";
                }
                // This is not an else-if. A name containing both texts ends with type 4, while the
                // first name alone ends with type 1 but keeps section type 2 from the test above.
                if (m_UseZBTempName.Contains("资格预审"))
                {
                    m_ProjectType = "4";
                    m_BiaoDuanType = "2";
                }
                else
                {
                    m_ProjectType = "1";
                }

            }
            else if (anode.Attributes["ProjectType"].Value == "04")
            {
                m_ProjectType = "4";
                m_BiaoDuanType = "2";
            }
            else if (m_UseZBTempCode == "SGZBWJ" && xt2.SelectSingleNode("/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@FileName='已标价工程量清单']") == null) //施工标没有已标价工程量清单时，按照施工标的其他文件流程走
            {
                // ProjectType is left unchanged here; only the section type is forced.
                m_BiaoDuanType = "2";
            }
            else if (base.AreaName == "DQTaiZhou" || base.AreaName == "DQXingHua")
            {
                // DQXingHua keeps the attribute value, while DQTaiZhou is always forced to 1.
                m_ProjectType = anode.Attributes["ProjectType"].Value;
                if (base.AreaName == "DQTaiZhou")
                    m_ProjectType = "1";

                // Only the DQXingHua template code is compared case-insensitively.
                if ((base.AreaName == "DQTaiZhou" && m_UseZBTempCode == "TZJLWFB") || (base.AreaName == "DQXingHua" && m_UseZBTempCode.ToUpper() == "XHHLJWFB"))
                    m_BiaoDuanType = "2";

                if (m_ProjectType != "1") //20240620 如果不是建设工程施工投标 模块类型为 模块二
                    m_BiaoDuanType = "2";
            }
            else if (base.AreaName == "DQZhenJiangShuiLi")
                m_ProjectType = anode.Attributes["ProjectType"].Value;
            else if (m_ProjectType == "")
                m_ProjectType = anode.Attributes["ProjectType"].Value;
            m_XiangMuMC = anode.Attributes["XiangMuMC"].Value;

            base.AreaName = anode.Attributes["AreaName"].Value;
            // XiangMuBM is optional on the root; if it is absent, the previous value stays.
            if (anode.Attributes["XiangMuBM"] != null)
            {
                m_XiangMuBM = anode.Attributes["XiangMuBM"].Value;
            }
            if (base.AreaName == "DQYangZhouJava" || base.AreaName == "DQHuaiAnGGZYNew") //优先取招标信息中书签 XiangMuBM 的值
            {
                XmlNode BMNode = xt2.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx[@BookMarkName='XiangMuBM']");
                if (BMNode != null)
                {
                    // A bookmark without MarkValue falls back to the root attribute value read
                    // above.
                    m_XiangMuBM = BMNode.Attributes["MarkValue"]?.Value ?? m_XiangMuBM;
                }
            }

            // Without a PBBFSet node, PBBF, TechAB, IsAllowZGYS and TechPFLX keep their prior
            // values; with one, PBBFCode is required.
            XmlNode PFTechSszb_tender = xt2.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            if (PFTechSszb_tender != null)
            {
                base.PBBF = PFTechSszb_tender.Attributes["PBBFCode"].Value;
                base.TechAB = TorveRex.Bizlogic.ComFunction.GetElementValue(PFTechSszb_tender, "TechAB");
                base.IsAllowZGYS = TorveRex.Bizlogic.ComFunction.GetElementValue(PFTechSszb_tender, "IsAllowZGYS");
                base.TechPFLX = TorveRex.Bizlogic.ComFunction.GetElementValue(PFTechSszb_tender, "TechPFLX");
            }
            // TenderLx 1 sets the template name, 2 sets both list names to the same value, and 8
            // sets the DY name. Other values are ignored, and a later file of the same type
            // overwrites an earlier one.
            foreach (XmlNode TenderDoc in xt2.SelectNodes("/XiangMuInfo/BiaoShu/ZBFileTender/ZBFile"))
            {
                if (TenderDoc.Attributes["TenderLx"].Value == "1")
                {
                    base.ZBMoBanFileName = TenderDoc.Attributes["TenderName"].Value;

                }
                else if (TenderDoc.Attributes["TenderLx"].Value == "2")
                {
                    base.ZBQDFileName = TenderDoc.Attributes["TenderName"].Value;
                    base.ZBQDPDFFileName = TenderDoc.Attributes["TenderName"].Value;
                }
                else if (TenderDoc.Attributes["TenderLx"].Value == "8")
                {
                    base.ZBDYFileName = TenderDoc.Attributes["TenderName"].Value;

                }
            }

            XmlNodeList CS_ZJYQNodeList1 = xt2.SelectNodes("/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@DisplayType='3']");

            // The codes are compared in upper case. When no DisplayType 3 item exists, DisplayType
            // 12 items are tried, and if there are none either, the project is switched to type 1
            // with section type 2.
            if (base.PBBF != null) //20240529  常州经开区 常州市绿化景观工程投标报价--施工方案部分编制要求与评标办法 不一样，这是一个特殊情况
            {
                if (base.PBBF.ToUpper() == "HLDJFSJCQSHW" || base.PBBF.ToUpper() == "JJHLJSJQC" || base.PBBF.ToUpper() == "HLJSJQDZBRFSS")
                {
                    if (CS_ZJYQNodeList1.Count == 0)
                    {
                        CS_ZJYQNodeList1 = xt2.SelectNodes("/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@DisplayType='12']");
                        if (CS_ZJYQNodeList1.Count == 0)
                        {
                            //没有施工方案相关的投标文件要求时，按照施工文件走
                            m_ProjectType = "1";
                            m_BiaoDuanType = "2";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the section code and name as given, with no checks.
        /// </summary>
        public void UpdateBiaoDuanBHMC(string BiaoDuanBM, string BiaoDuanMC)
        {
            m_BiaoDuanBM = BiaoDuanBM;
            m_BiaoDuanMC = BiaoDuanMC;
        }

        //读取技术方案评审情况
        public override System.Data.DataView GetTechPS()
        {
            XmlDocument doc = new XmlDocument();
            // Without PBZBPath this depends on SpearetePBZB having already written ZB_Tech.xml.
            if (string.IsNullOrEmpty(PBZBPath))
                doc.Load(TmpPath + "\\ZB\\ZB_Tech.xml");
            else
                doc.Load(PBZBPath);

            XmlNode TechPS = null;
            XmlNode TechPS_QueRen = null; //确认表格对应的评审节点
            XmlNode subNode = doc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS");
            // When XXPS/TechPS is missing or empty, the first CBPS node with the area's PSType is
            // used instead. The area match ignores case, and a null AreaName throws.
            if (subNode == null || subNode.ChildNodes.Count == 0)
            {
                System.Xml.XmlNodeList czpsNodeList = doc.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS");
                //泰兴地区评审类型为 15，其他地区为 7
                foreach (XmlNode node in czpsNodeList)
                {
                    string psTypeName = base.AreaName.ToLower() == "DQElbeRex".ToLower() ? "15" : "7";
                    if (node.Attributes["PSType"].Value == psTypeName)
                    {
                        TechPS = node;
                        break;
                    }
                }
            }
            else
            {
                TechPS = subNode;
            }

            // For this template and these three scoring codes, TechPS is reset to the XXPS node
            // even if it is empty or null. The first CBPS node with PSType 7 is then kept so its
            // items are appended as confirmation rows.
            if (base.UseZBTempCode == "TZJSGCGCZCBWFB")
            {
                if (base.PBBF == "TZZYGCGCZCBZHPGF[JS]" || base.PBBF == "TZGGZYFASJZCBZHPGF[JS]" || base.PBBF == "TZGGZYKXXYJZCBZHPGF[JS]")
                {
                    TechPS = subNode;

                    System.Xml.XmlNodeList czpsNodeList2 = doc.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS");
                    foreach (XmlNode node2 in czpsNodeList2)
                    {
                        if (node2.Attributes["PSType"].Value == "7")
                        {
                            TechPS_QueRen = node2;
                            break;
                        }
                    }
                }
            }



            // Every column is text except the two sort keys, which are doubles.
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("PSYS");
            dt.Columns.Add("XH");
            dt.Columns.Add("MaxDF");
            dt.Columns.Add("MinDF");
            dt.Columns.Add("MapUrl");
            dt.Columns.Add("OrdXH", typeof(double));
            dt.Columns.Add("OrdXH2", typeof(double));


            if (TechPS != null)
            {
                foreach (XmlNode node in TechPS.ChildNodes)
                {
                    System.Data.DataRow row = dt.NewRow();
                    // The review-item attribute is spelled Psys under TechPS and PSYS under CBPS.
                    // Xh, MaxDF, MinDF and PFDMapUrl are required on every child.
                    if (TechPS.Name == "TechPS")
                    {
                        row["PSYS"] = node.Attributes["Psys"].Value;
                    }
                    else
                    {
                        row["PSYS"] = node.Attributes["PSYS"].Value;
                    }
                    row["XH"] = node.Attributes["Xh"].Value;
                    row["MaxDF"] = node.Attributes["MaxDF"].Value;
                    row["MinDF"] = node.Attributes["MinDF"].Value;
                    row["MapUrl"] = node.Attributes["PFDMapUrl"].Value;

                    // Xh "3.2" gives sort keys 3 and 2, and "5" gives 5 and 0. "3.10" gives 10 and
                    // so sorts after "3.9". Xh text that cannot convert to a number throws when
                    // assigned.
                    if (row["XH"].ToString().Contains("."))
                    {
                        //行号为小数格式时，获取小数点分割后的值
                        row["OrdXH"] = node.Attributes["Xh"].Value.Split('.')[0];
                        row["OrdXH2"] = node.Attributes["Xh"].Value.Split('.')[1];
                    }
                    else
                    {
                        row["OrdXH"] = node.Attributes["Xh"].Value;
                        row["OrdXH2"] = 0;
                    }
                    dt.Rows.Add(row);

                }
            }



            //确认表格的评审项
            if (TechPS_QueRen != null)
            {
                // Uses the same mapping as above, so confirmation items are merged into one table
                // and sorted together with the main items.
                foreach (XmlNode node in TechPS_QueRen.ChildNodes)
                {
                    System.Data.DataRow row = dt.NewRow();
                    if (TechPS_QueRen.Name == "TechPS")
                    {
                        row["PSYS"] = node.Attributes["Psys"].Value;
                    }
                    else
                    {
                        row["PSYS"] = node.Attributes["PSYS"].Value;
                    }
                    row["XH"] = node.Attributes["Xh"].Value;
                    row["MaxDF"] = node.Attributes["MaxDF"].Value;
                    row["MinDF"] = node.Attributes["MinDF"].Value;
                    row["MapUrl"] = node.Attributes["PFDMapUrl"].Value;

                    if (row["XH"].ToString().Contains("."))
                    {
                        //行号为小数格式时，获取小数点分割后的值
                        row["OrdXH"] = node.Attributes["Xh"].Value.Split('.')[0];
                        row["OrdXH2"] = node.Attributes["Xh"].Value.Split('.')[1];
                    }
                    else
                    {
                        row["OrdXH"] = node.Attributes["Xh"].Value;
                        row["OrdXH2"] = 0;
                    }
                    dt.Rows.Add(row);

                }
            }

            //进行行排序
            dt.DefaultView.Sort = "OrdXH asc,OrdXH2 asc";



            //排除带小数点的承诺书
            string filterStr = "";
            // Collects the whole-number part of every dotted XH. For rows 1, 2, 2.1 and 2.2 this
            // gives "2,2,".
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["XH"].ToString().Contains("."))
                {
                    filterStr += dt.Rows[i]["XH"].ToString().Split('.')[0] + ",";
                }
            }
            if (string.IsNullOrEmpty(filterStr) == false)
            {
                // Drops the trailing comma, giving the filter "XH not in (2,2)". That hides row 2
                // but keeps 2.1 and 2.2, and repeated numbers do no harm.
                string fs = filterStr.Remove(filterStr.LastIndexOf(","), 1);
                dt.DefaultView.RowFilter = "XH not in (" + fs + ")";
            }

            // The sort and filter live on the view only; the underlying table still holds every
            // row.
            return dt.DefaultView;
        }
    }
}
