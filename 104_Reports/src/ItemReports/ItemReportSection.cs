/*
 * Builds a numbered five-column table section in chapter o.chap. The section starts with a title
 * and a line built from o.strDwgcMC and o.strDwgcBH. CreateHeaderTable prepares the widths and
 * header cells. WriteItemsReport runs a query filtered by o.strDwgcBH and adds one row per result:
 * a running number, three text columns and a rounded quantity. It then adds the table to the
 * section and starts a new section page.
 */
using System;
using System.Text;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace ItemReports {
    class ItemReportSection {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate i) {
            i.SetFont(StringResources.GetString(2080), 9, 1);
            // The five relative widths make the second and third columns four times as wide as the
            // first. The five header cells below and the five cells in each body row must stay in
            // step with this count.
            float[] widths = { 1f, 4f, 4f, 2f, 2f };
            PdfPTable pTable = i.CreatePDFTable(5, widths);
            pTable.HeaderRows = 1;

            i.AddToCell2(StringResources.GetString(2088));
            i.AddToCell2(StringResources.GetString(2096));
            i.AddToCell2(StringResources.GetString(18648));
            i.AddToCell2(StringResources.GetString(10444));
            i.AddToCell2(StringResources.GetString(156106));
            return pTable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public void WriteItemsReport(PDFGenerate i, GlobalCache o) {
            int num = 1;
            string strCode, strBH, strSpec;

            double Quantity;
            Section section = i.CreateSection(StringResources.GetString(35344), 1, o.chap);
            i.SetFont(StringResources.GetString(2080), 18, 1);
            i.AddInSection(i.CreateParagraph(1, StringResources.GetString(35344)), section);
            i.SetFont(StringResources.GetString(2080), 9);
            Phrase phrase = i.CreatePhrase(StringResources.GetString(2144));
            Chunk ck2 = i.CreateChunk(o.strDwgcMC + StringResources.GetString(2158) + o.strDwgcBH + StringResources.GetString(2164));
            i.AddInSection(i.AddChunk(phrase, ck2), section);

            PdfPTable pTable = ItemReportSection.CreateHeaderTable(i);

            i.SetFont(StringResources.GetString(2080), 9);

            // As in the other sections, a null strDwgcBH becomes empty and its single quotes are
            // doubled before it is placed between the query's prefix and suffix resources.
            DataTable dt = ReportQueries.ExecuteQuery(o, StringResources.GetString(166696) + (o.strDwgcBH ?? "").Replace("'", "''") + StringResources.GetString(166986));

            foreach (DataRow dr in dt.Rows) {
                strBH = dr[StringResources.GetString(3710)].ToString();
                strCode = dr[StringResources.GetString(10100)].ToString();
                strSpec = dr[StringResources.GetString(172004)].ToString();
                Quantity = Convert.ToDouble(dr[StringResources.GetString(10108)].ToString() == "" ? StringResources.GetString(148) : dr[StringResources.GetString(10108)].ToString());
                i.AddToCell2(num.ToString());
                i.AddToCell2_Left(strBH, 1, 1);
                i.AddToCell2_Left(strSpec, 1, 1);
                i.AddToCell2(strCode);
                // Quantity is rounded to three places with midpoints away from zero before its
                // text is handed to PDFGenerate.ConvertJE; for example, 12.34567 becomes 12.346.
                i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                num++;

            }
            i.AddInSection(pTable, section);
            i.NewSectionPage(section);
        }
    }
}
