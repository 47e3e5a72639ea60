/*
 * Writes the fees and taxes section, a two-column table of fixed item names with no database
 * lookup. Only the heading line uses data: the current unit project's name and code from
 * globalCache. Cells are added in number/name pairs, so each AddToCell2 must be followed by its
 * AddToCell2_Left to keep the two columns aligned.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;


namespace TenderReports
{
    internal class FeesAndTaxesWriter
    {
        #region TableHeader
        //-----------------------------------------------------------------------------------------
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            float[] intWidths = { 1, 5 };
            PdfPTable pdftable = pdfGenerate.CreatePDFTable(2, intWidths);
            // The column-title row repeats at the top of every page the table spans.
            pdftable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            return pdftable;
        }
        #endregion


        public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("规费和税金清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "规费和税金清单"), section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);
            PdfPTable pdftable1 = TableHeader(pdfGenerate);

            // Body cells switch back to regular 9-point after the bold header row.
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2_Left("工程排污费", 1, 1);
            pdfGenerate.AddToCell2("2");
            pdfGenerate.AddToCell2_Left("社会保障费", 1, 1);
            // The parenthesised numbers mark the three sub-items of item 2. They are numbered
            // separately from the main items 1 to 5.
            pdfGenerate.AddToCell2("(1)");
            pdfGenerate.AddToCell2_Left("养老保险费", 1, 1);
            pdfGenerate.AddToCell2("(2)");
            pdfGenerate.AddToCell2_Left("失业保险费", 1, 1);
            pdfGenerate.AddToCell2("(3)");
            pdfGenerate.AddToCell2_Left("医疗保险费", 1, 1);
            pdfGenerate.AddToCell2("3");
            pdfGenerate.AddToCell2_Left("住房公积金", 1, 1);
            pdfGenerate.AddToCell2("4");
            pdfGenerate.AddToCell2_Left("危险作业意外伤害保险", 1, 1);
            pdfGenerate.AddToCell2("5");
            pdfGenerate.AddToCell2_Left("税金", 1, 1);
            pdfGenerate.AddInSection(pdftable1, section1);

            pdfGenerate.NewSectionPage(section1);
        }
    }
}
