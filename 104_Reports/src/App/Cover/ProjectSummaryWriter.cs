/*
 * Renders a four-column item table as its own PDF section. WriteQtxm builds the table with a
 * repeating heading row and then passes two cached XML nodes to WriteRows, EVALUATE_LIST first and
 * EVALUATE_PROJECT second, so rows from the first always come before the second. WriteRows writes
 * four cells per element child and then recurses into that child, so nested entries follow their
 * parent in depth-first order. The filled table is added to the section and a new page begins.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.SqlClient;
using System;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Windows.Forms;
using System.Collections;

namespace App.Cover
{
    public class ProjectSummaryWriter
    {
        // 创建其他项目
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Relative widths summing to 9, so the item-name column gets 3/9 of the table width.
            float[] widths = new float[] { 2f, 3f, 2f, 2f };
            PdfPTable grid_table2 = pdfGenerate.CreatePDFTable(4, widths);
            TableEvent1 evt1 = new TableEvent1(grid_table2, pdfGenerate);   // 自定义事件
            grid_table2.TableEvent = evt1;
            grid_table2.HeaderRows = 1;
            grid_table2.SkipLastFooter = true;

            pdfGenerate.SetFont("bf_FZ1872", 18f, Font.BOLD);
            PdfPTable tb_p31 = pdfGenerate.CreatePDFTable(widths);
            tb_p31.AddCell(pdfGenerate.CreateCell2_NoBorder("其他项目", 1, 4));

            pdfGenerate.SetFont("bf_FZ1872", 9f);
            tb_p31.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段名称：" + globalCache.strXMMC, 1, 4));
            tb_p31.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段编号：" + globalCache.strDwgcMC, 1, 4));
            pdfGenerate.SetFont("bf_FZ1872", 9f, Font.BOLD);
            tb_p31.AddCell(pdfGenerate.CreateCell2("序号"));
            tb_p31.AddCell(pdfGenerate.CreateCell2("项目名称"));
            tb_p31.AddCell(pdfGenerate.CreateCell2("数量"));
            tb_p31.AddCell(pdfGenerate.CreateCell2("备注"));
            // The heading block becomes one borderless cell spanning all four columns, forming the
            // single repeated header row.
            pdfGenerate.AddToCell2_NoBorder(tb_p31, 1, 4);

            return grid_table2;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("其他项目", 1, globalCache.chap);

            PdfPTable grid_table = CreateHeaderTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont("bf_FZ1872", 9f);
            // If either node is absent, WriteRows writes nothing for it, and the table can end up
            // with only its heading row.
            XmlNode nd1 = globalCache.ReadNode_Temp("EVALUATE_LIST");
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            WriteRows(pdfGenerate, globalCache, list, nd1);
            
            nd1 = globalCache.ReadNode_Temp("EVALUATE_PROJECT");
            list = new System.Collections.ArrayList();
            WriteRows(pdfGenerate, globalCache, list, nd1);

            pdfGenerate.AddInSection(grid_table, section);
            pdfGenerate.NewSectionPage(section);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Collections.ArrayList list, XmlNode node)
        {
            pdfGenerate.SetFont("bf_FZ1872", 9f);

            if (node != null)
            {
                // "*" selects element children only, so the XmlElement cast holds and text or
                // comment nodes are skipped.
                foreach (XmlNode nd in node.SelectNodes("*"))
                {
                    XmlElement el = (XmlElement)nd;
                    pdfGenerate.AddToCell2(el.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("项目名称"), 1, 1);
                    double cnt = Convert.ToDouble(el.GetAttribute("amount") == "" ? "0" : el.GetAttribute("amount"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("amount")), 1, 1);
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("备注"), 1, 1);
                    // Recursing after the four cells places each child's rows directly below its
                    // parent's row; a leaf has no element children and returns at once.
                    WriteRows(pdfGenerate, globalCache, list, nd);
                }
            }
        }
    }
}
