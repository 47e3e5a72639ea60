/*
 * Builds a PDF section for the project total-price table: a title, the project code and name from
 * globalCache, then a three-column table filled from the //sbzjb/item nodes. Each item's flag
 * picks a fixed heading row and the detail rows that follow it, and only the heading amounts feed
 * the total printed last. Cells are written through pdfGenerate rather than onto the table object,
 * so the header must be built first and every row written before the table is added to the
 * section.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf2
{
    public class SummarySectionWriter
    {
        /// <summary>
        /// Sets a bold 9-point font, creates a three-column table sized 2:4:3 and adds its header
        /// cells; the caller sets the regular font again afterward so the data rows are not bold.
        /// </summary>
        private static PdfPTable CreateZJBTableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9f, Font.BOLD);
            float[] widths = new float[] { 2f, 4f, 3f };
            PdfPTable zjbTable = pdfGenerate.CreatePDFTable(3, widths);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程费用名称");
            pdfGenerate.AddToCell2("金额（元）");

            return zjbTable;
        }

        public static void WriteSummarySection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section6 = pdfGenerate.CreateSection("工程项目总价表", 1, globalCache.chap);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程项目总价表"), section6);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section6);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目编码：" + globalCache.strDwgcBH), section6);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称：" + globalCache.strDwgcMC), section6);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section6);

            PdfPTable table = CreateZJBTableHeader(pdfGenerate);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9f);
            XmlNodeList nodes = globalCache.ReadNodes("//sbzjb/item");
            // Holds the sum of the heading amounts only; an empty je counts as 0, so je values
            // "100.5", "200.25" and "" give 300.75.
            double d0zj = 0;
            // Heading rows follow the document order of the items, not flag order; an item whose
            // flag is not 1, 2 or 4 prints nothing and adds nothing.
            foreach (XmlNode node in nodes)
            {
                XmlElement itemEle = (XmlElement)node;
                if (itemEle.GetAttribute("flag") == "1")
                {
                    pdfGenerate.AddToCell2("/");
                    pdfGenerate.AddToCell2_Left("设备购置费用", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemEle.GetAttribute("je")), 1, 1);

                    d0zj += Convert.ToDouble(itemEle.GetAttribute("je") == "" ? "0" : itemEle.GetAttribute("je"));
                }

                if (itemEle.GetAttribute("flag") == "2")
                {
                    pdfGenerate.AddToCell2("1");
                    pdfGenerate.AddToCell2_Left("非物资费用（工程、技术、其他服务费）", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemEle.GetAttribute("je")), 1, 1);

                    d0zj += Convert.ToDouble(itemEle.GetAttribute("je") == "" ? "0" : itemEle.GetAttribute("je"));

                    // The detail rows under flag 2 are only displayed and are never added to d0zj.
                    System.Xml.XmlNode node_feiwuzifei = globalCache.ReadNode_Temp("//FeeInfo");

                    foreach (System.Xml.XmlNode xn4 in node_feiwuzifei.ChildNodes)
                    {
                        System.Xml.XmlElement xe = (System.Xml.XmlElement)xn4;

                        // Only item children of FeeInfo produce rows; other children and
                        // everything beneath them are skipped.
                        if (xe.LocalName == "item")
                        {
                            pdfGenerate.AddToCell2(xe.GetAttribute("bh"));
                            pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"), 1, 1);
                            // The amount is rounded to two places with midpoints away from zero,
                            // so 0.125 shows as 0.13.
                            double d0je = Convert.ToDouble(xe.GetAttribute("je") == "" ? "0" : xe.GetAttribute("je"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d0je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            


                            // Each child element of the item prints its qtf amount, rounded the
                            // same way; levels below this one are not read.
                            foreach (System.Xml.XmlElement xe2 in xn4.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(xe2.GetAttribute("bh"));
                                pdfGenerate.AddToCell2_Left(xe2.GetAttribute("name"), 1, 1);
                                d0je = Convert.ToDouble(xe2.GetAttribute("qtf") == "" ? "0" : xe2.GetAttribute("qtf"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d0je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            }
                        }
                    }
                }

                if (itemEle.GetAttribute("flag") == "4")
                {
                    pdfGenerate.AddToCell2("3");
                    pdfGenerate.AddToCell2_Left("工程建设其他费", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemEle.GetAttribute("je")), 1, 1);

                    d0zj += Convert.ToDouble(itemEle.GetAttribute("je") == "" ? "0" : itemEle.GetAttribute("je"));

                    System.Xml.XmlNodeList xnl = globalCache.doc_temp.SelectNodes("//OtherInfo//item[@pxh!='']");
                    int idx = 1;
                    foreach (System.Xml.XmlNode xn in xnl)
                    {
                        System.Xml.XmlElement xe = (System.Xml.XmlElement)xn;

                        // The check compares the raw string, so only a je of exactly "0" hides the
                        // row; "0.00" is still printed.
                        if (xe.GetAttribute("je") != "0")
                        {
                            // idx only advances for printed rows, so items with amounts "10", "0"
                            // and "5" are numbered 1 and 2.
                            pdfGenerate.AddToCell2((idx++).ToString());
                            pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je")), 1, 1);
                        }
                    }
                }
            }

            // The total row has an empty sequence cell and is rounded the same way as the detail
            // amounts.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("总计", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d0zj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(table, section6);
            pdfGenerate.NewSectionPage(section6);
        }
    }
}
