/*
 * Builds one PDF section holding a ten-column table of resource entries taken from the XML
 * document in globalCache.doc_temp. WriteRcjhz writes the title and the header line, then resets
 * the shared static List_Entity_Zycl and fills it in two passes. The first pass is
 * GetLstNodesRecursive, which walks the ExtractedItems tree; the second scans the
 * /root/Send/RCJExtractInfo/RCJInfo nodes. Both passes look up each RcjId in the resources table,
 * apply the same type and unit filter, and keep only the first entity per RcjId. The collected
 * entities are then written as table rows, followed by a total row, and the table is added to the
 * section before NewSectionPage is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Newtonsoft.Json;
using Alvorio.ZTB.Core;

namespace PdfReports2
{
    /// <summary>
    /// Works entirely through static members. The list of entities is shared between WriteRcjhz and
    /// GetLstNodesRecursive, so one report's entities stay in List_Entity_Zycl until the next
    /// WriteRcjhz call replaces it.
    /// </summary>
    public class MaterialReport
    {
        /// <summary>
        /// 人材机实体
        /// </summary>
        public class Entity_Zycl
        {
            /// <summary>
            /// RcjId is the de-duplication key: the first entity collected for a given id is kept,
            /// and later rows with the same id are skipped.
            /// </summary>
            private string _RcjId;

            /// <summary>
            /// 人材机ID
            /// </summary>
            public string RcjId
            {
                get { return _RcjId; }
                set { _RcjId = value; }
            }
            private string _code;

            /// <summary>
            /// 编码
            /// </summary>
            public string Code
            {
                get { return _code; }
                set { _code = value; }
            }
            /// <summary>
            /// Filled from the resources row's amount column, where an empty string is read as 0;
            /// the price columns are converted without that guard.
            /// </summary>
            private decimal _quantity;

            /// <summary>
            /// 本期数量
            /// </summary>
            public decimal Quantity
            {
                get { return _quantity; }
                set { _quantity = value; }
            }
            private decimal _reserveQuantity;

            /// <summary>
            /// 累计数量
            /// </summary>
            public decimal ReserveQuantity
            {
                get { return _reserveQuantity; }
                set { _reserveQuantity = value; }
            }
            private string _name;

            /// <summary>
            /// 人材机名称
            /// </summary>
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }
            private decimal _unitPrice;

            /// <summary>
            /// 单价
            /// </summary>
            public decimal UnitPrice
            {
                get { return _unitPrice; }
                set { _unitPrice = value; }
            }
            private decimal _taxedUnitPrice;

            /// <summary>
            /// 含税信息价
            /// </summary>
            public decimal TaxedUnitPrice
            {
                get { return _taxedUnitPrice; }
                set { _taxedUnitPrice = value; }
            }
            /// <summary>
            /// Holds infoPriceUN exactly as read. For categories 9907 and 9909 the printed value is
            /// scaled at output time, not here.
            /// </summary>
            private decimal _baseUnitPrice;

            /// <summary>
            /// 除税信息价
            /// </summary>
            public decimal BaseUnitPrice
            {
                get { return _baseUnitPrice; }
                set { _baseUnitPrice = value; }
            }
            private string _specification;

            /// <summary>
            /// 规格型号
            /// </summary>
            public string Specification
            {
                get { return _specification; }
                set { _specification = value; }
            }
            private string _unit;

            /// <summary>
            /// 单位
            /// </summary>
            public string Unit
            {
                get { return _unit; }
                set { _unit = value; }
            }
            private string _remark;

            /// <summary>
            /// 备注
            /// </summary>
            public string Remark
            {
                get { return _remark; }
                set { _remark = value; }
            }
            /// <summary>
            /// Holds resourcesType unchanged. The output loop compares it with 9907 and 9909 to
            /// choose how the eighth column is computed.
            /// </summary>
            private string _category;

            /// <summary>
            /// 类别
            /// </summary>
            public string Category
            {
                get { return _category; }
                set { _category = value; }
            }
        }

        /// <summary>
        /// Its insertion order is the row order of the printed table. Both collection passes append
        /// to it, so it must be reset before the first pass runs.
        /// </summary>
        public static List<Entity_Zycl> List_Entity_Zycl = new List<Entity_Zycl>();
        /// <summary>
        /// Jsfs picks the title: "1" gives the first title, and any other value, including null,
        /// gives the second.
        /// </summary>
        public static void WriteRcjhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {
            Section section = pdfGenerate.CreateSection("", 1, globalCache.chap);
            //标题
            pdfGenerate.SetFont("SimHei", 18, Font.BOLD);
            if (Jsfs == "1")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人材机本期含税合价汇总表"), section);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人材机本期含税工程量暂估价汇总表"), section);
            pdfGenerate.SetFont("SimHei", 9);

            Phrase phrase = pdfGenerate.CreatePhrase("单位工程名称（盖章）：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\n" + "形成日期：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            // Building the table also writes its header cells, so this call must come before any
            // data cell is added.
            PdfPTable table = ReportTableHead(pdfGenerate);

            DataView dv = null;
            // A fresh list per call keeps entities from an earlier report out of this one.
            List_Entity_Zycl = new List<Entity_Zycl>();
            // Accumulates the rounded row amounts, so the total matches the sum of the printed
            // amounts.
            decimal Bhsje = 0;

            int num = 1;
            // Rows are collected only when at least one bill node exists. Otherwise the table
            // holds just its header and a total row showing 0.
            XmlNodeList nodes_tenAndBill = globalCache.doc_temp.SelectNodes("/root/Delete/tenderers/bill");
            if (nodes_tenAndBill != null && nodes_tenAndBill.Count > 0)
            {
                // The resources fragment becomes a DataSet whose first table is the lookup source
                // for every RcjId in both passes. If the resources node is absent,
                // SelectSingleNode returns null and reading OuterXml throws.
                DataSet ds_resources = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("/root/Delete/resources").OuterXml);
                dv = ds_resources.Tables[0].DefaultView;
                if (ds_resources.Tables.Count > 0)
                {
                    XmlNode tmp_ExtractedItems = globalCache.ReadNode_Temp("ExtractedItems");
                    //递归收集清单下满足条件的人材机
                    ArrayList al = new ArrayList();
                    // Runs before the RCJInfo scan, so entities found under ExtractedItems come
                    // first in the table and win when an RcjId appears in both places.
                    GetLstNodesRecursive(pdfGenerate, globalCache, al, tmp_ExtractedItems, dv);
                    XmlNodeList lstNodes = globalCache.doc_temp.SelectNodes(@"/root/Send/RCJExtractInfo/RCJInfo");
                    if (lstNodes.Count > 0)
                    {
                        foreach (XmlNode node in lstNodes)
                        {
                            XmlElement lstElm = (XmlElement)node;
                            // Single quotes in the id are doubled so the DataTable.Select filter
                            // stays one string literal; for example, a'b becomes
                            // resourcesID='a''b'. Only the first matching row is used, and ids
                            // with no row are skipped.
                            DataRow[] drs = dv.Table.Select("resourcesID='" + lstElm.GetAttribute("RcjId").Replace("'", "''") + "'");
                            if (drs.Length > 0)
                            {
                                // Keeps a row unless its type is 9901, 9903 or 9905, its unit is
                                // sbf or tmp, or resourcesContainer is 1. For example, type 9907
                                // with unit kg passes here.
                                if (!(drs[0]["resourcesType"].ToString() == "9901" || drs[0]["resourcesType"].ToString() == "9903" || drs[0]["resourcesType"].ToString() == "9905" || drs[0]["resourcesUnit"].ToString() == "sbf" || drs[0]["resourcesUnit"].ToString() == "tmp" || drs[0]["resourcesContainer"].ToString() == "1"))
                                {
                                    
                                    // A later node with an RcjId already in the list is dropped,
                                    // so its amount is never added to the first one.
                                    Entity_Zycl Entity_R = List_Entity_Zycl.Find(x => x.RcjId == lstElm.GetAttribute("RcjId"));
                                    if (Entity_R != null)
                                    {
                                        continue;
                                    }
                                    Entity_R = new Entity_Zycl();
                                    Entity_R.RcjId = lstElm.GetAttribute("RcjId");
                                    // Only amount treats an empty cell as 0. An empty or
                                    // non-numeric price, infoPrice or infoPriceUN makes
                                    // Convert.ToDecimal throw a FormatException, which ends the
                                    // whole report.
                                    Entity_R.Quantity = Convert.ToDecimal(drs[0]["amount"].ToString() == "" ? "0" : drs[0]["amount"].ToString());
                                    Entity_R.Name = drs[0]["resourcesName"].ToString();
                                    Entity_R.Specification = drs[0]["resourcesProperty"].ToString();
                                    Entity_R.Unit = drs[0]["resourcesUnit"].ToString();
                                    Entity_R.UnitPrice = Convert.ToDecimal(drs[0]["price"].ToString());
                                    Entity_R.BaseUnitPrice = Convert.ToDecimal(drs[0]["infoPriceUN"].ToString());
                                    Entity_R.TaxedUnitPrice = Convert.ToDecimal(drs[0]["infoPrice"].ToString());
                                    Entity_R.Remark = drs[0]["remark"].ToString();
                                    Entity_R.Code = drs[0]["itemCode"].ToString();
                                    Entity_R.Category = drs[0]["resourcesType"].ToString();
                                    List_Entity_Zycl.Add(Entity_R);
                                }
                                else if (drs[0]["resourcesType"].ToString() == "9907" || drs[0]["resourcesType"].ToString() == "9909")
                                {
                                    // This branch runs only for rows the first test rejected. So a
                                    // 9907 or 9909 resource is still kept when its unit is sbf or
                                    // tmp or its resourcesContainer is 1, while 9901, 9903 and
                                    // 9905 are always dropped.
                                    Entity_Zycl Entity_R = List_Entity_Zycl.Find(x => x.RcjId == lstElm.GetAttribute("RcjId"));
                                    if (Entity_R != null)
                                    {
                                        continue;
                                    }
                                    Entity_R = new Entity_Zycl();
                                    Entity_R.RcjId = lstElm.GetAttribute("RcjId");
                                    Entity_R.Quantity = Convert.ToDecimal(drs[0]["amount"].ToString() == "" ? "0" : drs[0]["amount"].ToString());
                                    Entity_R.Name = drs[0]["resourcesName"].ToString();
                                    Entity_R.Specification = drs[0]["resourcesProperty"].ToString();
                                    Entity_R.Unit = drs[0]["resourcesUnit"].ToString();
                                    Entity_R.UnitPrice = Convert.ToDecimal(drs[0]["price"].ToString());
                                    Entity_R.BaseUnitPrice = Convert.ToDecimal(drs[0]["infoPriceUN"].ToString()); ;
                                    Entity_R.TaxedUnitPrice = Convert.ToDecimal(drs[0]["infoPrice"].ToString()); 
                                    Entity_R.Remark = drs[0]["remark"].ToString();
                                    Entity_R.Code = drs[0]["itemCode"].ToString();
                                    Entity_R.Category = drs[0]["resourcesType"].ToString();
                                    List_Entity_Zycl.Add(Entity_R);
                                }
                            }
                        }
                    }
                    //输出内容
                    foreach (Entity_Zycl ent in List_Entity_Zycl)
                    {
                        // Each entity adds exactly ten cells, one per column, in this order:
                        // number, code, name with the specification on a second line, unit,
                        // quantity, unit price, taxed price, base price, amount and remark.
                        pdfGenerate.AddToCell2((num++).ToString());
                        pdfGenerate.AddToCell2(ent.Code);
                        pdfGenerate.AddToCell2_Left(ent.Name + "\n" + ent.Specification, 1, 1);
                        pdfGenerate.AddToCell2(ent.Unit);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ent.Quantity.ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ent.UnitPrice.ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ent.TaxedUnitPrice.ToString()), 1, 1);
                        
                        // The eighth column is scaled for two categories and rounded half away
                        // from zero to two places. For 9907, 12.345 × 1.09 = 13.45605, printed as
                        // 13.46. For 9909, 12.345 × 1.03 = 12.71535, printed as 12.72. Other
                        // categories print BaseUnitPrice unscaled.
                        if (ent.Category == "9907")
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((ent.BaseUnitPrice * Convert.ToDecimal("1.09")), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                        else if (ent.Category == "9909")
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((ent.BaseUnitPrice * Convert.ToDecimal("1.03")), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                        else
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ent.BaseUnitPrice.ToString()), 1, 1);
                        }
                        // The amount is TaxedUnitPrice × Quantity rounded half away from zero to
                        // two places; for example, 2.335 × 3 = 7.005 becomes 7.01.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((ent.TaxedUnitPrice * ent.Quantity), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left(ent.Remark, 1, 1);
                        // Adds the same rounded value that was printed, so rounding happens per
                        // row rather than once on the raw total.
                        Bhsje += Math.Round((ent.TaxedUnitPrice * ent.Quantity), 2, MidpointRounding.AwayFromZero);
                    }
                }
            }

            // The total row also fills ten columns: one blank cell, the label spanning two
            // columns, five blanks, the total, and a final blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Every summand already has at most two decimals, so this rounding leaves the sum
            // unchanged.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Bhsje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            // The table is added to the section only after all rows and the total row have been
            // written.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }

        private static PdfPTable ReportTableHead(PDFGenerate pdfGenerate)
        {
            // Widths are relative and sum to 21, so the name column gets 4/21 of the table width
            // and the number column 1/21.
            float[] widths_biz = new float[10] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table_biz = pdfGenerate.CreatePDFTable(10, widths_biz);
            // iTextSharp repeats the first row on every page the table spans, so the header stays
            // visible on long lists.
            table_biz.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("名称、规格、型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");            
            pdfGenerate.AddToCell2("单价/元");

            // A two-column nested table builds the two-level money heading inside the single
            // header row.
            widths_biz = new float[2] { 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(widths_biz);
            // The heading spans both nested columns and sits above the current-period and
            // cumulative sub-headings.
            PdfPCell cell = pdfGenerate.CreateCell2("金额（元）", 1, 2);
            table.AddCell(cell);
            cell = pdfGenerate.CreateCell2("本期完成金额");
            table.AddCell(cell);
            cell = pdfGenerate.CreateCell2("累计完成金额");
            table.AddCell(cell);

            // The nested table spans two outer columns, so the header row totals ten: six single
            // cells, this two-column block, and two more cells.
            pdfGenerate.AddToCell2(table, 1, 2);
            pdfGenerate.AddToCell2("偏差分析");
            pdfGenerate.AddToCell2("备注");
            return table_biz;
        }

        /// <summary>
        /// 递归收集清单下满足条件的人材机
        /// </summary>
        private static void GetLstNodesRecursive(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList lstNodes, XmlNode s, DataView dv)
        {
            // Nested item groups are walked before the items at the same level. This is
            // depth-first, so entities from deeper groups are appended before those of their
            // parent's own items. Results go to the static List_Entity_Zycl, which WriteRcjhz must
            // have reset first.
            foreach (XmlNode xNode in s.SelectNodes("itemGroup"))
            {
                GetLstNodesRecursive(pdfGenerate, globalCache, lstNodes, xNode, dv);
            }
            foreach (XmlNode xNode in s.SelectNodes("item"))
            {
                // Items without resources children add nothing. Each resources child is looked up
                // by its RcjId attribute in the same table the RCJInfo pass uses.
                XmlNodeList mylist = xNode.SelectNodes("resources");
                if (mylist.Count > 0)
                {
                    foreach (XmlNode node in mylist)
                    {
                        XmlElement lstElm = (XmlElement)node;
                        // The quotes are escaped the same way as in the RCJInfo pass, and again
                        // only the first matching row is read.
                        DataRow[] drs = dv.Table.Select("resourcesID='" + lstElm.GetAttribute("RcjId").Replace("'", "''") + "'");
                        if (drs.Length > 0)
                        {
                            // Same filter as in WriteRcjhz, so both passes accept and reject
                            // exactly the same resource rows.
                            if (!(drs[0]["resourcesType"].ToString() == "9901" || drs[0]["resourcesType"].ToString() == "9903" || drs[0]["resourcesType"].ToString() == "9905" || drs[0]["resourcesUnit"].ToString() == "sbf" || drs[0]["resourcesUnit"].ToString() == "tmp" || drs[0]["resourcesContainer"].ToString() == "1"))
                            {
                                // The duplicate check spans the whole recursion, so an RcjId used
                                // by several items yields one entity carrying the quantity of its
                                // first row.
                                Entity_Zycl Entity_R = List_Entity_Zycl.Find(x => x.RcjId == lstElm.GetAttribute("RcjId"));
                                if (Entity_R != null)
                                {
                                    continue;
                                }
                                Entity_R = new Entity_Zycl();
                                Entity_R.RcjId = lstElm.GetAttribute("RcjId");
                                Entity_R.Quantity = Convert.ToDecimal(drs[0]["amount"].ToString() == "" ? "0" : drs[0]["amount"].ToString());
                                Entity_R.Name = drs[0]["resourcesName"].ToString();
                                Entity_R.Specification = drs[0]["resourcesProperty"].ToString();
                                Entity_R.Unit = drs[0]["resourcesUnit"].ToString();
                                Entity_R.UnitPrice = Convert.ToDecimal(drs[0]["price"].ToString());
                                Entity_R.BaseUnitPrice = Convert.ToDecimal(drs[0]["infoPriceUN"].ToString()); ;
                                Entity_R.TaxedUnitPrice = Convert.ToDecimal(drs[0]["infoPrice"].ToString());
                                Entity_R.Remark = drs[0]["remark"].ToString();
                                Entity_R.Code = drs[0]["itemCode"].ToString();
                                Entity_R.Category = drs[0]["resourcesType"].ToString();
                                List_Entity_Zycl.Add(Entity_R);
                            }
                            else if (drs[0]["resourcesType"].ToString() == "9907" || drs[0]["resourcesType"].ToString() == "9909")
                            {
                                // This is the same fallback for 9907 and 9909 rows that the first
                                // test rejected, copying the same fields as the branch above.
                                Entity_Zycl Entity_R = List_Entity_Zycl.Find(x => x.RcjId == lstElm.GetAttribute("RcjId"));
                                if (Entity_R != null)
                                {
                                    continue;
                                }
                                Entity_R = new Entity_Zycl();
                                Entity_R.RcjId = lstElm.GetAttribute("RcjId");
                                Entity_R.Quantity = Convert.ToDecimal(drs[0]["amount"].ToString() == "" ? "0" : drs[0]["amount"].ToString());
                                Entity_R.Name = drs[0]["resourcesName"].ToString();
                                Entity_R.Specification = drs[0]["resourcesProperty"].ToString();
                                Entity_R.Unit = drs[0]["resourcesUnit"].ToString();
                                Entity_R.UnitPrice = Convert.ToDecimal(drs[0]["price"].ToString());
                                Entity_R.BaseUnitPrice = Convert.ToDecimal(drs[0]["infoPriceUN"].ToString()); ;
                                Entity_R.TaxedUnitPrice = Convert.ToDecimal(drs[0]["infoPrice"].ToString());
                                Entity_R.Remark = drs[0]["remark"].ToString();
                                Entity_R.Code = drs[0]["itemCode"].ToString();
                                Entity_R.Category = drs[0]["resourcesType"].ToString();
                                List_Entity_Zycl.Add(Entity_R);
                            }
                        }
                    }
                }
            }
        }
    }
}
