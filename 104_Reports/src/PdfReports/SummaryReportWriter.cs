/*
 * Builds the business-score summary chapter of a PDF report from the bid-detail nodes held in a
 * GlobalCache. WriteDwhz writes the title and project name, gets a six-column table with its
 * header from createBD, then adds one row per bid node and a final totals row. Cells are added
 * through pdfGenerate calls rather than directly on the table, so the call order fixes where each
 * value lands.
 */
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data.SQLite;
using iTextSharp.text.pdf;
using System.Xml;
using iTextSharp.text;
using PdfWriterDialog;
using Alvorio.PingBiao.QingBiao;

namespace PdfReports
{
   public partial class SummaryReportWriter
    {
      
        /// <summary>
        /// Makes the six-column table with one repeating header row: three plain header cells, then
        /// a nested three-column table whose title cell spans its three sub-headings.
        /// </summary>
        private static PdfPTable createBD(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimSun",9);
            float[] widths5 = new float[] { 1f, 5f, 3f, 2f, 2f,2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths5);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标单位");
            pdfGenerate.AddToCell2("投标报价");
            float[] widths4 = new float[] { 2f, 2f, 2f };
            PdfPTable jgtable = pdfGenerate.CreatePDFTable(widths4);
            jgtable.AddCell(pdfGenerate.CreateCell2("投标价格", 1, 3));
            jgtable.AddCell(pdfGenerate.CreateCell2("报价小写"));
            jgtable.AddCell(pdfGenerate.CreateCell2("费率"));
            jgtable.AddCell(pdfGenerate.CreateCell2("价格得分"));
            // The nested sub-header table is added as a single cell of the outer header.
            pdfGenerate.AddToCell2(jgtable, 1, 3);
            return table;
        }
        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
        

            Chapter chapter = pdfGenerate.CreateChapter("商务部分得分汇总表");

            pdfGenerate.SetFont("SimSun", 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "商务部分得分汇总表"), chapter);
            pdfGenerate.SetFont("SimSun", 9);
            Phrase p1 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strXMMC);
        
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p1,c), chapter);

            PdfPTable table = createBD(pdfGenerate);
            pdfGenerate.SetFont("SimSun", 9);
            
            // With no matching nodes, the table holds only its header and a totals row of zeros.
            XmlNodeList tbfnodes = globalCache.ReadNodes("/QingBiao/Extends/企业报价部分明细得分汇总/企业报价明细");
            int i = 1;
            decimal gzhj=0;
            decimal jghj=0;
            decimal flhj=0;
            decimal njghj=0;
            foreach (XmlNode xn in tbfnodes)
            {
                XmlElement xe = (XmlElement)xn;

                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("投标单位"));
                // An empty attribute counts as "0.00"; for example, 报价小写 "1000" plus an empty 增费金额
                // gives 1000. A non-numeric value makes Convert.ToDecimal throw a FormatException.
                decimal xsje = Convert.ToDecimal(xe.GetAttribute("报价小写") == "" ? "0.00" : xe.GetAttribute("报价小写")) + Convert.ToDecimal(xe.GetAttribute("增费金额") == "" ? "0.00" : xe.GetAttribute("增费金额"));

                // The 投标报价 column shows the attribute as given, while the next column shows the
                // computed sum.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("投标报价")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xsje.ToString()));

               
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("费率")));

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("价格得分")));

                // Each running total collects the same value shown in its column, in column order,
                // treating empty attributes as zero.
                gzhj += Convert.ToDecimal(xe.GetAttribute("投标报价") == "" ? "0.00" : xe.GetAttribute("投标报价"));
                njghj += xsje;
                jghj += Convert.ToDecimal(xe.GetAttribute("费率") == "" ? "0.00" : xe.GetAttribute("费率"));
                flhj += Convert.ToDecimal(xe.GetAttribute("价格得分") == "" ? "0.00" : xe.GetAttribute("价格得分"));

               



            }

            pdfGenerate.AddToCell2("价格合计(元):", 1, 2);
            
            // Rounding is away from zero, so 1234.565 shows as 1234.57.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gzhj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(njghj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jghj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(flhj, 2, MidpointRounding.AwayFromZero).ToString()));


            pdfGenerate.AddInChapter(table,chapter);

            // The chapter is added to the document only after the table is filled.
            pdfGenerate.AddInChapter(chapter,  true);
        }
    }
}
