/*
 * Loads bid-evaluation data through Enterprise Library Database objects and stores the results in
 * lists on GlobalQingBiao.gDate. The SQL text for each query comes from configured lists in
 * GlobalQingBiao.gSql, chosen by the current area code, with entries marked "default" used when no
 * area entry matches. GetQingBiaoDate fills the check-result lists for each visible BS_JC item.
 * The other loaders fill price-comparison lists: totals with a rate string, unit prices compared
 * against aggregated values, and labor, material, machine and overhead ratios. Query rows become
 * typed objects through DatabTableToList, which copies columns onto properties of the same name.
 * GetQingBiaoDate, GetAllTotal, GetDec, GetZj_Info and both unit-price loaders log and swallow
 * exceptions, while GetZj, GetQingBiaoCsfHj and GetQingBiaoLaborUnitPrice can throw to their
 * callers.
 */
#region 名称空间及全局变量声明

using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using DataTable = System.Data.DataTable;

#endregion

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// Has only static members and keeps no state of its own; every loader reads its inputs from
    /// GlobalQingBiao and writes its results back there.
    /// </summary>
    public class OldQingBiaoDataHelper
    {
        #region 获取BSJC Sql

        /// <summary>
        /// 获取BSJC Sql
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public static string GetBsjcSql(string tableName)
        {
            string value = "";
            // Area-specific entries are preferred: an entry matches when its Table equals
            // tableName and its XiaQu contains the current area code from GlobalQingBiao.gPro.
            var lstSet = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlBsjc.Where(k => k.Table == tableName && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            if (lstSet == null || lstSet.Count <= 0)
            {
                // This fallback requires XiaQu to equal "default" exactly, whereas the
                // control-price and bid-header lookups below accept any XiaQu that contains
                // "default".
                lstSet = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlBsjc.Where(k => k.Table == tableName && k.XiaQu == "default").ToList();
            }
            if (lstSet != null && lstSet.Count > 0)
            {
                // When several entries match, the first in configuration order wins; with no match
                // the empty string is returned, which GetQingBiaoDate treats as a missing
                // statement.
                value = lstSet.First().Sql;
            }
            return value;
        }
        #endregion
        #region 获取控制价sql

        /// <summary>
        /// 获取控制价sql
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public static QingBiao_Sql_KZJ GetKzjSqlInfo(string type)
        {
            // Uses the same two-step lookup as GetBsjcSql, keyed by Type: area-code matches first,
            // then entries whose XiaQu contains "default". The first match is returned, or null
            // when nothing matches, so callers such as GetAllTotal and GetZj check for null and
            // throw.
            List<QingBiao_Sql_KZJ> lstKzjSql =
                GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlKzj.Where(k => k.Type == type && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            lstKzjSql = lstKzjSql != null && lstKzjSql.Count > 0 ? lstKzjSql : GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlKzj.Where(k => k.Type == type && k.XiaQu.Contains("default")).ToList();
            if (lstKzjSql != null && lstKzjSql.Count > 0)
            {
                return lstKzjSql.First();
            }
            return null;
        }
        #endregion
        #region 获取投标头sql

        /// <summary>
        /// 获取投标头sql
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public static QingBiao_Sql_TBTZ GetTbtzSqlInfo(string type)
        {
            // Mirrors GetKzjSqlInfo over the bid-header list and returns the first matching entry
            // or null.
            List<QingBiao_Sql_TBTZ> lstTbtzSql =
                GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlTbtz.Where(k => k.Type == type && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            lstTbtzSql = lstTbtzSql != null && lstTbtzSql.Count > 0 ? lstTbtzSql : GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlTbtz.Where(k => k.Type == type && k.XiaQu.Contains("default")).ToList();
            if (lstTbtzSql != null && lstTbtzSql.Count > 0)
            {
                return lstTbtzSql.First();
            }
            return null;
        }
        #endregion

        #region 获取清标数据

        /// <summary>
        /// 获取清标数据
        /// </summary>
        /// <param name="db"></param>
        /// <param name="AreaCode"></param>
        /// <returns></returns>
        public static bool GetQingBiaoDate(Database db, string AreaCode)
        {
            try
            {
                // All seven result lists are replaced before loading. A failure partway through
                // therefore leaves the lists loaded so far filled and the rest empty, rather than
                // holding data from an earlier run.
                GlobalQingBiao.gDate.listMeasureAccordCheck = new List<QingBiao_Date_MeasureAccordCheck>();
                GlobalQingBiao.gDate.listQingDanAccordCheck = new List<QingBiao_Date_QingDanAccordCheck>();
                GlobalQingBiao.gDate.listQingDanItem = new List<QingBiao_Date_QingDanItem>();
                GlobalQingBiao.gDate.listQuFeiCheck = new List<QingBiao_Date_QuFeiCheck>();
                GlobalQingBiao.gDate.listOtherAccordCheck = new List<QingBiao_Date_OtherAccordCheck>();
                GlobalQingBiao.gDate.listMathErrors = new List<QingBiao_Date_MathErrors>();
                GlobalQingBiao.gDate.listMeasuresXMCheck = new List<QingBiao_Date_MeasuresXMCheck>();


                #region 将BS_Enum表中得到数据转换为字典
                Dictionary<string, string> dict = new Dictionary<string, string>();
                string sql = "";
               

                // BS_Enum maps ItemTypeValue codes to display text; the dictionary is keyed by the
                // value (column 1), with the text (column 0) as the entry.
                sql = @"select ItemTypeText,ItemTypeValue from BS_Enum  ";
                DbCommand dbCommandC = db.GetSqlStringCommand(sql);
                DataView dvToC = db.ExecuteDataView(dbCommandC);

                for (int i = 0; i < dvToC.Table.Rows.Count; i++)
                {
                    var objC = dvToC.Table.Rows[i].ItemArray;
                    // Dictionary.Add throws on a repeated ItemTypeValue, and the catch below turns
                    // that into a false result.
                    dict.Add(objC[1].ToString(), objC[0].ToString());
                }
                #endregion


                sql = "";

                #region 生成的table 根据   GlobalQingBiao.gSet.showDQCheckInfo[i].Table
                // Only check items that are visible and come from BS_JC are loaded; each item's
                // Table name selects both the SQL and the target list.
                var lstBsjc = GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility && f.ItemFrom == "BS_JC").ToList();
                foreach (var item in lstBsjc)
                {
                    sql = GetBsjcSql(item.Table);
                    if (string.IsNullOrEmpty(sql))
                    {
                        // A single check item without SQL stops the whole load with false, after
                        // earlier items in the loop have already been stored.
                        Log.Write2LogFiles("检测项：" + item.Mc + "，没有Sql语句");
                        return false;
                    }
                    // The query runs for every selected item, but rows for a Table name not listed
                    // in the switch are discarded.
                    DataTable dt = GetDataTable(db, sql);

                    switch (item.Table)
                    {
                        case "BS_JC_QingDanAccordCheck":
                            //清单符合性检查
                            GlobalQingBiao.gDate.listQingDanAccordCheck = DatabTableToList<QingBiao_Date_QingDanAccordCheck>(dt);
                            GlobalQingBiao.gDate.listQingDanAccordCheck.ForEach(s =>
                            {
                                // ErrorType codes 1 to 25 are replaced by their BS_Enum text, so
                                // "3" becomes dict["3"]; other values pass through unchanged.
                                s.ErrorType = TrnasItemTypeValue(s.ErrorType, dict);
                            });
                            Log.Write2LogFiles("清单符合性检查");
                            break;
                        case "BS_Temp_QingDanItem":
                            //三级项目数
                            GlobalQingBiao.gDate.listQingDanItem = DatabTableToList<QingBiao_Date_QingDanItem>(dt);
                            Log.Write2LogFiles("加载表格数据三级项目数");
                            break;
                        case "BS_JC_MeasureAccordCheck":
                            //计量符合规范检查 
                            GlobalQingBiao.gDate.listMeasureAccordCheck = DatabTableToList<QingBiao_Date_MeasureAccordCheck>(dt);
                            GlobalQingBiao.gDate.listMeasureAccordCheck.ForEach(s =>
                            {
                                s.ErrorType = TrnasItemTypeValue(s.ErrorType, dict);
                            });
                            Log.Write2LogFiles("计量符合规范");
                            break;
                        case "BS_JC_MeasuresXMCheck":
                            //措施项目检查
                            GlobalQingBiao.gDate.listMeasuresXMCheck = DatabTableToList<QingBiao_Date_MeasuresXMCheck>(dt);
                            Log.Write2LogFiles("措施项目检查");
                            break;
                        case "BS_JC_OtherAccordCheck":
                            //其他影响因素检查
                            GlobalQingBiao.gDate.listOtherAccordCheck = DatabTableToList<QingBiao_Date_OtherAccordCheck>(dt);
                            Log.Write2LogFiles("其他影响因素检查");
                            break;
                        case "BS_JC_QuFeiCheck":
                            //取费符合规范检查
                            GlobalQingBiao.gDate.listQuFeiCheck = DatabTableToList<QingBiao_Date_QuFeiCheck>(dt);
                            GlobalQingBiao.gDate.listQuFeiCheck.ForEach(s =>
                            {
                                // Copies GuiDingFL into the display property, so the shown value
                                // starts equal to the loaded one.
                                s.GuiDingFL_show = s.GuiDingFL;
                            });
                            Log.Write2LogFiles("取费符合规范");
                            break;
                        case "BS_JC_MathErrors":
                            //数学性错误规则检查
                            GlobalQingBiao.gDate.listMathErrors = DatabTableToList<QingBiao_Date_MathErrors>(dt);
                            Log.Write2LogFiles("数学性错误规则检查");
                            break;

                    }


                }
                #endregion

                // True only when every selected item had SQL and all of its queries and
                // conversions succeeded.
                return true;
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("投标清标获取数据异常：" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
        }
        #endregion

        #region 将数据转换为表格中的类型
        /// <summary>
        /// 将数据转换为表格中的类型
        /// </summary>
        /// <param name="nowValue">当前值</param>
        /// <param name="dict">数据集合</param>
        /// <returns></returns>
        private static string TrnasItemTypeValue(string nowValue, Dictionary<string, string> dict)//BS_Enum
        {
            string myValue = "";
            // Null, empty or whitespace input gets a fixed message instead of a lookup.
            if (!string.IsNullOrWhiteSpace(nowValue))
            {
                int newValue = 0;
                // A failed parse leaves newValue at 0, so non-numeric text falls through to the
                // else branch and is returned unchanged: "abc" stays "abc", and "30" also stays
                // "30" because it is out of range.
                int.TryParse(nowValue, out newValue);
                if (newValue > 0 && newValue < 26)
                {
                    // The lookup uses the original text, not the parsed number, so the key must
                    // match the BS_Enum ItemTypeValue text exactly. A missing key throws
                    // KeyNotFoundException, which reaches GetQingBiaoDate's catch.
                    myValue = dict[nowValue];
                }
                else
                {
                    myValue = nowValue;
                }
            }
            else
            {
                myValue = "检测地方没有传人ErrorType";
            }

            return myValue;
        }

        #endregion

        #region 获取DataTable类型数据集
        /// <summary>
        /// 获取DataTable类型数据集
        /// </summary>
        /// <param name="db"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(Database db, string sql)
        {
            DbCommand cmd = db.GetSqlStringCommand(sql);

            // Runs the SQL through the Database object and copies the resulting view into a new
            // DataTable with DataView.ToTable.
            return db.ExecuteDataView(cmd).ToTable();
        }

        #endregion

        #region 数据类型转换

        #region 将datatable的值转化为list<T>
        /// <summary>
        /// 将datatable的值转化为list<T>
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<TResult> DatabTableToList<TResult>(DataTable dt) where TResult : class, new()
        {
            var prlist = new List<PropertyInfo>();
            // Only public properties whose name matches a column of dt are kept, so the property
            // list is built once and reused for every row.
            Array.ForEach(typeof(TResult).GetProperties(), p =>
            {
                if (dt.Columns.IndexOf(p.Name) != -1)
                    prlist.Add(p);
            });

            var oblist = new List<TResult>();
            foreach (DataRow row in dt.Rows)
            {
                // The new() constraint gives each row a fresh instance; properties with no
                // matching column keep their default values.
                var ob = new TResult();
                prlist.ForEach(p =>
                {
                    // DBNull cells are skipped, leaving the property at its default. Other values
                    // are assigned as-is through reflection, so the column type must be assignable
                    // to the property type or SetValue throws ArgumentException. An empty table
                    // yields an empty list.
                    if (row[p.Name] != DBNull.Value)
                        p.SetValue(ob, row[p.Name], null);
                });

                oblist.Add(ob);
            }
            return oblist;
        }
        #endregion
        #region list转化为数据表结构

        #region list<T>对象转化为datatable
        /// <summary>
        /// list<T>对象转化为datatable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataTable ListToDatabTable<T>(List<T> items)
        {
            // The table is named after T, and its columns follow the order of T's public instance
            // properties.
            var tb = new DataTable(typeof(T).Name);

            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (var prop in props)
            {
                // DataTable columns do not accept Nullable<T>, so nullable value types are
                // unwrapped; a double? property, for example, becomes a double column.
                Type t = GetCoreType(prop.PropertyType);
                tb.Columns.Add(prop.Name, t);
            }

            foreach (T item in items)
            {
                // Values are gathered in the same property order as the columns, so Rows.Add can
                // take the array by position.
                var values = new object[props.Length];

                for (var i = 0; i < props.Length; i++)
                {
                    values[i] = props[i].GetValue(item, null);
                }

                tb.Rows.Add(values);
            }
            return tb;
        }
        #endregion
        #region 将数据类型转换为C#的数据类型
        /// <summary>
        /// 将数据类型转换为C#的数据类型
        /// </summary>
        /// <param name="t">数据库的Type类型</param>
        /// <returns></returns>
        public static Type GetCoreType(Type t)
        {
            // Reference types come back unchanged, Nullable<int> becomes int, and a plain int is
            // returned as is; a null t is returned as null without calling IsNullable.
            if (t != null && IsNullable(t))
            {
                if (!t.IsValueType)
                {
                    return t;
                }
                else
                {
                    return Nullable.GetUnderlyingType(t);
                }
            }
            else
            {
                return t;
            }
        }
        /// <summary>
        /// Determine whether type is nullable
        /// </summary>
        public static bool IsNullable(Type t)
        {
            // True for every reference type and for closed Nullable<> types; all other value types
            // give false.
            return !t.IsValueType || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>));
        }
        #endregion
        #endregion

        #region datatable 类型存入数据库中
        /// <summary>
        /// 更新数据库中的datarow
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dbPath"></param>
        /// <param name="tableName"></param>
        public static void DataTableToDB(DataTable dt, string dbPath, string tableName)
        {
            // Hands the table, its target name and the database path to DataTableDbAccess, which
            // does the writing; nothing is returned and failures are not caught here.
            DataTableDbAccess dataloader = new DataTableDbAccess(dt, tableName);
            dataloader.loadDataTable2DB(dt, dbPath);
        }
        #endregion
        #endregion


        #region 投标总价清标数据获取备份
        /// <summary>
        /// 获取清标投标表数据
        /// </summary>
        /// <param name="db"></param>
        /// <param name="AreaCode"></param>
        public static void GetQingBiaoTbZj(Database db,  string AreaCode)
        {
            // One query result feeds both totals below. If GetAllTotal fails, it returns an empty
            // list, GetDec then returns 0, and both totals come out 0.
            var lst = GetAllTotal(db);


            //控制价
            double kzj = GetDec(GlobalQingBiao.gPro.kzj_Id, lst, AreaCode);

            //控制价
            string sKzj = string.IsNullOrEmpty(Convert.ToString(kzj)) ? "0" : kzj.ToString();

            //招标文件控制价
            GlobalQingBiao.gDate.listKzjBj_TbZj.Add(sKzj);

            //投标总价
            double tbTotal = GetDec(GlobalQingBiao.gPro.tbzj_Id, lst, AreaCode);


            //投标总价
            string sTbTotal = string.IsNullOrEmpty(Convert.ToString(tbTotal)) ? "0" : tbTotal.ToString();

            //投标总价
            GlobalQingBiao.gDate.listKzjBj_TbZj.Add(sTbTotal);

            //下浮率
            if (!string.IsNullOrEmpty(Convert.ToString(kzj)) && !string.IsNullOrEmpty(Convert.ToString(tbTotal)) && tbTotal != 0)
            {
                // The rate is (control - bid) / bid, shown as a percent with up to two decimals;
                // control 1000 and bid 800 give 0.25, shown as "25%".
                string sxfl = ((kzj - tbTotal) / tbTotal).ToString("0.##%");
                GlobalQingBiao.gDate.listKzjBj_TbZj.Add(sxfl); //下浮率
            }
            else
            {
                // With a zero bid total, the literal text "0.##%" is added so the list still gets
                // its third entry.
                GlobalQingBiao.gDate.listKzjBj_TbZj.Add("0.##%"); //下浮率
            }

            Log.Write2LogFiles("获取清标投标表数据总价");
        }

        #endregion

        #region 措施费汇总 清标数据获取备份
        /// <summary>
        /// 获取措施费汇总清标数据
        /// </summary>
        /// <param name="db"></param>
        /// <param name="conn"></param>
        /// <param name="AreaCode"></param>
        public static void GetQingBiaoCsfHj(Database db, DbConnection conn,  string AreaCode)
        {
            //获取总价项种类Id
            //控制价措施费汇总
            string sKzj = GetZj(QingBiaoCommonHelper.GetZjcs(AreaCode, GlobalQingBiao.gPro.cshjId, GlobalQingBiao.gPro.kzj_Id, db, conn), db, GlobalQingBiao.gPro.kzj_Id);
            // GetZj passes the GetZjcs result through when it is non-empty and only queries when
            // it is empty, giving "0" for an empty query result. Convert.ToDecimal throws on
            // non-numeric text, and nothing in this method catches it.
            decimal kzj = Convert.ToDecimal(sKzj);
            // Uses the same three-entry layout as GetQingBiaoTbZj, appended to listKzjBj_CsfHj:
            // control, bid, then rate.
            GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(sKzj);

            //投标总价措施费汇总
            string sTouBiaoTotal =
                GetZj(QingBiaoCommonHelper.GetZjcs(AreaCode, GlobalQingBiao.gPro.cshjId, GlobalQingBiao.gPro.tbzj_Id, db, conn), db,
                    GlobalQingBiao.gPro.tbzj_Id);
            decimal tbTotal = Convert.ToDecimal(sTouBiaoTotal);
            GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(sTouBiaoTotal);
            //下浮率
            if (tbTotal != 0)
            {
                // Uses decimal arithmetic; control 50 and bid 40 give 0.25, shown as "25%".
                string sxfl = ((kzj - tbTotal) / tbTotal).ToString("0.##%");
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(sxfl); //下浮率
            }
            else
            {
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add("0.##%"); //下浮率
            }

            Log.Write2LogFiles("获取清标措施费汇总");
        }
        #endregion

        #region 获取所有标段的总价


        /// <summary>
        /// 获取所有标段的总价
        /// </summary>
        /// <returns></returns>
        public static List<QingBiao_Data_KzjBj_TbZj> GetAllTotal(Database db)
        {
            try
            {
                // The "GetTbzj" entry's SQL returns rows for every section, which GetDec later
                // filters by DanWeiGuid and OrderNum.
                QingBiao_Sql_KZJ kzjSql = GetKzjSqlInfo("GetTbzj");

                if (kzjSql == null)
                {
                    throw new Exception("未查询到对应的数据库查询语句");
                }

                // string.Format with no arguments collapses doubled braces and throws
                // FormatException on any placeholder, which the catch turns into an empty list.
                string sql = string.Format(kzjSql.Sql);

                return DatabTableToList<QingBiao_Data_KzjBj_TbZj>(GetDataTable(db, sql));
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取所有标段的总价错误，错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
                // An empty list on any failure makes GetDec return 0 for both totals.
                return new List<QingBiao_Data_KzjBj_TbZj>();
            }

        }
        #endregion

        #region 获取控制价或投标总价
        /// <summary>
        /// 获取控制价或投标总价
        /// </summary>
        /// <param name="DanWeiGuid">控制价或投标总价Id</param>
        /// <param name="LstTbZj">投标总价排序正确数据</param>
        /// <param name="areacode">地区编码</param> 
        /// <returns></returns>
        public static double GetDec(string DanWeiGuid, List<QingBiao_Data_KzjBj_TbZj> LstTbZj, string areacode)
        {
            try
            {
                //分组，并统计匹配数量
                var aa = LstTbZj.Where(o => o.DanWeiGuid == DanWeiGuid).GroupBy(o => Convert.ToDouble(o.OrderNum));
                // Rows for DanWeiGuid are grouped by OrderNum as a double. With no matching rows,
                // FirstOrDefault gives null, the Count call throws, and the catch returns 0.
                int num = aa.FirstOrDefault().Count();
                //选取匹配数量最少的分组的key，OrderNum值
                double sNum = aa.FirstOrDefault().Key;
                // Picks the group with the fewest rows, keeping the first group on ties. For
                // example, OrderNum 1 with three rows, 2 with one and 3 with one selects 2, since
                // 3 is not strictly fewer.
                foreach (var item in aa)
                {
                    if (item.Count() < num)
                    {
                        num = item.Count();
                        sNum = item.Key;
                    }
                }
                if (GlobalQingBiao.gPro.tbzj_Id == DanWeiGuid)
                {
                    QingBiao_Sql_KZJ kzjSql = GetKzjSqlInfo("GetKzjNum");
                    sNum = kzjSql != null && !(string.IsNullOrEmpty(kzjSql.Key)) ? Convert.ToDouble(kzjSql.Key) : sNum;

                }
                // Sums TouBiaoTotal over every row of that DanWeiGuid with the chosen OrderNum; a
                // non-numeric total also ends in the catch with 0.
                return LstTbZj.Where(o => o.DanWeiGuid == DanWeiGuid && Convert.ToDouble(o.OrderNum) == sNum).Sum(o => Convert.ToDouble(o.TouBiaoTotal));
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取控制价或投标总价,获取最优值错误，错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// 获取总价项
        /// </summary>
        /// <param name="zj">总价Id</param>
        /// <param name="db">数据库操作对象</param>
        /// <param name="DanWeiGuid">对应值</param>
        /// <returns></returns>
        public static string GetZj(string zj, Database db, string DanWeiGuid)
        {
            // Only an empty zj triggers a query; any other value, including "0", is returned
            // unchanged.
            if (zj == "")
            {
                QingBiao_Sql_KZJ kzjSql;
                //招标文件控制价
                if (DanWeiGuid == GlobalQingBiao.gPro.kzj_Id)
                {
                    kzjSql = GetKzjSqlInfo("GetZjKzj");
                    if (kzjSql == null)
                    {
                        throw new Exception("未查询到对应的数据库查询语句");
                    }
                }
                else
                {

                    kzjSql = GetKzjSqlInfo("GetZjTb");
                    if (kzjSql == null)
                    {
                        throw new Exception("未查询到对应的数据库查询语句");
                    }
                }
                // The entry's Key is the sub-key that GetZj_Info passes as the second format
                // argument.
                string subKey = kzjSql.Key;
                zj = GetZj_Info(db, DanWeiGuid, kzjSql, subKey);

                // For area code BS-JSSB, a first result of "0" triggers one retry with a fixed
                // sub-key in place of the configured Key.
                if (GlobalQingBiao.gPro.AreaCode == "BS-JSSB"
                    && zj == "0") //8码取值为0
                {
                    zj = GetZj_Info(db, DanWeiGuid, kzjSql, "0030101002");
                }

            }

            return zj;
        }


        private static string GetZj_Info(Database db, string DanWeiGuid, QingBiao_Sql_KZJ kzjSql, string subKey)
        {
            // result starts at "0", so a failed query returns "0" after logging.
            var result = "0";
            try
            {
                // kzjSql.Sql takes DanWeiGuid as {0} and subKey as {1}, both placed directly into
                // the SQL text.
                string sql = string.Format(kzjSql.Sql, DanWeiGuid, subKey);
                DbCommand cmd = db.GetSqlStringCommand(sql);
                var obj = db.ExecuteScalar(cmd);
                // A null or DBNull scalar converts to an empty string and becomes "0".
                result = string.IsNullOrEmpty(Convert.ToString(obj)) ? "0" : Convert.ToString(obj);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取总价项错误，错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return result;
        }
        #endregion
        
        #region 获取清标分部分项综合单价Old
        /// <summary>
        /// 获取清标分部分项综合单价Old
        /// </summary>
        /// <param name="db"></param>
        public static void GetQingBiaoZongHeUnitPrice(Database db)
        {
            try
            {
                // Uses two configured queries: "GetZhdj" supplies the per-item unit prices and
                // "GetHedj" the values they are compared against. A missing entry throws into the
                // catch below.
                QingBiao_Sql_KZJ kzjSql = GetKzjSqlInfo("GetZhdj");

                if (kzjSql == null)
                {
                    throw new Exception("未查询到对应的数据库查询语句");
                }

                string sqlStr = kzjSql.Sql;//获取sql语句

                DataTable dtZHdj = GetDataTable(db, sqlStr);//获取多个标段的数据

                // listKzjBj_TbDj is replaced on each call.
                GlobalQingBiao.gDate.listKzjBj_TbDj = DatabTableToList<QingBiao_Data_KzjBj_TbDj>(dtZHdj);

                //zhdj分部分项综合单价
                kzjSql = GetKzjSqlInfo("GetHedj");

                if (kzjSql == null)
                {
                    throw new Exception("未查询到对应的数据库查询语句");
                }

                string sqlheStr = kzjSql.Sql;//获取sql语句

                DataTable dtHedj = GetDataTable(db, sqlheStr);//获取多个标段的数据

                // Row_ID numbering restarts at 1 on each call and follows the query's row order.
                int numId = 1;
                foreach (var item in GlobalQingBiao.gDate.listKzjBj_TbDj)
                {
                    // Matches on both QingDanNO and DanWeiGCNO. SingleOrDefault throws when more
                    // than one row matches, which ends the loop in the catch with earlier items
                    // already updated.
                    DataRow ddj = dtHedj.Select("QingDanNO='" + item.QingDanNO + "' and DanWeiGCNO='" + item.DanWeiGCNO + "'").SingleOrDefault();
                    // No match or a blank value gives "0".
                    item.ZongHeTotalPrice = ddj == null || string.IsNullOrEmpty(Convert.ToString(ddj["ZongHeTotalPrice"]))
                        ? "0"
                        : ddj["ZongHeTotalPrice"].ToString();//按标段匹配,汇总综合单价

                    // UnitPercent is (unit - total) / total; unit 110 against 100 gives 0.1,
                    // displayed as "10%". A zero total gives 0, displayed as "NaN%".
                    item.UnitPercent = Convert.ToDouble(item.ZongHeTotalPrice) == 0
                        ? 0
                        : (Convert.ToDouble(item.ZongHeUnitPrice) - Convert.ToDouble(item.ZongHeTotalPrice)) / Convert.ToDouble(item.ZongHeTotalPrice);

                    item.ShowUnitPercent = Convert.ToDouble(item.ZongHeTotalPrice) == 0
                        ? "NaN%" :
                        ((Convert.ToDouble(item.ZongHeUnitPrice) - Convert.ToDouble(item.ZongHeTotalPrice)) / Convert.ToDouble(item.ZongHeTotalPrice)).ToString("0.##%");

                    item.Row_ID = numId++;
                }
                Log.Write2LogFiles("获取分部分项综合单价综合单价");

                // Called last, so it runs only after every item was processed; its exceptions are
                // caught and logged by this method's catch.
                GetQingBiaoLaborUnitPrice(db);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取清标分部分项综合单价,获取项目数据错误，错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion

        #region 获取清标人材机比较

        /// <summary>
        /// 获取清标人材机比较
        /// </summary>
        /// <param name="db"></param>
        public static void GetQingBiaoLaborUnitPrice(Database db)
        {
            //工程造价人材机比较
            QingBiao_Sql_KZJ kzjSql = GetKzjSqlInfo("GetLabor");

            // There is no try/catch: a missing "GetLabor" or "GetLabortou" entry, or a bad
            // conversion, throws to the caller, and GetQingBiaoZongHeUnitPrice logs such errors.
            if (kzjSql == null)
            {
                throw new Exception("未查询到对应的数据库查询语句");
            }

            string sqlSr = kzjSql.Sql;//获取sql语句

            DataTable dt = GetDataTable(db, sqlSr);//获取多个标段的数据

            // listKzjBj_RcjDj is replaced with rows holding four unit prices per item as text.
            GlobalQingBiao.gDate.listKzjBj_RcjDj = DatabTableToList<QingBiao_Data_KzjBj_RcjDj>(dt);

            //获取投标人材机比较
            QingBiao_Sql_KZJ kzjSqlto = GetKzjSqlInfo("GetLabortou");

            if (kzjSqlto == null)
            {
                throw new Exception("未查询到对应的数据库查询语句");
            }

            string sqlStrto = kzjSqlto.Sql;//获取sql语句

            DataTable dtto = GetDataTable(db, sqlStrto);//获取多个标段的数据


            foreach (var item in GlobalQingBiao.gDate.listKzjBj_RcjDj)
            {
                // Bid rows are matched by QingDanNO and DanWeiGCNO as in the unit-price loader;
                // more than one match throws.
                DataRow dto =
                    dtto.Select("QingDanNO='" + item.QingDanNO + "' and DanWeiGCNO='" + item.DanWeiGCNO + "'")
                        .SingleOrDefault();//按标段匹配
                // Blank prices count as 0, while non-numeric text throws FormatException.
                double laberUnit =
                    Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(item.LaborUnitPrice)) ? "0" : Convert.ToString(item.LaborUnitPrice));

                double machineUnit =
                    Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(item.MachineUnitPrice)) ? "0" : Convert.ToString(item.MachineUnitPrice));

                double materialUnit =
                    Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(item.MaterialUnitPrice)) ? "0" : Convert.ToString(item.MaterialUnitPrice));

                double overUnit =
                    Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(item.OverheadUnitPrice)) ? "0" : Convert.ToString(item.OverheadUnitPrice));

                // A missing match gives all four bid-side values 0.
                double touLabor = Convert.ToDouble(dto == null || string.IsNullOrEmpty(Convert.ToString(dto["LaborUnitPrice_tb"])) ? "0" : dto["LaborUnitPrice_tb"].ToString());
                double touMachine = Convert.ToDouble(dto == null || string.IsNullOrEmpty(Convert.ToString(dto["MachineUnitPrice_tb"])) ? "0" : dto["MachineUnitPrice_tb"].ToString());
                double touMaterial = Convert.ToDouble(dto == null || string.IsNullOrEmpty(Convert.ToString(dto["MaterialUnitPrice_tb"])) ? "0" : dto["MaterialUnitPrice_tb"].ToString());
                double touOver = Convert.ToDouble(dto == null || string.IsNullOrEmpty(Convert.ToString(dto["OverheadUnitPrice_tb"])) ? "0" : dto["OverheadUnitPrice_tb"].ToString());
                #region 显示数据
                // Each ratio is (item - bid) / bid; labor 120 against 100 gives "20%". A zero
                // bid-side value shows the literal text "0.##%".
                item.ShowLaborUnitPrice = touLabor == 0 ? "0.##%" : ((laberUnit - touLabor) / touLabor).ToString("0.##%");
                item.ShowMachineUnitPrice = touMachine == 0 ? "0.##%" : ((machineUnit - touMachine) / touMachine).ToString("0.##%");
                item.ShowMaterialUnitPrice = touMaterial == 0 ? "0.##%" : ((materialUnit - touMaterial) / touMaterial).ToString("0.##%");
                item.ShowOverheadUnitPrice = touOver == 0 ? "0.##%" : ((overUnit - touOver) / touOver).ToString("0.##%");
                #endregion
                #region 存储值数据
                // The four price fields are overwritten with the raw ratio, such as "0.2", so
                // after this method they hold ratios rather than prices, with "0" for a zero
                // bid-side value.
                item.LaborUnitPrice = touLabor == 0 ? "0" : Convert.ToString((laberUnit - touLabor) / touLabor);
                item.MachineUnitPrice = touMachine == 0 ? "0" : Convert.ToString((machineUnit - touMachine) / touMachine);
                item.MaterialUnitPrice = touMaterial == 0 ? "0" : Convert.ToString((materialUnit - touMaterial) / touMaterial);
                item.OverheadUnitPrice = touOver == 0 ? "0" : Convert.ToString((overUnit - touOver) / touOver);
                #endregion
            }

            Log.Write2LogFiles("获取人材机比较");
        }
        #endregion

        #region 获取清标措施费综合单价
        /// <summary>
        /// 获取清标措施费综合单价
        /// </summary>
        /// <param name="db"></param>
        public static void GetQingBiaoCSZongHeUnitPrice(Database db)
        {
            try
            {
                // A fixed query joins measure-fee rows to their project rows and list-item rows.
                // It keeps only rows whose VOIDPBSC is 'F' in all three tables and orders them by
                // the two DLMCPXH columns.
                string sqlStr = @"select AAR1GC.名称 DanWeiGCName,ITM3QD.NUM "+
                            ",AARCSF1.措施费变量代号 MeasureItemId,AARCSF1.ROW_ID "+
                            ",AARCSF1.工程量文本表达式 Xmtz,AARCSF1.SUBGLDCONT ZongHeUnitPrice "+
                        "from AAa001cc2e3f45f5966581e928430f12_gcfsf AARCSF1 "+
                        "left join AAa001cc2e3f45f5966581e928430f12_gc AAR1GC on AARCSF1.SUBGLGCGUID=AAR1GC.ROW_ID "+
                        "left join AAa001cc2e3f45f5966581e928430f12_qdxm ITM3QD on AARCSF1.SUBGLITMGUID=ITM3QD.ROW_ID "+
                        "where AARCSF1.VOIDPBSC='F' and AAR1GC.VOIDPBSC='F' and ITM3QD.VOIDPBSC='F' "+
                        "order by AAR1GC.DLMCPXH asc,ITM3QD.DLMCPXH asc";

                DataTable dtZhdj = GetDataTable(db, sqlStr);
                int numId = 1;
                // Rows are appended to listKzjBj_CsfDj without clearing it, while Row_ID restarts
                // at 1, so a repeated call adds a second set numbered again from 1.
                foreach (DataRow row in dtZhdj.Rows)
                {
                    QingBiao_Data_KzjBj_CsfDj item = new QingBiao_Data_KzjBj_CsfDj();
                    item.DanWeiGCName = Convert.ToString(row["DanWeiGCName"]);
                    item.DanWeiGCNO = Convert.ToString(row["NUM"]);
                    // MeasureItemName and Xmtz both come from the Xmtz column.
                    item.MeasureItemName = Convert.ToString(row["Xmtz"]);
                    item.MeasureItemId = Convert.ToString(row["MeasureItemId"]);
                    item.Row_ID = numId++;
                    item.Xmtz = Convert.ToString(row["Xmtz"]);
                    item.ZongHeUnitPrice = Convert.ToDouble(row["ZongHeUnitPrice"]);

                    GlobalQingBiao.gDate.listKzjBj_CsfDj.Add(item);
                }

                // Sums per MEASUREITEMID through the database function getFYZH, and GROUPING SETS
                // adds a grand-total row whose MEASUREITEMID is null. The table prefix and project
                // id come from GlobalQingBiao.gPro and are concatenated into the SQL. Only rows
                // with SUBTBLISDELETE 'F' and a null PARTAGUID are counted.
                string fyzhSql = @"select MEASUREITEMID,getFYZH(0,SUM(AARFTTOL),sum(AARYDTOL),SUM(AARGGTOL),SUM(AARRGTOL),
                                                                   SUM(AARGSTOL),SUM(AARPGTOL),sum(AARQTTOL)) ZongHeTotalPrice  
                                                                   From " +
                    GlobalQingBiao.gPro.tableName_Start + @"tbfxjbhzbcsf 
                                                                   WHERE SUBTBLISDELETE = 'F' and PROJECTGUID = '" +
                    GlobalQingBiao.gPro.zbwjId + @"' and PARTAGUID is null
                                                                   GROUP BY GROUPING sets((MEASUREITEMID), ())";

                DataTable dt = GetDataTable(db, fyzhSql);

                foreach (var item in GlobalQingBiao.gDate.listKzjBj_CsfDj)
                {
                    // Matches by MeasureItemId alone; no match yields 0, which gives UnitPercent 0
                    // and the display "NaN%".
                    DataRow dr =
                        dt.Select("MeasureItemId='" + item.MeasureItemId + "'")
                            .SingleOrDefault();
                    string ddj = dr == null ? "0" : dr["ZongHeTotalPrice"].ToString();
                    item.ZongHeTotalPrice = Convert.ToDouble(ddj);
                    // Uses the same formula as the unit-price loader; unit 55 against total 50
                    // gives 0.1, displayed as "10%".
                    item.UnitPercent = item.ZongHeTotalPrice == 0 ? 0 : (item.ZongHeUnitPrice - item.ZongHeTotalPrice) / item.ZongHeTotalPrice;
                    item.ShowUnitPercent = item.ZongHeTotalPrice == 0 ? "NaN%" : ((item.ZongHeUnitPrice - item.ZongHeTotalPrice) / item.ZongHeTotalPrice).ToString("0.##%");
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取清标措施费综合单价,获取项目数据错误，错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion
    }
}
