/*
 * Builds a PDF section with a bold title, project name and number lines, and a seven-column table
 * filled from the candidate entries under a fixed XPath in globalCache.doc_temp. WriteQcfl calls
 * CreateXczggl for the header, then reads the same node list twice: the first pass writes entries
 * whose isszl is "是" under one group label row, the second writes entries whose isszl is "否" under
 * another. An entry with any other isszl value, or none, appears in neither group. The finished
 * table is then added to the section and a new section page is started.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

namespace Reporting.Pdf
{
    public class ReviewIndexWriter
    {

        private static PdfPTable CreateXczggl(PDFGenerate o)
        {
            o.SetFont(BaseFont.IDENTITY_H, 9);
            float[] gridTitleWidths = { 1f, 4f, 3f, 3f, 3f, 3f, 3f };
            PdfPTable pdfTable = o.CreatePDFTable(7, gridTitleWidths);
            // Marks the first row as a header, so it repeats at the top of each page the table
            // spans.
            pdfTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("成交供应商");
            // The third header cell is a nested four-column table: one caption cell spanning all
            // four columns, then four sub-headings beneath it. Added with a span of 4, it fills
            // columns 3 to 6, so the header row is 1 + 1 + 4 + 1 = 7 columns.
            var pdf = o.CreatePDFTable(new float[] { 3f, 3f, 3f, 3f });
            pdf.AddCell(o.CreateCell2("其他需要说明的事项", 1, 4));
            pdf.AddCell(o.CreateCell2("保险项"));
            pdf.AddCell(o.CreateCell2("保险是否通过验收"));
            pdf.AddCell(o.CreateCell2("应扣履约保证金（元）"));
            pdf.AddCell(o.CreateCell2("备注"));
            o.AddToCell2(pdf, 1, 4);
            o.AddToCell2("备用");
            return pdfTable;
        }

        public static void WriteQcfl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            var chapterDouble1 = pdfGenerate.CreateSection("成交情况", 1, globalCache.chap);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "成交情况"), chapterDouble1);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    "), chapterDouble1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称：" + globalCache.strDwgcMC), chapterDouble1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目编号：" + globalCache.strDwgcBH), chapterDouble1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    "), chapterDouble1);
            PdfPTable pdfTableXczggl = CreateXczggl(pdfGenerate);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("/BiaoWWTemp/文件列表/文件/cjwzqk/中标情况/中标候选人项");

            // Group label row: the label plus six empty cells, seven in all, so the data rows that
            // follow start at column one.
            pdfGenerate.AddToCell2("最终成交质保金缴纳情况");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            if (nodes.Count != 0)
            {
                // Rows keep document order within each group. For example, nodes A(是), B(否), C(是)
                // produce: first label, A, C, second label, B.
                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlNode node = nodes[i];
                    XmlElement element = node as XmlElement;
                    //首轮推荐
                    if (element.GetAttribute("isszl") == "是")
                    {
                        pdfGenerate.AddToCell2(element.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("zbrmc"), 1, 1);
                        pdfGenerate.AddToCell2_Right(element.GetAttribute("hsj"), 1, 1);
                        pdfGenerate.AddToCell2_Right(element.GetAttribute("bzj"), 1, 1);
                        pdfGenerate.AddToCell2_Right(element.GetAttribute("bzjxj"), 1, 1);
                        pdfGenerate.AddToCell2_Right(element.GetAttribute("bzjbz"), 1, 1);
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("bz"), 1, 1);
                    }

                }
            }
            // Second group label row, again seven cells, written only after the first pass has
            // finished.
            pdfGenerate.AddToCell2(@"成交供应商验收情况");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            if (nodes.Count != 0)
            {
                 // Walks the same nodes a second time and writes the same seven cells per entry as
                 // the first pass; only the isszl test differs.
                 for (int i = 0; i < nodes.Count; i++)
                {
                    XmlNode node = nodes[i];
                    XmlElement element = node as XmlElement;
                    //首轮推荐
                    if (element.GetAttribute("isszl") == "否")
                    {
                        pdfGenerate.AddToCell2(element.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("zbrmc"), 1, 1);
                        pdfGenerate.AddToCell2_Right(element.GetAttribute("hsj"), 1, 1);
                        pdfGenerate.AddToCell2_Right(element.GetAttribute("bzj"), 1, 1);
                        pdfGenerate.AddToCell2_Right(element.GetAttribute("bzjxj"), 1, 1);
                        pdfGenerate.AddToCell2_Right(element.GetAttribute("bzjbz"), 1, 1);
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("bz"), 1, 1);
                    }

                }
            }
            

            // The table is added to the section only after all of its rows have been written.
            pdfGenerate.AddInSection(pdfTableXczggl, chapterDouble1);
            pdfGenerate.NewSectionPage(chapterDouble1);
        }
    }
}
