/*
 * Renders a PDF section that lists line items read from the cached XML document as a table, in two
 * layouts: a four-column one, and a five-column one that also prints totals for each group. Each
 * public writer opens a section, writes a heading and a labelled name, and builds the table
 * header. It then walks group nodes, and a second set of nodes whose key equals a fixed lookup
 * string, writing a bold group row and then item rows. Recursive helpers write those item rows: an
 * element is printed only when its type attribute is in a fixed list, and its children are visited
 * either way. The five-column writer shares the static totalAmount with its row helper, so the
 * helper must run for a group before that group's summary is computed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2;


public class DwgcPdfWriter
{
	/// <summary>
	/// Shared between WriteDWGC_Zjht and WriteItemRowZjht. It is reset to zero before each group,
	/// and the row helper sets it while walking that group. Because it is static, two reports
	/// written at the same time would overwrite each other's value.
	/// </summary>
	private static decimal totalAmount;

	/// <summary>
	/// Builds the header for the four-column layout. The four header cells are added through
	/// pdfGenerate, not on the returned object, so this must be called before any row cells are
	/// added.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
	{
		// Relative widths 1:5:2:2, so the second column takes half of the table width.
		float[] widths = new float[4] { 1f, 5f, 2f, 2f };
		PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(4, widths);
		// Marks the first row as the header row, which iTextSharp repeats when the table breaks
		// across pages.
		pdfPTable.HeaderRows = 1;
		pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f, 1);
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(1722));
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(105636));
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(1882));
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(1742));
		return pdfPTable;
	}

	/// <summary>
	/// Writes the four-column report. It writes the heading, then the group blocks, then the blocks
	/// for matching extra nodes, and adds the table to the section only once all rows are in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
	{
		// The section title and the size-18 paragraph use the same lookup string, and the section
		// is numbered 1 within the chapter held in globalCache.chap.
		Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.Get(210624), 1, globalCache.chap);
		pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.Get(210624)), section);
		pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f);
		// Joins a fixed label with globalCache.strDwgcMC into a single phrase line placed above
		// the table.
		Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.Get(1786));
		Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
		PdfPTable table = CreateTable(pdfGenerate);
		XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.Get(95586));
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			XmlNode xmlNode = xmlNodeList[i];
			// The cast throws if the XPath result contains anything other than elements.
			XmlElement xmlElement = (XmlElement)xmlNode;
			pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f, 1);
			// A group row is one empty cell, the group's name attribute, and two empty cells,
			// filling the four columns. The font set just before stays active for the item rows
			// that follow, unless they change it.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.Get(95656)), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The XPath is built as a fixed prefix, plus this group's key attribute, plus a fixed
			// suffix. Only items whose path matches that key are written under the group. An empty
			// key still produces a query.
			foreach (XmlElement item in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.Get(300330) + xmlElement.GetAttribute(ResourceStrings.StringLookup.Get(95640)) + ResourceStrings.StringLookup.Get(100440)))
			{
				WriteItemRow(pdfGenerate, item);
			}
		}
		// Second pass over another node set. Only nodes whose key attribute equals lookup 2836 get
		// a block, and those nodes are read through their direct children, not through an XPath.
		xmlNodeList = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.Get(217918));
		for (int j = 0; j < xmlNodeList.Count; j++)
		{
			XmlNode xmlNode2 = xmlNodeList[j];
			XmlElement xmlElement2 = (XmlElement)xmlNode2;
			if (xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(95640)) == ResourceStrings.StringLookup.Get(2836))
			{
				pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(257510), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				foreach (XmlNode childNode in xmlNode2.ChildNodes)
				{
					// Every child node must be an element. A text or comment child would make this
					// cast throw.
					XmlElement xmlElement3 = (XmlElement)childNode;
					WriteItemRow(pdfGenerate, xmlElement3);
				}
			}
		}
		// The table is added to the section only once, after all rows, and the section is then
		// finished with a new page.
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}

	/// <summary>
	/// Writes one item row and then recurses into the child nodes selected by a fixed XPath. Depth
	/// follows the XML nesting, so deeply nested data recurses just as deeply.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void WriteItemRow(PDFGenerate pdfGenerate, XmlElement element)
	{
		string[] array = new string[6]
		{
			ResourceStrings.StringLookup.Get(2296),
			ResourceStrings.StringLookup.Get(2382),
			ResourceStrings.StringLookup.Get(2388),
			ResourceStrings.StringLookup.Get(2484),
			ResourceStrings.StringLookup.Get(5274),
			ResourceStrings.StringLookup.Get(51330)
		};
		// Elements whose type is not in the list produce no row, but their children are still
		// visited by the loop below.
		if (Array.IndexOf(array, element.GetAttribute(ResourceStrings.StringLookup.Get(98444))) >= 0)
		{
			// The type matching lookup 51330 prints a fixed label in the second column. Every
			// other listed type prints the element's own attribute read through lookup 100462.
			if (element.GetAttribute(ResourceStrings.StringLookup.Get(98444)) == ResourceStrings.StringLookup.Get(51330))
			{
				pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f);
				pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.Get(1722)));
				pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(300386), 1, 1);
				// The amount attribute is passed to ConvertJE as the raw attribute string, with no
				// numeric parsing at this point.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.Get(103262))), 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.Get(1742)), 1, 1);
			}
			else
			{
				pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f);
				pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.Get(1722)));
				pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.Get(100462)), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.Get(103262))), 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.Get(1742)), 1, 1);
			}
		}
		foreach (XmlElement item in element.SelectNodes(ResourceStrings.StringLookup.Get(100494)))
		{
			WriteItemRow(pdfGenerate, item);
		}
	}

	/// <summary>
	/// Five-column variant of CreateTable. The middle header cell spans two columns, so the header
	/// still fills four cells.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateTableZjht(PDFGenerate pdfGenerate)
	{
		float[] widths = new float[5] { 1f, 2f, 3f, 2f, 2f };
		// The table is created with five columns to match the five widths; the header and
		// every row use a span of 2 on the second cell, so each row adds up to five cell
		// slots.
		PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, widths);
		pdfPTable.HeaderRows = 1;
		pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f, 1);
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(1722));
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(105636), 1, 2);
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(1882));
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(1742));
		return pdfPTable;
	}

	/// <summary>
	/// Same structure as WriteDWGC, but after each block's item rows it adds summary rows: three
	/// category sums taken from adjustment nodes, and a residual equal to totalAmount minus all
	/// three.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteDWGC_Zjht(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
	{
		Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.Get(210624), 1, globalCache.chap);
		pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.Get(210624)), section);
		pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f);
		Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.Get(1786));
		Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
		PdfPTable table = CreateTableZjht(pdfGenerate);
		XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.Get(95586));
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			XmlNode xmlNode = xmlNodeList[i];
			XmlElement xmlElement = (XmlElement)xmlNode;
			pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.Get(95656)), 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Must be reset before the row helper runs. If it is not, a group with no element of
			// type 51330 would report the previous group's amount.
			totalAmount = 0m;
			foreach (XmlElement item in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.Get(300330) + xmlElement.GetAttribute(ResourceStrings.StringLookup.Get(95640)) + ResourceStrings.StringLookup.Get(100440)))
			{
				WriteItemRowZjht(pdfGenerate, item);
			}
			// The three sums come from adjustment nodes whose type is lookup 2484 (num), 5274
			// (num2) or 2296 (num3). Adjustment nodes of any other type are ignored.
			decimal num = default(decimal);
			decimal num2 = default(decimal);
			decimal num3 = default(decimal);
			// Uses a different prefix and suffix than the item query, with the same group key, so
			// the adjustments are a separate node set from the printed items.
			foreach (XmlElement item2 in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.Get(100888) + xmlElement.GetAttribute(ResourceStrings.StringLookup.Get(95640)) + ResourceStrings.StringLookup.Get(100944)))
			{
				XmlElement xmlElement2 = item2;
				if (xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(98444)) == ResourceStrings.StringLookup.Get(2484))
				{
					// An empty amount attribute is replaced by the lookup string 2836 before
					// ToDecimal is called, instead of passing an empty string.
					num += PdfWriterDialog.GlobalCache.ToDecimal((!(xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(99844)) == "")) ? xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(99844)) : ResourceStrings.StringLookup.Get(2836));
				}
				else if (xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(98444)) == ResourceStrings.StringLookup.Get(5274))
				{
					num2 += PdfWriterDialog.GlobalCache.ToDecimal((!(xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(99844)) == "")) ? xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(99844)) : ResourceStrings.StringLookup.Get(2836));
				}
				else if (xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(98444)) == ResourceStrings.StringLookup.Get(2296))
				{
					num3 += PdfWriterDialog.GlobalCache.ToDecimal((!(xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(99844)) == "")) ? xmlElement2.GetAttribute(ResourceStrings.StringLookup.Get(99844)) : ResourceStrings.StringLookup.Get(2836));
				}
			}
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(300420));
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(300430), 1, 2);
			// Residual = totalAmount − num − num3 − num2, rounded to two places with midpoint
			// values rounded away from zero. For example, 1000 − 300 − 100 − 200.125 = 399.875,
			// which becomes 399.88 and is then formatted by ConvertJE.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount - num - num3 - num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// Read as row span then column span, these two cells span two rows. The first row is
			// then 2+1+1+1 = 5 slots, and the second row is the 2 spanned slots plus 3 cells, so
			// both fill the five columns.
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(300466), 2, 1);
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(100278), 2, 1);
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(300476), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(213674), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(300494));
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(100288), 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
		}
		// Second pass of the five-column report. It handles the same node filter as WriteDWGC, and
		// each matching node gets its own reset and summary block.
		xmlNodeList = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.Get(217918));
		for (int j = 0; j < xmlNodeList.Count; j++)
		{
			XmlNode xmlNode2 = xmlNodeList[j];
			XmlElement xmlElement3 = (XmlElement)xmlNode2;
			if (!(xmlElement3.GetAttribute(ResourceStrings.StringLookup.Get(95640)) == ResourceStrings.StringLookup.Get(2836)))
			{
				continue;
			}
			pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(257510), 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			totalAmount = 0m;
			foreach (XmlNode childNode in xmlNode2.ChildNodes)
			{
				XmlElement xmlElement4 = (XmlElement)childNode;
				WriteItemRowZjht(pdfGenerate, xmlElement4);
			}
			decimal num = default(decimal);
			decimal num2 = default(decimal);
			decimal num3 = default(decimal);
			// The adjustment query here is built with the number 0 in place of a group key, so
			// each block in this pass sums the same adjustment set.
			foreach (XmlElement item3 in globalCache.doc_temp.SelectNodes(string.Concat(ResourceStrings.StringLookup.Get(100888), 0, ResourceStrings.StringLookup.Get(100944))))
			{
				XmlElement xmlElement5 = item3;
				if (xmlElement5.GetAttribute(ResourceStrings.StringLookup.Get(98444)) == ResourceStrings.StringLookup.Get(2484))
				{
					num += PdfWriterDialog.GlobalCache.ToDecimal((!(xmlElement5.GetAttribute(ResourceStrings.StringLookup.Get(99844)) == "")) ? xmlElement5.GetAttribute(ResourceStrings.StringLookup.Get(99844)) : ResourceStrings.StringLookup.Get(2836));
				}
				else if (xmlElement5.GetAttribute(ResourceStrings.StringLookup.Get(98444)) == ResourceStrings.StringLookup.Get(5274))
				{
					num2 += PdfWriterDialog.GlobalCache.ToDecimal((!(xmlElement5.GetAttribute(ResourceStrings.StringLookup.Get(99844)) == "")) ? xmlElement5.GetAttribute(ResourceStrings.StringLookup.Get(99844)) : ResourceStrings.StringLookup.Get(2836));
				}
				else if (xmlElement5.GetAttribute(ResourceStrings.StringLookup.Get(98444)) == ResourceStrings.StringLookup.Get(2296))
				{
					num3 += PdfWriterDialog.GlobalCache.ToDecimal((!(xmlElement5.GetAttribute(ResourceStrings.StringLookup.Get(99844)) == "")) ? xmlElement5.GetAttribute(ResourceStrings.StringLookup.Get(99844)) : ResourceStrings.StringLookup.Get(2836));
				}
			}
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(300420));
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(300430), 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount - num - num3 - num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(300466), 2, 1);
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(100278), 2, 1);
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(300476), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(213674), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.Get(300494));
			pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(100288), 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
		}
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}

	/// <summary>
	/// Five-column version of WriteItemRow. The second cell spans two columns, and it also records
	/// the amount of the element of type 51330 in totalAmount.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void WriteItemRowZjht(PDFGenerate pdfGenerate, XmlElement element)
	{
		// Same type list as WriteItemRow, but without lookup 2382, so elements of that type
		// produce no row in this layout. Their children are still visited.
		string[] array = new string[5]
		{
			ResourceStrings.StringLookup.Get(2296),
			ResourceStrings.StringLookup.Get(2388),
			ResourceStrings.StringLookup.Get(2484),
			ResourceStrings.StringLookup.Get(5274),
			ResourceStrings.StringLookup.Get(51330)
		};
		if (Array.IndexOf(array, element.GetAttribute(ResourceStrings.StringLookup.Get(98444))) >= 0)
		{
			if (element.GetAttribute(ResourceStrings.StringLookup.Get(98444)) == ResourceStrings.StringLookup.Get(51330))
			{
				pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f);
				pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.Get(1722)));
				pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.Get(300386), 1, 2);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.Get(103262))), 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.Get(1742)), 1, 1);
				// Assigns rather than adds. If a group contains several elements of type 51330,
				// the last one visited in the recursive walk is the one that counts.
				totalAmount = PdfWriterDialog.GlobalCache.ToDecimal((!(element.GetAttribute(ResourceStrings.StringLookup.Get(103262)) == "")) ? element.GetAttribute(ResourceStrings.StringLookup.Get(103262)) : ResourceStrings.StringLookup.Get(2836));
			}
			else
			{
				pdfGenerate.SetFont(ResourceStrings.StringLookup.Get(1714), 9f);
				pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.Get(1722)));
				pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.Get(100462)), 1, 2);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.Get(103262))), 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.Get(1742)), 1, 1);
			}
		}
		// The recursion runs after this element's own row, so a child's row always follows its
		// parent's. A child of type 51330 can overwrite totalAmount after the parent has set it.
		foreach (XmlElement item in element.SelectNodes(ResourceStrings.StringLookup.Get(100494)))
		{
			WriteItemRowZjht(pdfGenerate, item);
		}
	}
}
