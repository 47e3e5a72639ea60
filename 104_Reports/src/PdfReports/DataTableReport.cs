/*
 * Builds one PDF section that lists the records a database query returns for the current drawing.
 * BuildDataSection writes the section title and a line joining the drawing name and number from
 * GlobalCache. CreateHeaderTable then starts a seven-column table with its header row, and
 * AddDataRow fills one row per record. The PDFGenerate object carries the current font between
 * these calls, so each SetFont applies to the cells written after it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using JelkNMwe91jT01802B8;
using ElvaLio;
using RbD3Z9drDHHmhQs44ff;
using System.Data;
using System.Windows.Forms;

namespace PdfReports
{
    class DataTableReport
    {

        /// <summary>
        /// Sets the 10-point header font before any cell is written and returns a PdfPTable with
        /// relative widths 1:4:4:2:2:2:2, so the second and third columns each take 4/17 of the
        /// width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.IRcjtmPgeL(0), 10, 1);
            float[] widths = new float[] { 1f, 4f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(7, widths);
            // Marks row 0 as the header row, so iTextSharp repeats it at the top of each page the
            // table spans.
            table.HeaderRows = 1;
            pdf.AddToCell2(StringTable.IRcjtmPgeL(8), 0, 0, 1, 1, 1);
            pdf.AddToCell2(StringTable.IRcjtmPgeL(8454), 0, 1, 1, 1, 1);
            pdf.AddToCell2(StringTable.IRcjtmPgeL(8602), 0, 2, 1, 1, 1);
            pdf.AddToCell2(StringTable.IRcjtmPgeL(3436), 0, 3, 1, 1, 1);
            pdf.AddToCell2(StringTable.IRcjtmPgeL(558), 0, 4, 1, 1, 1);
            pdf.AddToCell2(StringTable.IRcjtmPgeL(808), 0, 5, 1, 1, 1);
            pdf.AddToCell2(StringTable.IRcjtmPgeL(4338), 0, 6, 1, 1, 1);
            return table;
        }

        /// <summary>
        /// Writes one record into the given row. The sixth argument is 1 for the short fields, 0
        /// for the name and 2 for the three numbers, which are printed through their default
        /// ToString form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddDataRow(PDFGenerate pdf, int seq, int row, string name, string meaning, string dimension, double qty, double l_m, double weight)
        {
            pdf.AddToCell2(seq.ToString(), row, 0, 1, 1, 1, 1);
            pdf.AddToCell2(name, row, 1, 1, 1, 0, 1);
            pdf.AddToCell2(meaning, row, 2, 1, 1, 1, 1);
            pdf.AddToCell2(dimension, row, 3, 1, 1, 1, 1);
            pdf.AddToCell2(qty.ToString(), row, 4, 1, 1, 2, 1);
            pdf.AddToCell2(l_m.ToString(), row, 5, 1, 1, 2, 1);
            pdf.AddToCell2(weight.ToString(), row, 6, 1, 1, 2, 1);
        }

        //生成设备信息表
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildDataSection(PDFGenerate pdf, GlobalCache s)
        {
            // The header holds row 0, so data rows start at 1, and row and seqnum advance
            // together.
            int row = 1;
            string name, meaning, dimension; double qty, l_m, weight;

            int seqnum = 1;

            Section section = pdf.CreateSection(StringTable.IRcjtmPgeL(8614), 1, s.chap);
            pdf.SetFont(StringTable.IRcjtmPgeL(8638),16f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringTable.IRcjtmPgeL(8614)), section);
         
            pdf.SetFont(StringTable.IRcjtmPgeL(8638),12f,1);
            Phrase p = pdf.CreatePhrase(StringTable.IRcjtmPgeL(232));
            pdf.SetFont(StringTable.IRcjtmPgeL(8646),12f);
            Chunk o = pdf.CreateChunk(s.strDwgcMC+ StringTable.IRcjtmPgeL(246) + s.strDwgcBH + StringTable.IRcjtmPgeL(252));
            pdf.AddInSection(pdf.AddChunk(p, o), section);

            PdfPTable ptable = CreateHeaderTable(pdf);
            pdf.SetFont(StringTable.IRcjtmPgeL(0), 11f);
          
            // The query text is built by joining the drawing number into it, its quotes doubled as in an SQL text.
            DataTable dt = DataQueries.GetDataTable(s, StringTable.IRcjtmPgeL(8654)+ (s.strDwgcBH ?? "").Replace("'", "''") + StringTable.IRcjtmPgeL(8724));
            foreach (DataRow qitem in dt.Rows)
            {
                name = qitem[StringTable.IRcjtmPgeL(422)].ToString();
                meaning = qitem[StringTable.IRcjtmPgeL(436)].ToString();
                dimension = qitem[StringTable.IRcjtmPgeL(708)].ToString();
                // An empty field is replaced by a fixed table string before double.Parse. This
                // includes a DBNull value, whose ToString gives an empty string. Any other text
                // that is not a number makes Parse throw, and the section is not finished.
                qty = double.Parse(qitem[StringTable.IRcjtmPgeL(716)].ToString()== ""? StringTable.IRcjtmPgeL(408): qitem[StringTable.IRcjtmPgeL(716)].ToString());
                l_m = double.Parse(qitem[StringTable.IRcjtmPgeL(896)].ToString()== ""? StringTable.IRcjtmPgeL(408): qitem[StringTable.IRcjtmPgeL(896)].ToString());
                weight = double.Parse(qitem[StringTable.IRcjtmPgeL(6398)].ToString()== ""? StringTable.IRcjtmPgeL(408): qitem[StringTable.IRcjtmPgeL(6398)].ToString());
                // row goes into the seq parameter and seqnum into row. Both start at 1 and rise
                // together, so the printed serial number equals the table row: the third record
                // shows 3 in row 3.
                AddDataRow(pdf, row, seqnum, name, meaning, dimension, qty, l_m, weight);
                seqnum++;
                row++;
            }
            // With an empty query result, the table is still added with only its header row before
            // the section page break.
            pdf.AddInSection(ptable, section);
            pdf.NewSectionPage(section);
        }
    }
}
