/*
 * Writes the main material price section: a title, the project name with its number, and a
 * seven-column table. Each RcjhzMx entry of doc_temp's summary flagged Zyclbz "true" becomes one
 * row with code, name, specification, unit, quantity and the CsXxj price; other entries are
 * skipped.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace TB
{
    class tXpscl_New
    {
        #region 主要材料价格表：
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            // The heading uses the plain 9-point font, without the extra argument that the title
            // call passes.
            pdfGenerate.SetFont("宋体", 9);
            float[] width = new float[] { 1, 4, 3, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, width);
            // The first row repeats on every page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("规格、型号等特殊要求");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价(元)");
            return table;
        }

        public static void WriteXpscl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("主要材料价格表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料价格表"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk2), section);

            PdfPTable tableheader = TableHeader(pdfGenerate);
            int i = 1;
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("Dwgcxx/Rcjhz/RcjhzMx");
            foreach (XmlNode node in nodeList)
            {
                XmlElement ele = (XmlElement)node;
                //主要材料
                if (ele.GetAttribute("Zyclbz") == "true")
                {
                    // Numbering advances only for listed materials, so it stays consecutive.
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2(ele.GetAttribute("RcjBm"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Mc"), 0, "", 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("Ggxh"), 0, "", 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("Dw"), 1, "", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("CsXxj")), 1, 1);
                }
            }
            // The table joins the section only after all rows are written, followed by
            // NewSectionPage.
            pdfGenerate.AddInSection(tableheader, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion
    }
}
