/*
 * Builds a PDF section with an 18-point heading, a project-name line taken from globalCache and a
 * nine-column table that holds only its header row, with no data rows. Font size is state held by
 * pdfGenerate, so each SetFont call governs the text created after it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports
{
    public class DeductionSection
    {
        /// <summary>
        /// Creates the table and fills its single header row. AddToCell2 takes no table argument,
        /// so the code relies on these calls coming right after CreatePDFTable and in column order.
        /// The ninth header cell is blank.
        /// </summary>
        private static PdfPTable GetJdzfTableInPDF(PDFGenerate g_oPDFGenerate)
        {
            g_oPDFGenerate.SetFont("宋体", 9f);
            // Relative widths sum to 19, so the project-name column gets 4/19 of the width and
            // each of the seven other wide columns gets 2/19.
            float[] widths = new float[]
            {
                1f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = g_oPDFGenerate.CreatePDFTable(9, widths);
            // One header row makes iText repeat it at the top of each page the table spans.
            pdfPTable.HeaderRows = 1;
            g_oPDFGenerate.AddToCell2("序号");
            g_oPDFGenerate.AddToCell2("项目名称");
            g_oPDFGenerate.AddToCell2("开标时间 ");
            g_oPDFGenerate.AddToCell2("开标地点");
            g_oPDFGenerate.AddToCell2("评标时间");
            g_oPDFGenerate.AddToCell2("评标地点");
            g_oPDFGenerate.AddToCell2("评标委员会要求的\n评标时间");
            g_oPDFGenerate.AddToCell2("联系人及电话");
            g_oPDFGenerate.AddToCell2("");
            return pdfPTable;
        }

        public static void WriteJdzf(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("标候及进度表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "标候及进度表"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            // Name then number in full-width brackets, e.g. strDwgcMC "A" and strDwgcBH "B" give
            // "A（B）".
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable jdzfTableInPDF = GetJdzfTableInPDF(pdfGenerate);
            pdfGenerate.AddInSection(jdzfTableInPDF, section);
            pdfGenerate.NewSectionPage(section);
        }


    }
}
