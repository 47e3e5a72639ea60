/*
 * Builds a six-column travel wage table into a new PDF section, taking its rows from the Lxgz node
 * of the cached XML data. WriteJrg creates the section, calls jrgtable to build the table and its
 * heading block, and then calls writeinjrg to walk the XML and emit cells. Finally it places the
 * table in the section and starts a new section page. Cells are emitted through pdfGenerate's
 * AddToCell2 family rather than on the returned table, so each row is six consecutive calls
 * matching the six columns.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections;
using System.Xml;
using PdfWriterDialog;

namespace App.Cover
{
    public class BudgetReportWriter
    {
        /// <summary>
        /// 旅行工资表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section blankSection = pdfGenerate.CreateSection("旅行工资表", 1, globalCache.chap);
            PdfPTable table = jrgtable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(pdfGenerate.FontText, 9);
            XmlNode xmlroot = globalCache.ReadNode_Temp("NewDataSet/Lxgz");
            ArrayList node = new ArrayList();
            // This runs after jrgtable has built the heading block and before the table is added
            // to the section, so the data rows follow the heading.
            writeinjrg(pdfGenerate, globalCache, node, xmlroot);
            pdfGenerate.AddInSection(table, blankSection);
            pdfGenerate.NewSectionPage(blankSection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable jrgtable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // These are relative widths summing to 15: the item column gets 4 parts, the
            // sequence-number column 1 part and each of the other four columns 2 parts.
            float[] jrgwidthsChinese8 = { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, jrgwidthsChinese8);//列数/单元格宽度
            TableEvent1 ev = new TableEvent1(table, pdfGenerate);
            table.TableEvent = ev;
            // The one header row is the nested heading block added at the end of this method, so
            // iTextSharp repeats it at the top of each page the table spans.
            table.HeaderRows = 1;
            table.SkipLastFooter = true;

            //第1大项
            pdfGenerate.SetFont(pdfGenerate.FontText, 18, 1);
            // The nested table holds the title, the project line, the unit line and the six column
            // captions. Each of the first three spans all six columns.
            PdfPTable tablejrg = pdfGenerate.CreatePDFTable(jrgwidthsChinese8);
            tablejrg.AddCell(pdfGenerate.CreateCell2_NoBorder("旅行工资表", 1, 6));
            pdfGenerate.SetFont(pdfGenerate.FontText, 9);
            tablejrg.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称：" + globalCache.strXMMC, 1, 6));
            tablejrg.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("单位工程名称：" + globalCache.strDwgcMC, 1, 6));
            pdfGenerate.SetFont(pdfGenerate.FontText, 9, 1);
            tablejrg.AddCell(pdfGenerate.CreateCell2("序号"));
            tablejrg.AddCell(pdfGenerate.CreateCell2("项  目"));
            tablejrg.AddCell(pdfGenerate.CreateCell2("算  式"));
            tablejrg.AddCell(pdfGenerate.CreateCell2("计价单位"));
            tablejrg.AddCell(pdfGenerate.CreateCell2("合  价"));
            tablejrg.AddCell(pdfGenerate.CreateCell2("备  考"));
            pdfGenerate.AddToCell2_NoBorder(tablejrg, 1, 6);
            return table;

        }

        /// <summary>
        /// 旅行工资表的填充
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void writeinjrg(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList node, XmlNode childnode)
        {
            pdfGenerate.SetFont(pdfGenerate.FontText, 9);
            // Each milestone gets a header row unless its arrow attribute is "0". Its nested
            // content follows through recursion, then a subtotal row if it has direct fee items.
            foreach (XmlNode child in childnode.SelectNodes("里程碑"))
            {
                XmlElement xE = (XmlElement)child;
                if (xE.GetAttribute("arrow").ToString() != "0")
                {
                    //带单价的费用项目
                    pdfGenerate.AddToCell2(xE.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(xE.GetAttribute("项  目"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    double jine = Convert.ToDouble((xE.GetAttribute("jine")) == "" ? "0" : xE.GetAttribute("jine"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xE.GetAttribute("jine")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                // Recursing before the subtotal puts nested milestones and fee items between a
                // milestone's header and its subtotal. For example, milestone A with fee items B
                // and C yields the rows A, B, C, then "A合计".
                writeinjrg(pdfGenerate, globalCache, node, child);
                if (child.SelectNodes("费用项目").Count > 0)
                {
                    // The subtotal row carries only its label, and its amount column is left
                    // blank.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xE.GetAttribute("项  目") + "合计", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }
            // A node's own fee items are printed after all of its milestones. Each one is a full
            // six-cell row with unit, amount and remark.
            foreach (XmlNode child1 in childnode.SelectNodes("费用项目"))
            {
                //费用项目
                XmlElement xE = (XmlElement)child1;
                pdfGenerate.AddToCell2(xE.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(xE.GetAttribute("项  目"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(xE.GetAttribute("unit"));
                double jine = Convert.ToDouble((xE.GetAttribute("jine")) == "" ? "0" : xE.GetAttribute("jine"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xE.GetAttribute("jine")), 1, 1);
                pdfGenerate.AddToCell2_Left(xE.GetAttribute("备  考"), 1, 1);
            }
        }
    }
}
