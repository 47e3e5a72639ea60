/*
 * Writes a numbered six-column PDF section listing selected XML elements. WriteTbzxcg sets up the
 * section and heading lines and takes the label row from CreateHeaderTable. It then filters
 * globalCache.doc_temp by three attribute tests and prints only elements for which a further
 * relative selection finds no nodes. Row numbers count printed rows only.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;
namespace Reporting.Pdf
{
    public class ItemListReport
    {
        /// <summary>
        /// Writes six label cells to match the six column widths, and sets HeaderRows so the labels
        /// repeat on each page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, new float[] {
                2F, 5F, 3F, 3F, 3F, 3F
             });
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(56));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(2360));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(15536));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(4128));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(20752));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(126));
            return pdfPTable;
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteTbzxcg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringLookup.GetString(20712), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.GetString(20712)), section);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(2916)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(14726) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(242) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(2916)), section);
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            // Every node this query returns is cast to XmlElement, so the query must select
            // elements only.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringLookup.GetString(13580));
            List<string> list = new List<string>();
            // Starts at 1 and rises only when a row is printed, so numbers stay consecutive. If
            // five nodes are found and the second and fourth are skipped, the printed rows are 1,
            // 2, 3.
            int num = 1;
            foreach (XmlNode node in xmlNodeList)
            {
                XmlElement xmlElement = (XmlElement)node;
                // All three tests must hold: one attribute matches exactly, one matches after
                // lowercasing, and one must differ after lowercasing. ToLower uses the current
                // culture.
                if (xmlElement.GetAttribute(StringResources.StringLookup.GetString(2510)) == StringResources.StringLookup.GetString(2524) && xmlElement.GetAttribute(StringResources.StringLookup.GetString(2472)).ToLower() == StringResources.StringLookup.GetString(6180) && xmlElement.GetAttribute(StringResources.StringLookup.GetString(394)).ToLower() != StringResources.StringLookup.GetString(11140))
                {
                    XmlNodeList xmlNodeList2 = node.SelectNodes(StringResources.StringLookup.GetString(19684));
                    // Elements that have any node under the relative selection are skipped
                    // entirely; they get no row and no number.
                    if (xmlNodeList2.Count == 0)
                    {
                        list.Add(xmlElement.GetAttribute(StringResources.StringLookup.GetString(6128)));
                        // The post-increment prints the current number and then advances it.
                        pdfGenerate.AddToCell2(num++.ToString());
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(494)), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(2544)), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(394)));
                        pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.GetString(17142)), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(426)), 1, 1);
                    }
                }
            }
            // The table enters the section only after the loop, when every numbered row is in it.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    
    }
}
