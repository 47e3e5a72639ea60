/*
 * Writes the review-fee table as a section of globalCache.chap. RecursiveSelectNodes first
 * flattens the FbfxReportDatas node into a list of WT_DXRXX rows whose HAVE_PSF is 1, reached
 * through nested Section.行专业 nodes whose SectionTypeCode is 3. WritePSFbfx then walks that list in
 * order, inserting a heading row whenever the grouping section changes and one eight-cell data row
 * per item. Alongside the printed cells it keeps several running sums, each weighted by the row's
 * PSFJE. The table is added to the section only after every row is in, and NewSectionPage is then
 * called on the section.
 */
using System;
using System.Collections;
using System.Xml;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace PdfReports
{
    /// <summary>
    /// 评审费汇总
    /// </summary>
    ///
    ///
    /// 说明：
    /// 1、变量定义的位置：将每个section段内的变量定义在方法内，这样便于查看代码
    public partial class SummaryReportWriter
    {
        private static iTextSharp.text.pdf.PdfPTable CreatePSFbfxTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 10, 1);
            // Eight relative widths: the header is five plain cells plus a three-column block from
            // table2 handed to AddToCell2 with 1, 3, and each data or heading row adds eight
            // cells.
            float[] ALL_MAX_LEN = { 1f, 3f, 5f, 1f, 2f, 2f, 2f, 2f };

            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(8, ALL_MAX_LEN);
            table.HeaderRows = 1;
            //表头数据
            iTextSharp.text.pdf.PdfPCell cell;
            cell = pdfGenerate.AddToCell2("单体编号");
            cell = pdfGenerate.AddToCell2("单体名称");
            cell = pdfGenerate.AddToCell2("评审性质");
            cell = pdfGenerate.AddToCell2("质量");
            cell = pdfGenerate.AddToCell2("已确定的评审费");
            ALL_MAX_LEN = new float[] { 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table2 = pdfGenerate.CreatePDFTable(ALL_MAX_LEN);
            table2.AddCell(pdfGenerate.CreateCell2("专家意见陈述比", 1, 3));
            table2.AddCell(pdfGenerate.CreateCell2("甲方"));
            table2.AddCell(pdfGenerate.CreateCell2("已确定的评审费"));
            table2.AddCell(pdfGenerate.CreateCell2("乙方"));
            pdfGenerate.AddToCell2(table2, 1, 3);


            return table;
        }

        /// <summary>
        /// 写入评审费分布分项表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WritePSFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建评审费分布分项段
            iTextSharp.text.Section section = pdfGenerate.CreateSection("评审费分布分项表", 1, globalCache.chap);

            //创建标题，并添加内容
            pdfGenerate.SetFont(xzdma.CHINESE_FONT_KAI, 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评审费分布分项表"), section);
            pdfGenerate.SetFont(xzdma.CHINESE_FONT_KAI, 12, 1);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("单位工程名称：");
            pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 12);
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            //建立评审费分布分项表
            iTextSharp.text.pdf.PdfPTable ts_table = CreatePSFbfxTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 10);
            ArrayList ptrList = new ArrayList();
            System.Xml.XmlNode xmldatanode = globalCache.ReadNode_Temp("FbfxReportDatas");
            RecursiveSelectNodes(ptrList, xmldatanode);
            decimal decHeji = 0;//合价
            decimal decPsfjeHeji;//评审费金额合计
            decPsfjeHeji = 0;

            decimal decPianchahe = 0;
            decimal decWeiterfhe = 0;
            decimal decYiqdHeji = 0;
            decimal decHxsheji = 0;
            decimal decHjjeHeji = 0;
            // Row numbers count data rows only, so heading rows do not take a number.
            int ref_ROW_INDEX = 1;
            System.Xml.XmlElement dwxx_element;
            bool isCityAdded = false;
            XmlNode lastParentnode = null;
            XmlNode curParentnode = null;
            foreach (System.Xml.XmlNode node in ptrList)
            {
                // Grouping reaches at most two section levels up. A row under A > B is grouped
                // under A, a row directly under A is also under A, a row under A > B > C is under
                // B, and a row with no section parent has no group and prints no heading.
                if (node.ParentNode != null && node.ParentNode.Name == "Section.行专业")
                {
                    if (node.ParentNode.ParentNode != null && node.ParentNode.ParentNode.Name == "Section.行专业")
                        curParentnode = node.ParentNode.ParentNode;
                    else
                        curParentnode = node.ParentNode;
                }
                else
                {
                    curParentnode = null;
                }

                // XmlNode != compares references, so a heading row is written each time the group
                // node differs from the previous row's, including a return to a group seen
                // earlier. A switch to no group writes nothing but still resets the tracker.
                if (lastParentnode != curParentnode)
                {
                    lastParentnode = curParentnode;
                    if (curParentnode != null)
                    {
                        pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 10, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        // The heading row has eight cells, with the group's SectionName
                        // left-aligned in the third column. The attribute indexer gives null when
                        // SectionName is missing, so .Value then throws.
                        pdfGenerate.AddToCell2_Left(curParentnode.Attributes["SectionName"].Value, 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        isCityAdded = true;
                    }
                }

                decimal decCurWzheji;//当前单体的评审费
                decimal decCurPsfjehej;//当前项目评审费金额合计
                decCurPsfjehej = 0;
                decimal decCurPiancha;
                decimal decCurZicha;
                decimal decCurWeiterf;
                decimal decCurYqd;
                decimal decCurhexsheji;
                decCurhexsheji = 0;
                decimal decCurHjje;

                dwxx_element = (System.Xml.XmlElement)node;
                pdfGenerate.AddToCell2((ref_ROW_INDEX++).ToString());
                pdfGenerate.AddToCell2(dwxx_element.GetAttribute("SectionName"), 1, xzdma.FONT_TABLE_CONTENT, 1, 1);
                pdfGenerate.AddToCell2(dwxx_element.GetAttribute("ZYMC"), 0, xzdma.FONT_TABLE_CONTENT, 1, 1);
                pdfGenerate.SetFont(xzdma.FONT_TABLE_CONTENT, 10);
                pdfGenerate.AddToCell2(dwxx_element.GetAttribute("LXMC"));

                // Empty or missing attributes count as 0; non-numeric text makes Convert.ToDecimal
                // throw.
                decCurWzheji = System.Convert.ToDecimal(dwxx_element.GetAttribute("PSFJE") == "" ? "0" : dwxx_element.GetAttribute("PSFJE"));

                // Math.Round without a mode rounds half to even, so 1.2345 shows as 1.234; the
                // products below use the unrounded PSFJE.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(decCurWzheji, 3).ToString()), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwxx_element.GetAttribute("ZLLX")), 1, 1);
                decHeji += System.Convert.ToDecimal(dwxx_element.GetAttribute("ZLQ") == "" ? "0" : dwxx_element.GetAttribute("ZLQ"));

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dwxx_element.GetAttribute("ZLQ")), 1, 1);
                decCurPiancha = System.Convert.ToDecimal(dwxx_element.GetAttribute("ZCL") == "" ? "0" : dwxx_element.GetAttribute("ZCL"));
                // decCurPiancha holds ZCL here and is reused for PC_PSFHJ two steps later, so this
                // product must be taken before that reassignment. Example: ZCL 0.5 and PSFJE 2.05
                // give 1.025, printed as 1.02 under half-to-even rounding.
                decCurPsfjehej = decCurPiancha * decCurWzheji;
                decPsfjeHeji += decCurPsfjehej;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(decCurPsfjehej, 2).ToString()), 1, 1);

                // The remaining values are not printed. Each one (for PC_ZCL and PC_WETFYHJ, their
                // sum) is multiplied by this row's PSFJE and added to its own running total.
                decCurPiancha = System.Convert.ToDecimal(dwxx_element.GetAttribute("PC_PSFHJ") == "" ? "0" : dwxx_element.GetAttribute("PC_PSFHJ"));
                decPianchahe += decCurPiancha * decCurWzheji;

                decCurZicha = System.Convert.ToDecimal(dwxx_element.GetAttribute("PC_ZCL") == "" ? "0" : dwxx_element.GetAttribute("PC_ZCL"));
                decCurWeiterf = System.Convert.ToDecimal(dwxx_element.GetAttribute("PC_WETFYHJ") == "" ? "0" : dwxx_element.GetAttribute("PC_WETFYHJ"));

                decWeiterfhe += (decCurZicha + decCurWeiterf) * decCurWzheji;

                decCurYqd = System.Convert.ToDecimal(dwxx_element.GetAttribute("YJSYQD") == "" ? "0" : dwxx_element.GetAttribute("YJSYQD"));
                decYiqdHeji += decCurYqd * decCurWzheji;

                decCurhexsheji = System.Convert.ToDecimal(dwxx_element.GetAttribute("HXSHEJI") == "" ? "0" : dwxx_element.GetAttribute("HXSHEJI"));
                decHxsheji += decCurhexsheji * decCurWzheji;

                decCurHjje = System.Convert.ToDecimal(dwxx_element.GetAttribute("HJJE") == "" ? "0" : dwxx_element.GetAttribute("HJJE"));
                decHjjeHeji += decCurHjje * decCurWzheji;
            }

            //增加表格到报告
            pdfGenerate.AddInSection(ts_table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Works depth first: qualifying child sections are descended before the node's own
        /// WT_DXRXX children are listed, so nested rows come ahead of a section's direct rows.
        /// Sections with any SectionTypeCode other than 3 are skipped along with everything below
        /// them. A missing SectionTypeCode or HAVE_PSF attribute makes .Value throw
        /// NullReferenceException.
        /// </summary>
        private static void RecursiveSelectNodes(System.Collections.ArrayList ptr_ref, System.Xml.XmlNode xmlnode)
        {
            foreach (System.Xml.XmlNode node in xmlnode.SelectNodes("Section.行专业"))
            {
                if (node.Attributes["SectionTypeCode"].Value == "3")
                {
                    RecursiveSelectNodes(ptr_ref, node);
                }
            }
            foreach (System.Xml.XmlNode nodedwxx in xmlnode.SelectNodes("WT_DXRXX"))
            {
                if (nodedwxx.Attributes["HAVE_PSF"].Value == "1")
                {
                    ptr_ref.Add(nodedwxx);
                }
            }
        }
    }
}
