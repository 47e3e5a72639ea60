/*
 * Builds one PDF section from the cached data: a large title, a line pairing a label with the
 * cached name value, and a six-column table. The table gets one row per node selected from the
 * cached XML document. A final row holds the sum of the last column. CreateHeaderTable makes the
 * table and its header cells, then WriteQtfy appends the data and total cells before placing the
 * table in the section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace App.Reports2
{
    public class QtfyWriter
    {
        /// <summary>
        /// Column widths are relative, so the second and third columns get 3 and 5 shares out of
        /// 15. HeaderRows = 1 makes the header row repeat on every page the table spans.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9f, 1);
            float[] t = {1, 3, 5, 2, 2, 2};
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, t);
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(102));
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(16364));
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(16376));
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(10740));
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(16388));
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(130));
            return pdfPTable;
        }
        /// <summary>
        /// The title, phrase and table are all attached to one section created inside
        /// globalCache.chap, and that section is finished with a new page.
        /// </summary>
        public static void WriteQtfy(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section sect_qtfy = pdfGenerate.CreateSection(StringResources.StringTable.Get(16402), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.Get(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(16402)), sect_qtfy);
            pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9f);
            Phrase phrase_1 = pdfGenerate.CreatePhrase(StringResources.StringTable.Get(1086));
            Chunk chunk_gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_1, chunk_gcmc),
                sect_qtfy
                );
            // The header table is created before any data cell is added, and no other table is
            // created in between, so keep this call ahead of the loop.
            PdfPTable gljx_pdfPTable = CreateHeaderTable(pdfGenerate);
            // Clears the bold style used for the header cells.
            pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9f);
            XmlNodeList t = globalCache.doc_temp.SelectNodes(StringResources.StringTable.Get(16866));
            decimal sum = new decimal();
            for (int l = 0; l < t.Count; l++)
            {
                XmlNode xmlNode_1 = t[l];
                // The cast expects every selected node to be an element; any other node type
                // throws InvalidCastException.
                XmlElement xe = (XmlElement)xmlNode_1;
                pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.Get(4982)));
                pdfGenerate.AddToCell2_Left(
                    xe.GetAttribute(StringResources.StringTable.Get(5012))
                    , 1, 1
                    );
                pdfGenerate.AddToCell2_Left(
                    xe.GetAttribute(StringResources.StringTable.Get(13056))
                    , 1, 1
                    );
                pdfGenerate.AddToCell2_Left(
                    xe.GetAttribute(StringResources.StringTable.Get(16946))
                    , 1, 1
                    );
                pdfGenerate.AddToCell2_Right(
                    PDFGenerate.ConvertFl(xe.GetAttribute(StringResources.StringTable.Get(6428)))
                    , 1, 1
                    );
                pdfGenerate.AddToCell2_Right(
                    PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.Get(5082)))
                    , 1, 1
                    );
                // Only the amount attribute is summed. An empty attribute is replaced by a
                // fallback string before conversion.
                sum += PDFCommon.ToDecimal(
                    xe.GetAttribute(StringResources.StringTable.Get(5082)) == "" ? StringResources.StringTable.Get(386) : xe.GetAttribute(StringResources.StringTable.Get(5082))
                    , decimal.Zero);
            }
            // The total row also has six cells, so it fills the grid exactly: a label in the
            // second cell and the sum in the sixth.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(5426));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounding goes away from zero, so 10.125 becomes 10.13 rather than the default
            // to-even result 10.12.
            pdfGenerate.AddToCell2_Right(
                PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString())
                , 1, 1
                );
            // The table is added only after every row, including the total, is complete.
            pdfGenerate.AddInSection(gljx_pdfPTable,
                sect_qtfy);
            pdfGenerate.NewSectionPage(sect_qtfy);
        }
    }
}
