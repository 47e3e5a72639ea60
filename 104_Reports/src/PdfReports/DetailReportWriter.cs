/*
 * Builds the other-items pricing table (其他项目清单计价表) as a PDF section. WriteCsxm1 writes the title
 * and project info, gets a ten-column table with a two-level header from CreateTable, then walks
 * the cached XML form and hands each item element to AddItems31s. AddItems31s writes one ten-cell
 * row per element and adds four of its values into static running totals. WriteCsxm1 resets those
 * totals first and prints them, rounded, in the closing 合计 row. Because the totals and the row
 * counter are static, each report depends on that reset running before any row is written.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using Newtonsoft.Json;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Drawings;

namespace PdfReports
{
    public partial class DetailReportWriter
    {
        /// <summary>
        /// Running totals filled by AddItems31s and read by the total row; being static, they carry
        /// over between reports until WriteCsxm1 zeroes them.
        /// </summary>
        private static decimal JE_JyfAmount;
        private static decimal JE_ZhfAmount;
        private static decimal JE_dlsAmount;
        private static decimal JE_glfAmount;
        /// <summary>
        /// Next value for the 序号 column; incremented once per row and reset to 1 at the start of
        /// each report.
        /// </summary>
        private static int SXH = 1;

        /// <summary>
        /// Cells are not added to the returned table directly: the header goes through
        /// pdfGenerate's AddToCell2, as every later row does, so cells fill this table in call
        /// order. The header holds four plain cells plus a nested six-column table for the rest:
        /// three group headings above six sub-headings alternating 专业工程 and 人工费.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(FontType.Bold, 9, 1);
            float[] widths = new float[] { 1, 2,3,2,2,2,2,2,2,2 };

            PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("计算基础");


            float[] widths2 = new float[]{2, 2, 2, 2, 2, 2};
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths2);
            table2.AddCell(pdfGenerate.CreateCell2("费率（%）", 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2("金额（元）", 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2("调整后金额（元）", 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2("专业工程"));
            table2.AddCell(pdfGenerate.CreateCell2("人工费"));
            table2.AddCell(pdfGenerate.CreateCell2("专业工程"));
            table2.AddCell(pdfGenerate.CreateCell2("人工费"));
            table2.AddCell(pdfGenerate.CreateCell2("专业工程"));
            table2.AddCell(pdfGenerate.CreateCell2("人工费"));

            pdfGenerate.AddToCell2(table2, 1, 6);

            return table;
        }
        public static void WriteCsxm1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section sctMain = pdfGenerate.CreateSection("其他项目清单计价表", 1, globalCache.chap);

            pdfGenerate.SetFont(FontType.Bold, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目清单计价表"), sctMain);
            pdfGenerate.SetFont(FontType.Bold, 9);

            DrawingHelpers.AddGCXX(globalCache.strDwgcMC, globalCache.strDXGCMC, pdfGenerate, sctMain);

            //创建工程表
            PdfPTable table = CreateTable(pdfGenerate);

            //序号
            pdfGenerate.SetFont(FontType.Bold, 9);

            // Zero the shared totals and counter so a second report does not add onto the first.
            JE_glfAmount = 0.0m;
            JE_JyfAmount =0.0m;
            JE_ZhfAmount = 0.0m;
            JE_dlsAmount = 0.0m;
            SXH = 1;

            XmlNode ndParts = globalCache.ReadNode_Temp(FormsType.Form31s_rcfyhff);
            // Only two element names produce rows: a Form31s_rcfyhff child gives one row per child
            // of its own, a Form31s_zj11 child is itself one row, and any other name is skipped.
            // The cast expects element children; a text or comment node here throws
            // InvalidCastException.
            foreach (XmlNode nd in ndParts.ChildNodes)
            {
                XmlElement ndPart = (XmlElement)nd;
                switch (ndPart.LocalName)
                {
                    case "Form31s_rcfyhff":           
                        foreach (XmlNode ndl in ndPart.ChildNodes)
                        {
                            AddItems31s(pdfGenerate,ndl);
                        }
                        break;
                    case "Form31s_zj11":
                        AddItems31s(pdfGenerate, nd);
                        break;
                }
            }

            // Total row: the label plus seven cells. Columns five, seven and nine print 0 because
            // no sum is kept for them. Sums are rounded only here, to two places away from zero,
            // e.g. 12.345 becomes 12.35.
            pdfGenerate.AddToCell2("合  计：", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JE_glfAmount, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE("0"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JE_JyfAmount, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE("0"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JE_ZhfAmount, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE("0"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JE_dlsAmount, 2, MidpointRounding.AwayFromZero).ToString()));

            pdfGenerate.AddInSection(table, sctMain);

            //重启页码
            pdfGenerate.NewSectionPage(sctMain);
        }
        static void AddItems31s(PDFGenerate o,XmlNode node31s_ForAdd31S)
        {
            XmlElement ndPart31s = (XmlElement)node31s_ForAdd31S;
            // A missing attribute reads as "", which is mapped to "0" before conversion, so absent
            // values count as zero instead of failing to parse.
            decimal re = PDFCommon.ToDecimal(ndPart31s.GetAttribute("REMARK")=="" ? "0":ndPart31s.GetAttribute("REMARK"));
            decimal fj = PDFCommon.ToDecimal(ndPart31s.GetAttribute("F3Q") == "" ? "0" : ndPart31s.GetAttribute("F3Q"));
            decimal famount = PDFCommon.ToDecimal(ndPart31s.GetAttribute("USER_FAMOUNT") == "" ? "0" : ndPart31s.GetAttribute("USER_FAMOUNT"));
            decimal fj_jy = PDFCommon.ToDecimal(ndPart31s.GetAttribute("F3V") == "" ? "0" : ndPart31s.GetAttribute("F3V"));
            decimal fj_zh = PDFCommon.ToDecimal(ndPart31s.GetAttribute("F3Z") == "" ? "0" : ndPart31s.GetAttribute("F3Z"));
            decimal fj_rg = PDFCommon.ToDecimal(ndPart31s.GetAttribute("LRFJ") == "" ? "0" : ndPart31s.GetAttribute("LRFJ"));
            decimal tzh_rg = PDFCommon.ToDecimal(ndPart31s.GetAttribute("RGF") == "" ? "0" : ndPart31s.GetAttribute("RGF"));

            // Ten cells per row to match the ten columns; the order of these calls is the column
            // order.
            o.AddToCell2((SXH++).ToString());
            o.AddToCell2(ndPart31s.GetAttribute("GGXH"));
            o.AddToCell2_Left(ndPart31s.GetAttribute("ITEM_NAME"));
            o.AddToCell2_Right(PDFGenerate.ConvertJE(fj_rg.ToString()));
            o.AddToCell2_Right(PDFGenerate.ConvertJE(fj_zh.ToString()));
            o.AddToCell2_Right(PDFGenerate.ConvertJE(fj.ToString()));
            o.AddToCell2_Right(PDFGenerate.ConvertJE(fj_jy.ToString()));
            o.AddToCell2_Right(PDFGenerate.ConvertJE(famount.ToString()));
            o.AddToCell2_Right(PDFGenerate.ConvertJE(tzh_rg.ToString()));
            o.AddToCell2_Right(PDFGenerate.ConvertJE(re.ToString()));

            // Only four of the seven amounts are summed, each into the total printed under its own
            // column: fj_rg (4), fj (6), famount (8), re (10). For example, two rows with F3Q 10.5
            // and 4.25 give JE_JyfAmount 14.75.
            JE_JyfAmount += fj;
            JE_ZhfAmount += famount;
            JE_dlsAmount += re;
            JE_glfAmount += fj_rg;
        }
    }
}
