/*
 * Renders a materials table as its own PDF section. WriteZbgycl opens the section and calls
 * CreateHeaderTable for a seven-column table whose first row holds the title and column headings.
 * Each EVALUATE_MATERIAL element in the cached XML document then adds one seven-cell row. The
 * table is placed in the section and a new page begins.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.SqlClient;
using System;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Windows.Forms;

namespace App.Cover
{
    public class MaterialListWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Relative column widths summing to 18, so the serial column gets 1/18 of the table
            // width and the name column 4/18.
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 3f, 2f, 3f };
            PdfPTable grid_table2 = pdfGenerate.CreatePDFTable(7, widths);
            TableEvent1 evt1 = new TableEvent1(grid_table2, pdfGenerate);   // 自定义事件
            grid_table2.TableEvent = evt1;
            // The first row, which is the nested heading table, repeats at the top of each page
            // the table spans.
            grid_table2.HeaderRows = 1;
            grid_table2.SkipLastFooter = true;

            // Fonts are switched before each group of cells: an 18pt bold title, 9pt plain
            // subtitles and 9pt bold column headings.
            pdfGenerate.SetFont("bf_FZ1872", 18f, Font.BOLD);
            PdfPTable tb_p31 = pdfGenerate.CreatePDFTable(widths);
            tb_p31.AddCell(pdfGenerate.CreateCell2_NoBorder("主要材料", 1, 7));

            pdfGenerate.SetFont("bf_FZ1872", 9f);
            tb_p31.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段名称：" + globalCache.strXMMC, 1, 7));
            tb_p31.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段编号：" + globalCache.strDwgcMC, 1, 7));
            pdfGenerate.SetFont("bf_FZ1872", 9f, Font.BOLD);
            tb_p31.AddCell(pdfGenerate.CreateCell2("序号"));
            tb_p31.AddCell(pdfGenerate.CreateCell2("主要材料名称"));
            tb_p31.AddCell(pdfGenerate.CreateCell2("规格型号"));
            tb_p31.AddCell(pdfGenerate.CreateCell2("单位"));
            tb_p31.AddCell(pdfGenerate.CreateCell2("数量"));
            tb_p31.AddCell(pdfGenerate.CreateCell2("单价(元)"));
            tb_p31.AddCell(pdfGenerate.CreateCell2("备注"));
            // The whole heading block goes in as one borderless cell spanning all seven columns,
            // so it forms the single header row.
            pdfGenerate.AddToCell2_NoBorder(tb_p31, 1, 7);

            return grid_table2;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZbgycl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("主要材料", 1, globalCache.chap);

            PdfPTable grid_table = CreateHeaderTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont("bf_FZ1872", 9f);

            XmlNodeList nds = globalCache.doc_temp.SelectNodes("EVALUATE_MATERIAL_MAIN/EVALUATE_LIST/EVALUATE_MATERIAL");
            // Each element adds exactly seven cells, one per column; an empty node list leaves
            // only the heading row.
            for (int i = 0; i < nds.Count; i++)
            {
                XmlElement el = (XmlElement)nds[i];
                pdfGenerate.AddToCell2(el.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(el.GetAttribute("主要材料名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(el.GetAttribute("spec"), 1, 1);
                pdfGenerate.AddToCell2(el.GetAttribute("unit"));
                double cnt = Convert.ToDouble(el.GetAttribute("expire_money") == "" ? "0" : el.GetAttribute("expire_money"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("expire_money")), 1, 1);
                pdfGenerate.AddToCell2_Left(el.GetAttribute("单价(元)"), 1, 1);
                pdfGenerate.AddToCell2_Left(el.GetAttribute("备注"), 1, 1);
            }

            // The table is added to the section only after all rows are written, and the section
            // then ends its page.
            pdfGenerate.AddInSection(grid_table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
