/*
 * Builds a steel-item list section of a PDF report from the temporary XML document held in
 * GlobalCache. WriteGclqd1 opens the section and writes its title and filing-unit line. It then
 * creates an 18-column table with a two-level header and walks the top-level segments whose
 * RowType is "0", handing each one to WriteSegments. WriteSegments recurses through nested
 * segments. For each non-summary leaf it writes a summary row, followed by one row per record
 * matched against the children of the Document node. Row numbers come from the static iSeq
 * counter, which WriteGclqd1 resets before the walk.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;
using System;
using System.Xml;

namespace Reports.Pdf
{
	public class ItemListSectionWriter
	{
		/// <summary>
		/// Running row number shared by every row of one report; being static, it keeps its value
		/// between calls until WriteGclqd1 resets it.
		/// </summary>
		private static int iSeq = 1; // 序号

		/// <summary>输出列表表头</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o, GlobalCache s)
		{
			o.SetFont("宋体", 9f, 1);
			// Relative widths of the 18 columns: the first is half a standard column and the
			// third, the item name, is twice one, so of a total of 37 units the name gets 4.
			float[] array = new float[18]
			{
				1f,
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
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
			// The table handed back to the caller; HeaderRows = 1 makes iText repeat its first row
			// on each new page.
			PdfPTable pdfPTable = o.CreatePDFTable(18, array);
			pdfPTable.HeaderRows = 1;
			// The header labels go into a separate inner table with the same widths, which
			// AddToCell2 then places with the arguments 1 and 18, matching the 18 columns.
			PdfPTable headerTable = o.CreatePDFTable(array);
			headerTable.AddCell(o.CreateCell2("序号", 3, 1));
			headerTable.AddCell(o.CreateCell2("工程或费用名称", 3, 1));
			headerTable.AddCell(o.CreateCell2("单位", 3, 1));
			headerTable.AddCell(o.CreateCell2("采购标准", 1, 3));
			headerTable.AddCell(o.CreateCell2("采 购 量", 1, 6));
			headerTable.AddCell(o.CreateCell2("已签采购合同", 3, 1));
			headerTable.AddCell(o.CreateCell2("首次发生付款本期计划采购合同", 3, 1));
			headerTable.AddCell(o.CreateCell2("本阶段采购合同", 3, 1));
			headerTable.AddCell(o.CreateCell2("实施（采购）计划发生合同", 3, 1));
			headerTable.AddCell(o.CreateCell2("累计发生合同", 3, 1));
			headerTable.AddCell(o.CreateCell2("计量支出费用", 3, 1));
			headerTable.AddCell(o.CreateCell2("移交类文件", 2, 1));
			headerTable.AddCell(o.CreateCell2("变更类文件", 2, 1));
			headerTable.AddCell(o.CreateCell2("部门（采）", 2, 1));
			headerTable.AddCell(o.CreateCell2("金额（万元）", 1, 4));
			headerTable.AddCell(o.CreateCell2("形成比例", 2, 1));
			headerTable.AddCell(o.CreateCell2("部门（采）", 2, 1));
			headerTable.AddCell(o.CreateCell2("核实单位（造）"));
			headerTable.AddCell(o.CreateCell2("其中已签"));
			headerTable.AddCell(o.CreateCell2("变更类文件"));
			headerTable.AddCell(o.CreateCell2("合同名称"));
			o.AddToCell2(headerTable, 1, 18);
			return pdfPTable;
		}

		/// <summary>
		/// 序时报表1——钢材类清单
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteGclqd1(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("序时报表1——钢材类清单", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "序时报表1——钢材类清单"), section);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("填报单位：");
			iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\u3000" + globalCache.strDwgcBH + "\u3000");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			// Data rows are written through pdfGenerate's cell calls, not added to table directly,
			// between creating the header and adding table to the section, so this order has to
			// stay.
			PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont("宋体", 9f);
			// Reset so numbering restarts at 1 for each report.
			iSeq = 1;
			// The children of the Document node are the cost-job entries that WriteSegments
			// matches against records by CostJobID.
			XmlNode nRoot = globalCache.ReadNode_Temp("Document");
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//RecordSet/Record/SegmentSet/Segment");
			foreach (XmlNode item in xmlNodeList)
			{
				XmlElement xmlElement = (XmlElement)item;
				if (xmlElement.GetAttribute("RowType") == "0")
				{
					WriteSegments(pdfGenerate, globalCache, item, nRoot);
				}
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>输出清单主体部分</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void WriteSegments(PDFGenerate o, GlobalCache s, XmlNode x, XmlNode y)
		{
			// Walks the direct child segments of x, with y supplying the cost-job entries; a child
			// that has sub-segments is recursed into, so rows come out depth first in document
			// order and only leaves write rows.
			XmlNodeList xmlNodeList = x.SelectNodes("SegmentSet/Segment");
			foreach (XmlNode item in xmlNodeList)
			{
				if (item.SelectNodes("SegmentSet/Segment").Count == 0)
				{
					XmlElement xmlElement = (XmlElement)item;
					// Leaves marked IsSummary "Y" produce no rows.
					if (!(xmlElement.GetAttribute("IsSummary") == "Y"))
					{
						string text = "";
						if (item.ParentNode != null)
						{
							XmlElement xmlElement2 = (XmlElement)item.ParentNode;
							// For a leaf whose IndexTable starts with FBFX, the parent's
							// IndexTable is put in front of the name shown in the second column.
							if (xmlElement.GetAttribute("IndexTable").StartsWith("FBFX"))
							{
								text = xmlElement2.GetAttribute("IndexTable");
							}
						}
						// d sums Money of records from the 相关文件 source and d2 sums all other
						// records, counting only records whose CostJobID matches a y child with
						// IsGroup "0"; each such matching child adds the amount again. An empty
						// Money counts as 0, while a non-numeric one makes Convert.ToDecimal
						// throw.
						decimal d = default(decimal);
						decimal d2 = default(decimal);
						foreach (XmlNode item2 in item.SelectNodes("RecordSet/Record"))
						{
							XmlElement xmlElement3 = (XmlElement)item2;
							foreach (XmlElement childNode in y.ChildNodes)
							{
								if (!(xmlElement3.GetAttribute("CostJobID") != childNode.GetAttribute("CostJobID")) && !(childNode.GetAttribute("IsGroup") != "0"))
								{
									if (xmlElement3.GetAttribute("HzSource") == "相关文件")
									{
										d += System.Convert.ToDecimal((!(xmlElement3.GetAttribute("Money") == "")) ? xmlElement3.GetAttribute("Money") : "0");
									}
									else
									{
										d2 += System.Convert.ToDecimal((!(xmlElement3.GetAttribute("Money") == "")) ? xmlElement3.GetAttribute("Money") : "0");
									}
								}
							}
						}
						// Example: YJAppCostMoney 1.005 and NJLotQty 2 sum to 3.005, which the
						// rounding in the sixteenth column shows as 3.01.
						decimal d3 = System.Convert.ToDecimal((xmlElement.GetAttribute("YJAppCostMoney") == "") ? "0" : xmlElement.GetAttribute("YJAppCostMoney"));
						decimal d4 = System.Convert.ToDecimal((xmlElement.GetAttribute("NJLotQty") == "") ? "0" : xmlElement.GetAttribute("NJLotQty"));
						// Summary row for the leaf, exactly 18 cells, one per column, as every row
						// written below also has, so cells stay aligned with the table's columns.
						o.AddToCell2((iSeq++).ToString());
						o.AddToCell2(text + xmlElement.GetAttribute("IndexTable"));
						o.AddToCell2_Left(xmlElement.GetAttribute("JLDW"));
						o.AddToCell2_Right("");
						o.AddToCell2_Right("");
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ZBSL")));
						o.AddToCell2("");
						o.AddToCell2("");
						o.AddToCell2("");
						// Rounded to two places away from zero: Money 12.345 plus an empty Money
						// gives 12.345, shown as 12.35.
						o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d, 2, System.MidpointRounding.AwayFromZero).ToString()));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d2, 2, System.MidpointRounding.AwayFromZero).ToString()));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("YNCJYJFYJE")));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("YNCJQSZEJE")));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("SegmentAmount")));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d3 + d4, 2, System.MidpointRounding.AwayFromZero).ToString()));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("NJCltb")));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Money")));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("QuerenRemark")));
						// One detail row for each record and each y child sharing its CostJobID,
						// with the layout chosen by the child's IsGroup and the record's Money.
						foreach (XmlNode item3 in item.SelectNodes("RecordSet/Record"))
						{
							XmlElement xmlElement4 = (XmlElement)item3;
							foreach (XmlElement childNode2 in y.ChildNodes)
							{
								if (xmlElement4.GetAttribute("CostJobID") != childNode2.GetAttribute("CostJobID"))
								{
									continue;
								}
								// IsGroup "0" with Money other than the string "0" (an empty Money
								// also lands here) fills amount columns four to six.
								if (!(childNode2.GetAttribute("IsGroup") != "0") && !(xmlElement4.GetAttribute("Money") == "0"))
								{
									o.AddToCell2((iSeq++).ToString());
									o.AddToCell2(childNode2.GetAttribute("CostJobName"));
									o.AddToCell2_Left(childNode2.GetAttribute("JLDW"));
									o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("HsQdBgjeRMB")));
									o.AddToCell2_Right(PDFGenerate.ConvertJE(childNode2.GetAttribute("ZBSL")));
									o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("Money")));
									o.AddToCell2("");
									o.AddToCell2("");
									o.AddToCell2("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
								}
								else if (childNode2.GetAttribute("IsGroup") == "0")
								{
									// Reached for IsGroup "0" with Money exactly "0"; the 相关文件
									// source fills columns seven to ten and twelve, while other
									// sources put Money only in columns eleven and twelve.
									o.AddToCell2((iSeq++).ToString());
									o.AddToCell2(childNode2.GetAttribute("CostJobName"));
									o.AddToCell2_Left(childNode2.GetAttribute("JLDW"));
									o.AddToCell2("");
									o.AddToCell2("");
									o.AddToCell2("");
									if (xmlElement4.GetAttribute("HzSource") == "相关文件")
									{
										o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("HsQdBgjeRMB")));
										o.AddToCell2(childNode2.GetAttribute("ZBSL"));
										o.AddToCell2_Right(PDFGenerate.ConvertJE(childNode2.GetAttribute("ZBSL")));
										o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("Money")));
										o.AddToCell2_Right("");
										o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("Money")));
									}
									else
									{
										o.AddToCell2_Right("");
										o.AddToCell2("");
										o.AddToCell2_Right("");
										o.AddToCell2_Right("");
										o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("Money")));
										o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("Money")));
									}
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
								}
								else if (childNode2.GetAttribute("IsGroup") == "1")
								{
									// Group entries show Money only in the thirteenth column; an
									// IsGroup value other than "0" or "1" writes no row.
									o.AddToCell2((iSeq++).ToString());
									o.AddToCell2(childNode2.GetAttribute("CostJobName"));
									o.AddToCell2_Left(childNode2.GetAttribute("JLDW"));
									o.AddToCell2("");
									o.AddToCell2("");
									o.AddToCell2("");
									o.AddToCell2_Right("");
									o.AddToCell2("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("Money")));
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
									o.AddToCell2_Right("");
								}
							}
						}
					}
					continue;
				}
				// Non-leaf segment: descend with the same cost-job node.
				WriteSegments(o, s, item, y);
			}
		}
	}
}
