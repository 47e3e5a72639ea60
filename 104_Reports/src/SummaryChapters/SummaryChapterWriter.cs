/*
 * Builds its own chapter, separate from cac.chap, with a heading and a phrase built from the
 * cache's strDwgcMC and strDwgcBH values. It adds a four-column table with a header row, one row
 * per element in a node list and a final row holding the sum of every row's amount. The table is
 * added to the chapter, and the chapter is then added with the flag true.
 */
using System;
using z3ZPTI8i06ludyn5aC;
namespace SummaryChapters {
    using static z3ZPTI8i06ludyn5aC.StringResolver;
    class SummaryChapterWriter {
        static iTextSharp.text.pdf.PdfPTable CreateHeader(Alvorio.ZTB.Core.PDFGenerate p) {
            p.SetFont(RWZl32Mm4l(1940), 10.0f, 1);

            // The relative widths 1+4+2+2 = 9 give the second column 4/9 of the width.
            float[] iArray = new float[] { 1, 4, 2, 2 };

            iTextSharp.text.pdf.PdfPTable pTable_1 = p.CreatePDFTable(4, iArray);
            p.AddToCell2(RWZl32Mm4l(130364), 0, 0, 1, 1, 1);
            p.AddToCell2(RWZl32Mm4l(14238), 0, 1, 1, 1, 1);
            p.AddToCell2(RWZl32Mm4l(1968), 0, 2, 1, 1, 1);
            p.AddToCell2(RWZl32Mm4l(9754), 0, 3, 1, 1, 1);

            return pTable_1;
        }

        static void WriteInfo(Alvorio.ZTB.Core.PDFGenerate p, string xh, int rowIndex, string dm, double je, string bz) {
            p.SetFont(RWZl32Mm4l(1940), 11);

            p.AddToCell2(xh, rowIndex, 0, 1, 1, 1, 1);
            p.AddToCell2(dm, rowIndex, 1, 1, 1, 0, 1);
            // The amount is formatted with double.ToString in the current culture, so 20.5 may
            // appear with a comma separator.
            p.AddToCell2(je.ToString(), rowIndex, 2, 1, 1, 2, 1);
            p.AddToCell2(bz, rowIndex, 3, 1, 1, 2, 1);
        }

        public static void WriteSummaryChapter(Alvorio.ZTB.Core.PDFGenerate p, ElvaLio.GlobalCache cac) {
            string strDm;
            string strXh = "";
            int tableIndex = 1;
            double dJee = 0;
            double sum = 0;
            // A fresh chapter is created here instead of using cac.chap, so this content stands
            // apart from the chapter other writers share.
            iTextSharp.text.Chapter chap = p.CreateChapter(RWZl32Mm4l(130372));
            p.SetFont(RWZl32Mm4l(2032), 16.0f, 1);
            p.AddInChapter(p.CreateParagraph(1, RWZl32Mm4l(130372)), chap);
            //内容
            p.SetFont(RWZl32Mm4l(2032), 12.0f, 1);
            iTextSharp.text.Phrase aPhrase = p.CreatePhrase(RWZl32Mm4l(2040));
            p.SetFont(RWZl32Mm4l(2054), 12.0f);
            iTextSharp.text.Chunk aChunk = p.CreateChunk(cac.strDwgcMC + RWZl32Mm4l(2062) + cac.strDwgcBH + RWZl32Mm4l(2068));
            p.AddInChapter(p.AddChunk(aPhrase, aChunk), chap);
            //创建头部
            iTextSharp.text.pdf.PdfPTable pTable = CreateHeader(p);

            p.SetFont(RWZl32Mm4l(1940), 11.0f);
            System.Xml.XmlNodeList nodeList = cac.ReadNodes(RWZl32Mm4l(130390));
            // Each node is cast to XmlElement by the foreach, so a node that is not an element
            // throws.
            foreach (System.Xml.XmlElement ele in nodeList) {
                strXh = ele.GetAttribute(RWZl32Mm4l(29804)); ;
                strDm = ele.GetAttribute(RWZl32Mm4l(68));
                // An empty attribute is replaced by a resolved default string before parsing; a
                // non-numeric value makes Double.Parse throw FormatException.
                dJee = Double.Parse(ele.GetAttribute(RWZl32Mm4l(4198)) == "" ? RWZl32Mm4l(2176) : ele.GetAttribute(RWZl32Mm4l(4198)));
                string strBZ = ele.GetAttribute(RWZl32Mm4l(7274));
                // The sum feeds the total row: amounts 12.5 and 7.5 give 20, written in the row
                // after the last item.
                sum += dJee;
                WriteInfo(p, strXh, tableIndex, strDm, dJee, strBZ);
                // After the loop, tableIndex points one past the last data row, which is where the
                // total row is placed.
                tableIndex++;
            }
            //添加合计
            WriteInfo(p, "", tableIndex, RWZl32Mm4l(130436), sum, "");
            p.AddInChapter(pTable, chap);

            //添加章节
            p.AddInChapter(chap, true);
        }

    }
}
