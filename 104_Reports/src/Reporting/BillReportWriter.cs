/*
 * Renders a priced bill-of-quantities chapter into a PDF from XML held in the global cache.
 * WriteChapter opens a numbered section with a title and a bid-price line, builds a 13-column
 * table through CreateTableHeader, then walks the children of /Sheets/WorkSheet/Table. A TR child
 * becomes a group row followed by its items, and any other child becomes one item; each item may
 * be followed by rows from its SheetProjectSummaries children. AddToCell2 takes no table argument,
 * so rows land in a table held by pdfGenerate, and the current font set on it styles the cells
 * added after it; every row must supply exactly 13 cells. A running sum of item Jobhourprice
 * values is printed as the last row before the table is placed in the section.
 */
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Reporting
{
	/// <summary>
	/// Has only static members and no fields; all state lives in the PDFGenerate and GlobalCache
	/// passed in.
	/// </summary>
	public class BillReportWriter
	{
		/// <summary>
		/// Creates the main table and writes its single header row, returning the table so the
		/// caller can add it to a section once the rows are filled.
		/// </summary>
		private static iTextSharp.text.pdf.PdfPTable CreateTableHeader(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			pdfGenerate.SetFont("宋体", 9);
			// Relative widths, one per column, so the array length must match the 13 passed to
			// CreatePDFTable; the name column gets the largest share.
			float[] widths = new float[13]
			{
				1,
				4,
				5,
				2,
				2,
				2,
				2,
				2,
				2,
				2,
				2,
				2,
				2
			};
			iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(13, widths);
			// The first row repeats at the top of each page the table breaks onto; that row is the
			// 13 cells written below.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("计量单位");
			pdfGenerate.AddToCell2("该项目全过程（含签证）结算综合单价");
			pdfGenerate.AddToCell2("全部工程量");
			widths = new float[7]
			{
				2,
				2,
				2,
				2,
				2,
				2,
				2
			};
			// The cost breakdown heading is its own 7-column table: the "其中" cell spans all seven
			// columns, so the subtable has a caption row over seven label cells.
			iTextSharp.text.pdf.PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
			subTable.AddCell(pdfGenerate.CreateCell2("其中", 1, 7));
			subTable.AddCell(pdfGenerate.CreateCell2("（1）科目名称"));
			subTable.AddCell(pdfGenerate.CreateCell2("（2）设备安装"));
			subTable.AddCell(pdfGenerate.CreateCell2("（3）人工费"));
			subTable.AddCell(pdfGenerate.CreateCell2("（4）机械费"));
			subTable.AddCell(pdfGenerate.CreateCell2("（5）管理费+措施费+风险费"));
			subTable.AddCell(pdfGenerate.CreateCell2("（6）利润"));
			subTable.AddCell(pdfGenerate.CreateCell2("（7）其他"));
			// Placed as one cell spanning seven columns, so the header row is 5 plain cells, the
			// subtable and one closing cell: 5 + 7 + 1 = 13.
			pdfGenerate.AddToCell2(subTable, 1, 7);
			pdfGenerate.AddToCell2("合计金额");
			return table;
		}

		/// <summary>
		/// Writes the whole chapter into a new section and ends it with NewSectionPage; reads chap,
		/// strDwgcMC, strDwgcBH and doc_temp from the cache.
		/// </summary>
		public static void WriteChapter(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			// The section is numbered with globalCache.chap, so the caller decides where the
			// chapter falls.
			iTextSharp.text.Section section = pdfGenerate.CreateSection("分部分项工程量清单计价表", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单计价表"), section);
			pdfGenerate.SetFont("宋体", 9);
			iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("招标控制价: ");
			// The chunk joins strDwgcMC and strDwgcBH with a space, then appends the seal marker
			// text.
			iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " " + globalCache.strDwgcBH + " （公章）");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			iTextSharp.text.pdf.PdfPTable table = CreateTableHeader(pdfGenerate, globalCache);
			// SelectSingleNode returns null when the path is absent, and the loop below would then
			// throw NullReferenceException, so doc_temp must contain this path.
			XmlNode tableNode = globalCache.doc_temp.SelectSingleNode("/Sheets/WorkSheet/Table");
			// Sums raw Jobhourprice values of item rows only; group totals and summary rows are
			// not added.
			decimal pageTotal = 0m;
			// Item number shown in the first column; it is not reset per group, so numbering runs
			// on through every group.
			int rowIndex = 1;
			foreach (XmlNode rowNode in tableNode.ChildNodes)
			{
				XmlElement rowElement = (XmlElement)rowNode;
				// These are declared inside the loop, so every row starts from zero before its
				// attributes are read.
				decimal jobHour = 0m;
				decimal materialSum = 0m;
				decimal equipmentSum = 0m;
				decimal manualFee = 0m;
				decimal mechanicFee = 0m;
				decimal manageFee = 0m;
				decimal profit = 0m;
				decimal unitSum = 0m;
				decimal jobHourPrice = 0m;
				// A TR child is a group: one heading row, then each of its child elements written
				// as an item row.
				if (rowNode.LocalName == "TR")
				{
					// Font style 1 stays in effect for the group heading and its total cell and is
					// reset only just before the items are written.
					pdfGenerate.SetFont("宋体", 9, 1);
					// Two blanks, the name, nine blanks and the total make the 13 cells the table
					// expects.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(rowElement.GetAttribute("f20"), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					// GetAttribute returns an empty string for a missing attribute, which is
					// mapped to "0"; any other non-numeric text makes Decimal.Parse throw
					// FormatException and stops the chapter.
					decimal groupTotal = System.Decimal.Parse(rowElement.GetAttribute("f18") == "" ? "0" : rowElement.GetAttribute("f18"));
					// Rounded to whole units with midpoints away from zero, so 1234.5 prints as
					// 1235 where banker's rounding would give 1234.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotal, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.SetFont("宋体", 9);
					// Every child of a TR is cast to XmlElement, so a non-element child node would
					// throw InvalidCastException.
					foreach (XmlNode itemNode in rowNode.ChildNodes)
					{
						XmlElement itemElement = (XmlElement)itemNode;
						jobHour = System.Decimal.Parse(itemElement.GetAttribute("Jobhour") == "" ? "0" : itemElement.GetAttribute("Jobhour"));
						materialSum = System.Decimal.Parse(itemElement.GetAttribute("matsum") == "" ? "0" : itemElement.GetAttribute("matsum"));
						equipmentSum = System.Decimal.Parse(itemElement.GetAttribute("mat_equsum") == "" ? "0" : itemElement.GetAttribute("mat_equsum"));
						manualFee = System.Decimal.Parse(itemElement.GetAttribute("mat_Manualfee") == "" ? "0" : itemElement.GetAttribute("mat_Manualfee"));
						mechanicFee = System.Decimal.Parse(itemElement.GetAttribute("mat_Mechanicfee") == "" ? "0" : itemElement.GetAttribute("mat_Mechanicfee"));
						manageFee = System.Decimal.Parse(itemElement.GetAttribute("mat_Managefee") == "" ? "0" : itemElement.GetAttribute("mat_Managefee"));
						profit = System.Decimal.Parse(itemElement.GetAttribute("mat_Profit") == "" ? "0" : itemElement.GetAttribute("mat_Profit"));
						unitSum = System.Decimal.Parse(itemElement.GetAttribute("unit_esum") == "" ? "0" : itemElement.GetAttribute("unit_esum"));
						jobHourPrice = System.Decimal.Parse(itemElement.GetAttribute("Jobhourprice") == "" ? "0" : itemElement.GetAttribute("Jobhourprice"));
						// Added unrounded, so the final total can differ from the sum of the
						// printed, rounded values.
						pageTotal += jobHourPrice;
						// The first four cells are number, ProjectNumber, left-aligned f20 and
						// f13, followed by nine right-aligned values.
						pdfGenerate.AddToCell2(rowIndex.ToString());
						pdfGenerate.AddToCell2(itemElement.GetAttribute("ProjectNumber"));
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("f20"), 1, 1);
						pdfGenerate.AddToCell2(itemElement.GetAttribute("f13"));
						// The fifth column shows mat_Profit rounded to three places, e.g. 2.3455
						// becomes 2.346; the later value columns use two places.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(profit, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jobHour, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(materialSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(equipmentSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(manualFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mechanicFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(manageFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						// The last column is Jobhourprice rounded to a whole number, the same
						// value that feeds pageTotal.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jobHourPrice, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						// Summary rows follow their item directly and reuse its 13-column layout.
						if (itemNode.SelectSingleNode("SheetProjectSummaries") != null)
						{
							foreach (XmlNode summaryNode in itemNode.SelectSingleNode("SheetProjectSummaries").ChildNodes)
							{
								XmlElement summaryElement = (XmlElement)summaryNode;
								jobHour = System.Decimal.Parse(summaryElement.GetAttribute("Jobhour") == "" ? "0" : summaryElement.GetAttribute("Jobhour"));
								materialSum = System.Decimal.Parse(summaryElement.GetAttribute("matsum") == "" ? "0" : summaryElement.GetAttribute("matsum"));
								equipmentSum = System.Decimal.Parse(summaryElement.GetAttribute("mat_equsum") == "" ? "0" : summaryElement.GetAttribute("mat_equsum"));
								manualFee = System.Decimal.Parse(summaryElement.GetAttribute("mat_Manualfee") == "" ? "0" : summaryElement.GetAttribute("mat_Manualfee"));
								mechanicFee = System.Decimal.Parse(summaryElement.GetAttribute("mat_Mechanicfee") == "" ? "0" : summaryElement.GetAttribute("mat_Mechanicfee"));
								manageFee = System.Decimal.Parse(summaryElement.GetAttribute("mat_Managefee") == "" ? "0" : summaryElement.GetAttribute("mat_Managefee"));
								profit = System.Decimal.Parse(summaryElement.GetAttribute("mat_Profit") == "" ? "0" : summaryElement.GetAttribute("mat_Profit"));
								// Summary rows read Unit_total into this column, whereas item rows
								// read unit_esum.
								unitSum = System.Decimal.Parse(summaryElement.GetAttribute("Unit_total") == "" ? "0" : summaryElement.GetAttribute("Unit_total"));
								jobHourPrice = System.Decimal.Parse(summaryElement.GetAttribute("Jobhourprice") == "" ? "0" : summaryElement.GetAttribute("Jobhourprice"));
								// The number cell is blank and rowIndex is not advanced, so
								// summaries do not take an item number; their Jobhourprice is also
								// left out of pageTotal.
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2(summaryElement.GetAttribute("PN"));
								pdfGenerate.AddToCell2_Left(summaryElement.GetAttribute("f20"), 1, 1);
								pdfGenerate.AddToCell2(summaryElement.GetAttribute("f13"));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(profit, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jobHour, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(materialSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(equipmentSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(manualFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mechanicFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(manageFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jobHourPrice, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							}
						}
						// Advances once per item, after its summaries, so the next item's number
						// is one higher whatever the summary count.
						rowIndex++;
					}
					// Skips the single-item handling below, which applies only to non-TR children.
					continue;
				}
				// A non-TR child is itself one item row, laid out exactly like an item inside a
				// group.
				jobHour = System.Decimal.Parse(rowElement.GetAttribute("Jobhour") == "" ? "0" : rowElement.GetAttribute("Jobhour"));
				materialSum = System.Decimal.Parse(rowElement.GetAttribute("matsum") == "" ? "0" : rowElement.GetAttribute("matsum"));
				equipmentSum = System.Decimal.Parse(rowElement.GetAttribute("mat_equsum") == "" ? "0" : rowElement.GetAttribute("mat_equsum"));
				manualFee = System.Decimal.Parse(rowElement.GetAttribute("mat_Manualfee") == "" ? "0" : rowElement.GetAttribute("mat_Manualfee"));
				mechanicFee = System.Decimal.Parse(rowElement.GetAttribute("mat_Mechanicfee") == "" ? "0" : rowElement.GetAttribute("mat_Mechanicfee"));
				manageFee = System.Decimal.Parse(rowElement.GetAttribute("mat_Managefee") == "" ? "0" : rowElement.GetAttribute("mat_Managefee"));
				profit = System.Decimal.Parse(rowElement.GetAttribute("mat_Profit") == "" ? "0" : rowElement.GetAttribute("mat_Profit"));
				unitSum = System.Decimal.Parse(rowElement.GetAttribute("unit_esum") == "" ? "0" : rowElement.GetAttribute("unit_esum"));
				jobHourPrice = System.Decimal.Parse(rowElement.GetAttribute("Jobhourprice") == "" ? "0" : rowElement.GetAttribute("Jobhourprice"));
				pageTotal += jobHourPrice;
				pdfGenerate.AddToCell2(rowIndex.ToString());
				pdfGenerate.AddToCell2(rowElement.GetAttribute("ProjectNumber"));
				pdfGenerate.AddToCell2_Left(rowElement.GetAttribute("f20"), 1, 1);
				pdfGenerate.AddToCell2(rowElement.GetAttribute("f13"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(profit, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jobHour, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(materialSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(equipmentSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(manualFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mechanicFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(manageFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jobHourPrice, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				// Same summary handling as for items within a group.
				if (rowNode.SelectSingleNode("SheetProjectSummaries") != null)
				{
					foreach (XmlNode summaryNode in rowNode.SelectSingleNode("SheetProjectSummaries").ChildNodes)
					{
						XmlElement summaryElement = (XmlElement)summaryNode;
						jobHour = System.Decimal.Parse(summaryElement.GetAttribute("Jobhour") == "" ? "0" : summaryElement.GetAttribute("Jobhour"));
						materialSum = System.Decimal.Parse(summaryElement.GetAttribute("matsum") == "" ? "0" : summaryElement.GetAttribute("matsum"));
						equipmentSum = System.Decimal.Parse(summaryElement.GetAttribute("mat_equsum") == "" ? "0" : summaryElement.GetAttribute("mat_equsum"));
						manualFee = System.Decimal.Parse(summaryElement.GetAttribute("mat_Manualfee") == "" ? "0" : summaryElement.GetAttribute("mat_Manualfee"));
						mechanicFee = System.Decimal.Parse(summaryElement.GetAttribute("mat_Mechanicfee") == "" ? "0" : summaryElement.GetAttribute("mat_Mechanicfee"));
						manageFee = System.Decimal.Parse(summaryElement.GetAttribute("mat_Managefee") == "" ? "0" : summaryElement.GetAttribute("mat_Managefee"));
						profit = System.Decimal.Parse(summaryElement.GetAttribute("mat_Profit") == "" ? "0" : summaryElement.GetAttribute("mat_Profit"));
						unitSum = System.Decimal.Parse(summaryElement.GetAttribute("Unit_total") == "" ? "0" : summaryElement.GetAttribute("Unit_total"));
						jobHourPrice = System.Decimal.Parse(summaryElement.GetAttribute("Jobhourprice") == "" ? "0" : summaryElement.GetAttribute("Jobhourprice"));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2(summaryElement.GetAttribute("PN"));
						pdfGenerate.AddToCell2_Left(summaryElement.GetAttribute("f20"), 1, 1);
						pdfGenerate.AddToCell2(summaryElement.GetAttribute("f13"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(profit, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jobHour, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(materialSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(equipmentSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(manualFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mechanicFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(manageFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jobHourPrice, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					}
				}
				// One number per top-level item; a TR group itself takes no number, only its items
				// do.
				rowIndex++;
			}
			// The caption spans twelve columns, leaving the thirteenth for the amount; the sum
			// covers every item written in this call, however many pages the table takes.
			pdfGenerate.AddToCell2("本页小计", 1, 12);
			// Rounding happens once on the total: items of 10.4 and 10.4 print as 10 and 10 but
			// total 20.8, shown as 21.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(pageTotal, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table joins the section only after all rows are written, so nothing here is laid
			// out before the loop finishes.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
