/*
 * Produces the provisional sum section: a section title, a heading line with the unit project name
 * and strDwgcBH, then a five-column table filled from TZLJE_Info/ZLJE_List/ZLJE_Sublist nodes and
 * closed by a total row. The JE amounts are summed as the rows are written. The table joins the
 * section only after the total row, and a new section page follows.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

using System.Xml;
namespace PdfReports
{
    public class LaborCostReport
    {
        //第三节 招标报价清单-暂零计额
        static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] widths22 = new float[]
                 {1,4,2,2,3 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(5, widths22);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList nodes; 
            Section chap = pdfGenerate.CreateSection("暂零计额", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂零计额"), chap);

            pdfGenerate.SetFont("宋体", 9);

            Phrase phrase = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "，建设单位：" + globalCache.strDwgcBH + "，标段号：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chap);

            PdfPTable tableZlje = CreateTable(pdfGenerate);
            nodes = globalCache.doc_temp.SelectNodes("TZLJE_Info/ZLJE_List/ZLJE_Sublist");
            decimal amt = 0m;
            // Each node yields five cells in header order: XH, XMMC, JLDW, the JE amount and BZ.
            // With no nodes, only the header and a total built from zero are written.
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement element1 = (XmlElement)nodes[i];

                pdfGenerate.AddToCell2(element1.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("XMMC"), 1, 1);
                pdfGenerate.AddToCell2(element1.GetAttribute("JLDW"));
                // Blank JE values add zero. The sum is rounded once at the end to two places with
                // midpoints away from zero, so 3.125 + 2 = 5.125 shows as 5.13.
                amt  += Convert.ToDecimal(element1.GetAttribute("JE") == "" ? "0" : element1.GetAttribute("JE"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("JE")), 1, 1);
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("BZ"), 1, 1);
            }
            // The 1, 3 arguments on 合计 and the two cells after it must fill the five columns so
            // the total lines up with the JE amounts.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amt,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");


            pdfGenerate.AddInSection(tableZlje, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
