/*
 * Builds a total-price section that takes its heading rows from every item in doc_temp with a
 * non-empty bh and walks different detail nodes for each flag. Flag 1 prints one level of FeeInfo
 * children, flag 2 hands a node to the recursive Xmlc, and flag 4 lists other-cost items by their
 * own bh. Only the heading amounts make up the final total, and detail amounts are passed to
 * ConvertJE without being rounded here.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf2
{
    public class SummarySectionWriterAlt
    {
        /// <summary>
        /// Builds a bold 9-point header for a three-column table sized 2:4:3. Cells go in through
        /// pdfGenerate, so this must run before any data row.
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
            // The XPath matches item elements at any depth that have a non-empty bh attribute;
            // items without bh are not returned. Any of them with flag 1, 2 or 4 produces a
            // heading row, in document order.
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("//item[@bh!='']");
            // Holds the sum of the heading je values only, with an empty je read as 0; for
            // example, "100.5" and "200.25" give 300.75.
            double d0zj = 0;
            foreach (XmlNode node in nodes)
            {
                XmlElement itemEle = (XmlElement)node;
                if (itemEle.GetAttribute("flag") == "1")
                {
                    pdfGenerate.AddToCell2("/");
                    pdfGenerate.AddToCell2_Left("物资费用", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemEle.GetAttribute("je")), 1, 1);

                    d0zj += Convert.ToDouble(itemEle.GetAttribute("je") == "" ? "0" : itemEle.GetAttribute("je"));


                    // Each FeeInfo child gives one row. Item elements show their je and other
                    // elements show their qtf. Nothing below the first level is printed.
                    System.Xml.XmlNode node_feiwuzifei = globalCache.ReadNode_Temp("//FeeInfo");
                    foreach (XmlNode xn4 in node_feiwuzifei.ChildNodes)
                    {
                        XmlElement xe = (XmlElement)xn4;

                        if (xe.LocalName == "item")
                        {
                            pdfGenerate.AddToCell2(xe.GetAttribute("bh"));
                            pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je")), 1, 1);
                        }
                        else
                        {
                            pdfGenerate.AddToCell2(xe.GetAttribute("bh"));
                            pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("qtf")), 1, 1);
                        }
                    }
                }


                if (itemEle.GetAttribute("flag") == "2")
                {
                    pdfGenerate.AddToCell2("1");
                    pdfGenerate.AddToCell2_Left("非物资费用（工程、技术、其他服务费）", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemEle.GetAttribute("je")), 1, 1);

                    d0zj += Convert.ToDouble(itemEle.GetAttribute("je") == "" ? "0" : itemEle.GetAttribute("je"));


                     // Xmlc walks the node found here and prints every nested level, not just the
                     // first.
                     System.Xml.XmlNode node_JzZw = globalCache.ReadNode_Temp("//浙江电力_费用汇总_选择表//输电L3");
                     Xmlc(pdfGenerate, globalCache, node_JzZw);
          

                }
                if (itemEle.GetAttribute("flag") == "4")
                {
                    pdfGenerate.AddToCell2("3");
                    pdfGenerate.AddToCell2_Left("工程建设其他费", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemEle.GetAttribute("je")), 1, 1);

                    d0zj += Convert.ToDouble(itemEle.GetAttribute("je") == "" ? "0" : itemEle.GetAttribute("je"));

                    // Only items with a non-empty pxh are listed. Each is labeled with its own bh
                    // and printed even when its je is zero.
                    System.Xml.XmlNodeList xnl = globalCache.doc_temp.SelectNodes("//浙江电力_其他费用计算表//item[@pxh!='']");
                    foreach (System.Xml.XmlNode xn in xnl)
                    {
                        System.Xml.XmlElement xe = (System.Xml.XmlElement)xn;
                        pdfGenerate.AddToCell2(xe.GetAttribute("bh"));
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je")), 1, 1);
                    }
                }
            }

            // The total is rounded to two places with midpoints away from zero, so 0.125 would
            // show as 0.13.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("总计", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d0zj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table is added only after the total row has been written, so it holds every row.
            pdfGenerate.AddInSection(table, section6);
            pdfGenerate.NewSectionPage(section6);
        }

        /// <summary>
        /// Walks the children of parentNode depth first and emits one three-cell row for each child
        /// before any of its descendants. For item A holding item B holding element C, the rows
        /// come out as A (je), B (je), C (qtf).
        /// </summary>
        private static void Xmlc(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parentNode)
        {
          
                foreach (System.Xml.XmlNode xn4 in parentNode.ChildNodes)
                {
                    System.Xml.XmlElement xe = (System.Xml.XmlElement)xn4;

                    if (xe.LocalName == "item")
                    {
                        pdfGenerate.AddToCell2(xe.GetAttribute("bh"));
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je")), 1, 1);
                        // The recursion only descends through item elements; a non-item child ends
                        // its branch, so anything nested under it is never printed.
                        Xmlc(pdfGenerate, globalCache, xn4);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2(xe.GetAttribute("bh"));
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("qtf")), 1, 1);
                    }
                }

        }



    }
}
