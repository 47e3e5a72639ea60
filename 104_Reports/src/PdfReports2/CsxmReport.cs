/*
 * Builds the bid supply quotation section of the PDF: a title, a line with the project name and
 * tender number, and an eight-column table filled from the Root/供应报价 node of globalCache.doc_temp.
 * Row cells are added through pdfGenerate calls that name no table, so their order decides which
 * column each value lands in. The table ends with a total row and is added to the section before a
 * new section page starts.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports2
{
	public class CsxmReport
	{
		/// <summary>
		/// Six single header cells plus a sub-table spanning two columns make up the eight columns
		/// given to CreatePDFTable, and HeaderRows = 1 marks that first row as the header.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(BaseFont.STSUN, 10f, 1);
			float[] widths = new float[8]
			{
				1f,
				3f,
				3f,
				5f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("清单编号");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("项目特征");
			pdfGenerate.AddToCell2("总计");
			pdfGenerate.AddToCell2("工程量");
			widths = new float[2]
			{
				2f,
				2f
			};
			PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
			// The sub-table's title spans both of its columns, so it sits above the two cells that
			// follow it.
			subTable.AddCell(pdfGenerate.CreateCell2("综合单价组成", 1, 2));
			subTable.AddCell(pdfGenerate.CreateCell2("单价(元)"));
			subTable.AddCell(pdfGenerate.CreateCell2(">5公里"));
			pdfGenerate.AddToCell2(subTable, 1, 2);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm2(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			//投标供应报价
			Section section = pdfGenerate.CreateSection("投标供应报价", 1, globalCache.chap);
			pdfGenerate.SetFont(BaseFont.SIMHEI, 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标供应报价"), section);
			pdfGenerate.SetFont(BaseFont.SIMHEI, 12f, 1);
			Phrase label = pdfGenerate.CreatePhrase("工程名称：");
			pdfGenerate.SetFont(BaseFont.TIMES_ROMAN, 12f);
			Chunk projectInfo = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　招标编号：" + globalCache.strDwgcBH + "　　");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, projectInfo), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(BaseFont.STSUN, 10f);
			// SelectSingleNode returns null when the path is missing, so doc_temp must contain
			// this node, and each of its children must be an element for the cast below.
			XmlNode quoteNode = globalCache.doc_temp.SelectSingleNode("Root/供应报价");
			foreach (XmlNode node in quoteNode.ChildNodes)
			{
				XmlElement element = (XmlElement)node;
				// A MulColumn node writes a label row with its MaterName in the third column and
				// seven empty cells, then one eight-cell row per child element.
				if (node.LocalName == "MulColumn")
				{
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(element.GetAttribute("MaterName"), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					foreach (XmlElement child in node.ChildNodes)
					{
						pdfGenerate.AddToCell2(child.GetAttribute("HighPrice"));
						pdfGenerate.AddToCell2(child.GetAttribute("HighPrice"));
						pdfGenerate.AddToCell2_Left(child.GetAttribute("MaterName"), 1, 1);
						pdfGenerate.AddToCell2_Left(child.GetAttribute("MaterSpecif"), 1, 1);
						pdfGenerate.AddToCell2(child.GetAttribute("RanseDist"));
						pdfGenerate.AddToCell2_Right(child.GetAttribute("ActualRate"), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
					}
				}
				else
				{
					pdfGenerate.AddToCell2(element.GetAttribute("HighPrice"));
					pdfGenerate.AddToCell2(element.GetAttribute("HighPrice"));
					pdfGenerate.AddToCell2_Left(element.GetAttribute("MaterName"), 1, 1);
					pdfGenerate.AddToCell2_Left(element.GetAttribute("MaterSpecif"), 1, 1);
					pdfGenerate.AddToCell2(element.GetAttribute("RanseDist"));
					pdfGenerate.AddToCell2_Right(element.GetAttribute("ActualRate"), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
				}
			}
			// The total label spans seven columns and one empty cell fills the eighth, which
			// completes the row.
			pdfGenerate.AddToCell2("合计", 1, 7);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}    
	}
}
