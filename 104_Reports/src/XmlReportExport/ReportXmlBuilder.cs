/*
 * Builds one XML document from a set of Jet database files and saves it to a path. WriteXml reads
 * each file's tables into one shared DataSet and turns the rows into nested XML elements. It first
 * fills the root element's attributes, either from the PB_BLDSCARS table of the first file or from
 * a dt_contents table in the file chosen by contentIndex. It then reloads every other file in turn
 * and appends one PB_BLDSCARS section, whose child lists come from the Append methods. Each Load
 * call clears the DataSet before filling it, so every Append method reads only the most recently
 * loaded file and must run after that load. Several tables and attributes are handled only when
 * the server type is ShengChanFuWuQi.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace XmlReportExport
{
    /// <summary>
    /// One instance holds a single DataSet and a single owner reference. WriteXml, the Load methods
    /// and the Append methods all work through that DataSet, so the calls that build one output
    /// must not interleave with another WriteXml on the same instance.
    /// </summary>
    internal class ReportXmlBuilder
    {
        /// <summary>
        /// Creates the empty DataSet that the Load methods refill and keeps owner. WriteXml calls
        /// the owner's ShowLbl once for each file it turns into a section.
        /// </summary>
        public ReportXmlBuilder(ElvaLio.TELLANOCreate owner)
        {
            data = new DataSet();
            creator = null;
            creator = owner;
        }
        /// <summary>
        /// files holds database paths. A contentIndex of -1 means the header comes from files[0].
        /// Any other value names the file whose dt_contents table supplies the header and shopping
        /// data, and that file is then skipped in the section loop. With -1, files must be
        /// non-empty because files[0] is read before the loop. A non-negative index outside the
        /// array throws IndexOutOfRangeException before anything is saved.
        /// </summary>
        public void WriteXml(string serverType, string[] files, int contentIndex, string outputPath)
        {
            XmlDocument doc = new XmlDocument();
            // The declaration is appended before the root, so it is written first when the
            // document is saved.
            XmlNode declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(declaration);
            XmlNode root = doc.CreateElement("投标书");
            XmlElement element = (XmlElement)root;
            // The two branches differ in where the root attributes come from and in whether a
            // shopping element is added. Both attach the root before the section loop runs.
            if (contentIndex == -1)
            {
                // Loads every table of files[0] only to read the CONTENT row of PB_BLDSCARS. The
                // loop below loads files[0] again to build its section, because no index equals
                // -1.
                LoadTables(serverType, files[0]);
                element.SetAttribute("无用节点", DefaultValue);
                // GetContent filters PB_BLDSCARS to the row with id CONTENT and returns its
                // Content column, or an empty string when no row matches. CleanText then strips
                // line breaks and BR markers and falls back to DefaultValue.
                element.SetAttribute("投标书编号", CleanText(GetContent(data.Tables["PB_BLDSCARS"], "CONTENT"), DefaultValue));
                element.SetAttribute("标段编号", DefaultValue);
                element.SetAttribute("标段名称", DefaultValue);
                element.SetAttribute("投标书名称", DefaultValue);
                element.SetAttribute("无用节点", DefaultValue);
                element.SetAttribute("投标书创建时间", DefaultValue);
                element.SetAttribute("上传时间", DefaultValue);
                element.SetAttribute("下载时间", DefaultValue);
                // Both timestamps use local time on a 24-hour clock with seconds. They come from
                // two separate DateTime.Now calls, so they can differ by a second if the clock
                // ticks between them.
                element.SetAttribute("InsertTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                element.SetAttribute("UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The root is attached only after its attributes are set. The section loop later
                // appends its children to this same node.
                doc.AppendChild(root);
            }
            else
            {
                // LoadContents reads only dt_contents and swallows any failure. A file without
                // that table leaves data.Tables["dt_contents"] null, so every GetContent and
                // GetContentOrDefault call below returns an empty string.
                LoadContents(files[contentIndex]);
                element.SetAttribute("无用节点", DefaultValue);
                element.SetAttribute("投标书编号", CleanText(GetContent(data.Tables["dt_contents"], "CONTENT"), DefaultValue));
                // Each header value is looked up by its id in the key/value rows of dt_contents
                // and cleaned. Missing rows end up as DefaultValue.
                element.SetAttribute("标段编号", CleanText(GetContent(data.Tables["dt_contents"], "td"), DefaultValue));
                element.SetAttribute("标段名称", CleanText(GetContent(data.Tables["dt_contents"], "tname"), DefaultValue));
                element.SetAttribute("投标书名称", DefaultValue);
                // GetContentOrDefault substitutes DefaultValue only when a matching row exists
                // with empty content. This value is not passed through CleanText, so line breaks
                // in it are kept.
                element.SetAttribute("标段分类", GetContentOrDefault(data.Tables["dt_contents"], "tendercontent_class", DefaultValue));
                element.SetAttribute("无用节点", DefaultValue);
                element.SetAttribute("扩展节点", DefaultValue);
                element.SetAttribute("投标书创建时间", DefaultValue);
                element.SetAttribute("上传时间", DefaultValue);
                element.SetAttribute("下载时间", DefaultValue);
                element.SetAttribute("InsertTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                element.SetAttribute("UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                doc.AppendChild(root);
                // The shopping element goes under the root and is the last element this branch
                // adds. The element variable is reused to point at it.
                XmlNode shopping = doc.CreateElement("shopping");
                element = (XmlElement)shopping;
                // buyername copies the purchaser content as found, with no cleaning and no
                // fallback.
                element.SetAttribute("buyername", GetContent(data.Tables["dt_contents"], "purchaser"));
                // If the shipping_type row is missing or empty, delivery_time_type becomes "1"
                // before cleaning.
                element.SetAttribute("delivery_time_type", CleanText(GetContentOrDefault(data.Tables["dt_contents"], "shipping_type", "1"), DefaultValue));
                element.SetAttribute("delivery_time", CleanText(GetContent(data.Tables["dt_contents"], "shipping_time"), DefaultValue));
                // Maps the stored contract_type code to the value written: "1" stays "1", "2"
                // becomes "1848", "3" becomes "218", "4" becomes "224" and "5" becomes "1918".
                // Anything else, including a missing row, falls back to "1". Each test calls
                // GetContent again, which resets the DefaultView filter and re-reads the same row.
                if (GetContent(data.Tables["dt_contents"], "contract_type") == "1")
                    element.SetAttribute("contract_type", "1");
                else if (GetContent(data.Tables["dt_contents"], "contract_type") == "2")
                    element.SetAttribute("contract_type", "1848");
                else if (GetContent(data.Tables["dt_contents"], "contract_type") == "3")
                    element.SetAttribute("contract_type", "218");
                else if (GetContent(data.Tables["dt_contents"], "contract_type") == "4")
                    element.SetAttribute("contract_type", "224");
                else if (GetContent(data.Tables["dt_contents"], "contract_type") == "5")
                    element.SetAttribute("contract_type", "1918");
                else
                    element.SetAttribute("contract_type", "1");
                // service_callcn falls back to "1", and payment_conditions to DefaultValue, when
                // their rows are missing or empty. Both are cleaned afterwards.
                element.SetAttribute("service_callcn", CleanText(GetContentOrDefault(data.Tables["dt_contents"], "service_callcn", "1"), DefaultValue));
                element.SetAttribute("payment_conditions", CleanText(GetContentOrDefault(data.Tables["dt_contents"], "payment_conditions", DefaultValue), DefaultValue));
                // shopping is appended after all its attributes are set, as the root's only child
                // so far.
                root.AppendChild(shopping);
            }
            string fileName;
            string tag;
            fileName = "";
            tag = "<FJXXS>";
            int index = 0;
            // Walks every path in array order. The file at contentIndex was already used for the
            // header and produces no section. Every other file yields one PB_BLDSCARS section
            // under the root, in file order.
            while (index < files.Length)
            {
                if (index % 7 == 0)
                    tag = "<FJXX>";
                else
                    tag += "<FJXX>";
                if (index == contentIndex)
                {
                }
                else
                {
                    // Clears the DataSet and loads this file's tables. Every Append call below
                    // reads them by name, so those calls must stay after this load.
                    LoadTables(serverType, files[index]);
                    // Keeps the text after the last backslash. For example, a\b\part1.mdb gives
                    // part1.mdb, and a path with no backslash is used whole.
                    fileName = files[index].Split(new char[] { '\\' })[files[index].Split(new char[] { '\\' }).Length - 1];
                    // The first argument is 10 plus half the index, rounded down by integer
                    // division. Indexes 0 and 1 both give 10, and index 5 gives 12. The file name
                    // and an empty string are passed with it.
                    creator.ShowLbl(10 + index / 2, fileName, "");
                    XmlNode section = doc.CreateElement("PB_BLDSCARS");
                    element = (XmlElement)section;
                    // Each PB_BLDSCARS row whose parentid is GZ, SGTD, JD or QZ sets one attribute
                    // on the section from its Content column. Rows with other parentid values are
                    // ignored. A later row with the same parentid overwrites the earlier value,
                    // because SetAttribute replaces an existing attribute.
                    for (int row = 0; row < data.Tables["PB_BLDSCARS"].Rows.Count; row++)
                    {
                        if (data.Tables["PB_BLDSCARS"].Rows[row]["parentid"].ToString() == "GZ")
                            element.SetAttribute("gongzhengXb", data.Tables["PB_BLDSCARS"].Rows[row]["Content"].ToString());
                        else if (data.Tables["PB_BLDSCARS"].Rows[row]["parentid"].ToString() == "SGTD")
                            element.SetAttribute("jiaomianXb", data.Tables["PB_BLDSCARS"].Rows[row]["Content"].ToString());
                        else if (data.Tables["PB_BLDSCARS"].Rows[row]["parentid"].ToString() == "JD")
                            element.SetAttribute("yinzhangXb", data.Tables["PB_BLDSCARS"].Rows[row]["Content"].ToString());
                        else if (data.Tables["PB_BLDSCARS"].Rows[row]["parentid"].ToString() == "QZ")
                            element.SetAttribute("qianzhangXb", data.Tables["PB_BLDSCARS"].Rows[row]["Content"].ToString());
                    }
                    // These four attributes are fixed and are not read from any table.
                    element.SetAttribute("zhangpin1", DefaultValue);
                    element.SetAttribute("zhangpin1FuJian", DefaultValue);
                    element.SetAttribute("zhangpin1FuJianType", "Tiff");
                    element.SetAttribute("zhangpin1HuanYinInfo", "");
                    // The section is attached before its children are built. Each Append method
                    // adds its own list element as a child, in the order of the calls below.
                    root.AppendChild(section);
                    // ShengChanFuWuQi files get the gongchengleibie list first and the
                    // diyidaiyandan list last. LoadTables reads dt_extitems and dt_fjtbcontent,
                    // which those two methods need, only for that server type.
                    if (serverType == "ShengChanFuWuQi")
                    {
                        AppendExtItems(serverType, section, doc);
                    }
                    // The common lists follow in a fixed order: quotes, display, quantity quote,
                    // level deposit, bid words, notarize, qiandan, project, open bid, clauses.
                    AppendBlade(serverType, section, doc);
                    AppendDisplay(serverType, section, doc);
                    AppendQuantityQuote(serverType, section, doc);
                    AppendLevelDeposit(serverType, section, doc);
                    AppendBidWords(serverType, section, doc);
                    AppendNotarize(serverType, section, doc);
                    AppendQq(serverType, section, doc);
                    AppendProject(serverType, section, doc);
                    AppendOpenBid(serverType, section, doc);
                    AppendClauses(serverType, section, doc);
                    if (serverType == "ShengChanFuWuQi")
                    {
                        AppendFjContent(serverType, section, doc);
                    }
                    // Lets the Windows Forms message loop handle pending messages between files,
                    // so the window can repaint during a long export.
                    Application.DoEvents();
                }
                index++;
            }
            // Writes the finished document to outputPath and replaces any existing file. If an
            // earlier step throws, nothing is written.
            doc.Save(outputPath);
        }
        /// <summary>
        /// Looks up a key/value table whose rows have id and Content columns. The DefaultView
        /// filter keeps rows whose id equals the given id, and the first match's Content is
        /// returned as text. A null table or no match gives an empty string. The filter stays set
        /// on the table's DefaultView after the call.
        /// </summary>
        private string GetContent(DataTable table, string id)
        {
            if (table == null)
                return "";
            DataView view = table.DefaultView;
            // For id CONTENT the filter becomes id = 'CONTENT'. Each table has one DefaultView, so
            // this replaces whatever filter an earlier lookup left. The single quotes require an
            // id without a quote character, which holds for the literal ids passed here.
            view.RowFilter = "id = '" + id + "'";
            if (view.Count > 0)
                return view[0]["Content"].ToString();
            return "";
        }
        /// <summary>
        /// Same lookup as GetContent, except that an empty or missing Content is replaced by
        /// defaultValue. A null table still returns an empty string, not defaultValue.
        /// </summary>
        private string GetContentOrDefault(DataTable table, string id, string defaultValue)
        {
            if (table == null)
                return "";
            DataView view = table.DefaultView;
            view.RowFilter = "id = '" + id + "'";
            string value = "";
            if (view.Count > 0)
                value = view[0]["Content"].ToString();
            // IsNullOrEmpty covers both no matching row and a row whose Content is DBNull or
            // empty.
            if (string.IsNullOrEmpty(value))
                value = defaultValue;
            return value;
        }
        /// <summary>
        /// Replaces the DataSet's contents with the tables of one database file, each stored under
        /// its own name. Eleven tables are always read, six more are read for ShengChanFuWuQi, and
        /// dt_clauses is read last. The Append methods index these tables by name, so a table
        /// missing from the file makes Fill throw, and the exception reaches WriteXml.
        /// </summary>
        private void LoadTables(string serverType, string path)
        {
            // Clearing first keeps the previous file's tables out of the set. Fill into an
            // existing table name would otherwise add this file's rows to the old ones.
            if (data.Tables.Count > 0)
            {
                data.Tables.Clear();
            }
            string connectionString;
            // Opens the file through the Jet 4.0 OLE DB provider and passes a database password in
            // Extended Properties. path is concatenated straight into the string.
            connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Mode=16;Extended Properties=\"\"PWD=" + "DB_PASSWORD_PLACEHOLDER" + "\"\";";
            // The connection is never opened explicitly. Each Fill opens a closed connection
            // itself and closes it again when done.
            OleDbConnection connection = new OleDbConnection(connectionString);
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            string query = "";

            try
            {
                // Each query creates a new adapter on the same connection and fills a table named
                // after its source table. The order only decides which table a failure stops at.
                query = "select * from PB_BLDSCARS";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "PB_BLDSCARS");
                query = "select * from dt_blade";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_blade");
                query = "select * from dt_display";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_display");
                query = "select * from GCLBJLIMS";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "GCLBJLIMS");
                query = "select * from GCLBJLMS";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "GCLBJLMS");
                query = "select * from dt_leveldeposit";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_leveldeposit");
                query = "select * from dt_bidwords";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_bidwords");
                query = "select * from dt_notarize";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_notarize");
                query = "select * from dt_qq";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_qq");
                query = "select * from dt_project";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_project");
                query = "select * from dt_openbid";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_openbid");
                // The six tables in this block are read only for ShengChanFuWuQi. AppendDisplay,
                // AppendQuantityQuote, AppendExtItems and AppendFjContent touch them only under
                // the same server-type test, so they are never indexed when absent.
                if (serverType == "ShengChanFuWuQi")
                {
                    query = "select * from dt_amr";
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(data, "dt_amr");
                    query = "select * from dt_fee";
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(data, "dt_fee");
                    query = "select * from dt_other_fee";
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(data, "dt_other_fee");
                    query = "select * from dt_otheramr";
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(data, "dt_otheramr");
                    query = "select * from dt_extitems";
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(data, "dt_extitems");
                    query = "select * from dt_fjtbcontent";
                    adapter = new OleDbDataAdapter(query, connection);
                    adapter.Fill(data, "dt_fjtbcontent");
                }
                // dt_clauses is read for every server type, after the conditional block.
                query = "select * from dt_clauses";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_clauses");

                connection.Close();
            }
            catch (Exception ex)
            {
                // Rethrows to the caller, so a load failure aborts WriteXml before the document is
                // saved.
                throw ex;
            }
            finally
            {
                // Closes the connection only when something left it open. After a normal run, Fill
                // has already closed it.
                if (connection.State == ConnectionState.Open)
                    connection.Close();
            }
        }
        /// <summary>
        /// Adds a baojiabiao list with one baojiabiao3 element per dt_blade row, in table order.
        /// codestru is "1" unless the server type is ShengChanFuWuQi and the row has a value.
        /// content is written only when present. remarkchecked is cleaned from the row for
        /// ShengChanFuWuQi and fixed at "1" otherwise. An empty table still adds an empty list.
        /// </summary>
        private void AppendBlade(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("baojiabiao");
            for (int i = 0; i < data.Tables["dt_blade"].Rows.Count; i++)
            {
                XmlNode item = doc.CreateElement("baojiabiao3");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("id", data.Tables["dt_blade"].Rows[i]["id"].ToString());
                element.SetAttribute("parentid", data.Tables["dt_blade"].Rows[i]["parentid"].ToString());
                // Setting "1" first gives codestru a value when the ShengChanFuWuQi branch finds
                // the column empty.
                element.SetAttribute("codestru", "1");
                if (serverType == "ShengChanFuWuQi")
                {
                    if (!string.IsNullOrEmpty(data.Tables["dt_blade"].Rows[i]["codestru"].ToString()))
                        element.SetAttribute("codestru", data.Tables["dt_blade"].Rows[i]["codestru"].ToString());
                }
                else
                {
                    element.SetAttribute("codestru", "1");
                }
                element.SetAttribute("guifan", data.Tables["dt_blade"].Rows[i]["guifan"].ToString());
                // content is left out entirely, not written empty, when the row has no content.
                if (!string.IsNullOrEmpty(data.Tables["dt_blade"].Rows[i]["content"].ToString()))
                    element.SetAttribute("content", data.Tables["dt_blade"].Rows[i]["content"].ToString());
                if (serverType == "ShengChanFuWuQi")
                {
                    // For ShengChanFuWuQi, an empty remarkchecked leaves the attribute absent
                    // rather than defaulted.
                    if (!string.IsNullOrEmpty(data.Tables["dt_blade"].Rows[i]["remarkchecked"].ToString()))
                        element.SetAttribute("remarkchecked", CleanText(data.Tables["dt_blade"].Rows[i]["remarkchecked"].ToString(), DefaultValue));
                }
                else
                {
                    element.SetAttribute("remarkchecked", "1");
                }
                // islock is copied as found, with no cleaning or fallback.
                element.SetAttribute("islock", data.Tables["dt_blade"].Rows[i]["islock"].ToString());
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Turns dt_display into a two-level tree in table order. A row with type "1" becomes a
        /// group under the dt_display list and becomes the current parent. Every other row becomes
        /// a baojia under the most recent group. Baojia rows that come before the first group go
        /// directly under the list, so the row order of the table decides the nesting.
        /// </summary>
        private void AppendDisplay(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("dt_display");
            // current starts at the list itself so that leading non-group rows still have a
            // parent.
            XmlNode current = list;
            for (int i = 0; i < data.Tables["dt_display"].Rows.Count; i++)
            {
                if (data.Tables["dt_display"].Rows[i]["type"].ToString() == "1")
                {
                    XmlNode group = doc.CreateElement("group");
                    XmlElement groupElement = (XmlElement)group;
                    // Group rows carry cleaned id and parentid plus four fixed attributes. Nothing
                    // else from the row is used.
                    groupElement.SetAttribute("id", CleanText(data.Tables["dt_display"].Rows[i]["id"].ToString(), DefaultValue));
                    groupElement.SetAttribute("parentid", CleanText(data.Tables["dt_display"].Rows[i]["parentid"].ToString(), DefaultValue));
                    groupElement.SetAttribute("remarkchecked", "1");
                    groupElement.SetAttribute("isLeaf", "1");
                    groupElement.SetAttribute("tagno", DefaultValue);
                    list.AppendChild(group);
                    // Later baojia rows attach to this group until the next type "1" row replaces
                    // it.
                    current = group;
                }
                else
                {
                    XmlNode quote = doc.CreateElement("baojia");
                    XmlElement quoteElement = (XmlElement)quote;
                    // id and groupid are copied as found. parentid, flag and codestru are cleaned
                    // and fall back to DefaultValue.
                    quoteElement.SetAttribute("id", data.Tables["dt_display"].Rows[i]["id"].ToString());
                    quoteElement.SetAttribute("groupid", data.Tables["dt_display"].Rows[i]["groupid"].ToString());
                    quoteElement.SetAttribute("parentid", CleanText(data.Tables["dt_display"].Rows[i]["parentid"].ToString(), DefaultValue));
                    quoteElement.SetAttribute("flag", CleanText(data.Tables["dt_display"].Rows[i]["flag"].ToString(), DefaultValue));
                    // islock and isdekegong copy the raw value and fall back to DefaultValue when
                    // empty, without CleanText.
                    string flagValue = data.Tables["dt_display"].Rows[i]["islock"].ToString();
                    if (flagValue == "") flagValue = DefaultValue;
                    quoteElement.SetAttribute("islock", flagValue);
                    flagValue = data.Tables["dt_display"].Rows[i]["isdekegong"].ToString();
                    if (flagValue == "") flagValue = DefaultValue;
                    quoteElement.SetAttribute("isdekegong", flagValue);
                    quoteElement.SetAttribute("codestru", CleanText(data.Tables["dt_display"].Rows[i]["codestru"].ToString(), DefaultValue));
                    // value restarts at "1" before each optional column, so an empty column writes
                    // "1" rather than the previous column's value.
                    string value = "1";
                    // gcl is written only when non-empty. Otherwise the attribute is absent.
                    if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["gcl"].ToString()))
                        quoteElement.SetAttribute("gcl", CleanText(data.Tables["dt_display"].Rows[i]["gcl"].ToString(), DefaultValue));
                    // For ShengChanFuWuQi, each of the eleven attributes takes the row's column
                    // when it is non-empty, else "1". For other server types all eleven are fixed
                    // at "1".
                    if (serverType == "ShengChanFuWuQi")
                    {
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["quoteid"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["quoteid"].ToString();
                        quoteElement.SetAttribute("quoteid", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["centent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["centent"].ToString();
                        quoteElement.SetAttribute("centent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["bridgecentent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["bridgecentent"].ToString();
                        quoteElement.SetAttribute("bridgecentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["tunnelcentent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["tunnelcentent"].ToString();
                        quoteElement.SetAttribute("tunnelcentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["roadcentent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["roadcentent"].ToString();
                        quoteElement.SetAttribute("roadcentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["fullcentent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["fullcentent"].ToString();
                        quoteElement.SetAttribute("fullcentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["residencecentent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["residencecentent"].ToString();
                        quoteElement.SetAttribute("residencecentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["slicecentent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["slicecentent"].ToString();
                        quoteElement.SetAttribute("slicecentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["landscapecentent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["landscapecentent"].ToString();
                        quoteElement.SetAttribute("landscapecentent", value);
                        value = "1";
                        // The isLeaf attribute is taken from the electricitycentent column.
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["electricitycentent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["electricitycentent"].ToString();
                        quoteElement.SetAttribute("isLeaf", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["dt_display"].Rows[i]["othercentent"].ToString()))
                            value = data.Tables["dt_display"].Rows[i]["othercentent"].ToString();
                        quoteElement.SetAttribute("othercentent", value);
                    }
                    else
                    {
                        quoteElement.SetAttribute("quoteid", "1");
                        quoteElement.SetAttribute("centent", "1");
                        quoteElement.SetAttribute("bridgecentent", "1");
                        quoteElement.SetAttribute("tunnelcentent", "1");
                        quoteElement.SetAttribute("roadcentent", "1");
                        quoteElement.SetAttribute("fullcentent", "1");
                        quoteElement.SetAttribute("residencecentent", "1");
                        quoteElement.SetAttribute("slicecentent", "1");
                        quoteElement.SetAttribute("landscapecentent", "1");
                        quoteElement.SetAttribute("isLeaf", "1");
                        quoteElement.SetAttribute("othercentent", "1");
                    }
                    quoteElement.SetAttribute("tagno", DefaultValue);
                    // The & operator evaluates both sides, so the ToZank column is read on every
                    // baojia row whatever the server type and must exist in dt_display. A
                    // ShengChanFuWuQi row with ToZank 1848 gets dt_amr and dt_fee child lists,
                    // selected through its FeiChengBenYiMark value.
                    if (serverType == "ShengChanFuWuQi" & data.Tables["dt_display"].Rows[i]["ToZank"].ToString() == "1848")
                    {
                        AppendAmrDetails(data.Tables["dt_display"].Rows[i]["FeiChengBenYiMark"].ToString(), quote, doc);
                        AppendFeeDetails(data.Tables["dt_display"].Rows[i]["FeiChengBenYiMark"].ToString(), quote, doc);
                    }
                    // The baojia is attached after its children are built. current is the last
                    // group seen, or the list itself before any group.
                    current.AppendChild(quote);
                }
            }
            // The list goes under the section after all rows are placed. An empty table still adds
            // an empty dt_display element.
            parent.AppendChild(list);
        }
        /// <summary>
        /// Builds diuLiangBaoJia with two sibling lists. GCLBJLIMS rows become GC groups and GCItem
        /// entries, and GCLBJLMS rows become GCLGroup groups and GCL entries. In both tables, a row
        /// with ToZank "1" opens a new group, and later rows attach to it until the next group row.
        /// Rows before any group go straight under their list.
        /// </summary>
        private void AppendQuantityQuote(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode quote = doc.CreateElement("diuLiangBaoJia");
            parent.AppendChild(quote);
            XmlNode groups = doc.CreateElement("GCLBJLIMS");
            quote.AppendChild(groups);
            XmlNode items = doc.CreateElement("GCLBJLMS");
            quote.AppendChild(items);
            // currentGroup starts at the GCLBJLIMS list so items that come before the first GC
            // have a parent.
            XmlNode currentGroup = groups;
            XmlNode currentItemGroup;
            for (int i = 0; i < data.Tables["GCLBJLIMS"].Rows.Count; i++)
            {
                if (data.Tables["GCLBJLIMS"].Rows[i]["ToZank"].ToString() == "1")
                {
                    XmlNode group = doc.CreateElement("GC");
                    XmlElement groupElement = (XmlElement)group;
                    groupElement.SetAttribute("id", CleanText(data.Tables["GCLBJLIMS"].Rows[i]["id"].ToString(), DefaultValue));
                    groupElement.SetAttribute("parentid", CleanText(data.Tables["GCLBJLIMS"].Rows[i]["parentid"].ToString(), DefaultValue));
                    string content = "1";
                    // content falls back to "1" when empty and is written as the group's
                    // remarkchecked.
                    if (!string.IsNullOrEmpty(data.Tables["GCLBJLIMS"].Rows[i]["content"].ToString()))
                        content = data.Tables["GCLBJLIMS"].Rows[i]["content"].ToString();
                    groupElement.SetAttribute("remarkchecked", content);
                    groups.AppendChild(group);
                    currentGroup = group;
                }
                else
                {
                    XmlNode item = doc.CreateElement("GCItem");
                    XmlElement itemElement = (XmlElement)item;
                    itemElement.SetAttribute("id", CleanText(data.Tables["GCLBJLIMS"].Rows[i]["id"].ToString(), DefaultValue));
                    itemElement.SetAttribute("parentid", CleanText(data.Tables["GCLBJLIMS"].Rows[i]["parentid"].ToString(), DefaultValue));
                    itemElement.SetAttribute("guifan", CleanText(data.Tables["GCLBJLIMS"].Rows[i]["guifan"].ToString(), DefaultValue));
                    string price = "1";
                    if (!string.IsNullOrEmpty(data.Tables["GCLBJLIMS"].Rows[i]["content"].ToString()))
                        price = System.Convert.ToDouble(data.Tables["GCLBJLIMS"].Rows[i]["content"]).ToString();
                    itemElement.SetAttribute("content", Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(price));
                    // For ShengChanFuWuQi, lastcodestru and remarkchecked copy the raw row values,
                    // and remarkchecked repeats the unparsed content. Other server types write "1"
                    // for both.
                    if (serverType == "ShengChanFuWuQi")
                    {
                        itemElement.SetAttribute("lastcodestru", data.Tables["GCLBJLIMS"].Rows[i]["codestru"].ToString());
                        itemElement.SetAttribute("remarkchecked", data.Tables["GCLBJLIMS"].Rows[i]["content"].ToString());
                    }
                    else
                    {
                        itemElement.SetAttribute("lastcodestru", "1");
                        itemElement.SetAttribute("remarkchecked", "1");
                    }
                    // type copies the datatype column as found.
                    itemElement.SetAttribute("type", data.Tables["GCLBJLIMS"].Rows[i]["datatype"].ToString());
                    currentGroup.AppendChild(item);
                }
            }
            // The second table starts its own group pointer at the GCLBJLMS list, independent of
            // where the first table ended.
            currentItemGroup = items;
            for (int j = 0; j < data.Tables["GCLBJLMS"].Rows.Count; j++)
            {
                if (data.Tables["GCLBJLMS"].Rows[j]["ToZank"].ToString() == "1")
                {
                    XmlNode group = doc.CreateElement("GCLGroup");
                    XmlElement groupElement = (XmlElement)group;
                    // id falls back to DefaultValue when empty, without CleanText. remarkchecked
                    // and isLeaf come from groupcontent and programclassvalue, each defaulting to
                    // "1".
                    string id = data.Tables["GCLBJLMS"].Rows[j]["id"].ToString();
                    if (string.IsNullOrEmpty(id)) id = DefaultValue;
                    groupElement.SetAttribute("id", id);
                    groupElement.SetAttribute("parentid", CleanText(data.Tables["GCLBJLMS"].Rows[j]["parentid"].ToString(), DefaultValue));
                    string value = "1";
                    if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["groupcontent"].ToString()))
                        value = data.Tables["GCLBJLMS"].Rows[j]["groupcontent"].ToString();
                    groupElement.SetAttribute("remarkchecked", value);
                    value = "1";
                    if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["programclassvalue"].ToString()))
                        value = data.Tables["GCLBJLMS"].Rows[j]["programclassvalue"].ToString();
                    groupElement.SetAttribute("isLeaf", value);
                    items.AppendChild(group);
                    currentItemGroup = group;
                }
                else
                {
                    XmlNode item = doc.CreateElement("GCL");
                    XmlElement itemElement = (XmlElement)item;
                    itemElement.SetAttribute("id", CleanText(data.Tables["GCLBJLMS"].Rows[j]["id"].ToString(), DefaultValue));
                    itemElement.SetAttribute("parentid", CleanText(data.Tables["GCLBJLMS"].Rows[j]["parentid"].ToString(), DefaultValue));
                    // flag, islock and isdekegong each copy the raw value or fall back to
                    // DefaultValue. codestru and gcl are cleaned.
                    string flagValue = data.Tables["GCLBJLMS"].Rows[j]["flag"].ToString();
                    if (string.IsNullOrEmpty(flagValue)) flagValue = DefaultValue;
                    itemElement.SetAttribute("flag", flagValue);
                    flagValue = data.Tables["GCLBJLMS"].Rows[j]["islock"].ToString();
                    if (string.IsNullOrEmpty(flagValue)) flagValue = DefaultValue;
                    itemElement.SetAttribute("islock", flagValue);
                    flagValue = data.Tables["GCLBJLMS"].Rows[j]["isdekegong"].ToString();
                    if (string.IsNullOrEmpty(flagValue)) flagValue = DefaultValue;
                    itemElement.SetAttribute("isdekegong", flagValue);
                    itemElement.SetAttribute("codestru", CleanText(data.Tables["GCLBJLMS"].Rows[j]["codestru"].ToString(), DefaultValue));
                    itemElement.SetAttribute("gcl", CleanText(data.Tables["GCLBJLMS"].Rows[j]["gcl"].ToString(), DefaultValue));
                    // For ShengChanFuWuQi, each optional column is copied when non-empty, else
                    // "1". isLeaf again comes from electricitycentent. Other server types write
                    // "1" for all eleven.
                    if (serverType == "ShengChanFuWuQi")
                    {
                        string value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["quoteid"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["quoteid"].ToString();
                        itemElement.SetAttribute("quoteid", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["centent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["centent"].ToString();
                        itemElement.SetAttribute("centent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["bridgecentent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["bridgecentent"].ToString();
                        itemElement.SetAttribute("bridgecentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["tunnelcentent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["tunnelcentent"].ToString();
                        itemElement.SetAttribute("tunnelcentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["roadcentent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["roadcentent"].ToString();
                        itemElement.SetAttribute("roadcentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["fullcentent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["fullcentent"].ToString();
                        itemElement.SetAttribute("fullcentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["residencecentent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["residencecentent"].ToString();
                        itemElement.SetAttribute("residencecentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["slicecentent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["slicecentent"].ToString();
                        itemElement.SetAttribute("slicecentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["landscapecentent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["landscapecentent"].ToString();
                        itemElement.SetAttribute("landscapecentent", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["electricitycentent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["electricitycentent"].ToString();
                        itemElement.SetAttribute("isLeaf", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(data.Tables["GCLBJLMS"].Rows[j]["othercentent"].ToString()))
                            value = data.Tables["GCLBJLMS"].Rows[j]["othercentent"].ToString();
                        itemElement.SetAttribute("othercentent", value);
                    }
                    else
                    {
                        itemElement.SetAttribute("quoteid", "1");
                        itemElement.SetAttribute("centent", "1");
                        itemElement.SetAttribute("bridgecentent", "1");
                        itemElement.SetAttribute("tunnelcentent", "1");
                        itemElement.SetAttribute("roadcentent", "1");
                        itemElement.SetAttribute("fullcentent", "1");
                        itemElement.SetAttribute("residencecentent", "1");
                        itemElement.SetAttribute("slicecentent", "1");
                        itemElement.SetAttribute("landscapecentent", "1");
                        itemElement.SetAttribute("isLeaf", "1");
                        itemElement.SetAttribute("othercentent", "1");
                    }
                    currentItemGroup.AppendChild(item);
                    // Same both-sides test as in AppendDisplay. Here the child lists come from
                    // dt_otheramr and dt_other_fee and are added to the GCL after it is already in
                    // the tree.
                    if (serverType == "ShengChanFuWuQi" & data.Tables["GCLBJLMS"].Rows[j]["ToZank"].ToString() == "1848")
                    {
                        AppendOtherAmrDetails(data.Tables["GCLBJLMS"].Rows[j]["FeiChengBenYiMark"].ToString(), item, doc);
                        AppendOtherFeeDetails(data.Tables["GCLBJLMS"].Rows[j]["FeiChengBenYiMark"].ToString(), item, doc);
                    }
                }
            }
            parent.AppendChild(quote);
        }
        /// <summary>
        /// Adds a dt_leveldeposit list with one louping per row, in table order. An empty table
        /// still adds an empty list.
        /// </summary>
        private void AppendLevelDeposit(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("dt_leveldeposit");
            XmlNode item = doc.CreateElement("louping");
            for (int i = 0; i < data.Tables["dt_leveldeposit"].Rows.Count; i++)
            {
                item = doc.CreateElement("louping");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("id", CleanText(data.Tables["dt_leveldeposit"].Rows[i]["id"].ToString(), DefaultValue));
                element.SetAttribute("parentid", CleanText(data.Tables["dt_leveldeposit"].Rows[i]["parentid"].ToString(), DefaultValue));
                // codestru and tagno fall back to DefaultValue when empty. remarkchecked falls
                // back to "1". type is copied as found.
                string value = data.Tables["dt_leveldeposit"].Rows[i]["codestru"].ToString();
                if (string.IsNullOrEmpty(value)) value = DefaultValue;
                element.SetAttribute("codestru", value);
                string remark = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_leveldeposit"].Rows[i]["remarkchecked"].ToString()))
                    remark = data.Tables["dt_leveldeposit"].Rows[i]["remarkchecked"].ToString();
                element.SetAttribute("remarkchecked", remark);
                element.SetAttribute("type", data.Tables["dt_leveldeposit"].Rows[i]["type"].ToString());
                value = data.Tables["dt_leveldeposit"].Rows[i]["tagno"].ToString();
                if (string.IsNullOrEmpty(value)) value = DefaultValue;
                element.SetAttribute("tagno", value);
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds a dt_bidwords list with one fenbuan per row, in table order. id and parentid are
        /// cleaned, requirement defaults to "1", and tagno defaults to DefaultValue.
        /// </summary>
        private void AppendBidWords(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("dt_bidwords");
            XmlNode item = doc.CreateElement("fenbuan");
            for (int i = 0; i < data.Tables["dt_bidwords"].Rows.Count; i++)
            {
                item = doc.CreateElement("fenbuan");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("id", CleanText(data.Tables["dt_bidwords"].Rows[i]["id"].ToString(), DefaultValue));
                element.SetAttribute("parentid", CleanText(data.Tables["dt_bidwords"].Rows[i]["parentid"].ToString(), DefaultValue));
                string value = data.Tables["dt_bidwords"].Rows[i]["codestru"].ToString();
                if (string.IsNullOrEmpty(value)) value = "";
                element.SetAttribute("codestru", value);
                string requirement = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_bidwords"].Rows[i]["requirement"].ToString()))
                    requirement = data.Tables["dt_bidwords"].Rows[i]["requirement"].ToString();
                element.SetAttribute("requirement", requirement);
                value = data.Tables["dt_bidwords"].Rows[i]["tagno"].ToString();
                if (string.IsNullOrEmpty(value)) value = DefaultValue;
                element.SetAttribute("tagno", value);
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds a fadanyaoqiu list with one fadanRealYaoqiu per dt_notarize row, with fadanid taken
        /// from content_guid. gcl and mainrealtotalprice are parsed as doubles and passed through
        /// GetZaoJiaFormatString. vicerealtotalprice is copied as text. Each of the three defaults
        /// to "1" when empty.
        /// </summary>
        private void AppendNotarize(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("fadanyaoqiu");
            XmlNode item = doc.CreateElement("fadanRealYaoqiu");
            for (int i = 0; i < data.Tables["dt_notarize"].Rows.Count; i++)
            {
                item = doc.CreateElement("fadanRealYaoqiu");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("id", CleanText(data.Tables["dt_notarize"].Rows[i]["id"].ToString(), DefaultValue));
                // Both branches write itemcode from the same column without cleaning.
                if (serverType == "ShengChanFuWuQi")
                    element.SetAttribute("itemcode", data.Tables["dt_notarize"].Rows[i]["itemcode"].ToString());
                else
                    element.SetAttribute("itemcode", data.Tables["dt_notarize"].Rows[i]["itemcode"].ToString());
                element.SetAttribute("fadanid", CleanText(data.Tables["dt_notarize"].Rows[i]["content_guid"].ToString(), DefaultValue));
                element.SetAttribute("parentid", CleanText(data.Tables["dt_notarize"].Rows[i]["parentid"].ToString(), DefaultValue));
                element.SetAttribute("content", CleanText(data.Tables["dt_notarize"].Rows[i]["content"].ToString(), DefaultValue));
                element.SetAttribute("codestru", CleanText(data.Tables["dt_notarize"].Rows[i]["codestru"].ToString(), DefaultValue));
                string value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_notarize"].Rows[i]["gcl"].ToString())) value = System.Convert.ToDouble(data.Tables["dt_notarize"].Rows[i]["gcl"]).ToString();
                element.SetAttribute("gcl", Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_notarize"].Rows[i]["mainrealtotalprice"].ToString())) value = System.Convert.ToDouble(data.Tables["dt_notarize"].Rows[i]["mainrealtotalprice"]).ToString();
                element.SetAttribute("mainrealtotalprice", Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_notarize"].Rows[i]["vicerealtotalprice"].ToString())) value = data.Tables["dt_notarize"].Rows[i]["vicerealtotalprice"].ToString();
                element.SetAttribute("vicerealtotalprice", value);
                element.SetAttribute("tagno", CleanText(data.Tables["dt_notarize"].Rows[i]["tagno"].ToString(), DefaultValue));
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds a qiandan list with one qiandanEx per dt_qq row. id is copied as found, parentid,
        /// islock and tagno are cleaned, and remarkchecked defaults to "1".
        /// </summary>
        private void AppendQq(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("qiandan");
            XmlNode item = doc.CreateElement("qiandanEx");
            for (int i = 0; i < data.Tables["dt_qq"].Rows.Count; i++)
            {
                item = doc.CreateElement("qiandanEx");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("id", data.Tables["dt_qq"].Rows[i]["id"].ToString());
                element.SetAttribute("parentid", CleanText(data.Tables["dt_qq"].Rows[i]["parentid"].ToString(), DefaultValue));
                element.SetAttribute("islock", CleanText(data.Tables["dt_qq"].Rows[i]["islock"].ToString(), DefaultValue));
                string value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_qq"].Rows[i]["remarkchecked"].ToString())) value = data.Tables["dt_qq"].Rows[i]["remarkchecked"].ToString();
                element.SetAttribute("remarkchecked", value);
                element.SetAttribute("tagno", CleanText(data.Tables["dt_qq"].Rows[i]["tagno"].ToString(), DefaultValue));
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Builds the tbdekegong list from dt_project by ToZank code. Codes 1918, 2116 and 4636
        /// open a tbdekegongs group. Codes 1848, 218 and 224 add a tbdekegongitem to the current
        /// group. Codes 4642, 1492 and 4648 overwrite the current group's remarkchecked. Rows with
        /// any other code are ignored.
        /// </summary>
        private void AppendProject(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("tbdekegong");
            XmlNode group = doc.CreateElement("tbdekegongs");
            // group starts as a node that is never added to list. Item rows before the first group
            // row attach to it and do not reach the output.
            for (int i = 0; i < data.Tables["dt_project"].Rows.Count; i++)
            {
                if (data.Tables["dt_project"].Rows[i]["ToZank"].ToString() == "1918" || data.Tables["dt_project"].Rows[i]["ToZank"].ToString() == "2116" || data.Tables["dt_project"].Rows[i]["ToZank"].ToString() == "4636")
                {
                    group = doc.CreateElement("tbdekegongs");
                    XmlElement groupElement = (XmlElement)group;
                    groupElement.SetAttribute("id", data.Tables["dt_project"].Rows[i]["id"].ToString());
                    groupElement.SetAttribute("parentid", CleanText(data.Tables["dt_project"].Rows[i]["parentid"].ToString(), DefaultValue));
                    groupElement.SetAttribute("remarkchecked", "1");
                    // tipInfoGroupId is ToZank minus 3: 1918 gives 1915, 2116 gives 2113 and 4636
                    // gives 4633. ToZank is already one of those three strings here, so ToInt32
                    // cannot fail.
                    int tipGroupId = System.Convert.ToInt32(data.Tables["dt_project"].Rows[i]["ToZank"].ToString()) - 3;
                    groupElement.SetAttribute("tipInfoGroupId", tipGroupId.ToString());
                    // Each new group is appended to the list at once, so items added to it
                    // afterwards still appear.
                    list.AppendChild(group);
                }
                else if (data.Tables["dt_project"].Rows[i]["ToZank"].ToString() == "1848" || data.Tables["dt_project"].Rows[i]["ToZank"].ToString() == "218" || data.Tables["dt_project"].Rows[i]["ToZank"].ToString() == "224")
                {
                    XmlNode item = doc.CreateElement("tbdekegongitem");
                    XmlElement itemElement = (XmlElement)item;
                    itemElement.SetAttribute("id", data.Tables["dt_project"].Rows[i]["id"].ToString());
                    itemElement.SetAttribute("parentid", CleanText(data.Tables["dt_project"].Rows[i]["parentid"].ToString(), DefaultValue));
                    itemElement.SetAttribute("codestru", CleanText(data.Tables["dt_project"].Rows[i]["codestru"].ToString(), DefaultValue));
                    string value = "1";
                    // A non-empty tendercontent is parsed as a double before formatting. An empty
                    // one passes "1" to GetZaoJiaFormatString.
                    if (!string.IsNullOrEmpty(data.Tables["dt_project"].Rows[i]["tendercontent"].ToString())) value = System.Convert.ToDouble(data.Tables["dt_project"].Rows[i]["tendercontent"]).ToString();
                    itemElement.SetAttribute("tendercontent", Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                    value = "1";
                    // quoteid is taken from tenderitemname and centent from remarkchecked, each
                    // defaulting to "1".
                    if (!string.IsNullOrEmpty(data.Tables["dt_project"].Rows[i]["tenderitemname"].ToString())) value = data.Tables["dt_project"].Rows[i]["tenderitemname"].ToString();
                    itemElement.SetAttribute("quoteid", value);
                    value = "1";
                    if (!string.IsNullOrEmpty(data.Tables["dt_project"].Rows[i]["remarkchecked"].ToString())) value = data.Tables["dt_project"].Rows[i]["remarkchecked"].ToString();
                    itemElement.SetAttribute("centent", value);
                    group.AppendChild(item);
                }
                else if (data.Tables["dt_project"].Rows[i]["ToZank"].ToString() == "4642" || data.Tables["dt_project"].Rows[i]["ToZank"].ToString() == "1492" || data.Tables["dt_project"].Rows[i]["ToZank"].ToString() == "4648")
                {
                    // These rows add no element of their own. They overwrite remarkchecked on the
                    // most recent group, defaulting to "1". Before any group row, the change lands
                    // on the detached initial group.
                    XmlElement groupElement = (XmlElement)group;
                    string remark = "1";
                    if (!string.IsNullOrEmpty(data.Tables["dt_project"].Rows[i]["remarkchecked"].ToString())) remark = data.Tables["dt_project"].Rows[i]["remarkchecked"].ToString();
                    groupElement.SetAttribute("remarkchecked", remark);
                }
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Removes CRLF pairs, lone CRs and the escaped &amp;lt;BR&amp;gt; and &amp;lt;BR/&amp;gt;
        /// markers. It returns defaultValue when the input is null or empty, or when nothing is
        /// left. Lone LF characters are kept. Example: "a\r\nb&amp;lt;BR&amp;gt;c" becomes "abc",
        /// and "\r\n" alone returns defaultValue.
        /// </summary>
        private string CleanText(string text, string defaultValue)
        {
            if (string.IsNullOrEmpty(text)) return defaultValue;
            // \r\n is removed before \r so that a CRLF pair is taken out as a unit. The BR markers
            // are matched only in their entity-escaped text form.
            text = text.Replace("\r\n", "").Replace("&lt;BR&gt;", "").Replace("\r", "").Replace("&lt;BR/&gt;", "");
            // A second check is needed because text made only of removed markers becomes empty.
            if (string.IsNullOrEmpty(text)) return defaultValue;
            return text;
        }
        /// <summary>
        /// Adds a gmfdytjbiaoduan list with one gmfdytjbiaoduans per dt_openbid row. content is
        /// parsed as a double and formatted. open_bid_content and remarkchecked default to "1".
        /// suppricecontent is cleaned and id is copied as found.
        /// </summary>
        private void AppendOpenBid(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("gmfdytjbiaoduan");
            XmlNode item = doc.CreateElement("gmfdytjbiaoduans");
            for (int i = 0; i < data.Tables["dt_openbid"].Rows.Count; i++)
            {
                item = doc.CreateElement("gmfdytjbiaoduans");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("id", data.Tables["dt_openbid"].Rows[i]["id"].ToString());
                element.SetAttribute("parentid", CleanText(data.Tables["dt_openbid"].Rows[i]["parentid"].ToString(), DefaultValue));
                string value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_openbid"].Rows[i]["open_bid_content"].ToString())) value = data.Tables["dt_openbid"].Rows[i]["open_bid_content"].ToString();
                element.SetAttribute("open_bid_content", value);
                element.SetAttribute("suppricecontent", CleanText(data.Tables["dt_openbid"].Rows[i]["suppricecontent"].ToString(), DefaultValue));
                value = "1";
                // An empty content passes "1" to the formatter. Non-numeric text throws
                // FormatException.
                if (!string.IsNullOrEmpty(data.Tables["dt_openbid"].Rows[i]["content"].ToString())) value = System.Convert.ToDouble(data.Tables["dt_openbid"].Rows[i]["content"]).ToString();
                element.SetAttribute("content", Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_openbid"].Rows[i]["remarkchecked"].ToString())) value = data.Tables["dt_openbid"].Rows[i]["remarkchecked"].ToString();
                element.SetAttribute("remarkchecked", value);
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds a dt_clauses list with one tiaokuan per row, using the same attribute names as
        /// AppendNotarize. Here gcl, mainrealtotalprice and vicerealtotalprice are copied as text
        /// with a "1" fallback and are not parsed.
        /// </summary>
        private void AppendClauses(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("dt_clauses");
            XmlNode item = doc.CreateElement("tiaokuan");
            for (int i = 0; i < data.Tables["dt_clauses"].Rows.Count; i++)
            {
                item = doc.CreateElement("tiaokuan");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("id", CleanText(data.Tables["dt_clauses"].Rows[i]["id"].ToString(), DefaultValue));
                // itemcode is cleaned only for ShengChanFuWuQi. Other server types copy it as
                // found.
                if (serverType == "ShengChanFuWuQi") element.SetAttribute("itemcode", CleanText(data.Tables["dt_clauses"].Rows[i]["itemcode"].ToString(), DefaultValue)); else element.SetAttribute("itemcode", data.Tables["dt_clauses"].Rows[i]["itemcode"].ToString());
                element.SetAttribute("fadanid", CleanText(data.Tables["dt_clauses"].Rows[i]["content_guid"].ToString(), DefaultValue));
                element.SetAttribute("parentid", CleanText(data.Tables["dt_clauses"].Rows[i]["parentid"].ToString(), DefaultValue));
                element.SetAttribute("content", CleanText(data.Tables["dt_clauses"].Rows[i]["content"].ToString(), DefaultValue));
                element.SetAttribute("codestru", CleanText(data.Tables["dt_clauses"].Rows[i]["codestru"].ToString(), DefaultValue));
                string value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_clauses"].Rows[i]["gcl"].ToString())) value = data.Tables["dt_clauses"].Rows[i]["gcl"].ToString();
                element.SetAttribute("gcl", value);
                value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_clauses"].Rows[i]["mainrealtotalprice"].ToString())) value = data.Tables["dt_clauses"].Rows[i]["mainrealtotalprice"].ToString();
                element.SetAttribute("mainrealtotalprice", value);
                value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_clauses"].Rows[i]["vicerealtotalprice"].ToString())) value = data.Tables["dt_clauses"].Rows[i]["vicerealtotalprice"].ToString();
                element.SetAttribute("vicerealtotalprice", value);
                element.SetAttribute("tagno", CleanText(data.Tables["dt_clauses"].Rows[i]["tagno"].ToString(), DefaultValue));
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Called only for ShengChanFuWuQi. Adds a gongchengleibie list with one leibie per
        /// dt_extitems row. id comes from programclassguid, islock from remark, and isLeaf from
        /// programclassvalue, defaulting to "1".
        /// </summary>
        private void AppendExtItems(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("gongchengleibie");
            XmlNode item = doc.CreateElement("leibie");
            for (int i = 0; i < data.Tables["dt_extitems"].Rows.Count; i++)
            {
                item = doc.CreateElement("leibie");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("id", data.Tables["dt_extitems"].Rows[i]["programclassguid"].ToString());
                element.SetAttribute("parentid", data.Tables["dt_extitems"].Rows[i]["parentid"].ToString());
                string value = "1";
                // remarkchecked is written only when the row has a value. Otherwise the attribute
                // is absent.
                if (!string.IsNullOrEmpty(data.Tables["dt_extitems"].Rows[i]["remarkchecked"].ToString())) element.SetAttribute("remarkchecked", data.Tables["dt_extitems"].Rows[i]["remarkchecked"].ToString());
                value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_extitems"].Rows[i]["programclassvalue"].ToString())) value = data.Tables["dt_extitems"].Rows[i]["programclassvalue"].ToString();
                element.SetAttribute("isLeaf", value);
                element.SetAttribute("islock", data.Tables["dt_extitems"].Rows[i]["remark"].ToString());
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Called only for ShengChanFuWuQi. Adds a diyidaiyandan list with one fenbufensan per
        /// dt_fjtbcontent row, renaming columns on the way: status from content_guid, content from
        /// docfj, codestru from dataassociatetype, mainrealtotalprice from tenderitemname, gcl from
        /// tendercontent and vicerealtotalprice from remarkchecked.
        /// </summary>
        private void AppendFjContent(string serverType, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("diyidaiyandan");
            XmlNode item = doc.CreateElement("fenbufensan");
            for (int i = 0; i < data.Tables["dt_fjtbcontent"].Rows.Count; i++)
            {
                item = doc.CreateElement("fenbufensan");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("itemcode", CleanText(data.Tables["dt_fjtbcontent"].Rows[i]["itemcode"].ToString(), DefaultValue));
                element.SetAttribute("status", CleanText(data.Tables["dt_fjtbcontent"].Rows[i]["content_guid"].ToString(), DefaultValue));
                element.SetAttribute("parentid", CleanText(data.Tables["dt_fjtbcontent"].Rows[i]["parentid"].ToString(), DefaultValue));
                element.SetAttribute("content", CleanText(data.Tables["dt_fjtbcontent"].Rows[i]["docfj"].ToString(), DefaultValue));
                element.SetAttribute("codestru", CleanText(data.Tables["dt_fjtbcontent"].Rows[i]["dataassociatetype"].ToString(), DefaultValue));
                string value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_fjtbcontent"].Rows[i]["tenderitemname"].ToString())) value = data.Tables["dt_fjtbcontent"].Rows[i]["tenderitemname"].ToString();
                element.SetAttribute("mainrealtotalprice", value);
                value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_fjtbcontent"].Rows[i]["tendercontent"].ToString())) value = data.Tables["dt_fjtbcontent"].Rows[i]["tendercontent"].ToString();
                element.SetAttribute("gcl", value);
                value = "1";
                if (!string.IsNullOrEmpty(data.Tables["dt_fjtbcontent"].Rows[i]["remarkchecked"].ToString())) value = data.Tables["dt_fjtbcontent"].Rows[i]["remarkchecked"].ToString();
                element.SetAttribute("vicerealtotalprice", value);
                // inserttime and updatetime are written as the column's text, cleaned, with no
                // date formatting applied.
                element.SetAttribute("inserttime", CleanText(data.Tables["dt_fjtbcontent"].Rows[i]["inserttime"].ToString(), DefaultValue));
                element.SetAttribute("updatetime", CleanText(data.Tables["dt_fjtbcontent"].Rows[i]["updatetime"].ToString(), DefaultValue));
                element.SetAttribute("hylx", CleanText(data.Tables["dt_fjtbcontent"].Rows[i]["hylx"].ToString(), DefaultValue));
                // The four flags are cast directly to bool, so these columns must hold non-null
                // Boolean values; a DBNull throws InvalidCastException. allowInputPrice comes from
                // isUnLockEdit.
                element.SetAttribute("needlock", (bool)data.Tables["dt_fjtbcontent"].Rows[i]["needlock"] ? "true" : "false");
                element.SetAttribute("supplement", (bool)data.Tables["dt_fjtbcontent"].Rows[i]["supplement"] ? "true" : "false");
                element.SetAttribute("single", (bool)data.Tables["dt_fjtbcontent"].Rows[i]["single"] ? "true" : "false");
                element.SetAttribute("allowInputPrice", (bool)data.Tables["dt_fjtbcontent"].Rows[i]["isUnLockEdit"] ? "true" : "false");
                list.AppendChild(item);
            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Replaces the DataSet with only the dt_contents table of one file. Unlike LoadTables, any
        /// failure is swallowed and leaves no dt_contents table, so WriteXml then writes fallback
        /// values for the header and shopping attributes.
        /// </summary>
        private void LoadContents(string path)
        {
            if (data.Tables.Count > 0)
            {
                data.Tables.Clear();
            }
            string connectionString;
            // Uses the same provider and password settings as LoadTables.
            connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Mode=16;Extended Properties=\"\"PWD=" + "DB_PASSWORD_PLACEHOLDER" + "\"\";";
            OleDbConnection connection = new OleDbConnection(connectionString);
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            string query = "";
            try
            {
                query = "select * from dt_contents";
                adapter = new OleDbDataAdapter(query, connection);
                adapter.Fill(data, "dt_contents");
            }
            catch
            {
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                    connection.Close();
            }
        }
        /// <summary>
        /// Adds a dt_amr list under a baojia, holding every dt_amr row whose parentid equals mark,
        /// in Select order. Numeric columns default to 0 when empty. Most are printed with up to
        /// eight decimals and no trailing zeros, so 2.50 gives 2.5 and 3 gives 3.
        /// vicerealtotalprice and landscapecentent use the default double format instead.
        /// </summary>
        private void AppendAmrDetails(string mark, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("dt_amr");
            XmlNode item = doc.CreateElement("dlist");
            // mark is quoted inside the filter and compared as a string. The extra space before =
            // does not affect the expression.
            DataRow[] rows = data.Tables["dt_amr"].Select("parentid  = '" + mark + "'");
            for (int i = 0; i < rows.Length; i++)
            {
                item = doc.CreateElement("dlist");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("content", CleanText(rows[i]["content"].ToString(), DefaultValue));
                element.SetAttribute("parentid", CleanText(rows[i]["parentid"].ToString(), DefaultValue));
                element.SetAttribute("codestru", CleanText(rows[i]["codestru"].ToString(), DefaultValue));
                // text and number are reset before each column, so an empty column writes its own
                // default, 0 or "1", not the previous column's value.
                string text = "1";
                double number = 0;
                if (!string.IsNullOrEmpty(rows[i]["gcl"].ToString())) number = System.Convert.ToDouble(rows[i]["gcl"]);
                element.SetAttribute("gcl", number.ToString("0.########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["mainrealtotalprice"].ToString())) number = System.Convert.ToDouble(rows[i]["mainrealtotalprice"]);
                element.SetAttribute("mainrealtotalprice", number.ToString("0.########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["vicerealtotalprice"].ToString())) number = System.Convert.ToDouble(rows[i]["vicerealtotalprice"]);
                element.SetAttribute("vicerealtotalprice", number.ToString());
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["bridgecentent"].ToString())) number = System.Convert.ToDouble(rows[i]["bridgecentent"]);
                element.SetAttribute("bridgecentent", number.ToString("0.########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["tunnelcentent"].ToString())) number = System.Convert.ToDouble(rows[i]["tunnelcentent"]);
                element.SetAttribute("tunnelcentent", number.ToString("0.########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["roadcentent"].ToString())) number = System.Convert.ToDouble(rows[i]["roadcentent"]);
                element.SetAttribute("roadcentent", number.ToString("0.########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["fullcentent"].ToString())) number = System.Convert.ToDouble(rows[i]["fullcentent"]);
                element.SetAttribute("fullcentent", number.ToString("0.########"));
                text = "1";
                // residencecentent and slicecentent are copied as text, defaulting to "1", not
                // parsed.
                if (!string.IsNullOrEmpty(rows[i]["residencecentent"].ToString())) text = rows[i]["residencecentent"].ToString();
                element.SetAttribute("residencecentent", text);
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["slicecentent"].ToString())) text = rows[i]["slicecentent"].ToString();
                element.SetAttribute("slicecentent", text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["landscapecentent"].ToString())) number = System.Convert.ToDouble(rows[i]["landscapecentent"]);
                element.SetAttribute("landscapecentent", number.ToString());
                list.AppendChild(item);

            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds a dt_fee list under a baojia with one dtlist per dt_fee row whose parentid equals
        /// mark. gcl and price are parsed, default to 0 and use the eight-decimal format. single,
        /// allowInputPrice and supplement are written as lower-cased text defaulting to "1".
        /// </summary>
        private void AppendFeeDetails(string mark, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("dt_fee");
            XmlNode item = doc.CreateElement("dtlist");
            DataRow[] rows = data.Tables["dt_fee"].Select("parentid  = '" + mark + "'");
            for (int i = 0; i < rows.Length; i++)
            {
                item = doc.CreateElement("dtlist");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("itemcode", rows[i]["itemcode"].ToString());
                string text = "1";
                double number = 0;
                if (!string.IsNullOrEmpty(rows[i]["gcl"].ToString())) number = System.Convert.ToDouble(rows[i]["gcl"]);
                element.SetAttribute("gcl", number.ToString("0.########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["price"].ToString())) number = System.Convert.ToDouble(rows[i]["price"]);
                element.SetAttribute("price", number.ToString("0.########"));
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["single"].ToString())) text = rows[i]["single"].ToString();
                // If the column holds a Boolean, ToString gives True or False and ToLower makes it
                // true or false. The "1" fallback is unchanged by ToLower.
                element.SetAttribute("single", text.ToLower());
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["allowInputPrice"].ToString())) text = rows[i]["allowInputPrice"].ToString();
                element.SetAttribute("allowInputPrice", text.ToLower());
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["supplement"].ToString())) text = rows[i]["supplement"].ToString();
                element.SetAttribute("supplement", text.ToLower());
                list.AppendChild(item);

            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds a dt_otheramr list under a GCL entry from the dt_otheramr rows matching mark.
        /// content and parentid are copied uncleaned. mainrealtotalprice and landscapecentent use
        /// the default double format, and tunnelcentent, residencecentent and slicecentent are
        /// copied as text with a "1" fallback.
        /// </summary>
        private void AppendOtherAmrDetails(string mark, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("dt_otheramr");
            XmlNode item = doc.CreateElement("dlist");
            // mark is inserted without quotes, so it is read as a literal in the filter: a mark of
            // 7 gives FeiChengBenYiMark = 7 and is compared as a number. An empty mark leaves the
            // expression incomplete, and Select throws.
            DataRow[] rows = data.Tables["dt_otheramr"].Select("FeiChengBenYiMark = " + mark);
            for (int i = 0; i < rows.Length; i++)
            {
                item = doc.CreateElement("dlist");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("content", rows[i]["content"].ToString());
                element.SetAttribute("parentid", rows[i]["parentid"].ToString());
                element.SetAttribute("codestru", CleanText(rows[i]["codestru"].ToString(), DefaultValue));
                string text = "1";
                double number = 0;
                if (!string.IsNullOrEmpty(rows[i]["gcl"].ToString())) number = System.Convert.ToDouble(rows[i]["gcl"]);
                element.SetAttribute("gcl", number.ToString("0.########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["mainrealtotalprice"].ToString())) number = System.Convert.ToDouble(rows[i]["mainrealtotalprice"]);
                element.SetAttribute("mainrealtotalprice", number.ToString());
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["vicerealtotalprice"].ToString())) number = System.Convert.ToDouble(rows[i]["vicerealtotalprice"]);
                element.SetAttribute("vicerealtotalprice", number.ToString("0.########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["bridgecentent"].ToString())) number = System.Convert.ToDouble(rows[i]["bridgecentent"]);
                element.SetAttribute("bridgecentent", number.ToString("0.########"));
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["tunnelcentent"].ToString())) text = rows[i]["tunnelcentent"].ToString();
                element.SetAttribute("tunnelcentent", text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["roadcentent"].ToString())) number = System.Convert.ToDouble(rows[i]["roadcentent"]);
                element.SetAttribute("roadcentent", number.ToString("0.########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["fullcentent"].ToString())) number = System.Convert.ToDouble(rows[i]["fullcentent"]);
                element.SetAttribute("fullcentent", number.ToString("0.########"));
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["residencecentent"].ToString())) text = rows[i]["residencecentent"].ToString();
                element.SetAttribute("residencecentent", text);
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["slicecentent"].ToString())) text = rows[i]["slicecentent"].ToString();
                element.SetAttribute("slicecentent", text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["landscapecentent"].ToString())) number = System.Convert.ToDouble(rows[i]["landscapecentent"]);
                element.SetAttribute("landscapecentent", number.ToString());
                list.AppendChild(item);

            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Adds a dt_other_fee list under a GCL entry from rows matching mark, using the same
        /// unquoted filter as AppendOtherAmrDetails. Unlike AppendFeeDetails, gcl and price are
        /// copied as text with a "1" fallback and are not parsed.
        /// </summary>
        private void AppendOtherFeeDetails(string mark, XmlNode parent, XmlDocument doc)
        {
            XmlNode list = doc.CreateElement("dt_other_fee");
            XmlNode item = doc.CreateElement("dtlist");
            DataRow[] rows = data.Tables["dt_other_fee"].Select("FeiChengBenYiMark = " + mark);
            for (int i = 0; i < rows.Length; i++)
            {
                item = doc.CreateElement("dtlist");
                XmlElement element = (XmlElement)item;
                element.SetAttribute("itemcode", rows[i]["itemcode"].ToString());
                string text = "1";
                if (!string.IsNullOrEmpty(rows[i]["gcl"].ToString())) text = rows[i]["gcl"].ToString();
                element.SetAttribute("gcl", text);
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["price"].ToString())) text = rows[i]["price"].ToString();
                element.SetAttribute("price", text);
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["single"].ToString())) text = rows[i]["single"].ToString();
                // The flag columns are lower-cased, so a Boolean's True or False becomes true or
                // false.
                element.SetAttribute("single", text.ToLower());
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["allowInputPrice"].ToString())) text = rows[i]["allowInputPrice"].ToString();
                element.SetAttribute("allowInputPrice", text.ToLower());
                text = "1";
                if (!string.IsNullOrEmpty(rows[i]["supplement"].ToString())) text = rows[i]["supplement"].ToString();
                element.SetAttribute("supplement", text.ToLower());
                list.AppendChild(item);

            }
            parent.AppendChild(list);
        }
        /// <summary>
        /// Fallback written for missing or empty values across the Append methods and CleanText
        /// calls. Set once by the static constructor.
        /// </summary>
        private static string DefaultValue;
        /// <summary>
        /// Set by the static constructor, which shows what it matches.
        /// </summary>
        private static Regex AttachmentInfoPattern;
        /// <summary>
        /// Shared by every method. The Load methods replace its tables per file, and the Append
        /// methods read them by table name.
        /// </summary>
        private DataSet data;
        /// <summary>
        /// The owner passed to the constructor. WriteXml calls its ShowLbl for each file it turns
        /// into a section.
        /// </summary>
        private ElvaLio.TELLANOCreate creator;
        /// <summary>
        /// Runs once before the class is first used, so both static fields are set before any
        /// instance exists.
        /// </summary>
        static ReportXmlBuilder()
        {
            DefaultValue = "";
            // Matches an FJ_INFO opening tag with any attributes, through the nearest closing
            // FJ_INFO tag, ignoring case. The (.|\n) part lets the lazy body span lines, because .
            // alone does not match a newline. Compiled trades a slower start for faster matching.
            AttachmentInfoPattern = new Regex("<FJ_INFO[^>]*>(.|\n)*?</FJ_INFO>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        }
    }
}
