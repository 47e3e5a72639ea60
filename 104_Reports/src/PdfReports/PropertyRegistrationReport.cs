/*
 * Builds one PDF section of equipment entry and exit records from the XML in globalCache.doc_temp.
 * For each contract row it writes three header rows, a two-row column title block, one line per
 * distinct record and a total row into a ten-column table. Record details come from the first
 * table of a DataSet built from all of /datainputs, looked up by the jqcjlguid attribute of nested
 * rcj nodes. Quantities are merged per id before printing, and the rounded line amounts are summed
 * into the static HjAll, which is reset at the start of each contract row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
namespace PdfReports
{
    /*
    * 功能:建设工程交易-施工机械设备进出场记录表
    */


    public class PropertyRegistrationReport
    {
        /// <summary>
        /// Running total of rounded line amounts for the contract row being written. It is static,
        /// so it keeps the last row's value after the method returns and is shared by every caller.
        /// </summary>
        public static decimal HjAll = 0;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteRegistrationSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            //遍历所有施工机械设备进出场
            iTextSharp.text.Section section = pdfGenerate.CreateSection("施工机械设备进出场" + ((char)0x7c07)+((char)0x8bb0)+((char)0x8868) + "\n", 1, globalCache.chap);
            pdfGenerate.SetFont("reader/fw_sj/simsun.ttc,0", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "施工机械设备进出场" + ((char)0x7c07)+((char)0x8bb0)+((char)0x8868)), section);
            //--------------------------主材xml---------------基本情况------------------//
            DataSet jbqkDs = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("/datainputs").OuterXml);
            //所有记录
            System.Xml.XmlNodeList xmlnodeDortavo = globalCache.doc_temp.SelectNodes("/datainputs/dataset[@tablename='表']/data/rows");
            // With no tables or no rows, an empty phrase is added so the section still has
            // content. The table is still created and added below; if there are no tables it stays
            // empty.
            if ((jbqkDs.Tables.Count == 0) || (xmlnodeDortavo.Count == 0))
            {
                iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase("");
                iTextSharp.text.Chunk c = pdfGenerate.CreateChunk("");
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);
            }
            // Ten weights, one for each of the ten columns requested on the next line. Every row
            // written below is laid out so that its spans add up to ten.
            float[] gl = { 1, 2, 3, 4, 2, 2, 2,2,2,2 };
            iTextSharp.text.pdf.PdfPTable jscs = pdfGenerate.CreatePDFTable(10, gl);
            pdfGenerate.SetFont("reader/fw_sj/simsun.ttc,0", 9);
            if (jbqkDs.Tables.Count != 0)
            {
                DataView dv = jbqkDs.Tables[0].DefaultView;
                foreach (System.Xml.XmlNode row in xmlnodeDortavo)
                {
                    // Reset here so each contract row's total row covers only its own records.
                    HjAll = 0;
                    System.Xml.XmlElement eleRow = (System.Xml.XmlElement)row;
                    // An empty je becomes 0, while a non-numeric value throws FormatException. The
                    // value is parsed with the current culture.
                    double je = Convert.ToDouble(eleRow.GetAttribute("je") == "" ? "0" : eleRow.GetAttribute("je"));
                    pdfGenerate.SetFont("reader/fw_sj/simsun.ttc,0", 9);
                    //头三行
                    pdfGenerate.AddToCell2_NoBoard_Left(("\u0020\u0020\u0020\u0020" + ((char)0x5de5)+((char)0x7a0b)+((char)0x540d)+((char)0x79f0)) + "：" + globalCache.strDwgcMC, 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left(("\u0049\u0043" + ((char)0x53f7)+((char)0x7801)) + (":\n") + "GCJS00000083032220000000001", 1, 4);
                    pdfGenerate.AddToCell2_NoBoard_Left(((((char)0x5bf9)+((char)0x5e94)) + ((char)0x5408)+((char)0x540c)+((char)0x53f7)) + "：" + eleRow.GetAttribute("contractnumber"), 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left(((((char)0x4e2d)+((char)0x6807)) + ((char)0x6bb5)+((char)0x6807)+((char)0x53f7)) + "：" + eleRow.GetAttribute("zycl_unitname"), 1, 4);
                    pdfGenerate.AddToCell2_NoBoard_Left(((((char)0x5408)+((char)0x540c)) + ((char)0x91d1)+((char)0x989d)) + "：" + eleRow.GetAttribute("zycl_name"), 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left(((((char)0x5c0f)+((char)0x5199)) + ((char)0x91d1)+((char)0x989d)) + "：" + PDFGenerate.ConvertJE(je.ToString()), 1, 4);
                    //添加标题行
                    AddTitleSfj(pdfGenerate);
                    //存储设备信息，存储的时候对设备进行求和统计
                    List<Entity_Zycl> zycls = new List<Entity_Zycl>();
                    //行标识
                    int hbs = 1;
                    #region 遍历子节点
                    decimal rcjSl = 0;
                    // Each rcjxm carries a je multiplier that scales the count of every rcj
                    // beneath it.
                    var rcjxmls = eleRow.SelectNodes("rcjxm");
                    foreach (System.Xml.XmlNode rcjxml in rcjxmls)
                    {
                        System.Xml.XmlElement rcjxmEle = (System.Xml.XmlElement)rcjxml;
                        // rcjSl is overwritten for each rcjxm, so only the multiplier of the
                        // enclosing node applies to its rcj children.
                        rcjSl = Convert.ToDecimal(rcjxmEle.GetAttribute("je") == "" ? "0" : rcjxmEle.GetAttribute("je"));
                        System.Xml.XmlNodeList rcjs = rcjxmEle.SelectNodes("rcj");
                        if ((rcjs != null && rcjs.Count != 0))
                        {
                            foreach (System.Xml.XmlNode rowsub in rcjs)
                            {
                                #region 查找进出场记录
                                System.Xml.XmlElement eleRowsub = (System.Xml.XmlElement)rowsub;
                                // Single quotes are doubled to match DataTable.Select filter
                                // syntax, so an id containing a quote does not break the
                                // expression. The lookup runs against the underlying table, not
                                // the view's filter, and only rows[0] is read when several rows
                                // match.
                                DataRow[] rows = dv.Table.Select("rcjid='" + eleRowsub.GetAttribute("jqcjlguid").Replace("'", "''") + "'");
                                if (rows.Length != 0)
                                {
                                    ////如果主材列表中已经存在这个主材，合并
                                    Entity_Zycl tmp = zycls.Find(delegate (Entity_Zycl x) { return x.RecordId == eleRowsub.GetAttribute("jqcjlguid"); });
                                    if (tmp != null)
                                    {
                                        // Adds count × multiplier. For example, an id seen with
                                        // count 3.5 under je 2 and again with count 4 under je 1
                                        // ends with a Weight of 7 + 4 = 11.
                                        tmp.Weight += Convert.ToDecimal(eleRowsub.GetAttribute("count") == "" ? "0" : eleRowsub.GetAttribute("count")) * rcjSl;
                                    }
                                    else
                                    {
                                        tmp = new Entity_Zycl();
                                        tmp.RecordId = eleRowsub.GetAttribute("jqcjlguid");
                                        tmp.Weight += Convert.ToDecimal(eleRowsub.GetAttribute("count") == "" ? "0" : eleRowsub.GetAttribute("count")) * rcjSl;
                                        tmp.Name = rows[0]["zycl_name"].ToString();
                                        tmp.Unit = rows[0]["zycl_unitname"].ToString();
                                        // An empty jqj or hsscj cell throws here, because the
                                        // string goes straight to Convert.ToDecimal.
                                        tmp.UnitPrice = Convert.ToDecimal(rows[0]["jqj"].ToString());
                                        tmp.MarketPrice = Convert.ToDecimal(rows[0]["hsscj"].ToString());
                                        tmp.Category = rows[0]["lb"].ToString();
                                        tmp.Code = rows[0]["zycl_num"].ToString();
                                        zycls.Add(tmp);
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                    #endregion
                    //统计材料后 填充进pdf文件中
                    foreach (Entity_Zycl item in zycls)
                    {
                        // Each record line has ten single-span cells, and hbs numbers them from 1
                        // within the contract row.
                        pdfGenerate.AddToCell2((hbs++).ToString());
                        pdfGenerate.AddToCell2(item.Code);
                        pdfGenerate.AddToCell2_Left(item.Name, 1, 1);
                        pdfGenerate.AddToCell2(item.Unit);
                        // Weight is shown rounded to 3 places away from zero, so 1.2345 prints as
                        // 1.235.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(item.Weight, 3, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.UnitPrice.ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.MarketPrice.ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        // The line amount is the market price × weight, rounded to 2 places; 12.5
                        // × 0.333 = 4.1625 prints as 4.16.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(((item.MarketPrice) * (item.Weight)), 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        // The sum uses the same rounded amounts that were printed, so the total
                        // row equals the sum of the displayed lines.
                        HjAll += Math.Round(((item.MarketPrice) * (item.Weight)), 2, MidpointRounding.AwayFromZero);
                    }
                    //合计
                    pdfGenerate.AddToCell2("");
                    // The total row has 1 + 2 + 5 blank + amount + 1 cells, filling the ten
                    // columns.
                    pdfGenerate.AddToCell2("合\u0020\u0020\u0020计", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // HjAll already holds 2-place values, so this rounding leaves it unchanged.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(HjAll, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);

                    pdfGenerate.AddToCell2("");
                }
            }
            pdfGenerate.AddInSection(jscs, section);
            // Called after the table is added so the page break follows all rows of this section.
            pdfGenerate.NewSectionPage(section);

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddTitleSfj(PDFGenerate o)
        {
            // Eight cells span two rows and one spans two columns of the first row. The two single
            // cells at the end fill the second row beneath that two-column cell.
            o.SetFont("reader/fw_sj/simsun.ttc,0", 9);
            o.AddToCell2("\u005b\u5e8f\u53f7\u005d", 2, 1);
            o.AddToCell2("\u005b\u8d44\u6e90\u7f16\u7801\u005d", 2, 1);
            o.AddToCell2("\u005b\u540d\u79f0\u004d\u002f\u89c4\u683c\u578b\u53f7\u005d", 2, 1);
            o.AddToCell2("\u005b\u5355\u4f4d\u005d", 2, 1);
            o.AddToCell2("\u005b\u6240\u9700\u6570\u91cf\u005d", 2, 1);
            o.AddToCell2("\u005b\u8fdb\u51fa\u573a\u65e5\u671f\u006540\u0035", 2, 1);
            o.AddToCell2("\u006d4093a3643e8045cf955bfce442d2cd\u005b\u53e6\u4e00\u884c\u60a8\u9700\u9644\u5c5e\u73b0\u573a\u7684\u8bb0\u5f55\u8868\u003d63b50bb38efb4c1a84a8ecdc230dd8d5\u5de5\u7b3e\u0031\u007d\u005d", 1, 2);
            o.AddToCell2("\u005b\u65e5\u671f\u006540\u0035", 2, 1);
            o.AddToCell2("\u005b\u6536\u8d39\u5408\u8ba1\u002f\u884c\u0020\u0020\u005d", 2, 1);
            o.AddToCell2("\u006b\u6c42");
            o.AddToCell2("");
        }
        /// <summary>
        /// Holds one merged record. Weight accumulates across rcj nodes, while the other fields are
        /// copied from the first matching DataRow when the record is created.
        /// </summary>
        public class Entity_Zycl
        {
            public string RecordId { get; set; }
            public string Code { get; set; }
            public decimal Weight { get; set; }
            public decimal Quantity { get; set; }
            public string Name { get; set; }
            public decimal UnitPrice { get; set; }
            public decimal MarketPrice { get; set; }
            public decimal Total { get; set; }
            public string Unit { get; set; }
            public string Category { get; set; }
        }

    }

}
