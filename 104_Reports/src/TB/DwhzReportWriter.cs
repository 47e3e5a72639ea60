/*
 * Builds the cost summary chapter: a heading, the project name, and a five-column table with one
 * row per unit node, one sub-row per child of that unit, and a closing total row. Each unit row
 * sums the type-1 entries at any depth below the unit. Each sub-row reads only the direct children
 * of its child node. Only the unit sums feed the grand totals. Cells are streamed through
 * pdfGenerate, so each row must supply exactly five cells.
 */
using System;
using System.Xml;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace TB
{
	/*============================================================
   '功能说明:      分部分项工程和措施项目费用汇总表
  '============================================================*/

	public class DwhzReportWriter
	{
        /// <summary>
        /// The five relative widths {1,5,3,3,3} match the three single header cells plus the two
        /// sub-columns of the nested "其中" table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateDWHZ_TitlePDFTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("明细", 9, 1);

			float[] widths ;

			widths = new float[] { 1f, 5f, 3f, 3f, 3f };
            iTextSharp.text.pdf.PdfPTable table01 = pdfGenerate.CreatePDFTable(5, widths);

			table01.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程内容");
            pdfGenerate.AddToCell2("合价");

			widths = new float[] { 3f, 3f };
            iTextSharp.text.pdf.PdfPTable table02 = pdfGenerate.CreatePDFTable(widths);
            table02.AddCell(pdfGenerate.CreateCell2("其中", 1, 2));
            table02.AddCell(pdfGenerate.CreateCell2("暂估价"));
            table02.AddCell(pdfGenerate.CreateCell2("安全生产措施费"));
            pdfGenerate.AddToCell2(table02, 1, 2);

			return table01;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void  WriteDwhz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			iTextSharp.text.Chapter tempChap = pdfGenerate.CreateChapter("单位工程费用汇总（招标人）");

			pdfGenerate.SetFont("明细", 18, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单位工程费用汇总（招标人）"), tempChap);

			pdfGenerate.SetFont("明细", 9);
            iTextSharp.text.Phrase ph1 = pdfGenerate.CreatePhrase("工程名称：");
            iTextSharp.text.Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph1, ck1), tempChap);

            iTextSharp.text.pdf.PdfPTable tempTable1 = CreateDWHZ_TitlePDFTable(pdfGenerate);

			pdfGenerate.SetFont("明细", 9);

			decimal dm1 = 0;
			decimal dm2 = 0;
			decimal dm3 = 0;
			int iLoop = 1;

            // The predicate applies to the whole parenthesized union. It drops only the single
            // last node of both types combined, in document order, not the last node of each type.
            XmlNodeList nlDanWei = globalCache.ReadNodes("("+
                                                          "//FLGCLB[@type='1' and @cate='总价包幅' and @item7='3']|"+
                                                          "//FLGCLB[@type='2' and @cate='总价包幅' and @item7='3']" +
                                                          ")[position()<last()]");
			XmlElement xe1;
			decimal dm1_1;
			decimal dm2_1;
			decimal dm3_1;

			foreach (XmlNode nd1 in nlDanWei)
			{
				xe1 = (XmlElement)nd1;

				// These are reset for each unit so that a unit row shows only its own descendants.
				dm1_1 = 0; dm2_1 = 0; dm3_1 = 0;

				// A path starting with .// selects only descendants of the current unit node.
				foreach (XmlNode nd2 in nd1.SelectNodes(".//FLGCLB[@type='1']"))
				{
					XmlElement xe2 = (XmlElement)nd2;
					// An empty rate counts as 0, and any other non-numeric text makes
					// Convert.ToDecimal throw. The 工料机 sum goes to 合价, the 总价人工费 sum to the 暂估价
					// column, and the 总价安措费 sum to the last column.
					if (xe2.GetAttribute("cate") == "工料机")
					{
						dm1_1 += Convert.ToDecimal(xe2.GetAttribute("rate") == "" ? "0" : xe2.GetAttribute("rate"));
					}
					else if (xe2.GetAttribute("cate") == "总价人工费")
						dm2_1 += Convert.ToDecimal(xe2.GetAttribute("rate") == "" ? "0" : xe2.GetAttribute("rate"));
					else if (xe2.GetAttribute("cate") == "总价安措费")
						dm3_1 += Convert.ToDecimal(xe2.GetAttribute("rate") == "" ? "0" : xe2.GetAttribute("rate"));
				}

				pdfGenerate.AddToCell2(iLoop.ToString());
				pdfGenerate.AddToCell2_Left(xe1.GetAttribute("itemscript") + "——建筑工程", 1, 1);
				// AwayFromZero rounds 2.345 to 2.35, where the default banker's rounding would
				// give 2.34.
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dm1_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dm2_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dm3_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				// The grand totals add unrounded sums, so they can differ from adding up the shown
				// rows: two units of 1.005 each show 1.01, but the total shows 2.01.
				dm1 += dm1_1; dm2 += dm2_1; dm3 += dm3_1;

				int iLoop2 = 1;
				// Every child node is cast to XmlElement, so a unit may hold only element
				// children. Each child gets a row even when it has no matching entries, and that
				// row shows zeros.
				foreach (XmlNode nd2 in nd1.ChildNodes)
				{
					XmlElement xe2 = (XmlElement)nd2;
					dm1_1 = 0; dm2_1 = 0; dm3_1 = 0;

					// Without .// only direct children are read. Plain assignment means the last
					// matching entry of each category wins, so two 工料机 children rated 10 and 20
					// show 20.
					foreach (XmlNode nd3 in nd2.SelectNodes("FLGCLB[@type='1']"))
					{
						XmlElement xe3 = (XmlElement)nd3;
						if (xe3.GetAttribute("cate") == "工料机")
						{
							dm1_1 = Convert.ToDecimal(xe3.GetAttribute("rate") == "" ? "0" : xe3.GetAttribute("rate"));
						}
						else if (xe3.GetAttribute("cate") == "总价人工费")
							dm2_1 = Convert.ToDecimal(xe3.GetAttribute("rate") == "" ? "0" : xe3.GetAttribute("rate"));
						else if (xe3.GetAttribute("cate") == "总价安措费")
							dm3_1 = Convert.ToDecimal(xe3.GetAttribute("rate") == "" ? "0" : xe3.GetAttribute("rate"));
					}
					// Sub-rows are numbered from the unit's number, for example 2.1 and 2.2 under
					// unit 2, because iLoop2 restarts at 1 for each unit.
					pdfGenerate.AddToCell2(iLoop.ToString() + "." + iLoop2.ToString());
					pdfGenerate.AddToCell2_Left(xe2.GetAttribute("itemscript") + "——建筑工程", 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dm1_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dm2_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dm3_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

					iLoop2++;
				}

				iLoop++;
			}

			// The total row fills all five cells: a blank number, "合 计", and the three grand
			// totals.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合 计");
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dm1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dm2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dm3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

			pdfGenerate.AddInChapter(tempTable1, tempChap);

			// The chapter is handed on only after the filled table has been placed in it.
			pdfGenerate.AddInChapter(tempChap, true);
		}
	}
}
