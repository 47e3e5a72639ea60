/*
 * Builds a 13-column PDF table whose first row repeats on each page, after setting the font and
 * adding localized column titles.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringResources;
using DataAccess;

namespace PdfReports
{
    partial class PdfReportBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.GetString(0), 10, 1);
            // Relative widths sum to 30, so the third column gets 4/30 of the width. The array
            // length must equal the column count below.
            float[] widths = new float[] { 1f, 2f, 4f, 4f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(13, widths);
            // iTextSharp repeats the first row at the top of each page the table spans.
            table.HeaderRows = 1;
            // Thirteen titles follow, one per column from left to right. Adding one means changing
            // the widths and the column count too.
            o.AddToCell2(StringTable.GetString(8));
            o.AddToCell2(StringTable.GetString(13992));
            o.AddToCell2(StringTable.GetString(16));
            o.AddToCell2(StringTable.GetString(3616));
            o.AddToCell2(StringTable.GetString(3604));
            o.AddToCell2(StringTable.GetString(3628));
            o.AddToCell2(StringTable.GetString(3636));
            o.AddToCell2(StringTable.GetString(3646));
            o.AddToCell2(StringTable.GetString(3656));
            o.AddToCell2(StringTable.GetString(3666));
            o.AddToCell2(StringTable.GetString(3676));
            o.AddToCell2(StringTable.GetString(3684));
            o.AddToCell2(StringTable.GetString(6120));
            return table;
        }

    }
}
