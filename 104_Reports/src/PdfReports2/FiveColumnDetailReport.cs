/*
 * Renders a five-column PDF table of bidders into a new section of the report chapter held in the
 * global cache. WriteCsxm1 writes the section heading and a line with the project name and code,
 * then asks CreateTableHead for the bold header row. It then flattens the bidder records with
 * GetChildren and adds one row per record before a closing totals row. Cells are appended one
 * after another, so each row must add exactly as many cells as the header has columns, and in the
 * same order.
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
    public class FiveColumnDetailReport
    {
        /// <summary>
        /// The relative widths 1:6:2:2:2 give the name column 6/13 of the table width. HeaderRows =
        /// 1 makes iTextSharp repeat the first row at the top of each page the table runs onto.
        /// </summary>
        private static PdfPTable CreateTableHead(PDFGenerate pdfGenerate) 
        {
            pdfGenerate.SetFont(@"宋体", 9f,1);
            float[] widths = new float[5] { 1, 6, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths); table.HeaderRows = 1;
            pdfGenerate.AddToCell2(@"序号");
            pdfGenerate.AddToCell2(@"投标人名称");
            pdfGenerate.AddToCell2(@"中标价（元）");
            pdfGenerate.AddToCell2(@"中标（服务）期（天）");
            pdfGenerate.AddToCell2(@"评分");
            return table;
        }

        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section任务单详细 = pdfGenerate.CreateSection(@"开标情况表", 1, globalCache.chap);
            pdfGenerate.SetFont(@"宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, @"开标情况表"), section任务单详细);

            pdfGenerate.SetFont(@"宋体", 9);
            Phrase ptitle = pdfGenerate.CreatePhrase(@"                          ");
            Chunk Ctitle = pdfGenerate.CreateChunk(globalCache.strDwgcMC + @"                                       " + globalCache.strDwgcBH + @"                         ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ptitle, Ctitle), section任务单详细);

            //内容
            PdfPTable table = CreateTableHead(pdfGenerate);
            // This call leaves out the third font argument that the header used, so body cells do
            // not take on the header's style.
            pdfGenerate.SetFont(@"宋体", 9);

            //======
            //读取收集
            //======
            XmlNode posetGly = globalCache.ReadNode_Temp(C.TB.xnOpenBiddersRecordLines);
            // GetChildren fills the list depth-first, so rows from nested groups come before the
            // rows placed directly under their parent.
            ArrayList ptgrNodeList = new ArrayList(); GetChildren(ptgrNodeList, posetGly);
            double sumbjs = 0.0;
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
                // The row number comes from a running counter rather than the data, so numbering
                // continues 1, 2, 3 across all groups.
                pdfGenerate.AddToCell2((ii++).ToString());
                pdfGenerate.AddToCell2_Left(xnOpenBidder.GetAttribute(C.TB.strName));
                double pbjs; double pe; double ppf;
                pbjs = Convert.ToDouble(xnOpenBidder.GetAttribute(C.TB.strQuotedPrice) == "" ? "0" : xnOpenBidder.GetAttribute(C.TB.strQuotedPrice));
                pe = Convert.ToDouble(xnOpenBidder.GetAttribute(C.TB.strQualityCode) == "" ? "0" : xnOpenBidder.GetAttribute(C.TB.strQualityCode));
                ppf = Convert.ToDouble(xnOpenBidder.GetAttribute(C.TB.strMarkTotal) == "" ? "0" : xnOpenBidder.GetAttribute(C.TB.strMarkTotal));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnOpenBidder.GetAttribute(C.TB.strQuotedPrice)));
                // The stored value is scaled by 100 and rounded to three decimals before
                // formatting; for example, 0.12345 becomes 12.345.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(pe * 100.0, 3, MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnOpenBidder.GetAttribute(C.TB.strMarkTotal)));
                sumbjs += ppf;
            }
            // The label takes the arguments 1 and 4 so that it covers the four columns left of the
            // score, leaving the sum under the score column.
            pdfGenerate.AddToCell2(@"合  计", 1, 4);
            // The total is the sum of the parsed scores, rounded to two decimals away from zero
            // and printed without ConvertJE, unlike the per-row values.
            pdfGenerate.AddToCell2_Right(Math.Round(sumbjs, 2, MidpointRounding.AwayFromZero).ToString());
            pdfGenerate.AddInSection(table, section任务单详细);

            pdfGenerate.NewSectionPage(section任务单详细);
        }
        /// <summary>
        /// Recurses into each matching group child before collecting this node's own row children,
        /// so the result holds the rows of the whole subtree in depth-first order.
        /// </summary>
        private static void GetChildren(ArrayList dest, XmlNode xnParent)
        {
            foreach (XmlNode childNode in xnParent.SelectNodes(C.TB.xnTenderee))
            {
                GetChildren(dest, childNode);
            }
            foreach (XmlNode childNode in xnParent.SelectNodes(C.TB.xnOpenBiddersLine))
            {
                dest.Add(childNode);
            }
        }
    }
}
