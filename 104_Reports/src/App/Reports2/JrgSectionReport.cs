/*
 * Renders one PDF section: a title, a name line and an eight-column table built from XML nodes
 * held in the global cache. WriteJrg makes the section, gets the table and its header row from
 * CreateHeaderTable, then appends rows through pdfGenerate. Each selected node whose type
 * attribute matches one of three values adds a heading row, one row per child element and a
 * subtotal row. The subtotals feed a grand total written after the loop. The table joins the
 * section only once every row is in, and a new page follows.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reports2
{
	/// <summary>
	/// Holds only static methods, so all state lives in pdfGenerate and globalCache.
	/// </summary>
	public class JrgSectionReport
	{
		//静态函数
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			//设置字体
			pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9, 1);
			//列表宽度
			float[] widths = new float[] { 1, 4, 2, 2, 2, 2, 2, 2 };
			
			//创建一个table
			PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
			// The relative widths 1,4,2,2,2,2,2,2 sum to 17, so the second column gets 4/17 of the
			// table width. HeaderRows = 1 makes iTextSharp repeat the first row on every page the
			// table runs onto.
			table.HeaderRows = 1;
			
			// No table is passed to AddToCell2, so call order alone decides where each cell lands;
			// these six cells fill columns one to six of the header row.
			pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1308));
			pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(144));
			pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(30));
			pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(14994));
			pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(15544));
			pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(15556));

			// The nested table has two equal columns. Its first cell, given 1, 2, sits above the
			// two cells that follow, which gives a two-level heading. Added with 1, 2, it fills
			// columns seven and eight and completes the header row.
			widths = new float[] { 2, 2 };
			PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(2214), 1, 2));
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(15574)));
			table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(15582)));
			pdfGenerate.AddToCell2(table2, 1, 2);
			
			// The font is left as set for the header, so the caller sets it again before writing
			// the data rows.
			return table;
		}

		/// <summary>
		/// Rows are appended in document order, so every row must fill exactly eight columns or
		/// later cells shift into the wrong place.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteJrg(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.SHhuG63R74(15006), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.SHhuG63R74(15006)), section);
			pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9);
			Phrase phrase_dwmc = pdfGenerate.CreatePhrase(StringResources.StringTable.SHhuG63R74(1086));
			Chunk chunk_dwmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_dwmc, chunk_dwmc), section);
			PdfPTable table2 = CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9);
			// If no node matches, the loop adds nothing and the table holds only the header and
			// the two closing rows, with a total of zero.
			XmlNodeList dwgcNodes2 = globalCache.doc_temp.SelectNodes(StringResources.StringTable.SHhuG63R74(16088));
			// htzj adds up the unrounded subtotals. Rounding happens only when a value is shown,
			// so the total can differ from the sum of the shown subtotals.
			decimal htzj = 0;
			for (int i = 0; i < dwgcNodes2.Count; i++)
			{
				XmlNode zbdNodeDefault = dwgcNodes2[i];
				XmlElement zbdElement = (XmlElement)zbdNodeDefault;
				decimal jrgzj;
				decimal fjrgzj;
				decimal fbfjrgzj;
				// These are reset for each node, so a subtotal covers only that node's own
				// children.
				jrgzj = 0;
				fjrgzj = 0;
				fbfjrgzj = 0;
				// The three branches compare the same type attribute with three table entries. A
				// node that matches none of them writes no rows and adds nothing to htzj.
				if (zbdElement.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)).ToString() == StringResources.StringTable.SHhuG63R74(16202))
				{					
					// Heading row: code and name, then six empty cells to fill the eight columns.
					pdfGenerate.AddToCell2(zbdElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2(zbdElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));				
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
				
					// Each child is cast to XmlElement, so the layout expects only element
					// children under a group node.
					foreach(XmlNode bfNodeDefault in zbdNodeDefault.ChildNodes)
					{
						XmlElement bfElement = (XmlElement)bfNodeDefault;
						pdfGenerate.AddToCell2(bfElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
						pdfGenerate.AddToCell2_Left(bfElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)), 1, 1);
						pdfGenerate.AddToCell2(bfElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5036)));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bfElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5048))), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bfElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5068))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bfElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))), 1, 1);
						pdfGenerate.AddToCell2("");

						// GetAttribute returns "" for a missing attribute, and Convert.ToDecimal
						// throws on "", so an empty value is replaced by a fallback table entry
						// first. Text that is not a number still throws.
						jrgzj += Convert.ToDecimal(bfElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))=="" ? StringResources.StringTable.SHhuG63R74(386) : bfElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)));
					}
					
					// Subtotal row: the label given 1, 6, then the amount and one empty cell,
					// which makes eight columns.
					pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(15448), 1, 6);
					htzj += jrgzj;
					// Rounding is half away from zero to two places, so a subtotal of 1.005 + 2 =
					// 3.005 shows as 3.01 rather than the 3.00 of banker's rounding.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jrgzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2("");
					
				} else if (zbdElement.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)).ToString() == StringResources.StringTable.SHhuG63R74(16216))
				{
					// This branch has the same layout as the first. Only its subtotal label and
					// accumulator differ.
					pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9);
					
					pdfGenerate.AddToCell2(zbdElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2(zbdElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));					
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");		
						
					foreach(XmlNode bfNode2 in zbdNodeDefault.ChildNodes)
					{
						XmlElement bfElement2 = (XmlElement)bfNode2;					
						pdfGenerate.AddToCell2(bfElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
						pdfGenerate.AddToCell2_Left(bfElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)), 1, 1);
						pdfGenerate.AddToCell2(bfElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(5036)));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bfElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(5048))), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bfElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(5068))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bfElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))), 1, 1);
						pdfGenerate.AddToCell2("");
						
						fjrgzj += Convert.ToDecimal(bfElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))=="" ? StringResources.StringTable.SHhuG63R74(386) : bfElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)));
					}					
					
					pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(15468), 1, 6);
					htzj += fjrgzj;
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fjrgzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2("");
					
				} else if (zbdElement.GetAttribute(StringResources.StringTable.SHhuG63R74(16182)).ToString() == StringResources.StringTable.SHhuG63R74(16230)){									
					pdfGenerate.AddToCell2(zbdElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
					pdfGenerate.AddToCell2(zbdElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)));					
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");	
							
					foreach(XmlNode bfNodeDefault3 in zbdNodeDefault.ChildNodes)
					{
						XmlElement bfElement3 = (XmlElement)bfNodeDefault3;
						pdfGenerate.AddToCell2(bfElement3.GetAttribute(StringResources.StringTable.SHhuG63R74(4982)));
						pdfGenerate.AddToCell2_Left(bfElement3.GetAttribute(StringResources.StringTable.SHhuG63R74(5012)), 1, 1);
						pdfGenerate.AddToCell2(bfElement3.GetAttribute(StringResources.StringTable.SHhuG63R74(5036)));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bfElement3.GetAttribute(StringResources.StringTable.SHhuG63R74(5048))), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bfElement3.GetAttribute(StringResources.StringTable.SHhuG63R74(5068))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bfElement3.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))), 1, 1);
						pdfGenerate.AddToCell2("");
							
						fbfjrgzj += Convert.ToDecimal(bfElement3.GetAttribute(StringResources.StringTable.SHhuG63R74(5082))=="" ? StringResources.StringTable.SHhuG63R74(386) : bfElement3.GetAttribute(StringResources.StringTable.SHhuG63R74(5082)));
					}
					
					pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(15488), 1, 6);
					htzj += fbfjrgzj;
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fbfjrgzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2("");
				}
			}
			// First closing row: the label given 1, 6 plus two empty cells.
			pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(16244), 1, 6);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(56020), 1, 6);
			// The total is rounded from unrounded subtotals. Two subtotals of 1.004 each show as
			// 1.00, but the total of 2.008 shows as 2.01.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(htzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			
			// The table is placed only after the loop, so the section receives it complete.
			pdfGenerate.AddInSection(table2, section);
			
			// The page break comes after the table, so whatever follows begins on a new page.
			pdfGenerate.NewSectionPage(section);
		}
	}
}
