/*
 * Builds a PDF section whose 11-column table is filled from a recursive walk of a node in
 * globalCache.doc_temp. WriteFbfx writes the title and two project paragraphs, then takes the
 * table with its one-row header from CreateHeaderTable. WriteNodes appends group and item rows,
 * and only then is the table added to the section and a new section page begun. The cell calls do
 * not name the table, so cells are placed in call order, and each row must contribute exactly 11
 * cells or the columns after it shift.
 */
using System.Collections;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using Resources;

namespace Reports.Primary;

/// <summary>
/// 安装工程量清单
/// </summary>
public class WideFbfxWriter
{
    /// <summary>
    /// 设置安装工程量清单的表格标头
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
	{
		// Set first so the header cells below are written at 9 points.
		pdfGenerate.SetFont(StringTable.GetString(48), 9f);
		// Read as relative widths, these sum to 29. The 5f third column gets about 17% of the
		// width and each 2f column about 7%.
		float[] widths = new float[11]
		{
			3f, 3f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f,
			4f
		};
		PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(11, widths);
		// HeaderRows = 1 makes iTextSharp repeat this first row on each page the table continues
		// onto, so the grouped headings are nested inside cells rather than taking a second row.
		pdfPTable.HeaderRows = 1;
		// Five plain headings for the first five columns, in the order the body rows write their
		// cells.
		pdfGenerate.AddToCell2(StringTable.GetString(56));
		pdfGenerate.AddToCell2(StringTable.GetString(64));
		pdfGenerate.AddToCell2(StringTable.GetString(76));
		pdfGenerate.AddToCell2(StringTable.GetString(88));
		pdfGenerate.AddToCell2(StringTable.GetString(100));
		// Nested block: a 2-column table with a top cell spanning both columns and two
		// sub-headings beneath it. Placed with 1, 2, it stands for two outer columns, so 5 + 2 + 2
		// + 2 = 11.
		widths = new float[2] { 2f, 2f };
		PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(112), 1, 2));
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(126)));
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(136)));
		pdfGenerate.AddToCell2(pdfPTable2, 1, 2);
		// The second block has the same layout and sub-headings under a different top heading.
		widths = new float[2] { 2f, 2f };
		pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(146), 1, 2));
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(126)));
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(136)));
		pdfGenerate.AddToCell2(pdfPTable2, 1, 2);
		// The two closing headings fill the header row to 11 columns.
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
		// One string-table entry titles both the section and the large paragraph below.
		Section writeSection = pdfGenerate.CreateSection(StringTable.GetString(192), 1, globalCache.chap);
		// The title paragraph alone uses 18 points. The font is reset to 9 before the project
		// lines so they and the table keep the small size.
		pdfGenerate.SetFont(StringTable.GetString(48), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(192)), writeSection);
		pdfGenerate.SetFont(StringTable.GetString(48), 9f);
		// This string-table paragraph brackets the two project lines, which append
		// globalCache.strDwgcBH and strDwgcMC to their labels.
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.GetString(216)), writeSection);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.GetString(222) + globalCache.strDwgcBH), writeSection);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.GetString(236) + globalCache.strDwgcMC), writeSection);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.GetString(216)), writeSection);
		// Built before WriteNodes so the header row precedes every body row.
		PdfPTable table = CreateHeaderTable(pdfGenerate);
		// Root of the walk. When no node matches, this is null and WriteNodes throws on its first
		// SelectNodes call.
		XmlNode selectSingleNode = globalCache.doc_temp.SelectSingleNode(StringTable.GetString(250));
		ArrayList arrayList = new ArrayList();
		WriteNodes(pdfGenerate, globalCache, arrayList, selectSingleNode);
		// The table is added only after WriteNodes has written all rows, so the section receives
		// it complete.
		pdfGenerate.AddInSection(table, writeSection);
		pdfGenerate.NewSectionPage(writeSection);
	}

	/// <summary>
	/// 递归写xml文件的子节点数据
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static void WriteNodes(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode parentNode)
	{
		// Set on every call, so each recursion level writes at 9 points.
		pdfGenerate.SetFont(StringTable.GetString(48), 9f);
		// Numbering is per call and restarts at 1 under each parent. Items directly under one
		// group read 1, 2, 3, and a nested group's items start again at 1.
		int index = 1;
		// Groups are written first, each followed immediately by its contents through recursion.
		// The parent's direct items come only after all of its groups.
		foreach (XmlNode selectNode in parentNode.SelectNodes(StringTable.GetString(276)))
		{
			// The cast throws InvalidCastException if the path ever matches a node that is not an
			// element.
			XmlElement xmlElement = (XmlElement)selectNode;
			// Written only when the attribute under string-table entry 288 matches one of two
			// string-table values. A skipped group skips its whole subtree, since the recursion is
			// inside this branch.
			if (xmlElement.GetAttribute(StringTable.GetString(288)) == StringTable.GetString(300) || xmlElement.GetAttribute(StringTable.GetString(288)) == StringTable.GetString(306))
			{
				// Group row: an empty number cell, two attributes (the second left-aligned), seven
				// empty cells and a last attribute, 11 cells. Missing attributes give empty cells,
				// because XmlElement.GetAttribute returns an empty string.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(312)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(324)), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(332)));
				// Puts the group's own rows right under its heading row, before the next sibling
				// group is written.
				WriteNodes(pdfGenerate, globalCache, list, selectNode);
			}
		}
		// Items matched directly under parentNode, with the same attribute test as the groups.
		foreach (XmlNode selectNode2 in parentNode.SelectNodes(StringTable.GetString(348)))
		{
			XmlElement xmlElement2 = (XmlElement)selectNode2;
			if (xmlElement2.GetAttribute(StringTable.GetString(288)) == StringTable.GetString(300) || xmlElement2.GetAttribute(StringTable.GetString(288)) == StringTable.GetString(306))
			{
				// Item row: running number, three attributes, five right-aligned attributes, one
				// empty cell and a last attribute, 11 cells matching the header.
				pdfGenerate.AddToCell2((index++).ToString());
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(312)));
				pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.GetString(324)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(360)));
				pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringTable.GetString(368)), 1, 1);
				pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringTable.GetString(376)), 1, 1);
				pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringTable.GetString(390)), 1, 1);
				pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringTable.GetString(404)), 1, 1);
				pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringTable.GetString(418)), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.GetString(332)));
			}
		}
	}
}
