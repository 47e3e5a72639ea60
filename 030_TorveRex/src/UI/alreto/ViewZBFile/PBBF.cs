/*
 * Shows the evaluation-method section of a tender XML in a tabbed form. InitData can be called
 * more than once on the same form. It first puts every optional tab page back, then removes the
 * pages whose data is absent in the new file, so each load starts from a full set. It reads
 * PBBFSet attributes into labels and pass-rate fields, and it binds grids for the FBTK items, the
 * CBPS items (kept in the reused dtcbps table and filtered by the radio list) and the four XXPS
 * categories. ChangePBBFData turns a method code into a display name using an embedded XML
 * resource.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using CCWin.SkinControl;
using Alvorio.Controls.EpRadioButtonList;
using LorroLin.ViewZBFile;

namespace TorveRex.UI.alreto.ViewZBFile
{
    public class PBBF : LorroLin.ViewZBFile.PBBF
    {
        public override void InitData(string XMLPath)
        {
            // TabPages.Add appends, so a page restored here goes to the end of the strip, after
            // any pages that were never removed.
            if (!this.tabControl1.TabPages.Contains(this.tabPage2))
            {
                this.tabControl1.TabPages.Add(this.tabPage2);
            }
            if (!this.tabControl1.TabPages.Contains(this.tabPage3))
            {
                this.tabControl1.TabPages.Add(this.tabPage3);
            }
            if (!this.tabControl2.TabPages.Contains(this.tabPage4))
            {
                this.tabControl2.TabPages.Add(this.tabPage4);
            }
            if (!this.tabControl2.TabPages.Contains(this.tabPage5))
            {
                this.tabControl2.TabPages.Add(this.tabPage5);
            }
            if (!this.tabControl2.TabPages.Contains(this.tabPage6))
            {
                this.tabControl2.TabPages.Add(this.tabPage6);
            }
            if (!this.tabControl2.TabPages.Contains(this.tabPage7))
            {
                this.tabControl2.TabPages.Add(this.tabPage7);
            }
            XmlDocument data = new XmlDocument();
            data.Load(XMLPath);

            // Everything after this line depends on PBBFSet. If that node is absent, xn is null
            // and the next call throws.
            XmlNode xn = data.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            // The path starts with "/", so it is resolved from the document root rather than from
            // xn, and AreaName is read from the XiangMuInfo element.
            DQInfo = GetNodeAttribValue(xn.SelectSingleNode("/XiangMuInfo"), "AreaName", "");
            string PBBFCode = GetNodeAttribValue(xn, "PBBFCode", "");
            string PBBFName = GetNodeAttribValue(xn, "PBBFName", "");

            string EconomicPFLX = GetNodeAttribValue(xn, "EconPFLX", "");
            string TechPFLX = GetNodeAttribValue(xn, "TechPFLX", "");
            string ZHPFLX = GetNodeAttribValue(xn, "ZHPFLX", "");
            string QTPFLX = GetNodeAttribValue(xn, "QTPFLX", "");

            // PWS is preferred; TechPWS is read only when PWS is missing or empty.
            string TechPWS = GetNodeAttribValue(xn, "PWS", "");
            if (string.IsNullOrEmpty(TechPWS))
                TechPWS = GetNodeAttribValue(xn, "TechPWS", "");
            string EconomicPWS = GetNodeAttribValue(xn, "EconomicPWS", "");
            string ZhPWS = GetNodeAttribValue(xn, "ZhPWS", "");
            string QTPWS = GetNodeAttribValue(xn, "QTPWS", "");

            // These pass rates are only stored in fields here; they set no label in this method.
            TechPassRate = GetNodeAttribValue(xn, "TechPassRate", "");
            TechAllPassRate = GetNodeAttribValue(xn, "TechAllPassRate", "");
            EconPassRate = GetNodeAttribValue(xn, "EconPassRate", "");
            EconAllPassRate = GetNodeAttribValue(xn, "EconAllPassRate", "");
            ZhPassRate = GetNodeAttribValue(xn, "ZhPassRate", "");
            ZhAllPassRate = GetNodeAttribValue(xn, "ZhAllPassRate", "");
            QTPassRate = GetNodeAttribValue(xn, "QTPassRate", "");
            QTAllPassRate = GetNodeAttribValue(xn, "QTAllPassRate", "");

            // The type codes line up with the removal checks below: "1" is the economic tab, "2"
            // technical, "3" comprehensive (Zh) and "9" other (Qt).
            tabPage4.Text = GetRadioButton("1", GetNodeAttribValue(xn, "Remark", ""));
            tabPage5.Text = GetRadioButton("2", GetNodeAttribValue(xn, "Remark", ""));
            tabPage6.Text = GetRadioButton("3", GetNodeAttribValue(xn, "Remark", ""));
            tabPage7.Text = GetRadioButton("9", GetNodeAttribValue(xn, "Remark", ""));
            if (data.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/XXPS/EconomicPS/EconomicCS").Count == 0)
            {
                this.tabControl2.TabPages.Remove(this.tabPage4);
            }
            if (data.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS/TechCS").Count == 0)
            {
                this.tabControl2.TabPages.Remove(this.tabPage5);
            }
            if (data.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/XXPS/Zhps/ZhCS").Count == 0)
            {
                this.tabControl2.TabPages.Remove(this.tabPage6);
            }
            if (data.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/XXPS/Qtps/QtCS").Count == 0)
            {
                this.tabControl2.TabPages.Remove(this.tabPage7);
            }
            // When all four category tabs were removed, the parent tab is removed as well, so no
            // empty container is shown.
            if (this.tabControl2.TabPages.Count == 0)
            {
                this.tabControl1.TabPages.Remove(this.tabPage3);
            }
            DataTable dtFBTK = new DataTable();
            dtFBTK.Columns.Add("XH");
            dtFBTK.Columns.Add("Name");
            dtFBTK.Columns.Add("xh2", typeof(double));
            XmlNodeList fbtkInfos = data.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/FBTK/FBTKMX");
            if (fbtkInfos != null)
            {
                foreach (XmlNode fbtkInfo in fbtkInfos)
                {
                    DataRow drFBTKInfo = dtFBTK.NewRow();
                    drFBTKInfo["XH"] = fbtkInfo.Attributes["Xh"].Value;
                    drFBTKInfo["Name"] = fbtkInfo.Attributes["FBNR"].Value;
                    // A parsed XH sorts numerically. For example "2" becomes 2 and "10" becomes
                    // 10, so 2 comes first, where string order would put "10" first. A value that
                    // fails to parse stays 0 and sorts before every positive number.
                    double tmpd = 0;
                    double.TryParse(drFBTKInfo["XH"].ToString(), out tmpd);
                    drFBTKInfo["xh2"] = tmpd;

                    dtFBTK.Rows.Add(drFBTKInfo);
                }
            }
            dtFBTK.DefaultView.Sort = "xh2";
            this.fbtkList.AutoGenerateColumns = false;
            this.fbtkList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.fbtkList.DataSource = dtFBTK.DefaultView;



            //其他信息
            if (!string.IsNullOrEmpty(PBBFName))
            {
                this.lblpbbf.Text = PBBFName;
            }
            else
            {
                lblpbbf.Text = ChangePBBFData(PBBFCode);
            }

            //常用评审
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

            // Radio items are rebuilt on every load; each one has its CBPS node's PSType as its
            // value.
            epRadioButtonList1.Items.Clear();
            bool hasPS = false;
            XmlNodeList psNodeArr = data.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS");

            foreach (XmlNode psNode in psNodeArr)
            {
                hasPS = true;
                // The caption is built from this node's PSType, but the Remark comes from PBBFSet,
                // shared by all items.
                string desp = GetRadioButton(psNode.Attributes["PSType"].Value, GetNodeAttribValue(xn, "Remark", ""));
                epRadioButtonList1.Items.Add(new RadioItem(desp, GetNodeAttribValue(psNode, "PSType", "")));
            }

            // Rows from every CBPS node go into one table. LX records the parent's PSType so the
            // view can show one type at a time.
            XmlNodeList cbpsNodeArr = data.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/CBPS/CBPSMX");

            foreach (XmlNode cbpsNode in cbpsNodeArr)
            {
                DataRow dr = dtcbps.NewRow();
                dr["XH"] = cbpsNode.Attributes["Xh"].Value;
                dr["LX"] = cbpsNode.ParentNode.Attributes["PSType"].Value;
                dr["PFDMC"] = cbpsNode.Attributes["PSYS"].Value;
                dr["PSBZ"] = cbpsNode.Attributes["PSBZ"].Value;
                dr["NodeDetail"] = cbpsNode.OuterXml;
                dtcbps.Rows.Add(dr);
            }



            if (hasPS)
            {
                // With a selected value of "7", the filter reads "LX=7", and only rows from the
                // CBPS node of that type stay visible.
                dtcbps.DefaultView.RowFilter = "LX=" + this.epRadioButtonList1.Value;
                dtcbps.DefaultView.Sort = "XH";
                this.cbpslist.AutoGenerateColumns = false;
                this.cbpslist.DataSource = dtcbps.DefaultView;
            }
            else
            {
                // With no CBPS node at all, the whole common-review tab is hidden.
                this.tabControl1.TabPages.Remove(tabPage2);
            }




            // Each category gets two labels: one derived from its scoring type alone, and one from
            // the scoring type together with the reviewer count.
            this.lbljjb11.Text = ChangePSJG(EconomicPFLX);
            this.lbljjb21.Text = ChangePSHZJG(EconomicPFLX, EconomicPWS);

            this.lbljsb11.Text = ChangePSJG(TechPFLX);
            this.lbljsb21.Text = ChangePSHZJG(TechPFLX, TechPWS);

            this.lblzhb11.Text = ChangePSJG(ZHPFLX);
            this.lblzhb21.Text = ChangePSHZJG(ZHPFLX, ZhPWS);

            this.lblqt11.Text = ChangePSJG(QTPFLX);
            this.lblqt21.Text = ChangePSHZJG(QTPFLX, QTPWS);
            // The index matches the label order above: 1 economic, 2 technical, 3 comprehensive, 4
            // other.
            LblVisible(1, EconomicPFLX, EconomicPWS);
            LblVisible(2, TechPFLX, TechPWS);
            LblVisible(3, ZHPFLX, ZhPWS);
            LblVisible(4, QTPFLX, QTPWS);

            // The grids use the same XXPS paths as the tab-removal checks, so a removed tab's grid
            // is simply bound to no rows.
            this.ecoxxps.AutoGenerateColumns = false;
            this.ecoxxps.DataSource = GetPBBFTable(data, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/EconomicPS/EconomicCS").DefaultView;
            this.jsbxxps.AutoGenerateColumns = false;
            this.jsbxxps.DataSource = GetPBBFTable(data, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS/TechCS").DefaultView;
            this.zhbfxxps.AutoGenerateColumns = false;
            this.zhbfxxps.DataSource = GetPBBFTable(data, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/Zhps/ZhCS").DefaultView;
            this.qtpfxxps.AutoGenerateColumns = false;
            this.qtpfxxps.DataSource = GetPBBFTable(data, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/Qtps/QtCS").DefaultView;

        }
        protected override string ChangePBBFData(string OldData)
        {
            // The resource is parsed again on each call. The loop walks the child nodes of the
            // PBBFs root and returns the Name of the first entry whose Code matches.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(TorveRex.UI.DQSytaVik.ResourceVALNOLIX.PBBF);
            foreach (XmlNode PBType in doc.SelectSingleNode("PBBFs"))
            {
                if (PBType.Attributes["Code"].Value == OldData)
                {
                    return PBType.Attributes["Name"].Value;
                }
            }
            // An unknown code is shown as it is, so an empty code gives an empty label.
            return OldData;
        }
    }
}
