/*
 * Renders a cost table into one PDF section for each qualifying equipment element in a project's
 * XML, but only when the project's category attribute marks it as installation works.
 * WriteCostReport checks that category, creates the section and builds a lookup view of equipment
 * rows, then hands off to DealSBRecursive. DealSBRecursive walks nested "GCDLB" groups depth first
 * and processes their "YQSB" elements. For each qualifying element, a first pass over its
 * "SBFBFXGCL" children sums amounts into four category totals, and fixed fee attributes are read
 * and chained into larger totals. Later passes repeat the same lookups to print detail lines under
 * the matching subtotal rows, and the finished table joins the section only after its last row.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Xml;
using Newtonsoft.Json;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriterDialog;
namespace Reports.Pdf
{
    /// <summary>
    /// Has no fields; every piece of state a report needs comes in through the method parameters.
    /// </summary>
    public class CostReportWriter
    {
        /// <summary>
        /// Builds two seven-column tables with the widths 2,4,2,2,2,2,2, so the name column is
        /// twice as wide as each other column. The second table gets a caption cell and the seven
        /// headings and is passed to pdfGenerate.AddToCell2. The first table, with one header row,
        /// is what the caller gets back and later adds to the section.
        /// </summary>
        private static PdfPTable HeadTable_Box(PDFGenerate pdfGenerate, GlobalCache globalCache, string totalPrice)
        {
            pdfGenerate.SetFont("黑体", 10, 1);
            float[] widths_1 = { 2, 4, 2, 2, 2, 2, 2 };
            PdfPTable dlkTable = pdfGenerate.CreatePDFTable(7, widths_1);
            // Marks the first row as a header row, which iText repeats at the top of each page
            // when the table runs across pages.
            dlkTable.HeaderRows = 1;

            float[] widths = { 2, 4, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(widths);

            // The caller passes the "SBTYPJ" attribute text as it is, so it appears here with no
            // number formatting.
            table.AddCell(pdfGenerate.CreateCell2(totalPrice, 1, 7));

            // These seven headings fix the column count; every row written later in
            // DealSBRecursive is exactly seven cells, so adding or removing a heading means
            // changing each of those rows too.
            table.AddCell(pdfGenerate.CreateCell2("项目编码"));
            table.AddCell(pdfGenerate.CreateCell2("项目名称"));
            table.AddCell(pdfGenerate.CreateCell2("计量单位"));
            table.AddCell(pdfGenerate.CreateCell2("工程量"));
            table.AddCell(pdfGenerate.CreateCell2("综合单价"));
            table.AddCell(pdfGenerate.CreateCell2("综合合价"));
            table.AddCell(pdfGenerate.CreateCell2("其中暂估价(元)"));

            // The heading table goes to AddToCell2 with the same 1 and 7 span arguments used for
            // the caption cell, before the first table is returned.
            pdfGenerate.AddToCell2(table, 1, 7);

            return dlkTable;
        }
        /// <summary>
        /// Entry point. It produces nothing unless the project category matches; otherwise it
        /// builds one section holding a table for each qualifying equipment element, then calls
        /// NewSectionPage.
        /// </summary>
        public static void WriteCostReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // GetAttribute returns an empty string when the attribute is absent, so a missing
            // category also fails the comparison and no section is created. The cast throws if the
            // node read is not an element.
            if (((XmlElement)globalCache.ReadNode("GCXMBQ")).GetAttribute("GCLB") != "安装工程")
            {
                return;
            }

            Section sectionSB = pdfGenerate.CreateSection("安装工程分部分项工程量清单计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "安装工程分部分项工程量清单计价表"), sectionSB);

            // The equipment rows are loaded once here and shared by every recursive call. Later
            // lookups go through dvSBXM.Table, so any filter or sort on this view does not affect
            // them.
            DataView dvSBXM = PDFCommon.ConvertXMLToDataSet(globalCache.ReadNode("SBTZFBJ").OuterXml).Tables[0].DefaultView;


            XmlNode isLxbg = globalCache.ReadNode("ISLXBG");
            ArrayList list = new ArrayList();
            // Starts the walk at the "ISLXBG" node; every qualifying element found below it writes
            // into this one section.
            DealSBRecursive(pdfGenerate, globalCache, list, isLxbg, dvSBXM, sectionSB);
            pdfGenerate.NewSectionPage(sectionSB);
        }

        /// <summary>
        /// Reads an attribute as a decimal, treating an absent or empty attribute as zero. Any
        /// other text that is not a number makes Convert.ToDecimal throw a FormatException, and
        /// parsing follows the current culture's number format.
        /// </summary>
        private static decimal AttrDecimal(XmlElement element, string name)
        {
            string value = element.GetAttribute(name);
            return Convert.ToDecimal(value == "" ? "0" : value);
        }

        /// <summary>
        /// Visits child "GCDLB" nodes before the current node's own "YQSB" elements, so equipment
        /// nested deeper appears in the section ahead of equipment at the current level.
        /// </summary>
        private static void DealSBRecursive(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList datafbList, XmlNode isLxbg, DataView dvSBXM, Section sectionSB)
        {
            // Each recursive call receives the same view and section, so every level writes into
            // one shared section.
            foreach (XmlNode xmlNode in isLxbg.SelectNodes("GCDLB"))
            {
                DealSBRecursive(pdfGenerate, globalCache, datafbList, xmlNode, dvSBXM, sectionSB);
            }
            // Elements at this level are handled in document order, each producing its own heading
            // and table.
            foreach (XmlNode xmlNode in isLxbg.SelectNodes("YQSB"))
            {
                XmlElement xmlElement = (XmlElement)xmlNode;

                // Only elements whose "SBMC" text contains this substring are printed; others at
                // this level are skipped with no output.
                if (xmlElement.GetAttribute("SBMC").Contains("安装工程"))
                {
                    // Heading before each table: a spacer, the element's "SBDYXMC" followed by
                    // "合计", the name from "SBMC", and another spacer.
                    pdfGenerate.SetFont("宋体", 12, 1);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), sectionSB);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, xmlElement.GetAttribute("SBDYXMC") + "合计"), sectionSB);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称：" + xmlElement.GetAttribute("SBMC")), sectionSB);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), sectionSB);

                    // headTable is added to the section only after every row below it has been
                    // written.
                    PdfPTable headTable = HeadTable_Box(pdfGenerate, globalCache, xmlElement.GetAttribute("SBTYPJ"));


                    // Body rows use the ten-point font without the third style argument that the
                    // headings pass.
                    pdfGenerate.SetFont("黑体", 10);
                    // Four running totals, reset for each element: labour rows, "A" rows, "B" rows
                    // and rows whose unit is "元". One row can count toward more than one total.
                    // For example, a labour row whose "WE" is "元" adds to both ewf and azF.
                    decimal ewf = 0;
                    decimal sbAqtsF = 0;
                    decimal ysf = 0;
                    decimal azF = 0;

                    // SelectSingleNode returns null when "SBFBFXGCL" is absent, and reading
                    // ChildNodes then throws a NullReferenceException. A child that is not an
                    // element makes the cast below throw. The same holds for each later pass over
                    // these children.
                    foreach (XmlNode xmlResultNode in xmlElement.SelectSingleNode("SBFBFXGCL").ChildNodes)
                    {
                        // The category is read from the equipment element itself, not from the
                        // child row, so the choice of price column below is the same for every row
                        // in the pass.
                        string  gcxmlb = ((XmlElement)xmlNode).GetAttribute("SBDYXMC");
                        XmlElement result = (XmlElement)xmlResultNode;
                        // Rows without a "HSBZFHXMBH" reference are skipped here and in every
                        // later pass, so they never reach a total or a detail line.
                        if (result.GetAttribute("HSBZFHXMBH") != "")
                        {
                            // Doubling apostrophes keeps the value inside the quoted literal of
                            // the DataTable.Select filter. If no row matches, indexing [0] throws
                            // an IndexOutOfRangeException; if several match, only the first is
                            // used.
                            DataRow sbFbFbDr = dvSBXM.Table.Select("HSBZFHSBBSBH='" + result.GetAttribute("HSBZFHXMBH").Replace("'", "''") + "'")[0];
                            string gotiehaosb = sbFbFbDr["SBGGXH"].ToString();
                            string xmlb = sbFbFbDr["XMLB"].ToString();
                            string we = sbFbFbDr["WE"].ToString();
                            // An empty "DYBS" reads as zero, so that row adds nothing to any
                            // total, though it can still print as a detail line.
                            decimal dybs = Convert.ToDecimal(result.GetAttribute("DYBS") == "" ? "0" : result.GetAttribute("DYBS"));
                            decimal hszcj;

                            // Under an element whose "SBDYXMC" is "措施项目", items are priced from
                            // "CSXMZHDJ"; all others are priced from "BANDZHF". Empty text reads
                            // as zero in both cases.
                            if (gcxmlb == "措施项目")
                            {
                                hszcj = Convert.ToDecimal(sbFbFbDr["CSXMZHDJ"].ToString() == "" ? "0" : sbFbFbDr["CSXMZHDJ"].ToString());
                            }
                            else
                            {
                                hszcj = Convert.ToDecimal(sbFbFbDr["BANDZHF"].ToString() == "" ? "0" : sbFbFbDr["BANDZHF"].ToString());
                            }
                            // Worked example: a labour row with hszcj 12.5 and dybs 4 adds 50 to
                            // ewf.
                            if (xmlb == "人工")
                            {
                                decimal ewzjhaosbAqts = hszcj * dybs;
                                ewf += ewzjhaosbAqts;
                            }

                            // The "A" bucket excludes labour and anything whose unit is "元", so an
                            // "A" row with unit "元" counts only toward azF.
                            if (gotiehaosb == "A" && xmlb != "人工" && we != "元")
                            {
                                decimal sbAqtszjhaosb = hszcj * dybs;
                                sbAqtsF += sbAqtszjhaosb;
                            }

                            // The "B" bucket excludes labour and one further "XMLB" value. Unlike
                            // the "A" test, it does not exclude the "元" unit, so a "B" row with
                            // unit "元" adds to both ysf and azF.
                            if (gotiehaosb == "B" && xmlb != "人工" && xmlb != "四航局企业定额")
                            {
                                decimal yszjhaosb = hszcj * dybs;
                                ysf += yszjhaosb;
                            }

                            // Any row whose unit is "元" lands here regardless of the other tests.
                            // The numbered equipment list further down prints its lines using the
                            // same test.
                            if (we == "元")
                            {
                                decimal wezjhaosb = hszcj * dybs;
                                azF += wezjhaosb;
                            }

                        }
                    }

                    // Applies the same empty-as-zero reading that AttrDecimal performs.
                    decimal jscs = Convert.ToDecimal(xmlElement.GetAttribute("JRFB") == "" ? "0" : xmlElement.GetAttribute("JRFB"));
                    decimal yqsj = Convert.ToDecimal(xmlElement.GetAttribute("YQSJF") == "" ? "0" : xmlElement.GetAttribute("YQSJF"));
                    // Worked example of the chain: ewf 100, sbAqtsF 50, ysf 30 and yqsj 20 give
                    // zjh 200; jscs 10 gives zjf 210; then feeC 5, feeD 3 + 2 and feeI 1 + 1 give
                    // zhj 222.
                    decimal zjh = ewf + sbAqtsF + ysf + yqsj;
                    decimal zjf = jscs + zjh;
                    decimal feeC = AttrDecimal(xmlElement, "ATTR_16306");
                    decimal feeD1 = AttrDecimal(xmlElement, "ATTR_19506");
                    decimal feeD2 = AttrDecimal(xmlElement, "ATTR_19524");
                    decimal feeD = feeD1 + feeD2;
                    decimal feeE = AttrDecimal(xmlElement, "ATTR_16320");
                    decimal feeF = AttrDecimal(xmlElement, "ATTR_10066");
                    decimal feeG = AttrDecimal(xmlElement, "ATTR_19556");
                    decimal feeH = AttrDecimal(xmlElement, "ATTR_16330");
                    decimal feeI1 = AttrDecimal(xmlElement, "ATTR_20078");
                    decimal feeI2 = AttrDecimal(xmlElement, "ATTR_20090");
                    decimal feeI = feeI1 + feeI2;
                    decimal zbglf = AttrDecimal(xmlElement, "ZBGLF");
                    decimal feeJ = AttrDecimal(xmlElement, "ATTR_19364");
                    // sbfhj is azF plus the two fee values that close the numbered equipment list.
                    // With azF 40, zbglf 6 and feeJ 4, it is 50.
                    decimal sbfhj = azF + zbglf + feeJ;
                    decimal zhj = zjf + feeC + feeD + feeI;
                    // Continuing the example with feeE, feeF and feeG each 1 and feeH 4, fbfxgcf
                    // is 225 and zzj is 225 + 4 + 50 = 279.
                    decimal zzj = zhj + feeE + feeF + feeG + feeH + sbfhj;
                    decimal fbfxgcf = zhj + feeE + feeF + feeG;


                    // This first summary row shows zhj rounded to two places, and unlike the rows
                    // after it, it is printed without ConvertJE.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBDYXMC"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Math.Round(zhj, 2).ToString(), 1, 1);

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("设备费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // The row labelled "设备费" shows zjf, and the next two rows show zjh and ewf;
                    // each value is rounded to two places before ConvertJE formats it.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zjf, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("设备安拆费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zjh, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("搅拌站设施费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(ewf, 2).ToString()), 1, 1);

                    // Second pass: prints one detail line for each labour row beneath the ewf
                    // subtotal above, repeating the first pass's lookup and price choice.
                    foreach (XmlNode xmlResultNode in xmlElement.SelectSingleNode("SBFBFXGCL").ChildNodes)
                    {
                        string sbgcglbb = ((XmlElement)xmlNode).GetAttribute("SBDYXMC");
                        XmlElement result = (XmlElement)xmlResultNode;
                        if (result.GetAttribute("HSBZFHXMBH") != "")
                        {
                            DataRow sbFbFbDr = dvSBXM.Table.Select("HSBZFHSBBSBH='" + result.GetAttribute("HSBZFHXMBH").Replace("'", "''") + "'")[0];

                            string xmlb = sbFbFbDr["XMLB"].ToString();
                            decimal dybs = Convert.ToDecimal(result.GetAttribute("DYBS") == "" ? "0" : result.GetAttribute("DYBS"));
                            decimal hszcj;

                            if (sbgcglbb == "措施项目")
                            {
                                hszcj = Convert.ToDecimal(sbFbFbDr["CSXMZHDJ"].ToString() == "" ? "0" : sbFbFbDr["CSXMZHDJ"].ToString());
                            }
                            else
                            {
                                hszcj = Convert.ToDecimal(sbFbFbDr["BANDZHF"].ToString() == "" ? "0" : sbFbFbDr["BANDZHF"].ToString());
                            }
                            if (xmlb == "人工")
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(sbFbFbDr["SBDYXMC"].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(sbFbFbDr["SBDYXMBH"].ToString());
                                pdfGenerate.AddToCell2(xmlb);
                                pdfGenerate.AddToCell2_Right(Math.Round(dybs, 3).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(Math.Round(hszcj, 2).ToString(), 1, 1);
                                // Each line's amount is rounded on its own, so the rounded lines
                                // can differ from the rounded subtotal. For example, three amounts
                                // of 0.004 each print as 0.00, while their sum of 0.012 rounds to
                                // 0.01.
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(hszcj * dybs, 2).ToString()), 1, 1);
                            }
                        }
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("进退场及转移费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // Prints the sbAqtsF subtotal; the third pass then lists the "A" rows that
                    // make it up.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sbAqtsF, 2).ToString()), 1, 1);

                    foreach (XmlNode xmlResultNode in xmlElement.SelectSingleNode("SBFBFXGCL").ChildNodes)
                    {
                        string sbgcglbbd = ((XmlElement)xmlNode).GetAttribute("SBDYXMC");
                        XmlElement result = (XmlElement)xmlResultNode;
                        if (result.GetAttribute("HSBZFHXMBH") != "")
                        {
                            DataRow sbFbFbDr = dvSBXM.Table.Select("HSBZFHSBBSBH='" + result.GetAttribute("HSBZFHXMBH").Replace("'", "''") + "'")[0];

                            string gotiehaosb = sbFbFbDr["SBGGXH"].ToString();
                            string xmlb = sbFbFbDr["XMLB"].ToString();
                            string we = sbFbFbDr["WE"].ToString();
                            decimal dybs = Convert.ToDecimal(result.GetAttribute("DYBS") == "" ? "0" : result.GetAttribute("DYBS"));
                            decimal hszcj;

                            if (sbgcglbbd == "措施项目")
                            {
                                hszcj = Convert.ToDecimal(sbFbFbDr["CSXMZHDJ"].ToString() == "" ? "0" : sbFbFbDr["CSXMZHDJ"].ToString());
                            }
                            else
                            {
                                hszcj = Convert.ToDecimal(sbFbFbDr["BANDZHF"].ToString() == "" ? "0" : sbFbFbDr["BANDZHF"].ToString());
                            }
                            // This test must stay identical to the one that built sbAqtsF, or the
                            // detail lines will no longer add up to the subtotal printed above
                            // them.
                            if (gotiehaosb == "A" && xmlb != "人工" && we != "元")
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(sbFbFbDr["SBDYXMC"].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(sbFbFbDr["SBDYXMBH"].ToString());
                                pdfGenerate.AddToCell2(xmlb);
                                pdfGenerate.AddToCell2_Right(Math.Round(dybs, 3).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(Math.Round(hszcj, 2).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(hszcj * dybs, 2).ToString()), 1, 1);
                            }
                        }
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("其他费用", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // Prints the ysf subtotal, followed by the "B" detail lines selected in the
                    // fourth pass.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(ysf, 2).ToString()), 1, 1);

                    foreach (XmlNode xmlResultNode in xmlElement.SelectSingleNode("SBFBFXGCL").ChildNodes)
                    {
                        string gcxmlbb = ((XmlElement)xmlNode).GetAttribute("SBDYXMC");
                        XmlElement result = (XmlElement)xmlResultNode;
                        if (result.GetAttribute("HSBZFHXMBH") != "")
                        {
                            DataRow sbFbFbDr = dvSBXM.Table.Select("HSBZFHSBBSBH='" + result.GetAttribute("HSBZFHXMBH").Replace("'", "''") + "'")[0];

                            string gotiehaosb = sbFbFbDr["SBGGXH"].ToString();
                            string xmlb = sbFbFbDr["XMLB"].ToString();
                            decimal dybs = Convert.ToDecimal(result.GetAttribute("DYBS") == "" ? "0" : result.GetAttribute("DYBS"));
                            decimal hszcj;

                            if (gcxmlbb == "措施项目")
                            {
                                hszcj = Convert.ToDecimal(sbFbFbDr["CSXMZHDJ"].ToString() == "" ? "0" : sbFbFbDr["CSXMZHDJ"].ToString());
                            }
                            else
                            {
                                hszcj = Convert.ToDecimal(sbFbFbDr["BANDZHF"].ToString() == "" ? "0" : sbFbFbDr["BANDZHF"].ToString());
                            }
                            // Mirrors the test that built ysf; change both together.
                            if (gotiehaosb == "B" && xmlb != "人工" && xmlb != "四航局企业定额")
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(sbFbFbDr["SBDYXMC"].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(sbFbFbDr["SBDYXMBH"].ToString());
                                pdfGenerate.AddToCell2(xmlb);
                                pdfGenerate.AddToCell2_Right(Math.Round(dybs, 3).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(Math.Round(hszcj, 2).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(hszcj * dybs, 2).ToString()), 1, 1);
                            }
                        }
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("辅材费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // yqsj comes straight from the "YQSJF" attribute and has no detail lines
                    // beneath it.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(yqsj, 2).ToString()), 1, 1);

                    // This is the only row whose first cell is "A". It shows jscs, the "JRFB"
                    // value added to zjh to make zjf.
                    pdfGenerate.AddToCell2("A");
                    pdfGenerate.AddToCell2_Left("智慧工地及绿色施工装备费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jscs, 2).ToString()), 1, 1);

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("临时工程及场地费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    // The four attribute values are summed, with empty ones read as zero, and
                    // printed with "元" in the fifth column. The sixth column shows zjf and the
                    // seventh shows feeC.
                    decimal rate1 = AttrDecimal(xmlElement, "ATTR_19692");
                    decimal rate2 = AttrDecimal(xmlElement, "ATTR_19710");
                    decimal rate3 = AttrDecimal(xmlElement, "ATTR_19728");
                    decimal rate4 = AttrDecimal(xmlElement, "ATTR_20148");
                    decimal rateSum = rate1 + rate2 + rate3 + rate4;
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(rateSum, 2).ToString()) + "元", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zjf, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(feeC, 2).ToString()), 1, 1);

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("企业管理费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    // Both attributes are read through AttrDecimal, so empty text reads as zero.
                    // This sum is also printed without rounding.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE((AttrDecimal(xmlElement, "SJSSR") + AttrDecimal(xmlElement, "ZBGLF")).ToString()) + "元", 1, 1);
                    // The sixth column shows ewf again, and the seventh shows feeD, the sum of two
                    // attributes.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(ewf, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(feeD, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("社会保险费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(feeI, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("两险一金", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    // The fifth cell prints the "ATTR_19800" text as stored plus "元", without
                    // parsing or rounding, so an empty attribute prints just "元".
                    pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("ATTR_19800") + "元", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(ewf, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(feeE, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("总包服务费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("ATTR_19814") + "元", 1, 1);
                    // zhj + feeE is computed only here; fbfxgcf extends the same partial sum by
                    // feeF and feeG.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zhj + feeE, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(feeF, 2).ToString()), 1, 1);

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("税金", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(feeG, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("工程造价合计", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    // "SJE" is printed as stored. The sixth column shows fbfxgcf and the seventh
                    // shows feeH, so zzj equals this row's two computed figures plus sbfhj.
                    pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("SJE") + "元", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(fbfxgcf, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(feeH, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("主要专业设备一览表", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // Heads the numbered equipment list with sbfhj. The numbered rows that follow
                    // are the "元" items and then the "ZBGLF" and "ATTR_19364" rows, the three
                    // parts of that sum.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sbfhj, 2).ToString()), 1, 1);

                    // Numbering starts at 1 and continues through the detail rows into the two fee
                    // rows. With two "元" items, those items are numbered 1 and 2 and the fee rows
                    // 3 and 4.
                    int index = 1;
                    foreach (XmlNode xmlResultNode in xmlElement.SelectSingleNode("SBFBFXGCL").ChildNodes)
                    {
                        string gcxmlbd = ((XmlElement)xmlNode).GetAttribute("SBDYXMC");
                        XmlElement result = (XmlElement)xmlResultNode;
                        if (result.GetAttribute("HSBZFHXMBH") != "")
                        {
                            DataRow sbFbFbDr = dvSBXM.Table.Select("HSBZFHSBBSBH='" + result.GetAttribute("HSBZFHXMBH").Replace("'", "''") + "'")[0];
                            string xmlb = sbFbFbDr["XMLB"].ToString();
                            string danwei = sbFbFbDr["WE"].ToString();
                            decimal dybs = Convert.ToDecimal(result.GetAttribute("DYBS") == "" ? "0" : result.GetAttribute("DYBS"));
                            decimal danjia;

                            if (gcxmlbd == "措施项目")
                            {
                                danjia = Convert.ToDecimal(sbFbFbDr["CSXMZHDJ"].ToString() == "" ? "0" : sbFbFbDr["CSXMZHDJ"].ToString());
                            }
                            else
                            {
                                danjia = Convert.ToDecimal(sbFbFbDr["BANDZHF"].ToString() == "" ? "0" : sbFbFbDr["BANDZHF"].ToString());
                            }
                            if (danwei == "元")
                            {
                                // The post-increment prints the current number and advances it
                                // only for rows that pass the "元" test.
                                pdfGenerate.AddToCell2((index++).ToString());
                                pdfGenerate.AddToCell2_Left(sbFbFbDr["SBDYXMC"].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(sbFbFbDr["SBDYXMBH"].ToString());
                                pdfGenerate.AddToCell2(xmlb);
                                pdfGenerate.AddToCell2_Right(Math.Round(dybs, 3).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(Math.Round(danjia, 2).ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(danjia * dybs, 2).ToString()), 1, 1);
                            }
                        }

                    }
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2_Left("工程总包服务费", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // The raw "ZBGLF" text goes to ConvertJE here, without the empty-as-zero
                    // reading used for zbglf inside sbfhj.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("ZBGLF")), 1, 1);

                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2_Left("税金", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // Likewise prints the raw "ATTR_19364" text, which is feeJ in sbfhj.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("ATTR_19364")), 1, 1);

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("合 计", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // zzj is recomputed from the totals above, while the next row prints
                    // "ATTR_9872" as stored, so the two figures can differ.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zzj, 2).ToString()), 1, 1);

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("总价", 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBDYXMBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("ATTR_9872"), 1, 1);

                    // Joins the "SBDYXMC" of every "SBGCLBB" child with "、"; children named X and
                    // Y give "X、Y" once the trailing separator is removed. A missing "SBGCLBB"
                    // node makes SelectSingleNode return null, and the loop then throws.
                    string sbgclbbName = "";
                    foreach (XmlNode childnode in xmlElement.SelectSingleNode("SBGCLBB").ChildNodes)
                    {
                        XmlElement childElement = (XmlElement)childnode;
                        sbgclbbName += childElement.GetAttribute("SBDYXMC") + "、";
                    }
                    // With no children, the text stays empty and this check leaves it unchanged.
                    if (sbgclbbName.EndsWith("、"))
                    {
                        sbgclbbName = sbgclbbName.Substring(0, sbgclbbName.Length - 1);
                    }
                    // The note and the row after it each span all seven columns without borders
                    // and close the table below its total rows.
                    pdfGenerate.AddToCell2_NoBoard_Left("注：指南给出的设备市场价格，系投标人按进行设备市场调查并结合企业自身管理经验得到的设备摊销费或台班租赁费，包括设备购置及维护费用，本费用适用于整个项目所有的大型船机；" + sbgclbbName, 1, 7);
                    pdfGenerate.AddToCell2_NoBoard("总价大写", 1, 7);
                    // The table joins the section only here, after its last row, so each
                    // qualifying element adds one complete table after its heading paragraphs.
                    pdfGenerate.AddInSection(headTable, sectionSB);
                }
            }
        }

    }

}
