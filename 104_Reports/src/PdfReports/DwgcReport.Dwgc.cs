/*
 * Builds a four-column PDF cost table for a construction project from the XML in
 * globalCache.doc_temp, using iTextSharp through the PDFGenerate helper. WriteDWGC writes the
 * heading, creates the table with getPdfPTable and then emits rows in a fixed order: the HJ row
 * with its equipment and furniture child sum, the ChildNode tree from GetQBXX_Types, furniture
 * rows, reserve and tax rows, fee groups summed by GetDetail_Types, the subtotal block and a final
 * total row. The recursive helpers hand results back through the static fields k and heji rather
 * than return values, so each must run before its value is read. Every amount comes from zd_S20
 * attributes and is rounded to two places away from zero before ConvertJE formats it.
 */
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Collections;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    public partial class DwgcReport
    {
        #region private 变量

        /// <summary>
        /// Running grand total, fed only by the top-level rows (HJ, FSH_S20, TotalTax_S20,
        /// SubtotalId, ExtraItemName, TotalItemId) and printed in the final total row.
        /// </summary>
        private static decimal deXuQCdongzi;
        /// <summary>
        /// Sum of zd_S20 over ShebeiDetail_S20 and BJTZZCDetail_S20 children; shown in the HJ row's
        /// last column and again in the total row's last column.
        /// </summary>
        private static decimal allchildTotal;
        /// <summary>
        /// Set by GetQBXX_Types to one more than the number of top-level ChildNode elements; used
        /// as the second part of the furniture row numbers.
        /// </summary>
        private static decimal k;
        /// <summary>
        /// Accumulator filled by GetDetail_Types for one fee group at a time.
        /// </summary>
        private static decimal heji;

        /// <summary>
        /// Each constant's value is its own name; the strings are used as they stand as the fee
        /// XPath, element names, row labels and ID values that WriteDWGC compares against.
        /// </summary>
        private const string TitleSuffix = "TitleSuffix";
        private const string FeeDataXPath = "FeeDataXPath";
        private const string PackageGroupName = "PackageGroupName";
        private const string PackageGroupLabel = "PackageGroupLabel";
        private const string SingleFeeName = "SingleFeeName";
        private const string SingleFeeLabel = "SingleFeeLabel";
        private const string SubtotalId = "SubtotalId";
        private const string SubItemId1 = "SubItemId1";
        private const string SubItemId2 = "SubItemId2";
        private const string SubItemId3 = "SubItemId3";
        private const string ExtraItemName = "ExtraItemName";
        private const string TotalItemId = "TotalItemId";

        [MethodImpl(MethodImplOptions.NoInlining)]
        #endregion

        #region private method方法

        private static PdfPTable getPdfPTable(PDFGenerate pdfGenerate)
        {
            // Relative widths, so the name column takes half the table (5 of 10) and each amount
            // column a fifth.
            float[] widths = new float[] { 1f, 5f, 2f, 2f };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(4, widths);
            // Marks the first row as the header, which iTextSharp repeats at the top of each page
            // the table spans.
            pdfTable.HeaderRows = 1;

            // Header cells are added through pdfGenerate, not pdfTable; every later row is written
            // the same way, four cells per row.
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位（子单位）工程名称");
            pdfGenerate.AddToCell2("合价（元）");
            pdfGenerate.AddToCell2("其中：暂估价（元）");

            return pdfTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        #endregion

        #region public method方法

        public static void WriteDWGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("表一（S20）建设项目工程精度表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "表一（S20）建设项目工程精度表"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            // The TitleSuffix constant's text is appended after the bid section number.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                         标段编号：" + globalCache.strDwgcBH + TitleSuffix);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = getPdfPTable(pdfGenerate);
            // iNumber is the top-level row number and jNumber the sub-row number, combined as
            // "iNumber.jNumber" for indented rows.
            int iNumber = 1;
            int jNumber = 1;
            decimal n;
            // Per-call totals are static, so each report must start them from zero. k is not reset
            // here because GetQBXX_Types sets it before it is read, nor heji, which is reset before
            // each group it sums.
            deXuQCdongzi = 0;
            allchildTotal = 0;
            foreach (XmlNode node in globalCache.doc_temp.SelectNodes("/everything/PackageData/GHandFSHJData"))
            {
                XmlElement Data = (XmlElement)node;
                if (Data.GetAttribute("ID") == "HJ")
                {
                    // GetAttribute yields an empty string for a missing attribute, so missing and
                    // empty zd_S20 both read as 0; non-numeric text makes Convert.ToDecimal throw
                    // FormatException.
                    n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                    deXuQCdongzi += n;
                    pdfGenerate.AddToCell2(iNumber.ToString());
                    pdfGenerate.AddToCell2_Left(Data.GetAttribute("c10_S20"), 1, 1);
                    // Rounding is away from zero, so 1234.565 becomes 1234.57 rather than the
                    // banker's 1234.56.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);

                    #region DWGC下级节点

                    // This scan runs once for each HJ node, and allchildTotal is never reset
                    // inside the loop, so a second HJ node adds the same children again and its
                    // cell shows the running sum.
                    foreach (XmlNode nodeData in globalCache.doc_temp.SelectNodes("/everything/ProjectData/DWGCJH_S20Data"))
                    {
                        foreach (XmlNode childNode in nodeData.ChildNodes)
                        {
                            // The cast requires every child of DWGCJH_S20Data to be an element; a
                            // text or comment child would throw InvalidCastException.
                            XmlElement childElement = (XmlElement)childNode;
                            if (childElement.LocalName == "ShebeiDetail_S20" || childElement.LocalName == "BJTZZCDetail_S20")
                            {
                                allchildTotal += Convert.ToDecimal(childElement.GetAttribute("zd_S20") == "" ? "0" : childElement.GetAttribute("zd_S20"));
                            }
                        }
                    }
                    // Fourth cell of the HJ row; with no matching children it prints 0.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allchildTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);

                    #endregion
                }
            }

            // Counts only BJTZZCDetail_S20, unlike allchildTotal, which also includes
            // ShebeiDetail_S20.
            decimal allchildHeji = 0;
            XmlNode ProjectData = globalCache.doc_temp.SelectSingleNode("/everything/ProjectData");
            ArrayList arr = new ArrayList();
            // Writes the nested ChildNode rows numbered under 1 and leaves k set; it must run
            // before the furniture rows below read k.
            GetQBXX_Types(pdfGenerate, globalCache, arr, ProjectData);

            foreach (XmlNode nodeData in globalCache.doc_temp.SelectNodes("/everything/ProjectData/DWGCJH_S20Data"))
            {
                foreach (XmlNode childNode in nodeData.ChildNodes)
                {
                    XmlElement childElement = (XmlElement)childNode;
                    if (childElement.LocalName == "BJTZZCDetail_S20")
                    {
                        allchildHeji += Convert.ToDecimal(childElement.GetAttribute("zd_S20") == "" ? "0" : childElement.GetAttribute("zd_S20"));
                    }
                }
            }

            foreach (XmlNode nodeData in globalCache.doc_temp.SelectNodes("/everything/ProjectData/DWGCJH_S20Data"))
            {
                foreach (XmlNode childNode in nodeData.ChildNodes)
                {
                    XmlElement childElement = (XmlElement)childNode;
                    if (childElement.LocalName == "BJTZZCDetail_S20")
                    {
                        n = Convert.ToDecimal(childElement.GetAttribute("zd_S20") == "" ? "0" : childElement.GetAttribute("zd_S20"));
                        // All furniture rows share one number: with three top-level ChildNode
                        // elements k is 4, so each row is numbered "1.4".
                        pdfGenerate.AddToCell2(iNumber + "." + k.ToString());
                        pdfGenerate.AddToCell2_Left("办公生活家具购置费", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        // Every furniture row repeats the combined total in its last column; rows
                        // of 100 and 50 each show 150.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allchildHeji, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }
            // Moves to 2, so the reserve rows below are numbered 2.
            iNumber++;

            #region 添加基本预备费

            foreach (XmlNode node in globalCache.doc_temp.SelectNodes("/everything/PackageData/GHandFSHJData"))
            {
                XmlElement Data = (XmlElement)node;
                if (Data.GetAttribute("ID") == "FSH_S20")
                {
                    n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                    deXuQCdongzi += n;
                    pdfGenerate.AddToCell2(iNumber.ToString());
                    pdfGenerate.AddToCell2_Left(Data.GetAttribute("c10_S20"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }

            #endregion

            #region 添加税金

            // Tax rows are numbered 3, and the fee rows that follow reuse 3 as their prefix.
            iNumber++;
            foreach (XmlNode node in globalCache.doc_temp.SelectNodes("/everything/PackageData/GHandFSHJData"))
            {
                XmlElement Data = (XmlElement)node;
                if (Data.GetAttribute("ID") == "TotalTax_S20")
                {
                    n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                    deXuQCdongzi += n;
                    pdfGenerate.AddToCell2(iNumber.ToString());
                    pdfGenerate.AddToCell2_Left(Data.GetAttribute("c10_S20"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }

            #endregion

            jNumber = 1;
            // Each child element yields one sub-row: a group summed by GetDetail_Types, a single
            // fee, or any other element labelled with its own local name; none of these add to
            // deXuQCdongzi.
            foreach (XmlNode nodeData in globalCache.doc_temp.SelectNodes(FeeDataXPath))
            {
                foreach (XmlNode childNode in nodeData.ChildNodes)
                {
                    XmlElement childElement = (XmlElement)childNode;
                    if (childElement.LocalName == PackageGroupName)
                    {
                        // GetDetail_Types adds into the static heji, so it is reset before each
                        // group. Each group row therefore shows only that group's own sum.
                        heji = 0;
                        GetDetail_Types(pdfGenerate, globalCache, arr, childElement);
                        // Post-increment, so the first fee row is 3.1 and jNumber then points at
                        // the next.
                        pdfGenerate.AddToCell2(iNumber + "." + (jNumber++).ToString());
                        pdfGenerate.AddToCell2_Left(PackageGroupLabel, 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(heji, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    else if (childElement.LocalName == SingleFeeName)
                    {
                        n = Convert.ToDecimal(childElement.GetAttribute("zd_S20") == "" ? "0" : childElement.GetAttribute("zd_S20"));
                        pdfGenerate.AddToCell2(iNumber + "." + (jNumber++).ToString());
                        pdfGenerate.AddToCell2_Left(SingleFeeLabel, 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    else
                    {
                        n = Convert.ToDecimal(childElement.GetAttribute("zd_S20") == "" ? "0" : childElement.GetAttribute("zd_S20"));
                        pdfGenerate.AddToCell2(iNumber + "." + (jNumber++).ToString());
                        // Six leading spaces indent the label to show it as a sub-item.
                        pdfGenerate.AddToCell2_Left("      " + childElement.LocalName, 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
            }
            iNumber++;
            // Sub-item rows of the subtotal block restart at 4.1.
            jNumber = 1;

            // All checks are separate ifs in one pass in document order, so a node matching more
            // than one test emits several rows, and a sub-item appearing after an ExtraItemName or
            // TotalItemId node takes the already incremented iNumber.
            foreach (XmlNode node in globalCache.doc_temp.SelectNodes("/everything/PackageData/GHandFSHJData"))
            {
                XmlElement Data = (XmlElement)node;
                // Subtotal row uses iNumber 4 and counts toward the grand total; its sub-items
                // below do not.
                if (Data.GetAttribute("ID") == SubtotalId)
                {
                    n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                    deXuQCdongzi += n;
                    pdfGenerate.AddToCell2(iNumber.ToString());
                    pdfGenerate.AddToCell2_Left(Data.GetAttribute("c10_S20"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                if (Data.GetAttribute("ID") == SubItemId1)
                {
                    n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                    pdfGenerate.AddToCell2(iNumber + "." + (jNumber++).ToString());
                    pdfGenerate.AddToCell2_Left("      " + Data.GetAttribute("c10_S20"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                if (Data.GetAttribute("ID") == SubItemId2)
                {
                    n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                    pdfGenerate.AddToCell2(iNumber + "." + (jNumber++).ToString());
                    pdfGenerate.AddToCell2_Left("      " + Data.GetAttribute("c10_S20"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                if (Data.GetAttribute("ID") == SubItemId3)
                {
                    n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                    pdfGenerate.AddToCell2(iNumber + "." + (jNumber++).ToString());
                    pdfGenerate.AddToCell2_Left("      " + Data.GetAttribute("c10_S20"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                // Matched by its c10_S20 label rather than its ID.
                if (Data.GetAttribute("c10_S20") == ExtraItemName)
                {
                    n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                    deXuQCdongzi += n;
                    // Pre-increment, so this row takes the next top-level number, 5 when it
                    // follows the subtotal block.
                    pdfGenerate.AddToCell2((++iNumber).ToString());
                    pdfGenerate.AddToCell2_Left(Data.GetAttribute("c10_S20"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                if (Data.GetAttribute("ID") == TotalItemId)
                {
                    n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                    deXuQCdongzi += n;
                    // Pre-increments again, so after an ExtraItemName row this one is numbered 6.
                    pdfGenerate.AddToCell2((++iNumber).ToString());
                    pdfGenerate.AddToCell2_Left(Data.GetAttribute("c10_S20"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }

            // Total row: a label cell followed by the grand total and the equipment and furniture
            // sum.
            pdfGenerate.AddToCell2("总计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(deXuQCdongzi, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allchildTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(pdfPTable, section);
            // The table is added to the section before the page break is requested.
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Walks the ChildNode tree depth-first, writing each node's row and then its children's
        /// rows directly beneath it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetQBXX_Types(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList vTypes, XmlNode CurrentNode)
        {
            // Every recursion level starts its own counters, so rows at each depth are numbered
            // 1.1, 1.2, … and always carry the prefix 1.
            int iNumber = 1;
            int jNumber = 1;

            foreach (XmlNode node in CurrentNode.SelectNodes("ChildNode"))
            {
                XmlElement Data = (XmlElement)node;
                pdfGenerate.AddToCell2(iNumber + "." + (jNumber++).ToString());
                pdfGenerate.AddToCell2_Left("      " + Data.GetAttribute("flmc"), 1, 1);
                decimal n = Convert.ToDecimal(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(n, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                GetQBXX_Types(pdfGenerate, globalCache, vTypes, node);
            }
            // Nested calls set k first, and the outermost call finishes last, so k ends as the
            // top-level ChildNode count plus one, e.g. 4 for three nodes and 1 for none.
            k = jNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetDetail_Types(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList vTypes, XmlNode CurrentNode)
        {
            // Takes the Package elements directly under CurrentNode; with none, heji is left
            // unchanged.
            foreach (XmlNode node in CurrentNode.SelectNodes("Package"))
            {
                XmlElement Data = (XmlElement)node;
                // As in the other readers, an empty zd_S20 value counts as 0.
                heji += decimal.Parse(Data.GetAttribute("zd_S20") == "" ? "0" : Data.GetAttribute("zd_S20"));
                // Recursing into each Detail picks up any Package elements nested inside that
                // Detail.
                foreach (XmlNode node2 in Data.SelectNodes("Detail"))
                {
                    GetDetail_Types(pdfGenerate, globalCache, vTypes, node2);
                }
                // The Detail elements' own zd_S20 values are added in a separate pass after their
                // nested packages.
                foreach (XmlNode node2 in Data.SelectNodes("Detail"))
                {
                    XmlElement Data1 = (XmlElement)node2;
                    // decimal.Parse, like Convert.ToDecimal, throws FormatException on text that
                    // is not a number.
                    heji += decimal.Parse(Data1.GetAttribute("zd_S20") == "" ? "0" : Data1.GetAttribute("zd_S20"));
                }
                // Recursing into the package itself adds any Package elements nested directly
                // inside it; the recursion ends at elements with no Package or Detail children.
                GetDetail_Types(pdfGenerate, globalCache, vTypes, node);
            }
        }
        #endregion
    }
}
