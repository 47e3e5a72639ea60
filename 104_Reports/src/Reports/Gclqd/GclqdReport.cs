/*
 * Builds one PDF section containing a summary table of earthwork unit figures, taken from the
 * cached XML template document. WriteGclqd1 writes the heading and a cover line and builds an
 * 18-column table whose header comes from CreateTable. It then calls Write for the selected 单位工程
 * nodes, adds the table and starts a new page. Write walks nested 单位工程 elements recursively and
 * turns each leaf into one summary row plus detail rows, pairing child items with entries of the
 * 表格整体 template node by their flag attribute. The static counter fIndex numbers every row across
 * that recursion.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;

namespace Reports.Gclqd
{
    public class GclqdReport
    {
        /// <summary>
        /// Running row number shared by Write and its recursive calls; because it is static,
        /// WriteGclqd1 resets it so each report starts at 1.
        /// </summary>
        private static int fIndex = 1;

        /// <summary>
        /// The order matters: the table header is built first, then Write emits the body rows, and
        /// only then is the table added to section1 and the page broken.
        /// </summary>
        public static void WriteGclqd1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //正文
            iTextSharp.text.Section section1 = pdfGenerate.CreateSection("工程量清单计算资料封面", 1, globalCache.chap);
            // Bold size 18 applies only to the title paragraph; the next SetFont drops back to
            // regular size 9 for the cover line.
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单计算资料封面"), section1);
            pdfGenerate.SetFont("宋体", 9);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("招  标  人：");
            // The cover text is one chunk made from the unit name, the literal text and the unit
            // number, joined in that order with no separators added.
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "招标书段落首行缩进33个字符" + globalCache.strDwgcBH + "标段（项目）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section1);
            // CreateTable leaves the font bold for its header cells.
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            // Switches back to regular size 9 so the body rows written by Write are not bold.
            pdfGenerate.SetFont("宋体", 9);
            fIndex = 1;
            // Holds the template entries that Write matches against each item's flag and whose
            // hz_type decides how a detail row is laid out.
            XmlNode nodeZt = globalCache.ReadNode_Temp("总体设计/表格整体");
            // Only top-level 单位工程 nodes whose name attribute is exactly "汇总1-10" are written; all
            // other siblings are ignored.
            foreach (XmlNode node in globalCache.doc_temp.SelectNodes("总体设计/土石方外购/单位工程"))
            {
                if (((XmlElement)node).GetAttribute("name") == "汇总1-10")
                {
                    Write(pdfGenerate, globalCache, node, nodeZt);
                }
            }
            pdfGenerate.AddInSection(table, section1);
            pdfGenerate.NewSectionPage(section1);

        }

        /// <summary>
        /// Builds the header in a separate table and passes it to AddToCell2 with the arguments 1
        /// and 18, which match the 18 columns of the returned table.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfPage, GlobalCache globalCache)
        {
            pdfPage.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            // There are 18 relative widths summing to 37, so the third column gets 4/37 of the
            // table width and most other columns get 2/37.
            float[] widths = { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfPage.CreatePDFTable(18, widths);
            // In iTextSharp, HeaderRows = 1 repeats the first row at the top of every page the
            // table spans.
            table.HeaderRows = 1;
            PdfPTable table1 = pdfPage.CreatePDFTable(widths);
            table1.AddCell(pdfPage.CreateCell2("序号", 3, 1));
            table1.AddCell(pdfPage.CreateCell2("工程或费用名称", 3, 1));
            table1.AddCell(pdfPage.CreateCell2("福建省2017年土石方工程预算定额(上下册)", 3, 1));
            table1.AddCell(pdfPage.CreateCell2("工程或费用名称及计算式", 1, 3));
            table1.AddCell(pdfPage.CreateCell2("合计(元)", 1, 6));
            table1.AddCell(pdfPage.CreateCell2("安全文明施工费", 3, 1));
            table1.AddCell(pdfPage.CreateCell2("夜间施工增加费", 3, 1));
            table1.AddCell(pdfPage.CreateCell2("冬雨季施工增加费", 3, 1));
            table1.AddCell(pdfPage.CreateCell2("福建省2017年土石方工程预算定额(上下册)", 3, 1));
            table1.AddCell(pdfPage.CreateCell2("二次搬运费", 3, 1));
            table1.AddCell(pdfPage.CreateCell2("每工日", 3, 1));
            table1.AddCell(pdfPage.CreateCell2("夜间施工增加费", 2, 1));
            table1.AddCell(pdfPage.CreateCell2("雨季(期)施工增加费", 2, 1));
            table1.AddCell(pdfPage.CreateCell2("冬季施工及临时设施费", 2, 1));
            table1.AddCell(pdfPage.CreateCell2("合计", 1, 4));
            table1.AddCell(pdfPage.CreateCell2("福建省2017年土石方工程预算定额(上下册)", 2, 1));
            table1.AddCell(pdfPage.CreateCell2("冬季施工及临时设施费", 2, 1));
            table1.AddCell(pdfPage.CreateCell2("系数"));
            table1.AddCell(pdfPage.CreateCell2("金额"));
            table1.AddCell(pdfPage.CreateCell2("雨季(期)施工增加费"));
            table1.AddCell(pdfPage.CreateCell2("金额"));
            pdfPage.AddToCell2(table1, 1, 18);
            return table;
        }

        /// <summary>
        /// Recursive: it descends through nested 单位工程 elements and writes rows only for leaves, so
        /// deeper levels produce no rows of their own.
        /// </summary>
        private static void Write(PDFGenerate pdfPage, GlobalCache globalCache, XmlNode node, XmlNode nodeZt)
        {
            foreach (XmlNode node_dw in node.SelectNodes("单位工程"))
            {
                // A node with no 单位工程 children is a leaf and is written; otherwise the else branch
                // recurses into it.
                if (node_dw.SelectNodes("单位工程").Count == 0)
                {
                    XmlElement el = (XmlElement)node_dw;
                    // A missing attribute reads as "", which is not "否", so a leaf without z是否取费专业
                    // is still written.
                    if (el.GetAttribute("z是否取费专业") != "否")
                    {
                        string name = "";
                        if (node_dw.ParentNode != null)
                        {
                            XmlElement elParent = (XmlElement)node_dw.ParentNode;
                            // When a leaf's name starts with "tg_分部工程", the parent unit's name is
                            // put in front of it, so rows from different parents stay
                            // distinguishable.
                            if (el.GetAttribute("sdzj_dwgc_mc").StartsWith("tg_分部工程"))
                            {
                                name = elParent.GetAttribute("sdzj_dwgc_mc");
                            }
                        }


                        // driver1 sums hj for items whose sfzc is "否" and driver2 sums the rest,
                        // counting only items paired with a "新公式" template entry. For example,
                        // items with hj "100.5" (sfzc 否) and "20" (sfzc 是) give 100.5 and 20.
                        decimal driver1 = 0;
                        decimal driver2 = 0;

                        foreach (XmlElement item in node_dw.SelectNodes("单项或单位工程"))
                        {
                            // Every child of nodeZt is cast to XmlElement, so the template node
                            // must hold only element children. An item is added once for each
                            // matching template entry.
                            foreach (XmlElement item2 in nodeZt.ChildNodes)
                            {
                                if (item.GetAttribute("flag") == item2.GetAttribute("flag") && item2.GetAttribute("hz_type") == "新公式")
                                {
                                    if (item.GetAttribute("sfzc") == "否")
                                    {
                                        // An empty hj counts as 0. Convert.ToDecimal parses with
                                        // the current culture and throws FormatException on any
                                        // other non-numeric text.
                                        driver1 += Convert.ToDecimal(item.GetAttribute("hj") == "" ? "0" : item.GetAttribute("hj"));
                                    }
                                    else
                                    {
                                        driver2 += Convert.ToDecimal(item.GetAttribute("hj") == "" ? "0" : item.GetAttribute("hj"));
                                    }
                                }
                            }
                        }
                        // Unit-level amounts read from the leaf's own attributes, each taking 0
                        // when the attribute is empty.
                        decimal driver5 = Convert.ToDecimal(el.GetAttribute("ghtszyjj") == "" ? "0" : el.GetAttribute("ghtszyjj"));
                        decimal driver6 = Convert.ToDecimal(el.GetAttribute("fzwddr") == "" ? "0" : el.GetAttribute("fzwddr"));
                        decimal driver7 = Convert.ToDecimal(el.GetAttribute("ejbyr") == "" ? "0" : el.GetAttribute("ejbyr"));
                        decimal driver8 = Convert.ToDecimal(el.GetAttribute("ewsgdr") == "" ? "0" : el.GetAttribute("ewsgdr"));

                        // Summary row for the leaf. Each row built in Write emits exactly 18
                        // cells, so any column added or removed here must be matched in every
                        // other row layout and in CreateTable.
                        pdfPage.AddToCell2((fIndex++).ToString());
                        // name is empty unless the tg_分部工程 prefix rule above matched.
                        pdfPage.AddToCell2(name + el.GetAttribute("sdzj_dwgc_mc"));
                        pdfPage.AddToCell2_Left(el.GetAttribute("jgtzmc"), 1, 1);
                        pdfPage.AddToCell2_Right("", 1, 1);
                        pdfPage.AddToCell2_Right("", 1, 1);
                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("fbfxhj")),
                            1, 1);
                        pdfPage.AddToCell2("");
                        pdfPage.AddToCell2("");
                        pdfPage.AddToCell2("");
                        // Rounded to 2 decimals with AwayFromZero, so 2.345 becomes 2.35 where
                        // banker's rounding would give 2.34.
                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(
                            Math.Round(driver1, 2, MidpointRounding.AwayFromZero).ToString()),
                            1, 1);
                        // Sums before rounding: 10.004 + 5.001 = 15.005, which prints as 15.01.
                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(driver2 + driver7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(driver8 + driver7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfPage.AddToCell2_Right(
                                                    PDFGenerate.ConvertJE(el.GetAttribute("bdpbfxhj")),
                            1, 1);
                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("rgtsszyjjrgtsxs")), 1, 1); ;

                        pdfPage.AddToCell2_Right(
                            PDFGenerate.ConvertJE(Math.Round(driver5 + driver6, 2, MidpointRounding.AwayFromZero).ToString()),
                            1, 1);
                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("smhzj")), 1, 1);
                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("jxs")), 1, 1);
                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("hj")), 1, 1);
                        // Detail rows follow the summary row, so fIndex numbers them right after
                        // it. Each item yields one row per template entry with the same flag, laid
                        // out according to that entry's hz_type.
                        foreach (XmlElement item in node_dw.SelectNodes("单项或单位工程"))
                        {
                            foreach (XmlElement item2 in nodeZt.ChildNodes)
                            {
                                if (item.GetAttribute("flag") == item2.GetAttribute("flag"))
                                {
                                    // The check compares text, so only an hj of exactly "0"
                                    // suppresses the row; "0.00" or an empty hj still prints.
                                    if (item2.GetAttribute("hz_type") == "汇总1-10" &&
                                        item.GetAttribute("hj") != "0")
                                    {
                                        pdfPage.AddToCell2((fIndex++).ToString());
                                        pdfPage.AddToCell2(item2.GetAttribute("gc"));
                                        pdfPage.AddToCell2_Left(item2.GetAttribute("jgtzmc"), 1, 1);
                                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("xs")), 1, 1);
                                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("gczjhj")), 1, 1);
                                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("hj")), 1, 1);
                                        pdfPage.AddToCell2("");
                                        pdfPage.AddToCell2("");
                                        pdfPage.AddToCell2("");
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                    }
                                    else if (item2.GetAttribute("hz_type") == "新公式")
                                    {
                                        // "新公式" rows always print whatever the item's hj is. Three
                                        // blank cells come first, then six cells whose content
                                        // depends on sfzc, then six trailing blanks.
                                        pdfPage.AddToCell2((fIndex++).ToString());
                                        pdfPage.AddToCell2(item2.GetAttribute("gc"));
                                        pdfPage.AddToCell2_Left(item2.GetAttribute("jgtzmc"), 1, 1);
                                        pdfPage.AddToCell2("");
                                        pdfPage.AddToCell2("");
                                        pdfPage.AddToCell2("");
                                        // When sfzc is "否", coefficient, quantity, template amount
                                        // and hj fill the six cells. Otherwise only the last two
                                        // carry hj, matching the driver1/driver2 split above.
                                        if (item.GetAttribute("sfzc") == "否")
                                        {
                                            pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("xs")), 1, 1);
                                            pdfPage.AddToCell2(item2.GetAttribute("qdsl"));
                                            pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute("gczjhj")), 1, 1);
                                            pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("hj")), 1, 1);
                                            pdfPage.AddToCell2_Right("", 1, 1);
                                            pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("hj")), 1, 1);
                                        }
                                        else
                                        {
                                            pdfPage.AddToCell2_Right("", 1, 1);
                                            pdfPage.AddToCell2("");
                                            pdfPage.AddToCell2_Right("", 1, 1);
                                            pdfPage.AddToCell2_Right("", 1, 1);
                                            pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("hj")), 1, 1);
                                            pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("hj")), 1, 1);
                                        }
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                    }
                                    else if (item2.GetAttribute("hz_type") == "只含措施")
                                    {
                                        // "只含措施" rows place the item's hj in the eleventh cell
                                        // alone and leave all other value cells blank.
                                        pdfPage.AddToCell2((fIndex++).ToString());
                                        pdfPage.AddToCell2(item2.GetAttribute("gc"));
                                        pdfPage.AddToCell2_Left(item2.GetAttribute("jgtzmc"), 1, 1);
                                        pdfPage.AddToCell2("");
                                        pdfPage.AddToCell2("");
                                        pdfPage.AddToCell2("");
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2("");
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("hj")), 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);
                                        pdfPage.AddToCell2_Right("", 1, 1);

                                    }
                                }
                            }

                        }
                    }

                }
                else
                {
                    // Recursion reuses the same nodeZt and the shared fIndex, so numbering
                    // continues through nested levels without restarting.
                    Write(pdfPage, globalCache, node_dw, nodeZt);
                }
            }
        }
    }
}
