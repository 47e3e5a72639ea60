/*
 * Writes the 投标人一般违规日期及拒绝投标/扣分目录 section and then hands the chapter to AddInChapter.
 * WriteChapterSection queries a DataTable of records for the current section number. It writes one
 * row per record into a five-column table built by CreateHeaderTable, using AddRow with explicit
 * row and column positions. After each row it checks whether the page still fits. On overflow it
 * removes that row, adds the filled table to the section, starts a new page with a fresh header
 * table and writes the row again there.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfReports2;

namespace PdfTables
{
    class ChapterTableWriter
    {
        /// <summary>
        /// The header cells are placed in row 0, columns 0 to 4, so data rows must start at row 1.
        /// </summary>
        private static iTextSharp.text.Table CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate p_objPDFGenerate)
        {
            p_objPDFGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 10, 1);
            //报价清单列宽
            float[] fcbwidth = new float[] { 1f, 4f, 2f, 2f, 3f };
            //报价清单表格
            Table tcppricelist = p_objPDFGenerate.CreateTable(5, fcbwidth);
            p_objPDFGenerate.AddToCell("序号", 0, 0, 1, 1, 1);
            p_objPDFGenerate.AddToCell("废标类型描述", 0, 1, 1, 1, 1);
            p_objPDFGenerate.AddToCell("违规日期", 0, 2, 1, 1, 1);
            p_objPDFGenerate.AddToCell("拒绝投标/扣分目录-分值", 0, 3, 1, 1, 1);
            p_objPDFGenerate.AddToCell("标段号", 0, 4, 1, 1, 1);
            return tcppricelist;
        }

        /// <summary>
        /// indexid is the row position inside the current table, while index is the serial number
        /// printed in the first column. The two differ after a page break.
        /// </summary>
        private static void AddRow(Alvorio.ZTB.Core.PDFGenerate p_objPDFGenerate, int indexid, int index, string fbtyp, string wzdate, Double jckf,
            string inumber)
        {
            //添加表格内容
            p_objPDFGenerate.AddToCell(index.ToString(), indexid, 0, 1, 1, 1, 1);
            p_objPDFGenerate.AddToCell(fbtyp, indexid, 1, 1, 1, 0, 1);
            p_objPDFGenerate.AddToCell(wzdate, indexid, 2, 1, 1, 0, 1);
            // The deduction is printed with Double.ToString under the current culture, so 3.0
            // shows as 3 and 2.5 as 2.5.
            p_objPDFGenerate.AddToCell(jckf.ToString(), indexid, 3, 1, 1, 2, 1);
            p_objPDFGenerate.AddToCell(inumber, indexid, 4, 1, 1, 0, 1);
        }

        public static void WriteChapterSection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            //序号
            int index = 1;
            //废标类型
            string fbtyp;
            //违规日期
            string wzdate;
            //标段号
            string inumber;
            //扣分
            Double jckf;
            // The next free row in the current table, since row 0 holds the header.
            int indexi = 1;
            ////添加章节信息
            Section section = pdfGenerate.CreateSection("投标人一般违规日期及拒绝投标/扣分目录", 1, globalCache.chap);
            //设置标题字体属性
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[3], 16, 1);
            //添加横版章节标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标人一般违规日期及拒绝投标/扣分目录"), section);
            //设置文字内容及格式属性

            //添加横版表格大题文字
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[3], 12, 1);
            Phrase p_objbuilt = pdfGenerate.CreatePhrase("项目名称：");
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[3], 12);
            Chunk p_objbh = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "            标段名称：" + globalCache.strDwgcBH + "    ");
            //添加段落
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_objbuilt, p_objbh), section);

            // The height passed to FitPage is 50 for the first page and is lowered to 10 after the
            // first break.
            float fitHeight = 50f;
            Table tcppricelist = CreateHeaderTable(pdfGenerate);
            //设置表格文字字体属性
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 11);
            // The query filter is an XML fragment that carries the section number in an XBHDM
            // element.
            DataTable dateappenddt = DataAccess.QueryHelper.GetDataTable(globalCache, "<row><XBHDM>" + globalCache.strDwgcBH + "</XBHDM></row>");
            foreach (DataRow row in dateappenddt.Rows)
            {
                fbtyp = row["YL"].ToString();
                //违规日期
                wzdate = row["JSRQ"].ToString();
                //扣分
                jckf = Double.Parse(row["RES7"].ToString() == "" ? "0" : row["RES7"].ToString());
                //标段号
                inumber = row["INNUMBER"].ToString();
                //针对增加数据
                AddRow(pdfGenerate, indexi, index, fbtyp, wzdate, jckf, inumber);
                indexi = indexi + 1;
                // The check runs after each row is written, so a row that overflows is detected
                // only once it is already in the table.
                if (pdfGenerate.FitPage(fitHeight) == false)
                {
                    fitHeight = 10f;
                    // The row that did not fit is removed before the table is added to the
                    // section. It is then rewritten as the first data row of the new table.
                    pdfGenerate.DeleteLastRow();
                    indexi = 1;
                    pdfGenerate.AddInSection(tcppricelist, section);
                    pdfGenerate.NewPage();
                    // A new header table is created so that each page's table starts with its own
                    // header and row 0.
                    tcppricelist = CreateHeaderTable(pdfGenerate);
                    pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 11);
                    AddRow(pdfGenerate, indexi, index, fbtyp, wzdate, jckf, inumber);
                    indexi = indexi + 1;
                }
                // index keeps counting across page breaks, so numbering runs on, for example 1 to
                // 20 on the first page and 21 onward on the next.
                index++;
            }
            pdfGenerate.AddInSection(tcppricelist, section);

            //添加分隔符
            pdfGenerate.NewSectionPage(section);
            // Passes globalCache.chap, the chapter this section was created under, to AddInChapter
            // with true, only after the section's table and NewSectionPage call are done.
            pdfGenerate.AddInChapter(globalCache.chap, true);
        }

    }
}
