/*
 * Builds and checks the bid-information table (KBYLB) that the user confirms in this dialog.
 * Values come from one of three places: the HTML bid letter loaded into webBrowser1, project
 * database tables, or an XML list file unpacked from the project. BiaoShuInfoConfirm_Load fills
 * KBYLB from saved TBYiLanBiao rows or from the default items that GetKaiBiaoInfo returns, then
 * binds it to dataGridView1. CompareTBBJ later walks the same table and collects every mismatch
 * into one message. Within a single call, each method loads the HTML page at most once, using a
 * local tbhWeb only as a loaded flag, and loads the XML file at most once into a local doc.
 */
using static TorveRex.Bizlogic.Golobal;
using TorveRex.UI.GenBiaoShu;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;


using System.Threading;
using TorveRex.Bizlogic;


namespace TorveRex.UI.MIREVEX
{
    /// <summary>
    /// MIREVEX variant of the confirm dialog; it overrides the comparison, the key map and the load
    /// handler of the GenBiaoShu base form.
    /// </summary>
    public class BiaoShuInfoConfirm : GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// Returns false after showing all collected mismatches, or at once when the total-price
        /// entry reads "0.00". It returns true when nothing differs or when the needed source file
        /// cannot be found. Rows whose Attribute is empty or lacks EP/SYS_ take the HTML/database
        /// path, and the rest take the XML list path.
        /// </summary>
        public override bool CompareTBBJ()
        {
            WebBrowser tbhWeb = null;
            XmlDocument doc = null;
            string tbhValue = "";
            string info = "";
            // Map from row key to the string array that GetQDAttributeValue needs; only keys
            // present here are checked on the XML path.
            Dictionary<string, string[]> QDHashTable = this.GetQDHashTable();

            // DefaultView is used, so any RowFilter or Sort set on KBYLB also limits which rows
            // are checked.
            foreach (DataRowView drv in this.KBYLB.DefaultView)
            {
                string attr = drv["Attribute"].ToString();
                string attrBeizhu = drv["AttributeBeiZhu"].ToString();
                string title = drv["value"].ToString();
                string key = drv["Key"].ToString();
                // The test is case-insensitive through ToUpper, so "Ept_Tbzj" ("EPT_TBZJ" contains
                // "EP") and "sys_保证金" both go to the else-if branch. Saved rows loaded with an
                // empty Attribute column come here.
                if (string.IsNullOrEmpty(attr) || !(attr.ToUpper().Contains("EP") || attr.ToUpper().Contains("SYS_")))
                {
                    // When CheckZDFB accepts the template code, only rows whose AttributeBeiZhu is
                    // "Tbzj" are checked; every other row passes without comparison.
                    if (new QUAROVOExpandMenthod().CheckZDFB(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode))
                    {
                        if (attrBeizhu.Equals("Tbzj"))
                        {
                            //界面分标获取投标函的标段报价与标段明细的值比较
                            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("Select distinct(ZiBiaoDuanNo) From EconZiBiaoDuan");
                            // The total sums TotalPrice over every EconZiBiaoDuan row, grouped by
                            // distinct ZiBiaoDuanNo. For example, section A rows of 100 and 50
                            // plus a section B row of 30 give 180.
                            decimal totalZhongBiaoMoney = 0;
                            foreach (DataRowView d in dv)
                            {
                                DataView dvzibd = TBContext.ProjectFileInfo.ExecuteDataView("Select * From EconZiBiaoDuan");
                                // Single quotes are doubled so that a section number containing a
                                // quote stays a valid RowFilter string literal.
                                dvzibd.RowFilter = "ZiBiaoDuanNo='" + d["ZiBiaoDuanNo"].ToString().Replace("'", "''") + "'";

                                foreach (DataRowView drzibd in dvzibd)
                                {
                                    // Empty prices are skipped. A non-numeric price makes
                                    // decimal.Parse throw here, outside the try below, so the
                                    // exception leaves CompareTBBJ.
                                    if (!string.IsNullOrEmpty(drzibd["TotalPrice"].ToString()))
                                        totalZhongBiaoMoney += decimal.Parse(drzibd["TotalPrice"].ToString());
                                }
                            }
                            // Convert.ToDecimal fails on non-numeric title text, and the catch
                            // then reports a mismatch. Both messages can be added in one pass, for
                            // example when title and the total are both 0.
                            try
                            {
                                if (Convert.ToDecimal(title) != totalZhongBiaoMoney)
                                {
                                    info += "投标函中标段含税报价总和与标段明细页面中的含税报价总和不一致\r\n";
                                    info += "投标函中标段含税报价总和为" + title + "\r\n";
                                    info += "标段明细页面中为" + totalZhongBiaoMoney.ToString() + "\r\n";
                                }
                                if (totalZhongBiaoMoney <= 0)
                                {
                                    info += "标段报价金额必须大于0！\r\n";
                                    info += "请检查投标函和标段明细页面所填写的标段报价金额";
                                }
                            }
                            catch
                            {
                                info += "投标函中标段含税报价总和与标段明细面中的含税报价总和不一致\r\n";
                            }
                        }
                    }
                    else
                    {
                        // The page is loaded only when tbhWeb is still null. If GetFile returns an
                        // empty name, tbhWeb stays null and the lookup runs again for the next
                        // row.
                        if (tbhWeb == null)
                        {
                            DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                            if (dv.Count == 0)
                                dv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                            // When no bid-letter form exists, or its DisplayType is "25", the
                            // method returns true at once. Remaining rows are skipped and messages
                            // already collected are dropped.
                            if (dv.Count == 0 || dv[0][2].ToString() == "25")
                            {
                                return true;
                            }

                            string fileName = this.TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                this.TBContext.CopyTempCtyle();
                                tbhWeb = new WebBrowser();
                                this.webBrowser1.Url = new Uri(fileName);
                                // Blocks the UI thread while pumping messages with DoEvents,
                                // polling every 100 ms until the document completes. There is no
                                // timeout.
                                while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                {
                                    Thread.Sleep(100);
                                    Application.DoEvents();
                                }
                            }
                        }
                        // tbhValue is shared across rows and is overwritten only here, so it keeps
                        // its previous value when Document is null.
                        if (this.webBrowser1.Document != null)
                        {
                            string htmlAttr = this.GetHtmlAttribute(key);
                            // Keys with no mapped HTML attribute skip the rest of this row,
                            // including the total-price check below.
                            if (string.IsNullOrEmpty(htmlAttr))
                                continue;
                            tbhValue = ComFunction.GetHtmlValue(this.webBrowser1.Document, htmlAttr);
                        }

                        // For "投标总价", when ProjectInforEx holds an entry, the title is also
                        // compared with the total from the sub-section quote page.
                        if (key.Equals("投标总价") && TBContext.ProjectFileInfo.ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = '投标总价'") > 0)
                        {
                            string projEx_TBZJ = TBContext.ProjectFileInfo.GetProjectInforEx("投标总价");
                            // Exact string test: a stored "0" or "0.0" does not trigger this early
                            // return.
                            if (projEx_TBZJ.Equals("0.00"))
                            {
                                MsgBox.ShowWarning("至少对一个子标段进行报价");
                                return false;
                            }
                            try
                            {
                                // Numeric comparison, so "100" and "100.00" match. If either side
                                // is not a number, the catch falls back to plain string equality.
                                if (Convert.ToDecimal(projEx_TBZJ) != Convert.ToDecimal(title))
                                {
                                    info += key + "与子标段报价页面中的投标总价不一致\r\n";
                                    info += "唱标项中" + key + "为" + title + "\r\n";
                                    info += "子标段报价页面中" + key + "为" + projEx_TBZJ + "\r\n";
                                }
                            }
                            catch
                            {
                                if (projEx_TBZJ != title)
                                {
                                    info += key + "与子标段报价页面中的投标总价不一致\r\n";
                                    info += "唱标项中" + key + "为" + title + "\r\n";
                                    info += "子标段报价页面中" + key + "为" + projEx_TBZJ + "\r\n";
                                }
                            }
                        }
                        try
                        {
                            // Same numeric-then-text comparison against the bid-letter value. An
                            // empty tbhValue fails conversion, so it only matches an empty title.
                            if (Convert.ToDecimal(tbhValue) != Convert.ToDecimal(title))
                            {
                                info += key + "与投标函中的不一致\r\n";
                                info += "唱标项中" + key + "为" + title + "\r\n";
                                info += "投标函中" + key + "为" + tbhValue + "\r\n";
                            }
                        }
                        catch
                        {
                            if (tbhValue != title)
                            {
                                info += key + "与投标函中的不一致\r\n";
                                info += "唱标项中" + key + "为" + title + "\r\n";
                                info += "投标函中" + key + "为" + tbhValue + "\r\n";
                            }
                        }
                    }
                }
                else if (attr.ToUpper().Contains("EP") || attr.ToUpper().Contains("SYS_"))
                {
                    // The list file of type "330" is fetched once per call. When there is none,
                    // the dialog is marked OK and confirmation succeeds without checking further
                    // rows.
                    if (doc == null)
                    {
                        string qdName = "";
                        byte[] qdStream = TBContext.ProjectFileInfo.GetFileByFileType("330", out qdName, 0);
                        if (qdStream == null)
                        {
                            DialogResult = DialogResult.OK;
                            return true;
                        }
                        // The bytes are written under the template path's "tmp" folder, replacing
                        // any file of the same name, and then loaded from disk.
                        string TempName = this.TBContext.GetTemplatePath() + "\\" + "tmp";
                        if (File.Exists(TempName + "\\" + qdName))
                        {
                            File.Delete(TempName + "\\" + qdName);
                        }
                        File.WriteAllBytes(TempName + "\\" + qdName, qdStream);
                        doc = new XmlDocument();
                        doc.Load(TempName + "\\" + qdName);
                    }
                    // This Contains is case-sensitive, unlike the test above, so only lowercase
                    // "sys_" attributes are excluded. The comparison is plain string equality, so
                    // "100" and "100.00" differ here.
                    if (!attr.Contains("sys_") && QDHashTable.ContainsKey(key))
                    {
                        tbhValue = this.GetQDAttributeValue(key, doc, QDHashTable[key]);
                        if (tbhValue != title)
                        {
                            info += key + "与清单中的不一致" + "\r\n";
                            info += "标书信息确认：" + title + "\r\n";
                            info += "清单：" + tbhValue + "\r\n";
                        }
                    }
                }
                else
                    return false;
            }
            // All mismatches found across rows are shown together in one message box.
            if (!string.IsNullOrEmpty(info))
            {
                MsgBox.ShowInformation(info);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Maps displayed keys to attribute names. For the three listed template codes, or any code
        /// containing "CRLZB", only the total price is mapped; every other code also maps the
        /// deposit to "sys_保证金".
        /// </summary>
        protected override Dictionary<string, string> GetDictionary()
        {
            Dictionary<string, string> hashtable = new Dictionary<string, string>();
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("hrzdzgyswmbfb")
                || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("szhrzdzlcgfb")
                || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("CRLZBWJ001")
                || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Contains("CRLZB"))
            {
                hashtable.Add("投标总价", "Ept_Tbzj");
            }
            else
            {
                hashtable.Add("投标总价", "Ept_Tbzj");
                hashtable.Add("保证金", "sys_保证金");
            }
            return hashtable;
        }


        /// <summary>
        /// Builds KBYLB, fills its values, centres the form and binds the grid. Any exception is
        /// logged, and the dialog closes with Cancel.
        /// </summary>
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            try
            {
                // Default items chosen by area, region info, section type and project type of the
                // current project.
                DataView t_tableKBInfo = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);

                // Saved rows alias mc as key and dw as keyExt. Attribute is added as an empty
                // column, so saved rows start with no attribute.
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                // Once saved rows exist, the defaults are cleared, so the default-driven loops
                // below add nothing and the saved values are shown.
                if (KBYLB.Rows.Count > 0)
                    t_tableKBInfo.Table.Rows.Clear();

                // For prequalification projects with no saved rows yet, the default items are
                // replaced by a single entry for the bidder's name.
                if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1
                    && (KBYLB.Rows.Count == 0 || (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))))
                {
                    t_tableKBInfo.Table.Rows.Clear();
                    DataRow dr10 = t_tableKBInfo.Table.NewRow();
                    // The chosen key name decides later handling: "投标单位名称" is given the attribute
                    // "sys_TBDW" in the CheckZDFB path and may fall back to the certificate unit
                    // name.
                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HRSZZBZGYS")
                        || new QUAROVOExpandMenthod().CheckZDFB(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode))
                    {
                        dr10["KeyName"] = "投标单位名称";
                        dr10["Attribute"] = "";
                    }
                    else
                    {
                        dr10["KeyName"] = "投标人名称";
                        dr10["Attribute"] = "sys_TBDW";
                    }
                    t_tableKBInfo.Table.Rows.Add(dr10);
                }

                //从模板直接加载的数据不走验证规则
                XmlDocument doc = null;
                WebBrowser tbhWeb = null;

                // A lone saved row with a blank key counts as no saved data and is removed before
                // rows are built.
                if (this.KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(this.KBYLB.Rows[0][0].ToString()))
                {
                    this.KBYLB.Rows.Clear();
                }

                // There are three paths. CheckZDFB with IsZGYS 1 builds rows from the
                // prequalification letter. CheckZDFB otherwise recomputes only the "Tbzj" rows
                // from the bid letter. Any other template builds rows from the bid letter or the
                // XML list.
                if (new QUAROVOExpandMenthod().CheckZDFB(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode))
                {
                    if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        foreach (DataRowView row in t_tableKBInfo)
                        {
                            string key = row["KeyName"].ToString();
                            string keyExt = row["keyExt"].ToString();
                            string attribute = row["Attribute"].ToString();
                            string attrPath = row["AtrrPath"].ToString();
                            string keyType = "";

                            if (row.Row.Table.Columns.Contains("KeyType"))
                                keyType = row["KeyType"].ToString();

                            string value = "";

                            if (key.Equals("投标单位名称"))
                            {
                                // Forces the name row to read "sys_TBDW" from the page even though
                                // the default row was created with an empty Attribute.
                                attribute = "sys_TBDW";
                            }
                            if (string.IsNullOrEmpty(attrPath))
                            {
                                if (string.IsNullOrEmpty(attribute))
                                {
                                    value = "r";
                                }
                                else
                                {
                                    if (tbhWeb == null)
                                    {

                                        DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                        if (dv.Count == 0)
                                            dv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%资格预审申请函%'");
                                        if (dv.Count == 0)
                                        {
                                            Log.Info("未找到默认资格预审申请函");
                                            MsgBox.ShowError("未找到资格预审申请函");
                                            DialogResult = DialogResult.Cancel;
                                            return;
                                        }

                                        string fileName = this.TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);

                                        if (!string.IsNullOrEmpty(fileName))
                                        {
                                            this.TBContext.CopyTempCtyle();
                                            tbhWeb = new WebBrowser();
                                            this.webBrowser1.Url = new Uri(fileName);
                                            while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                            {
                                                Thread.Sleep(100);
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
                            DataRow newRow = KBYLB.NewRow();
                            newRow["key"] = key;
                            newRow["Attribute"] = attribute;
                            newRow["value"] = value;
                            // When the page gives no name, the unit name from the CA certificate
                            // is used instead.
                            if (string.IsNullOrEmpty(value) && key.Equals("投标单位名称"))
                                newRow["value"] = this.TBContext.CAContext.GetCertUnitName();
                            newRow["keyExt"] = keyExt;
                            // Type is 1 when keyExt is empty and 0 otherwise.
                            newRow["Type"] = string.IsNullOrEmpty(keyExt) ? 1 : 0;
                            if (newRow.Table.Columns.Contains("AttributeBeiZhu"))
                            {
                                // keyType is empty unless the default table has a KeyType column.
                                newRow["AttributeBeiZhu"] = keyType;
                            }
                            KBYLB.Rows.Add(newRow);
                        }
                    }
                    else
                    {
                        foreach (DataRowView drv in this.KBYLB.DefaultView)
                        {
                            string key = drv["key"].ToString();
                            // Only "Tbzj" rows change in this path; other saved rows keep their
                            // stored values.
                            if (drv["AttributeBeiZhu"].ToString().Equals("Tbzj"))
                            {
                                //界面分标获取投标函的标段报价与标段明细的值比较
                                string value = "";
                                if (tbhWeb == null)
                                {
                                    DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dv.Count == 0)
                                        dv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    // Unlike CompareTBBJ, a missing letter or DisplayType "25"
                                    // cancels the dialog here instead of passing.
                                    if (dv.Count == 0 || dv[0][2].ToString() == "25")
                                    {
                                        Log.Info("未找到默认投标函节点");
                                        MsgBox.ShowError("未找到投标函，请联系系统管理员！");
                                        DialogResult = DialogResult.Cancel;
                                        return;
                                    }

                                    string fileName = this.TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(fileName))
                                    {
                                        this.TBContext.CopyTempCtyle();
                                        tbhWeb = new WebBrowser();
                                        this.webBrowser1.Url = new Uri(fileName);
                                        while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }
                                    }
                                }
                                if (this.webBrowser1.Document != null)
                                {
                                    //页面有1-x个标段报价，循环累加求和
                                    int nbiaoduancount = new QUAROVOExpandMenthod().GetBDCounts(this.TBContext.TemplateSavaPath);
                                    decimal totalbj = 0;

                                    for (int i = 0; i < nbiaoduancount; i++)
                                    {
                                        string baojia = "Ept_TaxBJ" + (i + 1).ToString();
                                        string htmvalue = ComFunction.GetHtmlValue(this.webBrowser1.Document, baojia);
                                        if (!string.IsNullOrEmpty(htmvalue))
                                            totalbj += decimal.Parse(htmvalue);
                                    }
                                    value = totalbj.ToString();
                                }
                                // If the page has no Document, the row's value becomes an empty
                                // string.
                                drv["value"] = value;
                            }
                        }
                    }
                }
                else
                {
                    foreach (DataRowView row in t_tableKBInfo)
                    {
                        string key = row["KeyName"].ToString();
                        string keyExt = row["keyExt"].ToString();
                        string attribute = row["Attribute"].ToString();
                        string attrPath = row["AtrrPath"].ToString();
                        string keyType = "";

                        if (row.Row.Table.Columns.Contains("KeyType"))
                            keyType = row["KeyType"].ToString();

                        string value = "";
                        // With no XPath, the value comes from the bid letter by attribute name.
                        // With an XPath, it comes from the XML list file.
                        if (string.IsNullOrEmpty(attrPath))
                        {
                            if (string.IsNullOrEmpty(attribute))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (tbhWeb == null)
                                {
                                    DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dv.Count == 0)
                                        dv = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    if (dv.Count == 0 || dv[0][2].ToString() == "25")
                                    {
                                        Log.Info("未找到默认投标函节点");
                                        MsgBox.ShowError("未找到投标函，请联系系统管理员！");
                                        DialogResult = DialogResult.Cancel;
                                        return;
                                    }

                                    string fileName = this.TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(fileName))
                                    {
                                        this.TBContext.CopyTempCtyle();
                                        tbhWeb = new WebBrowser();
                                        this.webBrowser1.Url = new Uri(fileName);
                                        while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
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
                            if (doc == null)
                            {
                                string qdName = "";
                                // No list file closes the dialog as OK without showing the table.
                                byte[] qdStream = TBContext.ProjectFileInfo.GetFileByFileType("330", out qdName, 0);
                                if (qdStream == null)
                                {
                                    DialogResult = DialogResult.OK;
                                    return;
                                }
                                string TempName = this.TBContext.GetTemplatePath() + "\\" + "tmp";
                                if (File.Exists(TempName + "\\" + qdName))
                                {
                                    File.Delete(TempName + "\\" + qdName);
                                }
                                File.WriteAllBytes(TempName + "\\" + qdName, qdStream);
                                doc = new XmlDocument();
                                doc.Load(TempName + "\\" + qdName);
                            }
                            // A path that matches nothing leaves newsNode null and the value empty.
                            XmlNode newsNode = doc.SelectSingleNode(attrPath);
                            // An empty attribute reads the node's inner text; otherwise it reads
                            // the named XML attribute, and a missing attribute gives "".
                            if (string.IsNullOrEmpty(attribute))
                            {
                                value = newsNode == null ? "" : newsNode.InnerText;
                            }
                            else
                            {
                                value = newsNode == null || newsNode.Attributes[attribute] == null ? "" : newsNode.Attributes[attribute].Value;
                            }
                        }
                        DataRow newRow = KBYLB.NewRow();
                        newRow["key"] = key;
                        newRow["Attribute"] = attribute;
                        newRow["value"] = value;
                        newRow["keyExt"] = keyExt;
                        newRow["Type"] = string.IsNullOrEmpty(keyExt) ? 1 : 0;
                        if (newRow.Table.Columns.Contains("AttributeBeiZhu"))
                        {
                            newRow["AttributeBeiZhu"] = keyType;
                        }
                        KBYLB.Rows.Add(newRow);
                    }
                }
                // When there is nothing to confirm, the dialog closes as OK without being shown.
                if (KBYLB.Rows.Count == 0)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                this.Visible = true;
                Rectangle screen_area = new Rectangle();
                screen_area = Screen.GetWorkingArea(this);
                // Places the form 175 px left of and 150 px above the centre of the working area.
                // On a 1920x1040 area that gives (785, 370).
                this.Location = new Point(screen_area.Width / 2 - 175, screen_area.Height / 2 - 150);

                // Only the columns defined on the grid are shown; KBYLB's extra columns stay
                // hidden.
                this.dataGridView1.AutoGenerateColumns = false;

                this.dataGridView1.DataSource = KBYLB;
                //为与唱标记录一致而写的 ，设置控件锁定
                int bForceFileEdit = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    DataRowView drv = this.dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    // StartsWith is case-sensitive, so "Ept_Tbzj" does not start with "EP_" and is
                    // still processed here.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                    {
                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            // Empty value cells are replaced with plain text-box cells, so the
                            // user can type a value when editing is allowed.
                            this.dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (bForceFileEdit == 1)
                            {
                                this.dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                            }
                            else
                            {
                                this.dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                // Editable empty cells are highlighted in pale yellow so the user
                                // sees what still needs input.
                                this.dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors from any step above, including failed number parses and file access, end
                // up here.
                Log.Info("标书确认信息初始化失败", exception);
                MsgBox.ShowError("标书确认信息初始化失败，请联系系统管理员！");
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
