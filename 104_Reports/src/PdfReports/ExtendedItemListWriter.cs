/*
 * Renders one PDF report section: a title, a line joining two globalCache strings, and a
 * seven-column table of numbered item rows read from an XML document. WriteExtendedItemList picks
 * the top-level nodes whose attribute matches a fixed value and hands each one to the recursive
 * WriteItems. WriteItems appends rows and adds each amount to a running index and total that are
 * shared by ref. The footer with the rounded total comes only after every row.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports;

public class ExtendedItemListWriter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 9f);
		// These are relative widths that sum to 15, so the first column gets 1/15 of the table
		// width and the two wide columns get 3/15 each.
		float[] widths = new float[7] { 1f, 3f, 3f, 2f, 2f, 2f, 2f };
		PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
		// The first row repeats at the top of each page the table spans, and the seven calls below
		// fill exactly that row.
		table.HeaderRows = 1;
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(56));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(9456));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(19888));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(20076));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(18580));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(10230));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1512));
		return table;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteExtendedItemList(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
	{
		Section section = pdfGenerate.CreateSection(Resources.StringTable.qaGh0bsgZP(20094), 1, globalCache.chap);
		pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.qaGh0bsgZP(20094)), section);
		pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 9f);
		Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.qaGh0bsgZP(236));
		Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + Resources.StringTable.qaGh0bsgZP(5604) + globalCache.strDwgcMC + Resources.StringTable.qaGh0bsgZP(10130));
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
		PdfPTable table = CreateTable(pdfGenerate);
		// SelectSingleNode must find the node, and each child must be an element: a missing node
		// causes a NullReferenceException, and a non-element child makes the cast below throw.
		XmlNodeList nodes = xmlDanWeiGCDoc.SelectSingleNode(Resources.StringTable.qaGh0bsgZP(10282)).ChildNodes;
		decimal total;
		total = decimal.Zero;
		// The numbering starts at 1 and, like total, is shared by ref across every WriteItems
		// call, so rows are numbered continuously across all matching nodes.
		int index = 1;
		foreach (XmlNode node in nodes)
		{
			XmlElement element = (XmlElement)node;
			if (element.GetAttribute(Resources.StringTable.qaGh0bsgZP(9778)) == Resources.StringTable.qaGh0bsgZP(15246))
			{
				WriteItems(pdfGenerate, globalCache, node, ref index, ref total);
			}
		}
		// The footer cells fill the seven columns: a label spanning three, the total in column
		// four under the amounts, then three blanks.
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1594), 1, 3);
		// AwayFromZero rounds 12.345 to 12.35, where the default rounding would give 12.34.
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void WriteItems(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parent, ref int index, ref decimal total)
	{
		// Nested containers are walked first, so their items get lower numbers than this node's
		// own items.
		foreach (XmlNode child in parent.SelectNodes(Resources.StringTable.qaGh0bsgZP(20122)))
		{
			WriteItems(pdfGenerate, globalCache, child, ref index, ref total);
		}
		foreach (XmlNode itemNode in parent.SelectNodes(Resources.StringTable.qaGh0bsgZP(20186)))
		{
			XmlElement item = (XmlElement)itemNode;
			pdfGenerate.AddToCell2((index++).ToString());
			pdfGenerate.AddToCell2_Left(item.GetAttribute(Resources.StringTable.qaGh0bsgZP(9790)), 1, 1);
			pdfGenerate.AddToCell2_Left(item.GetAttribute(Resources.StringTable.qaGh0bsgZP(19168)), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(item.GetAttribute(Resources.StringTable.qaGh0bsgZP(10372)), 1, 1);
			// An empty amount is replaced by a fixed string only for the sum, while the displayed
			// cell keeps the empty value; any other non-numeric text makes Convert.ToDecimal throw
			// a FormatException.
			total += Convert.ToDecimal((item.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : item.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542)));
			// Recursing into the item itself puts its nested items directly below its row.
			WriteItems(pdfGenerate, globalCache, itemNode, ref index, ref total);
		}
	}
}
