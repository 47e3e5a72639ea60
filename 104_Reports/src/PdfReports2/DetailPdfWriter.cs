/*
 * Builds one section of a PDF report that lists resource rows read from the cached XML document
 * and ends with a computed total. WriteRcjhz creates the section under globalCache.chap, writes a
 * title and a project-name line, then calls RCJTable to open an eight-column table with a bold
 * header row. It walks the nodes selected from globalCache.doc_temp. For children with one of six
 * recognised element names, it emits one eight-cell row per grandchild and adds the product of two
 * numeric attributes to a running total. Font and table state live in the PDFGenerate object, so
 * the order of SetFont and AddToCell2 calls decides how each cell looks and where it lands.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports2
{
    public class DetailPdfWriter
    {
        /// <summary>
        /// Sets the bold header font, creates the eight-column table through pdfGenerate and writes
        /// the eight header cells. The widths array gives relative shares, so the third column is
        /// four times as wide as the first. Callers must add body cells in the same eight-per-row
        /// order and must reset the font afterwards, because the bold setting stays in effect.
        /// </summary>
        private static PdfPTable RCJTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 10, Font.BOLD);

            //设置表格的宽度 
            float[] widths = { 1, 3, 4, 2, 2, 2, 2, 2 };
            PdfPTable Sumtable = pdfGenerate.CreatePDFTable(8, widths);
            // Marking the first row as a header makes iTextSharp repeat it at the top of each page
            // the table spans.
            Sumtable.HeaderRows = 1;//设置表格的头行数 
            //写列名信息
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(133920));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(147492));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(52));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(74));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(7620));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(82));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
            return Sumtable;
        }

        /// <summary>
        /// 写汇总表中的明细：控制价、清标价中的人材机汇总表
        /// </summary>
        /// <param name="pdfGenerate">PDF文档</param>
        /// <param name="globalCache">全局对象</param>
        public static void WriteRcjhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section hangs off the chapter kept in globalCache.chap, and the same caption
            // string is reused for the title paragraph below.
            Section sectionRCJHZ = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(147522), 1, globalCache.chap);

            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(1644), 16, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(147522)), sectionRCJHZ);

            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(1644), 12, Font.BOLD);
            Phrase pha = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            // The project line mixes fonts: the label phrase uses the bold 12-point font set just
            // above, and this call switches to a regular face before the chunk carrying the
            // project name and code is created.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(134910), 12);
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.VG969pDU4y(10272) + globalCache.strDwgcBH + StringResources.StringTable.VG969pDU4y(10278));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pha, ch), sectionRCJHZ);//工程名称

            //处理column 列的明细 
            PdfPTable tabRCJ = RCJTable(pdfGenerate);
            // Body rows use the regular 10-point font; without this reset they would stay bold
            // from RCJTable.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 10);
            XmlNodeList nodelist;
            // SelectNodes gives an empty list when nothing matches, so the table then holds only
            // the header and the total row with a zero sum.
            nodelist = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(147538));
            // index numbers rows from 1, continuously across every matched node and every branch.
            // hj accumulates the unrounded products, while tmphj and xssl only hold the current
            // row's values.
            int index = 1;
            decimal hj = 0;
            decimal tmphj = 0;
            decimal xssl = 0;
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode nodedxgl = nodelist[i];
                XmlElement curelement = (XmlElement)nodedxgl;
                // Each child is cast to XmlElement, so a text or comment child here raises
                // InvalidCastException. Children whose local name matches none of the six names
                // are passed over without a row and without advancing index.
                foreach (XmlNode node in nodedxgl.ChildNodes)
                {
                    XmlElement element = (XmlElement)node;

                    // All six branches below run the same body, so a change to the row layout or
                    // to the sum must be repeated in each of them to keep rows consistent.
                    if (element.LocalName == StringResources.StringTable.VG969pDU4y(147566))
                    {
                        XmlNodeList nodeTmpElements = node.ChildNodes;
                        foreach (XmlNode rcj in nodeTmpElements)
                        {
                            XmlElement tmp = (XmlElement)rcj;
                            // The eight cells of a row follow the header order; the same attribute
                            // feeds both the sixth and the seventh cell.
                            pdfGenerate.AddToCell2((index++).ToString());
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(85350)));
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(140288)), 1, 1);
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139864)));
                            string xishu = tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872));
                            // An empty factor attribute is replaced by a fallback string from the
                            // string table before conversion. Convert.ToDecimal parses with the
                            // current culture and throws FormatException for any other non-numeric
                            // text, which aborts the whole section.
                            decimal xs = Convert.ToDecimal(xishu == "" ? StringResources.StringTable.VG969pDU4y(2130) : xishu);
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872)), 1, 1);

                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            // The amount gets the same empty-string fallback as the factor, but
                            // the cells written around it show the raw attribute text.
                            xssl = Convert.ToDecimal(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)));
                            // Example: a factor of 2.5 and an amount of 4 give tmphj = 10, which
                            // is added to hj. Rounding happens only once, on the final total,
                            // never per row.
                            tmphj = xssl * xs;
                            hj += tmphj;
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(135448)), 1, 1);
                        }
                    }
                    else if (element.LocalName == StringResources.StringTable.VG969pDU4y(140238))
                    {
                        XmlNodeList nodeTmpElements = node.ChildNodes;
                        foreach (XmlNode rcj in nodeTmpElements)
                        {
                            XmlElement tmp = (XmlElement)rcj;
                            pdfGenerate.AddToCell2((index++).ToString());
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(85350)));
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(140288)), 1, 1);
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139864)));
                            string xishu = tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872));
                            decimal xs = Convert.ToDecimal(xishu == "" ? StringResources.StringTable.VG969pDU4y(2130) : xishu);
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872)), 1, 1);

                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            xssl = Convert.ToDecimal(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)));
                            tmphj = xssl * xs;
                            hj += tmphj;
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(135448)), 1, 1);
                        }
                    }
                    else if (element.LocalName == StringResources.StringTable.VG969pDU4y(140312))
                    {
                        XmlNodeList nodeTmpElements = node.ChildNodes;
                        foreach (XmlNode rcj in nodeTmpElements)
                        {
                            XmlElement tmp = (XmlElement)rcj;
                            pdfGenerate.AddToCell2((index++).ToString());
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(85350)));
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(140288)), 1, 1);
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139864)));
                            string xishu = tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872));
                            decimal xs = Convert.ToDecimal(xishu == "" ? StringResources.StringTable.VG969pDU4y(2130) : xishu);
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872)), 1, 1);

                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            xssl = Convert.ToDecimal(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)));
                            tmphj = xssl * xs;
                            hj += tmphj;
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(135448)), 1, 1);
                        }
                    }
                    else if (element.LocalName == StringResources.StringTable.VG969pDU4y(147586))
                    {
                        XmlNodeList nodeTmpElements = node.ChildNodes;
                        foreach (XmlNode rcj in nodeTmpElements)
                        {
                            XmlElement tmp = (XmlElement)rcj;
                            pdfGenerate.AddToCell2((index++).ToString());
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(85350)));
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(140288)), 1, 1);
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139864)));
                            string xishu = tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872));
                            decimal xs = Convert.ToDecimal(xishu == "" ? StringResources.StringTable.VG969pDU4y(2130) : xishu);
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872)), 1, 1);

                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            xssl = Convert.ToDecimal(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)));
                            tmphj = xssl * xs;
                            hj += tmphj;
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(135448)), 1, 1);
                        }
                    }
                    else if (element.LocalName == StringResources.StringTable.VG969pDU4y(147606))
                    {

                        XmlNodeList nodeTmpElements = node.ChildNodes;
                        foreach (XmlNode rcj in nodeTmpElements)
                        {
                            XmlElement tmp = (XmlElement)rcj;
                            pdfGenerate.AddToCell2((index++).ToString());
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(85350)));
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(140288)), 1, 1);
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139864)));
                            string xishu = tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872));
                            decimal xs = Convert.ToDecimal(xishu == "" ? StringResources.StringTable.VG969pDU4y(2130) : xishu);
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872)), 1, 1);

                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            xssl = Convert.ToDecimal(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)));
                            tmphj = xssl * xs;
                            hj += tmphj;
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(135448)), 1, 1);
                        }
                    }

                    else if (element.LocalName == StringResources.StringTable.VG969pDU4y(147626))
                    {
                        XmlNodeList nodeTmpElements = node.ChildNodes;
                        foreach (XmlNode rcj in nodeTmpElements)
                        {
                            XmlElement tmp = (XmlElement)rcj;
                            pdfGenerate.AddToCell2((index++).ToString());
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(85350)));
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(140288)), 1, 1);
                            pdfGenerate.AddToCell2(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139864)));
                            string xishu = tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872));
                            decimal xs = Convert.ToDecimal(xishu == "" ? StringResources.StringTable.VG969pDU4y(2130) : xishu);
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139872)), 1, 1);

                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            xssl = Convert.ToDecimal(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)));
                            tmphj = xssl * xs;
                            hj += tmphj;
                            pdfGenerate.AddToCell2_Right(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(139972)), 1, 1);
                            pdfGenerate.AddToCell2_Left(tmp.GetAttribute(StringResources.StringTable.VG969pDU4y(135448)), 1, 1);
                        }
                    }
                }
            }
            // The closing row holds a label with 1,6 span arguments, the rounded total and an
            // empty cell, which together fill the eight header columns when the label covers six
            // of them.
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5256), 1, 6);
            // AwayFromZero rounds a midpoint outward: 12.345 becomes 12.35, where the default
            // banker's rounding would give 12.34.
            pdfGenerate.AddToCell2_Right(Math.Round(hj, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddToCell2("");
            // The table is added only after every cell, including the total row, has been written,
            // and NewSectionPage is called last on the finished section.
            pdfGenerate.AddInSection(tabRCJ, sectionRCJHZ);
            pdfGenerate.NewSectionPage(sectionRCJHZ);//分节
        }
    }
}
