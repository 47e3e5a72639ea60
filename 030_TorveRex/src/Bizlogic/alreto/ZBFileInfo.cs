/*
 * Builds the list of technical-review items for a tender from its XML. GetTechPS reads the file at
 * PBZBPath when that is set, and otherwise reads ZB\ZB_Tech.xml under the folder given to the
 * constructor. It prefers the standard XXPS/TechPS node. When that node is missing or has no
 * children, it falls back to the first CBPS node whose PSType is "7". Each child of the chosen
 * node becomes one row, and the table's view is passed through ComFunction.TransformationDV with
 * the key "XH".
 */
using System.Data;
using System.Xml;
using System.Windows.Forms;
namespace TorveRex.Bizlogic.alreto
{
    public class ZBFileInfo : TorveRex.Bizlogic.global.ZBFileInfo
    {
        /// <summary>
        /// TmpPath goes to the base class and is read back below as the root folder for the default
        /// XML file.
        /// </summary>
        public ZBFileInfo(string TmpPath) : base(TmpPath) { }

        /// <summary>
        /// 技术评审内容列表
        /// </summary>
        /// <returns></returns>
        public override DataView GetTechPS()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null or empty PBZBPath both select the default file under TmpPath.
            if (string.IsNullOrEmpty(PBZBPath))
            {
                xmlDoc.Load(this.TmpPath + "\\ZB\\ZB_Tech.xml");
            }
            else
            {
                xmlDoc.Load(PBZBPath);
            }
            XmlNode ChildTechPFMethodNode = null;
            XmlNode ChildTechPFMethodNode_Old = xmlDoc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS");
            // A TechPS node with no children is treated the same as a missing one, so an empty
            // standard section still allows the CBPS fallback.
            if (ChildTechPFMethodNode_Old == null || ChildTechPFMethodNode_Old.ChildNodes.Count == 0)
            {
                //尝试获取CBPS格式数据
                XmlNodeList PSNodeArr = xmlDoc.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS");
                foreach (XmlNode PSNode in PSNodeArr)
                {
                    // Only the first CBPS with PSType "7" is used, because of the break. A CBPS
                    // node without a PSType attribute makes Attributes["PSType"] null, and reading
                    // Value then throws.
                    if (PSNode.Attributes["PSType"].Value == "7")
                    {
                        ChildTechPFMethodNode = PSNode;
                        break;
                    }
                }
            }
            else
            {
                ChildTechPFMethodNode = ChildTechPFMethodNode_Old;
            }

            DataTable dtTechPS = new DataTable();
            dtTechPS.Columns.Add("PFDMapDesp");
            dtTechPS.Columns.Add("PSYS");
            dtTechPS.Columns.Add("XH");
            dtTechPS.Columns.Add("MaxDF");
            dtTechPS.Columns.Add("MinDF");
            dtTechPS.Columns.Add("MapUrl");
            // OrdXH is the only typed column; the others hold attribute text as strings.
            dtTechPS.Columns.Add("OrdXH", typeof(double));


            // When neither format is found, the empty table is still returned, so callers get an
            // empty view rather than null.
            if (ChildTechPFMethodNode != null)
            {
                foreach (XmlNode xns in ChildTechPFMethodNode.ChildNodes)
                {
                    DataRow dr = dtTechPS.NewRow();

                    // The two formats spell the review-item attribute differently: "Psys" under
                    // TechPS and "PSYS" under CBPS.
                    if (ChildTechPFMethodNode.Name == "TechPS")//标准范本格式
                    {
                        dr["PSYS"] = xns.Attributes["Psys"].Value;
                    }
                    else
                    {
                        dr["PSYS"] = xns.Attributes["PSYS"].Value;
                    }
                    dr["XH"] = xns.Attributes["Xh"].Value;
                    dr["MaxDF"] = xns.Attributes["MaxDF"].Value;
                    dr["MinDF"] = xns.Attributes["MinDF"].Value;
                    dr["MapUrl"] = xns.Attributes["PFDMapUrl"].Value;
                    dr["PFDMapDesp"] = xns.Attributes["PFDMapDesp"].Value;
                    // OrdXH is computed from the XH string, giving a second, numeric form of the
                    // same sequence value.
                    dr["OrdXH"] = ComFunction.ConvertToOrderXH(dr["XH"].ToString());
                    dtTechPS.Rows.Add(dr);
                }
            }
            return ComFunction.TransformationDV(dtTechPS.DefaultView, "XH");
        }
    }
}
