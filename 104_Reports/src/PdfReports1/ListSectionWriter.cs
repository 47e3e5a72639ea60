/*
 * Adds one titled section to the PDF chapter held in the shared GlobalCache. The section has a
 * large heading, a line of text built from cached names, and a five-column table with one row per
 * element selected from the cached XML document. The private table builder runs first and sets the
 * small font and the header row. The loop then adds body cells through the same PDFGenerate
 * object, five per element in column order, before the finished table is placed in the section.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text.html.simpleparser;
using ElvaLio;
using StringResources;
namespace PdfReports1
{
    internal class ListSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateResultTable(PDFGenerate o)
        {
            o.SetFont(TextLookup.Get(623994), 9);
            // Relative widths over 11 parts: the second column gets 4 of them, about 36% of the
            // table, and the other columns get 1 or 2 each.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f };
            PdfPTable tablejbqk = o.CreatePDFTable(5, widths);
            // The header row, filled by the five cells below, is repeated by iTextSharp at the top
            // of every page the table spans.
            tablejbqk.HeaderRows = 1;
            o.AddToCell2(TextLookup.Get(624002));
            o.AddToCell2(TextLookup.Get(624010));
            o.AddToCell2(TextLookup.Get(624034));
            o.AddToCell2(TextLookup.Get(624046));
            o.AddToCell2(TextLookup.Get(624060));
            return tablejbqk;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteListSection(PDFGenerate o, GlobalCache data)
        {
            Section sec = o.CreateSection(TextLookup.Get(624068), 1, data.chap);
            o.SetFont(TextLookup.Get(624126), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, TextLookup.Get(624134)), sec);
            o.SetFont(TextLookup.Get(624168), 9);
            Phrase p2 = o.CreatePhrase(TextLookup.Get(624176));
            Chunk chunk3 = o.CreateChunk(data.strXMMC + TextLookup.Get(624190) + data.strDwgcMC + TextLookup.Get(624196) + data.strXMMC);
            o.AddInSection(o.AddChunk(p2, chunk3), sec);
            PdfPTable tablejbqk = CreateResultTable(o);
            XmlNodeList tabResult = data.doc_temp.SelectNodes(TextLookup.Get(624218));
            // When the query matches nothing, the table keeps only its header row. Each pass adds
            // exactly five cells, so rows stay aligned with the five columns.
            for (int i = 0; i < tabResult.Count; i++)
            {
                XmlNode node = tabResult[i];
                // The cast needs the query to select elements. GetAttribute returns an empty
                // string for a missing attribute, so an absent value gives a blank cell.
                XmlElement ele = (XmlElement)node;
                o.AddToCell2(ele.GetAttribute(TextLookup.Get(624258)));
                // Two attributes are joined with a looked-up separator into one left-aligned cell.
                o.AddToCell2_Left(ele.GetAttribute(TextLookup.Get(624266)) + TextLookup.Get(624274) + ele.GetAttribute(TextLookup.Get(624280)), 1, 1);
                o.AddToCell2(ele.GetAttribute(TextLookup.Get(624292)));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(TextLookup.Get(624300))), 1, 1);
                o.AddToCell2_Left(ele.GetAttribute(TextLookup.Get(624308)), 1, 1);
            }
            // The table is added to the section only after all rows are written.
            o.AddInSection(tablejbqk, sec);
            o.NewSectionPage(sec);
        }

    }
}
