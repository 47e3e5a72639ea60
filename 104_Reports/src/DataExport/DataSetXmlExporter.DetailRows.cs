/*
 * Builds XML fragments from three tables of the class's dataSet for one project id. Each method
 * creates a group element, selects that table's rows whose ProjID matches, and turns each row into
 * an Item element whose attributes are copied or reformatted cell values. It appends each Item to
 * the group and then appends the group to the caller's parentNode. The document passed in must own
 * parentNode, because AppendChild rejects nodes created by another XmlDocument. Some numbers are
 * formatted through TrimFractionZeros, while other fields keep their raw text.
 */
using System;
using System.Data;
using System.Xml;

namespace DataExport
{
    partial class DataSetXmlExporter
    {
        /// <summary>
        /// Builds the Executor group for one project. Market and total prices are parsed and
        /// formatted as numbers, while the audit fields are copied as text and lowercased.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendPriceRows1(string projectId, XmlNode parentNode, XmlDocument document)
        {
            XmlNode groupNode = document.CreateElement("Executor");
            XmlNode itemNode = document.CreateElement("Item");
            // The id is wrapped in single quotes, so the filter compares ProjID with a string
            // literal.
            DataRow[] rows = dataSet.Tables["Executor"].Select("ProjID='" + projectId + "'");
            for (int index = 0; index < rows.Length; index++)
            {
                itemNode = document.CreateElement("Item");
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute("xuhao", rows[index]["xuhao"].ToString());
                string text = "0.0";
                double number = 0;
                if (!string.IsNullOrEmpty(rows[index]["marketprice"].ToString())) number = Convert.ToDouble(rows[index]["marketprice"]);
                // N2 uses the current culture's separators and two decimals, then trailing zeros
                // and a decimal separator left at the end are cut. For example, 1234.5 becomes
                // "1,234.50" and then "1,234.5", 12 becomes "12", and 0 becomes "0".
                item.SetAttribute("marketprice", TrimFractionZeros(number.ToString("N2")));
                number = 0;
                if (!string.IsNullOrEmpty(rows[index]["totalprice"].ToString())) number = Convert.ToDouble(rows[index]["totalprice"]);
                item.SetAttribute("totalprice", TrimFractionZeros(number.ToString("N2")));
                text = "0.0";
                // Audit fields are not parsed. The cell text is kept as is, or "0.0" when empty,
                // and ToLower changes only letters, so digits and separators pass through
                // unchanged.
                if (!string.IsNullOrEmpty(rows[index]["auditprice"].ToString())) text = rows[index]["auditprice"].ToString();
                item.SetAttribute("auditprice", text.ToLower());
                text = "0.0";
                if (!string.IsNullOrEmpty(rows[index]["auditunitprice"].ToString())) text = rows[index]["auditunitprice"].ToString();
                item.SetAttribute("auditunitprice", text.ToLower());
                text = "0.0";
                if (!string.IsNullOrEmpty(rows[index]["difference"].ToString())) text = rows[index]["difference"].ToString();
                item.SetAttribute("difference", text.ToLower());
                groupNode.AppendChild(itemNode);
            }
            // The group is appended even when no rows matched, which gives an empty Executor
            // element.
            parentNode.AppendChild(groupNode);
        }
        /// <summary>
        /// Builds the Delivery group from the table keyed "DeilveryPoints"; the key must match the
        /// DataSet's table name exactly. Name fields are copied as text, and measures are either
        /// formatted numbers or raw text, depending on the field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendDetailRows(string projectId, XmlNode parentNode, XmlDocument document)
        {
            XmlNode groupNode = document.CreateElement("Delivery");
            XmlNode itemNode = document.CreateElement("Item");
            // Here the id is inserted without quotes, so its text becomes part of the filter
            // expression. An id of 42 compares ProjID with the number 42.
            DataRow[] rows = dataSet.Tables["DeilveryPoints"].Select("ProjID=" + projectId);
            for (int index = 0; index < rows.Length; index++)
            {
                itemNode = document.CreateElement("Item");
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute("subproject", rows[index]["subproject"].ToString());
                item.SetAttribute("xuhao", rows[index]["xuhao"].ToString());
                item.SetAttribute("shopsname", rows[index]["shopsname"].ToString());
                string text = "0.0";
                double number = 0;
                if (!string.IsNullOrEmpty(rows[index]["glandlength"].ToString())) number = Convert.ToDouble(rows[index]["glandlength"]);
                item.SetAttribute("glandlength", TrimFractionZeros(number.ToString("N2")));
                number = 0;
                if (!string.IsNullOrEmpty(rows[index]["standardlength"].ToString())) number = Convert.ToDouble(rows[index]["standardlength"]);
                // Unlike its neighbours, standardlength uses the default ToString, with no group
                // separator and no rounding. For example, 1234.567 stays "1234.567" rather than
                // becoming "1,234.57".
                item.SetAttribute("standardlength", number.ToString());
                number = 0;
                if (!string.IsNullOrEmpty(rows[index]["standardwidth"].ToString())) number = Convert.ToDouble(rows[index]["standardwidth"]);
                item.SetAttribute("standardwidth", TrimFractionZeros(number.ToString("N2")));
                number = 0;
                if (!string.IsNullOrEmpty(rows[index]["deliveryatmgnt"].ToString())) number = Convert.ToDouble(rows[index]["deliveryatmgnt"]);
                item.SetAttribute("deliveryatmgnt", TrimFractionZeros(number.ToString("N2")));
                text = "0.0";
                // deliquantity and the two deliindex fields are passed through as text without
                // lowercasing. An empty cell therefore yields "0.0", whereas an empty numeric
                // field yields "0" after trimming.
                if (!string.IsNullOrEmpty(rows[index]["deliquantity"].ToString())) text = rows[index]["deliquantity"].ToString();
                item.SetAttribute("deliquantity", text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[index]["equipquantitytaichai"].ToString())) number = Convert.ToDouble(rows[index]["equipquantitytaichai"]);
                item.SetAttribute("equipquantitytaichai", TrimFractionZeros(number.ToString("N2")));
                number = 0;
                if (!string.IsNullOrEmpty(rows[index]["deliveryhighmgnt"].ToString())) number = Convert.ToDouble(rows[index]["deliveryhighmgnt"]);
                item.SetAttribute("deliveryhighmgnt", TrimFractionZeros(number.ToString("N2")));
                text = "0.0";
                if (!string.IsNullOrEmpty(rows[index]["deliindexperiod"].ToString())) text = rows[index]["deliindexperiod"].ToString();
                item.SetAttribute("deliindexperiod", text);
                text = "0.0";
                if (!string.IsNullOrEmpty(rows[index]["deliindexsubitem"].ToString())) text = rows[index]["deliindexsubitem"].ToString();
                item.SetAttribute("deliindexsubitem", text);
                number = 0;
                if (!string.IsNullOrEmpty(rows[index]["costadjustmgnt"].ToString())) number = Convert.ToDouble(rows[index]["costadjustmgnt"]);
                // Uses the same default formatting as standardlength, so 0 becomes "0" and 2.5
                // becomes "2.5" with the current culture's decimal separator.
                item.SetAttribute("costadjustmgnt", number.ToString());
                groupNode.AppendChild(itemNode);
            }
            parentNode.AppendChild(groupNode);
        }
        /// <summary>
        /// Builds the Display group. It has the same fields as the Executor group, but none are
        /// parsed: every value keeps the text the cell's ToString gives, and empty cells become
        /// "0.0".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendSummaryRows(string projectId, XmlNode parentNode, XmlDocument document)
        {
            XmlNode groupNode = document.CreateElement("Display");
            XmlNode itemNode = document.CreateElement("Item");
            // As in the Delivery query, the id goes into the filter without quotes, so it is read
            // as part of the expression.
            DataRow[] rows = dataSet.Tables["Display"].Select("ProjID=" + projectId);
            for (int index = 0; index < rows.Length; index++)
            {
                itemNode = document.CreateElement("Item");
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute("xuhao", rows[index]["xuhao"].ToString());
                string text = "0.0";
                if (!string.IsNullOrEmpty(rows[index]["marketprice"].ToString())) text = rows[index]["marketprice"].ToString();
                // Market and total prices are left unformatted here, so 1234.5 stays "1234.5"
                // instead of "1,234.5" as in the Executor group.
                item.SetAttribute("marketprice", text);
                text = "0.0";
                if (!string.IsNullOrEmpty(rows[index]["totalprice"].ToString())) text = rows[index]["totalprice"].ToString();
                item.SetAttribute("totalprice", text);
                text = "0.0";
                if (!string.IsNullOrEmpty(rows[index]["auditprice"].ToString())) text = rows[index]["auditprice"].ToString();
                item.SetAttribute("auditprice", text.ToLower());
                text = "0.0";
                if (!string.IsNullOrEmpty(rows[index]["auditunitprice"].ToString())) text = rows[index]["auditunitprice"].ToString();
                item.SetAttribute("auditunitprice", text.ToLower());
                text = "0.0";
                if (!string.IsNullOrEmpty(rows[index]["difference"].ToString())) text = rows[index]["difference"].ToString();
                item.SetAttribute("difference", text.ToLower());
                groupNode.AppendChild(itemNode);
            }
            // As in the other groups, an empty Display element is still appended when no row
            // matches the project.
            parentNode.AppendChild(groupNode);
        }
    }
}
