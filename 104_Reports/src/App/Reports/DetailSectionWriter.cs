/*
 * Adds a titled section to the cached chapter and fills a six-column table from a cached XML tree.
 * GenarateFbfxTab4 sets up the table and its header, and WriteFbfx writes one group row for each
 * top-level match. GenarateFbfxTab5 then recurses depth-first, so each node's own row is followed
 * directly by its descendants' rows. The rows are passed to pdfGenerate rather than to the table
 * object, so the order of these calls decides the table's content.
 */
#region

using Alvorio.ZTB.Core;
using iTextSharp.text;
using PdfWriterDialog;
#endregion

namespace App.Reports
{
    using StringTable = Resources.StringTable;
    public class DetailSectionWriter
    {
        private static iTextSharp.text.pdf.PdfPTable GenarateFbfxTab4(PDFGenerate pdfGenerate)
        {
            // The header cells take this style-1, 9-point font because it is set before they are
            // created; WriteFbfx resets the font after this method returns.
            pdfGenerate.SetFont(StringTable.GetString(320), 9f, 1);

            float[] widths4 = { 2f, 5f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfPTable4 = pdfGenerate.CreatePDFTable(6, widths4);
            // One header row makes iTextSharp repeat the first row at the top of each page the
            // table spans.
            pdfPTable4.HeaderRows = 1;

            float[] widths = { 2f, 5f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable pdfPTable5 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable5.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(128820)));
            pdfPTable5.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(128830)));
            pdfPTable5.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(1418)));
            pdfPTable5.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(1184)));
            pdfPTable5.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(15160)));
            pdfPTable5.AddCell(pdfGenerate.CreateCell2(StringTable.GetString(4066)));
            // AddToCell2 receives no target table, so pdfGenerate decides which table gets the
            // header, placed across all 6 columns. pdfPTable4 is returned without any row added to
            // it directly.
            pdfGenerate.AddToCell2(pdfPTable5, 1, 6);

            return pdfPTable4;
        }

        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection(StringTable.GetString(128842), 1, globalCache.chap);

            pdfGenerate.SetFont(StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(128842)), sec);

            pdfGenerate.SetFont(StringTable.GetString(320), 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase(StringTable.GetString(516));
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.GetString(90));

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk2), sec);

            iTextSharp.text.pdf.PdfPTable pdfPTable4 = GenarateFbfxTab4(pdfGenerate);

            // The plain 9-point font is restored here so that body rows do not inherit the
            // header's style.
            pdfGenerate.SetFont(StringTable.GetString(320), 9);

            System.Xml.XmlNode node_ZYHTTK2 = globalCache.ReadNode_Temp(StringTable.GetString(127022));

            System.Collections.ArrayList nodeList1 = new System.Collections.ArrayList();

            System.Xml.XmlElement eletemp = (System.Xml.XmlElement)node_ZYHTTK2;

            // Rows are written only when this attribute of the root matches the expected string;
            // otherwise the table holds only what GenarateFbfxTab4 added.
            if (eletemp.GetAttribute(StringTable.GetString(4302)) == StringTable.GetString(1142))
            {

                // Each top-level match becomes a group row: its first value fills one cell and its
                // second spans the other 5 columns. Its nested rows come right after it.
                foreach (System.Xml.XmlNode node in node_ZYHTTK2.SelectNodes(StringTable.GetString(127058)))
                {
                    System.Xml.XmlElement elePCContractClause = (System.Xml.XmlElement)node;

                    pdfGenerate.AddToCell2(elePCContractClause.GetAttribute(StringTable.GetString(4198)));
                    pdfGenerate.AddToCell2(elePCContractClause.GetAttribute(StringTable.GetString(1884)), 1, 5);

                    GenarateFbfxTab5(pdfGenerate, globalCache, nodeList1, node);
                }
            }

            // The table is added to the section only after every row has been written, and the
            // section then moves on to a new page.
            pdfGenerate.AddInSection(pdfPTable4, sec);
            pdfGenerate.NewSectionPage(sec);
        }

        private static void GenarateFbfxTab5(PDFGenerate pdfGenerate, GlobalCache globalCache, System.Collections.ArrayList arrNodeBiao, System.Xml.XmlNode nodetemp)
        {
            // The same relative XPath is applied again at each level, and recursion stops at nodes
            // with no matches. For a node A whose children are B and C, where B has a child D, the
            // rows come out in the order B, D, C.
            foreach (System.Xml.XmlNode node in nodetemp.SelectNodes(StringTable.GetString(127058)))
            {
                System.Xml.XmlElement elePCContractClause = (System.Xml.XmlElement)node;

                pdfGenerate.AddToCell2(elePCContractClause.GetAttribute(StringTable.GetString(4198)));
                // The description cell is left-aligned in a single column, so each row fills
                // exactly the table's 6 columns.
                pdfGenerate.AddToCell2_Left(elePCContractClause.GetAttribute(StringTable.GetString(1884)), 1, 1);
                pdfGenerate.AddToCell2(elePCContractClause.GetAttribute(StringTable.GetString(444)));
                // Each of the three amounts is formatted by ConvertJE and right-aligned so the
                // figures line up in their columns.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elePCContractClause.GetAttribute(StringTable.GetString(452))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elePCContractClause.GetAttribute(StringTable.GetString(4726))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elePCContractClause.GetAttribute(StringTable.GetString(8920))), 1, 1);
                GenarateFbfxTab5(pdfGenerate, globalCache, arrNodeBiao, node);
            }
        }
    }
}
