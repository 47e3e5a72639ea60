/*
 * Writes a chapter that lists every bidding organization with three priced rows and ends with a
 * grand-total row. WriteDxhz takes the organizations from globalCache, totals the TBJSumTax of
 * their sections by BQProName and adds up each child's TaxRate, then writes cells through
 * pdfGenerate. CreateTable sets up the five widths and the header first. Each later row must
 * supply exactly five cells in order, because the table fills cell by cell.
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
    public class SummaryReportWriterAlt
    {

        /// <summary>
        /// Builds a single header row from three cells and a nested table that holds "清单总价" over
        /// two sub-columns. Setting HeaderRows to 1 repeats that row at the top of every page.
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
            // Each node in this list becomes one organization block; an empty list leaves only the
            // totals row, with every sum zero.
            XmlNodeList xmlNodeList_Org = globalCache.ReadNodes(UnitQuery.SelectTBBJ);

            int xh = 1;
            decimal qdhj = 0, jehj = 0, csxm = 0;
            foreach (XmlNode Org in xmlNodeList_Org)
            {
                XmlElement org = (XmlElement)Org;
                // These sums are reset for each organization and accumulate over all its child
                // elements.
                decimal dec1 = 0, dec2 = 0, dec3 = 0, dec4 = 0, dec5 = 0;
                foreach (XmlNode Chip in Org.ChildNodes)//Chip
                {
                    XmlElement chip = (XmlElement)Chip;
                    // A TaxRate attribute that is absent or empty counts as 0; any other
                    // non-numeric value makes Convert.ToDecimal throw. For example, children with
                    // TaxRate "2" and "0.5" give dec5 = 2.5.
                    dec5 += Convert.ToDecimal(chip.GetAttribute("TaxRate") == "" ? "0" : chip.GetAttribute("TaxRate"));
                    foreach (XmlNode BQit in Chip.SelectNodes(BidSectionQuery.SelSection))
                    {
                        XmlElement bQit = (XmlElement)BQit;
                        // The exact BQProName decides which sum a section joins; a section with
                        // any other name is ignored.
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
                // The three rows carry the numbers xh, xh-1 and xh-1-01; for the third
                // organization these are 3, 3-1 and 3-1-01. The top row shows dec1 + dec5, the
                // combined amount of the two rows below it.
                pdfGenerate.AddToCell2(xh.ToString());
                pdfGenerate.AddToCell2_Left(org.GetAttribute("OrgName") + "-投标总价清单");
                // Each amount is rounded to two decimals, half away from zero, before ConvertJE
                // formats it; 7.005 gives 7.01.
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
                // These two empty cells fill the row out to five cells.
                pdfGenerate.AddToCell2_Right("");
                pdfGenerate.AddToCell2_Right("");

                xh++;
                // The running totals use the sums before rounding, so the totals row can be one
                // cent off from adding the displayed figures.
                qdhj += dec1 + dec5;
                jehj += dec2;
                csxm += dec3;
            }
            #endregion
            // The totals row has a blank ID and a label, then the three grand totals, which again
            // makes five cells.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qdhj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jehj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(csxm, 2, MidpointRounding.AwayFromZero).ToString()));

            pdfGenerate.AddInSection(dxhz_Table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
