/*
 * Writes the 暂列金额明细表 section from the HT_TZF_TK_XDE_ZLMX_GCL elements directly under the root 投标文件
 * of globalCache.doc_temp. After the title and project line, required builds a five-column table
 * with its header, and each element adds one row. The BFB values are summed in zj for a 合计 row at
 * the end. Here the row number comes from each element's XH attribute rather than from a counter.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports3
{
    public class SummaryReport
    {
        private static PdfPTable  required(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(0, 9f, 1);
            float[] columnWidths = new float[] { 1F, 4F, 2F, 2F, 3F };
            PdfPTable pTable = pdfGenerate.CreatePDFTable(5, columnWidths);
            pTable.HeaderRows = 1;

            //表头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("清单摘要");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("百分比/元");
            pdfGenerate.AddToCell2("备注");

            return pTable;
        }

        public static void WriteZlje(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("暂列金额明细表", 1, globalCache.chap);
            pdfGenerate.SetFont(0, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额明细表"), section);

            pdfGenerate.SetFont(0, 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      标段名称：" + globalCache.strDwgcBH);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable pTable = required(pdfGenerate);

            pdfGenerate.SetFont(0, 9f);
            XmlNodeList dwgcWktXmls = globalCache.doc_temp.SelectNodes("/投标文件/HT_TZF_TK_XDE_ZLMX_GCL");
            // zj is a decimal, so adding values such as 0.1 and 0.2 gives exactly 0.3.
            decimal zj = 0;
            for (int k = 0; k < dwgcWktXmls.Count; k++)
            {
                XmlNode node = dwgcWktXmls[k];
                XmlElement element = (XmlElement)node;
                //序号
                pdfGenerate.AddToCell2(element.GetAttribute("XH"));
                //清单摘要QDZY
                pdfGenerate.AddToCell2_Left(element.GetAttribute("QDZY"));
                //费用名称FYMC
                pdfGenerate.AddToCell2(element.GetAttribute("FYMC"));
                //百分比BFB
                zj = zj + Convert.ToDecimal(element.GetAttribute("BFB") == "" ? "0" : element.GetAttribute("BFB"));
                // The shown cell is formatted from the raw attribute, not from the value added to
                // zj.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("BFB")));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("BZ"));
            }
            pdfGenerate.AddToCell2("合计", 1, 3);
            // Rounds the sum to two places with midpoints away from zero before formatting, so
            // 13.745 becomes 13.75 and -13.745 becomes -13.75.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE( Math.Round(zj, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
            
            // A blank cell after the total closes the 合计 row.
            pdfGenerate.AddToCell2("");


            pdfGenerate.AddInSection(pTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
