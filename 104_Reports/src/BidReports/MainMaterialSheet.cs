/*
 * Renders the main-materials price table for the current project into a new PDF section. WriteZycl
 * writes the title and project-name line and has TableHeader start a nine-column table. It then
 * writes nine cells for each zycljg row in id order through pdfGenerate, numbering rows from 1.
 * Finally it adds the table to the section and starts a new section page.
 */
using System;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace BidReports
{
    class MainMaterialSheet
    {
        /// <summary>
        /// Nine single heading cells fill the nine columns. The newline breaks the two price
        /// headings onto two lines, and HeaderRows = 1 repeats the row on every page.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9.0f, Font.BOLD);

            float[] widths = { 0.5f, 1.0f, 3.0f, 2.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f };
            PdfPTable table7 = pdfGenerate.CreatePDFTable(9, widths);
            table7.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料编码");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("规格、型号等特殊要求");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价\n（元）");
            pdfGenerate.AddToCell2("合价\n（元）");
            pdfGenerate.AddToCell2("备注");

            return table7;
        }
        /// <summary>
        /// Rounds to two decimals with banker's rounding, e.g. "4.125" gives "4.12"; unparsable
        /// text comes back unchanged.
        /// </summary>
        private static String convert(String s)
        {
            try
            {
                decimal d = Convert.ToDecimal(s);
                d = Math.Round(d, 2);
                return d.ToString("0.00");
            }
            catch
            {
                return s;
            }
        }
        /// <summary>
        /// Rounds to three decimals with banker's rounding, e.g. "0.0005" gives "0.000"; unparsable
        /// text comes back unchanged.
        /// </summary>
        private static String convert2(String s)
        {
            try
            {
                decimal d = Convert.ToDecimal(s);
                d = Math.Round(d, 3);
                return d.ToString("0.000");
            }
            catch
            {
                return s;

            }
        }

        //写入主要材料价格Table将需要写入的数据写入Table
        public static void WriteZycl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // j is the printed row number and advances once per material.
            int j = 1;
            String zyclbm, zyclmc, zyclggxh, zycldw;
            Double zyclsl, zycldj, zyclhj;
            Section section = pdfGenerate.CreateSection("主要材料价格表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料价格表"), section);
            pdfGenerate.SetFont("宋体", 9.0f);
            Phrase pr11 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk cr11 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pr11, cr11), section);

            PdfPTable table12 = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9.0f);

            // Quotes in the project number are doubled for the SQL literal, and id order is the
            // printed order.
            DataTable dtZycl = ElvaLio.Common.GetDataTable(globalCache, "select * from zycljg where bh = '" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "' order by id");
            foreach (DataRow row in dtZycl.Rows)
            {
                zyclbm = row["Bm"].ToString();
                zyclmc = row["Mc"].ToString();
                zyclggxh = row["Ggxh"].ToString();
                zycldw = row["Dw"].ToString();
                // Empty fields count as 0; non-numeric text makes Double.Parse throw.
                zyclsl = Double.Parse(row["Sl"].ToString() == "" ? "0" : row["Sl"].ToString());
                zycldj = Double.Parse(row["Dj"].ToString() == "" ? "0" : row["Dj"].ToString());
                zyclhj = Double.Parse(row["Hj"].ToString() == "" ? "0" : row["Hj"].ToString());

                pdfGenerate.AddToCell2(j.ToString());
                pdfGenerate.AddToCell2(zyclbm);
                pdfGenerate.AddToCell2_Left(zyclmc, 1, 1);
                pdfGenerate.AddToCell2_Left(zyclggxh, 1, 1);
                pdfGenerate.AddToCell2(zycldw);
                // Quantity rounds half away from zero to three places before ConvertJE. Unit price
                // goes to three places and total to two through convert2 and convert.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zyclsl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                pdfGenerate.AddToCell2_Right(convert2(zycldj.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(convert(zyclhj.ToString()), 1, 1);
                // The remarks column is always left empty so each row still fills all nine cells
                // and the next row starts in the first column.
                pdfGenerate.AddToCell2("");
                j++;
            }

            pdfGenerate.AddInSection(table12, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
