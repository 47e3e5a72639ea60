/*
 * Builds XML list elements from rows of named DataTables held in the shared dataSet field, and
 * loads that set from an OLE DB data source. FillFromOleDb empties the set and fills it from one
 * query. Each Append method looks up its table in dataSet by name and creates one child element
 * per row, with column values written as attributes. It then attaches the finished list to the
 * caller's parent node. AppendFilteredRows1 works on a filtered subset of its table and formats
 * most numeric columns through TrimFractionZeros.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.Windows.Forms;
namespace DataExport
{
internal partial class DataSetXmlExporter
{
/// <summary>
/// Writes one item element per row of a single table, in row order. The key parameter is not read.
/// The table must exist in dataSet, because the DataTableCollection indexer returns null for an
/// unknown name and the Rows access then throws. An empty table still produces an empty list
/// element under parentNode.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void AppendFirstTableRows2(string key, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document)
{
XmlNode listNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(12410));
XmlNode itemNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21932));
for (int rowIndex = 0; rowIndex < dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21208)].Rows.Count; rowIndex++)
{
itemNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21932));
// CreateElement always returns an XmlElement, so this cast cannot fail; the XmlNode variable is
// only needed for AppendChild.
System.Xml.XmlElement element = (System.Xml.XmlElement)itemNode;
// Attribute names and source column names come from separate lookups, so an attribute name can
// differ from the column it is read from, as it does here.
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16598), dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21208)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21948)].ToString());
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7692), dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21208)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21956)].ToString());
string text = Resources.StringLookup.FOgKiVi1Ef(6188);
// Unlike the fallback pattern below, this attribute is left off entirely when the column is empty.
// A DBNull value converts to an empty string, so null columns are skipped too.
if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21208)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21428)].ToString())) element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7700), dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21208)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21428)].ToString());
text = Resources.StringLookup.FOgKiVi1Ef(6188);
// If the column is empty or DBNull, the attribute keeps the fallback text set just above, so this
// attribute is always present.
if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21208)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21608)].ToString())) text = dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21208)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21608)].ToString();
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7708), text);
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7678), dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21208)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21964)].ToString());
listNode.AppendChild(itemNode);
}
// The list is attached only after all rows are added. parentNode must belong to document, or
// AppendChild throws.
parentNode.AppendChild(listNode);
}
/// <summary>
/// Creates one element per row of its table, with text columns, fallback-filled columns and boolean
/// flags as attributes. Most values pass through CleanOrDefault with the emptyText field. An empty
/// table gives an empty list element.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void AppendClosingItems(string key, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document)
{
XmlNode listNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21978));
XmlNode itemNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(14386));
for (int rowIndex = 0; rowIndex < dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows.Count; rowIndex++)
{
itemNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(14386));
System.Xml.XmlElement element = (System.Xml.XmlElement)itemNode;
// Some attributes are read from a column with the same lookup number (here 16956) and others from
// a different one (as on the next line). Renaming an attribute therefore does not rename its
// column.
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16956), CleanOrDefault(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16956)].ToString(), emptyText));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(15992), CleanOrDefault(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21718)].ToString(), emptyText));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7692), CleanOrDefault(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21956)].ToString(), emptyText));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16006), CleanOrDefault(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21992)].ToString(), emptyText));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16018), CleanOrDefault(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(22004)].ToString(), emptyText));
string text = Resources.StringLookup.FOgKiVi1Ef(6188);
// These three attributes are always written. Each one takes the shared fallback text whenever its
// column is empty or DBNull.
if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21826)].ToString())) text = dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21826)].ToString();
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16034), text);
text = Resources.StringLookup.FOgKiVi1Ef(6188);
if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21806)].ToString())) text = dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21806)].ToString();
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16026), text);
text = Resources.StringLookup.FOgKiVi1Ef(6188);
if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21834)].ToString())) text = dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21834)].ToString();
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16042), text);
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(22012), CleanOrDefault(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(22012)].ToString(), emptyText));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(22020), CleanOrDefault(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(22020)].ToString(), emptyText));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16104), CleanOrDefault(dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16104)].ToString(), emptyText));
// Each flag is written as one of two fixed strings chosen by the boolean value. These columns must
// hold real booleans: a DBNull value makes the (bool) cast throw InvalidCastException and aborts
// the whole export.
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16118), (bool)dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16118)] ? Resources.StringLookup.FOgKiVi1Ef(16174) : Resources.StringLookup.FOgKiVi1Ef(16130));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16158), (bool)dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(22032)] ? Resources.StringLookup.FOgKiVi1Ef(16174) : Resources.StringLookup.FOgKiVi1Ef(16130));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16144), (bool)dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(22048)] ? Resources.StringLookup.FOgKiVi1Ef(16174) : Resources.StringLookup.FOgKiVi1Ef(16130));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(18016), (bool)dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21286)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(22062)] ? Resources.StringLookup.FOgKiVi1Ef(16174) : Resources.StringLookup.FOgKiVi1Ef(16130));
listNode.AppendChild(itemNode);
}
parentNode.AppendChild(listNode);
}
/// <summary>
/// Replaces the contents of dataSet with the result of one fixed query run against the file at
/// databasePath. The connection string is the path wrapped in a fixed prefix and suffix.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void FillFromOleDb(string databasePath)
{
// Clearing first stops tables from an earlier load from surviving next to the new result.
if (dataSet.Tables.Count > 0) { dataSet.Tables.Clear(); }
OleDbConnection connection = new OleDbConnection(Resources.StringLookup.FOgKiVi1Ef(13790) + databasePath + Resources.StringLookup.FOgKiVi1Ef(13884));
OleDbDataAdapter adapter = new OleDbDataAdapter();
string query = "";
// Any failure while querying or filling is passed on to the caller after the connection is closed.
try
{
{
query = Resources.StringLookup.FOgKiVi1Ef(22074);
adapter = new OleDbDataAdapter(query, connection);
// Fill opens the closed connection itself and closes it again when done. The finally block
// therefore only acts if the connection is still open after a failure.
adapter.Fill(dataSet, Resources.StringLookup.FOgKiVi1Ef(19186));
}
}
finally
{
if (connection.State == ConnectionState.Open) connection.Close();
}
}
/// <summary>
/// Writes one item element for each row of its table that matches a filter built from filterValue.
/// The filter is the text between a fixed prefix and suffix. DataTable.Select returns the matching
/// rows as an array, so zero matches still attach an empty list.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void AppendFilteredRows1(string filterValue, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document)
{
XmlNode listNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(20874));
XmlNode itemNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(22118));
System.Data.DataRow[] rows = dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20874)].Select(Resources.StringLookup.FOgKiVi1Ef(22140) + filterValue + Resources.StringLookup.FOgKiVi1Ef(16988));
for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
{
itemNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(22118));
System.Xml.XmlElement element = (System.Xml.XmlElement)itemNode;
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16702), CleanOrDefault(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(22156)].ToString(), emptyText));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7692), CleanOrDefault(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(7692)].ToString(), emptyText));
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16018), CleanOrDefault(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16018)].ToString(), emptyText));
string text = Resources.StringLookup.FOgKiVi1Ef(6188);
double number = 0;
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16026)].ToString())) number = Convert.ToDouble(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16026)]);
// Trailing zeros after the decimal point are removed from the formatted text, and a bare decimal
// point left behind is dropped too.
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16026), TrimFractionZeros(number.ToString(Resources.StringLookup.FOgKiVi1Ef(22172))));
number = 0;
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16034)].ToString())) number = Convert.ToDouble(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16034)]);
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16034), TrimFractionZeros(number.ToString(Resources.StringLookup.FOgKiVi1Ef(22172))));
number = 0;
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16042)].ToString())) number = Convert.ToDouble(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16042)]);
// This value and the last numeric one use plain ToString(). They skip both the format string and
// TrimFractionZeros, so they can show a different precision than their neighbours.
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16042), number.ToString());
number = 0;
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16714)].ToString())) number = Convert.ToDouble(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16714)]);
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16714), TrimFractionZeros(number.ToString(Resources.StringLookup.FOgKiVi1Ef(22172))));
number = 0;
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16830)].ToString())) number = Convert.ToDouble(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16830)]);
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16830), TrimFractionZeros(number.ToString(Resources.StringLookup.FOgKiVi1Ef(22172))));
number = 0;
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(17938)].ToString())) number = Convert.ToDouble(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(17938)]);
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(17938), TrimFractionZeros(number.ToString(Resources.StringLookup.FOgKiVi1Ef(22172))));
number = 0;
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16724)].ToString())) number = Convert.ToDouble(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16724)]);
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16724), TrimFractionZeros(number.ToString(Resources.StringLookup.FOgKiVi1Ef(22172))));
text = Resources.StringLookup.FOgKiVi1Ef(6188);
// Text columns use the fallback text when empty and are written unformatted.
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16734)].ToString())) text = rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16734)].ToString();
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16734), text);
text = Resources.StringLookup.FOgKiVi1Ef(6188);
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16744)].ToString())) text = rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16744)].ToString();
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16744), text);
number = 0;
if (!string.IsNullOrEmpty(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16754)].ToString())) number = Convert.ToDouble(rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16754)]);
element.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16754), number.ToString());
listNode.AppendChild(itemNode);
}
parentNode.AppendChild(listNode);
}
/// <summary>
/// Strips trailing zeros from the fractional part of a number formatted in the current culture. The
/// separator is taken from the same culture that double.ToString used, so a value like "12,50" is
/// handled under a comma-decimal culture. For example, "12.500" becomes "12.5", and "3.000" becomes
/// "3." and then "3".
/// </summary>
internal static string TrimFractionZeros(string value)
{
string separator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
// Without a decimal separator, trimming would eat significant digits: "100" would become "1". With
// an exponent, the trailing zeros belong to the exponent: "1E+100" would become "1E+1". So both
// kinds of input are returned unchanged.
if (value.IndexOf(separator) < 0 || value.IndexOfAny(new char[] { 'E', 'e' }) >= 0) return value;
value = value.TrimEnd(new char[] { '0' });
// A separator left bare after trimming is removed by its full length, which is why separators
// longer than one character also work.
if (value.EndsWith(separator)) value = value.Substring(0, value.Length - separator.Length);
return value;
}
}
}
