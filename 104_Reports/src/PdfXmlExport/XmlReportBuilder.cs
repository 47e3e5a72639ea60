/*
 * Reads a series of data files through the Jet OLE DB 4.0 provider into DataTables and writes
 * their contents out as one XML document. ExportDocument drives everything. It fills the root
 * "AlvorioData" element with header attributes. Then, for each file that is not the header file,
 * it reloads the shared DataSet and calls the Append methods in a fixed order, most of which walk
 * one named table and emit one element per row under a new list node. LoadWorkbook and LoadIpInfo
 * both empty the DataSet before filling it, so every Append call must run after the load for its
 * file and before the next load. Table, column, element and many attribute names and fallback
 * texts come from StringLookup.tp, and blank cells mostly become DefaultValue or a per-field
 * fallback.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Xml;
using Alvorio.ZTB.Core;
using ICSharpCode.SharpZipLib.Zip;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using Resources;


namespace PdfXmlExport
{
    /// <summary>
    /// Turns a project's workbooks into one XML tree under an "AlvorioData" root. All workbooks
    /// share the single dataSet, so every Append method reads the tables of whichever workbook was
    /// loaded last.
    /// </summary>
    class XmlReportBuilder
    {
        /// <summary>
        /// Fallback text written wherever a cell or config value is blank. It is assigned once in
        /// the static constructor and shared by every instance.
        /// </summary>
        static string DefaultValue;
        /// <summary>
        /// Created once in the constructor and reused for every file. Each load empties its Tables
        /// collection rather than replacing the DataSet, so a DataTable reference taken before a
        /// load no longer belongs to the set afterwards.
        /// </summary>
        DataSet dataSet;
        TELLANOCreate creator;
        /// <summary>
        /// Each builder gets its own empty DataSet. DefaultValue is static and has already been set
        /// by the static constructor before this runs.
        /// </summary>
        public XmlReportBuilder(TELLANOCreate creator)
        {
            this.dataSet = new DataSet();
            this.creator = null;
            this.creator = creator;
        }
        /// <summary>
        /// mode selects which queries LoadWorkbook runs and which attribute branches the Append
        /// methods take. ipFileIndex is the index of the header file read by LoadIpInfo, or -1 to
        /// take the header from files[0] via LoadWorkbook. Example: with three files and
        /// ipFileIndex 1, the header comes from files[1] and GCGK sections are built for files[0]
        /// and files[2]. With -1, the header comes from files[0] and sections are built for all
        /// three, so files[0] is read twice. An empty files array with -1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void ExportDocument(string mode, string[] files, int ipFileIndex, string outputPath)
        {
            // The declaration is appended before the root so that it comes first when saved.
            // XmlDocument.Save(string) writes the file in the encoding named in that declaration.
            XmlDocument document = new XmlDocument();
            XmlNode declaration = document.CreateXmlDeclaration("1.0", "utf-8", null);
            document.AppendChild(declaration);
            XmlNode root = document.CreateElement("AlvorioData");
            // element serves as the element currently being filled. It later points at the extra
            // header child and then at each file's GCGK node, so it must be reassigned before each
            // new node's attributes are set.
            XmlElement element = root as XmlElement;
            // With no separate header file, the first file is loaded as a full workbook. Its
            // tables supply only LBSX; every other root attribute is a constant or today's date.
            if (ipFileIndex == -1)
            {
                // This load is replaced by the first iteration of the file loop, so the header
                // lookups must all happen before that loop starts.
                this.LoadWorkbook(mode, files[0]);
                // The fixed root attributes here all receive DefaultValue, so their text never
                // depends on the file contents.
                element.SetAttribute(StringLookup.tp(356460), DefaultValue);
                // GetStatusValue returns "" when no row matches, and CleanValue turns that into
                // DefaultValue. Because DefaultValue is non-empty, LBSX is never written as an
                // empty attribute.
                element.SetAttribute("LBSX", this.CleanValue(this.GetStatusValue(this.dataSet.Tables[StringLookup.tp(356496)], StringLookup.tp(356508)), DefaultValue));
                element.SetAttribute(StringLookup.tp(356520), DefaultValue);
                element.SetAttribute(StringLookup.tp(356536), DefaultValue);
                element.SetAttribute(StringLookup.tp(356546), DefaultValue);
                element.SetAttribute(StringLookup.tp(356556), DefaultValue);
                element.SetAttribute(StringLookup.tp(356570), DefaultValue);
                element.SetAttribute(StringLookup.tp(356584), DefaultValue);
                element.SetAttribute(StringLookup.tp(356594), DefaultValue);
                // Both dates are today's local date in yyyy-MM-dd form, read from the clock at
                // export time rather than from any table.
                element.SetAttribute("招标公示日期", System.DateTime.Now.ToString("yyyy-MM-dd"));
                element.SetAttribute("招标截止日期", System.DateTime.Now.ToString("yyyy-MM-dd"));
                // Each branch appends the root exactly once. XmlDocument accepts only one document
                // element, and appending a second throws InvalidOperationException.
                document.AppendChild(root);
            }
            else
            {
                // LoadIpInfo empties the DataSet and fills a single table from the header file.
                // Every GetConfigValue and GetConfigValueOrDefault call in this branch reads that
                // table and must finish before the file loop reloads the DataSet.
                this.LoadIpInfo(files[ipFileIndex]);
                element.SetAttribute(StringLookup.tp(356684), DefaultValue);
                // This is the same LBSX attribute as in the other branch, but read through
                // GetConfigValue. A missing key yields "", which CleanValue turns into
                // DefaultValue.
                element.SetAttribute("LBSX", this.CleanValue(this.GetConfigValue(this.dataSet.Tables[StringLookup.tp(356720)], StringLookup.tp(356736)), DefaultValue));
                // The key here is a literal column value rather than a lookup key. If no row
                // carries it, the attribute becomes DefaultValue.
                element.SetAttribute(StringLookup.tp(356748), this.CleanValue(this.GetConfigValue(this.dataSet.Tables[StringLookup.tp(356764)], "开标时间"), DefaultValue));
                element.SetAttribute(StringLookup.tp(356792), DefaultValue);
                element.SetAttribute(StringLookup.tp(356802), DefaultValue);
                // GetConfigValueOrDefault falls back to the lookup text when the key is absent or
                // empty. The result skips CleanValue, so carriage returns or tabs in the cell
                // reach the attribute unchanged.
                element.SetAttribute(StringLookup.tp(356812), this.GetConfigValueOrDefault(this.dataSet.Tables[StringLookup.tp(356822)], "预算金额", StringLookup.tp(356850)));
                element.SetAttribute(StringLookup.tp(356856), DefaultValue);
                element.SetAttribute(StringLookup.tp(356870), DefaultValue);
                element.SetAttribute(StringLookup.tp(356884), DefaultValue);
                element.SetAttribute(StringLookup.tp(356898), DefaultValue);
                element.SetAttribute(StringLookup.tp(356908), DefaultValue);
                // The two date attributes in this branch also take today's date, not a value from
                // the header table.
                element.SetAttribute("报名开始时间", System.DateTime.Now.ToString("yyyy-MM-dd"));
                element.SetAttribute("报名结束时间", System.DateTime.Now.ToString("yyyy-MM-dd"));
                document.AppendChild(root);

                // A second header element holding project-level attributes from the same header
                // table. It is attached under root after its attributes are set, and element now
                // refers to it instead of root.
                XmlNode extra = document.CreateElement(StringLookup.tp(356998));
                element = extra as XmlElement;
                // XMMC is written straight from GetConfigValue without CleanValue. A missing key
                // therefore gives an empty attribute rather than DefaultValue.
                element.SetAttribute("XMMC", this.GetConfigValue(this.dataSet.Tables[StringLookup.tp(357032)], "工程名称"));
                // A fallback is applied first and CleanValue second. Example: a cell holding only
                // "\t" is non-empty, so GetConfigValueOrDefault returns "\t"; CleanValue then
                // strips it to "" and writes DefaultValue instead of the fallback.
                element.SetAttribute(StringLookup.tp(357060), this.CleanValue(this.GetConfigValueOrDefault(this.dataSet.Tables[StringLookup.tp(357068)], StringLookup.tp(357084), StringLookup.tp(357092)), DefaultValue));
                element.SetAttribute("SJSX", this.CleanValue(this.GetConfigValue(this.dataSet.Tables[StringLookup.tp(357110)], StringLookup.tp(357126)), DefaultValue));
                // The chain tests up to five config values in turn and writes one attribute pair
                // for the first test that matches. When none match, the final else writes its own
                // pair, so exactly one of the six SetAttribute calls runs. Each test calls
                // GetConfigValue again, which resets the same DefaultView filter before reading.
                if (this.GetConfigValue(this.dataSet.Tables[StringLookup.tp(357138)], StringLookup.tp(357154)) == StringLookup.tp(357166))
                {
                    element.SetAttribute(StringLookup.tp(357174), StringLookup.tp(357186));
                }
                else if (this.GetConfigValue(this.dataSet.Tables[StringLookup.tp(357192)], StringLookup.tp(357208)) == StringLookup.tp(357220))
                {
                    element.SetAttribute(StringLookup.tp(357228), StringLookup.tp(357240));
                }
                else if (this.GetConfigValue(this.dataSet.Tables[StringLookup.tp(357246)], StringLookup.tp(357262)) == StringLookup.tp(357274))
                {
                    element.SetAttribute(StringLookup.tp(357282), StringLookup.tp(357294));
                }
                else if (this.GetConfigValue(this.dataSet.Tables[StringLookup.tp(357300)], StringLookup.tp(357316)) == StringLookup.tp(357328))
                {
                    element.SetAttribute(StringLookup.tp(357336), StringLookup.tp(357348));
                }
                else if (this.GetConfigValue(this.dataSet.Tables[StringLookup.tp(357354)], StringLookup.tp(357370)) == StringLookup.tp(357382))
                {
                    element.SetAttribute(StringLookup.tp(357390), StringLookup.tp(357402));
                }
                else
                {
                    // Reached only when all five comparisons above fail, including when the keys
                    // are absent and GetConfigValue returns "" each time.
                    element.SetAttribute(StringLookup.tp(357408), StringLookup.tp(357420));
                }
                element.SetAttribute(StringLookup.tp(357426), this.CleanValue(this.GetConfigValueOrDefault(this.dataSet.Tables[StringLookup.tp(357436)], StringLookup.tp(357452), StringLookup.tp(357462)), DefaultValue));
                // The literal column value "工程名称" is looked up a second time here with a fallback.
                // XMMC above reads the same key without one, so the two attributes can differ when
                // the key is missing.
                element.SetAttribute(StringLookup.tp(357468), this.CleanValue(this.GetConfigValueOrDefault(this.dataSet.Tables[StringLookup.tp(357480)], "工程名称", StringLookup.tp(357508)), DefaultValue));
                // The extra element is added after all its attributes are set. Appending it
                // earlier would give the same output, because the node reference stays live.
                root.AppendChild(extra);
            }
            // Only the header file is skipped, and only when ipFileIndex names it. Each other file
            // gets one GCGK element, built after LoadWorkbook has replaced the tables, so every
            // Append call in the iteration reads that file's data.
            for (int fileIndex = 0; fileIndex < files.Length; fileIndex++)
            {
                if (fileIndex == ipFileIndex)
                {
                    continue;
                }
                // Loading here discards the tables of the previous file, including any header
                // table from LoadIpInfo.
                this.LoadWorkbook(mode, files[fileIndex]);
                XmlNode overview = document.CreateElement("GCGK");
                element = overview as XmlElement;
                // Rows are scanned in order, and each recognised "分类" value sets one attribute on
                // GCGK. If two rows share a category, the later row wins, because SetAttribute
                // replaces an existing attribute of the same name. Rows matching none of the four
                // categories are ignored.
                for (int rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(357848)].Rows.Count; rowIndex++)
                {
                    if (this.dataSet.Tables[StringLookup.tp(357560)].Rows[rowIndex]["分类"].ToString() == "子项告示")
                    {
                        element.SetAttribute(StringLookup.tp(357592), this.dataSet.Tables[StringLookup.tp(357608)].Rows[rowIndex][StringLookup.tp(357620)].ToString());
                    }
                    else if (this.dataSet.Tables[StringLookup.tp(357634)].Rows[rowIndex]["分类"].ToString() == "子项分类")
                    {
                        element.SetAttribute(StringLookup.tp(357666), this.dataSet.Tables[StringLookup.tp(357682)].Rows[rowIndex][StringLookup.tp(357694)].ToString());
                    }
                    else if (this.dataSet.Tables[StringLookup.tp(357708)].Rows[rowIndex]["分类"].ToString() == StringLookup.tp(357728))
                    {
                        element.SetAttribute(StringLookup.tp(357740), this.dataSet.Tables[StringLookup.tp(357752)].Rows[rowIndex][StringLookup.tp(357764)].ToString());
                    }
                    else if (this.dataSet.Tables[StringLookup.tp(357778)].Rows[rowIndex]["分类"].ToString() == StringLookup.tp(357798))
                    {
                        element.SetAttribute(StringLookup.tp(357810), this.dataSet.Tables[StringLookup.tp(357822)].Rows[rowIndex][StringLookup.tp(357834)].ToString());
                    }
                }
                // These four attributes are set whatever the table holds: two to DefaultValue and
                // two to fixed lookup text.
                element.SetAttribute(StringLookup.tp(357860), DefaultValue);
                element.SetAttribute(StringLookup.tp(357880), DefaultValue);
                element.SetAttribute(StringLookup.tp(357898), StringLookup.tp(357914));
                element.SetAttribute(StringLookup.tp(357936), StringLookup.tp(357960));
                // GCGK is attached to root before it is filled. Its children appear in the order
                // of the Append calls below, so reordering the calls reorders the XML.
                root.AppendChild(overview);
                // The change list is produced only for the tested mode. When it is, it becomes the
                // first child of GCGK.
                if (mode == StringLookup.tp(357998))
                {
                    this.AppendChanges(mode, overview, document);
                }
                // Each of these calls reads its own table by name from the freshly loaded DataSet.
                // If the table was not filled for the current mode, the indexer returns null and
                // the call throws NullReferenceException.
                this.AppendFileList(mode, overview, document);
                this.AppendQuantityList(mode, overview, document);
                this.AppendPriceSummary(mode, overview, document);
                this.AppendConsultations(mode, overview, document);
                this.AppendReplies(mode, overview, document);
                this.AppendDetailTable(mode, overview, document);
                this.AppendFinishDetailTable(mode, overview, document);
                this.AppendDocumentInfo(mode, overview, document);
                this.AppendRiskItems(mode, overview, document);
                this.AppendDetailItems(mode, overview, document);
                // The permit list is produced only for the tested mode and becomes the last child
                // of GCGK.
                if (mode == StringLookup.tp(358006))
                {
                    this.AppendPermitInfo(mode, overview, document);
                }
                // DoEvents lets the Windows Forms message loop process pending messages between
                // files, so a UI thread running a long export keeps repainting. Other UI event
                // handlers can also run at this point.
                Application.DoEvents();
            }
            // The whole tree is written in one go after the last file. If any load or Append call
            // throws first, nothing is written to outputPath.
            document.Save(outputPath);
        }
        /// <summary>
        /// Sets a row filter on the table's DefaultView, built from a lookup prefix, the key and a
        /// closing single quote. Returns the text of a fixed lookup column in the first visible
        /// row, or "" when no row matches. The filter stays on the DefaultView after return. Code
        /// iterating Rows is unaffected, but any later reader of DefaultView sees only the filtered
        /// rows. A null table throws NullReferenceException.
        /// </summary>
        private string GetStatusValue(DataTable table, string key)
        {
            DataView view = table.DefaultView;
            view.RowFilter = StringLookup.tp(358014) + key + "'";
            string result;
            if (view.Count > 0)
            {

                // Only the first matching row is used. Further rows with the same key are ignored,
                // and their order follows the view.
                result = view[0][StringLookup.tp(358040)].ToString();
            }
            else
            {
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Has the same shape as GetStatusValue but uses its own filter prefix and value column. It
        /// returns "" when nothing matches, which callers either pass through CleanValue or compare
        /// directly against lookup text.
        /// </summary>
        private string GetConfigValue(DataTable table, string key)
        {
            DataView view = table.DefaultView;
            view.RowFilter = StringLookup.tp(358054) + key + "'";
            string result;
            if (view.Count > 0)
            {

                result = view[0][StringLookup.tp(358080)].ToString();
            }
            else
            {
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Returns defaultValue in two cases: no row passes the filter, or the matched cell's text
        /// is empty (a DBNull cell's ToString is also ""). Whitespace-only text is returned as it
        /// is, because only null or empty triggers the fallback. Example: a cell holding " " yields
        /// " ", not defaultValue.
        /// </summary>
        private string GetConfigValueOrDefault(DataTable table, string key, string defaultValue)
        {

            DataView view = table.DefaultView;
            view.RowFilter = StringLookup.tp(358094) + key + "'";
            string value = "";
            if (view.Count > 0)
            {
                value = view[0][StringLookup.tp(358120)].ToString();
            }
            // This single check covers both the no-match case, where value keeps its initial "",
            // and the empty-cell case.
            if (string.IsNullOrEmpty(value))
            {
                value = defaultValue;
            }
            return value;
        }
        /// <summary>
        /// Empties the DataSet, then runs a fixed sequence of queries against the file, each
        /// filling one named table. mode chooses between alternative queries for three table names
        /// and adds six extra tables for one mode. The Append methods index tables by the names
        /// given to Fill here, so a renamed table must change on both sides.
        /// </summary>
        private void LoadWorkbook(string mode, string path)
        {
            // Clearing first keeps the previous file's tables out. Without it, Fill would add the
            // new rows to the existing tables of the same name.
            if (this.dataSet.Tables.Count > 0)
            {
                this.dataSet.Tables.Clear();
            }


            // The provider is Jet OLE DB 4.0, and the data source is the file path followed by a
            // suffix from the lookup.
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + StringLookup.tp(358228));
            // DataAdapter.Fill opens the connection when it is closed and closes it again
            // afterwards. Each query therefore runs in its own open-and-close cycle on the same
            // connection object.
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            string query = "";
            try
            {
                query = StringLookup.tp(358290);
                adapter = new OleDbDataAdapter(query, connection);
                // The second argument is the table name that later code uses to find these rows.
                adapter.Fill(this.dataSet, StringLookup.tp(358330));

                query = StringLookup.tp(358342);
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(this.dataSet, StringLookup.tp(358406));

                query = StringLookup.tp(358418);
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(this.dataSet, StringLookup.tp(358482));

                query = StringLookup.tp(358494);
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(this.dataSet, StringLookup.tp(358560));

                query = StringLookup.tp(358574);
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(this.dataSet, StringLookup.tp(358640));

                query = StringLookup.tp(358654);
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(this.dataSet, StringLookup.tp(358718));

                // One of three mode switches that each pick one of two queries. The two table
                // names are distinct lookup keys, so whichever branch runs decides which table
                // name exists afterwards.
                if (mode == StringLookup.tp(358730))
                {
                    query = StringLookup.tp(358738);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(358828));
                }
                else
                {
                    query = StringLookup.tp(358840);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(358904));
                }

                query = StringLookup.tp(358916);
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(this.dataSet, StringLookup.tp(358980));

                if (mode == StringLookup.tp(358992))
                {
                    query = StringLookup.tp(359000);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(359094));
                }
                else
                {
                    query = StringLookup.tp(359110);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(359178));
                }

                query = StringLookup.tp(359194);
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(this.dataSet, StringLookup.tp(359282));

                if (mode == StringLookup.tp(359292))
                {
                    query = StringLookup.tp(359300);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(359394));
                }
                else
                {
                    query = StringLookup.tp(359410);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(359478));
                }

                // These six tables are created only for the tested mode. Append methods that read
                // them in other modes find no table.
                if (mode == StringLookup.tp(359494))
                {
                    query = StringLookup.tp(359502);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(359598));

                    query = StringLookup.tp(359616);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(359688));

                    query = StringLookup.tp(359708);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(359780));

                    query = StringLookup.tp(359800);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(359870));

                    query = StringLookup.tp(359888);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(359952));

                    query = StringLookup.tp(359964);
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(this.dataSet, StringLookup.tp(360030));
                }

                // The last table is filled in every mode, after all the mode-dependent ones.
                query = StringLookup.tp(360044);
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(this.dataSet, StringLookup.tp(360114));

                // When a query throws, the remaining queries are skipped and the exception goes on
                // to the caller.
                connection.Close();
            }
            finally
            {
                // Runs whether or not a query threw. Close is called only if the connection is
                // still open.
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// Builds one child per row of the file table under a WJGK node, which is attached to
        /// parent after the loop. In the tested mode, SSBM and BD are copied from the row only when
        /// their source cell is non-empty and are left off otherwise. In other modes both get fixed
        /// lookup text. NSDW always receives the same lookup text.
        /// </summary>
        private void AppendFileList(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement("WJGK");
            for (int rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(360522)].Rows.Count; rowIndex++)
            {
                XmlNode item = document.CreateElement(StringLookup.tp(360144));
                XmlElement element = item as XmlElement;
                // Most attributes in this loop are copied as cell text without CleanValue, so tabs
                // or carriage returns in the cell are kept.
                element.SetAttribute(StringLookup.tp(360160), this.dataSet.Tables[StringLookup.tp(360168)].Rows[rowIndex][StringLookup.tp(360180)].ToString());
                element.SetAttribute("BJ", this.dataSet.Tables[StringLookup.tp(360196)].Rows[rowIndex][StringLookup.tp(360208)].ToString());
                element.SetAttribute("NSDW", StringLookup.tp(360228));
                if (mode == StringLookup.tp(360234))
                {
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(360242)].Rows[rowIndex][StringLookup.tp(360254)].ToString()))
                    {
                        element.SetAttribute("SSBM", this.dataSet.Tables[StringLookup.tp(360278)].Rows[rowIndex][StringLookup.tp(360290)].ToString());
                    }
                }
                else
                {
                    element.SetAttribute("SSBM", StringLookup.tp(360314));
                }
                // WJXH reads the literal column "文件编号" and is always written, even when empty.
                element.SetAttribute("WJXH", this.dataSet.Tables[StringLookup.tp(360332)].Rows[rowIndex]["文件编号"].ToString());
                // XH is written only when the checked column is non-empty, so rows without a value
                // simply lack the attribute.
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(360356)].Rows[rowIndex][StringLookup.tp(360368)].ToString()))
                {
                    element.SetAttribute("XH", this.dataSet.Tables[StringLookup.tp(360384)].Rows[rowIndex]["序号"].ToString());
                }
                if (mode == StringLookup.tp(360404))
                {
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(360412)].Rows[rowIndex][StringLookup.tp(360424)].ToString()))
                    {
                        // BD goes through CleanValue after the emptiness check. A cell holding
                        // only stripped characters, such as "\t", passes the check and then
                        // becomes DefaultValue rather than being left off.
                        element.SetAttribute("BD", this.CleanValue(this.dataSet.Tables[StringLookup.tp(360444)].Rows[rowIndex][StringLookup.tp(360456)].ToString(), DefaultValue));
                    }
                }
                else
                {
                    element.SetAttribute("BD", StringLookup.tp(360476));
                }
                element.SetAttribute(StringLookup.tp(360482), this.dataSet.Tables[StringLookup.tp(360496)].Rows[rowIndex][StringLookup.tp(360508)].ToString());
                // Items are added in row order, so the XML order follows the table's row order.
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Builds a list in which rows flagged "是" in "是否标段" become section nodes and all other
        /// rows become XGGC items. An item goes under the most recent section, or directly under
        /// the list before the first section. Example: rows [item A, section S, item B] give list →
        /// A, S, and S → B. Items in the tested mode may carry nested goods and budget lists.
        /// </summary>
        private void AppendQuantityList(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(360534));
            // section starts as the list itself, which is why items before any section row land
            // directly under the list.
            XmlNode section = list;
            for (int rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(361916)].Rows.Count; rowIndex++)
            {
                if (this.dataSet.Tables[StringLookup.tp(360546)].Rows[rowIndex]["是否标段"].ToString() == "是")
                {
                    XmlNode sectionNode = document.CreateElement(StringLookup.tp(360576));
                    XmlElement element = sectionNode as XmlElement;
                    // Section attributes go through CleanValue. Three of them are constants: two
                    // lookup texts and DefaultValue.
                    element.SetAttribute(StringLookup.tp(360588), this.CleanValue(this.dataSet.Tables[StringLookup.tp(360596)].Rows[rowIndex][StringLookup.tp(360608)].ToString(), DefaultValue));
                    element.SetAttribute("DW", this.CleanValue(this.dataSet.Tables[StringLookup.tp(360624)].Rows[rowIndex]["单位"].ToString(), DefaultValue));
                    element.SetAttribute(StringLookup.tp(360644), StringLookup.tp(360652));
                    element.SetAttribute(StringLookup.tp(360658), StringLookup.tp(360668));
                    element.SetAttribute(StringLookup.tp(360674), DefaultValue);
                    list.AppendChild(sectionNode);
                    // From here on, following items are appended under this section until the next
                    // section row.
                    section = sectionNode;
                }
                else
                {
                    XmlNode item = document.CreateElement("XGGC");
                    XmlElement element = item as XmlElement;
                    // XH and Name are written raw from the row, so blank cells give empty
                    // attributes rather than DefaultValue.
                    element.SetAttribute("XH", this.dataSet.Tables[StringLookup.tp(360702)].Rows[rowIndex]["序号"].ToString());
                    element.SetAttribute("Name", this.dataSet.Tables[StringLookup.tp(360734)].Rows[rowIndex][StringLookup.tp(360746)].ToString());
                    element.SetAttribute("DW", this.CleanValue(this.dataSet.Tables[StringLookup.tp(360766)].Rows[rowIndex]["单位"].ToString(), DefaultValue));
                    element.SetAttribute(StringLookup.tp(360786), this.CleanValue(this.dataSet.Tables[StringLookup.tp(360798)].Rows[rowIndex][StringLookup.tp(360810)].ToString(), DefaultValue));
                    // JLDW and YSDW replace only an exactly empty cell with DefaultValue. Unlike
                    // CleanValue, tabs and carriage returns are left in place.
                    string unit = this.dataSet.Tables[StringLookup.tp(360822)].Rows[rowIndex][StringLookup.tp(360834)].ToString();
                    if (unit == "")
                    {
                        unit = DefaultValue;
                    }
                    element.SetAttribute("JLDW", unit);
                    unit = this.dataSet.Tables[StringLookup.tp(360858)].Rows[rowIndex][StringLookup.tp(360870)].ToString();
                    if (unit == "")
                    {
                        unit = DefaultValue;
                    }
                    element.SetAttribute("YSDW", unit);
                    element.SetAttribute(StringLookup.tp(360894), this.CleanValue(this.dataSet.Tables[StringLookup.tp(360902)].Rows[rowIndex][StringLookup.tp(360914)].ToString(), DefaultValue));
                    // text holds a fallback that is used only inside the mode branch below. The
                    // attribute in between is written only when its cell is non-empty and is
                    // otherwise left off.
                    string text = StringLookup.tp(360922);
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(360928)].Rows[rowIndex][StringLookup.tp(360940)].ToString()))
                    {
                        element.SetAttribute(StringLookup.tp(360948), this.CleanValue(this.dataSet.Tables[StringLookup.tp(360956)].Rows[rowIndex][StringLookup.tp(360968)].ToString(), DefaultValue));
                    }
                    // In the tested mode, eleven attributes each take the cell text when non-empty
                    // or a per-attribute lookup fallback otherwise. In other modes, the else
                    // branch writes eleven attributes with fixed lookup values. text is reset to
                    // its fallback before each one, so no value carries over between attributes.
                    if (mode == StringLookup.tp(360976))
                    {
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(360984)].Rows[rowIndex][StringLookup.tp(360996)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361008)].Rows[rowIndex][StringLookup.tp(361020)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361032), text);
                        text = StringLookup.tp(361044);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361050)].Rows[rowIndex][StringLookup.tp(361062)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361074)].Rows[rowIndex][StringLookup.tp(361086)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361098), text);
                        text = StringLookup.tp(361110);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361116)].Rows[rowIndex][StringLookup.tp(361128)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361138)].Rows[rowIndex][StringLookup.tp(361150)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361160), text);
                        text = StringLookup.tp(361170);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361176)].Rows[rowIndex][StringLookup.tp(361188)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361198)].Rows[rowIndex][StringLookup.tp(361210)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361220), text);
                        text = StringLookup.tp(361230);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361236)].Rows[rowIndex][StringLookup.tp(361248)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361258)].Rows[rowIndex][StringLookup.tp(361270)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361280), text);
                        text = StringLookup.tp(361290);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361296)].Rows[rowIndex][StringLookup.tp(361308)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361318)].Rows[rowIndex][StringLookup.tp(361330)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361340), text);
                        text = StringLookup.tp(361350);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361356)].Rows[rowIndex][StringLookup.tp(361368)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361378)].Rows[rowIndex][StringLookup.tp(361390)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361400), text);
                        text = StringLookup.tp(361410);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361416)].Rows[rowIndex][StringLookup.tp(361428)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361438)].Rows[rowIndex][StringLookup.tp(361450)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361460), text);
                        text = StringLookup.tp(361470);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361476)].Rows[rowIndex][StringLookup.tp(361488)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361496)].Rows[rowIndex][StringLookup.tp(361508)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361516), text);
                        text = StringLookup.tp(361524);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361530)].Rows[rowIndex][StringLookup.tp(361542)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361552)].Rows[rowIndex][StringLookup.tp(361564)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361574), text);
                        text = StringLookup.tp(361584);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(361590)].Rows[rowIndex][StringLookup.tp(361602)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(361612)].Rows[rowIndex][StringLookup.tp(361624)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(361634), text);
                    }
                    else
                    {
                        element.SetAttribute(StringLookup.tp(361644), StringLookup.tp(361656));
                        element.SetAttribute(StringLookup.tp(361662), StringLookup.tp(361674));
                        element.SetAttribute(StringLookup.tp(361680), StringLookup.tp(361690));
                        element.SetAttribute(StringLookup.tp(361696), StringLookup.tp(361706));
                        element.SetAttribute(StringLookup.tp(361712), StringLookup.tp(361722));
                        element.SetAttribute(StringLookup.tp(361728), StringLookup.tp(361738));
                        element.SetAttribute(StringLookup.tp(361744), StringLookup.tp(361754));
                        element.SetAttribute(StringLookup.tp(361760), StringLookup.tp(361770));
                        element.SetAttribute(StringLookup.tp(361776), StringLookup.tp(361784));
                        element.SetAttribute(StringLookup.tp(361790), StringLookup.tp(361800));
                        element.SetAttribute(StringLookup.tp(361806), StringLookup.tp(361816));
                    }
                    // Written for every item after the mode branch, whatever the mode.
                    element.SetAttribute(StringLookup.tp(361822), DefaultValue);
                    // The single & evaluates both operands, so the row's column is read even when
                    // mode does not match. The nested lists are built only when both tests hold,
                    // using the text of another column as the filter value. They are attached to
                    // the item before the item is placed in the current section.
                    if (mode == StringLookup.tp(361830) & this.dataSet.Tables[StringLookup.tp(361838)].Rows[rowIndex][StringLookup.tp(361850)].ToString() == StringLookup.tp(361862))
                    {
                        this.AppendSectionGoods(this.dataSet.Tables[StringLookup.tp(361868)].Rows[rowIndex][StringLookup.tp(361880)].ToString(), item, document);
                        this.AppendSectionBudget(this.dataSet.Tables[StringLookup.tp(361892)].Rows[rowIndex][StringLookup.tp(361904)].ToString(), item, document);
                    }
                    // The item goes under the current section, or under the list if no section row
                    // has been seen yet.
                    section.AppendChild(item);
                }
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Builds a summary node with two containers. SBDHJ is filled from one table and SXMHJ from
        /// another, each in its own loop. In both loops, rows whose "是否段项" matches the lookup text
        /// become group nodes, and the following rows become items under the latest group. Items
        /// before any group go directly into the container. Amount fields pass through
        /// PDFCommon.GetZaoJiaFormatString.
        /// </summary>
        private void AppendPriceSummary(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode summary = document.CreateElement(StringLookup.tp(361928));
            // The summary is attached to parent before it is filled. Children added later still
            // appear, because the node reference stays live.
            parent.AppendChild(summary);
            XmlNode sectionTotals = document.CreateElement("SBDHJ");
            summary.AppendChild(sectionTotals);
            XmlNode itemTotals = document.CreateElement("SXMHJ");
            summary.AppendChild(itemTotals);
            // Items go under the latest section-total group, starting with the SBDHJ container
            // itself.
            XmlNode currentSection = sectionTotals;
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(362460)].Rows.Count; rowIndex++)
            {
                XmlElement element;
                string text;
                if (this.dataSet.Tables[StringLookup.tp(361968)].Rows[rowIndex]["是否段项"].ToString() == StringLookup.tp(361994))
                {
                    XmlNode section = document.CreateElement(StringLookup.tp(362000));
                    element = section as XmlElement;
                    element.SetAttribute(StringLookup.tp(362018), this.CleanValue(this.dataSet.Tables[StringLookup.tp(362026)].Rows[rowIndex][StringLookup.tp(362040)].ToString(), DefaultValue));
                    element.SetAttribute("ID", this.CleanValue(this.dataSet.Tables[StringLookup.tp(362056)].Rows[rowIndex]["ID"].ToString(), DefaultValue));
                    // text is the group attribute's fallback and is replaced by the cell text when
                    // that is non-empty.
                    text = StringLookup.tp(362078);
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(362084)].Rows[rowIndex][StringLookup.tp(362098)].ToString()))
                    {
                        text = this.dataSet.Tables[StringLookup.tp(362110)].Rows[rowIndex][StringLookup.tp(362124)].ToString();
                    }
                    element.SetAttribute(StringLookup.tp(362136), text);
                    sectionTotals.AppendChild(section);
                    // Later non-group rows in this loop attach here until the next group row.
                    currentSection = section;
                }
                else
                {
                    XmlNode item = document.CreateElement(StringLookup.tp(362144));
                    element = item as XmlElement;
                    element.SetAttribute(StringLookup.tp(362162), this.CleanValue(this.dataSet.Tables[StringLookup.tp(362170)].Rows[rowIndex][StringLookup.tp(362184)].ToString(), DefaultValue));
                    element.SetAttribute(StringLookup.tp(362192), this.CleanValue(this.dataSet.Tables[StringLookup.tp(362200)].Rows[rowIndex][StringLookup.tp(362214)].ToString(), DefaultValue));
                    element.SetAttribute(StringLookup.tp(362222), this.CleanValue(this.dataSet.Tables[StringLookup.tp(362234)].Rows[rowIndex][StringLookup.tp(362248)].ToString(), DefaultValue));
                    text = StringLookup.tp(362260);
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(362266)].Rows[rowIndex][StringLookup.tp(362280)].ToString()))
                    {
                        // Converting the raw cell to double and back normalises the number under
                        // the current culture before formatting. Example: 12.50 becomes "12.5".
                        // The emptiness check only guards against DBNull and "", so a non-numeric
                        // string cell throws FormatException.
                        text = System.Convert.ToDouble(this.dataSet.Tables[StringLookup.tp(362288)].Rows[rowIndex][StringLookup.tp(362302)]).ToString();
                    }
                    // GetZaoJiaFormatString receives either the normalised number or the lookup
                    // fallback when the cell was empty.
                    element.SetAttribute(StringLookup.tp(362310), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(text));
                    // In the tested mode, two attributes are copied raw from the row. Otherwise
                    // both get fixed lookup text.
                    if (mode == StringLookup.tp(362318))
                    {
                        element.SetAttribute(StringLookup.tp(362326), this.dataSet.Tables[StringLookup.tp(362334)].Rows[rowIndex][StringLookup.tp(362348)].ToString());
                        element.SetAttribute(StringLookup.tp(362360), this.dataSet.Tables[StringLookup.tp(362368)].Rows[rowIndex][StringLookup.tp(362382)].ToString());
                    }
                    else
                    {
                        element.SetAttribute(StringLookup.tp(362394), StringLookup.tp(362402));
                        element.SetAttribute(StringLookup.tp(362408), StringLookup.tp(362416));
                    }
                    element.SetAttribute(StringLookup.tp(362422), this.dataSet.Tables[StringLookup.tp(362434)].Rows[rowIndex][StringLookup.tp(362448)].ToString());
                    currentSection.AppendChild(item);
                }
            }
            // The second loop walks a different table. Its group pointer restarts at the SXMHJ
            // container, independent of the first loop.
            XmlNode currentItem = itemTotals;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(363962)].Rows.Count; rowIndex++)
            {
                XmlElement element;
                string text;
                string value;
                if (this.dataSet.Tables[StringLookup.tp(362474)].Rows[rowIndex]["是否段项"].ToString() == StringLookup.tp(362500))
                {
                    XmlNode section = document.CreateElement(StringLookup.tp(362506));
                    element = section as XmlElement;
                    // Blank text becomes DefaultValue here without CleanValue, so tabs or carriage
                    // returns in a non-empty cell are kept.
                    value = this.dataSet.Tables[StringLookup.tp(362524)].Rows[rowIndex][StringLookup.tp(362538)].ToString();
                    if (string.IsNullOrEmpty(value))
                    {
                        value = DefaultValue;
                    }
                    element.SetAttribute(StringLookup.tp(362546), value);
                    element.SetAttribute(StringLookup.tp(362554), this.CleanValue(this.dataSet.Tables[StringLookup.tp(362562)].Rows[rowIndex][StringLookup.tp(362576)].ToString(), DefaultValue));
                    // The two group attributes below each use their own lookup fallback when the
                    // cell is empty.
                    text = StringLookup.tp(362584);
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(362590)].Rows[rowIndex][StringLookup.tp(362604)].ToString()))
                    {
                        text = this.dataSet.Tables[StringLookup.tp(362616)].Rows[rowIndex][StringLookup.tp(362630)].ToString();
                    }
                    element.SetAttribute(StringLookup.tp(362642), text);
                    text = StringLookup.tp(362650);
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(362656)].Rows[rowIndex][StringLookup.tp(362670)].ToString()))
                    {
                        text = this.dataSet.Tables[StringLookup.tp(362680)].Rows[rowIndex][StringLookup.tp(362694)].ToString();
                    }
                    element.SetAttribute(StringLookup.tp(362704), text);
                    itemTotals.AppendChild(section);
                    currentItem = section;
                }
                else
                {
                    XmlNode item = document.CreateElement(StringLookup.tp(362714));
                    element = item as XmlElement;
                    // Two attributes go through CleanValue, and the next three replace only null
                    // or empty text with DefaultValue.
                    element.SetAttribute(StringLookup.tp(362732), this.CleanValue(this.dataSet.Tables[StringLookup.tp(362740)].Rows[rowIndex][StringLookup.tp(362754)].ToString(), DefaultValue));
                    element.SetAttribute(StringLookup.tp(362762), this.CleanValue(this.dataSet.Tables[StringLookup.tp(362770)].Rows[rowIndex][StringLookup.tp(362784)].ToString(), DefaultValue));
                    value = this.dataSet.Tables[StringLookup.tp(362792)].Rows[rowIndex][StringLookup.tp(362806)].ToString();
                    if (string.IsNullOrEmpty(value))
                    {
                        value = DefaultValue;
                    }
                    element.SetAttribute(StringLookup.tp(362818), value);
                    value = this.dataSet.Tables[StringLookup.tp(362830)].Rows[rowIndex][StringLookup.tp(362844)].ToString();
                    if (string.IsNullOrEmpty(value))
                    {
                        value = DefaultValue;
                    }
                    element.SetAttribute(StringLookup.tp(362856), value);
                    value = this.dataSet.Tables[StringLookup.tp(362868)].Rows[rowIndex][StringLookup.tp(362882)].ToString();
                    if (string.IsNullOrEmpty(value))
                    {
                        value = DefaultValue;
                    }
                    element.SetAttribute(StringLookup.tp(362894), value);
                    element.SetAttribute(StringLookup.tp(362906), this.CleanValue(this.dataSet.Tables[StringLookup.tp(362914)].Rows[rowIndex][StringLookup.tp(362928)].ToString(), DefaultValue));
                    element.SetAttribute(StringLookup.tp(362936), this.CleanValue(this.dataSet.Tables[StringLookup.tp(362944)].Rows[rowIndex][StringLookup.tp(362958)].ToString(), DefaultValue));
                    // In the tested mode, eleven attributes take cell text or a per-attribute
                    // lookup fallback. Otherwise, eleven fixed lookup values are written.
                    if (mode == StringLookup.tp(362966))
                    {
                        text = StringLookup.tp(362974);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(362980)].Rows[rowIndex][StringLookup.tp(362994)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363006)].Rows[rowIndex][StringLookup.tp(363020)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363032), text);
                        text = StringLookup.tp(363044);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363050)].Rows[rowIndex][StringLookup.tp(363064)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363076)].Rows[rowIndex][StringLookup.tp(363090)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363102), text);
                        text = StringLookup.tp(363114);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363120)].Rows[rowIndex][StringLookup.tp(363134)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363144)].Rows[rowIndex][StringLookup.tp(363158)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363168), text);
                        text = StringLookup.tp(363178);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363184)].Rows[rowIndex][StringLookup.tp(363198)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363208)].Rows[rowIndex][StringLookup.tp(363222)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363232), text);
                        text = StringLookup.tp(363242);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363248)].Rows[rowIndex][StringLookup.tp(363262)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363272)].Rows[rowIndex][StringLookup.tp(363286)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363296), text);
                        text = StringLookup.tp(363306);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363312)].Rows[rowIndex][StringLookup.tp(363326)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363336)].Rows[rowIndex][StringLookup.tp(363350)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363360), text);
                        text = StringLookup.tp(363370);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363376)].Rows[rowIndex][StringLookup.tp(363390)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363400)].Rows[rowIndex][StringLookup.tp(363414)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363424), text);
                        text = StringLookup.tp(363434);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363440)].Rows[rowIndex][StringLookup.tp(363454)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363464)].Rows[rowIndex][StringLookup.tp(363478)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363488), text);
                        text = StringLookup.tp(363498);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363504)].Rows[rowIndex][StringLookup.tp(363518)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363526)].Rows[rowIndex][StringLookup.tp(363540)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363548), text);
                        text = StringLookup.tp(363556);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363562)].Rows[rowIndex][StringLookup.tp(363576)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363586)].Rows[rowIndex][StringLookup.tp(363600)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363610), text);
                        text = StringLookup.tp(363620);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(363626)].Rows[rowIndex][StringLookup.tp(363640)].ToString()))
                        {
                            text = this.dataSet.Tables[StringLookup.tp(363650)].Rows[rowIndex][StringLookup.tp(363664)].ToString();
                        }
                        element.SetAttribute(StringLookup.tp(363674), text);
                    }
                    else
                    {
                        element.SetAttribute(StringLookup.tp(363684), StringLookup.tp(363696));
                        element.SetAttribute(StringLookup.tp(363702), StringLookup.tp(363714));
                        element.SetAttribute(StringLookup.tp(363720), StringLookup.tp(363730));
                        element.SetAttribute(StringLookup.tp(363736), StringLookup.tp(363746));
                        element.SetAttribute(StringLookup.tp(363752), StringLookup.tp(363762));
                        element.SetAttribute(StringLookup.tp(363768), StringLookup.tp(363778));
                        element.SetAttribute(StringLookup.tp(363784), StringLookup.tp(363794));
                        element.SetAttribute(StringLookup.tp(363800), StringLookup.tp(363810));
                        element.SetAttribute(StringLookup.tp(363816), StringLookup.tp(363824));
                        element.SetAttribute(StringLookup.tp(363830), StringLookup.tp(363840));
                        element.SetAttribute(StringLookup.tp(363846), StringLookup.tp(363856));
                    }
                    // The item is attached before its nested lists are added. They still appear
                    // under it in the output, because the node reference stays live.
                    currentItem.AppendChild(item);
                    // As in the quantity list, & reads the row's column in every mode. The goods
                    // and budget helpers run only when the mode and the column value both match,
                    // with another column's text as the filter value.
                    if (mode == StringLookup.tp(363862) & this.dataSet.Tables[StringLookup.tp(363870)].Rows[rowIndex][StringLookup.tp(363884)].ToString() == StringLookup.tp(363896))
                    {
                        this.AppendItemGoods(this.dataSet.Tables[StringLookup.tp(363902)].Rows[rowIndex][StringLookup.tp(363916)].ToString(), item, document);
                        this.AppendItemBudget(this.dataSet.Tables[StringLookup.tp(363932)].Rows[rowIndex][StringLookup.tp(363946)].ToString(), item, document);
                    }
                }
            }
            parent.AppendChild(summary);
        }
        /// <summary>
        /// Builds one child per row of the consultation table under a list node, attached to parent
        /// after the loop. Number and name go through CleanValue, and type falls back to
        /// DefaultValue when empty. The requirement falls back to lookup text, and ZTXS is copied
        /// raw.
        /// </summary>
        private void AppendConsultations(string mode, XmlNode parent, XmlDocument document)
        {

            XmlNode list = document.CreateElement(StringLookup.tp(363976));
            XmlNode item = document.CreateElement(StringLookup.tp(363988));
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(364222)].Rows.Count; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(364004));
                XmlElement element = item as XmlElement;
                element.SetAttribute(StringLookup.tp(364020), this.CleanValue(this.dataSet.Tables[StringLookup.tp(364028)].Rows[rowIndex]["编号"].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(364048), this.CleanValue(this.dataSet.Tables[StringLookup.tp(364056)].Rows[rowIndex]["名称"].ToString(), DefaultValue));
                // The "类型" cell replaces only null or empty with DefaultValue, without stripping
                // characters.
                string type = this.dataSet.Tables[StringLookup.tp(364076)].Rows[rowIndex]["类型"].ToString();
                if (string.IsNullOrEmpty(type))
                {
                    type = DefaultValue;
                }
                element.SetAttribute(StringLookup.tp(364096), type);
                string requirement = StringLookup.tp(364104);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(364110)].Rows[rowIndex][StringLookup.tp(364122)].ToString()))
                {
                    requirement = this.dataSet.Tables[StringLookup.tp(364130)].Rows[rowIndex][StringLookup.tp(364142)].ToString();
                }
                element.SetAttribute(StringLookup.tp(364150), requirement);
                element.SetAttribute("ZTXS", this.dataSet.Tables[StringLookup.tp(364170)].Rows[rowIndex][StringLookup.tp(364182)].ToString());
                // type is reused for the last attribute, which reads a different column with the
                // same DefaultValue fallback.
                type = this.dataSet.Tables[StringLookup.tp(364194)].Rows[rowIndex][StringLookup.tp(364206)].ToString();
                if (string.IsNullOrEmpty(type))
                {
                    type = DefaultValue;
                }
                element.SetAttribute(StringLookup.tp(364214), type);
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Mirrors AppendConsultations, except that an empty "类型" falls back to lookup text instead
        /// of DefaultValue. BZYX is taken from the "编制要求" column when the column tested just before
        /// it is non-empty.
        /// </summary>
        private void AppendReplies(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(364234));
            XmlNode item = document.CreateElement(StringLookup.tp(364246));
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(364462)].Rows.Count; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(364262));
                XmlElement element = item as XmlElement;
                element.SetAttribute(StringLookup.tp(364278), this.CleanValue(this.dataSet.Tables[StringLookup.tp(364286)].Rows[rowIndex]["编号"].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(364306), this.CleanValue(this.dataSet.Tables[StringLookup.tp(364314)].Rows[rowIndex]["名称"].ToString(), DefaultValue));
                string type = this.dataSet.Tables[StringLookup.tp(364334)].Rows[rowIndex]["类型"].ToString();
                if (string.IsNullOrEmpty(type))
                {
                    type = StringLookup.tp(364354);
                }
                element.SetAttribute(StringLookup.tp(364360), type);
                string requirement = StringLookup.tp(364368);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(364374)].Rows[rowIndex][StringLookup.tp(364386)].ToString()))
                {
                    requirement = this.dataSet.Tables[StringLookup.tp(364398)].Rows[rowIndex]["编制要求"].ToString();
                }
                element.SetAttribute("BZYX", requirement);
                // The last attribute falls back to DefaultValue, unlike the type attribute above.
                type = this.dataSet.Tables[StringLookup.tp(364434)].Rows[rowIndex][StringLookup.tp(364446)].ToString();
                if (string.IsNullOrEmpty(type))
                {
                    type = DefaultValue;
                }
                element.SetAttribute(StringLookup.tp(364454), type);
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Builds one child per detail row. ZT goes through CleanValue. mode chooses which of two
        /// column-attribute pairs is copied raw. Two amount fields are normalised through double
        /// and GetZaoJiaFormatString, and one text field falls back to lookup text.
        /// </summary>
        private void AppendDetailTable(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(364474));
            XmlNode item = document.CreateElement(StringLookup.tp(364486));
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(364954)].Rows.Count; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(364502));
                XmlElement element = item as XmlElement;
                element.SetAttribute("ZT", this.CleanValue(this.dataSet.Tables[StringLookup.tp(364526)].Rows[rowIndex]["状态"].ToString(), DefaultValue));
                // Only one of the two attributes is ever written for a row, depending on mode.
                if (mode == StringLookup.tp(364546))
                {
                    element.SetAttribute(StringLookup.tp(364554), this.dataSet.Tables[StringLookup.tp(364568)].Rows[rowIndex][StringLookup.tp(364580)].ToString());
                }
                else
                {
                    element.SetAttribute(StringLookup.tp(364594), this.dataSet.Tables[StringLookup.tp(364608)].Rows[rowIndex][StringLookup.tp(364620)].ToString());
                }
                element.SetAttribute(StringLookup.tp(364634), this.CleanValue(this.dataSet.Tables[StringLookup.tp(364646)].Rows[rowIndex][StringLookup.tp(364658)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(364672), this.CleanValue(this.dataSet.Tables[StringLookup.tp(364680)].Rows[rowIndex][StringLookup.tp(364692)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(364700), this.CleanValue(this.dataSet.Tables[StringLookup.tp(364712)].Rows[rowIndex][StringLookup.tp(364724)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(364736), this.CleanValue(this.dataSet.Tables[StringLookup.tp(364744)].Rows[rowIndex][StringLookup.tp(364756)].ToString(), DefaultValue));
                string text = StringLookup.tp(364764);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(364770)].Rows[rowIndex][StringLookup.tp(364782)].ToString()))
                {
                    // Same double round-trip as in the price summary. Example: 3.000 becomes "3".
                    // A non-numeric string throws FormatException.
                    text = System.Convert.ToDouble(this.dataSet.Tables[StringLookup.tp(364790)].Rows[rowIndex][StringLookup.tp(364802)]).ToString();
                }
                element.SetAttribute(StringLookup.tp(364810), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(text));
                text = StringLookup.tp(364818);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(364824)].Rows[rowIndex][StringLookup.tp(364836)].ToString()))
                {
                    text = System.Convert.ToDouble(this.dataSet.Tables[StringLookup.tp(364844)].Rows[rowIndex][StringLookup.tp(364856)]).ToString();
                }
                element.SetAttribute(StringLookup.tp(364864), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(text));
                text = StringLookup.tp(364872);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(364878)].Rows[rowIndex][StringLookup.tp(364890)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(364898)].Rows[rowIndex][StringLookup.tp(364910)].ToString();
                }
                element.SetAttribute(StringLookup.tp(364918), text);
                element.SetAttribute(StringLookup.tp(364926), this.CleanValue(this.dataSet.Tables[StringLookup.tp(364934)].Rows[rowIndex][StringLookup.tp(364946)].ToString(), DefaultValue));
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Builds one child per row of the finishing-detail table. Unlike AppendDetailTable, ZT is
        /// copied raw here, so a blank status gives an empty attribute rather than DefaultValue.
        /// </summary>
        private void AppendFinishDetailTable(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(364966));
            XmlNode item = document.CreateElement(StringLookup.tp(364982));
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(365220)].Rows.Count; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(365002));
                XmlElement element = item as XmlElement;
                element.SetAttribute("ZT", this.dataSet.Tables[StringLookup.tp(365030)].Rows[rowIndex]["状态"].ToString());
                element.SetAttribute(StringLookup.tp(365054), this.CleanValue(this.dataSet.Tables[StringLookup.tp(365062)].Rows[rowIndex][StringLookup.tp(365078)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(365086), this.CleanValue(this.dataSet.Tables[StringLookup.tp(365098)].Rows[rowIndex][StringLookup.tp(365114)].ToString(), DefaultValue));
                // Fallback text applies only when the cell is null or empty. Other attributes go
                // through CleanValue.
                string text = StringLookup.tp(365126);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(365132)].Rows[rowIndex][StringLookup.tp(365148)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(365156)].Rows[rowIndex][StringLookup.tp(365172)].ToString();
                }
                element.SetAttribute(StringLookup.tp(365180), text);
                element.SetAttribute(StringLookup.tp(365188), this.CleanValue(this.dataSet.Tables[StringLookup.tp(365196)].Rows[rowIndex][StringLookup.tp(365212)].ToString(), DefaultValue));
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Classifies each row by three tests, each an OR of three comparisons against lookup text.
        /// Group rows create a new group under the list. Item rows add a child to the current
        /// group. Rows of the third kind set one attribute on the current group, and rows matching
        /// no test are skipped. Groups and items keep table order.
        /// </summary>
        private void AppendDocumentInfo(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(365236));
            // group starts as a node that is never attached to list. Item rows, or third-kind
            // rows, that appear before the first group row go into it and do not reach the output.
            XmlNode group = document.CreateElement(StringLookup.tp(365246));
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(365926)].Rows.Count; rowIndex++)
            {
                XmlElement element;
                string text;
                if (this.dataSet.Tables[StringLookup.tp(365260)].Rows[rowIndex][StringLookup.tp(365270)].ToString() == StringLookup.tp(365282) || this.dataSet.Tables[StringLookup.tp(365288)].Rows[rowIndex][StringLookup.tp(365298)].ToString() == StringLookup.tp(365310) || this.dataSet.Tables[StringLookup.tp(365316)].Rows[rowIndex][StringLookup.tp(365326)].ToString() == StringLookup.tp(365338))
                {
                    group = document.CreateElement(StringLookup.tp(365344));
                    element = group as XmlElement;
                    element.SetAttribute(StringLookup.tp(365358), this.dataSet.Tables[StringLookup.tp(365366)].Rows[rowIndex][StringLookup.tp(365376)].ToString());
                    element.SetAttribute(StringLookup.tp(365384), this.CleanValue(this.dataSet.Tables[StringLookup.tp(365392)].Rows[rowIndex][StringLookup.tp(365402)].ToString(), DefaultValue));
                    // Every group gets the same fixed lookup value for this attribute.
                    element.SetAttribute(StringLookup.tp(365410), StringLookup.tp(365418));
                    // The level attribute is the cell's integer minus three. Example: "5" becomes
                    // "2", and "1" becomes "-2". Non-integer or empty text throws FormatException
                    // from Convert.ToInt32.
                    int level = System.Convert.ToInt32(this.dataSet.Tables[StringLookup.tp(365424)].Rows[rowIndex][StringLookup.tp(365434)].ToString()) - 3;
                    element.SetAttribute(StringLookup.tp(365446), level.ToString());
                    // From this row on, item rows attach to this group until the next group row.
                    list.AppendChild(group);
                }
                else if (this.dataSet.Tables[StringLookup.tp(365454)].Rows[rowIndex][StringLookup.tp(365464)].ToString() == StringLookup.tp(365476) || this.dataSet.Tables[StringLookup.tp(365482)].Rows[rowIndex][StringLookup.tp(365492)].ToString() == StringLookup.tp(365504) || this.dataSet.Tables[StringLookup.tp(365510)].Rows[rowIndex][StringLookup.tp(365520)].ToString() == StringLookup.tp(365532))
                {
                    XmlNode item = document.CreateElement(StringLookup.tp(365538));
                    element = item as XmlElement;
                    element.SetAttribute(StringLookup.tp(365552), this.dataSet.Tables[StringLookup.tp(365560)].Rows[rowIndex][StringLookup.tp(365570)].ToString());
                    element.SetAttribute(StringLookup.tp(365578), this.CleanValue(this.dataSet.Tables[StringLookup.tp(365586)].Rows[rowIndex][StringLookup.tp(365596)].ToString(), DefaultValue));
                    element.SetAttribute(StringLookup.tp(365604), this.CleanValue(this.dataSet.Tables[StringLookup.tp(365612)].Rows[rowIndex][StringLookup.tp(365622)].ToString(), DefaultValue));
                    text = StringLookup.tp(365630);
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(365636)].Rows[rowIndex][StringLookup.tp(365646)].ToString()))
                    {
                        // The amount is normalised through double before formatting, and an empty
                        // cell keeps the lookup fallback instead.
                        text = System.Convert.ToDouble(this.dataSet.Tables[StringLookup.tp(365654)].Rows[rowIndex][StringLookup.tp(365664)]).ToString();
                    }
                    element.SetAttribute(StringLookup.tp(365672), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(text));
                    text = StringLookup.tp(365684);
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(365690)].Rows[rowIndex][StringLookup.tp(365700)].ToString()))
                    {
                        text = this.dataSet.Tables[StringLookup.tp(365708)].Rows[rowIndex][StringLookup.tp(365718)].ToString();
                    }
                    element.SetAttribute(StringLookup.tp(365726), text);
                    text = StringLookup.tp(365738);
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(365744)].Rows[rowIndex][StringLookup.tp(365754)].ToString()))
                    {
                        text = this.dataSet.Tables[StringLookup.tp(365762)].Rows[rowIndex][StringLookup.tp(365772)].ToString();
                    }
                    element.SetAttribute(StringLookup.tp(365780), text);
                    group.AppendChild(item);
                }
                else if (this.dataSet.Tables[StringLookup.tp(365792)].Rows[rowIndex][StringLookup.tp(365802)].ToString() == StringLookup.tp(365814) || this.dataSet.Tables[StringLookup.tp(365820)].Rows[rowIndex][StringLookup.tp(365830)].ToString() == StringLookup.tp(365842) || this.dataSet.Tables[StringLookup.tp(365848)].Rows[rowIndex][StringLookup.tp(365858)].ToString() == StringLookup.tp(365870))
                {
                    // Sets one attribute on the current group. If several such rows follow one
                    // group, the last one wins because SetAttribute overwrites.
                    element = group as XmlElement;
                    text = StringLookup.tp(365876);
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(365882)].Rows[rowIndex][StringLookup.tp(365892)].ToString()))
                    {
                        text = this.dataSet.Tables[StringLookup.tp(365900)].Rows[rowIndex][StringLookup.tp(365910)].ToString();
                    }
                    element.SetAttribute(StringLookup.tp(365918), text);
                }
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Returns defaultValue for null or empty input. Otherwise it removes carriage returns,
        /// tabs and two lookup strings from every position, and returns defaultValue again if
        /// nothing is left. Example: "A\tB" becomes "AB", and "\r\t" becomes "", which yields
        /// defaultValue. Spaces are not removed, so " " is returned as is.
        /// </summary>
        private string CleanValue(string value, string defaultValue)
        {
            string result;
            if (string.IsNullOrEmpty(value))
            {
                result = defaultValue;
            }
            else
            {
                value = value.Replace("\r", "").Replace(StringLookup.tp(365942), "").Replace(StringLookup.tp(365950), "").Replace("\t", "");
                // The second check catches input made only of removed characters. Without it, such
                // a value would be written as an empty attribute instead of the fallback.
                if (string.IsNullOrEmpty(value))
                {
                    result = defaultValue;
                }
                else
                {
                    result = value;
                }
            }
            return result;
        }
        /// <summary>
        /// Builds one child per row of the risk table. Two attributes go through CleanValue. Two
        /// text fields fall back to lookup text when empty. One amount is normalised through double
        /// and GetZaoJiaFormatString; a non-numeric string cell throws FormatException.
        /// </summary>
        private void AppendRiskItems(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(365962));
            XmlNode item = document.CreateElement(StringLookup.tp(365978));
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(366320)].Rows.Count; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(365998));
                XmlElement element = item as XmlElement;
                // The first attribute is copied raw, so a blank cell gives an empty attribute.
                element.SetAttribute(StringLookup.tp(366018), this.dataSet.Tables[StringLookup.tp(366026)].Rows[rowIndex][StringLookup.tp(366042)].ToString());
                element.SetAttribute(StringLookup.tp(366050), this.CleanValue(this.dataSet.Tables[StringLookup.tp(366058)].Rows[rowIndex][StringLookup.tp(366074)].ToString(), DefaultValue));
                string text = StringLookup.tp(366082);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(366088)].Rows[rowIndex][StringLookup.tp(366104)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(366116)].Rows[rowIndex][StringLookup.tp(366132)].ToString();
                }
                element.SetAttribute(StringLookup.tp(366144), text);
                element.SetAttribute(StringLookup.tp(366156), this.CleanValue(this.dataSet.Tables[StringLookup.tp(366168)].Rows[rowIndex][StringLookup.tp(366184)].ToString(), DefaultValue));
                text = StringLookup.tp(366196);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(366202)].Rows[rowIndex][StringLookup.tp(366218)].ToString()))
                {
                    text = System.Convert.ToDouble(this.dataSet.Tables[StringLookup.tp(366226)].Rows[rowIndex][StringLookup.tp(366242)]).ToString();
                }
                element.SetAttribute(StringLookup.tp(366250), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(text));
                text = StringLookup.tp(366258);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(366264)].Rows[rowIndex][StringLookup.tp(366280)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(366288)].Rows[rowIndex][StringLookup.tp(366304)].ToString();
                }
                element.SetAttribute(StringLookup.tp(366312), text);
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Builds one child per row of the detail-item table. mode decides whether the second
        /// attribute passes through CleanValue. The tested mode maps a blank cell to DefaultValue,
        /// and other modes write the raw text. Three text fields use lookup fallbacks, and the rest
        /// go through CleanValue.
        /// </summary>
        private void AppendDetailItems(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(366336));
            XmlNode item = document.CreateElement(StringLookup.tp(366354));
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(366918)].Rows.Count; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(366376));
                XmlElement element = item as XmlElement;
                element.SetAttribute(StringLookup.tp(366398), this.CleanValue(this.dataSet.Tables[StringLookup.tp(366406)].Rows[rowIndex][StringLookup.tp(366424)].ToString(), DefaultValue));
                if (mode == StringLookup.tp(366432))
                {
                    element.SetAttribute(StringLookup.tp(366440), this.CleanValue(this.dataSet.Tables[StringLookup.tp(366454)].Rows[rowIndex][StringLookup.tp(366472)].ToString(), DefaultValue));
                }
                else
                {
                    element.SetAttribute(StringLookup.tp(366486), this.dataSet.Tables[StringLookup.tp(366500)].Rows[rowIndex][StringLookup.tp(366518)].ToString());
                }
                element.SetAttribute(StringLookup.tp(366532), this.CleanValue(this.dataSet.Tables[StringLookup.tp(366544)].Rows[rowIndex][StringLookup.tp(366562)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(366576), this.CleanValue(this.dataSet.Tables[StringLookup.tp(366584)].Rows[rowIndex][StringLookup.tp(366602)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(366610), this.CleanValue(this.dataSet.Tables[StringLookup.tp(366622)].Rows[rowIndex][StringLookup.tp(366640)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(366652), this.CleanValue(this.dataSet.Tables[StringLookup.tp(366660)].Rows[rowIndex][StringLookup.tp(366678)].ToString(), DefaultValue));
                // Each of the three fallback fields resets text first, so an empty cell never
                // inherits the previous field's value.
                string text = StringLookup.tp(366686);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(366692)].Rows[rowIndex][StringLookup.tp(366710)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(366718)].Rows[rowIndex][StringLookup.tp(366736)].ToString();
                }
                element.SetAttribute(StringLookup.tp(366744), text);
                text = StringLookup.tp(366752);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(366758)].Rows[rowIndex][StringLookup.tp(366776)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(366784)].Rows[rowIndex][StringLookup.tp(366802)].ToString();
                }
                element.SetAttribute(StringLookup.tp(366810), text);
                text = StringLookup.tp(366818);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(366824)].Rows[rowIndex][StringLookup.tp(366842)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(366850)].Rows[rowIndex][StringLookup.tp(366868)].ToString();
                }
                element.SetAttribute(StringLookup.tp(366876), text);
                element.SetAttribute(StringLookup.tp(366884), this.CleanValue(this.dataSet.Tables[StringLookup.tp(366892)].Rows[rowIndex][StringLookup.tp(366910)].ToString(), DefaultValue));
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Runs only for the mode tested in ExportDocument. Each row's attributes are copied raw,
        /// without CleanValue. One attribute is left off when its source cell is empty, and another
        /// falls back to lookup text.
        /// </summary>
        private void AppendChanges(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(366936));
            XmlNode item = document.CreateElement(StringLookup.tp(366948));
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(367198)].Rows.Count; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(366964));
                XmlElement element = item as XmlElement;
                element.SetAttribute(StringLookup.tp(366980), this.dataSet.Tables[StringLookup.tp(366988)].Rows[rowIndex][StringLookup.tp(367000)].ToString());
                element.SetAttribute(StringLookup.tp(367008), this.dataSet.Tables[StringLookup.tp(367016)].Rows[rowIndex][StringLookup.tp(367028)].ToString());
                // An empty cell means the attribute is absent, not empty, so consumers must allow
                // for it missing.
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(367042)].Rows[rowIndex][StringLookup.tp(367054)].ToString()))
                {
                    element.SetAttribute(StringLookup.tp(367066), this.dataSet.Tables[StringLookup.tp(367074)].Rows[rowIndex][StringLookup.tp(367086)].ToString());
                }
                string text = StringLookup.tp(367098);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(367104)].Rows[rowIndex][StringLookup.tp(367116)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(367126)].Rows[rowIndex][StringLookup.tp(367138)].ToString();
                }
                element.SetAttribute(StringLookup.tp(367148), text);
                element.SetAttribute(StringLookup.tp(367158), this.dataSet.Tables[StringLookup.tp(367172)].Rows[rowIndex][StringLookup.tp(367184)].ToString());
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Builds one child per row of the permit table. Eight attributes go through CleanValue,
        /// and three text fields use lookup fallbacks. Four boolean columns are cast directly to
        /// bool and mapped to either "true"/"false" or pairs of lookup text. A DBNull in any of
        /// those four cells throws InvalidCastException.
        /// </summary>
        private void AppendPermitInfo(string mode, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(367210));
            XmlNode item = document.CreateElement(StringLookup.tp(367224));
            int rowIndex;
            for (rowIndex = 0; rowIndex < this.dataSet.Tables[StringLookup.tp(367994)].Rows.Count; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(367242));
                XmlElement element = item as XmlElement;
                element.SetAttribute(StringLookup.tp(367260), this.CleanValue(this.dataSet.Tables[StringLookup.tp(367274)].Rows[rowIndex][StringLookup.tp(367288)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(367302), this.CleanValue(this.dataSet.Tables[StringLookup.tp(367316)].Rows[rowIndex][StringLookup.tp(367330)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(367344), this.CleanValue(this.dataSet.Tables[StringLookup.tp(367352)].Rows[rowIndex][StringLookup.tp(367366)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(367374), this.CleanValue(this.dataSet.Tables[StringLookup.tp(367386)].Rows[rowIndex][StringLookup.tp(367400)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(367412), this.CleanValue(this.dataSet.Tables[StringLookup.tp(367420)].Rows[rowIndex][StringLookup.tp(367434)].ToString(), DefaultValue));
                string text = StringLookup.tp(367442);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(367448)].Rows[rowIndex][StringLookup.tp(367462)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(367470)].Rows[rowIndex][StringLookup.tp(367484)].ToString();
                }
                element.SetAttribute(StringLookup.tp(367492), text);
                text = StringLookup.tp(367500);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(367506)].Rows[rowIndex][StringLookup.tp(367520)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(367528)].Rows[rowIndex][StringLookup.tp(367542)].ToString();
                }
                element.SetAttribute(StringLookup.tp(367550), text);
                text = StringLookup.tp(367558);
                if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.tp(367564)].Rows[rowIndex][StringLookup.tp(367578)].ToString()))
                {
                    text = this.dataSet.Tables[StringLookup.tp(367586)].Rows[rowIndex][StringLookup.tp(367600)].ToString();
                }
                element.SetAttribute(StringLookup.tp(367608), text);
                element.SetAttribute(StringLookup.tp(367616), this.CleanValue(this.dataSet.Tables[StringLookup.tp(367624)].Rows[rowIndex][StringLookup.tp(367638)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(367646), this.CleanValue(this.dataSet.Tables[StringLookup.tp(367658)].Rows[rowIndex][StringLookup.tp(367672)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(367684), this.CleanValue(this.dataSet.Tables[StringLookup.tp(367698)].Rows[rowIndex][StringLookup.tp(367712)].ToString(), DefaultValue));
                // Only this flag is written as the literal "true" or "false". The three flags
                // below map to lookup texts.
                element.SetAttribute(StringLookup.tp(367726), (bool)this.dataSet.Tables[StringLookup.tp(367738)].Rows[rowIndex][StringLookup.tp(367752)] ? "true" : "false");
                element.SetAttribute(StringLookup.tp(367790), (bool)this.dataSet.Tables[StringLookup.tp(367806)].Rows[rowIndex][StringLookup.tp(367820)] ? StringLookup.tp(367850) : StringLookup.tp(367836));
                element.SetAttribute(StringLookup.tp(367862), (bool)this.dataSet.Tables[StringLookup.tp(367876)].Rows[rowIndex][StringLookup.tp(367890)] ? StringLookup.tp(367918) : StringLookup.tp(367904));
                element.SetAttribute(StringLookup.tp(367930), (bool)this.dataSet.Tables[StringLookup.tp(367942)].Rows[rowIndex][StringLookup.tp(367956)] ? StringLookup.tp(367982) : StringLookup.tp(367968));
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Empties the DataSet and fills a single table from the header file with one query. It is
        /// called only when ExportDocument is given a header file index other than -1.
        /// </summary>
        private void LoadIpInfo(string path)
        {
            if (this.dataSet.Tables.Count > 0)
            {
                this.dataSet.Tables.Clear();
            }
            // Uses the same provider as LoadWorkbook but with its own lookup suffix after the
            // path.
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + StringLookup.tp(368102));
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            string query = "";
            try
            {
                query = StringLookup.tp(368164);
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(this.dataSet, StringLookup.tp(368208));
            }
            finally
            {
                // Runs whether or not the query threw. Fill normally closes the connection itself,
                // so Close here is reached only if it was left open.
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// Adds a list of goods rows for one section to parent, selecting rows whose filtered
        /// column equals sequence. The list is appended even when no rows match. Numeric fields
        /// default to 0 for blank cells. Six fields are formatted with a lookup format string and
        /// passed through TrimFractionZeros, and two use plain double.ToString. Text fields go
        /// through CleanValue or fall back to lookup text.
        /// </summary>
        private void AppendSectionGoods(string sequence, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(368224));
            XmlNode item = document.CreateElement(StringLookup.tp(368242));
            // The filter is a lookup prefix, the sequence text and a closing quote. If the table
            // was not loaded for this mode, the indexer returns null and Select throws
            // NullReferenceException.
            DataRow[] rows = this.dataSet.Tables[StringLookup.tp(368264)].Select(StringLookup.tp(368282) + sequence + "'");
            int rowIndex = 0;
            for (; rowIndex < rows.Length; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(368304));
                XmlElement element = (XmlElement)item;
                element.SetAttribute("SPMC", this.CleanValue(rows[rowIndex][StringLookup.tp(368338)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(368354), this.CleanValue(rows[rowIndex][StringLookup.tp(368362)].ToString(), DefaultValue));
                element.SetAttribute(StringLookup.tp(368370), this.CleanValue(rows[rowIndex][StringLookup.tp(368378)].ToString(), DefaultValue));
                string text;
                // number is reset to 0 before each field, so a blank cell is written as a
                // formatted zero instead of repeating the previous field's value.
                double number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368392)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(368400)]);
                }
                element.SetAttribute(StringLookup.tp(368408), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(368416))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368438)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(368446)]);
                }
                element.SetAttribute(StringLookup.tp(368454), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(368462))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368484)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(368492)]);
                }
                // This field uses default double formatting, without the lookup format or
                // TrimFractionZeros. Example: a blank cell gives "0", and 2.5 gives "2.5".
                element.SetAttribute(StringLookup.tp(368500), number.ToString());
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368508)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(368518)]);
                }
                element.SetAttribute(StringLookup.tp(368528), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(368538))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368560)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(368570)]);
                }
                element.SetAttribute(StringLookup.tp(368580), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(368590))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368612)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(368622)]);
                }
                element.SetAttribute(StringLookup.tp(368632), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(368642))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368664)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(368674)]);
                }
                element.SetAttribute(StringLookup.tp(368684), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(368694))));
                text = StringLookup.tp(368716);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368722)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(368732)].ToString();
                }
                element.SetAttribute(StringLookup.tp(368742), text);
                text = StringLookup.tp(368752);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368758)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(368768)].ToString();
                }
                element.SetAttribute(StringLookup.tp(368778), text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368788)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(368796)]);
                }
                // Like the earlier unformatted field, this one is written with plain ToString. A
                // blank cell gives "0".
                element.SetAttribute(StringLookup.tp(368804), number.ToString());
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds an "SBDHJ3BB" list for one section, with one child per matching budget row. It
        /// holds a raw first attribute, two numbers formatted with a lookup format and
        /// TrimFractionZeros (0 when blank), and three text fields that fall back to lookup text
        /// and are lowercased.
        /// </summary>
        private void AppendSectionBudget(string sequence, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement("SBDHJ3BB");
            XmlNode item = document.CreateElement(StringLookup.tp(368832));
            // The filter is built the same way as in AppendSectionGoods, with the sequence text
            // followed by a closing quote.
            DataRow[] rows = this.dataSet.Tables[StringLookup.tp(368856)].Select(StringLookup.tp(368876) + sequence + "'");
            int rowIndex = 0;
            for (; rowIndex < rows.Length; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(368898));
                XmlElement element = (XmlElement)item;
                element.SetAttribute(StringLookup.tp(368922), rows[rowIndex][StringLookup.tp(368936)].ToString());
                string text;
                double number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(368956)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(368964)]);
                }
                element.SetAttribute(StringLookup.tp(368972), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(368986))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369008)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(369020)]);
                }
                element.SetAttribute(StringLookup.tp(369032), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(369046))));
                text = StringLookup.tp(369068);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369074)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(369088)].ToString();
                }
                // ToLower uses the current culture and applies to both the cell text and the
                // fallback. Example: "TRUE" becomes "true".
                element.SetAttribute(StringLookup.tp(369102), text.ToLower());
                text = StringLookup.tp(369116);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369122)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(369134)].ToString();
                }
                element.SetAttribute(StringLookup.tp(369146), text.ToLower());
                text = StringLookup.tp(369158);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369164)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(369180)].ToString();
                }
                element.SetAttribute(StringLookup.tp(369196), text.ToLower());
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds a goods list for one item, one child per matching row. Its first three attributes
        /// are copied raw, without CleanValue, unlike AppendSectionGoods. Five numeric fields use a
        /// lookup format plus TrimFractionZeros, and two use plain ToString, all 0 when blank.
        /// Three text fields fall back to lookup text.
        /// </summary>
        private void AppendItemGoods(string sequence, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement(StringLookup.tp(369212));
            XmlNode item = document.CreateElement(StringLookup.tp(369230));
            // No quote is appended after sequence here, so the filter is the lookup prefix
            // followed directly by the sequence text. A non-numeric sequence can therefore make
            // Select throw, depending on that prefix.
            DataRow[] rows = this.dataSet.Tables[StringLookup.tp(369252)].Select(StringLookup.tp(369270) + sequence);
            int rowIndex = 0;
            for (; rowIndex < rows.Length; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(369288));
                XmlElement element = (XmlElement)item;
                // XMMC is copied raw, so a blank cell gives an empty attribute.
                element.SetAttribute("XMMC", rows[rowIndex][StringLookup.tp(369322)].ToString());
                element.SetAttribute(StringLookup.tp(369338), rows[rowIndex][StringLookup.tp(369346)].ToString());
                element.SetAttribute(StringLookup.tp(369354), rows[rowIndex][StringLookup.tp(369362)].ToString());
                string text;
                double number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369376)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(369384)]);
                }
                element.SetAttribute(StringLookup.tp(369392), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(369400))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369422)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(369430)]);
                }
                // This and the last numeric field use default double formatting rather than the
                // lookup format.
                element.SetAttribute(StringLookup.tp(369438), number.ToString());
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369446)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(369454)]);
                }
                element.SetAttribute(StringLookup.tp(369462), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(369470))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369492)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(369502)]);
                }
                element.SetAttribute(StringLookup.tp(369512), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(369522))));
                text = StringLookup.tp(369544);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369550)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(369560)].ToString();
                }
                element.SetAttribute(StringLookup.tp(369570), text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369580)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(369590)]);
                }
                element.SetAttribute(StringLookup.tp(369600), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(369610))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369632)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(369642)]);
                }
                element.SetAttribute(StringLookup.tp(369652), DataExport.DataSetXmlExporter.TrimFractionZeros(number.ToString(StringLookup.tp(369662))));
                text = StringLookup.tp(369684);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369690)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(369700)].ToString();
                }
                element.SetAttribute(StringLookup.tp(369710), text);
                text = StringLookup.tp(369720);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369726)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(369736)].ToString();
                }
                element.SetAttribute(StringLookup.tp(369746), text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369756)].ToString()))
                {
                    number = System.Convert.ToDouble(rows[rowIndex][StringLookup.tp(369764)]);
                }
                element.SetAttribute(StringLookup.tp(369772), number.ToString());
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds an "SXMHJ3BB" list for one item, one child per matching budget row. It holds a raw
        /// first attribute and five text fields that fall back to lookup text, the last three of
        /// which are lowercased. There is no numeric conversion, so no cell can cause a
        /// FormatException here.
        /// </summary>
        private void AppendItemBudget(string sequence, XmlNode parent, XmlDocument document)
        {
            XmlNode list = document.CreateElement("SXMHJ3BB");
            XmlNode item = document.CreateElement(StringLookup.tp(369800));
            // As in AppendItemGoods, sequence is appended without a closing quote.
            DataRow[] rows = this.dataSet.Tables[StringLookup.tp(369824)].Select(StringLookup.tp(369844) + sequence);
            int rowIndex = 0;
            for (; rowIndex < rows.Length; rowIndex++)
            {
                item = document.CreateElement(StringLookup.tp(369862));
                XmlElement element = (XmlElement)item;
                element.SetAttribute(StringLookup.tp(369886), rows[rowIndex][StringLookup.tp(369900)].ToString());
                string text = StringLookup.tp(369914);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369920)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(369928)].ToString();
                }
                element.SetAttribute(StringLookup.tp(369936), text);
                text = StringLookup.tp(369950);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(369956)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(369968)].ToString();
                }
                element.SetAttribute(StringLookup.tp(369980), text);
                text = StringLookup.tp(369994);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(370000)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(370014)].ToString();
                }
                // Only these last three fields are lowercased. The two above keep their case.
                element.SetAttribute(StringLookup.tp(370028), text.ToLower());
                text = StringLookup.tp(370042);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(370048)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(370060)].ToString();
                }
                element.SetAttribute(StringLookup.tp(370072), text.ToLower());
                text = StringLookup.tp(370084);
                if (!string.IsNullOrEmpty(rows[rowIndex][StringLookup.tp(370090)].ToString()))
                {
                    text = rows[rowIndex][StringLookup.tp(370106)].ToString();
                }
                element.SetAttribute(StringLookup.tp(370122), text.ToLower());
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Runs once before the type is first used, so DefaultValue is set before any instance
        /// method reads it.
        /// </summary>
        static XmlReportBuilder()
        {
            // Every blank-value fallback that uses DefaultValue writes this literal.
            XmlReportBuilder.DefaultValue = "无";
        }
    }
}
