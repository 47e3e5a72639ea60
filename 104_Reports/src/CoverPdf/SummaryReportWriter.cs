/*
 * Builds a bid-price chapter in a PDF: a title, a project-name line, then a five-column table with
 * three rows per bidding organization and a closing totals row. WriteDxhz reads organization nodes
 * from globalCache, sums each organization's section amounts by matching BQProName, and writes
 * them through pdfGenerate. Cells are appended five to a row in a fixed order, so one missing or
 * extra cell shifts every later value into the wrong column.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using static PdfWriterDialog.GlobalCache;

namespace CoverPdf
{
    public class SummaryReportWriter
    {
        /// <summary>
        /// The header is one row: three plain cells plus a nested two-column table with the "清单总价"
        /// label above two sub-headings. HeaderRows = 1 makes iTextSharp repeat that row on every
        /// page the table spans.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont("黑体", 9f, 1);
            float[] widths = new float[5] { 1, 5, 3, 3, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("ID");
            pdfGenerate.AddToCell2("投标单位");
            pdfGenerate.AddToCell2("总价");
            widths = new float[2] { 3, 3 };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);

            table1.AddCell(pdfGenerate.CreateCell2("清单总价", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("工程量清单"));
            table1.AddCell(pdfGenerate.CreateCell2("措施项目清单"));

            pdfGenerate.AddToCell2(table1, 1, 2);
            return table;
        }



        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("投标报价表");
            pdfGenerate.SetFont("黑体", 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "投标报价表"), chapter);

            #region word表头
            pdfGenerate.SetFont("黑体", 9f);
            Phrase first_Phrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk first_Chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(first_Phrase, first_Chunk), chapter);
            #endregion
            PdfPTable dxhz_Table = CreateTable(pdfGenerate);

            #region 投标公司
            pdfGenerate.SetFont("黑体", 9f);
            // Each returned node is one bidding organization; if none come back, only the totals
            // row is written, with zero sums.
            XmlNodeList xmlNodeList_Org = globalCache.ReadNodes(UnitQuery.SelectTBBJ);

            int xh = 1;
            decimal qdhj = 0, jehj = 0, csxm = 0;
            foreach (XmlNode Org in xmlNodeList_Org)
            {
                XmlElement org = (XmlElement)Org;
                // Sums restart for each organization and add up across all of its child elements:
                // dec1, dec2 and dec3 take TBJSumTax from sections with the matching name, and
                // dec5 takes each child's TaxRate.
                decimal dec1 = 0, dec2 = 0, dec3 = 0, dec4 = 0, dec5 = 0;
                foreach (XmlNode Chip in Org.ChildNodes)
                {
                    XmlElement chip = (XmlElement)Chip;
                    // A missing attribute reads as "" and counts as 0, but other non-numeric text
                    // makes Convert.ToDecimal throw. For example, TaxRate "1.5" on one child and
                    // none on another gives dec5 = 1.5.
                    dec5 += Convert.ToDecimal(chip.GetAttribute("TaxRate") == "" ? "0" : chip.GetAttribute("TaxRate"));
                    foreach (XmlNode BQit in Chip.SelectNodes(BidSectionQuery.SelSection))
                    {
                        XmlElement bQit = (XmlElement)BQit;
                        // Names are compared exactly, and a section that matches none of them adds
                        // nothing.
                        if (bQit.GetAttribute("BQProName") == "分部分项工程和单价措施项目清单合计")
                        {
                            dec1 += Convert.ToDecimal(bQit.GetAttribute("TBJSumTax") == "" ? "0" : bQit.GetAttribute("TBJSumTax"));
                        }
                        else if (bQit.GetAttribute("BQProName") == "清单合计")
                        {
                            dec4 += Convert.ToDecimal(bQit.GetAttribute("TBJSumTax") == "" ? "0" : bQit.GetAttribute("TBJSumTax"));
                        }
                        else if (bQit.GetAttribute("BQProName") == "总价合计")
                        {
                            dec2 += Convert.ToDecimal(bQit.GetAttribute("TBJSumTax") == "" ? "0" : bQit.GetAttribute("TBJSumTax"));
                        }
                        else if (bQit.GetAttribute("BQProName") == "费用合计")
                        {
                            dec3 += Convert.ToDecimal(bQit.GetAttribute("TBJSumTax") == "" ? "0" : bQit.GetAttribute("TBJSumTax"));
                        }
                    }
                }
                // Rows are numbered xh, xh-1 and xh-1-01, so the second organization gets 2, 2-1
                // and 2-1-01. The first row's amount is dec1 + dec5, the sum of the amounts on the
                // next two rows.
                pdfGenerate.AddToCell2(xh.ToString());
                pdfGenerate.AddToCell2_Left(org.GetAttribute("OrgName") + "-投标总价清单");
                // Rounding is to two places, half away from zero: 12.345 becomes 12.35.
                pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(dec1 + dec5, 2, MidpointRounding.AwayFromZero).ToString())));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec2, 2, MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec3, 2, MidpointRounding.AwayFromZero).ToString()));

                pdfGenerate.AddToCell2(xh.ToString() + "-1");
                pdfGenerate.AddToCell2_Left(org.GetAttribute("OrgName") + "-工程量清单");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec1, 2, MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec2, 2, MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec3, 2, MidpointRounding.AwayFromZero).ToString()));

                pdfGenerate.AddToCell2(xh.ToString() + "-1-01");
                pdfGenerate.AddToCell2_Left(org.GetAttribute("OrgName") + "-措施项目清单");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec5, 2, MidpointRounding.AwayFromZero).ToString()));
                // Blank cells keep this row at five cells, so the next organization starts in the
                // first column.
                pdfGenerate.AddToCell2_Right("");
                pdfGenerate.AddToCell2_Right("");

                xh++;
                // Grand totals add up the unrounded sums, so they can differ by a cent from the
                // rounded figures above. For example, 0.004 twice shows 0.00 on each row but 0.01
                // in the total.
                qdhj += dec1 + dec5;
                jehj += dec2;
                csxm += dec3;
            }
            #endregion

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qdhj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jehj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(csxm, 2, MidpointRounding.AwayFromZero).ToString()));

            // The table is added only after its final row, and then the chapter is added.
            pdfGenerate.AddInSection(dxhz_Table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
