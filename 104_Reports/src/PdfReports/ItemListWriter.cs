/*
 * Builds an item-list section: a title, a line joining two globalCache strings, and a table of
 * numbered rows drawn from the top-level XML nodes whose attribute matches a fixed value.
 * WriteZlje sets up the section and the footer. The recursive WriteItems appends five cells per
 * item and adds each amount to a total shared by ref.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports;

public partial class ItemListWriter
{

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteZlje(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
	{
		Section section = pdfGenerate.CreateSection(Resources.StringTable.qaGh0bsgZP(19406), 1, globalCache.chap);
		pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.qaGh0bsgZP(19406)), section);
		pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 9f);
		Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.qaGh0bsgZP(236));
		Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + Resources.StringTable.qaGh0bsgZP(5604) + globalCache.strDwgcMC + Resources.StringTable.qaGh0bsgZP(10130));
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
		PdfPTable table = CreateTable(pdfGenerate);
		XmlNodeList nodes = xmlDanWeiGCDoc.SelectSingleNode(Resources.StringTable.qaGh0bsgZP(10282)).ChildNodes;
		decimal total;
		total = decimal.Zero;
		int index = 1;
		foreach (XmlNode node in nodes)
		{
			// Each child must be an element, or this cast throws an InvalidCastException.
			XmlElement element = (XmlElement)node;
			if (element.GetAttribute(Resources.StringTable.qaGh0bsgZP(9778)) == Resources.StringTable.qaGh0bsgZP(15224))
			{
				WriteItems(pdfGenerate, globalCache, node, ref index, ref total);
			}
		}
		// The footer fills five columns to match the item rows: a label spanning three, the
		// rounded total in column four beneath the amounts, and one blank.
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1594), 1, 3);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void WriteItems(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parent, ref int index, ref decimal total)
	{
		// Containers are processed before this node's own items, so their rows come first and take
		// the lower numbers.
		foreach (XmlNode child in parent.SelectNodes(Resources.StringTable.qaGh0bsgZP(19532)))
		{
			WriteItems(pdfGenerate, globalCache, child, ref index, ref total);
		}
		foreach (XmlNode itemNode in parent.SelectNodes(Resources.StringTable.qaGh0bsgZP(19576)))
		{
			XmlElement item = (XmlElement)itemNode;
			// The post-increment shows the current number and then advances the shared counter, so
			// the first row reads 1.
			pdfGenerate.AddToCell2((index++).ToString());
			pdfGenerate.AddToCell2_Left(item.GetAttribute(Resources.StringTable.qaGh0bsgZP(9790)), 1, 1);
			pdfGenerate.AddToCell2(item.GetAttribute(Resources.StringTable.qaGh0bsgZP(9814)));
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542))), 1, 1);
			pdfGenerate.AddToCell2_Left(item.GetAttribute(Resources.StringTable.qaGh0bsgZP(10372)), 1, 1);
			// An empty amount uses a fixed fallback string only for the sum; other non-numeric
			// text throws a FormatException.
			total += Convert.ToDecimal((item.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542)) == "") ? Resources.StringTable.qaGh0bsgZP(2338) : item.GetAttribute(Resources.StringTable.qaGh0bsgZP(18542)));
			// Recursing into the item places its nested items right after its own row.
			WriteItems(pdfGenerate, globalCache, itemNode, ref index, ref total);
		}
	}
}
