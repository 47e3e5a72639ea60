/*
 * Builds a PDF section under the cached chapter: a bold heading, two labelled lines from the
 * global cache, and a five-column table with one row per node selected from the cache's temporary
 * XML document. CreateHeaderTable makes the table and its header row, and WriteFbrCl adds the data
 * rows in the same column order, then the table, then a new page.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Pdf.Sections
{
    public class Zbgyss_10New
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9, Font.BOLD);
            // These are relative widths, so the second column gets 8 of 18 parts, about 44% of the
            // table width.
            float[] widths = new float[] { 1.0F, 8.0F, 2.0F, 3.0F, 4.0F };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            // iTextSharp repeats the first row at the top of every page the table spans.
            table.HeaderRows = 1;
            // The cell calls name no table, so they rely on pdfGenerate's own state and must come
            // after CreatePDFTable.
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(328));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(614));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(360));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(1508));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(412));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The section hangs under globalCache.chap, so that chapter must exist before this
            // runs.
            Section section = pdfGenerate.CreateSection(global::StringTable.StringTable.Get(17502), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.Get(17502)), section);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.Get(1184)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.Get(13444) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.Get(524) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.Get(1184)), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
            // CreateHeaderTable leaves the font bold, so it is reset here or the data rows would
            // print bold.
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(global::StringTable.StringTable.Get(17594));
            for (int i = 0; i < nodes.Count; i++)
            {
                // Each selected node must be an element or this cast throws. A missing attribute
                // gives an empty cell.
                XmlElement element = (XmlElement)nodes[i];
                pdfGenerate.AddToCell2(element.GetAttribute(global::StringTable.StringTable.Get(328)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(global::StringTable.StringTable.Get(614)), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute(global::StringTable.StringTable.Get(360)));
                // The fourth column is passed through ConvertJE and right-aligned.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(global::StringTable.StringTable.Get(1508))), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(global::StringTable.StringTable.Get(412)), 1, 1);
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
