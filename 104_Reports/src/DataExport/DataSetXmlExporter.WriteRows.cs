/*
 * Turns the rows of one DataSet table into a two-level XML tree under a caller-supplied parent
 * node. Rows whose marker column matches a fixed value start a new group element, and every other
 * row becomes an item element nested under the most recent group. How much of each item is copied
 * from its row depends on the tableName argument. For matching items, nested child elements are
 * also added through AppendFilteredRows1 and AppendPriceRows1. The finished container is attached
 * to parentNode only after every row has been processed.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Management;
using Resources;

namespace DataExport
{
    internal partial class DataSetXmlExporter
    {
        /// <summary>
        /// Always reads the table keyed by the string for 19846, whatever tableName is. tableName
        /// only decides which item attributes come from the row and whether child elements are
        /// added. Every column read here must exist in that table, or the DataRow indexer throws.
        /// </summary>
        private void WriteRowsToXml(string tableName, XmlNode parentNode, XmlDocument document)
        {
            XmlNode p = document.CreateElement(StringLookup.FOgKiVi1Ef(19846));
            // c is the node that receives item elements. It starts as the container itself, so
            // items that come before any group row sit directly under p.
            XmlNode c = p;
            for (int j = 0; j < this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows.Count; j++)
            {
                // DataRow values go through ToString, so a DBNull cell becomes an empty string and
                // never counts as a group row unless the string for 6188 is also empty.
                if (this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(7922)].ToString() == StringLookup.FOgKiVi1Ef(6188))
                {
                    XmlNode q = document.CreateElement(StringLookup.FOgKiVi1Ef(21440));
                    XmlElement e = (XmlElement)q;
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(16598), CleanOrDefault(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16598)].ToString(), DataSetXmlExporter.emptyText));
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(7692), CleanOrDefault(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(7692)].ToString(), DataSetXmlExporter.emptyText));
                    // Group elements get fixed attribute values instead of row data for these two
                    // keys.
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(7700), StringLookup.FOgKiVi1Ef(6188));
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(7708), StringLookup.FOgKiVi1Ef(6188));
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(17678), DataSetXmlExporter.emptyText);
                    // The group is attached to p right away. Items appended to it later through c
                    // still appear in the tree because the node is shared by reference.
                    p.AppendChild(q);
                    // From here on, items go under this group until the next group row replaces c.
                    c = q;
                }
                else
                {
                    XmlNode r = document.CreateElement(StringLookup.FOgKiVi1Ef(21452));
                    XmlElement e = (XmlElement)r;
                    // These two attributes copy the row text as is, with no fallback. An empty or
                    // DBNull cell gives an empty attribute here, while nearby attributes go
                    // through CleanOrDefault with emptyText.
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(16598), this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16598)].ToString());
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(17398), this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(17398)].ToString());
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(7692), CleanOrDefault(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(7692)].ToString(), DataSetXmlExporter.emptyText));
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(17358), CleanOrDefault(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(17358)].ToString(), DataSetXmlExporter.emptyText));

                    // The value is read from the column for 21464 but written under the attribute
                    // key for 21476. An empty value is replaced by emptyText directly, without
                    // calling CleanOrDefault.
                    string fontValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(21464)].ToString();
                    if (fontValue=="")
                        fontValue = DataSetXmlExporter.emptyText;
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(21476), fontValue);

                    // Same empty-to-emptyText rule as above, but here the column and attribute
                    // share the key for 21488.
                    fontValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(21488)].ToString();
                    if (fontValue == "")
                        fontValue = DataSetXmlExporter.emptyText;
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(21488), fontValue);
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(16018), CleanOrDefault(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16018)].ToString(), DataSetXmlExporter.emptyText));
                    
                    // attrValue is only read inside the tableName branch below, where it is reset
                    // to the default before each column.
                    string attrValue = StringLookup.FOgKiVi1Ef(6188);
                    // Unlike the other attributes, this one is left out entirely when its column
                    // is empty. Elements from such rows have no attribute for 16026.
                    if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16026)].ToString()))
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16026), CleanOrDefault(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16026)].ToString(), DataSetXmlExporter.emptyText));
                    // For the matching table, each attribute below copies its row column when that
                    // column is non-empty. Otherwise it falls back to the string for 6188. The
                    // order of these steps is irrelevant to the output; each pair only resets
                    // attrValue first.
                    if (tableName == StringLookup.FOgKiVi1Ef(15834))
                    {
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(17056)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(17056)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(17056), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(7844)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(7844)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(7844), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16714)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16714)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16714), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16830)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16830)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16830), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(17938)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(17938)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(17938), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16724)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16724)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16724), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16734)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16734)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16734), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16744)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16744)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16744), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16754)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16754)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16754), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(21500)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(21500)].ToString();
                        // The column for 21500 supplies the attribute for 7708. This is the same
                        // attribute key that group elements always set to the default.
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(7708), attrValue);

                        attrValue = StringLookup.FOgKiVi1Ef(6188);
                        if (!string.IsNullOrEmpty(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16786)].ToString()))
                            attrValue = this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(16786)].ToString();
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16786), attrValue);
                    }
                    else
                    {
                        // Any other table gets the same set of attribute keys, all filled with the
                        // default. Every item element therefore carries one schema whichever
                        // branch ran.
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(17056), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(7844), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16714), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16830), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(17938), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16724), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16734), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16744), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16754), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(7708), StringLookup.FOgKiVi1Ef(6188));
                        e.SetAttribute(StringLookup.FOgKiVi1Ef(16786), StringLookup.FOgKiVi1Ef(6188));
                    }
                    // Set after the branch so that both group and item elements end with this
                    // attribute holding emptyText.
                    e.SetAttribute(StringLookup.FOgKiVi1Ef(17678), DataSetXmlExporter.emptyText);
                    // The single & is not short-circuiting, so the column for 21510 is read on
                    // every item row even when tableName does not match. That column must exist in
                    // the table in both cases.
                    if (tableName == StringLookup.FOgKiVi1Ef(15834) & this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(21510)].ToString() == StringLookup.FOgKiVi1Ef(6712))
                    {
                        // Both helpers get the same key from the column for 21522 and append their
                        // output into r. Filtered rows are added before price rows, so that is
                        // their document order.
                        AppendFilteredRows1(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(21522)].ToString(), r, document);
                        AppendPriceRows1(this.dataSet.Tables[StringLookup.FOgKiVi1Ef(19846)].Rows[j][StringLookup.FOgKiVi1Ef(21522)].ToString(), r, document);
                    }
                    // r is attached only after its own children are added, to the current group or
                    // to p if no group row has appeared yet.
                    c.AppendChild(r);
                }
            }
            // The container joins the caller's tree last, even when the table has no rows. In that
            // case an empty container element is still appended.
            parentNode.AppendChild(p);
        }
    }
}
