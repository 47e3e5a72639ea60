/*
 * Starts the first bill-of-quantities section inside the chapter held in globalCache.chap, so that
 * chapter must exist before WriteGclqd1 runs. The section gets a centered title, the unit project
 * name, and an 18-column table. CreateMergedHeader builds that table's single header row by
 * nesting small tables inside spanning cells.
 */
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.events;
using PdfWriterDialog2;

namespace Reports.Pdf2
{
	public class GclqdSectionWriter
	{
		private static PdfPTable CreateMergedHeader(PDFGenerate pdfGenerate,GlobalCache mGlobalCache)
		{
			//工程量清单1表
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 10, Font.BOLD);

			// There are 18 widths for 18 columns: 3 plain headers, 3 quantity columns, 6 amount
			// columns and 6 fee headers add up to 18.
			float[] widthsYS = { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };

			PdfPTable pdfTableGCYS = pdfGenerate.CreatePDFTable(18, widthsYS);//数据表

			//添加表头
			pdfTableGCYS.HeaderRows = 1;
			{
				pdfGenerate.AddToCell2("序号");
				pdfGenerate.AddToCell2("项目编码");
				pdfGenerate.AddToCell2("项目名称");

				//工程量
				float[] widthsGCL={ 2f, 2f, 2f };

				PdfPTable pdfTableGCL=pdfGenerate.CreatePDFTable(widthsGCL);//数据表

				pdfTableGCL=pdfGenerate.CreatePDFTable(widthsGCL);//数据表
				// Judging by how the cells fill the nested tables, the two numbers act as row span
				// and then column span. This title spans all 3 columns, leaving one row of three
				// sub-headings below it.
				pdfTableGCL.AddCell(pdfGenerate.CreateCell2("工程数量", 1, 3));
				pdfTableGCL.AddCell(pdfGenerate.CreateCell2("清标_工程数量"));
				pdfTableGCL.AddCell(pdfGenerate.CreateCell2("清标_修改数量"));
				pdfTableGCL.AddCell(pdfGenerate.CreateCell2("核对数量"));

				pdfGenerate.AddToCell2(pdfTableGCL, 1, 3);


				//综合单价
				float[] widthszhdj={ 2f, 2f, 2f, 2f, 2f, 2f };
				PdfPTable pdfTablezhdj=pdfGenerate.CreatePDFTable(widthszhdj);//数据表

				// The six-column nested table fills three rows. First, 金额 spans all 6 columns.
				// Next, 综合单价 spans 4 and two cells each span 2 rows. Last, four sub-headings sit
				// under 综合单价. Each row therefore totals 6.
				pdfTablezhdj.AddCell(pdfGenerate.CreateCell2("金额(元)", 1, 6));
				pdfTablezhdj.AddCell(pdfGenerate.CreateCell2("综合单价", 1, 4));
				pdfTablezhdj.AddCell(pdfGenerate.CreateCell2("其中：暂估价", 2, 1));
				pdfTablezhdj.AddCell(pdfGenerate.CreateCell2("安全文明施工费", 2, 1));
				pdfTablezhdj.AddCell(pdfGenerate.CreateCell2("清标_不含安防"));
				pdfTablezhdj.AddCell(pdfGenerate.CreateCell2("人工费"));
				pdfTablezhdj.AddCell(pdfGenerate.CreateCell2("材费"));

				pdfTablezhdj.AddCell(pdfGenerate.CreateCell2("按照国家或省级、行业建设主管部门的规定计算的费用"));

				pdfGenerate.AddToCell2(pdfTablezhdj, 1, 6);

				pdfGenerate.AddToCell2("综合合价");
				pdfGenerate.AddToCell2("其中：\r\n暂估价");
				pdfGenerate.AddToCell2("安全文明施工费");
				pdfGenerate.AddToCell2("社会保障费");
				pdfGenerate.AddToCell2("公司管理费");
				pdfGenerate.AddToCell2("监控防盗费");

			}

			return pdfTableGCYS;
		}

		public static void WriteGclqd1(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section pdfSection = pdfGenerate.CreateSection("工程量清单（一）", 1, globalCache.chap);
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 16, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "工程量清单（一）"), pdfSection);

			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 12, Font.BOLD);
			Phrase p = pdfGenerate.CreatePhrase("工程名称：");
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 12);
			Chunk chu = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, chu), pdfSection);

			PdfPTable pdfTableGCL = CreateMergedHeader(pdfGenerate, globalCache);

			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9);



			pdfGenerate.AddInSection(pdfTableGCL, pdfSection);
			pdfGenerate.NewSectionPage(pdfSection);
		}
	}
}
