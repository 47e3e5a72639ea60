/*
 * Builds the fee-and-tax detail section of a PDF report from the XML in GlobalCache: a title, a
 * project-name line and a five-column table. WriteGfSj writes one heading row per project item,
 * then passes each of that item's units to WriteUnit. WriteUnit walks the unit tree depth-first
 * and writes a row only for units whose NumType is in a fixed code set. The static counters flag
 * and flag1 keep the "1.n" serial numbers across the recursive calls and are reset for every item.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
    /// <summary>
    /// 规费税金明细表
    /// </summary>
    public class SectionWriter
    {
        private static int flag = 1;
        /// <summary>
        /// Separate serial counter for accepted units of types D to H, so the two groups are
        /// numbered independently.
        /// </summary>
        private static int flag1 = 1; //规费计算表关键计费基础

        //构造函数
        public SectionWriter()
        {

        }

        /// <summary>
        /// 创建报表的一个单元
        /// </summary>
        /// <param name="o">pdf生成类</param>
        /// <returns>报表的一个单元</returns>

        private static PdfPTable CreateTable(PDFGenerate o)
        {
            //设置基本字型
            o.SetFont(PDFGenerate.msfont, 9);
            //设置列宽
            float[] a = new float[] { 1f, 4f, 3f, 2f, 2f };
            // Relative widths 1:4:3:2:2 give the name column a third of the table width (4 of 12
            // parts).
            PdfPTable table = o.CreatePDFTable(5, a);
            // One header row, which iTextSharp repeats at the top of each page the table runs
            // onto.
            table.HeaderRows = 1;
            //创建表栏位
            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("说明");
            o.AddToCell2("计费基础（元）");
            o.AddToCell2("费率（%）");

            return table;
        }

        /// <summary>
        /// Builds the whole section in one pass: heading rows and unit rows for each item, then a
        /// total row, then the finished table goes into the section.
        /// </summary>
        public static void WriteGfSj(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList ss;

            //调用函数在pdf文档中插入表格
            Section s = pdfGenerate.CreateSection("规费税金明细表", 1, globalCache.chap);
            // The 18-point title font is set here and reset to 9 points before the project-name
            // line and the table.
            pdfGenerate.SetFont(PDFGenerate.msfont, 18, 1);

            pdfGenerate.AddInSection(
                pdfGenerate.CreateParagraph(1, "规费税金明细表"), s);

            pdfGenerate.SetFont(PDFGenerate.msfont, 9);
            Phrase ph = pdfGenerate.CreatePhrase("工程名称 :");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(
                pdfGenerate.AddChunk(ph, c),
                s);
            PdfPTable table = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(PDFGenerate.msfont, 9);

            ss = globalCache.doc_temp.SelectNodes("/projects/project/protect/item");//获得工程清单项
            for (int i = 0; i < ss.Count; i++)
            {
                XmlNode s0 = ss[i];
                XmlElement cx0 = (XmlElement)s0;
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(cx0.GetAttribute("Remark"), 0, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                flag = 1;
                flag1 = 1;
                // The Id is inserted without quotes, so the predicate compares ItemId as a number
                // and only matches when the Id is numeric.
                XmlNodeList ss1 = globalCache.doc_temp.SelectNodes("/projects/project/unit[@ItemId=" + cx0.GetAttribute("Id") + "]");//获得子项分部分项
                foreach (XmlElement cx1 in ss1)
                {
                    WriteUnit(pdfGenerate, globalCache, cx1);//递归算法，在pdf文档中插入数据
                }
            }
            // The closing total row carries only its label, and its other four cells stay blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is added only after every row has been written, so the section receives
            // the complete table.
            pdfGenerate.AddInSection(table, s);
            pdfGenerate.NewSectionPage(s);
        }

        //递归算法，在pdf文档中插入数据

        private static void WriteUnit(PDFGenerate o, GlobalCache s, XmlElement x)
        {
            //数组包括编码
            String[] a = new String[10];
            // Accepted NumType codes. A unit with any other code, including a missing attribute,
            // gets no row, but its children are still visited.
            a[0] = "A";
            a[1] = "C";
            a[2] = "D";
            a[3] = "E";
            a[4] = "F";
            a[5] = "G";
            a[6] = "H";
            a[7] = "I";
            a[8] = "J";
            a[9] = "K";
            String bb = "";
            String formatted = "#.00";
            if (Array.IndexOf(a, x.GetAttribute("NumType")) >= 0)
            {
                switch (x.GetAttribute("NumType"))
                {
                    // Type A rows get the fixed serial "0", and type K gets a looked-up serial
                    // instead of a counter value.
                    case "A":
                        bb = "0";
                        formatted = "";
                        break;
                    case "K":
                        bb = ResourceStrings.StringLookup.h7PEFl2pO6(2382);
                        break;
                    default:
                        break;
                }
                if (formatted != "")
                {
                    formatted = x.GetAttribute("JeCode");
                }
                if (x.GetAttribute("NumType") == "A" || x.GetAttribute("NumType") == "K")
                {
                    o.AddToCell2(bb);
                }
                else
                {
                    if ((x.GetAttribute("NumType") == "C") || (x.GetAttribute("NumType") == "I") || x.GetAttribute("NumType") == "J")
                    {
                        o.AddToCell2("1." + flag++);
                    }
                    else
                    {
                        o.AddToCell2("1." + flag1++);
                    }
                }
                o.AddToCell2(x.GetAttribute("Remark"), 0, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);

                // Three blank cells complete the five-cell row so it matches the header.
                o.AddToCell2_Left("", 1, 1);
                o.AddToCell2("");
                o.AddToCell2_Right("", 1, 1);
            }
            // Child units are visited after the parent's row, so rows come out in depth-first
            // pre-order.
            XmlNodeList ss0 = x.SelectNodes("unit");//获得子项分部分项
            foreach (XmlElement cx0 in ss0)
            {
                WriteUnit(o, s, cx0);
            }
        }
    }
}
