/*
 * Builds one PDF section from the entries under a fixed XPath in globalCache.doc_temp: a bold
 * title, project name and number lines, then a six-column table. WriteJrg opens the section, calls
 * CreateTable for the header row, then writes cells one by one through the same PDFGenerate object
 * before adding the table to the section and starting a new section page. Every row written here
 * has exactly six cells, matching the column count, so rows stay aligned.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

namespace Reporting.Pdf
{
    public class DrawingIndexWriter
    {
        /// <summary>
        /// Sets the 9-point font first so the header cells use it, then makes a six-column table
        /// with relative widths 1:4:2:2:2:2 (the name column is four times the index column). The
        /// header cells go through o rather than pdfTable, so the caller must add its own cells
        /// through o in row order after this call.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(BaseFont.IDENTITY_H, 9);
            float[] gridTitleWidths = { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTable = o.CreatePDFTable(6, gridTitleWidths);
            o.AddToCell2("序号");
            o.AddToCell2("简称");
            o.AddToCell2("名称");
            o.AddToCell2("预中价");
            o.AddToCell2("评标价");
            o.AddToCell2("备用");
            return pdfTable;
        }

        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            var chapterDouble1 = pdfGenerate.CreateSection("落选供应商一览表", 1, globalCache.chap);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "落选供应商一览表"), chapterDouble1);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    "), chapterDouble1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称：" + globalCache.strDwgcMC), chapterDouble1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目编号：" + globalCache.strDwgcBH), chapterDouble1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    "), chapterDouble1);
            // The table is created here, after the spacer paragraphs, so its header row comes
            // before any data cells added below.
            PdfPTable pdfTable = CreateTable(pdfGenerate);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("/BiaoWWTemp/文件列表/文件/qbzgywzst/落选供应商/落选供应商项");

            // Each matched element yields a heading row, one row per child and a closing row. For
            // example, an element with two children produces four rows, which is 24 cells. If
            // nothing matches, the table holds only its header.
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement element = node as XmlElement;
                pdfGenerate.AddToCell2(element.GetAttribute("xh"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("zbrmc"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // foreach casts every child node to XmlElement, so the element may contain only
                // element children.
                foreach (XmlElement item in element.ChildNodes)
                {
                    pdfGenerate.AddToCell2(item.GetAttribute("xh"));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("zbrmc"), 1, 1);
                    pdfGenerate.AddToCell2(item.GetAttribute("bdwhtj"));
                    pdfGenerate.AddToCell2(item.GetAttribute("hsdj"));
                    pdfGenerate.AddToCell2_Right(item.GetAttribute("zj"), 1, 1);
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("bz"), 1, 1);
                }
                // The closing row carries only the parent's zbrmc with "(合计)" appended; its other
                // five cells are left blank.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute("zbrmc") + "(合计)", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }
            pdfGenerate.AddInSection(pdfTable, chapterDouble1);
            pdfGenerate.NewSectionPage(chapterDouble1);
        }

    }
}
