/*
 * Renders the provisional-sum summary section: a title, the project name, and a six-column table
 * built from /sd/tJrg_sjb in the shared temp document. Each TableName of Type D becomes a block
 * with a bold heading row. Three parts follow under it, for category A, B and BH items whose
 * parent TableName's DWBH equals the block's 单位编号. Each part makes two passes over the same node
 * set. The first pass sums zhj so the subtotal row can be printed ahead of the items; the second
 * pass prints the item rows. The part subtotals feed one grand total, written in the closing 合计
 * row.
 */
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
	public class SummarySection
	{

		/// <summary>
		/// Builds the bold six-column header row. Every later row must supply exactly six cells, in
		/// call order, to stay aligned.
		/// </summary>
		static PdfPTable CreateJgjbTable(PDFGenerate o)
		{
			o.SetFont(ConstValue.KAITI, 9, Font.BOLD);
			float[] x = new float[] { 1f, 6f, 2f, 2f, 2f, 2f };
			PdfPTable pdfTable = o.CreatePDFTable(6, x);
			pdfTable.HeaderRows = 1;
			o.AddToCell2("序列");
			o.AddToCell2("工程量清单项目名称");
			o.AddToCell2("jldw");
			o.AddToCell2("其中：暂估价（万元）");
			o.AddToCell2("人工费（元）");
			o.AddToCell2("材料费（元）");
			return pdfTable;
		}
		public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			XmlNodeList xnlTotalItems;

			#region 标题

			Section sct = pdfGenerate.CreateSection("暂列金额汇总及明细表", 1, globalCache.chap);
			pdfGenerate.SetFont(ConstValue.KAITI, 18, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额汇总及明细表"), sct);

			pdfGenerate.SetFont(ConstValue.KAITI, 9);
			Phrase P1 = pdfGenerate.CreatePhrase("建设项目名称:");
			Chunk C1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(P1, C1), sct);

			#endregion

			#region Table

			PdfPTable pdfTable = CreateJgjbTable(pdfGenerate);

			#endregion

			#region 数据
			xnlTotalItems = globalCache.doc_temp.SelectNodes("/sd/tJrg_sjb/TableName[@Type!='B' and @Type!='BH']");//取得节点数据
            // Only TableName entries whose Type is D drive the loop. Each one yields a single
            // block of rows. If none match, the table holds just the header and a zero total.
            xnlTotalItems = globalCache.doc_temp.SelectNodes("/sd/tJrg_sjb/TableName[@Type='D']");//取得节点数据
            // Grand total across all blocks and all three categories.
            decimal total = 0;
			for (int i = 0; i < xnlTotalItems.Count; i++)//循环写入
			{
				XmlNode xn = xnlTotalItems[i];
				XmlElement xe = (XmlElement)xn;

				// '序号、表格类别，表格名，抬头、合计行
				pdfGenerate.SetFont(ConstValue.KAITI, 9, Font.BOLD);
				// Bold heading row for the block, with the table name in the second column and
				// blank cells elsewhere.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(xe.GetAttribute("表名"), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");

				// Subtotal and item rows below use regular weight.
				pdfGenerate.SetFont(ConstValue.KAITI, 9);

				decimal subtotal;
				decimal subtotal2;
				decimal subtotal3;

				subtotal = 0;

				// First pass over category A: sum zhj, with empty values counting as zero, so the
				// subtotal can be printed before the items it covers.
				foreach (XmlElement xe2 in globalCache.doc_temp.SelectNodes("/sd/tJrg_sjb/TableName[@DWBH='" + xe.GetAttribute("单位编号") + "']/Sbs/Sb[@sfyjj='₹']"))
				{
					if (xe2.GetAttribute("表格类别") == "A")
					{
						subtotal = subtotal + PdfWriterDialog.GlobalCache.ToDecimal((xe2.GetAttribute("zhj") == "") ? "0" : xe2.GetAttribute("zhj"));
					}
				}
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("分部小计", 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");

				// The subtotal is added to the grand total here, before the item pass runs. Later
				// additions to subtotal therefore do not reach the total.
				total = total + subtotal;
				// Two-place rounding away from zero: 1234.565 prints as 1234.57.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                subtotal2 = 0;
                subtotal3 = 0;


                // Second pass over the same node set: one row per category A item, showing xuh,
                // smsx, jldw, quantity, zgjt and zhj.
                foreach (XmlElement xe2 in globalCache.doc_temp.SelectNodes("/sd/tJrg_sjb/TableName[@DWBH='" + xe.GetAttribute("单位编号") + "']/Sbs/Sb[@sfyjj='₹']"))
                {
                    if (xe2.GetAttribute("表格类别") == "A")
                    {
                        pdfGenerate.AddToCell2(xe2.GetAttribute("xuh"));
                        pdfGenerate.AddToCell2_Left(xe2.GetAttribute("smsx"), 1, 1);
                        pdfGenerate.AddToCell2(xe2.GetAttribute("jldw"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("工程量")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("zgjt")), 1, 1);
                        subtotal = subtotal + PdfWriterDialog.GlobalCache.ToDecimal((xe2.GetAttribute("zhj") == "") ? "0" : xe2.GetAttribute("zhj"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("zhj")), 1, 1);
                    }
                }

                //其中措施项目
				foreach (XmlElement xe2 in globalCache.doc_temp.SelectNodes("/sd/tJrg_sjb/TableName[@DWBH='" + xe.GetAttribute("单位编号") + "']/Sbs/Sb[@sfyjj='₹']"))
                {
                    // Sums category B items the same way, for the 其中措施项目 row.
                    if (xe2.GetAttribute("表格类别") == "B")
                    {
                        subtotal2 = subtotal2 + PdfWriterDialog.GlobalCache.ToDecimal((xe2.GetAttribute("zhj") == "") ? "0" : xe2.GetAttribute("zhj"));
                    }
                }
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("其中措施项目", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // Example: with A summing to 100.5, B to 20 and no BH items, this block adds 120.5
                // to total.
                total = total + subtotal2;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                foreach (XmlElement xe2 in globalCache.doc_temp.SelectNodes("/sd/tJrg_sjb/TableName[@DWBH='" + xe.GetAttribute("单位编号") + "']/Sbs/Sb[@sfyjj='₹']"))
				{
					// Item rows for category B, in the same six-cell layout as category A.
					if (xe2.GetAttribute("表格类别") == "B")
					{
						pdfGenerate.AddToCell2(xe2.GetAttribute("xuh"));
						pdfGenerate.AddToCell2_Left(xe2.GetAttribute("smsx"), 1, 1);
						pdfGenerate.AddToCell2(xe2.GetAttribute("jldw"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("工程量")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("zgjt")), 1, 1);
						subtotal2 = subtotal2 + PdfWriterDialog.GlobalCache.ToDecimal((xe2.GetAttribute("zhj") == "") ? "0" : xe2.GetAttribute("zhj"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("zhj")), 1, 1);
					}
				}


				//其中其他项目
				foreach (XmlElement xe2 in globalCache.doc_temp.SelectNodes("/sd/tJrg_sjb/TableName[@DWBH='" + xe.GetAttribute("单位编号") + "']/Sbs/Sb[@sfyjj='₹']"))
				{
					// Category BH sum, for the 其中其他项目 row.
					if (xe2.GetAttribute("表格类别") == "BH")
					{
                        subtotal3 = subtotal3 + PdfWriterDialog.GlobalCache.ToDecimal((xe2.GetAttribute("zhj") == "") ? "0" : xe2.GetAttribute("zhj"));
					}
				}

                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("其中其他项目", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                total = total + subtotal3;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                foreach (XmlElement xe2 in globalCache.doc_temp.SelectNodes("/sd/tJrg_sjb/TableName[@DWBH='" + xe.GetAttribute("单位编号") + "']/Sbs/Sb[@sfyjj='₹']"))
				{
					// Item rows for category BH, completing the block.
					if (xe2.GetAttribute("表格类别") == "BH")
					{
						pdfGenerate.AddToCell2(xe2.GetAttribute("xuh"));
						pdfGenerate.AddToCell2_Left(xe2.GetAttribute("smsx"), 1, 1);
						pdfGenerate.AddToCell2(xe2.GetAttribute("jldw"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("工程量")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("zgjt")), 1, 1);
						subtotal3 = subtotal3 + PdfWriterDialog.GlobalCache.ToDecimal((xe2.GetAttribute("zhj") == "") ? "0" : xe2.GetAttribute("zhj"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe2.GetAttribute("zhj")), 1, 1);
					}
				}

			}
			// Closing row: a label in the second column and the rounded grand total in the sixth.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合         计");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table is attached to the section only once every block and the total row have
			// been written.
			pdfGenerate.AddInSection(pdfTable, sct);

			#endregion


			// Finishes the section with a page break. Any following section therefore starts on a
			// fresh page.
			pdfGenerate.NewSectionPage(sct);
		}
	}
}
