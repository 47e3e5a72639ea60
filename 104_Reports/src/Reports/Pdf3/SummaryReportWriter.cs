/*
 * Builds the project cost summary section of a PDF report: a centred title, the project number and
 * name, and a three-column table of serial, cost name and amount, closed by a grand-total row.
 * Both public writers select top-level cost nodes from globalCache by their expand3 code, write
 * one row per match in document order, and keep a running total of the amounts. WriteSummary also
 * lists the consulting-fee breakdown under the second row, while WriteSummaryCompact leaves it
 * out. Rows go through pdfGenerate rather than onto the returned table, so addPrgyTable must run
 * before any row, and the table joins the section only after the total row.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriterDialog2;

namespace Reports.Pdf3
{
    public class SummaryReportWriter
    {
        /// <summary>
        /// Creates the three-column table and writes its bold header row, then returns the table so
        /// the caller can add it to a section once all data rows have been appended.
        /// </summary>
        static PdfPTable addPrgyTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            // Relative widths, so the name column gets 4 of 9 parts of the table width and the
            // serial column 2 of 9.
            float[] widthPer = new float[] { 2, 4, 3 };
            PdfPTable itable = pdfGenerate.CreatePDFTable(3, widthPer);

            // These header cells are bold because of the font set above, and no table is passed
            // in, so they must come straight after CreatePDFTable and before any data row.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费  用  名  称");
            pdfGenerate.AddToCell2("金    额 (万元)");
            return itable;
        }


        /// <summary>
        /// Writes the full summary section, with the consulting-fee detail rows, and then moves to
        /// a new page.
        /// </summary>
        public static void WriteSummary(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程项目造价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_CENTER, "工程项目造价汇总表"), section);

            pdfGenerate.SetFont("宋体", 9);
            // Empty paragraphs act as vertical spacing around the project number and name lines.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_LEFT, ""), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_LEFT, "工程编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_LEFT, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_LEFT, ""), section);

            PdfPTable ct = addPrgyTable(pdfGenerate);
            // Sets the font back to regular weight after the bold header, so the data rows are not
            // bold.
            pdfGenerate.SetFont("宋体", 9);

            // Only nodes with expand3 of 26 or 37 are returned, and rows appear in document order,
            // so a 37 node placed before a 26 node puts the second row above the first. Duplicate
            // matches each get a row and each add to the total.
            XmlNodeList nodelistView = globalCache.ReadNodes(@"Table/Projectdata[@expand3 = '26' or @expand3='37']");
            decimal hj0;
            // Running total of the top-level amounts, kept unrounded until the final row.
            hj0 = 0;

            foreach (XmlNode node in nodelistView)
            {
                XmlElement xe = (XmlElement)node;

                if (xe.GetAttribute("expand3") == "26")
                {
                    pdfGenerate.AddToCell2("一");
                    pdfGenerate.AddToCell2_Left("设备及安装工程费", 1, 1);
                    // An empty expand4 counts as 0, and a non-numeric value makes
                    // Convert.ToDecimal throw FormatException. The shown amount is rounded half
                    // away from zero, so 12.345 prints as 12.35.
                    decimal heJi11 = Convert.ToDecimal(xe.GetAttribute("expand4") == "" ? "0" : xe.GetAttribute("expand4"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi11, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The unrounded value is summed, so two rows of 1.004 each show 1.00 but the
                    // total shows 2.01.
                    hj0 = hj0 + heJi11;
                }

                if (xe.GetAttribute("expand3") == "37")
                {
                    pdfGenerate.AddToCell2("二");
                    pdfGenerate.AddToCell2_Left("工程建设其他费", 1, 1);
                    decimal heJi22 = Convert.ToDecimal(xe.GetAttribute("expand4") == "" ? "0" : xe.GetAttribute("expand4"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi22, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    hj0 = hj0 + heJi22;
                    // 造价咨询费
                    XmlNode node_temp = globalCache.ReadNode_Temp(@"Table/Projectdata[@name='造价咨询费']/Projectdata[@name='工程造价费用']");
                    foreach (XmlNode node1 in node_temp.ChildNodes)
                    {
                        XmlElement xe1 = (XmlElement)node1;
                        // A SubProjectData child takes its amount from expand4 and gets one more
                        // row for each of its own children; any other child element takes its
                        // amount from expand3.
                        if (xe1.LocalName == "SubProjectData")
                        {
                            pdfGenerate.AddToCell2(xe1.GetAttribute("code"));
                            pdfGenerate.AddToCell2_Left(xe1.GetAttribute("name"), 1, 1);
                            heJi22 = Convert.ToDecimal(xe1.GetAttribute("expand4") == "" ? "0" : xe1.GetAttribute("expand4"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi22, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            // Each grandchild is cast to XmlElement by the foreach, and its amount
                            // is read from expand3, not expand4.
                            foreach (XmlElement itemProject in node1.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(itemProject.GetAttribute("code"));
                                pdfGenerate.AddToCell2_Left(itemProject.GetAttribute("name"), 1, 1);
                                heJi22 = Convert.ToDecimal(itemProject.GetAttribute("expand3") == "" ? "0" : itemProject.GetAttribute("expand3"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi22, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            }
                        }
                        else // 项目
                        {
                            pdfGenerate.AddToCell2(xe1.GetAttribute("code"));
                            pdfGenerate.AddToCell2_Left(xe1.GetAttribute("name"), 1, 1);
                            heJi22 = Convert.ToDecimal(xe1.GetAttribute("expand3") == "" ? "0" : xe1.GetAttribute("expand3"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi22, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                    }
                }

                if (xe.GetAttribute("expand3") == "40")
                {
                    pdfGenerate.AddToCell2("三");
                    pdfGenerate.AddToCell2_Left("预备费", 1, 1);
                    decimal heJi33 = Convert.ToDecimal(xe.GetAttribute("expand4") == "" ? "0" : xe.GetAttribute("expand4"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi33, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    XmlNodeList nodelistView1 = globalCache.doc_temp.SelectNodes(@"Table/SubProjectData[@expand7='40']");
                    int x = 1;
                    foreach (XmlNode node1 in nodelistView1)
                    {
                        XmlElement xe1 = (XmlElement)node1;
                        if (xe1.GetAttribute("expand3") != "0")
                        {
                            pdfGenerate.AddToCell2((x++).ToString());
                            pdfGenerate.AddToCell2_Left(xe1.GetAttribute("name"), 1, 1);
                            heJi33 = Convert.ToDecimal(xe1.GetAttribute("expand4") == "" ? "0" : xe1.GetAttribute("expand4"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi33, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            hj0 = hj0 + heJi33;
                        }
                    }
                }
            }

            // The total row has an empty serial cell and shows hj0 rounded to two places half away
            // from zero.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("工程项目总造价", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added only now, after every row, including the total, has been
            // appended.
            pdfGenerate.AddInSection(ct, section);

            // Ends the section on its own page, so whatever is written next starts on a fresh
            // page.
            pdfGenerate.NewSectionPage(section);
        }


        /// <summary>
        /// Writes the same summary as WriteSummary with the same header and total, but only the
        /// top-level cost rows and no consulting-fee breakdown.
        /// </summary>
        public static void WriteSummaryCompact(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程项目造价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_CENTER, "工程项目造价汇总表"), section);

            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_LEFT, ""), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_LEFT, "工程编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_LEFT, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Paragraph.ALIGN_LEFT, ""), section);

            PdfPTable ct = addPrgyTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);

            XmlNodeList nodelistView = globalCache.ReadNodes(@"Table/Projectdata[@expand3 = '26' or @expand3='37']");
            decimal hj0;
            hj0 = 0;
            foreach (XmlNode node in nodelistView)
            {
                XmlElement xe = (XmlElement)node;

                if (xe.GetAttribute("expand3") == "26")
                {
                    pdfGenerate.AddToCell2("一");
                    pdfGenerate.AddToCell2_Left("设备及安装工程费", 1, 1);
                    decimal heJi11 = Convert.ToDecimal(xe.GetAttribute("expand4") == "" ? "0" : xe.GetAttribute("expand4"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi11, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    hj0 = hj0 + heJi11;
                }

                if (xe.GetAttribute("expand3") == "37")
                {
                    pdfGenerate.AddToCell2("二");
                    pdfGenerate.AddToCell2_Left("工程建设其他费", 1, 1);
                    decimal heJi22 = Convert.ToDecimal(xe.GetAttribute("expand4") == "" ? "0" : xe.GetAttribute("expand4"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi22, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // Without the detail rows, each amount that is shown is also counted in the
                    // total, just as in WriteSummary.
                    hj0 = hj0 + heJi22;
                }

                if (xe.GetAttribute("expand3") == "40")
                {
                    pdfGenerate.AddToCell2("三");
                    pdfGenerate.AddToCell2_Left("预备费", 1, 1);
                    decimal heJi33 = Convert.ToDecimal(xe.GetAttribute("expand4") == "" ? "0" : xe.GetAttribute("expand4"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heJi33, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    hj0 = hj0 + heJi33;
                }
            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("工程项目总造价", 1, 1);
            // The total is rounded only once here, so it can differ by a cent from the sum of the
            // rounded rows above.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(ct, section);

            pdfGenerate.NewSectionPage(section);

        }

    }
}
