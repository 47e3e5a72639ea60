/*
 * Builds the 其他项目汇总表 section as a five-column table of serial number, item name, amount, tax rate
 * and tax. WriteQtxm treats each Row with an empty JH as a group heading and passes matching rows
 * to WriteRow. WriteRow recurses through nested Row elements, writing and summing only those whose
 * TempField11 code is in an allowed list. The static totals are shared by both methods and reset
 * at the start of each WriteQtxm call, so calls must not overlap; idx restarts at 1 for each
 * group.
 */
using System;
using System.IO.Compression;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.api;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using System.Xml;
using GlobalCache = PdfWriterDialog.GlobalCache;

namespace PdfReports2
{
    public partial class ItemTableWriter
    {

        /// <summary>
        /// Running sums of TempField41, TempField39 and TempField40 over written rows; WriteRow
        /// fills them and WriteQtxm prints them in the 合计 row.
        /// </summary>
        public static Decimal TotalHsj = 0;
        public static Decimal TotalJe = 0;
        public static Decimal TotalSj = 0;
        /// <summary>
        /// Next serial number for the 序号 column; it is reset per group in WriteQtxm and incremented
        /// in WriteRow only for written rows.
        /// </summary>
        private static int idx=1;

        /// <summary>
        /// 其他项目汇总表表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        static PdfPTable CreateTable0(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Font_Song, 9.0F, Font.BOLD);
            float[] widths = new float[] { 1.0f, 4.0f, 2.0f, 2.0f,2.0f};
            PdfPTable table0 = pdfGenerate.CreatePDFTable(5, widths);
            // Marks the first row as a header that repeats at the top of each page the table
            // spans.
            table0.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");

            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("金额（元）");

            pdfGenerate.AddToCell2("税率（%）");
            pdfGenerate.AddToCell2("税金（元）");
            return table0;
        }


        /// <summary>
        /// 其他项目
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="Htxs"></param>
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache, String Htxs)
        {
            Section section = pdfGenerate.CreateSection("其他项目汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(Font_Song, 18.0F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目汇总表"), section);

            #region 工程名称
            pdfGenerate.SetFont(Font_Song, 9f);
            Phrase p_1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk p_val_1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_1, p_val_1), section);
            #endregion

            PdfPTable table0 = CreateTable0(pdfGenerate);
            XmlNodeList group_list = globalCache.doc_temp.SelectNodes("/ROOT/Row[not(@Flag)]");
            // Group headings are the Row elements whose JH attribute is empty.
            group_list = globalCache.doc_temp.SelectNodes("/ROOT/Row[@JH='']");

            TotalJe = 0;
            TotalSj = 0;
            TotalHsj = 0;

            for (Int32 i = 0; i < group_list.Count; i++)
            {
                XmlNode g_Item = group_list[i];
                XmlElement g_Row = (XmlElement)g_Item;

                pdfGenerate.SetFont(Font_Song, 9f, Font.BOLD);

                // A heading fills one table row, with its name in the second column and the other
                // four cells blank.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(g_Row.GetAttribute("TempField11"), 1);
                pdfGenerate.AddToCell2("");

                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                String DW = g_Row.GetAttribute("JH");

                idx = 1;
                // DW is empty for every heading selected above, so this matches any flagless Row
                // whose non-empty JH contains 'O'.
                foreach (XmlElement xItem in globalCache.doc_temp.SelectNodes("/ROOT/Row[@JH!=''][contains(@JH,'" + DW + "O')][not(@Flag)]"))
                {
                    WriteRow(pdfGenerate, xItem, Htxs);
                }

            }

            //合计
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            // Totals are rounded to 2 places with halves away from zero, so 12.345 becomes 12.35,
            // before ConvertJE formats them; they follow the same column order as the per-row
            // cells.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(TotalJe, 2, MidpointRounding.AwayFromZero).ToString())));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(TotalSj, 2, MidpointRounding.AwayFromZero).ToString())));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(TotalHsj, 2, MidpointRounding.AwayFromZero).ToString())));
            pdfGenerate.AddInSection(table0, section);

            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 写行
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="row"></param>
        /// <param name="htxs"></param>
        private static void WriteRow(PDFGenerate pdfGenerate, System.Xml.XmlElement row, string htxs)
        {
            // Codes that qualify a row for output; when htxs is 招标文件 the list leaves out BJCS.
            string[] codes = null;
            if (htxs == "招标文件")
            {
                codes = new string[] { "J", "TS", "DH", "CS" };
            }
            else
            {
                codes = new string[] { "J", "BJCS", "TS", "DH", "CS" };
            }
            if (Array.IndexOf(codes, row.GetAttribute("TempField11")) >= 0)
            {
                pdfGenerate.SetFont(Font_Song, 9f);
                pdfGenerate.AddToCell2((idx++).ToString());

                pdfGenerate.AddToCell2_Left(row.GetAttribute("TempField3"), 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("TempField39")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("TempField40")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("TempField41")));
                // Blank amounts count as 0 so the sums accept empty attributes, while the cells
                // above pass the raw text to ConvertJE.
                TotalJe = TotalJe + GlobalCache.ToDecimal((row.GetAttribute("TempField39") == "" ? "0" : row.GetAttribute("TempField39")));
                TotalSj = TotalSj + GlobalCache.ToDecimal((row.GetAttribute("TempField40") == "" ? "0" : row.GetAttribute("TempField40")));
                TotalHsj = TotalHsj + GlobalCache.ToDecimal((row.GetAttribute("TempField41") == "" ? "0" : row.GetAttribute("TempField41")));
            }
            // Children are visited whether or not this row matched, so a parent not in the list
            // still lets its listed descendants print, in document order.
            foreach (XmlElement xItem in row.SelectNodes("Row[@JH!='']"))
            {
                WriteRow(pdfGenerate, xItem, htxs);
            }
        }
    } 
}
