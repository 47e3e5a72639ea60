/*
 * Builds the bid information confirmation grid and checks it before the dialog closes. On load,
 * rows come either from the project's TBYiLanBiao table or from KaiBiao rule rows in the basic
 * database. Each new row's value is read from the letter page loaded into webBrowser1, from an XML
 * list file fetched by file type "330", or set to fixed text, and every row ends up in the shared
 * KBYLB table bound to dataGridView1. Pressing OK checks the grid for blanks and number formats,
 * then runs CompareTBBJ, CompareTBBJQD and CompareXMJL in turn, stopping at the first that fails.
 * GetQDHashTable supplies the per-area node map used by the list comparisons, and GetDictionary
 * supplies a per-template map from labels to page element ids.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using System;
using System.Windows.Forms;

namespace TorveRex.UI.MibeZo
{
    /// <summary>
    /// Overrides the generated dialog's load, OK handling and lookup maps. It works on the
    /// inherited TBContext and on the dialog's grid, browser control and KBYLB table.
    /// </summary>
    internal class BiaoShuInfoConfirm : GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// Fills KBYLB and prepares the grid, and does nothing in the designer. If no row remains
        /// after loading, DialogResult is set to OK, so the dialog ends without the grid being
        /// shown. Any exception is logged and reported, and the dialog ends with Cancel. Several
        /// early returns, such as a missing letter or list file, leave before the grid is bound.
        /// </summary>
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            try
            {
                // Default rule source, keyed by area, region, BiaoDuanType and XMType. It stays in
                // use unless the template check below replaces it.
                System.Data.DataView dvKaiBiaoInfo = base.TBContext.BasicDB.GetKaiBiaoInfo(base.TBContext.Area, base.TBContext.DQInfo, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, base.TBContext.ProjectFileInfo.CurrentProject.XMType);
                // For these template codes, UseZBTempCode goes in the BiaoDuanType position of the
                // lookup, so each of these templates gets its own rule set. Two of them, JXLGXBCG
                // and AQSFJCSGFB, also take their own branch further down.
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GLXEPTZGHSSGFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSXEPTHSSG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "whzqgc"
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSXEPTXSSGFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DZHWCS" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "QSZQXJFB"
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YHHHGKZBHWCGFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "jzxfb" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "scxxxmfb"
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "hsxetpfb" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJSXFJG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXLGXBCG"
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XJSCJSBTFWGC" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XJBTNCGLBZWB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XJSCJSBTSL" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AQSFJCSGFB"
                    || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLJSXMDZJYPTBZKC" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLJSXMDZJYPTBZSJ" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXFJSG_HLDJ")
                {
                    dvKaiBiaoInfo = base.TBContext.BasicDB.GetKaiBiaoInfo(base.TBContext.Area, base.TBContext.DQInfo, base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                // Reads rows already saved in the project, with columns aliased to the names the
                // loops below write: key, Type, value, AttributeBeiZhu and keyExt. Only rows with
                // a non-empty mc are read.
                this.KBYLB = base.TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''", null).Table;
                // The query returns no Attribute column, but the grid setup and btnOK_Click read
                // drv["Attribute"]. The column is therefore added: saved rows leave it empty and
                // new rows fill it.
                this.KBYLB.Columns.Add("Attribute");
                // When saved rows exist, emptying dvKaiBiaoInfo means the loops over it add
                // nothing, so the saved rows are shown as stored. Only the hbxezbfb branch, which
                // walks KBYLB itself, refreshes their values. Emptying it also keeps the IsZGYS
                // case below from firing.
                if (this.KBYLB.Rows.Count > 0)
                {
                    dvKaiBiaoInfo.Table.Rows.Clear();
                }
                // With IsZGYS equal to 1 and nothing saved, the whole rule set is replaced by a
                // single 投标人名称 row bound to sys_TBDW. The loops below then see only that one rule.
                if (base.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && this.KBYLB.Rows.Count == 0)
                {
                    dvKaiBiaoInfo.Table.Rows.Clear();
                    System.Data.DataRow dr = dvKaiBiaoInfo.Table.NewRow();
                    dr["KeyName"] = "投标人名称";
                    dr["Attribute"] = "sys_TBDW";
                    dvKaiBiaoInfo.Table.Rows.Add(dr);
                }
                // Both start as null, are set the first time they are needed, and are reused for
                // every later row in this load. XML holds the parsed list file. TBDocment only
                // marks that the letter page has been loaded into webBrowser1. If GetFile returns
                // an empty path, the marker stays null and the file lookup repeats on the next
                // row.
                System.Xml.XmlDocument XML = null;
                WebBrowser TBDocment = null;
                // A single saved row with an empty first column counts as no saved data.
                if (this.KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(this.KBYLB.Rows[0][0].ToString()))
                {
                    this.KBYLB.Rows.Clear();
                }
                // The hbxezbfb template refreshes saved rows in place. Each row with a non-empty
                // AttributeBeiZhu reads the page element named "Ept_" plus that value; for
                // example, Tbzj reads Ept_Tbzj. Rows without an AttributeBeiZhu get an empty
                // value.
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "hbxezbfb")
                {
                    foreach (System.Data.DataRowView dr in this.KBYLB.DefaultView)
                    {
                        string key = dr["key"].ToString();
                        string attributeBeiZhu = dr["AttributeBeiZhu"].ToString();
                        string value = "";
                        if (!string.IsNullOrEmpty(attributeBeiZhu))
                        {
                            if (TBDocment == null)
                            {
                                // The letter page is the first TBFileForm row with FileLX 1, or
                                // else the first row whose name contains 投标函. If there is no such
                                // row, or that row's DisplayType is "25", a message is shown and
                                // Load returns before the grid is bound.
                                System.Data.DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                                if (dv.Count == 0)
                                {
                                    dv = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                                }
                                if (dv.Count == 0 || dv[0][2].ToString() == "25")
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string htmlfile = base.TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
                                if (!string.IsNullOrEmpty(htmlfile))
                                {
                                    base.TBContext.CopyTempCtyle();
                                    TBDocment = new WebBrowser();
                                    this.webBrowser1.Url = new Uri(htmlfile);
                                    // WebBrowser only advances its loading while window messages
                                    // are pumped. This loop therefore sleeps 100 ms and calls
                                    // DoEvents until ReadyState reaches Complete; a page that
                                    // never completes keeps the loop running.
                                    while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        System.Threading.Thread.Sleep(100);
                                        Application.DoEvents();
                                    }
                                }
                            }
                            if (this.webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(this.webBrowser1.Document, "Ept_" + attributeBeiZhu);
                            }
                        }
                        dr["value"] = value;
                    }
                }
                else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GKZBZGYSFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HCGGKZBZGYSFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGKZBZGYSFB")
                {
                    foreach (System.Data.DataRowView item in dvKaiBiaoInfo)
                    {
                        if (item["KeyName"].ToString().Equals("投标人名称"))
                        {
                            string keyExt = item["keyExt"].ToString();
                            System.Data.DataRow dr = this.KBYLB.NewRow();
                            dr["key"] = item["KeyName"].ToString();
                            dr["Attribute"] = item["Attribute"].ToString();
                            dr["value"] = base.TBContext.TBDW;
                            dr["keyExt"] = keyExt;
                            // Type is 1 when keyExt, the unit, is empty and 0 otherwise.
                            // btnOK_Click sends only Type "0" rows through NumVer, so rows that
                            // carry a unit are checked as numbers.
                            dr["Type"] = string.IsNullOrEmpty(keyExt) ? 1 : 0;
                            // KeyType is copied into AttributeBeiZhu only when both tables have
                            // the needed column. The guard avoids reading a KeyType column that
                            // the rule view may lack.
                            if (dr.Table.Columns.Contains("AttributeBeiZhu") && item.Row.Table.Columns.Contains("KeyType"))
                            {
                                dr["AttributeBeiZhu"] = item["KeyType"].ToString();
                            }
                            this.KBYLB.Rows.Add(dr);
                        }
                    }
                }
                else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXLGXBCG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AQSFJCSGFB")
                {
                    foreach (System.Data.DataRowView item in dvKaiBiaoInfo)
                    {
                        string key = item["KeyName"].ToString();
                        string keyExt = item["keyExt"].ToString();
                        string attribute = item["Attribute"].ToString();
                        string atrrPath = item["AtrrPath"].ToString();
                        string attributeBeiZhu = "";
                        if (item.Row.Table.Columns.Contains("KeyType"))
                        {
                            attributeBeiZhu = item["KeyType"].ToString();
                        }
                        string value = "";
                        // The value source depends on the rule. With no AtrrPath and no Attribute,
                        // the value is the fixed text "r". With only an Attribute, that element id
                        // is read from the letter page. With an AtrrPath, the XML list is read.
                        // For example, AtrrPath "JingJiBiao/TouBiaoXx" with Attribute "Tbzj"
                        // returns that node's Tbzj attribute, and with an empty Attribute it
                        // returns the node's inner text.
                        if (string.IsNullOrEmpty(atrrPath))
                        {
                            if (string.IsNullOrEmpty(attribute))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (TBDocment == null)
                                {
                                    System.Data.DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                                    if (dv.Count == 0)
                                    {
                                        dv = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%报价函%'", null);
                                    }
                                    if (dv.Count == 0 || dv[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string htmlfile = base.TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(htmlfile))
                                    {
                                        base.TBContext.CopyTempCtyle();
                                        TBDocment = new WebBrowser();
                                        this.webBrowser1.Url = new Uri(htmlfile);
                                        while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            System.Threading.Thread.Sleep(100);
                                            Application.DoEvents();
                                        }
                                    }
                                }
                                if (this.webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(this.webBrowser1.Document, attribute);
                                }
                                if (string.IsNullOrEmpty(value))
                                {
                                    // GetValue opens each matching form in turn and stops at the
                                    // first non-empty value, so a value missing from the letter
                                    // can still come from another form.
                                    value = this.GetValue(attribute);
                                }
                            }
                        }
                        else
                        {
                            if (XML == null)
                            {
                                string fileName = "";
                                // This call passes 0 as its last argument, while the comparison
                                // methods pass max(ZBDYTimes). A null result sets DialogResult to
                                // OK and returns, so the dialog ends with no grid and no checks.
                                byte[] fileContent = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName, 0);
                                if (fileContent == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }
                                // The bytes are written under TemplateTmpPath, replacing any
                                // earlier file of the same name, because XmlDocument.Load reads
                                // from a path.
                                string templatePath = base.TBContext.TemplateTmpPath;
                                if (System.IO.File.Exists(templatePath + "\\" + fileName))
                                {
                                    System.IO.File.Delete(templatePath + "\\" + fileName);
                                }
                                System.IO.File.WriteAllBytes(templatePath + "\\" + fileName, fileContent);
                                XML = new System.Xml.XmlDocument();
                                XML.Load(templatePath + "\\" + fileName);
                            }
                            // SelectSingleNode returns null when the path does not match, and the
                            // value is then empty.
                            System.Xml.XmlNode node = XML.SelectSingleNode(atrrPath);
                            if (string.IsNullOrEmpty(attribute))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                // A missing node or attribute gives an empty string. On OK, that
                                // row is then reported as an unfilled item unless its label
                                // contains 备注.
                                value = node == null || node.Attributes[attribute] == null ? "" : node.Attributes[attribute].Value;
                            }
                        }
                        // Each rule becomes one KBYLB row. Type follows the unit rule described
                        // above, and AttributeBeiZhu takes the KeyType text when the rule view had
                        // that column.
                        System.Data.DataRow dr = this.KBYLB.NewRow();
                        dr["key"] = key;
                        dr["Attribute"] = attribute;
                        dr["value"] = value;
                        dr["keyExt"] = keyExt;
                        dr["Type"] = string.IsNullOrEmpty(keyExt) ? 1 : 0;
                        if (dr.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            dr["AttributeBeiZhu"] = attributeBeiZhu;
                        }
                        this.KBYLB.Rows.Add(dr);
                    }
                }
                else
                {
                    // General case. It matches the JXLGXBCG branch except that the fallback letter
                    // is the file named like 投标函, and an empty page value stays empty.
                    foreach (System.Data.DataRowView item in dvKaiBiaoInfo)
                    {
                        string key = item["KeyName"].ToString();
                        string keyExt = item["keyExt"].ToString();
                        string attribute = item["Attribute"].ToString();
                        string atrrPath = item["AtrrPath"].ToString();
                        string attributeBeiZhu = "";
                        if (item.Row.Table.Columns.Contains("KeyType"))
                        {
                            attributeBeiZhu = item["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(atrrPath))
                        {
                            if (string.IsNullOrEmpty(attribute))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (TBDocment == null)
                                {
                                    System.Data.DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                                    if (dv.Count == 0)
                                    {
                                        dv = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                                    }
                                    if (dv.Count == 0 || dv[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string htmlfile = base.TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(htmlfile))
                                    {
                                        base.TBContext.CopyTempCtyle();
                                        TBDocment = new WebBrowser();
                                        this.webBrowser1.Url = new Uri(htmlfile);
                                        while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            System.Threading.Thread.Sleep(100);
                                            Application.DoEvents();
                                        }
                                    }
                                }
                                if (this.webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(this.webBrowser1.Document, attribute);
                                }
                            }
                        }
                        else
                        {
                            if (XML == null)
                            {
                                string fileName = "";
                                byte[] fileContent = base.TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName, 0);
                                if (fileContent == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }
                                string templatePath = base.TBContext.TemplateTmpPath;
                                if (System.IO.File.Exists(templatePath + "\\" + fileName))
                                {
                                    System.IO.File.Delete(templatePath + "\\" + fileName);
                                }
                                System.IO.File.WriteAllBytes(templatePath + "\\" + fileName, fileContent);
                                XML = new System.Xml.XmlDocument();
                                XML.Load(templatePath + "\\" + fileName);
                            }
                            System.Xml.XmlNode node = XML.SelectSingleNode(atrrPath);
                            if (string.IsNullOrEmpty(attribute))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[attribute] == null ? "" : node.Attributes[attribute].Value;
                            }
                        }
                        System.Data.DataRow dr = this.KBYLB.NewRow();
                        dr["key"] = key;
                        dr["Attribute"] = attribute;
                        dr["value"] = value;
                        dr["keyExt"] = keyExt;
                        dr["Type"] = string.IsNullOrEmpty(keyExt) ? 1 : 0;
                        if (dr.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            dr["AttributeBeiZhu"] = attributeBeiZhu;
                        }
                        this.KBYLB.Rows.Add(dr);
                    }
                }
            // With nothing to confirm, the dialog ends as OK without showing the grid.
            if (this.KBYLB.Rows.Count == 0)
            {
                base.DialogResult = DialogResult.OK;
                return;
            }
            this.Visible = true;
            System.Drawing.Rectangle bounds = new System.Drawing.Rectangle();
            bounds = Screen.GetWorkingArea(this);
            // Places the form near the centre of the working area by subtracting 175 and 150 from
            // the half-width and half-height. For example, on a 1920 by 1040 area, 960 - 175 = 785
            // and 520 - 150 = 370, giving the point (785, 370).
            this.Location = new System.Drawing.Point(bounds.Width / 2 - 175, bounds.Height / 2 - 150);
            
            // For DZHWCS, only the first row with an empty value is removed before the loop stops,
            // so at most one row goes. btnOK_Click relies on this: two remaining rows block with
            // the "fill only one of price and rate" message, and one row shows a reminder.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DZHWCS")
            {
                for (int i = 0; i < this.KBYLB.Rows.Count; i++)
                {
                    if (string.IsNullOrEmpty(this.KBYLB.Rows[i]["value"].ToString()))
                    {
                        this.KBYLB.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
            // Columns are not generated from KBYLB. Both here and in btnOK_Click, cell 0 is used
            // as the item name in messages and cell 1 as the value.
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.DataSource = this.KBYLB;
            // Counts TBFileForm rows with DisplayType 19 or 9. When the count is exactly 1, the
            // empty cells below still get a fresh text box cell but skip the ReadOnly change and
            // the highlight colour.
            int result = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)", null);
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                System.Data.DataRowView drv = this.dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                // Rows bound to letter fields, meaning an Attribute starting with EP_ or sys_TBDW,
                // are left unchanged, as is every row under JXFJSG_HLDJ. For letter fields, the OK
                // messages tell the user to fill them in the letter instead.
                if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW")
                    && !(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXFJSG_HLDJ"))
                {
                    if (string.IsNullOrEmpty(this.dataGridView1[1, i].Value.ToString()))
                    {
                        // An empty value cell is replaced by a plain text box cell so the value
                        // can be typed here. When result is not 1, the cell is also made writable
                        // and tinted pale yellow.
                        this.dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        if (result != 1)
                        {
                            this.dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            this.dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                    }
                }
            }
          }
          catch (Exception ex)
          {
            Golobal.Log.Info("标书确认信息初始化失败",ex);
            MsgBox.ShowError("标书确认信息初始化失败，请联系系统管理员！");
            this.DialogResult = DialogResult.Cancel;
          }
        }

        /// <summary>
        /// Maps item labels to page element ids for specific templates. The first matching template
        /// code returns its map, and every other template falls back to the base map. The
        /// TLJSXMDZJYPTBZ* templates map both 投标总价 and 投标报价 to Ept_Tbzj, so either label resolves
        /// to the same element.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, string> GetDictionary()
        {
            System.Collections.Generic.Dictionary<string, string> Dictionary = new System.Collections.Generic.Dictionary<string, string>();
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DHXSGHS")
            {
                Dictionary.Add("单位名称", "sys_TBDW");
                Dictionary.Add("投标总价", "Ept_Tbzj");
                Dictionary.Add("工期", "Text1");
                Dictionary.Add("质量承诺", "Ept_Zlcn");
                Dictionary.Add("项目经理", "Text2");
                return Dictionary;
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DHXHWHS")
            {
                Dictionary.Add("投标总价", "Ept_Tbzj");
                return Dictionary;
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GLXEPTZGHSSGFB")
            {
                Dictionary.Add("投标总价", "Ept_Tbzj");
                return Dictionary;
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DHXJLHS")
            {
                Dictionary.Add("投标人名称", "sys_TBDW");
                Dictionary.Add("投标总价", "Ept_Tbzj");
                Dictionary.Add("质量要求", "Ept_Zlcn");
                Dictionary.Add("总监工程师", "Ept_Xmjl");
                return Dictionary;
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GLXEPTWQDWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "QDXEYQD")
            {
                Dictionary.Add("投标总价", "Ept_Tbzj");
                return Dictionary;
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "whkcsjjl")
            {
                Dictionary.Add("报价", "Ept_Tbzj");
                Dictionary.Add("项目负责人", "Ept_Xmjl");
                return Dictionary;
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "QSHlDJ")
            {
                Dictionary.Add("投标报价", "Ept_Tbzj");
                return Dictionary;
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "PYZQXETYFB")
            {
                Dictionary.Add("投标总价", "Ept_Tbzj");
                Dictionary.Add("项目负责人", "Ept_Xmjl");
                return Dictionary;
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LXZDPBJ")
            {
                Dictionary.Add("投标报价", "Ept_Tbzj");
                return Dictionary;
            }
            if ((base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLJSXMDZJYPTBZSG") || (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLJSXMDZJYPTBZSJ") || (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLJSXMDZJYPTBZKC") || (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLJSXMDZJYPTBZJL"))
            {
                Dictionary.Add("投标总价", "Ept_Tbzj");
                Dictionary.Add("投标报价", "Ept_Tbzj");
                return Dictionary;
            }
            return base.GetDictionary();
        }

        /// <summary>
        /// Checks every grid row before closing and collects all messages into one string, so every
        /// problem appears in a single box. Only when that string is empty do the DZHWCS row-count
        /// rule and the three comparisons run, and each of them can keep the dialog open.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            string msg = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                System.Data.DataRowView drv = this.dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                // A blank or whitespace-only value is an error, except when the item label
                // contains 备注. In that case a single space is stored in both the cell and the
                // bound row, so the row counts as filled and skips the number check.
                if (this.dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    if (this.dataGridView1[0, i].Value.ToString().Contains("备注"))
                    {
                        this.dataGridView1[1, i].Value = " ";
                        ((System.Data.DataRowView)this.dataGridView1.Rows[i].DataBoundItem)["value"] = " ";
                        continue;
                    }
                    string attribute = drv["Attribute"].ToString();
                    if (!string.IsNullOrEmpty(attribute))
                    {
                        // Letter-bound items get a message pointing to the letter. Any other blank
                        // gets the general fill-in message and still goes through the Type check
                        // below.
                        if (attribute.StartsWith("EP_") || attribute.StartsWith("sys_TBDW"))
                        {
                            msg += "还有未填项:" + this.dataGridView1[0, i].Value.ToString() + ",请先到投标函中填写完毕！\r\n";
                            continue;
                        }
                    }
                    msg += "还有未填项:" + this.dataGridView1[0, i].Value.ToString() + ",请先填写完毕！\r\n";
                }
                // Type "0" rows hold numbers. NumVer may rewrite value through ref and returns any
                // message. The rewritten text is written back into the cell at the end of this
                // block.
                if (drv["Type"].ToString() == "0")
                {
                    string value = this.dataGridView1[1, i].Value.ToString();
                    msg += this.NumVer(ref value, this.dataGridView1[0, i].Value.ToString());
                    // For whkcsjjl, a leading zero not followed by a point is rejected: "05" and
                    // "00.5" fail, while "0" (length 1) and "0.5" pass.
                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("whkcsjjl") && value.IndexOf("0") == 0 && value.Length > 1 && value.Substring(1, 1) != ".")
                    {
                        msg = msg + "此窗口\"" + this.dataGridView1[0, i].Value.ToString() + "\"数字类型格式不正确,请返回修改！\r\n";
                    }
                    // These two templates also limit decimal places through CheckPintNum, which
                    // only looks at Tbzj rows whose unit is 元.
                    if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BZYGGCHLDJFBXS" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BZYGGCHLDJFBWXS")
                    {
                        string xmName = this.dataGridView1[0, i].Value.ToString();
                        string attrBeiZhu = drv["AttributeBeiZhu"].ToString();
                        string keyext = drv["keyExt"].ToString();
                        string pinResult = CheckPintNum(xmName, attrBeiZhu, value, keyext);
                        if (!string.IsNullOrEmpty(pinResult))
                        {
                            msg += $"{pinResult}\r\n";
                        }
                    }
                    this.dataGridView1[1, i].Value = value;
                }
            }
            if (!string.IsNullOrEmpty(msg))
            {
                MsgBox.ShowInformation(msg);
                return;
            }
            // Because Load removed at most one empty DZHWCS row, two rows here mean both price and
            // rate were entered, which blocks closing. One row only shows a reminder and then
            // continues.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DZHWCS")
            {
                if (this.dataGridView1.Rows.Count == 2)
                {
                    MsgBox.ShowInformation("报价和费率只能填写其中一个，\r\n请核对此标段报价信息的填写要求！");
                    return;
                }
                if (this.dataGridView1.Rows.Count == 1)
                {
                    MsgBox.ShowInformation("友情提示：请不要忘记是否已按照此标段要求填写了报价信息！");
                }
            }
            // The comparisons run in this order, and any one returning false stops here with the
            // dialog still open. CompareTBBJ and CompareTBBJQD first show their own list of
            // mismatches.
            if (!this.CompareTBBJ())
            {
                return;
            }
            if (!this.CompareTBBJQD())
            {
                return;
            }
            if (!this.CompareXMJL())
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Only LXZDPBJ, BZYGGKZBHWFB and area DQ_ZTWZGJZB are handled here: BZYGGKZBHWFB passes at
        /// once, and every other case uses the base check. A row is compared with the letter page
        /// when its Attribute is empty or contains neither EP nor SYS_ (ignoring case), and with
        /// the XML list otherwise. All mismatches are gathered into one message.
        /// </summary>
        public override bool CompareTBBJ()
        {
            //投标报价与《投标函》比对，金额只比对单位为元的
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("LXZDPBJ") || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("BZYGGKZBHWFB") || base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_ZTWZGJZB")
            {
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("BZYGGKZBHWFB"))
                {
                    return true;
                }
                
                System.Xml.XmlDocument XML = null;
                WebBrowser TBDocment = null;
                string AttributeValue = "";
                string MsgAll = "";
                System.Collections.Generic.Dictionary<string, string[]> Dictionary = GetQDHashTable();
                foreach (System.Data.DataRowView dr in this.KBYLB.DefaultView)
                {
                    string attribute = dr["Attribute"].ToString();
                    string attributeBeiZhu = dr["AttributeBeiZhu"].ToString();
                    string value = dr["value"].ToString();
                    string key = dr["Key"].ToString();
                    //比对金额“元”
                    if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_ZTWZGJZB")
                    {
                        string keyExt = dr["keyExt"].ToString();
                        // In that area, Tbzj rows whose unit is not 元 are skipped; for example, a
                        // row with unit % is never compared.
                        if (attributeBeiZhu.ToLower() == "tbzj" && keyExt != "元")
                        {
                            continue;
                        }
                    }
                    if (string.IsNullOrEmpty(attribute) || !attribute.ToUpper().Contains("EP") && !attribute.ToUpper().Contains("SYS_"))
                    {
                        if (TBDocment == null)
                        {
                            //获取投标函
                            System.Data.DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                            if (dv.Count == 0)
                            {
                                dv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                            }
                            // With no letter to read, or a letter whose DisplayType is "25", the
                            // whole check passes.
                            if (dv.Count == 0 || dv[0][2].ToString() == "25")
                            {
                                return true;
                            }
                            string htmlfile = this.TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(htmlfile))
                            {
                                this.TBContext.CopyTempCtyle();
                                TBDocment = new WebBrowser();
                                this.webBrowser1.Url = new Uri(htmlfile);
                                while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    Application.DoEvents();
                                }
                            }
                        }
                        if (this.webBrowser1.Document != null)
                        {
                            string attr = "";
                            // Tbzj rows look up the id registered for 投标报价, and other rows the id
                            // for their own key. If there is no id, or the area is DQ_ZTWZGJZB and
                            // the element is absent from the page, the row is skipped.
                            if (attributeBeiZhu.Equals("Tbzj"))
                            {
                                attr = base.GetHtmlAttribute("投标报价");
                            }
                            else
                            {
                                attr = base.GetHtmlAttribute(key);
                            }
                            if (!string.IsNullOrEmpty(attr) && !(this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_ZTWZGJZB" && this.webBrowser1.Document.GetElementById(attr) == null))
                            {
                                AttributeValue = ComFunction.GetHtmlValue(this.webBrowser1.Document, attr);
                            }
                            else
                            {
                                continue;
                            }
                        }
                        // This is an exact string comparison: "1000" against "1000.00" counts as a
                        // mismatch and is reported with both values.
                        if (AttributeValue != value)
                        {
                            MsgAll = MsgAll + key + "与投标函中的不一致\r\n";
                            MsgAll = MsgAll + "标书信息确认：" + value + "\r\n";
                            MsgAll = MsgAll + "投标函：" + AttributeValue + "\r\n";
                        }
                    }
                    else if (attribute.ToUpper().Contains("EP") || attribute.ToUpper().Contains("SYS_"))
                    {
                        if (XML == null)
                        {
                            string fileName = "";
                            // The list file is requested for the highest ZBDYTimes in TBFiles. If
                            // it is missing, DialogResult is set to OK and the check passes.
                            int MaxTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                            byte[] fileContent = TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName, MaxTimes);
                            if (fileContent == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return true;
                            }
                            string templatePath = TBContext.TemplateTmpPath;
                            if (System.IO.File.Exists(templatePath + "\\" + fileName))
                            {
                                System.IO.File.Delete(templatePath + "\\" + fileName);
                            }
                            System.IO.File.WriteAllBytes(templatePath + "\\" + fileName, fileContent);
                            XML = new System.Xml.XmlDocument();
                            XML.Load(templatePath + "\\" + fileName);
                        }
                        // Rows with sys_ attributes are not compared against the list, and EP rows
                        // are compared only when their key is in the GetQDHashTable map. This
                        // lookup uses the key alone, unlike CompareTBBJQD, which tries
                        // AttributeBeiZhu first.
                        if (!attribute.Contains("sys_"))
                        {
                            if (Dictionary.ContainsKey(key))
                            {
                                AttributeValue = base.GetQDAttributeValue(key, XML, Dictionary[key]);
                                if (AttributeValue != value)
                                {
                                    MsgAll = MsgAll + key + "与清单中的不一致\r\n";
                                    MsgAll = MsgAll + "标书信息确认：" + value + "\r\n";
                                    MsgAll = MsgAll + "清单：" + AttributeValue + "\r\n";
                                }
                            }
                        }

                    }
                    else
                    {
                        return false;
                    }
                }
                if (MsgAll != "")
                {
                    MsgBoxA.ShowInformation(MsgAll);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return base.CompareTBBJ();
        }

        /// <summary>
        /// Compares KBYLB values with the XML list. Three kinds of rows are skipped: rows
        /// CheckKBYLBDW marks, Tbzj rows not in 元, and rows whose AttributeBeiZhu and key both miss
        /// the map. Mismatches are listed with their unit; for example, value 1000 with unit 元
        /// against 1200 in the list adds 标书信息确认：1000元 and 清单：1200元.
        /// </summary>
        public bool CompareTBBJQD()
        {
            //该地区不参与2702的比对
            if (base.TBContext.BasicDB.XSDCheckArea.Equals("413"))
            {
                return true;
            }

            System.Xml.XmlDocument XML = null;
            string AttributeValue = "";
            string MsgAll = "";
            System.Collections.Generic.Dictionary<string, string[]> Dictionary = GetQDHashTable();
            // The TBQDFile project info decides both how the list file is unpacked below and which
            // map GetQDHashTable builds.
            string projecttype = TBContext.ProjectFileInfo.GetProjectInforEx("TBQDFile");
            foreach (System.Data.DataRowView dr in this.KBYLB.DefaultView)
            {
                if (!CheckKBYLBDW(dr["keyExt"].ToString(), dr["AttributeBeiZhu"].ToString(), dr["Key"].ToString()))
                {
                    string attribute = dr["Attribute"].ToString();
                    string attributeBeiZhu = dr["AttributeBeiZhu"].ToString();
                    string value = dr["value"].ToString();
                    string key = dr["Key"].ToString();
                    string unit = dr["keyExt"].ToString();

                    //比对金额“元”
                    if (attributeBeiZhu.ToLower() == "tbzj" && unit != "元")
                    {
                        continue;
                    }
                    if (XML == null)
                    {
                        string fileName = "";
                        int MaxTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                        byte[] fileContent = TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName, MaxTimes);
                        // With no list file there is nothing to compare, so the check passes.
                        if (fileContent == null)
                        {
                            return true;
                        }
                        string templatePath = TBContext.TemplateTmpPath;
                        if (System.IO.File.Exists(templatePath + "\\" + fileName))
                        {
                            System.IO.File.Delete(templatePath + "\\" + fileName);
                        }
                        System.IO.File.WriteAllBytes(templatePath + "\\" + fileName, fileContent);
                        XML = new System.Xml.XmlDocument();
                        // The file format follows the TBQDFile project type. calmerix is a zip and
                        // jssltb is a packed archive. Otherwise the file is zlib-compressed or
                        // plain XML.
                        if (projecttype.ToLower().Equals("calmerix"))
                        {
                            XZipHelper xZipHelper = new XZipHelper();
                            // The zip is extracted into the template path. If the extracted file
                            // is absent, the list is fetched again from the TBFileForm row with
                            // DisplayType '3' and unzipped; with no such row, the check passes.
                            string newFilename = xZipHelper.UnZip(templatePath + "\\" + fileName, TBContext.GetTemplatePath());
                            if (!System.IO.File.Exists(newFilename))
                            {   //直接再拉一次QD文件
                                var dv = TBContext.ProjectFileInfo.ExecuteDataView("select filename,filecatalog from tbfileform  where displaytype='3'", null);
                                if (dv.Count==0)
                                {
                                    return true;
                                }
                                string qdfile = TBContext.ProjectFileInfo.GetFile(dv[0]["filename"].ToString(),
                                        dv[0]["filecatalog"].ToString(), "0", true, 0);
                                newFilename = xZipHelper.UnZip(qdfile, TBContext.GetTemplatePath());
                            }
                            XML.Load(newFilename);
                        }
                        else if (projecttype.ToLower().Equals("jssltb"))
                        {
                            string newFilename = XEQDHelper.UnzipCYNONEX(templatePath + "\\" + fileName, TBContext.GetTemplatePath());
                            XML.Load(XEQDHelper.GetJSSLFileName(newFilename, ".xml"));

                        }
                        else if (XEQDHelper.IsZlibFile(templatePath + "\\" + fileName))
                        {
                            // Decompresses into a new GUID-named file under tmp, so repeated
                            // checks do not collide. A decompression exception is ignored, and
                            // Load then reads whatever is at that path.
                            string z_newFilename = TBContext.GetTemplatePath() + "\\tmp\\" + Guid.NewGuid().ToString() + "QD.xml";
                            try
                            {
                                DelSole.DotZLibCompressor.DotZLib.Decompress(templatePath + "\\" + fileName, z_newFilename);
                            }
                            catch (Exception)
                            {
                            }
                            XML.Load(z_newFilename);
                        }
                        else
                        {
                            XML.Load(templatePath + "\\" + fileName);
                        }
                    }
                    if (!attribute.Contains("sys_"))
                    {
                        // AttributeBeiZhu is tried before key, so both key styles from
                        // GetQDHashTable can match. XMType 1 areas mostly use codes such as Tbzj,
                        // while XMType 2 and 3 use labels such as 投标总价.
                        if (Dictionary.ContainsKey(attributeBeiZhu))
                        {
                            AttributeValue = base.GetQDAttributeValue(key, XML, Dictionary[attributeBeiZhu]);
                            if (AttributeValue != value)
                            {
                                MsgAll += $"{key}与清单中的不一致\r\n";
                                MsgAll += $"标书信息确认：{value}{unit}\r\n";
                                MsgAll += $"清单：{AttributeValue}{unit}\r\n";
                            }
                        }
                        else if (Dictionary.ContainsKey(key))
                        {
                            AttributeValue = base.GetQDAttributeValue(key, XML, Dictionary[key]);
                            if (AttributeValue != value)
                            {
                                MsgAll += $"{key}与清单中的不一致\r\n";
                                MsgAll += $"标书信息确认：{value}{unit}\r\n";
                                MsgAll += $"清单：{AttributeValue}{unit}\r\n";
                            }
                        }
                    }
                }

            }
            if (MsgAll != "")
            {
                MsgBoxA.ShowInformation(MsgAll);
                return false;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Builds a map from an item code or label to a pair: the node path in the list XML and the
        /// attribute to read there. A calmerix or jssltb project type returns a one-entry map at
        /// once. Otherwise the entries depend on XMType and BiaoDuanType together with
        /// XSDCheckArea, and a combination that matches nothing returns an empty map, so no list
        /// comparison happens.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<string, string[]> GetQDHashTable()
        {
            System.Collections.Generic.Dictionary<string, string[]> Dictionary = new System.Collections.Generic.Dictionary<string, string[]>();
            string projecttype = this.TBContext.ProjectFileInfo.GetProjectInforEx("TBQDFile");
            if (projecttype.ToLower().Equals("calmerix"))
            {
                Dictionary.Add("Tbzj", new string[] { "ConstructionProject/TotalCosts/CostItem", "Total" });
                return Dictionary;
            }
            if (projecttype.ToLower().Equals("jssltb"))
            {
                Dictionary.Add("Tbzj", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                return Dictionary;
            }

            // Dictionary.Add throws on a repeated key. An area or project type added in this
            // branch must therefore not also match another block that adds the same key.
            if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
            {
                //比对投标总价
                if (base.TBContext.BasicDB.XSDCheckArea == "180" || base.TBContext.BasicDB.XSDCheckArea == "145" || base.TBContext.BasicDB.XSDCheckArea == "147" || base.TBContext.BasicDB.XSDCheckArea == "269"
                        || base.TBContext.BasicDB.XSDCheckArea == "252" || base.TBContext.BasicDB.XSDCheckArea == "284" || base.TBContext.BasicDB.XSDCheckArea == "243" || base.TBContext.BasicDB.XSDCheckArea == "163"
                        || base.TBContext.BasicDB.XSDCheckArea == "259" || base.TBContext.BasicDB.XSDCheckArea == "420" || base.TBContext.BasicDB.XSDCheckArea == "356" || base.TBContext.BasicDB.XSDCheckArea == "355" || base.TBContext.BasicDB.XSDCheckArea == "533" || base.TBContext.BasicDB.XSDCheckArea == "528")
                {
                    Dictionary.Add("Tbzj", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                }


                if (base.TBContext.BasicDB.XSDCheckArea == "234")
                {
                    Dictionary.Add("Tbzj", new string[] { "工程项目/工程项目投标信息表", "投标总价小写" });
                    Dictionary.Add("Gq", new string[] { "工程项目/工程项目投标信息表", "工期" });
                    Dictionary.Add("Zlcn", new string[] { "工程项目/工程项目投标信息表", "质量承诺" });
                    Dictionary.Add("Tbbzj", new string[] { "工程项目/工程项目投标信息表", "投标保证金" });
                    Dictionary.Add("Zl", new string[] { "工程项目/工程项目投标信息表", "质量承诺" });
                    Dictionary.Add("Bzj", new string[] { "工程项目/工程项目投标信息表", "投标保证金" });
                    Dictionary.Add("Xmjl", new string[] { "工程项目/工程项目投标信息表", "项目经理或注册建造师" });
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "264" || base.TBContext.BasicDB.XSDCheckArea == "333")
                {
                    Dictionary.Add("Tbzj", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                    Dictionary.Add("Gq", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });
                    Dictionary.Add("Zlcn", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                    Dictionary.Add("Bzj", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                    Dictionary.Add("Zl", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "183")
                {
                    Dictionary.Add("Tbzj", new string[] { "浙江省建设工程计价成果文件数据标准/建设项目投标报价信息表", "投标总价" });
                    Dictionary.Add("Gq", new string[] { "浙江省建设工程计价成果文件数据标准/建设项目投标报价信息表", "工期" });
                    Dictionary.Add("Zlcn", new string[] { "浙江省建设工程计价成果文件数据标准/建设项目投标报价信息表", "质量承诺" });
                    Dictionary.Add("Bzj", new string[] { "浙江省建设工程计价成果文件数据标准/建设项目投标报价信息表", "投标保证金" });
                    Dictionary.Add("Xmjl", new string[] { "浙江省建设工程计价成果文件数据标准/建设项目投标报价信息表", "项目经理或注册建造师" });
                    Dictionary.Add("Zl", new string[] { "浙江省建设工程计价成果文件数据标准/建设项目投标报价信息表", "质量承诺" });
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "109" || base.TBContext.BasicDB.XSDCheckArea == "134" || base.TBContext.BasicDB.XSDCheckArea == "223")
                {
                    Dictionary.Add("Tbzj", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                    Dictionary.Add("Gq", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });
                    Dictionary.Add("Zlcn", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                    Dictionary.Add("Bzj", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                    Dictionary.Add("Xmjl", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" });
                    Dictionary.Add("Zl", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "173")
                {
                    Dictionary.Add("Tbzj", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                    Dictionary.Add("Gq", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });
                    Dictionary.Add("Zlcn", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                    Dictionary.Add("Bzj", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "351" ||
                     projecttype.ToLower().Equals("sxgltb") ||
                         base.TBContext.BasicDB.XSDCheckArea == "247" ||
                            projecttype.ToLower() == "nxgltb"
                            || (((base.TBContext.BasicDB.XSDCheckArea == "0" || base.TBContext.BasicDB.XSDCheckArea == "315") && projecttype.ToLower() == "jltbx")))
                {
                    Dictionary.Add("Tbzj", new string[] { "JingJiBiao", "Tbzj" });
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "289" || base.TBContext.BasicDB.XSDCheckArea == "115" || base.TBContext.BasicDB.XSDCheckArea == "475"|| base.TBContext.BasicDB.XSDCheckArea == "490")
                {
                    Dictionary.Add("Tbzj", new string[] { "建设项目/投标信息表", "总报价" });
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "148" ||
                     base.TBContext.BasicDB.XSDCheckArea == "242")
                {
                    Dictionary.Add("Tbzj", new string[] { "清单计价文件/工程描述/工程投标信息/投标总价", "" });
                    
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "352")
                {
                    Dictionary.Add("Tbzj", new string[] { "湖南建设工程造价电子数据标准/项目工程/工程项目标段概况/投标信息", "投标总价元" });
                    
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "251")
                {
                    Dictionary.Add("Tbzj", new string[] { "建设项目/投标信息", "投标总价" });
                    
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "93")
                {
                    Dictionary.Add("Tbzj", new string[] { "建设项目/投标信息", "投标总价" });
                    Dictionary.Add("Gq", new string[] { "建设项目/投标信息", "投标工期" });
                    Dictionary.Add("Zlcn", new string[] { "建设项目/投标信息", "质量承诺" });
                    Dictionary.Add("Bzj", new string[] { "建设项目/投标信息", "投标保证金" });
                    Dictionary.Add("Xmjl", new string[] { "建设项目/投标信息", "项目经理" });
                }
                if (base.TBContext.BasicDB.XSDCheckArea == "257")
                {
                    Dictionary.Add("Tbzj", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                    Dictionary.Add("Gq", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });
                    Dictionary.Add("Zlcn", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                    Dictionary.Add("Bzj", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                    Dictionary.Add("Xmjl", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" });
                }

                if (base.TBContext.BasicDB.XSDCheckArea == "222" || base.TBContext.BasicDB.XSDCheckArea == "362")
                {
                    Dictionary.Add("Tbzj", new string[] { "经济标/投标信息", "投标总价" });
                }

                // Area 522 keys its entry by the label 投标总价 instead of a code, so CompareTBBJQD
                // matches it through the key lookup rather than through AttributeBeiZhu.
                if (base.TBContext.BasicDB.XSDCheckArea == "522")
                {
                    Dictionary.Add("投标总价", new string[] { "清单计价文件/工程描述/工程投标信息/投标总价", "" });
                }
            }
            else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" && base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
            {
                // XMType 2 uses label keys. Area 295 reads one total under JingJiBiao/TouBiaoXx,
                // while other areas read four items directly under JingJiBiao.
                if (base.TBContext.BasicDB.XSDCheckArea == "295")
                {
                    Dictionary.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                }
                else
                {
                    Dictionary.Add("投标总价", new string[] { "JingJiBiao", "Tbzj" });
                    Dictionary.Add("工期", new string[] { "JingJiBiao", "Gq" });
                    Dictionary.Add("项目经理", new string[] { "JingJiBiao", "Xmjl" });
                    Dictionary.Add("投标保证金", new string[] { "JingJiBiao", "Tbbzj" });
                }
            }
            else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
            {
                // XMType 3 follows the same pattern: area 259 is keyed by code, and other areas
                // use five labels under JingJiBiao/TouBiaoXx.
                if (base.TBContext.BasicDB.XSDCheckArea == "259")
                {
                    Dictionary.Add("Tbzj", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                }
                else
                {
                    Dictionary.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                    Dictionary.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });
                    Dictionary.Add("项目经理", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" });
                    Dictionary.Add("质量承诺", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                    Dictionary.Add("投标保证金", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                }
            }
            return Dictionary;
        }
        /// <summary>
        /// Returns true for rows CompareTBBJQD should skip. For NXXEFWSGFB, XJXEFWSGFB and
        /// BZBDZJYSG, that is a Tbzj row with unit %. For JTTYFBWQD and JTTYFBYQD, it is a Tbzj row
        /// with unit % or key 投标单价. For example, under JTTYFBWQD, DW "%" with AttributeBeiZhu
        /// "Tbzj" gives true, and DW "元" with key 投标总价 gives false. Every other template returns
        /// false.
        /// </summary>
        public bool CheckKBYLBDW(string DW, string AttributeBeiZhu, string KeyName)
        {
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("NXXEFWSGFB") || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("XJXEFWSGFB") || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("BZBDZJYSG"))
            {

                if (DW.Equals("%") && AttributeBeiZhu.ToLower().Equals("tbzj"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JTTYFBWQD") || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JTTYFBYQD"))
            {
                if (DW.Equals("%") || KeyName == "投标单价")
                {
                    if (AttributeBeiZhu.ToLower().Equals("tbzj"))
                        return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Searches forms for an element id's value: files named like 响应函, or like 投标函 for
        /// AQSFJCSGFB. Each file whose DisplayType is not "25" is loaded into its own new
        /// WebBrowser and waited on. The first non-empty value ends the search, and if none is
        /// found the result is empty.
        /// </summary>
        public string GetValue(string attribute)
        {
            string value = "";
            System.Data.DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%响应函%'", null);
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AQSFJCSGFB")
            {
                dv = base.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
            }
            if (dv.Count == 0)
            {
                return "";
            }
            foreach (System.Data.DataRowView item in dv)
            {
                if (item["DisplayType"].ToString() == "25")
                    continue;
                WebBrowser TBDocment = new WebBrowser();
                string htmlfile = base.TBContext.ProjectFileInfo.GetFile(item["FileName"].ToString(), item["FileCatalog"].ToString(), true);
                if (!string.IsNullOrEmpty(htmlfile))
                {
                    TBContext.CopyTempCtyle();
                    TBDocment.Url = new Uri(htmlfile);
                    while (TBDocment.ReadyState != WebBrowserReadyState.Complete)
                    {
                        System.Threading.Thread.Sleep(100);
                        Application.DoEvents();
                    }
                }
                if (TBDocment.Document != null)
                {
                    value = ComFunction.GetHtmlValue(TBDocment.Document, attribute);
                }
                if (!string.IsNullOrEmpty(value))
                {
                    break;
                }
            }
            return value;
        }
        /// <summary>
        /// Returns a message when a Tbzj amount in 元 has more than two decimal places, and an empty
        /// string otherwise. Blank or unparsable text also returns empty here.
        /// </summary>
        private string CheckPintNum(string key, string attributeBeiZhu, string value, string keyExt)
        {
            //金额类型并且单位小写元的，数字校验部分小数不能超过2位。
            if (attributeBeiZhu.ToLower() != "tbzj" || keyExt != "元")
            {
                return "";
            }
            value = value.Trim();
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            // NumberStyles.Any with the invariant culture accepts thousands separators, signs and
            // currency symbols. Parsing only decides whether the check runs; the decimal places
            // are counted on the text.
            if (decimal.TryParse(value, System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out decimal number))
            {
                var realValue = value.Replace(",", "");
                int dot = realValue.IndexOf('.');
                // Example: "1,234.567" parses; removing commas gives "1234.567", the point is at
                // index 4, and 8 - 4 - 1 = 3 digits follow it, so the message is returned.
                // "1234.50" has two digits after the point and passes.
                if (dot > -1 && realValue.Length - dot - 1 > 2)
                {
                    return $"{key}小数位不能超过2位。";
                }

            }
            return "";
        }


    }
}
