/*
 * Fills the scoring-method view from a tender XML file. InitData reads the method name, the
 * per-part scoring settings and the pass rates from the PBBFSet node. It then builds the appendix
 * and first-review tables and binds the detail grids. The four parts use codes "1" (economic), "2"
 * (technical), "3" (Zh) and "9" (other), and a part's tab is removed when the XML has no criteria
 * for it. When the XML gives no method name, GetCode looks one up in the embedded PBBFCode
 * resource by code and area.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Alvorio.Controls.EpRadioButtonList;
using TorveRex.Bizlogic.DAL;
using TorveRex.Bizlogic.@global;
using TorveRex.AlvorioControls;
using TorveRex.UI.GenBiaoShu;
using LorroLin.ViewZBFile;

namespace TorveRex.UI.lorvenia.ViewZBFile
{
    /// <summary>
    /// 评标办法优化显示
    /// </summary>
    public class PBBF : LorroLin.ViewZBFile.PBBF
    {
        /// <summary>
        /// The third row of labels in each part is hidden from construction on, and InitData never
        /// shows them again.
        /// </summary>
        public PBBF()
            : base()
        {
            lbljjb3.Visible = false;
            lbljjb31.Visible = false;
            lblzhb3.Visible = false;
            lblzhb31.Visible = false;
            lblqt3.Visible = false;
            lblqt31.Visible = false;
        }
        #region LorroLin.ViewZBFile.PBBF 实现
        public override void InitData(string XMLPath)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(XMLPath);
            string Remark = "";
            // 获取评标办法文字描述
            string PBBFMS = "";
            // A method name written into the bookmark values takes priority. GetCode is used only
            // when that name is missing or empty.
            XmlNode xzbfnode = xml.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx[@BookMarkName='PBBFCnName']");
            if (xzbfnode != null)
            {
                PBBFMS = xzbfnode.Attributes["MarkValue"].Value;
            }

            XmlNode pfNode = xml.SelectSingleNode(@"/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            XmlNode xmNode = xml.SelectSingleNode(@"/XiangMuInfo");

            // 未设置文字描述，通过参数设置
            PBBFMS = string.IsNullOrEmpty(PBBFMS) ? GetCode(GetNodeAttribValue(pfNode, "PBBFCode", ""), GetNodeAttribValue(xmNode, "AreaName", "")) : PBBFMS;

            #region pdf中有值，修改标书为APP_024S100040,2019-2-22
            string econPFLX = GetNodeAttribValue(pfNode, "EconPFLX", "");
            string techPFLX = GetNodeAttribValue(pfNode, "TechPFLX", "");
            string zhPFLX = GetNodeAttribValue(pfNode, "ZHPFLX", "");
            string qtPFLX = GetNodeAttribValue(pfNode, "QTPFLX", "");

            // The technical reviewer count reads PWS first and falls back to TechPWS when PWS is
            // empty.
            string techPWS = GetNodeAttribValue(pfNode, "PWS", "");
            //兼容2.0标书
            if (string.IsNullOrEmpty(techPWS))
            {
                techPWS = GetNodeAttribValue(pfNode, "TechPWS", "");
            }
            string economicPWS = GetNodeAttribValue(pfNode, "EconomicPWS", "");
            string zhPWS = GetNodeAttribValue(pfNode, "ZhPWS", "");
            string qtPWS = GetNodeAttribValue(pfNode, "QTPWS", "");
            TechPassRate = GetNodeAttribValue(pfNode, "TechPassRate", "");
            TechAllPassRate = GetNodeAttribValue(pfNode, "TechAllPassRate", "");
            EconPassRate = GetNodeAttribValue(pfNode, "EconPassRate", "");
            EconAllPassRate = GetNodeAttribValue(pfNode, "EconAllPassRate", "");
            ZhPassRate = GetNodeAttribValue(pfNode, "ZhPassRate", "");
            ZhAllPassRate = GetNodeAttribValue(pfNode, "ZhAllPassRate", "");
            QTPassRate = GetNodeAttribValue(pfNode, "QTPassRate", "");
            QTAllPassRate = GetNodeAttribValue(pfNode, "QTAllPassRate", "");
            // 评标办法说明
            if (pfNode.Attributes["Remark"] == null)
            {
                // The remark comes from "Remark", or from "ReMark" when "Remark" is absent. pfNode
                // must exist, and if neither attribute is present the lookup throws.
                Remark = pfNode.Attributes["ReMark"].Value;
            }
            else
            {
                Remark = pfNode.Attributes["Remark"].Value;
            }
            // Tab captions come from GetRadioButton with the part codes "1", "2", "3" and "9".
            // These match economic, technical, Zh and other in the removals below.
            tabPage4.Text = GetRadioButton("1", Remark);
            tabPage5.Text = GetRadioButton("2", Remark);
            tabPage6.Text = GetRadioButton("3", Remark);
            tabPage7.Text = GetRadioButton("9", Remark);
            if (xml.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/XXPS/EconomicPS/EconomicCS").Count == 0)
            {
                tabControl2.TabPages.Remove(tabPage4);
            }
            if (xml.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS/TechCS").Count == 0)
            {
                tabControl2.TabPages.Remove(tabPage5);
            }
            if (xml.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/XXPS/Zhps/ZhCS").Count == 0)
            {
                tabControl2.TabPages.Remove(tabPage6);
            }
            if (xml.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/XXPS/Qtps/QtCS").Count == 0)
            {
                tabControl2.TabPages.Remove(tabPage7);
            }
            // Once no part page is left, the outer tab that held them is removed too.
            if (tabControl2.TabPages.Count == 0)
            {
                tabControl1.TabPages.Remove(tabPage3);
            }
            #endregion

            // xh2 holds XH as a number so the appendix sorts numerically: "2" comes before "10",
            // where a text sort would put "10" first. An XH that does not parse becomes 0 and
            // sorts to the top.
            DataTable fbtkdt = new DataTable();
            fbtkdt.Columns.Add("XH");
            fbtkdt.Columns.Add("Name");
            fbtkdt.Columns.Add("xh2", typeof(double));
            // 附表1：
            XmlNodeList fbtkNodes = xml.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/FBTK/FBTKMX");
            if (fbtkNodes != null)
            {
                foreach (XmlNode node in fbtkNodes)
                {
                    DataRow newdr = fbtkdt.NewRow();
                    newdr["XH"] = node.Attributes["Xh"].Value;
                    newdr["Name"] = node.Attributes["FBNR"].Value;
                    double xxh1;
                    double.TryParse(newdr["XH"].ToString(), out xxh1);
                    newdr["xh2"] = xxh1;
                    fbtkdt.Rows.Add(newdr);
                }
            }
            fbtkdt.DefaultView.Sort = "xh2";
            fbtkList.AutoGenerateColumns = false;
            fbtkList.DataSource = fbtkdt.DefaultView;

            // With an empty name, ChangePBBFData is asked to build the label text from that empty
            // value.
            if (!string.IsNullOrEmpty(PBBFMS))
            {
                lblpbbf.Text = PBBFMS;
            }
            else
            {
                lblpbbf.Text = ChangePBBFData(PBBFMS);
            }

            // dtcbps is created on the first call and only emptied on later ones, so repeated
            // calls reuse one table. Its XH column is typed double so rows sort numerically.
            if (dtcbps == null)
            {
                dtcbps = new DataTable();
                dtcbps.Columns.Add("XH", typeof(double));
                dtcbps.Columns.Add("LX");
                dtcbps.Columns.Add("PFDMC");
                dtcbps.Columns.Add("PSBZ");
                dtcbps.Columns.Add("NodeDetail");
            }
            else
            {
                dtcbps.Rows.Clear();
            }

            epRadioButtonList1.Items.Clear();
            bool enabled = false;
            // Each CBPS node adds one radio item keyed by its PSType, and any CBPS node at all
            // enables the first-review table. Its caption uses Remark only, without the ReMark
            // fallback above.
            foreach (XmlNode node in xml.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS"))
            {
                enabled = true;
                string showText = GetRadioButton(node.Attributes["PSType"].Value, GetNodeAttribValue(pfNode, "Remark", ""));
                epRadioButtonList1.Items.Add(new RadioItem(showText, GetNodeAttribValue(node, "PSType", "")));
            }
            foreach (XmlNode node in xml.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS/CBPSMX"))
            {
                DataRow drcbps = dtcbps.NewRow();
                drcbps["XH"] = node.Attributes["Xh"].Value;
                // Each detail row takes its type from the parent CBPS node and keeps the whole
                // node's XML in NodeDetail.
                drcbps["LX"] = node.ParentNode.Attributes["PSType"].Value;
                drcbps["PFDMC"] = node.Attributes["PSYS"].Value;
                drcbps["PSBZ"] = node.Attributes["PSBZ"].Value;
                drcbps["NodeDetail"] = node.OuterXml;

                dtcbps.Rows.Add(drcbps);
            }

            #region pdf里有值，有值则渲染，攻坚项目APP_024S100040 2019-2-22
            // 【1】中有评审标准则2级标题、评审细则标题则没有
            if (enabled)
            {
                // The grid shows only rows whose LX equals the selected radio value, sorted by
                // numeric XH.
                dtcbps.DefaultView.RowFilter = "LX=" + epRadioButtonList1.Value;
                dtcbps.DefaultView.Sort = "XH";
                cbpslist.AutoGenerateColumns = false;
                cbpslist.DataSource = dtcbps.DefaultView;
            }
            else
            {
                // 【2】中没有评审标准则1级标题、评审细则标题则
                tabControl1.TabPages.Remove(tabPage2); //没有canpinfo里有值不显示评审细则
            }
            // 经济部分
            lbljjb11.Text = ChangePSJG(econPFLX);
            // Each part's label pair gets ChangePSJG of its scoring type and ChangePSHZJG of type
            // and reviewer count. LblVisible then takes the parts in order: 1 economic, 2
            // technical, 3 Zh, 4 other.
            lbljjb21.Text = ChangePSHZJG(econPFLX, economicPWS);
            // 技术部分
            lbljsb11.Text = ChangePSJG(techPFLX);
            lbljsb21.Text = ChangePSHZJG(techPFLX, techPWS);
            // 资格部分
            lblzhb11.Text = ChangePSJG(zhPFLX);
            lblzhb21.Text = ChangePSHZJG(zhPFLX, zhPWS);
            // 其他部分
            lblqt11.Text = ChangePSJG(qtPFLX);
            lblqt21.Text = ChangePSHZJG(qtPFLX, qtPWS);
            // 控制2级标题的隐藏
            LblVisible(1, econPFLX, economicPWS);
            LblVisible(2, techPFLX, techPWS);
            LblVisible(3, zhPFLX, zhPWS);
            LblVisible(4, qtPFLX, qtPWS);
            #endregion

            #region 细化标准评审
            // The detail grids bind to the same XPath criteria that decided which tabs were kept.
            ecoxxps.AutoGenerateColumns = false;
            ecoxxps.DataSource = GetPBBFTable(xml, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/EconomicPS/EconomicCS");
            jsbxxps.AutoGenerateColumns = false;
            jsbxxps.DataSource = GetPBBFTable(xml, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS/TechCS");
            zhbfxxps.AutoGenerateColumns = false;
            zhbfxxps.DataSource = GetPBBFTable(xml, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/Zhps/ZhCS");
            qtpfxxps.AutoGenerateColumns = false;
            qtpfxxps.DataSource = GetPBBFTable(xml, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/Qtps/QtCS");
            #endregion
        }
        #endregion

        /// <summary>
        /// 通过评审办法编码在PBBF类型中获取值
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Area"></param>
        /// <returns></returns>
        private string GetCode(string Code, string Area)
        {
            // Makes three passes over the embedded list: first exact area and code, then area
            // "IxriRen" with the code, then the first entry with the code in any area. If all fail
            // it returns an empty string. For Area "X" and Code "5", with entries only for
            // "IxriRen"/"5" and "Y"/"5", the second pass returns the "IxriRen" name.
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(IxriRen.Properties.Resources.PBBFCode);//"PBBFCode"强签工具插件
            XmlNode root = xml.SelectSingleNode("PBBFs");
            foreach (XmlNode node in root)
            {
                if (node.Attributes["Area"].Value == Area && node.Attributes["Code"].Value == Code)
                {
                    return node.Attributes["Name"].Value;
                }
            }
            //全省通用取IxriRen
            Area = "IxriRen";
            foreach (XmlNode node in root)
            {
                if (node.Attributes["Area"].Value == Area && node.Attributes["Code"].Value == Code)
                {
                    return node.Attributes["Name"].Value;
                }
            }
            foreach (XmlNode node in root)
            {
                if (node.Attributes["Code"].Value == Code)
                {
                    return node.Attributes["Name"].Value;
                }
            }
            return "";
        }

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
    }
}
