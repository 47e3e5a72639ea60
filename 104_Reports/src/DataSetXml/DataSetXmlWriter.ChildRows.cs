/*
 * Turns rows of the shared `dataSet` into XML evaluation-item elements under a node the caller
 * supplies. AppendRowsWithChildren selects rows from "bsbidfilemarktechbasr" by package and result
 * ID and writes each one as a "row" element. For each of those rows it calls AppendChildRows,
 * which nests a "TechIndependFactor" block filtered by that row's BsResultID. AppendDependRows
 * builds a separate "TechDependTerm" block from its own table. All of these methods build
 * DataTable.Select filters by string concatenation, passing each value through EscapeFilterValue
 * first.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Data.SQLite;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
namespace DataSetXml
{
    internal partial class DataSetXmlWriter
    {
        #region 评标项
        /// <summary>
        /// 组建第一层XML技术标非实质性评标项
        /// </summary>
        /// <param name="Project_PackageID"></param>
        /// <param name="item"></param>
        /// <param name="xmldoc"></param>
        /// <param name="BsResultID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendRowsWithChildren(string Project_PackageID, XmlNode item, XmlDocument xmldoc, string BsResultID)
        {
            XmlNode termNode = xmldoc.CreateElement("TechIndependTerm");
            XmlNode rowNode = xmldoc.CreateElement("row");
            // The filter pairs the package ID with the result ID, so only rows matching both are
            // written. If the table name is absent from the DataSet, the indexer yields null and
            // Select throws.
            DataRow[] rows = dataSet.Tables["bsbidfilemarktechbasr"].Select("Project_PackageID='" + EscapeFilterValue(Project_PackageID) + "' and BsResultID ='" + EscapeFilterValue(BsResultID) + "'");
            for (int i = 0; i < rows.Length; i++)
            {
                // A fresh element is made for each row. It is attached to termNode only after its
                // child factors are added.
                rowNode = xmldoc.CreateElement("row");
                XmlElement element = (XmlElement)rowNode;
                element.SetAttribute("DataSource", rows[i]["DataSource"].ToString());
                element.SetAttribute("SortNumber", rows[i]["SortNumber"].ToString());
                element.SetAttribute("Text", rows[i]["Text"].ToString());
                /////逐级为节点赋值
                string text = "";
                double number = 0;
                if (!string.IsNullOrEmpty(rows[i]["LowestJudgePoint"].ToString())) number = Convert.ToDouble(rows[i]["LowestJudgePoint"]);
                element.SetAttribute("LowestJudgePoint", number.ToString("0.#########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["HighestJudgePoint"].ToString())) number = Convert.ToDouble(rows[i]["HighestJudgePoint"]);
                // This value uses the default double format rather than the nine-decimal pattern
                // used for the neighbouring limits.
                element.SetAttribute("HighestJudgePoint", number.ToString());
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["LlimitValue"].ToString())) number = Convert.ToDouble(rows[i]["LlimitValue"]);
                element.SetAttribute("LlimitValue", number.ToString("0.#########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["UlimitValue"].ToString())) number = Convert.ToDouble(rows[i]["UlimitValue"]);
                element.SetAttribute("UlimitValue", number.ToString("0.#########"));
                text = "";
                // Text columns are copied as they are, and a null cell becomes an empty attribute
                // rather than being omitted.
                if (!string.IsNullOrEmpty(rows[i]["Description"].ToString())) text = rows[i]["Description"].ToString();
                element.SetAttribute("Description", text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["MortalityJudgePoint"].ToString())) number = Convert.ToDouble(rows[i]["MortalityJudgePoint"]);
                element.SetAttribute("MortalityJudgePoint", number.ToString("0.#########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["Level"].ToString())) number = Convert.ToDouble(rows[i]["Level"]);
                element.SetAttribute("Level", number.ToString("0.#########"));
                text = "";
                if (!string.IsNullOrEmpty(rows[i]["PageCount"].ToString())) text = rows[i]["PageCount"].ToString();
                element.SetAttribute("PageCount", text);
                text = "";
                if (!string.IsNullOrEmpty(rows[i]["ParentID"].ToString())) text = rows[i]["ParentID"].ToString();
                element.SetAttribute("ParentID", text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["BeginPage"].ToString())) number = Convert.ToDouble(rows[i]["BeginPage"]);
                // BeginPage and Score also use the default double format, so a whole number such
                // as 12 is written as "12".
                element.SetAttribute("BeginPage", number.ToString());
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["Score"].ToString())) number = Convert.ToDouble(rows[i]["Score"]);
                element.SetAttribute("Score", number.ToString());
                // The row's own BsResultID becomes the child filter key XG_BsResultID. The outer
                // BsResultID is passed through unchanged, so factors must match both.
                AppendChildRows(rows[i]["BsResultID"].ToString(), rowNode, xmldoc, BsResultID);
                termNode.AppendChild(rowNode);
            }
            // The term element is appended even when no rows matched, which leaves an empty
            // "TechIndependTerm" in the output.
            item.AppendChild(termNode);
        }
        /// <summary>
        /// 组建第二层XML技术标非实质性评标项
        /// </summary>
        /// <param name="XG_BsResultID"></param>
        /// <param name="item"></param>
        /// <param name="xmldoc"></param>
        /// <param name="BsResultID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendChildRows(string XG_BsResultID, XmlNode item, XmlDocument xmldoc, string BsResultID)
        {
            XmlNode factorNode = xmldoc.CreateElement("TechIndependFactor");
            XmlNode itemNode = xmldoc.CreateElement("item");
            // The factors are selected from the "TechIndependFactor" table by the parent row's ID
            // together with the outer result ID.
            DataRow[] rows = dataSet.Tables["TechIndependFactor"].Select("XG_BsResultID='" + EscapeFilterValue(XG_BsResultID) + "' and BsResultID ='" + EscapeFilterValue(BsResultID) + "'");
            for (int i = 0; i < rows.Length; i++)
            {
                itemNode = xmldoc.CreateElement("item");
                XmlElement element = (XmlElement)itemNode;
                // A null Value cell is written as an empty string.
                element.SetAttribute("Value", rows[i]["Value"].ToString());
                double number = 0;
                if (!string.IsNullOrEmpty(rows[i]["framework_Value"].ToString())) number = Convert.ToDouble(rows[i]["framework_Value"]);
                // The framework columns are parsed as numbers here and written under
                // "IS_"-prefixed attribute names. An empty cell becomes "0".
                element.SetAttribute("IS_framework_Value", number.ToString("0.#########"));
                number = 0;
                if (!string.IsNullOrEmpty(rows[i]["framework_Score"].ToString())) number = Convert.ToDouble(rows[i]["framework_Score"]);
                element.SetAttribute("IS_framework_Score", number.ToString("0.#########"));
                factorNode.AppendChild(itemNode);
            }
            // The factor block is attached to the parent "row" element even when it has no items.
            item.AppendChild(factorNode);
        }
        /// <summary>
        /// 组建第一层XML技术标实质性评标项
        /// </summary>
        /// <param name="Project_PackageID"></param>
        /// <param name="item"></param>
        /// <param name="xmldoc"></param>
        /// <param name="BsResultID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendDependRows(string Project_PackageID, XmlNode item, XmlDocument xmldoc, string BsResultID)
        {
            XmlNode termNode = xmldoc.CreateElement("TechDependTerm");
            XmlNode itemNode = xmldoc.CreateElement("itemaa");
            // This uses the same package and result filter as the non-substantive terms, but reads
            // from the "TechDependTerm" table.
            DataRow[] rows = dataSet.Tables["TechDependTerm"].Select("Project_PackageID='" + EscapeFilterValue(Project_PackageID) + "' and BsResultID ='" + EscapeFilterValue(BsResultID) + "'");
            for (int i = 0; i < rows.Length; i++)
            {
                itemNode = xmldoc.CreateElement("itemaa");
                XmlElement element = (XmlElement)itemNode;
                element.SetAttribute("Value", rows[i]["Value"].ToString());
                string text = "";
                // Unlike in AppendChildRows, the framework columns are copied as raw strings with
                // no numeric parsing, so an empty cell stays empty instead of becoming 0.
                if (!string.IsNullOrEmpty(rows[i]["framework_Value"].ToString())) text = rows[i]["framework_Value"].ToString();
                element.SetAttribute("IS_framework_Value", text);
                text = "";
                if (!string.IsNullOrEmpty(rows[i]["framework_Score"].ToString())) text = rows[i]["framework_Score"].ToString();
                element.SetAttribute("IS_framework_Score", text);
                text = "";
                if (!string.IsNullOrEmpty(rows[i]["IsRebut"].ToString())) text = rows[i]["IsRebut"].ToString();
                // The text is lowercased, so a value of "True" is written as "true".
                element.SetAttribute("IsRebut", text.ToLower());
                text = "";
                if (!string.IsNullOrEmpty(rows[i]["IsRecheckKeyTerm"].ToString())) text = rows[i]["IsRecheckKeyTerm"].ToString();
                element.SetAttribute("IsRecheckKeyTerm", text.ToLower());
                text = "";
                if (!string.IsNullOrEmpty(rows[i]["Description"].ToString())) text = rows[i]["Description"].ToString();
                // Description is lowercased as well, so any mixed-case text in it loses its
                // capitals.
                element.SetAttribute("Description", text.ToLower());
                termNode.AppendChild(itemNode);
            }
            // The term block is appended to the caller's node even when no rows matched.
            item.AppendChild(termNode);
        }
        #endregion 评标项

        private static string EscapeFilterValue(string value)
        {
            // Doubling each single quote keeps the value inside its quoted filter literal, so
            // O'Neil becomes O''Neil. A null value returns null, which concatenates as empty and
            // compares the column against ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
