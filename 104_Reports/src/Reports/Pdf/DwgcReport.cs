/*
 * Writes the single-project cost section: a heading and a project-name line under the chapter held
 * in globalCache.chap, then a four-column numbered table whose rows come from the nodes selected
 * in globalCache.doc_temp. WriteDWGC drives the flow and calls CreateTitleTable for the bold
 * header row. It then sets the shared font of pdfGenerate back to regular, since each SetFont call
 * governs the cells added after it. A selected node whose flagged attribute matches lists its
 * child nodes first and then its own row, and one running counter numbers all of them.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Reports.Pdf
{
    public class DwgcReport
    {
        /// <summary>
        /// 单项工程费用表标题(SZ30版本)
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateTitleTable(PDFGenerate pdfGenerate)
        {
            float[] widths = new float[] { 1f, 2f, 3f, 2f };
            // The header cells below go through pdfGenerate rather than table.AddCell, so they
            // rely on this newly created table being the one pdfGenerate fills.
            PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            // The first row holds the four labels; marking it as a header makes iTextSharp repeat
            // it when the table runs onto another page.
            table.HeaderRows = 1;

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9, Font.BOLD);
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(158950));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(158958));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(14928));

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            iTextSharp.text.Section chap = pdfGenerate.CreateSection(StringResources.StringTable.GetString(158970), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(158970)), chap);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase p1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
            Chunk p2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, p2), chap);

            PdfPTable table = CreateTitleTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            // One counter numbers child rows and node rows alike: a matching node with two
            // children gets rows 1 and 2 for them and 3 for itself, and the next node starts at 4.
            int i = 1;
            XmlNodeList sgtyList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(157588));
            foreach (XmlNode node in sgtyList)
            {
                XmlElement nodeSGTY = (XmlElement)node;
                // Only nodes whose attribute equals this value contribute child rows, and those
                // rows come before the node's own row; every selected node still gets its own row
                // below.
                if (nodeSGTY.GetAttribute(StringResources.StringTable.GetString(12156)) == StringResources.StringTable.GetString(696))
                {
                    foreach (XmlNode nodeSCFFL in node.ChildNodes)
                    {
                        XmlElement dataNode = (XmlElement)nodeSCFFL;
                        pdfGenerate.AddToCell2((i++).ToString());
                        pdfGenerate.AddToCell2_Left(dataNode.GetAttribute(StringResources.StringTable.GetString(6254)), 1, 1);
                        pdfGenerate.AddToCell2_Left(dataNode.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dataNode.GetAttribute(StringResources.StringTable.GetString(6302))), 1, 1);
                    }
                }
                pdfGenerate.AddToCell2((i++).ToString());
                // The name cell gets 2 in its last argument where the other cells get 1, so that,
                // with the number and the amount, this row fills the four columns.
                pdfGenerate.AddToCell2_Left(nodeSGTY.GetAttribute(StringResources.StringTable.GetString(194)), 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nodeSGTY.GetAttribute(StringResources.StringTable.GetString(234))), 1, 1);
            }
            pdfGenerate.AddInSection(table, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
