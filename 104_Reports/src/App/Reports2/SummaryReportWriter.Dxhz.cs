/*
 * Builds the PDF chapter "单项汇总统计表" from the cached bid XML, with one six-column row per bid
 * section (BDs node) followed by fixed summary rows. WriteDxhz drives the work and takes its
 * heading rows from CreateSummaryTable. For each section it resets the static tbjj and tbkj, then
 * FindJJAndKJ adds into tbjj from the TbXianXiang tree and FindJJAndKJ2 sets tbkj from the Fgs
 * tree. WriteDxhz reads both values back straight away, so the helpers must run after that reset
 * and before the values are read.
 */
using System;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using PdfWriterDialog;

namespace App.Reports2
{
    /// <summary>
    /// 电子标书打印处理类
    /// </summary>
    public partial class SummaryReportWriter
    {
        /// <summary>
        /// Deviation amount for the current section: reset to 0 per section in WriteDxhz, added to
        /// by FindJJAndKJ, and shown in the "加算" column.
        /// </summary>
        private static double tbjj = 0;
        /// <summary>
        /// Set, not summed, by FindJJAndKJ2, so it holds the last qtjssj value met under Fgs; it is
        /// reset per section and shown in the "扣算" column.
        /// </summary>
        private static double tbkj = 0;

        /// <summary>
        /// Sets a bold 9-point font and makes a six-column table with relative widths 1:5:2:3:3:3,
        /// so the unit name column gets 5/17 of the width. HeaderRows = 1 makes iTextSharp repeat
        /// the first row on every page the table spans. The heading cells are added through
        /// pdfGenerate's AddToCell2 calls, with a nested three-column table holding the 加算, 扣算,
        /// suggestion and remark headings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate)
        {           
            pdfGenerate.SetFont(PDFGenerate.STSong_Light, 9, Font.BOLD);

            float[] widths = { 1, 5, 2, 3, 3, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6,widths);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("清标建议数据汇总表");
            pdfGenerate.AddToCell2("无错漏分标段合计金额（单位：元）");
            pdfGenerate.AddToCell2("修正计算");

            // The widths array is reused for the nested table, giving three equal columns.
            widths = new float[] { 1, 1, 1 };

            PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("加算（投标偏差扣分）", 1, 3));
            table1.AddCell(pdfGenerate.CreateCell2("扣算（投标偏差扣分）"));
            table1.AddCell(pdfGenerate.CreateCell2("清标报价建议数"));
            table1.AddCell(pdfGenerate.CreateCell2("备注"));
            pdfGenerate.AddToCell2(table1, 1, 3);

            return table;
        }
        /// <summary>
        /// Every data and summary row below adds exactly six cells to fill the six columns, so
        /// adding or dropping one cell shifts every later row out of its column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter des1 = pdfGenerate.CreateChapter("单项汇总统计表");
            pdfGenerate.SetFont(PDFGenerate.STSong_Light, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单项汇总统计表"), des1);

            pdfGenerate.SetFont(PDFGenerate.STSong_Light, 9);
            Phrase p1 = pdfGenerate.CreatePhrase("详见单位工程报表！项目名称：");
            Chunk ch3 = pdfGenerate.CreateChunk(globalCache.strXMMC);

            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p1, ch3), des1);

            PdfPTable table = CreateSummaryTable(pdfGenerate);
            // Restores the regular weight, because CreateSummaryTable left the font bold.
            pdfGenerate.SetFont(PDFGenerate.STSong_Light, 9);
            //序号	单位工程	投标报价	加算（偏差）	扣算（偏差）	清标建议报价

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2_Left("单位工程", 1, 1);
            pdfGenerate.AddToCell2("投标报价");
            pdfGenerate.AddToCell2("加算（偏差）");
            pdfGenerate.AddToCell2("扣算（偏差）");
            pdfGenerate.AddToCell2("清标建议报价");

            // The XPath document built from globalCache.strXml is used only to probe which root
            // path exists; the section nodes themselves come from globalCache.ReadNodes.
            XPathDocument xdoc = new XPathDocument(globalCache.strXml);
            XPathNavigator nav = xdoc.CreateNavigator();

            string strWorkPath = "";
            // XMHZ is preferred, and QDBG is used only when no XMHZ node is present.
            XPathNodeIterator XPniter = nav.Select("/QDPrintXml/XMHZ");
            if(XPniter.Count>0)
                strWorkPath = "/QDPrintXml/XMHZ";
            else
                strWorkPath = "/QDPrintXml/QDBG";

            // tbjg is per section; jsbj, dQDBJ, tbfgs, tbzdpc and tbkj23 run across all sections
            // and feed the summary rows after the loop.
            double tbjg = 0;
            double jsbj = 0;
            double dQDBJ = 0;
            double tbfgs = 0;
            double tbzdpc = 0;
            double tbkj23 = 0;

            double dTBJJ = 0;
            double dTBKJ = 0;
            double dTBBJ = 0;

            XmlNodeList xnBDs = globalCache.ReadNodes(strWorkPath + "/BDs");

            int xh = 1;
            foreach (XmlNode xn in xnBDs)
            {
                XmlElement xee = (XmlElement)xn;
                pdfGenerate.AddToCell2((xh++).ToString());
                pdfGenerate.AddToCell2_Left(xee.GetAttribute("bdmc"), 1, 1);

                tbjg = 0;
                XmlNode xnBiaoduan = xn.SelectSingleNode(".//BiaoduanTbl");//标段报价信息表
                foreach (XmlNode item in xnBiaoduan.ChildNodes)
                {
                    XmlElement xe = (XmlElement)item;
                    if (xe.GetAttribute("valuename") == "qtjssj")
                    {
                        tbjg = Convert.ToDouble(xe.GetAttribute("value") == "" ? "0" : xe.GetAttribute("value"));
                        jsbj += tbjg;
                    }
                }
                // Must happen before the two helper calls, which write into these static fields.
                tbjj = 0;
                tbkj = 0;             

                ArrayList arrTbXianXiang = new ArrayList();
                XmlNode xnTbXianXiang = xn.SelectSingleNode(".//TbXianXiang");//投标偏差-投标响应性偏差汇总表
                FindJJAndKJ(pdfGenerate, globalCache, arrTbXianXiang, xnTbXianXiang);
                XmlNode xnFgs = xn.SelectSingleNode(".//Fgs");//废标-废标信息表
                FindJJAndKJ2(pdfGenerate, globalCache, arrTbXianXiang, xnFgs);

                double tbbj = 0;
                double tbkj1 = 0;
                double tbkj2 = 0;
                // Lists with valuename "0" hold 废标, 重大偏差 and other items, and other lists are
                // searched only for 扩大范围或增加内容投标偏差. Each match overwrites tbkj1, tbkj2 or tbbj, so
                // the last one in the section is used for this row, while tbfgs, tbzdpc and dQDBJ
                // add every match. An item whose bdmc contains both 废标 and 重大偏差 counts in both
                // sums.
                XmlNodeList xnMetas = xn.SelectNodes(".//TbPianChaKeFenQingDan");//偏差扣分清单
                foreach (XmlNode itemFGS in xnMetas)
                {
                    XmlElement xe = (XmlElement)itemFGS;
                    if (xe.GetAttribute("valuename") == "0")
                    {
                        foreach (XmlNode item1 in itemFGS.ChildNodes)
                        {
                            XmlElement xe1 = (XmlElement)item1;
                            if (xe1.GetAttribute("bdmc").Contains("废标"))//废标
                            {
                                tbkj1 = Convert.ToDouble(xe1.GetAttribute("value") == "" ? "0" : xe1.GetAttribute("value"));
                                tbfgs += tbkj1;
                            }
                            if (xe1.GetAttribute("bdmc").Contains("重大偏差"))
                            {
                                tbkj2 = Convert.ToDouble(xe1.GetAttribute("value") == "" ? "0" : xe1.GetAttribute("value"));
                                tbzdpc += tbkj2;
                            }
                            if (!xe1.GetAttribute("bdmc").Contains("废标") && !xe1.GetAttribute("bdmc").Contains("重大偏差"))
                            {
                                tbkj23 += Convert.ToDouble(xe1.GetAttribute("value") == "" ? "0" : xe1.GetAttribute("value"));
                            }
                        }
                    }
                    else
                    {
                        foreach (XmlNode item1 in itemFGS.ChildNodes)
                        {
                            XmlElement xe1 = (XmlElement)item1;
                            if (xe1.GetAttribute("bdmc").Contains("扩大范围或增加内容投标偏差"))
                            {
                                tbbj = Convert.ToDouble(xe1.GetAttribute("value") == "" ? "0" : xe1.GetAttribute("value"));
                                dQDBJ += tbbj;
                            }
                        }
                    }
                }
                // Example: tbjg 1000, tbbj 50, tbkj1 0 and tbkj2 20 give qdjssj 930; with tbjj 10
                // and tbkj 5, dqdjj becomes 915.
                double qdjssj = tbjg - tbbj - tbkj1 - tbkj2;
                double dqdjj = qdjssj - tbjj - tbkj;                

                dTBJJ += tbjj;
                dTBKJ += tbkj;
                dTBBJ += dqdjj;

                // Amounts are rounded to 2 places with ties away from zero, so 0.125 becomes 0.13,
                // then formatted by ConvertJE.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(qdjssj, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(tbjj, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(tbkj, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dqdjj, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);               
            }
            // The 扩大范围 row shows dQDBJ in both the bid column and the suggested column, and leaves
            // the two adjustment columns blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("扩大范围或增加内容投标偏差", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dQDBJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dQDBJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);

            pdfGenerate.AddToCell2("");
            // Section label row: one blank cell, the label and four blanks.
            pdfGenerate.AddToCell2_Left("二、项目全部（万元）", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("废标", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(tbfgs, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(tbfgs, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("重大偏差", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(tbzdpc, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(tbzdpc, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("损益情况", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(tbkj23, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(tbkj23, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);

            // The sum built at dTBBJ += dqdjj is replaced here by the raw bid total minus the two
            // adjustment totals. For example, jsbj 2000, dTBJJ 30 and dTBKJ 10 give 1960.
            dTBBJ = jsbj - dTBJJ - dTBKJ;
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("原投标价总计（万元）");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(jsbj, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dTBJJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dTBKJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(dTBBJ, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            
            // The finished table is appended to the chapter's section, and then the chapter is
            // added to the document.
            pdfGenerate.AddInSection(table, des1);
            pdfGenerate.AddInChapter(des1, true);
        }

        /// <summary>
        /// Walks a TbXianXiang subtree depth first: nested TbDuipiaos groups are recursed into
        /// before this node's own TbDuipiao items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void FindJJAndKJ(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList arrTbXianXiang, XmlNode fubiao)
        {
            foreach (XmlNode xn in fubiao.SelectNodes("TbDuipiaos"))
            {
                FindJJAndKJ(pdfGenerate, globalCache, arrTbXianXiang, xn);
            }
            foreach (XmlNode xn in fubiao.SelectNodes("TbDuipiao"))
            {
                XmlElement xe = (XmlElement)xn;
                // Only these four valuename keys add to tbjj. Empty values count as 0, and every
                // TbDuipiao is appended to arrTbXianXiang whether it matches or not.
                if (xe.GetAttribute("valuename") == "qtjssj" || xe.GetAttribute("valuename") == "投标偏差分值" || xe.GetAttribute("valuename") == "投标偏差扣款" || xe.GetAttribute("valuename") == "投标偏差扣分")
                {
                    tbjj += Convert.ToDouble(xe.GetAttribute("value") == "" ? "0" : xe.GetAttribute("value"));
                }
                arrTbXianXiang.Add(xn);
            }
        }
        /// <summary>
        /// Walks nested Fg nodes in pre-order. Each qtjssj match overwrites tbkj, so the last match
        /// in document order decides the section's 扣算 value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void FindJJAndKJ2(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList arrTbXianXiang, XmlNode fubiao)
        {
            foreach (XmlNode xn in fubiao.SelectNodes("Fg"))
            {
                XmlElement xe = (XmlElement)xn;
                if (xe.GetAttribute("valuename") == "qtjssj")
                {
                    tbkj = Convert.ToDouble(xe.GetAttribute("value") == "" ? "0" : xe.GetAttribute("value"));
                }
                // Recurses into the current Fg's own Fg children after checking the node itself,
                // which gives the pre-order visit.
                FindJJAndKJ2(pdfGenerate, globalCache, arrTbXianXiang, xn);
            }
        }
    }
}
