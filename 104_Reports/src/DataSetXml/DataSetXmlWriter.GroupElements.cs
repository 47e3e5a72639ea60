/*
 * Loads a workbook through an OLE DB adapter into the shared dataSet field, then turns rows of
 * named tables in that data set into nested XML elements. The writer methods look up their tables
 * in dataSet by name; if a name is missing, the lookup gives null and the Select call then throws.
 * WriteGroupElements selects the rows that match a parent id and a section id, writes one element
 * per row with its attributes, and passes each row's own key to WriteChildElements to build a
 * nested list. WriteFlagElements follows the same select-and-append pattern for another table.
 * Numeric cells are read as doubles, with empty cells treated as 0, and most are formatted and
 * then passed through TrimFraction.
 */
using System;
using System.Linq;

namespace DataSetXml
{
    internal partial class DataSetXmlWriter
    {
        /// <summary>
        /// Replaces the contents of dataSet with what the adapter query returns from the workbook
        /// at path; the connection string is built by placing path between two decoded pieces, so
        /// path is used exactly as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadWorkbook(string path)
        {
            // Clearing first keeps tables from an earlier load from lingering, so the Fill below
            // creates its table afresh instead of merging rows into an old one.
            if (dataSet.Tables.Count > 0) { dataSet.Tables.Clear(); }
            System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(Resources.StringDecoder.dAQdNKeaQb(9722) + path + Resources.StringDecoder.dAQdNKeaQb(9816));
            System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter();

            string query = "";
            try
            {
                query = Resources.StringDecoder.dAQdNKeaQb(9878);
                adapter = new System.Data.OleDb.OleDbDataAdapter(query, connection);
                // Fill opens the closed connection itself and closes it again when done; a failure
                // in the query or the file propagates to the caller after the finally block has
                // run.
                adapter.Fill(dataSet, Resources.StringDecoder.dAQdNKeaQb(9360));
            }
            finally
            {
                // Closes the connection only if it was left open, so a connection that Fill
                // already closed, or that never opened, is left alone.
                if (connection.State == System.Data.ConnectionState.Open) connection.Close();
            }
        }
        /// <summary>
        /// Writes one list element under parentNode, with an item element for every row of the
        /// group table that matches parentId and sectionId, and nests each item's child list
        /// through WriteChildElements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteGroupElements(string parentId, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document, string sectionId)
        {
            System.Xml.XmlNode listNode = document.CreateElement(Resources.StringDecoder.dAQdNKeaQb(11512));
            System.Xml.XmlNode itemNode = document.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12992));

            // The filter is built by joining decoded pieces with parentId and sectionId as raw
            // text, so those values become part of the Select expression as given; if no rows
            // match, the result is an empty array and the loop is skipped.
            System.Data.DataRow[] rows = dataSet.Tables[Resources.StringDecoder.dAQdNKeaQb(11512)].Select(Resources.StringDecoder.dAQdNKeaQb(13014) + parentId + Resources.StringDecoder.dAQdNKeaQb(13030) + sectionId + Resources.StringDecoder.dAQdNKeaQb(9682));
            for (int i = 0; i < rows.Length; i++)
            {
                itemNode = document.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12992));
                System.Xml.XmlElement element = (System.Xml.XmlElement)itemNode;
                // The first three attributes pass through CleanTextOrDefault with DefaultNamespace
                // as the second argument; the first of them is read from a column whose key
                // differs from its attribute name.
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(13054), CleanTextOrDefault(rows[i][Resources.StringDecoder.dAQdNKeaQb(13066)].ToString(), DefaultNamespace));
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(rows[i][Resources.StringDecoder.dAQdNKeaQb(3242)].ToString(), DefaultNamespace));
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6874), CleanTextOrDefault(rows[i][Resources.StringDecoder.dAQdNKeaQb(6874)].ToString(), DefaultNamespace));
                string text = Resources.StringDecoder.dAQdNKeaQb(2040);
                double number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(6882)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(6882)]);
                // TrimFraction strips trailing zero characters from the fractional part of the
                // formatted text, e.g. "2.50" becomes "2.5" and "2.00" becomes "2". Integer digits
                // are never removed.
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6882), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                // number is reset before each column so an empty cell never inherits the value
                // read for the previous column.
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(6890)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(6890)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6890), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(6898)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(6898)]);
                // This column and the last two numeric ones are written with the default double
                // ToString, not with the format and TrimFraction used for the others, so their
                // text follows the general current-culture format.
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6898), number.ToString());
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(8588)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(8588)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8588), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(8598)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(8598)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8598), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(8608)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(8608)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8608), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(12202)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(12202)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(12202), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                // Text columns fall back to the decoded default when the cell is empty; otherwise
                // the cell text is copied unchanged.
                text = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(8618)].ToString())) text = rows[i][Resources.StringDecoder.dAQdNKeaQb(8618)].ToString();
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8618), text);
                text = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(8642)].ToString())) text = rows[i][Resources.StringDecoder.dAQdNKeaQb(8642)].ToString();
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8642), text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(8660)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(8660)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8660), number.ToString());
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(12212)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(12212)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(12212), number.ToString());
                // The row's key column becomes the parentId for the nested list, and sectionId is
                // passed on unchanged, so children are matched within the same section.
                WriteChildElements(rows[i][Resources.StringDecoder.dAQdNKeaQb(13104)].ToString(), itemNode, document, sectionId);
                listNode.AppendChild(itemNode);
            }
            // The list element is appended even when no rows matched, so the output holds an empty
            // list rather than no element.
            parentNode.AppendChild(listNode);
        }
        /// <summary>
        /// Builds the nested list for one group item from the child table, filtered by the group
        /// row's key and the same section id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteChildElements(string parentId, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document, string sectionId)
        {
            System.Xml.XmlNode listNode = document.CreateElement(Resources.StringDecoder.dAQdNKeaQb(11606));
            System.Xml.XmlNode itemNode = document.CreateElement(Resources.StringDecoder.dAQdNKeaQb(13120));

            // This filter starts with a different decoded piece than the group filter, so the
            // parent id is matched through a different leading expression.
            System.Data.DataRow[] rows = dataSet.Tables[Resources.StringDecoder.dAQdNKeaQb(11606)].Select(Resources.StringDecoder.dAQdNKeaQb(13148) + parentId + Resources.StringDecoder.dAQdNKeaQb(13030) + sectionId + Resources.StringDecoder.dAQdNKeaQb(9682));
            for (int i = 0; i < rows.Length; i++)
            {
                itemNode = document.CreateElement(Resources.StringDecoder.dAQdNKeaQb(13120));
                System.Xml.XmlElement element = (System.Xml.XmlElement)itemNode;
                // This attribute is copied from the cell as text with no fallback, so an empty
                // cell gives an empty attribute.
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8696), rows[i][Resources.StringDecoder.dAQdNKeaQb(8696)].ToString());
                double number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(13168)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(13168)]);
                // The value is read under one column key and written under a different attribute
                // key; the next pair does the same.
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8740), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(13176)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(13176)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8754), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                listNode.AppendChild(itemNode);
            }
            parentNode.AppendChild(listNode);
        }
        /// <summary>
        /// Writes a list element for the flag table, with one item per row matching the parent id
        /// and section id, carrying two formatted numbers and three lowercased text attributes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteFlagElements(string parentId, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document, string sectionId)
        {
            System.Xml.XmlNode listNode = document.CreateElement(Resources.StringDecoder.dAQdNKeaQb(8768));
            System.Xml.XmlNode itemNode = document.CreateElement(Resources.StringDecoder.dAQdNKeaQb(13188));

            // Uses the same leading filter piece as WriteGroupElements, so rows here are matched
            // the same way against parentId.
            System.Data.DataRow[] rows = dataSet.Tables[Resources.StringDecoder.dAQdNKeaQb(8768)].Select(Resources.StringDecoder.dAQdNKeaQb(13014) + parentId + Resources.StringDecoder.dAQdNKeaQb(13030) + sectionId + Resources.StringDecoder.dAQdNKeaQb(9682));
            for (int i = 0; i < rows.Length; i++)
            {
                itemNode = document.CreateElement(Resources.StringDecoder.dAQdNKeaQb(13188));
                System.Xml.XmlElement element = (System.Xml.XmlElement)itemNode;
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8696), rows[i][Resources.StringDecoder.dAQdNKeaQb(8696)].ToString());
                string text = Resources.StringDecoder.dAQdNKeaQb(2040);
                double number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(13168)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(13168)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8740), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(13176)].ToString())) number = System.Convert.ToDouble(rows[i][Resources.StringDecoder.dAQdNKeaQb(13176)]);
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8754), TrimFraction(number.ToString(Resources.StringDecoder.dAQdNKeaQb(13082))));
                text = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(6860)].ToString())) text = rows[i][Resources.StringDecoder.dAQdNKeaQb(6860)].ToString();
                // ToLower uses the current culture and also lowers the fallback default, so an
                // empty cell is written as the lowercased default.
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6860), text.ToLower());
                text = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(12928)].ToString())) text = rows[i][Resources.StringDecoder.dAQdNKeaQb(12928)].ToString();
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(12928), text.ToLower());
                text = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(rows[i][Resources.StringDecoder.dAQdNKeaQb(8710)].ToString())) text = rows[i][Resources.StringDecoder.dAQdNKeaQb(8710)].ToString();
                element.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8710), text.ToLower());
                listNode.AppendChild(itemNode);
            }
            parentNode.AppendChild(listNode);
        }
        /// <summary>
        /// Removes trailing zeros after the decimal separator, and then the separator itself if
        /// nothing follows it; a null text throws a NullReferenceException at the IndexOf call.
        /// </summary>
        internal static string TrimFraction(string text)
        {
            // Taking the separator from the current culture matches the number.ToString calls
            // above, which also format with the current culture; with a comma culture, "3,10"
            // becomes "3,1".
            string separator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // Without this guard, TrimEnd would strip integer zeros and turn "100" into "1"; text
            // with no separator, including an empty string, comes back unchanged.
            if (text.IndexOf(separator, StringComparison.Ordinal) < 0) return text;
            text = text.TrimEnd('0');
            // For "7.000", TrimEnd leaves "7.", which ends with the separator, so the separator's
            // length is cut off to give "7"; "7.05" keeps its inner zero, because TrimEnd stops at
            // the 5.
            return text.EndsWith(separator, StringComparison.Ordinal) ? text.Substring(0, text.Length - separator.Length) : text;
        }
    }
}
