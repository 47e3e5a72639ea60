/*
 * Builds three printable HTML bid forms from bill-of-quantities XML files: a bid price summary, a
 * table of materials under review that compares the bid's prices with the tender file's reference
 * prices, and a table of other items such as provisional sums and estimates. Each method starts
 * from a fixed HTML template held in a verbatim string and loads the XML with XmlDocument. It then
 * reads fixed XPath locations and fills ~Name placeholders in a StringBuilder through
 * StringBuilder.Replace. The tables are built one row at a time: a row template is appended and
 * its placeholders are replaced before the next row goes in, because Replace acts on the whole
 * builder. The methods share no state, and each call reads its files afresh. Text taken from the
 * XML passes through HtmlText, while parsed numbers are written with decimal.ToString.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Data;
using Newtonsoft.Json;
using RestSharp;
using System.Web;
using TorveRex.Bizlogic;

namespace TorveRex.UI.MibeZo
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls; every method works only from
    /// its arguments and the files they name.
    /// </summary>
    public class TouBiaoFJ
    {
        /// <summary>
        /// Escapes characters that carry meaning in HTML, such as &lt;, &gt;, &amp; and quotes, so
        /// a name or amount text copied from the XML shows as plain text inside the template
        /// instead of altering its markup.
        /// </summary>
        private static string HtmlText(string value)
        {
            return System.Net.WebUtility.HtmlEncode(value);
        }

        /// <summary>
        /// Returns the filled bid price summary form for a bid XML file. The form shows the total
        /// bid price, the fee sections (item works, measures, other items with their parts, tax)
        /// and the unit project amounts grouped into seven specialty columns. It only handles
        /// template code JXFJSG_HLDJ with a V4.0 root; any other code or version returns an empty
        /// string because nothing is appended to the builder.
        /// </summary>
        public string GetQDHZB(string QDFile, string UseZBTempCode)
        {
            // Stays empty unless both checks below pass, which is what produces the empty-string
            // result.
            StringBuilder sb = new StringBuilder();
            XmlDocument xd_QD = new XmlDocument();//投标单位清单xml文档
            // Loads the whole file into memory. The root must be 清单计价文件 and carry a 规范版本
            // attribute, because the version check reads .Value straight from the lookups; a
            // missing root or attribute raises NullReferenceException instead of returning an
            // empty string.
            xd_QD.Load(QDFile);

            //获取投标清单文件的根元素
            XmlNode xn2 = xd_QD.SelectSingleNode("/清单计价文件");

            //判断是否为V4.0规范
            if (xn2.Attributes.GetNamedItem("规范版本").Value != null && xn2.Attributes.GetNamedItem("规范版本").Value == "V4.0")
            {
                // The template code selects which form layout is produced, and this method knows
                // only JXFJSG_HLDJ.
                if (UseZBTempCode == "JXFJSG_HLDJ") {
                    // Verbatim template with ~Name placeholders. All placeholder names are
                    // distinct and none is a prefix of another, so each Replace below fills
                    // exactly its own slot. No code here fills the 最高投标限价 input or the checkbox;
                    // they stay as form fields in the page.
                    string data = @"
<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.01 Transitional//EN' 'http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd'>
<html xmlns='http://www.w3.org/1999/xhtml'>
<head id='ctl00_Head1'>
    <meta content='text/html; charset=utf-8' http-equiv='Content-Type'>
    <link type='text/css' href='form.css' rel='stylesheet' media='screen' />
    <link type='text/css' href='form_print.css' rel='stylesheet' media='print' />
    <script type='text/javascript' src='dtPicker/WdatePicker.js'></script>
    <script type='text/javascript' src='form.js'></script>
</head>
<body>
<style>
        p {
            text-align: justify;
            line-height: 150%;
            font-size: 12pt;
        }

        td {
            border-width: 1px;
            border-color: Black;
            border-style: solid;
            padding: 0cm 5.4pt 0cm 5.4pt;
            font-size: 10.5pt;
            line-height: 150%;
        }
    </style>
<div style='text-align: left;' align='center'>
    <!-- 标题 -->
	<p style='font-size: 20pt; font-weight: bold; text-align: center'>
        工程量清单计价投标报价汇总表
    </p>

    <!-- 表格外信息：最高投标限价和单位 - 靠左对齐 -->
    <p style='font-size: 14px; margin: 0 0 10px 0; padding-left: 0; text-align: left;'>
        最高投标限价：<input autosize='true' minsize='20' style='height: 20px; width: 100px;' class='input' id='sys_控制价' type='text' />元&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;单位：元
    </p>

    <!-- 表格开始 -->
    <table style='border-color: #000000; border-width: 1px; table-layout: fixed; word-wrap: break-word; width: 750px'
            border='1' cellspacing='0'
            cellpadding='0' id='table'>
        <tr>
            <td colspan='7' style='border: 1px solid #000000; padding: 3px 4px; padding-left: 6px; text-align: left; vertical-align: middle; height: 22px;'>
                投标总报价（小写）：<span style='color: #000000;'>~TouBiaoBJ</span>
            </td>
        </tr>
        <!-- 投标总报价构成表头 -->
        <tr>
            <td colspan='7' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; font-weight: bold;'>
                投标总报价构成
            </td>
        </tr>
        <!-- 表格列标题 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>序号</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>项目内容</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'>金额(元)</td>
        </tr>
        <!-- 分部分项工程项目费 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>1</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>分部分项工程项目费</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~FenBuFenXiang</span></td>
        </tr>
        <!-- 措施项目费 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>2</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>措施项目费</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~CuoShiXiangMu</span></td>
        </tr>
        <!-- 其中:安全生产措施项目费 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>2.1</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>其中:安全生产措施项目费</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~AnQuanCuoshi</span></td>
        </tr>
        <!-- 其他项目费 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>3</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>其他项目费</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~QiTaXiangMu</span></td>
        </tr>
        <!-- 其中:暂列金额 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>3.1</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>其中:暂列金额</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~QiTaZanLie</span></td>
        </tr>
        <!-- 其中:专业工程暂估价 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>3.2</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>其中:专业工程暂估价</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~QiTaZhuanYeGC</span></td>
        </tr>
        <!-- 其中:计日工 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>3.3</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>其中:计日工</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~QiTaJiRiG</span></td>
        </tr>
        <!-- 其中:总承包服务费 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>3.4</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>其中:总承包服务费</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~QiTaZongChengBao</span></td>
        </tr>
        <!-- 其中:招标文件中约定的其他项目费 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>3.5</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>其中:招标文件中约定的其他项目费</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~QiTaZhaoBiaoYueDing</span></td>
        </tr>
        <!-- 增值税 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'>4</td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'>增值税</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'><span style='color: #000000;'>~ZengZhi</span></td>
        </tr>
        <!-- 空行 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 6%;'></td>
            <td colspan='4' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 50%;'></td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 44%;'></td>
        </tr>
        <!-- 工程项目费用构成表头 -->
        <tr>
            <td colspan='7' style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; font-weight: bold;'>
                工程项目费用构成
            </td>
        </tr>
        <!-- 工程项目类别标题行 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'>建筑</td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'>装饰</td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'>安装</td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'>市政</td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'>园林绿化</td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'>仿古</td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'>其他</td>
        </tr>
        <!-- 工程项目费用值行 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'><span style='color: #000000;'>~JianZu</span></td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'><span style='color: #000000;'>~ZhuangShi</span></td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'><span style='color: #000000;'>~AnZhuang</span></td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'><span style='color: #000000;'>~ShiZheng</span></td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'><span style='color: #000000;'>~YuanLinLH</span></td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'><span style='color: #000000;'>~FangGu</span></td>
            <td style='border: 1px solid #000000; padding: 3px 4px; text-align: center; vertical-align: middle; height: 22px; width: 14.28%;'><span style='color: #000000;'>~GuJia</span></td>
        </tr>
        <!-- 投标报价情况说明 -->
        <tr>
            <td style='border: 1px solid #000000; padding: 2px 3px; padding-left: 6px; text-align: left; vertical-align: middle; height: 22px; width: 14.28%;'>投标报价情况说明</td>
            <td colspan='3' style='border: 1px solid #000000; padding: 3px 4px; padding-left: 6px; text-align: left; vertical-align: middle; height: 22px; width: 42.84%;'>
                <input name='22' type='checkbox' id='checkboxde' />采用本单位企业定额投标报价。
            </td>
            <td style='border: 1px solid #000000; padding: 3px 4px; padding-left: 6px; text-align: left; vertical-align: middle; height: 22px; width: 14.28%;'>投标报价编制人</td>
            <td colspan='2' style='border: 1px solid #000000; padding: 3px 4px; padding-left: 6px; text-align: left; vertical-align: middle; height: 22px; width: 28.56%;'>
                注册造价工程师: <span style='color: #000000;'>~EngineerSign</span>
                <br />
                <br />
                <br />
                <br />
                <br />
                <br />
                （签字盖专用章）
            </td>
        </tr>
    </table>

    <!-- 说明部分 - 靠左对齐 -->
    <div style='font-size: 14px; line-height: 1.5; padding: 10px; padding-left: 0; text-align: left;'>
        <p>
            说明：1.投标人已认真分析最高投标限价，并参考最高投标限价自行编制投标总报价，包含了招标人提供的工程量清单范围内的全部工作内容的费用。
        </p>
        <p style='text-indent: 35pt'>
            2.投标人如采用本单位企业定额编制投标报价，应当在情况说明的“□”中打“√”。
        </p>
        <p style='text-indent: 35pt'>
            3.投标人在投标报价时若涉及到本表中未列明的项目，必须在投标报价情况说明栏目中分项列出，以便专家评审。
        </p>
        <p style='text-indent: 35pt'>
            4.本表仅适用于工程量清单计价投标报价汇总。
        </p>
    </div>
</div>
</body>
</html>
";
                    // The template goes in first, and every later step only substitutes
                    // placeholders inside it.
                    sb.Append(data);
                    // 投标总价 must exist, or reading InnerText throws NullReferenceException. Its
                    // text is copied as written, without parsing or rounding, so it is not
                    // recomputed from the sections below.
                    XmlNode tbxxInfo = xd_QD.SelectSingleNode("/清单计价文件/工程描述/工程投标信息/投标总价");
                    sb.Replace("~TouBiaoBJ", HtmlText(tbxxInfo.InnerText));
                    // Takes the 姓名 attribute of the first 工程师 node. Neither lookup is guarded, so
                    // both the node and the attribute must exist.
                    string zzgcs = xd_QD.SelectSingleNode("/清单计价文件/工程描述/工程投标信息/造价工程师/工程师").Attributes["姓名"].Value;
                    sb.Replace("~EngineerSign", HtmlText(zzgcs));
                    // Visits every unit project under every single project, so the seven column
                    // totals cover the whole bid.
                    XmlNodeList dws = xd_QD.SelectNodes("/清单计价文件/总工程/单项工程/单位工程");
                    // One running total for each specialty column of the template, in template
                    // order, with GJ feeding the last column, labelled 其他.
                    decimal JZ = 0;
                    decimal ZS = 0;
                    decimal AZ = 0;
                    decimal SZ = 0;
                    decimal YLLH = 0;
                    decimal FG = 0;
                    decimal GJ = 0;
                    // Each unit project adds its 金额 attribute to at most one column, chosen by its
                    // 定额专业 text. The comparisons are exact string matches, so a specialty that is
                    // not listed, or one with extra spaces, is counted in no column. Example:
                    // units 桩基工程 1000.50 and 建筑工程 2000 both go to JZ, which gives 3000.50.
                    for (int i = 0; i < dws.Count; i++)
                    {
                        // The cast holds because the XPath above selects only 单位工程 elements.
                        XmlElement dw = (XmlElement)dws[i];
                        if (dw.GetAttribute("定额专业") == "建筑工程" || dw.GetAttribute("定额专业") == "桩基工程" || dw.GetAttribute("定额专业") == "金属构件制作安装工程" || dw.GetAttribute("定额专业") == "建筑工程大型土石方工程")
                        {
                            // Convert.ToDecimal parses with the current culture. It throws
                            // FormatException when 金额 is missing, because GetAttribute then
                            // returns an empty string. Unlike the section totals below, a bad
                            // amount here stops the whole form.
                            JZ+=Convert.ToDecimal(dw.GetAttribute("金额"));
                        }
                        else if (dw.GetAttribute("定额专业") == "装饰工程")
                        {
                            ZS += Convert.ToDecimal(dw.GetAttribute("金额"));
                        }
                        else if (dw.GetAttribute("定额专业") == "通用安装工程")
                        {
                            AZ += Convert.ToDecimal(dw.GetAttribute("金额"));
                        }
                        else if (dw.GetAttribute("定额专业") == "市政建筑工程" || dw.GetAttribute("定额专业") == "市政安装工程" || dw.GetAttribute("定额专业") == "市政工程大型土石方工程" || dw.GetAttribute("定额专业") == "城市照明设施养护维修工程")
                        {
                            // Four municipal-type specialties share the 市政 column, including city
                            // lighting maintenance.
                            SZ += Convert.ToDecimal(dw.GetAttribute("金额"));
                        }
                        else if (dw.GetAttribute("定额专业") == "园林绿化工程" || dw.GetAttribute("定额专业") == "园林绿化养护工程")
                        {
                            // Landscaping construction and landscaping maintenance share one
                            // column.
                            YLLH += Convert.ToDecimal(dw.GetAttribute("金额"));
                        }
                        else if (dw.GetAttribute("定额专业") == "仿古建筑工程" || dw.GetAttribute("定额专业") == "古建筑修缮工程")
                        {
                            // Antique-style construction and antique building repair share one
                            // column.
                            FG += Convert.ToDecimal(dw.GetAttribute("金额"));
                        }
                        else if (dw.GetAttribute("定额专业") == "估价项目")
                        {
                            // Only the exact text 估价项目 feeds the last column. Other unmatched
                            // specialties are dropped rather than collected here.
                            GJ += Convert.ToDecimal(dw.GetAttribute("金额"));
                        }
                    }
                    // Math.Round with two places and no mode uses banker's rounding, so 1234.565
                    // becomes 1234.56 and 1234.575 becomes 1234.58. Only these seven column values
                    // are rounded; the section totals below print at whatever scale the parsed
                    // decimals carry.
                    sb.Replace("~JianZu", Math.Round(JZ, 2).ToString());
                    sb.Replace("~ZhuangShi", Math.Round(ZS, 2).ToString());
                    sb.Replace("~AnZhuang", Math.Round(AZ, 2).ToString());
                    sb.Replace("~ShiZheng", Math.Round(SZ, 2).ToString());
                    sb.Replace("~YuanLinLH", Math.Round(YLLH, 2).ToString());
                    sb.Replace("~FangGu", Math.Round(FG, 2).ToString());
                    sb.Replace("~GuJia", Math.Round(GJ, 2).ToString());
                    // Section totals. Each one stays 0 when its node or value is missing or cannot
                    // be parsed, so the form still renders, with zeros.
                    decimal fen = 0;
                    decimal cuo = 0;
                    decimal anqcuo = 0;
                    decimal qita = 0;
                    decimal qitazanlie = 0;
                    decimal qitazhuanye = 0;
                    decimal qitajiri = 0;
                    decimal qitazongcheng = 0;
                    decimal qitazhaobiao = 0;
                    decimal zengzhi = 0;

                    // Collects the 分部分项工程量清单 node of every unit project and sums their 金额
                    // attributes. An entry without a parsable amount is skipped instead of
                    // throwing.
                    XmlNodeList fenBuFenXiangElements = xd_QD.SelectNodes("/清单计价文件/总工程/单项工程/单位工程/分部分项工程量清单");
                    foreach (XmlNode fenBuFenXiang in fenBuFenXiangElements)
                    {
                        // The null-conditional chain turns a missing attribute into null, and
                        // IsNullOrEmpty then filters it out.
                        string jeString = fenBuFenXiang.Attributes?["金额"]?.Value;
                        if (!string.IsNullOrEmpty(jeString) && decimal.TryParse(jeString, out decimal temp))
                        {
                            fen += temp;
                        }
                    }
                    // Printed unrounded. Decimal addition keeps the larger scale of its operands,
                    // so 1.10 plus 2 prints as 3.10.
                    sb.Replace("~FenBuFenXiang", fen.ToString());

                    // 处理措施项目费和安全生产措施项目费
                    XmlNode cuoShiInfo = xd_QD.SelectSingleNode("/清单计价文件/总工程/费用汇总/措施清单合计");
                    // 措施清单合计 sits under 费用汇总 of the whole project, not under each unit project.
                    // Its amounts are child element texts here, whereas the other-item amounts and
                    // 税金 are attributes.
                    if (cuoShiInfo != null)
                    {
                        string jeString = cuoShiInfo.SelectSingleNode("金额")?.InnerText;
                        // A missing or non-numeric 金额 child leaves cuo at 0.
                        if (!string.IsNullOrEmpty(jeString) && decimal.TryParse(jeString, out decimal tempCuo))
                        {
                            cuo = tempCuo;
                        }

                        // The safety measure fee is a part of the measure fee and is not added to
                        // it; it fills row 2.1 on its own.
                        string anqString = cuoShiInfo.SelectSingleNode("其中安全生产措施费")?.InnerText;
                        if (!string.IsNullOrEmpty(anqString) && decimal.TryParse(anqString, out decimal tempAnqCuo))
                        {
                            anqcuo = tempAnqCuo;
                        }
                    }
                    // Both measure values print as parsed, with 0 standing for anything missing.
                    sb.Replace("~CuoShiXiangMu", cuo.ToString());
                    sb.Replace("~AnQuanCuoshi", anqcuo.ToString());

                    // 处理其他项目集合
                    XmlNode qtInfo = xd_QD.SelectSingleNode("/清单计价文件/总工程/其他项目清单");
                    // Each of the four fixed parts fills its own row and is also added into qita,
                    // which fills row 3. A part that is missing or cannot be parsed adds nothing
                    // to either.
                    if (qtInfo != null)
                    {
                        // 处理暂列金额
                        string zzString = qtInfo.SelectSingleNode("暂列金额")?.Attributes?["金额"]?.Value;
                        // For this part and the next three, the amount is the 金额 attribute of the
                        // node, not a child text as in 措施清单合计.
                        if (!string.IsNullOrEmpty(zzString) && decimal.TryParse(zzString, out decimal tempQiTa))
                        {
                            qitazanlie = tempQiTa;
                            qita += tempQiTa;
                        }

                        // 处理专业工程暂估价
                        string zygcString = qtInfo.SelectSingleNode("专业工程暂估价")?.Attributes?["金额"]?.Value;
                        if (!string.IsNullOrEmpty(zygcString) && decimal.TryParse(zygcString, out decimal tempQtZy))
                        {
                            qitazhuanye = tempQtZy;
                            qita += tempQtZy;
                        }

                        // 处理计日工
                        string jrgString = qtInfo.SelectSingleNode("计日工")?.Attributes?["金额"]?.Value;
                        if (!string.IsNullOrEmpty(jrgString) && decimal.TryParse(jrgString, out decimal tempQtJR))
                        {
                            qitajiri = tempQtJR;
                            qita += tempQtJR;
                        }

                        // 处理总承包服务费
                        string zcbString = qtInfo.SelectSingleNode("总承包服务费")?.Attributes?["金额"]?.Value;
                        if (!string.IsNullOrEmpty(zcbString) && decimal.TryParse(zcbString, out decimal tempQtZFW))
                        {
                            qitazongcheng = tempQtZFW;
                            qita += tempQtZFW;
                        }

                        // 处理合同中约定的其他项目
                        XmlNodeList hytys = qtInfo.SelectNodes("合同中约定的其他项目");
                        // Every 合同中约定的其他项目 node adds its 金额 child text to a single subtotal, which
                        // fills row 3.5 and is added once into qita. Example: 暂列金额 100, 专业工程暂估价
                        // 200, 总承包服务费 50, no 计日工 and two agreed items of 30 and 20 give qita =
                        // 400.
                        foreach(XmlNode hyty in hytys)
                        {
                            string hytyJe = hyty.SelectSingleNode("金额")?.InnerText;
                            if (!string.IsNullOrEmpty(hytyJe) && decimal.TryParse(hytyJe, out decimal tempQtHy))
                            {
                                qitazhaobiao += tempQtHy;
                            }
                        }
                        // Added after the loop, so the agreed items enter the row 3 total as one
                        // sum. When qtInfo is null, all six other-item values stay 0.
                        qita += qitazhaobiao;
                    }

                    // 设置其他项目费用
                    sb.Replace("~QiTaXiangMu", qita.ToString());
                    // Each part prints on its own row even though row 3 already includes it. Rows
                    // 3.1 to 3.5 break down row 3, and nothing here adds them to any other total.
                    sb.Replace("~QiTaZanLie", qitazanlie.ToString());
                    sb.Replace("~QiTaZhuanYeGC", qitazhuanye.ToString());
                    sb.Replace("~QiTaJiRiG", qitajiri.ToString());
                    sb.Replace("~QiTaZongChengBao", qitazongcheng.ToString());
                    sb.Replace("~QiTaZhaoBiaoYueDing", qitazhaobiao.ToString());

                    // 处理增值税
                    XmlNode zzsInfo = xd_QD.SelectSingleNode("/清单计价文件/总工程/费用汇总/税金");
                    // Tax comes from the 金额 attribute of 税金 under 费用汇总; a missing or non-numeric
                    // value prints as 0.
                    if (zzsInfo != null)
                    {
                        string jeString = zzsInfo.Attributes?["金额"]?.Value;
                        if (!string.IsNullOrEmpty(jeString) && decimal.TryParse(jeString, out decimal tempZZS))
                        {
                            zengzhi = tempZZS;
                        }
                    }
                    // This fills the last placeholder of the form, so the builder now holds the
                    // complete page.
                    sb.Replace("~ZengZhi", zengzhi.ToString());
                }
            }
            
            //返回组装好的html字符串
            return sb.ToString();
        }
        /// <summary>
        /// Returns the table of materials under review for a bid file, priced against the review
        /// reference prices found in the tender file at FilePathZB. Every material of the bid
        /// becomes one row: its quantity, the matching reference price, its own market price, the
        /// absolute price difference, and that difference times the quantity. No template code or
        /// version check applies here; the rows depend only on the two files.
        /// </summary>
        public string GetQDPS(string QDFile,string FilePathZB) {
            // The eight-column header row goes in first. Rows are appended in the loop, and the
            // notes and signature block come last.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.01 Transitional//EN' 'http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd'>
<html xmlns='http://www.w3.org/1999/xhtml'>
<head id='ctl00_Head1'>
    <meta content='text/html; charset=utf-8' http-equiv='Content-Type'>
    <link type='text/css' href='form.css' rel='stylesheet' media='screen' />
    <link type='text/css' href='form_print.css' rel='stylesheet' media='print' />
    <script type='text/javascript' src='dtPicker/WdatePicker.js'></script>
    <script type='text/javascript' src='form.js'></script>
</head>
<body bgcolor='white' background='bg.jpg' lang='ZH-CN' link='blue' vlink='purple' tablename='QyXinYongList'>
<p class='ParagraphIndent'><span style='font-family: 宋体; font-size: 14pt; '>附表一</span><span lang='EN-US' style='font-size: 14pt'><o:p class='ParagraphIndent'></o:p></span></p>
<div class='MsoBodyTextIndent' style='text-align: center' align='center'><b ><span style='font-family: 宋体; font-size: 18pt; '>需评审的主要设备和材料用量、价格及差价汇总表</span></b><b ><span lang='EN-US' style='font-size: 18pt'><o:p class='ParagraphIndent'></o:p></span></b></div>
<div align='center'>
<table class='MsoNormalTable' border='1' cellspacing='0' cellpadding='0' style='border-bottom: medium none; border-left: medium none; border-collapse: collapse; border-top: medium none; border-right: medium none; '>
    <tbody>
        <tr >
            <td width='42' style='border-bottom: windowtext 1pt solid; border-left: windowtext 1pt solid; padding-bottom: 0cm; padding-left: 5.4pt; width: 31.6pt; padding-right: 5.4pt; border-top: windowtext 1pt solid; border-right: windowtext 1pt solid; padding-top: 0cm; '>
            <div  style='line-height: 15pt; '><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>序号<span lang='EN-US'><o:p class='ParagraphIndent'></o:p></span></span></div>
            </td>
            <td width='158' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 118.55pt; padding-right: 5.4pt; border-top: windowtext 1pt solid; border-right: windowtext 1pt solid; padding-top: 0cm;  '>
            <div  style='text-align: center; line-height: 15pt; ' align='center'><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>设备、材料名称及<span lang='EN-US'><o:p class='ParagraphIndent'></o:p></span></span></div>
            <div  style='text-align: center; line-height: 15pt; ' align='center'><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>规<span lang='EN-US'><span >&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; </span></span>格<span lang='EN-US'><o:p class='ParagraphIndent'></o:p></span></span></div>
            </td>
            <td width='47' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 34.9pt; padding-right: 5.4pt; border-top: windowtext 1pt solid; border-right: windowtext 1pt solid; padding-top: 0cm;  '>
            <div  style='text-align: center; line-height: 15pt; ' align='center'><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>单位<span lang='EN-US'><o:p class='ParagraphIndent'></o:p></span></span></div>
            </td>
            <td width='58' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 43.2pt; padding-right: 5.4pt; border-top: windowtext 1pt solid; border-right: windowtext 1pt solid; padding-top: 0cm;  '>
            <div  style='text-align: center; line-height: 15pt; ' align='center'><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>数量<span lang='EN-US'><o:p class='ParagraphIndent'></o:p></span></span></div>
            </td>
            <td width='81' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 60.7pt; padding-right: 5.4pt; border-top: windowtext 1pt solid; border-right: windowtext 1pt solid; padding-top: 0cm;  '>
            <div  style='text-align: center; line-height: 15pt; ' align='center'><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 12pt'>信息价或评审参考价<span lang='EN-US'>( </span>元<span lang='EN-US'> )</span></span><span lang='EN-US' style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '><o:p class='ParagraphIndent'></o:p></span></div>
            </td>
            <td width='70' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 52.85pt; padding-right: 5.4pt; border-top: windowtext 1pt solid; border-right: windowtext 1pt solid; padding-top: 0cm;  '>
            <div  style='text-align: center; line-height: 15pt; ' align='center'><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>自报价<span lang='EN-US'>( </span>元<span lang='EN-US'> )<o:p class='ParagraphIndent'></o:p></span></span></div>
            </td>
            <td width='60' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 44.8pt; padding-right: 5.4pt; border-top: windowtext 1pt solid; border-right: windowtext 1pt solid; padding-top: 0cm;  '>
            <div  style='text-align: center; line-height: 15pt; ' align='center'><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>差价<span lang='EN-US'>( </span>元<span lang='EN-US'> )<o:p class='ParagraphIndent'></o:p></span></span></div>
            </td>
            <td width='96' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 72.3pt; padding-right: 5.4pt; border-top: windowtext 1pt solid; border-right: windowtext 1pt solid; padding-top: 0cm;  '>
            <div  style='text-align: center; line-height: 15pt; text-indent: -12pt; margin-left: 12pt;  ' align='center'><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>差价小计<span lang='EN-US'><o:p class='ParagraphIndent'></o:p></span></span></div>
            <div  style='text-align: center; line-height: 15pt; text-indent: -12pt; margin-left: 12pt;  ' align='center'><span lang='EN-US' style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>( </span><span style='font-family: 仿宋_GB2312; letter-spacing: -1pt; font-size: 14pt; '>元<span lang='EN-US'> )<o:p class='ParagraphIndent'></o:p></span></span></div>
            </td>
        </tr>");



            // Both documents are loaded fully before the root checks below; those checks only
            // decide which XPath prefix to use.
            XmlDocument xd_QD = new XmlDocument();//投标单位清单xml文档
            xd_QD.Load(QDFile);

            XmlDocument xd_ZB = new XmlDocument();//招标单位清单xml文档
            // The tender file is read here and read again by XPathDocument below.
            xd_ZB.Load(FilePathZB);

            //判断是文件大小是否大于50M
            System.IO.FileInfo fi2 = new System.IO.FileInfo(QDFile);
            // Root prefix for the bid file's lookups; both branches below set it.
            string selectPath = "";
            // Integer division: a file of 52,428,800 bytes gives exactly 50 and takes the
            // in-memory branch. A file needs at least 53,477,376 bytes (51 MiB) to take the
            // streaming branch.
            if (fi2.Length / 1024 / 1024 > 50)
            {
                //如果一级路由不是清单计价文件，那么就必定是经济标

                selectPath = "/XiangMuInfo/JingJiBiao";
                // Streams the whole file and switches to /清单计价文件 if an element with that name
                // appears at any depth, not only as the root; otherwise the JingJiBiao path set
                // above stays. The loop keeps reading to the end of the file even after a match.
                using (XmlReader xr = XmlReader.Create(QDFile))
                {
                    while (xr.Read())
                    {
                        if (xr.NodeType == XmlNodeType.Element && xr.Name.Equals("清单计价文件"))
                        {
                            selectPath = "/清单计价文件";
                        }
                    }
                }
            }
            else
            {
                // For smaller files the choice rests on the root alone: a 清单计价文件 root selects that
                // prefix, and any other root falls back to /XiangMuInfo/JingJiBiao.
                XPathDocument xpd2 = new XPathDocument(QDFile);
                XPathNavigator xpN2 = xpd2.CreateNavigator();//导航（需要加载system.xml.xPath命名空间）
                if (xpN2.Select("/清单计价文件").Count > 0)
                {
                    selectPath = "/清单计价文件";
                }
                else
                {
                    selectPath = "/XiangMuInfo/JingJiBiao";
                }
            }


            // The tender file's prefix is chosen in order: /XiangMuInfo/JingJiBiao if present,
            // otherwise /清单计价文件. The exception is a document with a JingJiBiao root and no 清单计价文件
            // root, which gets /JingJiBiao. A root that matches none of these keeps /清单计价文件, which
            // selects nothing, so every reference price below becomes 0.
            XPathDocument xpd = new XPathDocument(FilePathZB);
            XPathNavigator xpN = xpd.CreateNavigator();//导航（需要加载system.xml.xPath命名空间）
            string selectPathZB = "";
            if (xpN.Select("/XiangMuInfo/JingJiBiao").Count > 0)
            {
                selectPathZB = "/XiangMuInfo/JingJiBiao";
            }
            else
            {
                selectPathZB = "/清单计价文件";
                if (xpN.Select("/清单计价文件").Count == 0 && xpN.Select("/JingJiBiao").Count > 0)
                {
                    selectPathZB = "/JingJiBiao";
                }

            }

            //遍历投标单位投标清单文件
            XmlNode xnList = xd_QD.SelectSingleNode(selectPath + "/总工程/材料总汇/评审材料");

            // Row number shown in the first column. It starts at 1 and counts every bid material.
            int seq = 1; //评审材料表格的序号
            // The bid file must have the 评审材料 node, otherwise xnList is null and this loop throws
            // NullReferenceException. Every child is cast to XmlElement, so a comment or text node
            // there raises InvalidCastException. Children are visited in document order, which
            // sets the row order.
            foreach (XmlElement xd in xnList.ChildNodes)
            {
                // Row template with one placeholder per column. It is appended and its
                // placeholders are replaced in the same pass: Replace scans the whole builder, and
                // earlier rows no longer hold tokens, so only this row's slots change.
                sb.Append(@"<tr>
            <td width='42' style='border-bottom: windowtext 1pt solid; border-left: windowtext 1pt solid; padding-bottom: 0cm; padding-left: 5.4pt; width: 31.6pt; padding-right: 5.4pt; border-top: medium none; border-right: windowtext 1pt solid; padding-top: 0cm;'>
            <div  style='text-align: center; line-height: 20pt;  align='center'><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 14pt; '><o:p class='ParagraphIndent'>~XuHao</o:p></span></div>
            </td>
            <td valign='top' width='158' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 118.55pt; padding-right: 5.4pt; border-top: medium none; border-right: windowtext 1pt solid; padding-top: 0cm; '>
            <div  style='line-height: 20pt; ><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 14pt; '><o:p class='ParagraphIndent'>~MingChengGG</o:p></span></div>
            </td>
            <td width='47' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 34.9pt; padding-right: 5.4pt; border-top: medium none; border-right: windowtext 1pt solid; padding-top: 0cm; '>
            <div  style='text-align: center; line-height: 20pt;  align='center'><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 14pt; '><o:p class='ParagraphIndent'>~DanWei</o:p></span></div>
            </td>
            <td valign='top' width='58' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 43.2pt; padding-right: 5.4pt; border-top: medium none; border-right: windowtext 1pt solid; padding-top: 0cm; '>
            <div  style='line-height: 20pt; ><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 14pt; '><o:p class='ParagraphIndent'>~ShuLiang</o:p></span></div>
            </td>
            <td valign='top' width='81' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 60.7pt; padding-right: 5.4pt; border-top: medium none; border-right: windowtext 1pt solid; padding-top: 0cm; '>
            <div  style='line-height: 20pt; ><b><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 14pt; '><o:p class='ParagraphIndent'>~XinXiJia</o:p></span></b></div>
            </td>
            <td valign='top' width='70' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 52.85pt; padding-right: 5.4pt; border-top: medium none; border-right: windowtext 1pt solid; padding-top: 0cm; '>
            <div  style='line-height: 20pt; ><b><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 14pt; '><o:p class='ParagraphIndent'>~ZiBJ</o:p></span></b></div>
            </td>
            <td valign='top' width='60' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 44.8pt; padding-right: 5.4pt; border-top: medium none; border-right: windowtext 1pt solid; padding-top: 0cm; '>
            <div  style='line-height: 20pt; ><b><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 14pt; '><o:p class='ParagraphIndent'>~ChaJia</o:p></span></b></div>
            </td>
            <td valign='top' width='96' style='border-bottom: windowtext 1pt solid; border-left: medium none; padding-bottom: 0cm; padding-left: 5.4pt; width: 72.3pt; padding-right: 5.4pt; border-top: medium none; border-right: windowtext 1pt solid; padding-top: 0cm; '>
            <div  style='line-height: 20pt; ><b><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 14pt; '><o:p class='ParagraphIndent'>~CJXJ</o:p></span></b></div>
            </td>
        </tr>");

                //招标清单文件中的评审材料
                XmlNode xnListZB = xd_ZB.SelectSingleNode(selectPathZB + "/总工程/材料总汇/评审材料");
                // Parts of the match key: name with model, and unit with sub-category, each pair
                // joined by ~. Example: 钢筋, HRB400, t and 主材 give 钢筋~HRB400 and t~主材, and the full
                // key 钢筋~HRB400~t~主材.
                string mingChengGuiGe = xd.GetAttribute("名称") + "~" + xd.GetAttribute("规格型号");
                string danWeiLeiBie = xd.GetAttribute("单位") + "~" + xd.GetAttribute("类别细分");
                string bianMa = xd.GetAttribute("编码");

                // All three are reset for each material, so a material with no match shows a
                // reference price of 0 instead of the previous row's price.
                decimal pingshenjia = 0;
                decimal ziBJ = 0;
                decimal shuliang = 0;

                //遍历招标清单文件，能匹配上就取出评审单价赋值给pingshenjia，不能匹配就给pingshenjia赋值为零
                if (xnListZB != null)
                {
                    // Scans the tender's materials once for each bid material; the first one whose
                    // key equals the bid key wins, and the loop stops there. Line breaks are
                    // removed from both keys, so a name split over lines in one file still matches
                    // the same name on one line in the other; otherwise values must match exactly,
                    // including spaces. These children are also cast to XmlElement.
                    foreach (XmlElement xe in xnListZB.ChildNodes)
                    {

                        string mingCheng = xe.GetAttribute("名称") + "~" + xe.GetAttribute("规格型号");
                        string danWei = xe.GetAttribute("单位") + "~" + xe.GetAttribute("类别细分");
                        string bianma = xe.GetAttribute("编码");

                        // Built from the bid material alone, so it is the same string on every
                        // pass of the inner loop.
                        string pipei = mingChengGuiGe + "~" + danWeiLeiBie;
                        pipei = pipei.Replace("\r", "");
                        pipei = pipei.Replace("\n", "");
                        string curPipei = (mingCheng + "~" + danWei).Replace("\r", "").Replace("\n", "");
                        if (curPipei == pipei)
                        {
                            // The matched 评审参考价 must be a decimal in the current culture; an empty
                            // or missing value throws FormatException.
                            pingshenjia = Convert.ToDecimal(xe.GetAttribute("评审参考价"));
                            break;
                        }

                    }
                }
                // Placeholders are filled in column order. The name cell shows the name~model
                // text, and the unit cell shows only 单位, without the sub-category.
                sb.Replace("~XuHao", seq.ToString());
                sb.Replace("~MingChengGG", HtmlText(mingChengGuiGe));
                sb.Replace("~DanWei", HtmlText(xd.GetAttribute("单位")));
                // 数量 and, below, 市场单价 of the bid material must parse as decimals; an empty
                // attribute throws FormatException.
                shuliang = Convert.ToDecimal(xd.GetAttribute("数量"));
                sb.Replace("~ShuLiang", shuliang.ToString());
                sb.Replace("~XinXiJia", pingshenjia.ToString());
                ziBJ = Convert.ToDecimal(xd.GetAttribute("市场单价"));
                decimal chaJia = 0;
                decimal chaJiaXiaoJi = 0;
                // The difference is absolute, so a price above or below the reference gives a
                // positive value either way. Example: own price 4200 against reference 4500 gives
                // 300, and with quantity 12.5 the subtotal is 3750.
                chaJia = Math.Abs(ziBJ - pingshenjia);
                // Rounded to two places with midpoints away from zero. A difference of 0.25 over
                // quantity 0.1 is 0.025 and becomes 0.03, where the default banker's rounding
                // would give 0.02. Only the subtotal is rounded; the unit difference prints as
                // computed.
                chaJiaXiaoJi = Math.Round(chaJia * shuliang, 2, MidpointRounding.AwayFromZero);
                sb.Replace("~ZiBJ", ziBJ.ToString());
                sb.Replace("~ChaJia", chaJia.ToString());
                sb.Replace("~CJXJ", chaJiaXiaoJi.ToString());
                // Advanced once per bid material, whether it matched or not.
                seq++;

            }




            // Footer with notes, a company name input and a date picker. It is static and holds no
            // placeholders, so it is appended only after all rows are filled.
            sb.Append(@"
    </tbody>
</table>
</div>
<div class='MsoNormal' style='text-align: left; line-height: 16pt; ' align='left'><span style='font-family: 仿宋_GB2312; font-size: 12pt'>注：<span lang='EN-US'>1</span>、本表中的主要设备和材料单价需经专家评标委员会评审，主要设备和材料名称及规格、单位和信息价由投标人按招标文件中的约定填写。本表中的自报价、差价和差价小计由投标人填写，并准备相关材料接受评标委员会的询标。 <span lang='EN-US'><o:p class='ParagraphIndent'></o:p></span></span></div>
<div class='MsoNormal' style='text-align: left; line-height: 16pt; ' align='left'><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 12pt'><span style='mso-spacerun: yes'>&nbsp;&nbsp;&nbsp; </span>2</span><span style='font-family: 仿宋_GB2312; font-size: 12pt'>、投标人报价时此表中的材料用量应与招标人的材料用量基本一致，</span><span style='font-family: 仿宋_GB2312; letter-spacing: 0.5pt; color: black; font-size: 12pt;'>投标人应按定额含量计算出本表中的材料用量，计算时定额含量不得调整。</span><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 12pt'><o:p class='ParagraphIndent'></o:p></span></div>
<div class='MsoNormal' style='text-align: left; line-height: 16pt; text-indent: 24pt;' align='left'><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 12pt'>3</span><span style='font-family: 仿宋_GB2312; font-size: 12pt'>、本报价中需评审的主要设备和材料有<u><span lang='EN-US'><span style='mso-spacerun: yes'>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; </span></span></u>项已低于当地造价管理部门发布的信息价土建、</span><span style='font-family: 仿宋_GB2312; font-size: 12pt;'>市政（土建部分）、</span><span style='font-family: 仿宋_GB2312; font-size: 12pt'>其他工程<u><span lang='EN-US'> 8<span >&nbsp; </span></span></u><span lang='EN-US'>%</span>，装饰主材、卫生器具、灯具、设备<u><span lang='EN-US'><span >&nbsp; </span>15<span >&nbsp; </span></span></u><span lang='EN-US'>%</span>，</span><span style='font-family: 仿宋_GB2312; font-size: 12pt; '>市政（不含土建部分）<u><span lang='EN-US'> 18 </span></u></span><span style='font-family: 宋体; font-size: 12pt; '>﹪</span><span style='font-family: 仿宋_GB2312; font-size: 12pt'>详见承诺书。<span lang='EN-US'><o:p class='ParagraphIndent'></o:p></span></span></div>
<div class='MsoNormal' style='text-align: left; line-height: 22pt; ' align='left'><span lang='EN-US' style='font-family: 仿宋_GB2312; font-size: 12pt'><o:p class='ParagraphIndent'>&nbsp;</o:p></span></div>
<div class='MsoNormal' style='text-align: left; line-height: 20pt; ' align='left'><span style='font-family: 仿宋_GB2312; font-size: 14pt; '>投标单位（单位章）：<input id='sys_单位名称' type='text' class='input'  autosize='true' style='height: 27px'/></div>
<p class='ParagraphIndent' style='text-align: right'><span style='font-family: 仿宋_GB2312; font-size: 14pt;  mso-font-kerning: 1.0pt; mso-bidi-font-family: 'Times New Roman'; mso-ansi-language: EN-US; mso-fareast-language: ZH-CN; mso-bidi-language: AR-SA'>日期：</span><input style='width: 120px' id='EB3c734aab9d794b30a7bc1519786e1a3e' class='Wdate' onclick=""WdatePicker({dateFmt:'yyyy年MM月dd日'})"" type='text'></p>
    <!--中间结束-->
    <script type='text/javascript'>        InitPage(); window.onbeforeprint = function onbeforeprint() { BeforePrint(); } </script>
</body></html>
");



            return sb.ToString();
        }
        /// <summary>
        /// Returns the table of other items: provisional sums, specialty work estimates, general
        /// contracting service fees, day work, contract-agreed items and provisional materials, one
        /// row each, followed by a grand total. Only template code JXFJSG_HLDJ produces output, and
        /// any other code returns an empty string. With that code but a version other than V4.0,
        /// the header, a total row of 0 and the footer are still returned.
        /// </summary>
        public string GetDEPS(string QDFile, string UseZBTempCode)
        {
            StringBuilder sb = new StringBuilder();
            if (UseZBTempCode == "JXFJSG_HLDJ")
            {
                // Header row with six columns: number, name, unit, quantity, amount and subtotal.
                sb.Append(@"<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.01 Transitional//EN' 'http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd'>
<html xmlns='http://www.w3.org/1999/xhtml'>
<head id='ctl00_Head1'>
    <meta content='text/html; charset=utf-8' http-equiv='Content-Type'>
    <link type='text/css' href='form.css' rel='stylesheet' media='screen' />
    <link type='text/css' href='form_print.css' rel='stylesheet' media='print' />
    <script type='text/javascript' src='dtPicker/WdatePicker.js'></script>
    <script type='text/javascript' src='form.js'></script>
</head>
<body>
    <style>
        p {
            text-align: justify;
            line-height: 150%;
            font-size: 12pt;
        }

        td {
            border-width: 1px;
            border-color: Black;
            border-style: solid;
            padding: 0cm 5.4pt 0cm 5.4pt;
            font-size: 10.5pt;
            line-height: 150%;
        }
    </style>
    <div align='center'>
        <p style='font-size: 20pt; font-weight: bold; text-align: center'>
            其他项目（暂列金额及暂估价）计价表
        </p>
        <table style='border-color: #000000; border-width: 1px; border-collapse: collapse; table-layout: fixed; word-wrap: break-word; width: 750px'
            border='1' cellspacing='0'
            cellpadding='0' id='table'>
            <tr style='text-align: center;'>
                <td style='width: 8%;'>序号
                </td>
                <td style='width: 35%;'>项目名称
                </td>
                <td style='width: 10%;'>单位
                </td>
                <td>数量
                </td>
                <td>金额( 元 )
                </td>
                <td>小计
                </td>
            </tr>");
                // The file is loaded after the header is already in the builder; if loading fails,
                // the exception leaves the method and the partial HTML is not returned.
                XmlDocument xd_QD = new XmlDocument();
                xd_QD.Load(QDFile);
                // Grand total of every row's subtotal column, shown in the final 合计 row.
                decimal zognhe = 0;
                // A single running number across all sections and all 总工程 nodes. The root 清单计价文件
                // and its 规范版本 attribute must exist, because the check below reads .Value without
                // a null test.
                int xuhao = 1;
                //获取投标清单文件的根元素
                XmlNode xn2 = xd_QD.SelectSingleNode("/清单计价文件");

                //判断是否为V4.0规范
                if (xn2.Attributes.GetNamedItem("规范版本").Value != null && xn2.Attributes.GetNamedItem("规范版本").Value == "V4.0")
                {
                    // Each 总工程 node is handled in turn. Each one must contain 其他项目清单, because
                    // ChildNodes is read from that lookup without a null check.
                    XmlNodeList XMList = xd_QD.SelectNodes("/清单计价文件/总工程");
                    foreach (XmlNode xdNode in XMList)
                    {
                        XmlNodeList qtList = xdNode.SelectSingleNode("其他项目清单").ChildNodes;
                        // Sections are recognised by LocalName and emitted in the order they
                        // appear in the XML; a child with any other name produces no row.
                        foreach (XmlNode xnodeqt in qtList)
                        {
                            if (xnodeqt.LocalName == "暂列金额")
                            {
                                // Every child of 暂列金额 becomes a row, whatever its name, and must
                                // contain 暂定金额 and 项目名称 elements.
                                foreach (XmlNode zljeNode in xnodeqt.ChildNodes)
                                {
                                    sb.Append(@" <tr style='text-align: center;'>
                <td style='width: 8%;'>~XuHao
                </td>
                <td style='width: 35%;'>~MingCheng
                </td>
                <td style='width: 10%;'>~DanWei
                </td>
                <td>~ShuLiang
                </td>
                <td>~Je
                </td>
                <td>~Xj
                </td>
            </tr>");
                                    // An empty 暂定金额 counts as 0, but a missing one throws
                                    // NullReferenceException, and non-numeric text throws
                                    // FormatException. The same rule holds for every amount read
                                    // from child elements in this method.
                                    decimal je = Convert.ToDecimal(zljeNode.SelectSingleNode("暂定金额").InnerText == "" ? "0" : zljeNode.SelectSingleNode("暂定金额").InnerText);
                                    zognhe += je;
                                    // The tokens are filled right after the row is appended
                                    // because every row template uses the same names; a second
                                    // unfilled row would receive the same values.
                                    sb.Replace("~XuHao", xuhao.ToString());
                                    sb.Replace("~MingCheng", HtmlText(zljeNode.SelectSingleNode("项目名称").InnerText));
                                    // Unit and quantity are blank for provisional sums. They are
                                    // still replaced so that no ~DanWei or ~ShuLiang token is left
                                    // for later rows or the total row to pick up.
                                    sb.Replace("~DanWei", "");
                                    sb.Replace("~ShuLiang", "");
                                    sb.Replace("~Je", je.ToString());
                                    // Amount and subtotal show the same value for lump-sum rows.
                                    sb.Replace("~Xj", je.ToString());
                                    xuhao++;
                                }
                            }
                            if (xnodeqt.LocalName == "专业工程暂估价")
                            {
                                foreach (XmlNode zanguNode in xnodeqt.ChildNodes)
                                {
                                    // Only 专业工程暂估明细 children become rows; other children of this
                                    // section are skipped.
                                    if (zanguNode.LocalName == "专业工程暂估明细")
                                    {
                                        sb.Append(@" <tr style='text-align: center;'>
                <td style='width: 8%;'>~XuHao
                </td>
                <td style='width: 35%;'>~MingCheng
                </td>
                <td style='width: 10%;'>~DanWei
                </td>
                <td>~ShuLiang
                </td>
                <td>~Je
                </td>
                <td>~Xj
                </td>
            </tr>");
                                        // The tax-inclusive 含税金额 is used for both displayed
                                        // columns and for the total.
                                        decimal je = Convert.ToDecimal(zanguNode.SelectSingleNode("含税金额").InnerText == "" ? "0" : zanguNode.SelectSingleNode("含税金额").InnerText);
                                        zognhe += je;
                                        sb.Replace("~XuHao", xuhao.ToString());
                                        sb.Replace("~MingCheng", HtmlText(zanguNode.SelectSingleNode("项目名称").InnerText));
                                        sb.Replace("~DanWei", "");
                                        sb.Replace("~ShuLiang", "");
                                        sb.Replace("~Je", je.ToString());
                                        sb.Replace("~Xj", je.ToString());
                                        xuhao++;
                                    }
                                }
                            }
                            if (xnodeqt.LocalName == "总承包服务费")
                            {
                                // Every child is treated as a fee item with 金额 and 项目名称 children.
                                foreach (XmlNode zcbNode in xnodeqt.ChildNodes)
                                {
                                    sb.Append(@" <tr style='text-align: center;'>
                <td style='width: 8%;'>~XuHao
                </td>
                <td style='width: 35%;'>~MingCheng
                </td>
                <td style='width: 10%;'>~DanWei
                </td>
                <td>~ShuLiang
                </td>
                <td>~Je
                </td>
                <td>~Xj
                </td>
            </tr>");
                                    decimal je = Convert.ToDecimal(zcbNode.SelectSingleNode("金额").InnerText == "" ? "0" : zcbNode.SelectSingleNode("金额").InnerText);
                                    zognhe += je;
                                    sb.Replace("~XuHao", xuhao.ToString());
                                    sb.Replace("~MingCheng", HtmlText(zcbNode.SelectSingleNode("项目名称").InnerText));
                                    sb.Replace("~DanWei", "");
                                    sb.Replace("~ShuLiang", "");
                                    sb.Replace("~Je", je.ToString());
                                    sb.Replace("~Xj", je.ToString());
                                    xuhao++;
                                }
                            }
                            if (xnodeqt.LocalName == "计日工")
                            {
                                // Day work must have a 计日工明细 child. Its items are grouped under
                                // 人工, 材料 and 机械, and each item in those groups becomes a row; any
                                // other group is ignored.
                                foreach (XmlNode jirigNode in xnodeqt.SelectSingleNode("计日工明细").ChildNodes)
                                {
                                    if (jirigNode.LocalName == "人工")
                                    {
                                        foreach (XmlNode rgNode in jirigNode.ChildNodes)
                                        {
                                            sb.Append(@" <tr style='text-align: center;'>
                <td style='width: 8%;'>~XuHao
                </td>
                <td style='width: 35%;'>~MingCheng
                </td>
                <td style='width: 10%;'>~DanWei
                </td>
                <td>~ShuLiang
                </td>
                <td>~Je
                </td>
                <td>~Xj
                </td>
            </tr>");
                                            // The subtotal column takes the parsed 合价 and feeds
                                            // the grand total, while the amount column shows the
                                            // 综合单价 text as written, encoded but not parsed.
                                            // Example: 暂定数量 10, 综合单价 120 and 合价 1200 print as 10,
                                            // 120 and 1200, and 1200 is added to the total.
                                            decimal je = Convert.ToDecimal(rgNode.SelectSingleNode("合价").InnerText == "" ? "0" : rgNode.SelectSingleNode("合价").InnerText);
                                            zognhe += je;
                                            sb.Replace("~XuHao", xuhao.ToString());
                                            sb.Replace("~MingCheng", HtmlText(rgNode.SelectSingleNode("项目名称").InnerText));
                                            sb.Replace("~DanWei", HtmlText(rgNode.SelectSingleNode("单位").InnerText));
                                            sb.Replace("~ShuLiang", HtmlText(rgNode.SelectSingleNode("暂定数量").InnerText));
                                            sb.Replace("~Je", HtmlText(rgNode.SelectSingleNode("综合单价").InnerText));
                                            sb.Replace("~Xj", je.ToString());
                                            xuhao++;
                                        }

                                    }

                                    if (jirigNode.LocalName == "材料")
                                    {
                                        foreach (XmlNode clNode in jirigNode.ChildNodes)
                                        {
                                            sb.Append(@" <tr style='text-align: center;'>
                <td style='width: 8%;'>~XuHao
                </td>
                <td style='width: 35%;'>~MingCheng
                </td>
                <td style='width: 10%;'>~DanWei
                </td>
                <td>~ShuLiang
                </td>
                <td>~Je
                </td>
                <td>~Xj
                </td>
            </tr>");
                                            // Same layout as labour: unit, provisional quantity
                                            // and composite unit price are shown as text, and 合价
                                            // is parsed for the subtotal.
                                            decimal je = Convert.ToDecimal(clNode.SelectSingleNode("合价").InnerText == "" ? "0" : clNode.SelectSingleNode("合价").InnerText);
                                            zognhe += je;
                                            sb.Replace("~XuHao", xuhao.ToString());
                                            sb.Replace("~MingCheng", HtmlText(clNode.SelectSingleNode("项目名称").InnerText));
                                            sb.Replace("~DanWei", HtmlText(clNode.SelectSingleNode("单位").InnerText));
                                            sb.Replace("~ShuLiang", HtmlText(clNode.SelectSingleNode("暂定数量").InnerText));
                                            sb.Replace("~Je", HtmlText(clNode.SelectSingleNode("综合单价").InnerText));
                                            sb.Replace("~Xj", je.ToString());
                                            xuhao++;
                                        }

                                    }

                                    if (jirigNode.LocalName == "机械")
                                    {
                                        foreach (XmlNode jxNode in jirigNode.ChildNodes)
                                        {
                                            sb.Append(@" <tr style='text-align: center;'>
                <td style='width: 8%;'>~XuHao
                </td>
                <td style='width: 35%;'>~MingCheng
                </td>
                <td style='width: 10%;'>~DanWei
                </td>
                <td>~ShuLiang
                </td>
                <td>~Je
                </td>
                <td>~Xj
                </td>
            </tr>");
                                            // Machinery rows use the same fields and follow the
                                            // labour and material rows of the same 计日工明细.
                                            decimal je = Convert.ToDecimal(jxNode.SelectSingleNode("合价").InnerText == "" ? "0" : jxNode.SelectSingleNode("合价").InnerText);
                                            zognhe += je;
                                            sb.Replace("~XuHao", xuhao.ToString());
                                            sb.Replace("~MingCheng", HtmlText(jxNode.SelectSingleNode("项目名称").InnerText));
                                            sb.Replace("~DanWei", HtmlText(jxNode.SelectSingleNode("单位").InnerText));
                                            sb.Replace("~ShuLiang", HtmlText(jxNode.SelectSingleNode("暂定数量").InnerText));
                                            sb.Replace("~Je", HtmlText(jxNode.SelectSingleNode("综合单价").InnerText));
                                            sb.Replace("~Xj", je.ToString());
                                            xuhao++;
                                        }

                                    }


                                }
                            }
                            // Each agreed item is one row built from the section node itself, not
                            // from its children. It needs 金额, 项目名称 and 单位 children, and its
                            // quantity cell stays blank.
                            if (xnodeqt.LocalName == "合同中约定的其他项目")
                            {
                                sb.Append(@" <tr style='text-align: center;'>
                <td style='width: 8%;'>~XuHao
                </td>
                <td style='width: 35%;'>~MingCheng
                </td>
                <td style='width: 10%;'>~DanWei
                </td>
                <td>~ShuLiang
                </td>
                <td>~Je
                </td>
                <td>~Xj
                </td>
            </tr>");
                                decimal je = Convert.ToDecimal(xnodeqt.SelectSingleNode("金额").InnerText == "" ? "0" : xnodeqt.SelectSingleNode("金额").InnerText);
                                zognhe += je;
                                sb.Replace("~XuHao", xuhao.ToString());
                                sb.Replace("~MingCheng", HtmlText(xnodeqt.SelectSingleNode("项目名称").InnerText));
                                sb.Replace("~DanWei", HtmlText(xnodeqt.SelectSingleNode("单位").InnerText));
                                sb.Replace("~ShuLiang", "");
                                sb.Replace("~Je", je.ToString());
                                sb.Replace("~Xj", je.ToString());
                                xuhao++;
                            }
                        }
                        // Provisional materials come from 材料总汇, not 其他项目清单, so they follow all
                        // other-item rows of the same 总工程. When the node is absent, this part is
                        // skipped.
                        XmlNode ztdList = xdNode.SelectSingleNode("材料总汇/暂定材料");
                        if (ztdList != null)
                        {
                            foreach (XmlNode xnode2 in ztdList.ChildNodes)
                            {
                                // Each child is cast to XmlElement, so every child of 暂定材料 must be
                                // an element.
                                XmlElement ztdXml = (XmlElement)xnode2;
                                sb.Append(@" <tr style='text-align: center;'>
                <td style='width: 8%;'>~XuHao
                </td>
                <td style='width: 35%;'>~MingCheng
                </td>
                <td style='width: 10%;'>~DanWei
                </td>
                <td>~ShuLiang
                </td>
                <td>~Je
                </td>
                <td>~Xj
                </td>
            </tr>");
                                // Values here are attributes. Empty or missing ones count as 0,
                                // because GetAttribute returns an empty string for a missing
                                // attribute. The amount column shows the market unit price and the
                                // subtotal shows 合价. Example: two materials with 合价 500 and 300,
                                // after rows totalling 1000, bring zognhe to 1800.
                                decimal je = Convert.ToDecimal((ztdXml.GetAttribute("合价") == "") ? "0" : ztdXml.GetAttribute("合价"));
                                decimal dj = Convert.ToDecimal((ztdXml.GetAttribute("市场单价") == "") ? "0" : ztdXml.GetAttribute("市场单价"));
                                zognhe += je;
                                sb.Replace("~XuHao", xuhao.ToString());
                                sb.Replace("~MingCheng", HtmlText(ztdXml.GetAttribute("名称")));
                                sb.Replace("~DanWei", HtmlText(ztdXml.GetAttribute("单位")));
                                sb.Replace("~ShuLiang", HtmlText(ztdXml.GetAttribute("数量")));
                                sb.Replace("~Je", dj.ToString());
                                sb.Replace("~Xj", je.ToString());
                                xuhao++;
                            }
                        }
                    }
                }
                // The total row is appended only after every item row is filled. Its tokens ~JeHJ
                // and ~XjHJ begin with ~Je and ~Xj, so appending it earlier would let an item
                // row's Replace write into it.
                sb.Append(@" <tr style='text-align: center;'>
                <td style='width: 8%;'>~XuHao
                </td>
                <td style='width: 35%;'>~HJ
                </td>
                <td style='width: 10%;'>~DanWei
                </td>
                <td>~ShuLiang
                </td>
                <td>~JeHJ
                </td>
                <td>~XjHJ
                </td>
            </tr>");
                // Clears the shared tokens in the total row and writes the label. With no item
                // rows, the total prints as 0.
                sb.Replace("~XuHao", "");
                sb.Replace("~HJ", "合      计");
                sb.Replace("~DanWei", "");
                sb.Replace("~ShuLiang", "");
                sb.Replace("~JeHJ", "");
                // Printed without rounding, at the largest scale among the added amounts.
                sb.Replace("~XjHJ", zognhe.ToString());
                // Static footer with notes, the company name input and a date picker.
                sb.Append(@"</table>
        <p>
            &nbsp;
        </p>
        <p>
            注：1、本表中的暂列金额和暂估价（材料暂估价和专业工程暂估价）为不可竞争费，投标人报价时此表中的材料用量应与招标人的材料用量基本一致，投标人应按定额含量计算出本表中的材料用量，计算时定额含量不得调整。投标人在报价时应将暂列金额、暂估价（材料暂估价和专业工程暂估价）合计费用计入不可竞争费中的其他项目费（招标人部分）。总承包服务费、招标代理费由投标人根据招标文件约定的范围进行报价，计入可竞争费相应的栏目中。
        </p>
        <p style='text-indent: 20pt'>
            2、此表栏目不够，投标人可自行增加栏目。
        </p>
        <p style='text-indent: 20pt'>
            投标单位（盖单位章）：<input id='sys_单位名称' class='input' minsize='20' autosize='true'>
        </p>
        <p style='text-align: right'>
            日&nbsp;&nbsp;期：<input style='width: 120px' id='EB3c734aab9d794b30a7bc1519786e1a3e' class='Wdate' onclick=""WdatePicker({dateFmt:'yyyy年MM月dd日'})"" type='text'>
        </p>
    </div>
</body>
</html>");
            }

                // Empty when the template code did not match, since nothing was appended.
                return sb.ToString();
        }
    }

    
}
