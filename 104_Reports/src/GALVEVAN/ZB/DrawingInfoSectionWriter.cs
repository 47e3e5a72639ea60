/*
 * Builds the supplier-design section of a PDF report through the shared PDFGenerate helper and the
 * chapter held in GlobalCache. WriteGFSJ creates a level-one section under globalCache.chap and
 * writes its heading and a subtitle made from the cached name and code. It then calls GetGFSJTable
 * for a five-column table with a header row, fills it with fixed rows and places it in the
 * section. The cell calls pass no table, so they depend on the generator's state after
 * CreatePDFTable, and every row must supply exactly five cells to stay aligned.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace GALVEVAN.ZB
{
    public class DrawingInfoSectionWriter
    {
        /// <summary>
        /// 生成供方设计表格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GetGFSJTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            // The font is set before the header cells so they use 10-point bold; the caller's
            // later SetFont changes it for the rows that follow.
            o.SetFont(FontFactory.HELVETICA_BOLD, 10, Font.BOLD);//文字

            // As relative widths these come to 11 parts: the spec column takes 5 (about 45%), the
            // name column 3, and number, unit and quantity take one part each.
            float[] widths = { 1f, 3f, 5f, 1f, 1f };//设置列宽
            PdfPTable gfsjTable = o.CreatePDFTable(5, widths);
            // With iTextSharp, the first row, made of the five headings below, repeats at the top
            // of each page when the table splits.
            gfsjTable.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("规格及主要技术条件");
            o.AddToCell2("单位");
            o.AddToCell2("数量");

            return gfsjTable;
        }
        /// <summary>
        /// 生成章节-占位符--供方设计
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter a = globalCache.chap;

            Section SXmgfCPTab = pdfGenerate.CreateSection("七、供方设计", 1, a);
            pdfGenerate.SetFont(FontFactory.HELVETICA_BOLD, 16, Font.BOLD);//文字
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "七、供方设计"), SXmgfCPTab);//一级标题，添加章节数

            pdfGenerate.SetFont(FontFactory.HELVETICA_BOLD, 12, Font.BOLD);
            Phrase p1 = pdfGenerate.CreatePhrase("");
            pdfGenerate.SetFont(BaseFont.HELVETICA, 12);
            // The subtitle joins the cached name and code, so name "A" and code "B2" give
            // "A（标段：B2）"; a null field concatenates as empty text.
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（标段：" + globalCache.strDwgcBH + "）");
            p1 = pdfGenerate.AddChunk(p1, c1);
            pdfGenerate.AddInSection(p1, SXmgfCPTab);//标题
            //--------以上为二级标题-----------------------------

            PdfPTable gfsjTable = GetGFSJTable(pdfGenerate);
            pdfGenerate.SetFont(FontFactory.HELVETICA_BOLD, 10);//文字

            // Each item row is five cells: the numeral, a left-aligned description, and three
            // empty cells under specification, unit and quantity.
            pdfGenerate.AddToCell2("一");
            pdfGenerate.AddToCell2_Left("需要监理工程师批准的文件、施工组织设计及技术协议书",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("二");
            pdfGenerate.AddToCell2_Left("提交监理工程师批准前还需经甲方审查的文件",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("三");
            pdfGenerate.AddToCell2_Left("所有绘图的正式设计资料（包括详图）",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("四");
            pdfGenerate.AddToCell2_Left("绘图中采用的全部零部件和配件设计的计算书",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("五");
            pdfGenerate.AddToCell2_Left("设计总说明（必要时）",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("六");
            pdfGenerate.AddToCell2_Left("制造期间的检验项目与试验要求清单",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("七");
            pdfGenerate.AddToCell2_Left("安装工艺要求",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("八");
            pdfGenerate.AddToCell2_Left("调试、竣工验收移交程序及接交条件",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("九");
            pdfGenerate.AddToCell2_Left("分项进度说明（开始完工的日历日期）（编写说明）",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("4");
            pdfGenerate.AddToCell2_Left("",1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // In this closing row the 4 plus the single cell after it account for the five
            // columns.
            pdfGenerate.AddToCell2("", 1, 4);
            pdfGenerate.AddToCell2("");

            // The table goes into the section only after all of its cells have been added.
            pdfGenerate.AddInSection(gfsjTable, SXmgfCPTab);
        }
    }
}
