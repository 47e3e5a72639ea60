/*
 * Writes a PDF section with a large heading, an introductory phrase ending in the cached name, and
 * a five-column table built from the cached XML document. The helper creates the table and its
 * header row, and the public writer then adds one row per /ROOT/data/datas element plus a totals
 * row. The cell calls go through pdfGenerate and never receive the table, so they depend on the
 * table most recently created there, and cells must be added in column order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using PdfReports2;

namespace PdfReports2
{
    public class PdfSectionWriter2
    {
        /// <summary>
        /// Sets the header font before creating the table so that all five header cells use it.
        /// </summary>
        private static PdfPTable CreateZBSJK(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("STSong-Light", 9, 1);
            float[] widths = { 1f, 3f, 3f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            // Marks the first row as a header, which iTextSharp repeats when the table breaks
            // across pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("表格名称");
            pdfGenerate.AddToCell2("表格填制说明卡");
            pdfGenerate.AddToCell2("数值输入卡");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section chap = pdfGenerate.CreateSection("规范数据", 1, globalCache.chap);
            pdfGenerate.SetFont("STSong-Light", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "规范数据"), chap);

            pdfGenerate.SetFont("STSong-Light", 9);

            //段落
            Phrase phrase0 = pdfGenerate.CreatePhrase("清单引用的《标准施工招标文件》(2009年版)中的《安全生产条款概ided》由标段工程的CMS系统自动生成。");
            Chunk chunk0 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase0, chunk0), chap);
            PdfPTable table = CreateZBSJK(pdfGenerate);
            // Switches back from the header font before the data rows.
            pdfGenerate.SetFont("STSong-Light", 9);
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("/ROOT/data/datas");
            Int32 index = 1;
            for (Int32 i = 0; i < nodeList.Count; ++i)
            {
                XmlNode node = nodeList[i];
                XmlElement ele = (XmlElement)node;

                pdfGenerate.AddToCell2(ele.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("BGMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("SM"), 1, 1);
                // The FL value goes through ConvertFl and is right-aligned, and the fifth column
                // stays empty.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute("FL")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            // Together with the empty cell after it, fills the five columns of the totals row.
            pdfGenerate.AddToCell2("合计", 1, 4);
            pdfGenerate.AddToCell2_Right("", 1, 1);

            pdfGenerate.AddInSection(table, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
