/*
 * Builds one PDF section as a seven-column table drawn from the children of the xmlfile node in
 * gc.doc_temp. Each child whose lb attribute is in a fixed list gets a category row. Each
 * grandchild then gets a detail row and adds its gcl to a running total. After all rows, a total
 * row is appended, the table is added to the section, and a new page starts.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
namespace Reports.Totals
{
    /// <summary>
    /// 措施项目清单表
    /// </summary>
    internal partial class TotalsSectionWriter
    {
        #region 方法
        /// <summary>
        /// Unlike the other header builders, this one uses the regular 9-point font. HeaderRows = 1
        /// repeats the title row on every page the table spans.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pg)
        {
            pg.SetFont("STSong-Light", 9);
            float[] widths = { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table1 = pg.CreatePDFTable(7, widths);
            table1.HeaderRows = 1;//重复
            pg.AddToCell2("编码");
            pg.AddToCell2("名称");
            pg.AddToCell2("计量单位");
            pg.AddToCell2("项目编码");
            pg.AddToCell2("单位");
            pg.AddToCell2("数量");
            pg.AddToCell2("说明");
            return table1;
        }



        public static void WriteTotalsSection(PDFGenerate pg, ElvaLio.GlobalCache gc)
        {
            Section sec = pg.CreateSection("措施项目清单表", 1, gc.chap);
            pg.SetFont("STSong-Light", 18, Font.BOLD);
            pg.AddInSection(pg.CreateParagraph(1, "措施项目清单表"), sec);
            pg.SetFont("STSong-Light", 9);

            // The phrase and the chunk are joined into one paragraph line that carries both
            // gc.strDwgcMC and gc.strDwgcBH.
            Phrase p1 = pg.CreatePhrase("标段名称:");
            Chunk c1 = pg.CreateChunk(gc.strDwgcMC + "      标段名称" + gc.strDwgcBH + "      ");
            pg.AddInSection(pg.AddChunk(p1, c1), sec);


            PdfPTable table1 = CreateHeaderTable(pg);
            // SelectSingleNode returns null when the node is absent, and the foreach below would
            // then fail. The xmlfile node must exist for this section to be written.
            XmlNode xmlfileNode = gc.doc_temp.SelectSingleNode("//document/xmlfile");
            decimal total = 0;
            foreach (XmlNode item1 in xmlfileNode.ChildNodes)
            {
                var currentElementL1 = (XmlElement)item1;
                // A category row is written only for these six lb values. Children of every item1
                // are listed below whether or not it matched.
                if (currentElementL1.GetAttribute("lb") == "A.GC" ||
                    currentElementL1.GetAttribute("lb") == "A.ZDN.ZD" ||
                    currentElementL1.GetAttribute("lb") == "A.ZDN.ZDN" ||
                    currentElementL1.GetAttribute("lb") == "A.ZDN.ZDP" ||
                    currentElementL1.GetAttribute("lb") == "A.ZDN.ZDS" ||
                    currentElementL1.GetAttribute("lb") == "A.ZDN.ZDM")
                {

                    // Substring(2) drops the first two characters of lb. For example, "A.GC"
                    // becomes "GC" and "A.ZDN.ZD" becomes "ZDN.ZD".
                    pg.AddToCell2(currentElementL1.GetAttribute("lb").Substring(2));


                    pg.AddToCell2_Left(currentElementL1.GetAttribute("mc"), 1, 1);
                    pg.AddToCell2("类别");
                    pg.AddToCell2("");
                    pg.AddToCell2("");
                    // The category's JY_sum goes in the sixth column, the same column where the
                    // detail rows put gcl.
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElementL1.GetAttribute("JY_sum")), 1, 1);
                    pg.AddToCell2("");
                }
                foreach (XmlNode item2 in item1.ChildNodes)
                {
                    var currentElement2 = (XmlElement)item2;
                    // total sums gcl over every detail row, with an empty attribute counted as 0.
                    // For example, gcl values "2.5", "" and "1.25" give 3.75. Rounding happens
                    // only once, at the end.
                    total
                    += System.Convert.ToDecimal(currentElement2.GetAttribute("gcl") == "" ? "0" : currentElement2.GetAttribute("gcl"));

                    pg.AddToCell2(currentElement2.GetAttribute("xmbh"));


                    pg.AddToCell2_Left(currentElement2.GetAttribute("mc"), 1, 1);
                    pg.AddToCell2(currentElement2.GetAttribute("dw"));
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement2.GetAttribute("zl")), 1, 1);
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement2.GetAttribute("sl")), 1, 1);
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement2.GetAttribute("gcl")), 1, 1);
                    pg.AddToCell2_Left(currentElement2.GetAttribute("bz"), 1, 1);

                }
            }
            // The total row adds seven cells, with the label in the second column and the sum in
            // the sixth.
            pg.AddToCell2("");
            pg.AddToCell2("合计");
            pg.AddToCell2("");
            pg.AddToCell2("");
            pg.AddToCell2("");
            // The sum is rounded to two places away from zero, so 3.745 becomes 3.75.
            pg.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pg.AddToCell2("");

            pg.AddInSection(table1, sec);
            pg.NewSectionPage(sec);
        }
        #endregion
    }
}
