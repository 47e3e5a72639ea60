/*
 * Builds one XML bill from one or more Jet database files and saves it to a given path.
 * writeTicket drives the run: it writes the root attributes, from an index file when one is
 * selected or from the first file otherwise. Then, for each remaining file, it reloads the shared
 * DataSet through readTicket and calls the boqFor methods in a fixed order, each turning one
 * loaded table into a child element under that file's node. The type code picks which source
 * tables are read, and "C" adds extra tables and nested elements. All the boqFor methods read the
 * shared DataSet, so each file's tables must be loaded before its methods run and must not be
 * replaced until they finish.
 */
using System;

using Alvorio.ZTB.Core;

using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace BillExport
{
    internal class BillXmlWriter
    {
        /// <summary>
        /// Shared by every reading and writing method. readTicket and dbIndex clear it and refill
        /// it, so it only ever holds the tables of the file read most recently, under the table
        /// names those two methods choose.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Fallback text put into attributes whose source value is missing or empty, so that such
        /// attributes are written as "0" rather than left blank or left out.
        /// </summary>
        private static string nullNum = "0";
        /// <summary>
        /// Formats to four decimals and trims trailing zeros, then a separator left at the end.
        /// For example, 2.5 gives "2.5000" then "2.5", and 3 gives "3". The separator follows the
        /// current culture.
        /// </summary>
        private static string FourPlaces(double number)
        {
            // Zero shows why the integer part survives: "0.0000" loses its zeros as far as the
            // separator to give "0.", and trimming the separator then gives "0". The separator
            // stops the first trim, so zeros before it, as in 10, are never removed.
            return number.ToString("0.0000").TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray());
        }
        ElvaLio.TELLANOCreate mainDlg;


        /// <summary>
        /// The DataSet is created once here and reused for every file this writer reads, so one
        /// instance should not run two exports at the same time.
        /// </summary>
        public BillXmlWriter(ElvaLio.TELLANOCreate Dlg)
        {
            ds = new DataSet();

            mainDlg = null;
            mainDlg = Dlg;
        }


        //sel为要导出的索引数据库，为－1时只写公共信息
        public void writeTicket(string type, string[] dbFileName, int sel, string outputpath)
        {
            // Builds the whole document in memory and writes it to disk only at the end, so an
            // exception from any database read or conversion leaves no output file.
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmldecl;
            // XmlDocument.Save takes its output encoding from this declaration, so the file is
            // written as UTF-8.
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(xmldecl);

            // The single document element; every file-level element below is appended under it.
            XmlNode root = xmlDoc.CreateElement("bill");
            XmlElement Ticket = (XmlElement)root;

            // With no index file selected, the first file's full table set is loaded only to take
            // PlanId from it. No index is skipped in the loop below, so the first file is loaded
            // again there and gets its own file element.
            if (sel == -1)
            {
                readTicket(type, dbFileName[0]);
                Ticket.SetAttribute("version_no", nullNum);
                // findRowValue returns "" when no Boq_Unit_Item row has the name PlanId, and
                // cleanValue turns that into "0".
                Ticket.SetAttribute("planid", cleanValue(findRowValue(ds.Tables["Boq_Unit_Item"], "PlanId"), nullNum));
                Ticket.SetAttribute("projectid", nullNum);
                Ticket.SetAttribute("unitprojectid", nullNum);
                Ticket.SetAttribute("divisionsubboqid", nullNum);
                Ticket.SetAttribute("divisionsubboqname", nullNum);
                Ticket.SetAttribute("unitprojectname", nullNum);
                Ticket.SetAttribute("projectname", nullNum);
                Ticket.SetAttribute("projectcode", nullNum);
                // The pattern gives eight digits, year then month then day, in local time;
                // updatetime repeats the same pattern.
                Ticket.SetAttribute("createtime", System.DateTime.Now.ToString("yyyyMMdd"));
                Ticket.SetAttribute("updatetime", System.DateTime.Now.ToString("yyyyMMdd"));
                // The root is attached as the document element in both branches before any
                // children are added, and XmlDocument accepts only one element at that level.
                xmlDoc.AppendChild(root);

            }
            else
            {
                // Loads only the Index table from the selected file; the following lookups match
                // its rows by the fieldName column.
                dbIndex(dbFileName[sel]);
                Ticket.SetAttribute("version_no", nullNum);
                // These values are read now because the first readTicket call in the loop clears
                // the Index table from the DataSet.
                Ticket.SetAttribute("planid", cleanValue(findIndexValue(ds.Tables["Index"], "PlanId"), nullNum));
                Ticket.SetAttribute("projectid", cleanValue(findIndexValue(ds.Tables["Index"], "ProjectId"), nullNum));
                Ticket.SetAttribute("unitprojectid", nullNum);
                Ticket.SetAttribute("divisionsubboqid", nullNum);
                // Not passed through cleanValue, so a value containing line breaks is written as
                // it is; a missing or empty IndustryId gives "0".
                Ticket.SetAttribute("industrialid", findIndexValue(ds.Tables["Index"], "IndustryId", "0"));
                Ticket.SetAttribute("divisionsubboqname", nullNum);
                Ticket.SetAttribute("filename", nullNum);
                Ticket.SetAttribute("unitprojectname", nullNum);
                Ticket.SetAttribute("projectname", nullNum);
                Ticket.SetAttribute("projectcode", nullNum);
                Ticket.SetAttribute("createtime", System.DateTime.Now.ToString("yyyyMMdd"));
                Ticket.SetAttribute("updatetime", System.DateTime.Now.ToString("yyyyMMdd"));
                xmlDoc.AppendChild(root);
                //预算单位信息
                XmlNode xml1 = xmlDoc.CreateElement("boq_unit_item");
                XmlElement data1 = (XmlElement)xml1;
                data1.SetAttribute("unitname", findIndexValue(ds.Tables["Index"], "UnitName"));
                // The default applies only when TaxRate is missing or empty. A value made only of
                // line-break characters, such as "\r\n", passes the default, is emptied by
                // cleanValue and ends up as "0".
                data1.SetAttribute("taxationrate", cleanValue(findIndexValue(ds.Tables["Index"], "TaxRate", "1"), nullNum));
                data1.SetAttribute("boqamount", cleanValue(findIndexValue(ds.Tables["Index"], "TotalAmount"), nullNum));
                if (findIndexValue(ds.Tables["Index"], "ProjectType") == "I")
                    data1.SetAttribute("type", "1");
                else if (findIndexValue(ds.Tables["Index"], "ProjectType") == "II")
                    data1.SetAttribute("type", "2");
                else if (findIndexValue(ds.Tables["Index"], "ProjectType") == "III")
                    data1.SetAttribute("type", "3");
                else if (findIndexValue(ds.Tables["Index"], "ProjectType") == "IV")
                    data1.SetAttribute("type", "4");
                else if (findIndexValue(ds.Tables["Index"], "ProjectType") == "V")
                    data1.SetAttribute("type", "5");
                else
                    data1.SetAttribute("type", "1");
                // When StandardId is missing or empty it becomes "1", and OfferType on the next
                // line becomes "0"; cleanValue then removes any tabs and line breaks.
                data1.SetAttribute("standard_id", cleanValue(findIndexValue(ds.Tables["Index"], "StandardId", "1"), nullNum));
                data1.SetAttribute("offertype", cleanValue(findIndexValue(ds.Tables["Index"], "OfferType", "0"), nullNum));
                root.AppendChild(xml1);
            }
            //子目单位信息
            for (int i = 0; i < dbFileName.Length; i++)
            {
                // The selected file was read only as the index and gets no file element. With sel
                // at -1 no index matches, so every file is exported.
                if (i == sel)
                    continue;
                // Replaces every table in the shared DataSet, so all boqFor calls in this pass see
                // only this file's rows.
                readTicket(type, dbFileName[i]);
                // One element per exported file, appended directly under the root.
                XmlNode xml2 = xmlDoc.CreateElement("Boq_Unit_Item");
                Ticket = (XmlElement)xml2;
                for (int m = 0; m < ds.Tables["Boq_Unit_Item"].Rows.Count; m++)
                {
                    // Picks four values out of name/Value rows by their name codes. Rows with
                    // other names are ignored, a code with no row leaves its attribute out, and a
                    // repeated code keeps the last row's value because SetAttribute replaces.
                    if (ds.Tables["Boq_Unit_Item"].Rows[m]["name"].ToString() == "210")
                        Ticket.SetAttribute("totalamount", ds.Tables["Boq_Unit_Item"].Rows[m]["Value"].ToString());
                    else if (ds.Tables["Boq_Unit_Item"].Rows[m]["name"].ToString() == "212")
                        Ticket.SetAttribute("datingamount", ds.Tables["Boq_Unit_Item"].Rows[m]["Value"].ToString());
                    else if (ds.Tables["Boq_Unit_Item"].Rows[m]["name"].ToString() == "213")
                        Ticket.SetAttribute("bow_out_amount", ds.Tables["Boq_Unit_Item"].Rows[m]["Value"].ToString());
                    else if (ds.Tables["Boq_Unit_Item"].Rows[m]["name"].ToString() == "214")
                        Ticket.SetAttribute("taxation_amount", ds.Tables["Boq_Unit_Item"].Rows[m]["Value"].ToString());
                }
                // These three attributes and the two after them are fixed text and do not depend
                // on the file's data.
                Ticket.SetAttribute("parentid", nullNum);
                Ticket.SetAttribute("plan_prince", nullNum);
                Ticket.SetAttribute("syncversion", "9");
                Ticket.SetAttribute("source", "pdfwriter");
                root.AppendChild(xml2);
                // The item fee table is loaded only for type "C", so this call must stay behind
                // the same test or the table lookup returns null.
                if (type == "C")
                {
                    boqForGbqItemFee(type, xml2, xmlDoc);
                }
                // Each call appends its element to xml2 in turn, so the order of these calls is
                // the order of the children in the output.
                boqForFileInfo(type, xml2, xmlDoc);
                boqForBOQ(type, xml2, xmlDoc);
                boqForMeasure(type, xml2, xmlDoc);
                boqForTaxation(type, xml2, xmlDoc);
                boqForSafety(type, xml2, xmlDoc);
                boqForMarkup(type, xml2, xmlDoc);
                boqForStandard(type, xml2, xmlDoc);
                boqForProfit(type, xml2, xmlDoc);
                boqForReduce(type, xml2, xmlDoc);
                boqForFee(type, xml2, xmlDoc);
                if (type == "C")
                {
                    // Gbq_MachinePrice also exists in the DataSet only when readTicket ran with
                    // type "C".
                    boqForMachinePrice(type, xml2, xmlDoc);
                }

                // Lets the Windows Forms message loop handle pending messages between files, so
                // the UI keeps responding during a long export.
                Application.DoEvents();
            }
            // Writes the finished document to outputpath and replaces any file already there.
            xmlDoc.Save(outputpath);
        }

        //查指定名的字段值
        private string findRowValue(DataTable x, string name)
        {
            // The filter stays on the table's default view after the call. The boqFor methods read
            // Rows directly, so that filter does not hide any rows from them.
            DataView dv = x.DefaultView;
            dv.RowFilter = "name ='" + name + "'";
            if (dv.Count > 0)
                return dv[0]["Value"].ToString();
            else
                return "";
        }

        //查索引表中指定名的字段值
        private string findIndexValue(DataTable x, string name)
        {
            // Same lookup as findRowValue, but matches the Index table's fieldName column. A
            // missing row gives "", which callers pass to cleanValue for a fallback.
            DataView dv = x.DefaultView;
            dv.RowFilter = "fieldName ='" + name + "'";
            if (dv.Count > 0)
                return dv[0]["Value"].ToString();
            else
                return "";
        }

        //查索引表中指定名的字段值，没有则返回缺省值
        private string findIndexValue(DataTable x, string name, string defaultValue)
        {
            // Example: a TaxRate row whose Value is empty, or no TaxRate row at all, both return
            // the defaultValue, such as "1".
            DataView dv = x.DefaultView;
            dv.RowFilter = "fieldName ='" + name + "'";
            string value = "";
            if (dv.Count > 0)
                value = dv[0]["Value"].ToString();
            if (string.IsNullOrEmpty(value))
                value = defaultValue;
            return value;
        }

        //获取指定类型的数据库内容
        private void readTicket(string type, string dbFileName)
        {
            // Without clearing, Fill would add rows to tables of the same name left over from the
            // previous file and mix two files' data.
            if (ds.Tables.Count > 0)
            {
                ds.Tables.Clear();
            }
            // Fill opens this connection when it is closed and closes it again afterwards, so each
            // query below runs on its own open and close.
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbFileName + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER");
            System.Data.OleDb.OleDbDataAdapter myda = new System.Data.OleDb.OleDbDataAdapter();
            string sql = "";
            try
            {
                // The second argument of each Fill is the DataSet table name that the boqFor
                // methods look up, which is not always the same as the source table name.
                sql = "select * from BOQ_Unit_Item";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "Boq_Unit_Item");
                sql = "select * from File_Info";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "File_Info");
                sql = "select * from BOQ";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "Boq");
                sql = "select * from Standard";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "Standard");
                sql = "select * from Ratio";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "Ratio");
                sql = "select * from TAXATION";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "Taxation");
                // Type "Q" reads the GBQ_ variant of the safety table but stores it under the same
                // DataSet name, so boqForSafety needs no type test. The fee and reduce tables
                // below follow the same pattern.
                if (type == "Q")
                {
                    sql = "select * from GBQ_SAFETY";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Gbq_Safety");
                }
                else
                {
                    sql = "select * from Safety";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Gbq_Safety");
                }
                sql = "select * from MARKUP";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "Markup");
                if (type == "Q")
                {
                    sql = "select * from GBQ_STANDARD_FEE";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Standard_Fee");
                }
                else
                {
                    sql = "select * from STANDARD_FEE";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Standard_Fee");
                }
                sql = "select * from Profit";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "Profit");
                if (type == "Q")
                {
                    sql = "select * from GBQ_REDUCE";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Reduce_Fee");
                }
                else
                {
                    sql = "select * from REDUCE";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Reduce_Fee");
                }
                // These six tables exist in the DataSet only for type "C". Every method that reads
                // them is reached only under a "C" test in writeTicket, boqForBOQ or
                // boqForMeasure.
                if (type == "C")
                {
                    sql = "select * from GBQ";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Gbq");
                    sql = "select * from PLANPROFIT";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "PlanProfit");
                    sql = "select * from DUTY";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Duty");
                    sql = "select * from BIDMENT";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "BidMent");
                    sql = "select * from GBQ_ITEM_FEE";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Gbq_Item_Fee");
                    sql = "select * from GBQ_MACHINEPRICE";
                    myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                    myda.Fill(ds, "Gbq_MachinePrice");
                }
                sql = "select * from Boq_Fee";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "Boq_Fee");
                // Normally a no-op, since Fill leaves the connection in the state it found it.
                conn.Close();
            }
            finally
            {
                // Runs whether the reads succeed or not. Any exception from the reads is passed
                // on.
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
        }

        //读取索引数据库
        private void dbIndex(string dbFileName)
        {
            // Removes every table, including any loaded by readTicket, so in writeTicket the index
            // values are read before the file loop starts.
            if (ds.Tables.Count > 0)
            {
                ds.Tables.Clear();
            }
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbFileName + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER");
            System.Data.OleDb.OleDbDataAdapter myda = new System.Data.OleDb.OleDbDataAdapter();
            string sql = "";
            try
            {
                // Brackets quote the name so that Jet reads Index as a table name rather than the
                // SQL keyword.
                sql = "select * from [Index]";
                myda = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
                myda.Fill(ds, "Index");
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
        }

        //去掉换行等字符，为空时返回缺省值
        private string cleanValue(string text, string defaultValue)
        {
            // Example: "a\r\nb\t" becomes "ab". Spaces are kept, and text with nothing left after
            // the removal, such as "\t\n", returns defaultValue.
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            // Removing "\r\n" as a pair comes first; the single "\n" and "\r" replacements then
            // catch any line endings that are left.
            text = text.Replace("\t", "").Replace("\r\n", "").Replace("\n", "").Replace("\r", "");
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            return text;
        }

        private void boqForFileInfo(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // Writes one file_info element per File_Info row, in table order, inside one
            // file_infos wrapper.
            DataTable dInfo = ds.Tables["File_Info"];
            XmlNode plan0 = xmlDoc1.CreateElement("file_infos");
            for (int i = 0; i < dInfo.Rows.Count; i++)
            {
                XmlNode plan1 = xmlDoc1.CreateElement("file_info");
                XmlElement xe_segment = (XmlElement)plan1;
                xe_segment.SetAttribute("code", dInfo.Rows[i]["code"].ToString());
                xe_segment.SetAttribute("name", dInfo.Rows[i]["name"].ToString());
                // Starts as "1"; for type "C" it is replaced only when the row's category is
                // non-empty.
                xe_segment.SetAttribute("category", "1");
                if (type == "C")
                {
                    if (!string.IsNullOrEmpty(dInfo.Rows[i]["category"].ToString()))
                        xe_segment.SetAttribute("category", dInfo.Rows[i]["category"].ToString());
                }
                else
                {
                    xe_segment.SetAttribute("category", "1");
                }
                xe_segment.SetAttribute("scale", dInfo.Rows[i]["scale"].ToString());
                // Left out entirely when the row has no amount, rather than filled with a
                // fallback.
                if (!string.IsNullOrEmpty(dInfo.Rows[i]["amount"].ToString()))
                    xe_segment.SetAttribute("amount", dInfo.Rows[i]["amount"].ToString());
                if (type == "C")
                {
                    // For type "C" the rate is written only when RateValue is non-empty. All other
                    // types always get "1".
                    if (!string.IsNullOrEmpty(dInfo.Rows[i]["RateValue"].ToString()))
                        xe_segment.SetAttribute("rate", cleanValue(dInfo.Rows[i]["RateValue"].ToString(), nullNum));
                }
                else
                {
                    xe_segment.SetAttribute("rate", "1");
                }
                xe_segment.SetAttribute("sort", dInfo.Rows[i]["sort"].ToString());
                plan0.AppendChild(plan1);
            }
            node.AppendChild(plan0);
        }

        //清单分部与清单项
        private void boqForBOQ(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // Rows are read in table order. A level "1" row opens a boq_group, and later rows go
            // under the most recent group. Rows that come before any group go directly under the
            // Boq element, because parent starts there.
            DataTable dBOQ = ds.Tables["Boq"];
            XmlNode plan0 = xmlDoc1.CreateElement("Boq");
            XmlNode parent = plan0;
            // The nine pricing attributes written on each item row, from row columns of the same
            // names for type "C" or as "1" otherwise.
            string[] name = new string[] { "combined_price", "sumprice", "labor_fee", "material_fee", "machine_fee",
                "manage_fee", "profit_fee", "risk_fee", "main_material" };
            for (int i = 0; i < dBOQ.Rows.Count; i++)
            {
                if (dBOQ.Rows[i]["level"].ToString() == "1")
                {
                    XmlNode plan1 = xmlDoc1.CreateElement("boq_group");
                    XmlElement xe_segment = (XmlElement)plan1;
                    // Group code and name go through cleanValue. The item code below is written
                    // raw, so an empty item code stays empty.
                    xe_segment.SetAttribute("code", cleanValue(dBOQ.Rows[i]["code"].ToString(), nullNum));
                    xe_segment.SetAttribute("name", cleanValue(dBOQ.Rows[i]["name"].ToString(), nullNum));
                    xe_segment.SetAttribute("rate", "1");
                    xe_segment.SetAttribute("estimate", "1");
                    xe_segment.SetAttribute("remark", nullNum);
                    plan0.AppendChild(plan1);
                    parent = plan1;
                }
                else
                {
                    XmlNode plan2 = xmlDoc1.CreateElement("boq_data");
                    XmlElement xe_segment = (XmlElement)plan2;
                    xe_segment.SetAttribute("code", dBOQ.Rows[i]["code"].ToString());
                    xe_segment.SetAttribute("seq", dBOQ.Rows[i]["seq"].ToString());
                    xe_segment.SetAttribute("name", cleanValue(dBOQ.Rows[i]["name"].ToString(), nullNum));
                    xe_segment.SetAttribute("feature", cleanValue(dBOQ.Rows[i]["feature"].ToString(), nullNum));
                    // WorkContent and calcrule keep any line breaks; only an empty value is
                    // replaced by "0".
                    string value = dBOQ.Rows[i]["WorkContent"].ToString();
                    if (value == "")
                        value = nullNum;
                    xe_segment.SetAttribute("content", value);
                    value = dBOQ.Rows[i]["calcrule"].ToString();
                    if (value == "")
                        value = nullNum;
                    xe_segment.SetAttribute("calcrule", value);
                    xe_segment.SetAttribute("unit", cleanValue(dBOQ.Rows[i]["unit"].ToString(), nullNum));
                    // Quantity is left out when empty, unlike most other fields, which get a
                    // fallback.
                    if (!string.IsNullOrEmpty(dBOQ.Rows[i]["quantity"].ToString()))
                        xe_segment.SetAttribute("quantity", cleanValue(dBOQ.Rows[i]["quantity"].ToString(), nullNum));
                    if (type == "C")
                    {
                        // For type "C" each of the nine columns supplies its own value, and an
                        // empty cell gives "1".
                        for (int j = 0; j < name.Length; j++)
                        {
                            value = "1";
                            if (!string.IsNullOrEmpty(dBOQ.Rows[i][name[j]].ToString()))
                                value = dBOQ.Rows[i][name[j]].ToString();
                            xe_segment.SetAttribute(name[j], value);
                        }
                        value = "1";
                        if (!string.IsNullOrEmpty(dBOQ.Rows[i]["Estimate"].ToString()))
                            value = dBOQ.Rows[i]["Estimate"].ToString();
                        xe_segment.SetAttribute("estimate", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(dBOQ.Rows[i]["measure_flag"].ToString()))
                            value = dBOQ.Rows[i]["measure_flag"].ToString();
                        xe_segment.SetAttribute("measure_flag", value);
                    }
                    else
                    {
                        for (int j = 0; j < name.Length; j++)
                            xe_segment.SetAttribute(name[j], "1");
                        xe_segment.SetAttribute("estimate", "1");
                        xe_segment.SetAttribute("measure_flag", "1");
                    }
                    xe_segment.SetAttribute("remark", nullNum);
                    // The single & evaluates both sides, so the type column is read for every row
                    // whatever the export type. Type "C" items with type "2" get nested quota and
                    // resource lists.
                    if (type == "C" & dBOQ.Rows[i]["type"].ToString() == "2")
                    {
                        // The row's ID links this item to rows in Gbq and PlanProfit that have the
                        // same BOQ_ID.
                        boqForGbq(dBOQ.Rows[i]["ID"].ToString(), plan2, xmlDoc1);
                        boqForPlanProfit(dBOQ.Rows[i]["ID"].ToString(), plan2, xmlDoc1);
                    }
                    parent.AppendChild(plan2);
                }
            }
            node.AppendChild(plan0);
        }

        //措施项目
        private void boqForMeasure(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // The measures element is attached to the file node before it is filled, and its
            // Standard and Ratio children come first, in that order.
            XmlNode plan0 = xmlDoc1.CreateElement("measures");
            node.AppendChild(plan0);
            XmlNode plan1 = xmlDoc1.CreateElement("Standard");
            plan0.AppendChild(plan1);
            XmlNode plan2 = xmlDoc1.CreateElement("Ratio");
            plan0.AppendChild(plan2);

            DataTable dStandard = ds.Tables["Standard"];
            XmlNode parent = plan1;
            // Same grouping as in boqForBOQ: a type "1" row opens a standard_group, and other rows
            // go under the last group or directly under Standard.
            for (int i = 0; i < dStandard.Rows.Count; i++)
            {
                if (dStandard.Rows[i]["type"].ToString() == "1")
                {
                    XmlElement xe_segment = xmlDoc1.CreateElement("standard_group");
                    xe_segment.SetAttribute("code", cleanValue(dStandard.Rows[i]["code"].ToString(), nullNum));
                    xe_segment.SetAttribute("name", cleanValue(dStandard.Rows[i]["name"].ToString(), nullNum));
                    string rate = "1";
                    // An empty FeeRate gives "1".
                    if (!string.IsNullOrEmpty(dStandard.Rows[i]["FeeRate"].ToString()))
                        rate = dStandard.Rows[i]["FeeRate"].ToString();
                    xe_segment.SetAttribute("rate", rate);
                    plan1.AppendChild(xe_segment);
                    parent = xe_segment;
                }
                else
                {
                    XmlElement xe_segment = xmlDoc1.CreateElement("standard_item");
                    xe_segment.SetAttribute("code", cleanValue(dStandard.Rows[i]["code"].ToString(), nullNum));
                    xe_segment.SetAttribute("name", cleanValue(dStandard.Rows[i]["name"].ToString(), nullNum));
                    xe_segment.SetAttribute("scale", cleanValue(dStandard.Rows[i]["scale"].ToString(), nullNum));
                    string amount = "1";
                    if (!string.IsNullOrEmpty(dStandard.Rows[i]["amount"].ToString()))
                        amount = Convert.ToDouble(dStandard.Rows[i]["amount"]).ToString();
                    xe_segment.SetAttribute("amount", PDFCommon.GetZaoJiaFormatString(amount));
                    if (type == "C")
                    {
                        // For type "C", category and FeeRate are copied raw and may be empty.
                        // Other types get "1" for both.
                        xe_segment.SetAttribute("category_code", dStandard.Rows[i]["category"].ToString());
                        xe_segment.SetAttribute("rate", dStandard.Rows[i]["FeeRate"].ToString());
                    }
                    else
                    {
                        xe_segment.SetAttribute("category_code", "1");
                        xe_segment.SetAttribute("rate", "1");
                    }
                    xe_segment.SetAttribute("level", dStandard.Rows[i]["LevelNo"].ToString());
                    parent.AppendChild(xe_segment);
                }
            }

            // The Ratio table uses the same group and item layout as Standard but writes the
            // pricing fields used by boqForBOQ.
            DataTable dRatio = ds.Tables["Ratio"];
            string[] name = new string[] { "combined_price", "sumprice", "labor_fee", "material_fee", "machine_fee",
                "manage_fee", "profit_fee", "risk_fee", "main_material" };
            // The group pointer is reset so that ratio items never land under a standard group.
            parent = plan2;
            for (int i = 0; i < dRatio.Rows.Count; i++)
            {
                if (dRatio.Rows[i]["type"].ToString() == "1")
                {
                    XmlElement xe_segment = xmlDoc1.CreateElement("ratio_group");
                    string code = dRatio.Rows[i]["code"].ToString();
                    // The group code is replaced only when empty and otherwise written raw,
                    // without cleanValue.
                    if (string.IsNullOrEmpty(code))
                        code = nullNum;
                    xe_segment.SetAttribute("code", code);
                    xe_segment.SetAttribute("name", cleanValue(dRatio.Rows[i]["name"].ToString(), nullNum));
                    string value = "1";
                    if (!string.IsNullOrEmpty(dRatio.Rows[i]["GroupRate"].ToString()))
                        value = dRatio.Rows[i]["GroupRate"].ToString();
                    xe_segment.SetAttribute("rate", value);
                    value = "1";
                    if (!string.IsNullOrEmpty(dRatio.Rows[i]["EstimateValue"].ToString()))
                        value = dRatio.Rows[i]["EstimateValue"].ToString();
                    xe_segment.SetAttribute("estimate", value);
                    plan2.AppendChild(xe_segment);
                    parent = xe_segment;
                }
                else
                {
                    XmlElement xe_segment = xmlDoc1.CreateElement("ratio_item");
                    xe_segment.SetAttribute("code", cleanValue(dRatio.Rows[i]["code"].ToString(), nullNum));
                    xe_segment.SetAttribute("name", cleanValue(dRatio.Rows[i]["name"].ToString(), nullNum));
                    string value = dRatio.Rows[i]["feature"].ToString();
                    if (string.IsNullOrEmpty(value))
                        value = nullNum;
                    xe_segment.SetAttribute("feature", value);
                    value = dRatio.Rows[i]["WorkContent"].ToString();
                    if (string.IsNullOrEmpty(value))
                        value = nullNum;
                    xe_segment.SetAttribute("content", value);
                    value = dRatio.Rows[i]["calcrule"].ToString();
                    if (string.IsNullOrEmpty(value))
                        value = nullNum;
                    xe_segment.SetAttribute("calcrule", value);
                    xe_segment.SetAttribute("unit", cleanValue(dRatio.Rows[i]["unit"].ToString(), nullNum));
                    // Quantity is always written here, as "0" when empty, unlike boq_data, which
                    // leaves it out.
                    xe_segment.SetAttribute("quantity", cleanValue(dRatio.Rows[i]["quantity"].ToString(), nullNum));
                    if (type == "C")
                    {
                        for (int j = 0; j < name.Length; j++)
                        {
                            value = "1";
                            if (!string.IsNullOrEmpty(dRatio.Rows[i][name[j]].ToString()))
                                value = dRatio.Rows[i][name[j]].ToString();
                            xe_segment.SetAttribute(name[j], value);
                        }
                        value = "1";
                        if (!string.IsNullOrEmpty(dRatio.Rows[i]["Estimate"].ToString()))
                            value = dRatio.Rows[i]["Estimate"].ToString();
                        xe_segment.SetAttribute("estimate", value);
                        value = "1";
                        if (!string.IsNullOrEmpty(dRatio.Rows[i]["measure_flag"].ToString()))
                            value = dRatio.Rows[i]["measure_flag"].ToString();
                        xe_segment.SetAttribute("measure_flag", value);
                    }
                    else
                    {
                        for (int j = 0; j < name.Length; j++)
                            xe_segment.SetAttribute(name[j], "1");
                        xe_segment.SetAttribute("estimate", "1");
                        xe_segment.SetAttribute("measure_flag", "1");
                    }
                    parent.AppendChild(xe_segment);
                    // Because the row is in the else branch, its type is not "1". Type "2" rows in
                    // a "C" export get BidMent and Duty children matched by MeasureID.
                    if (type == "C" & dRatio.Rows[i]["type"].ToString() == "2")
                    {
                        // xe_segment is already attached to its parent, and these calls add to it
                        // in place.
                        boqForBidment(dRatio.Rows[i]["MeasureID"].ToString(), xe_segment, xmlDoc1);
                        boqForDuty(dRatio.Rows[i]["MeasureID"].ToString(), xe_segment, xmlDoc1);
                    }
                }
            }
        }

        private void boqForTaxation(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // One taxation element per row, in table order. The unit and remark fallback is "0"
            // and the rate fallback is "1".
            DataTable dTaxation = ds.Tables["Taxation"];
            XmlNode plan0 = xmlDoc1.CreateElement("Taxation");
            for (int i = 0; i < dTaxation.Rows.Count; i++)
            {
                XmlElement xe_taxation = xmlDoc1.CreateElement("taxation");
                xe_taxation.SetAttribute("code", cleanValue(dTaxation.Rows[i]["code"].ToString(), nullNum));
                xe_taxation.SetAttribute("name", cleanValue(dTaxation.Rows[i]["name"].ToString(), nullNum));
                string value = dTaxation.Rows[i]["unit"].ToString();
                if (string.IsNullOrEmpty(value))
                    value = nullNum;
                xe_taxation.SetAttribute("unit", value);
                string rate = "1";
                if (!string.IsNullOrEmpty(dTaxation.Rows[i]["rate"].ToString()))
                    rate = dTaxation.Rows[i]["rate"].ToString();
                xe_taxation.SetAttribute("rate", rate);
                // Level is copied raw with no fallback.
                xe_taxation.SetAttribute("level", dTaxation.Rows[i]["level"].ToString());
                value = dTaxation.Rows[i]["remark"].ToString();
                if (string.IsNullOrEmpty(value))
                    value = nullNum;
                xe_taxation.SetAttribute("remark", value);
                plan0.AppendChild(xe_taxation);
            }
            node.AppendChild(plan0);
        }

        private void boqForSafety(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // Reads whichever source table readTicket chose for this type, since both were stored
            // under Gbq_Safety.
            DataTable dSafety = ds.Tables["Gbq_Safety"];
            XmlNode plan0 = xmlDoc1.CreateElement("Gbq_Safety");
            for (int i = 0; i < dSafety.Rows.Count; i++)
            {
                XmlElement xe_safety = xmlDoc1.CreateElement("gbq_safety");
                xe_safety.SetAttribute("code", cleanValue(dSafety.Rows[i]["code"].ToString(), nullNum));
                xe_safety.SetAttribute("name", cleanValue(dSafety.Rows[i]["name"].ToString(), nullNum));
                string value = dSafety.Rows[i]["unit"].ToString();
                // The unit fallback here is the word "item", not "0" as elsewhere.
                if (string.IsNullOrEmpty(value))
                    value = "item";
                xe_safety.SetAttribute("unit", value);
                string feeType = "1";
                // An empty fee_type gives "1".
                if (!string.IsNullOrEmpty(dSafety.Rows[i]["fee_type"].ToString()))
                    feeType = dSafety.Rows[i]["fee_type"].ToString();
                xe_safety.SetAttribute("fee_type", feeType);
                value = dSafety.Rows[i]["remark"].ToString();
                if (string.IsNullOrEmpty(value))
                    value = nullNum;
                xe_safety.SetAttribute("remark", value);
                plan0.AppendChild(xe_safety);
            }
            node.AppendChild(plan0);
        }

        private void boqForMarkup(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // One markup element per Markup row. Kind is written raw, and the text fields go
            // through cleanValue.
            DataTable dMarkup = ds.Tables["Markup"];
            XmlNode plan0 = xmlDoc1.CreateElement("markups");
            for (int i = 0; i < dMarkup.Rows.Count; i++)
            {
                XmlElement xe_segment = xmlDoc1.CreateElement("markup");
                xe_segment.SetAttribute("code", cleanValue(dMarkup.Rows[i]["code"].ToString(), nullNum));
                xe_segment.SetAttribute("kind", dMarkup.Rows[i]["kind"].ToString());
                xe_segment.SetAttribute("basis", cleanValue(dMarkup.Rows[i]["CalcBase"].ToString(), nullNum));
                xe_segment.SetAttribute("name", cleanValue(dMarkup.Rows[i]["name"].ToString(), nullNum));
                xe_segment.SetAttribute("model", cleanValue(dMarkup.Rows[i]["model"].ToString(), nullNum));
                xe_segment.SetAttribute("unit", cleanValue(dMarkup.Rows[i]["unit"].ToString(), nullNum));
                string value = "1";
                // A non-empty quantity or price passes through double, then PDFCommon formats it;
                // empty cells become "1" before formatting. Total is copied raw.
                if (!string.IsNullOrEmpty(dMarkup.Rows[i]["quantity"].ToString()))
                    value = Convert.ToDouble(dMarkup.Rows[i]["quantity"]).ToString();
                xe_segment.SetAttribute("quantity", PDFCommon.GetZaoJiaFormatString(value));
                value = "1";
                if (!string.IsNullOrEmpty(dMarkup.Rows[i]["price"].ToString()))
                    value = Convert.ToDouble(dMarkup.Rows[i]["price"]).ToString();
                xe_segment.SetAttribute("price", PDFCommon.GetZaoJiaFormatString(value));
                value = "1";
                if (!string.IsNullOrEmpty(dMarkup.Rows[i]["total"].ToString()))
                    value = dMarkup.Rows[i]["total"].ToString();
                xe_segment.SetAttribute("total", value);
                xe_segment.SetAttribute("remark", cleanValue(dMarkup.Rows[i]["remark"].ToString(), nullNum));
                plan0.AppendChild(xe_segment);
            }
            node.AppendChild(plan0);
        }

        private void boqForStandard(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // Reads STANDARD_FEE or GBQ_STANDARD_FEE rows, whichever readTicket loaded for this
            // type.
            DataTable dStandard = ds.Tables["Standard_Fee"];
            XmlNode plan0 = xmlDoc1.CreateElement("standard_fees");
            for (int i = 0; i < dStandard.Rows.Count; i++)
            {
                XmlElement xe_segment = xmlDoc1.CreateElement("standard_fee");
                // Code is written raw; name, content and remark go through cleanValue.
                xe_segment.SetAttribute("code", dStandard.Rows[i]["code"].ToString());
                xe_segment.SetAttribute("name", cleanValue(dStandard.Rows[i]["name"].ToString(), nullNum));
                xe_segment.SetAttribute("content", cleanValue(dStandard.Rows[i]["WorkContent"].ToString(), nullNum));
                string rate = "1";
                if (!string.IsNullOrEmpty(dStandard.Rows[i]["rate"].ToString()))
                    rate = dStandard.Rows[i]["rate"].ToString();
                xe_segment.SetAttribute("rate", rate);
                xe_segment.SetAttribute("remark", cleanValue(dStandard.Rows[i]["remark"].ToString(), nullNum));
                plan0.AppendChild(xe_segment);
            }
            node.AppendChild(plan0);
        }

        private void boqForProfit(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // The row's type decides its role. Types 5 to 7 open a group, types 2 to 4 add an item
            // to the current group, types 8 to 10 set the current group's rate, and other types
            // are ignored.
            DataTable dProfit = ds.Tables["Profit"];
            XmlNode plan0 = xmlDoc1.CreateElement("profits");
            // This first profit_group is not appended to plan0. Only groups created inside the
            // loop are appended.
            XmlNode plan1 = xmlDoc1.CreateElement("profit_group");
            for (int i = 0; i < dProfit.Rows.Count; i++)
            {
                string itemType = dProfit.Rows[i]["type"].ToString();
                if (itemType == "5" || itemType == "6" || itemType == "7")
                {
                    plan1 = xmlDoc1.CreateElement("profit_group");
                    XmlElement xe_group = (XmlElement)plan1;
                    xe_group.SetAttribute("code", dProfit.Rows[i]["code"].ToString());
                    xe_group.SetAttribute("name", cleanValue(dProfit.Rows[i]["name"].ToString(), nullNum));
                    xe_group.SetAttribute("rate", "1");
                    // Turns the group's row type into a grade: "5" gives 2, "6" gives 3 and "7"
                    // gives 4.
                    int grade = Convert.ToInt32(itemType) - 3;
                    xe_group.SetAttribute("grade", grade.ToString());
                    plan0.AppendChild(plan1);
                }
                else if (itemType == "2" || itemType == "3" || itemType == "4")
                {
                    XmlElement xe_profit = xmlDoc1.CreateElement("profit");
                    xe_profit.SetAttribute("code", dProfit.Rows[i]["code"].ToString());
                    xe_profit.SetAttribute("name", cleanValue(dProfit.Rows[i]["name"].ToString(), nullNum));
                    xe_profit.SetAttribute("unit", cleanValue(dProfit.Rows[i]["unit"].ToString(), nullNum));
                    string value = "1";
                    if (!string.IsNullOrEmpty(dProfit.Rows[i]["Quantity"].ToString()))
                        value = Convert.ToDouble(dProfit.Rows[i]["Quantity"]).ToString();
                    // Quantity passes through double and PDFCommon formatting, while UnitPrice and
                    // Total below are copied raw. Each falls back to "1" when empty.
                    xe_profit.SetAttribute("qty", PDFCommon.GetZaoJiaFormatString(value));
                    value = "1";
                    if (!string.IsNullOrEmpty(dProfit.Rows[i]["UnitPrice"].ToString()))
                        value = dProfit.Rows[i]["UnitPrice"].ToString();
                    xe_profit.SetAttribute("combined_price", value);
                    value = "1";
                    if (!string.IsNullOrEmpty(dProfit.Rows[i]["Total"].ToString()))
                        value = dProfit.Rows[i]["Total"].ToString();
                    xe_profit.SetAttribute("sumprice", value);
                    plan1.AppendChild(xe_profit);
                }
                else if (itemType == "8" || itemType == "9" || itemType == "10")
                {
                    XmlElement xe_group = (XmlElement)plan1;
                    string rate = "1";
                    if (!string.IsNullOrEmpty(dProfit.Rows[i]["Total"].ToString()))
                        rate = dProfit.Rows[i]["Total"].ToString();
                    xe_group.SetAttribute("rate", rate);
                }
            }
            node.AppendChild(plan0);
        }

        private void boqForReduce(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // Reads REDUCE or GBQ_REDUCE rows, whichever readTicket loaded under Reduce_Fee.
            DataTable dReduce = ds.Tables["Reduce_Fee"];
            XmlNode plan0 = xmlDoc1.CreateElement("reduce_fees");
            for (int i = 0; i < dReduce.Rows.Count; i++)
            {
                XmlElement xe_segment = xmlDoc1.CreateElement("reduce_fee");
                xe_segment.SetAttribute("code", dReduce.Rows[i]["code"].ToString());
                xe_segment.SetAttribute("name", cleanValue(dReduce.Rows[i]["name"].ToString(), nullNum));
                string value = "1";
                if (!string.IsNullOrEmpty(dReduce.Rows[i]["base_amount"].ToString()))
                    value = dReduce.Rows[i]["base_amount"].ToString();
                xe_segment.SetAttribute("base_amount", value);
                // reduce_rate falls back to "0" through cleanValue, while base_amount and rate
                // fall back to "1".
                xe_segment.SetAttribute("reduce_rate", cleanValue(dReduce.Rows[i]["reduce_rate"].ToString(), nullNum));
                value = "1";
                if (!string.IsNullOrEmpty(dReduce.Rows[i]["amount"].ToString()))
                    value = Convert.ToDouble(dReduce.Rows[i]["amount"]).ToString();
                // A non-empty amount is converted through double before PDFCommon formats it.
                xe_segment.SetAttribute("amount", PDFCommon.GetZaoJiaFormatString(value));
                value = "1";
                if (!string.IsNullOrEmpty(dReduce.Rows[i]["rate"].ToString()))
                    value = dReduce.Rows[i]["rate"].ToString();
                xe_segment.SetAttribute("rate", value);
                plan0.AppendChild(xe_segment);
            }
            node.AppendChild(plan0);
        }

        private void boqForFee(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // One boq_fee element per Boq_Fee row. quantity, price and total are copied raw, with
            // "1" for empty cells.
            DataTable dFee = ds.Tables["Boq_Fee"];
            XmlNode plan0 = xmlDoc1.CreateElement("Boq_Fee");
            for (int i = 0; i < dFee.Rows.Count; i++)
            {
                XmlElement xe_segment = xmlDoc1.CreateElement("boq_fee");
                xe_segment.SetAttribute("code", cleanValue(dFee.Rows[i]["code"].ToString(), nullNum));
                // Kind is cleaned, with a "0" fallback, only for type "Q"; other types copy it
                // unchanged.
                if (type == "Q")
                    xe_segment.SetAttribute("kind", cleanValue(dFee.Rows[i]["kind"].ToString(), nullNum));
                else
                    xe_segment.SetAttribute("kind", dFee.Rows[i]["kind"].ToString());
                xe_segment.SetAttribute("basis", cleanValue(dFee.Rows[i]["CalcBase"].ToString(), nullNum));
                xe_segment.SetAttribute("name", cleanValue(dFee.Rows[i]["name"].ToString(), nullNum));
                xe_segment.SetAttribute("model", cleanValue(dFee.Rows[i]["model"].ToString(), nullNum));
                xe_segment.SetAttribute("unit", cleanValue(dFee.Rows[i]["unit"].ToString(), nullNum));
                string value = "1";
                if (!string.IsNullOrEmpty(dFee.Rows[i]["quantity"].ToString()))
                    value = dFee.Rows[i]["quantity"].ToString();
                xe_segment.SetAttribute("quantity", value);
                value = "1";
                if (!string.IsNullOrEmpty(dFee.Rows[i]["price"].ToString()))
                    value = dFee.Rows[i]["price"].ToString();
                xe_segment.SetAttribute("price", value);
                value = "1";
                if (!string.IsNullOrEmpty(dFee.Rows[i]["total"].ToString()))
                    value = dFee.Rows[i]["total"].ToString();
                xe_segment.SetAttribute("total", value);
                xe_segment.SetAttribute("remark", cleanValue(dFee.Rows[i]["remark"].ToString(), nullNum));
                plan0.AppendChild(xe_segment);
            }
            node.AppendChild(plan0);
        }

        private void boqForGbqItemFee(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // Called only for type "C", the only type for which readTicket loads Gbq_Item_Fee.
            DataTable dItemFee = ds.Tables["Gbq_Item_Fee"];
            XmlNode plan0 = xmlDoc1.CreateElement("gbq_item_fees");
            for (int i = 0; i < dItemFee.Rows.Count; i++)
            {
                XmlElement xe_segment = xmlDoc1.CreateElement("gbq_item_fee");
                xe_segment.SetAttribute("code", dItemFee.Rows[i]["Code"].ToString());
                xe_segment.SetAttribute("name", dItemFee.Rows[i]["Name"].ToString());
                // rate is left out when RateValue is empty. An empty estimate gives "1"; code,
                // name and sort are raw.
                if (!string.IsNullOrEmpty(dItemFee.Rows[i]["RateValue"].ToString()))
                    xe_segment.SetAttribute("rate", dItemFee.Rows[i]["RateValue"].ToString());
                string value = "1";
                if (!string.IsNullOrEmpty(dItemFee.Rows[i]["EstimateValue"].ToString()))
                    value = dItemFee.Rows[i]["EstimateValue"].ToString();
                xe_segment.SetAttribute("estimate", value);
                xe_segment.SetAttribute("sort", dItemFee.Rows[i]["SortNo"].ToString());
                plan0.AppendChild(xe_segment);
            }
            node.AppendChild(plan0);
        }

        private void boqForMachinePrice(string type, XmlNode node, XmlDocument xmlDoc1)
        {
            // Called only for type "C". Each row gives one gbq_machineprice with text fields
            // cleaned and numbers copied raw, using "1" when empty.
            DataTable dMachine = ds.Tables["Gbq_MachinePrice"];
            XmlNode plan0 = xmlDoc1.CreateElement("gbq_machineprices");
            for (int i = 0; i < dMachine.Rows.Count; i++)
            {
                XmlElement xe_segment = xmlDoc1.CreateElement("gbq_machineprice");
                xe_segment.SetAttribute("kind", cleanValue(dMachine.Rows[i]["kind"].ToString(), nullNum));
                xe_segment.SetAttribute("base", cleanValue(dMachine.Rows[i]["CalcBase"].ToString(), nullNum));
                xe_segment.SetAttribute("name", cleanValue(dMachine.Rows[i]["Name"].ToString(), nullNum));
                xe_segment.SetAttribute("model", cleanValue(dMachine.Rows[i]["Model"].ToString(), nullNum));
                xe_segment.SetAttribute("unit", cleanValue(dMachine.Rows[i]["Unit"].ToString(), nullNum));
                string value = "1";
                if (!string.IsNullOrEmpty(dMachine.Rows[i]["UnitPrice"].ToString()))
                    value = dMachine.Rows[i]["UnitPrice"].ToString();
                xe_segment.SetAttribute("price", value);
                value = "1";
                if (!string.IsNullOrEmpty(dMachine.Rows[i]["Quantity"].ToString()))
                    value = dMachine.Rows[i]["Quantity"].ToString();
                xe_segment.SetAttribute("quantity", value);
                value = "1";
                if (!string.IsNullOrEmpty(dMachine.Rows[i]["Total"].ToString()))
                    value = dMachine.Rows[i]["Total"].ToString();
                xe_segment.SetAttribute("total", value);
                xe_segment.SetAttribute("producer", cleanValue(dMachine.Rows[i]["producer"].ToString(), nullNum));
                xe_segment.SetAttribute("supplier", cleanValue(dMachine.Rows[i]["supplier"].ToString(), nullNum));
                xe_segment.SetAttribute("brand", cleanValue(dMachine.Rows[i]["brand"].ToString(), nullNum));
                // These four columns are cast straight to bool, so each must hold a boolean. A
                // DBNull cell fails the cast with InvalidCastException.
                xe_segment.SetAttribute("is_main", (bool)dMachine.Rows[i]["is_main"] ? "true" : "false");
                xe_segment.SetAttribute("is_provide", (bool)dMachine.Rows[i]["IsProvide"] ? "true" : "false");
                xe_segment.SetAttribute("is_estimate", (bool)dMachine.Rows[i]["IsEstimate"] ? "true" : "false");
                xe_segment.SetAttribute("is_key", (bool)dMachine.Rows[i]["IsKey"] ? "true" : "false");
                plan0.AppendChild(xe_segment);
            }
            node.AppendChild(plan0);
        }

        //清单项下的定额
        private void boqForGbq(string boqId, XmlNode node, XmlDocument xmlDoc1)
        {
            // Writes the quota rows belonging to one BOQ item under a new Gbq element on that
            // item's node.
            XmlNode plan0 = xmlDoc1.CreateElement("Gbq");
            // boqId is quoted in the filter, so BOQ_ID is compared as text.
            DataRow[] dr = ds.Tables["Gbq"].Select("BOQ_ID='" + boqId + "'");
            // These four fees, with quantity and price, are written through FourPlaces. For
            // example, 12.5 gives "12.5".
            string[] name = new string[] { "labor_fee", "material_fee", "machine_fee", "manage_fee" };
            for (int i = 0; i < dr.Length; i++)
            {
                XmlElement xe_segment = xmlDoc1.CreateElement("gbq_data");
                xe_segment.SetAttribute("quota_code", cleanValue(dr[i]["QuotaCode"].ToString(), nullNum));
                xe_segment.SetAttribute("name", cleanValue(dr[i]["name"].ToString(), nullNum));
                xe_segment.SetAttribute("unit", cleanValue(dr[i]["unit"].ToString(), nullNum));
                double number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["quantity"].ToString()))
                    number = Convert.ToDouble(dr[i]["quantity"]);
                xe_segment.SetAttribute("quantity", FourPlaces(number));
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["price"].ToString()))
                    number = Convert.ToDouble(dr[i]["price"]);
                xe_segment.SetAttribute("price", FourPlaces(number));
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["total"].ToString()))
                    number = Convert.ToDouble(dr[i]["total"]);
                // total and main_material use plain double.ToString, so they are not rounded to
                // four places; empty cells give "0".
                xe_segment.SetAttribute("total", number.ToString());
                for (int j = 0; j < name.Length; j++)
                {
                    number = 0d;
                    if (!string.IsNullOrEmpty(dr[i][name[j]].ToString()))
                        number = Convert.ToDouble(dr[i][name[j]]);
                    xe_segment.SetAttribute(name[j], FourPlaces(number));
                }
                // profit_fee and risk_fee are copied raw and fall back to "1".
                string value = "1";
                if (!string.IsNullOrEmpty(dr[i]["profit_fee"].ToString()))
                    value = dr[i]["profit_fee"].ToString();
                xe_segment.SetAttribute("profit_fee", value);
                value = "1";
                if (!string.IsNullOrEmpty(dr[i]["risk_fee"].ToString()))
                    value = dr[i]["risk_fee"].ToString();
                xe_segment.SetAttribute("risk_fee", value);
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["main_material"].ToString()))
                    number = Convert.ToDouble(dr[i]["main_material"]);
                xe_segment.SetAttribute("main_material", number.ToString());
                plan0.AppendChild(xe_segment);
            }
            node.AppendChild(plan0);
        }

        //清单项下的工料机
        private void boqForPlanProfit(string boqId, XmlNode node, XmlDocument xmlDoc1)
        {
            // Writes the resource rows belonging to one BOQ item under a PlanProfit element,
            // matched by BOQ_ID as text.
            XmlNode plan0 = xmlDoc1.CreateElement("PlanProfit");
            DataRow[] dr = ds.Tables["PlanProfit"].Select("BOQ_ID='" + boqId + "'");
            string[] flags = new string[] { "is_estimate", "is_key", "is_provide" };
            for (int i = 0; i < dr.Length; i++)
            {
                XmlElement xe_plan = xmlDoc1.CreateElement("plan_profit");
                xe_plan.SetAttribute("kind", dr[i]["kind"].ToString());
                double number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["Consumption"].ToString()))
                    number = Convert.ToDouble(dr[i]["Consumption"]);
                // Consumption and MarketPrice are written through FourPlaces, and empty cells give
                // "0".
                xe_plan.SetAttribute("consumption", FourPlaces(number));
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["MarketPrice"].ToString()))
                    number = Convert.ToDouble(dr[i]["MarketPrice"]);
                xe_plan.SetAttribute("market_price", FourPlaces(number));
                // Each flag is lowercased. A boolean cell prints as "True" or "False" and becomes
                // "true" or "false", while an empty cell gives "1".
                for (int j = 0; j < flags.Length; j++)
                {
                    string value = "1";
                    if (!string.IsNullOrEmpty(dr[i][flags[j]].ToString()))
                        value = dr[i][flags[j]].ToString();
                    xe_plan.SetAttribute(flags[j], value.ToLower());
                }
                plan0.AppendChild(xe_plan);
            }
            node.AppendChild(plan0);
        }

        //措施项下的定额
        private void boqForBidment(string measureId, XmlNode node, XmlDocument xmlDoc1)
        {
            XmlNode plan0 = xmlDoc1.CreateElement("BidMent");
            // The name here differs only in case from "BidMent" used by readTicket.
            // DataTableCollection falls back to a case-insensitive match when exactly one table
            // fits. measureId is unquoted, so MEASURE_ID is compared as a number.
            DataRow[] dr = ds.Tables["BIDMENT"].Select("MEASURE_ID=" + measureId);
            for (int i = 0; i < dr.Length; i++)
            {
                XmlElement xe_bidment = xmlDoc1.CreateElement("bidment");
                xe_bidment.SetAttribute("quota_code", dr[i]["QuotaCode"].ToString());
                xe_bidment.SetAttribute("name", dr[i]["name"].ToString());
                xe_bidment.SetAttribute("unit", dr[i]["unit"].ToString());
                double number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["quantity"].ToString()))
                    number = Convert.ToDouble(dr[i]["quantity"]);
                // quantity, total and the labor, machine and manage fees use FourPlaces; price and
                // main_material use plain ToString.
                xe_bidment.SetAttribute("quantity", FourPlaces(number));
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["price"].ToString()))
                    number = Convert.ToDouble(dr[i]["price"]);
                xe_bidment.SetAttribute("price", number.ToString());
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["total"].ToString()))
                    number = Convert.ToDouble(dr[i]["total"]);
                xe_bidment.SetAttribute("total", FourPlaces(number));
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["labor_fee"].ToString()))
                    number = Convert.ToDouble(dr[i]["labor_fee"]);
                xe_bidment.SetAttribute("labor_fee", FourPlaces(number));
                // material_fee, profit_fee and risk_fee are copied raw and fall back to "1".
                string value = "1";
                if (!string.IsNullOrEmpty(dr[i]["material_fee"].ToString()))
                    value = dr[i]["material_fee"].ToString();
                xe_bidment.SetAttribute("material_fee", value);
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["machine_fee"].ToString()))
                    number = Convert.ToDouble(dr[i]["machine_fee"]);
                xe_bidment.SetAttribute("machine_fee", FourPlaces(number));
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["manage_fee"].ToString()))
                    number = Convert.ToDouble(dr[i]["manage_fee"]);
                xe_bidment.SetAttribute("manage_fee", FourPlaces(number));
                value = "1";
                if (!string.IsNullOrEmpty(dr[i]["profit_fee"].ToString()))
                    value = dr[i]["profit_fee"].ToString();
                xe_bidment.SetAttribute("profit_fee", value);
                value = "1";
                if (!string.IsNullOrEmpty(dr[i]["risk_fee"].ToString()))
                    value = dr[i]["risk_fee"].ToString();
                xe_bidment.SetAttribute("risk_fee", value);
                number = 0d;
                if (!string.IsNullOrEmpty(dr[i]["main_material"].ToString()))
                    number = Convert.ToDouble(dr[i]["main_material"]);
                xe_bidment.SetAttribute("main_material", number.ToString());
                plan0.AppendChild(xe_bidment);
            }
            node.AppendChild(plan0);
        }

        //措施项下的工料机
        private void boqForDuty(string measureId, XmlNode node, XmlDocument xmlDoc1)
        {
            // Writes the resource rows for one measure item, matched by an unquoted numeric
            // MEASURE_ID.
            XmlNode plan0 = xmlDoc1.CreateElement("Duty");
            DataRow[] dr = ds.Tables["Duty"].Select("MEASURE_ID = " + measureId);
            string[] flags = new string[] { "is_estimate", "is_key", "is_provide" };
            for (int i = 0; i < dr.Length; i++)
            {
                XmlElement xe_duty = xmlDoc1.CreateElement("duty");
                xe_duty.SetAttribute("kind", dr[i]["kind"].ToString());
                // Unlike boqForPlanProfit, consumption and market price are copied raw with a "1"
                // fallback, not formatted through FourPlaces.
                string value = "1";
                if (!string.IsNullOrEmpty(dr[i]["Consumption"].ToString()))
                    value = dr[i]["Consumption"].ToString();
                xe_duty.SetAttribute("consumption", value);
                value = "1";
                if (!string.IsNullOrEmpty(dr[i]["MarketPrice"].ToString()))
                    value = dr[i]["MarketPrice"].ToString();
                xe_duty.SetAttribute("market_price", value);
                for (int j = 0; j < flags.Length; j++)
                {
                    value = "1";
                    if (!string.IsNullOrEmpty(dr[i][flags[j]].ToString()))
                        value = dr[i][flags[j]].ToString();
                    // Lowercasing turns a boolean cell's "True" into "true"; an empty cell gives
                    // "1".
                    xe_duty.SetAttribute(flags[j], value.ToLower());
                }
                plan0.AppendChild(xe_duty);
            }
            node.AppendChild(plan0);
        }
    }
}
