/*
 * Builds the material-estimate section of a PDF report: a numbered section with a centered title
 * and the unit project name, then a six-column table with one row per child of an XML node,
 * followed by a new page. The table object is never passed to the cell calls, so where each cell
 * lands depends on the generator's state and on call order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reports2
{
    public partial class ReportSectionWriter
    {
        private static PdfPTable createWorksTable(PDFGenerate beg)
        {
            beg.SetFont("SIMSUN", 9, Font.BOLD);
            // These are relative widths: the total is 13 units, so the specification column gets
            // about 4/13 of the table.
            float[] widths = new float[] { 1, 2, 4, 2, 2, 2 };
            PdfPTable t = beg.CreatePDFTable(6, widths);
            // Marks the first row (the header cells below) to repeat on every page the table
            // spans.
            t.HeaderRows = 1;

            beg.AddToCell2("编号");
            beg.AddToCell2("材料设备名称");
            beg.AddToCell2("规格/材质/技术参数");
            beg.AddToCell2("品牌");
            beg.AddToCell2("单位");
            beg.AddToCell2("数量");

            return t;
        }

        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section chap1 = pdfGenerate.CreateSection("材料暂估", 1, globalCache.chap);

            pdfGenerate.SetFont("SIMSUN", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "材料暂估"), chap1);

            pdfGenerate.SetFont("SIMSUN", 9);

            Phrase phrase = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk chk_dwgcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chk_dwgcmc), chap1);

            #region 工程量清单表格
            PdfPTable t = createWorksTable(pdfGenerate);
            // Switches back to regular weight after the bold header.
            pdfGenerate.SetFont("SIMSUN", 9);

            // This node must exist, since its children are read with no null check.
            System.Xml.XmlNode zstr = globalCache.doc_temp.SelectSingleNode("/投标报价/暂估价/工作表1");
            int c1 = 1;
            foreach (System.Xml.XmlNode node in zstr.ChildNodes)
            {
                // The cast requires every child to be an element.
                System.Xml.XmlElement e = (System.Xml.XmlElement)node;
                pdfGenerate.AddToCell2((c1++).ToString());
                pdfGenerate.AddToCell2(e.GetAttribute("材料设备名称"));
                // Specification and remark share one left-aligned cell, with a blank line between
                // them.
                pdfGenerate.AddToCell2_Left(e.GetAttribute("规格及要求") + "\n\n" + e.GetAttribute("备注"), 1, 1);
                pdfGenerate.AddToCell2(e.GetAttribute("品牌和规格型号"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("数量")), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute("单位"), 1, 1);
            }

            pdfGenerate.AddInSection(t, chap1);
            #endregion
            // Starts a new page after the section.
            pdfGenerate.NewSectionPage(chap1);
        }
    }
}
