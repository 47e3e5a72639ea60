/*
 * Builds one PDF section from globalCache: a heading, a bold label followed by the strDwgcMC value
 * and the strDwgcBH value in full-width parentheses, then a four-column table filled from doc_temp
 * nodes. CreateHeaderTable makes the table and its bold header row, and WriteDWGC then appends
 * data rows in a regular font. Cells are written through PDFGenerate calls that take no table
 * argument, so the header must be built before any data cell.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using Localization;
namespace Reports.Pdf
{
    public class DrawingListSection
    {
        /// <summary>
        /// 返回表格对象
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            //创建外部表格
            float[] widths = new float[] { 1f, 2f, 3f, 2f };
            // The width array has one entry per column, and HeaderRows = 1 marks the first row as
            // the header that iTextSharp repeats when the table breaks across pages.
            PdfPTable fdtable = o.CreatePDFTable(4, widths);
            //设置表头
            fdtable.HeaderRows = 1;
            o.SetFont(StringTable.Get(846), 10.0f, Font.BOLD);
            o.AddToCell2("序号");
            o.AddToCell2("分类分项名称");
            o.AddToCell2("施工内容、特征描述");
            o.AddToCell2("备注");
            return fdtable;
        }
        public static void WriteDWGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //创建目录Section
            Section root1 = pdfGenerate.CreateSection(StringTable.Get(84250), 1, globalCache.chap);
            //创建段
            pdfGenerate.SetFont(StringTable.Get(898), 16, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(84250)), root1);
            //创建正文描述
            pdfGenerate.SetFont(StringTable.Get(898), 12, Font.BOLD);
            Phrase pb1 = pdfGenerate.CreatePhrase(StringTable.Get(926));
            pdfGenerate.SetFont(StringTable.Get(8680), 12);
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pb1, c1), root1);
            //创建施工内容
            PdfPTable fdTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.Get(846), 10.0f);
            int index = 1;
            // Only nodes whose attribute matches get their children listed, but every selected
            // node gets its own row after its children. index counts rows: a matching node with
            // two children gives rows 1 and 2, then 3 for the node.
            XmlNodeList roots = globalCache.doc_temp.SelectNodes(StringTable.Get(82848));
            foreach (XmlNode r in roots)
            {
                XmlElement c = (XmlElement)r;
                if (c.GetAttribute(StringTable.Get(5840)) == StringTable.Get(1272))
                {
                    foreach (XmlNode sc in r.ChildNodes)
                    {
                        // Each child must be an element, or the cast throws InvalidCastException.
                        XmlElement c_sc = (XmlElement)sc;
                        pdfGenerate.AddToCell2((index++).ToString());
                        pdfGenerate.AddToCell2_Left(c_sc.GetAttribute(StringTable.Get(10938)), 1, 1);
                        pdfGenerate.AddToCell2_Left(c_sc.GetAttribute(StringTable.Get(1016)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(c_sc.GetAttribute(StringTable.Get(4854))), 1, 1);
                    }
                }
                pdfGenerate.AddToCell2((index++).ToString());
                // The third argument spans this text over two columns, so the three cells fill all
                // four.
                pdfGenerate.AddToCell2_Left(c.GetAttribute(StringTable.Get(1016)), 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(c.GetAttribute(StringTable.Get(2778))), 1, 1);
            }
            pdfGenerate.AddInSection(fdTable, root1);
            pdfGenerate.NewSectionPage(root1);
        }
    }
}
