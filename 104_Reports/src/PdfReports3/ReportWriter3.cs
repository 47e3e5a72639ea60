/*
 * Builds one PDF report section: a titled section, a line joining a fixed label with
 * globalCache.strDwgcMC, and an eight-column table filled from the child elements of one XML node
 * read through globalCache. WriteJrg is the entry point. It gets the table and its header row from
 * CreatePriceTable, then sorts each child by element name and by its cleaned attribute text into
 * group rows, one-line rows or item rows. Group rows call AddChildRows for their nested elements.
 * One attribute is summed along the way and closes the table as a rounded total. Every cell call
 * goes through the same pdfGenerate instance and names no table, so cells must come in exact
 * column order, and the table is attached to the section only after its last row.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3;

/// <summary>
/// Has no fields, so every call starts with no state carried over from an earlier report.
/// </summary>
public class ReportWriter3
{
	/// <summary>
	/// Sets the 9-point body font, creates the table and writes its header row. The header is six
	/// single cells plus a two-column sub-table whose first cell spans both of its columns, giving
	/// a two-level heading. The table is returned with no data rows.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreatePriceTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
		// Relative widths total 17, so the second column gets 4/17 of the table width and each
		// other column gets 2/17, except the first at 1/17. Taking the last argument of each cell
		// call as a column span, every row below sums to eight: group rows 1+1+6, closing rows
		// 6+1+1, item rows eight single cells.
		float[] widths = new float[8] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
		PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(8, widths);
		// When the table breaks across pages, iTextSharp repeats this first row at the top of each
		// page.
		pdfPTable.HeaderRows = 1;
		pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12340));
		pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
		pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(462));
		pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12348));
		pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12360));
		pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6408));
		// `widths` is reused here, now for the two equal columns of the header sub-table.
		widths = new float[2] { 2f, 2f };
		PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
		subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(12372), 1, 2));
		subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(12386)));
		subTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(12394)));
		pdfGenerate.AddToCell2(subTable, 1, 2);
		return pdfPTable;
	}

	/// <summary>
	/// Adds the whole section to globalCache.chap and then calls NewSectionPage, so a second call
	/// in the same run adds another section.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteJrg(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
	{
		iTextSharp.text.Section section = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(12402), 1, globalCache.chap);
		// The title is built at 18 points with style 1. The font is reset to 9 points before the
		// unit line so that the later text does not pick up the title size.
		pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18f, 1);
		iTextSharp.text.Paragraph title = pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(12402));
		pdfGenerate.AddInSection(title, section);
		pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
		iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
		iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
		iTextSharp.text.Phrase unitPhrase = pdfGenerate.AddChunk(phrase, chunk);
		pdfGenerate.AddInSection(unitPhrase, section);
		PdfPTable pdfPTable = CreatePriceTable(pdfGenerate);
		// The loop below needs a non-null node here; a null result would throw on ChildNodes.
		XmlNode xmlNode = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(12548));
		// Running decimal total of attribute FgcKMb7oDK(4580) across top-level rows only; amounts
		// on nested items in AddChildRows are never added.
		decimal d = default(decimal);
		foreach (XmlNode childNode in xmlNode.ChildNodes)
		{
			// The cast comes before any name check, so every child of the node must be an element;
			// a comment or text node throws InvalidCastException.
			XmlElement xmlElement = (XmlElement)childNode;
			// All occurrences of FgcKMb7oDK(2916) are removed before the Contains tests below, but
			// the displayed cells still show the raw attribute.
			string text = xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)).Replace(StringResources.StringLookup.FgcKMb7oDK(2916), "");
			if (childNode.LocalName == StringResources.StringLookup.FgcKMb7oDK(12588))
			{
				// The three group tests run in order and the first match wins. Text containing
				// both FgcKMb7oDK(12616) and FgcKMb7oDK(12624) takes this branch.
				if (text.Contains(StringResources.StringLookup.FgcKMb7oDK(12616)))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					AddChildRows(pdfGenerate, childNode);
					// This closing row follows the group's nested items and shows the group's own
					// amount, not a sum of its children.
					pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12470), 1, 6);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
					pdfGenerate.AddToCell2("");
					// An empty amount is replaced by FgcKMb7oDK(510) before conversion.
					// Convert.ToDecimal parses with the current culture and throws FormatException
					// on any other non-numeric text.
					d += Convert.ToDecimal((!(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "")) ? xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) : StringResources.StringLookup.FgcKMb7oDK(510));
				}
				else if (text.Contains(StringResources.StringLookup.FgcKMb7oDK(12624)))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					AddChildRows(pdfGenerate, childNode);
					pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12482), 1, 6);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
					pdfGenerate.AddToCell2("");
					d += Convert.ToDecimal((!(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "")) ? xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) : StringResources.StringLookup.FgcKMb7oDK(510));
				}
				else if (text.Contains(StringResources.StringLookup.FgcKMb7oDK(12632)))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					AddChildRows(pdfGenerate, childNode);
					pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12494), 1, 6);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
					pdfGenerate.AddToCell2("");
					d += Convert.ToDecimal((!(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "")) ? xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) : StringResources.StringLookup.FgcKMb7oDK(510));
				}
				else
				{
					// An element with this name that matched no group test is written only when
					// its cleaned text contains both strings. Otherwise `continue` skips it, so it
					// adds no cells and nothing to d.
					if (!text.Contains(StringResources.StringLookup.FgcKMb7oDK(12640)) || !text.Contains(StringResources.StringLookup.FgcKMb7oDK(2114)))
					{
						continue;
					}
					// The separator FgcKMb7oDK(12510) appears only when attribute 7002 is
					// non-empty; if it is empty, the cell shows just the raw 3204 text.
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)) + ((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)) == "") ? "" : StringResources.StringLookup.FgcKMb7oDK(12510)) + xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 6);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
					pdfGenerate.AddToCell2("");
					d += Convert.ToDecimal((!(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "")) ? xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) : StringResources.StringLookup.FgcKMb7oDK(510));
				}
			}
			else if (childNode.LocalName == StringResources.StringLookup.FgcKMb7oDK(12654) && !text.Contains(StringResources.StringLookup.FgcKMb7oDK(344)) && !text.Contains(StringResources.StringLookup.FgcKMb7oDK(524)))
			{
				// Elements with name FgcKMb7oDK(12654) that reach here were already filtered: text
				// containing FgcKMb7oDK(344), or the total label FgcKMb7oDK(524), is left out of
				// both the table and the sum.
				if (text.Contains(StringResources.StringLookup.FgcKMb7oDK(12640)) && text.Contains(StringResources.StringLookup.FgcKMb7oDK(2114)))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)) + ((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)) == "") ? "" : StringResources.StringLookup.FgcKMb7oDK(12510)) + xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 6);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				else
				{
					// Full item row: the fifth column stays empty, and the three amounts are
					// passed through ConvertJE.
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4566))), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
					pdfGenerate.AddToCell2("");
				}
				// Runs for both the one-line form and the full item row, so each item shown in
				// this branch is counted once.
				d += Convert.ToDecimal((!(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "")) ? xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) : StringResources.StringLookup.FgcKMb7oDK(510));
			}
		}
		// The same label string is excluded from item rows above, so an element carrying it does
		// not appear beside this computed total.
		pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(524), 1, 6);
		// Rounds half away from zero, e.g. d = 12.345 gives 12.35 and -1.005 gives -1.01. With no
		// matching children, d stays 0 and the row still prints.
		pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2("");
		// Added after all rows so the section receives the complete table.
		pdfGenerate.AddInSection(pdfPTable, section);
		pdfGenerate.NewSectionPage(section);
	}

	/// <summary>
	/// Reads only direct children of the group element and does not recurse, so deeper levels are
	/// not shown. Children matching neither name are skipped without a cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void AddChildRows(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, XmlNode parentNode)
	{
		foreach (XmlNode childNode in parentNode.ChildNodes)
		{
			// Nested group headings get number and text only, padded with six empty cells to fill
			// the eight columns.
			if (childNode.LocalName == StringResources.StringLookup.FgcKMb7oDK(12588))
			{
				XmlElement xmlElement = (XmlElement)childNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
			}
			else if (childNode.LocalName == StringResources.StringLookup.FgcKMb7oDK(12654))
			{
				// Same cell layout as the full item row in WriteJrg, but the amount is not
				// returned or added to any total.
				XmlElement xmlElement2 = (XmlElement)childNode;
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
				pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4566))), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
				pdfGenerate.AddToCell2("");
			}
		}
	}
}
