/*
 * Reads a number from one cell of a PDF table row, returning 0 when the row's first cell is empty
 * or the target cell's text does not parse.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class GetReportData
    {

        public static double GetXJCellValue(PdfWriting.PdfReportWriter pdfCommon, iTextSharp.text.pdf.PdfPRow row, int cellIndex)
        {
            // A blank first cell marks the whole row as empty, so the target cell is never read.
            if (string.IsNullOrEmpty(pdfCommon.GetCellText(row, 0)))
            {
                return 0.00;
            }
            string text = pdfCommon.GetCellText(row, cellIndex);
            double value = 0.00;
            if (double.TryParse(text, out value))
            {
                return value;
            }
            return 0.00;
        }
    }
}
