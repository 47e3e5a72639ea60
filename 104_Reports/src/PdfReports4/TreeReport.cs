/*
 * Writes a quotation-detail section with a five-column table whose rows come from the
 * BidderTenderData nodes under BidBasicWorkflowOption, walked recursively at any depth. WriteQtxm
 * adds the title and project name and builds the header via CreateHeaderTable. WriteItemRows then
 * writes one five-cell row per node, after which WriteQtxm adds a remark row and places the table
 * in the section.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports4
{
    public class TreeReport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9.0f);
            float[] widths = new float[] { 1f, 4, 2, 2, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            // The header row repeats on each page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标人名称");
            pdfGenerate.AddToCell2("投标总价");
            pdfGenerate.AddToCell2("排名因素");
            pdfGenerate.AddToCell2("综合排名");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("报价明细", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "报价明细"), section);
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9.0f);
            Phrase p1 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection((pdfGenerate.AddChunk(p1, c1)), section);
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            XmlNode node = globalCache.ReadNode("BidBasicWorkflowOption");
            WriteItemRows(pdfGenerate, globalCache, node);
            // Remark row: a cell spanning two columns plus three empty cells makes 5.
            pdfGenerate.AddToCell2("备注：", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteItemRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parent)
        {
            // SelectNodes with a plain name matches only direct children, so deeper levels are
            // reached by the recursive call, which stops at nodes without such children.
            foreach (XmlNode child in parent.SelectNodes("BidderTenderData"))
            {
                XmlElement element = (XmlElement)child;
                pdfGenerate.AddToCell2(element.GetAttribute("Name"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("SerialNumber"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("SummaryPay")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Equation"), 1, 1);
                // Depth-first: a node's own children are written right after it, before its next
                // sibling, with no indentation showing the nesting.
                WriteItemRows(pdfGenerate, globalCache, child);//迭代
            }
        }
    }
}
