/*
 * Builds one PDF section holding a contract statistics table: a title, an underlined project and
 * unit line, a ten-column table with a repeating header, rows taken from an XML tree of categories
 * and contracts, and two borderless footer rows. WriteFbfx drives the work. It calls
 * CreateHeaderTable and then WriteRows, which walks the tree depth first and uses HasNestedItems
 * and SumAmounts to decide on and fill category rows. Header and row cells are added through the
 * shared PDFGenerate object, and its current font is reset with SetFont before each block of text.
 * The footer cells are added straight to the returned table.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;

namespace App.Pdf.Sections
{
    /// <summary>
    /// Holds no state: every member is static, and all data comes in through PDFGenerate and the
    /// GlobalCache.
    /// </summary>
    public class DivisionReportWriter
    {
        /// <summary>
        /// Builds the header row from six plain cells and two nested two-column tables, each placed
        /// with the arguments 1, 2, to cover the ten widths declared below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10f, 1);
            // These are relative widths that sum to 25, so the first column takes 3/25 = 12% of
            // the table width and each width of 2 takes 8%.
            float[] array = new float[]
            {
                3f,
                4f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfptable = pdfGenerate.CreatePDFTable(10, array);
            // With one header row, iTextSharp repeats the first row at the top of each page the
            // table spans.
            pdfptable.HeaderRows = 1;
            pdfGenerate.AddToCell2("行政区划代码");
            pdfGenerate.AddToCell2("区划名称");
            pdfGenerate.AddToCell2("合同数量");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("本年资金来源情况");
            array = new float[]
            {
                2f,
                2f
            };
            PdfPTable pdfptable2 = pdfGenerate.CreatePDFTable(array);
            // The label is created with 1, 2 so it sits as a row above the two cells for subtotal
            // and total.
            pdfptable2.AddCell(pdfGenerate.CreateCell2("中央", 1, 2));
            pdfptable2.AddCell(pdfGenerate.CreateCell2("小计"));
            pdfptable2.AddCell(pdfGenerate.CreateCell2("总计"));
            pdfGenerate.AddToCell2(pdfptable2, 1, 2);
            array = new float[]
            {
                2f,
                2f
            };
            pdfptable2 = pdfGenerate.CreatePDFTable(array);
            pdfptable2.AddCell(pdfGenerate.CreateCell2("地方", 1, 2));
            pdfptable2.AddCell(pdfGenerate.CreateCell2("小计"));
            pdfptable2.AddCell(pdfGenerate.CreateCell2("总计"));
            pdfGenerate.AddToCell2(pdfptable2, 1, 2);
            pdfGenerate.AddToCell2("购买资金总额");
            return pdfptable;
        }


        /// <summary>
        /// Writes the whole section under globalCache.chap: the heading lines, the table with its
        /// rows and two footer rows, then starts a new section page. FileType only picks the first
        /// footer label: exactly "QingDao" gives one label, and any other value, null included,
        /// gives the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string FileType)
        {
            Section section = pdfGenerate.CreateSection("合同统计报表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "合同统计报表"), section);
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            Paragraph paragraph = new Paragraph();
            paragraph.Add(new Chunk("项目名称：", pdfGenerate.SetFont("宋体", 9f)));
            // The trailing spaces extend the underline past the name, and the long run of spaces
            // in the next chunk pushes the unit label to the right on the same line.
            Chunk chunk = new Chunk(globalCache.strXMMC + "            ", pdfGenerate.SetFont("宋体", 9f));
            chunk.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk);
            paragraph.Add(new Chunk("                                                                      采购单位：", pdfGenerate.SetFont("宋体", 9f)));
            Chunk text = new Chunk(globalCache.strDwgcMC + "            ", pdfGenerate.SetFont("宋体", 9f));
            text.SetUnderline(0.1f, -2f);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(paragraph, new IElement[]
            {
                text
            }), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            PdfPTable pdfptable = DivisionReportWriter.CreateHeaderTable(pdfGenerate);
            // The 10pt header font is replaced so the data rows print at 9pt.
            pdfGenerate.SetFont("宋体", 9f);
            XmlNode ruList = globalCache.doc_temp.SelectSingleNode("/项目/合同列表");
            // Row cells go through pdfGenerate rather than pdfptable, so this call must come after
            // the header is built and before the footer cells are appended, which keeps the rows
            // between them.
            DivisionReportWriter.WriteRows(pdfGenerate, globalCache, ruList);
            string text2 = "";
            if (FileType == "QingDao")
            {
                text2 = "报告签发人：";
            }
            else
            {
                text2 = "责任人";
            }
            paragraph = new Paragraph();
            paragraph.Add(new Chunk(text2, pdfGenerate.SetFont("宋体", 9f)));
            Chunk text3 = new Chunk(globalCache.strTBDW + "              ", pdfGenerate.SetFont("宋体", 9f));
            text3.SetUnderline(0.1f, -2f);
            paragraph.Add(text3);
            // The date label is left with nothing after it.
            paragraph.Add(new Chunk("      日期：", pdfGenerate.SetFont("宋体", 9f)));
            // With Colspan 10 the footer cell fills a whole row of the ten-column table, and with
            // no border it reads as right-aligned text under the grid.
            PdfPCell pdfpcell = new PdfPCell(paragraph);
            pdfpcell.HorizontalAlignment = Element.ALIGN_RIGHT;
            pdfpcell.VerticalAlignment = Element.ALIGN_MIDDLE;
            pdfpcell.Rowspan = 1;
            pdfpcell.Colspan = 10;
            pdfpcell.PaddingTop = 5f;
            pdfpcell.PaddingBottom = 5f;
            pdfpcell.Border = Rectangle.NO_BORDER;
            pdfptable.AddCell(pdfpcell);
            paragraph = new Paragraph();
            // Commas missing from TbrDFSS are supplied at its end, so absent parts print empty.
            // Only the text before the third comma is printed, so
            // "a,b,c,d" prints a, b and c, each padded and underlined, and d is dropped.
            string tbrDFSS = globalCache.TbrDFSS + ",,,";
            // These are the positions of the first three commas. The appended ",,," guarantees all
            // three exist, so each Substring length is zero or more: "x,y" becomes "x,y,,,", which
            // gives x, y and an empty part. A null TbrDFSS concatenates as empty and prints three
            // empty underlined blanks.
            int num = tbrDFSS.IndexOf(",");
            int num2 = tbrDFSS.IndexOf(",", num + 1);
            int num3 = tbrDFSS.IndexOf(",", num2 + 1);
            string content = tbrDFSS.Substring(0, num);
            Chunk chunk2 = new Chunk("              " + content + "              ", pdfGenerate.SetFont("宋体", 9f));
            chunk2.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk2);
            // A comma follows each part, the last one included.
            paragraph.Add(new Chunk(",", pdfGenerate.SetFont("宋体", 9f)));
            string content2 = tbrDFSS.Substring(num + 1, num2 - (num + 1));
            Chunk chunk3 = new Chunk("              " + content2 + "              ", pdfGenerate.SetFont("宋体", 9f));
            chunk3.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk3);
            paragraph.Add(new Chunk(",", pdfGenerate.SetFont("宋体", 9f)));
            string content3 = tbrDFSS.Substring(num2 + 1, num3 - (num2 + 1));
            Chunk chunk4 = new Chunk("              " + content3 + "              ", pdfGenerate.SetFont("宋体", 9f));
            chunk4.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk4);
            paragraph.Add(new Chunk(",", pdfGenerate.SetFont("宋体", 9f)));
            pdfpcell = new PdfPCell(paragraph);
            pdfpcell.HorizontalAlignment = Element.ALIGN_RIGHT;
            pdfpcell.VerticalAlignment = Element.ALIGN_MIDDLE;
            pdfpcell.Rowspan = 1;
            pdfpcell.Colspan = 10;
            pdfpcell.PaddingTop = 5f;
            pdfpcell.PaddingBottom = 5f;
            pdfpcell.Border = Rectangle.NO_BORDER;
            pdfptable.AddCell(pdfpcell);
            pdfGenerate.AddInSection(pdfptable, section);
            pdfGenerate.NewSectionPage(section);
        }


        /// <summary>
        /// Walks the children of parentNode in document order and recurses through categories,
        /// writing ten cells per printed row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parentNode)
        {
            foreach (XmlNode xmlNode in parentNode.ChildNodes)
            {
                if (xmlNode.LocalName == "合同分类")
                {
                    XmlElement xmlElement = (XmlElement)xmlNode;
                    // A category gets a row only when it is marked IsYU "1" itself or a descendant
                    // contract is; HasNestedItems is evaluated only when the category's own mark
                    // is not "1".
                    if (xmlElement.GetAttribute("IsYU") == "1" || DivisionReportWriter.HasNestedItems(xmlNode))
                    {
                        decimal num = 0m;
                        decimal num2 = 0m;
                        // Both sums cover every marked contract under this category at any depth,
                        // reached through nested categories.
                        DivisionReportWriter.SumAmounts(xmlNode, ref num, ref num2);
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("XZQHDM"));
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(""));
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("QHMC"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(""));
                        // Columns 5 to 7 stay blank so the two sums land in columns 8 and 9, the
                        // same columns as total_DF_P and total_DF_P2 in contract rows.
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        // Rounds half away from zero to two places before formatting, so 12.345
                        // becomes 12.35 and -12.345 becomes -12.35.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("购买资金总额"), 1, 1);
                    }
                    // The category's row is written before this call, so its contents print below
                    // it; the recursion runs whether or not the row was written.
                    DivisionReportWriter.WriteRows(pdfGenerate, globalCache, xmlNode);
                }
                else
                {
                    if (xmlNode.LocalName == "合同")
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        // Contracts not marked IsYU "1" produce no row, and at this level nodes
                        // with other names are neither printed nor descended into.
                        if (xmlElement.GetAttribute("IsYU") == "1")
                        {
                            pdfGenerate.AddToCell2(xmlElement.GetAttribute("行政区划代码"));
                            pdfGenerate.AddToCell2(xmlElement.GetAttribute("区划名称"));
                            // Extra parts are appended with no separator, so a count of 3 with
                            // htxl "A" prints "3A"; a missing attribute reads as empty and is
                            // skipped.
                            string str = xmlElement.GetAttribute("合同数量");
                            if (!string.IsNullOrEmpty(xmlElement.GetAttribute("htxl")))
                            {
                                str += xmlElement.GetAttribute("htxl");
                            }
                            if (!string.IsNullOrEmpty(xmlElement.GetAttribute("smgje_UL")))
                            {
                                str += xmlElement.GetAttribute("smgje_UL");
                            }
                            pdfGenerate.AddToCell2_Left(str, 1, 1);
                            pdfGenerate.AddToCell2(xmlElement.GetAttribute("合计"));
                            // These five amounts pass through ConvertJE as stored, without the
                            // rounding applied to category sums.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("total")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("total_ZY")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("total_DF")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("total_DF_P")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("total_DF_P2")), 1, 1);
                            pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("购买资金总额"), 1, 1);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns true as soon as a 合同 element with IsYU "1" is found at any depth, and false when
        /// there is none, including for a node with no children. It recurses into every child,
        /// contracts included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool HasNestedItems(XmlNode node)
        {
            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                string attribute = xmlElement.GetAttribute("IsYU");
                if (xmlNode.LocalName == "合同" && attribute == "1")
                {
                    return true;
                }
                if (DivisionReportWriter.HasNestedItems(xmlNode))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Adds total_DF_P of each marked contract to localTotal and total_DF_P2 to localTotal2.
        /// The ref parameters carry the running sums through the recursion, so callers start them
        /// at zero. It descends only through 合同分类 children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SumAmounts(XmlNode parentNode, ref decimal localTotal, ref decimal localTotal2)
        {
            foreach (XmlNode xmlNode in parentNode.ChildNodes)
            {
                if (xmlNode.LocalName == "合同分类")
                {
                    DivisionReportWriter.SumAmounts(xmlNode, ref localTotal, ref localTotal2);
                }
                else
                {
                    if (xmlNode.LocalName == "合同")
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        if (xmlElement.GetAttribute("IsYU") == "1")
                        {
                            string attribute = xmlElement.GetAttribute("total_DF_P");
                            // A missing or empty amount counts as zero. Any other text goes
                            // through Convert.ToDecimal under the current culture and throws
                            // FormatException if it is not a number.
                            attribute = ((attribute == "") ? "0" : xmlElement.GetAttribute("total_DF_P"));
                            localTotal += Convert.ToDecimal(attribute);
                            attribute = xmlElement.GetAttribute("total_DF_P2");
                            attribute = ((attribute == "") ? "0" : xmlElement.GetAttribute("total_DF_P2"));
                            localTotal2 += Convert.ToDecimal(attribute);
                        }
                    }
                }
            }
        }
    }
}
