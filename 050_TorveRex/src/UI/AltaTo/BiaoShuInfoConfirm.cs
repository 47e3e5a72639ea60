/*
 * Builds and checks a confirmation grid of bid details before a bid file is accepted, for a set of
 * template codes held in `UseZBTempCode`. On load, rows come from the stored TBYiLanBiao table or
 * from the opening-info definitions. Each value is read from the bid letter HTML page, loaded into
 * a hidden WebBrowser, or from an XML file fetched by file type "330". The rows fill the inherited
 * `KBYLB` table, which `dataGridView1` is bound to, and empty cells the user may fill are turned
 * yellow and editable. When OK is pressed, `btnOK_Click` checks for blank and numeric values, then
 * calls `CompareTBBJ`, `CompareTBJJBBJ` for two template codes, and the base `CompareXMJL`. Those
 * checks compare the confirmed values with the bid letter page and with list XML nodes picked
 * through `GetQDHashTable`. `KBYLB` is the state they share, so the load handler must have filled
 * it before any of the comparisons run.
 */
using Alvorio.CtlSkin;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.WebBrowserExt;
using TorveRex.UI.GenBiaoShu;
using AlvorioWinLib.Common;
using AlvorioWinLib.Controls;
using AlvorioWinLib.Global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.AltaTo
{
    /// <summary>
    /// Subclass of the GenBiaoShu dialog of the same name: it overrides the load handler, the
    /// key-to-node and key-to-attribute maps and the OK handler, and adds a second list check,
    /// `CompareTBJJBBJ`. `KBYLB`, `dataGridView1`, `NumVer`, `GetHtmlAttribute`,
    /// `GetQDAttributeValue` and `CompareXMJL` come from the base class.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// Fills `KBYLB` and shows the grid. Setting `DialogResult` ends the handler early: OK when
        /// there is nothing to confirm or no "330" file exists, and Cancel when no usable bid
        /// letter page is found or anything throws.
        /// </summary>
        protected override void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            // The designer runs Load as well, and the database and file calls below must not run
            // there.
            if (DesignMode) return;
            try
            {
                // The first lookup is keyed by area, `DQInfo`, `BiaoDuanType` and `XMType`. Its
                // `DataView` supplies `KeyName`, `keyExt`, `Attribute`, `AtrrPath` and, when
                // present, `KeyType` for the loop below.
                var dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                // For these eight template codes the lookup is repeated with `UseZBTempCode` in
                // place of `BiaoDuanType`, and its result replaces the first one.
                if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZSLSDSG"|| TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZSLSDJL"|| TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZGLGCSG"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZFWSJSG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZNCGLGCSG"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZFWSZEPC" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZFWSJSG2024" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZSLSG2025")
                {
                    // 兼容处理，原先yc不区分项目类型维护，后续统一特殊处理
                    dv = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode,
                        TBContext.ProjectFileInfo.CurrentProject.XMType);
                }

                // `mc` and `dw` are aliased to `key` and `keyExt`, so stored rows and rows built
                // below share one schema. `.Table` is kept so that new rows go into the same table
                // the grid is bound to.
                KBYLB = TBContext.ProjectFileInfo.ExecuteDataView("select  mc as [key],[Type],[value],AttributeBeiZhu,dw as keyExt from TBYiLanBiao where mc is not null and mc<>''", null).Table;
                // TBYiLanBiao has no `Attribute` column, so stored rows get `DBNull` here. That
                // reads as an empty string in the later checks, which sends those rows down the
                // bid-letter path in `CompareTBBJ`.
                KBYLB.Columns.Add("Attribute");
                // Rows stored in TBYiLanBiao take precedence: the opening-info rows are dropped so
                // the loop below adds nothing to them.
                if (KBYLB.Rows.Count > 0)
                {
                    dv.Table.Rows.Clear();
                }
                // For IsZGYS == 1 with no stored rows the list is reduced to one bidder-name row. It
                // has no AtrrPath, so its value is read from the bid letter page through the
                // "sys_TBDW" attribute, and its empty keyExt gives Type 1.
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 && KBYLB.Rows.Count == 0)
                {
                    dv.Table.Rows.Clear();
                    DataRow dr = dv.Table.NewRow();
                    dr["KeyName"] = "投标人名称";
                    dr["Attribute"] = "sys_TBDW";
                    dv.Table.Rows.Add(dr);
                }
                // Both sources are loaded lazily, at most once per load, and shared by every row
                // that needs them.
                XmlDocument xdoc = null;
                WebBrowser webBrowser1 = null;
                // A single row with an empty key is discarded. The opening-info rows were already
                // cleared when that row was counted, so both tables end up empty and the handler
                // returns OK further down.
                if (KBYLB.Rows.Count == 1 && string.IsNullOrEmpty(KBYLB.Rows[0][0].ToString()))
                {
                    KBYLB.Rows.Clear();
                }
                // Each opening-info row becomes one `KBYLB` row, with its value taken from one of
                // three sources. With no `AtrrPath` and no `Attribute` the value is the literal
                // "r". With an `Attribute` only, it is read from the bid letter page. With an
                // `AtrrPath`, it is read from the "330" XML: the node's inner text, or the named
                // attribute, or "" when that attribute is missing.
                foreach (DataRowView dr in dv)
                {
                    var str_key = dr["KeyName"].ToString();
                    var keyExt = dr["keyExt"].ToString();
                    var str_Attribute = dr["Attribute"].ToString();
                    var str_AtrrPath = dr["AtrrPath"].ToString();
                    string keyType = "";
                    // `KeyType` is optional in the lookup result and ends up in `AttributeBeiZhu`,
                    // where `CompareTBBJ` and `btnOK_Click` test it for "Tbzj".
                    if (dr.Row.Table.Columns.Contains("KeyType"))
                        keyType = dr["KeyType"].ToString();
                    var value = "";
                    if (string.IsNullOrEmpty(str_AtrrPath))
                    {

                        if (string.IsNullOrEmpty(str_Attribute))
                        {
                            value = "r";
                        }
                        else
                        {
                            // The bid letter page is found first by `FileLX = 1`, and otherwise by
                            // a file name containing 投标函. Only the first row of the result is
                            // used: name, catalog and `DisplayType`.
                            if (webBrowser1 == null)
                            {
                                DataView dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                                if (dataView.Count == 0)
                                {
                                    dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                                }
                                // Missing page or `DisplayType` "25": the error is logged and
                                // shown, then the dialog is cancelled, even if some rows were
                                // already added.
                                if (dataView.Count == 0 || dataView[0][2].ToString() == "25")
                                {
                                    TorveRex.Bizlogic.Golobal.Log.Info("未找到默认投标函节点");
                                    AlvorioWinLib.Common.MsgBox.ShowError("未找到投标函，请联系系统管理员！");
                                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                                    return;
                                }
                                // When `GetFile` returns an empty path no browser is created, so
                                // this row keeps "" as its value. The next row that has an
                                // `Attribute` repeats the lookup.
                                var localPath = TBContext.ProjectFileInfo.GetFile(dataView[0][0].ToString(), dataView[0][1].ToString(), true);
                                if (!string.IsNullOrEmpty(localPath))
                                {
                                    TBContext.CopyTempCtyle();
                                    webBrowser1 = new WebBrowser();
                                    webBrowser1.Url = new System.Uri(localPath);
                                    // Polls every 100 ms and calls `DoEvents` so the UI thread
                                    // keeps processing messages while the page loads. The loop
                                    // ends only when `ReadyState` reaches `Complete`.
                                    while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                    {
                                        System.Threading.Thread.Sleep(100);
                                        Application.DoEvents();
                                    }
                                }
                            }
                            if (webBrowser1 != null && webBrowser1.Document != null)
                            {
                                value = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, str_Attribute);
                            }
                        }
                    }
                    else
                    {
                        // The "330" file version is chosen by the highest `ZBDYTimes` in TBFiles.
                        // Its bytes are written into `TemplateTmpPath` under the returned name,
                        // replacing any earlier copy, and then parsed.
                        if (xdoc == null)
                        {
                            string filesavename = "";
                            int times = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                            byte[] b = TBContext.ProjectFileInfo.GetFileByFileType("330", out filesavename, times);
                            // With no "330" file the dialog is accepted at once, without showing
                            // the grid.
                            if (b == null)
                            {
                                DialogResult = System.Windows.Forms.DialogResult.OK;
                                return;
                            }
                            var path = TBContext.TemplateTmpPath;
                            if (System.IO.File.Exists(path + "\\" + filesavename))
                            {
                                File.Delete(path + "\\" + filesavename);
                            }
                            System.IO.File.WriteAllBytes(path + "\\" + filesavename, b);
                            xdoc = new XmlDocument();
                            xdoc.Load(path + "\\" + filesavename);
                        }
                        // If the XPath matches nothing, `xnode` is null and the access below
                        // throws. The catch then logs the error and cancels the dialog.
                        var xnode = xdoc.SelectSingleNode(str_AtrrPath);
                        if (string.IsNullOrEmpty(str_Attribute))
                        {
                            value = xnode.InnerText;
                        }
                        else
                        {
                            value = (xnode.Attributes[str_Attribute] == null ? "" : xnode.Attributes[str_Attribute].Value);
                        }
                    }
                    var drn = KBYLB.NewRow();
                    drn["key"] = str_key;
                    drn["Attribute"] = str_Attribute;
                    drn["value"] = value;
                    drn["keyExt"] = keyExt;
                    // A non-empty `keyExt` gives Type 0, and `btnOK_Click` checks Type 0 values as
                    // numbers. For example, `keyExt` "x" gives 0, while "" gives 1, which is never
                    // checked as a number.
                    drn["Type"] = string.IsNullOrEmpty(keyExt) == false ? 0 : 1;
                    if (drn.Table.Columns.Contains("AttributeBeiZhu"))
                        drn["AttributeBeiZhu"] = keyType;
                    KBYLB.Rows.Add(drn);
                }
                // Nothing to confirm, so the dialog is accepted without being shown.
                if (KBYLB.Rows.Count == 0)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    return;
                }

                Visible = true;

                Rectangle rectangle = new Rectangle();
                rectangle = Screen.GetWorkingArea(this);
                // Places the form at the working area's centre, offset by 175 and 150, using the
                // area's size but not its origin. For example, a 1920×1040 area gives (785, 370).
                this.Location = new Point(rectangle.Width / 2 - 175, rectangle.Height / 2 - 150);
                // Columns come from the designer. Later code reads column 0 as the key text and
                // column 1 as the value.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = KBYLB;

                // Counts bid-form rows with `DisplayType` 19 or 9. Only when that count is not
                // exactly 1 are empty cells made editable and highlighted; with exactly 1, the
                // cell is replaced but its `ReadOnly` is not set.
                int i_flag_cst = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisplayType in (19,9)");
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    // Rows whose `Attribute` starts with "EP_" or "sys_TBDW" (case-sensitive) are
                    // filled on the bid letter page, which is why `btnOK_Click` sends the user
                    // back there for them.
                    if (drv["Attribute"].ToString().StartsWith("EP_") || drv["Attribute"].ToString().StartsWith("sys_TBDW"))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(dataGridView1[1, i].Value.ToString()))
                    {
                        continue;
                    }
                    else
                    {
                        // The empty value cell is swapped for a fresh text cell so it can be typed
                        // into, and the pale yellow marks it as one the user must fill.
                        dataGridView1.Rows[i].Cells[1] = new DataGridViewTextBoxCell();

                        if (i_flag_cst != 1)
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = false;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 251, 166);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading, including a missing XML node or a browser error,
                // closes the dialog as cancelled.
                Log.Info("标书确认信息初始化失败", ex);
                MsgBox.ShowError("标书确认信息初始化失败，请联系系统管理员！");
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Maps a grid key to a pair of strings: a node path and an attribute name. The pair is
        /// passed with the list XML to `GetQDAttributeValue`. Template codes not handled here use
        /// the base map.
        /// </summary>
        protected override Dictionary<string, string[]> GetQDHashTable()
        {
            Dictionary<string, string[]> hashTable = new Dictionary<string, string[]>();
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZSLSDSG")
            {
                hashTable.Add("投标报价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });

                return hashTable;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZSLSG2025")
            {
                // For YLZSLSG2025, version "1.0" with `XMType` "3" uses the Chinese element names;
                // every other case uses the `JingJiBiao/TouBiaoXx` paths. This reads the tender
                // list file again on each call.
                if (GetZBQDVersion() == "1.0" && TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    hashTable.Add("投标报价", new string[] { "建设项目/投标信息", "投标总价" });

                    hashTable.Add("工期", new string[] { "建设项目/投标信息", "工期" });
                    return hashTable;
                }

                hashTable.Add("投标报价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });

                hashTable.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });
                return hashTable;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZGLGCSG")
            {
                hashTable.Add("投标单位", new string[] { "JingJiBiao", "Tbdw" });
                hashTable.Add("投标保证金", new string[] { "JingJiBiao", "Tbbzj" });
                hashTable.Add("工期", new string[] { "JingJiBiao", "Gq" });
                hashTable.Add("投标总价", new string[] { "JingJiBiao", "Tbzj" });

                return hashTable;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZFWSJSG")
            {
                hashTable.Add("投标单位", new string[] { "JingJiBiao/TouBiaoXx", "Tbr" });
                hashTable.Add("投标总报价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" });
                hashTable.Add("质量标准", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                hashTable.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" });

                return hashTable;
            }
            else if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1" && TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                hashTable.Add("投标总价", new string[] { "Jsxm/Gcxx/Tbxx", "Tbzj" });
                hashTable.Add("投标单位", new string[] { "Jsxm/Gcxx/Tbxx", "Tbr" });

                return hashTable;
            }


            return base.GetQDHashTable();
        }

        /// <summary>
        /// Reads the version of the tender list file (file type "911", highest `ZBDYTimes`).
        /// Returns "" when that file does not exist locally or when `XMType` is not "1", "2" or
        /// "3".
        /// </summary>
        private string GetZBQDVersion()
        {
            string version = "";
            int times = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            var ll = TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml", "-1", times, "0");
            // 兼容处理
            string filesavename = "";
            string qdxmlPath = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out filesavename, times);
            if (System.IO.File.Exists(qdxmlPath))
            {
                filesavename = TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911");
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    // The list file is decompressed into a fixed file under the template path. If
                    // decompression throws, the error is swallowed and the original file is parsed
                    // as plain XML.
                    var newqdxmlPath = TBContext.GetTemplatePath() + "\\解密招标清单.xml";
                    try
                    {
                        DelSole.DotZLibCompressor.DotZLib.Decompress(qdxmlPath, newqdxmlPath);
                        qdxmlPath = newqdxmlPath;
                    }
                    catch
                    {
                    }

                    System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                    xdoc.Load(qdxmlPath);
                    XmlNode xnode = xdoc.SelectSingleNode("/JingJiBiao");
                    // `Bbh` is preferred. A missing `Bbh` attribute throws, and `Version` is read
                    // instead.
                    try
                    {
                        version = xnode.Attributes["Bbh"].Value.ToString();
                    }
                    catch
                    {
                        version = xnode.Attributes["Version"].Value.ToString();
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    var newqdxmlPath = TBContext.GetTemplatePath() + "\\解密招标清单.xml";
                    try
                    {
                        DelSole.DotZLibCompressor.DotZLib.Decompress(qdxmlPath, newqdxmlPath);
                        qdxmlPath = newqdxmlPath;
                    }
                    catch
                    {
                    }

                    System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                    xdoc.Load(qdxmlPath);
                    // For `XMType` "3", the root's 标准版本号 attribute wins when it is non-empty;
                    // otherwise `JingJiBiao`'s `Version` is used.
                    version = GetStandardVersion(xdoc);
                    if (!string.IsNullOrEmpty(version))
                    {
                        return version;
                    }

                    XmlNode xnode = xdoc.SelectSingleNode("/JingJiBiao");
                    version = xnode.Attributes["Version"].Value.ToString();
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    // Any failure in reading the version ends up in the catch. With ISFJQD "1",
                    // the "911" file is treated as a zip: it is unpacked into a freshly emptied
                    // 招标解压清单 folder and `Jsxm`'s `Bzbbh` is read from XM.xml. Otherwise the error
                    // is logged and rethrown as a new exception to the caller of `GetQDHashTable`.
                    try
                    {
                        // 项目级别的会进行加密处理
                        // 兼容处理
                        string newqdxmlPath = TBContext.GetTemplatePath() + "\\解密招标清单.xml";
                        try
                        {
                            DelSole.DotZLibCompressor.DotZLib.Decompress(qdxmlPath, newqdxmlPath);
                            qdxmlPath = newqdxmlPath;
                        }
                        catch
                        {
                        }
                        System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                        xdoc.Load(qdxmlPath);
                        XmlNode xnode = xdoc.SelectSingleNode("/JingJiBiao");
                        version = xnode.Attributes["Version"].Value.ToString();
                    }
                    catch (Exception ex)
                    {
                        if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                        {
                            var zipXmlFile = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out filesavename, times); //最新的招标文件
                            string projectDir = TBContext.TemplatePath + "\\招标解压清单";
                            if (Directory.Exists(projectDir))
                            {
                                Directory.Delete(projectDir, true);
                            }
                            TorveRex.Bizlogic.Common.ZipFile zip = new TorveRex.Bizlogic.Common.ZipFile();
                            zip.UnZipFile(zipXmlFile, projectDir, "");
                            zipXmlFile = projectDir + "\\XM.xml";

                            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                            xdoc.Load(zipXmlFile);
                            XmlNode xnode = xdoc.SelectSingleNode("/Jsxm");
                            version = xnode.Attributes["Bzbbh"].Value.ToString();
                        }
                        else
                        {
                            TorveRex.Bizlogic.Golobal.Log.Info("招标清单获取版本失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                            throw new Exception("清单XML文件存在问题");
                        }
                    }
                }
            }
            return version;
        }

        /// <summary>
        /// Reads 标准版本号 from the document's root element, returning "" when there is no root, no
        /// attributes, or no such attribute.
        /// </summary>
        private string GetStandardVersion(XmlDocument xdoc)
        {
            if (xdoc.DocumentElement == null || xdoc.DocumentElement.Attributes == null) return "";
            var attr = xdoc.DocumentElement.Attributes["标准版本号"];
            if (attr != null)
            {
                return attr.Value;
            }

            return "";
        }

        /// <summary>
        /// Checks every `KBYLB` row against its source and returns false after showing all
        /// mismatches at once. Rows with an empty `Attribute`, or one containing neither "EP" nor
        /// "SYS_", are compared with the bid letter page; the rest are compared with the list XML.
        /// A missing bid letter page, `DisplayType` "25", or a missing "330" file returns true at
        /// once and skips the remaining rows.
        /// </summary>
        public override bool CompareTBBJ()
        {
            
            WebBrowser webBrowser1 = null;
            XmlDocument xdoc = null;
            string str_tbxxcontrol_part = "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            Dictionary<string, string[]> hashTable = GetQDHashTable();
            //投标节的信息
            foreach (DataRowView dr in KBYLB.DefaultView)
            {
                var str_Attribute = dr["Attribute"].ToString();
                var str_AttributeBeiZhu = dr["AttributeBeiZhu"].ToString();
                var str_valueVale = dr["value"].ToString();
                var key = dr["Key"].ToString();
                // The test is case-insensitive and uses Contains, not a prefix. For example,
                // "Ept_Gq" becomes "EPT_GQ", contains "EP", and goes to the list XML branch.
                if (string.IsNullOrEmpty(str_Attribute) || (!str_Attribute.ToUpper().Contains("EP") && !str_Attribute.ToUpper().Contains("SYS_")))
                {
                    // For YLGLGCSGJL the page is chosen per row: rows whose `AttributeBeiZhu` is
                    // "Tbzj" use the page named 第二信封投标函, the others use the usual bid letter
                    // lookup. A new browser is loaded for every such row.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLGLGCSGJL")
                    {
                        DataView dataView;
                        if (str_AttributeBeiZhu == "Tbzj")
                        {
                            dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%第二信封投标函%'", null);
                            if (dataView.Count == 0 || dataView[0][2].ToString() == "25") //双控件不请求webbrowser1
                                return true;
                        }
                        else
                        {
                            dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                            if (dataView.Count == 0)
                            {
                                dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                            }
                            if (dataView.Count == 0 || dataView[0][2].ToString() == "25") //双控件不请求webbrowser1
                                return true;
                        }
                        var localPath = TBContext.ProjectFileInfo.GetFile(dataView[0][0].ToString(), dataView[0][1].ToString(), true);
                        if (!string.IsNullOrEmpty(localPath))
                        {
                            TBContext.CopyTempCtyle();
                            webBrowser1 = new WebBrowser();
                            webBrowser1.Url = new System.Uri(localPath);
                            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                            {
                                System.Threading.Thread.Sleep(100);
                                Application.DoEvents();
                            }
                        }
                    }
                    else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZGLGCSG")
                    {
                        DataView dataView;
                        if (key == "投标总价")
                        {
                            dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函（报价文件）%'", null);
                            if (dataView.Count == 0 || dataView[0][2].ToString() == "25") //双控件不请求webbrowser1
                                return true;
                        }
                        else
                        {
                            dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                            if (dataView.Count == 0)
                            {
                                dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                            }
                            if (dataView.Count == 0 || dataView[0][2].ToString() == "25") //双控件不请求webbrowser1
                                return true;
                        }
                        var localPath = TBContext.ProjectFileInfo.GetFile(dataView[0][0].ToString(), dataView[0][1].ToString(), true);
                        if (!string.IsNullOrEmpty(localPath))
                        {
                            TBContext.CopyTempCtyle();
                            webBrowser1 = new WebBrowser();
                            webBrowser1.Url = new System.Uri(localPath);
                            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                            {
                                System.Threading.Thread.Sleep(100);
                                Application.DoEvents();
                            }
                        }
                    }
                    else if (webBrowser1 == null)
                    {
 
                        DataView dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1", null);
                        if (dataView.Count == 0)
                        {
                            dataView = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'", null);
                        }
                        if (dataView.Count == 0 || dataView[0][2].ToString() == "25") //双控件不请求webbrowser1
                            return true;
                        var localPath = TBContext.ProjectFileInfo.GetFile(dataView[0][0].ToString(), dataView[0][1].ToString(), true);
                        if (!string.IsNullOrEmpty(localPath))
                        {
                            TBContext.CopyTempCtyle();
                            webBrowser1 = new WebBrowser();
                            webBrowser1.Url = new System.Uri(localPath);
                            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                            {
                                System.Threading.Thread.Sleep(100);
                                Application.DoEvents();
                            }
                        }
                    }
                    // If no browser could be loaded, `str_tbxxcontrol_part` keeps the previous
                    // row's value, or "" for the first row, and that is what gets compared.
                    if (webBrowser1 != null && webBrowser1.Document != null)
                    {
                        // YLZGLGCKCSJ resolves the page attribute from `AttributeBeiZhu`; other
                        // codes resolve it from the key. When `GetHtmlAttribute` returns empty,
                        // the row is not compared.
                        if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZGLGCKCSJ")
                        {
                            string att = GetHtmlAttribute(str_AttributeBeiZhu);
                            if (string.IsNullOrEmpty(att))
                            {
                                continue;
                            }
                            str_tbxxcontrol_part = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, att);
                        }
                        else
                        {
                            string att = GetHtmlAttribute(key);
                            if (string.IsNullOrEmpty(att))
                            {
                                continue;
                            }
                            str_tbxxcontrol_part = TorveRex.Bizlogic.ComFunction.GetHtmlValue(webBrowser1.Document, att);
                        }
                    }
                    // The comparison is exact, with no trimming or number parsing. For example,
                    // "1,000" against "1000" counts as a mismatch.
                    if (str_tbxxcontrol_part != str_valueVale)
                    {
                        //不一致了
                        sb.Append(key + "与投标函中的不一致\r\n");
                        sb.Append("标书信息确认：" + str_valueVale + "\r\n");
                        sb.Append("投标函：" + str_tbxxcontrol_part + "\r\n");

                    }
                }
                else if ((str_Attribute.ToUpper().Contains("EP") || str_Attribute.ToUpper().Contains("SYS_")) )
                {
                    // Loads the "330" file once. For ISFJQD "1" it is a zip: it is unpacked into a
                    // freshly emptied 投标解压清单 folder, and XM.xml is copied into `TemplateTmpPath`
                    // and parsed in its place.
                    if (xdoc == null)
                    {
                        
                        
                        string filesavename = "";
                        int times = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                        byte[] b = TBContext.ProjectFileInfo.GetFileByFileType("330", out filesavename, times);
                        // With no "330" file, the list check is skipped and the dialog is marked
                        // accepted.
                        if (b == null)
                        {
                            DialogResult = System.Windows.Forms.DialogResult.OK;
                            return true;
                        }
                        var path = TBContext.TemplateTmpPath;
                        if (System.IO.File.Exists(path + "\\" + filesavename))
                        {
                            File.Delete(path + "\\" + filesavename);
                        }
                        System.IO.File.WriteAllBytes(path + "\\" + filesavename, b);
                        if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                        {
                            string projectDir = TBContext.TemplatePath + "\\投标解压清单";
                            if (Directory.Exists(projectDir))
                            {
                                Directory.Delete(projectDir, true);
                            }
                            TorveRex.Bizlogic.Common.ZipFile zip = new TorveRex.Bizlogic.Common.ZipFile();
                            zip.UnZipFile(path + "\\" + filesavename, projectDir, "");
                            filesavename = "XM.xml";
                            if (System.IO.File.Exists(path + "\\" + filesavename))
                            {
                                File.Delete(path + "\\" + filesavename);
                            }

                            File.Copy(projectDir + "\\XM.xml", path + "\\" + filesavename);
                        }
                        xdoc = new XmlDocument();
                        xdoc.Load(path + "\\" + filesavename);
                    }

                    // For these two codes every mapped key is compared, including rows whose
                    // `Attribute` contains "sys_". Other codes skip those rows with a
                    // case-sensitive "sys_" test.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZFWSJSG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZFWSJSG2024")
                    {
                        if (hashTable.ContainsKey(key))
                        {
                            string value = GetQDAttributeValue(key, xdoc, hashTable[key]);
                            if (value != str_valueVale)
                            {
                                //不一致了
                                sb.Append(key + "与清单中的不一致\r\n");
                                sb.Append("标书信息确认：" + str_valueVale + "\r\n");
                                sb.Append("清单：" + value + "\r\n");
                            }
                        }
                    }
                    else
                    {
                        if (!str_Attribute.Contains("sys_") && hashTable.ContainsKey(key))
                        {
                            string value = GetQDAttributeValue(key, xdoc, hashTable[key]);
                            if (value != str_valueVale)
                            {
                                //不一致了
                                sb.Append(key + "与清单中的不一致\r\n");
                                sb.Append("标书信息确认：" + str_valueVale + "\r\n");
                                sb.Append("清单：" + value + "\r\n");
                            }
                        }
                    }

                    
                }
                else
                {
                    return false;
                }
            }
            // All collected mismatches are shown together, and false keeps the dialog open.
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation(sb.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a name to a bid letter page attribute such as "sys_TBDW" or an "Ept_" name, per
        /// template code. For YLZGLGCKCSJ the names are short codes such as "Tbdw"; the other codes
        /// use the Chinese keys. Any other code falls back to the base map.
        /// </summary>
        protected override Dictionary<string, string> GetDictionary()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZGLGCKCSJ")
            {
                dic.Add("Tbdw", "sys_TBDW");
                dic.Add("Gq", "Ept_Kcsjfwqx");
                return dic;

            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLGLGCSGJL")
            {
                dic.Add("投标单位", "sys_TBDW");
                dic.Add("监理服务期限", "Ept_Gq");
                dic.Add("投标总价", "Ept_Tbzj");
                return dic;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZGLGCSG")
            {
                dic.Add("投标单位", "sys_TBDW");
                dic.Add("工期", "Ept_Gq");
                dic.Add("投标总价", "Ept_Tbzj");
                return dic;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZSLSG2025")
            {
                dic.Add("工期", "Ept_Gq");
                dic.Add("投标报价", "Ept_Tbzj");
                return dic;
            }
            return base.GetDictionary();
        }
        /// <summary>
        /// Validates every grid row and collects all messages before showing any. Only when none
        /// are collected does it run the comparisons in order, stopping at the first that returns
        /// false, and then accept the dialog.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            string msg = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;

                // Blank values are errors, except in rows whose key contains 备注. Those get a
                // single space in both the cell and the bound row, so they count as filled and
                // skip the numeric check.
                if (dataGridView1[1, i].Value.ToString().Trim() == "")
                {
                    if (dataGridView1[0, i].Value.ToString().Contains("备注"))
                    {
                        dataGridView1[1, i].Value = " ";
                        ((DataRowView)dataGridView1.Rows[i].DataBoundItem)["value"] = " ";
                        continue;
                    }
                    var str_Attribute = drv["Attribute"].ToString();
                    // Page-filled rows ("EP_" or "sys_TBDW") point the user to the bid letter
                    // page; all others point to double-clicking in this grid.
                    if (!string.IsNullOrEmpty(str_Attribute) && (str_Attribute.StartsWith("EP_") || str_Attribute.StartsWith("sys_TBDW")))
                        msg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请返回投标函页面进行填写！\r\n";
                    else
                        msg += "还有\"" + dataGridView1[0, i].Value.ToString() + "\"未填写,请在此窗口双击进行填写！\r\n";
                }
                // A blank Type "0" row falls through to the numeric check too, so it can produce a
                // second message.
                string t = drv["Type"].ToString();
                if (t == "0")
                {
                    string num = dataGridView1[1, i].Value.ToString();
                    // For YLZGLTY, the "Tbzj" row uses `NumVerXianZhi`, which also limits
                    // decimals; other Type 0 rows use the base `NumVer`.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZGLTY" && drv["AttributeBeiZhu"].ToString() == "Tbzj")
                    {
                        msg += NumVerXianZhi(ref num, dataGridView1[0, i].Value.ToString());
                    }
                    else
                    {
                        msg += NumVer(ref num, dataGridView1[0, i].Value.ToString());
                    }
                    // The cleaned text is written back even when it fails the check. For example,
                    // "1,234.50" becomes "1234.50".
                    dataGridView1[1, i].Value = num;
                }

            }
            if (!string.IsNullOrEmpty(msg))
            {
                // Messages are shown through `MsgTips` with the fixed title code "GZ013", and the
                // dialog stays open.
                string solutionTitle = "GZ013";

                System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
                parameters.Add("Message", msg);
                parameters.Add("_solutionTitle", "");
                MsgTips frm = new MsgTips(solutionTitle, parameters);
                frm.ShowDialog();
                return;
            }
            if (!CompareTBBJ())
                return;
            // Only these two template codes get the second list comparison.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZGLGCSG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YLZSLSG2025")
            {
                if (!CompareTBJJBBJ())
                    return;
            }
            if (!CompareXMJL())
                return;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Compares every mapped key with the "330" XML, whatever its `Attribute` says, except
        /// attributes containing "sys_" (case-sensitive). Unlike `CompareTBBJ`, it never unzips the
        /// file, and it has no bid letter step.
        /// </summary>
        public bool CompareTBJJBBJ()
        {
            XmlDocument xdoc = null;
            string str_tbxxcontrol_part = "";
            StringBuilder sb = new StringBuilder();

            Dictionary<string, string[]> hashTable = GetQDHashTable();
            //投标节的信息
            foreach (DataRowView dr in KBYLB.DefaultView)
            {
                var str_Attribute = dr["Attribute"].ToString();
                var str_AttributeBeiZhu = dr["AttributeBeiZhu"].ToString();
                var str_valueVale = dr["value"].ToString();
                var key = dr["Key"].ToString();
                // The XML is loaded on the first row and reused for the rest. With no file, the
                // check is skipped and returns true.
                if (xdoc == null)
                {
                    string filesavename = "";
                    int times = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                    byte[] b = TBContext.ProjectFileInfo.GetFileByFileType("330", out filesavename, times);
                    if (b == null)
                    {
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        return true;
                    }
                    var path = TBContext.TemplateTmpPath;
                    if (System.IO.File.Exists(path + "\\" + filesavename))
                    {
                        File.Delete(path + "\\" + filesavename);
                    }
                    System.IO.File.WriteAllBytes(path + "\\" + filesavename, b);
                    xdoc = new XmlDocument();
                    xdoc.Load(path + "\\" + filesavename);
                }

                //清单中投标函的信息检核
                if (!str_Attribute.Contains("sys_") && hashTable.ContainsKey(key))
                {
                    string value = GetQDAttributeValue(key, xdoc, hashTable[key]);
                    if (value != str_valueVale)
                    {
                        //不一致了
                        sb.Append(key + "与清单中的不一致\r\n");
                        sb.Append("标书信息确认：" + str_valueVale + "\r\n");
                        sb.Append("清单：" + value + "\r\n");
                    }
                }
            }
            // Mismatches are shown together, and false stops `btnOK_Click` before `CompareXMJL`.
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation(sb.ToString());
                return false;
            }
            return true;
        }
        protected virtual string NumVerXianZhi(ref string Num, string Name)
        {
            string msg = "";
            try
            {
                Num = Num.Replace(",", "").Replace("\r\n", "").Trim();
                if (Num.StartsWith(".") || Num.EndsWith(".") || double.IsNaN(System.Convert.ToDouble(Num)))
                {
                    msg = "此窗口\"" + Name + "\"非数字类型,请返回修改！\r\n";
                    return msg;
                }
                // Only the digits after the first dot are counted. For example, "12.345" splits
                // into "12" and "345", three digits, so it is rejected; "12.3" passes.
                if (Num.Split('.').Length > 1)
                    if (Num.Split('.')[1].Length > 2)
                    {
                        msg = "此窗口\"" + Name + "\"最多可填写两位小数，请返回修改！\r\n";
                        return msg;
                    }
            }
            catch
            {
                msg = "此窗口\"" + Name + "\"非数字类型,请返回修改！\r\n";
                return msg;
            }
            return msg;
        }
    }
}
