/*
 * Renders the electromechanical equipment and installation bill of quantities as a 12-column PDF
 * table. WriteFbfx writes the title and contract lines, builds the header through TableHeader,
 * then passes the /JingJiBiao/Gcxx/Qdxm node to GetMXNodeFormBTNode. That method walks the QdBt
 * heading elements depth-first and writes the Qdmx detail rows found at each level, keeping only
 * elements whose Lb is "1". A totals row with blank amount cells closes the table before it is
 * added to the section. Every row must supply exactly twelve cells through pdfGenerate, or it
 * drifts out of line with the header.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;

namespace CYNONEX.ZB
{
    public class JDFBFX
    {
        /// <summary>
        /// These static counters are shared by all calls. WriteFbfx resets all four at its start,
        /// and GetMXNodeFormBTNode resets subxh before each level's detail loop.
        /// </summary>
        static int xh = 0;
        static int xh1 = 0;
        static int xh2 = 0;
        static int subxh = 0;
        
        /// <summary>
        /// The header has six single cells, then two nested two-column blocks for unit price and
        /// total price, each split into equipment and installation cost, then the technical clause
        /// code and remark: twelve columns in all.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, 1);

            float[] widths = new float[] { 3f, 3f, 5, 4, 2, 2, 2, 2, 2, 2, 4, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            // HeaderRows = 1 repeats the header row on each page the table spans.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目主要特征");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");

            // widths is reused for both nested tables, so dj and hj have the same two equal
            // columns.
            widths = new float[] { 2f, 2 };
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
            Section section = pdfGenerate.CreateSection("机电设备及安装工程分类分项工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "机电设备及安装工程分类分项工程量清单"), section);

            pdfGenerate.SetFont("黑体", 12, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            PdfPTable table = TableHeader(pdfGenerate);

            // The reset makes a second report written in the same process start from zero.
            xh = 0;
            xh1 = 0;
            xh2 = 0;
            subxh = 0;

            XmlNode node = globalCache.ReadNode("/JingJiBiao/Gcxx/Qdxm");
            ArrayList qdmxlst = new ArrayList();           
            GetMXNodeFormBTNode(pdfGenerate,globalCache,qdmxlst, node);
            // The totals row fills only the name column with the label, and its twelve cells keep
            // it aligned with the header.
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
        /// Writes the rows for one level of the Qdxm tree and recurses into each accepted QdBt
        /// child, so a heading is followed at once by its whole subtree. Example: a top-level QdBt
        /// A holding QdBt B and Qdmx x, followed at the top by Qdmx y, prints A, B, B's details, x,
        /// then y.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache,ArrayList qdmxlst, XmlNode node)
        {

            // The body font is set here, not in WriteFbfx, so rows never inherit the header font
            // that TableHeader left active.
            pdfGenerate.SetFont("宋体", 10);

            XmlNode node2;
            XmlElement element2,element;

            // SelectNodes("QdBt") matches direct children only, so deeper headings are reached
            // through the recursive call.
            foreach (object obj in node.SelectNodes("QdBt"))
            {
                node2 = (XmlNode)obj;
                element2 = (XmlElement)node2;

                // A QdBt with another Lb is skipped together with its whole subtree, because the
                // recursive call comes after this check.
                if (element2.GetAttribute("Lb") != "1")
                    continue;

                // A heading row shows sequence, code, name and clause code. The feature, unit,
                // quantity and four price cells stay blank so the row keeps twelve cells.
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


                GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, node2);
            }


            subxh = 0;
            foreach (object obj in node.SelectNodes("Qdmx"))
            {
                node2 = (XmlNode)obj;
                element = (XmlElement)node2;
                // Detail rows follow the same Lb rule as headings, so only Lb "1" items appear.
                if (element.GetAttribute("Lb") != "1")
                    continue;

                pdfGenerate.AddToCell2(element.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(element.GetAttribute("Xmbm"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Mc"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Xmtz"),1,1);
                pdfGenerate.AddToCell2(element.GetAttribute("Dw"));
                // An empty Sl reads as 0, and a non-numeric Sl throws FormatException. The value
                // is rounded to three places with midpoints away from zero: 12.34567 shows as
                // 12.346.
                double sl = Convert.ToDouble(element.GetAttribute("Sl") == "" ? "0" : element.GetAttribute("Sl"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The two unit-price cells and the two total cells are left blank.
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
