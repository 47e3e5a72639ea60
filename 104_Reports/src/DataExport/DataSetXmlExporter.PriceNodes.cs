/*
 * Turns two named tables of the shared dataSet field into a two-level XML tree under one new root
 * element, which ends up as the last child of parentNode. Each table gets its own section element.
 * Inside a section, rows whose marker column equals the string at key 6188 start a group element.
 * Every other row becomes an item element nested under the most recent group, or directly under
 * the section if no group has appeared yet. The mode argument decides whether most item attributes
 * copy real cell values or get the 6188 string. In that same mode, qualifying items of the second
 * table also get detail and summary children from AppendDetailRows and AppendSummaryRows.
 */
using System;
using System.Data;
using System.Xml;

namespace DataExport
{
	internal partial class DataSetXmlExporter
	{
		/// <summary>
		/// The attribute stops the JIT from inlining this method. The method reads rows in table
		/// order, so the order of rows in each table decides which group each item lands under. It
		/// throws NullReferenceException if either table name is absent from dataSet, because the
		/// DataTableCollection indexer returns null for an unknown name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AppendPriceNodes(string mode, XmlNode parentNode, XmlDocument document)
		{
			// The root is attached to parentNode before anything is built, so every node appended
			// below is already part of the document tree.
			XmlNode xmlNode = document.CreateElement(Resources.StringLookup.GetString(21534));
			parentNode.AppendChild(xmlNode);
			// The first section element shares its lookup key (19924) with the table that fills
			// it.
			XmlNode xmlNode2 = document.CreateElement(Resources.StringLookup.GetString(19924));
			xmlNode.AppendChild(xmlNode2);
			// The second section shares key 20004 with the second table. Both sections are
			// attached at once, so their order under the root is fixed whatever the row data
			// holds.
			XmlNode xmlNode3 = document.CreateElement(Resources.StringLookup.GetString(20004));
			xmlNode.AppendChild(xmlNode3);
			// This holds the current parent for item rows. It starts as the section itself, so
			// items that come before any group row still attach somewhere.
			XmlNode xmlNode4 = xmlNode2;
			int i2 = 0;
			while (i2 < dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows.Count)
			{
				// The marker column 21510 separates group rows from item rows. The comparison is
				// on ToString(), so a DBNull cell becomes an empty string before it is compared.
				if (dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(21510)].ToString() == Resources.StringLookup.GetString(6188))
				{
					XmlNode xmlNode5 = document.CreateElement(Resources.StringLookup.GetString(18918));
					XmlElement xmlElement = (XmlElement)xmlNode5;
					xmlElement.SetAttribute(Resources.StringLookup.GetString(16598), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(16598)].ToString(), emptyText));
					xmlElement.SetAttribute(Resources.StringLookup.GetString(7692), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(7692)].ToString(), emptyText));
					// Attribute 7700 falls back to the 6188 string when column 21546 is empty, so
					// the attribute is always written, even for a blank cell.
					string text = Resources.StringLookup.GetString(6188);
					if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(21546)].ToString()))
					{
						text = dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(21546)].ToString();
					}
					xmlElement.SetAttribute(Resources.StringLookup.GetString(7700), text);
					// Groups always attach to the section, never to a previous group, so nesting
					// is at most one level deep.
					xmlNode2.AppendChild(xmlNode5);
					// Items after this row attach under this group until the next group row. For
					// rows group A, item 1, group B, item 2, item 1 goes under A and item 2 under
					// B.
					xmlNode4 = xmlNode5;
				}
				else
				{
					XmlNode xmlNode6 = document.CreateElement(Resources.StringLookup.GetString(21558));
					XmlElement xmlElement = (XmlElement)xmlNode6;
					xmlElement.SetAttribute(Resources.StringLookup.GetString(16598), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(16598)].ToString(), emptyText));
					xmlElement.SetAttribute(Resources.StringLookup.GetString(7692), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(7692)].ToString(), emptyText));
					xmlElement.SetAttribute(Resources.StringLookup.GetString(21416), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(21416)].ToString(), emptyText));
					// The default stays the 6188 string unless the cell under column 18732 has
					// text.
					string text2 = Resources.StringLookup.GetString(6188);
					if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(18732)].ToString()))
					{
						text2 = Convert.ToDouble(dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(18732)]).ToString();
					}
					// GetZaoJiaFormatString receives either the normalised number or the 6188
					// fallback, and its result is stored as attribute 18732.
					xmlElement.SetAttribute(Resources.StringLookup.GetString(18732), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(text2));
					// Only when mode matches the string at key 15834 do attributes 21576 and 7700
					// take real cell values. Any other mode, including null, takes the else
					// branch.
					if (mode == Resources.StringLookup.GetString(15834))
					{
						// The value read from column 21404 is stored under a different name,
						// 21576. Unlike the group branch, 7700 here copies column 21546 as-is,
						// with no fallback for an empty cell.
						xmlElement.SetAttribute(Resources.StringLookup.GetString(21576), dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(21404)].ToString());
						xmlElement.SetAttribute(Resources.StringLookup.GetString(7700), dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(21546)].ToString());
					}
					else
					{
						xmlElement.SetAttribute(Resources.StringLookup.GetString(21576), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(7700), Resources.StringLookup.GetString(6188));
					}
					// Column 21584 is written as attribute 7922 in every mode, without an
					// empty-value fallback.
					xmlElement.SetAttribute(Resources.StringLookup.GetString(7922), dataSet.Tables[Resources.StringLookup.GetString(19924)].Rows[i2][Resources.StringLookup.GetString(21584)].ToString());
					// The item goes under whichever node xmlNode4 points to at this moment: the
					// latest group, or the first section if there is none.
					xmlNode4.AppendChild(xmlNode6);
				}
				i2++;
			}
			// The current-parent pointer is reset to the second section, so groups from the first
			// table never receive items from the second.
			XmlNode xmlNode7 = xmlNode3;
			i2 = 0;
			while (i2 < dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows.Count)
			{
				if (dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21510)].ToString() == Resources.StringLookup.GetString(6188))
				{
					XmlNode xmlNode8 = document.CreateElement(Resources.StringLookup.GetString(17196));
					XmlElement xmlElement = (XmlElement)xmlNode8;
					// The empty check is done inline here instead of through CleanOrDefault, so
					// the raw cell text is kept whenever it is non-empty.
					string text3 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16598)].ToString();
					if (string.IsNullOrEmpty(text3))
					{
						text3 = emptyText;
					}
					xmlElement.SetAttribute(Resources.StringLookup.GetString(16598), text3);
					xmlElement.SetAttribute(Resources.StringLookup.GetString(7692), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(7692)].ToString(), emptyText));
					// The same local variable is reused for two attributes. It is reset to the
					// 6188 string before each one, so a value from column 21596 cannot carry over
					// into attribute 7708.
					string text = Resources.StringLookup.GetString(6188);
					if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21596)].ToString()))
					{
						text = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21596)].ToString();
					}
					xmlElement.SetAttribute(Resources.StringLookup.GetString(7700), text);
					// The second reuse reads column 21608 and stores it as attribute 7708.
					text = Resources.StringLookup.GetString(6188);
					if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21608)].ToString()))
					{
						text = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21608)].ToString();
					}
					xmlElement.SetAttribute(Resources.StringLookup.GetString(7708), text);
					xmlNode3.AppendChild(xmlNode8);
					// As in the first table, later non-group rows nest under this group.
					xmlNode7 = xmlNode8;
				}
				else
				{
					XmlNode xmlNode9 = document.CreateElement(Resources.StringLookup.GetString(21618));
					XmlElement xmlElement = (XmlElement)xmlNode9;
					xmlElement.SetAttribute(Resources.StringLookup.GetString(16598), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16598)].ToString(), emptyText));
					xmlElement.SetAttribute(Resources.StringLookup.GetString(7692), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(7692)].ToString(), emptyText));
					// Columns 17358, 21464 and 21488 each fall back to emptyText when their text
					// is empty. Column 21464 is written under a different attribute name, 21476.
					string text4 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(17358)].ToString();
					if (string.IsNullOrEmpty(text4))
					{
						text4 = emptyText;
					}
					xmlElement.SetAttribute(Resources.StringLookup.GetString(17358), text4);
					text4 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21464)].ToString();
					if (string.IsNullOrEmpty(text4))
					{
						text4 = emptyText;
					}
					xmlElement.SetAttribute(Resources.StringLookup.GetString(21476), text4);
					text4 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21488)].ToString();
					if (string.IsNullOrEmpty(text4))
					{
						text4 = emptyText;
					}
					xmlElement.SetAttribute(Resources.StringLookup.GetString(21488), text4);
					// These two attributes go through CleanOrDefault, unlike the three set just
					// above, which copy the raw cell text.
					xmlElement.SetAttribute(Resources.StringLookup.GetString(16018), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16018)].ToString(), emptyText));
					xmlElement.SetAttribute(Resources.StringLookup.GetString(16026), this.CleanOrDefault(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16026)].ToString(), emptyText));
					// In the matching mode, each of the following eleven attributes copies its
					// cell when the cell is non-empty, otherwise the 6188 string. The else branch
					// writes the 6188 string to the same eleven names, so the set of attributes on
					// an item does not depend on mode.
					if (mode == Resources.StringLookup.GetString(15834))
					{
						string text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(17056)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(17056)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(17056), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(7844)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(7844)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(7844), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16714)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16714)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16714), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16830)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16830)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16830), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(17938)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(17938)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(17938), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16724)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16724)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16724), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16734)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16734)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16734), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16744)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16744)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16744), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16754)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16754)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16754), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21500)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21500)].ToString();
						}
						// Column 21500 is stored as attribute 7708, the same attribute name that
						// group rows fill from column 21608.
						xmlElement.SetAttribute(Resources.StringLookup.GetString(7708), text5);
						text5 = Resources.StringLookup.GetString(6188);
						if (!string.IsNullOrEmpty(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16786)].ToString()))
						{
							text5 = dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(16786)].ToString();
						}
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16786), text5);
					}
					else
					{
						// The names here must stay in step with the eleven in the branch above, or
						// the item shape will differ between modes.
						xmlElement.SetAttribute(Resources.StringLookup.GetString(17056), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(7844), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16714), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16830), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(17938), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16724), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16734), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16744), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16754), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(7708), Resources.StringLookup.GetString(6188));
						xmlElement.SetAttribute(Resources.StringLookup.GetString(16786), Resources.StringLookup.GetString(6188));
					}
					// The item is attached before AppendDetailRows and AppendSummaryRows run, so
					// those calls add children to a node that is already in the tree.
					xmlNode7.AppendChild(xmlNode9);
					// The single & evaluates both operands, so the marker column is read even when
					// mode does not match. An item qualifies only if its marker equals the string
					// at key 6712. Because of the enclosing branch, that marker already differs
					// from the group marker.
					if (mode == Resources.StringLookup.GetString(15834) & dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21510)].ToString() == Resources.StringLookup.GetString(6712))
					{
						// Both calls receive the same key taken from column 21636 and the same
						// item node. Detail children are appended first, so they come before the
						// summary children under the item.
						this.AppendDetailRows(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21636)].ToString(), xmlNode9, document);
						this.AppendSummaryRows(dataSet.Tables[Resources.StringLookup.GetString(20004)].Rows[i2][Resources.StringLookup.GetString(21636)].ToString(), xmlNode9, document);
					}
				}
				i2++;
			}
			// The root is already a child of parentNode from the start of the method. Appending it
			// again moves it to the last position among parentNode's children instead of adding a
			// second copy.
			parentNode.AppendChild(xmlNode);
		}
	}
}
