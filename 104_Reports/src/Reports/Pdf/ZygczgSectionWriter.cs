using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Collections;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// Writes the design documentation contents section of the PDF.
    /// </summary>
    public class ZygczgSectionWriter
    {
        /// <summary>
        /// Shared row counter for the recursive writer; it is static, so it is reset to 1 before
        /// each chapter.
        /// </summary>
        private static int rowNumber = 1;

        /// <summary>
        /// Creates the design documentation table and writes its header row.
        /// </summary>
        /// <param name="pdf">Instance of the builder PDF <see cref="PDFGenerate"/>.</param>
        /// <param name="cache">Reference of the local cache <see cref="GlobalCache"/></param>
        /// <returns>The created table.</returns>
        private static PdfPTable CreateTable(PDFGenerate pdf, GlobalCache cache)
        {
            pdf.SetFont("TimesNewRomanPSMT", 10, 1);
            // Four columns, so each detail row writes exactly four cells.
            float[] widths = new float[] { 2, 4, 2, 2 };
            PdfPTable table = pdf.CreatePDFTable(4, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");            
            pdf.AddToCell2("设计资料组成内容");
            pdf.AddToCell2("质量及深度要求");
            pdf.AddToCell2("成果交付方式数量");
            return table;
        }
        /// <summary>
        /// Writes the zygczg(设计资料组成内容) node out into the builder <see cref="PDFGenerate"/>.
        /// </summary>
        /// <param name="pdfGenerate">Instance of the builder PDF.</param>
        /// <param name="globalCache">Reference of the local cache <see cref="GlobalCache"/></param>
        public static void WriteZygczg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("设计资料组成内容", 1, globalCache.chap);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "设计资料组成内容"), section);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 12, 1);
            Phrase label = pdfGenerate.CreatePhrase("招标项目名称");
            pdfGenerate.SetFont("SimSun", 12);
            Chunk value = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（项目编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, value), section);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 10);
            rowNumber = 1;
            // ReadNode_Temp's result is cast and used without a null check, so the node has to
            // exist in the file.
            XmlNode root=globalCache.ReadNode_Temp("/TBFILE/BD_DATA/DesignLibConsist_INFO/DesignLibConsist");
            ArrayList items = new ArrayList();
            XmlElement rootElement = (XmlElement)root;
            // Rows are only written when HASITEM is "是"; otherwise the table holds just its header
            // row.
            if (rootElement.GetAttribute("HASITEM") == "是")
            {
                WriteDetailRows(pdfGenerate, globalCache, items, root);
            }
            
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Writes a row for each detail class below the given node, recursing into its children.
        /// </summary>
        private static void WriteDetailRows(PDFGenerate pdf, GlobalCache cache, ArrayList items, XmlNode parent)
        {
            // Only QDCLASS children of the given node are visited, in document order.
            foreach (XmlNode child in parent.SelectNodes("QDCLASS"))
            {
                XmlElement element = (XmlElement)child;
                // The recursion goes deeper only through nodes marked Y, so children of a
                // non-detail node are never written.
                if (element.GetAttribute("ISDETAIL") == "Y")
                {
                    // Numbering runs depth first, so a child is numbered right after its parent,
                    // e.g. parent 1, child 2, next parent 3.
                    pdf.AddToCell2((rowNumber++).ToString());
                    pdf.AddToCell2_Left(element.GetAttribute("FEEITEM"), 1, 1);
                    pdf.AddToCell2_Left(element.GetAttribute(""), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DEPTHDEMAND")), 1, 1);
                    // Each level adds one frame to the call stack, so very deep nesting can
                    // overflow it.
                    WriteDetailRows(pdf, cache, items, child);
                }
            }
        }
    }
}
