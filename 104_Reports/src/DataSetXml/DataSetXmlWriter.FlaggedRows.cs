/*
 * Turns rows of five tables in the shared dataSet field into XML. Each method takes one table,
 * narrows its DefaultView to the rows whose filter matches ownerId, and builds one child element
 * per row. Attribute values are copied from named columns, and a single table element holding
 * those rows is appended under parentNode. Most text values pass through CleanTextOrDefault with
 * DefaultNamespace, and several columns fall back to the string for key 2040 when empty. Setting
 * RowFilter changes the table's DefaultView, so later readers of that view see the last filter set
 * here. Only TryAppendRows swallows exceptions; the other four let them reach the caller.
 */
namespace DataSetXml
{
    using Resources;
    using System.Data;
    using System.Xml;

    internal partial class DataSetXmlWriter
    {
        /// <summary>
        /// Writes the rows of the table named by key 12052 that pass the owner filter. It is the
        /// only method here whose output depends on type: one attribute is cleaned or written raw
        /// depending on type. parentNode must belong to document, because XmlNode.AppendChild
        /// rejects a node created by another document.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendSecuredRows(string type, XmlNode parentNode, XmlDocument document, string ownerId)
        {
            // The element name and the table lookup below use the same key, so the XML element
            // carries the table's name.
            System.Xml.XmlNode tableNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12052));
            System.Xml.XmlNode rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12696));
            // The DataTableCollection string indexer returns null for an unknown table name, so a
            // missing table ends in a NullReferenceException here.
            System.Data.DataView view = dataSet.Tables[StringDecoder.dAQdNKeaQb(12052)].DefaultView;
            // Single quotes are doubled because that is how a quote is escaped inside a RowFilter
            // string literal. For example, an ownerId of a'b becomes a''b, which keeps the filter
            // expression well formed. A null ownerId is filtered as an empty string.
            view.RowFilter = StringDecoder.dAQdNKeaQb(9670) + (ownerId ?? string.Empty).Replace("'", "''") + StringDecoder.dAQdNKeaQb(9682);

            // view.Count is read on each pass, after the filter is applied. With zero matching
            // rows the loop is skipped, and an empty table element is still appended below.
            for (int i = 0; i < view.Count; i++)
            {
                rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12696));
                // CreateElement returns an XmlElement, so this cast yields a non-null element.
                System.Xml.XmlElement rowElement = rowNode as XmlElement;

                // A column that is missing from the table makes the DataRowView indexer throw.
                // That exception leaves this method before anything is appended to parentNode.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3234), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(3234)].ToString(), DefaultNamespace));

                // When type equals the string for key 6200, column 8696 is passed through
                // CleanTextOrDefault. For any other type, including null, its ToString text is
                // written unchanged.
                if (type == StringDecoder.dAQdNKeaQb(6200))
                {
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8696), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(8696)].ToString(), DefaultNamespace));
                }
                else
                {
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8696), view[i][StringDecoder.dAQdNKeaQb(8696)].ToString());
                }

                // The attribute name (key 8726) differs from the source column (key 12718), so
                // renaming either key changes only one side of the mapping.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8726), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12718)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(3242)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(9064), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(9064)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6874), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(6874)].ToString(), DefaultNamespace));

                // DBNull.Value.ToString() returns an empty string, so a null database value takes
                // the fallback. For example, a DBNull cell produces the string for key 2040 rather
                // than an empty attribute.
                string value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(6882)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(6882)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6882), value);

                value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(6890)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(6890)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6890), value);

                value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(6898)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(6898)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6898), value);

                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8836), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(8836)].ToString(), DefaultNamespace));

                // Each row element is added to the table element as it is built, so rows keep the
                // view's order.
                tableNode.AppendChild(rowNode);
            }

            // The table element reaches the document only after every row has been built.
            parentNode.AppendChild(tableNode);
        }

        /// <summary>
        /// Writes the rows of the table named by key 12732 that pass the owner filter. Column text
        /// is copied raw, without CleanTextOrDefault. Attribute names are taken from keys different
        /// from the column keys.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendBasicRows(string type, XmlNode parentNode, XmlDocument document, string ownerId)
        {
            System.Xml.XmlNode tableNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12732));
            System.Xml.XmlNode rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12744));
            System.Data.DataView view = dataSet.Tables[StringDecoder.dAQdNKeaQb(12732)].DefaultView;
            // This uses the same quote-doubling filter as the other methods, here applied to the
            // table for key 12732.
            view.RowFilter = StringDecoder.dAQdNKeaQb(9670) + (ownerId ?? string.Empty).Replace("'", "''") + StringDecoder.dAQdNKeaQb(9682);

            for (int i = 0; i < view.Count; i++)
            {
                rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12744));
                System.Xml.XmlElement rowElement = rowNode as XmlElement;

                // Attribute 3234 is filled from column 12760 and attribute 3242 from column 12768,
                // each written as the cell's plain ToString text.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3234), view[i][StringDecoder.dAQdNKeaQb(12760)].ToString());
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3242), view[i][StringDecoder.dAQdNKeaQb(12768)].ToString());

                string value = StringDecoder.dAQdNKeaQb(2040);
                // Unlike the defaulted attributes elsewhere, attribute 3250 is left off the
                // element entirely when column 4806 is empty or DBNull.
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(4806)].ToString()))
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3250), view[i][StringDecoder.dAQdNKeaQb(4806)].ToString());

                value = StringDecoder.dAQdNKeaQb(2040);
                // Column 12346 falls back to the string for key 2040 when it is empty, then is
                // written as attribute 3258.
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12346)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(12346)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3258), value);

                // Attribute 3214 comes from column 12776 with no cleaning and no fallback, so an
                // empty cell yields an empty attribute.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3214), view[i][StringDecoder.dAQdNKeaQb(12776)].ToString());

                tableNode.AppendChild(rowNode);
            }

            parentNode.AppendChild(tableNode);
        }

        /// <summary>
        /// Writes the rows of the table named by key 12790 that pass the owner filter. It adds
        /// cleaned text columns, four columns with a key-2040 fallback, and four boolean columns
        /// mapped to one of two strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendFlaggedRows(string type, XmlNode parentNode, XmlDocument document, string ownerId)
        {
            System.Xml.XmlNode tableNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12790));
            System.Xml.XmlNode rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12804));
            System.Data.DataView view = dataSet.Tables[StringDecoder.dAQdNKeaQb(12790)].DefaultView;
            view.RowFilter = StringDecoder.dAQdNKeaQb(9670) + (ownerId ?? string.Empty).Replace("'", "''") + StringDecoder.dAQdNKeaQb(9682);

            for (int i = 0; i < view.Count; i++)
            {
                rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12804));
                System.Xml.XmlElement rowElement = rowNode as XmlElement;

                // Attribute and column keys differ on several lines here. For example, attribute
                // 3242 reads column 12768, and attribute 9064 reads column 12822.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8696), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(8696)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8726), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12718)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12768)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(9064), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12822)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6874), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12834)].ToString(), DefaultNamespace));

                // Column 12842 is written under its own name, while the next three columns are
                // written under attribute names 6890, 6882 and 6898.
                string value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12842)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(12842)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(12842), value);

                value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12576)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(12576)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6890), value);

                value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12556)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(12556)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6882), value);

                value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12584)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(12584)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6898), value);

                // These three columns are cleaned with DefaultNamespace and written under their
                // own names.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(12852), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12852)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(12860), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12860)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6846), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(6846)].ToString(), DefaultNamespace));

                // The cell is unboxed to bool, so the column must hold a boolean. A DBNull cell
                // throws InvalidCastException and aborts the whole table. true maps to the string
                // for key 4276 and false to the string for key 12884.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(12872), (bool)view[i][StringDecoder.dAQdNKeaQb(12872)] ? StringDecoder.dAQdNKeaQb(4276) : StringDecoder.dAQdNKeaQb(12884));
                // Attributes 8710, 6860 and 12928 read the differently keyed columns 12898, 12914
                // and 12940 with the same true/false mapping.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8710), (bool)view[i][StringDecoder.dAQdNKeaQb(12898)] ? StringDecoder.dAQdNKeaQb(4276) : StringDecoder.dAQdNKeaQb(12884));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6860), (bool)view[i][StringDecoder.dAQdNKeaQb(12914)] ? StringDecoder.dAQdNKeaQb(4276) : StringDecoder.dAQdNKeaQb(12884));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(12928), (bool)view[i][StringDecoder.dAQdNKeaQb(12940)] ? StringDecoder.dAQdNKeaQb(4276) : StringDecoder.dAQdNKeaQb(12884));

                tableNode.AppendChild(rowNode);
            }

            parentNode.AppendChild(tableNode);
        }

        /// <summary>
        /// Writes the rows of the table named by key 10618 that pass the owner filter. It builds
        /// the same attribute set, from the same column keys, as TryAppendRows, but under different
        /// table and row element names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendLinkedRows(string type, XmlNode parentNode, XmlDocument document, string ownerId)
        {
            System.Xml.XmlNode tableNode = document.CreateElement(StringDecoder.dAQdNKeaQb(10618));
            System.Xml.XmlNode rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12952));
            System.Data.DataView view = dataSet.Tables[StringDecoder.dAQdNKeaQb(10618)].DefaultView;
            view.RowFilter = StringDecoder.dAQdNKeaQb(9670) + (ownerId ?? string.Empty).Replace("'", "''") + StringDecoder.dAQdNKeaQb(9682);

            for (int i = 0; i < view.Count; i++)
            {
                rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12952));
                System.Xml.XmlElement rowElement = rowNode as XmlElement;

                // Six cleaned attributes are written first, some read from differently keyed
                // columns. For example, attribute 8726 comes from column 12718.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3234), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(3234)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8726), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12718)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8696), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(8696)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12768)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(9064), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12822)].ToString(), DefaultNamespace));
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6874), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12834)].ToString(), DefaultNamespace));

                // Columns 12556, 12576 and 12584 each default to the string for key 2040 when
                // empty. They are written as attributes 6882, 6890 and 6898.
                string value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12556)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(12556)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6882), value);

                value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12576)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(12576)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6890), value);

                value = StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12584)].ToString()))
                    value = view[i][StringDecoder.dAQdNKeaQb(12584)].ToString();
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6898), value);

                // Column 8836 is cleaned and written under its own name as the last attribute on
                // the row.
                rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8836), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(8836)].ToString(), DefaultNamespace));

                tableNode.AppendChild(rowNode);
            }

            parentNode.AppendChild(tableNode);
        }

        /// <summary>
        /// Builds the same attributes as AppendLinkedRows for the table named by key 10702, with
        /// row elements named by key 12970. Any exception is swallowed, so a missing table, a
        /// missing column or a foreign parentNode leaves parentNode without this table and gives
        /// the caller no signal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TryAppendRows(string type, XmlNode parentNode, XmlDocument document, string ownerId)
        {
            try
            {
                System.Xml.XmlNode tableNode = document.CreateElement(StringDecoder.dAQdNKeaQb(10702));
                System.Xml.XmlNode rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12970));
                System.Data.DataView view = dataSet.Tables[StringDecoder.dAQdNKeaQb(10702)].DefaultView;
                // The RowFilter is set before any row is read, so it stays on the view even if a
                // later step throws and is caught.
                view.RowFilter = StringDecoder.dAQdNKeaQb(9670) + (ownerId ?? string.Empty).Replace("'", "''") + StringDecoder.dAQdNKeaQb(9682);

                for (int i = 0; i < view.Count; i++)
                {
                    rowNode = document.CreateElement(StringDecoder.dAQdNKeaQb(12970));
                    System.Xml.XmlElement rowElement = rowNode as XmlElement;

                    // An exception on any row skips the final append, so rows already built are
                    // discarded rather than written as a partial table.
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3234), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(3234)].ToString(), DefaultNamespace));
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8726), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12718)].ToString(), DefaultNamespace));
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8696), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(8696)].ToString(), DefaultNamespace));
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12768)].ToString(), DefaultNamespace));
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(9064), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12822)].ToString(), DefaultNamespace));
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6874), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(12834)].ToString(), DefaultNamespace));

                    // DBNull or empty cells in columns 12556, 12576 and 12584 become the string
                    // for key 2040, as in AppendLinkedRows.
                    string value = StringDecoder.dAQdNKeaQb(2040);
                    if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12556)].ToString()))
                        value = view[i][StringDecoder.dAQdNKeaQb(12556)].ToString();
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6882), value);

                    value = StringDecoder.dAQdNKeaQb(2040);
                    if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12576)].ToString()))
                        value = view[i][StringDecoder.dAQdNKeaQb(12576)].ToString();
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6890), value);

                    value = StringDecoder.dAQdNKeaQb(2040);
                    if (!string.IsNullOrEmpty(view[i][StringDecoder.dAQdNKeaQb(12584)].ToString()))
                        value = view[i][StringDecoder.dAQdNKeaQb(12584)].ToString();
                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(6898), value);

                    rowElement.SetAttribute(StringDecoder.dAQdNKeaQb(8836), CleanTextOrDefault(view[i][StringDecoder.dAQdNKeaQb(8836)].ToString(), DefaultNamespace));

                    tableNode.AppendChild(rowNode);
                }

                // This line is reached only when every row was built without an exception.
                parentNode.AppendChild(tableNode);
            }
            catch
            {
            }
        }
    }
}
