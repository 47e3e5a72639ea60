/*
 * Builds one PDF section that lists a bill of quantities from an XML document: a title block, then
 * a 13-column table with a two-level header and two numbered groups of rows taken from the
 * children of the first 区段 whose ID is '1'. For each qualifying child, WritePbzc walks the items
 * two levels below it, and CollectUnitPrices looks up each item's 子目 and stores at most one price
 * in the shared static unitPrices dictionary, keyed by that sub-item's ID. WritePbzc sorts that
 * price into cost columns by the words in the key, sums or overwrites the running values, and
 * writes one row per child through AddItemRow. CreateHeaderTable runs before any row is added, and
 * the table is placed in the section only after all rows are written.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml;

namespace Reports.Tables
{
    public class ChapterPdfWriter
    {
        static Dictionary<String, XmlNode> unitPriceNodes = new Dictionary<String, XmlNode>();//快速分类综合单价

        /// <summary>
        /// Static, so every call shares it; CollectUnitPrices adds to it and returns it, and
        /// WritePbzc clears it before each item, so while a row is built it holds at most one
        /// entry: a sub-item ID mapped to that item's unit price text.
        /// </summary>
        static Dictionary<string, string> unitPrices = new Dictionary<string, string>();//记录综合单价分类

        /// <summary>
        /// 格式表头信息
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o, GlobalCache s) {

            o.SetFont(@"方正仿宋_GB2312", 10, 1);
            // Relative widths for thirteen columns, the second one five shares wide; AddItemRow
            // and AddBlankRow each write exactly thirteen cells to match.
            float[] widths = new float[] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tableCGXM = o.CreatePDFTable(13, widths);
            // iTextSharp repeats this first row at the top of each page the table runs onto.
            tableCGXM.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("工程内容");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");
            o.AddToCell2("综合单价");
            o.AddToCell2("合价");

            // The widths array is reused for a separate five-column table, which is nested into
            // one header cell of the outer table to give the unit price its breakdown heading.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f };

            PdfPTable tableZHDJ = o.CreatePDFTable(widths);
            tableZHDJ.AddCell(o.CreateCell2("综合单价", 1, 5));
            tableZHDJ.AddCell(o.CreateCell2("人工费"));
            tableZHDJ.AddCell(o.CreateCell2("材料费"));
            tableZHDJ.AddCell(o.CreateCell2("设备费"));
            tableZHDJ.AddCell(o.CreateCell2("施工机具使用费"));
            tableZHDJ.AddCell(o.CreateCell2("其他"));

            // The six labels before, this nested table and the two labels after form the header
            // row that the rows below line up under.
            o.AddToCell2(tableZHDJ, 1, 5);
            o.AddToCell2("人工费无法区分");
            o.AddToCell2("");
            return tableCGXM;
        }
        /// <summary>
        /// 格式每行内容
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="x"></param>
        /// <param name="prefix"></param>
        /// <param name="rate"></param>
        /// <param name="laborCost"></param>
        /// <param name="materialCost"></param>
        /// <param name="equipmentCost"></param>
        /// <param name="machineCost"></param>
        /// <param name="otherCost"></param>
        /// <param name="rowIndex"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddItemRow(PDFGenerate o, GlobalCache s, XmlElement x, string prefix, string rate, string laborCost, string materialCost, string equipmentCost, string machineCost, string otherCost, int rowIndex) {
            // Writes thirteen cells, one per column, so each call fills exactly one row; adding or
            // dropping a cell here would shift every later row.
            o.SetFont(@"方正仿宋_GB2312", 10);
            o.AddToCell2(rowIndex.ToString());
            o.AddToCell2_Left(GetAttrib(x, "ID"), 1, 1);
            o.AddToCell2_Right(GetAttrib(x, "DW"), 1, 1);
            // The caller's prefix goes into the fourth column and the node's HSHJ into the fifth;
            // WritePbzc passes the text left over from a labor-cost sub-item key.
            o.AddToCell2_Right(prefix, 1, 1);
            o.AddToCell2_Right(GetAttrib(x, "HSHJ"), 1, 1);
            o.AddToCell2_Right(rate, 1, 1);
            o.AddToCell2_Right(laborCost, 1, 1);
            o.AddToCell2_Right(materialCost, 1, 1);
            o.AddToCell2_Right(equipmentCost, 1, 1);
            o.AddToCell2_Right(machineCost, 1, 1);
            // Only the last two money values go through PDFGenerate.ConvertJE; the four cost
            // breakdowns are written as WritePbzc built them.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(otherCost), 1, 1);
            // A missing GCKYE comes back from GetAttrib as an empty string and is replaced by "0"
            // before formatting.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(GetAttrib(x, "GCKYE") == "" ? "0" : GetAttrib(x, "GCKYE")), 1, 1);
            o.AddToCell2_Left(GetAttrib(x, "GZNR"), 1, 1);
        }
        /// <summary>
        /// 格式每行空白项
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="title"></param>
        /// <param name="number"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddBlankRow(PDFGenerate o, GlobalCache s, string title, string number) {
            o.SetFont(@"方正仿宋_GB2312", 10);
            // The number and a left-aligned title are followed by eleven empty cells, which fills
            // one whole row so later rows stay aligned; WritePbzc uses it for its group headings
            // with an empty number.
            o.AddToCell2(number);
            o.AddToCell2_Left(title, 1, 1);
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
            o.AddToCell2("");
        }
        /// <summary>
        /// 格式化判断字符是否为空字符
        /// </summary>
        /// <param name="str">判断字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ChangeValue(string str) {
            // Only the exact text "0" becomes empty; "0.00", null and every other value come back
            // unchanged.
            if (str == "0")
                return "";
            else
                return str;
        }
        /// <summary>
        /// 返回节点属性
        /// </summary>
        /// <param name="element">XMLNode节点</param>
        /// <param name="AttribName">属性名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAttrib(XmlElement element, string AttribName) {
            // An absent attribute yields an empty string instead of null, which callers rely on
            // when they compare with "" or call Contains; a null element still throws.
            if (element.Attributes[AttribName] == null)
                return "";
            else
                return element.GetAttribute(AttribName);
        }
        /// <summary>
        /// 格式子单位
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="x"></param>
        /// <param name="colSpan"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddUnitRow(PDFGenerate o, GlobalCache s, XmlElement x, int colSpan) {
            o.SetFont(@"方正仿宋_GB2312", 11, 1);
            // A missing ID attribute gives an empty cell, because XmlElement.GetAttribute returns
            // an empty string in that case.
            o.AddToCell2(x.GetAttribute("ID"), colSpan, 2, 1, 1, 0, 1);
        }
        /// <summary>
        /// 复核子单位  类型相同
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="itemId"></param>
        /// <param name="itemNode"></param>
        /// <param name="root"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<string, string> CollectUnitPrices(PDFGenerate o, GlobalCache s, string itemId, XmlNode itemNode, XmlElement root) {
            // The leading // makes XPath search the whole document, not only below root, and
            // SelectSingleNode keeps the first 子目 whose ID equals itemId.
            XmlNode subItem = root.SelectSingleNode("//子目[@ID='" + itemId + "']");
            // No entry is added when no sub-item matches; WritePbzc ignores the return value, so
            // such an item leaves the just-cleared dictionary empty and adds nothing to the row.
            if (subItem == null)
                return null;

            // The price comes from the item passed in, while the unit flag comes from the matched
            // sub-item; both attributes are read without a null check, so each must exist.
            string unitPrice = itemNode.Attributes.GetNamedItem("ZHDJ").Value;
            // When ZHDJ_SBDW is "t" in any letter case, the price is scaled by 1000. For example,
            // "12.5" becomes "12500.0" because the decimal product keeps the scale of 12.5. A
            // non-numeric ZHDJ throws a FormatException here.
            if (subItem.Attributes["ZHDJ_SBDW"].Value.ToLower() == "t") {
                unitPrice = (Convert.ToDecimal(unitPrice) * new decimal(1000)).ToString();
            }
            // The key is the sub-item's ID, which equals the itemId the XPath matched; an ID
            // already present keeps its first price.
            if (!unitPrices.ContainsKey(subItem.Attributes.GetNamedItem("ID").Value))
                unitPrices.Add(subItem.Attributes.GetNamedItem("ID").Value, unitPrice);
            return unitPrices;

        }


        #region 数据处理
        /// <summary>
        /// 单位工程
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="element"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritePbzc(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element) {

            Section section = pdfGenerate.CreateSection("评标（工程量清单/分部分项）", 1, globalCache.chap);

            pdfGenerate.SetFont(@"方正仿宋_GB2312", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标（工程量清单/分部分项）"), section);
            pdfGenerate.SetFont(@"方正仿宋_GB2312", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\r\n"), section);
            // Both lines read unit fields from globalCache, so these must be filled before this
            // call.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\r\n"), section);


            // The header table is created before any row so that every row added below falls under
            // its header; it stays outside the section until all rows are in.
            PdfPTable tableCGXM = CreateHeaderTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(@"方正仿宋_GB2312", 9);
            // If the document has no 区段 with ID '1', nodeParent1 is null and the loop below
            // throws.
            XmlNode nodeParent1 = element.SelectSingleNode("//区段[@ID='1']");
            // These accumulators hold one child node's values and are reset after its row is
            // written.
            string itemPrefix = "";
            string laborCost = "";//人工费
            string materialCost = "";//材料费
            string equipmentCost = "";//设备费
            string machineCost = "";//施工机具使用费
            string otherCost = "";//其他

            AddBlankRow(pdfGenerate, globalCache, "一、单项工程", "");

            // Numbering counts only the children that pass the filter, starting at 1.
            int rowIndex = 1;//序号
            foreach (XmlNode unitNode in nodeParent1.ChildNodes) {
                // Qualifying children have XMLB 100 or 200 and DXGC_BS "t"; each child is cast to
                // XmlElement without a check, so every child of the 区段 has to be an element.
                if ((((XmlElement)unitNode).GetAttribute("XMLB") == "100" || ((XmlElement)unitNode).GetAttribute("XMLB") == "200") && ((XmlElement)unitNode).GetAttribute("DXGC_BS") == "t") {
                    foreach (XmlNode groupNode in unitNode.ChildNodes) {
                        // Items sit two levels below the child node, and each must carry a ZMID
                        // attribute naming the 子目 to look up.
                        foreach (XmlNode itemNode in groupNode.ChildNodes) {
                            // Clearing first leaves only this item's price in the dictionary after
                            // the call, so the loop below sees one key or none.
                            unitPrices.Clear();
                            CollectUnitPrices(pdfGenerate, globalCache, itemNode.Attributes.GetNamedItem("ZMID").Value, itemNode, element);
                            foreach (string key in unitPrices.Keys) {
                                // The buckets are tested in this order, so a key containing both
                                // 人工费 and 材料费 counts only as labor. Labor, machine and other take
                                // the last matching item's price, while material and equipment add
                                // up across all items of the child node.
                                if (key.Contains("人工费")) {
                                    laborCost = unitPrices[key];
                                    // The labor key without the word 人工费 becomes the text shown in
                                    // this row's fourth column.
                                    itemPrefix = key.Replace("人工费", "");
                                } else if ((key.Contains("材料费")) || key.Contains("XIAO_ZC") || key.Contains("XIAO_BZ") || key.Contains("XIAO_SGFY") || key.Contains("XIAO_ZHFY")) {
                                    // An empty running total counts as zero, so items priced "10"
                                    // and "2.5" give "12.5"; a price that is not a number throws
                                    // here.
                                    materialCost = (Convert.ToDecimal(string.IsNullOrEmpty(materialCost) ? "0" : materialCost) + Convert.ToDecimal(unitPrices[key])).ToString();
                                } else if (key.Contains("设备费") || key.Contains("CLF_ZCY") || key.Contains("CLF_CHJT")) {
                                    equipmentCost = (Convert.ToDecimal(string.IsNullOrEmpty(equipmentCost) ? "0" : equipmentCost) + Convert.ToDecimal(unitPrices[key])).ToString();
                                } else if (key.Contains("施工机具使用费")) {
                                    machineCost = unitPrices[key];
                                } else if (key.Contains("其他")) {
                                    otherCost = unitPrices[key];
                                } else {
                                    continue;
                                }
                            }
                        }
                    }
                    // Holds the child node's ID text; a percentage for the sixth column is
                    // extracted from it.
                    string quantityText = GetAttrib((XmlElement)unitNode, "ID");
                    string matchText = "";
                    string rateText = "";
                    if (quantityText.Contains("/")) {
                        //提取数值
                        matchText = Regex.Match(quantityText, @"[^/*/][^/]*").ToString();
                        decimal rateValue;
                        // The first two characters are dropped before parsing, so a match of two
                        // characters or fewer, such as "X3", gives no rate; TryParse uses the
                        // current culture and leaves rateText empty on failure.
                        if (matchText.Length > 2 && decimal.TryParse(matchText.Substring(2), out rateValue)) {
                            // Parsing drops nothing from the text, so "AB12.50/x" is shown
                            // as "12.50%".
                            rateText = rateValue + "%";
                        }
                    }
                    AddItemRow(pdfGenerate, globalCache, (XmlElement)unitNode, itemPrefix, rateText, laborCost, materialCost, equipmentCost, machineCost, otherCost, rowIndex);
                    // Resetting keeps one child node's values and prefix out of the next row;
                    // without it, materialCost and equipmentCost would keep growing.
                    itemPrefix = "";
                    laborCost = "";
                    materialCost = "";
                    equipmentCost = "";
                    machineCost = "";
                    otherCost = "";
                    rateText = "";
                    rowIndex += 1;
                }
            }

            // The measure group repeats the same steps for children whose DXGC_BS is "200", with
            // numbering restarted at 1.
            AddBlankRow(pdfGenerate, globalCache, "二、措施项目", "");
            rowIndex = 1;
            foreach (XmlNode measureNode in nodeParent1.ChildNodes) {

                if ((((XmlElement)measureNode).GetAttribute("XMLB") == "100" || ((XmlElement)measureNode).GetAttribute("XMLB") == "200") && ((XmlElement)measureNode).GetAttribute("DXGC_BS") == "200") {
                    foreach (XmlNode groupNode in measureNode.ChildNodes) {
                        foreach (XmlNode itemNode in groupNode.ChildNodes) {
                            unitPrices.Clear();
                            CollectUnitPrices(pdfGenerate, globalCache, itemNode.Attributes.GetNamedItem("ZMID").Value, itemNode, element);
                            foreach (string key in unitPrices.Keys) {
                                // Unlike the first group, no prefix is taken from the key here, so
                                // itemPrefix stays empty for every measure row.
                                if (key.Contains("人工费")) {
                                    laborCost = unitPrices[key];
                                } else if ((key.Contains("材料费")) || key.Contains("XIAO_ZC") || key.Contains("XIAO_BZ") || key.Contains("XIAO_SGFY") || key.Contains("XIAO_ZHFY")) {
                                    materialCost = (Convert.ToDecimal(string.IsNullOrEmpty(materialCost) ? "0" : materialCost) + Convert.ToDecimal(unitPrices[key])).ToString();
                                } else if (key.Contains("设备费") || key.Contains("CLF_ZCY") || key.Contains("CLF_CHJT")) {
                                    equipmentCost = (Convert.ToDecimal(string.IsNullOrEmpty(equipmentCost) ? "0" : equipmentCost) + Convert.ToDecimal(unitPrices[key])).ToString();
                                } else if (key.Contains("施工机具使用费")) {
                                    machineCost = unitPrices[key];
                                } else if (key.Contains("其他")) {
                                    otherCost = unitPrices[key];
                                } else {
                                    continue;
                                }
                            }
                        }
                    }
                    string quantityText = GetAttrib((XmlElement)measureNode, "ID");
                    string matchText = "";
                    string rateText = "";
                    if (quantityText.Contains("/")) {
                        //提取数值
                        matchText = Regex.Match(quantityText, @"[^/*/][^/]*").ToString();
                        decimal rateValue;
                        if (matchText.Length > 2 && decimal.TryParse(matchText.Substring(2), out rateValue)) {
                            rateText = rateValue + "%";
                        }
                    }
                    AddItemRow(pdfGenerate, globalCache, (XmlElement)measureNode, itemPrefix, rateText, laborCost, materialCost, equipmentCost, machineCost, otherCost, rowIndex);
                    itemPrefix = "";
                    laborCost = "";
                    materialCost = "";
                    equipmentCost = "";
                    machineCost = "";
                    otherCost = "";
                    rateText = "";
                    rowIndex += 1;
                }
            }

            // The finished table is added only after both groups of rows are written, and then the
            // section is passed to NewSectionPage.
            pdfGenerate.AddInSection(tableCGXM, section);
            pdfGenerate.NewSectionPage(section);
        }

        #endregion
    }
}
