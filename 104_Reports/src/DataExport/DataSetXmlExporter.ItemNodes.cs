/*
 * Turns rows of three tables in the class's dataSet into XML elements under a caller-supplied
 * parent node, with one method per table. Each Append method builds a detached group element,
 * fills it with elements made from the rows, and attaches the group to parentNode only after its
 * loop, so an empty table still yields an empty group element. Cell text either goes through
 * CleanValue, which strips four substrings and falls back to the conversionKey field, or through
 * an inline empty check that falls back to one fixed resource string. All element names, attribute
 * names, column names and compared codes come from the StringResources lookup. Every node is
 * created from the passed document, which must be the one that owns parentNode, or AppendChild
 * throws.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Runtime.CompilerServices;

namespace DataExport
{
    partial class DataSetXmlExporter
    {
        #region Methods
        /// <summary>
        /// Nests rows of one table into a two-level tree driven by a per-row code column: one set
        /// of three codes opens a new item element, a second set adds a child to the item currently
        /// held, and a third set rewrites one attribute of that item. Rows whose code matches none
        /// of the nine are skipped. Because nesting follows row order, each child or update row
        /// must come after the item row it belongs to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendItemNodes(string mode, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document)
        {
            // The group element stays detached until the loop ends and is attached once at the
            // bottom.
            XmlNode groupNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(8196));
            // This first item element is only a placeholder: it is never appended to the group.
            // Child and update rows that come before any item row attach to it, so their output
            // does not reach the document.
            XmlNode itemNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11698));
            // The table is looked up by name on every access; if it is missing, the indexer
            // returns null and the Rows access throws NullReferenceException.
            for (int i = 0; i < this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows.Count; i++)
            {
                XmlElement element;
                if (this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(2756) || this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(2762) || this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(2768))
                {
                    // A fresh element per item row replaces itemNode, so later child and update
                    // rows land on this item until the next item row.
                    itemNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11698));
                    element = (XmlElement)itemNode;
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(5996)].ToString());
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), DataSetXmlExporter.conversionKey));
                    // Starts with the fixed default; a later row from the third code set can
                    // overwrite it.
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), StringResources.StringResources.D04C0AQjnG(1526));
                    // The matched code must parse as an integer or Convert.ToInt32 throws
                    // FormatException. For example, a code that parses to 5 writes a level of 2,
                    // and one that parses to 3 writes 0.
                    int level = Convert.ToInt32(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString()) - 3;
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5644), level.ToString());
                    groupNode.AppendChild(itemNode);
                }
                else
                {
                    XmlNode childNode;
                    string text;
                    if (this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(2738) || this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(2744) || this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(2750))
                    {
                        // Child elements use a different name from item elements and are never
                        // added to the group directly, only under the current item.
                        childNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11712));
                        element = (XmlElement)childNode;
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(5996)].ToString());
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), DataSetXmlExporter.conversionKey));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5214), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(5214)].ToString(), DataSetXmlExporter.conversionKey));
                        text = StringResources.StringResources.D04C0AQjnG(1526);
                        // DBNull cells give an empty string from ToString, so null database values
                        // keep the default.
                        if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11726)].ToString()))
                            text = Convert.ToDouble(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11726)]).ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(11734), PDFCommon.GetZaoJiaFormatString(text));
                        text = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11746)].ToString()))
                            text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11746)].ToString();
                        // This value and the one below get only the empty check, without the
                        // substring stripping that CleanValue does.
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6424), text);
                        text = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11754)].ToString()))
                            text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11754)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3940), text);
                        // Appends to whatever itemNode refers to now, which is the last item
                        // element created.
                        itemNode.AppendChild(childNode);
                    }
                    else if (this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(2774) || this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(1930)
                        || this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(2780))
                    {
                        // Update rows produce no element of their own; they only change the
                        // current item.
                        element = (XmlElement)itemNode;
                        text = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11754)].ToString()))
                            text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10520)].Rows[i][StringResources.StringResources.D04C0AQjnG(11754)].ToString();
                        // Overwrites the default set when the item was created. If several update
                        // rows follow one item, the last one wins. An empty cell resets the
                        // attribute to the default rather than leaving the earlier value.
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), text);
                    }
                }
            }
            // The group is attached after all rows are processed, so the document never holds a
            // partly built group.
            parentNode.AppendChild(groupNode);
        }

        /// <summary>
        /// Returns defaultValue for null or empty input, and also when the input becomes empty
        /// after stripping. Otherwise it returns the input with four fixed substrings removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CleanValue(string value, string defaultValue)
        {
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            // Each Replace removes every occurrence of its substring, and the removals run in this
            // order. A value made only of those substrings ends up empty and is caught by the
            // check below.
            value = value.Replace(StringResources.StringResources.D04C0AQjnG(11762), "").Replace(StringResources.StringResources.D04C0AQjnG(11768), "").Replace(StringResources.StringResources.D04C0AQjnG(11776), "").Replace(StringResources.StringResources.D04C0AQjnG(11782), "");
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Builds a flat list with one element per row of a second table. The mode argument is not
        /// read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendSummaryNodes(string mode, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document)
        {
            XmlNode groupNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11788));
            // Overwritten at the start of every pass, so this initial element is discarded without
            // being used.
            XmlNode itemNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11804));
            for (int i = 0; i < this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows.Count; i++)
            {
                itemNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11804));
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows[i][StringResources.StringResources.D04C0AQjnG(5996)].ToString());
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), DataSetXmlExporter.conversionKey));
                string text = StringResources.StringResources.D04C0AQjnG(1526);
                // A null or empty cell keeps the fixed default instead of writing an empty
                // attribute.
                if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows[i][StringResources.StringResources.D04C0AQjnG(7914)].ToString()))
                    text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows[i][StringResources.StringResources.D04C0AQjnG(7914)].ToString();
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(7914), text);
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(7926), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows[i][StringResources.StringResources.D04C0AQjnG(7926)].ToString(), DataSetXmlExporter.conversionKey));
                text = StringResources.StringResources.D04C0AQjnG(1526);
                if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows[i][StringResources.StringResources.D04C0AQjnG(7938)].ToString()))
                    text = Convert.ToDouble(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows[i][StringResources.StringResources.D04C0AQjnG(7938)]).ToString();
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(7938), PDFCommon.GetZaoJiaFormatString(text));
                text = StringResources.StringResources.D04C0AQjnG(1526);
                if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows[i][StringResources.StringResources.D04C0AQjnG(3866)].ToString()))
                    text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10624)].Rows[i][StringResources.StringResources.D04C0AQjnG(3866)].ToString();
                // The attribute uses the same name as the column it is read from, unlike the
                // substituted names used for some detail attributes below.
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), text);
                groupNode.AppendChild(itemNode);
            }
            // An empty table still appends an empty group element to parentNode.
            parentNode.AppendChild(groupNode);
        }

        /// <summary>
        /// Builds a flat list with one element per row of the table whose name is also used as the
        /// group element's name. Here mode only decides whether one column is cleaned or copied as
        /// is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendDetailNodes(string mode, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document)
        {
            // The group element name and the table name come from the same resource key, so the
            // output element matches its source table's name.
            XmlNode groupNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11300));
            XmlNode itemNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11824));
            for (int i = 0; i < this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows.Count; i++)
            {
                itemNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11824));
                XmlElement element = (XmlElement)itemNode;
                // Unlike the item and summary methods, the first attribute here is also passed
                // through CleanValue, so an empty cell becomes the conversionKey value instead of
                // an empty attribute.
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(5996)].ToString(), DataSetXmlExporter.conversionKey));
                // Only when mode equals this one resource string is the column cleaned. In every
                // other mode, including null, the raw cell text is written, even if it is empty.
                if (mode == StringResources.StringResources.D04C0AQjnG(4648))
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6324), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(6324)].ToString(), DataSetXmlExporter.conversionKey));
                else
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6324), this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(6324)].ToString());
                // The attribute name and the column it reads from come from different resource
                // keys, so renaming either one does not affect the other.
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(8708), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(11648)].ToString(), DataSetXmlExporter.conversionKey));
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), DataSetXmlExporter.conversionKey));
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5486), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(5486)].ToString(), DataSetXmlExporter.conversionKey));
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5214), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(5214)].ToString(), DataSetXmlExporter.conversionKey));
                // The next three attributes share one pattern: copy the cell when it is non-empty,
                // otherwise write the fixed default, with no stripping.
                string text = StringResources.StringResources.D04C0AQjnG(1526);
                if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(5222)].ToString()))
                    text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(5222)].ToString();
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5222), text);
                text = StringResources.StringResources.D04C0AQjnG(1526);
                if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(5230)].ToString()))
                    text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(5230)].ToString();
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5230), text);
                text = StringResources.StringResources.D04C0AQjnG(1526);
                if (!String.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(5238)].ToString()))
                    text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(5238)].ToString();
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5238), text);
                element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6964), CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11300)].Rows[i][StringResources.StringResources.D04C0AQjnG(6964)].ToString(), DataSetXmlExporter.conversionKey));
                groupNode.AppendChild(itemNode);
            }
            // Appended once after every row has been added, as in the other Append methods.
            parentNode.AppendChild(groupNode);
        }
        #endregion
    }
}
