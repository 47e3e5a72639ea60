/*
 * Builds one PDF section, a provisional-sum calculation table, from the XML rows held in the
 * shared cache. WriteJrg adds a title and the project number and name, then gets a six-column
 * table with its header row from CreateTable_接口公正. It fills the table with a heading line, the
 * child lines and a subtotal line for each Row element, then adds the table to the section and
 * starts a new page. Cells are added one call at a time, so the order of each group of six calls
 * decides which column each value lands in.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using PdfWriterDialog;

namespace Reports.Pdf
{
    public class DrawingIndexWriter
    {
        /// <summary>
        /// Relative widths 1:4:2:2:2:2 give the name column 4/13 of the table width and each of the
        /// four right-hand columns 2/13.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateTable_接口公正(PDFGenerate pdfWrite)
        {
            // The heading font with the extra style argument is set before the header cells, and
            // the caller switches back to the two-argument form before the data rows.
            pdfWrite.SetFont(TBSetting.HEITIFONTDIR, 9f, 1);
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table_rule = pdfWrite.CreatePDFTable(6, widths);

            pdfWrite.AddToCell2("序号");
            pdfWrite.AddToCell2("分段、分项、子项名称");
            pdfWrite.AddToCell2("绝对值");
            pdfWrite.AddToCell2("折扣");
            pdfWrite.AddToCell2("降价幅度");
            pdfWrite.AddToCell2("备注");

            return table_rule;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is created under globalCache.chap, and every paragraph and the table
            // below are added to it.
            iTextSharp.text.Section section = pdfGenerate.CreateSection("暂列金额计算表（接口公正）", 1, globalCache.chap);

            pdfGenerate.SetFont(TBSetting.HEITIFONTDIR, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"暂列金额计算表（接口公正）"), section);
            pdfGenerate.SetFont(TBSetting.HEITIFONTDIR, 9f);
            // A paragraph of full-width spaces serves as a blank spacer line.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "　　　　　　　　　"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "　　　　　　　　　"), section);
            iTextSharp.text.pdf.PdfPTable table_title = CreateTable_接口公正(pdfGenerate);

            pdfGenerate.SetFont(TBSetting.HEITIFONTDIR, 9f);
            // Only Row elements directly under a Rows root are read, so an empty or differently
            // rooted document yields a table with just the header row.
            XmlNodeList parentNodes = globalCache.doc_temp.SelectNodes("/Rows/Row");
            int i = 0, j = 0;
            for (int k = 0; k < parentNodes.Count; k++)
            {
                XmlElement titleNode = (XmlElement)parentNodes[k];
                // The group heading row fills only the number and name, and the four empty cells
                // pad it to six columns.
                pdfGenerate.AddToCell2(titleNode.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(titleNode.GetAttribute("分段、分项、子项名称"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                i++;
                // Each child element of a Row becomes one detail row of exactly six cells.
                foreach (XmlElement element in titleNode.ChildNodes)
                {
                    j++;
                    pdfGenerate.AddToCell2(element.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("分段、分项、子项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("绝对值"), 1, 1);
                    pdfGenerate.AddToCell2(element.GetAttribute("折扣"));
                    // The fifth column shows the hj attribute formatted by ConvertJE and
                    // right-aligned.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"), 1, 1);
                }
                pdfGenerate.AddToCell2("");
                // The subtotal row carries only a label, the group name plus 小计, padded with empty
                // cells to six columns.
                pdfGenerate.AddToCell2_Left(titleNode.GetAttribute("分段、分项、子项名称") + "　小计", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                j = 0;
            }
            // The table is added to the section only after every row is filled.
            pdfGenerate.AddInSection(table_title, section);
            pdfGenerate.NewSectionPage(section);
        }

    }
}
