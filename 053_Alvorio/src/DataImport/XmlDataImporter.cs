/*
 * Turns XML records into DataTable rows, or into flat attribute-only XML, using two maps per
 * target: static fields that hold fixed values and query fields that hold path specs resolved
 * against each record node. GetTable, BuildTable and ImportAndSave take the column list from
 * GetFieldsArray, get the schema and per-column type flags from CreateTable, then call AddRow once
 * per iterated node. ExportXml follows the same path through CreateXmlByDatafromXml. Both row
 * builders resolve specs through GetFieldsFromNode and GetValueByXmlPath, and can replace one
 * chosen field's value from one of four translation maps that LoadTranslationMaps fills.
 * ImportChildNodes walks nested elements recursively and numbers the rows it adds, while
 * FillRowFromQuery and FillRowFromRecord fill a given row from dictionaries or records instead of
 * XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Data;
using Alvorio.ImportMem;
using DataBaseInterFace;
using Alvorio.Import;
using DataBaseInterFace.Model;
using Messages;

namespace DataImport
{
    /// <summary>
    /// Besides the log and the helper set in the constructor, its only state is the four
    /// translation maps, which persist across calls and affect every row or element built after
    /// they are set.
    /// </summary>
    internal class XmlDataImporter
    {
        /// <summary>
        /// Most catch blocks write a StringTable message and the exception here before rethrowing.
        /// </summary>
        ClassLog log;
        /// <summary>
        /// Helper used by FillRowFromQuery and FillRowFromRecord for decimal conversion and record
        /// lookup.
        /// </summary>
        DataCommon cmm;



        /// <summary>
        /// Replacement values for one selected field, used when the type flag is 1. It stays null
        /// until LoadTranslationMaps finds its section or a caller assigns it, and a null map
        /// leaves values unchanged.
        /// </summary>
        public Dictionary<string, string> TranslationMapOne = null;

        /// <summary>
        /// Used when the type flag is 2, under the same rules as TranslationMapOne.
        /// </summary>
        public Dictionary<string, string> TranslationMapTwo = null;

        /// <summary>
        /// Used when the type flag is 3, under the same rules as TranslationMapOne.
        /// </summary>
        public Dictionary<string, string> TranslationMapThree = null;

        /// <summary>
        /// Used when the type flag is 4, under the same rules as TranslationMapOne.
        /// </summary>
        public Dictionary<string, string> TranslationMapFour = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="o"></param>
        public XmlDataImporter(ClassLog o)
        {
            log = o;
            // The helper gets the same log, so both report to one place.
            cmm = new DataCommon();
            cmm.Log = o;
        }

        #region 基础方法

        /// <summary>
        ///  初始化DataTable
        /// </summary>
        /// <param name="o">数据库连接对象</param>
        /// <param name="s">xml数据流</param>
        /// <param name="u">静态字段集合</param>
        /// <param name="v">数字段集合</param>
        /// <param name="w">目标表名</param>
        /// <returns>DataTable</returns>
        public DataTable GetTable(DBHelper o, XPathNodeIterator s, Dictionary<string, string> u, Dictionary<string, string> v, string w, int x = 0, string y = "")
        {
            // Static keys come first and query keys follow, so the requested columns match the
            // order in which both maps are enumerated.
            string[] z = GetFieldsArray(u, v);
            DataTable aa = BuildTable(o, s, u, v, w, z, x, y);
            return aa;
        }

        /// <summary>
        /// 初始化DataTable 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <param name="w"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public DataTable BuildTable(DBHelper o, XPathNodeIterator s, Dictionary<string, string> u, Dictionary<string, string> v, string w, string[] x, int y = 0, string z = "")
        {
            Dictionary<string, bool> aa;
            // The flags map filled here tells AddRow which columns should get DBNull instead of an
            // empty string.
            DataTable ab = CreateTable(o, x, w, out aa);
            // The iterator is consumed: a second call with the same iterator adds no rows, and an
            // empty iterator yields a table with columns but no rows.
            while (s.MoveNext())
            {
                // A clone is passed because GetFieldsFromNode moves the navigator up toward the
                // root while it resolves deferred specs. Passing Current itself would shift the
                // iterator's node.
                AddRow(ab, u, v, aa, s.Current.Clone(), y, z);
            }
            return ab;
        }

        /// <summary>
        /// 将xml数据流转换为xml格式字符串
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <param name="w"></param>
        /// <returns></returns>
        public string ExportXml(DBHelper o, string s, XPathNodeIterator u, Dictionary<string, string> v, Dictionary<string, string> w, int x = 0, string y = "")
        {
            XmlWriterSettings z = new XmlWriterSettings();
            z.OmitXmlDeclaration = true;
            // Oracle and unset providers get Encoding.Default and every other provider gets UTF-8.
            // No declaration is written in either case.
            if (o.providerType == DbProviderType.Oracle || o.providerType == DbProviderType.Null)
            {
                z.Encoding = Encoding.Default;
            }
            else
            {
                z.Encoding = Encoding.UTF8;
            }
            StringBuilder aa = new StringBuilder();
            XmlWriter ab = XmlWriter.Create(aa, z);
            // The root element takes the caller's name and wraps one child element per iterated
            // node.
            ab.WriteStartElement(s);
            while (u.MoveNext())
            {
                CreateXmlByDatafromXml(ab, v, w, u.Current.Clone(), x, y);
            }
            ab.WriteEndElement();
            ab.Flush();
            // Close flushes the remaining output into the StringBuilder, so the string is read
            // only after it.
            ab.Close();
            return aa.ToString();
        }

        /// <summary>
        /// 将Xml中的_Data导入数据库表
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <param name="w"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void ImportAndSave(DBHelper o, XPathNodeIterator s, Dictionary<string, string> u, Dictionary<string, string> v, string w, int x = 0, string y = "")
        {
            string[] z = GetFieldsArray(u, v);
            DataTable aa = BuildTable(o, s, u, v, w, z, x, y);
            // The whole table is sent in one ExecDBSaveTable call after every node has become a
            // row, so an exception on any row means nothing is saved.
            o.ExecDBSaveTable(aa);
        }


        #endregion

        #region 私有方法

        /// <summary>
        /// 获取字段集合数据
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public string[] GetFieldsArray(Dictionary<string, string> o, Dictionary<string, string> s)
        {
            try
            {
                // The array is sized for both maps: static keys fill the front and query keys
                // follow, each trimmed. For example, static {A, B} and query {C} give [A, B, C].
                string[] u = new string[o.Count + s.Count];
                int v = 0;
                foreach (string x in o.Keys)
                {
                    u[v] = x.Trim();
                    v++;
                }
                foreach (string y in s.Keys)
                {
                    u[v] = y.Trim();
                    v++;
                }
                return u;
            }
            catch (Exception z)
            {
                // A null map ends up here: the failure is logged and rethrown to the caller.
                log.WriteLog(StringTable.SCtrl(3710));
                log.WriteLog(z);
                throw z;
            }
        }

        /// <summary>
        /// 初始化DataTable
        /// </summary>
        /// <param name="o">数据库连接对象</param>
        /// <param name="s">字段集合</param>
        /// <param name="u">目标表名</param>
        /// <param name="v">字段标记集合</param>
        /// <returns></returns>
        public DataTable CreateTable(DBHelper o, string[] s, string u, out Dictionary<string, bool> v)
        {
            v = new Dictionary<string, bool>();
            // A table name that equals this StringTable entry in lower case gets an in-memory
            // schema with no database call. Every column is a string column and every flag is
            // false, so empty values stay empty strings.
            if (u.ToLower() == StringTable.SCtrl(3738))
            {
                try
                {
                    DataTable w = new DataTable();
                    foreach (string x in s)
                    {
                        string y = x.Trim();
                        // A name present in both maps makes Columns.Add or the flag Add throw, and
                        // the exception is logged and rethrown below.
                        w.Columns.Add(y);
                        v.Add(y, false);
                    }
                    w.TableName = u;
                    return w;
                }
                catch (Exception z)
                {
                    log.WriteLog(StringTable.SCtrl(3750));
                    log.WriteLog(z);
                    throw z;
                }
            }
            else
            {
                try
                {
                    // For any other table name, a text command built from fixed StringTable
                    // pieces, the joined field names and the table name is run. The returned table
                    // supplies the schema and each column's real type, and that same table is the
                    // one rows are added to.
                    DataTable aa = o.ExecuteDataTable(StringTable.SCtrl(3798) + string.Join(StringTable.SCtrl(3816), s) + StringTable.SCtrl(3822) + u + StringTable.SCtrl(3838), null, System.Data.CommandType.Text);
                    foreach (string ab in s)
                    {
                        string ac = ab.Trim();
                        // A column whose type is one of the four types named in StringTable is
                        // flagged true, so AddRow and the FillRow methods store DBNull rather than
                        // an empty string in it. A field missing from the result makes
                        // aa.Columns[ac] null and falls into the catch.
                        if (aa.Columns[ac].DataType == Type.GetType(StringTable.SCtrl(3862)) || aa.Columns[ac].DataType == Type.GetType(StringTable.SCtrl(3894)) || aa.Columns[ac].DataType == Type.GetType(StringTable.SCtrl(3922)) || aa.Columns[ac].DataType == Type.GetType(StringTable.SCtrl(3952)))
                        {
                            v.Add(ac, true);
                        }
                        else
                        {
                            v.Add(ac, false);
                        }
                    }
                    aa.TableName = u;
                    return aa;
                }
                catch (Exception ad)
                {
                    // Only the table name and the message are logged here, not the full exception.
                    log.WriteLog(u + StringTable.SCtrl(3982) + ad.Message);
                    throw ad;
                }
            }
        }

        /// <summary>
        /// 初始化DataTable
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <param name="w"></param>
        /// <returns></returns>
        public DataTable CreateTableFromMaps(DBHelper o, Dictionary<string, string> s, Dictionary<string, string> u, string v, out Dictionary<string, bool> w)
        {
            // Runs the same schema step as BuildTable but adds no rows.
            string[] x = GetFieldsArray(s, u);
            DataTable y = CreateTable(o, x, v, out w);
            return y;
        }

        /// <summary>
        /// 给DataRow赋值
        /// </summary>
        /// <param name="o">数据表</param>
        /// <param name="s">静态字段</param>
        /// <param name="u">数字段</param>
        /// <param name="v">数据表字段类型字典</param>
        /// <param name="w"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void AddRow(DataTable o, Dictionary<string, string> s, Dictionary<string, string> u, Dictionary<string, bool> v, XPathNavigator w, int x = 0, string y = "")
        {
            try
            {
                // Query-field specs are resolved first, against the node's clone, so the two loops
                // below only assign values.
                Dictionary<string, string> z = GetFieldsFromNode(u, w);
                DataRow aa = o.NewRow();
                foreach (KeyValuePair<string, string> ac in s)
                {
                    // The checks run in order and the first match wins. The key from
                    // StringTable.SCtrl(4022) with an empty value gets a fresh GUID string, and a
                    // flagged column with an empty value gets DBNull. A value that starts and ends
                    // with the StringTable.SCtrl(4040) marker has its single quotes stripped, and
                    // anything else is stored as given.
                    if (ac.Key.Trim() == StringTable.SCtrl(4022) && string.IsNullOrEmpty(ac.Value))
                    {
                        aa[ac.Key.Trim()] = Guid.NewGuid().ToString();
                    }
                    else if (v != null && v.ContainsKey(ac.Key) && v[ac.Key] && string.IsNullOrEmpty(ac.Value))
                    {
                        aa[ac.Key.Trim()] = DBNull.Value;
                    }
                    else if (ac.Value.StartsWithEx(StringTable.SCtrl(4040)) && ac.Value.EndsWith(StringTable.SCtrl(4040)))
                    {
                        aa[ac.Key.Trim()] = ac.Value.Trim(new char[] { '\'' });
                    }
                    else
                    {
                        aa[ac.Key.Trim()] = ac.Value;
                    }
                }
                foreach (KeyValuePair<string, string> ae in z)
                {
                    // A query field gets DBNull when it is flagged and empty. Otherwise only the
                    // field whose name equals y is translated, and only when x is 1 to 4 and the
                    // chosen map holds the value.
                    if (v != null && v.ContainsKey(ae.Key) && v[ae.Key] && string.IsNullOrEmpty(ae.Value))
                    {
                        aa[ae.Key.Trim()] = DBNull.Value;
                    }
                    else if (string.IsNullOrEmpty(y) || ae.Key.Trim() != y.Trim())
                    {
                        aa[ae.Key.Trim()] = ae.Value;
                    }
                    else
                    {
                        // x picks the map. A missing map, a value not in the map, or any other x
                        // keeps the resolved value. Example: x = 2, y = "K", field K resolved to
                        // "A" and TranslationMapTwo mapping "A" to "B" stores "B"; with x = 0 it
                        // stores "A".
                        switch (x)
                        {
                            case 1:
                                if (TranslationMapOne != null && TranslationMapOne.ContainsKey(ae.Value))
                                {
                                    aa[ae.Key.Trim()] = TranslationMapOne[ae.Value];
                                }
                                else
                                {
                                    aa[ae.Key.Trim()] = ae.Value;
                                }
                                break;
                            case 2:
                                if (TranslationMapTwo != null && TranslationMapTwo.ContainsKey(ae.Value))
                                {
                                    aa[ae.Key.Trim()] = TranslationMapTwo[ae.Value];
                                }
                                else
                                {
                                    aa[ae.Key.Trim()] = ae.Value;
                                }
                                break;
                            case 3:
                                if (TranslationMapThree != null && TranslationMapThree.ContainsKey(ae.Value))
                                {
                                    aa[ae.Key.Trim()] = TranslationMapThree[ae.Value];
                                }
                                else
                                {
                                    aa[ae.Key.Trim()] = ae.Value;
                                }
                                break;
                            case 4:
                                if (this.TranslationMapFour != null && this.TranslationMapFour.ContainsKey(ae.Value))
                                {
                                    aa[ae.Key.Trim()] = TranslationMapFour[ae.Value];
                                }
                                else
                                {
                                    aa[ae.Key.Trim()] = ae.Value;
                                }
                                break;
                            default:
                                aa[ae.Key.Trim()] = ae.Value;
                                break;
                        }
                    }
                }
                // The row joins the table only after every column is set, so a failing field adds
                // nothing. The exception goes up without being logged here.
                o.Rows.Add(aa);
            }
            catch (Exception ag)
            {
                throw ag;
            }
        }

        /// <summary>
        /// 根据数据生产xml节点
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <param name="w"></param>
        /// <param name="x"></param>
        public void CreateXmlByDatafromXml(XmlWriter o, Dictionary<string, string> s, Dictionary<string, string> u, XPathNavigator v, int w = 0, string x = "")
        {
            try
            {
                // Mirrors AddRow but writes attributes. There is no DBNull case, so empty values
                // become empty attributes.
                Dictionary<string, string> y = GetFieldsFromNode(u, v);
                // Each record becomes one element, named from StringTable.SCtrl(4046), that holds
                // static fields first and then query fields.
                o.WriteStartElement(StringTable.SCtrl(4046));
                foreach (KeyValuePair<string, string> aa in s)
                {
                    // Uses the same precedence as the static-field loop in AddRow: a GUID for an
                    // empty key-field value, quote stripping for a marked value, otherwise the
                    // value as given.
                    if (aa.Key.Trim() == StringTable.SCtrl(4022) && string.IsNullOrEmpty(aa.Value))
                    {
                        o.WriteAttributeString(aa.Key.Trim(), Guid.NewGuid().ToString());
                    }
                    else if (aa.Value.StartsWithEx(StringTable.SCtrl(4040)) && aa.Value.EndsWith(StringTable.SCtrl(4040)))
                    {
                        o.WriteAttributeString(aa.Key.Trim(), aa.Value.Trim(new char[] { '\'' }));
                    }
                    else
                    {
                        o.WriteAttributeString(aa.Key.Trim(), aa.Value);
                    }
                }
                foreach (KeyValuePair<string, string> ac in y)
                {
                    if (string.IsNullOrEmpty(x) || ac.Key.Trim() != x.Trim())
                    {
                        o.WriteAttributeString(ac.Key.Trim(), ac.Value);
                    }
                    else
                    {
                        // Translation follows the same x and y rules as AddRow.
                        switch (w)
                        {
                            case 1:
                                if (TranslationMapOne != null && TranslationMapOne.ContainsKey(ac.Value))
                                {
                                    o.WriteAttributeString(ac.Key.Trim(), TranslationMapOne[ac.Value]);
                                }
                                else
                                {
                                    o.WriteAttributeString(ac.Key.Trim(), ac.Value);
                                }
                                break;
                            case 2:
                                if (TranslationMapTwo != null && TranslationMapTwo.ContainsKey(ac.Value))
                                {
                                    o.WriteAttributeString(ac.Key.Trim(), TranslationMapTwo[ac.Value]);
                                }
                                else
                                {
                                    o.WriteAttributeString(ac.Key.Trim(), ac.Value);
                                }
                                break;
                            case 3:
                                if (TranslationMapThree != null && TranslationMapThree.ContainsKey(ac.Value))
                                {
                                    o.WriteAttributeString(ac.Key.Trim(), TranslationMapThree[ac.Value]);
                                }
                                else
                                {
                                    o.WriteAttributeString(ac.Key.Trim(), ac.Value);
                                }
                                break;
                            case 4:
                                if (this.TranslationMapFour != null && this.TranslationMapFour.ContainsKey(ac.Value))
                                {
                                    o.WriteAttributeString(ac.Key.Trim(), TranslationMapFour[ac.Value]);
                                }
                                else
                                {
                                    o.WriteAttributeString(ac.Key.Trim(), ac.Value);
                                }
                                break;
                            default:
                                o.WriteAttributeString(ac.Key.Trim(), ac.Value);
                                break;
                        }
                    }
                }
                o.WriteEndElement();
            }
            catch (Exception ad)
            {
                log.WriteLog(StringTable.SCtrl(4056));
                log.WriteLog(ad);
                throw ad;
            }
        }

        /// <summary>
        /// 获取字段内容
        /// </summary>
        /// <param name="o">数字段集合</param>
        /// <param name="s">数据源</param>
        /// <returns>字符串</returns>
        private Dictionary<string, string> GetFieldsFromNode(Dictionary<string, string> o, XPathNavigator s)
        {
            try
            {
                // u holds the specs still waiting to be resolved and v holds the results. v starts
                // as a copy of the specs, and every entry is overwritten before the loop ends.
                Dictionary<string, string> u = new Dictionary<string, string>();
                Dictionary<string, string> v = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> x in o)
                {
                    u[x.Key] = x.Value;
                    v[x.Key] = x.Value;
                }
                // Each pass resolves specs at the navigator's current level, then climbs one
                // level. A spec carrying the StringTable.SCtrl(4104) prefix loses its first three
                // characters in that pass instead of being read, so each prefix defers it by one
                // ancestor. For example, a spec with the prefix twice is stripped on the record
                // node and on its parent, then read on the grandparent. The loop runs one pass
                // more than the deepest prefix count.
                while (u.Count > 0)
                {
                    foreach (KeyValuePair<string, string> y in o)
                    {
                        if (u.ContainsKey(y.Key))
                        {
                            string z = u[y.Key];
                            // A spec containing the StringTable.SCtrl(4098) separator is split on
                            // '+' into parts, and every part carrying the prefix is stripped one
                            // level in this pass.
                            if (z.Contains(StringTable.SCtrl(4098)))
                            {
                                bool aa = true;
                                string[] ab = z.Split(new char[] { '+' });
                                for (int ac = 0; ac < ab.Length; ac++)
                                {
                                    if (ab[ac].StartsWithEx(StringTable.SCtrl(4104)))
                                    {
                                        aa = false;
                                        ab[ac] = ab[ac].Substring(3);
                                    }
                                }
                                // Parts are read only when none was stripped in this pass, so all
                                // parts of one spec are read at the same level, the deepest any
                                // part asks for. Their values are concatenated in order. Otherwise
                                // the parts are rejoined and wait for the next level.
                                if (aa)
                                {
                                    StringBuilder ad = new StringBuilder();
                                    foreach (string ag in ab)
                                    {
                                        ad.Append(GetValueByXmlPath(s, ag));
                                    }
                                    v[y.Key] = ad.ToString();
                                    u.Remove(y.Key);
                                }
                                else
                                {
                                    u[y.Key] = string.Join(StringTable.SCtrl(4098), ab);
                                }
                            }
                            else if (z.StartsWithEx(StringTable.SCtrl(4104)))
                            {
                                u[y.Key] = z.Substring(3);
                            }
                            else
                            {
                                v[y.Key] = GetValueByXmlPath(s, z);
                                u.Remove(y.Key);
                            }
                        }
                    }
                    // At the root MoveToParent fails and leaves the navigator in place, so any
                    // remaining specs are read at the root.
                    s.MoveToParent();
                }
                // Keys are the query-field names as given, untrimmed. An empty spec map yields an
                // empty result without moving the navigator.
                return v;
            }
            catch (Exception ai)
            {
                log.WriteLog(StringTable.SCtrl(4114));
                log.WriteLog(ai);
                throw ai;
            }
        }

        /// <summary>
        /// 根据Xml的路径获取值
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        private string GetValueByXmlPath(XPathNavigator o, string s)
        {
            try
            {
                string u = string.Empty;
                // The spec's prefix chooses how it is read. An unrecognised prefix returns the
                // spec itself, so a plain string in the query map acts as a constant.
                if (s.StartsWithEx(StringTable.SCtrl(4148)))
                {
                    // Leading '@' characters are trimmed and the rest is read as an attribute of
                    // the current node in no namespace. GetAttribute returns an empty string when
                    // the attribute is absent.
                    u = o.GetAttribute(s.TrimStart(new char[] { '@' }), "");
                }
                else if (s.StartsWithEx(StringTable.SCtrl(4154)))
                {
                    // This form splits at the last '@', so an '@' inside the path itself stays
                    // with the path. The trailing '/' before the attribute name is dropped.
                    s = s.TrimStart(new char[] { '&' });
                    string v = "";
                    if (s.Contains(StringTable.SCtrl(4148)))
                    {
                        v = s.Substring(s.LastIndexOf('@') + 1);
                        s = s.Substring(0, s.LastIndexOf('@')).TrimEnd(new char[] { '/' });
                    }
                    // With neither a path nor an attribute, the current node's inner markup is
                    // returned.
                    if (string.IsNullOrEmpty(s) && string.IsNullOrEmpty(v))
                    {
                        u = o.InnerXml;
                    }
                    else if (string.IsNullOrEmpty(v))
                    {
                        XPathNavigator w = o.SelectSingleNode(s);
                        if (w != null)
                        {
                            // A node whose string value is empty but which has children returns
                            // its inner markup instead. A path that selects nothing leaves the
                            // result empty.
                            u = w.Value;
                            if (string.IsNullOrEmpty(u) && w.HasChildren)
                            {
                                u = w.InnerXml;
                            }
                        }
                    }
                    else
                    {
                        XPathNavigator x = o.SelectSingleNode(s);
                        if (x != null)
                        {
                            u = x.GetAttribute(v, "");
                        }
                    }
                }
                else if (s.StartsWithEx(StringTable.SCtrl(4160)))
                {
                    s = s.TrimStart(new char[] { '$' });
                    string y = "";
                    if (s.Contains(StringTable.SCtrl(4148)))
                    {
                        // This form and the next one split at the first '@'.
                        y = s.Substring(s.IndexOf('@') + 1);
                        s = s.Substring(0, s.IndexOf('@')).TrimEnd(new char[] { '/' });
                    }
                    XPathNavigator z = null;
                    // With neither part, nothing is selected and the result stays empty. An
                    // attribute with no path starts from the current node.
                    if (string.IsNullOrEmpty(s) && string.IsNullOrEmpty(y))
                    {
                        z = null;
                    }
                    else if (string.IsNullOrEmpty(s))
                    {
                        z = o;
                    }
                    else
                    {
                        z = o.SelectSingleNode(s);
                    }
                    if (z != null)
                    {
                        // The attribute is read from every descendant but not from the start node
                        // itself, and the values are concatenated in document order. Nodes without
                        // the attribute add an empty string.
                        foreach (XPathNavigator aa in z.SelectDescendants(XPathNodeType.All, false))
                        {
                            u += aa.GetAttribute(y, "");
                        }
                    }
                }
                else if (s.StartsWithEx(StringTable.SCtrl(4166)))
                {
                    // Reads a single attribute from the node the path selects, or from the current
                    // node when the path is empty.
                    s = s.TrimStart(new char[] { '*' });
                    string ab = "";
                    if (s.Contains(StringTable.SCtrl(4148)))
                    {
                        ab = s.Substring(s.IndexOf('@') + 1);
                        s = s.Substring(0, s.IndexOf('@')).TrimEnd(new char[] { '/' });
                    }
                    XPathNavigator ac = null;
                    if (string.IsNullOrEmpty(s) && string.IsNullOrEmpty(ab))
                    {
                        ac = null;
                    }
                    else if (string.IsNullOrEmpty(s))
                    {
                        ac = o;
                    }
                    else
                    {
                        ac = o.SelectSingleNode(s);
                    }
                    if (ac != null)
                    {
                        u = ac.GetAttribute(ab, "");
                    }
                }
                else
                {
                    u = s;
                }
                return u;
            }
            catch (Exception ad)
            {
                log.WriteLog(StringTable.SCtrl(4172));
                log.WriteLog(ad);
                throw ad;
            }
        }

        /// <summary>
        /// 获取域分隔中的数据
        /// </summary>
        /// <param name="relationShipDomains"></param>
        /// <param name="xmlIt"></param>
        /// <param name="currentProcessData">当前批次开始时处理的数据条数</param>
        /// <param name="typeFlag"></param>
        public void ImportChildNodes(List<RelationShipNode> relationShipDomains, XPathNavigator xmlIt, int currentProcessData, int typeFlag = 0, string taskType = "")
        {
            try
            {
                // Only the direct children of xmlIt are visited here; deeper levels are reached
                // through the recursive calls below.
                if (xmlIt.MoveToFirstChild())
                {
                    do
                    {
                        RelationShipNode relationDomainItem = null;
                        // The first RelationShipNode whose NodeName equals the child's name wins,
                        // and later entries with the same name are never used.
                        foreach (RelationShipNode relationShipNode in relationShipDomains)
                        {
                            if (relationShipNode.NodeName == xmlIt.Name)
                            {
                                relationDomainItem = relationShipNode;
                                break;
                            }
                        }
                        if (relationDomainItem == null)
                        {
                            // An unmatched child adds no row but is searched in turn with the same
                            // parent number, so matching elements can sit under any number of
                            // unlisted wrappers. A clone is passed so the recursive
                            // MoveToFirstChild does not disturb this loop's position.
                            ImportChildNodes(relationShipDomains, xmlIt.Clone(), currentProcessData, typeFlag, taskType);
                        }
                        else
                        {
                            // The static-field map is edited in place before AddRow, so each row
                            // picks up the current parent number and its own sequence number. Only
                            // keys already present in the map are set.
                            if (relationDomainItem.DicStaticFields.ContainsKey(StringTable.SCtrl(4216)))
                            { relationDomainItem.DicStaticFields[StringTable.SCtrl(4216)] = currentProcessData.ToString(); }
                            // Sjxh lives on the RelationShipNode and counts up across every row
                            // added for that node. For example, with Sjxh at 4 the row gets 5, and
                            // its own children are imported with 5 as their parent number.
                            int sjxh = ++relationDomainItem.Sjxh;
                            if (relationDomainItem.DicStaticFields.ContainsKey(StringTable.SCtrl(4230)))
                            { relationDomainItem.DicStaticFields[StringTable.SCtrl(4230)] = sjxh.ToString(); }
                            AddRow(relationDomainItem.DtSource, relationDomainItem.DicStaticFields, relationDomainItem.DicQueryFields, relationDomainItem.DicNumField, xmlIt.Clone(), typeFlag, taskType);
                            // Children of a matched element are searched only when IsMoveToChild
                            // is set; otherwise its whole subtree is skipped.
                            if (relationDomainItem.IsMoveToChild)
                            {
                                ImportChildNodes(relationShipDomains, xmlIt.Clone(), sjxh, typeFlag, taskType);
                            }
                        }
                    }
                    while (xmlIt.MoveToNext());
                }
            }
            catch (Exception e)
            {
                log.WriteLog(StringTable.SCtrl(4242));
                log.WriteLog(e);
                throw e;
            }
        }

        public void LoadTranslationMaps(string dllName)
        {
            //加载程序集中嵌入的静态字典表
            try
            {
                // The resource is looked up in the named assembly under the assembly name plus a
                // fixed suffix from StringTable.
                string resourceName = dllName + StringTable.SCtrl(4294);
                var stream = System.Reflection.Assembly.Load(dllName).GetManifestResourceStream(resourceName);
                XmlDocument xmldocAutog = new XmlDocument();
                // A null resolver stops the loader from fetching any external resource the
                // document refers to.
                xmldocAutog.XmlResolver = null;
                xmldocAutog.Load(stream);

                // Each of four sections, located by XPath strings from StringTable, fills one map.
                // A missing section leaves its map as it was, and a found section replaces it with
                // a new dictionary.
                XmlNode xmlnodeTaskType =
                    xmldocAutog.SelectSingleNode(StringTable.SCtrl(4332));
                if (null != xmlnodeTaskType)
                {
                    this.TranslationMapOne = new Dictionary<string, string>();
                    foreach (XmlNode childNode in xmlnodeTaskType.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element)
                        {
                            XmlElement item = childNode as XmlElement;
                            // Each child element adds one pair, with key and value taken from two
                            // attributes named in StringTable. A missing attribute gives an empty
                            // string. A repeated key makes Add throw, which leaves the map partly
                            // filled before the error is logged and rethrown.
                            this.TranslationMapOne.Add(item.GetAttribute(StringTable.SCtrl(4362)), item.GetAttribute(StringTable.SCtrl(4376)));

                        }
                    }
                }

                XmlNode xmlnodeLimitType =
                    xmldocAutog.SelectSingleNode(StringTable.SCtrl(4390));
                if (null != xmlnodeLimitType)
                {
                    this.TranslationMapTwo = new Dictionary<string, string>();
                    foreach (XmlNode childNode in xmlnodeLimitType.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element)
                        {
                            XmlElement item = childNode as XmlElement;
                            this.TranslationMapTwo.Add(item.GetAttribute(StringTable.SCtrl(4362)), item.GetAttribute(StringTable.SCtrl(4376)));

                        }
                    }
                }


                XmlNode xmlnodeLicenseType =
                    xmldocAutog.SelectSingleNode(StringTable.SCtrl(4420));
                if (null != xmlnodeLicenseType)
                {
                    this.TranslationMapThree = new Dictionary<string, string>();
                    foreach (XmlNode childNode in xmlnodeLicenseType.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element)
                        {
                            XmlElement item = childNode as XmlElement;
                            this.TranslationMapThree.Add(item.GetAttribute(StringTable.SCtrl(4362)), item.GetAttribute(StringTable.SCtrl(4376)));

                        }
                    }
                }

                XmlNode xmlnodeXKFileType =
                    xmldocAutog.SelectSingleNode(StringTable.SCtrl(4450));
                if (null != xmlnodeXKFileType)
                {
                    this.TranslationMapFour = new Dictionary<string, string>();
                    foreach (XmlNode childNode in xmlnodeXKFileType.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element)
                        {
                            XmlElement item = childNode as XmlElement;
                            this.TranslationMapFour.Add(item.GetAttribute(StringTable.SCtrl(4362)), item.GetAttribute(StringTable.SCtrl(4376)));

                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.WriteLog(StringTable.SCtrl(4480));
                log.WriteLog(e);
                throw e;
            }



        }


        /// <summary>
        /// 为新增行赋值
        /// </summary>
        /// <param name="o">查询业务字段(Dictionary<字段名,业务影射>)</param>
        /// <param name="s">所有影射对应字典</param>
        /// <param name="u">包含的重复字段</param>
        /// <param name="v">新增行</param>
        public void FillRowFromQuery(Dictionary<string, string> o, Dictionary<string, string> s, Dictionary<string, string> u, DataRow v, Dictionary<string, bool> w)
        {


            // Static columns come first. The column matching the StringTable.SCtrl(4022) key,
            // compared ignoring case, takes the value stored under that key in u when present,
            // else a new Guid object. A flagged column with an empty value gets DBNull, and
            // anything else is stored as given.
            foreach (KeyValuePair<string, string> item in o)
            {
                if (StringTable.SCtrl(4022).Equals(item.Key, StringComparison.OrdinalIgnoreCase))
                {

                    if (u.ContainsKey(StringTable.SCtrl(4022)))
                    {
                        v[item.Key] = u[StringTable.SCtrl(4022)];
                    }
                    else
                    {
                        v[item.Key] = Guid.NewGuid();
                    }

                }
                else if (string.IsNullOrEmpty(item.Value) && w.ContainsKey(item.Key) && w[item.Key])
                {
                    v[item.Key] = DBNull.Value;
                }
                else
                {
                    v[item.Key] = item.Value;
                }
            }
            // s maps each column to a key in u. Columns with an empty mapping, or whose key u
            // lacks, are left unchanged.
            foreach (KeyValuePair<string, string> item in s)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    if (u.ContainsKey(item.Value))
                    {

                        string value = u[item.Value];

                        bool flag = w.ContainsKey(item.Key) && w[item.Key];

                        // An empty value in a flagged column becomes DBNull.
                        if (string.IsNullOrEmpty(value) & flag)
                        {
                            v[item.Key] = DBNull.Value;
                        }
                        else
                        {
                            // A flagged column whose text contains either StringTable marker is
                            // converted with cmm.Str2Decimal. Other values are stored as the raw
                            // string.
                            if (flag && (value.Contains(StringTable.SCtrl(4504)) || value.Contains(StringTable.SCtrl(4510))))
                            {
                                v[item.Key] = cmm.Str2Decimal(value);
                            }
                            else
                            {
                                v[item.Key] = value;
                            }
                        }
                    }
                }
            }
        }

        public void FillRowFromRecord(Dictionary<string, string> o, Dictionary<string, string> s, QingBiaoData u, DataRow v, Dictionary<string, bool> w)
        {


            // Unlike FillRowFromQuery, the key column always gets a new Guid here, never a value
            // from the source.
            foreach (KeyValuePair<string, string> item in o)
            {
                if (StringTable.SCtrl(4022).Equals(item.Key, StringComparison.OrdinalIgnoreCase))
                {

                    v[item.Key] = Guid.NewGuid();


                }
                else if (string.IsNullOrEmpty(item.Value) && w.ContainsKey(item.Key) && w[item.Key])
                {
                    v[item.Key] = DBNull.Value;
                }
                else
                {
                    v[item.Key] = item.Value;
                }
            }
            foreach (KeyValuePair<string, string> item in s)
            {
                // With a null record every mapped column is skipped, so only the static columns
                // are set.
                if (null != u)
                {
                    // The mapped value is read from the record through cmm.GetKeyString with null
                    // as its last argument. The empty, flagged and decimal rules then match
                    // FillRowFromQuery.
                    string value = cmm.GetKeyString(u, item.Value, null);

                    bool flag = w.ContainsKey(item.Key) && w[item.Key];

                    if (string.IsNullOrEmpty(value) & flag)
                    {
                        v[item.Key] = DBNull.Value;
                    }
                    else
                    {
                        if (flag && (value.Contains(StringTable.SCtrl(4504)) || value.Contains(StringTable.SCtrl(4510))))
                        {
                            v[item.Key] = cmm.Str2Decimal(value);
                        }
                        else
                        {
                            v[item.Key] = value;
                        }
                    }
                }
            }
        }


        #endregion

        #region 计算时间


        public long GetNowTicks()
        {
            // Returns local-time ticks of 100 nanoseconds each, meant to be passed to
            // FormatElapsedSeconds later.
            return DateTime.Now.Ticks;
        }
        public string FormatElapsedSeconds(long s)
        {
            // Divides the tick difference by 10,000 for milliseconds and by 1,000 for seconds,
            // keeping fractions. For example, 25,000,000 elapsed ticks give 2500 ms and return
            // "2.5".
            return (((DateTime.Now.Ticks - s) / 10000d) / 1000d).ToString();
        }

        #endregion
    }
}
