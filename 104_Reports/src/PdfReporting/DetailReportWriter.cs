/*
 * Builds iTextSharp tables and sections for PDF reports: a detail section whose rows come from a
 * database query, and a six-column header table for a summary writer. WriteDetailSection creates a
 * section under G.chap, adds a title and an intro line, builds the header table, queries rows
 * keyed on G.strDwgcBH, and writes each row through AddDetailRow. It then adds the table to the
 * section and starts a new section page. Fonts are set on o before each group of text, so the
 * order of the SetFont calls matters.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using PdfReporting;
using DataAccess;
using Resources;
namespace PdfReporting
{
    internal class DetailReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.GetString(320), 9f, 1);
            // Widths are relative: they sum to 17, so the second column gets 4/17 of the table
            // width.
            float[] s = new float[7]
            {
                1f,
                4f,
                4f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(7, s);
            // One header row makes iTextSharp repeat row 0 at the top of each page when the table
            // splits.
            pdfPTable.HeaderRows = 1;
            // Header cells all use row 0, which is why detail rows start at row 1.
            o.AddToCell2(StringTable.GetString(328), 0, 0, 1, 1, 1);
            o.AddToCell2(StringTable.GetString(1382), 0, 1, 1, 1, 1);
            o.AddToCell2(StringTable.GetString(1684), 0, 2, 1, 1, 1);
            o.AddToCell2(StringTable.GetString(1418), 0, 3, 1, 1, 1);
            o.AddToCell2(StringTable.GetString(1184), 0, 4, 1, 1, 1);
            o.AddToCell2(StringTable.GetString(384), 0, 5, 1, 1, 1);
            o.AddToCell2(StringTable.GetString(398), 0, 6, 1, 1, 1);

            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddDetailRow(PDFGenerate o, int Index, int i, string WBS, string SJWJMC, string SJWJBH, double numContractMoney, double numReportMoney, double numApprovedMoney)
        {
            o.AddToCell2(Index.ToString(), i, 0, 1, 1, 1, 1);
            o.AddToCell2(WBS, i, 1, 1, 1, 0, 1);
            o.AddToCell2(SJWJMC, i, 2, 1, 1, 1, 1);
            o.AddToCell2(SJWJBH, i, 3, 1, 1, 1, 1);
            o.AddToCell2(numContractMoney.ToString(), i, 4, 1, 1, 2, 1);
            o.AddToCell2(numReportMoney.ToString(), i, 5, 1, 1, 2, 1);
            o.AddToCell2(numApprovedMoney.ToString(), i, 6, 1, 1, 2, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(PDFGenerate o, GlobalCache G)
        {
            int num = 1;

            Section s = o.CreateSection(StringTable.GetString(1696), 1, G.chap);

            // The title uses 18 point; later text switches back to 9 point.
            o.SetFont(StringTable.GetString(320), 18f, 1);

            o.AddInSection(o.CreateParagraph(1, StringTable.GetString(1696)), s);

            o.SetFont(StringTable.GetString(320), 9f);

            Phrase ph = o.CreatePhrase(StringTable.GetString(516));

            Chunk ck = o.CreateChunk(G.strDwgcMC + StringTable.GetString(84) + G.strDwgcBH + StringTable.GetString(90));

            o.AddInSection(o.AddChunk(ph, ck), s);

            PdfPTable pdfPTable = CreateHeaderTable(o);

            // Reset after CreateHeaderTable so data rows are not written with the header's font
            // call.
            o.SetFont(StringTable.GetString(320), 9f);

            // The code doubles single quotes in the key and turns a null key into an empty string
            // before placing it between the two query fragments.
            DataTable dataTable = DataQuery.ExecuteDataTable(G, StringTable.GetString(1720) + (G.strDwgcBH ?? "").Replace("'", "''") + StringTable.GetString(1790));

            // num2 is the table row and num the printed index; both start at 1 and rise together,
            // so row 1 shows index 1.
            int num2 = 1;
            foreach (DataRow row in dataTable.Rows)
            {
                string WBS = row[StringTable.GetString(1068)].ToString();
                string SJWJMC = row[StringTable.GetString(1082)].ToString();
                string SJWJBH = row[StringTable.GetString(444)].ToString();
                // An empty value, which is also what DBNull gives from ToString, is replaced by a
                // fallback string before parsing; any other non-numeric text makes double.Parse
                // throw.
                double numContractMoney = double.Parse((row[StringTable.GetString(452)].ToString() == "") ? StringTable.GetString(688) : row[StringTable.GetString(452)].ToString());
                double numReportMoney = double.Parse((row[StringTable.GetString(460)].ToString() == "") ? StringTable.GetString(688) : row[StringTable.GetString(460)].ToString());
                double numApprovedMoney = double.Parse((row[StringTable.GetString(468)].ToString() == "") ? StringTable.GetString(688) : row[StringTable.GetString(468)].ToString());
                AddDetailRow(o, num, num2, WBS, SJWJMC, SJWJBH, numContractMoney, numReportMoney, numApprovedMoney);
                num2++;
                num++;
            }

            // Added only after every row is written, so the section gets the finished table.
            o.AddInSection(pdfPTable, s);

            o.NewSectionPage(s);
        }
    }
}
namespace PdfReports
{
    public partial class SummaryReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.GetString(320), 9f, 1);
            // Widths sum to 16; the third and fourth columns each get 4/16.
            float[] s = new float[6]
            {
                1f,
                3f,
                4f,
                4f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(6, s);
            pdfPTable.HeaderRows = 1;
            // These calls pass no positions, unlike the detail header, and add the six header
            // cells in this order.
            o.AddToCell2(StringTable.GetString(328));
            o.AddToCell2(StringTable.GetString(336));
            o.AddToCell2(StringTable.GetString(598));
            o.AddToCell2(StringTable.GetString(3494));
            o.AddToCell2(StringTable.GetString(3506));
            o.AddToCell2(StringTable.GetString(3520));
            return pdfPTable;
        }

    }
}
