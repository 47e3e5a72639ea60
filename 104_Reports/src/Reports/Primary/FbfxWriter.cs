/*
 * Builds a PDF section holding a 9-column table filled from a recursive walk of a node in
 * globalCache.doc_temp. WriteFbfx first writes the title and two project paragraphs, then gets the
 * table with its header row from CreateHeaderTable. WriteNodes then appends group and item rows,
 * and WriteFbfx appends one closing row. Only after that is the whole table added to the section
 * and a new section page started. Cells go in through pdfGenerate without naming the table, so
 * every row must be exactly 9 cells in call order, or later columns shift.
 */
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using Resources;

namespace Reports.Primary;

/// <summary>
/// 建筑工程量清单
/// </summary>
public class FbfxWriter
{
    /// <summary>
    /// 设置建筑工程量清单的表格标头
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(StringTable.GetString(48), 9f);
		// Read as relative widths, these sum to 25. The 5f third column gets 20% of the width,
		// each 2f column 8%, and the 4f last column 16%.
		float[] widths = new float[9] { 3f, 3f, 5f, 2f, 2f, 2f, 2f, 2f, 4f };
		PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(9, widths);
		// HeaderRows = 1 makes iTextSharp repeat this single header row on each page the table
		// continues onto.
		pdfPTable.HeaderRows = 1;
		// Nine headings, one per column, in the same order the body rows write their cells.
		pdfGenerate.AddToCell2(StringTable.GetString(56));
		pdfGenerate.AddToCell2(StringTable.GetString(64));
		pdfGenerate.AddToCell2(StringTable.GetString(76));
		pdfGenerate.AddToCell2(StringTable.GetString(88));
		pdfGenerate.AddToCell2(StringTable.GetString(100));
		pdfGenerate.AddToCell2(StringTable.GetString(1930));
		pdfGenerate.AddToCell2(StringTable.GetString(1944));
		pdfGenerate.AddToCell2(StringTable.GetString(160));
		pdfGenerate.AddToCell2(StringTable.GetString(172));
		return pdfPTable;
	}

	/// <summary>
	/// 编制分部分项工程量清单
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
	{
		// The section and its large title paragraph share one string-table entry.
		Section writeSection = pdfGenerate.CreateSection(StringTable.GetString(1958), 1, globalCache.chap);
		// 18 points is used only for the title paragraph and is reset to 9 right after, so the
		// rest of the section stays small.
		pdfGenerate.SetFont(StringTable.GetString(48), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(1958)), writeSection);
		pdfGenerate.SetFont(StringTable.GetString(48), 9f);
		// The same string-table paragraph is placed before and after the two project lines built
		// from globalCache.strDwgcBH and strDwgcMC.
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.GetString(216)), writeSection);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.GetString(222) + globalCache.strDwgcBH), writeSection);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.GetString(236) + globalCache.strDwgcMC), writeSection);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.GetString(216)), writeSection);
		PdfPTable table = CreateHeaderTable(pdfGenerate);
		// Root of the walk. A missing node gives null here, and WriteNodes then throws on its
		// first SelectNodes call.
		XmlNode selectSingleNode = globalCache.doc_temp.SelectSingleNode(StringTable.GetString(250));
		ArrayList arrayList = new ArrayList();
		WriteNodes(pdfGenerate, globalCache, arrayList, selectSingleNode);
		// Closing row after all body rows: two empty cells, two string-table texts and five empty
		// cells, 9 cells in all, so it lines up under the header.
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2(StringTable.GetString(1594));
		pdfGenerate.AddToCell2(StringTable.GetString(1792));
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		// Added only once the closing row is in, so the section receives the finished table.
		pdfGenerate.AddInSection(table, writeSection);
		pdfGenerate.NewSectionPage(writeSection);
	}

	/// <summary>
	/// 递归写xml文件的子节点数据
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static void WriteNodes(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode parentNode)
	{
		// Set on each call, so every recursion level writes at 9 points.
		pdfGenerate.SetFont(StringTable.GetString(48), 9f);
		// Numbering is local to each call and restarts at 1 under every parent. Three items under
		// one group read 1, 2, 3, and a nested group's items start again at 1.
		int index = 1;
		// Groups come first, each followed at once by its contents through recursion. The parent's
		// direct items are written only after all of its groups.
		foreach (XmlNode selectNode in parentNode.SelectNodes(StringTable.GetString(276)))
		{
			XmlElement xmlElement = (XmlElement)selectNode;
			// Only nodes whose attribute under string-table entry 288 matches one of two
			// string-table values are written. A skipped group also skips all nodes beneath it.
			if (xmlElement.GetAttribute(StringTable.GetString(288)) == StringTable.GetString(1704) || xmlElement.GetAttribute(StringTable.GetString(288)) == StringTable.GetString(1758))
			{
				// Group row: an empty number cell, two attributes, three empty cells, one
				// attribute passed through PDFGenerate.ConvertJE and right-aligned, an empty cell
				// and a last attribute, 9 cells. A missing attribute gives empty text, as
				// XmlElement.GetAttribute returns an empty string.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(312)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(324)), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(1982))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(332)));
				// The group's own rows follow directly under its heading row, before the next
				// sibling group.
				WriteNodes(pdfGenerate, globalCache, list, selectNode);
			}
		}
		// Items matched directly under parentNode, filtered by the same attribute test as the
		// groups.
		foreach (XmlNode selectNode2 in parentNode.SelectNodes(StringTable.GetString(348)))
		{
			XmlElement xmlElement2 = (XmlElement)selectNode2;
			if (xmlElement2.GetAttribute(StringTable.GetString(288)) == StringTable.GetString(1704) || xmlElement2.GetAttribute(StringTable.GetString(288)) == StringTable.GetString(1758))
			{
				// Item row: running number, three attributes, one right-aligned attribute, two
				// ConvertJE-converted right-aligned attributes, an empty cell and a last
				// attribute, 9 cells matching the header.
				pdfGenerate.AddToCell2((index++).ToString());
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(312)));
				pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.GetString(324)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(360)));
				pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringTable.GetString(368)), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(1990))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.GetString(2002))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(332)));
			}
		}
	}
}
