/*
 * Adds the engineering measures cost detail as a section of the cached chapter: a title, the unit
 * project name with its number in brackets, then an eight-column table filled from the TBODY of
 * the cached temporary document. Créeles writes the header row, and WriteCsxm2 writes eight cells
 * per printed row, expanding FBFX groups into a heading row followed by one row per child. The
 * DJRGF values of every item row are summed into one total shown in the last row, and the section
 * ends with a new page.
 */
using System;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ReportDialog;

namespace Reports.DetailedCostSheet
{
    /// <summary>
    /// 工程措施费明细表
    /// </summary>
    public class DetailedCostSheetWriter
    {
        /// <summary>
        /// 创建PdfPTable
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate对象</param>
        /// <returns>PdfPTable</returns>
        private static PdfPTable Créeles(PDFGenerate pdfGenerate)
        {
            //<总表＞表＞表头
            pdfGenerate.SetFont("SimSun", 10f, 1);
            float[] widths;
            widths = new float[] { 1f, 3f, 3f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable_1 = pdfGenerate.CreatePDFTable(8, widths);
            pdfPTable_1.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程或费用名称");
            pdfGenerate.AddToCell2("费率");

            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("金额(元)");

            // The 定额人工费 heading is created with 1, 2 above the 单位 and 工程量 sub-headings, and this
            // nested table then takes the last two of the eight header columns.
            widths = new float[] { 2f, 2f };
            PdfPTable pdfPTable_2 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable_2.AddCell(pdfGenerate.CreateCell2("定额人工费", 1, 2));
            pdfPTable_2.AddCell(pdfGenerate.CreateCell2("单位"));
            pdfPTable_2.AddCell(pdfGenerate.CreateCell2("工程量"));

            pdfGenerate.AddToCell2(pdfPTable_2, 1, 2);
            return pdfPTable_1;
        }


        /// <summary>
        /// pdf格式信息(工程措施费明细表)
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate对象</param>
        /// <param name="globalCache">GlobalCache对象</param>
        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //工程措施费明细表
            Section s2 = pdfGenerate.CreateSection("工程措施费明细表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程措施费明细表"), s2);

            //工程名称
            pdfGenerate.SetFont("SimHei", 12f, 1);
            Phrase ph4_1 = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("SimSun", 12f);
            Chunk ch2_7 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "【" + globalCache.strDwgcBH + "】");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph4_1, ch2_7), s2);

            PdfPTable pdfPTable_1 = Créeles(pdfGenerate);

            pdfGenerate.SetFont("SimSun", 10f);
            // SelectSingleNode returns null when the path is missing, and reading ChildNodes then
            // throws, so doc_temp must contain this TBODY.
            System.Xml.XmlNode xe_1 = globalCache.doc_temp.SelectSingleNode("/ECDOC/SECTION/RIGHT/TABLE/TBODY");
            decimal amount_price = 0;   //最后一列的合计值
            // Each TBODY child is cast to XmlElement, so a text or comment node directly under
            // TBODY throws InvalidCastException.
            foreach (System.Xml.XmlNode xn_1 in xe_1.ChildNodes)
            {
                System.Xml.XmlElement xe_2 = (System.Xml.XmlElement)xn_1;
                // An FBFX child is a group: a heading row with only its name, then its own
                // children as item rows; any other element is one item row.
                if (xn_1.LocalName == "FBFX")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xe_2.GetAttribute("RATENAME"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The foreach casts each FBFX child to XmlElement, and a nested FBFX here
                    // prints as a plain item row rather than being expanded again.
                    foreach (System.Xml.XmlElement xe_3 in xn_1.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(xe_3.GetAttribute("XH"));
                        pdfGenerate.AddToCell2_Left(xe_3.GetAttribute("RATENAME"), 1, 1);
                        pdfGenerate.AddToCell2_Left(xe_3.GetAttribute("RATEVALUE"), 1, 1);
                        pdfGenerate.AddToCell2(xe_3.GetAttribute("UNIT"));
                        pdfGenerate.AddToCell2_Right(xe_3.GetAttribute("QUANTITY"), 1, 1);
                        pdfGenerate.AddToCell2_Right(xe_3.GetAttribute("PRICE"), 1, 1);
                        // An empty DJRGF adds 0 and shows an empty cell; items with 12.5, blank
                        // and 7.25 give a total of 19.75.
                        amount_price += Convert.ToDecimal(xe_3.GetAttribute("DJRGF") == "" ? "0" : xe_3.GetAttribute("DJRGF"));
                        pdfGenerate.AddToCell2_Right(xe_3.GetAttribute("DJRGF"), 1, 1);
                        // The blank eighth cell completes the row under the 工程量 sub-heading,
                        // keeping the next item aligned with the first column.
                        pdfGenerate.AddToCell2("");
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(xe_2.GetAttribute("XH"));
                    pdfGenerate.AddToCell2_Left(xe_2.GetAttribute("RATENAME"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe_2.GetAttribute("RATEVALUE"), 1, 1);
                    pdfGenerate.AddToCell2(xe_2.GetAttribute("UNIT"));
                    pdfGenerate.AddToCell2_Right(xe_2.GetAttribute("QUANTITY"), 1, 1);
                    pdfGenerate.AddToCell2_Right(xe_2.GetAttribute("PRICE"), 1, 1);
                    amount_price += Convert.ToDecimal(xe_2.GetAttribute("DJRGF") == "" ? "0" : xe_2.GetAttribute("DJRGF"));
                    pdfGenerate.AddToCell2_Right(xe_2.GetAttribute("DJRGF"), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }

            // The label spans six columns and the total spans the last two, so eight cells close
            // the table; 0.125 rounds away from zero to 0.13.
            pdfGenerate.AddToCell2("合计", 1, 6);
            pdfGenerate.AddToCell2(Math.Round(amount_price, 2, MidpointRounding.AwayFromZero).ToString(), 1, 2);

            pdfGenerate.AddInSection(pdfPTable_1, s2);
            // The table is added before the page break, so the next report starts on a fresh page
            // after it.
            pdfGenerate.NewSectionPage(s2);
        }


    }
}
