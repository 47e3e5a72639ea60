/*
 * Adds a section that lists database rows in a four-column table, in the same order as the budget
 * sections. The order is a section under glc.chap, a centred 18-point title, a 9-point caption
 * with glc.strDwgcMC and glc.strDwgcBH, the header row, and then one row per result.
 */
using System;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reporting.Lists
{
    class ListReport
    {

        /// <summary>
        /// Widths 1, 4, 4 and 2 are relative, giving the first column 1/11 of the table, about 9%.
        /// The four header cells match the column count, so data rows start on a fresh row.
        /// </summary>
        static PdfPTable CreateListTable(PDFGenerate o)
        {
            o.SetFont(StringResources.qt(471332), 9, Font.BOLD);
            float[] a = new float[] { 1, 4, 4, 2 };
            PdfPTable x = o.CreatePDFTable(4, a);
            x.HeaderRows = 1;
            o.AddToCell2(StringResources.qt(471340));
            o.AddToCell2(StringResources.qt(471348));
            o.AddToCell2(StringResources.qt(471360));
            o.AddToCell2(StringResources.qt(471384));
            return x;
        }

        public static void AddListSection(PDFGenerate o, ElvaLio.GlobalCache glc)
        {
            string linid;
            string houduqizhi;
            string danhao;
            string remark;
            Section chap1 = o.CreateSection(StringResources.qt(471392), 1, glc.chap);

            o.SetFont(StringResources.qt(471412), 18, Font.BOLD);
            o.AddInSection(o.CreateParagraph(Element.ALIGN_CENTER, StringResources.qt(471420)), chap1);
            o.SetFont(StringResources.qt(471440), 9);
            Phrase phrase2 = o.CreatePhrase(StringResources.qt(471448));
            Chunk chunk2 = o.CreateChunk(glc.strDwgcMC + StringResources.qt(471462) + glc.strDwgcBH + StringResources.qt(471468));
            o.AddInSection(o.AddChunk(phrase2, chunk2), chap1);
            PdfPTable x4 = CreateListTable(o);


            o.SetFont(StringResources.qt(471474), 9);
            // Values are copied as text without parsing, so an empty or null column yields an
            // empty cell rather than an error. The filter value has single quotes doubled, as in
            // the budget queries.
            DataTable linTable1 = DataAccess.GetDataTable(glc, StringResources.qt(471482) + (glc.strDwgcBH ?? "").Replace("'", "''") + StringResources.qt(471548));
            foreach (DataRow dr in linTable1.Rows)
            {
                linid = dr[StringResources.qt(471578)].ToString();
                houduqizhi = dr[StringResources.qt(471586)].ToString();
                danhao = dr[StringResources.qt(471594)].ToString();
                remark = dr[StringResources.qt(471606)].ToString();

                o.AddToCell2(linid);
                o.AddToCell2_Left(houduqizhi, 1, 1);
                o.AddToCell2_Left(danhao, 1, 1);
                o.AddToCell2(remark);
            }
            o.AddInSection(x4, chap1);
        }
    }
}
