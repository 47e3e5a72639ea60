/*
 * Writes the bid price summary section: a title, the project name with its number in parentheses,
 * and a four-column table. For each QdBt under doc_temp's QdXm, items of category "1" first list
 * each child with its code, name and total. Every QdBt then gets its own amount row, and one
 * running number covers both kinds of row.
 */
using Alvorio.ZTB.Core;
using com.alvorio.db;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Zbb;

namespace ElvaLio.GALVEVAN.ZB
{
    class BidSummaryTable
    {
        #region 2、投标报价汇总表：

        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] width = new float[] { 1, 2, 3, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, width);
            // HeaderRows = 1 makes the single heading row repeat when the table breaks across
            // pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("章次");
            pdfGenerate.AddToCell2("科目名称");
            pdfGenerate.AddToCell2("金额");
            return table;
        }

        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("投标报价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价汇总表"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk2), section);

            PdfPTable tableheader = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            int i = 1;
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("Dwgcxx/QdXm/QdBt");

            foreach (XmlNode node1 in nodeList)
            {
                XmlElement ele = (XmlElement)node1;
                // Only category "1" items expand into child rows; the others contribute just their
                // own summary row below.
                if (ele.GetAttribute("Lb") == "1")
                {
                    // Every child of a category "1" item is cast to XmlElement, so the node must
                    // hold elements only.
                    foreach (XmlNode node2 in node1.ChildNodes)
                    {
                        XmlElement ele2 = (XmlElement)node2;
                        pdfGenerate.AddToCell2((i++).ToString());
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("Qdbm"), 1, 1);
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute("Zhhj")), 1, 1);
                    }
                }
                pdfGenerate.AddToCell2((i++).ToString());
                // The name cell spans the chapter and name columns, so this summary row still
                // fills four columns: number, name over two, amount.
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Name"), 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Je")), 1, 1);

            }

            pdfGenerate.AddInSection(tableheader, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion
    }
}
