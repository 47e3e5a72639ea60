/*
 * Writes the provisional-sum table as a section of the shared globalCache.chap chapter. Under the
 * title, it prints a contract-section line built from the root element's Htdbh and Htdmc, followed
 * by a currency note. It then adds one six-column row per ZgjMx element. Finally it hands
 * globalCache.chap itself to AddInChapter, so this section has to be filled in before that last
 * call.
 */
namespace ZB
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Xml;

    internal class JTZGJ_Old
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f, 1);
            float[] widths = new float[] { 2f, 7f, 1f, 1f, 1f, 1f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("子目号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            return table;
        }

        public static void WriteZGJ(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程暂估价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程暂估价表"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("合同段：");
            XmlNode node = globalCache.ReadNode("/JingJiBiao");
            XmlElement element = (XmlElement) node;
            // The run of spaces sets the currency note apart from the contract name on the same
            // line.
            Chunk chunk = pdfGenerate.CreateChunk(element.GetAttribute("Htdbh") + "--" + element.GetAttribute("Htdmc") + "                         货币单位:人民币元");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            XmlNodeList list = globalCache.ReadNodes("/JingJiBiao/Zgj/ZgjMx");
            foreach (XmlNode node3 in list)
            {
                XmlElement element2 = (XmlElement) node3;
                // Data rows use a 10pt font, set on every pass, rather than the 9pt font set just
                // before the loop.
                pdfGenerate.SetFont("宋体", 10f);
                pdfGenerate.AddToCell2(element2.GetAttribute("Xmh"));
                pdfGenerate.AddToCell2_Left(element2.GetAttribute("Xmmc"), 1, 1);
                pdfGenerate.AddToCell2(element2.GetAttribute("Dw"));
                // An empty or missing quantity becomes 0. Math.Round here rounds to even at the
                // midpoint, so 12.345 prints from 12.34 and 12.355 from 12.36.
                decimal num = Convert.ToDecimal((element2.GetAttribute("Sl") == "") ? "0" : element2.GetAttribute("Sl"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2).ToString()), 1, 1);
                // The unit price and total are passed through unrounded, unlike the quantity.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("Dj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("Hj")), 1, 1);
            }
            pdfGenerate.AddInSection(table, section);
            // The chapter is added only after this section's table, so anything written into
            // globalCache.chap after this call would miss this step.
            pdfGenerate.AddInChapter(globalCache.chap, true);
        }
    }
}
