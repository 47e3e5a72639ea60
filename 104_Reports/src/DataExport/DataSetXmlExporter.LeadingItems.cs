/*
 * Loads a workbook file over OLE DB into the shared dataSet field and turns one of its tables into
 * XML. LoadWorkbook1 clears dataSet and runs a fixed series of queries, each filling its own named
 * table, with the kind argument choosing between alternative queries and adding a block of extra
 * ones. AppendLeadingItems then reads one of those tables and writes one element per row under a
 * new list element attached to the given parent node, so it depends on LoadWorkbook1 having run
 * first on the same instance.
 */
using System.Data;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Resources;

namespace DataExport
{
    internal partial class DataSetXmlExporter
    {
        /// <summary>
        /// Fills dataSet with one table per workbook query; which queries run depends on kind. Any
        /// failure is passed on to the caller after the connection is closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadWorkbook1(string kind, string filePath)
        {
            // Tables are cleared first because Fill into an existing table of the same name adds
            // rows to it, so a second load would otherwise mix rows from two reads.
            if (dataSet.Tables.Count > 0)
            {
                dataSet.Tables.Clear();
            }
            // The connection string is a fixed prefix, the file path and a fixed suffix joined
            // with no escaping.
            OleDbConnection connection = new OleDbConnection(StringLookup.GetString(13790) + filePath + StringLookup.GetString(13884));
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            string sql = "";
            // DbDataAdapter.Fill opens a closed connection itself and closes it again, so each
            // query runs without an explicit Open; the finally only has work if the connection is
            // left open.
            try
            {
                sql = StringLookup.GetString(19666);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringLookup.GetString(19138));

                sql = StringLookup.GetString(19706);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringLookup.GetString(19770));

                sql = StringLookup.GetString(19782);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringLookup.GetString(19846));

                sql = StringLookup.GetString(19858);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringLookup.GetString(19924));

                sql = StringLookup.GetString(19938);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringLookup.GetString(20004));
                sql = StringLookup.GetString(20018);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringLookup.GetString(12422));
                // Both branches fill the same table name, so that table exists for every kind and
                // later code can read it without checking which query produced it.
                if (kind == StringLookup.GetString(15396))
                {
                    sql = StringLookup.GetString(20082);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(20172));
                }
                else
                {
                    sql = StringLookup.GetString(20184);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(20172));
                }

                sql = StringLookup.GetString(20248);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringLookup.GetString(20312));
                if (kind == StringLookup.GetString(15396))
                {
                    sql = StringLookup.GetString(20324);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(20418));
                }
                else
                {
                    sql = StringLookup.GetString(20434);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(20418));
                }

                sql = StringLookup.GetString(20502);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringLookup.GetString(20590));
                if (kind == StringLookup.GetString(15396))
                {
                    sql = StringLookup.GetString(20600);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(20694));
                }
                else
                {
                    sql = StringLookup.GetString(20710);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(20694));
                }
                // This test uses a different lookup key from the three tests above, so a kind
                // matching it still takes their else branches and also gets these six extra
                // tables: eighteen Fill calls in all against twelve for other kinds.
                if (kind == StringLookup.GetString(15834))
                {
                    sql = StringLookup.GetString(20778);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(20874));
                    sql = StringLookup.GetString(20892);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(17970));
                    sql = StringLookup.GetString(20964);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(21036));
                    sql = StringLookup.GetString(21056);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(21126));
                    sql = StringLookup.GetString(21144);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(21208));
                    sql = StringLookup.GetString(21220);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringLookup.GetString(21286));
                }
                sql = StringLookup.GetString(21300);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringLookup.GetString(21370));
                // Any exception from a query skips this line and leaves the tables filled so far
                // in dataSet; the finally still closes the connection before the exception reaches
                // the caller.
                connection.Close();
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                    connection.Close();
            }
        }
        /// <summary>
        /// Builds the list element from the table filled by the second query of LoadWorkbook1; if
        /// that table is absent the indexer yields null and reading Rows throws. Each row becomes
        /// one child element whose attributes are copied from columns of the same names, and those
        /// columns must exist or the row indexer throws. An empty table still adds an empty list
        /// element to parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendLeadingItems(string kind, XmlNode parent, XmlDocument document)
        {
            XmlNode listNode = document.CreateElement(StringLookup.GetString(12434));
            DataTable table = dataSet.Tables[StringLookup.GetString(19770)];
            for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
            {
                DataRow row = table.Rows[rowIndex];
                XmlNode itemNode = document.CreateElement(StringLookup.GetString(21388));
                XmlElement itemElement = (XmlElement)itemNode;
                itemElement.SetAttribute(StringLookup.GetString(16598), row[StringLookup.GetString(16598)].ToString());
                itemElement.SetAttribute(StringLookup.GetString(7692), row[StringLookup.GetString(7692)].ToString());
                // This attribute is given its default first so that it is present on every
                // element; later assignments only change its value and keep its position.
                itemElement.SetAttribute(StringLookup.GetString(21404), StringLookup.GetString(6188));
                if (kind == StringLookup.GetString(15834))
                {
                    // Only for the matching kind, and only when the column is non-empty, is the
                    // default replaced; a DBNull value turns into an empty string here and keeps
                    // the default.
                    if (!string.IsNullOrEmpty(row[StringLookup.GetString(21404)].ToString())) itemElement.SetAttribute(StringLookup.GetString(21404), row[StringLookup.GetString(21404)].ToString());
                }
                else
                {
                    itemElement.SetAttribute(StringLookup.GetString(21404), StringLookup.GetString(6188));
                }
                itemElement.SetAttribute(StringLookup.GetString(21416), row[StringLookup.GetString(21416)].ToString());
                // This attribute is left out entirely when the column is empty, rather than
                // written with an empty value.
                if (!string.IsNullOrEmpty(row[StringLookup.GetString(18732)].ToString())) itemElement.SetAttribute(StringLookup.GetString(18732), row[StringLookup.GetString(18732)].ToString());
                if (kind == StringLookup.GetString(15834))
                {
                    // For the matching kind with an empty source column this attribute is not
                    // written at all, while every other kind gets the default text. For example, a
                    // row whose source column is DBNull produces no attribute under the matching
                    // kind, but does produce one under any other kind.
                    if (!string.IsNullOrEmpty(row[StringLookup.GetString(21428)].ToString())) itemElement.SetAttribute(StringLookup.GetString(7700), CleanOrDefault(row[StringLookup.GetString(21428)].ToString(), emptyText));
                }
                else
                {
                    itemElement.SetAttribute(StringLookup.GetString(7700), StringLookup.GetString(6188));
                }
                itemElement.SetAttribute(StringLookup.GetString(7678), row[StringLookup.GetString(7678)].ToString());
                listNode.AppendChild(itemNode);
            }
            // The list is attached only after all rows are added, so parent changes once, after
            // every row has been read.
            parent.AppendChild(listNode);
        }
    }
}
