/*
 * Builds a PDF section that lists entry rows from a cached XML document in an eight-column table,
 * then adds subtotal rows by category. WriteGlj writes a title and a project-name line, then gets
 * a header-only table from CreateReportTable. It then writes cells one at a time through the same
 * PDFGenerate, so the order of the calls fixes each cell's column. Each written XML row adds its
 * product to running totals, which are rounded once and written as summary rows before the table
 * goes into the section.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
namespace App.Reports2
{
    //6.6.10	分录树状图（不分决定权力系数）表
    public class PdfReportWriter
    {

        /// <summary>
        /// Sets a bold 9-point font, creates an eight-column table and writes its eight header
        /// cells. The cell calls take no table argument, so they come after CreatePDFTable and
        /// before any body cell.
        /// </summary>
        static PdfPTable CreateReportTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(DB.BaseFont, 9, iTextSharp.text.Font.BOLD);
            // Relative column widths, one per column, so the third column (entry description) is
            // four times as wide as the first.
            float[] a = new float[]
            {
                1,2,4, 1, 2, 2,2,1
            };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(8, a);
            // In iTextSharp this repeats the first row as a header on each page the table spans.
            pdfTable.HeaderRows = 1;
            pdfGenerate.SetFont(DB.BaseFont, 9, iTextSharp.text.Font.BOLD);

            pdfGenerate.AddToCell2(@"序号");
            // The verbatim string holds a line break, so this header prints on two lines.
            pdfGenerate.AddToCell2(@"分录编号
（一级节点编号）");
            pdfGenerate.AddToCell2(@"分录描述
（一级节点描述）");
            pdfGenerate.AddToCell2(@"最小子分录描述");
            pdfGenerate.AddToCell2(@"数量");
            pdfGenerate.AddToCell2(@"综合单价
（元）");
            pdfGenerate.AddToCell2(@"合计
（元）");
            pdfGenerate.AddToCell2("备注");
            return pdfTable;
        }

        //生成分录简表
      public static void WriteGlj(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("分录树状图", 1, globalCache.chap);
            pdfGenerate.SetFont(DB.BaseFont, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分录树状图"), section);
            pdfGenerate.SetFont(DB.BaseFont, 9);
            Phrase a = pdfGenerate.CreatePhrase("工程名称:");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(a, c), section);

            PdfPTable myPDFTable = CreateReportTable(pdfGenerate);

            pdfGenerate.SetFont(DB.BaseFont, 9);

            // An empty result leaves only the header and the summary rows, with every total zero.
            XmlNodeList a1 = globalCache.doc_temp.SelectNodes("/Main/FLShuZu/FenLu");
            decimal d1 = 0;
            decimal d2 = 0;
            decimal d3 = 0;
            decimal d4 = 0;
            decimal d5 = 0;
            // Index counts only the rows that are written, so numbering stays contiguous when
            // elements are skipped.
            int index = 1;
            for (int i = 0; i < a1.Count; i++)
            {
                var el = (XmlElement)a1[i];
                // A row is written only when ZuJianLX is not "00" and the parent is not "root".
                if (el.GetAttribute("ZuJianLX") != "00" && el.GetAttribute("ParentUID") != "root")
                {
                    // Empty attributes become zero; any other text that is not a decimal makes
                    // Convert.ToDecimal throw and stops the report.
                    decimal FENLU = Convert.ToDecimal(el.GetAttribute("fenLu") == "" ? "0" : el.GetAttribute("fenLu"));
                    decimal ZongLiang = Convert.ToDecimal(el.GetAttribute("ZongLiang") == "" ? "0" : el.GetAttribute("ZongLiang"));

                    pdfGenerate.AddToCell2(index++.ToString());
                    pdfGenerate.AddToCell2(el.GetAttribute("GJiCengBM"));
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("GJiCengMC") + el.GetAttribute("MingCheng"), 1, 1);
                    pdfGenerate.AddToCell2(el.GetAttribute("ParentUID"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("fenLu")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("ZongLiang")), 1, 1);
                    // The row total is rounded away from zero to two places: 3 × 1.235 = 3.705
                    // becomes 3.71, not the banker's-rounding 3.70.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(FENLU * ZongLiang,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("BeiZhu"), 1, 1);

            
                    // Totals add unrounded products, so a summary can differ from the sum of the
                    // printed row totals: two rows of 0.005 each print 0.01, but their total
                    // prints 0.01, not 0.02.
                    d1 += ZongLiang * FENLU;

                    // This total does not depend on the ZuJianLX branches below, so a row can
                    // count both here and in one of them.
                    if(el.GetAttribute("OriJieDianLeiXing") == "0")
                    {
                        d4 += ZongLiang * FENLU;
                    }

                    // The branches exclude each other; a ZuJianLX other than 06, 05, 16, 20, 22 or
                    // 18 adds only to d1 and possibly d4.
                    if (el.GetAttribute("ZuJianLX") == "06")
                    {//措施费
                        d2 += ZongLiang * FENLU;
                    }
                    else if (el.GetAttribute("ZuJianLX") == "05" || el.GetAttribute("ZuJianLX") == "16" || el.GetAttribute("ZuJianLX") == "20" || el.GetAttribute("ZuJianLX") == "22")
                    {//其他项目
                        d3 += ZongLiang * FENLU;

                    }
                    else if (el.GetAttribute("ZuJianLX") == "18")
                    {//暂列金额
                        d5 += ZongLiang * FENLU;
                    }
                }
            }
            // Each summary row has eight cells: two blanks, the label, three blanks, the rounded
            // total in the seventh column and one blank. The two blanks after each row's last cell
            // start the next row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("1.分部分项工程", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");


            pdfGenerate.AddToCell2_Left("2.措施项目", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");


            pdfGenerate.AddToCell2_Left("3.其他项目", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");


            pdfGenerate.AddToCell2_Left("4.规费", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // This row stops at its eighth cell with no trailing blanks, which completes the
            // table's final row.
            pdfGenerate.AddToCell2_Left("　其中：暂列金额", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");



            // The table joins the section only after every cell, summary rows included, has been
            // written.
            pdfGenerate.AddInSection(myPDFTable, section);
            pdfGenerate.NewSectionPage(section);
        }


    }
}
