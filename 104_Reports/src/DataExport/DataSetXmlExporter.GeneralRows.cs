/*
 * Builds XML fragments from four tables of the shared dataSet field. Each Append method creates
 * one container element, adds one child element per row of its source table with chosen columns
 * copied in as attributes, and then attaches the container to the given parent. Every table,
 * column, element and attribute name is fetched at run time through
 * StringResources.StringResources.D04C0AQjnG. Many cells pass through CleanValue together with the
 * conversionKey field, and empty cells fall back to either conversionKey or another looked-up
 * string. The methods share no state beyond those fields, so they can run in any order, but parent
 * must belong to the same document that creates the new nodes, or AppendChild throws.
 */
using System;
using System.Xml;
namespace DataExport
{
    internal partial class DataSetXmlExporter
    {
        /// <summary>
        /// Writes one row element per row of table 4346, with seven attributes taken from that row.
        /// Two columns are cleaned, two fall back to conversionKey when empty, one falls back to
        /// the 1526 string, and one is copied unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendGeneralRows(string kind, XmlNode parent, XmlDocument document)
        {
            // The container stays detached until after the loop, so an exception part way through
            // leaves parent unchanged.
            XmlNode tableNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(4346));
            XmlNode rowNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11582));
            // Tables[name] returns null for an unknown table, which makes this Count access throw.
            // A table with zero rows still yields an empty container under parent.
            for (int i = 0; i < dataSet.Tables[StringResources.StringResources.D04C0AQjnG(4346)].Rows.Count; i++)
            {
                // A new element is needed on every pass, because appending a node that is already
                // in the tree moves it instead of adding a second copy.
                rowNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11582));
                XmlElement rowElement = (XmlElement)rowNode;
                // DBNull cells turn into "" through ToString, so CleanValue can receive an empty
                // string but never null from these reads.
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(4346)].Rows[i][StringResources.StringResources.D04C0AQjnG(5996)].ToString(), conversionKey));
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(4346)].Rows[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), conversionKey));
                string value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(4346)].Rows[i][StringResources.StringResources.D04C0AQjnG(5214)].ToString();
                // The fallback is written as is, without CleanValue. For example, a DBNull cell
                // gives "", which is replaced by the current conversionKey.
                if (string.IsNullOrEmpty(value)) value = conversionKey;
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5214), value);
                // The 1526 string is the default, and it is replaced only when the 3866 cell has
                // text. The cell is read twice, once to test it and once to copy it.
                string text = StringResources.StringResources.D04C0AQjnG(1526);
                if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(4346)].Rows[i][StringResources.StringResources.D04C0AQjnG(3866)].ToString()))
                    text = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(4346)].Rows[i][StringResources.StringResources.D04C0AQjnG(3866)].ToString();
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), text);
                // Copied raw, so an empty cell produces an empty attribute rather than a fallback.
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(4038), dataSet.Tables[StringResources.StringResources.D04C0AQjnG(4346)].Rows[i][StringResources.StringResources.D04C0AQjnG(4038)].ToString());
                value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(4346)].Rows[i][StringResources.StringResources.D04C0AQjnG(6964)].ToString();
                // Same empty-to-conversionKey rule as the 5214 column above.
                if (string.IsNullOrEmpty(value)) value = conversionKey;
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6964), value);
                tableNode.AppendChild(rowNode);
            }
            parent.AppendChild(tableNode);
        }

        /// <summary>
        /// Follows the same pattern as AppendGeneralRows but reads table 10102. An empty 5214 cell
        /// falls back to the 11614 string instead of conversionKey, the optional column is 8000,
        /// and no column is copied raw.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendSecondaryRows(string kind, XmlNode parent, XmlDocument document)
        {
            XmlNode tableNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(10102));
            XmlNode rowNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11598));
            for (int i = 0; i < dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10102)].Rows.Count; i++)
            {
                rowNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11598));
                XmlElement rowElement = (XmlElement)rowNode;
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10102)].Rows[i][StringResources.StringResources.D04C0AQjnG(5996)].ToString(), conversionKey));
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10102)].Rows[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), conversionKey));
                string value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10102)].Rows[i][StringResources.StringResources.D04C0AQjnG(5214)].ToString();
                // Unlike the 6964 column below, this fallback does not depend on conversionKey.
                if (string.IsNullOrEmpty(value)) value = StringResources.StringResources.D04C0AQjnG(11614);
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5214), value);
                string text = StringResources.StringResources.D04C0AQjnG(1526);
                if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10102)].Rows[i][StringResources.StringResources.D04C0AQjnG(8000)].ToString()))
                    text = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10102)].Rows[i][StringResources.StringResources.D04C0AQjnG(8000)].ToString();
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(8000), text);
                value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10102)].Rows[i][StringResources.StringResources.D04C0AQjnG(6964)].ToString();
                if (string.IsNullOrEmpty(value)) value = conversionKey;
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6964), value);
                tableNode.AppendChild(rowNode);
            }
            parent.AppendChild(tableNode);
        }

        /// <summary>
        /// The container name comes from 11620 while the rows come from table 10242, so renaming
        /// one lookup does not affect the other. Three cells go through double conversion or a
        /// default, and the rest are cleaned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendPriceRows(string kind, XmlNode parent, XmlDocument document)
        {
            XmlNode tableNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11620));
            XmlNode rowNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11632));
            for (int i = 0; i < dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows.Count; i++)
            {
                rowNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11632));
                XmlElement rowElement = (XmlElement)rowNode;
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(5996)].ToString(), conversionKey));
                // Column 6324 is written as raw text and skips CleanValue.
                if (kind == StringResources.StringResources.D04C0AQjnG(4648)) rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6324), dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(6324)].ToString());
                else rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6324), dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(6324)].ToString());
                // The attribute name 8708 and the source column 11648 are looked up separately, so
                // this attribute does not share its column's name.
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(8708), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(11648)].ToString(), conversionKey));
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), conversionKey));
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5486), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(5486)].ToString(), conversionKey));
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5214), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(5214)].ToString(), conversionKey));
                string value = StringResources.StringResources.D04C0AQjnG(1526);
                if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(5222)].ToString()))
                    value = Convert.ToDouble(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(5222)]).ToString();
                // Both the empty-cell default and the converted number pass through
                // PDFCommon.GetZaoJiaFormatString before they are stored.
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5222), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                value = StringResources.StringResources.D04C0AQjnG(1526);
                // Same conversion path as the 5222 column, applied to column 5230.
                if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(5230)].ToString()))
                    value = Convert.ToDouble(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(5230)]).ToString();
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5230), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                // This column is copied as text with only the empty-cell default, and gets neither
                // numeric conversion nor formatting.
                value = StringResources.StringResources.D04C0AQjnG(1526);
                if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(5238)].ToString()))
                    value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(5238)].ToString();
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5238), value);
                // Here 6964 is cleaned instead of given the conversionKey fallback used by the
                // first two methods.
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6964), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10242)].Rows[i][StringResources.StringResources.D04C0AQjnG(6964)].ToString(), conversionKey));
                tableNode.AppendChild(rowNode);
            }
            parent.AppendChild(tableNode);
        }

        /// <summary>
        /// Reads table 10348 into container 11662. It is the only method that copies column 5996
        /// without CleanValue.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendSimpleRows(string kind, XmlNode parent, XmlDocument document)
        {
            XmlNode tableNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11662));
            XmlNode rowNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11678));
            for (int i = 0; i < dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10348)].Rows.Count; i++)
            {
                rowNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11678));
                XmlElement rowElement = (XmlElement)rowNode;
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10348)].Rows[i][StringResources.StringResources.D04C0AQjnG(5996)].ToString());
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10348)].Rows[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), conversionKey));
                // The attribute name 11406 and the source column 11394 are looked up separately,
                // as with 8708 and 11648 in AppendPriceRows.
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(11406), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10348)].Rows[i][StringResources.StringResources.D04C0AQjnG(11394)].ToString(), conversionKey));
                string value = StringResources.StringResources.D04C0AQjnG(1526);
                // The 1526 default is kept unless the 3866 cell has text, the same rule as in
                // AppendGeneralRows.
                if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10348)].Rows[i][StringResources.StringResources.D04C0AQjnG(3866)].ToString()))
                    value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10348)].Rows[i][StringResources.StringResources.D04C0AQjnG(3866)].ToString();
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), value);
                rowElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6964), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10348)].Rows[i][StringResources.StringResources.D04C0AQjnG(6964)].ToString(), conversionKey));
                tableNode.AppendChild(rowNode);
            }
            // The container is attached only after every row has been built, which keeps a partial
            // table out of the document.
            parent.AppendChild(tableNode);
        }
    }
}
