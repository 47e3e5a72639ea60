/*
 * Renders two appendix tables of a PDF report from XML: a material list (附表二) and a per-item cost
 * breakdown (附表三). Each public writer opens a numbered section under globalCache.chap and writes a
 * bold title and the unit-project lines. It then builds the header through its private helper and
 * writes row cells through the same PDFGenerate instance, before adding the table to the section
 * and starting a new page. The font is shared state on PDFGenerate, so each writer resets it to 9
 * point after the helper leaves it at 10 point bold. The cost writer matches each item to its
 * detail record with FindDetailNode, then prices that record's entries through the caller's mxList
 * dictionary.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace Reports.Tables
{
    //工料材料表
    public class DrawingInfoSection
    {
        /// <summary>
        /// Builds the six-column header with widths in the ratio 1:5:3:3:2:2, in 10 point bold, so
        /// every data row written afterwards must supply exactly six cells to stay aligned.
        /// </summary>
        static PdfPTable CreatePDFTableZbgycl(PDFGenerate o)
        {
            o.SetFont(PDFGenerate.NormalFontPath, 10, Font.BOLD);
            float[] w1 = { 1, 5, 3, 3, 2, 2 };
            PdfPTable table = o.CreatePDFTable(6, w1);
            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            o.AddToCell2("数量");
            o.AddToCell2("单价(元)");
            o.AddToCell2("合计(元)");
            return table;
        }

        public static void WriteFbrCl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlElement element)
        {
            Section subSect = pdfGenerate.CreateSection("附表二", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFGenerate.NormalFontPath, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "附表二"), subSect);

            pdfGenerate.SetFont(PDFGenerate.NormalFontPath, 9);


            //单位工程
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称："), subSect);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段（单位工程）名称：" + globalCache.strDwgcBH), subSect);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段（单位工程）名称：" + globalCache.strDwgcMC), subSect);

            //表格
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称："), subSect);
            PdfPTable clTable = CreatePDFTableZbgycl(pdfGenerate);
            // Resets the font because the header helper left it at 10 point bold; without this the
            // data rows would also print bold.
            pdfGenerate.SetFont(PDFGenerate.NormalFontPath, 9);
            // An absolute XPath is evaluated from the document root rather than from element, so
            // the c nodes under a root named Cllist are read wherever element sits; an empty list
            // yields a header-only table.
            XmlNodeList zbgyNodeList = element.SelectNodes("/Cllist/c");
            for (int i = 0; i < zbgyNodeList.Count; i++)
            {
                XmlNode zbgyNode = zbgyNodeList[i];
                XmlElement zbgyElement = (XmlElement)zbgyNode;
                // Six cells per c element, matching the header: code, name and unit, quantity from
                // gccl, then unit price dj and total xj formatted as amounts; missing attributes
                // come back as empty strings.
                pdfGenerate.AddToCell2(zbgyElement.GetAttribute("bm"));
                pdfGenerate.AddToCell2_Left(zbgyElement.GetAttribute("mc"), 1, 1);
                pdfGenerate.AddToCell2_Left(zbgyElement.GetAttribute("dw"), 1, 1);
                pdfGenerate.AddToCell2(zbgyElement.GetAttribute("gccl"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zbgyElement.GetAttribute("dj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zbgyElement.GetAttribute("xj")), 1, 1);
            }
            // The table is attached only after all rows are written, then the section is closed
            // off with a page break.
            pdfGenerate.AddInSection(clTable, subSect);
            pdfGenerate.NewSectionPage(subSect);
        }
    }


    //造价分析汇总 小项
    public class CostDetailSection
    {
        /// <summary>
        /// Builds the 16-column header: four lead cells, one cell spanning ten columns that holds a
        /// nested table, and two trailing cells, so 4 + 10 + 2 = 16. HeaderRows = 1 makes
        /// iTextSharp repeat this row on every page the table spans. The nested table's first cell
        /// spans all ten of its columns as a caption, and its second row holds ten labels.
        /// </summary>
        static PdfPTable CreatePDFTableZbgyqd(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            o.SetFont(PDFGenerate.NormalFontPath, 10, Font.BOLD);
            float[] w = { 1, 3, 3, 3, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3, 2 };
            PdfPTable table = o.CreatePDFTable(16, w);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("支出分项名称");
            o.AddToCell2("单位");
            o.AddToCell2("税前金额");


            float[] w1 = { 3, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable subTable = o.CreatePDFTable(w1);
            subTable.AddCell(o.CreateCell2("支出四项费用(元)", 1, 10));
            subTable.AddCell(o.CreateCell2("其中"));
            subTable.AddCell(o.CreateCell2("企业管理费(元)"));
            subTable.AddCell(o.CreateCell2("安全文明施工费(元)"));
            subTable.AddCell(o.CreateCell2("措施项目费(元)"));
            subTable.AddCell(o.CreateCell2("临时设施费(元)"));
            subTable.AddCell(o.CreateCell2("夜间施工增加费(元)"));
            subTable.AddCell(o.CreateCell2("行业占用补偿费(元)"));
            subTable.AddCell(o.CreateCell2("二次搬运费(元)"));
            subTable.AddCell(o.CreateCell2("规费(元)"));
            subTable.AddCell(o.CreateCell2("利润(元)"));
            o.AddToCell2(subTable, 1, 10);

            o.AddToCell2("备注");
            o.AddToCell2("总计增减(元)");
            return table;
        }

        
        /// <summary>
        /// Linear search returning the first node whose zbfxbm attribute equals JxBm, or null when
        /// none does or the list is empty; each node is cast to XmlElement, so the list must hold
        /// only elements.
        /// </summary>
        public static XmlNode FindDetailNode(string JxBm, XmlNodeList RcjhzMxlst)
        {
            //先根据指标分项的编码匹配到人材机汇总明细里对应的那条数据
            foreach (XmlNode item in RcjhzMxlst)
            {
                XmlElement ele = (XmlElement)item;
                if (ele.GetAttribute("zbfxbm") == JxBm)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// mxList maps rcjhzbm codes to detail nodes whose mc, dw, xj and zbfxbm attributes drive
        /// the per-entry pricing below.
        /// </summary>
        public static void WriteCostDetail(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlElement element, Dictionary<string, XmlNode> mxList)
        {
            Section subSect = pdfGenerate.CreateSection("附表三", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFGenerate.NormalFontPath, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "附表三"), subSect);

            pdfGenerate.SetFont(PDFGenerate.NormalFontPath, 9);

            //单位工程
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称："), subSect);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段（单位工程）名称：" + globalCache.strDwgcBH + "(管线)"), subSect);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段（单位工程）名称：" + globalCache.strDwgcMC), subSect);

            //表格
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称："), subSect);
            PdfPTable zbqdTable = CreatePDFTableZbgyqd(pdfGenerate, globalCache);
            pdfGenerate.SetFont(PDFGenerate.NormalFontPath, 9);
            //统计信息
            XmlNode tjxxElement = element.SelectSingleNode("/Zbgyzxs/tjxx");
            decimal fal = 0, zbFal = 0;
            // The tjxx node must exist, because SelectSingleNode returns null otherwise and
            // reading OuterXml then throws. If the resulting DataSet has no tables, no rows are
            // written and a header-only table is still added.
            DataSet tjxx = PDFCommon.ConvertXMLToDataSet(element.SelectSingleNode("/Zbgyzxs/tjxx").OuterXml);
            XmlNodeList subNodeList = element.SelectNodes("/Zbgyzxs/zbfx");
            XmlNodeList rcjhzlst = element.SelectNodes("/Zbgyzxs/clbh");
            if (tjxx.Tables.Count != 0)
            {
                DataView view = tjxx.Tables[0].DefaultView;
                // Row numbers run from 1 and advance in both branches, independent of the item's
                // own bm.
                int index = 1;
                foreach (XmlNode subNode in subNodeList)
                {
                    XmlElement subElement = (XmlElement)subNode;
                    // Each zbfx item is matched by its bm against the zbfxbm of the clbh nodes.
                    XmlNode zbfxNode = FindDetailNode(subElement.GetAttribute("bm"), rcjhzlst);
                    XmlNode datasNode = zbfxNode == null ? null : zbfxNode.SelectSingleNode("datas");
                    // When no detail record matches, or the matched one has no datas, the row is
                    // still written at full width. There are four lead cells, eleven blanks and the
                    // total, which repeats xj.
                    if (datasNode == null)//找不到空值填
                    {
                        pdfGenerate.AddToCell2(index.ToString());
                        pdfGenerate.AddToCell2_Left(subElement.GetAttribute("mc"), 1, 1);
                        pdfGenerate.AddToCell2_Left(subElement.GetAttribute("dw"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute("xj")), 1, 1);

                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");

                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(subElement.GetAttribute("xj")), 1, 1);

                        index++;
                        continue;
                    }
                    //找到了，开始填
                    XmlElement zbfxElement = (XmlElement)zbfxNode;
                    pdfGenerate.AddToCell2(index.ToString());
                    pdfGenerate.AddToCell2_Left(subElement.GetAttribute("mc"), 1, 1);
                    pdfGenerate.AddToCell2_Left(subElement.GetAttribute("dw"), 1, 1);


                    decimal sqhj = 0;
                    //主材
                    decimal zc = 0;
                    //辅材
                    decimal fc = 0;

                    decimal jhepl = 0;
                    decimal dqyrdrgf = 0;
                    decimal hjyrdrgf = 0;
                    decimal dqylglf = 0;
                    decimal hjylglf = 0;
                    decimal dqylx = 0;
                    decimal hjbcf = 0;

                    decimal jhgrgf = 0;
                    decimal jhaf = 0;

                    decimal cs = 0;
                    decimal awsgf = 0;
                    decimal lsss = 0;
                    decimal hybcf = 0;
                    decimal ecbyf = 0;


                    // An empty xj counts as 0; any other non-numeric text makes Convert.ToDecimal
                    // throw FormatException.
                    sqhj = Convert.ToDecimal(subElement.GetAttribute("xj") == "" ? "0" : subElement.GetAttribute("xj"));


                    // fal is declared outside the loop, so it is reset for each row; if no entry
                    // passes the mxList check it stays 0.
                    fal = 0;
                    // Each child of datas must be an element because it is cast. Entries whose
                    // rcjhzbm is not a key of mxList are skipped. For the rest, bzcll acts as a
                    // quantity multiplied by the detail's xj price.
                    foreach (XmlNode node in datasNode.ChildNodes)
                    {
                        XmlElement ele = (XmlElement)node;
                        if (!mxList.ContainsKey(ele.GetAttribute("rcjhzbm")))
                        {
                            continue;
                        }
                        XmlElement rcjhzMxEle = (XmlElement)mxList[ele.GetAttribute("rcjhzbm")];
                        string rcjhzName = rcjhzMxEle.GetAttribute("mc");
                        string rcjhzDW = rcjhzMxEle.GetAttribute("dw");
                        decimal bzcllProp = Convert.ToDecimal(ele.GetAttribute("bzcll") == "" ? "0" : ele.GetAttribute("bzcll"));
                        string rcjhzMxJgText = rcjhzMxEle.GetAttribute("xj");
                        decimal rcjhzMxJg = Convert.ToDecimal(rcjhzMxJgText == "" ? "0" : rcjhzMxJgText);
                        string rcjhzBm = rcjhzMxEle.GetAttribute("zbfxbm");

                        // The category tests are independent ifs, so one entry can add to several
                        // totals; an entry with unit 工日 whose name contains 电工 feeds both jhgrgf
                        // and dqyrdrgf.
                        if (rcjhzBm.Contains("主材") || rcjhzName.Contains("绞刀头") || rcjhzName.Contains("个"))
                        {
                            zc = zc + bzcllProp * rcjhzMxJg;
                        }
                        if (rcjhzDW == "工日")
                        {
                            // Worked example: a 工日 entry with bzcll 16 and price 200 adds 16 / 8 =
                            // 2 to jhepl and 3200 to jhgrgf, while a 台班 entry adds its bzcll to
                            // jhepl unchanged.
                            jhepl = jhepl + (bzcllProp / 8);
                            jhgrgf = jhgrgf + bzcllProp * rcjhzMxJg;
                            jhaf = jhaf + jhepl;
                        }
                        if (rcjhzDW == "台班")
                        {
                            jhepl = jhepl + bzcllProp;
                            jhgrgf = jhgrgf + bzcllProp * rcjhzMxJg;
                            jhaf = jhaf + bzcllProp;
                        }
                        if (rcjhzBm.Contains("普工") || rcjhzName.Contains("绞刀操作人员"))
                        {
                            fc = fc + bzcllProp * rcjhzMxJg;
                        }
                        if (rcjhzBm.Contains("镇(街道)人工单价") || rcjhzName.Contains("电工"))
                        {
                            // cs, lsss, hybcf, ecbyf and awsgf are overwritten rather than summed,
                            // so each holds the bzcll of the last matching entry; they are printed
                            // unrounded.
                            cs = bzcllProp;
                            dqyrdrgf = dqyrdrgf + bzcllProp * rcjhzMxJg;
                        }
                        if (rcjhzBm.Contains("无照明工日的电工的工日单价") || rcjhzName.Contains("其他"))
                        {
                            lsss = bzcllProp;
                            hjyrdrgf = hjyrdrgf + bzcllProp * rcjhzMxJg;
                        }
                        if (rcjhzBm.Contains("镇(街道)农村劳动力人工费") || rcjhzName.Contains("操作人员"))
                        {
                            hybcf = bzcllProp;
                            dqylglf = dqylglf + bzcllProp * rcjhzMxJg;
                        }
                        if (rcjhzBm.Contains("无照明工日的农村劳动力的工日单价") || rcjhzName.Contains("每套600套"))
                        {
                            ecbyf = bzcllProp;
                            hjylglf = hjylglf + bzcllProp * rcjhzMxJg;
                        }
                        if (rcjhzBm.Contains("镇(街道)社会保障费") || rcjhzName.Contains("非车载台管理费"))
                        {
                            awsgf = bzcllProp;
                            dqylx = dqylx + bzcllProp * rcjhzMxJg;
                        }
                        if (rcjhzBm.Contains("架体工程量系数调整（2022年3月15日钢管、扣件上调5%）") || rcjhzName.Contains("架体工程量系数调整（(管、扣件上调8%)") || rcjhzName.Contains("利润调整"))
                        {
                            hjbcf = hjbcf + bzcllProp * rcjhzMxJg;
                        }
                        // Recomputed after every entry from the running totals, so after the loop
                        // it equals the sum of the seven totals; hjbcf is kept out here and added
                        // separately below.
                        fal = jhgrgf + zc + fc + dqyrdrgf + hjyrdrgf + dqylglf + hjylglf;
                    }
                    // Example: sqhj 1000, fal 3200 and hjbcf 50 give zbFal 4250.
                    zbFal = fal + sqhj + hjbcf;
                    // Thirteen cells follow the three lead cells to fill all sixteen columns: sqhj
                    // under 税前金额, ten cells under the nested header ending with fal, a blank for
                    // 备注, and zbFal as the total.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(sqhj.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zc, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fc, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jhepl, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(awsgf.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cs.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lsss.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(hybcf.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ecbyf.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fal, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zbFal, 2).ToString()), 1, 1);
                    index++;

                }
            }
            // Added after the loop so all rows are in place; the section then ends with a page
            // break, as in WriteFbrCl.
            pdfGenerate.AddInSection(zbqdTable, subSect);
            pdfGenerate.NewSectionPage(subSect);
        }


    }
}
