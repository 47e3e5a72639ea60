/*
 * Writes one PDF section holding an eight-column table with one row for each node that the global
 * cache returns for a looked-up query. WriteFbrCl opens the section, writes its title and a
 * labelled line in two font sizes, and takes the table from CreateHeaderTable. It then adds eight
 * cells per node and places the filled table in the section. The row number is a local counter, so
 * each call starts again at 1.
 */
using System.Xml;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using PdfWriterDialog;

using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
namespace PdfReports4{
public class FbrPdfWriter {

  
        /// <summary>
        /// Eight columns, one per heading cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o) {
            o.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);
            // Relative widths; the second column is twice as wide as the others after the first.
            float[] s = new float[] { 1, 4, 2, 2, 2, 2 ,2,2};
            PdfPTable x = o.CreatePDFTable(8, s);
            x.HeaderRows = 1;
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(10432));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(462));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(470));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(98));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(10468));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(10480));
            
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(126));
            return x;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbrCl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
         
            iTextSharp.text.Section s = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(10492), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18, 1);                       //设置字体及大小  
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(10492)), s);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);                       //设置字体及大小  
            Phrase x = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
            Chunk y = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(x, y), s);
            PdfPTable z = CreateHeaderTable(pdfGenerate);
            // An empty list leaves only the heading row in the table.
            XmlNodeList a = globalCache.ReadNodes(StringResources.StringLookup.FgcKMb7oDK(10686));
            int p = 1;
            for (int i = 0; i < a.Count; i++) {
                XmlNode n = a[i];
                // The cast throws InvalidCastException if the query returns a node that is not an
                // element. A missing attribute gives an empty string from GetAttribute, which
                // leaves that cell blank.
                XmlElement o = (XmlElement)n;
                pdfGenerate.AddToCell2((p++).ToString());
                // Two attributes joined by a looked-up separator share one cell.
                pdfGenerate.AddToCell2(o.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)) + StringResources.StringLookup.FgcKMb7oDK(2916) + o.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3216)), 0, StringResources.StringLookup.FgcKMb7oDK(2922), 1, 1);
                pdfGenerate.AddToCell2(o.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
                // Both amount columns pass through PDFGenerate.ConvertJE and are right-aligned,
                // while the last three columns are left-aligned.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(o.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(o.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4566))));
                pdfGenerate.AddToCell2_Left(o.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(10786)));
                pdfGenerate.AddToCell2_Left(o.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(10806)));
                pdfGenerate.AddToCell2_Left(o.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3298)));
               
            }
            // Added only after the loop, so the section receives the complete table.
            pdfGenerate.AddInSection(z, s);
            pdfGenerate.NewSectionPage(s);
        }



    }
}
