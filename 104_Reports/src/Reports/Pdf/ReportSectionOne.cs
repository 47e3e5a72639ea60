/*
 * Builds a PDF section whose five-column table lists the children of one doc_temp node, with three
 * empty columns left for marking by hand. It opens with the same heading and label lines as the
 * other section writers. CreateHeaderTable writes the bold header, and WriteCsxm1 then switches to
 * a regular font before adding data rows, so the two calls must keep that order. Row numbers come
 * from an attribute on each node, not from a counter.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using Localization;

namespace Reports.Pdf
{
    public class ReportSectionOne
    {
        /// <summary>
        /// 返回外层表格对象
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            // The bold font is set before the table exists, so all five header cells are bold
            // until WriteCsxm1 resets the font.
            o.SetFont(StringTable.Get(846), 10.0f, Font.BOLD);
            //创建外部表格
            float[] widths = new float[] { 1f, 6f, 2f, 2f, 2f };
            PdfPTable fdtable = o.CreatePDFTable(5, widths);
            //设置表头
            fdtable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("数据要求");
            o.AddToCell2("有");
            o.AddToCell2("无");
            o.AddToCell2("备注");

            return fdtable;
        }

        public static void WriteCsxm1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //创建目录Section
            Section root1 = pdfGenerate.CreateSection(StringTable.Get(86490), 1, globalCache.chap);
            //创建段
            pdfGenerate.SetFont(StringTable.Get(898), 16, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(86490)), root1);
            //创建正文描述
            pdfGenerate.SetFont(StringTable.Get(898), 12, Font.BOLD);
            Phrase pb1 = pdfGenerate.CreatePhrase(StringTable.Get(926));
            pdfGenerate.SetFont(StringTable.Get(8680), 12);
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pb1, c1), root1);
            //创建全设数据要求
            PdfPTable fdTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.Get(846), 10.0f);
            // SelectSingleNode returns null when nothing matches, and the ChildNodes access then
            // throws NullReferenceException.
            XmlNode root_2 = globalCache.doc_temp.SelectSingleNode(StringTable.Get(86520));
            foreach (XmlNode r in root_2.ChildNodes)
            {
                XmlElement c = (XmlElement)r;
                // Both branches write the same row for the node. A matching node also gets one row
                // per child, written after its own row.
                if (r.LocalName == StringTable.Get(998))
                {
                    pdfGenerate.AddToCell2(c.GetAttribute(StringTable.Get(1712)));
                    pdfGenerate.AddToCell2_Left(c.GetAttribute(StringTable.Get(1016)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // foreach casts each child to XmlElement, so a text or comment child throws
                    // InvalidCastException.
                    foreach (XmlElement w in r.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(w.GetAttribute(StringTable.Get(1712)));
                        pdfGenerate.AddToCell2_Left(w.GetAttribute(StringTable.Get(1016)), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(c.GetAttribute(StringTable.Get(1712)));
                    pdfGenerate.AddToCell2_Left(c.GetAttribute(StringTable.Get(1016)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }
            // The closing row spans its text over four columns plus one empty cell, giving the
            // table's five.
            pdfGenerate.AddToCell2(StringTable.Get(3726), 1, 4);
            pdfGenerate.AddToCell2("");
            // The table joins the section only after every row is written.
            pdfGenerate.AddInSection(fdTable, root1);
            pdfGenerate.NewSectionPage(root1);
        }
    }
}
