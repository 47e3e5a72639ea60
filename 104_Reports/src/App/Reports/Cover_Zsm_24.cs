/*
 * Builds a cover chapter: an 18-point title, the label joined to globalCache.strXMMC between two
 * separator paragraphs, then a one-column table with one attribute read from a globalCache node.
 * WriteCover calls CreateCoverTable before writing that cell, then adds the whole chapter.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace App.Reports
{
        public class Cover_Zsm_24
        {

        /// <summary>
        /// The single column takes the full width, and ExtendLastRow stretches the final row to the
        /// page bottom, so the one cell fills the rest of the cover.
        /// </summary>
        private static  PdfPTable CreateCoverTable(PDFGenerate pDF)
        {
            pDF.SetFont(global::StringTable.StringTable.GetString(320), 9f);
            float[] o = new float[]
            {
            1f
            };
            PdfPTable pdfPTable = pDF.CreatePDFTable(1, o);
            pdfPTable.ExtendLastRow = true;
            return pdfPTable;
        }

        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(global::StringTable.StringTable.GetString(5476));
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.GetString(5476)), chapter);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9f);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(1184)), chapter);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(524) + globalCache.strXMMC), chapter);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(1184)), chapter);
            PdfPTable pdfPTable = CreateCoverTable(pdfGenerate);
            // ReadNode's result is cast to XmlElement, so a non-element node throws
            // InvalidCastException; GetAttribute returns an empty string when the attribute is
            // absent.
            string attribute = ((XmlElement)globalCache.ReadNode(global::StringTable.StringTable.GetString(2822))).GetAttribute(global::StringTable.StringTable.GetString(5496));
            pdfGenerate.AddToCell2(attribute, 0, 0, 1, 1, 0, 4);
            pdfGenerate.AddInChapter(pdfPTable, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
    }
