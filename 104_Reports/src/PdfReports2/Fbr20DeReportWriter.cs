/*
 * Writes the 不良行为记录局部修改情况 section into globalCache.chap. It adds an 18-point title and a unit-name
 * line, then builds an eight-column table with one row per 不良行为记录 element found in
 * globalCache.doc_temp. The table is added to the section only after all rows are written, and a
 * new page follows.
 */
namespace PdfReports2
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System.Xml;
    public class Fbr20DeReportWriter
    {
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("黑体", 9f);
            float[] widths = new float[]
            {
                1f, 4, 1, 2, 2, 3, 3, 2
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("记录事项");
            pdfGenerate.AddToCell2("主体");
            pdfGenerate.AddToCell2("客体");
            pdfGenerate.AddToCell2("修改时点");
            pdfGenerate.AddToCell2("修改前记录结论");
            pdfGenerate.AddToCell2("修改后记录结论");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section fbr = pdfGenerate.CreateSection("不良行为记录局部修改情况", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "不良行为记录局部修改情况"), fbr);
            pdfGenerate.SetFont("黑体", 9f);
            Phrase dwgcmc = pdfGenerate.CreatePhrase("单位名称    ");
            Chunk ck_dwgcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(dwgcmc, ck_dwgcmc), fbr);
            PdfPTable fbrxs = CreateHeaderTable(pdfGenerate);
            // The XPath matches these elements at any depth under any 不良行为记录局部修改情况 node. An empty
            // result leaves the table with only its header row.
            XmlNodeList fbrNodeList = globalCache.doc_temp.SelectNodes("//不良行为记录局部修改情况/不良行为记录");
            int index = 1;
            for (int i = 0; i < fbrNodeList.Count; i++)
            {
                XmlNode nodefbr = fbrNodeList[i];
                XmlElement elementfbr = (XmlElement)nodefbr;
                // Each iteration adds exactly eight cells to match the eight header columns.
                // PdfPTable fills columns in order, so an extra or missing cell would shift every
                // later row.
                pdfGenerate.AddToCell2((index++).ToString());
                // The record text and the recordBock attribute share one left-aligned cell,
                // separated by the whitespace literal.
                pdfGenerate.AddToCell2_Left(elementfbr.GetAttribute("value") + "		" + elementfbr.GetAttribute("recordBock"), 1, 1);
                pdfGenerate.AddToCell2(elementfbr.GetAttribute("主体"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementfbr.GetAttribute("客体")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementfbr.GetAttribute("mTime")), 1, 1);
                pdfGenerate.AddToCell2_Left(elementfbr.GetAttribute("本次经办单位"), 1, 1);
                pdfGenerate.AddToCell2_Left(elementfbr.GetAttribute("流程信息"), 1, 1);
                pdfGenerate.AddToCell2_Left(elementfbr.GetAttribute("备注"), 1, 1);
            }
            // The section receives the table only here, after the loop, so it already holds every
            // row.
            pdfGenerate.AddInSection(fbrxs, fbr);
            pdfGenerate.NewSectionPage(fbr);
        }
    }
}
