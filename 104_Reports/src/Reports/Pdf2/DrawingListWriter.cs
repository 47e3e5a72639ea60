/*
 * Writes a project summary chapter into a PDF through the PDFGenerate helper, in two variants that
 * read different XML paths from the shared GlobalCache. Each WriteChapter opens a section under
 * globalCache.chap, then writes a title, two header paragraphs and a three-column table. The table
 * holds a row for each top-level item whose ATT_GCDL attribute matches one of three HardCode
 * values, followed by that item's detail rows from globalCache.doc_temp. A running total of the
 * top-level amounts becomes the last row before the table is added to the section. SetFont changes
 * apply to whatever is written next, so their order relative to the cell calls decides which text
 * is bold.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using log4net;
using System;
using System.Data.SqlClient;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Reports.Pdf2;

namespace Reports.Pdf2
{
    #region 无含
    /// <summary>
    /// 工程项目总结表，3.0版统一格式
    /// </summary>
    public class DrawingListWriter
    {
        /// <summary>
        /// Builds the table with relative column widths 2:4:3, so the middle column gets 4/9 of the
        /// width, and writes its bold header row; the caller switches back to regular 9pt before
        /// writing data rows.
        /// </summary>
        private static PdfPTable CreateRZTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(HardCode.YaHeiFontPath, 9, iTextSharp.text.Font.BOLD);
            float[] wz = new float[] { 2f, 4f, 3f };
            PdfPTable pt = pdfGenerate.CreatePDFTable(3, wz);
            pdfGenerate.AddToCell2(HardCode.GCXM);
            pdfGenerate.AddToCell2(HardCode.XMMC);
            pdfGenerate.AddToCell2(HardCode.JE);
            return pt;
        }

        /// <summary>
        /// The cell calls take no table argument, so every row written between CreateRZTable and
        /// AddInSection relies on the table created last, filled in call order as three cells per
        /// row.
        /// </summary>
        public static void WriteChapter(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section curSection = pdfGenerate.CreateSection(HardCode.GCXMZJB, 1, globalCache.chap);
            pdfGenerate.SetFont(HardCode.YaHeiFontPath, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, HardCode.GCXMZJB), curSection);

            pdfGenerate.SetFont(HardCode.YaHeiFontPath, 9);
            // Empty paragraphs serve as blank spacer lines between the title, the two header lines
            // and the table.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), curSection);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, HardCode.GCXMBH + globalCache.strDwgcBH), curSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, HardCode.GCXMMC + globalCache.strDwgcMC), curSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), curSection);

            PdfPTable pt = CreateRZTable(pdfGenerate);
            pdfGenerate.SetFont(HardCode.YaHeiFontPath, 9);
            //找到所有的二级子工程
            XmlNodeList ndList = globalCache.ReadNodes(HardCode.XPath_GCGRQDQD_GCXMLB);
            // Only top-level item amounts are added to this total; the detail rows printed beneath
            // them are never summed.
            double hjje = 0;
            foreach (XmlNode nd in ndList)
            {
                XmlElement gcitem = (XmlElement)nd;
                //标识gcdl为暂估价
                if (gcitem.GetAttribute(HardCode.ATT_GCDL) == HardCode.ZGJ)
                {
                    pdfGenerate.AddToCell2(HardCode.ZGJ_MC);
                    pdfGenerate.AddToCell2_Left(HardCode.ZGJ_WJID, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gcitem.GetAttribute(HardCode.ATT_GCGRJE)), 1, 1);
                    hjje += Convert.ToDouble(gcitem.GetAttribute(HardCode.ATT_GCGRJE) == "" ? HardCode.NUM_DEFAULT : gcitem.GetAttribute(HardCode.ATT_GCGRJE));
                }
                // The checks are separate ifs on the same attribute; an item whose ATT_GCDL
                // matches none of the three values adds no row and nothing to the total.
                if (gcitem.GetAttribute(HardCode.ATT_GCDL) == HardCode.DANJIA)
                {
                    pdfGenerate.AddToCell2(HardCode.DJ_MC);
                    pdfGenerate.AddToCell2_Left(HardCode.DJ_WJID, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gcitem.GetAttribute(HardCode.ATT_GCGRJE)), 1, 1);
                    hjje += Convert.ToDouble(gcitem.GetAttribute(HardCode.ATT_GCGRJE) == "" ? HardCode.NUM_DEFAULT : gcitem.GetAttribute(HardCode.ATT_GCGRJE));
                    //处理子节点 
                    XmlNode ndTemp = globalCache.ReadNode_Temp(HardCode.JYGC);
                    // Only children whose local name is WJYGCXMMX are written, each followed
                    // directly by its own child rows, giving a two-level listing.
                    foreach (XmlNode item in ndTemp.ChildNodes)
                    {
                        XmlElement itemTemp = (XmlElement)item;
                        if (itemTemp.LocalName == HardCode.WJYGCXMMX)
                        {
                            pdfGenerate.AddToCell2(itemTemp.GetAttribute(HardCode.WJYGCXMMX_WJMC));
                            pdfGenerate.AddToCell2_Left(itemTemp.GetAttribute(HardCode.ATT_MC2), 1, 1);
                            double zz = Convert.ToDouble(itemTemp.GetAttribute(HardCode.ATT_GCGRJE) == "" ? HardCode.NUM_DEFAULT : itemTemp.GetAttribute(HardCode.ATT_GCGRJE));
                            // Amounts are rounded to two places away from zero before formatting,
                            // so 1.125 becomes 1.13 and -1.125 becomes -1.13.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zz, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                            // The loop variable is typed XmlElement, so a text or comment child
                            // here raises InvalidCastException; nodes nested below these children
                            // are not visited.
                            foreach (XmlElement jygcitem in item.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(jygcitem.GetAttribute(HardCode.WJYGCXMMX_WJMC));
                                pdfGenerate.AddToCell2_Left(jygcitem.GetAttribute(HardCode.ATT_MC2), 1, 1);
                                zz = Convert.ToDouble(jygcitem.GetAttribute(HardCode.JYGCXMMX_ZHJE) == "" ? HardCode.NUM_DEFAULT : jygcitem.GetAttribute(HardCode.JYGCXMMX_ZHJE));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zz, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            }
                        }
                    }
                }
                if (gcitem.GetAttribute(HardCode.ATT_GCDL) == HardCode.BIANHAO)
                {
                    pdfGenerate.AddToCell2(HardCode.BH_MC);
                    pdfGenerate.AddToCell2_Left(HardCode.BH_WJID, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gcitem.GetAttribute(HardCode.ATT_GCGRJE)), 1, 1);
                    hjje += Convert.ToDouble(gcitem.GetAttribute(HardCode.ATT_GCGRJE) == "" ? HardCode.NUM_DEFAULT : gcitem.GetAttribute(HardCode.ATT_GCGRJE));
                    //处理子节点 
                    XmlNodeList ndListTemp = globalCache.doc_temp.SelectNodes(HardCode.WCHBSYGC);
                    // Numbering counts only rows actually written: with three nodes where the
                    // second has the default quantity, the written rows are numbered 1 and 2.
                    int index = 1;
                    foreach (XmlNode item in ndListTemp)
                    {
                        XmlElement itemTemp = (XmlElement)item;
                        // This compares raw attribute strings, so a row is kept unless its text
                        // equals HardCode.NUM_DEFAULT exactly; an absent attribute reads as an
                        // empty string.
                        if (itemTemp.GetAttribute(HardCode.WCHBSYGC_GCGRSL) != HardCode.NUM_DEFAULT)
                        {
                            pdfGenerate.AddToCell2((index++).ToString());
                            pdfGenerate.AddToCell2_Left(itemTemp.GetAttribute(HardCode.ATT_MC2), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemTemp.GetAttribute(HardCode.ATT_GCGRJE)), 1, 1);
                        }
                    }
                }
            }
            // The totals row leaves the first column blank and rounds hjje the same way as the
            // detail amounts.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(HardCode.HJ, 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is attached only after every row, including the total, has been written,
            // and NewSectionPage is called last.
            pdfGenerate.AddInSection(pt, curSection);
            pdfGenerate.NewSectionPage(curSection);
        }
    }
    #endregion
    /// <summary>
    /// 工程项目总结表，3.0版统一格式
    /// </summary>
    public class DrawingListWriterV30
    {
        private static PdfPTable CreateRZTable(PDFGenerate pdfGenerate)
        {
            // Builds the same header row and column widths as DrawingListWriter.CreateRZTable.
            pdfGenerate.SetFont(HardCode.YaHeiFontPath, 9, iTextSharp.text.Font.BOLD);
            float[] wz = new float[] { 2f, 4f, 3f };
            PdfPTable pt = pdfGenerate.CreatePDFTable(3, wz);
            pdfGenerate.AddToCell2(HardCode.GCXM);
            pdfGenerate.AddToCell2(HardCode.XMMC);
            pdfGenerate.AddToCell2(HardCode.JE);
            return pt;
        }

        /// <summary>
        /// Keeps the layout of DrawingListWriter.WriteChapter, but top-level items come straight
        /// from doc_temp through QDFZJBDSGC. All three item kinds list detail rows, and unit-price
        /// details are walked to any depth.
        /// </summary>
        public static void WriteChapter(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section curSection = pdfGenerate.CreateSection(HardCode.GCXMZJB, 1, globalCache.chap);
            pdfGenerate.SetFont(HardCode.YaHeiFontPath, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, HardCode.GCXMZJB), curSection);

            pdfGenerate.SetFont(HardCode.YaHeiFontPath, 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), curSection);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, HardCode.GCXMBH + globalCache.strDwgcBH), curSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, HardCode.GCXMMC + globalCache.strDwgcMC), curSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), curSection);

            PdfPTable pt = CreateRZTable(pdfGenerate);
            pdfGenerate.SetFont(HardCode.YaHeiFontPath, 9);
            //找到所有的二级子工程
            XmlNodeList ndList = globalCache.doc_temp.SelectNodes(HardCode.QDFZJBDSGC);
            // Summation and the empty-amount fallback work as in the first variant; detail amounts
            // are not added.
            double hjje = 0;
            foreach (XmlNode nd in ndList)
            {
                XmlElement gcitem = (XmlElement)nd;
                //标识gcdl为暂估价
                if (gcitem.GetAttribute(HardCode.ATT_GCDL) == HardCode.ZGJ)
                {
                    pdfGenerate.AddToCell2(HardCode.ZGJ_MC);
                    // Uses the ZGJ_WJID30 label rather than ZGJ_WJID.
                    pdfGenerate.AddToCell2_Left(HardCode.ZGJ_WJID30, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gcitem.GetAttribute(HardCode.ATT_GCGRJE)), 1, 1);
                    hjje += Convert.ToDouble(gcitem.GetAttribute(HardCode.ATT_GCGRJE) == "" ? HardCode.NUM_DEFAULT : gcitem.GetAttribute(HardCode.ATT_GCGRJE));
                    //处理子节点 
                    XmlNode ndTemp = globalCache.ReadNode_Temp(HardCode.ZGJXMMX30);
                    foreach (XmlNode item in ndTemp.ChildNodes)
                    {
                        XmlElement itemTemp = (XmlElement)item;
                        // WZGJXMMX children take their amount from ZGJXMMX_JE and every other
                        // child from JYGCXMMX_ZHJE; neither branch goes deeper, and neither amount
                        // is rounded before ConvertJE.
                        if (itemTemp.LocalName == HardCode.WZGJXMMX)
                        {
                            pdfGenerate.AddToCell2(itemTemp.GetAttribute(HardCode.WJYGCXMMX_WJMC));
                            pdfGenerate.AddToCell2_Left(itemTemp.GetAttribute(HardCode.ATT_MC2), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemTemp.GetAttribute(HardCode.ZGJXMMX_JE)), 1, 1);
                        }
                        else
                        {
                            pdfGenerate.AddToCell2(itemTemp.GetAttribute(HardCode.WJYGCXMMX_WJMC));
                            pdfGenerate.AddToCell2_Left(itemTemp.GetAttribute(HardCode.ATT_MC2), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemTemp.GetAttribute(HardCode.JYGCXMMX_ZHJE)), 1, 1);
                        }
                    }
                }
                if (gcitem.GetAttribute(HardCode.ATT_GCDL) == HardCode.DANJIA)
                {
                    pdfGenerate.AddToCell2(HardCode.DJ_MC);
                    pdfGenerate.AddToCell2_Left(HardCode.DJ_WJID, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gcitem.GetAttribute(HardCode.ATT_GCGRJE)), 1, 1);
                    hjje += Convert.ToDouble(gcitem.GetAttribute(HardCode.ATT_GCGRJE) == "" ? HardCode.NUM_DEFAULT : gcitem.GetAttribute(HardCode.ATT_GCGRJE));
                    //处理子节点 
                    XmlNode ndTemp = globalCache.ReadNode_Temp(HardCode.JYGCXMMX30);
                    // The recursive walk writes into the same table in depth-first order, each
                    // parent row before its descendants.
                    AddQDFZJB(pdfGenerate, globalCache, ndTemp);
                }
                if (gcitem.GetAttribute(HardCode.ATT_GCDL) == HardCode.BIANHAO)
                {
                    pdfGenerate.AddToCell2(HardCode.BH_MC);
                    pdfGenerate.AddToCell2_Left(HardCode.BH_WJID, 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gcitem.GetAttribute(HardCode.ATT_GCGRJE)), 1, 1);
                    hjje += Convert.ToDouble(gcitem.GetAttribute(HardCode.ATT_GCGRJE) == "" ? HardCode.NUM_DEFAULT : gcitem.GetAttribute(HardCode.ATT_GCGRJE));
                    //处理子节点 
                    XmlNodeList ndListTemp = globalCache.doc_temp.SelectNodes(HardCode.WCHBGC);

                    // No quantity filter or counter is applied here: every matched node is
                    // written, with its first cell taken from the WJYGCXMMX_WJMC attribute.
                    foreach (XmlNode item in ndListTemp)
                    {
                        XmlElement itemTemp = (XmlElement)item;
                        pdfGenerate.AddToCell2(itemTemp.GetAttribute(HardCode.WJYGCXMMX_WJMC));
                        pdfGenerate.AddToCell2_Left(itemTemp.GetAttribute(HardCode.ATT_MC2), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemTemp.GetAttribute(HardCode.ATT_GCGRJE)), 1, 1);
                    }
                }
            }
            // Same totals row as the first variant: blank first cell, HJ label, hjje rounded to
            // two places.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(HardCode.HJ, 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pt, curSection);
            pdfGenerate.NewSectionPage(curSection);
        }
        /// <summary>
        /// 递归去取子工程
        /// </summary>
        private static void AddQDFZJB(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode ndListTemp)
        {
            // Pre-order walk: a WJYGCXMMX element prints its ATT_GCGRJE amount and then recurses
            // into its children, while any other element prints its JYGCXMMX_ZHJE amount and is
            // treated as a leaf. For A (WJYGCXMMX) containing B (WJYGCXMMX) containing C, rows
            // come out A, B, C. Recursion depth equals the nesting depth of WJYGCXMMX elements.
            foreach (XmlNode item2 in ndListTemp.ChildNodes)
            {
                // The cast expects element children only; a text or comment node would throw
                // InvalidCastException.
                XmlElement itemTemp2 = (XmlElement)item2;
                if (itemTemp2.LocalName == HardCode.WJYGCXMMX)
                {
                    pdfGenerate.AddToCell2(itemTemp2.GetAttribute(HardCode.WJYGCXMMX_WJMC));
                    pdfGenerate.AddToCell2_Left(itemTemp2.GetAttribute(HardCode.ATT_MC2), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemTemp2.GetAttribute(HardCode.ATT_GCGRJE)), 1, 1);
                    AddQDFZJB(pdfGenerate, globalCache, item2);
                }
                else
                {
                    pdfGenerate.AddToCell2(itemTemp2.GetAttribute(HardCode.WJYGCXMMX_WJMC));
                    pdfGenerate.AddToCell2_Left(itemTemp2.GetAttribute(HardCode.ATT_MC2), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemTemp2.GetAttribute(HardCode.JYGCXMMX_ZHJE)), 1, 1);
                }

            }
        }
    }
}
