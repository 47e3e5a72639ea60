/*
 * Builds the 工程量清单 section of the PDF report from the cached XML under /root/data/工程量清单.
 * WriteQuantitySection writes the title and project line, creates an 18-column table, and passes
 * every child of each non-leaf child of the first 项 node to WriteTable. The five static Total_
 * fields are shared state: WriteTable zeroes them, WriteTableHeader adds one row's extended
 * amounts to them, and tTotal prints their rounded values. A total row therefore sums only the
 * rows written since the last reset. tHead, tTitleYM and tTitleJS write the column header, title
 * and footer cells.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Data.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// 工程量清单
    /// </summary>
    public class QuantityListWriter
    {
        /// <summary>
        /// Writes one item row: code, name, unit and quantity, then four unit costs, then four
        /// extended amounts (unit cost times quantity, rounded to 2 places). The unrounded extended
        /// amounts are added to the running totals.
        /// </summary>
        private static void WriteTableHeader(XmlElement node, PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2(node.GetAttribute("bm"));
            pdfGenerate.AddToCell2_Left(node.GetAttribute("cpxm"), 1, 2);
            pdfGenerate.AddToCell2(node.GetAttribute("dw"));//单位

            // Here and below, an empty attribute counts as 0, and any other non-numeric text makes
            // Convert.ToDecimal throw.
            decimal gcl = Convert.ToDecimal((node.GetAttribute("gcl") == "") ? "0" : node.GetAttribute("gcl"));

            // The quantity cell shows the raw attribute text, so an empty gcl prints as a blank
            // cell while the arithmetic uses 0.
            pdfGenerate.AddToCell2_Right(node.GetAttribute("gcl"), 1, 1);

            decimal clf = Convert.ToDecimal((node.GetAttribute("clf") == "") ? "0" : node.GetAttribute("clf"));
            decimal rgf =Convert.ToDecimal((node.GetAttribute("rgf") == "") ? "0" : node.GetAttribute("rgf"));
            decimal jxf = Convert.ToDecimal((node.GetAttribute("jxf") == "") ? "0" : node.GetAttribute("jxf"));
            decimal zcl = Convert.ToDecimal((node.GetAttribute("zcl") == "") ? "0" : node.GetAttribute("zcl"));
            decimal glf = Convert.ToDecimal((node.GetAttribute("glf") == "") ? "0" : node.GetAttribute("glf"));

            // The fourth cost column combines 自储材料 and 管理费; for example, zcl 3.2 and glf 0.8 give
            // 4.0.
            decimal clhj = zcl + glf;

            pdfGenerate.AddToCell2_Right(clf.ToString(), 1, 2);
            pdfGenerate.AddToCell2_Right(rgf.ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(jxf.ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(clhj.ToString(), 1, 1);


            // Math.Round on a decimal rounds a midpoint to even. For example, clf 0.5625 with gcl
            // 2 gives 1.1250, which is shown as 1.12.
            pdfGenerate.AddToCell2_Right((Math.Round((clf * gcl), 2)).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right((Math.Round((rgf * gcl), 2)).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right((Math.Round((jxf * gcl), 2)).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right((Math.Round((clhj * gcl), 2)).ToString(), 1, 1);

            // The totals take the unrounded products, so a total can differ from the sum of the
            // rounded row cells. zcl and glf are kept apart here and are only combined in tTotal.
            Total_CLF += clf * gcl;
            Total_RGF += rgf * gcl;
            Total_JXF += jxf * gcl;
            Total_ZCL += zcl * gcl;
            Total_GLX += glf * gcl;
        }

        /// <summary>
        /// Running totals shared by WriteTableHeader and tTotal. Because they are static, they
        /// carry over between calls until WriteTable zeroes them.
        /// </summary>
        private static decimal Total_CLF = 0;
        private static decimal Total_RGF = 0;
        private static decimal Total_JXF = 0;
        private static decimal Total_ZCL = 0;
        private static decimal Total_GLX = 0;
        /// <summary>
        /// Date text that tTitleJS places right-aligned in the footer row.
        /// </summary>
        private static string strDate = string.Empty;
        private static void tHead(PDFGenerate o)
        {

            o.SetFont("宋体", 10, iTextSharp.text.Font.BOLD);
            o.AddToCell2("序号", 3, 1);
            o.AddToCell2("费用名称", 3, 1);
            o.AddToCell2("单位", 3, 1);
            o.AddToCell2("数量", 1, 3);
            o.AddToCell2("机械使用费", 1, 6);
            o.AddToCell2("其中", 3, 1);
            o.AddToCell2("自储材料", 3, 1);
            o.AddToCell2("管理费", 3, 1);

            o.AddToCell2("材料费", 3, 1);
            o.AddToCell2("人工费", 3, 1);
            o.AddToCell2("小型机具费", 3, 1);

            PdfPCell tempCell = o.AddToCell2_NoBoard(string.Empty, 1, 4);
            tempCell.Border = Rectangle.NO_BORDER;

            o.CreateCell2("待订价", 2, 1);
            o.CreateCell2("第一次变更", 2, 1);
            o.CreateCell2("第二次变更", 2, 1);
            o.CreateCell2("亮度和指示不一致原因", 1, 4);
            o.CreateCell2("替代待订价", 2, 1);
            o.CreateCell2("第二次变更", 2, 1);

            o.CreateCell2("待订价");
            o.CreateCell2("子项");
            o.CreateCell2("第一次变更");
            o.CreateCell2("亮度和指示不一致原因");
        }

        /// <summary>
        /// Writes the total row: bold label cells first, then the four totals in 9 pt, each rounded
        /// to 2 places only at this point.
        /// </summary>
        private static void tTotal(PDFGenerate o)
        {
            o.SetFont("宋体", 10, iTextSharp.text.Font.BOLD);
            o.AddToCell2("合    计", 1, 3);
            o.AddToCell2("1", 1, 7);
            o.SetFont("宋体", 9);
            o.AddToCell2_Right(Math.Round(Total_CLF, 2).ToString(), 1, 1);
            o.AddToCell2_Right(Math.Round(Total_RGF, 2).ToString(), 1, 1);
            o.AddToCell2_Right(Math.Round(Total_JXF, 2).ToString(), 1, 1);
            // 自储材料 and 管理费 are rounded separately and then added. For example, 10.004 and 0.004
            // give 10.00 + 0.00 = 10.00, whereas rounding their sum, 10.008, would give 10.01.
            o.AddToCell2_Right((Math.Round(Total_ZCL, 2) + Math.Round(Total_GLX, 2)).ToString(), 1, 1);
        }

        /// <summary>
        /// 页眉
        /// </summary>
        /// <param name="node"></param>
        /// <param name="pdfGenerate"></param>
        private static void tTitleYM(XmlElement node, PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, 1);

            pdfGenerate.AddToCell2_Right("单位工程名称：", 1, 3);
            pdfGenerate.AddToCell2("gdmc", 1, 7);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2_Right(node.GetAttribute("gdbh"), 1, 4);
        }

        /// <summary>
        /// 页码
        /// </summary>
        /// <param name="pdfGenerate"></param>
        private static void tTitleJS(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, 1);
            pdfGenerate.AddToCell2("第 页， 共 页", 1, 10);

            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2_Right(strDate, 1, 4);
        }

        /// <summary>
        /// 根据节点属性写入pdf
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        private static bool WriteTable(XmlNode doc, PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Total_CLF = 0;
            Total_RGF = 0;
            Total_JXF = 0;
            Total_ZCL = 0;
            Total_GLX = 0;

            XmlElement tNode = (XmlElement)doc;

            pdfGenerate.SetFont("宋体", 10, 1);
            tHead(pdfGenerate);

            return true;
        }

        /// <summary>
        /// 工程量清单
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteQuantitySection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section TbSection = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), TbSection);
            pdfGenerate.SetFont("宋体", 12, 1);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC + "    工程标段：" + globalCache.strDwgcBH + ""), TbSection);

            // Eighteen relative widths, one per column; the two 1f columns get half the width of
            // the others.
            float[] colWidths = { 2, 2, 2, 2, 2, 1f, 1f, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };

            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(18, colWidths);

            // SelectSingleNode takes only the first matching 项. If there is none, node is null and
            // reading ChildNodes throws.
            XmlNode node = globalCache.doc_temp.SelectSingleNode("/root/data/工程量清单/项");
            foreach (XmlNode data in node.ChildNodes)
            {
                // The cast expects every child to be an element; a text or comment child would
                // throw InvalidCastException.
                XmlElement item = (XmlElement)data;
                // Only non-leaf children are expanded; leaf children at this level are skipped.
                if(item.GetAttribute("isLeaf")=="0")
                {
                    foreach (XmlNode file in data.ChildNodes)
                    {
                        // WriteTable runs once for each grandchild, so the totals are reset and a
                        // header is written for each one.
                        WriteTable(file, pdfGenerate, globalCache);
                    }
                }
            }

            // The table is attached to the section only after the loop has finished, and then
            // NewSectionPage is called for the section.
            pdfGenerate.AddInSection(pdfTable, TbSection);
            pdfGenerate.NewSectionPage(TbSection);
        }

    }
}
