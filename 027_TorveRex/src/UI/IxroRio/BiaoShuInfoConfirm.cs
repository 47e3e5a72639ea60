/*
 * Fills the grid of bid figures shown for confirmation, and lets GetDictionary map display keys to
 * page element ids by project type. Load starts from saved TBYiLanBiao rows; when none exist it
 * builds rows from the GetKaiBiaoInfo definitions, taking each value either from the bid letter
 * page rendered in webBrowser1 or from an XPath into the XML file of type 330. Both sources are
 * kept across rows once loaded. The rows are then bound to dataGridView1, where total price and
 * currency cells are refreshed from the page and locked, and other empty cells may be opened for
 * input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.Common;
using AlvorioWinLib.Common;

namespace TorveRex.UI.IxroRio
{
    /// <summary>
    /// 投标相关信息确认
    /// </summary>
    public class BiaoShuInfoConfirm : global::TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            // Nothing is loaded when the form is hosted in the designer.
            if (this.DesignMode)
            {
                return;
            }
            // These definitions supply the KeyName, keyExt, Attribute and AtrrPath values the loop
            // below turns into rows.
            DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);

            // The aliases give the saved table the key, Type, value, AttributeBeiZhu and keyExt
            // columns the grid uses; Attribute is added empty because the query does not return
            // it.
            this.KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
            this.KBYLB.Columns.Add("Attribute");
            // Saved rows take precedence: clearing the definitions makes the loop add nothing, so
            // the grid shows exactly what was saved.
            if (this.KBYLB.Rows.Count > 0)
            {
                dv.Table.Rows.Clear();
            }
            // For IsZGYS = 1 with no saved rows the only figure asked is the bidder name.
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && this.KBYLB.Rows.Count == 0)
            {
                dv.Table.Rows.Clear();

                DataRow newRow = dv.Table.NewRow();
                newRow["KeyName"] = "投标人名称";
                newRow["Attribute"] = "sys_TBDW";
                dv.Table.Rows.Add(newRow);

            }
            XmlDocument doc = null;
            WebBrowser wb = null;
            // A single saved row with an empty key is dropped; since the definitions were already
            // cleared, KBYLB ends up empty and the dialog closes with OK below.
            if (KBYLB.Rows.Count == 1)
            {
                if (string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
            }
            foreach (DataRowView dr in dv)
            {
                string keyName = dr["KeyName"].ToString();
                string strType = dr["keyExt"].ToString();
                string attributeName = dr["Attribute"].ToString();
                string AtrrPath = dr["AtrrPath"].ToString();
                string AttributeBeiZhu = "";
                // KeyType is read only if the definitions table has that column; otherwise the
                // note stays empty.
                if (dr.Row.Table.Columns.Contains("KeyType"))
                {
                    AttributeBeiZhu = dr["KeyType"].ToString();
                }
                string keyValue = "";
                // Rows with no XPath take their value from the bid letter page; rows with one read
                // the XML file instead.
                if (string.IsNullOrEmpty(AtrrPath))
                {
                    if (string.IsNullOrEmpty(attributeName))
                    {
                        // A row with neither an XPath nor an attribute gets the fixed value "r".
                        keyValue = "r";
                    }
                    else
                    {
                        // wb only marks that the page was loaded; navigation uses the form's
                        // webBrowser1, and wb stays null when no path is returned, so the lookup
                        // repeats for the next row.
                        if (wb == null)
                        {
                            DataView dvTemp = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                            if(dvTemp.Count == 0)
                            {
                                // Falls back to any form whose name contains 投标函 when no FileLX =
                                // 1 form exists.
                                dvTemp = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                            }
                            // No usable letter, or one with DisplayType 25, cancels the dialog
                            // before any grid binding.
                            if(dvTemp.Count == 0 || dvTemp[0][2].ToString() == "25")
                            {
                                Bizlogic.Golobal.Log.Info("未找到默认投标函节点");
                                MsgBox.ShowError("未找到投标函，请联系系统管理员！");
                                this.DialogResult = DialogResult.Cancel;
                                return;
                            }
                            string path = TBContext.ProjectFileInfo.GetFile(dvTemp[0][0].ToString(), dvTemp[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(path))
                            {
                                TBContext.CopyTempCtyle();
                                wb = new WebBrowser();
                                webBrowser1.Url = new Uri(path);
                                // Waits for the page to finish loading while pumping messages
                                // every 100 ms, with no timeout.
                                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                        }
                        if (webBrowser1.Document != null)
                        {
                            keyValue = ComFunction.GetHtmlValue(webBrowser1.Document, attributeName);
                        }
                    }
                }
                else
                {
                    if (doc == null)
                    {
                        string filename = "";
                        // The XML file is fetched once, by file type 330, on the first row that
                        // has an XPath.
                        byte[] byteBuf = TBContext.ProjectFileInfo.GetFileByFileType("330", out filename, 0);
                        if (byteBuf == null)
                        {
                            // Without that file the dialog ends with OK, not Cancel, and no grid
                            // is shown.
                            this.DialogResult = DialogResult.OK;
                            return;
                        }
                        string filepath = TBContext.TemplateTmpPath;
                        // Any earlier copy under TemplateTmpPath is replaced so the loaded
                        // document matches the fetched bytes.
                        if (File.Exists(filepath + "\\" + filename))
                        {
                            File.Delete(filepath + "\\" + filename);
                        }
                        File.WriteAllBytes(filepath + "\\" + filename, byteBuf);
                        doc = new XmlDocument();
                        doc.Load(filepath + "\\" + filename);
                    }
                    XmlNode curNode = doc.SelectSingleNode(AtrrPath);
                    if (curNode == null)
                    {
                        // An XPath that matches nothing leaves curNode null and the value empty.
                        keyValue = "";
                    }
                    else if (string.IsNullOrEmpty(attributeName))
                    {
                        keyValue = curNode.InnerText;
                    }
                    else
                    {
                        // A missing attribute on a matched node yields an empty string rather than
                        // an error.
                        keyValue = curNode.Attributes[attributeName] == null ? "" : curNode.Attributes[attributeName].Value;
                    }
                }
                DataRow newRow = KBYLB.NewRow();
                newRow["key"] = keyName;
                newRow["Attribute"] = attributeName;
                newRow["value"] = keyValue;
                newRow["keyExt"] = strType;
                // Type is 1 when the row has no keyExt and 0 otherwise.
                if (string.IsNullOrEmpty(strType))
                {
                    newRow["Type"] = 1;

                }
                else
                {
                    newRow["Type"] = 0;
                }
                if (newRow.Table.Columns.Contains("AttributeBeiZhu"))
                {
                    newRow["AttributeBeiZhu"] = AttributeBeiZhu;
                }

                KBYLB.Rows.Add(newRow);
            }

            // With nothing to confirm the dialog closes with OK straight away.
            if (KBYLB.Rows.Count == 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            this.Visible = true;
            Rectangle r = new Rectangle();
            r = Screen.GetWorkingArea(this);
            // Offsets the top-left corner by 175 and 150 from the centre of the working area's
            // size: a 1920 by 1040 area gives (785, 370).
            this.Location = new Point(r.Width / 2 - 175, r.Height / 2 - 150);
            // With auto generation off the grid shows only its predefined columns; Cells[1] below
            // refers to the second of those.
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.DataSource = this.KBYLB;

            // Number of forms with DisplayType 19 or 9; exactly one such form keeps empty cells
            // from being opened for input below.
            int count = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                DataRowView drv = this.dataGridView1.Rows[i].DataBoundItem as DataRowView;
                // Rows whose Attribute starts with EP_ or sys_TBDW are left exactly as bound.
                if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                {
                    // The total price row is overwritten with the page's Ept_Tbzj value and locked
                    // when that element exists; the page is reloaded here even if the loop above
                    // loaded it.
                    if (drv["key"].ToString().Equals("投标总价") || drv["Attribute"].ToString().Equals("Tbzj"))
                    {
                        DataView dvTemp = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                        if (dvTemp.Count > 0)
                        {
                            // For DisplayType 25 nothing is reloaded, but whatever document
                            // webBrowser1 already holds is still read below.
                            if (dvTemp[0]["DisPlayType"].ToString() != "25")
                            {
                                string path = TBContext.ProjectFileInfo.GetFile(dvTemp[0][0].ToString(), dvTemp[0][1].ToString(), true);
                                if (!string.IsNullOrEmpty(path))
                                {
                                    TBContext.CopyTempCtyle();
                                    wb = new WebBrowser();
                                    webBrowser1.Url = new Uri(path);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        System.Threading.Thread.Sleep(100);
                                        System.Windows.Forms.Application.DoEvents();
                                    }
                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                if (webBrowser1.Document.GetElementById("Ept_Tbzj") != null)
                                {
                                    this.dataGridView1.Rows[i].Cells[1].Value = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Tbzj");
                                    this.dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                                }
                            }
                        }
                        
                    }
                    else if (drv["key"].ToString().Equals("货币单位") || drv["Attribute"].ToString().Equals("Hbdw"))
                    {
                        // For the currency row the page's sel element wins over sys_投标货币; if
                        // neither exists the bound value stays.
                        DataView dvTemp = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                        if (dvTemp.Count > 0)
                        {
                            if (dvTemp[0]["DisPlayType"].ToString() != "25")
                            {
                                string path = TBContext.ProjectFileInfo.GetFile(dvTemp[0][0].ToString(), dvTemp[0][1].ToString(), true);
                                if (!string.IsNullOrEmpty(path))
                                {
                                    TBContext.CopyTempCtyle();
                                    wb = new WebBrowser();
                                    webBrowser1.Url = new Uri(path);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        System.Threading.Thread.Sleep(100);
                                        System.Windows.Forms.Application.DoEvents();
                                    }
                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                if(webBrowser1.Document.GetElementById("sel") != null)
                                {
                                    this.dataGridView1.Rows[i].Cells[1].Value = ComFunction.GetHtmlValue(webBrowser1.Document, "sel");
                                    this.dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                                }
                                else if(webBrowser1.Document.GetElementById("sys_投标货币") != null)
                                {
                                    this.dataGridView1.Rows[i].Cells[1].Value = ComFunction.GetHtmlValue(webBrowser1.Document, "sys_投标货币");
                                    this.dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                                }
                            }
                        }
                    }
                    // A still-empty value gets a fresh text cell, which is made editable and
                    // highlighted only when the DisplayType 19/9 count is not 1; otherwise its
                    // ReadOnly is not set here.
                    if (string.IsNullOrEmpty(this.dataGridView1[1, i].Value.ToString()))
                    {
                        this.dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        if (count != 1)
                        {
                            this.dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            this.dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each display key to the page element holding its value; only XMType "4" projects
        /// narrow the set, and every branch includes 投标总价.
        /// </summary>
        protected override Dictionary<string, string> GetDictionary()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            if(TBContext.ProjectFileInfo.CurrentProject.XMType == "4" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "3")
            {
                // Under XMType 4 and BiaoDuanType 3, three template codes read the total from
                // Ept_Tbzj and every other code from EP_投标报价.
                if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WHCGTYFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WHCGTP" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WHJZXCS")
                {
                    dict.Add("投标总价", "Ept_Tbzj");
                }
                else
                {
                    dict.Add("投标总价", "EP_投标报价");
                }
                
            }
            else if(TBContext.ProjectFileInfo.CurrentProject.XMType == "4" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "2")
            {
                dict.Add("投标总价", "EP_投标报价");
                // 质保期 is read from the same EP_工期 element that other project types use for 工期.
                dict.Add("质保期", "EP_工期");
            }
            else
            {
                dict.Add("投标总价", "EP_投标报价");
                dict.Add("工期", "EP_工期");
                dict.Add("投标保证金", "EP_保证金");
                dict.Add("质量承诺", "EP_质量要求");
                dict.Add("项目经理", "EP_项目经理");
            }
            return dict;
        }
    }
}
