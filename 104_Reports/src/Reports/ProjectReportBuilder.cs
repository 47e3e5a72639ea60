/*
 * Builds one PDF section for a priced bill-of-quantities summary from an XML tree of unit
 * projects. WriteReport titles the section, writes the project code and name, and builds a
 * twelve-column table whose header comes from CreateHeaderTable. It adds one row per unit project,
 * found through CollectUnitProjects. Each of these rows is followed by one row per list item of
 * that project, found through CollectListItems. The PDFGenerate instance carries the current font
 * and the table that AddToCell2 calls write into, so cells must be added in exact column order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Text;
using System.Data;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using Reports;

namespace Reports
{
    public class ProjectReportBuilder
    {
        /// <summary>
        /// Sets the 9pt font and creates the 12-column table with one repeating header row. The six
        /// single header cells, a nested five-column block for the cost breakdown, and the final
        /// total cell fill the twelve declared widths. The caller must then add exactly twelve
        /// cells per row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(Information.Common.Anip(0x150), 9f);
            float[] widths = { 2, 4, 2, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable pdfTable = pdf.CreatePDFTable(12, widths);
            pdfTable.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("编码");
            pdf.AddToCell2("清单项目名称");
            pdf.AddToCell2("特征描述");
            pdf.AddToCell2("工日");
            pdf.AddToCell2("单价");
            // Five equal widths give the nested table one column per cost category under the
            // spanning 其中 caption.
            widths = new float[] {2, 2, 2, 2, 2};
            PdfPTable table = pdf.CreatePDFTable(widths);
            table.AddCell(pdf.CreateCell2("其中", 1, 5));
            table.AddCell(pdf.CreateCell2("人工费"));
            table.AddCell(pdf.CreateCell2("材料费"));
            table.AddCell(pdf.CreateCell2("机械费"));
            table.AddCell(pdf.CreateCell2("管计费"));
            table.AddCell(pdf.CreateCell2("利润"));
            pdf.AddToCell2(table, 1, 5);
            pdf.AddToCell2("合计");
            return pdfTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        {
            // The new section is numbered 1 and attached under globalCache.chap, so the cache must
            // already hold the parent chapter.
            Section chap = pdfGenerate.CreateSection("已标价工程量清单汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(Information.Common.Anip(0x150), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "已标价工程量清单汇总表"), chap);//新建一段落

            pdfGenerate.SetFont(Information.Common.Anip(0x150), 9f);
            //新建一短语
            Phrase pra1 = pdfGenerate.CreatePhrase("工程名称：");
            //新建一块
            Chunk chu1 = pdfGenerate.CreateChunk((globalCache.strDwgcBH + "   " + globalCache.strDwgcMC + "      "));
            //段落上添加短语和快
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pra1, chu1), chap);

            //在文档上添加table每个单位工程的分部分项表数据
            PdfPTable dwgcbh = CreateHeaderTable(pdfGenerate);
            // Serial numbers shown in the first column start at 1 and count only unit-project
            // rows, not item rows.
            int dwgcbhindex = 1;
            // The query runs against the document node, so it only matches a root element with
            // this name. That element is the starting point for the recursive collection.
            XmlNode xmlDanWeiGCList = xmlDanWeiGCDoc.SelectSingleNode("DanWeiGCTBList");
            ArrayList arryDwgc = new ArrayList();
            CollectUnitProjects(arryDwgc, xmlDanWeiGCList);
            foreach (XmlNode xmlDwgc in arryDwgc)
            {
                XmlElement xmlDWGCEle = (XmlElement)xmlDwgc;
                // Each unit-project row writes twelve cells: serial, code, a blank, name, comment,
                // amount, five breakdown sums (or blanks), and the total.
                pdfGenerate.AddToCell2((dwgcbhindex++).ToString());//序号
                pdfGenerate.AddToCell2(xmlDWGCEle.GetAttribute("BuildingNumber"));//工程编号
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlDWGCEle.GetAttribute("GCMC") + xmlDWGCEle.GetAttribute("ProjectSectionName"), 1, 1);//工程名称
                pdfGenerate.AddToCell2(xmlDWGCEle.GetAttribute("ProjectComment"));//工程类型
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDWGCEle.GetAttribute("GCLFBFXJE")), 1, 1);//GCLFBFXJE
                // When the GF_OutLineSum child is missing, five empty cells are written instead.
                // This keeps the later cells in their columns.
                XmlNode outlineSumNode = xmlDwgc.SelectSingleNode("GF_OutLineSum");
                if (outlineSumNode != null)
                {
                    XmlElement outlineSumEle = (XmlElement)outlineSumNode;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outlineSumEle.GetAttribute("phAjCSXH7V")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outlineSumEle.GetAttribute("qYRkyLZ4zu")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outlineSumEle.GetAttribute("UmMambbsL4")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outlineSumEle.GetAttribute("k0VCc9ILVB")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outlineSumEle.GetAttribute("BV7b1fdDKI")), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDWGCEle.GetAttribute("ZTZE")), 1, 1);//ZTZE

                // Items are gathered fresh for each unit project, so each item row follows its own
                // project's row in the table.
                ArrayList arryItems = new ArrayList();
                CollectListItems(arryItems, xmlDwgc);

                foreach (XmlNode xmlDbFbFx in arryItems)
                {
                    XmlElement xmlDbFbFxEle = (XmlElement)xmlDbFbFx;
                    // Item rows leave the first two columns blank and then fill the other ten,
                    // again twelve cells in total.
                    pdfGenerate.AddToCell2("");//序号
                    pdfGenerate.AddToCell2("");//项目编码
                    pdfGenerate.AddToCell2(xmlDbFbFxEle.GetAttribute("BuildingNumber"));//项目编码
                    pdfGenerate.AddToCell2_Left(xmlDbFbFxEle.GetAttribute("GCMC"), 1, 1);//项目名称
                    pdfGenerate.AddToCell2(xmlDbFbFxEle.GetAttribute("ProjectComment"));//项目特征描述
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlDbFbFxEle.GetAttribute("GCLFBFXJE")), 1, 1);//GCLFBFXJE
                    XmlNodeList itemNodes = xmlDbFbFx.SelectNodes(Resources.StringTable.GetString(109732));

                    // These sums are reset for every item. Items with no matching children print
                    // zeros.
                    decimal laborCost = 0;
                    decimal materialCost = 0;
                    decimal otherCost1 = 0;
                    decimal otherCost2 = 0;
                    decimal machineCost = 0;
                    decimal managementCost = 0;
                    decimal profit = 0;
                    decimal totalCost = 0;
                    foreach (XmlElement xmlItemEle in itemNodes)
                    {
                        // Codes are matched by substring and the first matching branch wins, so
                        // the order of these tests matters. Labor, machine, management, profit and
                        // total keep only the last match. The two other costs add up across
                        // matches. An empty GCLsum counts as 0, while any other non-numeric text
                        // makes Convert.ToDecimal throw.
                        if (xmlItemEle.GetAttribute("BuildingNumber").Contains("0103010003006"))
                        {
                            laborCost = Convert.ToDecimal(xmlItemEle.GetAttribute("GCLsum") == "" ? "0" : xmlItemEle.GetAttribute("GCLsum"));
                        }
                        else if (xmlItemEle.GetAttribute("BuildingNumber").Contains("0103010003004"))
                        {
                            otherCost2 += Convert.ToDecimal(xmlItemEle.GetAttribute("GCLsum") == "" ? "0" : xmlItemEle.GetAttribute("GCLsum"));
                        }
                        else if (xmlItemEle.GetAttribute("BuildingNumber").Contains("0103010003003"))
                        {
                            otherCost1 += Convert.ToDecimal(xmlItemEle.GetAttribute("GCLsum") == "" ? "0" : xmlItemEle.GetAttribute("GCLsum"));
                        }
                        else if (xmlItemEle.GetAttribute("BuildingNumber").Contains("010901002") || xmlItemEle.GetAttribute("BuildingNumber").Contains("0103010003007"))
                        {
                            machineCost = Convert.ToDecimal(xmlItemEle.GetAttribute("GCLsum") == "" ? "0" : xmlItemEle.GetAttribute("GCLsum"));
                        }
                        else if (xmlItemEle.GetAttribute("BuildingNumber").Contains("0103010003009"))
                        {
                            managementCost = Convert.ToDecimal(xmlItemEle.GetAttribute("GCLsum") == "" ? "0" : xmlItemEle.GetAttribute("GCLsum"));
                        }
                        else if (xmlItemEle.GetAttribute("BuildingNumber").Contains("0103010003010"))
                        {
                            profit = Convert.ToDecimal(xmlItemEle.GetAttribute("GCLsum") == "" ? "0" : xmlItemEle.GetAttribute("GCLsum"));
                        }
                        else if (xmlItemEle.GetAttribute("BuildingNumber").Contains("0103010003005") || xmlItemEle.GetAttribute("BuildingNumber").Contains("0103010003011"))
                        {
                            totalCost = Convert.ToDecimal(xmlItemEle.GetAttribute("GCLsum") == "" ? "0" : xmlItemEle.GetAttribute("GCLsum"));
                        }
                    }
                    // Material cost is not read but derived as the remainder. For example, total
                    // 1000 minus labor 300, machine 100, management 50, profit 40, other costs 10
                    // and 20 gives 480. The two other costs only reduce material and have no
                    // column of their own.
                    materialCost = totalCost - laborCost - machineCost - managementCost - profit - otherCost1 - otherCost2;
                    // Values are rounded to two places away from zero before formatting, so 2.345
                    // prints as 2.35 rather than the banker's 2.34.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(laborCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(materialCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(machineCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(managementCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(profit, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                }
            }
            //添加工程量汇总表单个工程的汇总信息
            pdfGenerate.AddInSection(dwgcbh, chap);
            // The table is added to the section only after every row has been written, and then
            // the section moves to a new page.
            pdfGenerate.NewSectionPage(chap);
        }

        /// <summary>
        /// Walks the tree depth first. It recurses into the children matched by the first query
        /// before adding this node's own matches from the second query. Projects from nested groups
        /// therefore come before those directly at this level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectUnitProjects(ArrayList arry, XmlNode XmlGCDoc)
        {
            foreach (XmlNode childNode in
                XmlGCDoc.SelectNodes(Information.Common.Anip(0x1028)))
            {
                CollectUnitProjects(arry, childNode);
            }
            foreach (XmlNode childNode in
                XmlGCDoc.SelectNodes(Information.Common.Anip(0x1058)))
            {
                arry.Add(childNode);
            }
        }

        /// <summary>
        /// Uses the same depth-first walk as CollectUnitProjects but keeps only nodes whose GCLX
        /// attribute is "0" or "2". A missing attribute reads as an empty string and is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectFilteredUnitProjects(ArrayList arry, XmlNode XmlGCDoc)
        {
            foreach (XmlNode childNode in
                XmlGCDoc.SelectNodes(Information.Common.Anip(0x1028)))
            {
                CollectFilteredUnitProjects(arry, childNode);
            }
            foreach (XmlNode childNode in
                XmlGCDoc.SelectNodes(Information.Common.Anip(0x1058)))
            {
                XmlElement filteForSatuGCNode = (XmlElement)childNode;
                if (filteForSatuGCNode.GetAttribute("GCLX") == "0" ||
                    filteForSatuGCNode.GetAttribute("GCLX") == "2")
                {
                    arry.Add(childNode);
                }
            }
        }

        /// <summary>
        /// Uses the same depth-first pattern for list items. Items under matched child groups are
        /// appended before the item nodes directly under the current node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectListItems(ArrayList arry, XmlNode XmlGCDoc)
        {
            foreach (XmlNode childNode in
                XmlGCDoc.SelectNodes(Information.Common.Anip(0x108c)))
            {
                CollectListItems(arry, childNode);
            }
            foreach (XmlNode childNode in
                XmlGCDoc.SelectNodes(Information.Common.Anip(0x10a6)))
            {
                arry.Add(childNode);
            }
        }
    }
}
