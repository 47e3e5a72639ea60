/*
 * Writes the project cost section: a three-column table of the top-level 工程项目造价表 rows, each
 * followed by the rows of its own detail list, and a closing total. Only rows named 合同金额, 暂定金 or
 * 预留金 produce output. The total sums just those top-level amounts, while detail rows are shown but
 * never added. Cells are written through pdfGenerate, which holds the current table and font, so
 * they must go in strict row order, three per row.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Xml;
using iTextSharp.text;
using PdfWriterDialog2;

namespace Reports.Pdf4
{
    public class DrawingDetailReport
    {
        /// <summary>
        /// The header row is bold, with relative column widths 2:4:3.
        /// </summary>
        private static PdfPTable CreateGcxmzjbTable(PDFGenerate o)
        {
            o.SetFont(PDFGenerate.HeiTi, 9f, Font.BOLD);
            float[] arrtableWithsgcxmzj = new float[] { 2, 4,3 };
            PdfPTable pdfTabletableWithsgcxmzj = o.CreatePDFTable(3, arrtableWithsgcxmzj);
            o.AddToCell2("");
            o.AddToCell2("合同段（子目）名称");
            o.AddToCell2("合同/专项金额");
           
            return pdfTabletableWithsgcxmzj;
        }
        public static void WriteDetail(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sectionGcxmzjb = pdfGenerate.CreateSection("工程项目造价表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.HeiTi, 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程项目造价表"), sectionGcxmzjb);

            pdfGenerate.SetFont(PDFGenerate.HeiTi, 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "  "), sectionGcxmzjb);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "        工程项目名称 " + globalCache.strDwgcMC + "  编号 " + globalCache.strDwgcBH + "  "), sectionGcxmzjb);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "  "), sectionGcxmzjb);
            PdfPTable pdfTablegcxmzjb = CreateGcxmzjbTable(pdfGenerate);
            // Switches back to regular text, because the font set last also applies to the data
            // rows.
            pdfGenerate.SetFont(PDFGenerate.HeiTi, 9f);
            // Rows are handled in document order. A row with any other name attribute writes
            // nothing and adds nothing.
            XmlNodeList nodelist2PdfTable = globalCache.doc_temp.SelectNodes("/投标文档/商务标/工程项目造价表/row");
            double dbtotal = 0.0;
            foreach (XmlNode xn2 in nodelist2PdfTable)
            {
                XmlElement xe2 = (XmlElement)xn2;
                // Each top-level row writes fixed labels from PDFGenerate with its own
                // zhaotoubiaosheji as the amount. It adds that amount, or 0 when blank, to
                // dbtotal.
                if (xe2.GetAttribute("name") == "合同金额")
                {
                    pdfGenerate.AddToCell2(PDFGenerate.Tongyongxiangmumingcheng);
                    pdfGenerate.AddToCell2_Left(PDFGenerate.ZuihouHetongduan, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xe2.GetAttribute("zhaotoubiaosheji")), 1, 1);
                    dbtotal = dbtotal + Convert.ToDouble((xe2.GetAttribute("zhaotoubiaosheji") == "") ? "0" : xe2.GetAttribute("zhaotoubiaosheji"));
                    //专项********************************************************************************************
                    XmlNodeList nodezhuanxiang = globalCache.doc_temp.SelectNodes("/投标文档/商务标/工程项目造价表_专项列表/row");
                    // This list is queried inside the branch, so it follows every 合同金额 row, and
                    // its amounts are never added to dbtotal. For example, a contract of 1000 with
                    // specials 300 and 200, plus 暂定金 50, totals 1050.
                    foreach (XmlNode xnz in nodezhuanxiang)
                    {
                        XmlElement xez = (XmlElement)xnz;
                        pdfGenerate.AddToCell2(xez.GetAttribute("project_child_name"));
                        pdfGenerate.AddToCell2_Left(xez.GetAttribute("fujiaxiangmumingcheng"), 1, 1);
                        // Items marked 合同金额 show offerprice as stored; any other value shows
                        // subprice plus subpricetax.
                        if (xez.GetAttribute("hetong_or_offerprice") == "合同金额")
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xez.GetAttribute("offerprice")), 1, 1);
                        }
                        else
                        {
                            // Both parts are parsed as decimal, with blanks as 0, so the sum is
                            // exact before rounding. For example, 100.004 + 13.001 = 113.005,
                            // which rounds away from zero to "113.01". A subprice of 100 with no
                            // subpricetax gives "100.00".
                            decimal dc1= Convert.ToDecimal(string.IsNullOrEmpty(xez.GetAttribute("subprice")) ? "0" : xez.GetAttribute("subprice"));
                            decimal dc2= Convert.ToDecimal(string.IsNullOrEmpty(xez.GetAttribute("subpricetax")) ? "0" : xez.GetAttribute("subpricetax"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(Math.Round(dc1+ dc2, 2, MidpointRounding.AwayFromZero).ToString("f2")), 1, 1);
                        }
                    }
                    //暂定金或计日工***************************************************************************************
                }
                else if (xe2.GetAttribute("name") == "暂定金")
                {
                    pdfGenerate.AddToCell2(PDFGenerate.ZanDingJinOrJiRiGong);
                    pdfGenerate.AddToCell2_Left(PDFGenerate.ZanDingJin, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xe2.GetAttribute("zhaotoubiaosheji")), 1, 1);
                    dbtotal = dbtotal + Convert.ToDouble((xe2.GetAttribute("zhaotoubiaosheji") == "") ? "0" : xe2.GetAttribute("zhaotoubiaosheji"));
                    // These list rows are written with no filter and, like the special items,
                    // leave dbtotal unchanged.
                    XmlNodeList nodejirigong = globalCache.doc_temp.SelectNodes("/投标文档/商务标/工程项目造价表_暂定金_计日工列表/row");
                    foreach (XmlNode xnz in nodejirigong)
                    {
                        XmlElement xez = (XmlElement)xnz;
                        pdfGenerate.AddToCell2(xez.GetAttribute("project_child_name"));
                        pdfGenerate.AddToCell2_Left(xez.GetAttribute("fujiaxiangmumingcheng"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xez.GetAttribute("zhaotoubiaosheji")), 1, 1);
                    }
                }
                else if (xe2.GetAttribute("name") == "预留金")
                {
                    pdfGenerate.AddToCell2(PDFGenerate.YuLiuJin);
                    pdfGenerate.AddToCell2_Left(PDFGenerate.YuLiuJin, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xe2.GetAttribute("zhaotoubiaosheji")), 1, 1);
                    dbtotal = dbtotal + Convert.ToDouble((xe2.GetAttribute("zhaotoubiaosheji") == "") ? "0" : xe2.GetAttribute("zhaotoubiaosheji"));
                    XmlNodeList nodeyuliujinlist = globalCache.doc_temp.SelectNodes("/投标文档/商务标/工程项目造价表_预留金列表/row");
                    foreach (XmlNode xnz in nodeyuliujinlist)
                    {
                        XmlElement xez = (XmlElement)xnz;
                        // Only list rows whose isxiaoji equals 合同金额 are written; the rest are
                        // skipped.
                        if(xez.GetAttribute("isxiaoji")=="合同金额")
                        {
                            pdfGenerate.AddToCell2(xez.GetAttribute("project_child_name"));
                            pdfGenerate.AddToCell2_Left(xez.GetAttribute("fujiaxiangmumingcheng"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xez.GetAttribute("zhaotoubiaosheji")), 1, 1);
                        }
                    }
                }

            }
            // The total row has a blank first cell, the HeJi label, then dbtotal rounded to two
            // places away from zero with exactly two decimals, so 1050 becomes "1050.00".
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(PDFGenerate.HeJi);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(Math.Round(dbtotal, 2, MidpointRounding.AwayFromZero).ToString("f2")), 1, 1);
            pdfGenerate.AddInSection(pdfTablegcxmzjb, sectionGcxmzjb);
            pdfGenerate.NewSectionPage(sectionGcxmzjb);
        }
    }
}
