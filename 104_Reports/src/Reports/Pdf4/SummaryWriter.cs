/*
 * Builds the "其它计价文件汇总表" section inside globalCache.chap: a bold centered heading, a line holding
 * the unit project's name and number, and a four-column table. The table has one row for each
 * /UnitProject/QDQtxm node plus a total row, and the section ends with a page break. Amounts are
 * summed as doubles and rounded to two decimals for the total.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using PdfWriterDialog2;

namespace Reports.Pdf4
{
	/// <summary>
	/// 生成其它计价文件汇总部分
	/// </summary>
	public class SummaryWriter
	{
		public SummaryWriter()
		{

		}

		// 设定表头
		private static PdfPTable SetTableHead(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);	;			

            // Relative widths 4:5:2:2 give the first two columns about 31% and 38% of the table
            // width.
            float[] widths = new float[] { 4f, 5f, 2f,2f };

			PdfPTable helpTable = pdfGenerate.CreatePDFTable(4, widths);
			//表头
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("内容");
			pdfGenerate.AddToCell2("数量");
			pdfGenerate.AddToCell2("备注");
			
			return helpTable;
		}

		// 生成其它计价文件汇总章节
        public static void WriteQtxm( PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
            Section gcsection = pdfGenerate.CreateSection("其它计价文件汇总表", 1, globalCache.chap);
			pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "其它计价文件汇总表"), gcsection); //一级标题

			pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            Phrase gcs_feng = pdfGenerate.CreatePhrase("工程名称：");
            // The runs of spaces keep the name and the number apart on the same line, and pad the
            // end of the line.
            Chunk gcs_gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                        " + globalCache.strDwgcBH + "                                              ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(gcs_feng, gcs_gcmc), gcsection);


			PdfPTable table = SetTableHead(pdfGenerate);
            double detotal = 0;

            // With no matching nodes the loop is skipped and the table holds only the header and a
            // total of 0.
            System.Xml.XmlNodeList qxfbList = globalCache.doc_temp.SelectNodes("/UnitProject/QDQtxm");
            for (int j = 0; j < qxfbList.Count; j++)
            {
                System.Xml.XmlNode qdzmNode = qxfbList[j];
                System.Xml.XmlElement qdzmElement = (System.Xml.XmlElement)qdzmNode;
                detotal += Convert.ToDouble(qdzmElement.GetAttribute("Amount") == "" ? "0" : qdzmElement.GetAttribute("Amount"));

                // Each node adds four cells in header column order, so every node fills exactly
                // one table row.
                pdfGenerate.AddToCell2(qdzmElement.GetAttribute("Name")); //名称           
                pdfGenerate.AddToCell2_Left(qdzmElement.GetAttribute("Unit"), 1, 1); //单位
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(qdzmElement.GetAttribute("Amount")), 1, 1); //数量
                pdfGenerate.AddToCell2(qdzmElement.GetAttribute("Description")); //备注
            }
            // The label cell takes the arguments 1, 2; it is followed by the total and one empty
            // cell, which together close the last row.
            pdfGenerate.AddToCell2("合计：", 1, 2);
            // Rounding uses AwayFromZero, so a sum of 0.125 becomes 0.13 rather than the default
            // banker's 0.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(detotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            
            pdfGenerate.AddToCell2("" + "");

			
            pdfGenerate.AddInSection(table, gcsection);
            // The table is added to the section before the page break, so the next section starts
            // on a new page.
            pdfGenerate.NewSectionPage(gcsection);
		}
	}
}
