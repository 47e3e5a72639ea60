/*
 * Builds one PDF chapter holding a six-column table, with one row per LYQYG node under the summary
 * copy node and a closing total row. For each row it collects the ZZBJBFF_Copy2 nodes nested under
 * that LYQYG and loads each one's FileName as a separate XML file through globalCache. For each
 * file it sums the Entry PBJ values, adds one PBJ picked by SearchNodeWin and subtracts the Rate
 * sum built by Searchjz. The two helpers report through the static fields declhpj and decjgmj,
 * which WriteDxhz resets before each file, so the reset, the file load and the two searches must
 * run in that order.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
    /// <summary>
    /// 疑点回复-行吴异地并行
    /// </summary>
    public class AlternateSummaryReportWriter
    {
        /// <summary>
        /// Running sum that Searchjz adds RateSub Rate values to; it is static, so it holds only
        /// the current file's sum because WriteDxhz resets it per file.
        /// </summary>
        private static decimal decjgmj;
        /// <summary>
        /// Set, not summed, by SearchNodeWin; it stays 0 when no tableRow matches.
        /// </summary>
        private static decimal declhpj;     //量合评价
        /// <summary>
        /// 初始化一个table
        /// </summary>
        /// <param name="pdfGenerate"></param>
        private static PdfPTable createTableNode(PDFGenerate pdfGenerate)
        {
            // The cell helpers take no table argument and work on pdfGenerate's current state, so
            // the font set here and the order of these calls decide the header's look and cell
            // order.
            pdfGenerate.SetFont(constGlobal.STR_SIMSUM_FONT_PATH, 9);
            float[] widths = new float[6] { 1, 5, 3, 2, 2, 2 };
            PdfPTable tableLeft = pdfGenerate.CreatePDFTable(6, widths);
            // The first row repeats at the top of each page when the table breaks across pages.
            tableLeft.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分类");
            pdfGenerate.AddToCell2("评标价");
            widths = new float[3] { 2, 2, 2 };
            PdfPTable tableInner = pdfGenerate.CreatePDFTable(widths);
            tableInner.AddCell(pdfGenerate.CreateCell2("评分", 1, 3));
            tableInner.AddCell(pdfGenerate.CreateCell2("商务标评分"));
            tableInner.AddCell(pdfGenerate.CreateCell2("技术标评分"));
            tableInner.AddCell(pdfGenerate.CreateCell2("可能取值范围（暂定）"));
            pdfGenerate.AddToCell2(tableInner, 1, 3);
            return tableLeft;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string strFolderPath)
        {
            Chapter chapter = pdfGenerate.CreateChapter("VII疑点回复");
            // Each SetFont applies to content created after it: size 18 for the heading, then back
            // to 9 for the project line and the table.
            pdfGenerate.SetFont(constGlobal.STR_SIMSUM_FONT_PATH, 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "VII疑点回复"), chapter);
            pdfGenerate.SetFont(constGlobal.STR_SIMSUM_FONT_PATH, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
            PdfPTable tableLeft = createTableNode(pdfGenerate);
            // These summary nodes are read before the loop because InitXML below loads another
            // file, after which ReadNode and ReadNodes answer from that file.
            XmlNode zBFF_Node = globalCache.ReadNode("Voucher/OtherCopy/ZBFFQY1069_Copy");
            XmlElement info = (XmlElement)zBFF_Node;
            XmlNode title = globalCache.ReadNode("Voucher/OtherCopy/ZBFFQY1069_Copy_link2");
            XmlElement linktitle = (XmlElement)title;
            decimal decrow_je_hj = 0;
            int rowNo = 1;
            foreach (XmlNode S_node in zBFF_Node.SelectNodes("LYQYG"))
            {
                ArrayList arrayList = new ArrayList();
                GetReportXmlNode(arrayList, S_node);     //获取XmlNode节点
                decimal decrow_je = 0;
                
                foreach (XmlNode xmlNode in arrayList)
                {
                    decimal decitem_je = 0;
                    declhpj = 0;
                    decjgmj = 0;
                    XmlElement list_link2 = (XmlElement)xmlNode;
                    // Joins the folder and the collected node's FileName, replacing the document
                    // that globalCache reads from.
                    globalCache.InitXML(strFolderPath +"//"+ list_link2.GetAttribute("FileName"));
                    XmlNodeList listNode_Articuleitem = globalCache.ReadNodes("Project/Content/Entry");
                    foreach (XmlElement itemNode in listNode_Articuleitem)
                    {
                        // st is lowercased, so both c and C count; an empty PBJ counts as 0, while
                        // text that Convert.ToDecimal cannot parse under the current culture
                        // throws.
                        if (itemNode.GetAttribute("st").ToLower() == "c")
                        {
                            decitem_je = decitem_je + Convert.ToDecimal(itemNode.GetAttribute("PBJ") == "" ? "0" : itemNode.GetAttribute("PBJ"));
                        }
                    }
                    XmlNode tbr = globalCache.ReadNode("Project/Content/SalePayout");
                    // SalePayout and jg must exist in the loaded file, because both helpers
                    // dereference the node they are given.
                    SearchNodeWin(tbr);
                    XmlNode jgjz = globalCache.ReadNode("Project/Content/jg");
                    Searchjz(jgjz);
                    // Example: Entry values 100 and 50, declhpj 20 and Rate values 5 and 3 give
                    // 150 + 20 - 8 = 162 for this file.
                    decitem_je = decitem_je + declhpj - decjgmj;
                    decrow_je += decitem_je;
                }
                XmlElement list_node = (XmlElement)S_node;
                XmlNode info1 = S_node.SelectSingleNode("Content/RateSub/Rate");
                XmlElement info2 = (XmlElement)info1;
                pdfGenerate.AddToCell2(rowNo++.ToString());
                pdfGenerate.AddToCell2_Left(list_node.GetAttribute("LYFL"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(list_node.GetAttribute("PBJ")));
                // Rounded to two places with halves going away from zero, only for display;
                // decrow_je itself stays unrounded.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decrow_je, 2, MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(info2.GetAttribute("BusinessScore")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(info2.GetAttribute("TechnologyScore")));
                decrow_je_hj += decrow_je;
            }
            // The label cell gets the arguments 1, 2, and four amount cells follow; the total PBJ
            // and both scores come from attributes, not from sums of the rows.
            pdfGenerate.AddToCell2("总计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(info.GetAttribute("PBJ")));
            // The total sums unrounded row values and rounds once, so it can differ from the
            // displayed rows: two rows of 1.005 each show 1.01, but the total shows 2.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decrow_je_hj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(linktitle.GetAttribute("BusinessScore")));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(linktitle.GetAttribute("TechnologyScore")));
            pdfGenerate.AddInSection(tableLeft, chapter);
            // The chapter goes to the document only after the table has been added to it.
            pdfGenerate.AddInChapter(chapter, true);
        }
        /// <summary>
        /// 取得节点名叫Arraylist里
        /// </summary>
        /// <param name="arrayList"></param>
        /// <param name="as_node"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetReportXmlNode(ArrayList arrayList, System.Xml.XmlNode as_node)
        {
            foreach (System.Xml.XmlNode nd in as_node.ChildNodes)
            {
                // Every child must be an element, since the cast throws on text or comment nodes;
                // nested LYQYG nodes are walked depth-first, so the collected nodes keep document
                // order.
                System.Xml.XmlElement xEle = (System.Xml.XmlElement)nd;
                if (xEle.LocalName == "LYQYG")
                {
                    GetReportXmlNode(arrayList, nd);
                }
                else if (xEle.LocalName == "ZZBJBFF_Copy2")
                {
                    arrayList.Add(nd);
                }
            }
        }

        private static void Searchjz(System.Xml.XmlNode mynode)
        {
            // Walks all child nodes: qdSelect is descended into, a QDCell adds its RateSub Rate
            // and is not searched further, and any other name, including text nodes, is skipped.
            foreach (System.Xml.XmlNode xn in mynode.ChildNodes)
            {
                if (xn.LocalName == "qdSelect")
                {
                    Searchjz(xn);
                }
                else if (xn.LocalName == "QDCell")
                {
                    XmlNode SalePayoutAll = xn.SelectSingleNode("RateSub");
                    if (SalePayoutAll != null)
                    {
                        XmlElement I_element = (XmlElement)SalePayoutAll;
                        decjgmj += Convert.ToDecimal(I_element.GetAttribute("Rate") == "" ? "0" : I_element.GetAttribute("Rate"));
                    }
                }
            }
        }

        private static void SearchNodeWin(System.Xml.XmlNode mynode)
        {
            // Only direct tableRow children are tested at each level, and non-matching rows are
            // searched recursively. break ends the loop at the current depth only, so the caller
            // keeps scanning and a later jz row anywhere overwrites declhpj; the last one reached
            // wins.
            foreach (System.Xml.XmlNode xn in mynode.SelectNodes("tableRow"))
            {
                XmlElement _xmlele = (XmlElement)xn;
                if (_xmlele.GetAttribute("RowFlag") == "jz")
                {
                    declhpj = Convert.ToDecimal(_xmlele.GetAttribute("PBJ") == "" ? "0" : _xmlele.GetAttribute("PBJ"));
                    break;
                }
                else
                {
                    SearchNodeWin(xn);
                }
            }
        }
    }
}
