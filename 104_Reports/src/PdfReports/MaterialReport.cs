/*
 * Builds a PDF section that lists, for each DZWJMX element in the project XML, the materials it
 * uses with quantities, prices and line totals. WriteReport creates the section and a ten-column
 * table. It turns the RCJDB XML into a DataSet used as a lookup table, then starts a recursive
 * walk from the DZWJ node. The walk handles KJFWF children before the node's own DZWJMX children.
 * Each DZWJMX child gets a header block, two heading rows, one row per distinct material and a
 * total row. The static HjAll carries each block's running total from the row loop to its total
 * row.
 */
using System;

namespace PdfReports
{
    public class MaterialReport
    {
        /// <summary>
        /// Running sum of the rounded line totals of the block being written. It is reset at the
        /// start of each DZWJMX block and printed in that block's total row, so after a call it
        /// holds the last block's sum.
        /// </summary>
        public static decimal HjAll;

        public static void WriteReport(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("分项预算工程量预计单", 1, globalCache.chap);
            pdfGenerate.SetFont("simhei", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价工程量列印表"), section);
            float[] widths = new float[]
            {
                1f, 2f, 3f, 4f, 2f, 2f,
                2f, 2f, 2f, 2f
            };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            pdfGenerate.SetFont("simhei", 9f);
            // The walk runs only when the project has at least one DWGC node and the RCJDB data
            // converts to at least one table. Otherwise the section still gets the table and a new
            // page.
            System.Xml.XmlNodeList nodeDWGC = globalCache.doc_temp.SelectNodes("/Project/DWGC");
            if (nodeDWGC != null && nodeDWGC.Count > 0)
            {
                // The first table of this DataSet is the lookup source for material names, units,
                // codes and prices, matched by REGID.
                System.Data.DataSet dsRcj = Alvorio.ZTB.Core.PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("/Project/RCJDB").OuterXml);
                if (dsRcj.Tables.Count > 0)
                {
                    System.Data.DataView dvRcj = dsRcj.Tables[0].DefaultView;
                    System.Xml.XmlNode rootNsDzwjMx = globalCache.ReadNode_Temp("/Project/DZWJ");
                    System.Collections.ArrayList nameArray = new System.Collections.ArrayList();
                    MaterialReport.func_QDRCJYLYDJ_WriteNode(pdfGenerate, globalCache, nameArray, rootNsDzwjMx, dvRcj);
                }
            }
            // Runs whether or not any block was written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// With the span arguments read as rows then columns, each heading spans two rows except
        /// 市场价格. That one spans two columns, and the last two cells fill the row below it, giving
        /// ten columns in all.
        /// </summary>
        private static void func_QDRCJYLYDJ_WriteTits(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("simhei", 9f);
            pdfGenerate.AddToCell2("序号", 2, 1);
            pdfGenerate.AddToCell2("编码", 2, 1);
            pdfGenerate.AddToCell2("名称", 2, 1);
            pdfGenerate.AddToCell2("单位", 2, 1);
            pdfGenerate.AddToCell2("工程量", 2, 1);
            pdfGenerate.AddToCell2("金额", 2, 1);
            pdfGenerate.AddToCell2("市场价格", 1, 2);
            pdfGenerate.AddToCell2("单价", 2, 1);
            pdfGenerate.AddToCell2("合计", 2, 1);
            pdfGenerate.AddToCell2("取费");
            pdfGenerate.AddToCell2("人工费");
        }
        /// <summary>
        /// Recursion goes to any depth. Nested KJFWF content is written before this node's own
        /// DZWJMX blocks, in document order.
        /// </summary>
        private static void func_QDRCJYLYDJ_WriteNode(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Collections.ArrayList nameArray, System.Xml.XmlNode rootNode, System.Data.DataView dvRcj)
        {
            foreach (System.Xml.XmlNode nodeCurr in rootNode.SelectNodes("KJFWF"))
            {
                func_QDRCJYLYDJ_WriteNode(pdfGenerate, globalCache, nameArray, nodeCurr, dvRcj);
            }
            foreach (System.Xml.XmlNode nodeCurr in rootNode.SelectNodes("DZWJMX"))
            {
                // Reset per block so the total row shows only this block's sum.
                MaterialReport.HjAll = 0;
                System.Xml.XmlElement eleCurr = (System.Xml.XmlElement)nodeCurr;
                // An empty JE counts as zero. It is parsed with the current culture and shown as
                // 附项价格.
                double dJE = System.Convert.ToDouble(eleCurr.GetAttribute("JE") == "" ? "0" : eleCurr.GetAttribute("JE"));
                pdfGenerate.SetFont("simhei", 9f);
                // Header cells alternate spans of 6 and 4 columns, so each pair fills one
                // ten-column row.
                pdfGenerate.AddToCell2_NoBoard_Left("项  目  名  称： " + globalCache.strDwgcMC, 1, 6);
                pdfGenerate.AddToCell2_NoBoard_Left("标段编 码", 1, 4);
                pdfGenerate.AddToCell2_NoBoard_Left("标段包名称： " + eleCurr.GetAttribute("BDH"), 1, 6);
                pdfGenerate.AddToCell2_NoBoard_Left("标 段 名 称： " + eleCurr.GetAttribute("MC"), 1, 4);
                pdfGenerate.AddToCell2_NoBoard_Left("串口号： " + eleCurr.GetAttribute("CKH"), 1, 6);
                pdfGenerate.AddToCell2_NoBoard_Left("附项价格 小写： " + Alvorio.ZTB.Core.PDFGenerate.ConvertJE(dJE.ToString()), 1, 4);
                MaterialReport.func_QDRCJYLYDJ_WriteTits(pdfGenerate);
                System.Collections.Generic.List<MaterialReport.Entity_Zycl> Entitylist = new System.Collections.Generic.List<MaterialReport.Entity_Zycl>();
                int index = 1;
                decimal QFNUM;
                QFNUM = 0;
                // QFNUM is overwritten by each RCJS entry's JE. It multiplies the RCJHL of the
                // ZYCL elements inside that entry only.
                System.Xml.XmlNodeList nodesRCJ = nodeCurr.SelectNodes("RCJS");
                foreach (System.Xml.XmlNode nodeRCJ in nodesRCJ)
                {
                    System.Xml.XmlElement eleRCJ = (System.Xml.XmlElement)nodeRCJ;
                    QFNUM = System.Convert.ToDecimal(eleRCJ.GetAttribute("JE") == "" ? "0" : eleRCJ.GetAttribute("JE"));
                    System.Xml.XmlNodeList nodesRCJZYCL = eleRCJ.SelectNodes("ZYCL");
                    if (nodesRCJZYCL != null && nodesRCJZYCL.Count > 0)
                    {
                        foreach (System.Xml.XmlNode nodeZYCL in nodesRCJZYCL)
                        {
                            System.Xml.XmlElement eleZYCL = (System.Xml.XmlElement)nodeZYCL;

                            // Single quotes are doubled so an ID containing a quote still forms a
                            // valid Select expression. Only rows with GLB '6' count, and a ZYCL
                            // with no such row is skipped.
                            System.Data.DataRow[] ListDataRow = dvRcj.Table.Select("REGID='" + eleZYCL.GetAttribute("ID").Replace("'", "''") + "' and GLB='6'");
                            if (ListDataRow.Length > 0)
                            {
                                // A repeated ID within the block, from this or an earlier RCJS,
                                // adds to the quantity instead of adding a row. For example, RCJHL
                                // 2.5 under JE 4 gives 10, and a later RCJHL 1 under JE 3 raises
                                // it to 13. Name and prices stay those of the first match.
                                MaterialReport.Entity_Zycl findZycl = Entitylist.Find(x => x.ItemId == eleZYCL.GetAttribute("ID"));
                                if (findZycl != null)
                                {
                                    findZycl.Quantity += System.Convert.ToDecimal(eleZYCL.GetAttribute("RCJHL") == "" ? "0" : eleZYCL.GetAttribute("RCJHL")) * QFNUM;
                                    continue;
                                }
                                MaterialReport.Entity_Zycl ZYCL = new MaterialReport.Entity_Zycl();
                                ZYCL.ItemId = eleZYCL.GetAttribute("ID");
                                ZYCL.Quantity = System.Convert.ToDecimal(eleZYCL.GetAttribute("RCJHL") == "" ? "0" : eleZYCL.GetAttribute("RCJHL")) * QFNUM;
                                // Unlike the attributes, these columns have no empty-string
                                // fallback, so a blank price cell makes Convert.ToDecimal throw
                                // FormatException.
                                ZYCL.Name = ListDataRow[0]["MC"].ToString();
                                ZYCL.Unit = ListDataRow[0]["DW"].ToString();
                                ZYCL.Price = System.Convert.ToDecimal(ListDataRow[0]["JQJ"].ToString());
                                ZYCL.BasePrice = System.Convert.ToDecimal(ListDataRow[0]["CSSCJ"].ToString());
                                ZYCL.PriceWithTax = System.Convert.ToDecimal(ListDataRow[0]["HSSCJ"].ToString());
                                ZYCL.Code = ListDataRow[0]["BM"].ToString();
                                ZYCL.Category = ListDataRow[0]["LB"].ToString();
                                Entitylist.Add(ZYCL);
                            }
                        }
                    }
                }
                // Rows follow first-seen order, and the index restarts at 1 in each block.
                foreach (MaterialReport.Entity_Zycl ZYCL in Entitylist)
                {
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2(ZYCL.Code);
                    pdfGenerate.AddToCell2_Left(ZYCL.Name, 1, 1);
                    pdfGenerate.AddToCell2(ZYCL.Unit);
                    // Rounding to 3 places is for display only; the line total uses the unrounded
                    // quantity.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE((Math.Round(ZYCL.Quantity, 3, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ZYCL.Price.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ZYCL.PriceWithTax.ToString()), 1, 1);
                    // The unit price comes from BasePrice by category: "1" raises it by 20%, "2"
                    // lowers it by 20%, and any other value keeps it. For example, BasePrice 50 in
                    // category 1 gives 60.00, and times quantity 13 that makes 780.00.
                    decimal dj;
                    if (ZYCL.Category == "1")
                    {
                        dj = ZYCL.BasePrice * System.Convert.ToDecimal("1.2");
                    }
                    else if (ZYCL.Category == "2")
                    {
                        dj = ZYCL.BasePrice * System.Convert.ToDecimal("0.8");
                    }
                    else
                    {
                        dj = ZYCL.BasePrice;
                    }
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // Multiplies the unrounded dj, not the printed one. For example, BasePrice
                    // 0.105 in category 1 gives dj 0.126, shown as 0.13, and with quantity 100 the
                    // line total is 12.60, not 13.00.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(dj * ZYCL.Quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // Adds the same rounded figure that was printed, so the block total equals the
                    // sum of the printed line totals.
                    MaterialReport.HjAll += Math.Round(dj * ZYCL.Quantity, 2, MidpointRounding.AwayFromZero);
                }

                // Total row in ten cells: a blank, 合计 over two columns, five blanks, the sum in
                // the ninth column under the line totals, and a final blank.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("合计", 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(MaterialReport.HjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
            }
        }

        //内部类
        public class Entity_Zycl//定义一个类
        {
            /// <summary>
            /// Holds the ZYCL ID, the key used to merge repeated materials within a block.
            /// </summary>
            private string rcjId;
            public string ItemId
            {
                set { rcjId = value; }
                get { return rcjId; }
            }
            private string bm;
            public string Code
            {
                set { bm = value; }
                get { return bm; }
            }
            /// <summary>
            /// Accumulated sum of RCJHL times the enclosing RCJS JE, across all RCJS entries of the
            /// block.
            /// </summary>
            private decimal drcjhl;
            public decimal Quantity
            {
                set { drcjhl = value; }
                get { return drcjhl; }
            }
            private decimal sl;
            public decimal StockLevel
            {
                set { sl = value; }
                get { return sl; }
            }
            private string mc;
            public string Name
            {
                set { mc = value; }
                get { return mc; }
            }
            private decimal jqj;
            public decimal Price
            {
                set { jqj = value; }
                get { return jqj; }
            }
            /// <summary>
            /// HSSCJ is only displayed, while CSSCJ below is the base from which the unit price is
            /// derived.
            /// </summary>
            private decimal hsscj;
            public decimal PriceWithTax
            {
                set { hsscj = value; }
                get { return hsscj; }
            }
            private decimal csscj;
            public decimal BasePrice
            {
                set { csscj = value; }
                get { return csscj; }
            }
            private string dw;
            public string Unit
            {
                set { dw = value; }
                get { return dw; }
            }
            /// <summary>
            /// Holds LB from the lookup row and selects the unit-price multiplier.
            /// </summary>
            private string lb;
            public string Category
            {
                set { lb = value; }
                get { return lb; }
            }
        }
    }
}
