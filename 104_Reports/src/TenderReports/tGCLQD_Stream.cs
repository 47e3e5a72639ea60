/*
 * Builds a unit price analysis section of a tender report as a PDF table. WriteUnitPriceAnalysis
 * opens a titled section and loads the material summary under Dwgcxx/Rcjhz into a DataView for
 * lookups. It then writes one block of 16-column rows for each bill item under Dwgcxx/Qdxm and
 * each measure item under Dwgcxx/Csxm/DjCs. InsertRst writes each block by calling, in a fixed
 * order, the item header, the norm rows, the subtotal rows, the unit price row and the material
 * detail rows. The helpers share static fields: InsertRst clears the running totals and stores the
 * unit price, Insert_DERst adds to the totals, and Insert_RGXJ and Insert_ZHDJ print them, so one
 * block must finish before the next starts.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using ElvaLio;
namespace TenderReports
{
    public class tGCLQD_Stream
    {
        /// <summary>
        /// Unit price text of the item being written. InsertRst stores the raw Zhdj attribute here
        /// and Insert_ZHDJ prints it, so it only holds the right value between those two calls
        /// within one block.
        /// </summary>
        private static string strZhdj = string.Empty;

        /// <summary>
        /// Per-item running totals of rounded line amounts. InsertRst sets them to zero, each
        /// Insert_DERst call adds one norm row's amounts, and Insert_RGXJ prints five of them.
        /// Because they are static, they carry over from item to item unless they are cleared
        /// first.
        /// </summary>
        static decimal rgfHj;
        static decimal clfHj;
        static decimal jxfHj;
        static decimal glfHj;
        static decimal lrHj;
        static decimal zcfhj;
        static decimal fcfhj;

        /// <summary>
        /// 组装项目信息
        /// </summary>
        /// <param name="element"></param>
        /// <param name="pdfGenerate"></param>
        private static void Insert_XM(XmlElement element, PDFGenerate pdfGenerate)
        {
            // Resets the body font before each item, then writes the header row. Reading the last
            // two arguments as row and column spans, the cells add to 16 columns: 2+2+3+3+2+1+1+2.
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2("项目编码", 1, 2);
            // The code cell comes from Qdbm for bill items and from Bm for measure items. For any
            // other element name it is skipped, which leaves the row two columns short.
            if (element.LocalName == "Qdmx")
            {
                pdfGenerate.AddToCell2(element.GetAttribute("Qdbm"), 1, 2);
            }
            else if (element.LocalName == "DjCsMx")
            {
                pdfGenerate.AddToCell2(element.GetAttribute("Bm"), 1, 2);
            }                           
            pdfGenerate.AddToCell2("项目名称", 1, 3);
            pdfGenerate.AddToCell2(element.GetAttribute("Mc"), 1, 3);
            pdfGenerate.AddToCell2("计量单位", 1, 2);
            pdfGenerate.AddToCell2(element.GetAttribute("Dw"));
            pdfGenerate.AddToCell2("工程量", 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute("Sl"), 1, 2);
        }

        /// <summary>
        /// 插入单价构成
        /// </summary>
        /// <param name="pdfGenerate"></param>
        private static void Insert_DEBM(PDFGenerate pdfGenerate)
        {
            // Two header rows for the norm table. In the first row the four leading headings span
            // both rows (5 columns), the unit price heading spans 6 columns and the amount heading
            // spans 5, for 16 in all. The second row fills the remaining 11 columns with five cost
            // headings under each group; labour takes 2 columns under unit price so that it lines
            // up with the labour cells in Insert_DERst.
            pdfGenerate.AddToCell2("定额编号", 2, 1);
            pdfGenerate.AddToCell2("定额项目名称", 2, 2);
            pdfGenerate.AddToCell2("定额单位", 2, 1);
            pdfGenerate.AddToCell2("数量", 2, 1);
            pdfGenerate.AddToCell2("单价", 1, 6);
            pdfGenerate.AddToCell2("合价", 1, 5);
            pdfGenerate.AddToCell2("人工费",1,2);
            pdfGenerate.AddToCell2("材料费");
            pdfGenerate.AddToCell2("机械费");
            pdfGenerate.AddToCell2("管理费");
            pdfGenerate.AddToCell2("利润");
            pdfGenerate.AddToCell2("人工费");
            pdfGenerate.AddToCell2("材料费");
            pdfGenerate.AddToCell2("机械费");
            pdfGenerate.AddToCell2("管理费");
            pdfGenerate.AddToCell2("利润");
        }

        /// <summary>
        /// Writes one norm row and adds its amounts to the shared totals. It must run after
        /// InsertRst has cleared them and before Insert_RGXJ prints them. The row uses 5 columns
        /// for code, name, unit and quantity, 6 for unit costs, and 5 for amounts multiplied by
        /// quantity.
        /// </summary>
        private static void Insert_DERst(XmlElement elementDezj, PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            pdfGenerate.AddToCell2(elementDezj.GetAttribute("Debm"));
            pdfGenerate.AddToCell2_Left(elementDezj.GetAttribute("Mc"), 1, 2);
            pdfGenerate.AddToCell2(elementDezj.GetAttribute("Dw"));
            Decimal decSl = 0;
            // The quantity comes from Sl when DQInfo is exactly "DQNanJing" and from DwQdSl
            // otherwise. An empty attribute counts as zero, and a non-numeric one makes
            // Convert.ToDecimal throw. The cell shows the raw attribute text through ConvertJE,
            // not the parsed value.
            if (globalCache.DQInfo == "DQNanJing")
            {
                decSl = Convert.ToDecimal(elementDezj.GetAttribute("Sl") == "" ? "0" : elementDezj.GetAttribute("Sl"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementDezj.GetAttribute("Sl")), 1,1);
            }
            else
            {
                decSl = Convert.ToDecimal(elementDezj.GetAttribute("DwQdSl") == "" ? "0" : elementDezj.GetAttribute("DwQdSl"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementDezj.GetAttribute("DwQdSl")), 1,1);
            }
            Decimal decRgf = 0;
            Decimal decClf = 0;
            Decimal decJxf = 0;
            Decimal decGlf = 0;
            Decimal decLr = 0;
            Decimal decZcf = 0;
            Decimal decFcf = 0;
            // Each cost attribute is parsed the same way, with an empty value read as zero.
            decRgf = Convert.ToDecimal(elementDezj.GetAttribute("Rgf") == "" ? "0" : elementDezj.GetAttribute("Rgf"));
            decClf = Convert.ToDecimal(elementDezj.GetAttribute("Clf") == "" ? "0" : elementDezj.GetAttribute("Clf"));
            decJxf = Convert.ToDecimal(elementDezj.GetAttribute("Jxf") == "" ? "0" : elementDezj.GetAttribute("Jxf"));
            decGlf = Convert.ToDecimal(elementDezj.GetAttribute("Glf") == "" ? "0" : elementDezj.GetAttribute("Glf"));
            decLr = Convert.ToDecimal(elementDezj.GetAttribute("Lr") == "" ? "0" : elementDezj.GetAttribute("Lr"));
            decZcf = Convert.ToDecimal(elementDezj.GetAttribute("Zcf") == "" ? "0" : elementDezj.GetAttribute("Zcf"));
            decFcf = Convert.ToDecimal(elementDezj.GetAttribute("Fcf") == "" ? "0" : elementDezj.GetAttribute("Fcf"));
            Decimal glAndLr = decGlf + decLr;


            // Unit cost cells in the order of the headings, with labour over 2 columns. The column
            // under the material heading is filled from Fcf, while Clf only feeds clfHj.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decRgf, 2, MidpointRounding.AwayFromZero).ToString()),1,2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decFcf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decJxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decGlf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decLr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // Each amount cell is the unit cost times the quantity, rounded to 2 places half away
            // from zero. For example, 3.335 × 3 = 10.005 shows as 10.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decRgf * decSl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decFcf * decSl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decJxf * decSl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decGlf * decSl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decLr * decSl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The totals add the rounded amounts instead of rounding a raw sum, so the subtotal
            // row equals the sum of the printed cells. Two lines of 10.005 add up as 10.01 + 10.01
            // = 20.02, whereas rounding the raw 20.01 would give 20.01.
            rgfHj += Math.Round(decRgf * decSl, 2, MidpointRounding.AwayFromZero);
            clfHj += Math.Round(decClf * decSl, 2, MidpointRounding.AwayFromZero);
            jxfHj += Math.Round(decJxf * decSl, 2, MidpointRounding.AwayFromZero);
            glfHj += Math.Round(decGlf * decSl, 2, MidpointRounding.AwayFromZero);
            lrHj += Math.Round(decLr * decSl, 2, MidpointRounding.AwayFromZero);
            zcfhj += Math.Round(decZcf * decSl, 2, MidpointRounding.AwayFromZero);
            fcfhj += Math.Round(decFcf * decSl, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Writes the subtotal row: a 3-column labour-days label, an 8-column subtotal label and
        /// the five accumulated amounts under the amount headings, 16 columns again. The value for
        /// the labour-days label is written into the same three columns on the next row by
        /// Insert_CLXJ.
        /// </summary>
        private static void Insert_RGXJ(PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2("综合人工工日", 1, 3);
            pdfGenerate.AddToCell2("小计", 1, 8);           
            // Same order as the amount cells in Insert_DERst, so each total sits under the column
            // it sums.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rgfHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fcfhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jxfHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glfHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lrHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes the row below the subtotal row: the item's Zgr under the labour-days label across
        /// 3 columns, then an 8-column label and a 5-column value, 16 in all.
        /// </summary>
        private static void Insert_CLXJ(XmlElement element, PDFGenerate pdfGenerate)
        {
            Decimal zgr = Convert.ToDecimal(element.GetAttribute("Zgr") == "" ? "0" : element.GetAttribute("Zgr"));
            // Zgr is rounded to 4 places and followed by the workday unit text.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgr,4, MidpointRounding.AwayFromZero).ToString())+"工日", 1, 3);
            pdfGenerate.AddToCell2("未计价材料费", 1, 8);
            // The value is Zcf plus Sbf from the item element, each empty attribute read as zero.
            // It is printed without rounding.
            Decimal dec1 = Convert.ToDecimal(element.GetAttribute("Zcf") == "" ? "0" : element.GetAttribute("Zcf")) + Convert.ToDecimal(element.GetAttribute("Sbf") == "" ? "0" : element.GetAttribute("Sbf"));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dec1.ToString()), 1,5);
        }

        private static void Insert_ZHDJ(PDFGenerate pdfGenerate)
        {
            // An 11-column label and a 5-column value. The value is the raw Zhdj text that
            // InsertRst stored, so this must run after InsertRst has set strZhdj for the same
            // item.
            pdfGenerate.AddToCell2("清单项目综合单价", 1, 11);
             pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(strZhdj),1,5);
        }

        /// <summary>
        /// Writes the material detail block for a bill item. It has a side label spanning the whole
        /// block, a header row, one row per main material (Zyclbz true) under Qdxrcjhl, and two
        /// summary rows. Every row after the first uses 15 columns, because the side label fills
        /// column one.
        /// </summary>
        private static void Insert_CLMX(XmlNode xmlNode, DataView dvCLHZ,PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            // Row count of the block: the header plus the two summary rows make 3, and each main
            // material adds one. The side label's rowspan must be set from this count before any
            // rows are written.
            int CLCount = 3;
            if (xmlNode.SelectSingleNode("Qdxrcjhl") != null)
            {
                // The count depends on the first table of the converted DataSet holding the same
                // detail rows that the loop below walks, with a matching Zyclbz test. If they
                // disagree, the side label's rowspan will not match the rows written.
                DataSet dsCl = PDFCommon.ConvertXMLToDataSet(xmlNode.SelectSingleNode("Qdxrcjhl").OuterXml);
                if(dsCl.Tables.Count != 0)
                {
                    DataView dvCl = dsCl.Tables[0].DefaultView;
                    DataRow[] drcl = dvCl.Table.Select("Zyclbz='true'");
                    CLCount = drcl.Length + 3;
                }
              
            }
            pdfGenerate.AddToCell2("材\n料\n费\n明\n细\n", CLCount, 1);
            pdfGenerate.AddToCell2("主要材料名称、规格、型号", 1, 8);
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)",1,2);
            pdfGenerate.AddToCell2("暂估单价(元)");
            pdfGenerate.AddToCell2("暂估合价(元)");

            XmlNodeList rstList = xmlNode.SelectNodes("Qdxrcjhl/QdxrcjhlMx");
            Decimal ClfGj = 0;
            Decimal ClfZgj = 0;
            foreach (XmlNode rstNode in rstList)
            {
                XmlElement xmlMxElmt = (XmlElement)rstNode;
                // Only main materials get a row. The test ignores case, so "True" also counts.
                if (xmlMxElmt.GetAttribute("Zyclbz").ToLower() == "true")
                {
                    Decimal decRcjhl = 0;
                    Decimal decDj = 0;
                    string strRcjID = xmlMxElmt.GetAttribute("RcjId");
                    string strRcjhl = xmlMxElmt.GetAttribute("Rcjhl");
                    Decimal decHj = Convert.ToDecimal(xmlMxElmt.GetAttribute("Rcjhj") == "" ? "0" : xmlMxElmt.GetAttribute("Rcjhj"));
                    decRcjhl = Convert.ToDecimal(strRcjhl == "" ? "0" : strRcjhl);
                    // Name, unit and price come from the material summary, looked up by RcjId with
                    // single quotes doubled for the filter syntax. Only the first match is used.
                    DataRow[] drr = dvCLHZ.Table.Select("RcjId='" + strRcjID.Replace("'", "''") + "'");
                    if (drr.Length != 0)
                    {
                        // Name and specification are joined with no separator.
                        pdfGenerate.AddToCell2_Left(drr[0]["Mc"].ToString() + drr[0]["Ggxh"].ToString(),1,8);
                        pdfGenerate.AddToCell2(drr[0]["Dw"].ToString());
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decRcjhl, 6, MidpointRounding.AwayFromZero).ToString()), 1,1);
                        // Only a Zgjbz of "false", in any case, puts the material in the regular
                        // price columns. Any other value, including a missing attribute, fills the
                        // provisional-price columns instead.
                        if(xmlMxElmt.GetAttribute("Zgjbz").ToLower() == "false")
                        {
                            decDj = Convert.ToDecimal(drr[0]["Dj"].ToString() == "" ? "0" : drr[0]["Dj"].ToString());
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decDj, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);//单价
                            // The running sum uses the unrounded Rcjhj, while the cell shows it
                            // rounded to 2 places.
                            ClfGj += decHj;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decHj, 2, MidpointRounding.AwayFromZero).ToString()), 1,2);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        }
                        else
                        {
                            decDj = Convert.ToDecimal(drr[0]["Dj"].ToString() == "" ? "0" : drr[0]["Dj"].ToString());
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 2);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decDj, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);//暂估单价
                            ClfZgj += decHj;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//暂估价格
                        }
                    }
                    else
                    {
                        // When the summary has no row for this RcjId, a blank row keeps the column
                        // grid aligned, and its amount is added to neither sum.
                        pdfGenerate.AddToCell2_Left("",1,8);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("",1,1);
                        decDj = 0;
                        pdfGenerate.AddToCell2_Right("",1,1);
                        pdfGenerate.AddToCell2_Right("",1,2);
                        pdfGenerate.AddToCell2_Right("",1,1);
                        pdfGenerate.AddToCell2_Right("",1,1);
                    }
                }
            }
            XmlElement clNote = (XmlElement)xmlNode;
            Decimal ClfDec = 0;
            Decimal ClfDec1 = 0;
            Decimal ClfDec2 = 0;
            Decimal ClfDec3 = 0;
            Decimal slDec = 0;
            Decimal ClfDec4 = 0;
            // Footer figures: Clf is used as given, while Zgj is divided by Sl, and a zero
            // quantity gives zero. Example: Clf 100, Zgj 60 and Sl 3 give a per-unit provisional
            // cost of 20 and a regular subtotal of 80. With listed regular amounts of 70 and
            // listed provisional amounts of 15, the other material costs come to 10 and 5.
            ClfDec1 = Convert.ToDecimal(clNote.GetAttribute("Clf") == "" ? "0" : clNote.GetAttribute("Clf"));
            ClfDec = Convert.ToDecimal(clNote.GetAttribute("Zgj") == "" ? "0" : clNote.GetAttribute("Zgj"));
            slDec = Convert.ToDecimal(clNote.GetAttribute("Sl") == "" ? "0" : clNote.GetAttribute("Sl"));
            if(slDec!=0)
            {
                 ClfDec=ClfDec/slDec;
            }
            else
            {
                ClfDec = 0;
            }
            // The regular subtotal is Clf minus the per-unit provisional part. The "other" figures
            // are whatever the listed rows do not cover, and they go negative if the listed rows
            // exceed it.
            ClfDec2 = ClfDec1 - ClfDec;
            ClfDec3 = ClfDec2 - ClfGj; //其他材料费。
            ClfDec4 = ClfDec - ClfZgj;//其他材料暂估费。
            // Each summary row has a 10-column label, a dash under unit price, the regular figure
            // over 2 columns, a dash under provisional unit price, and the provisional figure, 15
            // columns in all.
            pdfGenerate.AddToCell2("其他材料费",1,10);
            pdfGenerate.AddToCell2("--");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ClfDec3,2,MidpointRounding.AwayFromZero).ToString()),1,2);
            pdfGenerate.AddToCell2("--");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ClfDec4, 2, MidpointRounding.AwayFromZero).ToString()),1,1);

            pdfGenerate.AddToCell2("材料费小计",1,10);
            pdfGenerate.AddToCell2("--");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ClfDec2,2,MidpointRounding.AwayFromZero).ToString()),1,2);
            pdfGenerate.AddToCell2("--");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ClfDec,2,MidpointRounding.AwayFromZero).ToString()),1,1);
        }


        /// <summary>
        /// 插入措施项目材料明细
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="dvCLHZ"></param>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        private static void Insert_CLMX_CS(XmlNode xmlNode, DataView dvCLHZ, PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Same layout and arithmetic as Insert_CLMX, but for measure items. The rows come from
            // Csxrcjhl/CsxrcjhlMx instead of Qdxrcjhl/QdxrcjhlMx, and the footer reads Clf, Zgj
            // and Sl from the measure item element.
            int CLCount = 3;
            if (xmlNode.SelectSingleNode("Csxrcjhl") != null)
            {
                DataSet dsCl = PDFCommon.ConvertXMLToDataSet(xmlNode.SelectSingleNode("Csxrcjhl").OuterXml);
                if (dsCl.Tables.Count != 0)
                {
                    DataView dvCl = dsCl.Tables[0].DefaultView;
                    DataRow[] drcl = dvCl.Table.Select("Zyclbz='true'");
                    CLCount = drcl.Length + 3;
                }
            }

           
            pdfGenerate.AddToCell2("材\n料\n费\n明\n细\n", CLCount, 1);
            pdfGenerate.AddToCell2("主要材料名称、规格、型号", 1, 8);
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)", 1, 2);
            pdfGenerate.AddToCell2("暂估单价(元)");
            pdfGenerate.AddToCell2("暂估合价(元)");

            XmlNodeList rstList = xmlNode.SelectNodes("Csxrcjhl/CsxrcjhlMx");
            Decimal ClfGj = 0;
            Decimal ClfZgj = 0;
            foreach (XmlNode rstNode in rstList)
            {
                XmlElement xmlMxElmt = (XmlElement)rstNode;
                if (xmlMxElmt.GetAttribute("Zyclbz").ToLower() == "true")
                {
                    Decimal decRcjhl = 0;
                    Decimal decDj = 0;
                    string strRcjID = xmlMxElmt.GetAttribute("RcjId");
                    string strRcjhl = xmlMxElmt.GetAttribute("Rcjhl");
                    Decimal decHj = Convert.ToDecimal(xmlMxElmt.GetAttribute("Rcjhj") == "" ? "0" : xmlMxElmt.GetAttribute("Rcjhj"));
                    decRcjhl = Convert.ToDecimal(strRcjhl == "" ? "0" : strRcjhl);
                    DataRow[] drr = dvCLHZ.Table.Select("RcjId='" + strRcjID.Replace("'", "''") + "'");
                    if (drr.Length != 0)
                    {
                        pdfGenerate.AddToCell2_Left(drr[0]["Mc"].ToString() + drr[0]["Ggxh"].ToString(), 1, 8);
                        pdfGenerate.AddToCell2(drr[0]["Dw"].ToString());
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decRcjhl, 6, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        if (xmlMxElmt.GetAttribute("Zgjbz").ToLower() == "false")
                        {
                            decDj = Convert.ToDecimal(drr[0]["Dj"].ToString() == "" ? "0" : drr[0]["Dj"].ToString());
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decDj, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);//单价
                            ClfGj += decHj;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        }
                        else
                        {
                            decDj = Convert.ToDecimal(drr[0]["Dj"].ToString() == "" ? "0" : drr[0]["Dj"].ToString());
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 2);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decDj, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);//暂估单价
                            ClfZgj += decHj;
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//暂估价格
                        }
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Left("", 1, 8);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        decDj = 0;
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 2);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
            }
            XmlElement clNote = (XmlElement)xmlNode;
            Decimal ClfDec = 0;
            Decimal ClfDec1 = 0;
            Decimal ClfDec2 = 0;
            Decimal ClfDec3 = 0;
            Decimal slDec = 0;
            Decimal ClfDec4 = 0;
            ClfDec1 = Convert.ToDecimal(clNote.GetAttribute("Clf") == "" ? "0" : clNote.GetAttribute("Clf"));
            // As in Insert_CLMX, an empty or zero Sl sets the per-unit provisional cost to zero
            // instead of dividing by zero.
            ClfDec = Convert.ToDecimal(clNote.GetAttribute("Zgj") == "" ? "0" : clNote.GetAttribute("Zgj"));
            slDec = Convert.ToDecimal(clNote.GetAttribute("Sl") == "" ? "0" : clNote.GetAttribute("Sl"));
            if (slDec != 0)
            {
                ClfDec = ClfDec / slDec;
            }
            else
            {
                ClfDec = 0;
            }
            ClfDec2 = ClfDec1 - ClfDec;
            ClfDec3 = ClfDec2 - ClfGj; //其他材料费。
            ClfDec4 = ClfDec - ClfZgj;//其他材料暂估费。
            pdfGenerate.AddToCell2("其他材料费", 1, 10);
            pdfGenerate.AddToCell2("--");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ClfDec3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
            pdfGenerate.AddToCell2("--");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ClfDec4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddToCell2("材料费小计", 1, 10);
            pdfGenerate.AddToCell2("--");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ClfDec2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
            pdfGenerate.AddToCell2("--");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ClfDec, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// 插入综合单价
        /// </summary>
        /// <param name="node"></param>
        /// <param name="dvCLHZ"></param>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <returns></returns>
        private static bool InsertRst(XmlNode node, DataView dvCLHZ, PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            // The totals are static, so they are cleared here. Without this, each item's subtotal
            // row would also include the norm amounts of every earlier item.
            rgfHj = 0;
            clfHj = 0;
            jxfHj = 0;
            glfHj = 0;
            lrHj = 0;
            zcfhj = 0;
            fcfhj = 0;
            XmlElement element = (XmlElement)node;
            Insert_XM(element, pdfGenerate);
            // Stored before the rows are written because Insert_ZHDJ, called further down, reads
            // it from the static field.
            strZhdj = element.GetAttribute("Zhdj");
            // Full-width title row above the norm headers.
            pdfGenerate.AddToCell2("清单综合单价组成明细", 1, 16);
            Insert_DEBM(pdfGenerate);
            // Bill items (Qdmx) take their norm rows from Qdxdezj and measure items (DjCsMx) from
            // Csxdezj. Each child is cast to XmlElement, so a non-element child makes the cast
            // throw. Any other element name writes no norm rows.
            if(node.LocalName == "Qdmx")
            {
                XmlNode xnDez = node.SelectSingleNode("Qdxdezj");
                if (xnDez != null)
                {

                    foreach (var childnode in xnDez.ChildNodes)
                    {
                        XmlNode node_cn = (XmlNode)childnode;
                        XmlElement elementDezj = (XmlElement)node_cn;
                        Insert_DERst(elementDezj, pdfGenerate,globalCache);
                    }
                }
            }
            else if (node.LocalName == "DjCsMx")
            {
                XmlNode xnDez = node.SelectSingleNode("Csxdezj");
                if (xnDez != null)
                {

                    foreach (var childnode in xnDez.ChildNodes)
                    {
                        XmlNode node_cn = (XmlNode)childnode;
                        XmlElement elementDezj = (XmlElement)node_cn;
                        Insert_DERst(elementDezj, pdfGenerate,globalCache);
                    }
                }
            }
           
            // Fixed order. The subtotal row comes after all norm rows so that the totals are
            // complete. Next is the labour-days and unpriced-material row, whose first three
            // columns sit under the labour-days label, then the unit price row, and last the
            // material block for the item's kind.
            Insert_RGXJ(pdfGenerate);
            Insert_CLXJ(element, pdfGenerate);
            Insert_ZHDJ(pdfGenerate);
            if (node.LocalName == "Qdmx")
            {
                Insert_CLMX(node, dvCLHZ, pdfGenerate, globalCache);
            }
            else if (node.LocalName == "DjCsMx")
            {
                Insert_CLMX_CS(node, dvCLHZ, pdfGenerate, globalCache);
            }
            // Always returns true; the callers ignore the result.
            return true;
        }

        /// <summary>
        /// 主函数
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteUnitPriceAnalysis(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Creates the section under globalCache.chap and writes the title in 18-point bold. It
            // then switches back to 9 points for the project line, built from strDwgcMC and
            // strDwgcBH.
            Section chapDEBMHZB = pdfGenerate.CreateSection("综合单价分析表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18,Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "综合单价分析表"), chapDEBMHZB);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")\n\n"), chapDEBMHZB);
            // Sixteen relative column widths summing to 30, with columns six and seven half as
            // wide as the rest. Every row the helpers write adds up to these 16 columns.
            float[] widths = new float[] { 2f, 2f, 2f, 2f,2f, 1f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table_Qdjl = pdfGenerate.CreatePDFTable(16,widths);
            // The material summary under Dwgcxx/Rcjhz becomes the DataView that the material
            // blocks search by RcjId. When the conversion yields no tables, no item is written,
            // but the empty table is still added below.
            DataSet dsQd = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("Dwgcxx/Rcjhz").OuterXml);
            if(dsQd.Tables.Count != 0)
            {
                DataView dvCl = dsQd.Tables[0].DefaultView;
                XmlNode nQdx = globalCache.doc_temp.SelectSingleNode("Dwgcxx/Qdxm");
                foreach (var childnode in nQdx.ChildNodes)
                {

                    XmlNode node = (XmlNode)childnode;
                    // Children of Qdxm are either QdBt groups, whose children are the items, or
                    // items placed directly. An item with no child nodes is skipped. Each written
                    // item is followed by a borderless full-width blank cell that separates the
                    // blocks.
                    if (node.LocalName == "QdBt")
                    {
                        foreach (XmlNode item in node.ChildNodes)
                        {
                            if (item.ChildNodes.Count == 0)
                            {
                                continue;
                            }
                            else
                            {
                                InsertRst(item, dvCl, pdfGenerate, globalCache);
                                pdfGenerate.AddToCell2_NoBoard("\n\n", 1, 16);
                            }
                        }
                    }

                    else
                    {
                        if (node.ChildNodes.Count == 0)
                        {
                            continue;
                        }
                        else
                        {
                            InsertRst(node, dvCl, pdfGenerate, globalCache);
                            pdfGenerate.AddToCell2_NoBoard("\n\n", 1, 16);
                        }
                    }
                }

                //措施项目输出
                nQdx = globalCache.doc_temp.SelectSingleNode("Dwgcxx/Csxm/DjCs");
                // Measure items are written after all bill items, and only those whose Zhdj parses
                // to a non-zero value. An empty Zhdj counts as zero, so that item is skipped.
                foreach (var childnode in nQdx.ChildNodes)
                {
                    XmlNode node = (XmlNode)childnode;
                    XmlElement cElement = (XmlElement)node;
                    Decimal count = Convert.ToDecimal(cElement.GetAttribute("Zhdj") == "" ? "0" : cElement.GetAttribute("Zhdj") );
                    if (count == 0)
                    {
                        continue;
                    }
                    else
                    {
                        InsertRst(node, dvCl, pdfGenerate, globalCache);
                        pdfGenerate.AddToCell2_NoBoard("\n\n", 1, 16);
                    }
                }
            }
           
            // The table is added to the section only after every block has been written, and then
            // NewSectionPage is called for the section.
            pdfGenerate.AddInSection(table_Qdjl, chapDEBMHZB);
            pdfGenerate.NewSectionPage(chapDEBMHZB);
        }
    }
}
