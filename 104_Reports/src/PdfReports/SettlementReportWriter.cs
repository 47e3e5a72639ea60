/*
 * Builds the "特种设备相关项目预算表" section of a PDF report from XML project data. WriteZjfysb is the entry
 * point: it writes the section title and the issuing-unit line, then writes one budget table per
 * list item and one per child of the cached XMFYHZ summary node. Each table is built by
 * WriteProjectTable, which resets the shared static totals, writes the header and column titles,
 * then one WriteBodyRow per XMFY child, and finally a 合计 row from the totals. Because the totals
 * and row counter are static, only one table can be built at a time.
 */
using iTextSharp.text;
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports
{
    public class SettlementReportWriter
    {
        /// <summary>
        /// Running sums for the footer row, shared by WriteBodyRow (adds to them) and
        /// WriteProjectTable (zeroes them before each table and prints them after).
        /// </summary>
        private static decimal laborFeeTotal;
        private static decimal materialFeeTotal;
        private static decimal machineFeeTotal;
        private static decimal budgetTotal;
        /// <summary>
        /// Serial number printed in the first cell of each body row; restarts at 1 for every table.
        /// </summary>
        private static int rowNumber;

        /// <summary>
        /// 表头
        /// </summary>
        /// <param name="project">界面获取表头信息</param>
        /// <param name="pdf">pdf对象</param>
        private static void WriteTableHeader(XmlElement project, PDFGenerate pdf)
        {
            pdf.SetFont("仿宋_GB2312", 9);
            pdf.AddToCell2("工程名称：");
            pdf.AddToCell2(project.GetAttribute("GCMC"));
            pdf.AddToCell2("专业：");
            pdf.AddToCell2(project.GetAttribute("ZYZW"), 1, 2);
            pdf.AddToCell2("建设性质：");
            pdf.AddToCell2(project.GetAttribute("JSXZ"));
            pdf.AddToCell2("高度等级：");
            pdf.AddToCell2(project.GetAttribute("GDDJ"));
            pdf.AddToCell2("总建筑面积(平米)：");
            // An empty GCL attribute counts as 0, and the value is rounded to 2 places with halves
            // going away from zero. Any other non-numeric text makes Convert.ToDecimal throw.
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Convert.ToDecimal(project.GetAttribute("GCL") == "" ? "0" : project.GetAttribute("GCL")), 2, MidpointRounding.AwayFromZero).ToString()),1,1);
        }


        /// <summary>
        /// 表体标题
        /// </summary>
        /// <param name="pdf">pdf对象</param>
        private static void WriteColumnTitles(PDFGenerate pdf)
        {
            pdf.SetFont("仿宋_GB2312", 9);
            pdf.AddToCell2("序号", 3, 1);
            pdf.AddToCell2("项目名称", 3, 1);
            pdf.AddToCell2("单位", 3, 1);
            pdf.AddToCell2("工程量", 3, 1);
            pdf.AddToCell2("单位安装预算价格(元)", 1, 2);
            pdf.AddToCell2("预算价值(元)", 1, 5);
            pdf.AddToCell2("人工工	日", 2, 1);
            pdf.AddToCell2("材	料", 2, 1);
            pdf.AddToCell2("人工工	日", 2, 1);
            pdf.AddToCell2("材	料", 2, 1);
            pdf.AddToCell2("每平方米建筑面积预算价格(元)", 1, 2);
            pdf.AddToCell2("");
            pdf.AddToCell2("人工费");
            pdf.AddToCell2("材料费");
            pdf.AddToCell2("机械费");
        }

        /// <summary>
        /// 表体内容
        /// </summary>
        /// <param name="item">界面获取表头信息</param>
        /// <param name="pdf">pdf对象</param>
        /// <param name="resources">界面获取定额工日材料信息</param>
        private static void WriteBodyRow(XmlElement item, PDFGenerate pdf, Dictionary<string, XmlElement> resources)
        {
            pdf.SetFont("仿宋_GB2312", 9);
            // Incremented before it is printed, so the first row of a table shows 1.
            rowNumber++;
            pdf.AddToCell2(rowNumber.ToString());
            pdf.AddToCell2(item.GetAttribute("XMMC"));
            pdf.AddToCell2_Left(item.GetAttribute("DW"),1,1);
            decimal quantity = 0;
            decimal laborFee = 0;
            decimal machineFee = 0;
            decimal unitPrice = 0;
            decimal resourceTotal = 0;
            decimal materialFee = 0;
            decimal extraMaterialFee = 0;
            decimal otherFee = 0;
            // Each fee attribute follows the same rule: an empty attribute counts as 0, and any
            // other non-numeric text throws FormatException.
            quantity = Convert.ToDecimal(item.GetAttribute("GCL") == "" ? "0" : item.GetAttribute("GCL"));
            laborFee = Convert.ToDecimal(item.GetAttribute("GF") == "" ? "0" : item.GetAttribute("GF"));
            machineFee = Convert.ToDecimal(item.GetAttribute("RL") == "" ? "0" : item.GetAttribute("RL"));
            materialFee = Convert.ToDecimal(item.GetAttribute("GLF") == "" ? "0" : item.GetAttribute("GLF"));
            extraMaterialFee = Convert.ToDecimal(item.GetAttribute("JGFF") == "" ? "0" : item.GetAttribute("JGFF"));
            otherFee = Convert.ToDecimal(item.GetAttribute("QTF") == "" ? "0" : item.GetAttribute("QTF"));
            // Per-unit budget price, shown in the fourth numeric cell and multiplied by quantity
            // for the budget value.
            unitPrice = (laborFee + machineFee + materialFee + extraMaterialFee);
            // Only EJFY children whose KZJ attribute is exactly '0' count towards the
            // labor-day/material figure.
            XmlNodeList details = item.SelectNodes("child::EJFY[@KZJ='0']");
            foreach (XmlNode i in details)
            {
                XmlElement detail = (XmlElement)i;
                decimal detailQuantity = 0;
                decimal resourcePrice = 0;
                string resourceKey = detail.GetAttribute("PZ");
                string detailQuantityText = detail.GetAttribute("GCL");
                detailQuantity = Convert.ToDecimal(detailQuantityText == "" ? "0" : detailQuantityText);
                XmlElement resource;
                // TryGetValue sets resource to null when the PZ key is absent, so unknown keys are
                // skipped and add nothing.
                resources.TryGetValue(resourceKey, out resource);
                if (resource != null)
                {
                    resourcePrice = Convert.ToDecimal(resource.GetAttribute("ZH") == "" ? "0" : resource.GetAttribute("ZH"));
                    // Each detail line is rounded before it is summed. For example, ZH 1.005 × GCL
                    // 3 = 3.015 is added as 3.02.
                    resourceTotal += Math.Round(resourcePrice * detailQuantity, 2, MidpointRounding.AwayFromZero);
                }
            }
            // Adds the same rounded unitPrice × quantity that is printed in the budget-value cell
            // below, so the footer equals the sum of the printed cells.
            budgetTotal += Math.Round((unitPrice * quantity), 2, MidpointRounding.AwayFromZero);
            // The eight numeric cells are, in order: quantity, unit resource total, resource total
            // × quantity, unit price, budget value, then labor, material and machine fees, each
            // multiplied by quantity.
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(resourceTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(resourceTotal * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitPrice * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(laborFee * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The material column combines GLF and JGFF. For example, 4.00 + 1.50 at quantity 2
            // prints 11.00.
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((materialFee + extraMaterialFee) * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(machineFee * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // These totals take the already-rounded products, matching the printed cells, rather
            // than rounding a raw sum at the end.
            laborFeeTotal += Math.Round(laborFee * quantity, 2, MidpointRounding.AwayFromZero);
            materialFeeTotal += Math.Round((materialFee + extraMaterialFee) * quantity, 2, MidpointRounding.AwayFromZero);
            machineFeeTotal += Math.Round(machineFee * quantity, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 生成项目预算表
        /// </summary>
        /// <param name="project">界面获取表头信息</param>
        /// <param name="resources">界面获取定额工日材料信息</param>
        /// <param name="pdf">pdf对象</param>
        /// <param name="globalCache">全局缓存</param>
        /// <returns></returns>
        private static bool WriteProjectTable(XmlNode project, Dictionary<string, XmlElement> resources, PDFGenerate pdf, GlobalCache globalCache)
        {
            // Totals and the row counter must be zeroed here, or one table's figures would carry
            // into the next table's footer.
            laborFeeTotal = 0;
            materialFeeTotal = 0;
            machineFeeTotal = 0;
            budgetTotal = 0;
            rowNumber = 0;
            // The cast throws InvalidCastException if the node is not an element.
            XmlElement projectElement = (XmlElement)project;
            WriteTableHeader(projectElement, pdf);
            WriteColumnTitles(pdf);
            foreach (XmlNode j in project.SelectNodes("child::XMFY"))
            {
                XmlElement item = (XmlElement)j;
                WriteBodyRow(item, pdf, resources);
            }
            // The footer label cell comes first, followed by four totals in the same order as the
            // last four body cells.
            pdf.AddToCell2("合计", 1, 7);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(budgetTotal, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(laborFeeTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1,1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(materialFeeTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1,1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(machineFeeTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1,1);
            // Reaching the end always returns true.
            return true;
        }

        /// <summary>
        /// 生成特种设备相关项目预算表
        /// </summary>
        /// <param name="pdfGenerate">pdf对象</param>
        /// <param name="globalCache">全局缓存</param>
        /// <param name="Jsfs">计算方式</param>
        /// <param name="filemc">章节名称</param>
        /// <param name="qdmxlst">清单数据集</param>
        /// <param name="rcjlst">工日材料数据集</param>
        public static void WriteZjfysb(
                PDFGenerate pdfGenerate,
                GlobalCache globalCache, string Jsfs,string filemc, System.Collections.ArrayList qdmxlst,Dictionary<string, XmlElement> rcjlst)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("特种设备相关项目预算表", 1, globalCache.chap);
            pdfGenerate.SetFont("仿宋_GB2312", 18, 1);
            // A Jsfs value of "0" selects the decoration title. Any other value, including null,
            // selects the installation-works title.
            if (Jsfs == "0")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "特种设备相关项目预算表"+ filemc+ "(装饰装修)"), section);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "特种设备相关项目预算表" + filemc + "安 装工程"), section);
            pdfGenerate.SetFont("仿宋_GB2312", 9);
            Phrase unitPhrase = pdfGenerate.CreatePhrase("编制单位：");
            // Literal spaces leave room for a handwritten year, month and day after the unit name.
            Chunk dateChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                      年    月    日(年    季)");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(unitPhrase, dateChunk), section);

            // Eleven equal relative widths, so each column gets the same share of the table width.
            float[] width = new float[] {2f,2f,2f,2f,2f,2f,2f,2f,2f,2f,2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(11, width);
            // When the dictionary is empty, no tables are written, and only the title, the unit
            // line and the empty table object are added.
            if (rcjlst.Count > 0)
            {
                WriteItemTables(pdfGenerate, globalCache, qdmxlst, rcjlst);
                // SelectSingleNode returns null when doc_temp has no XMFYHZ child, and reading
                // ChildNodes then throws NullReferenceException.
                XmlNode summaryNode = globalCache.doc_temp.SelectSingleNode("child::XMFYHZ");
                foreach (XmlNode node in summaryNode.ChildNodes)
                {
                    XmlElement element = (XmlElement)node;
                    WriteProjectTable(element, rcjlst, pdfGenerate, globalCache);
                    // A borderless empty cell separates consecutive tables.
                    pdfGenerate.AddToCell2_NoBoard("", 1, 11);
                }
            }
            // The table is added to the section and a new page is started after all content has
            // been written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Every entry in the list must be an XmlElement, or the cast throws. Each entry yields its
        /// own table with freshly reset totals, followed by a borderless spacer cell.
        /// </summary>
        private static void WriteItemTables(PDFGenerate pdf, GlobalCache globalCache, ArrayList items, Dictionary<string, XmlElement> resources)
        {

            foreach (XmlNode node in items)
            {
                XmlElement element = (XmlElement)node;
                WriteProjectTable(element, resources, pdf, globalCache);
                pdf.AddToCell2_NoBoard("", 1, 11);
            }
        }
    }
}
