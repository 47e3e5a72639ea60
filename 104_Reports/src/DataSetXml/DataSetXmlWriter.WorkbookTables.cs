/*
 * Reads a set of tables from the file at a given path into the shared dataSet field over an OleDb
 * connection, one query per table, with some queries chosen by bid type. It then turns the rows of
 * one of those tables into XML. LoadWorkbookTables must run before AppendFilteredRows, which looks
 * up a table that LoadWorkbookTables filled under the same decoded key. AppendFilteredRows filters
 * that table's default view by a caller value, writes each matching row as an element with
 * attributes, and appends the list to the given root. Both methods branch on the same two decoded
 * bid-type values.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml;
namespace DataSetXml
{
    /// <summary>
    /// 数据库表结构模块，包含表、视图
    /// </summary>
    internal partial class DataSetXmlWriter
    {
        /// <summary>
        /// 根据标书类型和文件路径加载标书数据
        /// </summary>
        /// <param name="bidType">标书类型</param>
        /// <param name="path">文件路径</param>
        private void LoadWorkbookTables(string bidType, string path)
        {
            // Clearing first makes every call start from an empty set; without it, Fill would add
            // rows into tables of the same name left from an earlier call, so rows could repeat.
            if (dataSet.Tables.Count > 0) { dataSet.Tables.Clear(); }
            // The connection string is the decoded prefix, the path as given, and the decoded
            // suffix; the path is not checked here, and the connection is not opened here.
            OleDbConnection connection = new OleDbConnection(Resources.StringDecoder.Decode(9722) + path + Resources.StringDecoder.Decode(9816));
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            // Each Fill below opens the closed connection itself and closes it again when done. An
            // exception from any unguarded Fill stops the load, and the tables filled so far stay
            // in dataSet.
            try
            {
                // This first table has no region label; every later step follows the same pattern
                // of query text, a new adapter, and a Fill into a named table.
                string sql = Resources.StringDecoder.Decode(9878);
                adapter = new OleDbDataAdapter(sql, connection);
                // The second argument names the DataTable created in dataSet; later code finds
                // tables by that name.
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(9360));
                #region 加载“TBInfo”标段文件主要是项目信息部分
                sql = Resources.StringDecoder.Decode(9922);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(9270));
                #endregion
                #region 加载“Section”章节表
                sql = Resources.StringDecoder.Decode(9962);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(9652));
                #endregion
                #region 加载“BQ_GCLIST”工程量基本信息表
                sql = Resources.StringDecoder.Decode(10008);
                adapter = new OleDbDataAdapter(sql, connection);
                // AppendFilteredRows reads its rows from the table stored under this name, so
                // changing it here breaks that lookup.
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(10072));
                #endregion
                #region 加载“BQ_CELL”工程量单元表
                sql = Resources.StringDecoder.Decode(10084);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(10148));
                #endregion
                #region 加载“BQ_UNIT”工程量单位表
                sql = Resources.StringDecoder.Decode(10160);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(10226));
                #endregion
                #region 加载“BQ_DATA”工程量标段数据表
                sql = Resources.StringDecoder.Decode(10240);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(10306));
                #endregion
                #region 加载“BQ_GCCODE”工程量清单表
                sql = Resources.StringDecoder.Decode(10320);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(10384));
                #endregion
                #region 加载“BQ_SP”清单支持表
                sql = Resources.StringDecoder.Decode(10396);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(10460));
                #endregion
                #region 加载“BQ_BDINFO”投标信息表
                sql = Resources.StringDecoder.Decode(10472);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(10538));
                #endregion
                #region 加载“BQ_SmallBoxCode”小分部编码表
                sql = Resources.StringDecoder.Decode(10552);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(10618));
                #endregion
                #region 加载“ZFInfo”招标文件信息表
                // Only this step is guarded: if its query fails, the error is dropped and loading
                // goes on, and dataSet then has no table under that name.
                try
                {
                    sql = Resources.StringDecoder.Decode(10632);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(10702));
                }
                catch
                {
                }
                #endregion
                #region 加载“EvalRebidBasic”评标信息表（仅限电子标书）
                // String == is an ordinal comparison, so bidType must match the decoded value
                // exactly, including case. Both branches fill the same table name with different
                // queries, so the table exists for either bid type.
                if (bidType == Resources.StringDecoder.Decode(6200))
                {
                    sql = Resources.StringDecoder.Decode(10720);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(10810));
                }
                else {
                    sql = Resources.StringDecoder.Decode(10822);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(10810));
                }
                #endregion
                #region 加载“BQ_CA”CA表
                sql = Resources.StringDecoder.Decode(10886);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(10950));
                #endregion
                #region 加载“bqopenbidtrace”开标历史记录信息表（仅限电子标书）
                // Same pattern: the query differs by bid type, but the target table name does not.
                if (bidType == Resources.StringDecoder.Decode(6200)) {
                    sql = Resources.StringDecoder.Decode(10962);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(11056));
                }
                else {
                    sql = Resources.StringDecoder.Decode(11072);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(11056));
                }

                #endregion
                #region 加载“bq_openbidconfig”开标配置表
                sql = Resources.StringDecoder.Decode(11140);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(11228));
                #endregion
                // A third pair with one shared target table name; a bidType that matches neither
                // decoded value also takes the else branch here.
                if (bidType == Resources.StringDecoder.Decode(6200)) { 
                    sql = Resources.StringDecoder.Decode(11238);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(11332));
                }
                else { 
                    sql = Resources.StringDecoder.Decode(11348);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(11332));
                }
                // These six tables are filled only for this second bid-type value; for any other
                // value they are absent from dataSet.
                if (bidType == Resources.StringDecoder.Decode(6426)) {
                    #region 加载v_Section_LowerItem视图表（仅限纸质标书）
                    sql = Resources.StringDecoder.Decode(11416);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(11512));
                    #endregion
                    #region 加载v_SectionItem视图表（仅限纸质标书）
                    sql = Resources.StringDecoder.Decode(11530);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(11606));
                    #endregion
                    #region 加载Section_LowerItem章节下级章节表（仅限纸质标书）
                    sql = Resources.StringDecoder.Decode(11630);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(8768));
                    #endregion
                    #region 加载SectionItem章节子项表（仅限纸质标书）
                    sql = Resources.StringDecoder.Decode(11702);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(11774));
                    #endregion
                    #region 加载Section_Item章节子项表（仅限纸质标书）
                    sql = Resources.StringDecoder.Decode(11794);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(11864));
                    #endregion
                    #region 加载Section_Content章节内容表（仅限纸质标书）
                    sql = Resources.StringDecoder.Decode(11882);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, Resources.StringDecoder.Decode(11958));
                    #endregion
                }
                #region 加载“AnnexType”文件类型表
                // Loaded for every bid type, after the type-specific tables.
                sql = Resources.StringDecoder.Decode(11982);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, Resources.StringDecoder.Decode(12052));
                #endregion
                // Closes the connection on the success path. The finally block covers the paths
                // where an exception was thrown.
                connection.Close();
            }
            finally
            {
                // Runs even when a Fill throws; the exception then goes on to the caller.
                if (connection.State == ConnectionState.Open) connection.Close();
            }
        }

        /// <summary>
        /// 把DataSet数据写入xml节点
        /// </summary>
        /// <param name="bidType"></param>
        /// <param name="root"></param>
        /// <param name="doc"></param>
        /// <param name="verifyField"></param>
        private void AppendFilteredRows(string bidType, XmlNode root, XmlDocument doc, string verifyField)
        {
            // The list element is created up front and appended to root after the loop, so an
            // empty list element is still added when no rows match.
            XmlNode listNode = doc.CreateElement(Resources.StringDecoder.Decode(12070));
            // LoadWorkbookTables must have run: if the table is absent, the indexer returns null
            // and reading DefaultView throws. The default view belongs to the table, so the filter
            // set next stays on it after this method returns.
            DataView dv = dataSet.Tables[Resources.StringDecoder.Decode(10072)].DefaultView;
            // The filter is the decoded prefix, verifyField inserted as-is, and the decoded
            // suffix, so verifyField is parsed as part of the filter expression.
            dv.RowFilter = Resources.StringDecoder.Decode(9670) + verifyField + Resources.StringDecoder.Decode(9682);
            // dv.Count counts only the rows that pass the filter, and dv[i] walks them in view
            // order.
            for (int i = 0; i < dv.Count; i++)
            {
                XmlNode itemNode = doc.CreateElement(Resources.StringDecoder.Decode(12082));
                // CreateElement returns an XmlElement, so this cast holds; itemNode and
                // itemElement are the same object.
                XmlElement itemElement = (XmlElement)itemNode;
                // DBNull.ToString() gives an empty string, so unconditional attributes like this
                // one are written with empty values when the column is null.
                itemElement.SetAttribute(Resources.StringDecoder.Decode(3234), dv[i][Resources.StringDecoder.Decode(3234)].ToString());
                itemElement.SetAttribute(Resources.StringDecoder.Decode(3242), dv[i][Resources.StringDecoder.Decode(3242)].ToString());
                // For the second bid-type value, the attribute is written only when the column is
                // non-empty, so it may be missing from the element. For any other value, it is set
                // to a fixed decoded constant.
                if (bidType == Resources.StringDecoder.Decode(6426)) { if (!String.IsNullOrEmpty(dv[i][Resources.StringDecoder.Decode(12098)].ToString())) itemElement.SetAttribute(Resources.StringDecoder.Decode(12098), dv[i][Resources.StringDecoder.Decode(12098)].ToString()); }
                else { itemElement.SetAttribute(Resources.StringDecoder.Decode(12098), Resources.StringDecoder.Decode(2040)); }
                itemElement.SetAttribute(Resources.StringDecoder.Decode(12110), dv[i][Resources.StringDecoder.Decode(12110)].ToString());
                // This applies to every bid type: the attribute is left out when the column is
                // null or empty.
                if (!String.IsNullOrEmpty(dv[i][Resources.StringDecoder.Decode(12122)].ToString())) itemElement.SetAttribute(Resources.StringDecoder.Decode(12122), dv[i][Resources.StringDecoder.Decode(12122)].ToString());
                if (bidType == Resources.StringDecoder.Decode(6426)) {
                    // The value is read from one column but written under a different attribute
                    // name, after passing through ConvertValue with DefaultNamespace. An empty
                    // column leaves the attribute out.
                    if (!String.IsNullOrEmpty(dv[i][Resources.StringDecoder.Decode(4806)].ToString())) itemElement.SetAttribute(Resources.StringDecoder.Decode(3250), ConvertValue(dv[i][Resources.StringDecoder.Decode(4806)].ToString(), DefaultNamespace));
                }
                else
                {
                    // Other bid types get a fixed decoded value under that attribute in place of a
                    // column value.
                    itemElement.SetAttribute(Resources.StringDecoder.Decode(3250), Resources.StringDecoder.Decode(2040));
                }
                // New attributes are added in call order, which is the order they appear in the
                // written XML.
                itemElement.SetAttribute(Resources.StringDecoder.Decode(3214), dv[i][Resources.StringDecoder.Decode(3214)].ToString());
                listNode.AppendChild(itemNode);
            }
            // Each call adds one more list element to root; calling again does not replace an
            // earlier one.
            root.AppendChild(listNode);
        }
    }
}
