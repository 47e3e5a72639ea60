/*
 * Splits one tender XML file into two working copies under TmpPath/ZB and reads project settings
 * from it into inherited fields. EcoMain.xml keeps every child of XiangMuInfo except BiaoShu, and
 * ZB_Tech.xml keeps every child except JingJiBiao. Each copy is loaded separately from the source
 * path, so removing nodes from one cannot affect the other. The project attributes, scoring
 * settings and tender file names are all read from the ZB_Tech copy after it has been saved.
 */
using System;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic;
using System.Windows.Forms;
using static TorveRex.Bizlogic.Golobal;
using AlvorioWinLib.Common;
using NorvoBex;
using Alvorio.ZTB.Core.DataXFFacade;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Web;
using System.Security.Cryptography;

namespace TorveRex.Bizlogic.gartano
{
    public class ZBFileInfo : TorveRex.Bizlogic.global.ZBFileInfo
    {
        public ZBFileInfo(String TmpPath)
            : base(TmpPath)
        {
        }


        public override void SpearetePBZB(string PBZB)
        {
            //EcoMain.xml
            XmlDocument doc = new XmlDocument();
            // The source is loaded a second time for the other copy, which keeps the two in-memory
            // trees independent.
            doc.Load(PBZB);
            XmlNodeList xnl = doc.SelectSingleNode("XiangMuInfo").ChildNodes;
            for (int i = 0; i < xnl.Count; i++)
            {
                XmlNode xn = xnl[i];
                if (xn.Name == "BiaoShu")
                {
                    xn.ParentNode.RemoveChild(xn);
                    // ChildNodes is live, so removing a node shifts later siblings down by one.
                    // For example, with [A, BiaoShu, B], removal at i=1 leaves [A, B]; the
                    // decrement sends i back to 0, and the loop increment then checks B at index
                    // 1.
                    i--;
                }
            }
            string EcoMain_Path = TmpPath + "/ZB/EcoMain.xml";
            if (File.Exists(EcoMain_Path))
            {
                // Any copy left from an earlier split is removed before the new one is written.
                File.Delete(EcoMain_Path);
            }
            doc.Save(EcoMain_Path);

            //ZB_Tech.xml
            XmlDocument doc2 = new XmlDocument();
            doc2.Load(PBZB);
            XmlNodeList xnl2 = doc2.SelectSingleNode("XiangMuInfo").ChildNodes;
            for (int i = 0; i < xnl2.Count; i++)
            {
                XmlNode xn = xnl2[i];
                if (xn.Name == "JingJiBiao")
                {
                    xn.ParentNode.RemoveChild(xn);
                    i--;
                }
            }
            string ZB_Tech_Path = TmpPath + "/ZB/ZB_Tech.xml";
            if (File.Exists(ZB_Tech_Path))
            {
                File.Delete(ZB_Tech_Path);
            }
            doc2.Save(ZB_Tech_Path);

            XmlNode xiangmuInfo = doc2.SelectSingleNode("/XiangMuInfo ");
            // These attributes are read without a null check, so the XiangMuInfo element must
            // carry each of them or a NullReferenceException is thrown.
            m_JianSheDW = xiangmuInfo.Attributes["JianSheDW"].Value;
            m_ZhaoBiaoDL = xiangmuInfo.Attributes["ZhaoBiaoDL"].Value;
            if (xiangmuInfo.Attributes["ProjectType"].Value == "01")
            {
                // The value "01" is stored as "1"; every other value is kept as it is.
                m_ProjectType = "1";
            }
            else
            {
                m_ProjectType = xiangmuInfo.Attributes["ProjectType"].Value;
            }

            if (xiangmuInfo.Attributes["BiaoDuanType"] != null)
            {
                // BiaoDuanType is the only optional attribute here; when it is absent, the field
                // keeps whatever value it already had.
                m_BiaoDuanType = xiangmuInfo.Attributes["BiaoDuanType"].Value;
            }
            m_UseZBTempName = xiangmuInfo.Attributes["UseZBTempName"].Value;
            m_UseZBTempCode = xiangmuInfo.Attributes["UseZBTempCode"].Value;
            if (m_UseZBTempCode.Contains("JXGL") || m_UseZBTempCode.Contains("JXJT"))
            {
                // A template code containing JXGL or JXJT forces the project type to "2", whatever
                // ProjectType said.
                m_ProjectType = "2";
            }

            m_XiangMuMC = xiangmuInfo.Attributes["XiangMuMC"].Value;
            m_XiangMuMC = ComFunction.ReplaceFileName(m_XiangMuMC);
            AreaName = xiangmuInfo.Attributes["AreaName"].Value;

            // This query uses doc2 because BiaoShu was only removed from the EcoMain copy. When
            // PBBFSet is missing, the four scoring fields are left unchanged.
            XmlNode PBBFSet = doc2.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            if (PBBFSet != null)
            {
                this.PBBF = PBBFSet.Attributes["PBBFCode"].Value;
                this.TechAB = PBBFSet.Attributes["TechAB"].Value;
                this.IsAllowZGYS = PBBFSet.Attributes["IsAllowZGYS"].Value;
                this.TechPFLX = PBBFSet.Attributes["TechPFLX"].Value;
            }

            // Each TenderLx code sets its own name field, and a later node with the same code
            // overwrites an earlier one. Codes other than 1, 2 and 8 are ignored.
            XmlNodeList nodsZBFile = doc2.SelectNodes("/XiangMuInfo/BiaoShu/ZBFileTender/ZBFile");
            foreach (XmlNode node in nodsZBFile)
            {
                if (node.Attributes["TenderLx"].Value == "1")
                {
                    this.ZBMoBanFileName = node.Attributes["TenderName"].Value;
                }
                if (node.Attributes["TenderLx"].Value == "2")
                {
                    this.ZBQDFileName = node.Attributes["TenderName"].Value;
                    this.ZBQDPDFFileName = node.Attributes["TenderName"].Value;
                }
                if (node.Attributes["TenderLx"].Value == "8")
                {
                    this.ZBDYFileName = node.Attributes["TenderName"].Value;
                }
            }
        }
    }
}
