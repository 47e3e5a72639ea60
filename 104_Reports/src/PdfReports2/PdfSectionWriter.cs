/*
 * Builds the preliminary review section of a PDF report: a large heading, a sentence ending with a
 * value from the global cache, and a three-column review table, followed by a new page. The public
 * writer gets the table from the private helper, which also writes the column labels, and then
 * adds the body rows itself.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public partial class PdfSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateReviewTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("Stsong", 9f);
            // The widths are relative, so the columns take one, six and two ninths of the table
            // width.
            var widths = new float[]
            {
                1f,
                6f,
                2f
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
            // The first row repeats at the top of every page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("评标办法");
            pdfGenerate.AddToCell2("评标内容");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("初步审查", 1, globalCache.chap);
            pdfGenerate.SetFont("Stsong", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "初步审查"), section);
            pdfGenerate.SetFont("Stsong", 9f);
            Phrase phrase =
                pdfGenerate.CreatePhrase("授权评标委员会初步评审招标项目（项目编号：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateReviewTable(pdfGenerate);
            // Each of the first two rows takes one call per column: the number, the review item
            // and an empty content cell.
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2_Left("对投标人进行“单一来源 ”法定情形条件的符合性审查", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("2");
            pdfGenerate.AddToCell2_Left("对投标人进行资质、资格审查", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("3", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
