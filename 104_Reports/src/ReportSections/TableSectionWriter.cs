/*
 * Adds a titled section to the shared chapter in cac.chap. The section holds a heading paragraph
 * and a labelled phrase built from two attributes of one node. It also holds a six-column table: a
 * bold header row, then one row per child element of a second node. The table goes into the
 * section once every row is written. Cells are placed by calls on p using row and column numbers
 * rather than on pTable, so all rows are written between CreateHeader and AddInSection.
 */
using z3ZPTI8i06ludyn5aC;
namespace ReportSections {
    using static z3ZPTI8i06ludyn5aC.StringResolver;
    class TableSectionWriter {
        static iTextSharp.text.pdf.PdfPTable CreateHeader(Alvorio.ZTB.Core.PDFGenerate p) {
            p.SetFont(RWZl32Mm4l(1940), 9.0f, 1);

            // The widths are relative: 2+7+1+1+1+1 = 13, so the second column gets 7/13 of the
            // table width.
            float[] iArray = new float[] { 2, 7, 1, 1, 1, 1 };

            iTextSharp.text.pdf.PdfPTable pTable_1 = p.CreatePDFTable(6, iArray);
            // The header occupies row 0, which is why data rows start at 1.
            p.AddToCell2(RWZl32Mm4l(4110), 0, 0, 1, 1, 1);
            p.AddToCell2(RWZl32Mm4l(4120), 0, 1, 1, 1, 1);
            p.AddToCell2(RWZl32Mm4l(4132), 0, 2, 1, 1, 1);
            p.AddToCell2(RWZl32Mm4l(4140), 0, 3, 1, 1, 1);
            p.AddToCell2(RWZl32Mm4l(4148), 0, 4, 1, 1, 1);
            p.AddToCell2(RWZl32Mm4l(4156), 0, 5, 1, 1, 1);

            return pTable_1;
        }

        static void WriteInfo(Alvorio.ZTB.Core.PDFGenerate p, System.Xml.XmlElement ele, int rowIndex) {
            p.SetFont(RWZl32Mm4l(1940), 10);

            // Columns 0 and 1 pass 0 in the fifth argument, column 2 passes 1 and columns 3 to 5
            // pass 2, while the header cells take one argument fewer.
            p.AddToCell2(ele.GetAttribute(RWZl32Mm4l(4164)), rowIndex, 0, 1, 1, 0, 1);
            p.AddToCell2(ele.GetAttribute(RWZl32Mm4l(68)), rowIndex, 1, 1, 1, 0, 1);
            p.AddToCell2(ele.GetAttribute(RWZl32Mm4l(4174)), rowIndex, 2, 1, 1, 1, 1);
            p.AddToCell2(ele.GetAttribute(RWZl32Mm4l(4182)), rowIndex, 3, 1, 1, 2, 1);
            // Only the last two columns have their attribute values passed through StrConvert
            // before display.
            p.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(ele.GetAttribute(RWZl32Mm4l(4190))), rowIndex, 4, 1, 1, 2, 1);
            p.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(ele.GetAttribute(RWZl32Mm4l(4198))), rowIndex, 5, 1, 1, 2, 1);
        }

        public static void WriteTableSection(Alvorio.ZTB.Core.PDFGenerate p, ElvaLio.GlobalCache cac) {
            int tableIndex = 1;
            iTextSharp.text.Section section = p.CreateSection(RWZl32Mm4l(3976), 1, cac.chap);
            p.SetFont(RWZl32Mm4l(2032), 16.0f, 1);
            p.AddInSection(p.CreateParagraph(1, RWZl32Mm4l(3976)), section);
            //内容
            p.SetFont(RWZl32Mm4l(2032), 12.0f, 1);
            iTextSharp.text.Phrase aPhrase = p.CreatePhrase(RWZl32Mm4l(4206));
            p.SetFont(RWZl32Mm4l(2054), 12.0f);
            // This node must exist: it is cast and read without a null check, so a missing node
            // throws when GetAttribute is called.
            System.Xml.XmlNode n = cac.ReadNode(RWZl32Mm4l(8));
            System.Xml.XmlElement xe = ((System.Xml.XmlElement)n);
            iTextSharp.text.Chunk aChunk = p.CreateChunk(xe.GetAttribute(RWZl32Mm4l(4218)) + RWZl32Mm4l(4102) + xe.GetAttribute(RWZl32Mm4l(4232)) + RWZl32Mm4l(4246));
            p.AddInSection(p.AddChunk(aPhrase, aChunk), section);
            //创建头部
            iTextSharp.text.pdf.PdfPTable pTable = CreateHeader(p);

            p.SetFont(RWZl32Mm4l(1940), 9.0f);
            // When this node is absent, the table keeps only its header row.
            n = cac.ReadNode(RWZl32Mm4l(4318));
            if (n != null) {
                for (int i = 0; i < n.ChildNodes.Count; i++) {
                    // Each child is cast to XmlElement, so a child that is not an element, such as
                    // a comment, throws InvalidCastException.
                    WriteInfo(p, (System.Xml.XmlElement)n.ChildNodes.Item(i), tableIndex);
                    tableIndex++;
                }
            }
            p.AddInSection(pTable, section);

            //添加章节
            p.AddInChapter(cac.chap, true);
        }
    }
}
