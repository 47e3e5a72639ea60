/*
 * Builds a table of technical scoring items from tender XML and returns it sorted through
 * ComFunction. GetTechPS picks the XML source and finds the node that holds the items, which can
 * sit under one of two layouts. It then reads one row per child element and passes the table to
 * ComFunction.TransformationDV2, keyed on XH.
 */
using System.Data;
using Alvorio.Data;

namespace TorveRex.Bizlogic.中铝
{
    /// <summary>
    /// 招标文件管理中央类。
    /// </summary>
    public class ZBFileInfo : global::TorveRex.Bizlogic.@global.ZBFileInfo
    {
        public ZBFileInfo(string TmpPath) : base(TmpPath) { }


        public override DataView GetTechPS()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // An empty or null PBZBPath falls back to the file ZB\ZB_Tech.xml below TmpPath.
            if (string.IsNullOrEmpty(PBZBPath))
            {
                doc.Load(this.TmpPath + "\\ZB\\ZB_Tech.xml");
            }
            else
            {
                doc.Load(this.PBZBPath);
            }
            System.Xml.XmlNode TechNode = null;

            System.Xml.XmlNode TechPs1 = doc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS");
            // A TechPS node that is missing or has no children counts as absent. The first CBPS
            // node whose PSType attribute is "7" is then used, and if none matches, TechNode stays
            // null and an empty table is returned. A CBPS node without a PSType attribute makes
            // this lookup throw.
            if (TechPs1 == null || TechPs1.ChildNodes.Count == 0)
            {
                System.Xml.XmlNodeList TechPS = doc.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS");

                foreach (System.Xml.XmlNode node in TechPS)
                {
                    if (node.Attributes["PSType"].Value == "7")
                    {
                        TechNode = node;
                        break;
                    }
                }
            }
            else
            {
                TechNode = TechPs1;
            }


            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("PFDMapDesp");
            dt.Columns.Add("PSYS");
            dt.Columns.Add("XH");
            dt.Columns.Add("MaxDF");
            dt.Columns.Add("MinDF");
            dt.Columns.Add("MapUrl");
            // OrdXH is the only typed column, a double, filled from XH by
            // ComFunction.ConvertToOrderXH.
            dt.Columns.Add("OrdXH", typeof(double));
            if (TechNode != null)
            {
                foreach (System.Xml.XmlNode node in TechNode.ChildNodes)
                {
                    System.Data.DataRow row = dt.NewRow();
                    // The two layouts spell one attribute differently: Psys under TechPS and PSYS
                    // under CBPS. Every child must carry all the attributes read here, or .Value
                    // throws a NullReferenceException.
                    if (TechNode.Name == "TechPS")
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

                    row["PFDMapDesp"] = node.Attributes["PFDMapDesp"].Value;
                    row["OrdXH"] = ComFunction.ConvertToOrderXH(row["XH"].ToString());
                    dt.Rows.Add(row);
                }
            }
            return ComFunction.TransformationDV2(dt.DefaultView, "XH");

        }
    }
}
