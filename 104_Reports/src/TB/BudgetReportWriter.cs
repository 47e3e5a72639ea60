/*
 * Builds the main-materials-and-equipment section of a PDF report. WriteZyclsb adds a title and an
 * info line, then gets an 11-column header table from CreateMaterialTable. It reads Row nodes from
 * globalCache.doc_temp, groups them by their jlx attribute and writes one block per recognised
 * group: the group's rows, then a subtotal row summing four price columns. Those subtotals roll up
 * into a final total row. All cells go through the shared pdfGenerate in call order, so every row
 * must add exactly 11 cells, and the table is placed in the section only after the last total row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using TB;

namespace TB
{
   /// <summary>
   /// Holds only static methods and keeps no state of its own; everything comes in through
   /// pdfGenerate and globalCache.
   /// </summary>
   public class BudgetReportWriter
	{
        /// <summary>
        /// Switches to the header font, creates the 11-column table and adds the header row;
        /// callers then append body cells through the same pdfGenerate, so nothing else may add
        /// cells between this call and the body rows.
        /// </summary>
        private static PdfPTable CreateMaterialTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 9, 1); //有表格标题 
            // The eleven relative widths must stay in step with the column count passed to
            // CreatePDFTable and with the eleven header cells below; the name column gets 3 parts
            // and the unit column 1.
            float[] widths = new float[] { 2f, 3f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(11, widths);
            // In iTextSharp, HeaderRows = 1 repeats the first row at the top of every page the
            // table runs onto.
            table.HeaderRows = 1;
            // Header cells are added in column order, and every body row later fills these columns
            // in the same order.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程量清单项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("综合单价");
            pdfGenerate.AddToCell2("投标文件(万元)");
            pdfGenerate.AddToCell2("招标控制价(万元)");
            pdfGenerate.AddToCell2("暂估价(万元)");
            pdfGenerate.AddToCell2("施工方自报合价(万元)");
            pdfGenerate.AddToCell2("合价(万元)");
            pdfGenerate.AddToCell2("备注");
            return table;
        } // end method

        /// <summary>
        /// Writes the whole section into globalCache.chap and ends it with a new page;
        /// Convert.ToDecimal throws FormatException if a summed attribute holds non-empty text that
        /// is not a number.
        /// </summary>
        public static void WriteZyclsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("主要材料设备表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料设备表"), section);

            pdfGenerate.SetFont("宋体", 9);
            Phrase titlePhrase = pdfGenerate.CreatePhrase("单位工程名称" + "：");
            Chunk infoChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "          " + "标段：" + globalCache.strDwgcBH + "          " + "第   页 共   页 ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(titlePhrase, infoChunk), section);

            PdfPTable table = CreateMaterialTable(pdfGenerate, globalCache);
            // Restores the body font after CreateMaterialTable switched to the header font, so
            // data cells are not written in the header style.
            pdfGenerate.SetFont("宋体", 9);
            // Only Row children whose F_CellType is "2" or "3" are read; every other Row node is
            // ignored.
            XmlNodeList rows = globalCache.doc_temp.SelectNodes("Row[@F_CellType=\"3\" or @F_CellType=\"2\"]");
            Dictionary<string, List<XmlNode>> groups = new Dictionary<string, List<XmlNode>>();
            // A Row without a jlx attribute yields "" from GetAttribute, so it lands in a "" group
            // that, like every key other than the three handled below, is never printed.
            foreach (XmlNode _node1 in rows)
            {
                XmlElement _element1 = (XmlElement)_node1;
                if (!groups.ContainsKey(_element1.GetAttribute("jlx")))
                {
                    groups.Add(_element1.GetAttribute("jlx"), new List<XmlNode>());
                }
                groups[_element1.GetAttribute("jlx")].Add(_node1);
            }

            // Grand totals for F_pricesy4, F_pricesy6, F_pricesy7 and F_pricesy8, built only from
            // groups that are actually printed.
            decimal total0 = new decimal(0);
            decimal total1 = new decimal(0);
            decimal total2 = new decimal(0);
            decimal total3 = new decimal(0);


            // Blocks follow the dictionary's key order; only "4101", "4201" and "4301" produce
            // output, and rows under any other key are left out of both the table and the totals.
            foreach (string _s in groups.Keys)
            {
                if (_s == "4101")
                {
                    // Caption row for the group, with 11 matching the table's column count so the
                    // label fills one row.
                    pdfGenerate.AddToCell2("建筑工程", 1, 11);

                    decimal _z0 = new decimal(0);
                    decimal _z1 = new decimal(0);
                    decimal _z2 = new decimal(0);
                    decimal _z3 = new decimal(0);
                    // Each row adds 11 cells: mxmc under 序号, xmmc left-aligned under the item
                    // name, the unit, then jlgcl and F_pricesy2 to F_pricesy8 right-aligned
                    // through ConvertJE under the remaining eight columns.
                    foreach (XmlNode _area in groups[_s])
                    {
                        XmlElement _element = (XmlElement)_area; 
						
                        pdfGenerate.AddToCell2(_element.GetAttribute("mxmc"));

                        pdfGenerate.AddToCell2_Left(_element.GetAttribute("xmmc"), 1, 1);
                        pdfGenerate.AddToCell2(_element.GetAttribute("meas_unit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("jlgcl")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy2")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy3")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy4")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy5")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy6")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy7")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy8")), 1, 1);

                        // An empty attribute counts as 0; for example, F_pricesy4 values "1.5", ""
                        // and "2" give _z0 = 3.5.
                        _z0 += Convert.ToDecimal(_element.GetAttribute("F_pricesy4") == "" ? "0" : _element.GetAttribute("F_pricesy4"));
                        _z1 += Convert.ToDecimal(_element.GetAttribute("F_pricesy6") == "" ? "0" : _element.GetAttribute("F_pricesy6"));
                        _z2 += Convert.ToDecimal(_element.GetAttribute("F_pricesy7") == "" ? "0" : _element.GetAttribute("F_pricesy7"));
                        _z3 += Convert.ToDecimal(_element.GetAttribute("F_pricesy8") == "" ? "0" : _element.GetAttribute("F_pricesy8"));
                    }

                    // The subtotal row also has 11 cells, and its blanks keep each sum under its
                    // source column: _z0 under 招标控制价, _z1 under 施工方自报合价, _z2 under 合价 and _z3
                    // under 备注.
                    pdfGenerate.AddToCell2("");

                    pdfGenerate.AddToCell2("部分合计");

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    //空
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    //空
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // _z0 goes through ConvertJE, the same formatter used for the data cells, so
                    // the subtotal is displayed the same way as the values it sums.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z0.ToString()), 1, 1);

                    //空
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z1.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z2.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z3.ToString()), 1, 1);

                    // Rolls this group's subtotals into the grand totals before the next key is
                    // handled.
                    total0 += _z0;
                    total1 += _z1;
                    total2 += _z2;
                    total3 += _z3;
                }
                else if (_s == "4201")
                {
                    // Same row and subtotal layout as the "4101" block with a different caption;
                    // any column change must be made in all three blocks and in the final total
                    // row.
                    pdfGenerate.AddToCell2("通用安装工程", 1, 11);
                    decimal _z0 = new decimal(0);
                    decimal _z1 = new decimal(0);
                    decimal _z2 = new decimal(0);
                    decimal _z3 = new decimal(0);

                    foreach (XmlNode _area in groups[_s])
                    {

                        XmlElement _element = (XmlElement)_area;
                        pdfGenerate.AddToCell2(_element.GetAttribute("mxmc"));

                        pdfGenerate.AddToCell2_Left(_element.GetAttribute("xmmc"), 1, 1);
                        pdfGenerate.AddToCell2(_element.GetAttribute("meas_unit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("jlgcl")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy2")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy3")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy4")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy5")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy6")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy7")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy8")), 1, 1);

                        _z0 += Convert.ToDecimal(_element.GetAttribute("F_pricesy4") == "" ? "0" : _element.GetAttribute("F_pricesy4"));
                        _z1 += Convert.ToDecimal(_element.GetAttribute("F_pricesy6") == "" ? "0" : _element.GetAttribute("F_pricesy6"));
                        _z2 += Convert.ToDecimal(_element.GetAttribute("F_pricesy7") == "" ? "0" : _element.GetAttribute("F_pricesy7"));
                        _z3 += Convert.ToDecimal(_element.GetAttribute("F_pricesy8") == "" ? "0" : _element.GetAttribute("F_pricesy8"));
                    }
                    pdfGenerate.AddToCell2("");

                    pdfGenerate.AddToCell2("部分合计");

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    //空
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    //空
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z0.ToString()), 1, 1);

                    //空
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z1.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z2.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z3.ToString()), 1, 1);

                    total0 += _z0;
                    total1 += _z1;
                    total2 += _z2;
                    total3 += _z3;
                }

                else if (_s == "4301")
                {
                    // Third copy of the same block; its subtotals also feed the grand totals.
                    pdfGenerate.AddToCell2("市政工程", 1, 11);
                    decimal _z0 = new decimal(0);
                    decimal _z1 = new decimal(0);
                    decimal _z2 = new decimal(0);
                    decimal _z3 = new decimal(0);

                    foreach (XmlNode _area in groups[_s])
                    {

                        XmlElement _element = (XmlElement)_area;
                        pdfGenerate.AddToCell2(_element.GetAttribute("mxmc"));

                        pdfGenerate.AddToCell2_Left(_element.GetAttribute("xmmc"), 1, 1);
                        pdfGenerate.AddToCell2(_element.GetAttribute("meas_unit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("jlgcl")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy2")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy3")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy4")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy5")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy6")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy7")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_element.GetAttribute("F_pricesy8")), 1, 1);

                        _z0 += Convert.ToDecimal(_element.GetAttribute("F_pricesy4") == "" ? "0" : _element.GetAttribute("F_pricesy4"));
                        _z1 += Convert.ToDecimal(_element.GetAttribute("F_pricesy6") == "" ? "0" : _element.GetAttribute("F_pricesy6"));
                        _z2 += Convert.ToDecimal(_element.GetAttribute("F_pricesy7") == "" ? "0" : _element.GetAttribute("F_pricesy7"));
                        _z3 += Convert.ToDecimal(_element.GetAttribute("F_pricesy8") == "" ? "0" : _element.GetAttribute("F_pricesy8"));
                    }
                    pdfGenerate.AddToCell2("");

                    pdfGenerate.AddToCell2("部分合计");

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    //空
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    //空
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z0.ToString()), 1, 1);

                    //空
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z1.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z2.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_z3.ToString()), 1, 1);

                    total0 += _z0;
                    total1 += _z1;
                    total2 += _z2;
                    total3 += _z3;

                }


            }
            // The total row uses the subtotal layout with the 合计 label; it is written even when no
            // group matched, in which case every sum is 0.
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("合计");

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            //空
            pdfGenerate.AddToCell2_Right("", 1, 1);
            //空
            pdfGenerate.AddToCell2_Right("", 1, 1);


            // Sits in the 招标控制价 column, matching _z0 in the subtotal rows.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(total0.ToString()), 1, 1);

            //空
            pdfGenerate.AddToCell2_Right("", 1, 1);
            // total1, total2 and total3 fill the last three columns in the same order as _z1, _z2
            // and _z3.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(total1.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(total2.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(total3.ToString()), 1, 1);

            // The table is added to the section only after its last cell, so all rows written
            // through pdfGenerate above are included.
            pdfGenerate.AddInSection(table, section);
            // Starts a new page after the section, so whatever is written next begins on a fresh
            // page.
            pdfGenerate.NewSectionPage(section);
        }

    }


}
