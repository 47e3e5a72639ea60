/*
 * Writes two report sections that each list the classitem rows whose chapterid equals the project
 * number s.strDwgcBH. WriteItemReport builds a nine-column table with a running row number and
 * rounded money values. WriteSummaryReport builds a seven-column table and ends it with a total
 * row that adds up the competitive-fee values. Each writer follows the same steps: it creates the
 * section and its large bold title, writes the project-name line, builds the table with a bold
 * header, switches back to the regular font for the body rows, adds the table to the section and
 * then calls NewSectionPage.
 */
using System;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reports.Items
{
    class ItemReportBuilder
    {
        private static PdfPTable CreateItemTable(PDFGenerate o)
        {
            //设置表体文字字体
            o.SetFont(o.BFZh, 9, iTextSharp.text.Font.BOLD);

            // Nine relative widths, one for each of the nine columns passed to CreatePDFTable; the
            // row loop also adds nine cells.
            float[] f = { 0.5F, 1F, 3F, 2F, 1F, 1F, 1F, 1F, 1F  };
            PdfPTable table = o.CreatePDFTable(9, f);
            // Marks the first row as the header, which iText repeats when the table continues onto
            // a new page.
            table.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("分项编号");
            o.AddToCell2("分项名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");
            o.AddToCell2("单价");
            o.AddToCell2("合价");
            o.AddToCell2("竞争性费用");
            o.AddToCell2("备注");
            return table;
        }

        
        
        public static void WriteItemReport(PDFGenerate o, GlobalCache s)
        {
            // Running row number for the 序号 column. It starts at 1 and goes up once per data row.
            int i = 1;
            string bh, wdamc, gcl, bz;
            double dj, hj;
            double jzf;

            Section section = o.CreateSection("分部分项工程量清单内容", 1, s.chap);

            o.SetFont(o.BFZh, 18, iTextSharp.text.Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "分部分项工程量清单内容"), section);

            o.SetFont(o.BFZh, 9);
            Phrase title = o.CreatePhrase("工程名称：");
            Chunk contents = o.CreateChunk(s.strDwgcMC + "（" + s.strDwgcBH + "）");

            o.AddInSection(o.AddChunk(title, contents), section);
            PdfPTable table = CreateItemTable(o);
            // The header cells were added in bold, so the font is reset before the data rows are
            // written.
            o.SetFont(o.BFZh, 9);

            System.Data.DataTable dt = DataAccess.DataAccessHelper.GetDataTable(s, "select * from classitem where chapterid='" + (s.strDwgcBH ?? "").Replace("'", "''") + "'");

            foreach (System.Data.DataRow dr in dt.Rows)
            {

                bh = dr["EntryCode"].ToString();
                wdamc = dr["Name"].ToString();
                bz = dr["Remark"].ToString();
                gcl = dr["Quantity"].ToString();
                // An empty or DBNull field (DBNull.ToString() returns "") is read as 0, so missing
                // values never reach double.Parse as an empty string.
                dj = double.Parse(dr["HerfUnitValue"].ToString() == "" ? "0" : dr["HerfUnitValue"].ToString());
                hj = double.Parse(dr["StuffValue"].ToString() == "" ? "0" : dr["StuffValue"].ToString());
                //可竞争费
                jzf = double.Parse(dr["JzfVal"].ToString() == "" ? "0" : dr["JzfVal"].ToString());


                o.AddToCell2(i.ToString());
                o.AddToCell2(bh);
                o.AddToCell2_Left(wdamc, 1, 1);
                o.AddToCell2_Left(gcl, 1, 1);
                o.AddToCell2(bz);

                // Math.Round without a MidpointRounding argument rounds halves to even. For
                // example, 0.125 at 2 places gives 0.12, whereas the summary report would give
                // 0.13.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj, 4).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 3).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jzf, 2).ToString()), 1, 1);
                // An empty ninth cell fills the 备注 column so that every row has nine cells.
                o.AddToCell2("");
                i += 1;
            }
            o.AddInSection(table, section);

            o.NewSectionPage(section);
        }
        private static PdfPTable CreateSummaryTable(PDFGenerate o)
        {
            //设置表体文字字体
            o.SetFont(o.BFZh, 9, iTextSharp.text.Font.BOLD);

            // Seven relative widths, matching the seven header cells and the seven cells added for
            // each data row.
            float[] f = { 2F, 3F, 3F, 2F, 2F, 2F, 2F };
            PdfPTable table = o.CreatePDFTable(7, f);
            table.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("分项名称");
            o.AddToCell2("分项编号");
            o.AddToCell2("工程量");
            o.AddToCell2("单价");
            o.AddToCell2("合价");
            o.AddToCell2("合价");
            return table;
        }
        
        
        
        public static void WriteSummaryReport(PDFGenerate o, GlobalCache s)
        {
            int i = 1;
            string wdamc, bz, gcl;
            double dj, hj;
            double jzf;
            // Running total of the unrounded JzfVal values. It is printed once, in the final row.
            double sum = 0;

            Section section = o.CreateSection("分部分项工程量清单内容", 1, s.chap);

            o.SetFont(o.BFZh, 18, iTextSharp.text.Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "分部分项工程量清单内容"), section);

            o.SetFont(o.BFZh, 9);
            Phrase title = o.CreatePhrase("工程名称：");
            Chunk contents = o.CreateChunk(s.strDwgcMC + "（" + s.strDwgcBH + "）");

            o.AddInSection(o.AddChunk(title, contents), section);
            PdfPTable table = CreateSummaryTable(o);
            o.SetFont(o.BFZh, 9);

            System.Data.DataTable dt = DataAccess.DataAccessHelper.GetDataTable(s, "select * from classitem where chapterid='" + (s.strDwgcBH ?? "").Replace("'", "''") + "'");

            foreach (System.Data.DataRow dr in dt.Rows)
            {

                wdamc = dr["Name"].ToString();
                bz = dr["Remark"].ToString();
                gcl = dr["Quantity"].ToString();
                dj = double.Parse(dr["HerfUnitValue"].ToString() == "" ? "0" : dr["HerfUnitValue"].ToString());
                hj = double.Parse(dr["StuffValue"].ToString() == "" ? "0" : dr["StuffValue"].ToString());
                //可竞争费
                jzf = double.Parse(dr["JzfVal"].ToString() == "" ? "0" : dr["JzfVal"].ToString());


                // The sum uses the raw values rather than the rounded ones. For example, two rows
                // of 0.004 each show 0.00, but their total of 0.008 rounds to 0.01.
                sum = sum + jzf;

                o.AddToCell2(i.ToString());
                o.AddToCell2_Left(wdamc, 1, 1);
                o.AddToCell2_Left(gcl, 1, 1);
                o.AddToCell2(bz);
                // AwayFromZero rounds midpoints up in size, so 0.0125 at 3 places gives 0.013
                // here.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                //总价小数点两位
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jzf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                i += 1;
            }

            // Total row: a blank first cell, then the 合计 label (called with 1 and 5), then the
            // rounded sum aligned right.
            o.AddToCell2("");
            o.AddToCell2("合计", 1, 5);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddInSection(table, section);

            o.NewSectionPage(section);
        }
    }
}
