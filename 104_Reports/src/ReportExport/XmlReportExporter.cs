/*
 * Reads a workbook through OLE DB into one DataSet of named tables and writes that data out as a
 * single XML document. ExportReport drives the process: LoadWorkbook fills dataSet from files[0];
 * a root element and one info element are then built from header values; and for each row of the
 * sections table a section element is added and filled by the Append methods, each filtering its
 * source table to that section's id. The costType string chooses which queries run, where header
 * values come from, and whether many attributes take real cell values or the constant
 * ResourceStrings.Get(1936). Shared state is the dataSet field and each table's DefaultView
 * RowFilter, which every lookup resets before reading, so LoadWorkbook must finish before any
 * lookup. The document is held in memory and saved to outputPath only after every section is
 * built.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
namespace ReportExport
{
    /// <summary>
    /// Holds one DataSet that LoadWorkbook clears and refills on each export. Two exports running
    /// at once on one instance would share and clear the same tables and DefaultView filters.
    /// </summary>
    class XmlReportExporter
    {
        /// <summary>
        /// Filled once by the static constructor from ResourceStrings.Get(9636). It is used
        /// throughout as the fallback for empty text and for text that CleanValue strips to
        /// nothing.
        /// </summary>
        static string defaultText;

        /// <summary>
        /// Created once in the constructor and reused across exports. Because LoadWorkbook clears
        /// its tables first, it only ever holds the data of the most recent workbook.
        /// </summary>
        DataSet dataSet;
        ElvaLio.TELLANOCreate pdfCreate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static XmlReportExporter()
        {
            // The static constructor runs once, before the class is first used. If
            // ResourceStrings.Get throws here, that failure surfaces as a
            // TypeInitializationException the first time the class is touched.
            defaultText = ResourceStrings.Get(9636);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlReportExporter(ElvaLio.TELLANOCreate creator)
        {
            // Tables are added by name in LoadWorkbook and looked up by the same resource-string
            // names in the Append methods. dataSet.Tables[name] returns null when no table has
            // that name, so the names on both sides must match exactly.
            this.dataSet = new DataSet();
            this.pdfCreate = null;
            this.pdfCreate = creator;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportReport(string costType, string[] files, int mode, string outputPath)
        {
            // The whole document is built in memory and written only by the final Save. An
            // exception anywhere during the export therefore leaves outputPath untouched by this
            // call.
            XmlDocument doc = new XmlDocument();
            // The version and encoding text come from resources. Passing null for standalone
            // leaves that attribute out of the XML declaration.
            XmlNode declaration = doc.CreateXmlDeclaration(ResourceStrings.Get(9422), ResourceStrings.Get(9432), null);
            doc.AppendChild(declaration);
            // The root element is created here but attached to doc only after its header
            // attributes are set in either branch. Its attributes are written through the
            // XmlElement cast held in element.
            XmlNode root = doc.CreateElement(ResourceStrings.Get(9446));
            XmlElement element = (XmlElement)root;
            // For the ResourceStrings.Get(6404) cost type, almost all header fields become
            // defaultText and only one value is read, from the sections table through
            // GetFieldValue. Any other costType reads its header values from the key-value table
            // named by ResourceStrings.Get(9584).
            if (costType == ResourceStrings.Get(6404))
            {
                // Only files[0] is read, so files must hold at least one entry or this indexing
                // throws IndexOutOfRangeException. LoadWorkbook must complete before any table
                // lookup below.
                LoadWorkbook(costType, files[0]);
                element.SetAttribute(ResourceStrings.Get(9470), defaultText);
                // GetFieldValue filters the sections table on the given field and reads the value
                // column of the first matching row. An empty result is replaced by defaultText
                // through CleanValue.
                element.SetAttribute(ResourceStrings.Get(860), CleanValue(GetFieldValue(this.dataSet.Tables[ResourceStrings.Get(9494)], ResourceStrings.Get(9506)), defaultText));
                element.SetAttribute(ResourceStrings.Get(5832), defaultText);
                element.SetAttribute(ResourceStrings.Get(1264), defaultText);
                element.SetAttribute(ResourceStrings.Get(1336), defaultText);
                element.SetAttribute(ResourceStrings.Get(2082), defaultText);
                element.SetAttribute(ResourceStrings.Get(1436), defaultText);
                element.SetAttribute(ResourceStrings.Get(1450), defaultText);
                element.SetAttribute(ResourceStrings.Get(2124), defaultText);
                element.SetAttribute(ResourceStrings.Get(1584), defaultText);
                element.SetAttribute(ResourceStrings.Get(1656), defaultText);
                // DateTime.Now is read separately for each timestamp attribute. Two of these
                // attributes can therefore differ if the clock ticks between calls. The format
                // string comes from ResourceStrings.Get(9518).
                element.SetAttribute(ResourceStrings.Get(2092), DateTime.Now.ToString(ResourceStrings.Get(9518)));
                element.SetAttribute(ResourceStrings.Get(2108), DateTime.Now.ToString(ResourceStrings.Get(9518)));
                element.SetAttribute(ResourceStrings.Get(9542), defaultText);
                // Appending root makes it the document element. XmlDocument accepts only one
                // element child, so root must be appended exactly once per export, which each
                // branch does.
                doc.AppendChild(root);

                // The info element in this branch uses its own element name and holds only
                // defaultText values and two timestamps.
                XmlNode info = doc.CreateElement(ResourceStrings.Get(9560));
                element = (XmlElement)info;
                element.SetAttribute(ResourceStrings.Get(1264), defaultText);
                element.SetAttribute(ResourceStrings.Get(1436), defaultText);
                element.SetAttribute(ResourceStrings.Get(1336), defaultText);
                element.SetAttribute(ResourceStrings.Get(1450), defaultText);
                element.SetAttribute(ResourceStrings.Get(1584), defaultText);
                element.SetAttribute(ResourceStrings.Get(1666), DateTime.Now.ToString(ResourceStrings.Get(9518)));
                element.SetAttribute(ResourceStrings.Get(1656), defaultText);
                element.SetAttribute(ResourceStrings.Get(1692), DateTime.Now.ToString(ResourceStrings.Get(9518)));
                root.AppendChild(info);
            }
            else
            {
                // This is the same load as in the other branch; the two branches differ only in
                // how header values are read afterwards.
                LoadWorkbook(costType, files[0]);
                element.SetAttribute(ResourceStrings.Get(9470), defaultText);
                // GetKeyValue looks up a key in the key-value table and returns its value column,
                // or an empty result when the key is absent. CleanValue then turns an empty or
                // fully stripped result into defaultText.
                element.SetAttribute(ResourceStrings.Get(860), CleanValue(GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9506)), defaultText));
                element.SetAttribute(ResourceStrings.Get(5832), CleanValue(GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9600)), defaultText));
                element.SetAttribute(ResourceStrings.Get(1264), CleanValue(GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9612)), defaultText));
                element.SetAttribute(ResourceStrings.Get(1336), defaultText);
                // GetKeyValueOrDefault substitutes ResourceStrings.Get(9636), the same resource
                // defaultText is read from, when the key is missing or its value is empty. Unlike
                // the neighbouring attributes, this result is not passed through CleanValue, so
                // substrings that CleanValue would remove stay in it.
                element.SetAttribute(ResourceStrings.Get(2082), GetKeyValueOrDefault(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9624), ResourceStrings.Get(9636)));
                element.SetAttribute(ResourceStrings.Get(1436), defaultText);
                element.SetAttribute(ResourceStrings.Get(1450), defaultText);
                element.SetAttribute(ResourceStrings.Get(2124), defaultText);
                element.SetAttribute(ResourceStrings.Get(1584), defaultText);
                element.SetAttribute(ResourceStrings.Get(1656), defaultText);
                element.SetAttribute(ResourceStrings.Get(2092), DateTime.Now.ToString(ResourceStrings.Get(9518)));
                element.SetAttribute(ResourceStrings.Get(2108), DateTime.Now.ToString(ResourceStrings.Get(9518)));
                element.SetAttribute(ResourceStrings.Get(9542), defaultText);
                // Root joins the document only here, after every header attribute of this branch
                // is set.
                doc.AppendChild(root);

                // The info element for cost types other than ResourceStrings.Get(6404) has its own
                // element name and draws its values from the key-value table.
                XmlNode info = doc.CreateElement(ResourceStrings.Get(9642));
                element = (XmlElement)info;
                // This value is written raw, without CleanValue. A missing key therefore yields an
                // empty attribute value rather than defaultText.
                element.SetAttribute(ResourceStrings.Get(2070), GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9664)));
                element.SetAttribute(ResourceStrings.Get(9676), CleanValue(GetKeyValueOrDefault(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9684), ResourceStrings.Get(1936)), defaultText));
                element.SetAttribute(ResourceStrings.Get(9692), CleanValue(GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9704)), defaultText));
                // This chain maps a value from the key-value table to a code. Five recognised
                // inputs map to ResourceStrings.Get(1936), Get(2010), Get(3592), Get(3782) and
                // Get(3952), in that order. Anything else, including a missing key, falls back to
                // Get(1936). Each test calls GetKeyValue again and resets the same DefaultView
                // filter, so up to five lookups run for this one attribute.
                if (GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9716)) == ResourceStrings.Get(8766)) element.SetAttribute(ResourceStrings.Get(9728), ResourceStrings.Get(1936));
                else if (GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9716)) == ResourceStrings.Get(9740)) element.SetAttribute(ResourceStrings.Get(9728), ResourceStrings.Get(2010));
                else if (GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9716)) == ResourceStrings.Get(9748)) element.SetAttribute(ResourceStrings.Get(9728), ResourceStrings.Get(3592));
                else if (GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9716)) == ResourceStrings.Get(9756)) element.SetAttribute(ResourceStrings.Get(9728), ResourceStrings.Get(3782));
                else if (GetKeyValue(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9716)) == ResourceStrings.Get(9764)) element.SetAttribute(ResourceStrings.Get(9728), ResourceStrings.Get(3952));
                else element.SetAttribute(ResourceStrings.Get(9728), ResourceStrings.Get(1936));
                // A missing or empty value first becomes ResourceStrings.Get(1936) and then passes
                // through CleanValue. defaultText appears only if stripping leaves nothing.
                element.SetAttribute(ResourceStrings.Get(9772), CleanValue(GetKeyValueOrDefault(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9782), ResourceStrings.Get(1936)), defaultText));
                // This follows the same pattern, with ResourceStrings.Get(9636) as the first
                // fallback. Because that is the resource defaultText comes from, a missing key
                // ends up as defaultText either way.
                element.SetAttribute(ResourceStrings.Get(9792), CleanValue(GetKeyValueOrDefault(this.dataSet.Tables[ResourceStrings.Get(9584)], ResourceStrings.Get(9804), ResourceStrings.Get(9636)), defaultText));
                root.AppendChild(info);
            }

            // The sections table drives the rest of the export. Each row, in view order, produces
            // one section element that the Append methods fill with rows filtered to that row's
            // id.
            DataTable sections = this.dataSet.Tables[ResourceStrings.Get(9494)];
            for (int i = 0; i < sections.Rows.Count; i++)
            {
                // This id is the filter value used by every Append method for this section, and it
                // is also written back as an attribute below. Rows that share an id would each
                // pull the same child rows.
                string sectionId = sections.Rows[i][ResourceStrings.Get(6536)].ToString();

                // Each section element takes the same element name as the sections table itself.
                XmlNode sectionNode = doc.CreateElement(ResourceStrings.Get(9494));
                element = (XmlElement)sectionNode;
                element.SetAttribute(ResourceStrings.Get(6536), sections.Rows[i][ResourceStrings.Get(6536)].ToString());
                element.SetAttribute(ResourceStrings.Get(4768), sections.Rows[i][ResourceStrings.Get(4768)].ToString());
                element.SetAttribute(ResourceStrings.Get(9844), sections.Rows[i][ResourceStrings.Get(9844)].ToString());
                // The attribute name and source column differ here: column
                // ResourceStrings.Get(9868) is written under the name ResourceStrings.Get(9856).
                element.SetAttribute(ResourceStrings.Get(9856), sections.Rows[i][ResourceStrings.Get(9868)].ToString());
                // For the ResourceStrings.Get(6404) cost type, the four rate attributes are the
                // constant ResourceStrings.Get(1936). For any other type they are copied from the
                // rates table.
                if (costType == ResourceStrings.Get(6404))
                {
                    element.SetAttribute(ResourceStrings.Get(5010), ResourceStrings.Get(1936));
                    element.SetAttribute(ResourceStrings.Get(3462), ResourceStrings.Get(1936));
                    element.SetAttribute(ResourceStrings.Get(5022), ResourceStrings.Get(1936));
                    element.SetAttribute(ResourceStrings.Get(5032), ResourceStrings.Get(1936));
                }
                else
                {
                    // The rates table is read by row position i, not by section id. Row i of the
                    // rates table must therefore belong to row i of the sections table, and the
                    // rates table needs at least as many rows as there are sections, or Rows[i]
                    // throws.
                    DataTable rates = this.dataSet.Tables[ResourceStrings.Get(9876)];
                    element.SetAttribute(ResourceStrings.Get(5010), rates.Rows[i][ResourceStrings.Get(5010)].ToString());
                    element.SetAttribute(ResourceStrings.Get(3462), rates.Rows[i][ResourceStrings.Get(3462)].ToString());
                    element.SetAttribute(ResourceStrings.Get(5022), rates.Rows[i][ResourceStrings.Get(5022)].ToString());
                    element.SetAttribute(ResourceStrings.Get(5032), rates.Rows[i][ResourceStrings.Get(5032)].ToString());
                }
                // The section is attached before its children are built. The Append methods add
                // child lists to the same node object afterwards, so they still appear under it in
                // the saved document.
                root.AppendChild(sectionNode);

                // This call order fixes the order of the child lists inside each section in the
                // saved XML; reordering the calls reorders the output. Each method sets the
                // RowFilter of its own table's DefaultView, so no call depends on a filter left by
                // another.
                AppendSectionHeaders(costType, sectionNode, doc, sectionId);
                AppendItemList(costType, sectionNode, doc, sectionId);
                AppendQuoteTree(costType, sectionNode, doc, sectionId);
                AppendElementGroups(costType, sectionNode, doc, sectionId);
                AppendPackages(costType, sectionNode, doc, sectionId);
                AppendCategories(costType, sectionNode, doc, sectionId);
                AppendMaterials(costType, sectionNode, doc, sectionId);
                AppendRates(costType, sectionNode, doc, sectionId);
                AppendFeeGroups(costType, sectionNode, doc, sectionId);
                AppendAdjustments(costType, sectionNode, doc, sectionId);
                AppendPriceItems(costType, sectionNode, doc, sectionId);
                AppendResourceItems(costType, sectionNode, doc, sectionId);
                AppendMeasures(costType, sectionNode, doc, sectionId);
                AppendOptionalItems(costType, sectionNode, doc, sectionId);

                // This processes pending Windows messages once per section so the UI can repaint
                // during a long export. Any event handler that runs here sees a half-built
                // document and dataSet views filtered to the current section.
                System.Windows.Forms.Application.DoEvents();
            }
            // Save writes the finished document to outputPath in one step and replaces any file
            // already there.
            doc.Save(outputPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFieldValue(System.Data.DataTable table, string field)
        {
            // This uses the table's shared DefaultView, so the filter set here stays on the view
            // after return and replaces any filter a previous caller left. Every caller in this
            // class sets its own filter before reading.
            System.Data.DataView view = table.DefaultView;
            // The field text is inserted verbatim between two fixed resource strings. The prefix
            // is the same one the Append methods use for their section-id filters, so this selects
            // on the same column.
            view.RowFilter = ResourceStrings.Get(9894) + field + ResourceStrings.Get(9906);
            // Only the first matching row is read; later duplicates are ignored. No match returns
            // an empty result rather than null.
            if (view.Count > 0)
                return view[0][ResourceStrings.Get(9912)].ToString();
            else
                return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetKeyValue(DataTable table, string field)
        {
            // This is identical to GetFieldValue except for the filter prefix,
            // ResourceStrings.Get(9926), which selects on a different column. It reads the same
            // value column from the first match.
            DataView view = table.DefaultView;
            view.RowFilter = ResourceStrings.Get(9926) + field + ResourceStrings.Get(9906);
            if (view.Count > 0)
                return view[0][ResourceStrings.Get(9912)].ToString();
            else
                return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetKeyValueOrDefault(DataTable table, string field, string fallback)
        {
            DataView view = table.DefaultView;
            view.RowFilter = ResourceStrings.Get(9926) + field + ResourceStrings.Get(9906);
            // The result starts empty so that both "no matching row" and "stored value is empty"
            // are handled by the single IsNullOrEmpty test below.
            string result = "";
            if (view.Count > 0) result = view[0][ResourceStrings.Get(9912)].ToString();
            // If the key is absent, view.Count is 0, result stays empty and fallback is returned.
            // If the key is present with an empty cell, ToString gives an empty result and
            // fallback is returned as well. Only a non-empty stored value is returned as read.
            if (string.IsNullOrEmpty(result)) result = fallback;
            return result;
        }

        /// <summary>
        /// Fills dataSet with one table per query from the workbook at path. Failures are passed
        /// on to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadWorkbook(string costType, string path)
        {
            // Clearing is needed because Fill into an existing table name adds rows to that table.
            // Without it, a second export on the same instance would mix rows from both workbooks.
            if (dataSet.Tables.Count > 0)
            {
                dataSet.Tables.Clear();
            }
            // The workbook path is placed between two fixed resource strings to form the OLE DB
            // connection string.
            OleDbConnection connection = new OleDbConnection(ResourceStrings.Get(9946) + path + ResourceStrings.Get(10040));
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            string sql = "";
            // A failure in any query here but the optional one below goes on to the caller, so no
            // report is built from partly loaded tables.
            try
            {
                // Each query gets a new adapter on the shared connection. Fill opens the
                // connection when it is closed and closes it again afterwards, so the connection
                // is not held open between queries.
                sql = ResourceStrings.Get(10102);
                adapter = new OleDbDataAdapter(sql, connection);
                // The table name given to Fill is the name later code uses to find the data. This
                // first table is the key-value table read by GetKeyValue and GetKeyValueOrDefault.
                adapter.Fill(dataSet, ResourceStrings.Get(9584));
                sql = ResourceStrings.Get(10146);
                adapter = new OleDbDataAdapter(sql, connection);
                // This loads the sections table, which ExportReport iterates and GetFieldValue
                // searches.
                adapter.Fill(dataSet, ResourceStrings.Get(9494));
                sql = ResourceStrings.Get(10186);
                adapter = new OleDbDataAdapter(sql, connection);
                // This loads the rates table, which ExportReport reads by row position rather than
                // by section id.
                adapter.Fill(dataSet, ResourceStrings.Get(9876));
                sql = ResourceStrings.Get(10232);
                adapter = new OleDbDataAdapter(sql, connection);
                // The tables named by ResourceStrings.Get(10296), Get(10372), Get(10450),
                // Get(10530), Get(10608) and Get(10842) are read by AppendItemList,
                // AppendQuoteTree, AppendElementGroups (two lists), AppendPackages and
                // AppendMeasures respectively.
                adapter.Fill(dataSet, ResourceStrings.Get(10296));
                sql = ResourceStrings.Get(10308);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(10372));
                sql = ResourceStrings.Get(10384);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(10450));
                sql = ResourceStrings.Get(10464);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(10530));
                sql = ResourceStrings.Get(10544);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(10608));
                sql = ResourceStrings.Get(10620);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(10684));
                sql = ResourceStrings.Get(10696);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(10762));
                sql = ResourceStrings.Get(10776);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(10842));
                // This inner try isolates a single query. If it fails, the table named by
                // ResourceStrings.Get(10926) is simply absent and the remaining queries still run;
                // AppendOptionalItems later catches the resulting error and writes no list for any
                // section.
                try
                {
                    sql = ResourceStrings.Get(10856);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(10926));
                }
                catch
                {
                }

                // One table name receives the result of one of two queries depending on costType.
                // Code that reads the table, here AppendCategories, does not need to know which
                // query produced it.
                if (costType == ResourceStrings.Get(6404))
                {
                    sql = ResourceStrings.Get(10944);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(11034));
                }
                else
                {
                    sql = ResourceStrings.Get(11046);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(11034));
                }
                sql = ResourceStrings.Get(11110);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(11174));
                // The same costType-dependent choice applies to the table named by
                // ResourceStrings.Get(11280).
                if (costType == ResourceStrings.Get(6404))
                {
                    sql = ResourceStrings.Get(11186);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(11280));
                }
                else
                {
                    sql = ResourceStrings.Get(11296);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(11280));
                }
                sql = ResourceStrings.Get(11364);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(11452));
                if (costType == ResourceStrings.Get(6404))
                {
                    sql = ResourceStrings.Get(11462);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(11556));
                }
                else
                {
                    sql = ResourceStrings.Get(11572);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(11556));
                }
                // These six tables are loaded only for the ResourceStrings.Get(6630) cost type.
                // The scheme and plan helpers that read them are called from AppendQuoteTree and
                // AppendElementGroups only when costType has that same value.
                if (costType == ResourceStrings.Get(6630))
                {
                    sql = ResourceStrings.Get(11640);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(11736));
                    sql = ResourceStrings.Get(11754);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(11830));
                    sql = ResourceStrings.Get(11854);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(8992));
                    sql = ResourceStrings.Get(11926);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(11998));
                    sql = ResourceStrings.Get(12018);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(12088));
                    sql = ResourceStrings.Get(12106);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, ResourceStrings.Get(12182));
                }
                // This loads the price-item table read by AppendPriceItems, for every cost type.
                sql = ResourceStrings.Get(12206);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, ResourceStrings.Get(12276));

                // This close handles normal completion; the finally block covers the paths where
                // an exception leaves the connection open.
                connection.Close();
            }
            finally
            {
                if (connection.State == ConnectionState.Open) connection.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendItemList(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // One list element per section, containing one item element per row whose section
            // column matches sectionId. When no rows match, an empty list element is still added.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(12294));
            DataView view = dataSet.Tables[ResourceStrings.Get(10296)].DefaultView;
            // The filter is ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906).
            // Every DefaultView-based Append method uses this same section filter.
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12306));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(ResourceStrings.Get(3438), view[i][ResourceStrings.Get(3438)].ToString());
                item.SetAttribute(ResourceStrings.Get(3446), view[i][ResourceStrings.Get(3446)].ToString());
                // For the ResourceStrings.Get(6630) cost type, this attribute is written only when
                // the cell is non-empty, so some items may lack it. For every other type it is
                // always written as ResourceStrings.Get(1936).
                if (costType == ResourceStrings.Get(6630))
                {
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12322)].ToString()))
                        item.SetAttribute(ResourceStrings.Get(12322), view[i][ResourceStrings.Get(12322)].ToString());
                }
                else
                {
                    item.SetAttribute(ResourceStrings.Get(12322), ResourceStrings.Get(1936));
                }
                item.SetAttribute(ResourceStrings.Get(12334), view[i][ResourceStrings.Get(12334)].ToString());
                // This attribute is optional for every cost type: an empty cell leaves it off the
                // element.
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12346)].ToString()))
                    item.SetAttribute(ResourceStrings.Get(12346), view[i][ResourceStrings.Get(12346)].ToString());
                if (costType == ResourceStrings.Get(6630))
                {
                    // Column ResourceStrings.Get(5010) is written under the attribute name
                    // ResourceStrings.Get(3454). Because the non-empty check runs first,
                    // CleanValue returns defaultText here only if stripping removes everything.
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(5010)].ToString()))
                        item.SetAttribute(ResourceStrings.Get(3454), CleanValue(view[i][ResourceStrings.Get(5010)].ToString(), defaultText));
                }
                else
                {
                    item.SetAttribute(ResourceStrings.Get(3454), ResourceStrings.Get(1936));
                }
                item.SetAttribute(ResourceStrings.Get(3418), view[i][ResourceStrings.Get(3418)].ToString());
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendQuoteTree(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Turns the flat quote rows of one section into a two-level tree. Group rows become
            // group elements under the tree element, and item rows attach to the most recent
            // group.
            XmlNode treeNode = doc.CreateElement(ResourceStrings.Get(10372));
            // current starts at the tree element. Item rows that come before the first group row
            // are therefore attached directly to the tree element rather than to a group.
            XmlNode current = treeNode;
            DataView view = dataSet.Tables[ResourceStrings.Get(10372)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            // Row order in the filtered view decides which group each item falls under, so the
            // rows must arrive with each group directly followed by its items.
            for (int i = 0; i < view.Count; i++)
            {
                XmlElement element;
                // A row whose ResourceStrings.Get(3848) column equals ResourceStrings.Get(1936) is
                // treated as a group; any other value makes it an item.
                if (view[i][ResourceStrings.Get(3848)].ToString() == ResourceStrings.Get(1936))
                {
                    XmlNode groupNode = doc.CreateElement(ResourceStrings.Get(12354));
                    element = (XmlElement)groupNode;
                    element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(3454), ResourceStrings.Get(1936));
                    element.SetAttribute(ResourceStrings.Get(3462), ResourceStrings.Get(1936));
                    element.SetAttribute(ResourceStrings.Get(9060), defaultText);
                    treeNode.AppendChild(groupNode);
                    // Later item rows are appended to this group until the next group row replaces
                    // it.
                    current = groupNode;
                }
                else
                {
                    // Attributes copied through CleanValue or the empty checks below fall back to
                    // defaultText. The block of attributes chosen by costType further down falls
                    // back to ResourceStrings.Get(1936) instead.
                    XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12366));
                    element = (XmlElement)itemNode;
                    element.SetAttribute(ResourceStrings.Get(3438), view[i][ResourceStrings.Get(3438)].ToString());
                    element.SetAttribute(ResourceStrings.Get(8464), view[i][ResourceStrings.Get(8464)].ToString());
                    element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(12378), CleanValue(view[i][ResourceStrings.Get(12378)].ToString(), defaultText));
                    // Column ResourceStrings.Get(12390) is written under the attribute name
                    // ResourceStrings.Get(12402). An empty cell becomes defaultText, but non-empty
                    // text is not stripped the way CleanValue would strip it.
                    string text = view[i][ResourceStrings.Get(12390)].ToString();
                    if (text == "") text = defaultText;
                    element.SetAttribute(ResourceStrings.Get(12402), text);
                    text = view[i][ResourceStrings.Get(12414)].ToString();
                    if (text == "") text = defaultText;
                    element.SetAttribute(ResourceStrings.Get(12414), text);
                    element.SetAttribute(ResourceStrings.Get(7098), CleanValue(view[i][ResourceStrings.Get(7098)].ToString(), defaultText));
                    string value = ResourceStrings.Get(1936);
                    // This attribute is written only when the cell is non-empty, so it may be
                    // missing from some items. The value variable set just above is not changed by
                    // this step.
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(7106)].ToString()))
                        element.SetAttribute(ResourceStrings.Get(7106), CleanValue(view[i][ResourceStrings.Get(7106)].ToString(), defaultText));
                    // For the ResourceStrings.Get(6630) cost type, each of twelve attributes takes
                    // its cell value, or ResourceStrings.Get(1936) when the cell is empty. value
                    // is reset before every read, so one non-empty cell never carries over into
                    // the next attribute. Column ResourceStrings.Get(12446) is written under the
                    // name ResourceStrings.Get(3462). The else branch writes the same twelve
                    // attributes as constants.
                    if (costType == ResourceStrings.Get(6630))
                    {
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8582)].ToString())) value = view[i][ResourceStrings.Get(8582)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8582), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8476)].ToString())) value = view[i][ResourceStrings.Get(8476)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8476), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8812)].ToString())) value = view[i][ResourceStrings.Get(8812)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8812), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8822)].ToString())) value = view[i][ResourceStrings.Get(8822)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8822), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8832)].ToString())) value = view[i][ResourceStrings.Get(8832)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8832), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12426)].ToString())) value = view[i][ResourceStrings.Get(12426)].ToString();
                        element.SetAttribute(ResourceStrings.Get(12426), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8842)].ToString())) value = view[i][ResourceStrings.Get(8842)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8842), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8866)].ToString())) value = view[i][ResourceStrings.Get(8866)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8866), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8884)].ToString())) value = view[i][ResourceStrings.Get(8884)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8884), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12436)].ToString())) value = view[i][ResourceStrings.Get(12436)].ToString();
                        element.SetAttribute(ResourceStrings.Get(12436), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12446)].ToString())) value = view[i][ResourceStrings.Get(12446)].ToString();
                        element.SetAttribute(ResourceStrings.Get(3462), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12456)].ToString())) value = view[i][ResourceStrings.Get(12456)].ToString();
                        element.SetAttribute(ResourceStrings.Get(12456), value);
                    }
                    else
                    {
                        element.SetAttribute(ResourceStrings.Get(8582), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8476), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8812), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8822), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8832), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(12426), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8842), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8866), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8884), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(12436), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(3462), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(12456), ResourceStrings.Get(1936));
                    }
                    element.SetAttribute(ResourceStrings.Get(9060), defaultText);
                    // The non-short-circuit & means column ResourceStrings.Get(12466) is read for
                    // every item row, even when costType differs, so that column must exist for
                    // all cost types. Nested lists are added only when costType is
                    // ResourceStrings.Get(6630) and that column equals ResourceStrings.Get(2010).
                    if (costType == ResourceStrings.Get(6630) & view[i][ResourceStrings.Get(12466)].ToString() == ResourceStrings.Get(2010))
                    {
                        // Both helpers take their key from column ResourceStrings.Get(12478)
                        // together with the section id. They append their lists inside this item
                        // element before the item is attached to current.
                        AppendSchemeDetails(view[i][ResourceStrings.Get(12478)].ToString(), itemNode, doc, sectionId);
                        AppendSchemeFlags(view[i][ResourceStrings.Get(12478)].ToString(), itemNode, doc, sectionId);
                    }
                    // The item is attached to the current group, or to the tree element if no
                    // group row has been seen yet.
                    current.AppendChild(itemNode);
                }
            }
            parent.AppendChild(treeNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendElementGroups(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Builds a container holding two lists for the section: the first from the table named
            // by ResourceStrings.Get(10450) and the second from the one named by
            // ResourceStrings.Get(10530). Each list uses the same group-then-items pattern as
            // AppendQuoteTree, keyed on column ResourceStrings.Get(12466).
            XmlNode groupsNode = doc.CreateElement(ResourceStrings.Get(12490));
            parent.AppendChild(groupsNode);
            XmlNode firstList = doc.CreateElement(ResourceStrings.Get(10450));
            groupsNode.AppendChild(firstList);
            XmlNode secondList = doc.CreateElement(ResourceStrings.Get(10530));
            groupsNode.AppendChild(secondList);

            // As in AppendQuoteTree, item rows that come before the first group row attach
            // directly to the list element.
            XmlNode current = firstList;
            DataView view = dataSet.Tables[ResourceStrings.Get(10450)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            XmlElement element;
            string value;
            for (int i = 0; i < view.Count; i++)
            {
                // Group rows are those whose ResourceStrings.Get(12466) column equals
                // ResourceStrings.Get(1936).
                if (view[i][ResourceStrings.Get(12466)].ToString() == ResourceStrings.Get(1936))
                {
                    XmlNode groupNode = doc.CreateElement(ResourceStrings.Get(4834));
                    element = (XmlElement)groupNode;
                    element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                    value = ResourceStrings.Get(1936);
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12502)].ToString())) value = view[i][ResourceStrings.Get(12502)].ToString();
                    element.SetAttribute(ResourceStrings.Get(3454), value);
                    firstList.AppendChild(groupNode);
                    current = groupNode;
                }
                else
                {
                    XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12514));
                    element = (XmlElement)itemNode;
                    element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(12334), CleanValue(view[i][ResourceStrings.Get(12334)].ToString(), defaultText));
                    value = ResourceStrings.Get(1936);
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12346)].ToString()))
                        value = Convert.ToDouble(view[i][ResourceStrings.Get(12346)]).ToString();
                    // GetZaoJiaFormatString receives the normalised text, or the empty-cell
                    // constant, and its return value is what the attribute holds.
                    element.SetAttribute(ResourceStrings.Get(12346), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                    // For the ResourceStrings.Get(6630) cost type, two attributes are copied raw
                    // without the usual empty check, so an empty cell gives an empty attribute.
                    // Other cost types get the constant ResourceStrings.Get(1936).
                    if (costType == ResourceStrings.Get(6630))
                    {
                        element.SetAttribute(ResourceStrings.Get(12532), view[i][ResourceStrings.Get(12322)].ToString());
                        element.SetAttribute(ResourceStrings.Get(3454), view[i][ResourceStrings.Get(12502)].ToString());
                    }
                    else
                    {
                        element.SetAttribute(ResourceStrings.Get(12532), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(3454), ResourceStrings.Get(1936));
                    }
                    element.SetAttribute(ResourceStrings.Get(3688), view[i][ResourceStrings.Get(3688)].ToString());
                    current.AppendChild(itemNode);
                }
            }

            // The second list keeps its own current-group pointer, so groups in the first list
            // never receive items from the second.
            XmlNode currentSecond = secondList;
            view = dataSet.Tables[ResourceStrings.Get(10530)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            string text;
            for (int i = 0; i < view.Count; i++)
            {
                // Group rows in the second list read two optional columns,
                // ResourceStrings.Get(12558) and Get(12570). They are written as attributes
                // Get(3454) and Get(3462), with Get(1936) as the fallback for empty cells.
                if (view[i][ResourceStrings.Get(12466)].ToString() == ResourceStrings.Get(1936))
                {
                    XmlNode groupNode = doc.CreateElement(ResourceStrings.Get(12540));
                    element = (XmlElement)groupNode;
                    text = view[i][ResourceStrings.Get(3438)].ToString();
                    if (string.IsNullOrEmpty(text)) text = defaultText;
                    element.SetAttribute(ResourceStrings.Get(3438), text);
                    element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                    value = ResourceStrings.Get(1936);
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12558)].ToString())) value = view[i][ResourceStrings.Get(12558)].ToString();
                    element.SetAttribute(ResourceStrings.Get(3454), value);
                    value = ResourceStrings.Get(1936);
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12570)].ToString())) value = view[i][ResourceStrings.Get(12570)].ToString();
                    element.SetAttribute(ResourceStrings.Get(3462), value);
                    secondList.AppendChild(groupNode);
                    currentSecond = groupNode;
                }
                else
                {
                    XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12580));
                    element = (XmlElement)itemNode;
                    element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                    // Column ResourceStrings.Get(12606) is written under the attribute name
                    // ResourceStrings.Get(12598).
                    element.SetAttribute(ResourceStrings.Get(12598), CleanValue(view[i][ResourceStrings.Get(12606)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                    text = view[i][ResourceStrings.Get(12378)].ToString();
                    if (string.IsNullOrEmpty(text)) text = defaultText;
                    element.SetAttribute(ResourceStrings.Get(12378), text);
                    text = view[i][ResourceStrings.Get(12390)].ToString();
                    if (string.IsNullOrEmpty(text)) text = defaultText;
                    element.SetAttribute(ResourceStrings.Get(12402), text);
                    text = view[i][ResourceStrings.Get(12414)].ToString();
                    if (string.IsNullOrEmpty(text)) text = defaultText;
                    element.SetAttribute(ResourceStrings.Get(12414), text);
                    element.SetAttribute(ResourceStrings.Get(7098), CleanValue(view[i][ResourceStrings.Get(7098)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(7106), CleanValue(view[i][ResourceStrings.Get(7106)].ToString(), defaultText));
                    if (costType == ResourceStrings.Get(6630))
                    {
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8582)].ToString())) value = view[i][ResourceStrings.Get(8582)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8582), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8476)].ToString())) value = view[i][ResourceStrings.Get(8476)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8476), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8812)].ToString())) value = view[i][ResourceStrings.Get(8812)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8812), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8822)].ToString())) value = view[i][ResourceStrings.Get(8822)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8822), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8832)].ToString())) value = view[i][ResourceStrings.Get(8832)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8832), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12426)].ToString())) value = view[i][ResourceStrings.Get(12426)].ToString();
                        element.SetAttribute(ResourceStrings.Get(12426), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8842)].ToString())) value = view[i][ResourceStrings.Get(8842)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8842), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8866)].ToString())) value = view[i][ResourceStrings.Get(8866)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8866), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(8884)].ToString())) value = view[i][ResourceStrings.Get(8884)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8884), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12436)].ToString())) value = view[i][ResourceStrings.Get(12436)].ToString();
                        element.SetAttribute(ResourceStrings.Get(12436), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12446)].ToString())) value = view[i][ResourceStrings.Get(12446)].ToString();
                        element.SetAttribute(ResourceStrings.Get(3462), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12456)].ToString())) value = view[i][ResourceStrings.Get(12456)].ToString();
                        element.SetAttribute(ResourceStrings.Get(12456), value);
                    }
                    else
                    {
                        element.SetAttribute(ResourceStrings.Get(8582), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8476), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8812), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8822), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8832), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(12426), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8842), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8866), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(8884), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(12436), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(3462), ResourceStrings.Get(1936));
                        element.SetAttribute(ResourceStrings.Get(12456), ResourceStrings.Get(1936));
                    }
                    // The item is attached before its nested lists are built. Because it is the
                    // same node object, children added afterwards still appear under it in the
                    // saved document.
                    currentSecond.AppendChild(itemNode);
                    // This uses the same non-short-circuit & as AppendQuoteTree, so column
                    // ResourceStrings.Get(12466) is read for every item row. Rows reaching this
                    // branch never have the group value, and the test keeps only those equal to
                    // ResourceStrings.Get(2010). The plan helpers are keyed by column
                    // ResourceStrings.Get(12618).
                    if (costType == ResourceStrings.Get(6630) & view[i][ResourceStrings.Get(12466)].ToString() == ResourceStrings.Get(2010))
                    {
                        AppendPlanDetails(view[i][ResourceStrings.Get(12618)].ToString(), itemNode, doc, sectionId);
                        AppendPlanFlags(view[i][ResourceStrings.Get(12618)].ToString(), itemNode, doc, sectionId);
                    }
                }
            }
            parent.AppendChild(groupsNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendPackages(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // One package element per row of the section. The list element takes the same name as
            // its source table.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(10608));
            DataView view = dataSet.Tables[ResourceStrings.Get(10608)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12634));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                // Empty text becomes defaultText without stripping. A non-empty value is kept as
                // is, including any substrings CleanValue would remove.
                string text = view[i][ResourceStrings.Get(7098)].ToString();
                if (string.IsNullOrEmpty(text)) text = defaultText;
                element.SetAttribute(ResourceStrings.Get(7098), text);
                string value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(3454)].ToString())) value = view[i][ResourceStrings.Get(3454)].ToString();
                element.SetAttribute(ResourceStrings.Get(3454), value);
                // Copied raw, so an empty cell yields an empty attribute.
                element.SetAttribute(ResourceStrings.Get(3848), view[i][ResourceStrings.Get(3848)].ToString());
                text = view[i][ResourceStrings.Get(9060)].ToString();
                if (string.IsNullOrEmpty(text)) text = defaultText;
                element.SetAttribute(ResourceStrings.Get(9060), text);
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendCategories(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Reads the table that LoadWorkbook filled under ResourceStrings.Get(11034) using one
            // of its two costType-dependent queries.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(11034));
            DataView view = dataSet.Tables[ResourceStrings.Get(11034)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12650));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                string text = view[i][ResourceStrings.Get(7098)].ToString();
                // Unlike the other text fields here, an empty value stays an empty attribute
                // rather than becoming defaultText.
                if (string.IsNullOrEmpty(text)) text = "";
                element.SetAttribute(ResourceStrings.Get(7098), text);
                string value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12666)].ToString())) value = view[i][ResourceStrings.Get(12666)].ToString();
                element.SetAttribute(ResourceStrings.Get(12666), value);
                text = view[i][ResourceStrings.Get(9060)].ToString();
                if (string.IsNullOrEmpty(text)) text = defaultText;
                element.SetAttribute(ResourceStrings.Get(9060), text);
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendMaterials(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(12678));
            DataView view = dataSet.Tables[ResourceStrings.Get(12678)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12690));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(8950), CleanValue(view[i][ResourceStrings.Get(8950)].ToString(), defaultText));
                if (costType == ResourceStrings.Get(6404)) element.SetAttribute(ResourceStrings.Get(8920), view[i][ResourceStrings.Get(8920)].ToString());
                else element.SetAttribute(ResourceStrings.Get(8920), view[i][ResourceStrings.Get(8920)].ToString());
                element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(9288), CleanValue(view[i][ResourceStrings.Get(9288)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(7098), CleanValue(view[i][ResourceStrings.Get(7098)].ToString(), defaultText));
                string value = ResourceStrings.Get(1936);
                // This uses the same normalisation as AppendElementGroups: an empty cell feeds
                // ResourceStrings.Get(1936) to the formatter, and non-numeric text throws
                // FormatException.
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(7106)].ToString()))
                    value = Convert.ToDouble(view[i][ResourceStrings.Get(7106)]).ToString();
                element.SetAttribute(ResourceStrings.Get(7106), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(7114)].ToString()))
                    value = Convert.ToDouble(view[i][ResourceStrings.Get(7114)]).ToString();
                element.SetAttribute(ResourceStrings.Get(7114), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(7122)].ToString()))
                    value = view[i][ResourceStrings.Get(7122)].ToString();
                element.SetAttribute(ResourceStrings.Get(7122), value);
                element.SetAttribute(ResourceStrings.Get(9060), CleanValue(view[i][ResourceStrings.Get(9060)].ToString(), defaultText));
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendRates(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Builds the rate list for the section. Column ResourceStrings.Get(12390) is written
            // under ResourceStrings.Get(12402), the same renaming used in AppendQuoteTree.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(12706));
            DataView view = dataSet.Tables[ResourceStrings.Get(12706)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12722));
                XmlElement element = (XmlElement)itemNode;
                // Copied raw without CleanValue, so an empty cell yields an empty attribute.
                element.SetAttribute(ResourceStrings.Get(3438), view[i][ResourceStrings.Get(3438)].ToString());
                element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(12402), CleanValue(view[i][ResourceStrings.Get(12390)].ToString(), defaultText));
                string value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(3454)].ToString()))
                    value = view[i][ResourceStrings.Get(3454)].ToString();
                element.SetAttribute(ResourceStrings.Get(3454), value);
                element.SetAttribute(ResourceStrings.Get(9060), CleanValue(view[i][ResourceStrings.Get(9060)].ToString(), defaultText));
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendFeeGroups(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Builds a flat list of group elements. Rows are classified by their level column into
            // three kinds: group rows, item rows placed under the latest group, and summary rows
            // that update an attribute of the latest group.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(12742));
            XmlNode groupNode = doc.CreateElement(ResourceStrings.Get(12752));
            DataView view = dataSet.Tables[ResourceStrings.Get(12742)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlElement element;
                // The level is compared as a string against resource values. A level stored with
                // extra spaces or in a different format matches none of the sets, and the row is
                // skipped.
                string level = view[i][ResourceStrings.Get(12466)].ToString();
                if (level == ResourceStrings.Get(3952) || level == ResourceStrings.Get(3996) || level == ResourceStrings.Get(3432))
                {
                    groupNode = doc.CreateElement(ResourceStrings.Get(12752));
                    element = (XmlElement)groupNode;
                    element.SetAttribute(ResourceStrings.Get(3438), view[i][ResourceStrings.Get(3438)].ToString());
                    element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(3454), ResourceStrings.Get(1936));
                    // The level text is parsed as an integer and shifted down by 3, so a level
                    // that parses to 5 gives index 2. A non-numeric level would throw
                    // FormatException, but only the three group values reach this line.
                    int index = Convert.ToInt32(level) - 3;
                    element.SetAttribute(ResourceStrings.Get(7018), index.ToString());
                    listNode.AppendChild(groupNode);
                }
                else
                {
                    string value;
                    if (level == ResourceStrings.Get(2010) || level == ResourceStrings.Get(3592) || level == ResourceStrings.Get(3782))
                    {
                        XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12766));
                        element = (XmlElement)itemNode;
                        element.SetAttribute(ResourceStrings.Get(3438), view[i][ResourceStrings.Get(3438)].ToString());
                        element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                        element.SetAttribute(ResourceStrings.Get(7098), CleanValue(view[i][ResourceStrings.Get(7098)].ToString(), defaultText));
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12780)].ToString()))
                            value = Convert.ToDouble(view[i][ResourceStrings.Get(12780)]).ToString();
                        element.SetAttribute(ResourceStrings.Get(12788), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12800)].ToString()))
                            value = view[i][ResourceStrings.Get(12800)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8582), value);
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12808)].ToString()))
                            value = view[i][ResourceStrings.Get(12808)].ToString();
                        element.SetAttribute(ResourceStrings.Get(8476), value);
                        groupNode.AppendChild(itemNode);
                    }
                    else if (level == ResourceStrings.Get(12816) || level == ResourceStrings.Get(12822) || level == ResourceStrings.Get(12828))
                    {
                        // Summary rows create no element. Each one overwrites attribute
                        // ResourceStrings.Get(3454) on the latest group, replacing the Get(1936)
                        // placed there when the group was created; with several summary rows, the
                        // last one wins. Rows with any other level are ignored.
                        element = (XmlElement)groupNode;
                        value = ResourceStrings.Get(1936);
                        if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12808)].ToString()))
                            value = view[i][ResourceStrings.Get(12808)].ToString();
                        element.SetAttribute(ResourceStrings.Get(3454), value);
                    }
                }
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CleanValue(string value, string fallback)
        {
            // Null and empty input both return fallback immediately, so callers can pass any
            // cell's ToString result without checking it first.
            if (string.IsNullOrEmpty(value)) return fallback;
            else
            {
                // Removes every occurrence of four fixed substrings, one after another. A value
                // made only of those substrings becomes empty and the fallback is returned; text
                // with other characters keeps them and loses only the matches.
                value = value.Replace(ResourceStrings.Get(12834), "").Replace(ResourceStrings.Get(12840), "").Replace(ResourceStrings.Get(12848), "").Replace(ResourceStrings.Get(12854), "");
                if (string.IsNullOrEmpty(value)) return fallback;
                else return value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendAdjustments(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(12860));
            DataView view = dataSet.Tables[ResourceStrings.Get(12860)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12876));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(3438), view[i][ResourceStrings.Get(3438)].ToString());
                element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                string value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12896)].ToString()))
                    value = view[i][ResourceStrings.Get(12896)].ToString();
                element.SetAttribute(ResourceStrings.Get(12896), value);
                element.SetAttribute(ResourceStrings.Get(12908), CleanValue(view[i][ResourceStrings.Get(12908)].ToString(), defaultText));
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12346)].ToString()))
                    value = Convert.ToDouble(view[i][ResourceStrings.Get(12346)]).ToString();
                element.SetAttribute(ResourceStrings.Get(12346), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(3454)].ToString()))
                    value = view[i][ResourceStrings.Get(3454)].ToString();
                element.SetAttribute(ResourceStrings.Get(3454), value);
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendPriceItems(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Reads the price-item table, which is loaded for every cost type. Unlike
            // AppendMaterials, the three amount columns are copied as text, without numeric
            // conversion or formatting.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(12276));
            DataView view = dataSet.Tables[ResourceStrings.Get(12276)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12920));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                // For the ResourceStrings.Get(6404) cost type, the value is cleaned and defaults
                // to defaultText. For other cost types it is copied raw and may be empty.
                if (costType == ResourceStrings.Get(6404)) element.SetAttribute(ResourceStrings.Get(8920), CleanValue(view[i][ResourceStrings.Get(8920)].ToString(), defaultText));
                else element.SetAttribute(ResourceStrings.Get(8920), view[i][ResourceStrings.Get(8920)].ToString());
                // Column ResourceStrings.Get(12942) is written under the attribute name
                // ResourceStrings.Get(8950). AppendResourceItems, AppendMeasures and
                // AppendOptionalItems use the same mapping.
                element.SetAttribute(ResourceStrings.Get(8950), CleanValue(view[i][ResourceStrings.Get(12942)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(9288), CleanValue(view[i][ResourceStrings.Get(9288)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(7098), CleanValue(view[i][ResourceStrings.Get(7098)].ToString(), defaultText));
                string value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(7106)].ToString()))
                    value = view[i][ResourceStrings.Get(7106)].ToString();
                element.SetAttribute(ResourceStrings.Get(7106), value);
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(7114)].ToString()))
                    value = view[i][ResourceStrings.Get(7114)].ToString();
                element.SetAttribute(ResourceStrings.Get(7114), value);
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(7122)].ToString()))
                    value = view[i][ResourceStrings.Get(7122)].ToString();
                element.SetAttribute(ResourceStrings.Get(7122), value);
                element.SetAttribute(ResourceStrings.Get(9060), CleanValue(view[i][ResourceStrings.Get(9060)].ToString(), defaultText));
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendSectionHeaders(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // This method runs first among the Append calls, so its list is the first child of
            // each section element.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(12956));
            DataView view = dataSet.Tables[ResourceStrings.Get(12956)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(12968));
                XmlElement element = (XmlElement)itemNode;
                // Source columns differ from attribute names here: ResourceStrings.Get(12984),
                // Get(12992) and Get(13000) feed attributes Get(3438), Get(3446) and Get(3418).
                element.SetAttribute(ResourceStrings.Get(3438), view[i][ResourceStrings.Get(12984)].ToString());
                element.SetAttribute(ResourceStrings.Get(3446), view[i][ResourceStrings.Get(12992)].ToString());
                // This attribute is optional: an empty cell leaves it off the header element.
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(5010)].ToString()))
                    element.SetAttribute(ResourceStrings.Get(3454), view[i][ResourceStrings.Get(5010)].ToString());
                string value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12570)].ToString()))
                    value = view[i][ResourceStrings.Get(12570)].ToString();
                element.SetAttribute(ResourceStrings.Get(3462), value);
                element.SetAttribute(ResourceStrings.Get(3418), view[i][ResourceStrings.Get(13000)].ToString());
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendResourceItems(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Builds the resource item list for the section. Most fields are renamed from their
            // source columns, and four boolean columns each become one of two resource strings.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(13014));
            DataView view = dataSet.Tables[ResourceStrings.Get(13014)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(13028));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(8920), CleanValue(view[i][ResourceStrings.Get(8920)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(8950), CleanValue(view[i][ResourceStrings.Get(12942)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(12992)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(9288), CleanValue(view[i][ResourceStrings.Get(13046)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(7098), CleanValue(view[i][ResourceStrings.Get(13058)].ToString(), defaultText));
                string value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(13066)].ToString()))
                    value = view[i][ResourceStrings.Get(13066)].ToString();
                element.SetAttribute(ResourceStrings.Get(13066), value);
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12800)].ToString()))
                    value = view[i][ResourceStrings.Get(12800)].ToString();
                // The amount columns are remapped: ResourceStrings.Get(12800) goes to Get(7114),
                // Get(12780) to Get(7106), and Get(12808) to Get(7122). AppendMeasures and
                // AppendOptionalItems use the same mapping.
                element.SetAttribute(ResourceStrings.Get(7114), value);
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12780)].ToString()))
                    value = view[i][ResourceStrings.Get(12780)].ToString();
                element.SetAttribute(ResourceStrings.Get(7106), value);
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12808)].ToString()))
                    value = view[i][ResourceStrings.Get(12808)].ToString();
                element.SetAttribute(ResourceStrings.Get(7122), value);
                element.SetAttribute(ResourceStrings.Get(13076), CleanValue(view[i][ResourceStrings.Get(13076)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(13084), CleanValue(view[i][ResourceStrings.Get(13084)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(7070), CleanValue(view[i][ResourceStrings.Get(7070)].ToString(), defaultText));
                // The cell is cast directly to bool, so a DBNull or non-boolean cell throws
                // InvalidCastException and stops the export. true writes
                // ResourceStrings.Get(4480); false writes Get(13108).
                element.SetAttribute(ResourceStrings.Get(13096), (bool)view[i][ResourceStrings.Get(13096)] ? ResourceStrings.Get(4480) : ResourceStrings.Get(13108));
                element.SetAttribute(ResourceStrings.Get(8934), (bool)view[i][ResourceStrings.Get(13122)] ? ResourceStrings.Get(4480) : ResourceStrings.Get(13108));
                element.SetAttribute(ResourceStrings.Get(7084), (bool)view[i][ResourceStrings.Get(13138)] ? ResourceStrings.Get(4480) : ResourceStrings.Get(13108));
                element.SetAttribute(ResourceStrings.Get(13152), (bool)view[i][ResourceStrings.Get(13164)] ? ResourceStrings.Get(4480) : ResourceStrings.Get(13108));
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendMeasures(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Builds the measure list for the section. It uses the same column-to-attribute
            // mapping as AppendOptionalItems and differs only in its source table and element
            // names.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(10842));
            DataView view = dataSet.Tables[ResourceStrings.Get(10842)].DefaultView;
            view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
            for (int i = 0; i < view.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(13176));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(8950), CleanValue(view[i][ResourceStrings.Get(12942)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(8920), CleanValue(view[i][ResourceStrings.Get(8920)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(12992)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(9288), CleanValue(view[i][ResourceStrings.Get(13046)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(7098), CleanValue(view[i][ResourceStrings.Get(13058)].ToString(), defaultText));
                // Amounts are copied as text with ResourceStrings.Get(1936) as the empty fallback;
                // no numeric conversion is done.
                string value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12780)].ToString()))
                    value = view[i][ResourceStrings.Get(12780)].ToString();
                element.SetAttribute(ResourceStrings.Get(7106), value);
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12800)].ToString()))
                    value = view[i][ResourceStrings.Get(12800)].ToString();
                element.SetAttribute(ResourceStrings.Get(7114), value);
                value = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12808)].ToString()))
                    value = view[i][ResourceStrings.Get(12808)].ToString();
                element.SetAttribute(ResourceStrings.Get(7122), value);
                element.SetAttribute(ResourceStrings.Get(9060), CleanValue(view[i][ResourceStrings.Get(9060)].ToString(), defaultText));
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendOptionalItems(string costType, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Every failure in this method is swallowed. That includes the case where the optional
            // query in LoadWorkbook failed: dataSet.Tables returns null and reading DefaultView
            // then throws NullReferenceException.
            try
            {
                XmlNode listNode = doc.CreateElement(ResourceStrings.Get(10926));
                DataView view = dataSet.Tables[ResourceStrings.Get(10926)].DefaultView;
                view.RowFilter = ResourceStrings.Get(9894) + sectionId + ResourceStrings.Get(9906);
                for (int i = 0; i < view.Count; i++)
                {
                    XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(13194));
                    XmlElement element = (XmlElement)itemNode;
                    element.SetAttribute(ResourceStrings.Get(3438), CleanValue(view[i][ResourceStrings.Get(3438)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(8950), CleanValue(view[i][ResourceStrings.Get(12942)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(8920), CleanValue(view[i][ResourceStrings.Get(8920)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(3446), CleanValue(view[i][ResourceStrings.Get(12992)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(9288), CleanValue(view[i][ResourceStrings.Get(13046)].ToString(), defaultText));
                    element.SetAttribute(ResourceStrings.Get(7098), CleanValue(view[i][ResourceStrings.Get(13058)].ToString(), defaultText));
                    string value = ResourceStrings.Get(1936);
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12780)].ToString()))
                        value = view[i][ResourceStrings.Get(12780)].ToString();
                    element.SetAttribute(ResourceStrings.Get(7106), value);
                    value = ResourceStrings.Get(1936);
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12800)].ToString()))
                        value = view[i][ResourceStrings.Get(12800)].ToString();
                    element.SetAttribute(ResourceStrings.Get(7114), value);
                    value = ResourceStrings.Get(1936);
                    if (!string.IsNullOrEmpty(view[i][ResourceStrings.Get(12808)].ToString()))
                        value = view[i][ResourceStrings.Get(12808)].ToString();
                    element.SetAttribute(ResourceStrings.Get(7122), value);
                    element.SetAttribute(ResourceStrings.Get(9060), CleanValue(view[i][ResourceStrings.Get(9060)].ToString(), defaultText));
                    listNode.AppendChild(itemNode);
                }
                // The list is attached only after the loop, so an exception partway through leaves
                // no partial list in the section.
                parent.AppendChild(listNode);
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendSchemeDetails(string key, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Adds, under one quote item, the scheme detail rows that match both key and section.
            // DataTable.Select returns a row array and leaves every DefaultView filter untouched.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(11736));
            // The expression joins two conditions: ResourceStrings.Get(13238) + key, then
            // Get(13254) + sectionId, closed by Get(9906). Both key and sectionId are inserted
            // verbatim.
            DataRow[] rows = dataSet.Tables[ResourceStrings.Get(11736)].Select(ResourceStrings.Get(13238) + key + ResourceStrings.Get(13254) + sectionId + ResourceStrings.Get(9906));
            for (int i = 0; i < rows.Length; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(13216));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(13278), CleanValue(rows[i][ResourceStrings.Get(13290)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(3446), CleanValue(rows[i][ResourceStrings.Get(3446)].ToString(), defaultText));
                element.SetAttribute(ResourceStrings.Get(7098), CleanValue(rows[i][ResourceStrings.Get(7098)].ToString(), defaultText));
                double number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(7106)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(7106)]);
                // TrimFraction strips trailing zero characters from the fractional part of the
                // formatted text, e.g. 1.500 becomes "1.5" and 2.000 becomes "2". Integer digits
                // are never removed.
                element.SetAttribute(ResourceStrings.Get(7106), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(7114)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(7114)]);
                element.SetAttribute(ResourceStrings.Get(7114), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(7122)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(7122)]);
                // This field and the last two numeric fields use plain ToString, without the
                // resource format or TrimFraction, so 2.5 is written as "2.5" and an empty cell as
                // "0".
                element.SetAttribute(ResourceStrings.Get(7122), number.ToString());
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8812)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(8812)]);
                element.SetAttribute(ResourceStrings.Get(8812), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8822)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(8822)]);
                element.SetAttribute(ResourceStrings.Get(8822), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8832)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(8832)]);
                element.SetAttribute(ResourceStrings.Get(8832), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(12426)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(12426)]);
                element.SetAttribute(ResourceStrings.Get(12426), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                // Two text fields fall back to ResourceStrings.Get(1936) when empty and are
                // otherwise written unchanged.
                string text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8842)].ToString())) text = rows[i][ResourceStrings.Get(8842)].ToString();
                element.SetAttribute(ResourceStrings.Get(8842), text);
                text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8866)].ToString())) text = rows[i][ResourceStrings.Get(8866)].ToString();
                element.SetAttribute(ResourceStrings.Get(8866), text);
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8884)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(8884)]);
                element.SetAttribute(ResourceStrings.Get(8884), number.ToString());
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(12436)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(12436)]);
                element.SetAttribute(ResourceStrings.Get(12436), number.ToString());
                // Scheme rates are nested under this detail element, keyed by the detail row's
                // ResourceStrings.Get(13328) column and the same section id.
                AppendSchemeRates(rows[i][ResourceStrings.Get(13328)].ToString(), itemNode, doc, sectionId);
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendSchemeRates(string key, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Rate rows are selected with ResourceStrings.Get(13372) + key, a different key prefix
            // from the one the detail and flag helpers use, combined with the section id.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(11830));
            DataRow[] rows = dataSet.Tables[ResourceStrings.Get(11830)].Select(ResourceStrings.Get(13372) + key + ResourceStrings.Get(13254) + sectionId + ResourceStrings.Get(9906));
            for (int i = 0; i < rows.Length; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(13344));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(8920), rows[i][ResourceStrings.Get(8920)].ToString());
                double number = 0d;
                // Columns ResourceStrings.Get(13392) and Get(13400) are read as numbers, formatted
                // with the resource format, trimmed by TrimFraction, and written under Get(8964)
                // and Get(8978). Empty cells become 0.
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13392)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(13392)]);
                element.SetAttribute(ResourceStrings.Get(8964), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13400)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(13400)]);
                element.SetAttribute(ResourceStrings.Get(8978), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendSchemeFlags(string key, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Uses the same selection prefix as AppendSchemeDetails, so flags and details for one
            // key and section are chosen by the same rule.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(8992));
            DataRow[] rows = dataSet.Tables[ResourceStrings.Get(8992)].Select(ResourceStrings.Get(13238) + key + ResourceStrings.Get(13254) + sectionId + ResourceStrings.Get(9906));
            for (int i = 0; i < rows.Length; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(13412));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(8920), rows[i][ResourceStrings.Get(8920)].ToString());
                double number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13392)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(13392)]);
                element.SetAttribute(ResourceStrings.Get(8964), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13400)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(13400)]);
                element.SetAttribute(ResourceStrings.Get(8978), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                string text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(7084)].ToString())) text = rows[i][ResourceStrings.Get(7084)].ToString();
                // ToLower uses the current culture. A boolean cell reads as "True" or "False"
                // through ToString and is written as "true" or "false". The empty fallback is
                // lowered as well.
                element.SetAttribute(ResourceStrings.Get(7084), text.ToLower());
                text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13152)].ToString())) text = rows[i][ResourceStrings.Get(13152)].ToString();
                element.SetAttribute(ResourceStrings.Get(13152), text.ToLower());
                text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8934)].ToString())) text = rows[i][ResourceStrings.Get(8934)].ToString();
                element.SetAttribute(ResourceStrings.Get(8934), text.ToLower());
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendPlanDetails(string key, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // The list element is named by ResourceStrings.Get(12088), while rows are selected
            // from the table named by Get(13458) using the key prefix Get(13476).
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(12088));
            DataRow[] rows = dataSet.Tables[ResourceStrings.Get(13458)].Select(ResourceStrings.Get(13476) + key + ResourceStrings.Get(13254) + sectionId + ResourceStrings.Get(9906));
            for (int i = 0; i < rows.Length; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(13436));
                XmlElement element = (XmlElement)itemNode;
                // Unlike AppendSchemeDetails, these three text fields are copied raw without
                // CleanValue, so empty cells give empty attributes.
                element.SetAttribute(ResourceStrings.Get(13278), rows[i][ResourceStrings.Get(13290)].ToString());
                element.SetAttribute(ResourceStrings.Get(3446), rows[i][ResourceStrings.Get(3446)].ToString());
                element.SetAttribute(ResourceStrings.Get(7098), rows[i][ResourceStrings.Get(7098)].ToString());
                double number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(7106)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(7106)]);
                element.SetAttribute(ResourceStrings.Get(7106), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(7114)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(7114)]);
                // Formatting differs field by field from the scheme version: here
                // ResourceStrings.Get(7114) uses plain ToString while Get(7122) is formatted and
                // trimmed.
                element.SetAttribute(ResourceStrings.Get(7114), number.ToString());
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(7122)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(7122)]);
                element.SetAttribute(ResourceStrings.Get(7122), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8812)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(8812)]);
                element.SetAttribute(ResourceStrings.Get(8812), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                // This field is not parsed as a number here, so an empty cell gives
                // ResourceStrings.Get(1936) rather than 0.
                string text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8822)].ToString())) text = rows[i][ResourceStrings.Get(8822)].ToString();
                element.SetAttribute(ResourceStrings.Get(8822), text);
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8832)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(8832)]);
                element.SetAttribute(ResourceStrings.Get(8832), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(12426)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(12426)]);
                element.SetAttribute(ResourceStrings.Get(12426), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8842)].ToString())) text = rows[i][ResourceStrings.Get(8842)].ToString();
                element.SetAttribute(ResourceStrings.Get(8842), text);
                text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8866)].ToString())) text = rows[i][ResourceStrings.Get(8866)].ToString();
                element.SetAttribute(ResourceStrings.Get(8866), text);
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8884)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(8884)]);
                element.SetAttribute(ResourceStrings.Get(8884), number.ToString());
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(12436)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(12436)]);
                element.SetAttribute(ResourceStrings.Get(12436), number.ToString());
                // Plan rates are nested under this plan element, keyed by the row's
                // ResourceStrings.Get(13328) column, as for schemes.
                AppendPlanRates(rows[i][ResourceStrings.Get(13328)].ToString(), itemNode, doc, sectionId);
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendPlanRates(string key, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Same shape as AppendSchemeRates: it reads the table named by
            // ResourceStrings.Get(12182) with the same key prefix, Get(13372).
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(12182));
            DataRow[] rows = dataSet.Tables[ResourceStrings.Get(12182)].Select(ResourceStrings.Get(13372) + key + ResourceStrings.Get(13254) + sectionId + ResourceStrings.Get(9906));
            for (int i = 0; i < rows.Length; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(13496));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(8920), rows[i][ResourceStrings.Get(8920)].ToString());
                double number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13392)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(13392)]);
                element.SetAttribute(ResourceStrings.Get(8964), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                number = 0d;
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13400)].ToString())) number = Convert.ToDouble(rows[i][ResourceStrings.Get(13400)]);
                element.SetAttribute(ResourceStrings.Get(8978), DataSetXml.DataSetXmlWriter.TrimFraction(number.ToString(ResourceStrings.Get(13306))));
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendPlanFlags(string key, XmlNode parent, XmlDocument doc, string sectionId)
        {
            // Unlike AppendSchemeFlags, columns ResourceStrings.Get(13392) and Get(13400) are
            // copied as text with Get(1936) as the fallback. They are not parsed as numbers, so
            // there is no zero substitution or trimming.
            XmlNode listNode = doc.CreateElement(ResourceStrings.Get(11998));
            DataRow[] rows = dataSet.Tables[ResourceStrings.Get(11998)].Select(ResourceStrings.Get(13476) + key + ResourceStrings.Get(13254) + sectionId + ResourceStrings.Get(9906));
            for (int i = 0; i < rows.Length; i++)
            {
                XmlNode itemNode = doc.CreateElement(ResourceStrings.Get(13524));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(ResourceStrings.Get(8920), rows[i][ResourceStrings.Get(8920)].ToString());
                string text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13392)].ToString())) text = rows[i][ResourceStrings.Get(13392)].ToString();
                element.SetAttribute(ResourceStrings.Get(8964), text);
                text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13400)].ToString())) text = rows[i][ResourceStrings.Get(13400)].ToString();
                element.SetAttribute(ResourceStrings.Get(8978), text);
                text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(7084)].ToString())) text = rows[i][ResourceStrings.Get(7084)].ToString();
                // Lowered with the current culture, as in AppendSchemeFlags, so a boolean cell is
                // written as "true" or "false".
                element.SetAttribute(ResourceStrings.Get(7084), text.ToLower());
                text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(13152)].ToString())) text = rows[i][ResourceStrings.Get(13152)].ToString();
                element.SetAttribute(ResourceStrings.Get(13152), text.ToLower());
                text = ResourceStrings.Get(1936);
                if (!string.IsNullOrEmpty(rows[i][ResourceStrings.Get(8934)].ToString())) text = rows[i][ResourceStrings.Get(8934)].ToString();
                element.SetAttribute(ResourceStrings.Get(8934), text.ToLower());
                listNode.AppendChild(itemNode);
            }
            parent.AppendChild(listNode);
        }
    }
}
