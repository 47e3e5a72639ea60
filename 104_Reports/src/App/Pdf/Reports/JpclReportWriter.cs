/*
 * Writes the 表-08 section: a title, a unit-name line, and an eleven-column table with one row per
 * CostItem under TaskContent/Dwgc/EngineeringCost in globalCache.doc_temp. CreateTable supplies
 * the heading row. WriteJpcl then appends eleven cells per element in document order and adds the
 * table to the section once every row is in.
 */
using System;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using ElvaLio;

namespace App.Pdf.Reports
{
    public class JpclReportWriter
    {
        #region -----子程序：生成CreateTable-----

        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont("宋体", 9);
            // Eleven widths for eleven columns: the second column takes 3 parts of 23 and each
            // other column takes 2.
            float[] relativeWidths = { 2f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tableItem = pdfGenerate.CreatePDFTable(11, relativeWidths);
            tableItem.HeaderRows = 1;
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("费用流水号");
            pdfGenerate.AddToCell2("费用编码");
            pdfGenerate.AddToCell2("Unit");
            pdfGenerate.AddToCell2("BaseMoney");
            pdfGenerate.AddToCell2("Amounts");
            pdfGenerate.AddToCell2("price");
            pdfGenerate.AddToCell2("预算价（元）");
			pdfGenerate.AddToCell2("最高投标限价（元）");
			pdfGenerate.AddToCell2("招标控制价（元）");
			pdfGenerate.AddToCell2("Remark");

            return tableItem;
        }

        #endregion

        public static void WriteJpcl(PDFGenerate pdfGenerate,  GlobalCache globalCache)
        {
			

			Section chapter = pdfGenerate.CreateSection("《分部分项工程和措施项目清单与计价表》（表-08）", 1, globalCache.chap);	//应用章节

			pdfGenerate.SetFont("宋体", 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "《分部分项工程和措施项目清单与计价表》（表-08）"), chapter);	//应用章节

            pdfGenerate.SetFont("宋体", 9);

            Phrase p1 = pdfGenerate.CreatePhrase("编制单位：");
            Chunk c2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, c2), chapter);	//应用章节


            PdfPTable tableItem = CreateTable(pdfGenerate);

            //检查数据节点
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("TaskContent/Dwgc/EngineeringCost/CostItem");
            decimal N = 0;
            decimal N0 = 0;
            decimal N1 = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement element = (XmlElement)nodes[i];
				pdfGenerate.AddToCell2(element.GetAttribute("UnitProjectName"));
				pdfGenerate.AddToCell2_Left(element.GetAttribute("MC"), 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute("ExpenseNo"), 1, 1);
				pdfGenerate.AddToCell2(element.GetAttribute("Unit"));
                // Each numeric attribute is parsed to decimal, with an empty value read as 0,
                // before ConvertJE sees it; for example Amounts "" gives N0 = 0 and ConvertJE
                // receives "0". A value that is not numeric throws FormatException and stops the
                // report.
                N = System.Convert.ToDecimal(element.GetAttribute("BaseMoney") == "" ? @"0" : element.GetAttribute("BaseMoney"));
                N0 = System.Convert.ToDecimal(element.GetAttribute("Amounts") == "" ? @"0" : element.GetAttribute("Amounts"));
                N1 = System.Convert.ToDecimal(element.GetAttribute("price") == "" ? @"0" : element.GetAttribute("price"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(N.ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(N0.ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(N1.ToString()), 1, 1);
				// The 预算价, 最高投标限价 and 招标控制价 columns stay blank; these three cells keep the row at
				// eleven, so the next CostItem starts a new row.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(element.GetAttribute("Remark"));
            }
			pdfGenerate.AddInSection(tableItem, chapter);	//应用章节

			pdfGenerate.NewSectionPage(chapter);
        }




    }
}
