/*
 * Builds a PDF section with an eight-column table of rows read from one doc_temp node, preceded by
 * the same heading and label lines as the other section writers. CreateHeaderTable writes a header
 * of six cells plus a nested two-column table, and WriteCsxm2 then adds rows in a regular font.
 * Matching group nodes produce a title row followed by one row per child, and other nodes produce
 * one data row each. The PDFGenerate font and cell calls keep their own state, so their order
 * decides styling and placement.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using Localization;
namespace Reports.Pdf
{
    public class ReportSectionTwo
    {
        /// <summary>
        /// 返回表格对象
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.Get(846), 10.0f, Font.BOLD);
            //创建外部表格
            float[] widths = new float[] { 1f, 3f, 3f, 5f, 2f, 2f, 2f, 2f };
            // Eight relative widths, one per column; HeaderRows = 1 keeps the first row as the
            // repeated header.
            PdfPTable fdtable = o.CreatePDFTable(8, widths);
            //设置表头
            fdtable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("专业（系统）名称");
            o.AddToCell2("数据要求");
            o.AddToCell2("有");
            o.AddToCell2("无");
            o.AddToCell2(StringTable.Get(10600));
            //创建内部表格
            float[] widths1 = new float[] { 2f, 2f };
            // The inner table's first cell spans both of its columns, so it shows a title over two
            // sub-headings.
            PdfPTable innertable = o.CreatePDFTable(widths1);
            //设置表头
            innertable.AddCell(o.CreateCell2("处理意见", 1, 2));
            innertable.AddCell(o.CreateCell2("同意按规定修改"));
            innertable.AddCell(o.CreateCell2("送发包人或代理"));
            // Placed with a span of 2, the inner table fills the last two columns: six cells plus
            // two spans make eight.
            o.AddToCell2(innertable, 1, 2);
            return fdtable;
        }

        public static void WriteCsxm2(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //创建目录Section
            Section root1 = pdfGenerate.CreateSection(StringTable.Get(10652), 1, globalCache.chap);
            //创建段
            pdfGenerate.SetFont(StringTable.Get(898), 16, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(10652)), root1);
            //创建正文描述
            pdfGenerate.SetFont(StringTable.Get(898), 12, Font.BOLD);
            Phrase pb1 = pdfGenerate.CreatePhrase(StringTable.Get(926));
            pdfGenerate.SetFont(StringTable.Get(8680), 12);
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pb1, c1), root1);
            //创建专业的数据要求
            PdfPTable fdTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.Get(846), 10.0f);
            // A missing node makes SelectSingleNode return null and the loop throws
            // NullReferenceException.
            XmlNode root_2 = globalCache.doc_temp.SelectSingleNode(StringTable.Get(10682));
            foreach (XmlNode r in root_2.ChildNodes)
            {
                XmlElement c = (XmlElement)r;
                // A matching node gets a title row with only its text in the third column, then
                // one full row per child. Every child must be an element, or the foreach cast
                // throws.
                if (r.LocalName == StringTable.Get(1090))
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(c.GetAttribute(StringTable.Get(1016)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    //循环添加
                    foreach (XmlElement w in r.ChildNodes)
                    {
                        // The same attribute fills both of the first two columns. The following
                        // four attributes go to columns three to six, and the last two cells stay
                        // empty under the nested header.
                        pdfGenerate.AddToCell2(w.GetAttribute(StringTable.Get(1712)));
                        pdfGenerate.AddToCell2(w.GetAttribute(StringTable.Get(1712)));
                        pdfGenerate.AddToCell2_Left(w.GetAttribute(StringTable.Get(1016)), 1, 1);
                        pdfGenerate.AddToCell2_Left(w.GetAttribute(StringTable.Get(1400)), 1, 1);
                        pdfGenerate.AddToCell2(w.GetAttribute(StringTable.Get(1278)));
                        pdfGenerate.AddToCell2_Right(w.GetAttribute(StringTable.Get(1286)), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                }
                else
                {
                    // A non-matching node is written as a single data row with the same layout as
                    // a child row.
                    pdfGenerate.AddToCell2(c.GetAttribute(StringTable.Get(1712)));
                    pdfGenerate.AddToCell2(c.GetAttribute(StringTable.Get(1712)));
                    pdfGenerate.AddToCell2_Left(c.GetAttribute(StringTable.Get(1016)), 1, 1);
                    pdfGenerate.AddToCell2_Left(c.GetAttribute(StringTable.Get(1400)), 1, 1);
                    pdfGenerate.AddToCell2(c.GetAttribute(StringTable.Get(1278)));
                    pdfGenerate.AddToCell2_Right(c.GetAttribute(StringTable.Get(1286)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }
            // The final text spans seven columns and one empty cell completes the eighth.
            pdfGenerate.AddToCell2(StringTable.Get(3726), 1, 7);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(fdTable, root1);
            pdfGenerate.NewSectionPage(root1);
        }
    }
}
