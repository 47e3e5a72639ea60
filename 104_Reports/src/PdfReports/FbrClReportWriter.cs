/*
 * Builds a PDF section holding a title, a caption line and an eight-column table with one row per
 * XML element selected from globalCache.doc_temp. WriteFbrCl creates the section and gets the
 * header row from CreateTable. It then appends eight cells per selected element through
 * pdfGenerate, adds the table to the section and starts a new section page. It keeps no totals and
 * no static state; row numbers come from a local counter that starts at 1 on every call.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
	public class FbrClReportWriter
	{
        /// <summary>
        /// Header row: widths 1,4,1,2,2,3,3,2 define eight columns, and eight single cells fill
        /// them, added through pdfGenerate in display order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			float[] widths = new float[8] { 1f, 4f, 1f, 2f, 2f, 3f, 3f, 2f };
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(8, widths);
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(137344));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(52));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(74));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(7620));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(143378));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(143392));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1620));
			return pdfPTable;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(143406), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(143406)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = CreateTable(pdfGenerate);
            // An empty selection leaves a table holding only the header row.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(143440));
            int num = 1;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode node = xmlNodeList[i];
                // The cast requires every selected node to be an element; a text or attribute node
                // would throw InvalidCastException.
                XmlElement xmlElement = (XmlElement)node;
                pdfGenerate.AddToCell2((num++).ToString());
                // The second column joins two attributes with a fixed separator from the string
                // table into one left-aligned cell.
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(2370)) + StringResources.StringTable.GetString(114) + xmlElement.GetAttribute(StringResources.StringTable.GetString(40)), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(52)));
                // The two numeric columns go through ConvertJE and are right-aligned; the other
                // columns are plain or left-aligned text.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(74))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(5264))), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(143480)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(143492)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(1620)), 1, 1);
            }
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
