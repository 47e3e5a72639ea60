/*
 * Builds the "措施项目清单与计价表" section of a PDF report from XML cost data. WriteCsxm1 opens a section,
 * gets a ten-column table with a heading block from CreateHeaderTable, and zeroes the static
 * totals. GetNode then walks the XML tree and emits one ten-cell row per item. WriteCsxm1 closes
 * with a 合计 row and places the table in the section.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace App.Cover
{
    /// <summary>
    /// All state is static, so every call shares the same counter and totals.
    /// </summary>
    public class ProjectItemReport
    {
        /// <summary>
        /// GetNode sets this back to 1 at each level, after listing the 措施拓展项目 nodes.
        /// </summary>
        public static int SequenceNo = 1;
        /// <summary>
        /// Running sums over 措施项费用 rows: DjAll adds JXDZF and HjAll adds GLF, with an empty
        /// attribute counted as 0.
        /// </summary>
        public static double DjAll = 0.0;
        //合计
        public static double HjAll = 0.0;

        static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Relative widths summing to 30, so the 项目名称 column gets 5/30, about 17% of the table
            // width, and 序号 gets 2/30.
            float[] ysz = new float[] { 2, 4, 5, 4, 2, 2, 3, 3, 3, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, ysz);
            TableEvent1 tableEvent = new TableEvent1(table, pdfGenerate);
            table.TableEvent = tableEvent;
            // iTextSharp repeats the first row on each new page, and SkipLastFooter keeps a footer
            // from being drawn where the table ends.
            table.HeaderRows = 1;
            table.SkipLastFooter = true;
            // Cells made after each SetFont call use that font: 18 bold for the title, 9 regular
            // for the names, 9 bold for the column labels.
            pdfGenerate.SetFont(MyFont.msSong, 18, Font.BOLD);
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(ysz);
            headerTable.AddCell(pdfGenerate.CreateCell2_NoBorder("措施项目清单与计价表", 1, 10));
            pdfGenerate.SetFont(MyFont.msSong, 9);
            headerTable.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("工程名称： " + globalCache.strXMMC, 1, 10));
            headerTable.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段名称： " + globalCache.strDwgcMC, 1, 10));
            pdfGenerate.SetFont(MyFont.msSong, 9, Font.BOLD);
            // Ten labels, one per column; every data row must also add exactly ten cells to keep
            // the columns aligned.
            headerTable.AddCell(pdfGenerate.CreateCell2("序号"));
            headerTable.AddCell(pdfGenerate.CreateCell2("项目编码"));
            headerTable.AddCell(pdfGenerate.CreateCell2("项目名称"));
            headerTable.AddCell(pdfGenerate.CreateCell2("机械费"));
            headerTable.AddCell(pdfGenerate.CreateCell2("管理费"));
            headerTable.AddCell(pdfGenerate.CreateCell2("利润"));
            headerTable.AddCell(pdfGenerate.CreateCell2("汇总单位计入列表价格"));
            headerTable.AddCell(pdfGenerate.CreateCell2("管理费"));
            headerTable.AddCell(pdfGenerate.CreateCell2("利润"));
            headerTable.AddCell(pdfGenerate.CreateCell2("备注"));
            // Adds the whole heading block as one cell spanning one row and all ten columns.
            pdfGenerate.AddToCell2_NoBorder(headerTable, 1, 10);
            return table;
        }

        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section s = pdfGenerate.CreateSection("措施项目清单与计价表", 1, globalCache.chap);
            PdfPTable c11 = CreateHeaderTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(MyFont.msSong, 9);
            // The totals are static, so without this reset a second report would start from the
            // previous sums.
            DjAll = 0.0;
            HjAll = 0.0;
            XmlNode Temp = globalCache.ReadNode_Temp("根目录/措施项目清单/措施项费用");
            ArrayList list = new ArrayList();
            GetNode(pdfGenerate, globalCache, list, Temp);
            // Closing row: 合计 in the 项目名称 column and the other nine cells empty.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(c11, s);
            pdfGenerate.NewSectionPage(s);
        }

        /// <summary>
        /// Handles the 措施拓展项目 children first, each followed at once by its own subtree, then the
        /// 措施项费用 children of Menu.
        /// </summary>
        static void GetNode(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList lst, XmlNode Menu)
        {
            pdfGenerate.SetFont(MyFont.msSong, 9);
            foreach (XmlNode node in Menu.SelectNodes("措施拓展项目"))
            {
                XmlElement el = (XmlElement)node;
                //序号
                pdfGenerate.AddToCell2(el.GetAttribute("序号"));
                pdfGenerate.AddToCell2("");
                //项目名称
                pdfGenerate.AddToCell2_Left(el.GetAttribute("XM"), 1, 1);
                // Four empty cells for columns 4 to 7, so 合计 lands in column 8.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                double dDjAll = Convert.ToDouble(el.GetAttribute("合计") == "" ? "0.00" : el.GetAttribute("合计"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("合计")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(el.GetAttribute("备注"), 1, 1);
                // Recursing here puts child rows directly under their parent row, before the
                // parent's next sibling.
                GetNode(pdfGenerate, globalCache, lst, node);
            }

            SequenceNo = 1;
            foreach (XmlNode node in Menu.SelectNodes("措施项费用"))
            {
                XmlElement el = (XmlElement)node;
                //序号
                pdfGenerate.AddToCell2(el.GetAttribute("序号"));
                pdfGenerate.AddToCell2(el.GetAttribute("项目编码"));
                //项目名称
                pdfGenerate.AddToCell2_Left(el.GetAttribute("项目名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(el.GetAttribute("DZWM"), 1, 1);
                //计量单位
                pdfGenerate.AddToCell2(el.GetAttribute("JLDW"));
                double dGCLAll = Convert.ToDouble(el.GetAttribute("JSJLHJG") == "" ? "0.00" : el.GetAttribute("JSJLHJG"));
                double dDjAll = Convert.ToDouble(el.GetAttribute("JXDZF") == "" ? "0.00" : el.GetAttribute("JXDZF"));
                double dHjAll = Convert.ToDouble(el.GetAttribute("GLF") == "" ? "0.00" : el.GetAttribute("GLF"));
                // Only JXDZF and GLF feed the totals; JSJLHJG is parsed but not summed.
                DjAll += dDjAll;
                HjAll += dHjAll;
                // The printed amounts come from the raw attribute strings through ConvertJE, not
                // from the parsed values.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("JSJLHJG")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("JXDZF")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("GLF")), 1, 1);
                // LR is printed as stored, without amount formatting or right alignment.
                pdfGenerate.AddToCell2(el.GetAttribute("LR"));
                pdfGenerate.AddToCell2_Left(el.GetAttribute("备注"), 1, 1);
            }
        }
    }
}
