/*
 * Builds a PDF section with a five-column cost table from the XML held in GlobalCache.doc_temp.
 * WriteGFSJ writes the title and the project name, gets a table with a header row from
 * CreateTable, then handles each tGFSJ/gfsj_blocklists block. For each block it writes a heading
 * row and passes that block's unitRow elements to recursive. recursive writes one row per element
 * whose 类型路径 is in its list, numbers rows with static counters, and adds to the static total je.
 * WriteGFSJ resets these shared statics before recursive runs, and the last row of the table
 * prints je.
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

    public class DetailSectionWriter
    {
        /// <summary>
        /// Counter for the "（n" numbers of Bu, QiTaFeiYong and QiTaFeiYongBot rows, restarted at 1
        /// for each block.
        /// </summary>
        private static int xh_fbfx = 1;
        /// <summary>
        /// Counter for the plain numbers of all other numbered rows, such as FenBu, DingEmu and
        /// compose.
        /// </summary>
        private static int xh = 1;
        /// <summary>
        /// Counter for the "（n" numbers of Row1 to Row5 rows, kept apart from xh_fbfx.
        /// </summary>
        private static int xh_hbfx = 1;
        /// <summary>
        /// Running total of 合价 for AnBu and QiTaFeiYongXiaoJi rows. It is static, so it keeps its
        /// value between calls until WriteGFSJ resets it.
        /// </summary>
        private static decimal je = 0.0M;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f };
            PdfPTable context = pdfGenerate.CreatePDFTable(5, widths);
            // With HeaderRows = 1, iTextSharp repeats the first row on each page the table spans.
            context.HeaderRows = 1;
            // AddToCell2 takes no table argument, so cells fill the five columns in call order.
            // Every row must make exactly five calls or later cells shift into the wrong columns.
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
            Section sec = pdfGenerate.CreateSection("单项工程预算费用汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 0x12, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单项工程预算费用汇总表"), sec);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase ph = pdfGenerate.CreatePhrase("单项工程名称：");
            Chunk chk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, chk), sec);
            PdfPTable pdfTable = CreateTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            XmlNodeList nodelists = globalCache.doc_temp.SelectNodes("tGFSJ/gfsj_blocklists");
            // je is reset once per call, not per block, so the final total sums over all blocks.
            je = 0.0M;
            nodelists = globalCache.doc_temp.SelectNodes("tGFSJ/gfsj_blocklists");
            for (int i = 0; i < nodelists.Count; i++)
            {
                XmlNode node = nodelists[i];
                System.Xml.XmlElement Element = (System.Xml.XmlElement)node;
                // Heading row for the block: its _root attribute goes in the second column and the
                // other four cells are blank.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(Element.GetAttribute("_root"),0, "XSBJ4_$TR_Header", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // Numbering restarts for each block, so every block's rows count from 1 again.
                xh_fbfx =1;
                xh =1;
                xh_hbfx =1;
                // Finds the Detail whose 代号 equals the block's 分部名称 attribute and walks its direct
                // unitRow children in document order.
                foreach (System.Xml.XmlElement Element2 in globalCache.doc_temp.SelectNodes("//Details/Detail[@代号='" + Element.GetAttribute("分部名称") + "']/unitRow"))
                {
                    recursive(pdfGenerate,Element2);
                }
             }
             pdfGenerate.AddToCell2("");
             pdfGenerate.AddToCell2("合计");
             pdfGenerate.AddToCell2("");
             pdfGenerate.AddToCell2("");
             // The total is rounded to two places, half away from zero, so 12.345 becomes 12.35
             // before ConvertJE formats it.
             pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(decimal.Round(je, 2, MidpointRounding.AwayFromZero).ToString()),1,1);

            // The table joins the section only after every row is written, and then the section is
            // closed off with a new page.
            pdfGenerate.AddInSection(pdfTable, sec);
            pdfGenerate.NewSectionPage(sec);
            
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void recursive(PDFGenerate pdfGenerate,XmlElement Element)
        {
            // An element whose 类型路径 is not listed writes no row, but its children are still
            // visited below.
            string[] types = new string[] { "AnBu", "Bu", "FenBu", "DingEmu", "DingEmu2", "compose", "composeBot", "QiTaFeiYong", "QiTaFeiYongBot", "QiTaFeiYongXiaoJi", "Row1", "Row2", "Row3", "Row4", "Row5" };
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
                     case "QiTaFeiYongXiaoJi":
                         {
                             xh_text = "";
                         }
                         break;
                }

                if (xh_background !="")
                {
                    xh_background = Element.GetAttribute("基价直接");
                }

                pdfGenerate.SetFont("宋体", 9f);
                // AnBu and QiTaFeiYongXiaoJi rows get a blank number cell and are the only rows
                // added to je. If 合价 does not parse, TryParse leaves temp at 0, so the row adds
                // nothing.
                if (Element.GetAttribute("类型路径") == "AnBu" || Element.GetAttribute("类型路径") == "QiTaFeiYongXiaoJi")
                {
                    pdfGenerate.AddToCell2(xh_text);

                    decimal temp = 0;
                    decimal.TryParse(Element.GetAttribute("合价"), out temp);
                    je = je + temp;
                }
                else
                {
                    // For example, two Bu rows and then a Row2 row print "（1", "（2" and "（1",
                    // because Row rows use their own counter.
                    if (Element.GetAttribute("类型路径") == "Bu" || Element.GetAttribute("类型路径") == "QiTaFeiYong" || Element.GetAttribute(("类型路径")) == "QiTaFeiYongBot")
                    {
                        pdfGenerate.AddToCell2("（" + (xh_fbfx++).ToString());
                    }
                    else if (Element.GetAttribute("类型路径") == "Row1" || Element.GetAttribute("类型路径") == "Row2" || Element.GetAttribute("类型路径") == "Row3"||Element.GetAttribute("类型路径") == "Row4"||Element.GetAttribute("类型路径") == "Row5")
                    {
                        pdfGenerate.AddToCell2("（" + (xh_hbfx++).ToString());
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

            // Recursion goes depth first through child elements named children. A parent's row is
            // written before its children's rows, and child rows keep incrementing the same
            // counters.
            foreach (System.Xml.XmlElement Element2 in Element.SelectNodes("children"))
            {
                recursive(pdfGenerate,Element2);
            }
        }
 
    }
}
