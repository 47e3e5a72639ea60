/*
 * Builds the labour-rate section of the PDF report as a new section under the current chapter: a
 * heading, a line naming the construction unit, then a five-column table. WriteGFSJ drives the
 * work, and CreateTableGFSJHeader sets up the table and its header row on the shared PDFGenerate.
 * The generator's current font and cell calls carry over between the two methods. The table body
 * is ten fixed trade rows plus a total row, with only the serial numbers and trade names filled
 * in, and the section is then passed to NewSectionPage.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Runtime.CompilerServices;
using Alvorio.PingBiao.QingBiao;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Reports.Pdf
{
    /// <summary>
    /// 工价计算
    /// </summary>
    public class GfsjSectionWriter
    {
        /// <summary>
        /// 工价表格头部
        /// </summary>
        private static PdfPTable CreateTableGFSJHeader(PDFGenerate o)
        {
            // Header cells take this font, so the caller must reset the font before adding body
            // cells, as WriteGFSJ does.
            o.SetFont(ZTBChapterSet.TableTitleFont, 10f, 1);
            // These are relative widths: of the 15 units, each of the two text columns gets 5/15
            // of the table width and the serial column 1/15.
            float[] widths = { 1f, 5f, 5f, 2f, 2f };
            PdfPTable TableGFSJHeader = o.CreatePDFTable(5, widths);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // when the table splits.
            TableGFSJHeader.HeaderRows = 1;
            // Cells are added through the generator rather than to the returned table, so the
            // order of these calls fixes their column positions.
            o.AddToCell2("序号");
            o.AddToCell2("工种名称");
            o.AddToCell2("施工内容");
            o.AddToCell2("单位");
            o.AddToCell2("单价");
            return TableGFSJHeader;
        }
        /// <summary>
        /// 生成工价部分
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section hangs off the chapter held in globalCache, so that chapter must be set
            // before this method is called.
            Section secGFSJ = pdfGenerate.CreateSection("工价计算", 1, globalCache.chap);
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工价计算"), secGFSJ);
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 12f, 1);
            Phrase jsdwPhrase = pdfGenerate.CreatePhrase("建设单位");
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 12f);
            // The unit line reads as the name followed by its code in full-width parentheses; a
            // null field concatenates as an empty string in C#.
            Chunk dwChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(jsdwPhrase, dwChunk), secGFSJ);
            // The header is built after the unit line so that it gets its own font, and the font
            // is then reset for the body.
            PdfPTable tableGFSJHeader = CreateTableGFSJHeader(pdfGenerate);
            pdfGenerate.SetFont(ZTBChapterSet.TableTitleFont, 10f);
            // Each body row is five cells in order: the serial number, the left-aligned trade
            // name, then three empty cells for content, unit and price.
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2_Left("安装普工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("2");
            pdfGenerate.AddToCell2_Left("安装技工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("3");
            pdfGenerate.AddToCell2_Left("安装高工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("4");
            pdfGenerate.AddToCell2_Left("除尘合金工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("5");
            pdfGenerate.AddToCell2_Left("电器仪表安装普工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("6");
            pdfGenerate.AddToCell2_Left("电器仪表安装技工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("7");
            pdfGenerate.AddToCell2_Left("电器仪表安装高工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("8");
            pdfGenerate.AddToCell2_Left("自动化仪表安装普工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("9");
            pdfGenerate.AddToCell2_Left("自动化仪表安装技工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("10");
            pdfGenerate.AddToCell2_Left("自动化仪表安装高工", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The span of 4 here, together with the one blank cell after it, fills the five
            // columns and leaves the total itself empty.
            pdfGenerate.AddToCell2("合计", 1, 4);
            pdfGenerate.AddToCell2("");
            // The table is added to the section only after all rows are in, and the section is
            // then handed to NewSectionPage.
            pdfGenerate.AddInSection(tableGFSJHeader, secGFSJ);
            pdfGenerate.NewSectionPage(secGFSJ);
        }
    }
}
