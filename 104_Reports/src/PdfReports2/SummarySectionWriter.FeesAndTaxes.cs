/*
 * Writes the fee calculation section of SummarySectionWriter as a five-column PDF table built from
 * GlobalCache.doc_temp. WriteGFSJ adds the title and project name, then writes a heading row for
 * each tGFSJ/gfsj_blocklists block. It passes the block's matching unitRow elements to recursive,
 * which writes numbered rows depth first. In this version only ten 类型路径 values write rows, and
 * AnBu and Row1 rows feed the total je, which the final 合计 row prints. The static counters and je
 * are shared between the methods and are reset in WriteGFSJ before recursion starts.
 */
namespace PdfReports2
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public partial class SummarySectionWriter
    {
        /// <summary>
        /// Counter for the "（n" numbers of Bu, QiTaFeiYong and QiTaFeiYongBot rows, restarted at 1
        /// for each block.
        /// </summary>
        private static int xh_fbfx = 1;
        /// <summary>
        /// Counter for the plain numbers of the remaining listed types, such as FenBu, DingEmu and
        /// compose.
        /// </summary>
        private static int xh = 1;
        /// <summary>
        /// Sum of 合价 over AnBu and Row1 rows. It is static, so it persists between calls until
        /// WriteGFSJ clears it.
        /// </summary>
        private static decimal je = 0.0M;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f };
            PdfPTable context = pdfGenerate.CreatePDFTable(5, widths);
            context.HeaderRows = 1;
            // Cells go into the five columns in call order, so each row needs exactly five
            // AddToCell2 calls.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程节或工作内容");
            pdfGenerate.AddToCell2("定额基价（元）");
            pdfGenerate.AddToCell2("其中：直接费（元）<br>人工费＋材料费＋机械费");
            pdfGenerate.AddToCell2("单项工程合计金额（元）");
            return context;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection("单项工程预算费用计算表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 0x12, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单项工程预算费用计算表"), sec);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase ph = pdfGenerate.CreatePhrase("单项工程名称：");
            Chunk chk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, chk), sec);
            PdfPTable pdfTable = CreateTable(pdfGenerate);
            XmlNodeList nodelists = globalCache.doc_temp.SelectNodes("tGFSJ/gfsj_blocklists");
            // je is cleared once per call, so the total covers every block.
            je = 0.0M;
            nodelists = globalCache.doc_temp.SelectNodes("tGFSJ/gfsj_blocklists");
            for (int i = 0; i < nodelists.Count; i++)
            {
                XmlNode node = nodelists[i];
                System.Xml.XmlElement Element = (System.Xml.XmlElement)node;
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(Element.GetAttribute("_root"), 0, "XSBJ4_$TR_Header", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // Both counters restart for each block, so numbering begins at 1 again under every
                // heading row.
                xh_fbfx = 1;
                xh = 1;
                // Selects the unitRow children of the Detail whose 代号 matches the block's 分部名称
                // attribute.
                foreach (System.Xml.XmlElement Element2 in globalCache.doc_temp.SelectNodes("//Details/Detail[@代号='" + Element.GetAttribute("分部名称") + "']/unitRow"))
                {
                    recursive(pdfGenerate, Element2);
                }

            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The total is rounded to two decimals, half away from zero: 0.125 prints from 0.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(decimal.Round(je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(pdfTable, sec);
            pdfGenerate.NewSectionPage(sec);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void recursive(PDFGenerate pdfGenerate, XmlElement Element)
        {
            // Only these ten types write a row; Row2 to Row5 and QiTaFeiYongXiaoJi elements write
            // nothing, but their children are still walked.
            string[] types = new string[] { "AnBu", "Bu", "FenBu", "DingEmu", "DingEmu2", "compose", "composeBot", "QiTaFeiYong", "QiTaFeiYongBot", "Row1" };
            string xh_text = "";
            string xh_background = "XSBJ4_$TR_BGcolor";
            if (Array.IndexOf(types, Element.GetAttribute("类型路径")) >= 0)
            {
                switch (Element.GetAttribute("类型路径"))
                {
                    case "AnBu":
                        {
                            xh_text = "";
                            xh_background = "";
                        }
                        break;
                    case "Row1":
                        {
                            xh_text = "";
                        }
                        break;
                }

                if (xh_background != "")
                {
                    xh_background = Element.GetAttribute("基价直接");
                }
                pdfGenerate.SetFont("宋体", 9f);
                // AnBu and Row1 rows leave the number cell blank and add 合价 to je. An unparsable
                // value leaves temp at 0 and adds nothing.
                if (Element.GetAttribute("类型路径") == "AnBu" || Element.GetAttribute("类型路径") == "Row1")
                {
                    pdfGenerate.AddToCell2(xh_text);

                    decimal temp = 0;
                    decimal.TryParse(Element.GetAttribute("合价"), out temp);
                    je = je + temp;
                }
                else
                {
                    // For example, a Bu, a FenBu, another Bu and a DingEmu row print "（1", "1",
                    // "（2" and "2".
                    if (Element.GetAttribute("类型路径") == "Bu" || Element.GetAttribute("类型路径") == "QiTaFeiYong" || Element.GetAttribute(("类型路径")) == "QiTaFeiYongBot")
                    {
                        pdfGenerate.AddToCell2("（" + (xh_fbfx++).ToString());
                    }
                    else
                    {
                        pdfGenerate.AddToCell2((xh++).ToString());
                    }
                }
                pdfGenerate.AddToCell2(Element.GetAttribute("工程或费用名称"), 0, "XSBJ4_$TR_Header", 1, 1);
                pdfGenerate.AddToCell2_Left(Element.GetAttribute("定额基价（元）"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Element.GetAttribute("基价直接")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Element.GetAttribute("合价")), 1, 1);

            }

            // Visits direct child elements named children after the parent's own row, so rows come
            // out in depth-first order.
            foreach (System.Xml.XmlElement Element2 in Element.SelectNodes("children"))
            {

                recursive(pdfGenerate, Element2);
            }
        }

    }
}
