/*
 * Builds a report section that lists selected materials in a seven-column table, using the cached
 * XML document. WriteClzg writes the heading and the contractor line and gets the header row from
 * getTable. It then passes each 单位工程安装工程费 node named 工程措施项目费 to getElementNode, which adds one row
 * for each matching 工料机 element. Both methods share the static seq counter: WriteClzg resets it to
 * 1 and getElementNode advances it once per row. The table is put into the section only after all
 * rows are written.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports.Pages
{
    public class ClzgSection
    {
        /// <summary>
        /// Number for the next material row. It is static, so it keeps its value between calls
        /// until WriteClzg resets it.
        /// </summary>
        static int seq = 1;

        #region 私有函数
        /// <summary>
        /// 获取清单表格
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static iTextSharp.text.pdf.PdfPTable getTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            //创建表格并设置表头
            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 10, iTextSharp.text.Font.BOLD);
            // Relative widths for the seven columns: the name column gets six parts, the number
            // column one, and each code or price column two.
            float[] widths = { 1f, 6f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            // One header row, which iTextSharp repeats at the top of each page the table spans.
            table.HeaderRows = 1;
            // Cells are added through pdfGenerate, not through table. getElementNode adds its rows
            // the same way, seven cells per row in this header order.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("工料机代码");
            pdfGenerate.AddToCell2("材料预算价");
            pdfGenerate.AddToCell2("市场价1");
            pdfGenerate.AddToCell2("市场价2");
            pdfGenerate.AddToCell2("市场价3");
            return table;
        }

        #endregion

        #region 公共函数

        /// <summary>
        /// 输出主要材料信息
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteClzg(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
    PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("可能对投资控制产生重大影响内容", 1, globalCache.chap);
            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 16, iTextSharp.text.Font.BOLD); //设定字体，大小，样式
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "可能对投资控制产生重大影响内容"), section);

            // Each SetFont comes just before the element it styles: a bold label, then the unit
            // name and number in regular type.
            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 12, iTextSharp.text.Font.BOLD);
            Phrase phrase = pdfGenerate.CreatePhrase("施工单位：");
            pdfGenerate.SetFont("宋体", 12F);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "   编号：" + globalCache.strDwgcBH + "   施工单位盖章：");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable table = getTable(pdfGenerate);

            pdfGenerate.SetFont(PdfWriterDialog.DefinedFonts.BASE_FONT_CHINESE, 10);
            // Restarts the numbering so that a second run does not continue from the last count.
            seq = 1;
            System.Collections.ArrayList arrZcyh = new System.Collections.ArrayList();
            XmlNodeList jsgqNodes = globalCache.doc_temp.SelectNodes("/清标报告/清标内容/商务标部分/单位工程安装工程费");
            //遍历单位工程
            for (int i = 0; i < jsgqNodes.Count; i++)
            {
                XmlNode node = jsgqNodes[i];
                XmlElement xmlElement = (XmlElement)node;
                // Only nodes whose 名称 is 工程措施项目费 are scanned; other unit nodes add no rows.
                if (xmlElement.GetAttribute("名称") == "工程措施项目费")
                    getElementNode(pdfGenerate, globalCache, arrZcyh, node);
            }

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        #endregion

        #region 私有函数

        static void getElementNode(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
         PdfWriterDialog.GlobalCache globalCache, System.Collections.ArrayList arrZcyh, XmlNode item)
        {
            // Child nodes are handled before this node's own 工料机 elements, so nested rows come
            // first. For example, if node A holds child B, B's materials are numbered 1 and 2 and
            // A's material is numbered 3.
            XmlNodeList node = item.SelectNodes("单项工程费项目费");

            foreach (XmlNode nodeItem in node)
            {
                getElementNode(pdfGenerate, globalCache, arrZcyh, nodeItem);
            }

            XmlNodeList clNodes = item.SelectNodes("工料机");

            foreach (XmlNode clItem in clNodes)
            {
                XmlElement nodeElement = (XmlElement)clItem;
                // A row needs both flags: 安措项 equal to 是 and 主要材料 equal to 1. Any other value,
                // including a missing attribute, skips the element.
                if (nodeElement.GetAttribute("安措项") == "是" && nodeElement.GetAttribute("主要材料") == "1")
                {
                    pdfGenerate.AddToCell2((seq++).ToString());
                    pdfGenerate.AddToCell2_Left(nodeElement.GetAttribute("项目名称"), 1, 1);
                    pdfGenerate.AddToCell2(nodeElement.GetAttribute("项目编码"));
                    // An empty 预算价 counts as 0. A non-empty value that is not a decimal makes
                    // Convert.ToDecimal throw a FormatException, which ends the section.
                    decimal ysj = Convert.ToDecimal(nodeElement.GetAttribute("预算价") == "" ? "0" : nodeElement.GetAttribute("预算价"));
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(nodeElement.GetAttribute("预算价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(nodeElement.GetAttribute("市场价1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(nodeElement.GetAttribute("市场价2")), 1, 1);
                    // The 市场价3 column is written as an empty cell, which keeps the row at seven
                    // cells.
                    pdfGenerate.AddToCell2("");
                }
            }

        }

        #endregion
    }
}
