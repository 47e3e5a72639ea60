/*
 * Builds the cost summary page of a PDF report from the budget XML held in GlobalCache.
 * WriteCostSummary opens a section with a title and the project name and gets the header table
 * from CreateTableXMZJHZB. It then writes body rows in two passes: DFS_ZB_Temp walks the 单位工程 node
 * recursively, and a loop follows over every 子单位工程 element that has a sourceid. Both passes price
 * each item from its 措施项目管理计税工程费 children and add into the shared static totals, which feed the
 * closing 合计 row. Cells are written through pdfGenerate calls that take no table argument, so call
 * order fixes the layout.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using PdfWriterDialog;

namespace PdfReports2
{
    public class CostSummaryReport
    {
        /// <summary>
        /// Running totals shared by WriteCostSummary and DFS_ZB_Temp. They are static, and nothing
        /// in this class sets them back to zero, so a second report in the same process starts from
        /// the previous totals.
        /// </summary>
        public static decimal hjAll = 0; //合价
        public static decimal JafAll = 0;//辅助材料
        public static decimal Xxse = 0;//主材
        public static decimal TotalThirdAmount = 0;//设备
        /// <summary>
        /// Creates the twelve-column table (relative widths 1,3,3,3,1,2,…) and writes its header.
        /// Six single header cells are followed by a nested six-column table of grouped fee labels
        /// (sub-item fees, of which provisional price, safety facilities, statutory fees, other
        /// measures, tax). HeaderRows = 1 marks the first row as a header row. The returned table
        /// only receives cells through later pdfGenerate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableXMZJHZB(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(ProjectConfigHelper.FontPathZK, 9);
            float[] widths = { 1, 3, 3, 3, 1, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            table.HeaderRows = 1;
            PdfPCell cell = pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("辅助材料");
            pdfGenerate.AddToCell2("主材");
            pdfGenerate.AddToCell2("设备");
            widths = new float[] { 2, 2, 2, 2, 2,2 };
            PdfPTable partTable = pdfGenerate.CreatePDFTable(widths);
            partTable.AddCell(pdfGenerate.CreateCell2("分部分项工程费", 1, 6));
            partTable.AddCell(pdfGenerate.CreateCell2("其中", 2, 1));
            partTable.AddCell(pdfGenerate.CreateCell2("暂估价", 2, 1));
            partTable.AddCell(pdfGenerate.CreateCell2("安文设施费", 2, 1));
            partTable.AddCell(pdfGenerate.CreateCell2("规费", 1,3));
            partTable.AddCell(pdfGenerate.CreateCell2("安全生产、文明施工费"));
            partTable.AddCell(pdfGenerate.CreateCell2("其他措施项目费"));
            partTable.AddCell(pdfGenerate.CreateCell2("税金"));
            pdfGenerate.AddToCell2(partTable,1,6);
            return table;
        }
        /// <summary>
        /// Writes the whole summary section. Every body row emits exactly twelve cells to match the
        /// twelve column widths: five left-hand cells and seven right-hand figures. The total row
        /// is one 合计 cell followed by five figures.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCostSummary(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sectionGcLqdZj = pdfGenerate.CreateSection("工程量清单汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(ProjectConfigHelper.FontPathZK, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程造价汇总表"), sectionGcLqdZj);
            pdfGenerate.SetFont(ProjectConfigHelper.FontPathZK, 9);
            Phrase phr = pdfGenerate.CreatePhrase("工程名称:");
            Chunk tempchun = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                     ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr, tempchun), sectionGcLqdZj);
            PdfPTable t = CreateTableXMZJHZB(pdfGenerate);

            // The recursive pass runs before the 子单位工程 loop, so its rows come first in the table
            // and its amounts are already in the static totals when the total row is written.
            XmlNode rootNode = globalCache.ReadNode_Temp("单位工程");
            ArrayList temp = new ArrayList(); //建立集合
            DFS_ZB_Temp(pdfGenerate, globalCache, temp, rootNode); //深度优先搜索
            decimal JeSum = 0;
            decimal JafSum = 0;
            decimal ZaExc = 0;

            //遍历每个三级节点
            XmlNodeList xnlsjjd = globalCache.doc_temp.SelectNodes("/预算书/项目/项目/子单位工程[@sourceid]");
            for (int k = 0; k < xnlsjjd.Count; k++)
            {
                // These three sums are reset for each sub-unit, so each parent row shows only the
                // total of its own children, while the static fields keep the grand total.
                JeSum = 0;
                JafSum = 0;
                ZaExc = 0;


                XmlNode xnsjjd = xnlsjjd[k];//当前节点
                XmlElement xesj = (XmlElement)xnsjjd;

                pdfGenerate.AddToCell2(xesj.GetAttribute("BH"));//序号
                pdfGenerate.AddToCell2(xesj.GetAttribute("BH")); //
                pdfGenerate.AddToCell2_Left(xesj.GetAttribute("MC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xesj.GetAttribute("LX"), 1, 1);
                pdfGenerate.AddToCell2(xesj.GetAttribute("DW"));
                // GetAttribute returns an empty string when the attribute is missing, so a missing
                // or empty value counts as 0. Non-numeric text makes Convert.ToDecimal throw a
                // FormatException and aborts the report.
                decimal wz_jf = Convert.ToDecimal(xesj.GetAttribute("GCL") == "" ? "0" : xesj.GetAttribute("GCL"));

                // First pass over the children only sums. The parent row's figures must be known
                // before its cells are written, and the child rows are printed after it.
                XmlNodeList xnlcxmglgcdy = xnsjjd.SelectNodes("措施项目管理计税工程费");
                for (int k0 = 0; k0 < xnlcxmglgcdy.Count; ++k0)
                {
                    XmlElement xecxmglgcdy = (XmlElement)xnlcxmglgcdy[k0];
                    decimal dqcxxmglyglgcdy_df = Convert.ToDecimal(xecxmglgcdy.GetAttribute("JE") == "" ? "0" : xecxmglgcdy.GetAttribute("JE"));
                    decimal dqcxxmglyglgcdy_jaf = Convert.ToDecimal(xecxmglgcdy.GetAttribute("JAF") == "" ? "0" : xecxmglgcdy.GetAttribute("JAF"));
                    decimal dqcxxmglyglgcdy_ze = Convert.ToDecimal(xecxmglgcdy.GetAttribute("ZEXC") == "" ? "0" : xecxmglgcdy.GetAttribute("ZEXC"));
                    decimal dqcxxmglyglgcdy_gcl = Convert.ToDecimal(xecxmglgcdy.GetAttribute("GCL") == "" ? "0" : xecxmglgcdy.GetAttribute("GCL"));
                    //（工程量）

                    JeSum += Math.Round(dqcxxmglyglgcdy_df * dqcxxmglyglgcdy_gcl, 2, MidpointRounding.AwayFromZero);
                    JafSum += Math.Round(dqcxxmglyglgcdy_jaf * dqcxxmglyglgcdy_gcl, 2, MidpointRounding.AwayFromZero);
                    ZaExc += Math.Round(dqcxxmglyglgcdy_ze * dqcxxmglyglgcdy_gcl, 2, MidpointRounding.AwayFromZero);
                }
                hjAll += Convert.ToDecimal(xesj.GetAttribute("HJ") == "" ? "0" : xesj.GetAttribute("HJ"));
                // The sums cross over into differently named totals: the JE-based sum goes to
                // JafAll, the JAF-based sum to Xxse, and the ZEXC-based sum to TotalThirdAmount.
                // The total row prints them in that order.
                JafAll += JeSum;
                Xxse += JafSum;
                TotalThirdAmount += ZaExc;



                // Seven right-aligned cells: GCL, a blank, HTJKR, a blank, then the JE, JAF and
                // ZEXC sums. This completes the twelve cells of the row.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xesj.GetAttribute("GCL")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xesj.GetAttribute("HTJKR")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JeSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JafSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZaExc, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                // Second pass over the same children writes one detail row each. The
                // sequence-number and type cells stay blank so these rows read as children of the
                // row above.
                XmlNodeList xnlgcl = xnsjjd.SelectNodes("措施项目管理计税工程费");
                for (int j = 0; j < xnlgcl.Count; ++j)
                {

                    XmlElement xegcl = (XmlElement)xnlgcl[j];//当前节点
                    pdfGenerate.AddToCell2("");//序号
                    pdfGenerate.AddToCell2(xegcl.GetAttribute("BH")); //
                    pdfGenerate.AddToCell2_Left(xegcl.GetAttribute("MC"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(xegcl.GetAttribute("DW"));

                    // Each child uses its own GCL here, the same factor applied in the summing
                    // loop. For example, JE 12.345 with GCL 2 prints 24.69 and contributes exactly
                    // 24.69 to the parent.
                    wz_jf = Convert.ToDecimal(xegcl.GetAttribute("GCL") == "" ? "0" : xegcl.GetAttribute("GCL"));
                    decimal gcl_je = Convert.ToDecimal(xegcl.GetAttribute("JE") == "" ? "0" : xegcl.GetAttribute("JE"));
                    decimal gcl_jaf = Convert.ToDecimal(xegcl.GetAttribute("JAF") == "" ? "0" : xegcl.GetAttribute("JAF"));
                    decimal gcl_ze = Convert.ToDecimal(xegcl.GetAttribute("ZEXC") == "" ? "0" : xegcl.GetAttribute("ZEXC"));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xegcl.GetAttribute("GCL")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gcl_je * wz_jf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gcl_jaf * wz_jf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gcl_ze * wz_jf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }

            //先写，求和
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JafAll,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Xxse,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalThirdAmount,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table enters the section only after all rows, including the total, have been
            // written to it.
            pdfGenerate.AddInSection(t, sectionGcLqdZj);

            pdfGenerate.NewSectionPage(sectionGcLqdZj);
        }
        /// <summary>
        /// Recursively walks the children of parentNode. 分部 nodes get a heading row and are
        /// descended into. 分部分项 nodes get a priced row plus detail rows and are not descended into.
        /// Any other child is skipped. The items list is passed down the recursion unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DFS_ZB_Temp(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList items, XmlNode parentNode)
        {
            foreach (XmlNode xnchild in parentNode.ChildNodes)
            {
                //如果当前节点为分部节点
                if (xnchild.LocalName == "分部")
                {
                    XmlElement xechild = (XmlElement)xnchild;
                    // A heading row has only BH and MC filled; the nine blanks pad it to twelve
                    // cells.
                    pdfGenerate.AddToCell2("");//序号
                    pdfGenerate.AddToCell2(xechild.GetAttribute("BH")); //
                    pdfGenerate.AddToCell2_Left(xechild.GetAttribute("MC"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Recursion goes depth first, so nested 分部 headings and their items appear
                    // directly under their parent heading.
                    DFS_ZB_Temp(pdfGenerate, globalCache, items, xnchild);
                }
                else if (xnchild.LocalName == "分部分项")
                {
                    XmlElement xechild = (XmlElement)xnchild;
                    pdfGenerate.AddToCell2(xechild.GetAttribute("BH"));//序号
                    pdfGenerate.AddToCell2(xechild.GetAttribute("LX"));
                    pdfGenerate.AddToCell2_Left(xechild.GetAttribute("MC"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xechild.GetAttribute("LX"), 1, 1);
                    pdfGenerate.AddToCell2(xechild.GetAttribute("DW"));

                    // These sums are local to one 分部分项 item. They start at zero for each item and
                    // only reach the grand total through the static fields below.
                    decimal JeSum = 0;
                    decimal JafSum = 0;
                    decimal ZaExc = 0;
                    decimal wz_jf = Convert.ToDecimal(xechild.GetAttribute("GCL") == "" ? "0" : xechild.GetAttribute("GCL"));

                    XmlNodeList xnlcxmglgcdy = xnchild.SelectNodes("措施项目管理计税工程费");
                    for (int k0 = 0; k0 < xnlcxmglgcdy.Count; ++k0)
                    {
                        XmlElement xecxmglgcdy = (XmlElement)xnlcxmglgcdy[k0];
                        decimal dqcxxmglyglgcdy_df = Convert.ToDecimal(xecxmglgcdy.GetAttribute("JE") == "" ? "0" : xecxmglgcdy.GetAttribute("JE"));
                        decimal dqcxxmglyglgcdy_jaf = Convert.ToDecimal(xecxmglgcdy.GetAttribute("JAF") == "" ? "0" : xecxmglgcdy.GetAttribute("JAF"));
                        decimal dqcxxmglyglgcdy_ze = Convert.ToDecimal(xecxmglgcdy.GetAttribute("ZEXC") == "" ? "0" : xecxmglgcdy.GetAttribute("ZEXC"));
                        decimal dqcxxmglyglgcdy_gcl = Convert.ToDecimal(xecxmglgcdy.GetAttribute("GCL") == "" ? "0" : xecxmglgcdy.GetAttribute("GCL"));
                        //（工程量）

                        JeSum += Math.Round(dqcxxmglyglgcdy_df * dqcxxmglyglgcdy_gcl, 2, MidpointRounding.AwayFromZero);
                        JafSum += Math.Round(dqcxxmglyglgcdy_jaf * dqcxxmglyglgcdy_gcl, 2, MidpointRounding.AwayFromZero);
                        ZaExc += Math.Round(dqcxxmglyglgcdy_ze * dqcxxmglyglgcdy_gcl, 2, MidpointRounding.AwayFromZero);
                    }
                    hjAll += Convert.ToDecimal(xechild.GetAttribute("HJ") == "" ? "0" : xechild.GetAttribute("HJ"));
                    // The crossed mapping matches the sub-unit loop. The JE-based sum goes to
                    // JafAll, JAF to Xxse and ZEXC to TotalThirdAmount, so both passes feed the
                    // same total columns.
                    JafAll += JeSum;
                    Xxse += JafSum;
                    TotalThirdAmount += ZaExc;



                    // The seven right-hand cells mirror the sub-unit row: GCL, a blank, HTJKR, a
                    // blank, then the three rounded sums.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xechild.GetAttribute("GCL")), 1, 1);


                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xechild.GetAttribute("HTJKR")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JeSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JafSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZaExc, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                    // Second pass over the same children prints their detail rows after the item
                    // row whose sums were computed from them.
                    XmlNodeList X = xnchild.SelectNodes("措施项目管理计税工程费");
                    for (int i1 = 0; i1 < X.Count; ++i1)
                    {
                        XmlNode xnode1 = X[i1];//当前节点
                        XmlElement xechild2 = (XmlElement)xnode1;

                        pdfGenerate.AddToCell2("");//序号
                        pdfGenerate.AddToCell2(xechild2.GetAttribute("BH")); //

                        pdfGenerate.AddToCell2_Left(xechild2.GetAttribute("MC"), 1, 1);

                        pdfGenerate.AddToCell2("");

                        pdfGenerate.AddToCell2(xechild2.GetAttribute("DW"));

                        // wz_jf is overwritten with each child's own GCL, so every detail figure
                        // is that child's unit amount times its own quantity, rounded as in the
                        // summing loop.
                        wz_jf = Convert.ToDecimal(xechild2.GetAttribute("GCL") == "" ? "0" : xechild2.GetAttribute("GCL"));
                        decimal child_je = Convert.ToDecimal(xechild2.GetAttribute("JE") == "" ? "0" : xechild2.GetAttribute("JE"));
                        decimal child_jaf = Convert.ToDecimal(xechild2.GetAttribute("JAF") == "" ? "0" : xechild2.GetAttribute("JAF"));
                        decimal child_ze = Convert.ToDecimal(xechild2.GetAttribute("ZEXC") == "" ? "0" : xechild2.GetAttribute("ZEXC"));

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xechild2.GetAttribute("GCL")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(child_je * wz_jf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(child_jaf * wz_jf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(child_ze * wz_jf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                    
                }
            }
        }
    }
}
