/*
 * Turns four tables of the shared dataSet field into XML, with one method per table. Each method
 * creates a group element, walks the table's rows in order, builds one child element per row whose
 * attributes copy selected columns, and then appends the group to the caller's parent node. Blank
 * cells are replaced with the emptyText field, with a lookup default, or with whatever
 * CleanOrDefault returns. None of the methods assigns a field, so they can run in any order, and
 * each completed call adds one group element to parentNode.
 */
using System;
using System.Text;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using Resources;

namespace DataExport
{
    internal partial class DataSetXmlExporter
    {
        /// <summary>
        /// The same StringLookup key names both the group element and the source table. An empty
        /// table still yields an empty group element appended to parentNode. A missing table makes
        /// the DataTableCollection indexer return null, so the Rows access throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendFirstTableRows(string kind, XmlNode parentNode, XmlDocument document)
        {
            XmlNode groupNode = document.CreateElement(StringLookup.GetString(12422));
            XmlNode rowNode = document.CreateElement(StringLookup.GetString(21652));
            DataTable table = dataSet.Tables[StringLookup.GetString(12422)];

            for (int x = 0; x < table.Rows.Count; x++)
            {
                DataRow row = table.Rows[x];
                // A fresh element is needed for every row, because appending a node that is
                // already in the tree moves it instead of adding a child, which would leave only
                // the last row.
                rowNode = document.CreateElement(StringLookup.GetString(21652));
                XmlElement element = (XmlElement)rowNode;
                element.SetAttribute(StringLookup.GetString(16598), CleanOrDefault(row[StringLookup.GetString(16598)].ToString(), emptyText));
                element.SetAttribute(StringLookup.GetString(7692), CleanOrDefault(row[StringLookup.GetString(7692)].ToString(), emptyText));

                // The empty check is done here rather than through CleanOrDefault, so a non-empty
                // cell is written exactly as its text and a blank cell becomes emptyText.
                string value = row[StringLookup.GetString(16018)].ToString();
                if (string.IsNullOrEmpty(value)) value = emptyText;
                element.SetAttribute(StringLookup.GetString(16018), value);

                // This starts from a fixed lookup default and takes the cell text only when it is
                // non-empty. For example, an empty cell gives the default and a cell holding "5"
                // gives "5".
                string optionalValue = StringLookup.GetString(6188);
                if (!string.IsNullOrEmpty(row[StringLookup.GetString(7700)].ToString())) optionalValue = row[StringLookup.GetString(7700)].ToString();
                element.SetAttribute(StringLookup.GetString(7700), optionalValue);
                // This column is copied as it stands, so an empty cell produces an empty attribute
                // value rather than a fallback.
                element.SetAttribute(StringLookup.GetString(7922), row[StringLookup.GetString(7922)].ToString());

                value = row[StringLookup.GetString(17678)].ToString();
                if (string.IsNullOrEmpty(value)) value = emptyText;
                element.SetAttribute(StringLookup.GetString(17678), value);
                groupNode.AppendChild(rowNode);
            }

            parentNode.AppendChild(groupNode);
        }

        /// <summary>
        /// This follows the first table's pattern, but a blank value in the third attribute falls
        /// back to its own lookup string instead of emptyText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendSecondTableRows(string kind, XmlNode parentNode, XmlDocument document)
        {
            XmlNode groupNode = document.CreateElement(StringLookup.GetString(20172));
            XmlNode rowNode = document.CreateElement(StringLookup.GetString(21668));
            DataTable table = dataSet.Tables[StringLookup.GetString(20172)];

            for (int x = 0; x < table.Rows.Count; x++)
            {
                DataRow row = table.Rows[x];
                rowNode = document.CreateElement(StringLookup.GetString(21668));
                XmlElement element = (XmlElement)rowNode;
                element.SetAttribute(StringLookup.GetString(16598), CleanOrDefault(row[StringLookup.GetString(16598)].ToString(), emptyText));
                element.SetAttribute(StringLookup.GetString(7692), CleanOrDefault(row[StringLookup.GetString(7692)].ToString(), emptyText));

                string value = row[StringLookup.GetString(16018)].ToString();
                if (string.IsNullOrEmpty(value)) value = StringLookup.GetString(21684);
                element.SetAttribute(StringLookup.GetString(16018), value);

                string optionalValue = StringLookup.GetString(6188);
                if (!string.IsNullOrEmpty(row[StringLookup.GetString(18794)].ToString())) optionalValue = row[StringLookup.GetString(18794)].ToString();
                element.SetAttribute(StringLookup.GetString(18794), optionalValue);

                value = row[StringLookup.GetString(17678)].ToString();
                if (string.IsNullOrEmpty(value)) value = emptyText;
                element.SetAttribute(StringLookup.GetString(17678), value);

                groupNode.AppendChild(rowNode);
            }

            parentNode.AppendChild(groupNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendPriceTableRows(string kind, XmlNode parentNode, XmlDocument document)
        {
            XmlNode groupNode = document.CreateElement(StringLookup.GetString(21690));
            XmlNode rowNode = document.CreateElement(StringLookup.GetString(21702));
            DataTable table = dataSet.Tables[StringLookup.GetString(20312)];

            for (int x = 0; x < table.Rows.Count; x++)
            {
                DataRow row = table.Rows[x];
                rowNode = document.CreateElement(StringLookup.GetString(21702));
                XmlElement element = (XmlElement)rowNode;
                element.SetAttribute(StringLookup.GetString(16598), CleanOrDefault(row[StringLookup.GetString(16598)].ToString(), emptyText));
                if (kind == StringLookup.GetString(15396)) element.SetAttribute(StringLookup.GetString(16956), row[StringLookup.GetString(16956)].ToString()); else element.SetAttribute(StringLookup.GetString(16956), row[StringLookup.GetString(16956)].ToString());
                // The attribute name and the source column differ here, so this column is renamed
                // in the output.
                element.SetAttribute(StringLookup.GetString(18936), CleanOrDefault(row[StringLookup.GetString(21718)].ToString(), emptyText));
                element.SetAttribute(StringLookup.GetString(7692), CleanOrDefault(row[StringLookup.GetString(7692)].ToString(), emptyText));
                element.SetAttribute(StringLookup.GetString(16006), CleanOrDefault(row[StringLookup.GetString(16006)].ToString(), emptyText));
                element.SetAttribute(StringLookup.GetString(16018), CleanOrDefault(row[StringLookup.GetString(16018)].ToString(), emptyText));

                string value = StringLookup.GetString(6188);
                if (!string.IsNullOrEmpty(row[StringLookup.GetString(16026)].ToString())) value = System.Convert.ToDouble(row[StringLookup.GetString(16026)]).ToString();
                // Both the converted number and the lookup default pass through
                // GetZaoJiaFormatString, so the formatter also sees the default when the cell is
                // blank.
                element.SetAttribute(StringLookup.GetString(16026), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));

                value = StringLookup.GetString(6188);
                if (!string.IsNullOrEmpty(row[StringLookup.GetString(16034)].ToString())) value = System.Convert.ToDouble(row[StringLookup.GetString(16034)]).ToString();
                element.SetAttribute(StringLookup.GetString(16034), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));

                value = StringLookup.GetString(6188);
                // This third value is not converted to double, so it reaches the attribute as
                // stored text.
                if (!string.IsNullOrEmpty(row[StringLookup.GetString(16042)].ToString())) value = row[StringLookup.GetString(16042)].ToString();
                element.SetAttribute(StringLookup.GetString(16042), value);

                element.SetAttribute(StringLookup.GetString(17678), CleanOrDefault(row[StringLookup.GetString(17678)].ToString(), emptyText));
                groupNode.AppendChild(rowNode);
            }

            parentNode.AppendChild(groupNode);
        }

        /// <summary>
        /// The key attribute is written straight from the cell without CleanOrDefault, so a blank
        /// key stays blank, whereas the other three methods apply a fallback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendThirdTableRows(string kind, XmlNode parentNode, XmlDocument document)
        {
            XmlNode groupNode = document.CreateElement(StringLookup.GetString(21732));
            XmlNode rowNode = document.CreateElement(StringLookup.GetString(21748));
            DataTable table = dataSet.Tables[StringLookup.GetString(20418)];

            for (int x = 0; x < table.Rows.Count; x++)
            {
                DataRow row = table.Rows[x];
                rowNode = document.CreateElement(StringLookup.GetString(21748));
                XmlElement element = (XmlElement)rowNode;
                element.SetAttribute(StringLookup.GetString(16598), row[StringLookup.GetString(16598)].ToString());
                element.SetAttribute(StringLookup.GetString(7692), CleanOrDefault(row[StringLookup.GetString(7692)].ToString(), emptyText));
                // This reads one column into a differently named attribute and uses emptyText as
                // the fallback for a blank cell.
                element.SetAttribute(StringLookup.GetString(21476), CleanOrDefault(row[StringLookup.GetString(21464)].ToString(), emptyText));

                string value = StringLookup.GetString(6188);
                if (!string.IsNullOrEmpty(row[StringLookup.GetString(7700)].ToString())) value = row[StringLookup.GetString(7700)].ToString();
                element.SetAttribute(StringLookup.GetString(7700), value);

                element.SetAttribute(StringLookup.GetString(17678), CleanOrDefault(row[StringLookup.GetString(17678)].ToString(), emptyText));
                groupNode.AppendChild(rowNode);
            }

            parentNode.AppendChild(groupNode);
        }
    }
}
