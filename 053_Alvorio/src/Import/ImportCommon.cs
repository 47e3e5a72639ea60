/*
 * Turns XML records into DataTable rows or an XML row list for import. Callers give two
 * dictionaries: static fields map a column to a fixed value, and query fields map a column to a
 * path. GetFields merges their keys, GetTableSchema builds an empty table and marks the columns
 * that get DBNull when empty, and each XML node is cloned and passed to GetVals_Into_DataTable or
 * GetVals_Into_XML. These resolve paths through GetXmlValues and GetAttributeValue, and may
 * translate one field through the flag dictionaries that InitFlag fills for later calls.
 * InsertBtMxToDataTable walks a node tree into per-relation tables, and NormalToRow fills rows
 * from extracted data.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace Alvorio.Import
{
    /// <summary>
    /// Holds the log, a DataCommon helper and the four flag dictionaries. Its row-building methods
    /// read those dictionaries on every call, so translation depends on whether InitFlag or a
    /// caller has filled them.
    /// </summary>
    internal class ImportCommon
    {
        /// <summary>
        /// Shared with dataFun in the constructor. The catch blocks write a label and the exception
        /// here before rethrowing.
        /// </summary>
        private ClassLog Log;
        /// <summary>
        /// Each of these four maps an outer value found in the data to the inner value stored
        /// instead. They stay null until InitFlag finds the matching section or a caller assigns
        /// them, and a null map lets values pass through unchanged. flagType 1 to 4 picks which one
        /// is consulted.
        /// </summary>
        public Dictionary<string, string> DicDwgzFlag = null;
        public Dictionary<string, string> DicGfsjFlag = null;
        public Dictionary<string, string> DicZjcsFlag = null;
        public Dictionary<string, string> DicQtxmFlag = null;

        /// <summary>
        /// Used only by the NormalToRow overload that reads QingBiaoData, to look up a value by
        /// key.
        /// </summary>
        DataCommon dataFun;

        /// <summary>
        /// The instance and its DataCommon helper write to the same log, so errors from either end
        /// up together.
        /// </summary>
        public ImportCommon(ClassLog log)
        {
            this.Log = log;

            dataFun = new DataCommon();
            this.dataFun.Log = log;
        }

        #region 单表导入

        /// <summary>
        /// 单表导入，复制DataTable用
        /// </summary>
        /// <param name="db"></param>
        /// <param name="nov"></param>
        /// <param name="dicStaticFields"></param>
        /// <param name="dicQueryFields"></param>
        /// <param name="insertTableName"></param>
        /// <param name="flagType"></param>
        /// <param name="flagFieldName"></param>
        /// <returns></returns>
        public DataTable GetSigleTable(DBHelper db, XPathNodeIterator nov, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, string insertTableName, int flagType = 0, string flagFieldName = "")
        {
            // Derives the column list from both dictionaries, static keys first, and delegates to
            // the overload that takes it, so callers that already hold the list can skip this
            // step.
            string[] fields = this.GetFields(dicStaticFields, dicQueryFields);
            return this.GetSigleTable(db, nov, dicStaticFields, dicQueryFields, insertTableName, fields, flagType, flagFieldName);
        }

        /// <summary>
        /// 单表导入，复制DataTable用
        /// </summary>
        /// <param name="db"></param>
        /// <param name="nov"></param>
        /// <param name="dicStaticFields"></param>
        /// <param name="dicQueryFields"></param>
        /// <param name="insertTableName"></param>
        /// <param name="fields"></param>
        /// <param name="flagType"></param>
        /// <param name="flagFieldName"></param>
        /// <returns></returns>
        public DataTable GetSigleTable(DBHelper db, XPathNodeIterator nov, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, string insertTableName, string[] fields, int flagType = 0, string flagFieldName = "")
        {
            // Filled by GetTableSchema with true for columns whose empty values must become
            // DBNull.
            Dictionary<string, bool> dicNumField;
            var dt = this.GetTableSchema(db, fields, insertTableName, out dicNumField);//表结构
            // Each node is cloned because GetXmlValues moves the navigator toward the root while
            // resolving '../' paths, and the clone leaves the iterator's own position intact. Rows
            // are appended in iteration order, and an empty iterator yields a table with columns
            // but no rows.
            while (nov.MoveNext())
            {
                this.GetVals_Into_DataTable(dt, dicStaticFields, dicQueryFields, dicNumField, nov.Current.Clone(), flagType, flagFieldName);
            }
            return dt;
        }

        /// <summary>
        /// 单表导入，复制DataTable用
        /// </summary>
        /// <param name="db"></param>
        /// <param name="rootXMLName"></param>
        /// <param name="nov"></param>
        /// <param name="dicStaticFields"></param>
        /// <param name="dicQueryFields"></param>
        /// <param name="flagType"></param>
        /// <param name="flagFieldName"></param>
        /// <returns></returns>
        public string GetSigleXML(DBHelper db, string rootXMLName, XPathNodeIterator nov, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, int flagType = 0, string flagFieldName = "")
        {
            //创建XmlWriter准备工作
            XmlWriterSettings setting = new XmlWriterSettings();
            // The result is a bare fragment: one root element holding a Row element per node, with
            // no XML declaration.
            setting.OmitXmlDeclaration = true;
            // The Oracle provider gets the system default encoding, and every other provider gets
            // UTF-8.
            if (db.providerType == DbProviderType.Oracle)
                setting.Encoding = Encoding.Default;
            else
                setting.Encoding = Encoding.UTF8;
            StringBuilder strXml = new StringBuilder();
            XmlWriter xw = XmlWriter.Create(strXml, setting);
            xw.WriteStartElement(rootXMLName);
            while (nov.MoveNext())
            {
                // Cloned for the same reason as in GetSigleTable: resolving '../' paths moves the
                // navigator it is given.
                this.GetVals_Into_XML(xw, dicStaticFields, dicQueryFields, nov.Current.Clone(), flagType, flagFieldName);
            }
            // The root element must be closed and the writer flushed and closed before the
            // StringBuilder is read, otherwise buffered output can be missing from the returned
            // string.
            xw.WriteEndElement();
            xw.Flush();
            xw.Close();
            return strXml.ToString();
        }

        /// <summary>
        /// 单表导入，执行导入用
        /// </summary>
        /// <param name="db"></param>
        /// <param name="nov"></param>
        /// <param name="dicStaticFields"></param>
        /// <param name="dicQueryFields"></param>
        /// <param name="insertTableName"></param>
        /// <param name="flagType"></param>
        /// <param name="flagFieldName"></param>
        public void ImportSigleTable(DBHelper db, XPathNodeIterator nov, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, string insertTableName, int flagType = 0, string flagFieldName = "")
        {
            // Builds the same table as GetSigleTable and hands it to db.ExecDBSaveTable in one
            // call. If building any row throws, ExecDBSaveTable is never reached.
            string[] fields = this.GetFields(dicStaticFields, dicQueryFields);
            var dt = this.GetSigleTable(db, nov, dicStaticFields, dicQueryFields, insertTableName, fields, flagType, flagFieldName);
            db.ExecDBSaveTable(dt);
        }


        /// <summary>
        /// Returns the static-field keys followed by the query-field keys, each trimmed, so the
        /// array order is also the SELECT column order in GetTableSchema. A key present in both
        /// dictionaries appears twice, and that name is rejected once the schema dictionary or the
        /// DataTable receives it again. A null dictionary throws, and the exception is logged and
        /// rethrown.
        /// </summary>
        public string[] GetFields(Dictionary<string, string> dicStatciFields, Dictionary<string, string> dicQueryFields)
        {
            try
            {
                // Sized to the sum of both counts. The two loops fill it through the shared index
                // i.
                string[] fields = new string[dicStatciFields.Count + dicQueryFields.Count];
                int i = 0;
                foreach (var key in dicStatciFields.Keys)
                {
                    fields[i] = key.Trim();
                    i++;
                }
                foreach (var key in dicQueryFields.Keys)
                {
                    fields[i] = key.Trim();
                    i++;
                }
                return fields;
            }
            catch (Exception ex)
            {
                Log.WriteLog("GetFields异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获得表架构，并返回每个字段是否是数字
        /// </summary>
        /// <param name="db"></param>
        /// <param name="fields"></param>
        /// <param name="tableName"></param>
        /// <param name="dicNumField"></param>
        /// <returns></returns>
        public DataTable GetTableSchema(DBHelper db, string[] fields, string tableName, out Dictionary<string, bool> dicNumField)
        {
            // One entry per field, keyed by the trimmed name. GetVals_Into_DataTable looks keys up
            // here to choose between DBNull and the raw string.
            dicNumField = new Dictionary<string, bool>();
            //获得插入表架构
            if (tableName.ToLower() == "dual")
            {
                try
                {
                    // For the pseudo-table dual no query is run. Each field becomes an untyped
                    // string column marked non-numeric, so empty values stay empty strings.
                    DataTable dt_new = new DataTable();
                    foreach (string field in fields)
                    {
                        string name = field.Trim();
                        dt_new.Columns.Add(name);
                        // Add throws on a repeated name, and the catch logs the exception and
                        // rethrows it.
                        dicNumField.Add(name, false);
                    }
                    dt_new.TableName = tableName;
                    return dt_new;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("GetTableSchema_dual异常：");
                    Log.WriteLog(ex);
                    throw ex;
                }
            }
            else
            {
                try
                {
                    // The condition 1=2 selects no rows, so only the column set and the .NET
                    // column types come back. The fields go into the statement text as given.
                    var dt = db.ExecuteDataTable("select " + string.Join(",", fields) + " from " + tableName + " where 1=2");
                    foreach (var fd in fields)
                    {
                        var fdName = fd.Trim();
                        // Decimal, Int32, Double, Single, Int64, Int16, DateTime and Boolean
                        // count here, so an empty value becomes DBNull for them. Other types are
                        // treated as text.
                        var colType = dt.Columns[fdName].DataType;
                        if (colType == typeof(decimal) ||
                            colType == typeof(int) ||
                            colType == typeof(double) ||
                            colType == typeof(float) ||
                            colType == typeof(long) ||
                            colType == typeof(short) ||
                            colType == typeof(DateTime) ||
                            colType == typeof(bool)
                            )
                        {
                            dicNumField.Add(fdName, true);
                        }
                        else
                        {
                            dicNumField.Add(fdName, false);
                        }
                    }
                    dt.TableName = tableName;
                    return dt;
                }
                catch (DbException ex)
                {
                    // Only database errors are logged here. Other exceptions, such as a field
                    // absent from the result or a repeated field name, leave the method without a
                    // log entry.
                    Log.WriteLog("GetTableSchema异常：" + ex.Message);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 获得表架构，并返回每个字段是否是数字
        /// </summary>
        /// <param name="db"></param>
        /// <param name="dicStaticFields"></param>
        /// <param name="dicQueryFields"></param>
        /// <param name="insertTableName"></param>
        /// <param name="dicNumField"></param>
        /// <returns></returns>
        public DataTable GetTableSchema(DBHelper db, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, string insertTableName, out Dictionary<string, bool> dicNumField)
        {
            // Computes the field list in the same order GetFields gives elsewhere, so these
            // columns line up with the rows built later from the same dictionaries.
            string[] fields = this.GetFields(dicStaticFields, dicQueryFields);
            return this.GetTableSchema(db, fields, insertTableName, out dicNumField);
        }

        #endregion

        #region 通用导入

        /// <summary>
        /// DataTable
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dicStaticFields"></param>
        /// <param name="dicQueryFields"></param>
        /// <param name="nov"></param>
        /// <param name="flagType">0不用替换，1代表单位性质，2国房数据代码，3征教程度，4其它项目登记情况  </param>
        /// <param name="flagFieldName">扩展登记资料字段名称</param>
        public void GetVals_Into_DataTable(DataTable dt, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, Dictionary<string, bool> dicNumField, XPathNavigator nov, int flagType = 0, string flagFieldName = "")
        {
            // Builds one row from one XML node, setting static fields first and then resolved
            // query fields. Example: with flagType 2, flagFieldName "Code" and DicGfsjFlag holding
            // "01" mapped to "A", a node whose Code resolves to "01" stores "A", while "02" is
            // stored unchanged.
            try
            {
                Dictionary<string, string> dicXmlValues = this.GetXmlValues(dicQueryFields, nov);
                // NewRow gives a row with the table's columns. Assigning a key that is not a
                // column throws, which aborts this row.
                DataRow dr = dt.NewRow();
                foreach (KeyValuePair<string, string> q in dicStaticFields)
                {
                    // A RowGuid static field with no value gets a fresh GUID string for every row.
                    // A non-empty value falls through to the rules below.
                    if (q.Key.Trim() == "RowGuid" && string.IsNullOrEmpty(q.Value))
                    {
                        dr[q.Key.Trim()] = Guid.NewGuid().ToString();
                    }
                    else if (dicNumField != null && dicNumField.ContainsKey(q.Key) && dicNumField[q.Key] == true && string.IsNullOrEmpty(q.Value))
                    {
                        // Empty values for number, date or boolean columns become DBNull, since
                        // those column types reject an empty string.
                        dr[q.Key.Trim()] = DBNull.Value;
                    }
                    else if (q.Value.StartsWith("'") && q.Value.EndsWith("'"))
                    {
                        // A value wrapped in single quotes is stored without them. Trim removes
                        // every leading and trailing quote, so "'abc'" and "''abc''" both give
                        // abc.
                        dr[q.Key.Trim()] = q.Value.Trim('\'');
                    }
                    else
                    {
                        // Any other static value is stored as written, including an empty string
                        // for a text column.
                        dr[q.Key.Trim()] = q.Value;
                    }
                }
                // Query values were already resolved by GetXmlValues, so only the DBNull handling
                // and flag translation remain.
                foreach (KeyValuePair<string, string> q in dicXmlValues)
                {
                    if (dicNumField != null && dicNumField.ContainsKey(q.Key) && dicNumField[q.Key] == true && string.IsNullOrEmpty(q.Value))
                    {
                        dr[q.Key.Trim()] = DBNull.Value;
                    }
                    else if (string.IsNullOrEmpty(flagFieldName) || q.Key.Trim() != flagFieldName.Trim())
                    {
                        // Fields other than flagFieldName, or every field when no flag field is
                        // given, are stored unchanged.
                        dr[q.Key.Trim()] = q.Value;
                    }
                    else
                    {
                        // Only the flag field reaches this switch. flagType chooses the
                        // dictionary; a value missing from it, a null dictionary, or a flagType
                        // outside 1 to 4 stores the value unchanged.
                        switch (flagType)
                        {
                            case 1:
                                if (DicDwgzFlag != null && DicDwgzFlag.ContainsKey(q.Value))
                                {
                                    dr[q.Key.Trim()] = DicDwgzFlag[q.Value];
                                }
                                else
                                {
                                    dr[q.Key.Trim()] = q.Value;
                                }
                                break;
                            case 2:
                                if (DicGfsjFlag != null && DicGfsjFlag.ContainsKey(q.Value))
                                {
                                    dr[q.Key.Trim()] = DicGfsjFlag[q.Value];
                                }
                                else
                                {
                                    dr[q.Key.Trim()] = q.Value;
                                }
                                break;
                            case 3:
                                if (DicZjcsFlag != null && DicZjcsFlag.ContainsKey(q.Value))
                                {
                                    dr[q.Key.Trim()] = DicZjcsFlag[q.Value];
                                }
                                else
                                {
                                    dr[q.Key.Trim()] = q.Value;
                                }
                                break;
                            case 4:
                                if (DicQtxmFlag != null && DicQtxmFlag.ContainsKey(q.Value))
                                {
                                    dr[q.Key.Trim()] = DicQtxmFlag[q.Value];
                                }
                                else
                                {
                                    dr[q.Key.Trim()] = q.Value;
                                }
                                break;
                            default:
                                dr[q.Key.Trim()] = q.Value;
                                break;
                        }
                    }
                }
                // The row is added only after all columns succeed, so a failing node leaves no
                // partial row in the table.
                dt.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                // Unlike the other catch blocks, this one rethrows without writing to the log.
                throw ex;
            }
        }

        /// <summary>
        /// XML
        /// </summary>
        /// <param name="xw"></param>
        /// <param name="dicStaticFields"></param>
        /// <param name="dicQueryFields"></param>
        /// <param name="nov"></param>
        /// <param name="flagType">0不用替换，1代表单位性质，2国房数据代码，3征教程度，4其它项目登记情况  </param>
        /// <param name="flagFieldName">扩展登记资料字段名称</param>
        public void GetVals_Into_XML(XmlWriter xw, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, XPathNavigator nov, int flagType = 0, string flagFieldName = "")
        {
            // Mirrors GetVals_Into_DataTable but writes a Row element whose attribute names are
            // the column names, so it needs no schema or numeric map.
            try
            {
                Dictionary<string, string> dicXmlValues = this.GetXmlValues(dicQueryFields, nov);
                xw.WriteStartElement("Row");
                foreach (KeyValuePair<string, string> q in dicStaticFields)
                {
                    // The RowGuid and quote rules match the DataTable path.
                    if (q.Key.Trim() == "RowGuid" && string.IsNullOrEmpty(q.Value))
                    {
                        xw.WriteAttributeString(q.Key.Trim(), Guid.NewGuid().ToString());
                    }
                    else if (q.Value.StartsWith("'") && q.Value.EndsWith("'"))
                    {
                        xw.WriteAttributeString(q.Key.Trim(), q.Value.Trim('\''));
                    }
                    else
                    {
                        xw.WriteAttributeString(q.Key.Trim(), q.Value);
                    }
                }
                // No DBNull step exists here, so an empty value becomes an empty attribute. Flag
                // translation follows the same switch as the DataTable path.
                foreach (KeyValuePair<string, string> q in dicXmlValues)
                {
                    if (string.IsNullOrEmpty(flagFieldName) || q.Key.Trim() != flagFieldName.Trim())
                    {
                        xw.WriteAttributeString(q.Key.Trim(), q.Value);
                    }
                    else
                    {
                        switch (flagType)
                        {
                            case 1:
                                if (DicDwgzFlag != null && DicDwgzFlag.ContainsKey(q.Value))
                                {
                                    xw.WriteAttributeString(q.Key.Trim(), DicDwgzFlag[q.Value]);
                                }
                                else
                                {
                                    xw.WriteAttributeString(q.Key.Trim(), q.Value);
                                }
                                break;
                            case 2:
                                if (DicGfsjFlag != null && DicGfsjFlag.ContainsKey(q.Value))
                                {
                                    xw.WriteAttributeString(q.Key.Trim(), DicGfsjFlag[q.Value]);
                                }
                                else
                                {
                                    xw.WriteAttributeString(q.Key.Trim(), q.Value);
                                }
                                break;
                            case 3:
                                if (DicZjcsFlag != null && DicZjcsFlag.ContainsKey(q.Value))
                                {
                                    xw.WriteAttributeString(q.Key.Trim(), DicZjcsFlag[q.Value]);
                                }
                                else
                                {
                                    xw.WriteAttributeString(q.Key.Trim(), q.Value);
                                }
                                break;
                            case 4:
                                if (DicQtxmFlag != null && DicQtxmFlag.ContainsKey(q.Value))
                                {
                                    xw.WriteAttributeString(q.Key.Trim(), DicQtxmFlag[q.Value]);
                                }
                                else
                                {
                                    xw.WriteAttributeString(q.Key.Trim(), q.Value);
                                }
                                break;
                            default:
                                xw.WriteAttributeString(q.Key.Trim(), q.Value);
                                break;
                        }
                    }
                }
                // Closes the Row element. The root element opened by GetSigleXML stays open for
                // the next node.
                xw.WriteEndElement();
            }
            catch (Exception ex)
            {
                Log.WriteLog("GetVals_Into_XML异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }
        private Dictionary<string, string> GetXmlValues(Dictionary<string, string> dicQueryFields, XPathNavigator nov)
        {
            try
            {
                // Paths still waiting to be read, keyed by column. An entry leaves once its value
                // is in dicData.
                Dictionary<string, string> dicFirst = new Dictionary<string, string>();//存放待解析的路径
                // Starts as a copy of the raw paths. Each entry is overwritten with its resolved
                // value.
                Dictionary<string, string> dicData = new Dictionary<string, string>();//存放解析结果
                foreach (var item in dicQueryFields)
                {
                    dicFirst[item.Key] = item.Value;//先都填单次
                    dicData[item.Key] = item.Value;//先都填单次
                }
                // The loop ends because each pass removes a key or strips at least one '../' from
                // its path. A path with n prefixes is read after n+1 passes.
                while (dicFirst.Count > 0)//还有需要判断的
                {
                    foreach (var item in dicQueryFields)
                    {
                        if (dicFirst.ContainsKey(item.Key))
                        {
                            string path = dicFirst[item.Key];
                            // A '+' joins several parts whose values are concatenated. All parts
                            // are read at the same level: one '../' is stripped from each part
                            // that has one, and the whole expression waits while any part still
                            // had a prefix. Example: "@A+../@B" becomes "@A+@B", and both parts
                            // are then read on the parent.
                            if (path.Contains("+"))
                            {
                                bool isConcat = true;
                                string[] splits = path.Split('+');
                                for (int i = 0; i < splits.Length; i++)
                                {
                                    if (splits[i].StartsWith("../"))
                                    {
                                        isConcat = false;
                                        splits[i] = splits[i].Substring(3);
                                    }
                                }
                                if (isConcat)
                                {
                                    StringBuilder sb = new StringBuilder();
                                    foreach (var split in splits)
                                    {
                                        // Parts are resolved one by one and appended in order. A
                                        // part with no prefix is copied as text, so "@Zone+-+@No"
                                        // with Zone 3 and No 12 yields "3-12".
                                        sb.Append(this.GetAttributeValue(nov, split));
                                    }
                                    dicData[item.Key] = sb.ToString();
                                    dicFirst.Remove(item.Key);
                                }
                                else
                                {
                                    // Stores the stripped parts back, so the next pass, one level
                                    // higher, sees them.
                                    dicFirst[item.Key] = string.Join("+", splits);
                                }
                            }
                            else
                            {
                                if (path.StartsWith("../"))
                                {
                                    dicFirst[item.Key] = path.Substring(3);
                                }
                                else
                                {
                                    // A path with no '+' and no remaining '../' is read at the
                                    // current level.
                                    dicData[item.Key] = this.GetAttributeValue(nov, path);
                                    dicFirst.Remove(item.Key);
                                }
                            }
                        }
                    }
                    // Moves up one level for the deferred paths. At the root, MoveToParent returns
                    // false and leaves nov in place, so those paths are then read at the root.
                    nov.MoveToParent();
                }
                return dicData;
            }
            catch (Exception ex)
            {
                Log.WriteLog("GetXmlValues异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// The first character selects the kind of read. '@' reads an attribute of the current
        /// node, '&amp;' reads a node's value or an attribute of a selected node, '$' concatenates
        /// an attribute over all descendants, and '*' reads an attribute of a selected node.
        /// Anything else is returned unchanged as a literal. A node that is not found or an absent
        /// attribute yields an empty string.
        /// </summary>
        private string GetAttributeValue(XPathNavigator nov, string path)
        {
            try
            {
                string strval = string.Empty;
                if (path.StartsWith("@"))
                {
                    strval = nov.GetAttribute(path.TrimStart('@'), "");
                }
                else if (path.StartsWith("&"))
                {
                    // '&path@name' splits at the last '@', so "&Owner/Info@Code" gives path
                    // "Owner/Info" and attribute Code. A trailing '/' before the '@' is dropped.
                    path = path.TrimStart('&');
                    string name = "";
                    if (path.Contains("@"))
                    {
                        name = path.Substring(path.LastIndexOf('@') + 1);
                        path = path.Substring(0, path.LastIndexOf('@')).TrimEnd('/');
                    }
                    // A bare '&' returns the current node's inner XML.
                    if (path == "" && name == "")
                    {
                        strval = nov.InnerXml;
                    }
                    else if (name == "")
                    {
                        var node = nov.SelectSingleNode(path);
                        if (node != null)
                        {
                            strval = node.Value;
                            // An element with no text value but with children falls back to its
                            // inner XML, so nested markup is kept as a string.
                            if (string.IsNullOrEmpty(strval) && node.HasChildren)
                            {
                                strval = node.InnerXml;
                            }
                        }
                    }
                    else
                    {
                        var node = nov.SelectSingleNode(path);
                        if (node != null)
                        {
                            // With both a path and a name, reads the attribute of the first node
                            // the path selects.
                            strval = node.GetAttribute(name, "");
                        }
                    }
                }
                else if (path.StartsWith("$"))
                {
                    // Unlike '&', the '$' and '*' forms split at the first '@', so "$Items@Area"
                    // gives path "Items" and attribute Area.
                    path = path.TrimStart('$');
                    string name = "";
                    if (path.Contains("@"))
                    {
                        name = path.Substring(path.IndexOf('@') + 1);
                        path = path.Substring(0, path.IndexOf('@')).TrimEnd('/');
                    }
                    XPathNavigator node = null;
                    if (path == "" && name == "")
                    {
                        // A bare '$' selects nothing and returns an empty string.
                        node = null;
                    }
                    else if (path == "")
                    {
                        // An empty path with a name applies the read to the current node itself.
                        node = nov;
                    }
                    else
                    {
                        node = nov.SelectSingleNode(path);
                    }
                    if (node != null)
                    {
                        // Passing false excludes the node itself. Each descendant's attribute is
                        // appended, and descendants without it add an empty string, so three items
                        // with Area 10, 20 and none give "1020".
                        foreach (XPathNavigator child in node.SelectDescendants(XPathNodeType.All, false))
                        {
                            strval += child.GetAttribute(name, "");
                        }
                    }
                }
                else if (path.StartsWith("*"))
                {
                    path = path.TrimStart('*');
                    string name = "";
                    if (path.Contains("@"))
                    {
                        name = path.Substring(path.IndexOf('@') + 1);
                        path = path.Substring(0, path.IndexOf('@')).TrimEnd('/');
                    }
                    XPathNavigator node = null;
                    if (path == "" && name == "")
                    {
                        node = null;
                    }
                    else if (path == "")
                    {
                        node = nov;
                    }
                    else
                    {
                        node = nov.SelectSingleNode(path);
                    }
                    if (node != null)
                    {
                        // '*' reads one attribute of the selected node, or of the current node
                        // when the path is empty, without descending.
                        strval = node.GetAttribute(name, "");
                    }
                }
                else
                {
                    // A path with no recognised prefix is a constant, returned as written.
                    strval = path;
                }
                return strval;
            }
            catch (Exception ex)
            {
                Log.WriteLog("GetAttributeValue异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }

        #region 预告抵押注销附记特殊关系同时导入到一张表中
        /// <summary>
        /// Walks the children of current depth-first. A child whose name matches a RelationShipNode
        /// becomes a row in that relation's DtSource, with PSjxh set to the parent's number and
        /// Sjxh to the relation's next counter value. A child with no match is descended into with
        /// the same parent number, so wrapper elements are passed through. Example: under a parent
        /// numbered 3, two matching children whose relation counter stands at 0 get Sjxh 1 and 2,
        /// each with PSjxh 3.
        /// </summary>
        public void InsertBtMxToDataTable(List<RelationShipNode> lstRelationShipNode, XPathNavigator current, int pSjxh, int flagType = 0, string flagFieldName = "")
        {
            try
            {
                // This moves current itself through the children, which is why every recursive
                // call and row read receives a clone.
                if (current.MoveToFirstChild())//切换到子节点
                {
                    do
                    {
                        RelationShipNode relation = null;
                        // The first relation whose NodeName equals the child's name wins, so a
                        // later relation with the same name is never used.
                        foreach (var item in lstRelationShipNode)
                        {
                            if (item.NodeName == current.Name)
                            {
                                relation = item;
                                break;
                            }
                        }
                        if (relation == null)
                        {
                            this.InsertBtMxToDataTable(lstRelationShipNode, current.Clone(), pSjxh, flagType, flagFieldName);
                        }
                        else
                        {
                            if (relation.DicStaticFields.ContainsKey("PSjxh"))
                            {
                                // The static dictionaries are edited in place before the row is
                                // built, so the row picks up these numbers, and the dictionaries
                                // keep them until the next match overwrites them. Keys are set
                                // only when the relation already declares them.
                                relation.DicStaticFields["PSjxh"] = pSjxh.ToString();
                            }
                            // The counter lives on the relation, so numbering continues across
                            // siblings, recursion levels and later calls rather than restarting
                            // per parent.
                            var Sjxh = ++relation.Sjxh;
                            if (relation.DicStaticFields.ContainsKey("Sjxh"))
                            {
                                relation.DicStaticFields["Sjxh"] = Sjxh.ToString();
                            }
                            this.GetVals_Into_DataTable(relation.DtSource, relation.DicStaticFields, relation.DicQueryFields, relation.DicNumField, current.Clone(), flagType, flagFieldName);//本节点存表
                            // Only relations marked IsMoveToChild have their own children
                            // searched, and those children take this row's Sjxh as their parent
                            // number.
                            if (relation.IsMoveToChild)
                            {
                                this.InsertBtMxToDataTable(lstRelationShipNode, current.Clone(), Sjxh, flagType, flagFieldName);//转入本节点子系列表
                            }
                        }
                    }
                    while (current.MoveToNext());//当有兄弟节点时
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("InsertBtMxToDataTable异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }
        #endregion

        #endregion

        #region 功能处理类

        /// <summary>
        /// Loads the embedded resource "&lt;xmlNamespace&gt;.ImportConfig.xml" from the assembly
        /// named xmlNamespace. It fills each flag dictionary whose section exists under the root
        /// Flag element; a missing section leaves that dictionary as it was. Any error is logged
        /// and rethrown.
        /// </summary>
        public void InitFlag(string xmlNamespace)
        {
            try
            {
                string xmlName = xmlNamespace + ".ImportConfig.xml";
                Assembly assembly = Assembly.Load(xmlNamespace);
                Stream stream = assembly.GetManifestResourceStream(xmlName);
                XmlDocument doc = new XmlDocument();
                doc.Load(stream);
                // Each section holds elements whose Outer attribute is the value seen in the
                // import data and whose Inner attribute is the value stored. The NodeType check
                // skips comments and text.
                XmlNode nodeDwhz = doc.SelectSingleNode("Flag/DwhzFlag");
                if (nodeDwhz != null)
                {
                    // A new dictionary replaces any earlier one, so calling InitFlag twice does
                    // not merge entries.
                    DicDwgzFlag = new Dictionary<string, string>();
                    foreach (XmlNode item in nodeDwhz.ChildNodes)
                    {
                        if (item.NodeType == XmlNodeType.Element)
                        {
                            XmlElement outter = item as XmlElement;
                            // Add throws on a repeated Outer value, which aborts InitFlag and
                            // leaves the remaining sections unread.
                            DicDwgzFlag.Add(outter.GetAttribute("Outer"), outter.GetAttribute("Inner"));
                        }
                    }
                }
                XmlNode nodeGfsj = doc.SelectSingleNode("Flag/GfsjFlag");
                if (nodeGfsj != null)
                {
                    DicGfsjFlag = new Dictionary<string, string>();
                    foreach (XmlNode item in nodeGfsj.ChildNodes)
                    {
                        if (item.NodeType == XmlNodeType.Element)
                        {
                            XmlElement outter = item as XmlElement;
                            DicGfsjFlag.Add(outter.GetAttribute("Outer"), outter.GetAttribute("Inner"));
                        }
                    }
                }
                XmlNode nodeZjcs = doc.SelectSingleNode("Flag/ZjcsFlag");
                if (nodeZjcs != null)
                {
                    DicZjcsFlag = new Dictionary<string, string>();
                    foreach (XmlNode item in nodeZjcs.ChildNodes)
                    {
                        if (item.NodeType == XmlNodeType.Element)
                        {
                            XmlElement outter = item as XmlElement;
                            DicZjcsFlag.Add(outter.GetAttribute("Outer"), outter.GetAttribute("Inner"));
                        }
                    }
                }
                XmlNode nodeQtxm = doc.SelectSingleNode("Flag/QtxmFlag");
                if (nodeQtxm != null)
                {
                    DicQtxmFlag = new Dictionary<string, string>();
                    foreach (XmlNode item in nodeQtxm.ChildNodes)
                    {
                        if (item.NodeType == XmlNodeType.Element)
                        {
                            XmlElement outter = item as XmlElement;
                            DicQtxmFlag.Add(outter.GetAttribute("Outer"), outter.GetAttribute("Inner"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("InitFlag异常");
                Log.WriteLog(ex);
                throw ex;
            }
        }
        #endregion



        /// <summary>
        /// Fills an existing row from values already extracted into dicData. Each query field's
        /// value is a key into dicData, not a path, and a missing or empty key leaves that column
        /// unassigned. Empty values for numeric columns become DBNull, as in
        /// GetVals_Into_DataTable.
        /// </summary>
        public void NormalToRow(Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, Dictionary<string, string> dicData, DataRow row, Dictionary<string, bool> dicNumField)
        {
            foreach (var item in dicStaticFields)
            {
                // Any RowGuid static field, matched case-insensitively, gets a new Guid object
                // whatever value it was given. GetVals_Into_DataTable differs here: it keeps a
                // non-empty value and stores a string.
                if ("RowGuid".Equals(item.Key, StringComparison.OrdinalIgnoreCase))
                {
                    row[item.Key] = Guid.NewGuid();
                }
                else if (string.IsNullOrEmpty(item.Value) && dicNumField.ContainsKey(item.Key) && dicNumField[item.Key])
                {
                    row[item.Key] = DBNull.Value;
                }
                else
                {
                    row[item.Key] = item.Value;
                }
            }
            foreach (var item in dicQueryFields)
            {
                if (!string.IsNullOrEmpty(item.Value) && dicData.ContainsKey(item.Value))
                {
                    var temp = dicData[item.Value];
                    if (string.IsNullOrEmpty(temp) && dicNumField.ContainsKey(item.Key) && dicNumField[item.Key])
                    {
                        row[item.Key] = DBNull.Value;
                    }
                    else
                    {
                        row[item.Key] = temp;
                    }
                }
            }
        }
        /// <summary>
        /// Works like the dictionary overload, except that each query value is a key that
        /// dataFun.GetKeyString resolves against data.
        /// </summary>
        public void NormalToRow(Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, QingBiaoData data, DataRow row, Dictionary<string, bool> dicNumField)
        {
            foreach (var item in dicStaticFields)
            {
                if ("RowGuid".Equals(item.Key, StringComparison.OrdinalIgnoreCase))
                {
                    row[item.Key] = Guid.NewGuid();
                }
                else if (string.IsNullOrEmpty(item.Value) && dicNumField.ContainsKey(item.Key) && dicNumField[item.Key])
                {
                    row[item.Key] = DBNull.Value;
                }
                else
                {
                    row[item.Key] = item.Value;
                }
            }
            foreach (var item in dicQueryFields)
            {
                // When data is null no query column is written, so only the static fields are set.
                if (data != null)
                {
                    var temp = this.dataFun.GetKeyString(data, item.Value);
                    if (string.IsNullOrEmpty(temp) && dicNumField.ContainsKey(item.Key) && dicNumField[item.Key])
                    {
                        row[item.Key] = DBNull.Value;
                    }
                    else
                    {
                        row[item.Key] = temp;
                    }
                }
            }
        }

        #region 导入时间测试相关
        /// <summary>
        /// 获得开始Tick
        /// </summary>
        /// <returns></returns>
        public long GetStartTick()
        {
            // DateTime.Now ticks count 100-nanosecond units. GetSpanSecond later subtracts this
            // value.
            return DateTime.Now.Ticks;
        }
        /// <summary>
        /// 获得时间差值（秒数）
        /// </summary>
        /// <param name="startTick"></param>
        /// <returns></returns>
        public string GetSpanSecond(long startTick)
        {
            var endTick = DateTime.Now.Ticks;
            var spanTick = endTick - startTick;
            // Dividing ticks by 10,000 gives milliseconds, and dividing by 1,000 more gives
            // seconds, so 25,000,000 ticks become 2.5. The double is returned as a string in the
            // current culture's number format.
            var spanSecond = spanTick / 10000.0 / 1000;
            return spanSecond.ToString();
        }
        #endregion

    }
}
