/*
 * Builds the unit-project quote summary as a PDF section: a titled section with a name and code
 * line, then a four-column table of codes, names, prices and material prices read from
 * globalCache.doc_temp. WriteDWGC walks the top-level SECTION nodes once. Each non-DETAIL section
 * adds its own row plus child rows, whose form depends on TYPE1, and DETAIL sections only supply
 * the closing total row. The static counter sub numbers the sub-rows; WriteDWGC and processFjs
 * both advance it. ReplaceXh shortens section codes before they are used as row prefixes.
 */
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Framework.SysModule;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
using System.Xml;
using System.Collections;
using System.Runtime.CompilerServices;

using PdfWriterDialog;

namespace PdfReports
{
    /// <summary>
    /// 打印单位工程报价
    /// </summary>
    public class DrawingListWriter
    {
        /// <summary>
        /// Shared counter for sub-row numbers. WriteDWGC resets it to 1, and it keeps counting
        /// across CATEGORY sections, so a first category with two children gives ".1" and ".2" and
        /// the next category starts at ".3".
        /// </summary>
        public static int sub = 1;
        private static PdfPTable CreateQdTable(PDFGenerate Generator)
        {
            // Relative column widths 1:5:2:2, so the name column takes half of the ten width
            // units.
            float[] headerwidths = { 1f, 5f, 2, 2 };
            PdfPTable table2 = Generator.CreatePDFTable(4, headerwidths);
            // iTextSharp repeats this first row at the top of each page when the table breaks
            // across pages.
            table2.HeaderRows = 1;
            // The font is set before the header cells so that they are written at 9pt.
            Generator.SetFont(PDFHelper.GetFontPath(), 9F);
            Generator.AddToCell2("项目编码");
            Generator.AddToCell2("项目名称");
            Generator.AddToCell2("工程量");
            Generator.AddToCell2("综合单价");
            return table2;
        }
        /// <summary>
        /// 单位工程
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("单位工程报价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFHelper.GetFontPath(), 18F, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程报价汇总表"), section1);
            // Drops back to 9pt after the 18pt title font, so the subtitle line and every later
            // cell use the smaller size.
            pdfGenerate.SetFont(PDFHelper.GetFontPath(), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(" ");
            // The line reads "name：code", then the stage label with no value after it.
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC+"：" +globalCache.strDwgcBH + "   编制阶段：" );
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk2), section1);

            
            PdfPTable xmmsTable = CreateQdTable(pdfGenerate);
            //[项目清单]
            XmlNodeList XmFjNodes = globalCache.doc_temp.SelectNodes("/DATA_CONFIG/UNIT_PROJECT/SECTION");
            // i_fj, decqdze and clckqd start at zero. If no DETAIL section appears, the total row
            // shows an empty name and zero amounts.
            int i_fj = 1;
            sub = 1;
            decimal decqdze = 0.00M;
            decimal clckqd = 0.00M;
            string rojects_bid1_name = "";

            // Sections are handled in document order. Every row written below has exactly four
            // cells so that it fills the four-column table.
            foreach (XmlNode XmFjNode in XmFjNodes)
            {
                XmlElement elem_fj = (XmlElement)XmFjNode;
                //是分部
                if (elem_fj.GetAttribute("TYPE1") != "DETAIL")
                {
                    //编号
                    pdfGenerate.AddToCell2(elem_fj.GetAttribute("SEQ"));
                    //名称                   
                    pdfGenerate.AddToCell2_Left(elem_fj.GetAttribute("NAME"), 1, 1);
                    //合价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem_fj.GetAttribute("PRICE")), 1, 1);
                    //材料价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem_fj.GetAttribute("MAT_PRICE")), 1, 1);

                    //分类
                    if (elem_fj.GetAttribute("TYPE1") == "CATEGORY")
                    {
                        // This reads the children of the current CATEGORY section (elem_fj).
                        foreach (XmlNode xmnode1 in XmFjNode.ChildNodes)
                        {
                            // Every child of a CATEGORY section must be an element, or this cast
                            // throws.
                            XmlElement elem1 = (XmlElement)xmnode1;
                            if (elem_fj.GetAttribute("SEQ") == "")
                                pdfGenerate.AddToCell2("");
                            else
                                pdfGenerate.AddToCell2((ReplaceXh(elem_fj.GetAttribute("SEQ")) + "." + sub++) ?? "");

                            pdfGenerate.AddToCell2_Left("   " + elem1.GetAttribute("NAME"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("PRICE")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("MAT_PRICE")), 1, 1);

                        }

                    }
                    else if (elem_fj.GetAttribute("TYPE1") == "SUBDVISION")
                    {

                        // Every SUBDVISION section reads the same BIDINIT_DATA node, so each one
                        // repeats the same fee rows. The node must exist, because SelectSingleNode
                        // returns null when nothing matches and ChildNodes would then throw.
                        XmlNode XmFjflNodes = globalCache.doc_temp.SelectSingleNode("/DATA_CONFIG/BID_DATA/BIDINIT_DATA");
                        foreach (XmlNode xmnode1 in XmFjflNodes.ChildNodes)
                        {
                            XmlElement elem1 = (XmlElement)xmnode1;
                            // Only these four element names produce rows; any other child of
                            // BIDINIT_DATA is passed over.
                            if (elem1.LocalName == "GUZHI_FEIYONG")//估价费用
                            {
                                if (elem_fj.GetAttribute("SEQ") == "")
                                    pdfGenerate.AddToCell2("");
                                else
                                    pdfGenerate.AddToCell2(ReplaceXh(elem_fj.GetAttribute("SEQ")) + "估");
                                pdfGenerate.AddToCell2_Left("估价费用", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("PRICE")), 1, 1);
                                // Fee rows have no material price, so the fourth cell is left
                                // blank.
                                pdfGenerate.AddToCell2("");

                            }
                            else if (elem1.LocalName == "LAWYER_ZONG")//律师费
                            {
                                // Adds up the PRICE of every child of each BIDINIT_PROPS element.
                                // An empty PRICE counts as 0, while text that is not a number
                                // makes Convert.ToDecimal throw.
                                decimal clf = 0.00M;
                                foreach (XmlNode xmnode2 in elem1.ChildNodes)
                                {
                                    XmlElement elem2 = (XmlElement)xmnode2;
                                    if (elem2.LocalName == "BIDINIT_PROPS")
                                    {
                                        foreach (XmlNode xmnode3 in elem2.ChildNodes)
                                        {
                                            XmlElement elem3 = (XmlElement)xmnode3;
                                            clf = clf + Convert.ToDecimal(elem3.GetAttribute("PRICE") == "" ? "0" : elem3.GetAttribute("PRICE"));

                                        }
                                    }
                                }
                                if (elem_fj.GetAttribute("SEQ") == "")
                                    pdfGenerate.AddToCell2("");
                                else
                                    pdfGenerate.AddToCell2(ReplaceXh(elem_fj.GetAttribute("SEQ")) + "律");
                                pdfGenerate.AddToCell2_Left("律师费", 1, 1);

                                // The rounding is away from zero: 100.125 + 50.2 = 150.325 becomes
                                // 150.33.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2("");


                            }
                            else if (elem1.LocalName == "WATERLEVEL_FEIYONG")//调差费
                            {
                                if (elem_fj.GetAttribute("SEQ") == "")
                                    pdfGenerate.AddToCell2("");
                                else
                                    pdfGenerate.AddToCell2(ReplaceXh(elem_fj.GetAttribute("SEQ")) + "调");
                                pdfGenerate.AddToCell2_Left("调差费", 1, 1);

                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("PRICE")), 1, 1);
                                pdfGenerate.AddToCell2("");

                            }
                            else if (elem1.LocalName == "JINXIANG_FEIYONG")//浄项费
                            {
                                if (elem_fj.GetAttribute("SEQ") == "")
                                    pdfGenerate.AddToCell2("");
                                else
                                    pdfGenerate.AddToCell2(ReplaceXh(elem_fj.GetAttribute("SEQ")) + "净");
                                pdfGenerate.AddToCell2_Left(" - 净项费", 1, 1);

                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem1.GetAttribute("PRICE")), 1, 1);
                                pdfGenerate.AddToCell2("");
                            }
                        }
                    }
                }
                // This check is separate from the one above. A DETAIL section gets no row of its
                // own, and if several appear, only the last one's name and amounts reach the total
                // row.
                if (elem_fj.GetAttribute("TYPE1") == "DETAIL")
                {
                    rojects_bid1_name = elem_fj.GetAttribute("NAME");
                    // An empty attribute is replaced by "0" before conversion, because
                    // Convert.ToDecimal throws on an empty string.
                    decqdze = Convert.ToDecimal(elem_fj.GetAttribute("PRICE") == "" ? "0" : elem_fj.GetAttribute("PRICE"));
                    clckqd = Convert.ToDecimal(elem_fj.GetAttribute("MAT_PRICE") == "" ? "0" : elem_fj.GetAttribute("MAT_PRICE"));
                }
            }
            pdfGenerate.AddToCell2("合计:  " + rojects_bid1_name, 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decqdze, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clckqd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table goes into the section only once every row, the total included, has been
            // added; after that the section is moved to a new page.
            pdfGenerate.AddInSection(xmmsTable, section1);
            pdfGenerate.NewSectionPage(section1);

        }

        /// <summary>
        /// Adds one row for each SECTION child of the given node, depth-first, so a parent's row
        /// comes before its descendants' rows. Each row is numbered with the shared counter sub.
        /// Names get the same three-space indent at every depth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void processFjs(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList TitleArray, XmlNode xmnode_parent)
        {
            XmlNodeList XmFjNodes = xmnode_parent.SelectNodes("SECTION");
            foreach (XmlNode XmFjNode in XmFjNodes)
            {
                XmlElement elem_fj = (XmlElement)XmFjNode;

                // The code cell holds only the counter, with no parent prefix, unlike the rows in
                // WriteDWGC.
                pdfGenerate.AddToCell2("" + sub++);
                //名称                   
                pdfGenerate.AddToCell2_Left("   " + elem_fj.GetAttribute("NAME"), 1, 1);
                //合价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem_fj.GetAttribute("PRICE")), 1, 1);
                //材料价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem_fj.GetAttribute("MAT_PRICE")), 1, 1);

                processFjs(pdfGenerate, globalCache, TitleArray, XmFjNode);
            }
        }


        /// <summary>
        /// Shortens a section code to a row prefix by ordinal, case-sensitive substring tests,
        /// checked in order, and the first match wins. So "0101A_L" gives "0101" rather than "LJC",
        /// and "xzcL" gives "zcJC". A code that matches none of the tests, the empty string
        /// included, is returned unchanged; a null argument throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static String ReplaceXh(string xh)
        {
            if (xh.Contains("0101A_"))
            {
                return "0101";
            }else
                if (xh.Contains("0101B_"))
            {
                return "0101B";
            }else
                if (xh.Contains("0101C0107"))
            {
                return "0101C0107";
            }
            else
                if (xh.Contains("0202_"))
            {
                return "0202";
            }
            else
                if (xh.Contains("0202B_"))
            {
                return "0202B";
            }
            else
                if (xh.Contains("0202C0404"))
            {
                return "0202C0404";
            }
            else
                if (xh.Contains("zc"))
            {
                return "zcJC";
            }
           else
                if (xh.Contains("dzk"))
            {
                return "dzkJC";
            }
            else
                if (xh.Contains("L"))
            {
                return "LJC";
            }
            else
                if (xh.Contains("J"))
            {
                return "JJC";
            }
            return xh;
        }
    }
}
