/*
 * Renders a PDF section of material price adjustments, with one block of table rows per TZJE
 * element in the cached template XML. WriteReport opens the section and a ten-column table, then
 * turns the ZYHZB summary XML into a DataSet that serves as the material lookup. It hands the
 * HJ_RCJZJ tree to WriteItems, which walks the tree depth-first. For each TZJE, WriteItems writes
 * three caption rows, the header from WriteHeader, one row per distinct material and a totals row.
 * The running total for the block is kept in the static HjAll.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{

	public class ConsumableReportWriter
	{
		/// <summary>
		/// One material row of a block. Entries are merged by ConsumableId, so Amount is the sum of
		/// SL times the parent JE over every occurrence of the same RCJ_ID.
		/// </summary>
		public class Entity_Zycl
		{
			public string ConsumableId
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}

			public string Code
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}

			public decimal Amount
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}

			public decimal Quantity
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}

			public string Name
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}

			public decimal UnitPrice
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}

			public decimal UnitCost
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}

			public string Unit
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}

			public string Category
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}
		}

		/// <summary>
		/// Holds one TZ_GZRC_ZYL element so that Matches can act as the predicate for List.Find.
		/// The test is an ordinal, case-sensitive string equality against the element's RCJ_ID
		/// attribute.
		/// </summary>
		private sealed class ItemMatcher
		{
			public XmlElement ItemElement;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(Entity_Zycl entity)
			{
				return entity.ConsumableId == ItemElement.GetAttribute("RCJ_ID");
			}
		}

		/// <summary>
		/// Running total of the current TZJE block. WriteItems resets it at the start of every
		/// block, so after a report it holds only the last block's total. Because it is static, all
		/// callers share it.
		/// </summary>
		public static decimal HjAll;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("20、人材机预算单价调整措施", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人材机预算单价调整措施"), section);
			// Relative widths of the ten columns. Every row that WriteItems and WriteHeader write
			// has to fill exactly ten columns for the table to stay aligned.
			float[] widths = new float[10]
			{
			1f,
			2f,
			3f,
			4f,
			2f,
			2f,
			2f,
			2f,
			2f,
			2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(10, widths);
			pdfGenerate.SetFont("宋体", 9f);
			// The TZJE check only decides whether any work is done. The rows themselves come from
			// the HJ_RCJZJ tree read below.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/TZGS_ROOT/TZJE");
			if (xmlNodeList != null && xmlNodeList.Count > 0)
			{
				// The ZYHZB node becomes the material lookup table. WriteItems reads its rcj_id,
				// mc, dw, jqj, hsscj, bm and lb columns for each material.
				DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("/TZGS_ROOT/ZYHZ_LB/ZYHZB").OuterXml);
				if (dataSet.Tables.Count > 0)
				{
					DataView defaultView = dataSet.Tables[0].DefaultView;
					XmlNode xmlNode = globalCache.ReadNode_Temp("/TZGS_ROOT/HJ_RCJZJ");
					ArrayList arrayList = new ArrayList();
					WriteItems(pdfGenerate, globalCache, arrayList, xmlNode, defaultView);
				}
			}
			// The table is added even when there is no TZJE node or no data table, which gives a
			// titled but empty section.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Writes the two-row header. Each cell with arguments 2, 1 fills both header rows, while
		/// the price cell with 1, 2 spans two columns. The last two calls fill the second row
		/// beneath that price cell, so both rows come to ten columns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f);
			pdfGenerate.AddToCell2("序号", 2, 1);
			pdfGenerate.AddToCell2("费用名称", 2, 1);
			pdfGenerate.AddToCell2("主要材料和工程设备名称", 2, 1);
			pdfGenerate.AddToCell2("单位", 2, 1);
			pdfGenerate.AddToCell2("用量(Kg或m3)", 2, 1);
			pdfGenerate.AddToCell2("调整金额(元)", 2, 1);
			pdfGenerate.AddToCell2("调整前材料单价(元)", 1, 2);
			pdfGenerate.AddToCell2("含税运费(元)", 2, 1);
			pdfGenerate.AddToCell2("含税金额(元)", 2, 1);
			pdfGenerate.AddToCell2("含税运费(元)");
			pdfGenerate.AddToCell2("含税金额(元)");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteItems(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList items, XmlNode node, DataView materials)
		{
			// Child HJ_RCJZJ nodes are handled first and recursively, so the blocks of nested
			// groups appear before this node's own TZJE blocks.
			XmlNodeList xmlNodeList = node.SelectNodes("HJ_RCJZJ");
			foreach (XmlNode item in xmlNodeList)
			{
				WriteItems(pdfGenerate, globalCache, items, item, materials);
			}
			XmlNodeList xmlNodeList2 = node.SelectNodes("TZJE");
			foreach (XmlNode item2 in xmlNodeList2)
			{
				HjAll = default(decimal);
				XmlElement xmlElement = (XmlElement)item2;
				// An empty JE counts as zero. Any other non-numeric text makes Convert throw a
				// FormatException.
				double results_double = Convert.ToDouble((xmlElement.GetAttribute("JE") == "") ? "0" : xmlElement.GetAttribute("JE"));
				pdfGenerate.SetFont("宋体", 9f);
				// Three caption rows follow, each split 6 + 4 to fill the ten columns.
				pdfGenerate.AddToCell2_NoBoard_Left("清单及定额措施项目：" + globalCache.strDwgcMC, 1, 6);
				pdfGenerate.AddToCell2_NoBoard_Left("（省略）", 1, 4);
				pdfGenerate.AddToCell2_NoBoard_Left("定额编号：" + xmlElement.GetAttribute("DEH_ID"), 1, 6);
				pdfGenerate.AddToCell2_NoBoard_Left("定额名称：" + xmlElement.GetAttribute("mc"), 1, 4);
				pdfGenerate.AddToCell2_NoBoard_Left("定额单位：" + xmlElement.GetAttribute("dw"), 1, 6);
				pdfGenerate.AddToCell2_NoBoard_Left("定额工日：" + PDFGenerate.ConvertJE(results_double.ToString()), 1, 4);
				WriteHeader(pdfGenerate);
				List<Entity_Zycl> list = new List<Entity_Zycl>();
				int num = 1;
				decimal d;
				d = default(decimal);
				XmlNodeList xmlNodeList3 = item2.SelectNodes("TZGZRCY");
				foreach (XmlNode item3 in xmlNodeList3)
				{
					XmlElement xmlElement2 = (XmlElement)item3;
					// d is this entry's JE, and it scales every SL value beneath it.
					d = Convert.ToDecimal((xmlElement2.GetAttribute("JE") == "") ? "0" : xmlElement2.GetAttribute("JE"));
					XmlNodeList xmlNodeList4 = xmlElement2.SelectNodes("TZ_GZRC_ZYL");
					if (xmlNodeList4 == null || xmlNodeList4.Count <= 0)
					{
						continue;
					}
					foreach (XmlNode item4 in xmlNodeList4)
					{
						ItemMatcher matcher = new ItemMatcher();
						matcher.ItemElement = (XmlElement)item4;
						// Single quotes are doubled so that an RCJ_ID containing one cannot break
						// the DataTable filter expression. Ids with no matching material row are
						// skipped.
						DataRow[] array = materials.Table.Select("rcj_id='" + matcher.ItemElement.GetAttribute("RCJ_ID").Replace("'", "''") + "'");
						if (array.Length == 0)
						{
							continue;
						}
						// Repeated RCJ_IDs within a block merge into one row. For example, SL 0.5
						// under JE 200 gives 100, and a later SL 0.2 under JE 100 adds 20, for an
						// Amount of 120.
						Entity_Zycl entity_Zycl = list.Find(matcher.Matches);
						if (entity_Zycl != null)
						{
							entity_Zycl.Amount += Convert.ToDecimal((matcher.ItemElement.GetAttribute("SL") == "") ? "0" : matcher.ItemElement.GetAttribute("SL")) * d;
							continue;
						}
						entity_Zycl = new Entity_Zycl();
						entity_Zycl.ConsumableId = matcher.ItemElement.GetAttribute("RCJ_ID");
						entity_Zycl.Amount = Convert.ToDecimal((matcher.ItemElement.GetAttribute("SL") == "") ? "0" : matcher.ItemElement.GetAttribute("SL")) * d;
						entity_Zycl.Name = array[0]["mc"].ToString();
						entity_Zycl.Unit = array[0]["dw"].ToString();
						entity_Zycl.UnitPrice = Convert.ToDecimal(array[0]["jqj"].ToString());
						entity_Zycl.UnitCost = Convert.ToDecimal(array[0]["hsscj"].ToString());
						entity_Zycl.Code = array[0]["bm"].ToString();
						entity_Zycl.Category = array[0]["lb"].ToString();
						list.Add(entity_Zycl);
					}
				}
				foreach (Entity_Zycl item5 in list)
				{
					// num restarts at 1 in each block. The amount is shown rounded to three
					// places, but the line cost is computed from the unrounded Amount.
					pdfGenerate.AddToCell2((num++).ToString());
					pdfGenerate.AddToCell2(item5.Code);
					pdfGenerate.AddToCell2_Left(item5.Name, 1, 1);
					pdfGenerate.AddToCell2(item5.Unit);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(item5.Amount, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item5.UnitPrice.ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item5.UnitCost.ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					// Amount 1.2345 with UnitCost 3.5 gives 4.32075, which is rounded away from
					// zero to 4.32 before it is written and summed.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(item5.UnitCost * item5.Amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					// Adding up the rounded line costs, rather than rounding the sum, keeps the
					// total consistent with the per-line figures.
					HjAll += Math.Round(item5.UnitCost * item5.Amount, 2, MidpointRounding.AwayFromZero);
				}
				// Totals row: one blank cell, the label spanning two columns, five blanks, the
				// total and one more blank, which makes ten columns.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("合计", 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2("");
			}
		}
	}
}
