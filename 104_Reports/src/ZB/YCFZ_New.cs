/*
 * Builds the dust-control surcharge detail section. WriteYcfz adds a title and a project-name line
 * to a new section of globalCache.chap and gets a 7-column table from TableHeader. It then walks
 * the category elements under Dwgcxx/Csxm/ZjCs. For each category it may write a heading row, then
 * writes one 7-cell row per child item and adds the item's Hj to hj. A closing total row follows,
 * the table joins the section, and a new page begins.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace ZB
{
    class YCFZ_New
    {
        /// <summary>
        /// Uses a regular 9-point font, which the data rows reuse, so no font reset follows. The
        /// title row repeats on each page.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] w = new float[] { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable jpclTableHeader = pdfGenerate.CreatePDFTable(7, w);
            jpclTableHeader.HeaderRows = 1;
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("备注");
            return jpclTableHeader;
        }
        public static void WriteYcfz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection("扬尘污染防治措施增加费计取明细表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "扬尘污染防治措施增加费计取明细表"), sec);

            pdfGenerate.SetFont("宋体", 9);
            Phrase phr1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr1, gcmc), sec);

            PdfPTable jpclTableHeader = TableHeader(pdfGenerate);
            
            
            // ZjCs must exist, because its ChildNodes is read without a null check. Every child
            // and grandchild must be an element, or the XmlElement casts throw.
            XmlNode jpclList = globalCache.doc_temp.SelectSingleNode("Dwgcxx/Csxm/ZjCs");//增加措施
            decimal hj;
            hj = 0;
            foreach (XmlNode nodet in jpclList.ChildNodes)
            {
                XmlElement eleCs = (XmlElement)nodet;
                // Only categories 1.3 to 1.8 get a heading row, showing the category total from
                // Solsatia. Children of every category are still listed and summed.
                if (eleCs.GetAttribute("Xmlb") == "1.3" || eleCs.GetAttribute("Xmlb") == "1.4" || eleCs.GetAttribute("Xmlb") == "1.5" || eleCs.GetAttribute("Xmlb") == "1.6" || eleCs.GetAttribute("Xmlb") == "1.7" || eleCs.GetAttribute("Xmlb") == "1.8")
                {
                    // Substring(2) drops the leading "1.", so "1.5" shows as "5". All six matched
                    // values have length 3.
                    pdfGenerate.AddToCell2(eleCs.GetAttribute("Xmlb").Substring(2));
                    pdfGenerate.AddToCell2_Left(eleCs.GetAttribute("Mc"), 1, 1);
                    // The heading total is not added to hj, so the grand total counts only item
                    // rows.
                    pdfGenerate.AddToCell2("项");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eleCs.GetAttribute("Solsatia")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                foreach (XmlNode node_jpcl in nodet.ChildNodes)
                {
                    XmlElement ele_jpcl = (XmlElement)node_jpcl;
                    // An empty Hj counts as 0. Other non-numeric text makes Convert.ToDecimal
                    // throw, which aborts the section.
                    hj += Convert.ToDecimal((ele_jpcl.GetAttribute("Hj") == "" ? "0" : ele_jpcl.GetAttribute("Hj")));
                    pdfGenerate.AddToCell2(ele_jpcl.GetAttribute("Bm"));
                    pdfGenerate.AddToCell2_Left(ele_jpcl.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(ele_jpcl.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_jpcl.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_jpcl.GetAttribute("Dj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_jpcl.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele_jpcl.GetAttribute("Bz"), 1, 1);
                }
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds to 2 places with midpoints away from zero, so 12.345 becomes 12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 2, MidpointRounding.AwayFromZero).ToString("")), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(jpclTableHeader, sec);
            
            
            pdfGenerate.NewSectionPage(sec);
        }
    }
}
