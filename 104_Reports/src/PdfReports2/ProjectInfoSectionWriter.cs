/*
 * Writes a section under globalCache.chap with the same heading and project line as the detail
 * writer. Its table holds only the header row and an unbordered footer row that names the preparer
 * from globalCache.strBZR and leaves the reviewer blank. The header matches the detail table
 * except that the eighth column reads 审核费用.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PdfReports2
{
    public class ProjectInfoSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] widths1 = new float[9] { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(9, widths1);
            pdfTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("服务项目内容");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("项目人员");
            pdfGenerate.AddToCell2("入库费率（%");
            pdfGenerate.AddToCell2("服务费率（%）");
            pdfGenerate.AddToCell2("费用标准（%）");
            pdfGenerate.AddToCell2("审核费用");
            pdfGenerate.AddToCell2("备注");
            return pdfTable;
        }

        // 10资金入库
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("10资金入库", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "10资金入库"), section1);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase p1 = pdfGenerate.CreatePhrase("项目名称：{0}         项目编号：{1}");
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                    工程编号" + globalCache.strDwgcBH + "                    （此为参数，不需要设置，从项目节点获取）投标人：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, c1), section1);

            PdfPTable table = CreateTable(pdfGenerate);
            // The counts 5 and 4 add up to the table's nine columns, so these two unbordered cells
            // fill exactly one row.
            pdfGenerate.AddToCell2_NoBoard_Left("编制人：" + globalCache.strBZR, 1, 5);
            pdfGenerate.AddToCell2_NoBoard_Left("审核人：", 1, 4);
            // The table is added after its only data row is complete, and then NewSectionPage
            // starts the next page.
            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
