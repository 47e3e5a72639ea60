/*
 * Writes a priced-list section. Each Unit inside a tableSection of one chosen type gets a 6-column
 * table headed by its DWGCMC, followed by rows for every Unit nested beneath it and a closing
 * total row. getFBFXJE walks the nested Units recursively, adding one row each and summing their
 * HJ values into the static thisSectionQDJ. WriteFbfx resets that total before each table and
 * reads it afterwards, so the reset, the walk and the read must stay in this order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace GALVEVAN.ZB
{
    public class FBFX_buban
    {
        /// <summary>
        /// Running HJ total for the table being built: set to 0 before each top-level Unit and
        /// increased by getFBFXJE.
        /// </summary>
        private static decimal thisSectionQDJ;

        /// <summary>
        /// Creates the 6-column result table and builds its header row as a nested table: the
        /// DWGCMC name spans all 6 columns above six column labels. HeaderRows = 1 repeats that row
        /// on each page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable getZBDWQDZB(PDFGenerate pdfGenerate, global::ElvaLio.GlobalCache globalCache, string DWGCMC)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f, iTextSharp.text.Font.BOLD);
            float[] widths = new float[6]
            {
                2,
                5,
                2,
                2,
                2,
                2
            };
            PdfPTable result = pdfGenerate.CreatePDFTable(6, widths);
            result.HeaderRows = 1;
            widths = new float[6]
            {
                2,
                5,
                2,
                2,
                2,
                2
            };
            PdfPTable element = pdfGenerate.CreatePDFTable(widths);
            element.AddCell(pdfGenerate.CreateCell2(DWGCMC, 1, 6));
            element.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(138106)));
            element.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(138116)));
            element.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(2126)));
            element.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(2134)));
            element.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(4806)));
            element.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(4814)));
            pdfGenerate.AddToCell2(element, 1, 6);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, global::ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("分部分项工程量清单计价表", 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单计价表"), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 12f, 1);
            Phrase o = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(138128));
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(o, chunk), section);
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/table/tableSection");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                // Only tableSection elements whose type equals string-table entry 92750 produce
                // tables; every other section is skipped.
                if (xmlElement.GetAttribute("type") == StringResources.StringTable.GetString(92750))
                {
                    XmlNodeList xmlNodeList2 = xmlNode.SelectNodes("Unit");
                    foreach (XmlNode xmlNode2 in xmlNodeList2)
                    {
                        XmlElement xmlElement2 = (XmlElement)xmlNode2;
                        PdfPTable zBDWQDZB = getZBDWQDZB(pdfGenerate, globalCache, xmlElement2.GetAttribute("DWGCMC"));
                        thisSectionQDJ = 0m;
                        // The header was built in 10 point bold; switching to 10 point regular
                        // here keeps the listed rows from being bold.
                        pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f);
                        // The top-level Unit gets no row of its own; only the Units below it are
                        // listed and summed.
                        getFBFXJE(pdfGenerate, globalCache, arrayList, xmlNode2);
                        // The total row spans all 6 columns. The sum is rounded to 2 decimals away
                        // from zero, so 12.345 becomes 12.35, not the 12.34 that default banker's
                        // rounding would give.
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("DWGCMC") + StringResources.StringTable.GetString(138072) + PDFGenerate.ConvertJE(Math.Round(thisSectionQDJ, 2, MidpointRounding.AwayFromZero).ToString()) + StringResources.StringTable.GetString(138098), 1, 6);
                        pdfGenerate.AddInSection(zBDWQDZB, section);
                    }
                }
            }
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Depth-first walk: each child Unit of node gets its row and is added to the total before
        /// its own children are visited, so a parent's HJ and its children's HJ both count. An
        /// empty HJ counts as 0, while text Convert.ToDecimal cannot parse throws a FormatException
        /// and stops the report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void getFBFXJE(PDFGenerate pdfGenerate, global::ElvaLio.GlobalCache globalCache, System.Collections.ArrayList xmList, XmlNode node)
        {
            XmlNodeList xmlNodeList = node.SelectNodes("Unit");
            foreach (XmlNode item in xmlNodeList)
            {
                pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f);
                XmlElement xmlElement = (XmlElement)item;
                // Six cells per Unit match the six header columns, and their order sets the column
                // each value falls under.
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(138230)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("DWGCMC"));
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("DW"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GCL")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("DJ")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("HJ")));
                thisSectionQDJ += Convert.ToDecimal((!(xmlElement.GetAttribute("HJ") == "")) ? xmlElement.GetAttribute("HJ") : "0");
                getFBFXJE(pdfGenerate, globalCache, xmList, item);
            }
        }
    }
}
