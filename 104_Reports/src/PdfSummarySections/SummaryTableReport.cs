/*
 * Adds a numbered section with a header line showing the cached unit name and code, then a
 * four-column table with one row per record from a database view. WriteSummarySection creates the
 * section and its title and builds the header through CreateSummaryTableHeader. It then writes
 * each record's cells through pdf, and only after that places the table in the section and starts
 * a new section page.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ElvaLio;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

using DataAccess;

using System.Runtime.CompilerServices;

namespace PdfSummarySections
{
    class SummaryTableReport
    {
        private static iTextSharp.text.pdf.PdfPTable CreateSummaryTableHeader(PDFGenerate pdf)
        {
            pdf.SetFont(BaseFont.IDENTITY_H, 9f, Font.BOLD);
            float[] fs = new float[] { 1f, 4f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(4, fs);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("工作类别");
            pdf.AddToCell2("单位");
            pdf.AddToCell2("施工临时设施或临时设施场地费");
            return table;
        }

        /// <summary>
        /// Doubles each single quote so a value such as a'b stays inside the quoted SQL literal it
        /// is concatenated into. Null passes through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static void WriteSummarySection(PDFGenerate pdf, GlobalCache cache)
        {
            Section xmgcSection = pdf.CreateSection("3、施工临时设施或临时设施场地表", 1, cache.chap);
            pdf.SetFont(BaseFont.IDENTITY_H, 18f, Font.BOLD);
            pdf.AddInSection(pdf.CreateParagraph(1, "3、施工临时设施或临时设施场地表"), xmgcSection);
            pdf.SetFont(BaseFont.IDENTITY_H, 9f);
            Phrase ph1 = pdf.CreatePhrase("单位工程名称：");
            Chunk chk1 = pdf.CreateChunk(cache.strDwgcMC + "    单项工程名称:" + cache.strDwgcBH + "      ");
            pdf.AddInSection(pdf.AddChunk(ph1, chk1), xmgcSection);
            PdfPTable table = CreateSummaryTableHeader(pdf);
            pdf.SetFont(BaseFont.IDENTITY_H, 9f);
            DataTable dt;
            // Only rows for the cached strDwgcBH that are not marked deleted are read, ordered by
            // GCSSF_ID.
            dt = DataTableQuery.ReadDataTable(cache, "select DWGC_ID as 所属工程号,Parent as 工作类别, Name as 工作内容,DWJLGF_JLDW as 单位,DWJLGF_JINE as 投标金额 " +
               "from V_CZSGF_SGSSF_DETAIL where ISDELETE<>1 and xy_id='" + EscapeSql(cache.strDwgcBH) + "' order by GCSSF_ID");
            int xh = 0;
            foreach (DataRow dr in dt.Rows)
            {
                string name1 = dr["工作类别"].ToString();
                string name = dr["单位"].ToString();
                string beizhu = dr["工作内容"].ToString();
                // A blank amount counts as 0. Any other non-numeric text makes double.Parse throw.
                double rmbJE = double.Parse(dr["投标金额"].ToString() == "" ? "0" : dr["投标金额"].ToString());
                pdf.AddToCell2((++xh).ToString());
                pdf.AddToCell2_Left(name1, 1, 1);
                pdf.AddToCell2(name);
                // Amounts are rounded to 3 decimals, with midpoints rounded away from zero, before
                // ConvertJE formats them.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            pdf.AddInSection(table, xmgcSection);
            pdf.NewSectionPage(xmgcSection);
        }
    }
}
