/*
 * Writes the itemized section from one node read with ReadNode_Temp. When that node's flagged
 * attribute matches, each node selected under it by a fixed path gets its own table, titled with
 * its name and built by CreateSectionTitle. GetDataNode then writes a row for every node below
 * that group, recursing with the same path so each parent row comes before its children. A summary
 * row closes each table, and a single page break ends the section after all groups.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Collections;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Reports.Pdf
{
    public class FbfxTableReport30
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateSectionTitle(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache, string title)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9, Font.BOLD);
            float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;

            widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };

            PdfPTable headerTable = pdfGenerate.CreatePDFTable(widths);
            headerTable.AddCell(pdfGenerate.CreateCell2(title, 1, 6));
            headerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(159444)));
            headerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(159454)));
            headerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(3628)));
            headerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(750)));
            headerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(7252)));
            headerTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(6132)));
            pdfGenerate.AddToCell2(headerTable, 1, 6);

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            iTextSharp.text.Section chap = pdfGenerate.CreateSection(StringResources.StringTable.GetString(159466), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(159466)), chap);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase p1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(159482));
            Chunk p2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, p2), chap);

            XmlNode nodeSGTY = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(157588));
            ArrayList nodelist = new ArrayList();
            XmlElement nodeElement = (XmlElement)nodeSGTY;
            // When this attribute does not match, no group table is written, and the section holds
            // only the heading, the project line and the page break.
            if (nodeElement.GetAttribute(StringResources.StringTable.GetString(12156)) == StringResources.StringTable.GetString(696))
            {
                XmlNodeList sgtyList = nodeSGTY.SelectNodes(StringResources.StringTable.GetString(14360));
                foreach (XmlNode node in sgtyList)
                {
                    XmlElement nodeSCFFL = (XmlElement)node;
                    PdfPTable table = CreateSectionTitle(pdfGenerate, globalCache, nodeSCFFL.GetAttribute(StringResources.StringTable.GetString(194)));

                    // GetDataNode sets 9 point before each row it writes, so the summary row below
                    // uses 9 point when the group had rows and 10 point only when it had none.
                    pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10);
                    GetDataNode(pdfGenerate, globalCache, nodelist, node);
                    pdfGenerate.AddToCell2(nodeSCFFL.GetAttribute(StringResources.StringTable.GetString(194)) + StringResources.StringTable.GetString(159578) + PDFGenerate.ConvertJE(nodeSCFFL.GetAttribute(StringResources.StringTable.GetString(6302))) + StringResources.StringTable.GetString(159604), 1, 6);
                    pdfGenerate.AddInSection(table, chap);
                }
            }
            // NewSectionPage runs once, after every group table has been added, not once per
            // table.
            pdfGenerate.NewSectionPage(chap);
        }



        /// <summary>
        /// For each child matched by the path, writes three text cells and three ConvertJE amounts,
        /// then recurses into that child before moving to its next sibling. For example, group G
        /// with child X, where X has child Y, and a second child Z gives rows X, Y, Z.
        /// </summary>
        private static void GetDataNode(PDFGenerate ogenerate, PdfWriterDialog2.GlobalCache globalCache, ArrayList nodelist, XmlNode fbNode)
        {
            XmlNodeList nodeChildList = fbNode.SelectNodes(StringResources.StringTable.GetString(14360));
            foreach (XmlNode childNode in nodeChildList)
            {
                ogenerate.SetFont(StringResources.StringTable.GetString(0), 9);
                XmlElement nodeChid = (XmlElement)childNode;
                ogenerate.AddToCell2(nodeChid.GetAttribute(StringResources.StringTable.GetString(6254)));
                ogenerate.AddToCell2_Left(nodeChid.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
                ogenerate.AddToCell2(nodeChid.GetAttribute(StringResources.StringTable.GetString(900)));
                ogenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeChid.GetAttribute(StringResources.StringTable.GetString(908))), 1, 1);
                ogenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeChid.GetAttribute(StringResources.StringTable.GetString(6314))), 1, 1);
                ogenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeChid.GetAttribute(StringResources.StringTable.GetString(6302))), 1, 1);

                GetDataNode(ogenerate, globalCache, nodelist, childNode);
            }
        }

    }
}
