/*
 * Renders fee-list sections of a PDF report from XML held in globalCache.doc_temp, with one writer
 * class per section layout. Each WriteReport creates a level-1 section under globalCache.chap and
 * writes a title and the unit-project line. It then builds a table through its private header
 * helper, appends one row per matching XML element plus a total row, adds the table to the section
 * and calls NewSectionPage. Cells are added through pdfGenerate without naming the table. So the
 * header helper must run before any row cell, and the table goes into the section only after the
 * last cell.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public class ZygczgPageWriter
    {
        /// <summary>
        /// Creates the seven-column table and adds its header cells. The relative widths are
        /// 1:4:2:2:2:2:2, which is 15 parts, so the fee-name column gets 4/15 of the width. With
        /// HeaderRows set to 1, the first row repeats as the header on each page.
        /// </summary>
        private static PdfPTable CreateZygczgitemslbHeader(PDFGenerate pdfGenerate)
        {
            //创建可以更改列宽的 Table
            float[] fLB = { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable tb = pdfGenerate.CreatePDFTable(7, fLB);
            tb.HeaderRows = 1; //将Table的前一行设为表格头
            //构造Table的Header
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("费用金额");
            pdfGenerate.AddToCell2("公示开始时间");
            pdfGenerate.AddToCell2("公示截止时间");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("备注");
            return tb;
        }

        /// <summary>
        /// Reads every /Root/zygczg element. FormField_39 is both shown as an amount cell and added
        /// to the total, while the title and heading are fixed text.
        /// </summary>
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sectionZygczg = pdfGenerate.CreateSection("中标服务费与其他费用清单", 1, globalCache.chap);//创建章节标题。
            //正标题。
            pdfGenerate.SetFont("微软雅黑", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "中标服务费与其他费用清单"), sectionZygczg);
            //单位信息
            pdfGenerate.SetFont("微软雅黑", 9);
            Phrase p_txtBlqblx = pdfGenerate.CreatePhrase("单位工程：");
            Chunk c_strDWGC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_txtBlqblx, c_strDWGC), sectionZygczg);
            // Called after the 9pt font is set and before the loop, because header cells and row
            // cells both land in the table pdfGenerate has just created.
            PdfPTable tableZygczg_How = CreateZygczgitemslbHeader(pdfGenerate);
            XmlNodeList nodeZygczgs = globalCache.doc_temp.SelectNodes("/Root/zygczg");//条件节点集合
            decimal sum = 0;
            for (int i = 0; i < nodeZygczgs.Count; i++)
            {
                XmlNode node = nodeZygczgs[i];
                XmlElement e = (XmlElement)node;
                // Each element yields exactly seven cells, so every row fills the table. The two
                // blank cells leave the fifth and sixth columns empty.
                pdfGenerate.AddToCell2(e.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(e.GetAttribute("费用名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute("费用金额"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("FormField_39")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(e.GetAttribute("备注"), 1, 1);
                // A missing or empty FormField_39 reads as "" and counts as 0. Any other
                // non-numeric text makes Convert.ToDecimal throw FormatException and stops the
                // report. Values are summed unrounded.
                sum = sum + Convert.ToDecimal(e.GetAttribute("FormField_39") == "" ? "0" : e.GetAttribute("FormField_39"));
            }
            // The total label spans three columns. Together with the amount and the three blank
            // cells below, the row still fills seven columns.
            pdfGenerate.AddToCell2("合计", 1, 3);
            // Only the total is rounded, half away from zero. For example, a sum of 10.005 becomes
            // 10.01, where default banker's rounding would give 10.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table is added only after every row and the total are in it, so the section
            // receives the complete table.
            pdfGenerate.AddInSection(tableZygczg_How, sectionZygczg);//将Table添加到Section中。
            pdfGenerate.NewSectionPage(sectionZygczg);//开启新的页面。
        }
    }

    public class ZygczgPageWriterV2
    {
        private static PdfPTable CreateZygczgitemslbHeader(PDFGenerate pdfGenerate)
        {
            //创建可以更改列宽的 Table
            float[] fLB = { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable tb = pdfGenerate.CreatePDFTable(7, fLB);
            tb.HeaderRows = 1; //将Table的前一行设为表格头
            //构造Table的Header
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("费用金额");
            pdfGenerate.AddToCell2("公示开始时间");
            pdfGenerate.AddToCell2("公示截止时间");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("备注");
            return tb;
        }

        /// <summary>
        /// Builds the same section as ZygczgPageWriter.WriteReport, with the same heading, the same
        /// /Root/zygczg query, the same seven cells per row and the same rounded total.
        /// </summary>
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sectionZygczg = pdfGenerate.CreateSection("中标服务费与其他费用清单", 1, globalCache.chap);//创建章节标题。
            //正标题。
            pdfGenerate.SetFont("微软雅黑", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "中标服务费与其他费用清单"), sectionZygczg);
            //单位信息
            pdfGenerate.SetFont("微软雅黑", 9);
            Phrase p_txtBlqblx = pdfGenerate.CreatePhrase("单位工程：");
            Chunk c_strDWGC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_txtBlqblx, c_strDWGC), sectionZygczg);
            PdfPTable tableZygczg_How = CreateZygczgitemslbHeader(pdfGenerate);
            XmlNodeList nodeZygczgs = globalCache.doc_temp.SelectNodes("/Root/zygczg");//条件节点集合
            decimal sum = 0;
            for (int i = 0; i < nodeZygczgs.Count; i++)
            {
                XmlNode node = nodeZygczgs[i];
                XmlElement e = (XmlElement)node;
                pdfGenerate.AddToCell2(e.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(e.GetAttribute("费用名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute("费用金额"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("FormField_39")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(e.GetAttribute("备注"), 1, 1);
                // Same rule as the first writer: an empty or missing attribute counts as 0, and
                // non-numeric text throws.
                sum = sum + Convert.ToDecimal(e.GetAttribute("FormField_39") == "" ? "0" : e.GetAttribute("FormField_39"));
            }
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(tableZygczg_How, sectionZygczg);//将Table添加到Section中。
            pdfGenerate.NewSectionPage(sectionZygczg);//开启新的页面。
        }
    }

    public class ZygczgJsfsPageWriter
    {
        private static PdfPTable CreateZygczgitemslbHeader(PDFGenerate pdfGenerate)
        {
            //创建可以更改列宽的 Table
            float[] fLB = { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable tb = pdfGenerate.CreatePDFTable(7, fLB);
            tb.HeaderRows = 1; //将Table的前一行设为表格头
            //构造Table的Header
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("费用金额");
            pdfGenerate.AddToCell2("公示开始时间");
            pdfGenerate.AddToCell2("公示截止时间");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("备注");
            return tb;
        }

        /// <summary>
        /// Jsfs selects the heading. Exactly "0" gives the fixed-total-price heading, and any other
        /// value, null included, gives the commercial-total-price heading. Rows come from
        /// /Root/zygczg_yl, and the unit name gets a reserved-fee suffix.
        /// </summary>
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            Section sectionZygczg = pdfGenerate.CreateSection("中标服务费与其他费用清单(预留)", 1, globalCache.chap);//创建章节标题。
            //正标题。
            pdfGenerate.SetFont("微软雅黑", 18, Font.BOLD);
            if (Jsfs == "0")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "固定总价法"), sectionZygczg);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "商务总价法（暂估总价法）"), sectionZygczg);
            //单位信息
            pdfGenerate.SetFont("微软雅黑", 9);
            Phrase p_txtBlqblx = pdfGenerate.CreatePhrase("单位工程：");
            Chunk c_strDWGC = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(预留费用)");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_txtBlqblx, c_strDWGC), sectionZygczg);
            PdfPTable tableZygczg_How = CreateZygczgitemslbHeader(pdfGenerate);
            XmlNodeList nodeZygczgs = globalCache.doc_temp.SelectNodes("/Root/zygczg_yl");//条件节点集合
            decimal sum = 0;
            for (int i = 0; i < nodeZygczgs.Count; i++)
            {
                XmlNode node = nodeZygczgs[i];
                XmlElement e = (XmlElement)node;
                // Same seven-cell row shape as the other writers, but the fields come from
                // Serialno and numbered FormField attributes. FormField_130438 is both displayed
                // and summed.
                pdfGenerate.AddToCell2(e.GetAttribute("Serialno"));
                pdfGenerate.AddToCell2_Left(e.GetAttribute("FormField_111012"), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute("FormField_128887"), 1, 1);
                // Summing before the amount cell is added does not change the output. An empty or
                // missing value counts as 0.
                sum = sum + Convert.ToDecimal(e.GetAttribute("FormField_130438") == "" ? "0" : e.GetAttribute("FormField_130438"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("FormField_130438")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(e.GetAttribute("FormField_135811"), 1, 1);
            }
            // The three-column label, the amount and three blanks again make up seven cells.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(tableZygczg_How, sectionZygczg);//将Table添加到Section中。
            pdfGenerate.NewSectionPage(sectionZygczg);//开启新的页面。
        }
    }

    public class ZcbfwfPageWriter
    {
        
        /// <summary>
        /// Six-column variant with widths 1:4:2:2:2:2, 14 parts in total. It sets the 9pt font
        /// itself, so the header cells get that size whatever font the caller left active.
        /// </summary>
        private static PdfPTable CreateZygczgitemslbHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("微软雅黑", 9);
            //创建可以更改列宽的 Table
            float[] fLB = { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable tb = pdfGenerate.CreatePDFTable(6, fLB);
            tb.HeaderRows = 1; //将Table的前一行设为表格头
            //构造Table的Header
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("费率");
            pdfGenerate.AddToCell2("计价基数");
            pdfGenerate.AddToCell2("费用金额");
            return tb;
        }

        /// <summary>
        /// Jsfs "2" selects the budget-price heading, and any other value, null included, selects
        /// the provisional-price heading. Each /Root/ZCBFWF element produces a summary row followed
        /// by one detail row per child element.
        /// </summary>
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            Section sectionZygczg = pdfGenerate.CreateSection("招标代理服务费表", 1, globalCache.chap);//创建章节标题。
            //正标题。
            pdfGenerate.SetFont("微软雅黑", 18, Font.BOLD);
            if (Jsfs == "2")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程预算价计取的招标代理服务费取费表"), sectionZygczg);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程暂估价计取的招标代理服务费取费表"), sectionZygczg);
            //单位信息
            pdfGenerate.SetFont("微软雅黑", 9);
            Phrase p_txtBlqblx = pdfGenerate.CreatePhrase("单位工程：");
            Chunk c_strDWGC = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(预留费用)");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_txtBlqblx, c_strDWGC), sectionZygczg);
            PdfPTable tableZygczg_How = CreateZygczgitemslbHeader(pdfGenerate);
            XmlNodeList nodeZygczgs = globalCache.doc_temp.SelectNodes("/Root/ZCBFWF");//条件节点集合
            decimal sum = 0;
            for (int i = 0; i < nodeZygczgs.Count; i++)
            {
                XmlNode node = nodeZygczgs[i];
                XmlElement e = (XmlElement)node;
                // In the summary row only A, B and F are shown, and the three middle columns stay
                // blank. The summary's own F is never added to the total.
                pdfGenerate.AddToCell2(e.GetAttribute("A"));
                pdfGenerate.AddToCell2_Left(e.GetAttribute("B"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("F")), 1, 1);
                // Every child node is cast to XmlElement, so a ZCBFWF element must contain only
                // element children. A text or comment child throws InvalidCastException.
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    XmlElement e2 = (XmlElement)node2;
                    pdfGenerate.AddToCell2(e2.GetAttribute("A"));
                    pdfGenerate.AddToCell2_Left(e2.GetAttribute("B"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e2.GetAttribute("C")), 1, 1);
                    pdfGenerate.AddToCell2_Left(e2.GetAttribute("D"), 1, 1);
                    // E goes through ConvertFl rather than ConvertJE, while C and F are both
                    // formatted as amounts.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(e2.GetAttribute("E")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e2.GetAttribute("F")), 1, 1);

                    // Only the detail F values are summed. For example, a summary F of 300 with
                    // children F of 100 and 200.5 adds 300.5 to the total, not 600.5. An empty F
                    // counts as 0.
                    sum = sum + Convert.ToDecimal(e2.GetAttribute("F") == "" ? "0" : e2.GetAttribute("F"));
                }                  
            }
            // The total row is six single cells, with the label in the fee-name column and the
            // rounded total in the last column.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is placed only after the total row, so all six-cell rows are complete when
            // it enters the section.
            pdfGenerate.AddInSection(tableZygczg_How, sectionZygczg);//将Table添加到Section中。
            pdfGenerate.NewSectionPage(sectionZygczg);//开启新的页面。
        }
    }
}
