/*
 * Builds one PDF chapter of cost-analysis tables from cached XML, filling a 12-column grid one
 * cell at a time through the generator's AddToCell2 helpers. WriteGclSection loads a lookup data
 * set and gathers item nodes from two cached trees with CollectItems. It then calls WriteItem for
 * each item, which writes, in order, the item header, column headings, one row per result child,
 * the subtotal, investment, unit price and reference-table rows. Two static fields carry values
 * between these writers, so WriteItemHeader must run before WriteResourceRow and
 * WriteUnitPriceRow.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;


namespace PdfReports3
{
    /// <summary>
    /// Every member is static, so the two fields below persist between calls and are shared by all
    /// callers of the type.
    /// </summary>
    public class GclReportWriter2
    {
          #region 施工临时用水及临时用电工程
        //施工临时用水及临时用电工程
        #region 施工临时用水及临时用电工程 数量
        private static decimal itemQuantity; //工程量
        /// <summary>
        /// Filled from the item's Xmmc attribute in WriteItem and printed later in the same item by
        /// WriteUnitPriceRow.
        /// </summary>
        private static string itemPriceText = string.Empty; //单价合价
        #endregion 施工临时用水及临时用电工程 数量

       
        /// <summary>
        /// Writes the item's header row; the span widths add up to 12 only when the element is
        /// gclQdzyclsz or gclQdrgzl, since for any other name the name cell is skipped.
        /// </summary>
        private static void WriteItemHeader(XmlElement itemElement, Alvorio.ZTB.Core.PDFGenerate pdfGe) {           
            pdfGe.AddToCell2("子目号", 1, 2);
            if (itemElement.LocalName == "gclQdzyclsz") {
                pdfGe.AddToCell2(itemElement.GetAttribute("Mch"), 1, 2);
            } else if (itemElement.LocalName == "gclQdrgzl") {
                pdfGe.AddToCell2(itemElement.GetAttribute("Mch"), 1, 2);
            }                  
            pdfGe.AddToCell2("单位", 1, 2);
            pdfGe.AddToCell2(itemElement.GetAttribute("Gjz_dw"), 1, 2);
            pdfGe.AddToCell2("合价");
            pdfGe.AddToCell2(itemElement.GetAttribute("Gjz_je"));//在合价上添加金额
            pdfGe.AddToCell2("工程量");
            //itemQuantity 工程量
            itemQuantity = Convert.ToDecimal((itemElement.GetAttribute("Bfgcl_Num") == "" ? "0" : itemElement.GetAttribute("Bfgcl_Num")));
            // The quantity cell shows the raw attribute text trimmed by TrimDouble, not the parsed
            // decimal held in itemQuantity.
            pdfGe.AddToCell2(PDFGenerate.TrimDouble(itemElement.GetAttribute("Bfgcl_Num")));
        }
        


        //打印表头
        private static void WriteColumnHeader(Alvorio.ZTB.Core.PDFGenerate pdfGe) {
            // The four cells given (2, 1) plus the two given (1, 4) cover 12 columns, and the
            // eight single cells that follow fill the second heading row beneath the two groups of
            // four.
            pdfGe.AddToCell2("名称及规格型号", 2, 1);
            pdfGe.AddToCell2("工时", 2, 1);
            pdfGe.AddToCell2("单价(元)", 2, 1);
            pdfGe.AddToCell2("合价(元)", 2, 1);
            pdfGe.AddToCell2("核算定额", 1, 4);
            pdfGe.AddToCell2("控制单价", 1, 4);
            pdfGe.AddToCell2("消耗量");
            pdfGe.AddToCell2("核算定额");
            pdfGe.AddToCell2("系数");
            pdfGe.AddToCell2("材料价格（元）");
            pdfGe.AddToCell2("消耗量");
            pdfGe.AddToCell2("核算定额");
            pdfGe.AddToCell2("系数");
            pdfGe.AddToCell2("材料价格（元）");
        }



        //resultElement 子目xml对象
        //costElement 子目费用xml对象
        //pdfGe pdfwriter
        private static void WriteResourceRow(XmlElement resultElement, XmlElement costElement, Alvorio.ZTB.Core.PDFGenerate pdfGe) {
            // Writes one row of 12 cells: name, unit, amount, unit usage, four cost components,
            // then the same four multiplied by unit usage.
            pdfGe.AddToCell2(resultElement.GetAttribute("Mch"));
            pdfGe.AddToCell2_Left(resultElement.GetAttribute("Gjz_dw"), 1, 1);
            pdfGe.AddToCell2(resultElement.GetAttribute("Gjz_je"));
            //unitUsage 单位用量
            decimal unitUsage = 0M;
            //resultQuantity 本次实际工程量
            decimal resultQuantity = Convert.ToDecimal((resultElement.GetAttribute("Bfgcl_Num") == "" ? "0" : resultElement.GetAttribute("Bfgcl_Num")));
            // A zero item quantity leaves unitUsage at 0, which also zeroes the four scaled cells
            // at the end of the row.
            if (itemQuantity != 0M) {
                unitUsage = resultQuantity / itemQuantity;
            }
            // Example: result quantity 50 over item quantity 200 gives 0.25, while 1 over 3 shows
            // as 0.333; the scaled cells below use the unrounded value.
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.TrimDouble(System.Math.Round(unitUsage, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            decimal clf;
            decimal qtf;
            decimal zjf;
            decimal jjf;
            decimal glf;
            decimal managementFee;
            decimal qyf;


            clf = Convert.ToDecimal(costElement.GetAttribute("Clf") == "" ? "0" : costElement.GetAttribute("Clf"));
            qtf = Convert.ToDecimal(costElement.GetAttribute("Qtf") == "" ? "0" : costElement.GetAttribute("Qtf"));
            zjf = Convert.ToDecimal(costElement.GetAttribute("Zjf") == "" ? "0" : costElement.GetAttribute("Zjf"));
            jjf = Convert.ToDecimal(costElement.GetAttribute("Jjf") == "" ? "0" : costElement.GetAttribute("Jjf"));
            glf = Convert.ToDecimal(costElement.GetAttribute("Glf") == "" ? "0" : costElement.GetAttribute("Glf"));
            qyf = Convert.ToDecimal(costElement.GetAttribute("Qyf") == "" ? "0" : costElement.GetAttribute("Qyf"));
            // The management-fee cell combines Jjf and Glf; the scaled version below multiplies
            // each by unitUsage before adding.
            managementFee = jjf + glf;
           

            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(clf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Qyf is subtracted from Qtf here and in the scaled cell, so this column shows Qtf net
            // of Qyf.
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(qtf - qyf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zjf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(managementFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Example: Clf 80 with unitUsage 0.25 prints 20.00 after rounding to two places,
            // midpoint away from zero.
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(clf * unitUsage, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round((qtf - qyf) * unitUsage, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(zjf * unitUsage, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jjf * unitUsage + glf * unitUsage, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        //pdfGe pdfwriter
        //costElement 费用xml对象
        private static void WriteSubtotalRow(Alvorio.ZTB.Core.PDFGenerate pdfGe, XmlElement costElement) {
            // Only Jjf and Glf are parsed, since they must be added; the other three amounts go to
            // ConvertJE as raw attribute text.
            decimal jjf = Convert.ToDecimal((costElement.GetAttribute("Jjf") == "" ? "0" : costElement.GetAttribute("Jjf")));
            decimal glf = Convert.ToDecimal((costElement.GetAttribute("Glf") == "" ? "0" : costElement.GetAttribute("Glf")));
            // Span widths 2 and 6 plus four single cells make one full 12-column row.
            pdfGe.AddToCell2("设计单价", 1, 2);
            pdfGe.AddToCell2("管理费及利润", 1, 6);
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(costElement.GetAttribute("Clf")), 1, 1);
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(costElement.GetAttribute("Qtf")), 1, 1);
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(costElement.GetAttribute("Zjf")), 1, 1);
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jjf + glf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


        }

        private static void WriteInvestmentRow(XmlNode itemNode, XmlElement costElement, DataView dvsData, Alvorio.ZTB.Core.PDFGenerate pdfGe) {
            decimal clf = Convert.ToDecimal((costElement.GetAttribute("Clf") == "" ? "0" : costElement.GetAttribute("Clf")));
            // The divisor attribute name comes from the string lookup; a missing or empty
            // attribute leaves the ratio at 0 instead of dividing by zero.
            decimal divisor = Convert.ToDecimal((costElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(11598)) == "" ? "0" : costElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(11598))));
            decimal ratio = 0M;
            if (divisor != 0M) {
                // Example: Clf 300 over a divisor of 1200 gives 0.25, printed as 0.25 followed by
                // the looked-up suffix text.
                ratio = clf / divisor;
            }
            pdfGe.AddToCell2(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()) + StringResources.StringLookup.FgcKMb7oDK(5874), 1, 2);
            pdfGe.AddToCell2("投资小计", 1, 6);
            // Spans 2, 6 and 4 complete the 12-column row with the Qyf amount.
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(costElement.GetAttribute("Qyf")), 1, 4);

        }
        //itemPriceText 单价合价
        private static void WriteUnitPriceRow(Alvorio.ZTB.Core.PDFGenerate pdfGenerate) {
            pdfGenerate.AddToCell2("单价合价", 1, 8);
            // Prints the value stored in itemPriceText by WriteItem; its 8 and 4 spans fill the
            // row.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itemPriceText), 1, 4);
        }

        //itemNode
        //costElement
        //dvsData
        //pdfGe
        //globalCache
        private static void WriteReferenceTable(XmlNode itemNode, XmlElement costElement, DataView dvsData, Alvorio.ZTB.Core.PDFGenerate pdfGe, PdfWriterDialog.GlobalCache globalCache) {
            // Starts at 2 for the heading row and the total row; each result with a matching data
            // row adds one, so the label cell spans the whole table height.
            int rowCount = 2;            
            XmlNodeList resultNodes = itemNode.SelectNodes("gclDjFxcsbResult");
            if (resultNodes.Count > 0) {
                foreach (XmlNode xmlNode in resultNodes) {
                    XmlElement element = (XmlElement)xmlNode;
                    string resId = element.GetAttribute("ResID");
                    // Single quotes are doubled to escape the id inside the DataTable filter
                    // expression; the second loop repeats this exact filter so the row count
                    // matches the rows actually written.
                    DataRow[] rows = dvsData.Table.Select("id = '" + resId.Replace("'", "''") + "' and enumtype = '" + "1" + "'");
                    if (rows.Length != 0)
                        ++rowCount;
                }
            }
            // This label occupies the first column for all rowCount rows, which is why each row
            // below supplies only 11 columns.
            pdfGe.AddToCell2("实际消耗人材机参考表", rowCount, 1);
            pdfGe.AddToCell2("名称", 1, 5);
            pdfGe.AddToCell2("单位");
            pdfGe.AddToCell2("数量");
            pdfGe.AddToCell2("参考单价(元)");
            pdfGe.AddToCell2("参考投资(元)");
            pdfGe.AddToCell2("合价(元)");
            pdfGe.AddToCell2("占总投资(%)");
            foreach (XmlNode resultNode in resultNodes) {
                XmlElement element = (XmlElement)resultNode;
                decimal quantity;
                decimal referencePrice;
                quantity = 0M;
                referencePrice = 0M;
                string attribute = element.GetAttribute("ResID");
                DataRow[] rows = dvsData.Table.Select("id = '" + attribute.Replace("'", "''") + "' and enumtype = '" + "1" + "'");
                // Results without a matching data row produce no cells, consistent with the row
                // count above.
                if (rows.Length != 0) {
                    pdfGe.AddToCell2_Left(rows[0]["zmbm"].ToString() + rows[0]["gcmc"].ToString(), 1, 5);
                    pdfGe.AddToCell2(rows[0]["unit"].ToString());
                    quantity = Convert.ToDecimal(element.GetAttribute("Num") == "" ? "0" : element.GetAttribute("Num"));
                    pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.TrimDouble(element.GetAttribute("Num")), 1, 1);
                    referencePrice = Convert.ToDecimal(rows[0]["referenceprice"].ToString() == "" ? "0" : rows[0]["referenceprice"].ToString());
                    // The compare is case-insensitive through ToLower; a clf row fills the two
                    // reference columns, any other class fills the two last columns, leaving the
                    // other pair blank.
                    if (rows[0]["classinitials"].ToString().ToLower() == "clf") {//材料
                        pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(referencePrice.ToString()), 1, 1);//参考单价
                        // Example: reference price 12.5 and Num 4 give 50.00.
                        pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(referencePrice * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//参考投资
                        pdfGe.AddToCell2_Right("", 1, 1);
                        pdfGe.AddToCell2_Right("", 1, 1);
                    } else {//其它
                        pdfGe.AddToCell2_Right("", 1, 1);
                        pdfGe.AddToCell2_Right("", 1, 1);
                        pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(referencePrice.ToString()), 1, 1);
                        pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(referencePrice * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
            }

            decimal totalAmount;
            decimal deduction;
          

            totalAmount = Convert.ToDecimal(costElement.GetAttribute("Zjtz") == "" ? "0" : costElement.GetAttribute("Zjtz"));
            deduction = Convert.ToDecimal(costElement.GetAttribute("Jjf") == "" ? "0" : costElement.GetAttribute("Jjf"));
            pdfGe.AddToCell2("参考资金总计(元)", 1, 7);
            pdfGe.AddToCell2("100");
            // The total row shows Zjtz minus Jjf, for example 1000 minus 150 prints 850.00, with
            // fixed 100 cells in the percentage positions.
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalAmount-deduction, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGe.AddToCell2("100");
            pdfGe.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(costElement.GetAttribute("Zjtz")), 1, 1);
            
        }

        /// <summary>
        /// Writes the full block for one item node; returns true on every path, and the caller
        /// ignores the result.
        /// </summary>
        private static bool WriteItem(XmlNode xmlRoot, DataView dvsData, Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
           
            // Cleared first so a stale quantity from the previous item cannot leak into this one's
            // unit usage.
            itemQuantity = 0; //工程量

            // Body cells use 9-point text; WriteGclSection sets the title to 18 point and back to
            // 9.
            pdfGenerate.SetFont("_simsun", 9f);
            //1.初始化xml节点对象
            XmlNode childNode;
            //根节点
            XmlElement headElement = (XmlElement)xmlRoot;
            // The cost child is found by a name from the string lookup and is shared by the
            // subtotal, investment and reference-table rows.
            XmlNode costNode = headElement.SelectSingleNode(StringResources.StringLookup.FgcKMb7oDK(11864));
            XmlElement costElement = (XmlElement)costNode;
            WriteItemHeader(headElement, pdfGenerate);
            // Assigned after the header and before WriteUnitPriceRow reads it.
            itemPriceText = headElement.GetAttribute("Xmmc");

            // A full-width row (span 12) precedes the column headings.
            pdfGenerate.AddToCell2("工作内容 ", 1, 12);
         
            WriteColumnHeader(pdfGenerate);
            // Both branches select gclQdResults children and write them the same way; other
            // element names get no resource rows but still get the rows after this block.
            if (xmlRoot.LocalName == "gclQdzyclsz")//主材
            {
                //子节点
                childNode = xmlRoot.SelectSingleNode("gclQdResults");
                if (childNode != null) {
                    foreach (XmlNode xmlZyclszChildNode in xmlRoot.SelectNodes("gclQdResults")) {
                        XmlElement xmtZyclszElement = (XmlElement)xmlZyclszChildNode;
                        // Each result's own cost child supplies its row amounts; a result without
                        // one would make WriteResourceRow fail on the null element.
                        XmlElement xmlZyclszCostElement = (XmlElement)xmlZyclszChildNode.SelectSingleNode(StringResources.StringLookup.FgcKMb7oDK(11864));
                        WriteResourceRow(xmtZyclszElement, xmlZyclszCostElement, pdfGenerate);
                    }
                }
            }
            else if (xmlRoot.LocalName == "gclQdrgzl")
            {
                //子节点
                childNode = xmlRoot.SelectSingleNode("gclQdResults");
                if (childNode != null) {
                    foreach (XmlNode xmlRgclChildNode in xmlRoot.SelectNodes("gclQdResults")) {
                        XmlElement xmlRgclElement = (XmlElement)xmlRgclChildNode;
                        XmlElement xmlRgclCostElement = (XmlElement)xmlRgclChildNode.SelectSingleNode(StringResources.StringLookup.FgcKMb7oDK(11864));
                        WriteResourceRow(xmlRgclElement, xmlRgclCostElement, pdfGenerate);
                    }
                }
            }
          

            // The order of these four calls fixes the row order inside the item's block.
            WriteSubtotalRow(pdfGenerate, costElement);//小计
            
            WriteInvestmentRow(xmlRoot, costElement, dvsData, pdfGenerate);//投资

            WriteUnitPriceRow(pdfGenerate);//单价合价
            WriteReferenceTable(xmlRoot, costElement, dvsData, pdfGenerate, globalCache);
            return true;
        }

        /// <summary>
        /// 写入施工临时用水及临时用电工程章节
        /// </summary>
        /// <param name="pdfGenerate">pdfwriter</param>
        /// <param name="globalCache">PdfWriterDialog.GlobalCache</param>
        public static void WriteGclSection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section;
            // The generator's chapter counter comes from globalCache.chap.
            section = pdfGenerate.CreateSection("施工临时用水及临时用电工程", 1, globalCache.chap);
            pdfGenerate.SetFont("_simsun", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "施工临时用水及临时用电工程"), section);
            pdfGenerate.SetFont("_simsun", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程名称:" + globalCache.strDwgcMC + "  金额单位：元"), section);
            // Twelve equal widths give the same 12 columns that every row writer assumes.
            float[] arrWidths = new float[12] {2f,2f,2f,2f,2f, 2f,2f,2f,2f, 2f,2f, 2f};
            iTextSharp.text.pdf.PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(12, arrWidths);
            // The lookup rows for every item come from this cached node's outer XML; when it
            // yields no tables, nothing is written except the title, header paragraph and empty
            // table.
            DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.ReadNode("Sgljysjyjydgjdd").OuterXml);
            if (dataSet.Tables.Count != 0) {
                DataView dataView1 = dataSet.Tables[0].DefaultView;
                ArrayList arrayList1 = new ArrayList();
                XmlNode xmlNode1 = globalCache.ReadNode("ztbbcggz");
                CollectItems(arrayList1, xmlNode1);
                foreach (XmlNode item in arrayList1) {
                    WriteItem(item, dataView1, pdfGenerate, globalCache);
                    // A borderless empty full-width cell separates consecutive item blocks.
                    pdfGenerate.AddToCell2_NoBoard("", 1, 12);
                }
                XmlNode xmlNode2 = globalCache.ReadNode("gclfbfxmxqd");
                arrayList1 = new ArrayList();
                CollectItems(arrayList1, xmlNode2);
                foreach (XmlNode item in arrayList1) {
                    XmlElement rootElement = (XmlElement)item;
                    decimal num = Convert.ToDecimal((rootElement.GetAttribute("Bfgcl_Num") == "" ? "0" : rootElement.GetAttribute("Bfgcl_Num")));
                    // Items from the second tree are written only when their Bfgcl_Num parses to a
                    // non-zero value; the first tree's items are always written.
                    if (!(num == 0M)) {
                        WriteItem(item, dataView1, pdfGenerate, globalCache);
                        pdfGenerate.AddToCell2_NoBoard("", 1, 12);
                    }
                }

            }
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion 施工临时用水及临时用电工程
              
      
        /// <summary>
        /// Walks children depth-first in document order, descending only through FbFbFxStr
        /// containers and adding each gclQdzyclsz child; all other nodes and their subtrees are
        /// skipped.
        /// </summary>
        private static void CollectItems(ArrayList ar, XmlNode node) {
            foreach (XmlNode childNode1 in node.ChildNodes) {
                if (childNode1.LocalName == "FbFbFxStr") {
                    CollectItems(ar, childNode1);
                } else if (childNode1.LocalName == "gclQdzyclsz") {
                    ar.Add(childNode1);
                }
            }
        }
    }
}
