/*
 * Builds a PDF section from the cached XML document: a table with one row per child of
 * /pagedata/header, then a total row. WriteHeader creates the six-column table and its bold header
 * cells. WriteCsxm1 then adds data cells through the same pdfGenerate object, so each row's cells
 * must be added in column order after the header.
 */
using System;
using System.Xml;

using Alvorio.ZTB.Core;
using Alvorio.PingBiao;

using iTextSharp.text.pdf;
using iTextSharp.text;

namespace App.Reports2
{
    public class BudgetSummaryReport
    {
        private static PdfPTable WriteHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(GlobalConst.BASE_FONT, 9, Font.BOLD);
            float[] widths = new float[] { 1f, 3f, 4f, 4f, 2f, 2f };
            PdfPTable t = pdfGenerate.CreatePDFTable(6, widths);
            // HeaderRows = 1 makes iTextSharp repeat the header row at the top of every page the
            // table spans.
            t.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("登记管网名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("工程量类别");
            pdfGenerate.AddToCell2("合价(元)");

            return t;
        }

        public static void WriteCsxm1(PDFGenerate pdfGenerate,ElvaLio.GlobalCache globalCache)
        {
            //写单位工程措施清单
            Section DWGCCSSection = pdfGenerate.CreateSection("措施清单", 1, globalCache.chap);
            pdfGenerate.SetFont(GlobalConst.BASE_FONT, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施清单"), DWGCCSSection);
            pdfGenerate.SetFont(GlobalConst.BASE_FONT, 9);
            Phrase p = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\n【标段】" + globalCache.strDwgcBH + "(单位工程)");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, gcmc), DWGCCSSection);
            PdfPTable fyTable = WriteHeader(pdfGenerate);//最外边的表格 
            pdfGenerate.SetFont(GlobalConst.BASE_FONT, 9);                 
            #region 查询分区 并绑定费用分区数据到表格
            
            // If the document has no such node, SelectSingleNode returns null and the loop below
            // throws; each child is cast to XmlElement, so a text or comment child would throw as
            // well.
            XmlNode cs_nodes = globalCache.doc_temp.SelectSingleNode("/pagedata/header");

            decimal heji = 0;

            foreach (XmlNode n in cs_nodes.ChildNodes)
            {
                XmlElement ele = (XmlElement)n; 
                pdfGenerate.AddToCell2(ele.GetAttribute("xh"));
                pdfGenerate.AddToCell2(ele.GetAttribute("mc"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("dw"), 1, 1);
                pdfGenerate.AddToCell2_Right(ele.GetAttribute("gcl"),1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute("gcllb")),1,1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("hj")),1,1);
                // An empty hj counts as 0; any other non-numeric text makes Convert.ToDecimal
                // throw. For hj values "10.125" and "" the running total becomes 10.125.
                heji += Convert.ToDecimal(ele.GetAttribute("hj")=="" ? "0" : ele.GetAttribute("hj"));
            }
            // The label's span of 5 plus the single total cell fills the six columns set in
            // WriteHeader.
            pdfGenerate.AddToCell2("合计(元)", 1, 5);
            // Rounds half away from zero, so 10.125 prints as "10.13"; the scale is not padded, so
            // a total of 15 prints as "15".
            pdfGenerate.AddToCell2_Right(Math.Round(heji, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddInSection(fyTable, DWGCCSSection); //将表格加入section                                      
            #endregion
            pdfGenerate.NewSectionPage(DWGCCSSection);

        }
    }
}
