/*
 * Builds a numbered two-column list section in chapter o.chap. The section starts with a title and
 * a line built from o.strDwgcMC and o.strDwgcBH. It ends with a table that has one row per result
 * of a query filtered by o.strDwgcBH. CreateHeaderTable prepares the table and its header cells.
 * WriteContactList fills the rows, adds the table to the section and then starts a new section
 * page.
 */
using System.Text;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace ContactReports {
    class ContactReportSection {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate i) {
            i.SetFont(StringResources.GetString(2080), 9, 1);
            float[] widths = { 1f, 5f };
            PdfPTable pTable = i.CreatePDFTable(2, widths);
            // HeaderRows = 1 makes the first row repeat when the table runs onto another page.
            pTable.HeaderRows = 1;

            i.AddToCell2(StringResources.GetString(2088));
            i.AddToCell2(StringResources.GetString(2096));
            return pTable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public void WriteContactList(PDFGenerate i, GlobalCache o) {
            int num = 1;
            string strProject;
            Section section = i.CreateSection(StringResources.GetString(35114), 1, o.chap);
            i.SetFont(StringResources.GetString(2080), 18, 1);
            i.AddInSection(i.CreateParagraph(1, StringResources.GetString(35114)), section);
            i.SetFont(StringResources.GetString(2080), 9);
            Phrase phrase = i.CreatePhrase(StringResources.GetString(2144));
            Chunk ck2 = i.CreateChunk(o.strDwgcMC + StringResources.GetString(2158) + o.strDwgcBH + StringResources.GetString(2164));
            i.AddInSection(i.AddChunk(phrase, ck2), section);

            PdfPTable pTable = ContactReportSection.CreateHeaderTable(i);

            // The font is set again after CreateHeaderTable changed it, before any body cell is
            // added.
            i.SetFont(StringResources.GetString(2080), 9);

            // A null strDwgcBH becomes an empty string, and each single quote is doubled before
            // the value is spliced between the two resource strings that form the query text.
            DataTable dt = ReportQueries.ExecuteQuery(o, StringResources.GetString(166696) + (o.strDwgcBH ?? "").Replace("'", "''") + StringResources.GetString(166762));

            foreach (DataRow dr in dt.Rows) {
                strProject = dr[StringResources.GetString(3710)].ToString();
                // Each row adds exactly two cells, matching the two column widths, and num counts
                // the rows from 1.
                i.AddToCell2(num.ToString());
                i.AddToCell2_Left(strProject, 1, 1);
                num++;
            }

            i.AddInSection(pTable, section);
            i.NewSectionPage(section);
        }
    }
}
