/*
 * Builds one XML element from rows of a DataSet table that match a parent key, then appends it to
 * the given parent node. Each row becomes either a group element or an item element, depending on
 * one of its column values. Group elements go straight under the table element and become the
 * parent of the item rows that follow them. Item attributes are copied from the row's columns. For
 * one list type, some items are also handed to WriteGroupElements and WriteFlagElements.
 */
namespace DataSetXml
{
    internal partial class DataSetXmlWriter
    {
        private void AppendTableNodes(string listType, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document, string parentKey)
        {
            // The element name and the table name read below come from the same decoded string, so
            // the output element matches its source table.
            System.Xml.XmlNode tableNode = document.CreateElement(Resources.StringDecoder.Decode(10148));
			// The parent for item rows starts as the table element and is replaced whenever a
			// group row is seen.
			System.Xml.XmlNode currentParent = tableNode;
			System.Data.DataView view = dataSet.Tables[Resources.StringDecoder.Decode(10148)].DefaultView;
			// The filter is set on the table's shared DefaultView and stays set after this method
			// returns, so any later reader of that view sees only this parent's rows.
			view.RowFilter = Resources.StringDecoder.Decode(9670) + parentKey + Resources.StringDecoder.Decode(9682);
			for (int i = 0; i < view.Count; i++)
			{
				System.Xml.XmlNode groupNode;
				System.Xml.XmlElement element;
				// Rows whose column 3644 equals decoded string 2040 are groups; every other row is
				// an item.
				if (view[i][Resources.StringDecoder.Decode(3644)].ToString() == Resources.StringDecoder.Decode(2040))
				{
					groupNode = document.CreateElement(Resources.StringDecoder.Decode(12130));
					element = (System.Xml.XmlElement) groupNode;
					element.SetAttribute(Resources.StringDecoder.Decode(3234), FormatAttributeValue(view[i][Resources.StringDecoder.Decode(3234)].ToString(), DefaultNamespace));
					element.SetAttribute(Resources.StringDecoder.Decode(3242), FormatAttributeValue(view[i][Resources.StringDecoder.Decode(3242)].ToString(), DefaultNamespace));
					element.SetAttribute(Resources.StringDecoder.Decode(3250), Resources.StringDecoder.Decode(2040));
					element.SetAttribute(Resources.StringDecoder.Decode(3258), Resources.StringDecoder.Decode(2040));
					element.SetAttribute(Resources.StringDecoder.Decode(8836), DefaultNamespace);
					// Groups are always added to the table element, never to an earlier group, so
					// they form one flat level.
					tableNode.AppendChild(groupNode);
					// For rows item A, group G, item B, A lands directly under the table element
					// and B lands inside G.
					currentParent = groupNode;
				}
				else
				{
					System.Xml.XmlNode itemNode = document.CreateElement(Resources.StringDecoder.Decode(12142));
					element = (System.Xml.XmlElement) itemNode;
					element.SetAttribute(Resources.StringDecoder.Decode(3234), view[i][Resources.StringDecoder.Decode(3234)].ToString());
					element.SetAttribute(Resources.StringDecoder.Decode(8240), view[i][Resources.StringDecoder.Decode(8240)].ToString());
					element.SetAttribute(Resources.StringDecoder.Decode(3242), FormatAttributeValue(view[i][Resources.StringDecoder.Decode(3242)].ToString(), DefaultNamespace));
					element.SetAttribute(Resources.StringDecoder.Decode(12154), FormatAttributeValue(view[i][Resources.StringDecoder.Decode(12154)].ToString(), DefaultNamespace));
					// DBNull.ToString() yields an empty string, so a null column here also falls
					// back to DefaultNamespace. The value is read from column 12166 but written
					// under attribute name 12178.
					string value = view[i][Resources.StringDecoder.Decode(12166)].ToString();
					if (value == "")
						value = DefaultNamespace;
					element.SetAttribute(Resources.StringDecoder.Decode(12178), value);
					value = view[i][Resources.StringDecoder.Decode(12190)].ToString();
					if (value == "")
						value = DefaultNamespace;
					element.SetAttribute(Resources.StringDecoder.Decode(12190), value);
					element.SetAttribute(Resources.StringDecoder.Decode(6874), FormatAttributeValue(view[i][Resources.StringDecoder.Decode(6874)].ToString(), DefaultNamespace));
					// The text variable holds the fallback for each copied attribute below and is
					// reset before each one, so a value from one column never leaks into the next
					// attribute.
					string text = Resources.StringDecoder.Decode(2040);
					// Unlike the other attributes, 6882 is only written when the row has a value,
					// so the attribute may be absent.
					if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(6882)].ToString()))
						element.SetAttribute(Resources.StringDecoder.Decode(6882), FormatAttributeValue(view[i][Resources.StringDecoder.Decode(6882)].ToString(), DefaultNamespace));
					// Only this list type copies these row values. Every other list type writes
					// the same fixed string for each of these attributes.
					if (listType == Resources.StringDecoder.Decode(6426))
					{
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(8358)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(8358)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(8358), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(8252)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(8252)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(8252), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(8588)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(8588)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(8588), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(8598)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(8598)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(8598), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(8608)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(8608)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(8608), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(12202)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(12202)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(12202), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(8618)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(8618)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(8618), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(8642)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(8642)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(8642), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(8660)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(8660)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(8660), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(12212)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(12212)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(12212), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(12222)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(12222)].ToString();
						// The value read from column 12222 is written under attribute name 3258,
						// the name the group branch and the else branch also set.
						element.SetAttribute(Resources.StringDecoder.Decode(3258), text);
						text = Resources.StringDecoder.Decode(2040);
						if (!string.IsNullOrEmpty(view[i][Resources.StringDecoder.Decode(12232)].ToString()))
							text = view[i][Resources.StringDecoder.Decode(12232)].ToString();
						element.SetAttribute(Resources.StringDecoder.Decode(12232), text);
					}
					else
					{
						element.SetAttribute(Resources.StringDecoder.Decode(8358), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(8252), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(8588), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(8598), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(8608), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(12202), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(8618), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(8642), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(8660), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(12212), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(3258), Resources.StringDecoder.Decode(2040));
						element.SetAttribute(Resources.StringDecoder.Decode(12232), Resources.StringDecoder.Decode(2040));
					}
					element.SetAttribute(Resources.StringDecoder.Decode(8836), DefaultNamespace);
					// The non-short-circuit & reads column 12242 even when the list type does not
					// match, so that column must exist in the table for every list type.
					if (listType == Resources.StringDecoder.Decode(6426) & view[i][Resources.StringDecoder.Decode(12242)].ToString() == Resources.StringDecoder.Decode(2114))
					{
						// Both calls receive the same key from column 12254 and the item node,
						// with groups handled before flags. They run before the item is attached
						// to its parent.
						WriteGroupElements(view[i][Resources.StringDecoder.Decode(12254)].ToString(), itemNode, document, parentKey);
						WriteFlagElements(view[i][Resources.StringDecoder.Decode(12254)].ToString(), itemNode, document, parentKey);
					}
					// The item is attached to the most recent group, or to the table element if no
					// group row has come before it.
					currentParent.AppendChild(itemNode);
				}
			}
			// The table element is attached only after every filtered row is processed. If no row
			// matches the filter, it is still appended, empty.
			parentNode.AppendChild(tableNode);
		}
    }
}
