/*
 * Writes appendix table 4 as a PDF section: a heading, the unit-project name line, and an
 * eight-column table grouped into three fixed categories. The items for each category are Sheet
 * nodes anywhere in the cached XML whose XHBCL is A1, A2 or A3. Each group is written as a
 * numbered category row, its item rows numbered from 1, and a subtotal row, and one overall total
 * row follows. The subtotal and total amount cells are written empty, and nothing is summed. Every
 * row adds exactly eight cells, which keeps the table grid aligned.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
    public class Jrg_New_18
    {
        /// <summary>
        /// Builds the header from six plain headings plus a nested two-column table. That table is
        /// placed as one cell spanning the last two columns, giving eight in all. HeaderRows = 1
        /// repeats this row on every page the table spans.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable GetJSTable_Jrg(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] width = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, width);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价(元)");

            // In the nested header, the first cell spans both columns, and the next two cells form
            // a line of sub-headings beneath it.
            float[] width1 = { 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(width1);
            table1.AddCell(pdfGenerate.CreateCell2("3800元/m3", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("按种类"));
            table1.AddCell(pdfGenerate.CreateCell2("按重量"));
            // Adding the nested table with a span of 2 fills columns 7 and 8 of the header row.
            pdfGenerate.AddToCell2(table1, 1, 2);
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            // Jsfs "1" selects the 预算 appendix label and any other value the 清单 label. The section
            // title is the same either way.
            Section chap2 = pdfGenerate.CreateSection("四、发包人提供主要建筑材料基价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            if (Jsfs == "1")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（预算附表4）"), chap2);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（清单附表4）"), chap2);
            
            pdfGenerate.SetFont("宋体", 9);
            Phrase SOLSATIA = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk dwnameText = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（固废处理）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(SOLSATIA, dwnameText), chap2);
            /****************表格主体*****************/
            PdfPTable table4 = GetJSTable_Jrg(pdfGenerate);

            // The // axis searches the whole document, so matching Sheet nodes at any depth are
            // listed in document order. A category with no matches still gets its category row and
            // subtotal row.
            XmlNodeList clj = globalCache.doc_temp.SelectNodes("//Sheet[@XHBCL='A1']");
            XmlNodeList jx = globalCache.doc_temp.SelectNodes("//Sheet[@XHBCL='A2']");
            XmlNodeList njj = globalCache.doc_temp.SelectNodes("//Sheet[@XHBCL='A3']");

            // The category row holds its number and label, and six empty cells complete the eight
            // columns.
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2_Left("建筑材料类", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Item numbers restart at 1 in each category, independent of the category numbers 1, 2
            // and 3.
            int xh = 1;
            foreach (XmlNode clj_xx in clj)
            {
                XmlElement clj_xx1 = (XmlElement)clj_xx;
                // Each item row has eight cells: the number, ExcelHCLBBMC, ExcelTzsm, ExcelDJ
                // formatted by ConvertJE, then four blanks.
                pdfGenerate.AddToCell2((xh++).ToString());
                pdfGenerate.AddToCell2_Left(clj_xx1.GetAttribute("ExcelHCLBBMC"), 1, 1);
                pdfGenerate.AddToCell2(clj_xx1.GetAttribute("ExcelTzsm"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(clj_xx1.GetAttribute("ExcelDJ")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            // The subtotal label spans six columns, and two empty cells fill the last two.
            pdfGenerate.AddToCell2("建筑材料类小计", 1, 6);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

            pdfGenerate.AddToCell2("2");
            pdfGenerate.AddToCell2_Left("机械类", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Reset so that machinery items also number from 1.
            xh = 1;
            foreach (XmlNode jx_xx in jx)
            {
                XmlElement jx_xx1 = (XmlElement)jx_xx;
                pdfGenerate.AddToCell2((xh++).ToString());
                pdfGenerate.AddToCell2_Left(jx_xx1.GetAttribute("ExcelHCLBBMC"), 1, 1);
                pdfGenerate.AddToCell2(jx_xx1.GetAttribute("ExcelTzsm"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jx_xx1.GetAttribute("ExcelDJ")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            pdfGenerate.AddToCell2("机械类小计", 1, 6);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

            pdfGenerate.AddToCell2("3");
            pdfGenerate.AddToCell2_Left("内燃机车类", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Reset so that the third category's items also number from 1.
            xh = 1;
            foreach (XmlNode njj_xx in njj)
            {
                XmlElement njj_xx1 = (XmlElement)njj_xx;
                pdfGenerate.AddToCell2((xh++).ToString());
                pdfGenerate.AddToCell2_Left(njj_xx1.GetAttribute("ExcelHCLBBMC"), 1, 1);
                pdfGenerate.AddToCell2(njj_xx1.GetAttribute("ExcelTzsm"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(njj_xx1.GetAttribute("ExcelDJ")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            pdfGenerate.AddToCell2("内燃机车类小计", 1, 6);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

            // The overall total uses the same six-plus-two layout, with its amount cells left
            // empty.
            pdfGenerate.AddToCell2("合计", 1, 6);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

            // The table is added to the section only after every row has been written.
            pdfGenerate.AddInSection(table4, chap2);
            pdfGenerate.NewSectionPage(chap2);
        }
    }
}
