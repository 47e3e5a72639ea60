/*
 * Builds XML fragments from tables in the DataSet-like field qhihDkMZ4H. Each of the three row
 * methods selects the rows whose project-code column equals the given key. It then creates one
 * wrapper element, adds one child element per row with the row's columns copied as attributes, and
 * appends the wrapper to root. Numeric columns are either parsed and reformatted or copied as raw
 * text, depending on the method. Flag columns are lower-cased in both methods that have them. The
 * caller supplies an xdoc that owns root, because every element is created through xdoc before it
 * is appended.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;

namespace oUf6VPvbXx6huwHK5V
{
    /// <summary>
    /// 导出 采购/工程 清单计价格式
    /// 20180209
    /// </summary>
    partial class JQrpdtilaDWlINalfd
    {
        /// <summary>
        /// Filters the "publicxftable" table on the column 項目編號, while the other two methods filter
        /// on 項目編碼. It writes a "publicXFTable" wrapper with "row" children. When no rows match,
        /// the empty wrapper is still appended to root.
        /// </summary>
        private void publicHFTable(string parentid, XmlNode root, XmlDocument xdoc)
        {
            XmlNode node = xdoc.CreateElement("publicXFTable");
            XmlNode child_node = xdoc.CreateElement("row");
            // The key is placed inside single quotes in a DataTable.Select filter expression, so
            // the comparison is made against the column as text.
            DataRow[] rows_temp = qhihDkMZ4H.Tables["publicxftable"].Select("項目編號 = '" + parentid + "'");
            for (int i = 0; i < rows_temp.Length; i++)
            {
                child_node = xdoc.CreateElement("row");
                XmlElement child_element = (XmlElement)child_node;
                child_element.SetAttribute("工程量计算式", rows_temp[i]["工程量计算式"].ToString());
                string sValue = "";

                double d_value = 0;
                if (!string.IsNullOrEmpty(rows_temp[i]["計算式"].ToString()))
                    d_value = Convert.ToDouble(rows_temp[i]["計算式"]);
                // The format keeps up to ten decimals with no exponent. The trim then drops
                // trailing zeros and a separator left at the end, so 1.2500 is written as "1.25"
                // and 3 as "3".
                child_element.SetAttribute("计算结果", d_value.ToString("0.0########").TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
                // The value is reset so that an empty length cell does not carry over the previous
                // column's number.
                d_value = 0;
                if (!string.IsNullOrEmpty(rows_temp[i]["長度"].ToString()))
                    d_value = Convert.ToDouble(rows_temp[i]["長度"]);
                // The forced ".0" in the format keeps the zero trim from eating an integer's own
                // zeros: 10 becomes "10.0", then "10.", then "10", and 0 becomes "0".
                child_element.SetAttribute("长度", d_value.ToString("0.0########").TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
                sValue = "";
                // Flag columns are copied as text and lower-cased, so a boolean "True" is written
                // as "true". An empty or DBNull cell is written as "".
                if (!string.IsNullOrEmpty(rows_temp[i]["IsBuRu"].ToString()))
                    sValue = rows_temp[i]["IsBuRu"].ToString();
                child_element.SetAttribute("IsBuRu", sValue.ToLower());
                sValue = "";
                if (!string.IsNullOrEmpty(rows_temp[i]["IsJiaCha"].ToString()))
                    sValue = rows_temp[i]["IsJiaCha"].ToString();
                child_element.SetAttribute("IsJiaCha", sValue.ToLower());
                sValue = "";
                if (!string.IsNullOrEmpty(rows_temp[i]["IsYinF"].ToString()))
                    sValue = rows_temp[i]["IsYinF"].ToString();
                child_element.SetAttribute("IsYinF", sValue.ToLower());
                node.AppendChild(child_node);
            }
            root.AppendChild(node);
            return;
        }
        /// <summary>
        /// Filters "InnerProjectTable" on 項目編碼 and writes an "InnerProjectTable" wrapper with
        /// "datarow" children. The project-name column is passed through o6lhds7j0h together with
        /// the static D3Yh8BVZwi before it is stored.
        /// </summary>
        private void QuantitiesItemTable(string bianhao, XmlNode root, XmlDocument xdoc)
        {
            XmlNode node = xdoc.CreateElement("InnerProjectTable");
            XmlNode child_node = xdoc.CreateElement("datarow");
            DataRow[] rows_temp = qhihDkMZ4H.Tables["InnerProjectTable"].Select("項目編碼 = '" + bianhao + "'");
            for (int i = 0; i < rows_temp.Length; i++)
            {
                child_node = xdoc.CreateElement("datarow");
                XmlElement child_element = (XmlElement)child_node;
                child_element.SetAttribute("項目編碼", rows_temp[i]["項目編碼"].ToString());
                child_element.SetAttribute("透明土成本工程量", rows_temp[i]["透明土成本工程量"].ToString());
                child_element.SetAttribute("分部分項工程項目名稱", o6lhds7j0h(rows_temp[i]["分部分項工程項目名稱"].ToString(), D3Yh8BVZwi));
                string sValue = "";

                double d_value = 0;
                if (!string.IsNullOrEmpty(rows_temp[i]["工程單位"].ToString()))
                    d_value = Convert.ToDouble(rows_temp[i]["工程單位"]);
                child_element.SetAttribute("工程單位", d_value.ToString("0.0########").TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
                d_value = 0;
                if (!string.IsNullOrEmpty(rows_temp[i]["工程量"].ToString()))
                    d_value = Convert.ToDouble(rows_temp[i]["工程量"]);
                // Unlike the other numeric columns here, 工程量 uses plain double.ToString(). It is
                // not trimmed, and very large or very small values can come out in exponent form.
                child_element.SetAttribute("工程量", d_value.ToString());
                d_value = 0;
                if (!string.IsNullOrEmpty(rows_temp[i]["工程量明細"].ToString()))
                    d_value = Convert.ToDouble(rows_temp[i]["工程量明細"]);
                child_element.SetAttribute("工程量明細", d_value.ToString("0.0########").TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
                d_value = 0;
                if (!string.IsNullOrEmpty(rows_temp[i]["工程單價"].ToString()))
                    d_value = Convert.ToDouble(rows_temp[i]["工程單價"]);
                child_element.SetAttribute("工程單價", d_value.ToString("0.0########").TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
                sValue = "";
                // The same LocalizedStrings lookup supplies both the column name and the attribute
                // name, so the two always match. Its text is copied unchanged and not lower-cased.
                if (!string.IsNullOrEmpty(rows_temp[i][LocalizedStrings.QFQ90v4AQN(91324)].ToString()))
                    sValue = rows_temp[i][LocalizedStrings.QFQ90v4AQN(91324)].ToString();
                child_element.SetAttribute(LocalizedStrings.QFQ90v4AQN(91324), sValue);
                d_value = 0;
                if (!string.IsNullOrEmpty(rows_temp[i]["工程合價"].ToString()))
                    d_value = Convert.ToDouble(rows_temp[i]["工程合價"]);
                child_element.SetAttribute("工程合價", d_value.ToString("0.0########").TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
                d_value = 0;
                if (!string.IsNullOrEmpty(rows_temp[i][LocalizedStrings.QFQ90v4AQN(6294)].ToString()))
                    d_value = Convert.ToDouble(rows_temp[i][LocalizedStrings.QFQ90v4AQN(6294)]);
                child_element.SetAttribute(LocalizedStrings.QFQ90v4AQN(6294), d_value.ToString("0.0########").TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
                sValue = "";
                if (!string.IsNullOrEmpty(rows_temp[i][LocalizedStrings.QFQ90v4AQN(6304)].ToString()))
                    sValue = rows_temp[i][LocalizedStrings.QFQ90v4AQN(6304)].ToString();
                child_element.SetAttribute(LocalizedStrings.QFQ90v4AQN(6304), sValue);
                sValue = "";
                if (!string.IsNullOrEmpty(rows_temp[i][LocalizedStrings.QFQ90v4AQN(7294)].ToString()))
                    sValue = rows_temp[i][LocalizedStrings.QFQ90v4AQN(7294)].ToString();
                child_element.SetAttribute(LocalizedStrings.QFQ90v4AQN(7294), sValue);
                d_value = 0;
                if (!string.IsNullOrEmpty(rows_temp[i][LocalizedStrings.QFQ90v4AQN(3744)].ToString()))
                    d_value = Convert.ToDouble(rows_temp[i][LocalizedStrings.QFQ90v4AQN(3744)]);
                // Like 工程量, this column is written with plain ToString rather than the trimmed
                // fixed format.
                child_element.SetAttribute(LocalizedStrings.QFQ90v4AQN(3744), d_value.ToString());
                node.AppendChild(child_node);
            }
            root.AppendChild(node);

        }
        /// <summary>
        /// Filters "UnitProjectTable" on 項目編碼 and writes "datarow" children. Unlike publicHFTable,
        /// 計算式 and 長度 are copied as raw text without parsing. An empty cell therefore stays ""
        /// rather than becoming "0", and non-numeric text cannot throw here.
        /// </summary>
        private void anMiPublicTable(string bianhao, XmlNode root, XmlDocument xdoc)
        {
            XmlNode node = xdoc.CreateElement("UnitProjectTable");
            XmlNode child_node = xdoc.CreateElement("datarow");
            DataRow[] rows_temp = qhihDkMZ4H.Tables["UnitProjectTable"].Select("項目編碼 = '" + bianhao + "'");
            for (int i = 0; i < rows_temp.Length; i++)
            {
                child_node = xdoc.CreateElement("datarow");
                XmlElement child_element = (XmlElement)child_node;
                child_element.SetAttribute("工程量计算式", rows_temp[i]["工程量计算式"].ToString());
                string sValue = "";
                if (!string.IsNullOrEmpty(rows_temp[i]["計算式"].ToString()))
                    sValue = rows_temp[i]["計算式"].ToString();
                child_element.SetAttribute("计算结果", sValue);
                sValue = "";
                if (!string.IsNullOrEmpty(rows_temp[i]["長度"].ToString()))
                    sValue = rows_temp[i]["長度"].ToString();
                child_element.SetAttribute("长度", sValue);
                sValue = "";
                if (!string.IsNullOrEmpty(rows_temp[i]["IsBuRu"].ToString()))
                    sValue = rows_temp[i]["IsBuRu"].ToString();
                child_element.SetAttribute("IsBuRu", sValue.ToLower());
                sValue = "";
                if (!string.IsNullOrEmpty(rows_temp[i]["IsJiaCha"].ToString()))
                    sValue = rows_temp[i]["IsJiaCha"].ToString();
                child_element.SetAttribute("IsJiaCha", sValue.ToLower());
                sValue = "";
                if (!string.IsNullOrEmpty(rows_temp[i]["IsYinF"].ToString()))
                    sValue = rows_temp[i]["IsYinF"].ToString();
                child_element.SetAttribute("IsYinF", sValue.ToLower());
                node.AppendChild(child_node);
            }
            root.AppendChild(node);

        }

        /// <summary>
        /// Runs once before the class is first used. It sets D3Yh8BVZwi to a single space, which is
        /// the second argument to o6lhds7j0h in QuantitiesItemTable. It also builds t4DhW332UT as a
        /// case-insensitive compiled Regex, so the compile cost is paid here rather than on each
        /// match.
        /// </summary>
        static JQrpdtilaDWlINalfd()
        {
            D3Yh8BVZwi = " ";
            t4DhW332UT = new Regex(LocalizedStrings.QFQ90v4AQN(97320), RegexOptions.IgnoreCase | RegexOptions.Compiled);
        }
    }
}
