/*
 * Builds one PDF report section as a six-column table: a large title, a line built from two fields
 * of the global cache, a header row, one row per child of a node in the cached XML, and a closing
 * row. SetFont affects what is created after it, and cells are added through PDFGenerate in call
 * order, so each row is six consecutive cell calls after CreateHeaderTable.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace PdfReports3
{
    public class SixColumnReportWriter
    {
        /// <summary>
        /// 表格标题行
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
            // Widths are relative and sum to 16, so the first column gets 1/16 of the table width
            // and each 4 column a quarter.
            float[] widths = new float[] { 1f, 3f, 4f, 4f, 2f, 2f };
            PdfPTable pdfTable = o.CreatePDFTable(6, widths);
            // One header row, which iTextSharp repeats at the top of each page the table runs
            // onto.
            pdfTable.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(4206));
            o.AddToCell2(StringResources.StringTable.GetString(16));
            o.AddToCell2(StringResources.StringTable.GetString(28));
            o.AddToCell2(StringResources.StringTable.GetString(4218));
            o.AddToCell2(StringResources.StringTable.GetString(4232));
            return pdfTable;
        }


        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            var section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(4246), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(4246)), section);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);

            var phrase1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
            var chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);

            PdfPTable pdfTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            // The node must exist and every child must be an element: a missing node makes
            // node.ChildNodes throw, and a comment or text child fails the cast below. With no
            // children, the table holds only the header and closing rows.
            XmlNode node = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(4270));
            foreach (XmlNode subNode in node.ChildNodes)
            {
                XmlElement xmlEle = (XmlElement)subNode;
                pdfGenerate.AddToCell2(xmlEle.GetAttribute(StringResources.StringTable.GetString(622)));
                pdfGenerate.AddToCell2(xmlEle.GetAttribute(StringResources.StringTable.GetString(4306)));
                pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
                // Columns four and six are written empty, so each row stays six cells wide and the
                // next row does not shift.
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(StringResources.StringTable.GetString(226))), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            // Closing row: this cell, with arguments 1, 5, and the empty right cell after it fill
            // the six columns.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
