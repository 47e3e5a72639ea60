/*
 * Builds the project cost summary section of a PDF report. It adds a bold title, then a line with
 * the project name and number from globalCache. After that comes a four-column table with one row
 * per 单项工程 element under 建设项目 in globalCache.doc_temp. The header helper and the row loop both add
 * cells through pdfGenerate.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog2;

namespace Reports.Pdf3
{
    public class ChapterWriter
    {
        #region 工程项目造价表
        /// <summary>
        /// Sets the 9-point font, creates the four-column table and adds its header cells;
        /// WriteSection then fills the rows.
        /// </summary>
        static PdfPTable tGcxmzjb_Table(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Font_Type.song, 9);
            float[] columnWidths = { 2, 4, 5, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, columnWidths);
            pdfGenerate.AddToCell2(@"序    号");
            pdfGenerate.AddToCell2(@"费用名称");
            pdfGenerate.AddToCell2(@"计算公式");
            pdfGenerate.AddToCell2(@"金额(元)");
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程项目造价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(Font_Type.song, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程项目造价汇总表"), section);
            pdfGenerate.SetFont(Font_Type.song, 9);
            Phrase phrase = pdfGenerate.CreatePhrase(@"项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（项目编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = tGcxmzjb_Table(pdfGenerate);
            // The path matches 单项工程 elements at any depth under a 建设项目 parent; with no match, the
            // table holds only its header row.
            XmlNodeList xmlTreeNode = globalCache.doc_temp.SelectNodes("//建设项目/单项工程");
            foreach (XmlNode node in xmlTreeNode)
            {
                XmlElement element = (XmlElement)node;
                // GetAttribute returns an empty string for a missing attribute, so such a cell
                // stays blank instead of failing.
                pdfGenerate.AddToCell2(element.GetAttribute("序号"));
                pdfGenerate.AddToCell2(element.GetAttribute("费用名称"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("金额")), 1, 1);
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion
    }
}
