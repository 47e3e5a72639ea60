/*
 * Turns XML data into database rows or a flat XML string, driven by two maps per target: static
 * fields hold fixed text, and query fields hold path expressions that are resolved against each
 * XML node. GetSigleTable and ImportSigleTable get an empty typed table from GetTableSchema, then
 * pass a clone of each iterated node to GetVals_Into_DataTable. That method resolves query paths
 * through GetXmlValues and GetAttributeValue; GetSigleXML runs the same resolution into Row
 * elements. InsertBtMxToDataTable walks nested elements recursively and links parent and child
 * rows through the Sjxh counters kept on RelationShipNode entries. Code-mapping dictionaries
 * loaded by InitFlag can rewrite one chosen field, the NormalToRow overloads fill a caller's row
 * from other sources, and two tick helpers time work.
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
    /// 导入公共方法类，包含生成单表Datatable，单表Xml方法
    /// </summary>
    class ImportCommon
    {
        /// <summary>
        /// Shared log; the constructor hands it to dataFun as well, and most catch blocks below
        /// write the exception here before rethrowing it.
        /// </summary>
        private ClassLog Log;
        /// <summary>
        /// Helper used only by the two NormalToRow overloads, for Str2Decimal and GetKeyString.
        /// </summary>
        private DataCommon dataFun;
        /// <summary>
        /// Maps an outer code to an inner code and is filled by InitFlag from the DwhzFlag section;
        /// while it is null, fields of that flag type keep their source value unchanged.
        /// </summary>
        public Dictionary<string, string> DicDwgzFlag;
        /// <summary>
        /// Filled by InitFlag from the GfsjFlag section and used for the 改革时间 flag type; while
        /// null, no mapping is applied.
        /// </summary>
        public Dictionary<string, string> DicGfsjFlag;
        /// <summary>
        /// Filled by InitFlag from the ZjcsFlag section and used for the 资金测算 flag type; while
        /// null, no mapping is applied.
        /// </summary>
        public Dictionary<string, string> DicZjcsFlag;
        /// <summary>
        /// Filled by InitFlag from the QtxmFlag section and used for the 其他项目 flag type; while
        /// null, no mapping is applied.
        /// </summary>
        public Dictionary<string, string> DicQtxmFlag;

        /// <summary>
        /// The flag dictionaries stay null here, so InitFlag has to run before
        /// GetVals_Into_DataTable or GetVals_Into_XML for any code mapping to take effect.
        /// </summary>
        public ImportCommon(ClassLog log)
        {
            this.Log = log;
            this.dataFun = new DataCommon();
            this.dataFun.Log = log;
        }

        /// <summary>
        /// 得到一张表数据的数据集
        /// </summary>
        /// <param name="db">数据操作对象</param>
        /// <param name="nov">符合XPath时间节点发布分类的数据集</param>
        /// <param name="dicStaticFields">静态字段数据体</param>
        /// <param name="dicQueryFields">查询字段数据体</param>
        /// <param name="insertTableName">插入目标表名</param>
        /// <param name="flagType">转换标志类型0-无类型，1-单位性质类型，2-改革事件类型，3-资金测算类型</param>
        /// <param name="flagFieldName">需要修正类型字段的名称</param>
        /// <returns>插入目标表的缓存表DataTable</returns>
        public DataTable GetSigleTable(DBHelper db, XPathNodeIterator nov, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, string insertTableName, int flagType = 0, string flagFieldName = "")
        {
            // The column list is the static keys followed by the query keys, each trimmed, so the
            // schema query and the table columns follow that order.
            string[] fields = GetFields(dicStaticFields, dicQueryFields);
            return GetSigleTable(db, nov, dicStaticFields, dicQueryFields, insertTableName, fields, flagType, flagFieldName);
        }

        /// <summary>
        /// 得到一张表数据的数据集
        /// </summary>
        /// <param name="db">数据操作对象</param>
        /// <param name="nov">符合XPath时间节点发布分类的数据集</param>
        /// <param name="dicStaticFields">静态字段数据体</param>
        /// <param name="dicQueryFields">查询字段数据体</param>
        /// <param name="insertTableName">插入目标表名,不支持表名带架构名</param>
        /// <param name="fields">需要的字段集合，字段存在来源表中，且需要转换需要另作处理</param>
        /// <param name="flagType">转换标志类型0-无类型，1-单位性质类型，2-改革事件类型，3-资金测算类型</param>
        /// <param name="flagFieldName">需要修正类型字段的名称</param>
        /// <returns>插入目标表的缓存表DataTable</returns>
        public DataTable GetSigleTable(DBHelper db, XPathNodeIterator nov, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, string insertTableName, string[] fields, int flagType = 0, string flagFieldName = "")
        {
            Dictionary<string, bool> dicnf;
            // Returns an empty table with the target's column types, plus dicnf, which marks the
            // columns where an empty value must become DBNull; both are reused for every row.
            DataTable dtSchema = this.GetTableSchema(db, fields, insertTableName, out dicnf);

            while (nov.MoveNext())
            {
                // The node is cloned because GetXmlValues climbs with MoveToParent on the
                // navigator it receives, and passing Current itself would move the iterator's own
                // position. Each node adds exactly one row; an empty iterator returns the empty
                // schema table.
                GetVals_Into_DataTable(dtSchema, dicStaticFields, dicQueryFields, dicnf, nov.Current.Clone(), flagType, flagFieldName);
            }

            return dtSchema;
        }

        /// <summary>
        /// 得到单表的XML字符串
        /// </summary>
        /// <param name="rootXMLName">XML根节点名</param>
        /// <param name="nov">符合XPath时间节点发布分类的数据集</param>
        /// <param name="dicStaticFields">静态字段数据体</param>
        /// <param name="dicQueryFields">查询字段数据体</param>
        /// <param name="flagType">转换标志类型0-无类型，1-单位性质类型，2-改革事件类型，3-资金测算类型</param>
        /// <param name="flagFieldName">需要修正类型字段的名称</param>
        /// <returns>Xml格式字符串</returns>
        public string GetSigleXML(DBHelper db, string rootXMLName, XPathNodeIterator nov, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, int flagType = 0, string flagFieldName = "")
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Leaving out the declaration makes the string start directly with the root element.
            settings.OmitXmlDeclaration = true;

            // Oracle providers get the platform default encoding; every other provider gets UTF-8.
            if (DbProviderType.Oracle == db.providerType)
            {
                settings.Encoding = Encoding.Default;
            }
            else
            {
                settings.Encoding = Encoding.UTF8;
            }

            // The writer targets a StringBuilder, so the result is returned as a string rather
            // than written to a file or stream.
            StringBuilder sb = new StringBuilder();
            XmlWriter xw = XmlWriter.Create(sb, settings);

            // All Row elements sit under one root; with an empty iterator the result is the root
            // element alone, for example <Root />.
            xw.WriteStartElement(rootXMLName);
            while (nov.MoveNext())
            {
                // Cloned for the same reason as in GetSigleTable: value lookup moves the navigator
                // toward the root.
                GetVals_Into_XML(xw, dicStaticFields, dicQueryFields, nov.Current.Clone(), flagType, flagFieldName);
            }
            xw.WriteEndElement();
            // Flushing and closing before ToString pushes the closing root tag and any buffered
            // text into the StringBuilder; reading it earlier could return incomplete XML.
            xw.Flush();
            xw.Close();
            return sb.ToString();
        }

        /// <summary>
        /// 导入单表
        /// </summary>
        /// <param name="db">数据操作对象</param>
        /// <param name="nov">符合XPath时间节点发布分类的数据集</param>
        /// <param name="dicStaticFields">静态字段数据体</param>
        /// <param name="dicQueryFields">查询字段数据体</param>
        /// <param name="insertTableName">插入目标表名，不支持表名带架构名</param>
        /// <param name="flagType">转换标志类型0-无类型，1-单位性质类型，2-改革事件类型，3-资金测算类型</param>
        /// <param name="flagFieldName">需要修正类型字段的名称</param>
        public void ImportSigleTable(DBHelper db, XPathNodeIterator nov, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, string insertTableName, int flagType = 0, string flagFieldName = "")
        {
            string[] fields = GetFields(dicStaticFields, dicQueryFields);
            // The table carries insertTableName as its TableName, set by GetTableSchema, and all
            // its rows are handed to ExecDBSaveTable in one call.
            DataTable dtSigle = GetSigleTable(db, nov, dicStaticFields, dicQueryFields, insertTableName, fields, flagType, flagFieldName);
            db.ExecDBSaveTable(dtSigle);
        }

        /// <summary>
        /// 获得DataTable需要的字段集合
        /// </summary>        
        /// <param name="dicStatciFields">静态字段数据体</param>
        /// <param name="dicQueryFields">查询字段数据体</param>
        /// <returns>字段数组</returns>
        public string[] GetFields(Dictionary<string, string> dicStatciFields, Dictionary<string, string> dicQueryFields)
        {
            try
            {
                // The array is sized to both counts, so a key present in both dictionaries is
                // listed twice, and GetTableSchema then fails when it adds that name to its column
                // map a second time.
                string[] fields = new string[dicStatciFields.Count + dicQueryFields.Count];
                int num = 0;
                foreach (string col in dicStatciFields.Keys)
                {
                    // Keys are trimmed only in the returned array; the dictionaries keep their
                    // original keys.
                    fields[num] = col.Trim();
                    num++;
                }
                foreach (string col in dicQueryFields.Keys)
                {
                    fields[num] = col.Trim();
                    num++;
                }
                return fields;
            }
            catch (Exception ex)
            {
                // A null dictionary ends up here as a NullReferenceException, which is logged and
                // rethrown.
                Log.WriteLog("GetFields异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 得到指定表Schema的Datatable对象
        /// </summary>
        /// <param name="db">数据操作对象</param>
        /// <param name="tableName">需要得到Schema的表名</param>
        /// <param name="dicNumField">记录Schema中哪些列是数字类型，true-数字类型，false-字符串类型</param>
        /// <returns>制定表的Schema</returns>
        public DataTable GetTableSchema(DBHelper db, string[] fields, string tableName, out Dictionary<string, bool> dicNumField)
        {
            dicNumField = new Dictionary<string, bool>();
            DataTable schema;
            // The name dual, in any letter case, needs no database: every field becomes a plain
            // string column marked as non-numeric, so empty values stay empty strings instead of
            // DBNull.
            if (tableName.ToLower() == "dual")
            {
                try
                {
                    schema = new DataTable();
                    foreach (string col in fields)
                    {
                        string tempcol = col.Trim();
                        schema.Columns.Add(tempcol);
                        // Add throws on a repeated field name; the catch logs that and rethrows.
                        dicNumField.Add(tempcol, false);
                    }
                    schema.TableName = tableName;
                    return schema;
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
                    // where 1=2 is never true, so the query returns column metadata but no rows.
                    // For fields Sjxh and Mc and table T, the text is select Sjxh,Mc from T where
                    // 1=2.
                    string sqlschema = "select " + string.Join(",", fields) + " from " + tableName + " where 1=2";
                    schema = db.ExecuteDataTable(sqlschema, null, System.Data.CommandType.Text);
                    foreach (string col in fields)
                    {
                        // The column is looked up by the trimmed name; a field missing from the
                        // result set gives a null column, and reading its DataType throws.
                        string tempcol = col.Trim();
                        // Decimal, Int32, Double, Single, Int64, Int16, DateTime and Boolean are
                        // marked true, so an empty value for them is stored as DBNull. Other types
                        // are marked false.
                        System.Type colType = schema.Columns[tempcol].DataType;
                        if (colType == typeof(decimal) || colType == typeof(int) || colType == typeof(double) || colType == typeof(float)
                            || colType == typeof(long) || colType == typeof(short) || colType == typeof(System.DateTime) || colType == typeof(bool))
                        {
                            dicNumField.Add(tempcol, true);
                        }
                        else
                        {
                            dicNumField.Add(tempcol, false);
                        }
                    }
                    // Both branches set the same name, so callers always get a table labelled with
                    // its target.
                    schema.TableName = tableName;
                    return schema;
                }
                catch (Exception ex)
                {
                    // Unlike the other handlers, this one logs only the message text, not the
                    // whole exception.
                    Log.WriteLog("GetTableSchema异常：" + ex.Message);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 得到指定表Schema的DataTable对象
        /// </summary>
        /// <param name="db">数据操作对象，用于执行查询表结构语句</param>
        /// <param name="dicStaticFields">静态字段数据体，需要做分割</param>
        /// <param name="dicQueryFields">查询字段数据体，需要做分割</param>
        /// <param name="insertTableName">插入表名</param>
        /// <param name="dicNumField">记录Schema中哪些列是数字类型，true-数字类型，false-字符串类型</param>
        /// <returns>指定表Schema的DataTable对象</returns>
        public DataTable GetTableSchema(DBHelper db, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, string insertTableName, out Dictionary<string, bool> dicNumField)
        {
            // Same as the array overload, with the field list built by GetFields from both
            // dictionaries.
            string[] fields = GetFields(dicStaticFields, dicQueryFields);
            return this.GetTableSchema(db, fields, insertTableName, out dicNumField);
        }

        /// <summary>
        /// 插入DataRow到DataTable中
        /// </summary>
        /// <param name="dt">目标DataTable</param>
        /// <param name="dicStaticFields">静态字段数据体</param>
        /// <param name="dicQueryFields">查询字段数据体</param>
        /// <param name="nov">XML数据集导航器，当前节点指向Xml数据节点</param>
        /// <param name="flagType">转换标志类型0-无类型，1-单位性质类型，2-改革事件类型，3-资金测算类型</param>
        /// <param name="flagFieldName">需要修正类型字段的名称</param>
        public void GetVals_Into_DataTable(DataTable dt, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, Dictionary<string, bool> dicNumField, XPathNavigator nov, int flagType = 0, string flagFieldName = "")
        {
            try
            {
                // Query paths are resolved first, against the node the caller passed; this also
                // moves that navigator upward when any path begins with ../.
                Dictionary<string, string> dicDirValues = GetXmlValues(dicQueryFields, nov);
                // NewRow gives a row shaped like the table but not yet attached; it is added only
                // after every column is set, so a failure leaves the table unchanged.
                DataRow dr = dt.NewRow();
                foreach (KeyValuePair<string, string> keyPair in dicStaticFields)
                {
                    // Only the exact key RowGuid with an empty value gets a new GUID string for
                    // each row; a non-empty RowGuid value is treated like any other static value.
                    if (keyPair.Key.Trim() == "RowGuid" && string.IsNullOrEmpty(keyPair.Value))
                    {
                        dr[keyPair.Key.Trim()] = Guid.NewGuid().ToString();
                    }
                    else if (dicNumField != null && dicNumField.ContainsKey(keyPair.Key) && dicNumField[keyPair.Key] && string.IsNullOrEmpty(keyPair.Value))
                    {
                        // An empty value for a column marked in dicNumField becomes DBNull rather
                        // than an empty string; when dicNumField is null, this step is skipped.
                        dr[keyPair.Key.Trim()] = DBNull.Value;
                    }
                    else if (keyPair.Value.StartsWith("'") && keyPair.Value.EndsWith("'"))
                    {
                        // Surrounding single quotes are removed, so '01' is stored as 01. Trim
                        // strips every quote at either end: ''x'' becomes x, and a lone ' becomes
                        // an empty string. A null value throws at StartsWith and propagates.
                        dr[keyPair.Key.Trim()] = keyPair.Value.Trim(new char[] { '\'' });
                    }
                    else
                    {
                        dr[keyPair.Key.Trim()] = keyPair.Value;
                    }
                }
                foreach (KeyValuePair<string, string> keyPair in dicDirValues)
                {
                    if (dicNumField != null && dicNumField.ContainsKey(keyPair.Key) && dicNumField[keyPair.Key] && string.IsNullOrEmpty(keyPair.Value))  //数字列且值为空
                    {
                        // Same DBNull rule as for static fields, applied to values read from the
                        // XML.
                        dr[keyPair.Key.Trim()] = DBNull.Value;
                    }
                    else
                    {
                        // Only the field named by flagFieldName, compared after trimming, is
                        // mapped; all other query values are stored as read.
                        if (string.IsNullOrEmpty(flagFieldName) || keyPair.Key.Trim() != flagFieldName.Trim())
                        {
                            dr[keyPair.Key.Trim()] = keyPair.Value;
                        }
                        else
                        {
                            // flagType picks the dictionary that maps the value. A value found as
                            // a key is replaced: X becomes Y when the dictionary holds X to Y. A
                            // missing key, or a dictionary that was never loaded, keeps the
                            // original value.
                            switch (flagType)
                            {
                                case (int)FlagDataType.单位性质:
                                    if (DicDwgzFlag != null && DicDwgzFlag.ContainsKey(keyPair.Value))
                                    {
                                        dr[keyPair.Key.Trim()] = DicDwgzFlag[keyPair.Value];
                                    }
                                    else
                                    {
                                        dr[keyPair.Key.Trim()] = keyPair.Value;
                                    }
                                    break;
                                case (int)FlagDataType.改革时间:
                                    if (DicGfsjFlag != null && DicGfsjFlag.ContainsKey(keyPair.Value))
                                    {
                                        dr[keyPair.Key.Trim()] = DicGfsjFlag[keyPair.Value];
                                    }
                                    else
                                    {
                                        dr[keyPair.Key.Trim()] = keyPair.Value;
                                    }
                                    break;
                                case (int)FlagDataType.资金测算:
                                    if (DicZjcsFlag != null && DicZjcsFlag.ContainsKey(keyPair.Value))
                                    {
                                        dr[keyPair.Key.Trim()] = DicZjcsFlag[keyPair.Value];
                                    }
                                    else
                                    {
                                        dr[keyPair.Key.Trim()] = keyPair.Value;
                                    }
                                    break;
                                case (int)FlagDataType.其他项目:
                                    if (DicQtxmFlag != null && DicQtxmFlag.ContainsKey(keyPair.Value))
                                    {
                                        dr[keyPair.Key.Trim()] = DicQtxmFlag[keyPair.Value];
                                    }
                                    else
                                    {
                                        dr[keyPair.Key.Trim()] = keyPair.Value;
                                    }
                                    break;
                                default:
                                    // Any flagType that matches no case stores the value unmapped.
                                    dr[keyPair.Key.Trim()] = keyPair.Value;
                                    break;
                            }
                        }
                    }
                }
                // Rows.Add checks any constraints on the table; an exception from here or above is
                // rethrown without being logged.
                dt.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 插入XML节点
        /// </summary>
        /// <param name="xw">目标Xml文件</param>
        /// <param name="dicStaticFields">静态字段数据体</param>
        /// <param name="dicQueryFields">查询字段数据体</param>
        /// <param name="nov">XML数据集导航器，当前节点指向Xml数据节点</param>
        /// <param name="flagType">转换标志类型0-无类型，1-单位性质类型，2-改革事件类型，3-资金测算类型</param>
        /// <param name="flagFieldName">需要修正转换标志类型字段的名称</param>
        public void GetVals_Into_XML(XmlWriter xw, Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, XPathNavigator nov, int flagType = 0, string flagFieldName = "")
        {
            try
            {
                // Values are resolved the same way as on the DataTable path, including the upward
                // moves of the navigator.
                Dictionary<string, string> dicDirValues = GetXmlValues(dicQueryFields, nov);

                // Each node becomes one Row element whose columns are attributes; writing the same
                // name twice in one Row makes the writer throw.
                xw.WriteStartElement("Row");
                foreach (KeyValuePair<string, string> keyPair in dicStaticFields)
                {
                    // An empty RowGuid gets a fresh GUID, as in GetVals_Into_DataTable.
                    if (keyPair.Key.Trim() == "RowGuid" && string.IsNullOrEmpty(keyPair.Value))
                    {
                        xw.WriteAttributeString(keyPair.Key.Trim(), Guid.NewGuid().ToString());
                    }
                    else if (keyPair.Value.StartsWith("'") && keyPair.Value.EndsWith("'"))
                    {
                        // Quote stripping matches the DataTable path: '01' is written as 01.
                        xw.WriteAttributeString(keyPair.Key.Trim(), keyPair.Value.Trim(new char[] { '\'' }));
                    }
                    else
                    {
                        xw.WriteAttributeString(keyPair.Key.Trim(), keyPair.Value);
                    }
                }

                foreach (KeyValuePair<string, string> keyPair in dicDirValues)
                {
                    // There is no numeric handling here: an empty value is written as an empty
                    // attribute, since XML has no DBNull.
                    if (string.IsNullOrEmpty(flagFieldName) || keyPair.Key.Trim() != flagFieldName.Trim())
                    {
                        xw.WriteAttributeString(keyPair.Key.Trim(), keyPair.Value);
                    }
                    else
                    {
                        // Same mapping rules as GetVals_Into_DataTable: a matching key is
                        // replaced, and anything else is written unchanged.
                        switch (flagType)
                        {
                            case (int)FlagDataType.单位性质:
                                if (DicDwgzFlag != null && DicDwgzFlag.ContainsKey(keyPair.Value))
                                {
                                    xw.WriteAttributeString(keyPair.Key.Trim(), DicDwgzFlag[keyPair.Value]);
                                }
                                else
                                {
                                    xw.WriteAttributeString(keyPair.Key.Trim(), keyPair.Value);
                                }
                                break;
                            case (int)FlagDataType.改革时间:
                                if (DicGfsjFlag != null && DicGfsjFlag.ContainsKey(keyPair.Value))
                                {
                                    xw.WriteAttributeString(keyPair.Key.Trim(), DicGfsjFlag[keyPair.Value]);
                                }
                                else
                                {
                                    xw.WriteAttributeString(keyPair.Key.Trim(), keyPair.Value);
                                }
                                break;
                            case (int)FlagDataType.资金测算:
                                if (DicZjcsFlag != null && DicZjcsFlag.ContainsKey(keyPair.Value))
                                {
                                    xw.WriteAttributeString(keyPair.Key.Trim(), DicZjcsFlag[keyPair.Value]);
                                }
                                else
                                {
                                    xw.WriteAttributeString(keyPair.Key.Trim(), keyPair.Value);
                                }
                                break;
                            case (int)FlagDataType.其他项目:
                                if (DicQtxmFlag != null && DicQtxmFlag.ContainsKey(keyPair.Value))
                                {
                                    xw.WriteAttributeString(keyPair.Key.Trim(), DicQtxmFlag[keyPair.Value]);
                                }
                                else
                                {
                                    xw.WriteAttributeString(keyPair.Key.Trim(), keyPair.Value);
                                }
                                break;
                            default:
                                xw.WriteAttributeString(keyPair.Key.Trim(), keyPair.Value);
                                break;
                        }
                    }
                }
                // Closes the Row element; GetSigleXML closes the root.
                xw.WriteEndElement();
            }
            catch (Exception ex)
            {
                Log.WriteLog("GetVals_Into_XML异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 从XML节点中得到目标返回值
        /// </summary>
        /// <param name="dicQueryFields">查询字段集合</param>
        /// <param name="nov">XML数据集导航器，当前节点指向Xml数据节点</param>
        /// <returns>目标返回值集合，字段名-字段值</returns>
        private Dictionary<string, string> GetXmlValues(Dictionary<string, string> dicQueryFields, XPathNavigator nov)
        {
            try
            {
                Dictionary<string, string> dicTempFields = new Dictionary<string, string>();//路径集合
                Dictionary<string, string> dicDirValues = new Dictionary<string, string>();//直接赋值集合
                // dicTempFields holds the paths still to resolve and shrinks as they are read.
                // dicDirValues starts with the raw paths only so that every key exists; each value
                // is overwritten before return.
                foreach (KeyValuePair<string, string> keyPair in dicQueryFields)
                {
                    dicTempFields[keyPair.Key] = keyPair.Value;
                    dicDirValues[keyPair.Key] = keyPair.Value;
                }

                // Each pass reads every pending path that has no leading ../, strips one ../ from
                // the others, then moves up one level, so a path with n leading ../ is read after
                // n moves. An empty dicQueryFields skips the loop and returns an empty dictionary.
                while (dicTempFields.Count > 0)
                {
                    // Iterating the original dictionary keeps a stable order while dicTempFields,
                    // a separate dictionary, is changed inside the loop.
                    foreach (KeyValuePair<string, string> keyPair in dicQueryFields)
                    {
                        if (dicTempFields.ContainsKey(keyPair.Key))
                        {
                            string curpath = dicTempFields[keyPair.Key];
                            if (curpath.Contains("+"))//表示该字段是多个值拼接组成
                            {
                                bool isNotGetPath = true;
                                // A constant containing + is split as well, and its parts come
                                // back as literal text, so a+b yields ab.
                                string[] strs = curpath.Split('+');
                                for (int i = 0; i < strs.Length; i++)
                                {
                                    if (strs[i].StartsWith("../"))
                                    {
                                        isNotGetPath = false;
                                        // Only the first three characters are cut, so a part
                                        // written ../../@B needs two passes before it can be read.
                                        strs[i] = strs[i].Substring(3);//去掉../
                                    }
                                }
                                // All parts are read together at one node, the one reached after
                                // the longest run of ../ among them. @A+../@B becomes @A+@B after
                                // one move, and both attributes are then read from the parent.
                                if (isNotGetPath)
                                {
                                    StringBuilder sb = new StringBuilder();
                                    foreach (string val in strs)
                                    {
                                        sb.Append(GetAttributeValue(nov, val));
                                    }
                                    dicDirValues[keyPair.Key] = sb.ToString();
                                    dicTempFields.Remove(keyPair.Key);
                                }
                                else
                                {
                                    // Parts that still carry ../ wait for the next level; the
                                    // rejoined text is checked again on the next pass.
                                    dicTempFields[keyPair.Key] = string.Join("+", strs);
                                }
                                continue;
                            }
                            else if (curpath.StartsWith("../"))//路径节点相对于父节点往上走
                            {
                                // Trace for ../../@Id: pass one leaves ../@Id and moves to the
                                // parent, pass two leaves @Id and moves to the grandparent, and
                                // pass three reads @Id there.
                                dicTempFields[keyPair.Key] = curpath.Substring(3);
                                continue;
                            }
                            else
                            {
                                // A path with neither ../ nor + is read at the current node and
                                // leaves the pending set.
                                dicDirValues[keyPair.Key] = GetAttributeValue(nov, curpath);
                                dicTempFields.Remove(keyPair.Key);
                            }
                        }
                    }
                    // This moves the caller's navigator. Callers in this class pass a Clone(). If
                    // the root is reached while "../" paths remain, MoveToParent returns false, the
                    // navigator stays put, and the loop keeps stripping prefixes until they are
                    // read at the root.
                    nov.MoveToParent();
                }
                // Keys are the query field names, untrimmed; values are the resolved text.
                return dicDirValues;
            }
            catch (Exception ex)
            {
                Log.WriteLog("GetXmlValues异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 从XML节点中得到单个值
        /// </summary>
        /// <param name="nov">XML数据集导航器，当前节点指向Xml数据节点</param>
        /// <param name="path">值的路径</param>
        /// <returns>目标值</returns>
        private string GetAttributeValue(XPathNavigator nov, string path)
        {
            try
            {
                string val = string.Empty;
                // @name reads an attribute of the current node; a missing attribute yields an
                // empty string.
                if (path.StartsWith("@"))//属性
                {
                    val = nov.GetAttribute(path.TrimStart(new char[] { '@' }), "");
                }
                else if (path.StartsWith("&"))//取子节点值
                {
                    // & reads child content. The text is split at the last @, so &Info/Name/@Code
                    // gives the node path Info/Name and the attribute Code.
                    path = path.TrimStart(new char[] { '&' });
                    string attrpath = "";
                    if (path.Contains("@"))
                    {
                        attrpath = path.Substring(path.LastIndexOf('@') + 1);
                        path = path.Substring(0, path.LastIndexOf('@')).TrimEnd(new char[] { '/' });
                    }
                    if (string.IsNullOrEmpty(path) && string.IsNullOrEmpty(attrpath))//&表示获取本节点的全部子节点值
                    {
                        val = nov.InnerXml;
                    }
                    else if (string.IsNullOrEmpty(attrpath))//&路径无自定义属性值
                    {
                        // Value is the concatenated text of the node; when that is empty but the
                        // node has children, the inner markup is returned instead. A path that
                        // selects nothing leaves an empty string.
                        XPathNavigator curNode = nov.SelectSingleNode(path);
                        if (curNode != null)
                        {
                            val = curNode.Value;
                            if (string.IsNullOrEmpty(val) && curNode.HasChildren)
                            {
                                val = curNode.InnerXml;
                            }
                        }
                    }
                    else//路径有自定义属性值
                    {
                        XPathNavigator curNode = nov.SelectSingleNode(path);
                        if (curNode != null)
                        {
                            // Reads one attribute of the first node matching the path; a missing
                            // node or attribute gives an empty string.
                            val = curNode.GetAttribute(attrpath, "");
                        }
                    }
                }
                else if (path.StartsWith("$"))//取后代属性值
                {
                    // $ concatenates one attribute across all descendants; unlike &, the text is
                    // split at the first @.
                    path = path.TrimStart(new char[] { '$' });
                    string attrpath = "";
                    if (path.Contains("@"))
                    {
                        attrpath = path.Substring(path.IndexOf('@') + 1);
                        path = path.Substring(0, path.IndexOf('@')).TrimEnd(new char[] { '/' });
                    }
                    XPathNavigator currentNode = null;
                    if (string.IsNullOrEmpty(path) && string.IsNullOrEmpty(attrpath))//路径与属性都为空
                    {
                        // A bare $ has neither path nor attribute, so the result stays empty.
                        currentNode = null;
                    }
                    else if (string.IsNullOrEmpty(path))//本节点后代节点属性值
                    {
                        // With only an attribute, as in $@v, the walk starts at the current node.
                        currentNode = nov;
                    }
                    else//目标节点后代节点属性值
                    {
                        currentNode = nov.SelectSingleNode(path);
                    }
                    if (currentNode != null)
                    {
                        foreach (XPathNavigator dscNode in currentNode.SelectDescendants(XPathNodeType.All, false))
                        {
                            val += dscNode.GetAttribute(attrpath, "");
                        }
                    }
                }
                else if (path.StartsWith("*"))//取自定义属性值
                {
                    // * reads a single attribute: *@Code from the current node, *Info/@Code from
                    // the first Info child; a bare * yields an empty string.
                    path = path.TrimStart(new char[] { '*' });
                    string attrpath = "";
                    if (path.Contains("@"))
                    {
                        attrpath = path.Substring(path.IndexOf('@') + 1);
                        path = path.Substring(0, path.IndexOf('@')).TrimEnd(new char[] { '/' });
                    }
                    XPathNavigator currentNode = null;
                    if (string.IsNullOrEmpty(path) && string.IsNullOrEmpty(attrpath))//路径与属性都为空
                    {
                        currentNode = null;
                    }
                    else if (string.IsNullOrEmpty(path))//本节点属性值
                    {
                        // With only an attribute, *@Code behaves like @Code.
                        currentNode = nov;
                    }
                    else//目标节点属性值
                    {
                        currentNode = nov.SelectSingleNode(path);
                    }
                    if (currentNode != null)
                    {
                        val = currentNode.GetAttribute(attrpath, "");
                    }
                }
                else//其他情况，直接返回path字符串
                {
                    // Any text without a known prefix is a constant and is returned as is, so a
                    // query value of 01 stores 01.
                    val = path;
                }
                return val;
            }
            catch (Exception ex)
            {
                Log.WriteLog("GetAttributeValue异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 得到带表名和表结构的DataTable
        /// </summary>
        /// <param name="lstRelationShipNode">多表对应关系链表</param>
        /// <param name="current">XML数据集导航器，当前节点指向Xml数据节点</param>
        /// <param name="pSjxh">静态字段集合-父节点值</param>
        /// <param name="flagType">转换标志类型0-无类型，1-单位性质类型，2-改革事件类型，3-资金测算类型</param>
        /// <param name="flagFieldName">需要修正转换标志类型字段的名称</param>
        public void InsertBtMxToDataTable(List<RelationShipNode> lstRelationShipNode, XPathNavigator current, int pSjxh, int flagType = 0, string flagFieldName = "")
        {
            try
            {
                // MoveToFirstChild moves the navigator passed in, so after the call it no longer
                // points at the start node; the recursive calls pass clones, so each level walks
                // its own copy. A node without children adds nothing.
                if (current.MoveToFirstChild())
                {
                    do
                    {
                        RelationShipNode keyNode = null;
                        // The first entry whose NodeName equals the child's name, compared
                        // case-sensitively, wins; later entries with the same name are never used.
                        foreach (RelationShipNode rsn in lstRelationShipNode)
                        {
                            if (rsn.NodeName == current.Name)
                            {
                                keyNode = rsn;
                                break;
                            }
                        }
                        if (keyNode == null)
                        {
                            // Unmatched children are walked through with the same parent number,
                            // so wrapper elements that have no table of their own keep the parent
                            // link intact.
                            InsertBtMxToDataTable(lstRelationShipNode, current.Clone(), pSjxh, flagType, flagFieldName);
                        }
                        else
                        {
                            if (keyNode.DicStaticFields.ContainsKey("PSjxh"))
                            {
                                // PSjxh is set before the row is built, so the new row records the
                                // number of the row it hangs under.
                                keyNode.DicStaticFields["PSjxh"] = pSjxh.ToString();
                            }
                            // Sjxh is a running counter kept on the relationship entry across
                            // calls. If it starts at 0, the first matching element gets 1 and the
                            // second gets 2; the entry keeps the last value afterwards, as do the
                            // changed static dictionaries.
                            int curSjxh = ++keyNode.Sjxh;
                            if (keyNode.DicStaticFields.ContainsKey("Sjxh"))
                            {
                                keyNode.DicStaticFields["Sjxh"] = curSjxh.ToString();
                            }
                            // The row copies the static values as they stand at this moment, which
                            // is why both numbers are written into DicStaticFields first.
                            GetVals_Into_DataTable(keyNode.DtSource, keyNode.DicStaticFields, keyNode.DicQueryFields, keyNode.DicNumField, current.Clone(), flagType, flagFieldName);
                            if (keyNode.IsMoveToChild)
                            {
                                // Children are numbered under curSjxh: the first element's
                                // descendants get PSjxh 1, and the second's get 2. Setting
                                // IsMoveToChild to false stops the walk below that element.
                                InsertBtMxToDataTable(lstRelationShipNode, current.Clone(), curSjxh, flagType, flagFieldName);
                            }
                        }
                    } while (current.MoveToNext());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("InsertBtMxToDataTable异常：");
                Log.WriteLog(ex);
                throw ex;
            }
        }

        public void InitFlag(string xmlNamespace)
        {
            try
            {
                // For xmlNamespace N, the resource sought is N.ImportConfig.xml in the assembly
                // loaded by the name N; one string both names the assembly and prefixes the
                // resource.
                string path = xmlNamespace + ".ImportConfig.xml";//资源文件命名空间，需跟项目命名空间保持一致
                Stream stream = Assembly.Load(xmlNamespace).GetManifestResourceStream(path);
                XmlDocument xdoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xdoc.XmlResolver = null;
                // A missing resource gives a null stream, and Load fails; the exception is logged
                // and rethrown.
                xdoc.Load(stream);

                // Each section is optional. When present, its dictionary is replaced by a new one;
                // when absent, the previous dictionary is kept, which is null on a new instance.
                // The DwhzFlag section fills DicDwgzFlag.
                XmlNode dwgzNode = xdoc.SelectSingleNode("Flag/DwhzFlag");//单位改制类型
                if (dwgzNode != null)
                {
                    DicDwgzFlag = new Dictionary<string, string>();
                    foreach (XmlNode xn in dwgzNode.ChildNodes)
                    {
                        if (xn.NodeType == XmlNodeType.Element)
                        {
                            XmlElement xe = xn as XmlElement;
                            // Each element child adds Outer mapped to Inner, and a missing
                            // attribute counts as an empty string. A repeated Outer makes Add
                            // throw, which stops the load and leaves earlier sections filled.
                            DicDwgzFlag.Add(xe.GetAttribute("Outer"), xe.GetAttribute("Inner"));
                        }
                    }
                }

                XmlNode gfsjNode = xdoc.SelectSingleNode("Flag/GfsjFlag");//改革时间类型
                if (gfsjNode != null)
                {
                    DicGfsjFlag = new Dictionary<string, string>();
                    foreach (XmlNode xn in gfsjNode.ChildNodes)
                    {
                        if (xn.NodeType == XmlNodeType.Element)
                        {
                            XmlElement xe = xn as XmlElement;
                            DicGfsjFlag.Add(xe.GetAttribute("Outer"), xe.GetAttribute("Inner"));
                        }
                    }
                }

                XmlNode zjcsNode = xdoc.SelectSingleNode("Flag/ZjcsFlag");//资金测算类型
                if (zjcsNode != null)
                {
                    DicZjcsFlag = new Dictionary<string, string>();
                    foreach (XmlNode xn in zjcsNode.ChildNodes)
                    {
                        if (xn.NodeType == XmlNodeType.Element)
                        {
                            XmlElement xe = xn as XmlElement;
                            DicZjcsFlag.Add(xe.GetAttribute("Outer"), xe.GetAttribute("Inner"));
                        }
                    }
                }

                XmlNode qtxmNode = xdoc.SelectSingleNode("Flag/QtxmFlag");//其他项目类型
                if (qtxmNode != null)
                {
                    DicQtxmFlag = new Dictionary<string, string>();
                    foreach (XmlNode xn in qtxmNode.ChildNodes)
                    {
                        if (xn.NodeType == XmlNodeType.Element)
                        {
                            XmlElement xe = xn as XmlElement;
                            DicQtxmFlag.Add(xe.GetAttribute("Outer"), xe.GetAttribute("Inner"));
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
        /// <summary>
        /// 将数据填到行中
        /// </summary>
        /// <param name="dicStaticFields">静态字段数据体</param>
        /// <param name="dicQueryFields">查询字段数据体</param>
        /// <param name="dicData">来源数据</param>
        /// <param name="row">目标行</param>
        /// <param name="dicNumField">目标行的schema</param>
        public void NormalToRow(Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, Dictionary<string, string> dicData, DataRow row, Dictionary<string, bool> dicNumField)
        {
            foreach (KeyValuePair<string, string> staticField in dicStaticFields)
            {
                // Here RowGuid is matched ignoring case, unlike GetVals_Into_DataTable. A RowGuid
                // in the source data is kept, and the static value is ignored.
                if ("RowGuid".Equals(staticField.Key, StringComparison.OrdinalIgnoreCase))
                {
                    if (dicData.ContainsKey("RowGuid"))
                    {
                        row[staticField.Key] = dicData["RowGuid"];
                    }
                    else
                    {
                        // The generated value is a Guid object rather than the string used by
                        // GetVals_Into_DataTable.
                        row[staticField.Key] = Guid.NewGuid();
                    }
                }
                else
                {
                    // An empty static value for a numeric column becomes DBNull; quoted values
                    // keep their quotes, since this method does no stripping.
                    if (string.IsNullOrEmpty(staticField.Value)
                        && dicNumField.ContainsKey(staticField.Key)
                        && dicNumField[staticField.Key])
                    {
                        row[staticField.Key] =  DBNull.Value;
                    }
                    else
                    {
                        row[staticField.Key] = staticField.Value;
                    }
                }

                
            }

            foreach (KeyValuePair<string, string> queryField in dicQueryFields)
            {
                // Each query value names a key in dicData; an empty name, or a key missing from
                // dicData, leaves the column at whatever the row already holds.
                if (!string.IsNullOrEmpty(queryField.Value))
                {
                    if (dicData.ContainsKey(queryField.Value))
                    {
                        string val = dicData[queryField.Value];
                        // dicNumField is read without a null check here, so it must not be null.
                        bool isNum = dicNumField.ContainsKey(queryField.Key) && dicNumField[queryField.Key];

                        if (string.IsNullOrEmpty(val) && isNum)
                        {
                            row[queryField.Key] = DBNull.Value;
                        }
                        else
                        {
                            // A numeric value in exponent form, such as 1.5E3, is converted
                            // through Str2Decimal before storing; other numeric text, such as
                            // 1500, is stored as a string.
                            if (isNum && (val.Contains("E") || val.Contains("e")))//科学计数法转换为浮点型
                            {
                                row[queryField.Key] = dataFun.Str2Decimal(val);
                            }
                            else
                            {
                                row[queryField.Key] = val;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same static handling as the dictionary overload, except that RowGuid always gets a new
        /// Guid; query values come from data through GetKeyString.
        /// </summary>
        public void NormalToRow(Dictionary<string, string> dicStaticFields, Dictionary<string, string> dicQueryFields, QingBiaoData data, DataRow row, Dictionary<string, bool> dicNumField)
        {
            foreach (KeyValuePair<string, string> staticField in dicStaticFields)
            {
                if ("RowGuid".Equals(staticField.Key, StringComparison.OrdinalIgnoreCase))
                {
                    row[staticField.Key] = Guid.NewGuid();
                }
                else
                {
                    if (string.IsNullOrEmpty(staticField.Value)
                        && dicNumField.ContainsKey(staticField.Key)
                        && dicNumField[staticField.Key])
                    {
                        row[staticField.Key] = DBNull.Value;
                    }
                    else
                    {
                        row[staticField.Key] = staticField.Value;
                    }
                }
            }

            foreach (KeyValuePair<string, string> queryField in dicQueryFields)
            {
                // With null data, the query columns are skipped entirely and keep their current
                // values.
                if (data != null)
                {
                    // queryField.Value is the key passed to GetKeyString; empty results for
                    // numeric columns become DBNull, and exponent forms are not converted here.
                    string val = dataFun.GetKeyString(data, queryField.Value);
                    if (string.IsNullOrEmpty(val)
                        && dicNumField.ContainsKey(queryField.Key)
                        && dicNumField[queryField.Key])
                    {
                        row[queryField.Key] = DBNull.Value;
                    }
                    else
                    {
                        row[queryField.Key] = val;
                    }
                }
            }
        }
        /// <summary>
        /// 获得开始时间记录滴答数
        /// </summary>
        /// <returns>开始时间的滴答数</returns>
        public long GetStartTick()
        {
            // Local clock ticks of 100 nanoseconds each; pair with GetSpanSecond.
            return System.DateTime.Now.Ticks;
        }
        /// <summary>
        /// 获得结束计数滴答数后并转化为总秒数
        /// </summary>
        /// <param name="startTick">开始时间的滴答数</param>
        public string GetSpanSecond(long startTick)
        {
            // Ticks divided by 10000 give milliseconds, and a further division by 1000 gives
            // seconds: a difference of 25,000,000 ticks becomes 2.5, formatted with the current
            // culture.
            return ((System.DateTime.Now.Ticks - startTick) / 10000.0 / 1000.0).ToString();
        }
    }
}
