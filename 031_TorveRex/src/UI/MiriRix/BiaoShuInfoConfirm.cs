/*
 * Builds and shows a confirmation grid of key/value rows for the current project, choosing where
 * the rows come from by TBContext.DQInfo and then by the project's UseZBTempCode. Most branches
 * read template rows from TBContext.BasicDB.GetKaiBiaoInfo and saved rows from the project's
 * TBYiLanBiao table into the KBYLB field, and saved rows replace the template whenever any exist.
 * Each remaining template row gets its value from an HTML letter page loaded into a WebBrowser,
 * from an XML file extracted to the template tmp folder, or from the literal "r". KBYLB is then
 * bound to dataGridView1, and empty value cells become highlighted text cells; in most branches
 * whether the user may edit them depends on how many TBFileForm rows have DisplayType 19 or 9.
 * Branches that end with no rows set DialogResult to OK instead of showing the grid, and
 * combinations that no test accepts go to the base form's load.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alvorio.Data;
using mshtml;
using System.Threading;
using System.Xml;
using TorveRex.Bizlogic;

namespace TorveRex.UI.MiriRix
{
    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {

        /// <summary>
        /// Replaces the base load handler with one long if/else-if chain. DQInfo is tested first
        /// and, inside some regions, UseZBTempCode second. The tests mix case-sensitive comparisons
        /// such as == "DQShaoXing" and Equals("DQZhuJi") with ToLower comparisons such as "miririx"
        /// and "dqpingyang", so a region added here must be spelled the way its own test expects.
        /// Combinations that no test accepts call base.BiaoShuInfoConfirm_Load, in some places with
        /// null sender and arguments and in others with the received ones.
        /// </summary>
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            // This runs before the branch chain, so the ckbLimitNetUrl checkbox is hidden for
            // these two regions whichever branch later handles them. For every other region the
            // checkbox keeps the visibility set in the designer.
            if (TBContext.DQInfo == "DQShaoXing" || TBContext.DQInfo == "DQYueCheng")
            {
                ckbLimitNetUrl.Visible = false;

            }

            // DQInfo "00" and the template code "NoFanBenZJRA" are both compared case-sensitively.
            // A code in any other casing skips this branch and, since no later test accepts "00"
            // with it, ends in the base load.
            if (TBContext.DQInfo == "00" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("NoFanBenZJRA"))
            {
                // Template rows come back as a DataView chosen by area, region, BiaoDuanType and
                // XMType. The loop reads the columns KeyName, keyExt, Attribute and AtrrPath from
                // it, and KeyType only when that column exists, so the view must provide at least
                // the first four.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);

                // Saved rows are the TBYiLanBiao rows whose mc is neither null nor empty, with mc
                // exposed as key and dw as keyExt. These aliases are the column names the loop
                // writes to and the grid binds to, so renaming one here means changing the same
                // name in the row-building code and in the grid's designer columns.
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                // The query returns no Attribute column, so one is added before any row is built.
                // Saved rows hold DBNull there; that reads as "" in the grid loop, so a saved row
                // is never held back by an attribute-prefix test.
                KBYLB.Columns.Add("Attribute");

                // Saved rows take precedence over the template. Emptying the table behind dv means
                // the foreach adds nothing and the grid shows only what TBYiLanBiao held. Example:
                // 4 saved rows and 7 template rows give a 4-row grid with the saved values.
                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }

                // doc and web start null and are filled lazily inside the loop: doc on the first
                // row with an AtrrPath, web on the first row that needs the letter page. Neither
                // file is touched when no row needs it.
                XmlDocument doc = null;
                // This WebBrowser is never navigated. A non-null web only records that the letter
                // page is already loaded into the form's own webBrowser1, so later rows read that
                // page instead of loading it again.
                WebBrowser web = null;
                // A lone saved row with an empty key is dropped. Because dv was emptied just
                // above, nothing is rebuilt and the method ends through the no-rows exit below.
                // Example: one saved row whose key is "" yields 0 rows and DialogResult OK.
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }

                // Each template row becomes one KBYLB row. Its value comes from one of three
                // sources: the literal "r" when AtrrPath and Attribute are both empty, the letter
                // HTML page when only Attribute is set, or the XML file whenever AtrrPath is set,
                // whatever Attribute holds.
                foreach (DataRowView drv1 in dv)
                {
                    // KeyName becomes the visible key. keyExt is copied through and later decides
                    // Type, and Attribute together with AtrrPath decides where the value is looked
                    // up.
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    // KeyType is optional. When the template view lacks that column, keyType stays
                    // "" and "" is what AttributeBeiZhu receives.
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            // With neither an XML path nor an HTML attribute there is nothing to
                            // look up, so the row gets the fixed value "r". Being non-empty, that
                            // value also keeps the row's grid cell from being replaced later.
                            value = "r";
                        }
                        else
                        {
                            // web stays null until a letter page has loaded. The lookup below
                            // therefore runs once per load when it succeeds, and runs again for
                            // each later attribute row for as long as it keeps failing.
                            if (web == null)
                            {
                                // The letter page is searched first among TBFileForm rows with
                                // FileLX = 1, then by RealName in TBFiles. Only the first row of
                                // whichever query returns rows is used, and its first two columns
                                // are the name and catalog handed to GetFile.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    // The LIKE pattern has no wildcard, so this fallback matches
                                    // only a RealName exactly equal to "投标函".
                                    dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函'");

                                }
                                // When neither query returns a row, the user sees a message and
                                // Load returns at once. The grid stays unbound, DialogResult is
                                // not set, and rows already added to KBYLB are not bound to the
                                // grid.
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                // GetFile receives the name and catalog from the first result row.
                                // When it returns an empty path nothing is loaded, web stays null,
                                // and the next attribute row repeats the search.
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    // CopyTempCtyle is called before the page is opened, here and
                                    // before every other navigation in this method.
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    // The page is opened in webBrowser1, the form's own browser
                                    // control; the freshly created web object is only the marker
                                    // described above.
                                    webBrowser1.Url = new Uri(szFilePath);
                                    // Navigation is asynchronous. The loop sleeps 100 ms per pass
                                    // and calls Application.DoEvents so that the UI thread keeps
                                    // processing the messages the browser needs to reach
                                    // WebBrowserReadyState.Complete; without the message pumping
                                    // the ready state would not advance while Load is running.
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            // Document is null when no page has been opened. value then stays "",
                            // and the row reaches the grid with an empty value, where its cell is
                            // replaced with a writable one.
                            if (webBrowser1.Document != null)
                            {
                                // ComFunction.GetHtmlValue looks up keyAtr in the loaded document.
                                // In this branch every attribute-only row reads from that same
                                // page, one row after another.
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        // The XML is extracted and parsed once per load; every later row with an
                        // AtrrPath queries the same XmlDocument.
                        if (doc == null)
                        {
                            string docName = "";
                            // The highest ZBDYTimes in TBFiles is passed to GetFileByFileType
                            // together with the file type "330". The call returns the file's bytes
                            // and, through docName, the name those bytes are written under.
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            // A null result sets DialogResult to OK and returns before the grid is
                            // bound, so rows already built are never shown; a form opened with
                            // ShowDialog then closes with OK.
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The file goes into the tmp subfolder of GetTemplatePath(). Any
                            // earlier file with the same name is deleted first, then the bytes are
                            // written and loaded from that path, so the document always holds the
                            // bytes just fetched.
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            // With XmlResolver set to null, Load does not resolve external DTDs or
                            // entities the file refers to. A malformed file still makes Load throw
                            // XmlException, and nothing in this method catches it.
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        // AtrrPath is an XPath expression evaluated against the whole document.
                        // Only the first matching node is used, and an invalid expression makes
                        // SelectSingleNode throw an XPathException.
                        XmlNode node = doc.SelectSingleNode(AtrrPath);

                        // No matching node gives "". With an empty keyAtr the node's InnerText is
                        // taken; otherwise the value of the attribute named keyAtr is read from
                        // that node.
                        value = node == null ? "" : string.IsNullOrEmpty(keyAtr) ? node.InnerText : node.Attributes[keyAtr].Value;
                    }
                    // NewRow builds the row from KBYLB's own schema, so key, value, keyExt,
                    // Attribute, Type and AttributeBeiZhu are all available as set up above.
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Attribute"] = keyAtr;
                    // Type is 1 when keyExt is empty and 0 otherwise. Example: a keyExt of "%"
                    // gives Type 0, an empty keyExt gives Type 1.
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    // AttributeBeiZhu receives the template's KeyType, or "" when the template
                    // view has no KeyType column.
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                // No rows means there is nothing to confirm: DialogResult becomes OK and Load
                // returns before the form is positioned or the grid bound.
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // This branch restores the window state, where the other branches set Visible to
                // true.
                this.WindowState = FormWindowState.Normal;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                // Places the top-left corner 175 px left of and 150 px above the centre of the
                // working area, using integer division. Example: a 1920 x 1040 working area gives
                // Location (785, 370).
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                // With automatic column generation off, the grid keeps the columns defined in the
                // designer; KBYLB columns that have no matching grid column are not added.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;

                // Walks the grid rows after binding. Only rows whose second column is empty are
                // changed, and filled values keep their original cells.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // dataGridView1[1, i] is the cell in column 1 of row i; a DBNull value
                    // converts to "" and counts as empty.
                    if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        // A fresh DataGridViewTextBoxCell replaces the existing cell and is made
                        // writable so the user can type the missing value. This branch applies no
                        // highlight colour and makes no exception for any attribute.
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                    }

                }
            }
            else if (TBContext.DQInfo.Equals("00") && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("RASSLGCSGFB"))
            {
                // For code "RASSLGCSGFB" the template rows come from the same call as in the
                // branch above. This branch also adds the IsZGYS bidder-name row, filters the
                // letter page by DisplayType, reads XML attributes null-safely and highlights the
                // cells it makes writable.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);

                // KBYLB is rebuilt from TBYiLanBiao each time the form loads, with the same
                // aliases the grid binds to.
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                // Once saved rows exist dv is emptied, so the foreach only runs for a row the
                // IsZGYS step below puts back.
                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                // A single saved row with a blank key counts as no saved data, so the IsZGYS row
                // below is still looked up.
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                // With IsZGYS == 1 and no saved TBYiLanBiao rows, the bidder-name row is the only
                // one looked up; saved rows are shown as they are. The row has only KeyName and
                // Attribute set, so AtrrPath and keyExt read as "". It takes the letter-page path
                // and gets Type 1.
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    // Clearing again matters only when dv still holds template rows because
                    // nothing was saved; the template set is then narrowed to the single
                    // bidder-name row.
                    dv.Table.Rows.Clear();
                    // NewRow gives a row with the view table's schema. Only KeyName and Attribute
                    // are set, so every other column is DBNull and reads as "" in the loop.
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;

                // The foreach traverses dv after all these adjustments, so it sees the full
                // template set, the single bidder-name row, or nothing.
                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // DisplayType is selected as a third column so the first result
                                // can be checked by its value below.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    // The fallback searches TBFileForm again, this time for any
                                    // FileName that contains "投标函".
                                    dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");

                                }
                                // A first result whose DisplayType reads "25" counts as no letter
                                // page: the message is shown and Load returns. Only the first row
                                // is checked, so another matching row further down the result is
                                // not tried.
                                if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                // The returned path is turned into a file Uri; the Uri constructor
                                // throws UriFormatException for a relative path, so GetFile has to
                                // return an absolute one.
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    // The same wait as in the first branch: 100 ms sleeps with
                                    // message pumping until the page reports Complete.
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            // As in the first branch, the highest ZBDYTimes in TBFiles goes with
                            // "330" to GetFileByFileType, and docName comes back through the out
                            // parameter.
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }

                            // This branch writes the extracted XML to TBContext.TemplateTmpPath
                            // instead of composing the tmp path from GetTemplatePath().
                            string tmpFile = TBContext.TemplateTmpPath;
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        // A missing node and a missing attribute both give "", so an AtrrPath or
                        // attribute name that finds nothing shows up as an empty cell instead of
                        // an exception.
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    // Type follows keyExt as before: 1 when it is empty, 0 when it holds any text.
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                // With no rows at all the dialog ends with OK and no grid is shown.
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // The form is made visible only after the no-rows exit above has been passed, so
                // it never appears with an empty grid.
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                // Example of the centring: a 1366 x 728 working area gives Location (508, 214).
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;

                // view counts TBFileForm rows with DisplayType 19 or 9, and only a count of
                // exactly 1 changes the handling below. Example: counts 0 and 2 both make empty
                // cells writable and highlighted; a count of 1 leaves them unchanged apart from
                // the new cell.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The bound DataRowView gives access to the row's Attribute value in KBYLB.
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    // Rows whose Attribute starts with "EP_" or "sys_TBDW" keep their original
                    // cell even when empty. Saved rows, whose Attribute is DBNull, always pass
                    // this test.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            // When view is 1 the replacement cell gets no ReadOnly change and no
                            // highlight; otherwise it is made writable and painted RGB(255, 251,
                            // 166).
                            if (view != 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                }
            }
            else if (TBContext.DQInfo == "DQShaoXing")
            {
                // For ShaoXing, whether a file named "投标信息一览表" exists in the template tmp folder
                // decides how saved and template rows are combined.
                string szNetUrl = TBContext.GetTemplatePath() + "\\tmp\\投标信息一览表";
                // Template rows are requested with the project's own BiaoDuanType and XMType.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);

                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");


                // With the file present the usual rules apply: saved rows replace the template, a
                // lone blank-key saved row is dropped, and IsZGYS 1 with no saved rows narrows the
                // template to the bidder-name row.
                if (File.Exists(szNetUrl))
                {
                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    // As in the "00" branch, with IsZGYS == 1 the bidder-name row is added only
                    // when there are no saved rows.
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                }
                else
                {
                    // Without the file, saved rows survive only when IsZGYS is 1; otherwise they
                    // are discarded and every template row is rebuilt. Example: IsZGYS 0 with 3
                    // saved rows and 5 template rows gives 5 rebuilt rows; IsZGYS 1 with the same
                    // data keeps the 3 saved rows.
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    else
                    {
                        // IsZGYS 1 with no saved rows also lands here. Clearing an empty KBYLB
                        // changes nothing, so all template rows are rebuilt and no bidder-name row
                        // is added.
                        KBYLB.Rows.Clear();
                    }
                }



                XmlDocument doc = null;
                WebBrowser web = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // The letter page is found the way the first branch finds it:
                                // TBFileForm with FileLX = 1 first, then an exact RealName match
                                // in TBFiles, with no DisplayType check.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    // Again no wildcard: only a RealName of exactly "投标函" matches.
                                    dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函'");

                                }
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML is written under GetTemplatePath() + "\tmp", the same folder
                            // that holds the 投标信息一览表 file tested at the top of this branch.
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        // An AtrrPath that finds no node yields "" instead of failing.
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    // Type is derived from keyExt exactly as in the other branches.
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // As in the branch above, Visible is set only after the no-rows check.
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                // Example: a 1600 x 860 working area gives Location (625, 280).
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // In this branch every empty cell outside EP_ and sys_TBDW rows becomes writable
                // and highlighted; no DisplayType count is consulted.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }

                }
            }
            else if (TBContext.DQInfo == "DQYueCheng")
            {
                // YueCheng checks two files in the template tmp folder, "投标一览表" and "投标信息一览表".
                string szSummeryTableFileUrl = TBContext.GetTemplatePath() + "\\tmp\\投标一览表";
                string szNetUrl = TBContext.GetTemplatePath() + "\\tmp\\投标信息一览表";
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);

                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");
                // Either file is enough for the usual saved-over-template rules. Example: only
                // 投标一览表 present takes this path; neither present leads to the else branch, where
                // IsZGYS 1 keeps saved rows and any other case rebuilds from the template.
                if (File.Exists(szSummeryTableFileUrl) || File.Exists(szNetUrl))
                {
                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                }
                else
                {
                    // Without either file, saved rows are kept only for IsZGYS 1; in every other
                    // case KBYLB is cleared and the template rows are rebuilt.
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    else
                    {
                        KBYLB.Rows.Clear();
                    }
                }

                XmlDocument doc = null;
                WebBrowser web = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // Letter-page search as in ShaoXing: FileLX = 1 in TBFileForm
                                // first, then an exact RealName of "投标函" in TBFiles.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函'");

                                }
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    // CopyTempCtyle runs right before navigation, once per
                                    // successful page load.
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            // Every attribute-only row reads from the single page loaded for the
                            // first such row.
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp" with the name returned
                            // in docName.
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        // Only the first node matching AtrrPath is read.
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    // New rows are appended after any saved rows still in KBYLB.
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // Visible is set after the empty-result exit.
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                // Example: a 1280 x 984 working area gives Location (465, 342).
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;

                // As in ShaoXing, empty cells outside EP_ and sys_TBDW rows always become writable
                // and highlighted, with no DisplayType count.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }

                }
            }
            else if (TBContext.DQInfo.ToLower() == "miririx")
            {
                // dv is first loaded with the project's own BiaoDuanType. The chain below can
                // replace it by passing a fixed BiaoDuanType argument or the template code
                // instead, so at most one replacement is used and codes not listed keep the first
                // result.
                DataView dv = null;
                dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                // These comparisons lowercase both sides, so the codes match in any casing. The
                // pair "ZJGLJLZBWJ"/"ZJSYJLZBWJ" further down uses Equals and must match exactly.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJJSDX".ToLower())
                {
                    // "ZJJSDX" passes the fixed argument "5" instead of the project's
                    // BiaoDuanType; the codes below map to fixed arguments "6" to "13" in the same
                    // way.
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "5", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJHWZBWJ".ToLower())
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "6", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSGLSGSFWB".ToLower())
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "7", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSJZBWJ".ToLower())
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "8", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJPPPZBWJ".ToLower())
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "9", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSJGCPPP(SXF)".ToLower() || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSJGCPPP".ToLower())
                {
                    // Both "ZJSJGCPPP(SXF)" and "ZJSJGCPPP" map to the same argument "10".
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "10", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJGLJCZBWJ".ToLower())
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "11", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJGLJLZBWJ") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJSYJLZBWJ"))
                {
                    // These two codes are compared with case-sensitive Equals, unlike their
                    // neighbours, and share the argument "12".
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "12", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "YZJGLJL".ToLower())
                {
                    // "YZJGLJL" passes its own template code as the BiaoDuanType argument.
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSLSG（XML）".ToLower())
                {
                    // Reached for "ZJSLSG（XML）" in any casing. The parentheses in that literal are
                    // full-width characters, which ToLower leaves as they are, so a code written
                    // with ASCII parentheses does not match.
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "13", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                // The saved-rows query and the added Attribute column are the same as in every
                // other branch.
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                // Saved rows again replace the template set when at least one exists.
                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                // A single saved row with a blank key counts as no saved data, so the IsZGYS row
                // below is still looked up.
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                // The bidder-name row is added only when nothing was saved.
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    // For "ZGYSWJ" the bidder-name row gets an empty Attribute, so with no
                    // AtrrPath it takes the literal "r" instead of reading the letter page; every
                    // other code gives it "sys_TBDW".
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZGYSWJ".ToLower())
                        row["Attribute"] = "";
                    else
                        row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;

                // Inside this loop web can be reset and reloaded on individual rows, depending on
                // the template code and the attribute.
                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    // Rows with an AtrrPath skip all page handling and go to the XML branch
                    // further down.
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            // For these two codes certain attributes load a specific page into
                            // webBrowser1 on every row that needs them, each time resetting web
                            // first, instead of relying on one page for the whole loop.
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSGLSGSFWB".ToLower() || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSJGCPPP(SXF)".ToLower())
                            {
                                // "Ept_Zlmb", "Ept_Gq" and "sys_TBDW" read from the first TBFiles
                                // entry whose RealName starts with "投标函及投标函附录".
                                if (keyAtr == "Ept_Zlmb" || keyAtr == "Ept_Gq" || keyAtr == "sys_TBDW")
                                {
                                    web = null;
                                    // The trailing % makes this a prefix match on RealName.
                                    DataView dvTBFileForm1 = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函及投标函附录%'");
                                    if (dvTBFileForm1.Count == 0)
                                    {
                                        MessageBox.Show("未找到投标函及投标函附录");
                                        // A missing page shows its own message and ends Load
                                        // without binding the grid.
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm1[0][0].ToString(), dvTBFileForm1[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        // web is set once the path exists, so the generic lookup
                                        // further down is skipped for this row.
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }

                                }
                                // "EP_MultiDW" uses the same page, but only for "ZJSJGCPPP(SXF)";
                                // for "ZJSGLSGSFWB" that attribute reads whichever page is already
                                // loaded or, when none is, the FileLX = 1 page from the generic
                                // lookup below.
                                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSJGCPPP(SXF)".ToLower() && keyAtr == "EP_MultiDW")
                                {
                                    web = null;
                                    // Same prefix search as for the three attributes above.
                                    DataView dvTBFileForm2 = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '投标函及投标函附录%'");
                                    if (dvTBFileForm2.Count == 0)
                                    {
                                        MessageBox.Show("未找到投标函及投标函附录");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm2[0][0].ToString(), dvTBFileForm2[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }

                                }
                                // "Ept_Tbzj" reads the page of the first TBFileForm row with
                                // FileLX = 1. An empty result shows "未找到投标函" with no fallback
                                // query.
                                if (keyAtr == "Ept_Tbzj")
                                {
                                    web = null;
                                    // This uses TBFileForm where the other two cases use TBFiles,
                                    // so its first two columns are FileName and FileCatalog.
                                    DataView dvTBFileForm1 = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm1.Count == 0)
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm1[0][0].ToString(), dvTBFileForm1[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }

                                }

                            }
                            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGLJCZBWJ")
                            {
                                // For "ZJGLJCZBWJ" every attribute row reloads a page: "Ept_Xmjl"
                                // and "sys_TBDW" from the first TBFiles entry containing "投标函",
                                // anything else from the first containing "报价函". web is set after
                                // each load, so the generic lookup is skipped whenever GetFile
                                // returned a path.
                                if (keyAtr == "Ept_Xmjl" || keyAtr == "sys_TBDW")
                                {
                                    web = null;
                                    // A RealName such as "投标函及投标函附录" also matches "%投标函%"; only
                                    // the first row of the result is used.
                                    DataView dvTBFileForm2 = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%投标函%'");
                                    if (dvTBFileForm2.Count == 0)
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm2[0][0].ToString(), dvTBFileForm2[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                else
                                {
                                    web = null;
                                    // Every attribute other than the two above looks in the first
                                    // TBFiles entry containing "报价函".
                                    DataView dvTBFileForm2 = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%报价函%'");
                                    if (dvTBFileForm2.Count == 0)
                                    {
                                        MessageBox.Show("未找到报价函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm2[0][0].ToString(), dvTBFileForm2[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }

                            }
                            // For these three codes web is cleared, so every attribute row goes
                            // through the lookup below and reloads its page.
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJGLJLZBWJ") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJSYJLZBWJ") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("YZJGLJL"))
                            {
                                web = null;
                            }
                            // Loads the FileLX = 1 page when no page is current. For codes not
                            // singled out above this happens once, on the first attribute row, and
                            // later rows read the same page; codes "ZJSGLSGSFWB" and
                            // "ZJSJGCPPP(SXF)" reach it only for attributes their own cases did
                            // not load.
                            if (web == null)
                            {
                                // The FileLX = 1 query always runs first, whatever the code.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                // Only the three codes above get a TBFiles fallback when FileLX =
                                // 1 finds nothing: "Ept_Tbzj" rows look for "报价函", all others for
                                // "投标函". Other codes show the message at once.
                                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJGLJLZBWJ") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJSYJLZBWJ") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("YZJGLJL"))
                                {
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        if (keyAtr.Equals("Ept_Tbzj"))
                                        {
                                            dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%报价函%'");
                                        }
                                        else
                                        {
                                            dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%投标函%'");

                                        }
                                    }
                                }
                                // Whichever query was used, an empty result ends Load with
                                // "未找到投标函".
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            // Reads from whatever page webBrowser1 currently shows. For the codes
                            // with per-attribute loading above that page can change between rows,
                            // so each attribute is read from the page loaded for it.
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                            // For both PPP codes an empty "EP_MultiDW" value is replaced with "无"
                            // ("none"), so that row reaches the grid with text in it.
                            if ((TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSJGCPPP(SXF)".ToLower() || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSJGCPPP".ToLower()) && (keyAtr == "EP_MultiDW" && string.IsNullOrEmpty(value)))
                            {
                                value = "无";
                            }
                        }


                    }
                    else
                    {
                        // XML rows work as in the other branches: the file is fetched and parsed
                        // once, then queried per row.
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp".
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        // Only the first node matching AtrrPath is used.
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    // The row is filled after the value has been worked out; the "项目经理" row can
                    // still have its value replaced below.
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["Attribute"] = keyAtr;
                    // For these five codes, compared in lowercase, the row named "项目经理" gets the
                    // literal "r" in place of whatever was read; all other rows keep the value
                    // read above.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSLSG".ToLower() || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSGZBWJ".ToLower() || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSJSZLH".ToLower() || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSGZBDT".ToLower() || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "ZJSGZBSYWJ".ToLower())
                    {
                        if (newProjectKey["key"].ToString() == "项目经理")
                        {
                            newProjectKey["value"] = "r";
                        }
                        else
                        {
                            newProjectKey["value"] = value;
                        }
                    }
                    else
                    {
                        if (newProjectKey["key"].ToString() == "项目经理")
                        {
                            // For every other code the "项目经理" row takes the result of GetXmjl(),
                            // called once for each such row.
                            newProjectKey["value"] = GetXmjl();
                        }
                        else
                        {
                            newProjectKey["value"] = value;
                        }
                    }
                    newProjectKey["keyExt"] = key1;


                    // Type is 1 when keyExt is empty and 0 otherwise, as in every branch.
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                // No rows ends the dialog with OK before anything is shown.
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // The form appears only once at least one row exists.
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                // Example: a 2560 x 1400 working area gives Location (1105, 550).
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;

                // view is the number of TBFileForm rows with DisplayType 19 or 9; only a value of
                // exactly 1 makes new cells read-only.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    // NortaZa also keeps every Ept_ row closed, alongside EP_ and sys_TBDW.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("Ept_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            // Here view == 1 sets the replacement cell read-only, and every other
                            // count makes it writable.
                            if (view == 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            }

                            // The highlight is applied whether the replacement cell ended up
                            // writable or read-only.
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                }
            }
            else if (TBContext.DQInfo.ToLower() == "dqpingyang")
            {
                // Pingyang has two dedicated codes, each ending in an explicit return; every other
                // Pingyang code runs the general block that follows them.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "PYGLWFBWQD")
                {
                    // "PYGLWFBWQD" passes its own template code as the BiaoDuanType argument.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);

                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    // The bidder-name row is added only when nothing was saved.
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                // The letter page is looked up once per load and reused by later
                                // attribute rows.
                                if (web == null)
                                {
                                    // This code looks only for a TBFileForm FileName containing
                                    // "报价函", with no FileLX = 1 query first.
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%报价函%'");
                                    // A missing page, or a first row whose DisplayType reads "25",
                                    // shows "未找到报价函" and ends Load.
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到报价函");
                                        return;
                                    }
                                    // GetFile gets the first row's FileName and FileCatalog.
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                // All attribute rows read from the 报价函 page.
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["Attribute"] = keyAtr;
                        // No special row names are handled here; value is stored as read.
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    // The form becomes visible only when rows exist.
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    // Example: a 1440 x 860 working area gives Location (545, 280).
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);


                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    // Only a count of exactly 1 keeps replacement cells from being made writable.
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        // Besides "EP_" and "sys_TBDW", rows whose Attribute begins with "Ept_Gq"
                        // or "Ept_Tbzj" keep their cells; other "Ept_" rows can still be made
                        // writable.
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("Ept_Gq") && !drv["Attribute"].ToString().StartsWith("Ept_Tbzj") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                            if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                            {
                                dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                                // With view equal to 1 the replacement cell gets neither a
                                // ReadOnly change nor the highlight.
                                if (view != 1)
                                {
                                    dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                    dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                                }
                            }
                    }
                    // The return keeps the general Pingyang block after this if/else-if from
                    // running for this code.
                    return;
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "PYSLWFB")
                {
                    // "PYSLWFB" also passes its template code as the BiaoDuanType argument.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);

                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (web == null)
                                {
                                    // This code looks only for a TBFileForm FileName containing
                                    // "投标函", with no FileLX = 1 query.
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    // A first row whose DisplayType reads "25" counts as missing.
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    // Visible is set after the empty-result exit.
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);


                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    // As for the other Pingyang code, view decides whether replacement cells
                    // become writable.
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        // Every "Ept_" row, not just "Ept_Gq" and "Ept_Tbzj", keeps its cell here.
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("Ept_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                            if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                            {
                                dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                                if (view != 1)
                                {
                                    dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                    dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                                }
                            }
                    }
                    // This return likewise skips the general Pingyang block below.
                    return;
                }

                // All other Pingyang codes land here with the project's BiaoDuanType. The locals
                // carry a 1 suffix because C# forbids declaring dv, doc, web or view in a block
                // that encloses inner blocks already declaring those names.
                DataView dv1 = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                // Saved rows are read the same way as everywhere else.
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");
                if (KBYLB.Rows.Count > 0)
                {
                    dv1.Table.Rows.Clear();
                }
                // Unlike most branches, IsZGYS == 1 here clears dv and adds the bidder-name row
                // even when saved rows exist, so that row is appended after them. Example: 3 saved
                // rows with IsZGYS 1 give a 4-row grid.
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                {
                    dv1.Table.Rows.Clear();
                    DataRow row = dv1.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv1.Table.Rows.Add(row);
                }
                // doc1 and web1 are filled lazily as in the other branches.
                XmlDocument doc1 = null;
                WebBrowser web1 = null;
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }

                foreach (DataRowView drv1 in dv1)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web1 == null)
                            {
                                // Letter lookup here: FileLX = 1 first, then any FileName
                                // containing "投标函", with the DisplayType "25" check on the first
                                // row.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");

                                }
                                if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web1 = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc1 == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp".
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc1 = new XmlDocument();
                            doc1.XmlResolver = null;
                            doc1.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc1.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey1 = KBYLB.NewRow();
                    newProjectKey1["key"] = key;
                    newProjectKey1["Attribute"] = keyAtr;
                    // A row named "水印码" takes its value from GetProjectInforEx("水印码") in place of
                    // the value read from the page or XML.
                    if (newProjectKey1["key"].ToString() == "水印码")
                    {
                        newProjectKey1["value"] = TBContext.ProjectFileInfo.GetProjectInforEx("水印码");
                    }
                    else
                    {
                        newProjectKey1["value"] = value;
                    }
                    newProjectKey1["keyExt"] = key1;
                    newProjectKey1["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey1.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey1["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey1);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // The form is shown only when rows exist.
                this.Visible = true;
                Rectangle rect1 = new Rectangle();
                rect1 = Screen.GetWorkingArea(this);
                // The centring uses integer division. Example: a 1365 x 727 working area gives
                // Location (507, 213).
                this.Location = new Point(rect1.Width / 2 - 175, rect1.Height / 2 - 150);

                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // view1 counts TBFileForm rows with DisplayType 19 or 9.
                int view1 = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            // view1 equal to 1 makes the replacement cell read-only, any other
                            // count makes it writable, and the highlight is applied in both cases.
                            if (view1 == 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            }

                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                }
            }
            else if (TBContext.DQInfo.ToLower() == "dqchangxing")
            {
                // Changxing has one dedicated code, "CXXZXEFB", that ends in a return; other codes
                // fall through to the block after it.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CXXZXEFB")
                {
                    // DesignMode is true while the form is hosted in the Windows Forms designer;
                    // returning here stops the designer from running the project-data queries
                    // below.
                    if (DesignMode)
                    {
                        return;
                    }
                    // "CXXZXEFB" passes its template code as the BiaoDuanType argument.
                    DataView dv1 = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");
                    if (KBYLB.Rows.Count > 0)
                    {
                        dv1.Table.Rows.Clear();
                    }
                    // As in the general Pingyang block, IsZGYS 1 adds the bidder-name row whether
                    // or not saved rows exist.
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        dv1.Table.Rows.Clear();
                        DataRow row = dv1.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv1.Table.Rows.Add(row);
                    }
                    XmlDocument doc1 = null;
                    WebBrowser web1 = null;
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }

                    foreach (DataRowView drv1 in dv1)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (web1 == null)
                                {
                                    // Letter lookup: FileLX = 1 first, then any FileName
                                    // containing "投标函", with the DisplayType "25" check.
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");

                                    }
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web1 = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc1 == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc1 = new XmlDocument();
                                doc1.XmlResolver = null;
                                doc1.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc1.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey1 = KBYLB.NewRow();
                        newProjectKey1["key"] = key;
                        newProjectKey1["Attribute"] = keyAtr;
                        newProjectKey1["value"] = value;
                        newProjectKey1["keyExt"] = key1;
                        newProjectKey1["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey1.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey1["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey1);
                    }
                    // No rows ends the dialog with OK.
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect1 = new Rectangle();
                    rect1 = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect1.Width / 2 - 175, rect1.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;

                    // Only a count of exactly 1 leaves replacement cells untouched.
                    int view1 = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                            if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                            {
                                dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                                // Other counts make the replacement cell writable and highlighted.
                                if (view1 != 1)
                                {
                                    dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                    dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                                }
                            }
                    }
                    // The return keeps the general Changxing block below from running for this
                    // code.
                    return;
                }
                // The general Changxing block starts from the project's BiaoDuanType.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                // The three codes here are compared with case-sensitive Equals.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJCXJLFB") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJCXSJFB") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZJCXSBFB"))
                {

                    // These three codes pass their own template code as the BiaoDuanType argument.
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                // Here the bidder-name row is added only when nothing was saved.
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // Only the FileLX = 1 row is tried here; there is no fallback
                                // search and no DisplayType check.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            // All attribute rows read the same page.
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp".
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // Visible is set once rows exist.
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // view decides read-only versus writable below.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    // Rows whose Attribute starts with "EP_", "Ept_" or "sys_TBDW" keep their
                    // cells.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("Ept_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            // view equal to 1 makes the replacement cell read-only; it is
                            // highlighted either way.
                            if (view == 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            }

                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                }
            }
            else if (TBContext.DQInfo.ToLower() == "dqlishui" && (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSSZFCGXM" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSSZFCGCS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSZFCGXJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSZFCGGKZB"))
            {
                // This branch takes "dqlishui" in any casing together with one of four template
                // codes compared case-sensitively; other Lishui codes reach the later "dqlishui"
                // branch instead.
                if (DesignMode)
                {
                    return;
                }
                // Template rows use the project's own BiaoDuanType and XMType.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // Only the FileLX = 1 row is tried, with no fallback.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp".
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // The form is shown only when rows exist.
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;

                // view is read once before the row loop.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    // Rows with "EP_" or "sys_TBDW" attributes are skipped entirely, including the
                    // price handling below.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                    {
                        // value holds the price found for this row and is reused when the cell is
                        // replaced further down.
                        string value = "";
                        // The row whose first column reads "投标总价" takes the KeyValue of the
                        // project info entry named "tbfxbjb" and is made read-only. If several
                        // entries share that name, the last one wins.
                        if (dataGridView1.Rows[i].Cells[0].Value.ToString() == "投标总价")
                        {
                            // GetProjectInforEx() is enumerated in full for each matching row.
                            foreach (DataRowView dr in TBContext.ProjectFileInfo.GetProjectInforEx())
                            {
                                if (dr["KeyName"].ToString() == "tbfxbjb")
                                {
                                    value = dr["KeyValue"].ToString();
                                    // The cell is made read-only and its value set, so a price
                                    // found here stays as displayed and the user cannot edit it.
                                    dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                                    dataGridView1.Rows[i].Cells[1].Value = value;
                                }
                            }
                        }
                        // Only a cell still empty after the price step is replaced.
                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            // With view equal to 1 the new cell is read-only and gets value, which
                            // for rows other than 投标总价 is "".
                            if (view == 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                                dataGridView1.Rows[i].Cells[1].Value = value;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            }

                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                    }
                }
                // The explicit return ends Load at the end of this branch.
                return;
            }
            else if (TBContext.DQInfo.ToLower() == "dqzhuji" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "NOFANBENDL" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "NOFANBENJL")
            {
                // Zhuji codes other than "NOFANBENDL" and "NOFANBENJL" are handled here; those two
                // have their own branches below.
                if (DesignMode)
                { return; }
                // Template rows start from the project's BiaoDuanType.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                // "NOFANBENGCSG" is compared in lowercase; "NOFANBENSG" and "JSGCZJXFL" below use
                // case-sensitive Equals. Each passes its own code as the BiaoDuanType argument.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "NOFANBENGCSG".ToLower())
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "NOFANBENGCSG", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("NOFANBENSG"))
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "NOFANBENSG", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JSGCZJXFL"))
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "JSGCZJXFL", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                // Saved rows are read as in every branch.
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                // A single saved row with a blank key counts as no saved data, so the IsZGYS row
                // below is still looked up.
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                // The bidder-name row is added only when nothing was saved.
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // Only the FileLX = 1 row is tried, with no fallback.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp".
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // Visible is set after the empty-result exit.
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // view is read once for the whole grid.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    // Rows with "EP_" or "sys_TBDW" attributes are skipped first. For "NOFANBENSG"
                    // and "NOFANBENGCSG" the nested test also skips rows whose Attribute starts
                    // with "Ept_" or equals "Text1", because && binds tighter than ||. Example:
                    // "Ept_Gq" under "NOFANBENSG" is skipped; under "JSGCZJXFL" it is processed.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                        if (!TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("NOFANBENSG") && !TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("NOFANBENGCSG") || (!drv["Attribute"].ToString().StartsWith("Ept_") && !drv["Attribute"].ToString().Equals("Text1")))
                        {
                            string value = "";
                            // Only "BZBNOFANBENCG" fills the 投标总价 row from project info.
                            if (dataGridView1.Rows[i].Cells[0].Value.ToString() == "投标总价" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "BZBNOFANBENCG")
                            {
                                foreach (DataRowView dr in TBContext.ProjectFileInfo.GetProjectInforEx())
                                {
                                    // The entry named "tbzj" supplies the price; the last match
                                    // wins if there are several.
                                    if (dr["KeyName"].ToString() == "tbzj")
                                    {
                                        value = dr["KeyValue"].ToString();
                                        dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                                        dataGridView1.Rows[i].Cells[1].Value = value;
                                    }
                                }
                            }
                            // Only cells still empty after that step are replaced.
                            if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                            {
                                dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                                // view equal to 1 makes the new cell read-only; it is highlighted
                                // in either case.
                                if (view == 1)
                                {
                                    dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                                }
                                else
                                {
                                    dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                }
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                }
            }
            else if (TBContext.DQInfo == "DQZhuJi" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NOFANBENDL")
            {
                // This branch requires DQInfo exactly "DQZhuJi" with code "NOFANBENDL".
                if (DesignMode)
                { return; }
                // Template rows use the project's own BiaoDuanType.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");
                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // Only the FileLX = 1 row is tried.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp".
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // view is read once for the grid loop.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    // Rows with "EP_" or "sys_TBDW" attributes are left as bound.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                    {
                        // The row labelled "投标单位名称" takes GetTenderValue("sys_TBDW", "") as its
                        // value.
                        if (dataGridView1.Rows[i].Cells[0].Value.ToString().Equals("投标单位名称"))
                        {
                            // Any exception from GetTenderValue ends Load at that point; the grid
                            // is already bound and shown, and later rows are not processed.
                            try
                            {
                                dataGridView1.Rows[i].Cells[1].Value = GetTenderValue("sys_TBDW", "");
                            }
                            catch (Exception)
                            {

                                // The catch returns without a message.
                                return;
                            }

                        }
                        else if (dataGridView1.Rows[i].Cells[0].Value.ToString().Equals("报价下浮率"))
                        {
                            // The row labelled "报价下浮率" takes GetTenderValue("Text2", "Text3").
                            try
                            {
                                dataGridView1.Rows[i].Cells[1].Value = GetTenderValue("Text2", "Text3");
                            }
                            catch (Exception)
                            {
                                return;
                            }

                        }
                        // Those two labelled rows are never replaced, even when their value is
                        // empty.
                        if (string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()) && !dataGridView1.Rows[i].Cells[0].Value.ToString().Equals("投标单位名称") && !dataGridView1.Rows[i].Cells[0].Value.ToString().Equals("报价下浮率"))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            // view equal to 1 makes other empty cells read-only; they are
                            // highlighted in either case.
                            if (view == 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            }
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                    }
                }
            }

            else if (TBContext.DQInfo.Equals("DQZhuJi") && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NOFANBENJL")
            {
                // This branch requires DQInfo exactly "DQZhuJi" with code "NOFANBENJL".
                if (DesignMode)
                { return; }
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // FileLX = 1 is tried first.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    // The fallback takes the first TBFiles entry whose RealName
                                    // contains "封面".
                                    dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%封面%'");

                                }
                                // Neither result shows "未找到封面" and ends Load.
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到封面");
                                    return;
                                }
                                // The chosen page is loaded once and reused.
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);
                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp".
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // view is read once for the grid loop.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    // StartsWith is case-sensitive, so the prefix "sys_Tbdw" matches exactly that
                    // spelling and not "sys_TBDW"; the "Text1" test is a prefix test too. The cell
                    // must also be empty to be replaced.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_Tbdw") && !drv["Attribute"].ToString().StartsWith("Text1") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        if (view == 1)
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                        }
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                    }
                }
            }

            else if (TBContext.DQInfo.ToLower() == "dqlishui")
            {
                // Lishui codes not taken by the earlier Lishui branch arrive here.
                if (DesignMode)
                {
                    return;
                }
                // Template rows start from the project's BiaoDuanType.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);

                // Three separate if tests, each in lowercase, may replace dv with a set chosen by
                // the template code; the codes differ, so at most one applies.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "LSJLZXTYWFB".ToLower())
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "LSJLZXTYWFB", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                // "LSZXWFB" passes its code as the BiaoDuanType argument.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "LSZXWFB".ToLower())
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "LSZXWFB", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                // "LSKCSJWFB" likewise.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToLower() == "LSKCSJWFB".ToLower())
                {
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "LSKCSJWFB", TBContext.ProjectFileInfo.CurrentProject.XMType);
                }
                // Saved rows again replace the template when present.
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // Only the FileLX = 1 row is tried.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);
                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp".
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // view is read once.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    // Only empty cells outside "EP_" and "sys_TBDW" rows are replaced.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        if (view == 1)
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                        }
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                    }
                }
            }

            else if (TBContext.DQInfo == "DQTaiShun" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TSGLWFB")
            {
                // TaiShun with "TSGLWFB" has its own branch; other TaiShun codes reach the base
                // load.
                if (DesignMode)
                {
                    return;
                }
                // label1 is replaced with a reminder that the confirmed values must agree with the
                // 投标函 and 报价函.
                this.label1.Text = "重要提醒：标书确认信息为开标信息，请确保和投标函、报价函内容一致，否则可能会有废标风险！";
                // The template set is chosen by passing "TSGLWFB" as the BiaoDuanType argument.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "TSGLWFB", TBContext.ProjectFileInfo.CurrentProject.XMType);
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;
                // Two browsers are kept: webBJH for the 报价函 page and web for the 投标函 page, each
                // loaded at most once per load.
                WebBrowser webBJH = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            // "Ept_Tbzj" is read from the 报价函 page; every other attribute from the
                            // 投标函 page.
                            if (keyAtr == "Ept_Tbzj")
                            {
                                // webBJH is loaded only on the first Ept_Tbzj row.
                                if (webBJH == null)
                                {
                                    // The search is a FileName containing "报价函".
                                    DataView dvTBFileFormBJH = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%报价函%'");
                                    // A missing page, or a first row whose DisplayType reads "25",
                                    // shows "未找到报价函" and ends Load.
                                    if (dvTBFileFormBJH.Count == 0 || dvTBFileFormBJH[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到报价函");
                                        return;
                                    }
                                    string szFilePathBJH = TBContext.ProjectFileInfo.GetFile(dvTBFileFormBJH[0][0].ToString(), dvTBFileFormBJH[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePathBJH))
                                    {
                                        TBContext.CopyTempCtyle();
                                        // Here the new WebBrowser itself navigates, not
                                        // webBrowser1.
                                        webBJH = new WebBrowser();
                                        // The loop below waits on webBJH's own ready state.
                                        webBJH.Url = new Uri(szFilePathBJH);
                                        while (webBJH.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                // The value is read from webBJH's document.
                                if (webBJH.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBJH.Document, keyAtr);

                                }


                            }
                            else
                            {
                                // web is loaded only once, for the first non-Ept_Tbzj attribute
                                // row.
                                if (web == null)
                                {
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        // This branch uses web itself as the browser.
                                        web = new WebBrowser();
                                        // The wait loop watches web.ReadyState.
                                        web.Url = new Uri(szFilePath);
                                        while (web.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                // Values come from web's document.
                                if (web.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(web.Document, keyAtr);

                                }
                            }



                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes under GetTemplatePath() + "\tmp".
                            string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }


                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // view is read once.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    // Only empty cells outside "EP_" and "sys_TBDW" rows are replaced.
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        if (view == 1)
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                        }
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                    }
                }
            }
            else if (TBContext.DQInfo.Equals("DQHuZhou"))
            {
                // HuZhou dispatches on four codes; anything else goes to the base load.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZJTGCJLZBWJ")
                {
                    if (DesignMode)
                    {
                        return;
                    }
                    // "HZJTGCJLZBWJ" uses the project's own BiaoDuanType and XMType.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                // The FileLX = 1 page is loaded once, then reused.
                                if (web == null)
                                {
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        // That page opens in webBrowser1.
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                // Each "Ept_Tbzj" row loads the first TBFiles entry containing
                                // "报价函" into webBrowser1. web stays set afterwards, so rows
                                // processed after it read from that 报价函 page until the loop ends.
                                if (keyAtr.Equals("Ept_Tbzj"))
                                {
                                    // This search uses TBFiles rather than TBFileForm.
                                    DataView dvTBFileFormBJH = TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%报价函%'");
                                    if (dvTBFileFormBJH.Count == 0)
                                    {
                                        MessageBox.Show("未找到报价函");
                                        return;
                                    }
                                    string szFilePathBJH = TBContext.ProjectFileInfo.GetFile(dvTBFileFormBJH[0][0].ToString(), dvTBFileFormBJH[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePathBJH))
                                    {
                                        TBContext.CopyTempCtyle();
                                        // web is reassigned, but the page shown is webBrowser1's.
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePathBJH);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                // The value is read from webBrowser1's current page.
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes under GetTemplatePath() + "\tmp".
                                string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        // view equal to 1 makes empty cells read-only; all replaced cells are
                        // highlighted.
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (view == 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            }
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZJSGCZGYS")
                {
                    // "HZJSGCZGYS" uses the project's own BiaoDuanType.
                    if (DesignMode)
                    {
                        return;
                    }
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    // Bidder row only when nothing was saved.
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        // Its Attribute is empty, so the bidder-name row takes "r" instead of a
                        // page lookup.
                        row["Attribute"] = "";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;
                    // The blank-key check here runs after the IsZGYS step.
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            // Rows with no path and no attribute, including that bidder row, get
                            // "r".
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (web == null)
                                {
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes under GetTemplatePath() + "\tmp".
                                string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (view == 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            }
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZJTYH")
                {
                    // "HZJTYH" passes the fixed XMType argument "5".
                    if (DesignMode)
                    {
                        return;
                    }
                    // BiaoDuanType stays the project's own.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "5");
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (web == null)
                                {
                                    // FileLX = 1 first, then any FileName containing "投标函", with
                                    // the "25" DisplayType check.
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    }
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            // Only when view differs from 1 is the cell made writable and
                            // highlighted.
                            if (view != 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HZGLSXFTYFB"))
                {
                    // "HZGLSXFTYFB" passes the fixed XMType argument "6".
                    if (DesignMode)
                    {
                        return;
                    }
                    // BiaoDuanType stays the project's own.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "6");
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                // An "Ept_Tbzj" row clears web, forcing a fresh page load for it.
                                if (keyAtr.Equals("Ept_Tbzj"))
                                {
                                    web = null;
                                }
                                // Other rows reuse the current page once one is loaded.
                                if (web == null)
                                {
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    }
                                    // For "Ept_Tbzj" the query is replaced by a FileName search
                                    // for "报价函", whatever the queries above found.
                                    if (keyAtr.Equals("Ept_Tbzj"))
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%报价函%'");
                                    }
                                    // A missing page or a first row with DisplayType "25" shows
                                    // "未找到投标函", also for the 报价函 search.
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (view != 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                    }
                }
                else
                {
                    // Other HuZhou codes call the base load with null sender and arguments.
                    base.BiaoShuInfoConfirm_Load(null, null);
                }
            }
            else if (TBContext.DQInfo == "DQCangNan" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CNXEWFB")
            {
                // "CNXEWFB" in DQCangNan has its own branch.
                if (DesignMode)
                {
                    return;
                }
                // The fixed BiaoDuanType argument "3" chooses the template set.
                DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, "3", TBContext.ProjectFileInfo.CurrentProject.XMType);
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                KBYLB.Columns.Add("Attribute");

                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow row = dv.Table.NewRow();
                    row["KeyName"] = "投标人名称";
                    row["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(row);
                }
                XmlDocument doc = null;
                WebBrowser web = null;

                foreach (DataRowView drv1 in dv)
                {
                    string key = drv1["KeyName"].ToString();


                    string key1 = drv1["keyExt"].ToString();
                    string keyAtr = drv1["Attribute"].ToString();
                    string AtrrPath = drv1["AtrrPath"].ToString();
                    string keyType = "";
                    if (drv1.Row.Table.Columns.Contains("KeyType"))
                    {
                        keyType = drv1["KeyType"].ToString();
                    }
                    string value = "";
                    if (string.IsNullOrEmpty(AtrrPath))
                    {
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = "r";
                        }
                        else
                        {
                            if (web == null)
                            {
                                // FileLX = 1 first, then any FileName containing "投标函", with the
                                // DisplayType check.
                                DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                if (dvTBFileForm.Count == 0)
                                {
                                    dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                }
                                if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                {
                                    MessageBox.Show("未找到投标函");
                                    return;
                                }
                                string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                if (!string.IsNullOrEmpty(szFilePath))
                                {
                                    TBContext.CopyTempCtyle();
                                    web = new WebBrowser();
                                    webBrowser1.Url = new Uri(szFilePath);
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                    }

                                }
                            }
                            if (webBrowser1.Document != null)
                            {
                                value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                            }
                        }


                    }
                    else
                    {
                        if (doc == null)
                        {
                            string docName = "";
                            int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                            byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                            if (ret == null)
                            {
                                this.DialogResult = DialogResult.OK;
                                return;
                            }


                            // The XML goes to TBContext.TemplateTmpPath.
                            string tmpFile = TBContext.TemplateTmpPath;
                            if (File.Exists(tmpFile + "\\" + docName))
                            {
                                File.Delete(tmpFile + "\\" + docName);
                            }

                            File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                            doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(tmpFile + "\\" + docName);
                        }
                        XmlNode node = doc.SelectSingleNode(AtrrPath);
                        if (string.IsNullOrEmpty(keyAtr))
                        {
                            value = node == null ? "" : node.InnerText;
                        }
                        else
                        {
                            value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                        }
                    }
                    DataRow newProjectKey = KBYLB.NewRow();
                    newProjectKey["key"] = key;
                    newProjectKey["value"] = value;
                    newProjectKey["keyExt"] = key1;
                    newProjectKey["Attribute"] = keyAtr;
                    newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                    if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                        newProjectKey["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(newProjectKey);
                }
                if (KBYLB.Rows.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                this.Visible = true;
                Rectangle rect = new Rectangle();
                rect = Screen.GetWorkingArea(this);
                this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;
                // view is read once.
                int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                    if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        // Only when view differs from 1 is the cell made writable and highlighted.
                        if (view != 1)
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                    }
                }
            }
            else if (TBContext.DQInfo.Equals("DQSydaZa"))
            {
                // DQSydaZa handles two code groups here, hands "ZSSLKCSJ" to the base load with
                // label1 hidden, and sends any other code to the base load.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSFJSZSGZS") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSFJSZSGZSY"))
                {
                    if (DesignMode)
                    {
                        return;
                    }
                    // Template rows use the project's own BiaoDuanType and XMType.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        // The bidder-name row gets an empty Attribute and therefore the value "r".
                        row["Attribute"] = "";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                // Rows with no path and no attribute get "r".
                                value = "r";
                            }
                            else
                            {
                                if (web == null)
                                {
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    }
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (view != 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSSLKCSJ"))
                {
                    // label1 is hidden before the base load runs.
                    label1.Visible = false;
                    // The base load receives the original sender and arguments here.
                    base.BiaoShuInfoConfirm_Load(sender, e);
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSGCJSZHPGZB") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSGCJSZHPGZBZS") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSGCJSZHPGLH") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("ZSZXGCZHPG"))
                {
                    // The four code group below passes the template code as the XMType argument.
                    if (DesignMode)
                    {
                        return;
                    }
                    // BiaoDuanType stays the project's own.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (web == null)
                                {
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    }
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (view != 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                    }

                }
                else
                {
                    // Other DQSydaZa codes run the base load with the original arguments.
                    base.BiaoShuInfoConfirm_Load(sender, e);
                }
            }
            else if (TBContext.DQInfo.Equals("DQAnJi") || TBContext.DQInfo.Equals("DQAnJiNew"))
            {
                // DQAnJi and DQAnJiNew share these branches.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJJTFB")
                {
                    if (DesignMode)
                    {
                        return;
                    }


                    // "AJJTFB" passes its code as the BiaoDuanType argument.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }

                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (web == null)
                                {
                                    // Only the FileLX = 1 row is tried.
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes under GetTemplatePath() + "\tmp".
                                string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            // view equal to 1 makes the replacement cell read-only.
                            if (view == 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = true;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            }

                            // The highlight is applied in both cases.
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJBZJTFB")
                {
                    // "AJBZJTFB" passes its code as BiaoDuanType.
                    if (DesignMode)
                    {
                        return;
                    }


                    // Template rows are selected by code and XMType.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }

                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;
                    // As in TaiShun, two browsers are kept: webBJH for the 报价函 page and web for
                    // the 投标函 page.
                    WebBrowser webBJH = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else if (keyAtr.Equals("Ept_Tbzj") || key.ToString() == "投标报价" || key.ToString() == "投标总价" || key.ToString() == "投标总报价")
                            {
                                // Rows with attribute "Ept_Tbzj", or keyed "投标报价", "投标总价" or
                                // "投标总报价", read from the 报价函 page, loaded once on first need.
                                if (webBJH == null)
                                {
                                    // The search is a FileName containing "报价函", with the
                                    // DisplayType "25" check.
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%报价函%'");
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到报价函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        webBJH = new WebBrowser();
                                        // webBJH navigates itself, not webBrowser1.
                                        webBJH.Url = new Uri(szFilePath);
                                        while (webBJH.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                // Values come from webBJH's document.
                                if (webBJH.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBJH.Document, keyAtr);

                                }


                            }
                            else
                            {
                                // All other attribute rows use web, loaded once.
                                if (web == null)
                                {
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    }
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        // web navigates itself.
                                        web.Url = new Uri(szFilePath);
                                        while (web.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (web.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(web.Document, keyAtr);

                                }
                            }
                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        // Only empty cells outside "EP_" and "sys_TBDW" rows are replaced.
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {

                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (view != 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJBZSLFB")
                {
                    // "AJBZSLFB" passes its code as BiaoDuanType.
                    if (DesignMode)
                    {
                        return;
                    }


                    // Template rows are selected by that code and XMType.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }

                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (web == null)
                                {
                                    // FileLX = 1 first, then any FileName containing "投标函", with
                                    // the DisplayType check.
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    }
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        // Only empty cells outside "EP_" and "sys_TBDW" rows are replaced, and
                        // only when view differs from 1.
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {

                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (view != 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJBZXEFB")
                {
                    // "AJBZXEFB" passes its code as BiaoDuanType.
                    if (DesignMode)
                    {
                        return;
                    }


                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }
                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (web == null)
                                {
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    }
                                    // Here a missing letter page shows no message.
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        // Instead DialogResult is set to OK and Load returns.
                                        this.DialogResult = DialogResult.OK;
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        // Rows whose Attribute starts with "Ept_" also keep their cells.
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && !drv["Attribute"].ToString().StartsWith("Ept_") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {
                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (view != 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJFWLAEZHPG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJFWLSJZHPG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJXESJCQFB")
                {
                    // The three codes here pass their code as BiaoDuanType.
                    if (DesignMode)
                    {
                        return;
                    }


                    // Template rows are selected by that code and XMType.
                    DataView dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, TBContext.ProjectFileInfo.CurrentProject.XMType);
                    KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''").Table;
                    KBYLB.Columns.Add("Attribute");

                    if (KBYLB.Rows.Count > 0)
                    {
                        dv.Table.Rows.Clear();
                    }

                    if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                    {
                        KBYLB.Rows.Clear();
                    }
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                    {
                        dv.Table.Rows.Clear();
                        DataRow row = dv.Table.NewRow();
                        row["KeyName"] = "投标人名称";
                        row["Attribute"] = "sys_TBDW";
                        dv.Table.Rows.Add(row);
                    }
                    XmlDocument doc = null;
                    WebBrowser web = null;

                    foreach (DataRowView drv1 in dv)
                    {
                        string key = drv1["KeyName"].ToString();


                        string key1 = drv1["keyExt"].ToString();
                        string keyAtr = drv1["Attribute"].ToString();
                        string AtrrPath = drv1["AtrrPath"].ToString();
                        string keyType = "";
                        if (drv1.Row.Table.Columns.Contains("KeyType"))
                        {
                            keyType = drv1["KeyType"].ToString();
                        }
                        string value = "";
                        if (string.IsNullOrEmpty(AtrrPath))
                        {
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = "r";
                            }
                            else
                            {
                                if (web == null)
                                {
                                    // FileLX = 1 first, then any FileName containing "投标函", with
                                    // the DisplayType check.
                                    DataView dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                                    if (dvTBFileForm.Count == 0)
                                    {
                                        dvTBFileForm = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                                    }
                                    if (dvTBFileForm.Count == 0 || dvTBFileForm[0][2].ToString() == "25")
                                    {
                                        MessageBox.Show("未找到投标函");
                                        return;
                                    }
                                    string szFilePath = TBContext.ProjectFileInfo.GetFile(dvTBFileForm[0][0].ToString(), dvTBFileForm[0][1].ToString(), true);



                                    if (!string.IsNullOrEmpty(szFilePath))
                                    {
                                        TBContext.CopyTempCtyle();
                                        web = new WebBrowser();
                                        webBrowser1.Url = new Uri(szFilePath);
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }

                                    }
                                }
                                if (webBrowser1.Document != null)
                                {
                                    value = ComFunction.GetHtmlValue(webBrowser1.Document, keyAtr);

                                }
                            }


                        }
                        else
                        {
                            if (doc == null)
                            {
                                string docName = "";
                                int v = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                                byte[] ret = TBContext.ProjectFileInfo.GetFileByFileType("330", out docName, v);
                                if (ret == null)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    return;
                                }


                                // The XML goes to TBContext.TemplateTmpPath.
                                string tmpFile = TBContext.TemplateTmpPath;
                                if (File.Exists(tmpFile + "\\" + docName))
                                {
                                    File.Delete(tmpFile + "\\" + docName);
                                }

                                File.WriteAllBytes(tmpFile + "\\" + docName, ret);

                                doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.Load(tmpFile + "\\" + docName);
                            }
                            XmlNode node = doc.SelectSingleNode(AtrrPath);
                            if (string.IsNullOrEmpty(keyAtr))
                            {
                                value = node == null ? "" : node.InnerText;
                            }
                            else
                            {
                                value = node == null || node.Attributes[keyAtr] == null ? "" : node.Attributes[keyAtr].Value;
                            }
                        }
                        DataRow newProjectKey = KBYLB.NewRow();
                        newProjectKey["key"] = key;
                        newProjectKey["value"] = value;
                        newProjectKey["keyExt"] = key1;
                        newProjectKey["Attribute"] = keyAtr;
                        newProjectKey["Type"] = string.IsNullOrEmpty(key1) ? 1 : 0;
                        if (newProjectKey.Table.Columns.Contains("AttributeBeiZhu"))
                            newProjectKey["AttributeBeiZhu"] = keyType;
                        KBYLB.Rows.Add(newProjectKey);
                    }
                    if (KBYLB.Rows.Count == 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    this.Visible = true;
                    Rectangle rect = new Rectangle();
                    rect = Screen.GetWorkingArea(this);
                    this.Location = new Point(rect.Width / 2 - 175, rect.Height / 2 - 150);
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = KBYLB;
                    int view = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        System.Data.DataRowView drv = dataGridView1.Rows[i].DataBoundItem as System.Data.DataRowView;
                        // Only empty cells outside "EP_" and "sys_TBDW" rows are replaced, and
                        // only when view differs from 1.
                        if (!drv["Attribute"].ToString().StartsWith("EP_") && !drv["Attribute"].ToString().StartsWith("sys_TBDW") && string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                        {

                            dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                            if (view != 1)
                            {
                                dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 251, 166);
                            }
                        }
                    }
                }
                else
                {
                    // Other AnJi codes call the base load with null arguments.
                    base.BiaoShuInfoConfirm_Load(null, null);
                }
            }
            else
            {
                // Any region no test above accepts falls to the base load.
                base.BiaoShuInfoConfirm_Load(null, null);
            }
        }
    }

}
