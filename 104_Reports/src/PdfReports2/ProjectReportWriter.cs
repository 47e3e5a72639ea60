/*
 * Renders a bill-of-quantities pricing table into a PDF section from XML held in a GlobalCache,
 * with one eleven-column row per item and a final totals row. WriteReport resets the four static
 * totals and builds the header through CreateHeaderTable. It then walks the Sheet1 tree with the
 * recursive ViewDataTableHC and the flat Sheet3 list, and both walks add into the same static
 * totals that WriteReport prints at the end. An item with child 設備等性質編碼 elements gets its last
 * three figures computed from those children and is followed by one sub-row per child; an item
 * without them uses its own attributes. Jsfs equal to "0" selects one title and pair of cost
 * labels, and any other value selects the alternative.
 */
#pragma warning disable 1591

namespace PdfReports2
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Xml;
	using Alvorio.ZTB.Core;
	using PdfWriterDialog;
	using iTextSharp.text;
	using iTextSharp.text.pdf;

    public class ProjectReportWriter
    {
		/// <summary>
		/// Sum of each item's fix_price attribute, shown in the eighth column of the totals row;
		/// WriteReport sets it to zero just before the Sheet1 walk.
		/// </summary>
		public static decimal TotalAmount;
        /// <summary>
        /// Running sum for the ninth column (first cost column). It is static, so all calls share
        /// it, and it is only meaningful after a WriteReport run has reset and refilled it.
        /// </summary>
        public static decimal JafAll;
        /// <summary>
        /// Running sum for the tenth column, built the same way as JafAll from fix_price2 values.
        /// </summary>
        public static decimal Xxse;
        /// <summary>
        /// Running sum for the eleventh column, built the same way from fix_price3 values.
        /// </summary>
        public static decimal TotalTertiary;
		/// <summary>
		/// Builds the eleven-column table and writes its header row: six single label cells
		/// followed by a nested five-column table that holds the cost headings, so one header row
		/// covers all eleven columns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, string jsfs)
		{
			pdfGenerate.SetFont("微软雅黑", 9f);
			// Relative widths: the first six entries size the descriptive columns, and the last
			// five size the cost columns under the nested header.
			float[] fwidth = new float[] { 1f, 3f, 3f, 3f, 1f, 2f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable pdfTable = pdfGenerate.CreatePDFTable(11, fwidth);
			// iTextSharp repeats the first row at the top of each page the table breaks across.
			pdfTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("项 目 编 码");
            pdfGenerate.AddToCell2("名 称");
            pdfGenerate.AddToCell2("特 征 描 述");
            pdfGenerate.AddToCell2("工 程 内 容");
            pdfGenerate.AddToCell2("计 量 单 位");
            pdfGenerate.AddToCell2("工 程 数 量");
            // The five equal widths of the nested table line up with the last five entries of the
            // outer widths array.
            fwidth = new float[] { 2, 2, 2, 2, 2, };
            PdfPTable pdfTable2 = pdfGenerate.CreatePDFTable(fwidth);
            pdfTable2.AddCell(pdfGenerate.CreateCell2("综合单价(元)", 1, 5));
            pdfTable2.AddCell(pdfGenerate.CreateCell2("人 工 费", 2, 1));
            pdfTable2.AddCell(pdfGenerate.CreateCell2("材 料 费", 2, 1));
            pdfTable2.AddCell(pdfGenerate.CreateCell2("机 械 费", 1, 3));
            // With "0" the two cost labels are management fee and profit; otherwise they are the
            // two construction-measure fee labels. The body rows are the same in both cases.
            if (jsfs == "0")
            {
                pdfTable2.AddCell(pdfGenerate.CreateCell2("管 理 费"));
                pdfTable2.AddCell(pdfGenerate.CreateCell2("利 润"));
            }
            else
            {
                pdfTable2.AddCell(pdfGenerate.CreateCell2("施工技术措施费"));
                pdfTable2.AddCell(pdfGenerate.CreateCell2("施工组织措施费"));
            }
            pdfTable2.AddCell(pdfGenerate.CreateCell2("其 他"));
            // The nested table goes in as a single cell, using the same 1, 5 arguments as the 综合单价
            // heading that spans it.
            pdfGenerate.AddToCell2(pdfTable2, 1, 5);
            return pdfTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            // Totals must be cleared here because they are static and would otherwise carry over
            // from an earlier report.
            JafAll = 0.00M;
            Xxse = 0.00M;
            TotalTertiary = 0.00M;
            Section pdfSection = null;
            if (Jsfs == "0")
            {
                pdfSection = pdfGenerate.CreateSection("工程量清单单价标书（计划平台）", 1, globalCache.chap);
                pdfGenerate.SetFont("微软雅黑", 18f, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单计价表（综合单价形式）"), pdfSection);
            }
            else
            {
                pdfSection = pdfGenerate.CreateSection("施工组织设计措施费标书", 1, globalCache.chap);
                pdfGenerate.SetFont("微软雅黑", 18f, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "施工组织设计措施费计价表"), pdfSection);
            }
			// Body and table text use 9-point type after the 18-point title.
			pdfGenerate.SetFont("微软雅黑", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("工程");
            // The project name and the unit-project name are placed on two lines after the 工程
            // label.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + "\r\n" + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), pdfSection);

			// The rows below are added through pdfGenerate after this table is created. The table
			// is only placed in the section once the totals row is written.
			PdfPTable pdfTable = CreateHeaderTable(pdfGenerate, Jsfs);

			ArrayList arrayList = new ArrayList();
			// Sheet1 is walked recursively: TAB elements become group rows and DAT elements become
			// item rows.
			XmlNode xmlNode = globalCache.ReadNode_Temp("Datas/Group/Node[@NodeName=\"Sheet1\"]");
			TotalAmount = 0;
			ViewDataTableHC(pdfGenerate, globalCache, arrayList, xmlNode);
			xmlNode = globalCache.ReadNode_Temp("Datas/Group/Node[@NodeName=\"Sheet3\"]");
			// Sheet3 children are written flat with the same eight leading cells and cost logic as
			// a DAT item, but no group rows. Each child is cast to XmlElement, so non-element
			// children such as comments would throw.
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode2;
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute("pos_code"));
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute("item_name"));
				pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("cuta"), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("qdgcnrsm"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement2.GetAttribute("item_unit"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("item_qty")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("fix_price1")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("fix_price")), 1, 1);
				decimal num1 = 0;
				decimal num2 = 0;
				decimal num3 = 0;
				// An empty attribute counts as zero. Non-numeric text makes Convert.ToDecimal
				// throw a FormatException, and parsing follows the current culture.
				decimal num = Convert.ToDecimal((xmlElement2.GetAttribute("item_qty") == "") ? "0" : xmlElement2.GetAttribute("item_qty"));
				XmlNodeList xmlNodeList = xmlNode2.SelectNodes("設備等性質編碼");
				// With no child elements, the three cost cells and totals come straight from the
				// item's fix_price1, fix_price2 and fix_price3, added unrounded.
				if (xmlNodeList.Count == 0)
				{
					num1 = Convert.ToDecimal((xmlElement2.GetAttribute("fix_price1") == "") ? "0" : xmlElement2.GetAttribute("fix_price1"));
					num2 = Convert.ToDecimal((xmlElement2.GetAttribute("fix_price2") == "") ? "0" : xmlElement2.GetAttribute("fix_price2"));
					num3 = Convert.ToDecimal((xmlElement2.GetAttribute("fix_price3") == "") ? "0" : xmlElement2.GetAttribute("fix_price3"));
					JafAll += num1;
					Xxse += num2;
					TotalTertiary += num3;
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("fix_price1")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("fix_price2")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("fix_price3")), 1, 1);
				}
				else
				{
					foreach (XmlNode xmlNode3 in xmlNodeList)
					{
						XmlElement xmlElement3 = (XmlElement)xmlNode3;
						decimal num4 = Convert.ToDecimal((xmlElement3.GetAttribute("rgdj") == "") ? "0" : xmlElement3.GetAttribute("rgdj"));
						decimal num5 = Convert.ToDecimal((xmlElement3.GetAttribute("cldj") == "") ? "0" : xmlElement3.GetAttribute("cldj"));
						decimal num6 = Convert.ToDecimal((xmlElement3.GetAttribute("glf") == "") ? "0" : xmlElement3.GetAttribute("glf"));
						decimal num7 = Convert.ToDecimal((xmlElement3.GetAttribute("lr") == "") ? "0" : xmlElement3.GetAttribute("lr"));
						// A child's unit price is the sum of rgdj, cldj, glf and lr, rounded to
						// two places before it is multiplied by sl. For example, 1.234 + 2 + 0 + 0
						// gives 3.23, and with sl 3 that contributes 9.69.
						decimal num8 = Math.Round(num4 + num5 + num6 + num7, 2, MidpointRounding.AwayFromZero);
						decimal num9 = Convert.ToDecimal((xmlElement3.GetAttribute("fix_price2") == "") ? "0" : xmlElement3.GetAttribute("fix_price2"));
						decimal num10 = Convert.ToDecimal((xmlElement3.GetAttribute("fix_price3") == "") ? "0" : xmlElement3.GetAttribute("fix_price3"));
						decimal num11 = Convert.ToDecimal((xmlElement3.GetAttribute("sl") == "") ? "0" : xmlElement3.GetAttribute("sl"));
						num1 += num8 * num11;
						num2 += num9 * num11;
						num3 += num10 * num11;
					}
					// Products are summed across children first and rounded once. For example, two
					// children with fix_price2 1.115 and sl 1 give 2.23 here, while each sub-row
					// shows 1.12.
					JafAll += Math.Round(num1, 2, MidpointRounding.AwayFromZero);
					Xxse += Math.Round(num2, 2, MidpointRounding.AwayFromZero);
					TotalTertiary += Math.Round(num3, 2, MidpointRounding.AwayFromZero);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
				// Added in both branches, so TotalAmount includes every item whether or not it has
				// children.
				TotalAmount += Convert.ToDecimal((xmlElement2.GetAttribute("fix_price") == "") ? "0" : xmlElement2.GetAttribute("fix_price"));
				// One sub-row per child follows the item row. Its eighth column shows the child's
				// cldj and its ninth shows the child's own fix_price.
				foreach (XmlNode xmlNode4 in xmlNode2.SelectNodes("設備等性質編碼"))
				{
					XmlElement xmlElement4 = (XmlElement)xmlNode4;
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2(xmlElement4.GetAttribute("items02"));
					pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute("cuta"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2(xmlElement4.GetAttribute("sl_unit"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("sl")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("cldj")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("fix_price")), 1, 1);
					// The sub-row quantity comes from the child's sl attribute and overwrites the
					// item quantity read earlier.
					num = Convert.ToDecimal((xmlElement4.GetAttribute("sl") == "") ? "0" : xmlElement4.GetAttribute("sl"));
					decimal num12 = Convert.ToDecimal((xmlElement4.GetAttribute("rgdj") == "") ? "0" : xmlElement4.GetAttribute("rgdj"));
					decimal num13 = Convert.ToDecimal((xmlElement4.GetAttribute("cldj") == "") ? "0" : xmlElement4.GetAttribute("cldj"));
					decimal num14 = Convert.ToDecimal((xmlElement4.GetAttribute("glf") == "") ? "0" : xmlElement4.GetAttribute("glf"));
					decimal num15 = Convert.ToDecimal((xmlElement4.GetAttribute("lr") == "") ? "0" : xmlElement4.GetAttribute("lr"));
					decimal num16 = Math.Round(num12 + num13 + num14 + num15, 2, MidpointRounding.AwayFromZero);
					decimal num17 = Convert.ToDecimal((xmlElement4.GetAttribute("fix_price2") == "") ? "0" : xmlElement4.GetAttribute("fix_price2"));
					decimal num18 = Convert.ToDecimal((xmlElement4.GetAttribute("fix_price3") == "") ? "0" : xmlElement4.GetAttribute("fix_price3"));
					// Each sub-row rounds its own product, so the sub-rows need not sum to the
					// item's rounded-after-sum figures to the cent.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num16 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num17 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num18 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
            }
            // The label spans the first seven columns, so the four totals fall under columns eight
            // to eleven.
            pdfGenerate.AddToCell2("合 计", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JafAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Xxse, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalTertiary, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table enters the section only after every row, including the totals, has been
            // written.
            pdfGenerate.AddInSection(pdfTable, pdfSection);
			// Moves to a new page after the section so the next report starts fresh.
			pdfGenerate.NewSectionPage(pdfSection);
		}
		/// <summary>
		/// Writes one row per child of the given node and recurses into TAB children so nested
		/// groups appear in document order. DAT rows add to the static totals, so WriteReport's
		/// reset must come first. Children with other names are skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ViewDataTableHC(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList arrayList, XmlNode xmlNode)
		{
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				// A group row is also eleven cells: a blank cell, pos_code, cuta spanning two
				// columns, three blanks, the group's hj in column eight and three blanks. Its hj
				// is not added to any total.
				if (xmlNode2.LocalName == "TAB")
				{
					XmlElement xmlElement2 = (XmlElement)xmlNode2;
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute("pos_code"));
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("cuta"), 1, 2);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("hj")), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					// The group's own children follow immediately below its row, and nesting depth
					// follows the XML.
					ViewDataTableHC(pdfGenerate, globalCache, arrayList, xmlNode2);
				}
				else if (xmlNode2.LocalName == "DAT")
				{
					// Item rows use the same layout and arithmetic as the Sheet3 rows in
					// WriteReport.
					XmlElement xmlElement3 = (XmlElement)xmlNode2;
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute("pos_code"));
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute("item_name"));
					pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("cuta"), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("qdgcnrsm"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute("item_unit"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("item_qty")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("fix_price1")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("fix_price")), 1, 1);
					decimal num = 0;
					decimal num2 = 0;
					decimal num3 = 0;
					decimal fix_price = Convert.ToDecimal((xmlElement3.GetAttribute("item_qty") == "") ? "0" : xmlElement3.GetAttribute("item_qty"));
					XmlNodeList xmlNodeList = xmlNode2.SelectNodes("設備等性質編碼");
					// Without child elements the item's own three cost attributes are used and
					// added unrounded.
					if (xmlNodeList.Count == 0)
					{
						num = Convert.ToDecimal((xmlElement3.GetAttribute("fix_price1") == "") ? "0" : xmlElement3.GetAttribute("fix_price1"));
						num2 = Convert.ToDecimal((xmlElement3.GetAttribute("fix_price2") == "") ? "0" : xmlElement3.GetAttribute("fix_price2"));
						num3 = Convert.ToDecimal((xmlElement3.GetAttribute("fix_price3") == "") ? "0" : xmlElement3.GetAttribute("fix_price3"));
						JafAll += num;
						Xxse += num2;
						TotalTertiary += num3;
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("fix_price1")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("fix_price2")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("fix_price3")), 1, 1);
					}
					else
					{
						foreach (XmlNode xmlNode3 in xmlNodeList)
						{
							XmlElement xmlElement4 = (XmlElement)xmlNode3;
							decimal num4 = Convert.ToDecimal((xmlElement4.GetAttribute("rgdj") == "") ? "0" : xmlElement4.GetAttribute("rgdj"));
							decimal num5 = Convert.ToDecimal((xmlElement4.GetAttribute("cldj") == "") ? "0" : xmlElement4.GetAttribute("cldj"));
							decimal num6 = Convert.ToDecimal((xmlElement4.GetAttribute("glf") == "") ? "0" : xmlElement4.GetAttribute("glf"));
							decimal num7 = Convert.ToDecimal((xmlElement4.GetAttribute("lr") == "") ? "0" : xmlElement4.GetAttribute("lr"));
							// The four unit components are rounded together before the
							// multiplication, as in the Sheet3 branch.
							decimal num8 = Math.Round(num4 + num5 + num6 + num7, 2, MidpointRounding.AwayFromZero);
							decimal num9 = Convert.ToDecimal((xmlElement4.GetAttribute("fix_price2") == "") ? "0" : xmlElement4.GetAttribute("fix_price2"));
							decimal num10 = Convert.ToDecimal((xmlElement4.GetAttribute("fix_price3") == "") ? "0" : xmlElement4.GetAttribute("fix_price3"));
							decimal num11 = Convert.ToDecimal((xmlElement4.GetAttribute("sl") == "") ? "0" : xmlElement4.GetAttribute("sl"));
							num += num8 * num11;
							num2 += num9 * num11;
							num3 += num10 * num11;
						}
						// Each sum is rounded once after all children are added, and that same
						// rounded value is both accumulated and displayed.
						JafAll += Math.Round(num, 2, MidpointRounding.AwayFromZero);
						Xxse += Math.Round(num2, 2, MidpointRounding.AwayFromZero);
						TotalTertiary += Math.Round(num3, 2, MidpointRounding.AwayFromZero);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					}
					
					TotalAmount += Convert.ToDecimal((xmlElement3.GetAttribute("fix_price") == "") ? "0" : xmlElement3.GetAttribute("fix_price"));
					// Sub-rows repeat the child data under the item. Their three cost cells are
					// rounded per child and do not change any total.
					foreach (XmlNode xmlNode4 in xmlNode2.SelectNodes("設備等性質編碼"))
					{
						XmlElement xmlElement5 = (XmlElement)xmlNode4;
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2(xmlElement5.GetAttribute("items02"));
						pdfGenerate.AddToCell2_Left(xmlElement5.GetAttribute("cuta"), 1, 1);
						pdfGenerate.AddToCell2_Left("", 1, 1);
						pdfGenerate.AddToCell2(xmlElement5.GetAttribute("sl_unit"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("sl")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("cldj")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute("fix_price")), 1, 1);
						// Despite its name, this variable holds the child's sl quantity here and
						// multiplies each sub-row cost.
						fix_price = Convert.ToDecimal((xmlElement5.GetAttribute("sl") == "") ? "0" : xmlElement5.GetAttribute("sl"));
						decimal num12 = Convert.ToDecimal((xmlElement5.GetAttribute("rgdj") == "") ? "0" : xmlElement5.GetAttribute("rgdj"));
						decimal num13 = Convert.ToDecimal((xmlElement5.GetAttribute("cldj") == "") ? "0" : xmlElement5.GetAttribute("cldj"));
						decimal num14 = Convert.ToDecimal((xmlElement5.GetAttribute("glf") == "") ? "0" : xmlElement5.GetAttribute("glf"));
						decimal num15 = Convert.ToDecimal((xmlElement5.GetAttribute("lr") == "") ? "0" : xmlElement5.GetAttribute("lr"));
						decimal num16 = Math.Round(num12 + num13 + num14 + num15, 2, MidpointRounding.AwayFromZero);
						decimal num17 = Convert.ToDecimal((xmlElement5.GetAttribute("fix_price2") == "") ? "0" : xmlElement5.GetAttribute("fix_price2"));
						decimal num18 = Convert.ToDecimal((xmlElement5.GetAttribute("fix_price3") == "") ? "0" : xmlElement5.GetAttribute("fix_price3"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num16 * fix_price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num17 * fix_price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num18 * fix_price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					}
				}
			}
		}
	}
}
#pragma warning restore 1591
