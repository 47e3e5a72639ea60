/*
 * Renders one report section into a PDF: a title, a caption line built from two cached strings,
 * and an 11-column table whose rows come from XML elements selected out of the cached template
 * document. CreateHeaderTable builds the table and its header row, and WriteChapter then fills one
 * row per selected element before attaching the table to the section. Both methods depend on state
 * kept inside PDFGenerate, namely the current font and the table that the cell calls write into.
 * The order of the SetFont, CreatePDFTable and cell calls therefore matters.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SQLite;

namespace PdfExport
{
    class ChapterWriter
    {
        /// <summary>
        /// Sets the 9-point body font first because the cell calls pick up whatever font is
        /// current. The widths are relative and sum to 24, so the second column gets 4/24 (a sixth
        /// of the table width) and each column of width 2 gets a twelfth.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfgenerate)
        {
            pdfgenerate.SetFont(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(918), 9);
            float[] widths = { 1, 4, 3, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfgenerate.CreatePDFTable(11, widths);
            // HeaderRows = 1 marks the first row as the header, which iTextSharp repeats at the
            // top of each page the table spans.
            table.HeaderRows = 1;
            // The cell calls take no table argument, so they rely on pdfgenerate's current table.
            // These 11 header cells fill exactly one row of the 11 columns.
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(926));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(2086));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15032));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15056));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15070));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(13136));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(6370));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15078));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15086));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15094));
            pdfgenerate.AddToCell2(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(946));
            return table;
        }

        /// <summary>
        /// The section is created under m_cache.chap, so the caller must set that chapter before
        /// calling. The title is written at 18 points, then the font drops back to 9 for the
        /// caption and the table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteChapter(PDFGenerate pdfgenerate, ElvaLio.GlobalCache m_cache)
        {
            Section section = pdfgenerate.CreateSection(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15102), 1, m_cache.chap);
            pdfgenerate.SetFont(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(918), 18, 1);
            pdfgenerate.AddInSection(pdfgenerate.CreateParagraph(1, YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15102)), section);
            pdfgenerate.SetFont(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(918), 9);
            Phrase pharse3 = pdfgenerate.CreatePhrase(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(990));
            // The caption chunk joins strDwgcMC and strDwgcBH with a localized string between them
            // and another after them. A null cache string concatenates as empty.
            Chunk chunk3 = pdfgenerate.CreateChunk(m_cache.strDwgcMC
                            + YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(9048)
                            + m_cache.strDwgcBH
                            + YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(9054));
            pdfgenerate.AddInSection(pdfgenerate.AddChunk(pharse3, chunk3), section);
            PdfPTable pTable = CreateHeaderTable(pdfgenerate);
            // Each selected node is cast to XmlElement, so the query must yield only elements. An
            // empty result leaves the table with just its header row.
            XmlNodeList xmlnodelist5 = m_cache.doc_temp.SelectNodes(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15122));
            for (int iN = 0; iN < xmlnodelist5.Count; iN++)
            {
                XmlNode xmlnode5 = xmlnodelist5[iN];
                XmlElement el5 = (XmlElement)xmlnode5;
                // Each iteration adds exactly 11 cells, one per column, which keeps the rows
                // aligned with the header. GetAttribute returns an empty string for a missing
                // attribute, so such a cell is blank rather than failing. The three values passed
                // through ConvertJE are right-aligned, and the text columns are left-aligned.
                pdfgenerate.AddToCell2(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(1066)));
                pdfgenerate.AddToCell2_Left(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(1074)), 1, 1);
                pdfgenerate.AddToCell2_Left(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(2548)), 1, 1);
                pdfgenerate.AddToCell2(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(1316)));
                pdfgenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15162))), 1, 1);
                pdfgenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(1324))), 1, 1);
                pdfgenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(3648))), 1, 1);
                pdfgenerate.AddToCell2_Left(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15170)), 1, 1);
                pdfgenerate.AddToCell2_Left(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15178)), 1, 1);
                pdfgenerate.AddToCell2_Left(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(15186)), 1, 1);
                pdfgenerate.AddToCell2_Left(el5.GetAttribute(YdlFTvrQRXTPgVp7mQ.LocalizedStrings.QFQ90v4AQN(1082)), 1, 1);
            }
            // The table is attached only after all its rows are added, and NewSectionPage is
            // called on the finished section.
            pdfgenerate.AddInSection(pTable, section);
            pdfgenerate.NewSectionPage(section);
        }
    }
}
