/*
 * Renders the building works bill of quantities as a 10-column PDF table. WriteFbfx writes the
 * title and contract lines, builds the header with TableHeader, then passes the
 * /JingJiBiao/Gcxx/Qdxm node to GetMXNodeFormBTNode. That method writes a row for each QdBt
 * heading, recurses into it, and then writes the Qdmx detail rows of the current level, keeping
 * only elements whose Lb is "0". Unlike the other bill tables, heading rows here also carry
 * quantity, unit price and total, and no totals row is appended. Each row must add exactly ten
 * cells through pdfGenerate.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;

namespace CYNONEX.ZB
{
    public class JZFBFX
    {
        /// <summary>
        /// These static counters are shared across calls. WriteFbfx resets all four, and subxh is
        /// reset before each level's detail loop.
        /// </summary>
        static int xh = 0;
        static int xh1 = 0;
        static int xh2 = 0;
        static int subxh = 0;

        /// <summary>
        /// A flat header of ten single cells, one per column, with no nested price blocks.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, 1);


            float[] widths = new float[] { 3f, 3f, 5, 4, 2, 2, 2, 2, 4, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            // HeaderRows = 1 repeats the header row on every page.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目主要特征");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("合价（元）");

            pdfGenerate.AddToCell2("主要技术条款编码");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("建筑工程分类分项工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "建筑工程分类分项工程量清单"), section);

            pdfGenerate.SetFont("黑体", 12, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            PdfPTable table = TableHeader(pdfGenerate);

            // The reset keeps values from an earlier report in the same process from carrying
            // over.
            xh = 0;
            xh1 = 0;
            xh2 = 0;
            subxh = 0;

            XmlNode node = globalCache.ReadNode("/JingJiBiao/Gcxx/Qdxm");
            ArrayList qdmxlst = new ArrayList();
            GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, node);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Writes one tree level: each accepted QdBt heading row is followed by its whole subtree,
        /// then this level's Qdmx rows. Example: QdBt A holding Qdmx x, plus a top-level Qdmx y,
        /// prints A, x, y.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {

            // Setting the body font here keeps rows off the header font that TableHeader leaves
            // active.
            pdfGenerate.SetFont("宋体", 10);

            XmlNode node2;
            XmlElement element2, element;

            foreach (object obj in node.SelectNodes("QdBt"))
            {
                node2 = (XmlNode)obj;
                element2 = (XmlElement)node2;

                // A QdBt whose Lb is not "0" is skipped along with its subtree, since the
                // recursion comes after this check.
                if (element2.GetAttribute("Lb") != "0")
                    continue;

                pdfGenerate.AddToCell2(element2.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(element2.GetAttribute("Xmbm"));
                pdfGenerate.AddToCell2_Left(element2.GetAttribute("Mc"), 1, 1);
                pdfGenerate.AddToCell2_Left(element2.GetAttribute("Xmtz"), 1, 1);
                pdfGenerate.AddToCell2(element2.GetAttribute("Dw"));
                // An empty Sl reads as 0, and a non-numeric Sl throws FormatException. The
                // quantity is rounded to three places, midpoints away from zero.
                double sl=  Convert.ToDouble(element2.GetAttribute("Sl")=="" ? "0" : element2.GetAttribute("Sl" ));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                double zhdj = Convert.ToDouble(element2.GetAttribute("Zhdj")==""? "0" : element2.GetAttribute("Zhdj"));
                // The unit price and total use Math.Round's default to-even midpoint rule at three
                // places, unlike the quantity, so a value such as 0.5 at the last place is rounded
                // to the even digit.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhdj, 3).ToString()), 1, 1); ;
                double zhhj = Convert.ToDouble(element2.GetAttribute("Zhhj") == "" ? "0" : element2.GetAttribute("Zhhj"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhhj, 3).ToString()), 1, 1); ;

             
                pdfGenerate.AddToCell2_Left(element2.GetAttribute("Zyjstk"), 1, 1);
                pdfGenerate.AddToCell2(element2.GetAttribute(""));

                GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, node2);
            }

            subxh = 0;
            foreach (object obj in node.SelectNodes("Qdmx"))
            {
                node2 = (XmlNode)obj;
                element = (XmlElement)node2;
                // Detail rows pass the same Lb "0" filter as headings.
                if (element.GetAttribute("Lb") != "0")
                    continue;


                pdfGenerate.AddToCell2(element.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(element.GetAttribute("Xmbm"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Mc"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Xmtz"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("Dw"));
                double sl = Convert.ToDouble(element.GetAttribute("Sl") == "" ? "0" : element.GetAttribute("Sl"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                // An empty Zhdj or Zhhj reads as 0, and both are rounded to three places with the
                // default to-even rule.
                double zhdj = Convert.ToDouble(element.GetAttribute("Zhdj") == "" ? "0" : element.GetAttribute("Zhdj"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhdj, 3).ToString()), 1, 1);
                double zhhj = Convert.ToDouble(element.GetAttribute("Zhhj") == "" ? "0" : element.GetAttribute("Zhhj"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhhj, 3).ToString()), 1, 1);


                // The clause code and remark complete the ten cells of the row.
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Zyjstk"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Bz"), 1, 1); 
            }

        }
    }
   
}
