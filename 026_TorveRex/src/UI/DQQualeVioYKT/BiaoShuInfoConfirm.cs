/*
 * Gathers the opening-summary values of a bid for the user to confirm before the bid is produced.
 * On load it takes the field list from the section type, or from the template code for five
 * templates, unless rows are already saved in TBYiLanBiao. Each field's value is read from the
 * page loaded in webBrowser1 or from an XML tender file, and collected in KBYLB, which is bound to
 * the grid. Some empty values become editable, and when there is nothing to confirm the dialog
 * closes with OK at once. The OK button lists empty or invalid values and accepts only after
 * CompareTBBJ and CompareXMJL pass.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.Policy;
using System.Net.Mail;
using System.Media;
using TorveRex.Bizlogic;
using TorveRex.UI.GenBiaoShu;
using System.Xml;

namespace TorveRex.UI.DQQualeVioYKT
{
    public class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            // The listed templates replace this default list below with one keyed by their own
            // template code instead of the section type.
            DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NPYKTZH"|| 
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NPYKTJZXTP" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NPYKTXJ" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "FJSFJSZSGSAN2022"|| 
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "FJSLSBCGZBFB2022")
            {
                dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
            }
            // Saved columns are aliased to the names the grid uses (key, keyExt), and an Attribute
            // column is added to hold each field's attribute name.
            KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
            KBYLB.Columns.Add("Attribute");
            // Saved rows take priority: when any exist, the field list is emptied so the loop adds
            // nothing and the grid shows the saved values.
            if (KBYLB.Rows.Count > 0)
            {
                dv.Table.Rows.Clear();
            }
            // For qualification pre-review with no saved rows only the bidder name is asked for,
            // and it replaces every other field.
            if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
            {
                dv.Table.Rows.Clear();
                DataRow DRZGYS = dv.Table.NewRow();
                DRZGYS["KeyName"] = "投标人名称";
                DRZGYS["Attribute"] = "sys_TBDW";
                dv.Table.Rows.Add(DRZGYS);
            }
            XmlDocument doc = null;
            WebBrowser wb = null;
            // A single saved row with an empty key counts as no saved data and is discarded.
            if (KBYLB.Rows.Count == 1)
            {
                if (string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
            }
            // Each field gets its value from one of three sources. It is the fixed text "r" when
            // the field has neither an XML path nor an attribute, an element of the HTML page when
            // only the attribute is set, and a node of the tender XML when a path is set.
            foreach (DataRowView r in dv)
            {
                string key = r["KeyName"].ToString();
                string keyExt = r["keyExt"].ToString();
                string att = r["Attribute"].ToString();
                string AttrPath = r["AtrrPath"].ToString();
                string AttributeBeiZhu = "";
                if (r.Row.Table.Columns.Contains("KeyType"))
                {
                    AttributeBeiZhu = r["KeyType"].ToString();
                }
                string val = "";
                if (string.IsNullOrEmpty(AttrPath))
                {
                    if (string.IsNullOrEmpty(att))
                    {
                        val = "r";
                    }
                    else
                    {
                        // After the first load wb is never null, so it only marks that the page
                        // has been opened, and the page is loaded into webBrowser1 once for all
                        // fields.
                        if (wb == null)
                        {
                            // The page is the file marked FileLX = 1, or else one whose name
                            // contains 投标函. Three templates read the 开标一览表 or 报价一览表 page instead.
                            DataView dvFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                            if (dvFile.Count == 0) dvFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NPYKTZH")
                            {
                                dvFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%开标一览表%'");
                            }
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NPYKTXJ" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NPYKTJZXTP")
                            {
                                dvFile = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%报价一览表%'");
                            }
                            // With no page, or with a page whose DisplayType is "25", the message
                            // is shown and loading stops, leaving the grid unfilled.
                            if (dvFile.Count == 0 || dvFile[0][2].ToString() == "25")
                            {
                                MessageBox.Show("未找到投标函");
                                return;
                            }
                            string strFile = TBContext.ProjectFileInfo.GetFile(dvFile[0][0].ToString(), dvFile[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(strFile))
                            {
                                TBContext.CopyTempCtyle();
                                wb = new WebBrowser();
                                webBrowser1.Url = new Uri(strFile);
                                // Pumps messages every 100 ms until the page reports Complete, so
                                // GetHtmlValue reads a fully loaded document.
                                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    Application.DoEvents();
                                }
                            }
                        }
                        if (webBrowser1.Document != null)
                        {
                            val = ComFunction.GetHtmlValue(webBrowser1.Document, att);
                        }
                    }
                }
                else
                {
                    if (doc == null)
                    {
                        string name = "";
                        // The file of type "330" comes from the highest ZBDYTimes in TBFiles. When
                        // none is returned there is nothing to confirm, and the dialog returns OK.
                        int maxTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                        byte[] b = TBContext.ProjectFileInfo.GetFileByFileType("330", out name, maxTimes);
                        if (b == null)
                        {
                            this.DialogResult = DialogResult.OK;
                            return;
                        }
                        string path = TBContext.TemplateTmpPath;
                        // The bytes are written to the temp template folder under their own name,
                        // replacing any older copy, and the document is loaded once for all later
                        // fields.
                        if (File.Exists(path + "\\" + name))
                        {
                            File.Delete(path + "\\" + name);
                        }
                        File.WriteAllBytes(path + "\\" + name, b);
                        doc = new XmlDocument();
                        doc.Load(path + "\\" + name);
                    }
                    XmlNode attrNode = doc.SelectSingleNode(AttrPath);
                    if (string.IsNullOrEmpty(att))
                    {
                        // With no attribute name the node text is used. A missing node gives
                        // an empty value.
                        val = attrNode == null ? "" : attrNode.InnerText;
                    }
                    else
                    {
                        // A missing node or attribute gives an empty value instead of an error.
                        val = attrNode == null || attrNode.Attributes[att] == null ? "" : attrNode.Attributes[att].Value;
                    }
                }
                DataRow m = KBYLB.NewRow();
                m["key"] = key;
                m["Attribute"] = att;
                m["value"] = val;
                m["keyExt"] = keyExt;
                // Rows with a keyExt get Type 0, which makes btnOK_Click run NumVer on their
                // value. Rows without one get Type 1 and skip that check.
                m["Type"] = string.IsNullOrEmpty(keyExt) ? 1 : 0;
                if (m.Table.Columns.Contains("AttributeBeiZhu"))
                {
                    m["AttributeBeiZhu"] = AttributeBeiZhu;
                }
                KBYLB.Rows.Add(m);
            }
            // With no rows there is nothing to confirm, so the form closes with OK without being
            // shown.
            if (KBYLB.Rows.Count == 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            this.Visible = true;
            Rectangle rectangle = new Rectangle();
            rectangle = System.Windows.Forms.Screen.GetWorkingArea(this);
            // Centres on a fixed 350 by 300 size rather than the form's real size: in a 1920 by
            // 1040 working area the corner lands at (785, 370).
            this.Location = new System.Drawing.Point(rectangle.Width / 2 - (350 / 2), rectangle.Height / 2 - (300 / 2));

            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = KBYLB;
            // Empty cells become editable only when the count of forms with DisplayType 19 or 9 is
            // not exactly one.
            int dwCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // For the four templates listed, no cell is made editable, and btnOK_Click sends
                // users back to the page for any empty value.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "NPYKTZH" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "NPYKTXJ" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "NPYKTJZXTP" &&
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "FJSFJSZSGSAN2022")
                {
                    DataRowView DataR = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    // For FJSLSBCGZBFB2022 the Ept_Tbzj row stays read-only, as do rows whose
                    // attribute starts with EP_ or sys_TBDW, so these can only be filled on the
                    // page.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "FJSLSBCGZBFB2022" && DataR["Attribute"].ToString() == "Ept_Tbzj") continue;

                    if (DataR["Attribute"].ToString().StartsWith("EP_") ||
                        DataR["Attribute"].ToString().StartsWith("sys_TBDW"))
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        // The cell is swapped for a fresh text box cell before it is unlocked and
                        // tinted yellow to mark it for input.
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        if (dwCount != 1)
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166);
                        }
                    }
                }
            }
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            string strShowMsg = "";
            // Every row is checked and all problems join one message, so the user sees every
            // missing or invalid field at once.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView DataR = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                if (dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    // An empty remark field gets a single space in both the grid and the bound
                    // row, so it passes and later checks still see a value.
                    if (dataGridView1[0, i].Value.ToString().Contains("备注"))
                    {
                        dataGridView1[1, i].Value = " ";
                        ((DataRowView)(dataGridView1.Rows[i].DataBoundItem))["value"] = " ";
                        continue;
                    }
                    if (!string.IsNullOrEmpty(DataR["Attribute"].ToString()))
                    {
                        // Empty EP_ and sys_TBDW fields point the user back to the bid-letter
                        // page. Other empty fields get a hint that depends on the template, or a
                        // generic fill-in prompt.
                        if (
                            DataR["Attribute"].ToString().StartsWith("EP_")||
                            DataR["Attribute"].ToString().StartsWith("sys_TBDW")) {
                            strShowMsg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
                            continue;
                        }
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NPYKTZH")
                    {
                        strShowMsg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回开标一览表页面进行填写！\r\n";
                    }
                    else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NPYKTXJ" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NPYKTJZXTP")
                    {
                        strShowMsg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回报价一览表页面进行填写！\r\n";
                    }
                    else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "FJSFJSZSGSAN2022")
                    {
                        strShowMsg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
                    }
                    else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "FJSLSBCGZBFB2022"&&DataR["Attribute"].ToString()=="Ept_Tbzj")
                    {
                        strShowMsg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
                    }
                    else
                    {
                        strShowMsg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请先填写完毕！\r\n";
                    }
                }
                // NumVer may rewrite the value through ref, and the result is written back to the
                // cell. Any text it returns is added to the message.
                if (DataR["Type"].ToString() == "0")
                {
                    string dxValue = dataGridView1[1, i].Value.ToString();
                    strShowMsg += NumVer(ref dxValue, dataGridView1[0, i].Value.ToString());
                    dataGridView1[1, i].Value = dxValue;
                }
            }
            if (!string.IsNullOrEmpty(strShowMsg))
            {
                MessageBox.Show(strShowMsg, "温馨提示");
                return;
            }
            // These run only when no message was gathered, in this order, and if either returns
            // false the dialog stays open.
            if (!CompareTBBJ()) return;
            if (!CompareXMJL()) return;
            this.DialogResult = DialogResult.OK;
        }
    }
}
