/*
 * Builds one PDF section that lists a hierarchy of XML item nodes in an eleven-column table and
 * ends with a total row. WriteItemSection writes the title and heading paragraphs, gets the header
 * row from CreateHeaderTable, then walks the supplied nodes in order. A node whose name matches
 * the group tag prints a group row and passes its children to WriteChildRows, which repeats the
 * same logic recursively. Every other node prints a detail row and adds three attribute amounts to
 * static running totals that are shared across the recursion. After the walk, a footer row shows
 * grandTotal, and the finished table is added to the section before NewSectionPage is called.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Xml;

namespace PdfReports
{
	internal partial class ItemSectionWriter
	{
		/// <summary>
		/// Running sum of one amount attribute of the detail rows. It is static so that
		/// WriteItemSection and every recursive WriteChildRows call add to the same value, and it
		/// is reset to zero at the start of each section.
		/// </summary>
		private static decimal firstSubtotal;

		/// <summary>
		/// Running sum of a second amount attribute of the detail rows, built up alongside
		/// firstSubtotal and reset with it.
		/// </summary>
		private static decimal secondSubtotal;

		/// <summary>
		/// Running sum of the detail rows' last amount attribute; this is the value printed in the
		/// footer, rounded to two places.
		/// </summary>
		private static decimal grandTotal;

		/// <summary>
		/// Creates the eleven-column table and appends its header row through pdfGenerate. The
		/// cells are added in column order: four single cells, a nested six-column block, and one
		/// closing cell. With the 6 passed for the block as its span, 4 + 6 + 1 fills all 11
		/// columns.
		/// </summary>
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
			// These are relative column widths, so the second column is 2.5 times as wide as each
			// of the other ten.
			float[] widths = new float[]
			{
				2f,
				5f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfptable = pdfGenerate.CreatePDFTable(11, widths);
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(4128));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(14802));
			// The nested block has six equal columns. Two cells spanning three columns each form
			// its top line, and the six single cells after them fill the line below, three under
			// each span.
			widths = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
			subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(98), 1, 3));
			subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(15276), 1, 3));
			subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(15290)));
			subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(15300)));
			subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(5844)));
			subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(15290)));
			subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(15300)));
			subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(5844)));
			// The nested block takes columns 5 to 10 of the header, so the cell added after it is
			// the eleventh.
			pdfGenerate.AddToCell2(subTable, 1, 6);
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(126));
			return pdfptable;
		}

		/// <summary>
		/// Writes one complete section for the given nodes; name is part of the section title and
		/// of a heading line, and number appears in that same line. Each node in the list is cast
		/// to XmlElement, which throws InvalidCastException for any node that is not an element.
		/// </summary>
		public static void WriteItemSection(PDFGenerate pdfGenerate, GlobalCache globalCache, List<XmlNode> nodes, string number, string name)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(15310) + name + StringResources.StringLookup.FgcKMb7oDK(15336), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(15342)), section);
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.FgcKMb7oDK(2916)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.FgcKMb7oDK(14726) + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.FgcKMb7oDK(242) + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.FgcKMb7oDK(15366) + number + StringResources.StringLookup.FgcKMb7oDK(15376) + name), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.FgcKMb7oDK(2916)), section);
			PdfPTable table = ItemSectionWriter.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
			// Zero the shared totals so sums from a previously written section are not carried
			// into this one.
			ItemSectionWriter.firstSubtotal = default(decimal);
			ItemSectionWriter.secondSubtotal = default(decimal);
			ItemSectionWriter.grandTotal = default(decimal);
			foreach (XmlNode xmlnode in nodes)
			{
				XmlElement xmlElement = (XmlElement)xmlnode;
				// A group row has eleven cells: its identifier and text, five blank cells, three
				// of its own attributes in columns 8 to 10, and a blank last cell. Group rows add
				// nothing to the totals, so the sums come from their descendants only.
				if (xmlnode.Name == StringResources.StringLookup.FgcKMb7oDK(10316))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(486)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(494)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15402)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15416)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(418)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					// Children are written directly beneath their group, so the table follows the
					// XML in depth-first order.
					ItemSectionWriter.WriteChildRows(pdfGenerate, globalCache, xmlnode);
				}
				else
				{
					// An empty attribute is replaced by a fallback lookup string before
					// conversion. Convert.ToDecimal parses with the current culture and throws
					// FormatException on any other text that is not a number.
					ItemSectionWriter.firstSubtotal += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15402)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15402)));
					ItemSectionWriter.secondSubtotal += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15416)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15416)));
					ItemSectionWriter.grandTotal += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6552)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6552)));
					// A detail row also has eleven cells; columns 8 to 10 show the same three
					// amounts that were just summed. Column 10 reads a different attribute here
					// than it does on group rows.
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(486)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(494)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(394)));
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(402)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15430)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15440)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6230)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15402)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15416)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6552)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(426)), 1, 1);
				}
			}
			// The footer has a label spanning two columns, five blanks, the total spanning two
			// columns and two more blanks, so 2 + 5 + 2 + 2 = 11 cells.
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(15450), 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Rounding is half away from zero to two places, so 12.345 becomes 12.35 rather than
			// the banker's 12.34. The result is then formatted by PDFGenerate.ConvertJE.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ItemSectionWriter.grandTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The table is added to the section only after every row and the footer have been
			// appended, and NewSectionPage is called on the section after that.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Repeats the top-level row logic for the children of one group node. It recurses into
		/// nested groups to any depth and adds detail amounts to the same static totals. Every
		/// child, including text or comment nodes, is cast to XmlElement, so a group may hold
		/// elements only.
		/// </summary>
		private static void WriteChildRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parent)
		{
			foreach (object obj in parent.ChildNodes)
			{
				XmlNode xmlnode = (XmlNode)obj;
				XmlElement xmlElement = (XmlElement)xmlnode;
				// The group test compares the full Name, as in WriteItemSection, so a tag written
				// with a namespace prefix would not match.
				if (xmlnode.Name == StringResources.StringLookup.FgcKMb7oDK(10316))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(486)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(494)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15402)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15416)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(418)), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					ItemSectionWriter.WriteChildRows(pdfGenerate, globalCache, xmlnode);
				}
				else
				{
					// This is the same accumulation as in the top-level loop, so amounts at every
					// depth end up in one set of totals.
					ItemSectionWriter.firstSubtotal += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15402)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15402)));
					ItemSectionWriter.secondSubtotal += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15416)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15416)));
					ItemSectionWriter.grandTotal += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6552)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6552)));
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(486)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(494)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(394)));
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(402)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15430)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15440)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6230)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15402)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(15416)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6552)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(426)), 1, 1);
				}
			}
		}
	}
}
