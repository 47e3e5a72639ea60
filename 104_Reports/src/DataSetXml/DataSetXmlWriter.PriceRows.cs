/*
 * Builds XML fragments for a report from tables of the shared dataSet. Each Append method looks up
 * one table, filters that table's DefaultView to the rows whose key matches the given ID, and
 * turns each row into an element whose attributes copy column values. It then adds the container
 * holding those elements to the caller's root. Empty values fall back to a fixed default text or
 * to DefaultNamespace, text passes through CleanTextOrDefault, and some numeric columns are parsed
 * as doubles and formatted by PDFCommon.GetZaoJiaFormatString. The methods overwrite the RowFilter
 * of each table's shared DefaultView, so the last filter set stays on that view after the call.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using Alvorio.ZTB.Core;

namespace DataSetXml
{
   internal partial class DataSetXmlWriter
    {
        /// <summary>
        /// Writes one child element per matching row into a new container and adds the container to
        /// root even when no row matches, so the output then holds an empty element.
        /// </summary>
        private void AppendBasicRows2(string TableName, XmlNode root, XmlDocument xl, string ID)
        {
            // The container element and the table looked up below use the same decoded name, so
            // the XML element is named after its source table.
            XmlNode xn = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(10810));
            XmlNode xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12426));
            // DataTableCollection returns null for an unknown table name, so a missing table makes
            // the RowFilter assignment throw NullReferenceException.
            DataView dv = dataSet.Tables[Resources.StringDecoder.dAQdNKeaQb(10810)].DefaultView;
            // ID is put into the filter text exactly as given, and setting RowFilter changes the
            // table's shared DefaultView, not a private copy.
            dv.RowFilter = Resources.StringDecoder.dAQdNKeaQb(9670) + ID + Resources.StringDecoder.dAQdNKeaQb(9682);
            for (int ii = 0; ii < dv.Count; ii++)
            {
                xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12426));
                XmlElement xle = (XmlElement)xTemp;
                // CleanTextOrDefault removes the stripped substrings and writes DefaultNamespace
                // when nothing is left; a DBNull cell becomes an empty string through ToString, so
                // it also takes the default.
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3234), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3234)].ToString(), DefaultNamespace));
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3242)].ToString(), DefaultNamespace));
                string strText = dv[ii][Resources.StringDecoder.dAQdNKeaQb(6874)].ToString();
                if (string.IsNullOrEmpty(strText))
                    strText = "";
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6874), strText);
                // The default text is written unchanged when the cell is null or empty; otherwise
                // the cell's own text is written without any cleaning.
                string strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12442)].ToString()))
                    strValue = dv[ii][Resources.StringDecoder.dAQdNKeaQb(12442)].ToString();
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(12442), strValue);
                // This column falls back to DefaultNamespace like the cleaned ones, but a
                // non-empty value is written as is, without the substring removal.
                strText = dv[ii][Resources.StringDecoder.dAQdNKeaQb(8836)].ToString();
                if (string.IsNullOrEmpty(strText))
                    strText = DefaultNamespace;
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8836), strText);

                // Each row element is appended in view order, so the child order follows the
                // DefaultView's sort.
                xn.AppendChild(xTemp);
            }
            root.AppendChild(xn);
        }
        /// <summary>
        /// Same pattern as AppendBasicRows2 over a different table, with more columns; three of
        /// them go through numeric parsing before they are written.
        /// </summary>
        private void AppendPriceRows(string TableName, XmlNode root, XmlDocument xl, string ID)
        {
            XmlNode xn = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12454));
            XmlNode xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12466));
            DataView dv = dataSet.Tables[Resources.StringDecoder.dAQdNKeaQb(12454)].DefaultView;
            dv.RowFilter = Resources.StringDecoder.dAQdNKeaQb(9670) + ID + Resources.StringDecoder.dAQdNKeaQb(9682);
            for (int ii = 0; ii < dv.Count; ii++)
            {
                xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12466));
                XmlElement xle = (XmlElement)xTemp;
                // These text columns use CleanTextOrDefault, so an empty cell, or one made only of
                // the stripped substrings, becomes DefaultNamespace.
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3234), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3234)].ToString(), DefaultNamespace));
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8726), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(8726)].ToString(), DefaultNamespace));
                if (TableName == Resources.StringDecoder.dAQdNKeaQb(6200))
                    xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8696), dv[ii][Resources.StringDecoder.dAQdNKeaQb(8696)].ToString());
                else
                    xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8696), dv[ii][Resources.StringDecoder.dAQdNKeaQb(8696)].ToString());
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3242)].ToString(), DefaultNamespace));
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(9064), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(9064)].ToString(), DefaultNamespace));
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6874), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(6874)].ToString(), DefaultNamespace));
                string strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(6882)].ToString()))
                    strValue = System.Convert.ToDouble(dv[ii][Resources.StringDecoder.dAQdNKeaQb(6882)]).ToString();
                // Both the default text and the reformatted number pass through
                // GetZaoJiaFormatString before they are written.
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6882), PDFCommon.GetZaoJiaFormatString(strValue));
                strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(6890)].ToString()))
                    strValue = System.Convert.ToDouble(dv[ii][Resources.StringDecoder.dAQdNKeaQb(6890)]).ToString();
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6890), PDFCommon.GetZaoJiaFormatString(strValue));
                strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                // Unlike the two columns above, this value is copied as text with no numeric
                // parsing or formatting.
                if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(6898)].ToString()))
                    strValue = dv[ii][Resources.StringDecoder.dAQdNKeaQb(6898)].ToString();
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6898), strValue);
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8836), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(8836)].ToString(), DefaultNamespace));

                xn.AppendChild(xTemp);
            }
            root.AppendChild(xn);
        }
        /// <summary>
        /// Adds one element per matching row of another table, built the same way as the other row
        /// builders.
        /// </summary>
        private void AppendQuantityRows(string TableName, XmlNode root, XmlDocument xl, string ID)
        {
            XmlNode xn = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12482));
            XmlNode xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12498));
            DataView dv = dataSet.Tables[Resources.StringDecoder.dAQdNKeaQb(12482)].DefaultView;
            dv.RowFilter = Resources.StringDecoder.dAQdNKeaQb(9670) + ID + Resources.StringDecoder.dAQdNKeaQb(9682);
            for (int ii = 0; ii < dv.Count; ii++)
            {
                xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12498));
                XmlElement xle = (XmlElement)xTemp;
                // This attribute copies the cell text directly, so an empty cell gives an empty
                // attribute rather than a default.
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3234), dv[ii][Resources.StringDecoder.dAQdNKeaQb(3234)].ToString());
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3242)].ToString(), DefaultNamespace));
                // The attribute name and the column name come from different decoder keys, so the
                // value is written under a name other than its column's.
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(12178), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12166)].ToString(), DefaultNamespace));
                string strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3250)].ToString()))
                    strValue = dv[ii][Resources.StringDecoder.dAQdNKeaQb(3250)].ToString();
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3250), strValue);
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8836), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(8836)].ToString(), DefaultNamespace));

                xn.AppendChild(xTemp);
            }
            root.AppendChild(xn);
        }
        /// <summary>
        /// Builds a two-level tree from rows in view order, using a type column to decide what each
        /// row does. Rows of the first group start a new parent element. Rows of the second group
        /// add a child element to the most recent parent, and rows of the third group set an
        /// attribute on it. Rows whose type matches none of the nine values are skipped.
        /// </summary>
        private void AppendTreeRows(string TableName, XmlNode root, XmlDocument xl, string ID)
        {
            XmlNode xn = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12518));
            XmlNode xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12528));
            // The nesting depends on row order, so the view's sort decides which parent each later
            // row attaches to.
            DataView dv = dataSet.Tables[Resources.StringDecoder.dAQdNKeaQb(12518)].DefaultView;
            dv.RowFilter = Resources.StringDecoder.dAQdNKeaQb(9670) + ID + Resources.StringDecoder.dAQdNKeaQb(9682);
            for (int ii = 0; ii < dv.Count; ii++)
            {
                XmlElement xle;
                // Only rows of this group create a parent and add it to the container; xTemp then
                // stays pointing at that parent for the rows after it.
                if (dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString() == Resources.StringDecoder.dAQdNKeaQb(3748) || dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString() == Resources.StringDecoder.dAQdNKeaQb(3792) || dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString() == Resources.StringDecoder.dAQdNKeaQb(3228))
                {
                    xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12528));
                    xle = (XmlElement)xTemp;
                    xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3234), dv[ii][Resources.StringDecoder.dAQdNKeaQb(3234)].ToString());
                    xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3242)].ToString(), DefaultNamespace));
                    // The parent's value attribute starts as the default text; a later third-group
                    // row can replace it.
                    xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3250), Resources.StringDecoder.dAQdNKeaQb(2040));
                    // The type value is parsed as an integer and lowered by 3, so a parsed 5 is
                    // written as 2; a non-numeric value here would throw FormatException.
                    int ii1 = System.Convert.ToInt32(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString()) - 3;
                    xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6794), ii1.ToString());
                    xn.AppendChild(xTemp);
                }
                else
                {
                    XmlNode xChild;
                    string strValue;
                    // If a row of this group comes before any first-group row, its child goes onto
                    // the element created before the loop, which is never added to the container,
                    // so that child is not in the output.
                    if (dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString() == Resources.StringDecoder.dAQdNKeaQb(2114) || dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString() == Resources.StringDecoder.dAQdNKeaQb(3388) || dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString() == Resources.StringDecoder.dAQdNKeaQb(3578))
                    {
                        xChild = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12542));
                        xle = (XmlElement)xChild;
                        xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3234), dv[ii][Resources.StringDecoder.dAQdNKeaQb(3234)].ToString());
                        xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3242)].ToString(), DefaultNamespace));
                        xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(6874), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(6874)].ToString(), DefaultNamespace));
                        strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                        if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12556)].ToString()))
                            strValue = System.Convert.ToDouble(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12556)]).ToString();
                        // The numeric column is parsed as a double, then formatted and written
                        // under an attribute name that differs from the column's name.
                        xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(12564), PDFCommon.GetZaoJiaFormatString(strValue));
                        strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                        if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12576)].ToString()))
                            strValue = dv[ii][Resources.StringDecoder.dAQdNKeaQb(12576)].ToString();
                        xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8358), strValue);
                        strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                        if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12584)].ToString()))
                            strValue = dv[ii][Resources.StringDecoder.dAQdNKeaQb(12584)].ToString();
                        xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(8252), strValue);
                        // The child is attached to the current parent, which is already in the
                        // container, so it shows up in the output without another append.
                        xTemp.AppendChild(xChild);
                    }
                    else if (dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString() == Resources.StringDecoder.dAQdNKeaQb(12592) || dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString() == Resources.StringDecoder.dAQdNKeaQb(12598) || dv[ii][Resources.StringDecoder.dAQdNKeaQb(12242)].ToString() == Resources.StringDecoder.dAQdNKeaQb(12604))
                    {
                        // A third-group row changes no element of its own; it overwrites the value
                        // attribute of the current parent, so when several such rows follow one
                        // parent, the last one wins.
                        xle = (XmlElement)xTemp;
                        strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                        if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12584)].ToString()))
                            strValue = dv[ii][Resources.StringDecoder.dAQdNKeaQb(12584)].ToString();
                        xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3250), strValue);
                    }
                }
            }
            // The container is added to root after the loop, with only the first-group parents as
            // its direct children.
            root.AppendChild(xn);
        }
        /// <summary>
        /// Returns dstring when str is null or empty, or when nothing is left once the four
        /// substrings are removed; otherwise it returns the stripped text.
        /// </summary>
        private string CleanTextOrDefault(string str, string dstring)
        {
            if (string.IsNullOrEmpty(str))
                return dstring;
            // Each Replace runs once and in this order, so a removal that joins two pieces into a
            // substring already handled earlier leaves that new occurrence in place.
            str = str.Replace(Resources.StringDecoder.dAQdNKeaQb(12610), "").Replace(Resources.StringDecoder.dAQdNKeaQb(12616), "").Replace(Resources.StringDecoder.dAQdNKeaQb(12624), "").Replace(Resources.StringDecoder.dAQdNKeaQb(12630), "");
            // A value made only of the removed substrings falls back to dstring here, just as an
            // empty input does.
            if (string.IsNullOrEmpty(str))
                return dstring;
            return str;
        }
        /// <summary>
        /// Adds one element per matching row of the summary table, mixing cleaned text,
        /// default-filled text and one numeric column formatted by GetZaoJiaFormatString.
        /// </summary>
        private void AppendSummaryRows(string TableName, XmlNode root, XmlDocument xl, string ID)
        {
            XmlNode xn = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12636));
            XmlNode xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12652));
            DataView dv = dataSet.Tables[Resources.StringDecoder.dAQdNKeaQb(12636)].DefaultView;
            dv.RowFilter = Resources.StringDecoder.dAQdNKeaQb(9670) + ID + Resources.StringDecoder.dAQdNKeaQb(9682);
            for (int ii = 0; ii < dv.Count; ii++)
            {
                xTemp = xl.CreateElement(Resources.StringDecoder.dAQdNKeaQb(12652));
                XmlElement xle = (XmlElement)xTemp;
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3234), dv[ii][Resources.StringDecoder.dAQdNKeaQb(3234)].ToString());
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3242), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3242)].ToString(), DefaultNamespace));
                // An empty cell keeps the default text; otherwise the raw cell text is written
                // without cleaning.
                string strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12672)].ToString()))
                    strValue = dv[ii][Resources.StringDecoder.dAQdNKeaQb(12672)].ToString();
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(12672), strValue);
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(12684), CleanTextOrDefault(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12684)].ToString(), DefaultNamespace));
                strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12122)].ToString()))
                    strValue = System.Convert.ToDouble(dv[ii][Resources.StringDecoder.dAQdNKeaQb(12122)]).ToString();
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(12122), PDFCommon.GetZaoJiaFormatString(strValue));
                strValue = Resources.StringDecoder.dAQdNKeaQb(2040);
                if (!string.IsNullOrEmpty(dv[ii][Resources.StringDecoder.dAQdNKeaQb(3250)].ToString()))
                    strValue = dv[ii][Resources.StringDecoder.dAQdNKeaQb(3250)].ToString();
                xle.SetAttribute(Resources.StringDecoder.dAQdNKeaQb(3250), strValue);

                xn.AppendChild(xTemp);
            }
            // As in the other builders, the container is added even when the filter matches no
            // rows.
            root.AppendChild(xn);
        }
    }
}
