/*
 * Converts the rows of the "Table" DataTable in this.dataSet into a "Table" XML element and
 * attaches it under a caller-supplied node. It walks the rows in order. A row whose IS_TECH_SCORE
 * equals StringResources.StringResources.D04C0AQjnG(1526) opens a new "Items" group, and each
 * other row becomes an "Item" under the most recently opened group. In "noindex" mode, some Item
 * elements also receive children from AppendFilteredRows and AppendFilteredRecords before the Item
 * is attached. The whole tree is built detached, and only the finished "Table" element is appended
 * to the parent at the end.
 */
using System.Runtime.CompilerServices;
using System.Xml;

namespace DataExport
{
	internal partial class DataSetXmlExporter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AppendRowsToXml(string o, XmlNode @as, XmlDocument by)
		{
			XmlNode xmlNode = by.CreateElement("Table");
			// xmlNode2 is the current parent for Item elements. It starts as the Table element, so
			// Item rows that come before the first group row sit directly under Table.
			XmlNode xmlNode2 = xmlNode;
			// Rows.Count and the table lookup run on every pass. If the DataSet has no table named
			// "Table", the indexer returns null and the first access throws.
			for (int i = 0; i < this.dataSet.Tables["Table"].Rows.Count; i++)
			{
				// A DBNull cell converts to "" here, so a null IS_TECH_SCORE never takes the group
				// branch.
				if (this.dataSet.Tables["Table"].Rows[i]["IS_TECH_SCORE"].ToString() == StringResources.StringResources.D04C0AQjnG(1526))
				{
					XmlNode xmlNode3 = by.CreateElement("Items");
					XmlElement xmlElement = (XmlElement)xmlNode3;
					// Group rows pass only BH and NAME through CleanValue, together with
					// conversionKey. TYPE and RETURN_SCORE are fixed resource strings rather than
					// row data.
					xmlElement.SetAttribute("BH", this.CleanValue(this.dataSet.Tables["Table"].Rows[i]["BH"].ToString(), DataSetXmlExporter.conversionKey));
					xmlElement.SetAttribute("NAME", this.CleanValue(this.dataSet.Tables["Table"].Rows[i]["NAME"].ToString(), DataSetXmlExporter.conversionKey));
					xmlElement.SetAttribute("TYPE", StringResources.StringResources.D04C0AQjnG(1526));
					xmlElement.SetAttribute("RETURN_SCORE", StringResources.StringResources.D04C0AQjnG(1526));
					xmlElement.SetAttribute("NOTE_NAME", DataSetXmlExporter.conversionKey);
					xmlNode.AppendChild(xmlNode3);
					// Later Item rows attach under this group until the next group row replaces
					// it. For example, rows [Item A, Group G1, Item B, Item C, Group G2, Item D]
					// give Table{A, G1{B, C}, G2{D}}.
					xmlNode2 = xmlNode3;
				}
				else
				{
					XmlNode xmlNode4 = by.CreateElement("Item");
					XmlElement xmlElement = (XmlElement)xmlNode4;
					// Unlike the group branch, BH and TYPE_BH are copied raw without CleanValue.
					xmlElement.SetAttribute("BH", this.dataSet.Tables["Table"].Rows[i]["BH"].ToString());
					xmlElement.SetAttribute("TYPE_BH", this.dataSet.Tables["Table"].Rows[i]["TYPE_BH"].ToString());
					xmlElement.SetAttribute("NAME", this.CleanValue(this.dataSet.Tables["Table"].Rows[i]["NAME"].ToString(), DataSetXmlExporter.conversionKey));
					xmlElement.SetAttribute("MAIN_NAME", this.CleanValue(this.dataSet.Tables["Table"].Rows[i]["MAIN_NAME"].ToString(), DataSetXmlExporter.conversionKey));
					// The attribute name and source column both come from resource lookups. An
					// empty or DBNull cell is replaced by conversionKey, so the attribute is
					// always present.
					xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(11406), (this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(11394)].ToString() == "") ? DataSetXmlExporter.conversionKey : this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(11394)].ToString());
					xmlElement.SetAttribute("NOTE_WRITE_NAME", (this.dataSet.Tables["Table"].Rows[i]["NOTE_WRITE_NAME"].ToString() == "") ? DataSetXmlExporter.conversionKey : this.dataSet.Tables["Table"].Rows[i]["NOTE_WRITE_NAME"].ToString());
					xmlElement.SetAttribute("LEVEL_NAME", this.CleanValue(this.dataSet.Tables["Table"].Rows[i]["LEVEL_NAME"].ToString(), DataSetXmlExporter.conversionKey));
					// text holds the fallback value for each optional column below. It is reset to
					// the same resource string before every column, so a value from one column
					// never carries into the next.
					string text = StringResources.StringResources.D04C0AQjnG(1526);
					// SELTYPE is the only attribute that is omitted entirely when its cell is
					// empty. Consumers must tolerate it being absent.
					if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i]["SELTYPE"].ToString()))
					{
						xmlElement.SetAttribute("SELTYPE", this.CleanValue(this.dataSet.Tables["Table"].Rows[i]["SELTYPE"].ToString(), DataSetXmlExporter.conversionKey));
					}
					// The comparison is exact and case-sensitive, so any other value of o,
					// including null, takes the branch that writes fixed defaults.
					if (o == "noindex")
					{
						// In this chain each attribute is named after the column it is read from
						// and falls back to the resource string 1526 when the cell is empty or
						// DBNull.
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6424)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6424)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6424), text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(3940)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(3940)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3940), text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6082)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6082)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6082), text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6198)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6198)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6198), text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(7192)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(7192)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(7192), text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6092)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6092)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6092), text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6102)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6102)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6102), text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6112)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6112)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6112), text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6122)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6122)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6122), text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						// This block breaks the name-equals-column pattern. The value comes from
						// column D04C0AQjnG(11430) but is written as the literal "RETURN_SCORE"
						// attribute.
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(11430)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(11430)].ToString();
						}
						xmlElement.SetAttribute("RETURN_SCORE", text);
						text = StringResources.StringResources.D04C0AQjnG(1526);
						if (!string.IsNullOrEmpty(this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6154)].ToString()))
						{
							text = this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(6154)].ToString();
						}
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6154), text);
					}
					else
					{
						// This branch writes the same attribute set as the noindex chain, with
						// every value fixed to the resource string 1526. Item elements therefore
						// have identical attribute names in both modes, apart from SELTYPE.
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6424), StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3940), StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6082), StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6198), StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(7192), StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6092), StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6102), StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6112), StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6122), StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute("RETURN_SCORE", StringResources.StringResources.D04C0AQjnG(1526));
						xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6154), StringResources.StringResources.D04C0AQjnG(1526));
					}
					// NOTE_NAME is set after the mode-specific attributes and holds conversionKey
					// on every Item.
					xmlElement.SetAttribute("NOTE_NAME", DataSetXmlExporter.conversionKey);
					// The non-short-circuit & means the column D04C0AQjnG(11440) is read on every
					// Item row, even when o is not "noindex". The column therefore must exist in
					// the table or the row indexer throws. Children are added only when that cell
					// equals the literal "否".
					if (o == "noindex" & this.dataSet.Tables["Table"].Rows[i][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == "否")
					{
						// Both helpers receive the row's INDEX_ID and the still-detached Item
						// node, and they run in this order. Whatever each one appends therefore
						// lands inside this Item, with the helpers' output in this order, before
						// the Item is attached to its parent.
						this.AppendFilteredRows(this.dataSet.Tables["Table"].Rows[i]["INDEX_ID"].ToString(), xmlNode4, by);
						this.AppendFilteredRecords(this.dataSet.Tables["Table"].Rows[i]["INDEX_ID"].ToString(), xmlNode4, by);
					}
					// The Item is attached only after its attributes and children are complete, at
					// the end of whichever group is current.
					xmlNode2.AppendChild(xmlNode4);
				}
			}
			// The Table element is attached last. With zero rows it is still appended, as an empty
			// element.
			@as.AppendChild(xmlNode);
		}
	}
}
