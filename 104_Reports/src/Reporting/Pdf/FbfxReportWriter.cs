/*
 * Builds the bill-of-quantities section of a PDF report from the BidFile/BOQ_BID_ITEMS XML held in
 * the global cache. WriteFbfx first calls MarkMatchingNodes, which sets NeedUp="1" on every
 * element whose QNBM, or the QNBM of any descendant, starts with the configured WJJE_FBFX prefix,
 * and it writes these flags into the cached document. It then walks up to five nesting levels and
 * emits one nine-cell row per flagged element: a dotted sequence number, then eight cells from
 * AddToCell2_BT for BOQ_SHEET groups or AddToCell2_MX for items. All cells go through the shared
 * PDFGenerate instance, so the current font and the order of calls decide what lands in each cell.
 */
using System;
using iTextSharp.text;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.AlvorioConfig;
using System.Windows;
using ElvaLio;

namespace Reporting.Pdf
{
    public class FbfxReportWriter
    {
        /// <summary>
        /// Creates the nine-column table and fills its header row. Cells are added through
        /// pdfGenerate rather than through the returned table, so these calls must follow
        /// CreatePDFTable directly.
        /// </summary>
        private static PdfPTable CreateFbfxTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(AppConfig.GetAppConfigValue("PDFSimSunFontDir"), 10f, 1);
            // Nine width values, one per column, so this array's length must match the column
            // count passed to CreatePDFTable.
            float[] widths = { 3, 3, 5, 4, 4, 2, 2, 4, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            // In iTextSharp this makes the first row a header that repeats on every page the table
            // spans.
            table.HeaderRows = 1;
            // The nine header cells fill exactly one row, so every data row added later must also
            // supply nine cells to keep the columns aligned.
            pdfGenerate.AddToCell2("分部分项序号");
            pdfGenerate.AddToCell2("项目自编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("工作内容");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("综合单价");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        #region 生成分部分项清单工程量
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("分部分项工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont(AppConfig.GetAppConfigValue("PDFSimSunFontDir"), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单"), section);
            pdfGenerate.SetFont(AppConfig.GetAppConfigValue("PDFSimSunFontDir"), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程(标段)编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程(标段)名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            PdfPTable pdfpTable = CreateFbfxTable(pdfGenerate);
            // CreateFbfxTable left the font at size 10 with style 1, so it is set back to 9 before
            // the data rows are written.
            pdfGenerate.SetFont(AppConfig.GetAppConfigValue("PDFSimSunFontDir"), 9f);
            XmlNode BOQ_SHEET_LIST = globalCache.doc_temp.SelectSingleNode("BidFile/BOQ_BID_ITEMS");
            // Must run before the loop, because the loop only writes elements that carry
            // NeedUp="1".
            MarkMatchingNodes(BOQ_SHEET_LIST);
            // One sequence counter per nesting level, I_0 for the outermost and M_0 for the fifth;
            // only flagged elements advance them.
            int I_0 = 0;
            int J_0 = 0;
            int K_0 = 0;
            int L_0 = 0;
            int M_0 = 0;
            // Each flagged element adds nine cells: its number plus eight from AddToCell2_BT or
            // AddToCell2_MX. A flagged BOQ_SHEET is written first and its flagged children follow
            // directly, so rows appear in document order.
            foreach (XmlNode Ele_0 in BOQ_SHEET_LIST.ChildNodes)
            {
                XmlElement ele_0 = (XmlElement)Ele_0;
                if (ele_0.GetAttribute("NeedUp") == "1")
                {
                    if (Ele_0.LocalName == "BOQ_SHEET")
                    {
                        pdfGenerate.AddToCell2((++I_0).ToString());
                        AddToCell2_BT(pdfGenerate, ele_0);
                        foreach (XmlNode Ele_1 in Ele_0.ChildNodes)
                        {
                            XmlElement ele_1 = (XmlElement)Ele_1;
                            if (ele_1.GetAttribute("NeedUp") == "1")
                            {
                                if (Ele_1.LocalName == "BOQ_SHEET")
                                {
                                    // The parent's I_0 was already incremented, so children number
                                    // under it; for example, the second flagged child of the first
                                    // sheet becomes "1.2".
                                    pdfGenerate.AddToCell2(I_0 + "." + (++J_0));
                                    AddToCell2_BT(pdfGenerate, ele_1);
                                    foreach (XmlNode Ele_2 in Ele_1.ChildNodes)
                                    {
                                        XmlElement ele_2 = (XmlElement)Ele_2;
                                        if (ele_2.GetAttribute("NeedUp") == "1")
                                        {
                                            if (Ele_2.LocalName == "BOQ_SHEET")
                                            {
                                                pdfGenerate.AddToCell2(I_0 + "." + J_0 + "." + (++K_0));
                                                AddToCell2_BT(pdfGenerate, ele_2);
                                                foreach (XmlNode Ele_3 in Ele_2.ChildNodes)
                                                {
                                                    XmlElement ele_3 = (XmlElement)Ele_3;
                                                    if (ele_3.GetAttribute("NeedUp") == "1")
                                                    {
                                                        if (Ele_3.LocalName == "BOQ_SHEET")
                                                        {
                                                            pdfGenerate.AddToCell2(I_0 + "." + J_0 + "." + K_0 + "." + (++L_0));
                                                            AddToCell2_BT(pdfGenerate, ele_3);
                                                            foreach (XmlNode Ele_4 in Ele_3.ChildNodes)
                                                            {
                                                                XmlElement ele_4 = (XmlElement)Ele_4;
                                                                if (ele_4.GetAttribute("NeedUp") == "1")
                                                                {
                                                                    // At the fifth level every flagged child is written
                                                                    // as an item, whatever its element name, and its own
                                                                    // children are not visited.
                                                                    pdfGenerate.AddToCell2(I_0 + "." + J_0 + "." + K_0 + "." + L_0 + "." + (++M_0));
                                                                    AddToCell2_MX(pdfGenerate, ele_4);
                                                                }
                                                            }
                                                            // Resetting after each level-four sheet restarts
                                                            // numbering at 1 under the next sheet; for example,
                                                            // "1.1.1.1.3" is followed by "1.1.1.2.1" rather than
                                                            // "1.1.1.2.4".
                                                            M_0 = 0;
                                                        }
                                                        else
                                                        {
                                                            pdfGenerate.AddToCell2(I_0 + "." + J_0 + "." + K_0 + "." + (++L_0));
                                                            AddToCell2_MX(pdfGenerate, ele_3);
                                                        }
                                                    }
                                                }
                                                L_0 = 0;
                                            }
                                            else
                                            {
                                                pdfGenerate.AddToCell2(I_0 + "." + J_0 + "." + (++K_0));
                                                AddToCell2_MX(pdfGenerate, ele_2);
                                            }
                                        }
                                    }
                                    K_0 = 0;
                                }
                                else
                                {
                                    pdfGenerate.AddToCell2(I_0 + "." + (++J_0));
                                    AddToCell2_MX(pdfGenerate, ele_1);
                                }
                            }
                        }
                        // Without this reset, the second top-level sheet would continue at "2.4"
                        // after a first sheet that had three children, instead of starting at
                        // "2.1".
                        J_0 = 0;
                    }
                    else
                    {
                        pdfGenerate.AddToCell2((++I_0).ToString());
                        AddToCell2_MX(pdfGenerate, ele_0);
                    }
                }
            }
            // The table is added to the section only after all rows are filled.
            pdfGenerate.AddInSection(pdfpTable, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        ///获取什么符合条件需要上分部分项清单
        /// </summary>
        /// <param name="node"></param>
        protected static void MarkMatchingNodes(XmlNode node)
        {
            // Walks every child of the node. A child whose QNBM starts with the prefix is flagged
            // directly. Otherwise IsHasXMBM flags it if any descendant matches, so group sheets
            // that contain a matching item are kept as headings.
            foreach (XmlNode ele in node.ChildNodes)  //分部
            {
                XmlElement elementTemp = (XmlElement)ele;
                if (elementTemp.GetAttribute("QNBM").StartsWith(AppConfig.GetAppConfigValue("WJJE_FBFX")))
                {
                    elementTemp.SetAttribute("NeedUp", "1");
                }
                else
                {
                    IsHasXMBM(ele, AppConfig.GetAppConfigValue("WJJE_FBFX"), ele);
                }
                // Recurses for both branches, so each descendant gets its own flag. With prefix
                // "P", a sheet A holding a sheet B that holds an item "P12" ends with A, B and the
                // item all flagged. Flags are only ever set to 1 here, never removed.
                MarkMatchingNodes(ele);
            }
        }
        /// <summary>
        /// 添加到分部分项工程表格中为一类
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="xmlElementTemp"></param>
        protected static void AddToCell2_BT(PDFGenerate pdfGenerate, XmlElement xmlElementTemp)
        {
            // Group rows leave the feature and work-content columns blank and fill only code,
            // name, unit, quantity, unit price and remark.
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("QNBM"));
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("ITEM_NAME"), 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("UOM"));
            // The quantity text passes through PDFGenerate.TrimDouble before it is placed in a
            // right-aligned cell.
            pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElementTemp.GetAttribute("QUANTITY")), 1, 1);
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("ZHDJ"));
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("REMARK"));
        }
        /// <summary>
        ///添加到分部分项工程表格中二类、三类、四类
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="xmlElementTemp"></param>
        protected static void AddToCell2_MX(PDFGenerate pdfGenerate, XmlElement xmlElementTemp)
        {
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("QNBM"));
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("ITEM_NAME"), 1, 1);
            // Item rows, unlike group rows, fill the feature and work-content columns from ZGCSXMC
            // and WCMS.
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("ZGCSXMC"), 1, 1);
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("WCMS"), 1, 1);
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute("UOM"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElementTemp.GetAttribute("QUANTITY")), 1, 1);
            // Unit price and remark use the left-aligned cell variant here, while AddToCell2_BT
            // writes them with plain AddToCell2.
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("ZHDJ"), 1, 1);
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute("REMARK"), 1, 1);
        }
        /// <summary>
        ///检查子节点是否包含指定的KEY，并将该元素的NeedUp标记为1
        /// </summary>
        protected static void IsHasXMBM(XmlNode node, string key, XmlNode node1)
        {
            // node is the subtree being searched and node1 is the element that gets flagged; the
            // two stay separate through the recursion, so a match at any depth flags the original
            // element.
            XmlElement element1 = (XmlElement)node1;
            foreach (XmlNode ele in node.ChildNodes)
            {
                XmlElement elementTemp = (XmlElement)ele;
                // A matching child flags node1 and is not searched further, because one match is
                // enough. The loop does not stop, though, and keeps checking the remaining
                // siblings.
                if (elementTemp.GetAttribute("QNBM").StartsWith(key))
                {
                    element1.SetAttribute("NeedUp", "1");
                }
                else
                {
                    // Recurses only into non-matching children, passing node1 unchanged so that
                    // deeper matches still flag the top element.
                    IsHasXMBM(ele, key, node1);
                }
            }
        }
        #endregion
    }
}
