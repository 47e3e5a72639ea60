/*
 * Builds the measures calculation section of a PDF report. It writes a large bold title and a
 * project-name line into a new section, then creates a four-column table whose header row is bold,
 * and fills it with one row per ztb_price record joined to the project whose number is
 * s.strDwgcBH. The PDFGenerate instance carries the current font, so each SetFont call affects the
 * text created after it.
 */
using System;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reports.Contacts
{
    class ContactReportBuilder
    {
        private static PdfPTable CreateContactTable(PDFGenerate o)
        {
            //设置表体文字字体
            o.SetFont(o.BFZh, 9, iTextSharp.text.Font.BOLD);

            float[] f = { 1F, 4F, 4F, 2F};
            PdfPTable table = o.CreatePDFTable(4, f);
            table.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("分项名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");
            return table;
        }
        
        
        public static void WriteContactReport(PDFGenerate o, GlobalCache s)
        {
            string fjsjz, wdamc, gznr, bz;

            Section section = o.CreateSection("措施项目计算表", 1, s.chap);

            o.SetFont(o.BFZh, 18, iTextSharp.text.Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "措施项目计算表"), section);

            o.SetFont(o.BFZh, 9);
            Phrase title = o.CreatePhrase("工程名称：");
            Chunk contents = o.CreateChunk(s.strDwgcMC + "（" + s.strDwgcBH + "）");

            o.AddInSection(o.AddChunk(title, contents), section);
            PdfPTable table = CreateContactTable(o);
            // The header was written in bold, so the font goes back to regular 9 pt before any
            // body cells are added.
            o.SetFont(o.BFZh, 9);

            // A null project number becomes an empty string, and single quotes are doubled before
            // it is placed in the literal, so O'Brien becomes O''Brien.
            System.Data.DataTable dt = DataAccess.DataAccessHelper.GetDataTable(s, "select ztb_price.* from ztb_price, project where ztb_price.projectid = project.id and project.bh ='" + (s.strDwgcBH ?? "").Replace("'", "''") + "'");


            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // LogicalId fills the 序号 column; each row adds four cells, one for each header
                // column.
                fjsjz = dr["LogicalId"].ToString();
                wdamc = dr["Name"].ToString();
                gznr = dr["Quantity"].ToString();
                bz = dr["Unit"].ToString();

                o.AddToCell2(fjsjz);
                o.AddToCell2_Left(wdamc, 1, 1);
                o.AddToCell2_Left(bz, 1, 1);
                o.AddToCell2(gznr);
            }
            o.AddInSection(table, section);
        }
    }
}
