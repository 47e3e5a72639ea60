/*
 * Writes a quantity-list calculation table into a PDF chapter section. WriteGclqd1 adds the
 * section title and project name, gets an 18-column header from getGclqd1Header, then hands each
 * top-level project of type "1" in globalCache.doc_temp to doubleLoopFYGC. That method recurses
 * through nested project nodes. Each leaf project yields one charge row from its values/value
 * entries, then one row per quota code gathered from its Z_GLIST/Z_GCLIST lists and priced from
 * the MxList entry for dwgcindex. Every row goes through pdfGenerate's cell calls, takes its
 * number from the static rowNum counter, and must supply exactly 18 cells.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json.Linq;
using OEJSW3JYVRSdrutbJc;
using ElvaLio;
using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;

namespace GALVEVAN.TB
{
    /// <summary>
    /// All members are static, so the row counter below is one value shared by every call in the
    /// process rather than one per report.
    /// </summary>
    public class tGCLQD1_buban
    {
        /// <summary>
        /// Running row number printed in the first column of both leaf rows and quota rows.
        /// WriteGclqd1 resets it to 1 before each table, and every written row post-increments it,
        /// so numbering runs on without a break across all projects in one table.
        /// </summary>
        static int rowNum = 1;
        /// <summary>
        /// Sets the bold 10-point font, creates the 18-column table and fills one header row. The
        /// header cells go through PDFGenerate's AddToCell2 calls rather than onto table1 directly,
        /// so this must run right after CreatePDFTable and before any data row is written.
        /// </summary>
        private static PdfPTable getGclqd1Header(PDFGenerate PDFGenerate, GlobalCache gc)
        {
            PDFGenerate.SetFont(BaseFont.IDENTITY_V, 10, Font.BOLD);
            // Eighteen relative widths, one per column: the index column is narrowest (1), the
            // name column widest (4), and all others are 2.
            float[] arrWidth = { 1, 2, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table1 = PDFGenerate.CreatePDFTable(18, arrWidth);
            // In iTextSharp, HeaderRows = 1 repeats the first row at the top of each page the
            // table spills onto. This works only because the cells below fill exactly one row of
            // 18 columns.
            table1.HeaderRows = 1;
            // Columns 1 to 3: row index, list code and item name.
            PdfPCell cell = PDFGenerate.AddToCell2("序号");
            PDFGenerate.AddToCell2("清单编号");
            PDFGenerate.AddToCell2("项目名称");

            arrWidth = new float[] { 2, 2, 2 };
            PdfPTable t2 = PDFGenerate.CreatePDFTable(arrWidth);
            t2 = PDFGenerate.CreatePDFTable(arrWidth);
            // The three width entries give this sub-table three columns. Reading the span
            // arguments as row and column spans, the first cell covers the full width and the next
            // three cells form a second row beneath it.
            t2.AddCell(PDFGenerate.CreateCell2("工程量", 1, 3));
            t2.AddCell(PDFGenerate.CreateCell2("单价"));
            t2.AddCell(PDFGenerate.CreateCell2("合价"));
            t2.AddCell(PDFGenerate.CreateCell2("备注"));
            // Placed with span (1, 3), so the nested table occupies columns 4 to 6 of the outer
            // row.
            PDFGenerate.AddToCell2(t2, 1, 3);

            arrWidth = new float[] { 2, 2, 2, 2, 2, 2 };
            t2 = PDFGenerate.CreatePDFTable(arrWidth);
            // Six-column sub-table whose title spans the full width; the cells after it use mixed
            // spans to build the lower tiers. It is placed over columns 7 to 12.
            t2.AddCell(PDFGenerate.CreateCell2("单价组成明细(元)", 1, 6));
            t2.AddCell(PDFGenerate.CreateCell2("人工费", 1, 4));
            t2.AddCell(PDFGenerate.CreateCell2("主材费", 2, 1));
            t2.AddCell(PDFGenerate.CreateCell2("辅材费", 2, 1));
            t2.AddCell(PDFGenerate.CreateCell2("机械费"));
            t2.AddCell(PDFGenerate.CreateCell2("机械台班"));
            t2.AddCell(PDFGenerate.CreateCell2("管理费"));
            t2.AddCell(PDFGenerate.CreateCell2("利润"));
            PDFGenerate.AddToCell2(t2, 1, 6);

            // Columns 13 to 18. Counting 3 + 3 + 6 + 6, the header fills exactly the 18 columns,
            // so the outer table starts a fresh row for the first data cell.
            PDFGenerate.AddToCell2("定额人工费");
            PDFGenerate.AddToCell2("普工（元）");
            PDFGenerate.AddToCell2("技工（元）");
            PDFGenerate.AddToCell2("高级技工（元）");
            PDFGenerate.AddToCell2("管理费");
            PDFGenerate.AddToCell2("利润");

            return table1;
        }

        /// <summary>
        /// Entry point for this report chapter. MxList is looked up by dwgcindex.ToString() to find
        /// the price rows for quota codes. The font is part of pdfGenerate's state, so each SetFont
        /// call here comes before the elements it should style are created.
        /// </summary>
        public static void WriteGclqd1(PDFGenerate pdfGenerate, GlobalCache globalCache, int dwgcindex, Dictionary<string, XmlNode> MxList)
        {
            Section cpt = pdfGenerate.CreateSection("工程量清单计算表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.IDENTITY_V, 16, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单计算表"), cpt);

            pdfGenerate.SetFont(BaseFont.IDENTITY_V, 12, Font.BOLD);
            Phrase pTempName1 = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont(BaseFont.IDENTITY_V, 12);
            // The label phrase is bold and the project-name chunk regular; AddChunk joins them
            // into one line of the section.
            Chunk pTempName2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pTempName1, pTempName2), cpt);//项目名称：

            // Creating the header also sets up the table that doubleLoopFYGC's rows fill. That
            // method never receives table, so its rows reach the table only through pdfGenerate,
            // the same way the header cells do.
            PdfPTable table = getGclqd1Header(pdfGenerate, globalCache); //创建表头

            // Nine-point regular font for all data rows; it stays in effect for every cell
            // doubleLoopFYGC writes.
            pdfGenerate.SetFont(BaseFont.IDENTITY_V, 9);
            // Resets the counter so numbering restarts at 1 each time the table is produced.
            // Without this, a second report would continue from the previous count.
            rowNum = 1;
            // Only the direct project children of the root are scanned here; deeper levels are
            // handled by doubleLoopFYGC's recursion.
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("/projects/project");
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement XmldocElement = (XmlElement)node;
                // Only top-level projects whose BasicType attribute is exactly "1" are written.
                // Any other value, or a missing attribute (GetAttribute then returns an empty
                // string), skips the whole subtree.
                if (XmldocElement.GetAttribute("BasicType") == "1")//分部工程
                {
                    doubleLoopFYGC(pdfGenerate, globalCache, node, dwgcindex, MxList);
                }
            }
            // The table is added only after all rows have been written, so it follows the title
            // and the project-name line in the section.
            pdfGenerate.AddInSection(table, cpt);////向章Section中添加table元素，添加到原来的内容之后。
            pdfGenerate.NewSectionPage(cpt);
        }

        /// <summary>
        /// 工程量清单计算表(分部工程)
        /// </summary>
        private static void doubleLoopFYGC(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode node, int dwgcindex, Dictionary<string, XmlNode> MxList)
        {
            // Walks the direct project children of node in document order. A child with no project
            // children of its own is a leaf and gets written; any other child is recursed into. As
            // a result only leaves produce rows, and they appear depth-first.
            XmlNodeList subnodeList = node.SelectNodes("project");
            foreach (XmlNode element in subnodeList)
            {
                // Leaf test: a node that has nested projects never gets a row of its own, only its
                // descendants do.
                if (element.SelectNodes("project").Count == 0)
                {
                    // Display strings stay empty when the matching value entry is absent, so those
                    // cells receive ConvertJE of an empty string.
                    string static_charge = "";
                    string other_charge = "";
                    string person_charge = "";
                    string main_charge = "";
                    string auxiliary_charge = "";
                    string mechanical_charge = "";
                    string mechanical_number = "";
                    string managefee_charge = "";
                    // These two are parsed to decimal because they are summed for column 15. An
                    // empty attribute is treated as 0, but any other non-numeric text makes
                    // Convert.ToDecimal throw a FormatException out of this method.
                    decimal static_charge_decimal = 0;
                    decimal other_charge_decimal = 0;
                    // Each value element is matched on its Title attribute. An unknown Title is
                    // ignored, and a repeated Title overwrites the earlier value.
                    XmlNodeList nodelist1 = element.SelectNodes("values/value");
                    foreach (XmlElement item in nodelist1)
                    {
                        if (item.GetAttribute("Title") == "static_charge")//工程静态金额
                        {
                            static_charge = item.GetAttribute("MaskType_MaskValue");
                        }
                        else if (item.GetAttribute("Title") == "other_charge")//其他金额
                        {
                            other_charge = item.GetAttribute("MaskType_MaskValue");
                        }
                        else if (item.GetAttribute("Title") == "person_charge")//人工费
                        {
                            person_charge = item.GetAttribute("MaskType_MaskValue");
                        }
                        else if (item.GetAttribute("Title") == "main_charge")//主材费
                        {
                            main_charge = item.GetAttribute("MaskType_MaskValue");
                        }
                        else if (item.GetAttribute("Title") == "auxiliary_charge")//辅材费
                        {
                            auxiliary_charge = item.GetAttribute("MaskType_MaskValue");
                        }
                        else if (item.GetAttribute("Title") == "mechanical_charge")//机械费
                        {
                            mechanical_charge = item.GetAttribute("MaskType_MaskValue");
                        }
                        else if (item.GetAttribute("Title") == "static_charge_value")
                        {
                            static_charge_decimal = Convert.ToDecimal(item.GetAttribute("MaskType_MaskValue") == "" ? "0" : item.GetAttribute("MaskType_MaskValue"));
                        }
                        else if (item.GetAttribute("Title") == "other_charge_value")
                        {
                            other_charge_decimal = Convert.ToDecimal(item.GetAttribute("MaskType_MaskValue") == "" ? "0" : item.GetAttribute("MaskType_MaskValue"));
                        }
                        else if (item.GetAttribute("Title") == "managefee_charge")//管理费
                        {
                            managefee_charge = item.GetAttribute("MaskType_MaskValue");
                        }
                        else if (item.GetAttribute("Title") == "mechanical_number")//机械台班费
                        {
                            mechanical_number = item.GetAttribute("MaskType_MaskValue");
                        }
                    }
                    // The leaf row: 18 cells in header column order.
                    XmlElement Xmlnode = (XmlElement)element;
                    // Post-increment: this row shows the current number and the next row gets one
                    // more.
                    pdfGenerate.AddToCell2(rowNum++.ToString());
                    pdfGenerate.AddToCell2(Xmlnode.GetAttribute("Num"));
                    pdfGenerate.AddToCell2_Left(Xmlnode.GetAttribute("Name"), 1, 1);
                    //工程量
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // Column 6 holds static_charge; columns 4, 5 and 7 to 9 stay blank in a leaf
                    // row.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(static_charge), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Columns 10 to 14 carry the other, labour, main-material, auxiliary-material
                    // and machinery charge strings exactly as read.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(other_charge), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(person_charge), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(main_charge), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(auxiliary_charge), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(mechanical_charge), 1, 1);
                    // Column 15 is the only computed cell: static_charge_value plus
                    // other_charge_value, rounded to 2 places with halves away from zero. For
                    // example, 12.345 + 0 gives 12.35, where banker's rounding would give 12.34.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(static_charge_decimal + other_charge_decimal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // Columns 16 to 18 take mechanical_number, managefee_charge and the project's
                    // own Value attribute.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(mechanical_number), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(managefee_charge), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Xmlnode.GetAttribute("Value")), 1, 1);

                    //工程数量
                    decimal gcl = Convert.ToDecimal(Xmlnode.GetAttribute("GCL") == "" ? "0" : Xmlnode.GetAttribute("GCL"));

                    //计取定额列表
                    List<QuantityItem> listZCF = new List<QuantityItem>();//主材费
                    List<QuantityItem> listFCF = new List<QuantityItem>();//辅材费
                    List<QuantityItem> listJXF = new List<QuantityItem>();//机械费
                    List<QuantityItem> listRGF = new List<QuantityItem>();//人工费
                    // Each Z_GCLIST contributes its GCL (dNumSys) as a multiplier for every GLIST
                    // beneath it. Ratios from all Z_GCLIST entries of this leaf are pooled into
                    // the four buckets declared above, with one QuantityItem per distinct DEName
                    // within a bucket.
                    foreach (XmlNode subsubnode in element.SelectNodes("Z_GLIST/Z_GCLIST"))//工程内必选定额
                    {
                        XmlElement subsubnode_element = (XmlElement)subsubnode;
                        // An empty GCL reads as 0, which makes every ratio under this entry 0; the
                        // items are still listed.
                        decimal dNumSys = Convert.ToDecimal(subsubnode_element.GetAttribute("GCL") == "" ? "0" : subsubnode_element.GetAttribute("GCL"));
                        //循环其他定额表
                        foreach (XmlElement item in subsubnode.SelectNodes("GLIST"))
                        {
                            // An empty DWGCL also reads as 0.
                            decimal dNumOther = Convert.ToDecimal(item.GetAttribute("DWGCL") == "" ? "0" : item.GetAttribute("DWGCL"));
                            string strDEName = item.GetAttribute("DEName");
                            decimal dratio = 0m;
                            // When the leaf's own quantity gcl is 0, the ratio stays 0 instead of
                            // dividing by zero, so the items still print with zero counts and
                            // amounts.
                            if (gcl != 0)
                            {
                                // Ratio = DWGCL × Z_GCLIST GCL ÷ leaf GCL, kept to 6 places. For
                                // example, DWGCL 0.5, GCL 10 and leaf GCL 3 give 5 ÷ 3 = 1.666667.
                                dratio = Math.Round(dNumOther * dNumSys / gcl, 6, MidpointRounding.AwayFromZero);//数量占比
                            }

                            // TransMode picks the bucket: 1 main material, 2 auxiliary material, 3
                            // machinery, 4 labour. Any other value leaves the item out of every
                            // row.
                            if (item.GetAttribute("TransMode") == "1")//主材费
                            {
                                bool nXMCodeRepeat = false;
                                // Codes are unique within a bucket, so at most one existing entry
                                // matches. A match appends the ratio instead of adding a second
                                // row for the same code.
                                foreach (QuantityItem existing in listZCF)
                                {
                                    if (existing.Code == strDEName)
                                    {
                                        nXMCodeRepeat = true;
                                        existing.Ratios.Add(dratio);
                                    }
                                }
                                // First occurrence of this code in the bucket: start a new entry
                                // whose ratio list begins with this ratio.
                                if (!nXMCodeRepeat)
                                {
                                    QuantityItem reportXGCG = new QuantityItem();
                                    reportXGCG.Code = strDEName;
                                    List<decimal> ratios = new List<decimal>();
                                    ratios.Add(dratio);
                                    reportXGCG.Ratios = ratios;
                                    listZCF.Add(reportXGCG);
                                }
                            }
                            else if (item.GetAttribute("TransMode") == "2")//辅材费
                            {
                                bool nXMCodeRepeat = false;
                                foreach (QuantityItem existing in listFCF)
                                {
                                    if (existing.Code == strDEName)
                                    {
                                        nXMCodeRepeat = true;
                                        existing.Ratios.Add(dratio);
                                    }
                                }
                                if (!nXMCodeRepeat)
                                {
                                    QuantityItem reportXGCG = new QuantityItem();
                                    reportXGCG.Code = strDEName;
                                    List<decimal> ratios = new List<decimal>();
                                    ratios.Add(dratio);
                                    reportXGCG.Ratios = ratios;
                                    listFCF.Add(reportXGCG);
                                }
                            }
                            else if (item.GetAttribute("TransMode") == "3")//机械费
                            {
                                bool nXMCodeRepeat = false;
                                foreach (QuantityItem existing in listJXF)
                                {
                                    if (existing.Code == strDEName)
                                    {
                                        nXMCodeRepeat = true;
                                        existing.Ratios.Add(dratio);
                                    }
                                }
                                if (!nXMCodeRepeat)
                                {
                                    QuantityItem reportXGCG = new QuantityItem();
                                    reportXGCG.Code = strDEName;
                                    List<decimal> ratios = new List<decimal>();
                                    ratios.Add(dratio);
                                    reportXGCG.Ratios = ratios;
                                    listJXF.Add(reportXGCG);
                                }
                            }
                            else if (item.GetAttribute("TransMode") == "4")//人工费
                            {
                                bool nXMCodeRepeat = false;
                                foreach (QuantityItem existing in listRGF)
                                {
                                    if (existing.Code == strDEName)
                                    {
                                        nXMCodeRepeat = true;
                                        existing.Ratios.Add(dratio);
                                    }
                                }
                                if (!nXMCodeRepeat)
                                {
                                    QuantityItem reportXGCG = new QuantityItem();
                                    reportXGCG.Code = strDEName;
                                    List<decimal> ratios = new List<decimal>();
                                    ratios.Add(dratio);
                                    reportXGCG.Ratios = ratios;
                                    listRGF.Add(reportXGCG);
                                }
                            }
                        }

                    }

                    //打印定额计取信息
                    foreach (QuantityItem item in listZCF)
                    {
                        // Buckets print in the order main material, machinery, auxiliary material,
                        // labour, which is not TransMode order; within a bucket, codes print in
                        // first-seen order. Without an MxList entry for dwgcindex, no quota rows
                        // are written for any bucket.
                        if (MxList.ContainsKey(dwgcindex.ToString()))
                        {
                            // Main-material codes are matched against a tr's direct code child.
                            // SelectSingleNode takes only the first matching row.
                            XmlNode LiNode = MxList[dwgcindex.ToString()].SelectSingleNode("table_body/tr[code[.=\"" + item.Code + "\"]]");
                            // A code with no matching price row is dropped along with all its
                            // ratios, and it uses no row number.
                            if (LiNode != null)
                            {
                                XmlElement LiNodeA = (XmlElement)LiNode;
                                // RYDJ is the unit price applied to every ratio of this code; an
                                // empty value reads as 0.
                                decimal fee = Convert.ToDecimal(LiNodeA.GetAttribute("RYDJ") == "" ? "0" : LiNodeA.GetAttribute("RYDJ"));//定额单价

                                //循环计算
                                decimal nCount = 0;
                                // nCount sums the 6-place ratios without rounding. nSummary sums
                                // amounts that are each already rounded to 2 places, so it can
                                // differ from rounding the total: three ratios of 0.5 at price
                                // 0.01 give 0.01 each and 0.03 in all, against 0.015 rounded to
                                // 0.02.
                                decimal nSummary = 0;
                                foreach (decimal itemA in item.Ratios)
                                {
                                    nCount = nCount + itemA;
                                    nSummary = nSummary + Math.Round(itemA * fee, 2, MidpointRounding.AwayFromZero);
                                }
                                // Main-material row: quantity, unit price and amount fill columns
                                // 4 to 6, and the other 12 cells stay blank so the row still has
                                // 18.
                                pdfGenerate.AddToCell2(rowNum++.ToString());
                                pdfGenerate.AddToCell2(item.Code);
                                pdfGenerate.AddToCell2_Left(LiNodeA.GetAttribute("name"), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nCount.ToString()), 1, 1);
                                // Prints the RYDJ text as found, while the amount is computed from
                                // fee, where an empty RYDJ became 0.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(LiNodeA.GetAttribute("RYDJ")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nSummary.ToString()), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Right("" , 1, 1);
                                pdfGenerate.AddToCell2_Right("" , 1, 1);
                                pdfGenerate.AddToCell2_Right("" , 1, 1);
                                pdfGenerate.AddToCell2_Right("" , 1, 1);
                                pdfGenerate.AddToCell2_Right("" , 1, 1);
                                pdfGenerate.AddToCell2_Right("" , 1, 1);
                                pdfGenerate.AddToCell2_Right("" , 1, 1);
                                pdfGenerate.AddToCell2_Right("" , 1, 1);
                                pdfGenerate.AddToCell2_Right("" , 1, 1);
                            }

                        }

                    }
                    foreach (QuantityItem item in listJXF)
                    {
                        if (MxList.ContainsKey(dwgcindex.ToString()))
                        {
                            // Machinery codes match a tr that has any descendant rywxzd/jx with
                            // that text, not the code child used for main materials.
                            XmlNode LiNode = MxList[dwgcindex.ToString()].SelectSingleNode("table_body/tr[.//rywxzd/jx[.=\"" + item.Code + "\"]]");
                            if (LiNode != null)
                            {
                                XmlElement LiNodeA = (XmlElement)LiNode;
                                decimal fee = Convert.ToDecimal(LiNodeA.GetAttribute("RYDJ") == "" ? "0" : LiNodeA.GetAttribute("RYDJ"));//定额单价

                                //循环计算
                                decimal nCount = 0;
                                decimal nSummary = 0;
                                foreach (decimal itemA in item.Ratios)
                                {
                                    nCount = nCount + itemA;
                                    nSummary = nSummary + Math.Round(itemA * fee, 2, MidpointRounding.AwayFromZero);
                                }
                                pdfGenerate.AddToCell2(rowNum++.ToString());
                                pdfGenerate.AddToCell2(item.Code);
                                pdfGenerate.AddToCell2_Left(LiNodeA.GetAttribute("name"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                // Machinery row: count in column 7, unit price in 9, and the
                                // amount in both column 10 and column 12.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nCount.ToString()), 1, 1);
                                // Column 8 shows the price row's ac attribute as plain text,
                                // without passing through ConvertJE.
                                pdfGenerate.AddToCell2(LiNodeA.GetAttribute("ac"));//机械台班
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(LiNodeA.GetAttribute("RYDJ")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nSummary.ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nSummary.ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                            }

                        }

                    }

                    // Auxiliary materials are priced through the same rywxzd/jx lookup as
                    // machinery.
                    foreach (QuantityItem item in listFCF)
                    {
                        if (MxList.ContainsKey(dwgcindex.ToString()))
                        {
                            XmlNode LiNode = MxList[dwgcindex.ToString()].SelectSingleNode("table_body/tr[.//rywxzd/jx[.=\"" + item.Code + "\"]]");
                            if (LiNode != null)
                            {
                                XmlElement LiNodeA = (XmlElement)LiNode;
                                decimal fee = Convert.ToDecimal(LiNodeA.GetAttribute("RYDJ") == "" ? "0" : LiNodeA.GetAttribute("RYDJ"));//定额单价

                                //循环计算
                                decimal nCount = 0;
                                decimal nSummary = 0;
                                foreach (decimal itemA in item.Ratios)
                                {
                                    nCount = nCount + itemA;
                                    nSummary = nSummary + Math.Round(itemA * fee, 2, MidpointRounding.AwayFromZero);
                                }
                                pdfGenerate.AddToCell2(rowNum++.ToString());
                                pdfGenerate.AddToCell2(item.Code);
                                pdfGenerate.AddToCell2_Left(LiNodeA.GetAttribute("name"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                // The auxiliary row carries only the amount, in columns 11 and 12;
                                // count and unit price are not printed.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nSummary.ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nSummary.ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                            }
                        }
                    }

                    // Labour codes are matched through rywxzd/wx instead of jx.
                    foreach (QuantityItem item in listRGF)
                    {
                        if (MxList.ContainsKey(dwgcindex.ToString()))
                        {
                            XmlNode LiNode = MxList[dwgcindex.ToString()].SelectSingleNode("table_body/tr[.//rywxzd/wx[.=\"" + item.Code + "\"]]");
                            if (LiNode != null)
                            {
                                XmlElement LiNodeA = (XmlElement)LiNode;
                                decimal fee = Convert.ToDecimal(LiNodeA.GetAttribute("RYDJ") == "" ? "0" : LiNodeA.GetAttribute("RYDJ"));//定额单价

                                //循环计算
                                decimal nCount = 0;
                                decimal nSummary = 0;
                                foreach (decimal itemA in item.Ratios)
                                {
                                    nCount = nCount + itemA;
                                    nSummary = nSummary + Math.Round(itemA * fee, 2, MidpointRounding.AwayFromZero);
                                }
                                pdfGenerate.AddToCell2(rowNum++.ToString());
                                pdfGenerate.AddToCell2(item.Code);
                                pdfGenerate.AddToCell2_Left(LiNodeA.GetAttribute("name"), 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                // The labour row carries only the amount, in column 13.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(nSummary.ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                            }
                        }
                    }
                }
                else
                {
                    // Non-leaf child: recurse with the same dwgcindex and MxList, so rows from
                    // nested levels land in the same table and share rowNum.
                    doubleLoopFYGC(pdfGenerate, globalCache, element, dwgcindex, MxList);
                }
            }
        }



    }

}
