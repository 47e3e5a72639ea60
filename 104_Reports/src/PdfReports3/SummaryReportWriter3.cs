/*
 * Writes a PDF chapter with a heading, the project name and a six-column table, with one row per
 * LYQYG node under the summary copy node plus a total row. Each row's computed amount comes from
 * the XML files named by the ZZBJBFF_Copy2 nodes nested under that LYQYG. Each file's Entry PBJ
 * values with st c are summed, the PBJ of a row chosen by its LYFL text is added, and the sum of
 * QDCell Rate values is subtracted. The helpers pass their results back through two static fields
 * that WriteDxhz resets before each file, so they only hold meaningful values during that per-file
 * step.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
    /// <summary>
    /// 疑点回复-异地并行
    /// </summary>
    public class SummaryReportWriter3
    {
        /// <summary>
        /// Accumulated by Searchjz and reset to 0 by WriteDxhz before each referenced file; being
        /// static, it is shared by every call.
        /// </summary>
        private static decimal decjgmj;
        /// <summary>
        /// Holds the PBJ of the last row that SearchNodeWin selected, or 0 if none matched.
        /// </summary>
        private static decimal declhpj;     //量合评价
        /// <summary>
        /// 初始化一个table
        /// </summary>
        /// <param name="pdfGenerate"></param>
        private static PdfPTable createTableNode(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(constGlobal.STR_SIMSUM_FONT_PATH, 9);
            float[] widths = new float[6] { 1, 5, 3, 2, 2, 2 };
            PdfPTable tableLeft = pdfGenerate.CreatePDFTable(6, widths);
            // Marks the first row as the header that iTextSharp repeats after a page break.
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
            // The score headings form one nested three-column table, placed as a single cell with
            // the arguments 1, 3 rather than as separate cells of the outer table.
            pdfGenerate.AddToCell2(tableInner, 1, 3);
            return tableLeft;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string strFolderPath)
        {
            Chapter chapter = pdfGenerate.CreateChapter("VII疑点回复");
            pdfGenerate.SetFont(constGlobal.STR_SIMSUM_FONT_PATH, 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "VII疑点回复"), chapter);
            pdfGenerate.SetFont(constGlobal.STR_SIMSUM_FONT_PATH, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            // The project name comes from globalCache.strXMMC before any InitXML call in the loop
            // changes the loaded file.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
            PdfPTable tableLeft = createTableNode(pdfGenerate);
            XmlNode zBFF_Node = globalCache.ReadNode("Voucher/OtherCopy/ZBFFQY1069_Copy");
            XmlElement info = (XmlElement)zBFF_Node;
            XmlNode title = globalCache.ReadNode("Voucher/OtherCopy/ZBFFQY1069_Copy_link2");
            XmlElement linktitle = (XmlElement)title;
            decimal decrow_je_hj = 0;
            int rowNo = 1;
            // SelectNodes takes only the direct LYQYG children here; deeper LYQYG levels are
            // reached through GetReportXmlNode.
            foreach (XmlNode S_node in zBFF_Node.SelectNodes("LYQYG"))
            {
                ArrayList arrayList = new ArrayList();
                GetReportXmlNode(arrayList, S_node);     
                decimal decrow_je = 0;
                
                // Each collected node names one file; an LYQYG with no such nodes gets a computed
                // amount of 0.
                foreach (XmlNode xmlNode in arrayList)
                {
                    decimal decitem_je = 0;
                    declhpj = 0;
                    decjgmj = 0;

                    XmlElement list_link2 = (XmlElement)xmlNode;
                    globalCache.InitXML(strFolderPath +"//"+ list_link2.GetAttribute("FileName"));
                    XmlNodeList listNode_Articuleitem = globalCache.ReadNodes("Project/Content/Entry");
                    foreach (XmlElement itemNode in listNode_Articuleitem)
                    {
                        // Example: Entries with st values C, x and c and PBJ values 40, 99 and
                        // empty add 40 + 0 = 40, because the x row is skipped.
                        if (itemNode.GetAttribute("st").ToLower() == "c")
                        {
                            decitem_je = decitem_je + Convert.ToDecimal(itemNode.GetAttribute("PBJ") == "" ? "0" : itemNode.GetAttribute("PBJ"));
                        }
                    }
                    XmlNode tbr = globalCache.ReadNode("Project/Content/SalePayout");
                    SearchNodeWin(tbr);
                    XmlNode jgjz = globalCache.ReadNode("Project/Content/jg");
                    Searchjz(jgjz);
                    // With 40 summed, declhpj 15 and decjgmj 5, this file adds 50 to the row.
                    decitem_je = decitem_je + declhpj - decjgmj;
                    decrow_je += decitem_je;
                }
                XmlElement list_node = (XmlElement)S_node;
                // Content/RateSub/Rate must exist under each LYQYG, because its scores are read
                // through the cast element.
                XmlNode info1 = S_node.SelectSingleNode("Content/RateSub/Rate");
                XmlElement info2 = (XmlElement)info1;
                pdfGenerate.AddToCell2(rowNo++.ToString());
                pdfGenerate.AddToCell2_Left(list_node.GetAttribute("LYFL"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(list_node.GetAttribute("PBJ")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decrow_je, 2, MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(info2.GetAttribute("BusinessScore")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(info2.GetAttribute("TechnologyScore")));
                // The unrounded amount is added, so the total is rounded only once, at the end.
                decrow_je_hj += decrow_je;
            }
            pdfGenerate.AddToCell2("总计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(info.GetAttribute("PBJ")));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decrow_je_hj, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(linktitle.GetAttribute("BusinessScore")));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(linktitle.GetAttribute("TechnologyScore")));
            pdfGenerate.AddInSection(tableLeft, chapter);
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
            // Collects ZZBJBFF_Copy2 children at any depth through nested LYQYG elements; other
            // element names are ignored and not descended into.
            foreach (System.Xml.XmlNode nd in as_node.ChildNodes)
            {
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
            // decjgmj is only ever added to here, so it relies on WriteDxhz resetting it, and
            // nested qdSelect levels add into the same sum.
            foreach (System.Xml.XmlNode xn in mynode.ChildNodes)
            {
                if (xn.LocalName == "qdSelect")
                {
                    Searchjz(xn);
                }
                else if (xn.LocalName == "QDCell")
                {
                    XmlNode SalePayoutAll1 = xn.SelectSingleNode("RateSub");
                    if (SalePayoutAll1 != null)
                    {
                        XmlElement I_element = (XmlElement)SalePayoutAll1;
                        // An empty Rate counts as 0; for example, Rates of 2.5, empty and 1 give
                        // 3.5.
                        decjgmj += Convert.ToDecimal(I_element.GetAttribute("Rate") == "" ? "0" : I_element.GetAttribute("Rate"));
                    }                    
                }
            }
        }

        private static void SearchNodeWin(XmlNode mynode)
        {
            // Each direct tableRow is tested by its LYFL text with a case-sensitive Contains. A
            // row containing dy, or containing both hx and 商务标评分, sets declhpj and stops this
            // level's loop without descending into that row.
            foreach (XmlNode xn in mynode.SelectNodes("tableRow"))
            {
                XmlElement xmlEle = (XmlElement)xn;
                if (xmlEle.GetAttribute("LYFL").Contains("dy"))
                {
                    declhpj = Convert.ToDecimal(xmlEle.GetAttribute("PBJ") == "" ? "0" : xmlEle.GetAttribute("PBJ"));
                    break;
                }
                if (xmlEle.GetAttribute("LYFL").Contains("hx") && xmlEle.GetAttribute("LYFL").Contains("商务标评分"))
                {
                    declhpj = Convert.ToDecimal(xmlEle.GetAttribute("PBJ") == "" ? "0" : xmlEle.GetAttribute("PBJ"));
                    break;
                }
                // Recursion happens only for rows that did not match; since break leaves just the
                // current level, an outer loop can continue and a later matching row overwrites
                // declhpj.
                SearchNodeWin(xn);
            }
        }
    }
}
