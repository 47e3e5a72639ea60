/*
 * Builds a PDF section with a seven-column fee summary table. AddRevisionList writes the title,
 * the project line and the header. When the template's Data node has FIsFinance "1", AddPriceRows
 * walks its Unit tree depth first and writes one row per QDPrice with FType "0" and FIsPrice "1".
 * The static index holds the running row number across the recursive calls, so AddRevisionList
 * resets it before each build.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports.Revision
{
    class RevisionSection
    {
        /// <summary>
        /// Shared by every recursive AddPriceRows call, so numbering continues across nested units.
        /// Because it is static, it also keeps its value between reports unless reset.
        /// </summary>
        static int index = 1;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {
            o.SetFont(ElvaLio.FontType.BODY, 9.0f, 1);
            float[] widths = new float[] { 1, 6, 2, 2, 2, 2, 2 };
            PdfPTable firstTable = o.CreatePDFTable(7, widths);
            firstTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("费用项目名称");
            o.AddToCell2("单位");
            o.AddToCell2("计算基数");
            o.AddToCell2("费率（%）");
            o.AddToCell2("金额（元）");
            o.AddToCell2("备注");
            return firstTable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddRevisionList(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {
            Section sec = o.CreateSection("其它项目费汇总表", 1, p.chap);

            o.SetFont(ElvaLio.FontType.BODY, 18.0f, Font.BOLD);
            o.AddInSection(o.CreateParagraph(1, "其它项目费汇总表"), sec);
            o.SetFont(ElvaLio.FontType.BODY, 9.0f);
            Phrase p1 = o.CreatePhrase("工程名称：");
            Chunk cBase2 = o.CreateChunk(p.strDwgcMC + "          工程编号（标段名称）：" + p.strDwgcBH + " ");
            o.AddInSection(o.AddChunk(p1, cBase2), sec);
            PdfPTable firstTable = CreateHeaderTable(o, p);
            o.SetFont(ElvaLio.FontType.BODY, 9.0f);
            // Reset here so each report starts numbering at 1 instead of continuing from the
            // previous run's count.
            index = 1;
            System.Xml.XmlNode xn = p.ReadNode_Temp("Data");
            // With no Data node, the method returns before the table is added or NewSectionPage is
            // called, leaving the section with only its title and project line.
            if (xn == null)
            {
                return;
            }
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // Any FIsFinance value other than "1" leaves the table with just its header row.
            if (((System.Xml.XmlElement)xn).GetAttribute("FIsFinance") == "1")
            {
                AddPriceRows(o, p, list, xn);
            }
            o.AddInSection(firstTable, sec);
            o.NewSectionPage(sec);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AddPriceRows(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p, System.Collections.ArrayList list, System.Xml.XmlNode nd)
        {
            // Child Units are processed before this node's own QDPrice elements, so a parent's
            // rows come after all of its descendants' rows.
            System.Xml.XmlNodeList xnl = nd.SelectNodes("Unit");
            foreach (System.Xml.XmlNode xn in xnl)
            {
                AddPriceRows(o, p, list, xn);
            }
            System.Xml.XmlNodeList xnListNn = nd.SelectNodes("QDPrice");
            foreach (System.Xml.XmlElement xnn in xnListNn)
            {
                if (xnn.GetAttribute("FType") == "0" && xnn.GetAttribute("FIsPrice") == "1")
                {
                    // Each row supplies seven cells, in the same order as the header labels.
                    o.AddToCell2((index++).ToString());
                    o.AddToCell2_Left(xnn.GetAttribute("FDWGCBH"), 1, 1);
                    o.AddToCell2(xnn.GetAttribute("FGCMC"));
                    decimal JS = System.Convert.ToDecimal((xnn.GetAttribute("FJSJS") == "" ? "0" : xnn.GetAttribute("FJSJS")));

                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xnn.GetAttribute("FJSJS")), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xnn.GetAttribute("FFl")), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xnn.GetAttribute("FZHJE")), 1, 1);
                    o.AddToCell2_Left("", 1, 1);
                }
            }
        }
    }
}
