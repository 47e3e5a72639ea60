/*
 * Builds one PDF section holding a titled seven-column table with one row per Unit element of the
 * cached template document whose FXMBS attribute is "0". AddDrawingList writes the title and the
 * project name and number line, gets the header row from CreateHeaderTable, and appends the data
 * rows. It then puts the table into the section and calls NewSectionPage. Every step goes through
 * the shared PDFGenerate instance o.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports.DrawingList
{
    class DrawingListSection
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(ElvaLio.FontType.BODY, 9.0f);
            // Relative widths for the seven columns, 16 parts in all: the second column gets four,
            // the third three, the first one and the rest two each.
            float[] widths = new float[] { 1, 4, 3, 2, 2, 2, 2 };
            PdfPTable firstTable = o.CreatePDFTable(7, widths);
            // One header row is marked, so iTextSharp repeats the seven label cells at the top of
            // each page the table spans.
            firstTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("措施项目名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");
            o.AddToCell2("综合单价");
            o.AddToCell2("金额");
            o.AddToCell2("备注");
            return firstTable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDrawingList(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {
            Section sec = o.CreateSection("投标报价汇总表", 1, p.chap);

            o.SetFont(ElvaLio.FontType.BODY, 18.0f, Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "投标报价汇总表"), sec);
            o.SetFont(ElvaLio.FontType.BODY, 9.0f);
            Phrase p1 = o.CreatePhrase("工程名称：");
            Chunk cBase2 = o.CreateChunk(p.strDwgcMC + "          工程编号（标段名称）：" + p.strDwgcBH + " ");
            o.AddInSection(o.AddChunk(p1, cBase2), sec);
            PdfPTable firstTable = CreateHeaderTable(o);
            int i = 1;
            // The //Unit query matches Unit elements at any depth, in document order, not just
            // direct children of the root.
            System.Xml.XmlNodeList xn = p.doc_temp.SelectNodes("//Unit");
            for (int ii = 0; ii < xn.Count; ii++)
            {
                System.Xml.XmlElement xe = (System.Xml.XmlElement)xn[ii];
                if (xe.GetAttribute("FXMBS") == "0")
                {
                    // i counts only rows written, so skipped units leave no gap in the numbering:
                    // if only the second and fourth Unit have FXMBS "0", they are numbered 1 and
                    // 2. Each row supplies seven cells, matching the header.
                    o.AddToCell2((i++).ToString());
                    o.AddToCell2(xe.GetAttribute("FDWGCBH"));
                    o.AddToCell2(xe.GetAttribute("FGCMC"), 0, ElvaLio.FontType.BOLD, 1, 1);
                    o.AddToCell2(xe.GetAttribute("FDW"), 0, ElvaLio.FontType.BOLD, 1, 1);
                    o.AddToCell2(xe.GetAttribute("FGCL"), 1, ElvaLio.FontType.BOLD, 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("FZHDJ")), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("FZHHJ")), 1, 1);
                }
            }
            // The table is added to the section only after every row has been appended.
            o.AddInSection(firstTable, sec);

            o.NewSectionPage(sec);
        }
    }
}
