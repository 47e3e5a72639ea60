/*
 * Renders the metal structure equipment and installation bill of quantities as a 12-column PDF
 * table. WriteFbfx writes the title and contract lines, builds the header with TableHeader, then
 * sends the /JingJiBiao/Gcxx/Qdxm node into GetMXNodeFormBTNode. That method writes heading rows
 * for QdBt elements and recurses into each one before writing the Qdmx detail rows of the current
 * level, keeping only elements whose Lb is "2". A totals row with blank amounts ends the table,
 * which is then added to the section and followed by NewSectionPage. Each row has to contribute
 * exactly twelve cells through pdfGenerate to stay aligned with the header.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;

namespace CYNONEX.ZB
{
    public class JSFBFX
    {
        /// <summary>
        /// These counters are static and shared by every call. WriteFbfx zeroes them all, and subxh
        /// is zeroed again before each level's detail loop.
        /// </summary>
        static int xh = 0;
        static int xh1 = 0;
        static int xh2 = 0;
        static int subxh = 0;

        /// <summary>
        /// The header is laid out as six plain cells, two nested two-column blocks (unit price and
        /// total price, each split into equipment and installation cost), then clause code and
        /// remark.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, 1);

            float[] widths = new float[] { 3f, 3f, 5, 4, 2, 2, 2, 2, 2, 2, 4, 3 };
            // The column count comes from widths.Length, which is 12 here, so the count always
            // matches the number of width entries.
            PdfPTable table = pdfGenerate.CreatePDFTable(widths.Length, widths);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目主要特征");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");

            // The same two-entry widths array serves both nested tables.
            widths = new float[] {2f, 2 };
            PdfPTable dj = pdfGenerate.CreatePDFTable(widths);
            dj.AddCell(pdfGenerate.CreateCell2("单价(元)", 1, 2));
            dj.AddCell(pdfGenerate.CreateCell2("设备费"));
            dj.AddCell(pdfGenerate.CreateCell2("安装费"));

            pdfGenerate.AddToCell2(dj, 1, 2);

            PdfPTable hj = pdfGenerate.CreatePDFTable(widths);
            hj.AddCell(pdfGenerate.CreateCell2("合价(元)", 1, 2));
            hj.AddCell(pdfGenerate.CreateCell2("设备费"));
            hj.AddCell(pdfGenerate.CreateCell2("安装费"));

            pdfGenerate.AddToCell2(hj, 1, 2);


            pdfGenerate.AddToCell2("主要技术条款编码");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("金属结构设备及安装工程分类分项工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "金属结构设备及安装工程分类分项工程量清单"), section);

            pdfGenerate.SetFont("黑体", 12, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            PdfPTable table = TableHeader(pdfGenerate);

            // Zeroed on every call, because static state would otherwise carry over from an
            // earlier report.
            xh = 0;
            xh1 = 0;
            xh2 = 0;
            subxh = 0;

            XmlNode node = globalCache.ReadNode("/JingJiBiao/Gcxx/Qdxm");
            ArrayList qdmxlst = new ArrayList();
            GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, node);
            // The closing totals row carries only the label in the name column and twelve cells in
            // all.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("合    计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Handles one level of the Qdxm tree: each accepted QdBt writes its heading row and then
        /// its full subtree, and only after all headings are done are this level's Qdmx rows
        /// written.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {

            // Setting the body font here keeps rows from using the header font that TableHeader
            // leaves active.
            pdfGenerate.SetFont("宋体", 10);

            XmlNode node2;
            XmlElement element2, element;

            foreach (object obj in node.SelectNodes("QdBt"))
            {
                node2 = (XmlNode)obj;
                element2 = (XmlElement)node2;

                // A heading whose Lb is not "2" is skipped together with all its descendants,
                // since the recursion sits below this check.
                if (element2.GetAttribute("Lb") != "2")
                    continue;

                // Heading rows fill only sequence, code, name and clause code. The remaining cells
                // are blank placeholders that keep the count at twelve.
                pdfGenerate.AddToCell2(element2.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(element2.GetAttribute("Xmbm"));
                pdfGenerate.AddToCell2_Left(element2.GetAttribute("Mc"), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(element2.GetAttribute("Zyjstk"), 1, 1);


                pdfGenerate.AddToCell2_Left("", 1, 1);


                // Recursion depth follows the nesting of QdBt elements in the XML.
                GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, node2);
            }


            subxh = 0;
            foreach (object obj in node.SelectNodes("Qdmx"))
            {
                node2 = (XmlNode)obj;
                element = (XmlElement)node2;
                // Detail rows use the same Lb filter as headings.
                if (element.GetAttribute("Lb") != "2")
                    continue;

                pdfGenerate.AddToCell2(element.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(element.GetAttribute("Xmbm"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Mc"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Xmtz"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("Dw"));
                // An empty Sl is treated as 0, and a non-numeric Sl throws FormatException. The
                // value is rounded to three places, midpoints away from zero: 7.0004 shows as 7.
                double sl = Convert.ToDouble(element.GetAttribute("Sl") == "" ? "0" : element.GetAttribute("Sl"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The unit-price and total-price cells stay empty.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Zyjstk"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Bz"), 1, 1);
            }

        }
    }
   
}
