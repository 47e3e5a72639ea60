/*
 * Writes the bill of quantities as a section inside the shared globalCache.chap chapter, covering
 * the single unit selected by globalCache.strDwgcBH. It picks the Qdhzmx element whose Xh
 * attribute matches that unit and walks its children to fill a six-column table. Top-level Qdbt
 * headings become bold two-cell rows, and the Qdmx items become full detail rows. Each helper
 * resets the font before writing, so the bold heading style does not spread to the item rows.
 */
namespace TB
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System.Xml;

    internal class tYcjt_Old
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f, 1);
            float[] widths = new float[] { 2f, 6f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("子目号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            return table;
        }

        public static void WriteYcjt(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            int gclxh = 1;
            Section section = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + "--" + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            // When no Qdhzmx matches, the loop is skipped and the section gets a table holding
            // only its header row.
            XmlNode nodeDxgc = globalCache.ReadNode("/JingJiBiao/Qdhz/Qdhzmx[@Xh = '" + globalCache.strDwgcBH + "']");
            if (nodeDxgc != null)
            {
                for (int i = 0; i < nodeDxgc.ChildNodes.Count; i++)
                {
                    // Children that are neither Qdbt nor Qdmx are skipped.
                    if (nodeDxgc.ChildNodes.Item(i).LocalName == "Qdbt")
                    {
                        AddCell_BT(pdfGenerate, (XmlElement) nodeDxgc.ChildNodes.Item(i), gclxh);
                        gclxh++;
                        foreach (XmlNode childNode2 in nodeDxgc.ChildNodes.Item(i).ChildNodes)
                        {
                            if (childNode2.LocalName == "Qdmx")
                            {
                                AddCell(pdfGenerate, (XmlElement) childNode2, gclxh);
                                continue;
                            }
                            // A nested Qdbt is written as a normal detail row, not in bold. Each
                            // of its children is then written the same way, whatever its name.
                            if (childNode2.LocalName == "Qdbt")
                            {
                                AddCell(pdfGenerate, (XmlElement) childNode2, gclxh);
                                foreach (XmlNode childNode3 in childNode2)
                                {
                                    AddCell(pdfGenerate, (XmlElement) childNode3, gclxh);
                                }
                            }
                        }

                        continue;
                    }
                    if (nodeDxgc.ChildNodes.Item(i).LocalName == "Qdmx")
                    {
                        AddCell(pdfGenerate, (XmlElement) nodeDxgc.ChildNodes.Item(i), gclxh);
                    }
                }
            }
            pdfGenerate.AddInSection(table, section);
        }

        private static void AddCell(PDFGenerate pdfGenerate, XmlElement element, int index)
        {
            // The font is reset to regular each call because AddCell_BT switches to bold. Without
            // this reset, item rows after a heading would print in bold.
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmh"));
            pdfGenerate.AddToCell2_Left(element.GetAttribute("Xmmc"), 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Dw"));
            // The quantity passes through the same ConvertJE formatting as the money columns.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Sl")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Dj")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Hj")), 1, 1);
        }

        private static void AddCell_BT(PDFGenerate pdfGenerate, XmlElement element, int index)
        {
            pdfGenerate.SetFont("宋体", 9f, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Xmh"));
            // Two calls fill the six columns: the item number takes one, and the name takes the
            // remaining five through the 1, 5 arguments.
            pdfGenerate.AddToCell2_Left(element.GetAttribute("Xmmc"), 1, 5);
        }
    }
}
