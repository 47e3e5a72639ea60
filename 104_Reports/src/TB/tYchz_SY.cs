/*
 * Builds the contract price summary chapter: a title, a project-name line from
 * globalCache.strXMMC, and a four-column table with its header repeated on each page. For each
 * QdBt heading element, a Lb of "1" first adds one row per child element. Every QdBt heading then
 * adds its own row carrying its total. One sequence number runs across all rows.
 */
namespace TB
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System.Xml;

    internal class tYchz_SY
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            float[] widths = new float[] { 1f, 2f, 3f, 1f };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            // In iTextSharp, HeaderRows = 1 repeats the first row at the top of every page the
            // table spans.
            table.HeaderRows = 1;
            pdfGenerate.SetFont("宋体", 10f, 1);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("章次");
            pdfGenerate.AddToCell2("科目名称");
            pdfGenerate.AddToCell2("金额（元）");
            return table;
        }

        public static void WriteYchz_SY(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("合同价汇总表");
            pdfGenerate.SetFont("黑体", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "合同价汇总表"), chapter);
            pdfGenerate.SetFont("黑体", 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("楷体", 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chapter);
            PdfPTable table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 10f);
            int index = 1;
            XmlNodeList nodeDxgcList = globalCache.ReadNodes("/JingJiBiao/Dxgcxx/Dwgcxx/QdXm/QdBt");
            foreach (XmlNode node in nodeDxgcList)
            {
                XmlElement element = (XmlElement) node;
                // Only headings marked "1" list their children. Every child node is cast to
                // XmlElement, so a text or comment child would fail the cast.
                if (element.GetAttribute("Lb") == "1")
                {
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        XmlElement element1 = (XmlElement) node1;
                        pdfGenerate.AddToCell2((index++).ToString());
                        pdfGenerate.AddToCell2(element1.GetAttribute("Qdbm"));
                        pdfGenerate.AddToCell2_Left(element1.GetAttribute("Mc"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("Zhhj")), 1, 1);
                    }
                }
                // The heading's own row comes after its children, so a heading with three children
                // takes numbers 1–3 for them and 4 for itself. The Bm label call takes the place
                // of two of the four columns.
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2(element.GetAttribute("Bm"), 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Je")), 1, 1);
            }
            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
