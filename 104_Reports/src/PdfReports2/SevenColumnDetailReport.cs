/*
 * Builds the seven-column evaluation result table for the report chapter held in the global cache.
 * WriteCsxm2 adds the section heading and the project name and code line, and takes the bold
 * header row from CreateTableHead. It then walks the bidder records collected by GetChildren and
 * writes one seven-cell row for each. Two running sums follow the last two columns and fill a
 * closing totals row. The cell calls in the loop must stay in the header's column order, because
 * cells are appended one after another.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Collections;
using System.Drawing.Printing;

namespace PdfReports2
{
    public class SevenColumnDetailReport
    {
        /// <summary>
        /// The widths 1:5:2:2:2:2:2 sum to 16, so the name column gets 5/16 of the width. The
        /// single header row repeats on each new page.
        /// </summary>
        private static PdfPTable CreateTableHead(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(@"宋体", 9f, 1);
            float[] widths = new float[7] { 1, 5, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths); table.HeaderRows = 1;
            pdfGenerate.AddToCell2(@"序号");
            pdfGenerate.AddToCell2(@"投标人名称");
            pdfGenerate.AddToCell2(@"服务期（天）");
            pdfGenerate.AddToCell2(@"投标价（元）");
            pdfGenerate.AddToCell2(@"中标价（元）");
            pdfGenerate.AddToCell2(@"评审价（元）");
            pdfGenerate.AddToCell2(@"评分");
            return table;
        }

        public static void WriteCsxm2(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section评标结果 = pdfGenerate.CreateSection(@"评标结果", 1, globalCache.chap);
            pdfGenerate.SetFont(@"宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, @"评标结果"), section评标结果);

            pdfGenerate.SetFont(@"宋体", 9);
            Phrase ptitle = pdfGenerate.CreatePhrase(@"                          ");
            Chunk Ctitle = pdfGenerate.CreateChunk(globalCache.strDwgcMC + @"                                       " + globalCache.strDwgcBH + @"                         ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ptitle, Ctitle), section评标结果);

            //内容
            PdfPTable table = CreateTableHead(pdfGenerate);
            // This call leaves out the third font argument the header used, so the data rows are
            // not styled like the header.
            pdfGenerate.SetFont(@"宋体", 9);

            //======
            //读取收集
            //======
            XmlNode posetGly = globalCache.ReadNode_Temp(C.TB.xnOpenBiddersRecordLines);
            // Rows are collected by this class's own GetChildren, which selects nodes named by
            // C.TB.xnOpenBiddersLines, a different constant from the one the five-column report
            // uses.
            ArrayList ptgrNodeList = new ArrayList(); GetChildren(ptgrNodeList, posetGly);
            // sumtbj accumulates the value shown in the sixth column and sumpsj the score in the
            // seventh. Both start at zero, so an empty record list still yields a totals row of
            // zeros.
            double sumtbj = 0.0; double sumpsj = 0.0;
            int ii = 1;
            XmlNode xnOpenBiddersLine1 = null;
            foreach (XmlNode xnOpenBidders in ptgrNodeList)
            {
                //判断分标段情况
                XmlNode xnTenderee = null;
                if (xnOpenBidders.ParentNode != null
                    && xnOpenBidders.ParentNode.Name == C.TB.xnTenderee)
                {
                    if (xnOpenBidders.ParentNode.ParentNode != null
                        && xnOpenBidders.ParentNode.ParentNode.Name == C.TB.xnTenderee)
                        xnTenderee = xnOpenBidders.ParentNode.ParentNode;
                    else
                        xnTenderee = xnOpenBidders.ParentNode;
                }
                else
                {
                    xnTenderee = null;
                }
                if (xnOpenBiddersLine1 != xnTenderee)
                {
                    //本标段不带标题
                    xnOpenBiddersLine1 = xnTenderee;
                }

                XmlElement xnOpenBidder = (XmlElement)xnOpenBidders;
                pdfGenerate.AddToCell2((ii++).ToString());
                pdfGenerate.AddToCell2_Left(xnOpenBidder.GetAttribute(C.TB.strName));
                // The service period is printed exactly as stored, with no parsing or number
                // formatting.
                pdfGenerate.AddToCell2(xnOpenBidder.GetAttribute(C.TB.strServicePeriodDay));
                double pbjtb; double pspj; double pbjs; double ppf;
                // Each amount is parsed with an empty attribute treated as 0. Non-numeric text
                // throws a FormatException, including for values that are not summed.
                pbjtb = Convert.ToDouble(xnOpenBidder.GetAttribute(C.TB.strZbzj) == "" ? "0" : xnOpenBidder.GetAttribute(C.TB.strZbzj));
                pspj = Convert.ToDouble(xnOpenBidder.GetAttribute(C.TB.strPriceControl) == "" ? "0" : xnOpenBidder.GetAttribute(C.TB.strPriceControl));
                pbjs = Convert.ToDouble(xnOpenBidder.GetAttribute(C.TB.strQuotedPrice) == "" ? "0" : xnOpenBidder.GetAttribute(C.TB.strQuotedPrice));
                ppf = Convert.ToDouble(xnOpenBidder.GetAttribute(C.TB.strMarkTotal) == "" ? "0" : xnOpenBidder.GetAttribute(C.TB.strMarkTotal));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnOpenBidder.GetAttribute(C.TB.strZbzj)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnOpenBidder.GetAttribute(C.TB.strPriceControl)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnOpenBidder.GetAttribute(C.TB.strQuotedPrice)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnOpenBidder.GetAttribute(C.TB.strMarkTotal)));
                // Only the sixth and seventh columns are totalled; for example, values of 1200.5
                // and 800.25 in the sixth column give a total of 2000.75.
                sumtbj += pbjs;
                sumpsj += ppf;
            }

            // The label spans the first five columns so that the two totals line up under the last
            // two columns.
            pdfGenerate.AddToCell2(@"合  计", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumtbj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumpsj, 2, MidpointRounding.AwayFromZero).ToString()));

            pdfGenerate.AddInSection(table, section评标结果);

            pdfGenerate.NewSectionPage(section评标结果);
        }

        /// <summary>
        /// Descends into nested group nodes before adding this node's own row nodes, so rows of
        /// deeper groups are listed ahead of rows at the current level.
        /// </summary>
        private static void GetChildren(ArrayList dest, XmlNode xnParent)
        {
            foreach (XmlNode childNode in xnParent.SelectNodes(C.TB.xnTenderee))
            {
                GetChildren(dest, childNode);
            }
            foreach (XmlNode childNode in xnParent.SelectNodes(C.TB.xnOpenBiddersLines))
            {
                dest.Add(childNode);
            }
        }
    }
}
