/*
 * Builds one PDF section containing a centred title, a header line with the record's Mc and Bh
 * values, and a four-column table filled from m.ListDwhz. A first pass over m.ListCsxm sums FXHJ
 * into jzgc. That sum is printed in place of FXHJ on SFLJ "3" rows whose GLBM has a "|" past its
 * first character. Every SFLJ "1" row is followed by all qualifying m.ListQtxm rows as numbered
 * sub-items, so that list repeats under each such row. The table joins the section only after all
 * rows are written.
 */
using DataBaseInterFace.Model;
using System;

using System.Data.SqlClient;


using DataBaseInterFace.Common;
using DataBaseInterFace.InterFace;
using DataBaseInterFace.DAL.NetPetaPoco.FactoryDao;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{

		/// <summary>
		/// 输出单位工程预决算表
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void BuildReport3(DataBaseInterFace.Model.Dwgc m, iTextSharp.text.Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
		{
			s.ShowPageNumber(1);//显示报表页码
			// The title, the header phrase and the table all go into this section, so it must
			// exist before any of them is added.
			Section sect = s.AddSection2(p.ReportChapter, 1, o);//创建章和文档节;

			//标题
			Paragraph aMainTitle = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
			aMainTitle.Alignment = Element.ALIGN_CENTER;//乍中
			sect.Add(aMainTitle);

			//表头
			Phrase aPhr = new Phrase("项目名称：", s.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			Chunk aCk = new Chunk(m.Mc + "                   编制人：" + m.Bh + "            ", s.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			aPhr.Add(aCk);
			sect.Add(aPhr);

			//创建viewgrid的表格【内容表】;
			float[] columnWidths = new float[4] { 1, 4, 2, 2 };
			Font headerFont = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);//定义内容表的表头字体;
			Font contentFont = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);//定义内容表的内容字体;

			iTextSharp.text.pdf.PdfPTable aTbl = s.CreateTable(columnWidths);//创建表格
			s.AddTableCell(aTbl, "序号", 1, 1, 1, 5, headerFont, null);//表头
			s.AddTableCell(aTbl, "项目名称", 1, 1, 1, 5, headerFont, null);//表头
			s.AddTableCell(aTbl, "单位", 1, 1, 1, 5, headerFont, null);//表头
			s.AddTableCell(aTbl, "工程量", 1, 1, 1, 5, headerFont, null);//表头


			// Only rows whose SLEAF is "1" are summed. A missing or empty SLEAF becomes "" and is
			// skipped, so its FXHJ is never read. An empty FXHJ counts as 0, so leaf rows with
			// "12.5" and "" give 12.5. Convert.ToDecimal throws FormatException on any other
			// non-numeric text.
			decimal jzgc = 0;
			foreach (QingBiaoData QB in m.ListCsxm)
			{
				String sLeaf = null;//如果为“子节点”
				QB.DicData.TryGetValue("SLEAF", out sLeaf);
				if (string.IsNullOrEmpty(sLeaf))
				{
					sLeaf = "";
				}
				if (sLeaf == "1")
				{
					jzgc += Convert.ToDecimal(QB.DicData["FXHJ"] == "" ? "0" : QB.DicData["FXHJ"]);
				}
			}

			// The counter advances only in the SFLJ "1" branch and the final else branch.
			// GLBM-coded rows and the SFLJ "2" row consume no number.
			Int32 intIndex = 1;
			foreach (QingBiaoData QB in m.ListDwhz)
			{

				// Rows whose SFLJ is "1" (a numbered row with its sub-items) or "2" (the supplementary
				// row) always go to their own branches below, and a missing SFLJ, GLBM, BTH, FXHJ or
				// ZCGJ key throws KeyNotFoundException rather than being treated as empty.
				// A "|" at position 0 does not count, so such a GLBM gets a running number;
				// otherwise GLBM itself fills the first column and the row takes no number.
				if (QB.DicData["SFLJ"] != "1" && QB.DicData["SFLJ"] != "2" && QB.DicData["GLBM"].IndexOf("|") > 0)
				{
					s.AddTableCell(aTbl, QB.DicData["GLBM"], 1, 1, 1, 5, contentFont, null);
					if (QB.DicData["SFLJ"] == "3")
					{
						s.AddAlignedTableCell(aTbl, "其中：" + QB.DicData["BTH"], 1, 1, 0, 5, contentFont, iTextSharp.text.Element.ALIGN_LEFT, null);
						// This row shows the precomputed jzgc total rounded to 2 digits, not its
						// own FXHJ value.
						s.AddTableCell(aTbl, WriteCommon.MathRound(jzgc, 2).ToString(), 1, 1, 2, 5, contentFont, null);

					}
					else
					{
						decimal fxhj = Convert.ToDecimal(QB.DicData["FXHJ"] == "" ? "0" : QB.DicData["FXHJ"]);
						s.AddTableCell(aTbl, QB.DicData["BTH"], 1, 1, 0, 5, contentFont, null);
						s.AddTableCell(aTbl, WriteCommon.MathRound(fxhj, 2).ToString(), 1, 1, 2, 5, contentFont, null);

					}

					decimal zcgj = Convert.ToDecimal(QB.DicData["ZCGJ"] == "" ? "0" : QB.DicData["ZCGJ"]);
					s.AddTableCell(aTbl, WriteCommon.MathRound(zcgj, 2).ToString(), 1, 1, 2, 5, contentFont, null);

				}
				else
				{
					if (QB.DicData["SFLJ"] == "1")
					{
						s.AddTableCell(aTbl, intIndex.ToString(), 1, 1, 1, 5, contentFont, null);

						s.AddAlignedTableCell(aTbl, QB.DicData["BTH"], 1, 1, 0, 5, contentFont, iTextSharp.text.Element.ALIGN_LEFT, null);

						decimal fxhj = Convert.ToDecimal(QB.DicData["FXHJ"] == "" ? "0" : QB.DicData["FXHJ"]);
						decimal zcgj = Convert.ToDecimal(QB.DicData["ZCGJ"] == "" ? "0" : QB.DicData["ZCGJ"]);
						s.AddTableCell(aTbl, WriteCommon.MathRound(fxhj, 2).ToString(), 1, 1, 2, 5, contentFont, null);
						s.AddTableCell(aTbl, WriteCommon.MathRound(zcgj, 2).ToString(), 1, 1, 2, 5, contentFont, null);


						// Sub-items are numbered under the current parent. With parent number 2
						// and three qualifying rows, they read 2.1, 2.2 and 2.3. Unlike the first
						// pass, SLEAF is read by indexer here, so a row without that key throws.
						Int32 intSubIndex = 1;
						foreach (QingBiaoData QBMX in m.ListQtxm)
						{
							if (QBMX.DicData["SLEAF"] != "2" && QBMX.DicData["SLEAF"] != "3")
							{
								s.AddTableCell(aTbl, intIndex + "." + intSubIndex, 1, 1, 1, 5, contentFont, null);
								s.AddAlignedTableCell(aTbl, QBMX.DicData["BTH"], 1, 1, 0, 5, contentFont, iTextSharp.text.Element.ALIGN_LEFT, null);

								decimal fxhjA = Convert.ToDecimal(QBMX.DicData["FXHJ"] == "" ? "0" : QBMX.DicData["FXHJ"]);
								s.AddTableCell(aTbl, WriteCommon.MathRound(fxhjA, 2).ToString(), 1, 1, 2, 5, contentFont, null);
								// Sub-items leave the ZCGJ column blank.
								s.AddTableCell(aTbl, "", 1, 1, 2, 5, contentFont, null);
								intSubIndex++;
							}
						}
						// The parent number advances only after its sub-items, so they all share
						// that number.
						intIndex++;
					}
					else if (QB.DicData["SFLJ"] == "2")
					{
						// The fixed label stands in for both the number and the BTH text.
						s.AddTableCell(aTbl, "补充工作内容", 1, 2, 1, 5, contentFont, null);
						decimal fxhjC = Convert.ToDecimal(QB.DicData["FXHJ"] == "" ? "0" : QB.DicData["FXHJ"]);
						decimal zcgjC = Convert.ToDecimal(QB.DicData["ZCGJ"] == "" ? "0" : QB.DicData["ZCGJ"]);

						s.AddTableCell(aTbl, WriteCommon.MathRound(fxhjC, 2).ToString(), 1, 1, 2, 5, contentFont, null);
						s.AddTableCell(aTbl, WriteCommon.MathRound(zcgjC, 2).ToString(), 1, 1, 2, 5, contentFont, null);
					}
					else
					{
						// Post-increment prints the current number and then advances it, the same
						// effect as the separate increment in the SFLJ "1" branch.
						s.AddTableCell(aTbl, (intIndex++).ToString(), 1, 1, 1, 5, contentFont, null);

						s.AddAlignedTableCell(aTbl, QB.DicData["BTH"], 1, 1, 0, 5, contentFont, iTextSharp.text.Element.ALIGN_LEFT, null);

						decimal fxhj = Convert.ToDecimal(QB.DicData["FXHJ"] == "" ? "0" : QB.DicData["FXHJ"]);
						decimal zcgj = Convert.ToDecimal(QB.DicData["ZCGJ"] == "" ? "0" : QB.DicData["ZCGJ"]);

						s.AddTableCell(aTbl, WriteCommon.MathRound(fxhj, 2).ToString(), 1, 1, 2, 5, contentFont, null);
						s.AddTableCell(aTbl, WriteCommon.MathRound(zcgj, 2).ToString(), 1, 1, 2, 5, contentFont, null);


					}
				}


			}

			// The table is attached after every row is written. A new page is then requested, so
			// whatever follows this section starts on a fresh page.
			s.AddElementToSection(aTbl, sect);//插入表格
			sect.NewPage();

		}
	}
}
