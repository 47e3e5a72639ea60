/*
 * Renders the bill-of-quantities composite unit price analysis table as a PDF section.
 * WriteSection adds a title and a project-name line, then gets an 11-column table with its header
 * from CreateTable. It loads the cost rows under the "gdft" node into a dictionary keyed by bm_id,
 * then walks each child of the "zhdj" node. For each item it writes an item row, one row per
 * ls_qdhj consumption child, one row per listed pays child, and a closing row with the
 * estimated-price total. Cells are written through pdfGenerate rather than the table object, so
 * each row supplies exactly 11 cells to stay aligned with the header.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using System.Data;
using System.Xml;
using PdfWriterDialog;


namespace App.Reports2
{
    /// <summary>
    /// Both methods are static; all layout state lives in the PDFGenerate instance passed in.
    /// </summary>
    public class ReportBuilder
    {
        /// <summary>
        /// Value matched against a cost row's mat_type column; pays entries whose row has this type
        /// are listed even when their source is not fyhz.
        /// </summary>
        private const string MainMaterialType = "主要材料";

        static private PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            // This font applies to the header cells created below; WriteSection sets the size-9
            // font again after this returns, before writing data rows.
            pdfGenerate.SetFont(PDFCommon.PINGFANGFontPath, 9, 1);
            float[] widths;
            // Relative widths, one per column; the 11 entries match the column count passed to
            // CreatePDFTable.
            widths = new float[] { 1f, 3, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(11, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page when
            // the table breaks across pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("词目");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("合价");
            // The nested table has five equal columns; its first cell spans all five and heads the
            // amount group, and the next five label the 人工费, 材料费, 机具费, 设备费 and 合计 columns.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f };
            PdfPTable innerTable = pdfGenerate.CreatePDFTable(widths);
            innerTable.AddCell(pdfGenerate.CreateCell2("金额（元）", 1, 5));
            innerTable.AddCell(pdfGenerate.CreateCell2("人工费合计"));
            innerTable.AddCell(pdfGenerate.CreateCell2("材料费合计"));
            innerTable.AddCell(pdfGenerate.CreateCell2("机具费合计"));
            innerTable.AddCell(pdfGenerate.CreateCell2("设备费合计"));
            innerTable.AddCell(pdfGenerate.CreateCell2("合计"));
            // The nested table fills one outer cell spanning five columns, so the header row
            // covers 5 + 5 + 1 = 11 columns.
            pdfGenerate.AddToCell2(innerTable, 1, 5);
            pdfGenerate.AddToCell2("不含税综合单价");
            return table;
        }

        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl
            (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache, string zylb,string Jsfs)
        {
            // The section is numbered within globalCache.chap; the table is added to it only at
            // the end.
            Section section = pdfGenerate.CreateSection("工程量清单综合单价分析表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFCommon.PINGFANGFontPath, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单综合单价分析表"), section);
            pdfGenerate.SetFont(PDFCommon.PINGFANGFontPath, 9);
            Phrase top1Left = pdfGenerate.CreatePhrase("工程名称：");
            Chunk top1Right = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(top1Left, top1Right), section);
            PdfPTable table = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(PDFCommon.PINGFANGFontPath, 9);

            // If either node is missing, the item loop is skipped and only the header table is
            // added to the section.
            XmlNode nodeZhdj = globalCache.doc_temp.SelectSingleNode("zhdj");
            XmlNode nodeGclqd = globalCache.doc_temp.SelectSingleNode("gdft");
            XmlNode nodegclqdft = globalCache.doc_temp.SelectSingleNode("gdft");
            // Parses the gdft XML into a DataSet and uses only its first table; with no node or no
            // tables, the lookup dictionary below stays empty.
            System.Data.DataSet ds = nodeGclqd != null ? PDFCommon.ConvertXMLToDataSet(nodeGclqd.OuterXml) : new System.Data.DataSet();
            System.Data.DataView dv = null;
            if (ds.Tables.Count > 0)
                dv = ds.Tables[0].DefaultView;
            // Maps bm_id to its cost row; when a bm_id repeats, the first row is kept, so a pays
            // child with that id always reads the first row.
            Dictionary<string, DataRow> GclqddanjgList = new Dictionary<string, DataRow>();
            if (dv != null)
            {
                foreach (DataRow dr in dv.Table.Rows)
                {
                    if (!GclqddanjgList.ContainsKey(dr["bm_id"].ToString()))
                        GclqddanjgList.Add(dr["bm_id"].ToString(), dr);
                }
            }

            if (nodeZhdj != null && nodeGclqd != null)
            {

                foreach (XmlNode nodeqd in nodeZhdj.ChildNodes)
                {
                    XmlElement xmle = (XmlElement)nodeqd;
                    decimal fys_hsjhj;
                    fys_hsjhj = 0;
                    

                    // XmlElement.GetAttribute returns an empty string for a missing attribute,
                    // which is read here as 0; any other non-numeric text makes Convert.ToDecimal
                    // throw FormatException, ending the whole section.
                    decimal zc_rgf_hj = System.Convert.ToDecimal(xmle.GetAttribute("hs_rgf_hj") == "" ? "0" : xmle.GetAttribute("hs_rgf_hj"));
                    decimal zc_clf_hj = System.Convert.ToDecimal(xmle.GetAttribute("hs_clf_hj") == "" ? "0" : xmle.GetAttribute("hs_clf_hj"));
                    decimal zc_jxf_hj = System.Convert.ToDecimal(xmle.GetAttribute("hs_jxf_hj") == "" ? "0" : xmle.GetAttribute("hs_jxf_hj"));
                    decimal zc_sbf_hj = System.Convert.ToDecimal(xmle.GetAttribute("hs_sbf_hj") == "" ? "0" : xmle.GetAttribute("hs_sbf_hj"));
                    decimal bd_rgf_hj = System.Convert.ToDecimal(xmle.GetAttribute("bd_rgf_hj") == "" ? "0" : xmle.GetAttribute("bd_rgf_hj"));
                    if (zylb== "planting")
                        fys_hsjhj = zc_jxf_hj + bd_rgf_hj;
                    else if(zylb=="W-1" || zylb=="W-2" || zylb=="W-3" || zylb=="W-4")
                        fys_hsjhj = zc_jxf_hj;

                    //qdcf
                    pdfGenerate.AddToCell2(xmle.GetAttribute("xh"));
                    // Item row: index, name, unit and quantity, an empty 合价 cell, the four bd_
                    // totals as stored, a 合计 computed from the hs_ figures, and bddj as the unit
                    // price.
                    pdfGenerate.AddToCell2(xmle.GetAttribute("ms"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("dw"), 1, 1);
                    pdfGenerate.AddToCell2(xmle.GetAttribute("sl"));
                    pdfGenerate.AddToCell2_Right("", 1, 1);


                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("bd_rgf_hj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("bd_clf_hj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("bd_jxf_hj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("bd_sbf_hj")), 1, 1);
                    // This 合计 is hs_rgf_hj + hs_clf_hj rounded half away from zero to 2 places, so
                    // 12.345 + 0 gives 12.35; the other amount cells print attribute text through
                    // ConvertJE without recalculation.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zc_rgf_hj + zc_clf_hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("bddj")), 1, 1);

                    //耗量
                    if (xmle.SelectNodes("ls_qdhj") != null)
                    {
                        // One row per consumption child; each of its totals is multiplied by the
                        // child quantity divided by the item quantity.
                        foreach (XmlElement xmle1 in xmle.SelectNodes("ls_qdhj"))
                        {
                            decimal ls_qdhjzqdhj;
                            ls_qdhjzqdhj = 0;
                            decimal ls_qdhjzqdhj1;
                            ls_qdhjzqdhj1 = 0;
                            decimal ls_qdhjzqdhj2;
                            ls_qdhjzqdhj2 = 0;

                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(xmle1.GetAttribute("ms"));
                            pdfGenerate.AddToCell2_Left(xmle1.GetAttribute("dw"), 1, 1);
                            pdfGenerate.AddToCell2(xmle1.GetAttribute("sl"));
                            // Worked example: child sl 25 and item sl 10 give a ratio of 2.5, and
                            // with bd_rgf_hj 40 the 人工费 cell shows 100.00. An empty or zero item
                            // quantity sets the ratio to 0, so every amount in the row prints as
                            // 0.
                            decimal hjsl = System.Convert.ToDecimal(xmle1.GetAttribute("sl") == "" ? "0" :xmle1.GetAttribute("sl"));
                            decimal hjsl1 = System.Convert.ToDecimal(xmle.GetAttribute("sl") == "" ? "0" : xmle.GetAttribute("sl"));
                            decimal sl;
                            sl = 0; if(hjsl1!=0)
                            {
                                // The ratio is kept to 6 places for the multiplications below,
                                // while the 合价 cell shows it rounded to 3, so 1/3 is used as
                                // 0.333333 but printed as 0.333.
                                sl = Math.Round(hjsl / hjsl1, 6, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                sl = 0;
                            }

                            //本地定额
                            ls_qdhjzqdhj = System.Convert.ToDecimal(xmle1.GetAttribute("bd_rgf_hj") == "" ? "0" : xmle1.GetAttribute("bd_rgf_hj"))*sl;
                            ls_qdhjzqdhj1 = System.Convert.ToDecimal(xmle1.GetAttribute("bd_clf_hj") == "" ? "0" : xmle1.GetAttribute("bd_clf_hj"))*sl;
                            ls_qdhjzqdhj2 = System.Convert.ToDecimal(xmle1.GetAttribute("bd_jxf_hj") == "" ? "0" : xmle1.GetAttribute("bd_jxf_hj"))*sl;

                            // The ratio goes in the 合价 column and the three scaled amounts in 人工费,
                            // 材料费 and 机具费; the last three columns stay empty to complete 11 cells.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ls_qdhjzqdhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ls_qdhjzqdhj1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ls_qdhjzqdhj2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                            pdfGenerate.AddToCell2_Right("", 1, 1);

                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);

                        }

                    }

                    // Running total for this item of the fyhz-sourced pays amounts, printed in the
                    // closing row.
                    decimal zgj = 0;
                    if (xmle.SelectNodes("pays") != null)
                    {
                        foreach (XmlElement xmle_pays in xmle.SelectNodes("pays"))
                        {
                            // Pays children whose bm_id has no cost row are skipped entirely and
                            // add nothing to the total.
                            if (GclqddanjgList.ContainsKey(xmle_pays.GetAttribute("bm_id").ToString()))
                            {
                                DataRow dr = GclqddanjgList[xmle_pays.GetAttribute("bm_id").ToString()];

                                string strpay_name = dr["ms"].ToString();
                                string strunit = dr["dw"].ToString();
                                string strsl = dr["sl"].ToString();
                                string strmatType = dr["mat_type"].ToString();
                                // Only fyhz-sourced entries and main materials are listed; an fyhz
                                // entry also gets the 暂估价 suffix on its name.
                                if (xmle_pays.GetAttribute("source") == "fyhz" || strmatType == MainMaterialType)
                                {
                                    pdfGenerate.AddToCell2("");
                                    if (xmle_pays.GetAttribute("source") == "fyhz")
                                    {
                                        pdfGenerate.AddToCell2(strpay_name + "(暂估价)");
                                    }
                                    else
                                    {
                                        pdfGenerate.AddToCell2(strpay_name);
                                    }
                                    pdfGenerate.AddToCell2_Left(strunit, 1, 1);
                                    // The quantity printed here is the cost row's sl text, while
                                    // the ratio below uses the pays child's own sl attribute.
                                    pdfGenerate.AddToCell2(strsl);
                                    

                                    decimal sl;

                                    decimal zc_zhdj_f = System.Convert.ToDecimal(dr["hs_zhdj"].ToString() == "" ? "0" : dr["hs_zhdj"].ToString());
                                    decimal bd_zhdj_f = System.Convert.ToDecimal(dr["bd_zhdj"].ToString() == "" ? "0" : dr["bd_zhdj"].ToString());
                                    // Same scaling as the consumption rows: pays sl 3 over item sl
                                    // 2 gives a ratio of 1.5.
                                    decimal qdsl = System.Convert.ToDecimal(xmle_pays.GetAttribute("sl") == "" ? "0" : xmle_pays.GetAttribute("sl"));
                                    decimal qdsl1 = System.Convert.ToDecimal(xmle.GetAttribute("sl") == "" ? "0" : xmle.GetAttribute("sl"));
                                    
                                    if (qdsl1 != 0)
                                    {
                                        sl = Math.Round(qdsl / qdsl1, 6, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        sl = 0;
                                    }
                                    decimal zgjsl;
                                    // Price basis is hs_zhdj when Jsfs is 筑价通 and bd_zhdj
                                    // otherwise; with ratio 1.5 and price 80, the 材料费 cell shows
                                    // 120.00.
                                    if(Jsfs==("筑价通"))
                                        zgjsl= sl * zc_zhdj_f;
                                    else
                                        zgjsl = sl * bd_zhdj_f;

                                    // The ratio goes in 合价, an empty 人工费, the amount in 材料费, and
                                    // four empty cells to fill 11.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgjsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    pdfGenerate.AddToCell2_Right("", 1, 1);
                                    // Only fyhz entries add to zgj; main materials are shown but
                                    // not totalled. The unrounded product is added, so rounding
                                    // happens once, on the final sum.
                                    if (xmle_pays.GetAttribute("source") == "fyhz")
                                        if (Jsfs == ("筑价通"))
                                        zgj += sl * zc_zhdj_f;
                                        else
                                            zgj += sl * bd_zhdj_f;

                                }

                            }

                        }
                    }

                    // Closing row: the label sits in the 单位 column and zgj in the 材料费 column, with
                    // empty cells elsewhere to make 11.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("不含税综合单价", 1, 1);
                    pdfGenerate.AddToCell2("元");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");


                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }



            }
            // The table is added only after every row is written; with no zhdj or gdft node, it
            // holds just the header row.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);

        }
    }
}
