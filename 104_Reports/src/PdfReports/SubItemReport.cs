/*
 * Builds one PDF section holding a ten-column priced table from two XML trees read through
 * globalCache. WriteFbfx drives it: CreateItemTable builds the header, and CollectRows flattens
 * the first tree into item rows, which are printed with per-group subtotals. SumCompositeTotal
 * then walks the second tree to total it, and WriteMeasureRows walks it again to print its rows.
 * The running sums and the row number shared by both kinds of row live in public static fields,
 * which the walks add to and WriteFbfx clears near its end, so calls must not run at the same
 * time. Every row written must fill exactly ten columns.
 */
namespace PdfReports {
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using System;
	using System.Collections;
	using System.Data;
	using System.Runtime.CompilerServices;
	using System.Xml;
	using Alvorio.ZTB.Core;
	using ElvaLio;
	
	public class SubItemReport {
		/// <summary>
		/// 定义工程量清单明细表表格，返回生成的表格对象
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateItemTable(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache) {
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 9);
			// Ten relative widths, one per column. Every row added later must use cells whose
			// column spans sum to ten, or later cells shift into the wrong columns.
			float[] widths = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
			// The nested grid below belongs to this one header row, so the whole grid repeats as
			// the header.
			table.HeaderRows = 1;//设置表头(标题).以下是标题描述
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(854));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(1108));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(862));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(10584));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(10716));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(10600));
			// The last four columns get a nested four-column header, with spans read as (rows,
			// columns): one cell across all four, two cells two rows tall, one cell two wide, then
			// two single cells beneath that one, giving three header lines.
			widths = new float[] { 2f, 2f, 2f, 2f };
			PdfPTable tb = pdfGenerate.CreatePDFTable(widths);
			tb.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.GetString(10610), 1, 4));
			tb.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.GetString(10628), 2, 1));
			tb.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.GetString(5244), 2, 1));
			tb.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.GetString(10730), 1, 2));
			tb.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.GetString(10738)));
			tb.AddCell(pdfGenerate.CreateCell2(Localization.StringTable.GetString(10748)));
			// The nested table fills one cell spanning four columns, so six plain cells plus four
			// complete the header row.
			pdfGenerate.AddToCell2(tb, 1, 4);
			return table;
		}
		
		/// <summary>
		/// Sequence number for the first column, shared by item rows and measure rows so that
		/// numbering runs on from one kind to the other.
		/// </summary>
		public static int RowCounter = 1;
		/// <summary>
		/// Sums of the measure rows, added to by WriteMeasureRows and printed in its closing
		/// subtotal row.
		/// </summary>
		public static decimal SectionTotal = 0;
		public static decimal SectionLaborTotal = 0;
		public static decimal SectionProvisionalTotal = 0;
		/// <summary>
		/// Sums over both item rows and measure rows, printed in the last table row.
		/// </summary>
		public static decimal GrandTotal = 0;
		public static decimal GrandProvisionalTotal = 0;
		public static decimal GrandLaborTotal = 0;
		/// <summary>
		/// Filled by SumCompositeTotal before the measure rows are printed, because its row appears
		/// above them.
		/// </summary>
		public static decimal CompositeItemTotal = 0;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache) {
			Section section = pdfGenerate.CreateSection(Localization.StringTable.GetString(10762), 1, globalCache.chap);
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 18, 1);//设置标题字体18号
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Localization.StringTable.GetString(10762)), section);
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 9);//设置新的字体9号
			Phrase phrase = pdfGenerate.CreatePhrase(Localization.StringTable.GetString(926));
			Chunk body = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Localization.StringTable.GetString(7136) + globalCache.strDwgcBH + Localization.StringTable.GetString(7142));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, body), section);
			// The table is only attached to the section at the end; the AddToCell2 calls in
			// between take no table argument and fill cells in order after the header.
			PdfPTable table = CreateItemTable(pdfGenerate, globalCache);
			XmlNode xn = globalCache.ReadNode_Temp(Localization.StringTable.GetString(10804));
			ArrayList al = new ArrayList();
			// CollectRows orders rows depth first, so every row of one outer group sits next to
			// the others and each group change below happens once.
			CollectRows(al, xn);
			// df, dg and dh are the current group's subtotals for the last three amount columns, b
			// marks an open group, and xn1 is the previous row's group.
			decimal df = 0;
			decimal dg = 0;
			decimal dh = 0;
			bool b = false;
			XmlNode xn1 = null;
			foreach (XmlNode xn2 in al) {
				XmlNode xn3 = null;
				// A row's group is its grandparent when both parent and grandparent are group
				// nodes, otherwise its parent if that is one, otherwise null. Rows under A/B and
				// rows directly under A both fall in group A.
				if (xn2.ParentNode != null && xn2.ParentNode.Name == Localization.StringTable.GetString(10830)) {
					if (xn2.ParentNode.ParentNode != null && xn2.ParentNode.ParentNode.Name == Localization.StringTable.GetString(10830)) {
						xn3 = xn2.ParentNode.ParentNode;
					} else {
						xn3 = xn2.ParentNode;
					}
				} else {
					xn3 = null;
				}
				// Reference comparison, so a header and subtotal appear only when the group
				// differs from the previous row's; two nulls compare equal, so runs of ungrouped
				// rows trigger nothing.
				if (!Object.ReferenceEquals(xn1, xn3)) {
					xn1 = xn3;
					// b is true while a group is open. Any change of group, to the next group or to
					// rows outside any group, first closes it with its subtotal; before the first
					// group b is false, so no empty subtotal appears above it.
					if (b) {
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(Localization.StringTable.GetString(10842), 1, 2);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						// Amounts are rounded to two places away from zero: a subtotal of 10.005 +
						// 5 = 15.005 prints as 15.01, where banker's rounding would give 15.00.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(df, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(Math.Round(dg, 2, MidpointRounding.AwayFromZero).ToString()));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						df = 0;
						dg = 0;
						dh = 0;
						b = false;
					}
					// Group header row: code, a name spanning two columns, and the group's own
					// amount in the sixth column, ten columns in all.
					if (xn1 != null) {
						pdfGenerate.AddToCell2("");
						// The Attributes indexer returns null for a missing attribute, so a group
						// node lacking it throws NullReferenceException here.
						pdfGenerate.AddToCell2(xn1.Attributes[Localization.StringTable.GetString(10438)].Value);
						pdfGenerate.AddToCell2_Left(xn1.Attributes[Localization.StringTable.GetString(1476)].Value, 1, 2);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(xn1.Attributes[Localization.StringTable.GetString(11726)].Value));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						b = true;
					}
				}
				
				XmlElement xe1 = (XmlElement)xn2;
				// Each row needs both child nodes; a missing one leaves the cast element null, and
				// the GetAttribute calls below then throw.
				XmlNode xn11 = xn2.SelectSingleNode(Localization.StringTable.GetString(15428));
				XmlNode xn12 = xn2.SelectSingleNode(Localization.StringTable.GetString(15458));
				XmlElement zgjEle = (XmlElement)xn12;
				XmlElement rgfEle = (XmlElement)xn11;
				// Post-increment prints the current number before advancing it, so the first row
				// shows 1.
				pdfGenerate.AddToCell2((RowCounter++).ToString());
				pdfGenerate.AddToCell2(xe1.GetAttribute(Localization.StringTable.GetString(1108)));
				pdfGenerate.AddToCell2_Left(xe1.GetAttribute(Localization.StringTable.GetString(862)), 1, 1);
				pdfGenerate.AddToCell2_Left(xe1.GetAttribute(Localization.StringTable.GetString(10854)), 1, 1);
				pdfGenerate.AddToCell2(xe1.GetAttribute(Localization.StringTable.GetString(1120)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(Localization.StringTable.GetString(10600))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(Localization.StringTable.GetString(10628))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(Localization.StringTable.GetString(13072))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zgjEle.GetAttribute(Localization.StringTable.GetString(11726)) == Localization.StringTable.GetString(2786) ? "" : zgjEle.GetAttribute(Localization.StringTable.GetString(11726))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rgfEle.GetAttribute(Localization.StringTable.GetString(11726))), 1, 1);
				// GetAttribute returns an empty string for a missing attribute, and decimal.Parse
				// uses the current culture, so an empty or differently formatted amount throws
				// FormatException and stops the report.
				df += decimal.Parse(xe1.GetAttribute(Localization.StringTable.GetString(13072)));
				dg += decimal.Parse(zgjEle.GetAttribute(Localization.StringTable.GetString(11726)));
				dh += decimal.Parse(rgfEle.GetAttribute(Localization.StringTable.GetString(11726)));
				
				// Each amount goes into both the group subtotal and the grand total; group sums
				// are cleared at each group change, grand sums only at the end.
				GrandTotal += decimal.Parse(xe1.GetAttribute(Localization.StringTable.GetString(13072)));
				GrandProvisionalTotal += decimal.Parse(zgjEle.GetAttribute(Localization.StringTable.GetString(11726)));
				GrandLaborTotal += decimal.Parse(rgfEle.GetAttribute(Localization.StringTable.GetString(11726)));
			}
			//最后一项的小计
			if (xn1 != null) {
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(Localization.StringTable.GetString(10842), 1, 2);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(df, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			}
			XmlNode xn4 = globalCache.ReadNode_Temp(Localization.StringTable.GetString(10404));
			// The sum must be ready before its row, which comes ahead of the measure rows it
			// covers. It uses the same selection and filter as WriteMeasureRows, so before
			// rounding it equals the SectionTotal printed later.
			SumCompositeTotal(globalCache, xn4);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// This row spans 2+2+3+1+2 = 10 columns.
			pdfGenerate.AddToCell2_Left(Localization.StringTable.GetString(10866), 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(CompositeItemTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Cleared at once so the next call's sum starts from zero.
			CompositeItemTotal = 0;
			ArrayList al1 = new ArrayList();
			// Prints the measure rows, fills the Section sums and adds to the Grand sums.
			WriteMeasureRows(pdfGenerate, globalCache, al1, xn4);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Subtotal row for the measure rows alone.
			pdfGenerate.AddToCell2_Left(Localization.StringTable.GetString(10842), 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SectionTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SectionProvisionalTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SectionLaborTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The label spans seven columns, which leaves the three grand totals under the amount
			// columns.
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(3726), 1, 7);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(GrandTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(GrandProvisionalTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(GrandLaborTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The static sums and the row number are reset only here. An exception earlier in the
			// method leaves them holding values that the next call adds to.
			SectionTotal = 0;
			SectionLaborTotal = 0;
			SectionProvisionalTotal = 0;
			RowCounter = 1;
			GrandTotal = 0;
			GrandLaborTotal = 0;
			GrandProvisionalTotal = 0;
			// The finished table joins the section only after every row is in.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
		
		/// <summary>
		/// 递归取所有行数据
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CollectRows(ArrayList rows,  XmlNode node) {
			// Child groups are walked before this node's own rows. For group A holding group B and
			// row r1, the list becomes B's rows, then r1.
			foreach (XmlNode xn in node.SelectNodes(Localization.StringTable.GetString(10830))) {
				CollectRows(rows, xn);
			}
			foreach (XmlNode xn in node.SelectNodes(Localization.StringTable.GetString(10878))) {
				rows.Add(xn);
			}
		}
		
		/// <summary>
		/// 构造工程量清单
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteMeasureRows(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList rows, XmlNode node) {
			// Same depth-first order as CollectRows: child nodes first, then this node's own rows.
			foreach (XmlNode xn in node.SelectNodes(Localization.StringTable.GetString(10426))) {
				WriteMeasureRows(pdfGenerate, globalCache, rows, xn);
			}
			foreach (XmlNode xn in node.SelectNodes(Localization.StringTable.GetString(10482))) {
				// Only rows whose attribute equals the given value are printed and summed; a row
				// missing the attribute throws NullReferenceException.
				if (xn.Attributes[Localization.StringTable.GetString(10498)].Value == Localization.StringTable.GetString(10900)) {
					XmlElement xe1 = (XmlElement)xn;
					XmlNode xn1 = xn.SelectSingleNode(Localization.StringTable.GetString(15428));
					XmlNode xn2 = xn.SelectSingleNode(Localization.StringTable.GetString(15458));
					XmlElement zgjEle = (XmlElement)xn1;
					XmlElement rgfEle = (XmlElement)xn2;
					// Continues the numbering left by the item rows.
					pdfGenerate.AddToCell2((RowCounter++).ToString());
					pdfGenerate.AddToCell2(xe1.GetAttribute(Localization.StringTable.GetString(10438)));
					pdfGenerate.AddToCell2_Left(xe1.GetAttribute(Localization.StringTable.GetString(1476)), 1, 1);
					pdfGenerate.AddToCell2_Left(xe1.GetAttribute(Localization.StringTable.GetString(10854)), 1, 1);
					pdfGenerate.AddToCell2(xe1.GetAttribute(Localization.StringTable.GetString(1120)));
					pdfGenerate.AddToCell2_Right(xe1.GetAttribute(Localization.StringTable.GetString(10600)), 1, 1);
					pdfGenerate.AddToCell2_Right(xe1.GetAttribute(Localization.StringTable.GetString(10628)), 1, 1);
					pdfGenerate.AddToCell2_Right(xe1.GetAttribute(Localization.StringTable.GetString(13072)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rgfEle.GetAttribute(Localization.StringTable.GetString(11726)) == Localization.StringTable.GetString(2786) ? "" : rgfEle.GetAttribute(Localization.StringTable.GetString(11726))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zgjEle.GetAttribute(Localization.StringTable.GetString(11726))), 1, 1);
					// Each amount goes into the Section sums and the Grand sums alike.
					SectionTotal += decimal.Parse(xe1.GetAttribute(Localization.StringTable.GetString(13072)));
					SectionProvisionalTotal += decimal.Parse(rgfEle.GetAttribute(Localization.StringTable.GetString(11726)));
					SectionLaborTotal += decimal.Parse(zgjEle.GetAttribute(Localization.StringTable.GetString(11726)));
					GrandTotal += decimal.Parse(xe1.GetAttribute(Localization.StringTable.GetString(13072)));
					GrandProvisionalTotal += decimal.Parse(rgfEle.GetAttribute(Localization.StringTable.GetString(11726)));
					GrandLaborTotal += decimal.Parse(zgjEle.GetAttribute(Localization.StringTable.GetString(11726)));
				}
			}
		}
		
		/// <summary>
		/// 设置单项工程量清单综合合价
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SumCompositeTotal(ElvaLio.GlobalCache globalCache, XmlNode node) {
			// Walks in the same order and with the same filter as WriteMeasureRows but only sums,
			// so the total exists before those rows are printed.
			foreach (XmlNode xn in node.SelectNodes(Localization.StringTable.GetString(10426))) {
				SumCompositeTotal(globalCache, xn);
			}
			foreach (XmlNode xn in node.SelectNodes(Localization.StringTable.GetString(10482))) {
				if (xn.Attributes[Localization.StringTable.GetString(10498)].Value == Localization.StringTable.GetString(10900)) {
					XmlElement xe = (XmlElement)xn;
					// Adds to a static field instead of returning a value, so the caller must
					// clear it after use.
					CompositeItemTotal += decimal.Parse(xe.GetAttribute(Localization.StringTable.GetString(13072)));
				}
			}
		}
	}
}
