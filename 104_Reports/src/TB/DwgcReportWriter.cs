/*
 * Writes the bid quantity table as one PDF section: a heading, a line with the project name and
 * lot, and an eight-column table built from the type-1 FLGCLB elements of globalCache.doc_temp.
 * CreateDWGCTitleTable makes the table and its two-tier header. WriteDWGC_New then streams body
 * cells through pdfGenerate, adds the table to the section and starts a new page. The cell calls
 * name no table, so every row must supply eight cells in header order.
 */
using System.Xml;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace TB
{
	/*============================================================
   '功能说明:      投标人工程量表
  '============================================================*/

	public class DwgcReportWriter
	{
        /// <summary>
        /// The five header cells plus the three cost headings of the nested table make up the eight
        /// columns that the relative widths {1,5,2,2,2,2,2,2} describe.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable  CreateDWGCTitleTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			float[] widths;

            widths = new float[] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table01 = pdfGenerate.CreatePDFTable(8, widths);

            // A HeaderRows value of 1 makes iTextSharp repeat the header row on each page the
            // table spans.
            table01.HeaderRows = 1;
			pdfGenerate.SetFont("明细", 9, 1);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程内容");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("合价");

			widths = new float[] { 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table02 = pdfGenerate.CreatePDFTable(widths);
            table02.AddCell(pdfGenerate.CreateCell2("其中", 1, 3));
            table02.AddCell(pdfGenerate.CreateCell2("人工费"));
            table02.AddCell(pdfGenerate.CreateCell2("材料费"));
            table02.AddCell(pdfGenerate.CreateCell2("主材费"));
            pdfGenerate.AddToCell2(table02, 1, 3);

			return table01;
		}

        /// <summary>
        /// The table is created before the loop and added to the section only after every row is
        /// written, so the cells emitted in between go into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void  WriteDWGC_New(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
            iTextSharp.text.Section tempSection = pdfGenerate.CreateSection("工程量表", 1, globalCache.chap);

			pdfGenerate.SetFont("明细", 19, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量表"), tempSection);

			pdfGenerate.SetFont("明细", 9);
            iTextSharp.text.Phrase ph1 = pdfGenerate.CreatePhrase("工程名称：");
            iTextSharp.text.Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "          标段：" + globalCache.strDwgcBH + "");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph1, ck1), tempSection);

            iTextSharp.text.pdf.PdfPTable tempTable1 = CreateDWGCTitleTable(pdfGenerate);

			pdfGenerate.SetFont("明细", 9);

			XmlElement xe;
			int itemNo = 0;

            // Takes every type-1 FLGCLB at any depth in document order, and that order fixes the
            // row order of the table.
            XmlNodeList nlBid = globalCache.doc_temp.SelectNodes("//FLGCLB[@type='1']");
			
			foreach (XmlNode nd in nlBid)
			{
				xe = (XmlElement)nd;
				// Heading entries of levels one to five and 筹码 entries produce no row at all.
				if (xe.GetAttribute("cate") != "一级标题" && xe.GetAttribute("cate") != "二级标题" && xe.GetAttribute("cate") != "三级标题" &&
					xe.GetAttribute("cate") != "四级标题" && xe.GetAttribute("cate") != "五级标题" && xe.GetAttribute("cate") != "筹码")
				{
					// A 工料机 entry becomes a total row with a blank number and "合 计", and it does
					// not advance itemNo: item, item, 工料机, item are numbered 1, 2, blank, 3.
					if (xe.GetAttribute("cate") == "工料机")
					{
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("合 计");

						pdfGenerate.AddToCell2_Left(xe.GetAttribute("itemscript"), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(xe.GetAttribute("item2")), 1, 1);//工程量
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("rate")), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("item6")), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("CL")), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("ZZ")), 1, 1);
					}
					else
					{
						itemNo++;
						pdfGenerate.AddToCell2(itemNo.ToString());
						pdfGenerate.AddToCell2_Left(xe.GetAttribute("item1"), 1, 1);
						pdfGenerate.AddToCell2_Left(xe.GetAttribute("itemscript"), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(xe.GetAttribute("item2")), 1, 1);//工程量
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("rate")), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("item6")), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("CL")), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("ZZ")), 1, 1);
					}
				}
			}

			// Adding the table and then a page break makes whatever follows start on a new page.
			pdfGenerate.AddInSection(tempTable1, tempSection);

            // 添加分页符
            pdfGenerate.NewSectionPage(tempSection);
		}
	}
}
