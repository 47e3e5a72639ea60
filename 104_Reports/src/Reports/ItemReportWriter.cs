/*
 * Renders the bill-of-quantities pricing table into a PDF, one 12-column table per unit element of
 * the cached XML document. WriteGclZhdj builds a lookup table from the GLGX node and gathers GCLB
 * elements under XMLX/GCXMLB through searchNodes. It then also visits the children of XMLX/XMKJB
 * whose HJ is nonzero. For each element, write_table1 writes the unit header, the column headings,
 * one priced row per GCLLBS child, the total, tax and grand-total rows, and then the list-item
 * breakdown from write_CList. Running totals for a table live in static fields that write_table1
 * resets and write_Table_2 adds to, so one table must be finished before the next begins.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports
{
    /// <summary>
    /// Read as (text, row span, column span), every AddToCell2 row written here fills exactly the
    /// 12 columns created in WriteGclZhdj. Any cell added or removed must be balanced by changing a
    /// span.
    /// </summary>
    public class ItemReportWriter
    {
        #region 静态字段
        /// <summary>
        /// Unrounded running sums of quantity times unit value for the current table, for SGFBF,
        /// adjusted CLF, GLF, RGF and GF in that order. write_section_3 shows the last two as one
        /// sum.
        /// </summary>
        private static decimal s_Total1 = new decimal();
        private static decimal s_Total2 = new decimal();
        private static decimal s_Total3 = new decimal();
        private static decimal s_Total4 = new decimal();
        private static decimal s_Total5 = new decimal();
        /// <summary>
        /// HJ string of the current unit, set by write_table1 and printed unparsed by
        /// write_section_5.
        /// </summary>
        private static string s_Hjje_Sx = string.Empty;
        #endregion

        /// <summary>
        /// Writes the one-row unit header: four label/value pairs of two columns each, then two
        /// single-column pairs. GCL is shown to 3 places, with halves rounded away from zero, then
        /// passed through TrimDouble. A non-numeric GCL makes Convert.ToDecimal throw
        /// FormatException.
        /// </summary>
        private static void write_section_1_you(XmlElement EL, PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2("单位编号：", 1, 2);
            pdfGenerate.AddToCell2(EL.GetAttribute("DWBH"), 1, 2);
            pdfGenerate.AddToCell2("工程名称:", 1, 2);
            pdfGenerate.AddToCell2(EL.GetAttribute("XMBH"), 1, 2);
            pdfGenerate.AddToCell2("标段编号：");
            pdfGenerate.AddToCell2(EL.GetAttribute("XMMC"));
            pdfGenerate.AddToCell2("工程量：");
            decimal decGCL = System.Convert.ToDecimal(EL.GetAttribute("GCL") == "" ? "0" : EL.GetAttribute("GCL"));
            pdfGenerate.AddToCell2(PDFGenerate.TrimDouble(System.Math.Round(decGCL, 3, MidpointRounding.AwayFromZero).ToString()));
        }

        /// <summary>
        /// Writes a two-row heading. The four (2,1) cells fill both rows on the left, the two (1,4)
        /// groups fill the rest of row one, and the eight single cells fill row two beneath those
        /// groups.
        /// </summary>
        private static void write_header_zero(PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2("序号", 2, 1);
            pdfGenerate.AddToCell2("项目编码", 2, 1);
            pdfGenerate.AddToCell2("项目名称", 2, 1);
            pdfGenerate.AddToCell2("GCL", 2, 1);
            pdfGenerate.AddToCell2("CLF", 1, 4);
            pdfGenerate.AddToCell2("工程量", 1, 4);
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("");
        }

        /// <summary>
        /// Writes one priced row: four identifying cells, four unit values, then the same four
        /// values multiplied by the quantity GCL. Shown cells are rounded to 2 places, but the
        /// static totals take the unrounded products. A table total can therefore differ from the
        /// sum of its shown cells by a cent or so.
        /// </summary>
        private static void write_Table_2(XmlElement EL, PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2(EL.GetAttribute("DWBH"));//单位编号
            pdfGenerate.AddToCell2_Left(EL.GetAttribute("XMBH"), 1, 1);
            pdfGenerate.AddToCell2(EL.GetAttribute("XMMC"));
            decimal decV = System.Convert.ToDecimal(EL.GetAttribute("GCL") == "" ? "0" : EL.GetAttribute("GCL"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(System.Math.Round(decV, 3, MidpointRounding.AwayFromZero)
                .ToString()), 1, 1);

            // GetAttribute gives an empty string for a missing attribute too, so both a missing
            // and an empty attribute count as 0.
            decimal Temp1 = System.Convert.ToDecimal(EL.GetAttribute("SGFBF") == "" ? "0" : EL.GetAttribute("SGFBF"));
            decimal Temp2 = System.Convert.ToDecimal(EL.GetAttribute("CLF") == "" ? "0" : EL.GetAttribute("CLF"));
            decimal Temp3 = System.Convert.ToDecimal(EL.GetAttribute("SGJSCSF") == "" ? "0" : EL.GetAttribute("SGJSCSF"));
            decimal Temp4 = System.Convert.ToDecimal(EL.GetAttribute("QTF") == "" ? "0" : EL.GetAttribute("QTF"));
            decimal Temp5 = System.Convert.ToDecimal(EL.GetAttribute("GLF") == "" ? "0" : EL.GetAttribute("GLF"));
            decimal Temp6 = System.Convert.ToDecimal(EL.GetAttribute("RGF") == "" ? "0" : EL.GetAttribute("RGF"));
            decimal Temp8 = System.Convert.ToDecimal(EL.GetAttribute("GF") == "" ? "0" : EL.GetAttribute("GF"));
            // The fourth value is RGF plus GF. The totals keep those two apart and only recombine
            // them in write_section_3.
            decimal Temp7 = Temp6 + Temp8;
            // Example: CLF 100, SGJSCSF 15 and QTF 5 give an adjusted value of 80; with GCL 2.5
            // the amount cell shows 200.00.
            Temp2 = Temp2 - Temp3 - Temp4;
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(Temp1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(Temp2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(Temp5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(Temp7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(Temp1 * decV, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(Temp2 * decV, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(Temp5 * decV, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(Temp7 * decV, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // Rounding gap example: SGFBF 10.005 with GCL 2.5 gives 25.0125, which is shown as
            // 25.01 but added to s_Total1 in full.
            s_Total1 += Temp1 * decV;
            s_Total2 += Temp2 * decV;
            s_Total3 += Temp5 * decV;
            s_Total4 += Temp6 * decV;
            s_Total5 += Temp8 * decV;
        }

        /// <summary>
        /// Writes the unit-total row from the sums write_Table_2 built since write_table1 last
        /// reset them. The (1,2) label and (1,6) blank cover columns 1–8, so the four totals land
        /// in columns 9–12, under the per-row amount cells.
        /// </summary>
        private static void write_section_3(PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2("单位合计", 1, 2);
            pdfGenerate.AddToCell2("", 1, 6);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                System.Math.Round(s_Total1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                System.Math.Round(s_Total2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                System.Math.Round(s_Total3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                System.Math.Round(s_Total4 + s_Total5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes the tax row. The label is the SJ attribute followed by a percent-VAT suffix. The
        /// value spans the four amount columns and is SGJSCSF plus QTF read from the unit element
        /// itself. These are the same attribute names write_Table_2 subtracts from each row's CLF.
        /// </summary>
        private static void write_section_4(XmlElement EL, PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2_Right((EL.GetAttribute("SJ")) + "%增值税", 1, 2);
            pdfGenerate.AddToCell2("", 1, 6);
            decimal Temp11 = System.Convert.ToDecimal(EL.GetAttribute("SGJSCSF") == "" ? "0" : EL.GetAttribute("SGJSCSF")) +
                                  System.Convert.ToDecimal(EL.GetAttribute("QTF") == "" ? "0" : EL.GetAttribute("QTF"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                System.Math.Round(Temp11, 2, MidpointRounding.AwayFromZero).ToString()), 1, 4);
        }

        /// <summary>
        /// Writes the grand-total row from the HJ string stored by write_table1, passed to
        /// ConvertJE with no parsing or rounding.
        /// </summary>
        private static void write_section_5(PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2("工程含税定额总额", 1, 8);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(s_Hjje_Sx), 1, 4);

        }

        //招标清单项目表
        private static void write_CList(XmlNode xml_PDF, System.Data.DataView table_XM, PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache Globalcache)
        {
            //查找汇总表清单个数
            int intListCount = 3;
            // This first loop only counts rows. intListCount starts at 3 for the heading row and
            // the two closing rows, plus one per GCXM whose LBH finds a dictionary row with XMFL
            // other than 6 or 60. The count becomes the row span of the left label cell, so this
            // filter must match the drawing loop below or the table's rows fall out of line.
            if (xml_PDF.SelectSingleNode("GCXMLB") != null)
            {
                XmlNodeList nodelist = xml_PDF.SelectNodes("GCXMLB/GCXM");
                foreach (XmlNode xml_node in nodelist)
                {
                    XmlElement element = (XmlElement)xml_node;
                    string sLBH = element.GetAttribute("LBH");
                    //查数据字典里是否有清单
                    DataRow[] drs_table = table_XM.Table.Select("BH='" + sLBH.Replace("'", "''") + "'");
                    if (drs_table.Length != 0)
                    {
                        string sFLLX = drs_table[0]["XMFL"].ToString();
                        if (sFLLX != "6" && sFLLX != "60")
                        {
                            intListCount += 1;
                        }
                    }
                }
            }
            //打印表头
            pdfGenerate.AddToCell2("工程量清单分类明细", intListCount, 1);
            // Heading row: the (1,5) blank plus six single cells fill the 11 columns to the right
            // of the spanning label.
            pdfGenerate.AddToCell2("", 1, 5);
            pdfGenerate.AddToCell2("XMMC");
            pdfGenerate.AddToCell2("GCL");
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("单位工程金额（元）");
            pdfGenerate.AddToCell2("");

            XmlNodeList nodelist_xmlpdf = xml_PDF.SelectNodes("GCXMLB/GCXM");
            decimal dec_sg = 0;//施工部分（不含规费）-人材机费用
            decimal dec_qd = 0;//规费（专业措施项目费）---清单
            foreach (XmlNode xml_node in nodelist_xmlpdf)
            {
                XmlElement element = (XmlElement)xml_node;
                decimal Gclsl_gclqd;
                string sLBH_Qd = element.GetAttribute("LBH");
                string sV_Gclsl = element.GetAttribute("GCL");
                Gclsl_gclqd = System.Convert.ToDecimal(sV_Gclsl == "" ? "0" : sV_Gclsl);
                //查数据字典里是否有清单
                DataRow[] drs_table = table_XM.Table.Select("BH='" + sLBH_Qd.Replace("'", "''") + "'");
                if (drs_table.Length != 0)
                {

                    string sFLLX = drs_table[0]["XMFL"].ToString();
                    if (drs_table.Length != 0 && sFLLX != "6" && sFLLX != "60")
                    {
                        // Each item row fills 11 columns in this order: item code joined with the
                        // parent code across five columns, the name, the quantity to 3 places,
                        // then two pairs of unit value and amount.
                        pdfGenerate.AddToCell2_Left(drs_table[0]["XMBH"].ToString() + drs_table[0]["PARENTXM"].ToString(), 1, 5);
                        pdfGenerate.AddToCell2(drs_table[0]["XMMC"].ToString());
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                            System.Math.Round(Gclsl_gclqd, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        decimal Dg_gclqd = System.Convert.ToDecimal(drs_table[0]["CLF"].ToString() == "" ? "0" : drs_table[0]["CLF"].ToString());
                        // With XMFL 3, the dictionary CLF and its amount go in the first pair and
                        // the unrounded amount is added to dec_sg. Every other kept type fills the
                        // second pair and adds to dec_qd.
                        if (drs_table[0]["XMFL"].ToString() == "3")//施工项目清单
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Dg_gclqd.ToString()), 1, 1);
                            dec_sg += Dg_gclqd * Gclsl_gclqd;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                System.Math.Round(Dg_gclqd * Gclsl_gclqd, 2, MidpointRounding.AwayFromZero).ToString()),
                                1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        }
                        else //专业措施项目
                        {
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Dg_gclqd.ToString()), 1, 1);
                            dec_qd += Dg_gclqd * Gclsl_gclqd;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                                System.Math.Round(Dg_gclqd * Gclsl_gclqd, 2, MidpointRounding.AwayFromZero).ToString()),
                                1, 1);
                        }//专业措施项目费

                    }

                }

            }
            // The closing rows read the unit element's own CLF and GCL. jine1 is CLF divided by
            // GCL, rounded by Math.Round's default banker's rounding rather than away from zero,
            // and is 0 when GCL is 0. jine is CLF minus jine1.
            XmlElement element_ = (XmlElement)xml_PDF;
            decimal jine, jine1, jine3, jine4, jine5, jine6, jine7;
            jine = new decimal();
            jine1 = new decimal();
            jine3 = System.Convert.ToDecimal(element_.GetAttribute("CLF") == "" ? "0" : element_.GetAttribute("CLF"));
            jine4 = System.Convert.ToDecimal(element_.GetAttribute("CLF") == "" ? "0" : element_.GetAttribute("CLF"));
            jine6 = System.Convert.ToDecimal(element_.GetAttribute("GCL") == "" ? "0" : element_.GetAttribute("GCL"));
            jine7 = System.Convert.ToDecimal(element_.GetAttribute("SGJSCSF") == "" ? "0" : element_.GetAttribute("SGJSCSF"));
            if (jine6 != 0) { jine1 = System.Math.Round(jine4 / jine6, 2); } else jine1 = 0;

            // Example: CLF 1000 and GCL 8 give jine1 125.00 and jine 875. With dec_sg 600 and
            // dec_qd 100, the subtotal row shows 275.00 and 25.00, and the total row shows 875.00
            // and 125.00.
            jine = jine3 - jine1;
            jine5 = jine - dec_sg;
            jine7 = jine1 - dec_qd;
            // Both closing rows use a (1,7) label plus four single cells, again 11 columns beside
            // the spanning label.
            pdfGenerate.AddToCell2("本页小计", 1, 7);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                System.Math.Round(jine5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                System.Math.Round(jine7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                System.Math.Round(jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                System.Math.Round(jine1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Builds one complete table for a unit element and always returns true. It resets the
        /// static totals first so sums from the previous table do not carry over. It stores HJ
        /// before write_section_5 reads it, and writes sections top to bottom because each call
        /// appends cells in order.
        /// </summary>
        private static bool write_table1(XmlNode xml_PDF, System.Data.DataView table_XM, PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache Globalcache)
        {
            s_Total1 = 0;
            s_Total2 = 0;
            s_Total3 = 0;
            s_Total4 = 0;
            s_Total5 = 0;

            pdfGenerate.SetFont("宋体", 9);
            XmlNode xn;
            XmlElement element_gc = (XmlElement)xml_PDF;
            write_section_1_you(element_gc, pdfGenerate);
            s_Hjje_Sx = element_gc.GetAttribute("HJ");//单位工程合计
            pdfGenerate.AddToCell2("工程量清单计价表", 1, 12);

            write_header_zero(pdfGenerate);
            // Only parents named XMLX, GCXMLX, XMKJB, GCXM or GCXMLB produce line items. Under any
            // other parent the table shows headers and zero totals only.
            if (xml_PDF.ParentNode.LocalName == "XMLX" || xml_PDF.ParentNode.LocalName == "GCXMLX" || xml_PDF.ParentNode.LocalName == "XMKJB")
            {
                // Each GCLLBS child is cast to XmlElement and becomes one priced row. With no
                // GCLLBS child, the table gets no item rows and zero totals.
                xn = xml_PDF.SelectSingleNode("GCLLBS");
                if (xn != null)
                {
                    foreach (XmlNode xn_ in xn.ChildNodes)
                    {
                        XmlElement element = (XmlElement)xn_;
                        write_Table_2(element, pdfGenerate);
                    }
                }
            }
            else if (xml_PDF.ParentNode.LocalName == "GCXM" || xml_PDF.ParentNode.LocalName == "GCXMLB")
            {

                xn = xml_PDF.SelectSingleNode("GCLLBS");
                if (xn != null)
                {
                    foreach (XmlNode xn_ in xn.ChildNodes)
                    {
                        XmlElement element = (XmlElement)xn_;
                        write_Table_2(element, pdfGenerate);
                    }
                }
            }
            // The total, tax and grand-total rows follow the item rows. write_CList then appends
            // its breakdown to the same table.
            write_section_3(pdfGenerate);
            write_section_4(element_gc, pdfGenerate);
            write_section_5(pdfGenerate);

            write_CList(xml_PDF, table_XM, pdfGenerate, Globalcache);
            return true;
        }

        /// <summary>
        /// Public entry point that adds the whole pricing-table section. It passes the current
        /// chapter to AddInChapter and puts a fresh Chapter in globalCache both before and after
        /// writing. It writes the title at size 18 and a heading line with the unit name and code
        /// at size 9. Tables are written only when the GLGX conversion yields at least one
        /// DataTable.
        /// </summary>
        public static void WriteGclZhdj(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程量清单计价表", 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            globalCache.chap = new Chapter(1);

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单计价表"), section);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0,
                "一、工程名称："
                + globalCache.strDwgcMC
                + "               标段编号："
                + globalCache.strDwgcBH
                + "               第  页  共   页"), section);

            //加载字典表供生成PDF使用
            DataSet ds = PDFCommon.ConvertXMLToDataSet(
               globalCache.doc_temp.SelectSingleNode("XMLX/GCWZB/GLGX").OuterXml);
            if (ds.Tables.Count != 0)
            {
                System.Data.DataView table_XM = ds.Tables[0].DefaultView;
                XmlNode node_gclxm = globalCache.doc_temp.SelectSingleNode("XMLX/GCXMLB");//工程项目信息
                ArrayList xmlist_gclxm = new ArrayList();
                searchNodes(pdfGenerate, globalCache, xmlist_gclxm, node_gclxm, table_XM); //将shuju拦截到list里面去
                int indx = 0;
                foreach (XmlNode xn in xmlist_gclxm)
                {
                    // Twelve equal weights give twelve equally wide columns, matching the spans
                    // every writer above relies on.
                    float[] w = { 2,2,2,2,2,2,2,2,2,2,2,2 };
                    PdfPTable table = pdfGenerate.CreatePDFTable(12, w);
                    XmlElement el = (XmlElement)xn;
                    // The cells from write_table1 and the two borderless footer rows are written
                    // after CreatePDFTable and before the table is added to the section.
                    write_table1(el, table_XM, pdfGenerate, globalCache);
                    pdfGenerate.AddToCell2_NoBoard_Left("附录1 工程量清单计价表", 1, 12);
                    pdfGenerate.AddToCell2_NoBoard("第届中华人民改和国造价工程师职业大赛建设工程计量与计价软件大赛赛表格（ST-VP3.0.0.7）", 1, 12);
                    pdfGenerate.AddInSection(table, section);
                    indx++;
                    // Every 50 tables, the section's elements are added to the document and the
                    // section is emptied. For example, with 120 tables it flushes after the 50th
                    // and 100th, and the last 20 are flushed after the XMKJB loop.
                    if (indx % 50 == 0)
                    {
                        foreach (IElement e in section)
                           pdfGenerate.document.Add(e);
                        (section).Clear();
                        //清空内存
                        System.GC.Collect();
                    }
                }

                XmlNode xml_node_xmkj = globalCache.doc_temp.SelectSingleNode("XMLX/XMKJB");
                // Each XMKJB child gets a table only when its HJ is nonzero; an empty or missing
                // HJ counts as 0 and is skipped. Their parent is XMKJB, which write_table1 accepts
                // for item rows. These tables do not advance the 50-table counter.
                foreach (XmlNode xn in xml_node_xmkj.ChildNodes)
                {
                    decimal gcl;
                    float[] w = { 2,2,2,2,2,2,2,2,2,2,2,2 };
                    PdfPTable tb = pdfGenerate.CreatePDFTable(12, w);
                    XmlElement el = (XmlElement)xn;
                    gcl = System.Convert.ToDecimal(el.GetAttribute("HJ") == "" ? "0" : el.GetAttribute("HJ"));
                    if (gcl == 0) continue;
                    write_table1(xn, table_XM, pdfGenerate, globalCache);
                    pdfGenerate.AddToCell2_NoBoard_Left("附录1 工程量清单计价表", 1, 12);
                    pdfGenerate.AddToCell2_NoBoard("第届中华人民改和国造价工程师职业大赛建设工程计量与计价软件大赛赛表格（ST-VP3.0.0.7）", 1, 12);
                    pdfGenerate.AddInSection(tb, section);
                }
                // Final flush of everything still held in the section after both loops.
                foreach (IElement e in section)
                   pdfGenerate.document.Add(e);
                (section).Clear();
            }
            pdfGenerate.NewSectionPage(section);
            globalCache.chap = new Chapter(1);
        }

        /// <summary>
        /// Walks depth first, recursing into every GCXMLX child before adding the current node's
        /// own GCLB children. GCLB elements from nested GCXMLX levels are therefore listed before
        /// their parent's. From XMLX/GCXMLB it reaches only GCLB nodes placed directly under it or
        /// under a chain of GCXMLX nodes.
        /// </summary>
        private static void searchNodes(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList xmlist_gclxm, XmlNode node, System.Data.DataView table_XM)
        {
            foreach (XmlNode xn in node.SelectNodes("GCXMLX"))
            {
                searchNodes(pdfGenerate, globalCache, xmlist_gclxm, xn, table_XM);
            }
            foreach (XmlNode xn in node.SelectNodes("GCLB"))
            {
                xmlist_gclxm.Add(xn);
            }
        }

    }
}
