/*
 * Builds the other-items pricing section of a PDF report. It writes a bold title and the
 * project-name line, creates a four-column table with a bold header, and then adds one row for
 * each entryitem record whose tzgcbh equals s.strDwgcBH. Finally it places the table in the
 * section and calls NewSectionPage.
 */
using System;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reports.Records
{
    class RecordReportBuilder
    {
        private static PdfPTable CreateRecordTable(PDFGenerate o)
        {
            //设置表体文字字体
            o.SetFont(o.BFZh, 9, iTextSharp.text.Font.BOLD);

            // Four relative widths, matching the four header cells and the four cells added for
            // each row.
            float[] f = { 1F, 4F, 2F, 2F };
            PdfPTable table = o.CreatePDFTable(4, f);
            table.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("费用名称");
            o.AddToCell2("合计");
            o.AddToCell2("单价");
            return table;
        }
        
        
        public static void WriteRecordReport(PDFGenerate o, GlobalCache s)
        {
            string wdamc, xmbm, bz;
            double hjzj;

            Section section = o.CreateSection("其他项目清单计价表", 1, s.chap);

            o.SetFont(o.BFZh, 18, iTextSharp.text.Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "其他项目清单计价表"), section);

            o.SetFont(o.BFZh, 9);
            Phrase title = o.CreatePhrase("工程名称：");
            Chunk contents = o.CreateChunk(s.strDwgcMC + "（" + s.strDwgcBH + "）");

            o.AddInSection(o.AddChunk(title, contents), section);
            PdfPTable table = CreateRecordTable(o);
            o.SetFont(o.BFZh, 9);

            // A null project number becomes an empty string, and embedded single quotes are
            // doubled before the value is placed in the SQL literal.
            System.Data.DataTable dt = DataAccess.DataAccessHelper.GetDataTable(s, "select * from entryitem where tzgcbh ='" + (s.strDwgcBH ?? "").Replace("'", "''") + "'");


            foreach (System.Data.DataRow dr in dt.Rows)
            {
                xmbm = dr["sjlogicalid"].ToString();
                wdamc = dr["Name"].ToString();
                bz = dr["Remark"].ToString();
                // An empty or DBNull HerfUnitValue is read as 0 before parsing.
                hjzj = double.Parse(dr["HerfUnitValue"].ToString() == "" ? "0" : dr["HerfUnitValue"].ToString());

                o.AddToCell2(xmbm);
                o.AddToCell2_Left(wdamc, 1, 1);
                o.AddToCell2(bz);
                // The default Math.Round rounds halves to even, so 1.125 gives 1.12.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjzj, 2).ToString()), 1, 1);
            }
            o.AddInSection(table, section);

            o.NewSectionPage(section);
        }
    }
}
