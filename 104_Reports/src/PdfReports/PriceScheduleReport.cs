/*
 * Builds the PDF price table for a project from an XML price document. For each single project it
 * writes a header, one row per component sub-project, a totals row, a fee summary, the total in
 * words and a fee section, with column spans sized for a 12-column table. WritePriceReport is the
 * only public entry point. It walks the children of the 工程项目总价 node, unwraps 单项工程 groups by one
 * level, and hands each project to WriteSingleProject. The per-project totals live in static
 * fields that WriteSingleProject zeroes, WriteSubProjectRow adds to and WriteTotalRow reads, so
 * these calls must run in that order and must not overlap between reports. Blank numeric
 * attributes are read as zero throughout, while non-numeric text makes Convert.ToDecimal throw.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfReports
{
    /// <summary>
    /// Every member is static, and the only state is the static fields below, which every call of
    /// WritePriceReport shares.
    /// </summary>
    public class PriceScheduleReport
    {
        /// <summary>
        /// Quotation totals for the single project being written. They are zeroed by
        /// WriteSingleProject, increased by each WriteSubProjectRow call with the row's amounts
        /// already multiplied by its share, and printed by WriteTotalRow. They stay unrounded, so
        /// rounding happens only once, on output.
        /// </summary>
        static decimal m_je_bj_hs = 0;    //报价含税金额-合计
        static decimal m_je_bj_bhs = 0;   //报价不含税金额-合计
        static decimal m_je_bj_se = 0;    //报价税额-合计

        /// <summary>
        /// Settlement totals follow the same cycle, but WriteTotalRow prints only their sum, as the
        /// settlement tax-inclusive total.
        /// </summary>
        static decimal m_je_js_bhs = 0;   //结算不含税金额-合计
        static decimal m_je_js_se = 0;    //结算税额-合计

        /// <summary>
        /// Holds the GCZJSXDX_JE attribute of the project being written. WriteAmountInWords prints
        /// whatever the last WriteSingleProject call stored here.
        /// </summary>
        static string m_str = string.Empty;

        /// <summary>
        /// Writes label/value pairs for the project header. The ZYMC value is written only
        /// when the element is a TempPriceFile. Other elements get the label and an empty cell.
        /// </summary>
        private static void WriteProjectHeader(System.Xml.XmlElement xmlEl1, PDFGenerate pdfGenerate)
        {
            //专业
            pdfGenerate.AddToCell2(AttrNameEnum.ZYMC, 1, 2);
            if (xmlEl1.LocalName == TagNameEnum.TempPriceFile)
            {
                pdfGenerate.AddToCell2(xmlEl1.GetAttribute(AttrNameEnum.ZYMC), 1, 2);
            }
            else
            {
                pdfGenerate.AddToCell2("", 1, 2);
            }

            // The serial number label and value take two columns each, like the profession pair
            // above, leaving four single cells for name and total price: 2+2+2+2+1+1+1+1 fills one
            // 12-column row.
            pdfGenerate.AddToCell2(AttrNameEnum.ZBH, 1, 2);
            pdfGenerate.AddToCell2(xmlEl1.GetAttribute(AttrNameEnum.ZBH), 1, 2);

            pdfGenerate.AddToCell2(AttrNameEnum.Name);
            pdfGenerate.AddToCell2(xmlEl1.GetAttribute(AttrNameEnum.Name));

            pdfGenerate.AddToCell2(AttrNameEnum.TotalPrice);
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(xmlEl1.GetAttribute(AttrNameEnum.TotalPrice)));
        }

        /// <summary>
        /// Writes a two-row heading. The four leading captions span both rows, and the 报价 and 竣工结算
        /// groups span four columns each, so the eight captions below complete the second row.
        /// </summary>
        private static void WriteSummaryHeader(PDFGenerate pdfGenerate)
        {
            //第二行
            pdfGenerate.AddToCell2("单位工程名称", 2, 1);
            pdfGenerate.AddToCell2("单位工程造价（元）", 2, 1);
            pdfGenerate.AddToCell2("各类费用汇总（元）", 2, 1);
            pdfGenerate.AddToCell2("备注", 2, 1);
            pdfGenerate.AddToCell2("报价", 1, 4);
            pdfGenerate.AddToCell2("竣工结算", 1, 4);


            // These eight captions line up with the eight amount cells that WriteSubProjectRow
            // writes per sub-project.
            pdfGenerate.AddToCell2("不含税金额");
            pdfGenerate.AddToCell2("税金");
            pdfGenerate.AddToCell2("含税金额");
            pdfGenerate.AddToCell2("小计");
            pdfGenerate.AddToCell2("不含税金额");
            pdfGenerate.AddToCell2("税金");
            pdfGenerate.AddToCell2("含税金额");
            pdfGenerate.AddToCell2("小计");
        }

        /// <summary>
        /// Writes one 12-cell row for a component sub-project and adds its scaled amounts to the
        /// static totals. GclDj is the owning single project and is used only for its TotalPrice,
        /// the divisor of the share.
        /// </summary>
        private static void WriteSubProjectRow(XmlElement GclDj, XmlElement singleGclDj, PDFGenerate pdfGenerate)
        {
            pdfGenerate.AddToCell2(singleGclDj.GetAttribute(AttrNameEnum.Name));
            pdfGenerate.AddToCell2_Left(singleGclDj.GetAttribute(AttrNameEnum.ZYMC), 1, 1);
            pdfGenerate.AddToCell2(singleGclDj.GetAttribute(AttrNameEnum.Name));
            // baseCurrency ends up holding the sub-project's share, not a currency amount: its
            // FBFXHJText divided by the parent's TotalPrice. For example, 250 / 1000 gives 0.25.
            decimal baseCurrency;

            baseCurrency = 0;
            decimal exchangeRate = Convert.ToDecimal(GclDj.GetAttribute(AttrNameEnum.TotalPrice) == "" ? "0" : GclDj.GetAttribute(AttrNameEnum.TotalPrice));
            baseCurrency = Convert.ToDecimal(singleGclDj.GetAttribute(AttrNameEnum.FBFXHJText) == "" ? "0" : singleGclDj.GetAttribute(AttrNameEnum.FBFXHJText));

            // A zero or blank parent total would make decimal division throw
            // DivideByZeroException, so the share is forced to 0 and every scaled cell of the row
            // prints zero.
            if (exchangeRate != 0)
            {
                baseCurrency = baseCurrency / exchangeRate;
            }
            else
            {
                baseCurrency = 0;
            }
            // The share is rounded half away from zero to three decimals before TrimDouble formats
            // it, so 0.12345 becomes 0.123.
            pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(baseCurrency, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            decimal m_je_bj_hs_1 = 0;   //报价含税金额
            decimal m_je_bj_bhs_1 = 0;  //报价不含税金额
            decimal m_je_bj_se_1 = 0;   //报价金额-税费

            decimal m_je_jgjs_hs_1 = 0; //竣工结算含税金额
            decimal m_je_jgjs_bhs_1 = 0;    //竣工结算不含税金额
            decimal m_je_jgjs_se_1 = 0;     //竣工结算金额-税费
            // The sub-project must have a 单项工程取费 child, or SelectSingleNode returns null and the
            // loop throws. Every child must be an element, because the cast below throws on text
            // or comment nodes.
            foreach (XmlNode xnFCmd1 in singleGclDj.SelectSingleNode("单项工程取费").ChildNodes)
            {
                XmlElement xeFCmd29 = (XmlElement)xnFCmd1;
                // Each fee item is matched by its ZBLB category. If two items share a category the
                // later one wins, and categories not listed here are ignored.
                if (xeFCmd29.GetAttribute(AttrNameEnum.ZBLB) == "不含税金额") m_je_bj_bhs_1 = Convert.ToDecimal(xeFCmd29.GetAttribute(AttrNameEnum.JG) == "" ? "0" : xeFCmd29.GetAttribute(AttrNameEnum.JG));
                if (xeFCmd29.GetAttribute(AttrNameEnum.ZBLB) == "税金") m_je_bj_se_1 = Convert.ToDecimal(xeFCmd29.GetAttribute(AttrNameEnum.JG) == "" ? "0" : xeFCmd29.GetAttribute(AttrNameEnum.JG)); ;
                if (xeFCmd29.GetAttribute(AttrNameEnum.ZBLB) == "含税金额") m_je_bj_hs_1 = Convert.ToDecimal(xeFCmd29.GetAttribute(AttrNameEnum.JG) == "" ? "0" : xeFCmd29.GetAttribute(AttrNameEnum.JG)); ;
                if (xeFCmd29.GetAttribute(AttrNameEnum.ZBLB) == "结算不含税金额") m_je_jgjs_bhs_1 = Convert.ToDecimal(xeFCmd29.GetAttribute(AttrNameEnum.JG) == "" ? "0" : xeFCmd29.GetAttribute(AttrNameEnum.JG)); ;
                if (xeFCmd29.GetAttribute(AttrNameEnum.ZBLB) == "结算增值税") m_je_jgjs_se_1 = Convert.ToDecimal(xeFCmd29.GetAttribute(AttrNameEnum.JG) == "" ? "0" : xeFCmd29.GetAttribute(AttrNameEnum.JG)); ;

                // Recomputed on every pass, so the settlement tax-inclusive amount is always the
                // current settlement net plus settlement tax, whatever order the two items appear
                // in.
                m_je_jgjs_hs_1 = m_je_jgjs_bhs_1 + m_je_jgjs_se_1;
            }
            //报价不含税
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_bj_bhs_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //报价增值税
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_bj_se_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //报价含税
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_bj_hs_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //结算含税
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_jgjs_hs_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //报价不含税（按比例）
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_bj_bhs_1 * baseCurrency, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //报价增值税（按比例）
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_bj_se_1 * baseCurrency, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //报价含税（按比例）
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_bj_hs_1 * baseCurrency, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //结算含税（按比例）
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_jgjs_hs_1 * baseCurrency, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


            //累加各分项发包合计
            m_je_bj_bhs += m_je_bj_bhs_1 * baseCurrency;
            // Raw fee values fill the first four amount cells, and the same values times the share
            // fill the next four; for example, 1000 net at share 0.25 gives 250.00. The totals
            // receive the unrounded scaled values, so the total row can differ by a cent from the
            // sum of the rounded cells. Settlement net and tax are summed only in WriteTotalRow.
            m_je_bj_se += m_je_bj_se_1 * baseCurrency;
            m_je_bj_hs += m_je_bj_hs_1 * baseCurrency;
            m_je_js_bhs += m_je_jgjs_bhs_1 * baseCurrency;
            m_je_js_se += m_je_jgjs_se_1 * baseCurrency;
        }

        /// <summary>
        /// A two-column caption and a six-column blank fill eight columns, and the three quotation
        /// totals plus the settlement total fill the last four.
        /// </summary>
        private static void WriteTotalRow(PDFGenerate pdfGenerate)
        {
            //合计金额
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2("", 1, 6);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_bj_bhs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_bj_se, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_bj_hs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The settlement total is accumulated net plus accumulated tax, rounded once here.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(m_je_js_bhs + m_je_js_se, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes a 12-column row: a two-column text listing fee items, a six-column caption and a
        /// four-column amount taken from the project's JG attribute.
        /// </summary>
        private static void WriteFeeSummary(XmlElement GclDj, PDFGenerate pdfGenerate)
        {
            //合计中文大写,合计金额
            string m_strCap = "";


            decimal m_dec_hj = 0;
            //报价金额含税分项费用合计
            foreach (XmlNode xnFCmd2 in GclDj.SelectNodes("单项工程取费/单项工程取费项/XZXSHJ/HSFGD/HSF"))
            {
                XmlElement xeFCmd31 = (XmlElement)xnFCmd2;
                // Only HSF items flagged 是 are listed, each as its name, its FBFXHJ amount and a
                // semicolon. Math.Round without a mode rounds half to even, so an item A with
                // 12.345 gives "A12.34;".
                if (xeFCmd31.GetAttribute(AttrNameEnum.ZBHSF) == "是")
                {
                    string je_temp = Math.Round(Convert.ToDecimal(xeFCmd31.GetAttribute(AttrNameEnum.FBHXMHJ) == "" ? "0" : xeFCmd31.GetAttribute(AttrNameEnum.FBHXMHJ)), 2).ToString();
                    m_strCap = m_strCap + xeFCmd31.GetAttribute(AttrNameEnum.Name) + je_temp + ";";
                }
            }

            // m_dec_hj stays 0 unless 单项工程取费 has a 单项工程取费项 child. The loop reads the same
            // project-level JG each time, so one such child or many give the same value.
            foreach (XmlNode xnFCmd3 in GclDj.SelectSingleNode("单项工程取费").ChildNodes)
            {
                XmlElement xeFCmd32 = (XmlElement)xnFCmd3;
                if (xeFCmd32.LocalName == "单项工程取费项")
                {
                    m_dec_hj = Convert.ToDecimal(GclDj.GetAttribute(AttrNameEnum.JG) == "" ? "0" : GclDj.GetAttribute(AttrNameEnum.JG));
                }
            }
            // Drops the trailing semicolons and then spaces, so when no item is flagged the cell
            // is empty.
            pdfGenerate.AddToCell2_Right(m_strCap.TrimEnd(';').Trim(' '), 1, 2);
            //发包；
            pdfGenerate.AddToCell2("合计", 1, 6);
            //竣工结算
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(Math.Round(m_dec_hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 4);
        }

        /// <summary>
        /// Prints the value that WriteSingleProject stored in m_str, under an eight-column caption,
        /// filling the row's 12 columns.
        /// </summary>
        private static void WriteAmountInWords(PDFGenerate pdfGenerate)
        {
            //合计中文大写
            pdfGenerate.AddToCell2("合计金额含税（大写）：", 1, 8);
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(m_str), 1, 4);
        }

        /// <summary>
        /// Writes the fee block: a tall 取费 caption in the first column, a heading row, one row per
        /// qualifying material-fee item and two closing rows of derived amounts.
        /// </summary>
        private static void WriteFeeSection(XmlNode gclZJ, PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            // Row span of the 取费 caption. Three covers the heading row and the two closing rows,
            // and when adjustment data exists the count of matching rows is added; for example, 4
            // matching rows give 7.
            int xsRows = 3;
            if (gclZJ.SelectSingleNode("单位工程取费调整") != null)
            {
                DataSet xml_ds = PDFCommon.ConvertXMLToDataSet(gclZJ.SelectSingleNode("单位工程取费调整").OuterXml);
                if (xml_ds.Tables.Count > 0)
                {
                    DataView dv = xml_ds.Tables[0].DefaultView;
                    // Counts adjustment rows whose Type is not 自定义 and whose XXAttri starts with 2
                    // or whose isMeasureItem is 是. The caption span lines up only if this count
                    // equals the number of item rows the loop below writes.
                    DataRow[] dr_temp = dv.Table.Select("Type<>'自定义' and (XXAttri like '2%' or isMeasureItem = '是')");
                    xsRows = dr_temp.Length + 3;
                }
            }
            //取费
            pdfGenerate.AddToCell2("取费", xsRows, 1);
            // Together with the one-column caption, a five-column blank and six captions fill the
            // 12 columns of the heading row.
            pdfGenerate.AddToCell2("", 1, 5);
            //报价金额
            pdfGenerate.AddToCell2("不含税金额");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("含税金额");
            //结算金额
            pdfGenerate.AddToCell2("不含税金额");
            pdfGenerate.AddToCell2("税金");
            pdfGenerate.AddToCell2("含税金额");

            XmlNodeList xmlNli_fbhz = gclZJ.SelectNodes("单项工程取费/单项工程取费项/XZXSHJ/HSFGD/HSF");
            decimal dec_bj_ysf_bhs = 0; //报价发包甲乙供材料费
            decimal dec_bj_ysf_hs = 0; //报价发包乙供材料费

            foreach (XmlNode xml_node in xmlNli_fbhz)
            {
                XmlElement xe_fbhz = (XmlElement)xml_node;
                // Only items whose ZBHSF is one of three material-fee categories get a row.
                // ToLower leaves these Chinese values unchanged, so the match is exact.
                if (xe_fbhz.GetAttribute(AttrNameEnum.ZBHSF).ToLower() == "结算甲供材料费" || xe_fbhz.GetAttribute(AttrNameEnum.ZBHSF).ToLower() == "结算乙供材料费" || xe_fbhz.GetAttribute(AttrNameEnum.ZBHSF).ToLower() == "甲供材料费")
                {
                    decimal dec_jg_sf_bhs = 0;  //分项工程金额-甲供不含税
                    decimal dec_jg_sf_hs = 0;   //分项工程金额-乙供含税
                    dec_jg_sf_bhs = Convert.ToDecimal(xe_fbhz.GetAttribute(AttrNameEnum.FBFXHJText) == "" ? "0" : xe_fbhz.GetAttribute(AttrNameEnum.FBFXHJText));
                    dec_jg_sf_hs = Convert.ToDecimal(xe_fbhz.GetAttribute(AttrNameEnum.FBHXMHJ) == "" ? "0" : xe_fbhz.GetAttribute(AttrNameEnum.FBHXMHJ));

                    // Each item row takes 11 cells because the first column is covered by the 取费
                    // caption: a five-column label, the name, the FBFXHJText value and four amount
                    // cells.
                    pdfGenerate.AddToCell2_Left(xe_fbhz.GetAttribute(AttrNameEnum.ZYMC) + "/" + xe_fbhz.GetAttribute(AttrNameEnum.ZBH), 1, 5);
                    pdfGenerate.AddToCell2(xe_fbhz.GetAttribute(AttrNameEnum.Name));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_jg_sf_bhs, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // ZBLB_1 picks which pair of columns is filled. 乙供材料费 items fill the first two
                    // amount cells and add to dec_bj_ysf_bhs; other items fill the last two and
                    // add to dec_bj_ysf_hs. The second cell of the pair is FBHXMHJ times
                    // FBFXHJText, for example 200 × 0.5 = 100.00.
                    if (xe_fbhz.GetAttribute("ZBLB_1").ToLower() == "乙供材料费")
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_jg_sf_hs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        dec_bj_ysf_bhs += Math.Round(dec_jg_sf_hs * dec_jg_sf_bhs, 2, MidpointRounding.AwayFromZero);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_jg_sf_hs * dec_jg_sf_bhs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_jg_sf_hs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        dec_bj_ysf_hs += Math.Round(dec_jg_sf_hs * dec_jg_sf_bhs, 2, MidpointRounding.AwayFromZero);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_jg_sf_hs * dec_jg_sf_bhs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }

            }

            //建筑工程费报价
            XmlElement xe_dwgc = (XmlElement)gclZJ;
            decimal dec_jzgcf_bj_hs = 0;    //含税
            decimal dec_jzgcf_bj = 0;   //报价
            decimal dec_jzgcf_bj_bhs = 0;   //不含税
            decimal dec_fl_sf_bj_hs = 0;    //发承包分部分项工程费含税
            //建筑工程费结算
            decimal dec_jzgcf_js = 0;   //建筑工程费结算含税
            decimal dec_fl_sf_js_hs = 0;  //发承包分部分项工程费

            // Blank attributes count as zero. FBTotalPrice over TotalPrice gives a ratio, and 税金
            // is the base for the net figure.
            dec_jzgcf_bj = Convert.ToDecimal(xe_dwgc.GetAttribute(AttrNameEnum.FBTotalPrice)=="" ? "0" : xe_dwgc.GetAttribute(AttrNameEnum.FBTotalPrice));
            dec_fl_sf_bj_hs = Convert.ToDecimal(xe_dwgc.GetAttribute(AttrNameEnum.TotalPrice) == "" ? "0" : xe_dwgc.GetAttribute(AttrNameEnum.TotalPrice));
            dec_fl_sf_js_hs = Convert.ToDecimal(xe_dwgc.GetAttribute("税金") == "" ? "0" : xe_dwgc.GetAttribute("税金"));

            // The ratio is rounded half to even to two places, so 300 / 1000 gives 0.30. A zero
            // TotalPrice yields 0 instead of a DivideByZeroException.
            if (dec_fl_sf_bj_hs != 0)
            {
                dec_jzgcf_bj = Math.Round(dec_jzgcf_bj / dec_fl_sf_bj_hs, 2);
            }
            else
            {
                dec_jzgcf_bj = 0;
            }
            // Traced with 税金 50, ratio 0.30 and 100 of 乙供 products: dec_jzgcf_bj_bhs is 49.70 and
            // dec_jzgcf_bj_hs is -50.30. The settlement figure is the ratio minus the
            // other-category products.
            dec_jzgcf_bj_bhs = dec_fl_sf_js_hs - dec_jzgcf_bj;  //不含税
            dec_jzgcf_bj_hs = dec_jzgcf_bj_bhs - dec_bj_ysf_bhs;

            //结算金额
            dec_jzgcf_js = dec_jzgcf_bj - dec_bj_ysf_hs;
            

            //建筑工程费
            pdfGenerate.AddToCell2("建筑工程费", 1, 7);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_jzgcf_bj_hs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_jzgcf_js, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // Both closing rows have a seven-column caption and four cells, which fills the 11
            // columns beside the spanned 取费 caption. This second row shows the net figure and the
            // ratio itself.
            pdfGenerate.AddToCell2("3", 1, 7);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_jzgcf_bj_bhs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec_jzgcf_bj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes one single project's whole block. The static totals are zeroed first because
        /// WriteSubProjectRow adds into them and WriteTotalRow prints them. The method always
        /// returns true, and globalCache is only passed on.
        /// </summary>
        private static bool WriteSingleProject(XmlNode singleGclDj, PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            m_je_bj_hs = 0; //报价含税金额-合计
            m_je_bj_bhs = 0;    //报价不含税金额-合计
            m_je_bj_se = 0; //报价税额-合计
            m_je_js_bhs = 0;    //结算不含税金额-合计
            m_je_js_se = 0; //结算税额-合计

            pdfGenerate.SetFont("宋体", 9);
            XmlNode xn_ncsj;
            XmlElement xe_en_0 = (XmlElement)singleGclDj;
            WriteProjectHeader(xe_en_0, pdfGenerate);
            // Captured before the sub-project rows are written, so WriteAmountInWords can print it
            // after the totals.
            m_str = xe_en_0.GetAttribute(AttrNameEnum.GCZJSXDX_JE);
            pdfGenerate.AddToCell2("单项工程（详细内容）汇总", 1, 12);
            WriteSummaryHeader(pdfGenerate);
            // A project without 组成单项工程项目 gets no sub-project rows, and its total row prints zeros.
            xn_ncsj = singleGclDj.SelectSingleNode("组成单项工程项目");
            if (xn_ncsj != null)
            {
                foreach (XmlNode xnFCmd4 in xn_ncsj.ChildNodes)
                {
                    XmlElement xeFCmd33 = (XmlElement)xnFCmd4;
                    WriteSubProjectRow(xe_en_0, xeFCmd33, pdfGenerate);
                }
            }
            WriteTotalRow(pdfGenerate);
            WriteFeeSummary(xe_en_0, pdfGenerate);
            WriteAmountInWords(pdfGenerate);
            WriteFeeSection(singleGclDj, pdfGenerate, globalCache);
            return true;
        }

        /// <summary>
        /// Creates the section with a bold 18-point title and a 9-point line giving the project
        /// name and 标段 from globalCache, then writes every project under 工程项目总价.
        /// </summary>
        public static void WritePriceReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap = pdfGenerate.CreateSection("工程项目总价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, System.Drawing.FontStyle.Bold);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程项目总价表"), chap);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC + "              标段：" + globalCache.strDwgcBH + ""), chap);

            // Twelve equal relative widths, which is the column count that every span in this file
            // adds up to.
            float[] fCells = { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, fCells);
            // doc_temp must contain a 工程项目总价 node, or xnGclZJNls is null and the loop throws.
            XmlNode xnGclZJNls = globalCache.doc_temp.SelectSingleNode("工程项目总价");
            foreach (XmlNode xn_d1 in xnGclZJNls.ChildNodes)
            {
                // 单项工程 nodes are unwrapped one level, so each of their children is written as its
                // own project. Any other child is treated as a project itself.
                if(xn_d1.LocalName=="单项工程")
                {
                    foreach(XmlNode xmlNode in xn_d1.ChildNodes)
                    {
                        WriteSingleProject(xmlNode, pdfGenerate, globalCache);
                        // A borderless 12-column blank cell separates consecutive project blocks.
                        pdfGenerate.AddToCell2_NoBoard("", 1, 12);
                    }
                }
                else
                {
                    WriteSingleProject(xn_d1, pdfGenerate, globalCache);
                    pdfGenerate.AddToCell2_NoBoard("", 1, 12);
                }

            }

            // The table is added to the section only after all projects are written, and then a
            // new page is started for the section.
            pdfGenerate.AddInSection(table, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
