/*
 * Adds a technical-section page listing the cached project's line items in a five-column table
 * with a rounded grand total. `AddDetailSection` creates the section and its headings, then calls
 * `CreateDetailTable` to build the header row. It then queries the items for the project code,
 * appending a row per item through `pdf` while summing the amounts. Finally it adds the table to
 * the section and starts a new page.
 */
namespace PdfDetailReports
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Newtonsoft.Json.Linq;
    using ReportWriterDialog;
    using System;
    using System.Data;
    using System.Windows.Forms;

    internal partial class DetailReportBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailTable(PDFGenerate pdf)
        {
            pdf.SetFont("宋体", 9, 1);
            float[] widths = new float[] { 1f, 4F, 2f, 2f, 2f };
            // The relative widths 1:4:2:2:2 give the item-description column 4/11 of the table
            // width.
            PdfPTable table = pdf.CreatePDFTable(5, widths);
            // Marks the first row as the header, which iTextSharp repeats when the table breaks
            // across pages.
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("项目内容");
            pdf.AddToCell2("计量单位");
            pdf.AddToCell2("工程量");
            pdf.AddToCell2("金额（元）");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDetailSection(PDFGenerate pdf, GlobalCache cache)
        {
            Section oSection;
            oSection = pdf.CreateSection("四、技术部分", 1, cache.chap);
            pdf.SetFont("宋体", 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "四、技术部分"), oSection);
            pdf.SetFont("宋体", 9);
            Phrase phrase = pdf.CreatePhrase("工程项目名称：");
            Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + "（标段：" + cache.strDwgcBH + "）");
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), oSection);
            PdfPTable table = CreateDetailTable(pdf);

            pdf.SetFont("宋体", 9);
            int index = 1;
            double dblJE;
            double rtotal = 0;
            // A null project code becomes an empty string, and single quotes are doubled before
            // the code is inserted into the query text; rows come back ordered by `CASTID`.
            DataTable tTemp = DataQueries.GetDataTable(cache, "SELECT ID,DWGC_GG,GCL,DW,GCMC,GGXH,DJ,ZJ FROM TZB_SJINFO WHERE TDGC='" + (cache.strDwgcBH ?? "").Replace("'", "''") + "' ORDER BY CASTID");
            foreach (DataRow dr in tTemp.Rows)
            {
                // An empty amount counts as 0; any other text goes to `double.Parse`, which throws
                // if it is not a number.
                dblJE = double.Parse(dr["ZJ"].ToString() == "" ? "0" : dr["ZJ"].ToString());
                rtotal += dblJE;
                pdf.AddToCell2(index++.ToString());
                pdf.AddToCell2(dr["GCMC"].ToString(), PDFGenerate.ALIGN_LEFT, iTextSharp.text.pdf.PdfPCell.ALIGN_MIDDLE.ToString());
                pdf.AddToCell2(dr["DW"].ToString(), PDFGenerate.ALIGN_CENTER, iTextSharp.text.pdf.PdfPCell.ALIGN_MIDDLE.ToString());
                pdf.AddToCell2_Right(dr["GCL"].ToString());
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(dr["ZJ"].ToString()));
            }
            // The label, the empty cell and the total must together fill the row's five columns.
            pdf.AddToCell2("总计", PDFGenerate.ALIGN_CENTER, 3);
            pdf.AddToCell2("");
            // The sum is rounded to 2 decimals with midpoint values moving away from zero, so
            // 0.125 becomes 0.13.
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rtotal, 2, MidpointRounding.AwayFromZero).ToString()));
            pdf.AddInSection(table, oSection);

            pdf.NewSectionPage(oSection);
        }
    }
}
