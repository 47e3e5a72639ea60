/*
 * Loads bid-clearing check results and price comparison figures from a database into the shared
 * GlobalQingBiao state. GetQingBiaoDate is the entry point. It clears the result lists, picks a
 * SQL script for each visible check table from the configured script lists (by area, with an ALL
 * fallback), runs it and maps the rows onto model objects by column name through DatabTableToList.
 * When IsShowKzj is set it also fills the comparison lists, after first setting gPro.AreaCode,
 * because GetKzjSqlInfo and GetZj read that global rather than a parameter. The comparison helpers
 * append strings or objects to gDate lists, so readers depend on entry positions and on the lists
 * being reset before each run. The remaining helpers sum amounts with fixed SQL, and each retries
 * against a second table when the first sum is zero.
 */
using Alvorio.QB.QingBiaoModel;
using TorveRex.Bizlogic.SQLBizlogic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace TorveRex.Bizlogic.Helper {
    /// <summary>
    /// 操作旧清标表中数据帮助类
    /// </summary>
    public class OldQingBiaoDataHelper {

        /// <summary>
        /// 根据具体行政
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="AreaCode"></param>
        /// <returns></returns>
        public static string GetBsjcSql(string tableName, string AreaCode) {
            string sql = "";
            // XiaQu is matched with string Contains, which is a substring test. An AreaCode of
            // "37" matches a XiaQu of "3701,3702", and an empty AreaCode matches every entry whose
            // XiaQu is not null. The table name must match exactly.
            List<QingBiao_Sql_BSJC> sqlBsjcs = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlBsjc.Where(k => k.Table == tableName && k.XiaQu.Contains(AreaCode)).ToList();
            // Entries whose XiaQu is exactly "ALL" are used only when no area-specific script
            // matched. Unlike GetKzjSqlInfo and GetTbtzSqlInfo, a XiaQu that merely contains ALL
            // does not qualify here.
            sqlBsjcs = sqlBsjcs != null && sqlBsjcs.Count > 0 ? sqlBsjcs : GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlBsjc.Where(k => k.Table == tableName && k.XiaQu == "ALL").ToList();
            // When several scripts match, the first in list order wins. With no match the empty
            // string is returned, which GetQingBiaoDate treats as a missing script and stops on.
            if (sqlBsjcs != null && sqlBsjcs.Count > 0) {
                sql = sqlBsjcs.First().Sql;
            }
            return sql;
        }
        /// <summary>
        /// 获取控制价sql信息
        /// </summary>
        /// <returns></returns>
        public static QingBiao_Sql_KZJ GetKzjSqlInfo(string type) {
            // Reads the area code stored in GlobalQingBiao.gPro rather than a parameter, so
            // gPro.AreaCode must be set first; GetQingBiaoDate does this before its comparison
            // steps. Type must match exactly and XiaQu is a substring match.
            List<QingBiao_Sql_KZJ> listKzjs = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlKzj.Where(k => k.Type == type && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            // This fallback accepts any XiaQu containing "ALL", not only one equal to it.
            listKzjs = listKzjs != null && listKzjs.Count > 0 ? listKzjs : GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlKzj.Where(k => k.Type == type && k.XiaQu.Contains("ALL")).ToList();
            if (listKzjs != null && listKzjs.Count > 0) {
                return listKzjs.First();
            }
            // Null means no script of this type exists in either the area entries or the ALL
            // entries. GetAllTotal, GetZj and the unit-price methods turn that into an exception.
            return null;
        }

        /// <summary>
        /// 获取投标通知拦截类型
        /// </summary>
        /// <returns></returns>
        public static QingBiao_Sql_TBTZ GetTbtzSqlInfo(string type) {
            // Same area-then-ALL lookup as GetKzjSqlInfo, applied to the Tbtz script list and
            // keyed by the global area code.
            List<QingBiao_Sql_TBTZ> listTbtz = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlTbtz.Where(k => k.Type == type && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            listTbtz = listTbtz != null && listTbtz.Count > 0 ? listTbtz : GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlTbtz.Where(k => k.Type == type && k.XiaQu.Contains("ALL")).ToList();
            if (listTbtz != null && listTbtz.Count > 0) {
                return listTbtz.First();
            }
            return null;
        }
        /// <summary>
        /// 获取清标数据
        /// </summary>
        public static bool GetQingBiaoDate(Database db, string AreaCode, bool IsShowKzj) {
            // Everything below runs inside one try. Any exception from a query, from mapping, from
            // getErrType's dictionary lookup or from an unguarded comparison helper is logged and
            // ends the load with false. Lists assigned before the failure keep their new contents.
            try {
                // The seven result lists are replaced before any query runs. A check table that is
                // not visible, or that the loop never reaches, therefore shows as empty instead of
                // keeping results from an earlier call.
                GlobalQingBiao.gDate.listMeasureAccordCheck = new List<QingBiao_Date_MeasureAccordCheck>();
                GlobalQingBiao.gDate.listQingDanAccordCheck = new List<QingBiao_Date_QingDanAccordCheck>();
                GlobalQingBiao.gDate.listQingDanItem = new List<QingBiao_Date_QingDanItem>();
                GlobalQingBiao.gDate.listQuFeiCheck = new List<QingBiao_Date_QuFeiCheck>();
                GlobalQingBiao.gDate.listOtherAccordCheck = new List<QingBiao_Date_OtherAccordCheck>();
                GlobalQingBiao.gDate.listMathErrors = new List<QingBiao_Date_MathErrors>();
                GlobalQingBiao.gDate.listMeasuresXMCheck = new List<QingBiao_Date_MeasuresXMCheck>();
                string bsjcSql = "";
                // This maps the error-type code (ZJLXCode) to its name (ZJLXName). Add throws on a
                // duplicate code, and the catch below turns that into a false return.
                Dictionary<string, string> errorTypeCodeDic = new Dictionary<string, string>();
                // The code table is read before the loop because the clearance and measure checks
                // below translate each row's error code through it.
                DbCommand sqlCommand2 = db.GetSqlStringCommand("select ZJLXCode,ZJLXName from ClearCheck_BiaoDingZjLX");
                DataView dvDefault2 = db.ExecuteDataView(sqlCommand2);

                // Column 0 is the code and column 1 the name, in the order the select lists them.
                for (int i = 0; i < dvDefault2.Table.Rows.Count; i++) {
                    object[] array = dvDefault2.Table.Rows[i].ItemArray;
                    errorTypeCodeDic.Add(array[0].ToString(), array[1].ToString());
                }

                // Only configuration entries that are visible and whose ItemFrom equals "ALL" are
                // processed, in their configured order.
                foreach (QingBiao_Set_DQCheckInfoMx dq in GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility && f.ItemFrom == "ALL").ToList()) {
                    bsjcSql = GetBsjcSql(dq.Table, AreaCode);
                    // A missing script aborts the whole load with false. Lists for earlier entries
                    // stay filled and those for later entries stay empty.
                    if (string.IsNullOrEmpty(bsjcSql)) {
                        Golobal.Log.Info("没有找到" + dq.Mc + "对应SQL脚本");
                        return false;
                    }
                    // The query runs before the switch, so a table name with no matching case is
                    // still queried and its result is discarded.
                    DataTable bsjcData = GetDataTable(db, bsjcSql);

                    switch (dq.Table) {
                        case "QingBiao_Date_QingDanAccordCheck":
                            GlobalQingBiao.gDate.listQingDanAccordCheck = DatabTableToList<QingBiao_Date_QingDanAccordCheck>(bsjcData);
                            // Each row's numeric error code is replaced by its name from
                            // errorTypeCodeDic, following the rules in getErrType.
                            GlobalQingBiao.gDate.listQingDanAccordCheck.ForEach(s => s.ErrorType = getErrType(s.ErrorType, errorTypeCodeDic));
                            Golobal.Log.Info("清单符合性检查成功");
                            break;
                        case "QingBiao_Date_QingDanItem":
                            GlobalQingBiao.gDate.listQingDanItem = DatabTableToList<QingBiao_Date_QingDanItem>(bsjcData);
                            // Narrows the existing listQDTBQingDan to entries whose Dj is 0 and
                            // whose DanWeiGuid is "ALL". The list is not reloaded here, so it must
                            // already be filled, and each later call filters the already reduced
                            // list again.
                            GlobalQingBiao.gDate.listQDTBQingDan = GlobalQingBiao.gDate.listQDTBQingDan.Where(x => x.Dj == 0 && x.DanWeiGuid == "ALL").ToList();
                            if (IsShowKzj) {
                                // Must come before the calls below, because GetKzjSqlInfo and
                                // GetZj read gPro.AreaCode, not the AreaCode parameter.
                                GlobalQingBiao.gPro.AreaCode = AreaCode;
                                // GetQingBiaoTbZj and GetQingBiaoCsfHj Add to these lists.
                                // Clearing them first keeps the entry positions that readers index
                                // into stable across runs.
                                GlobalQingBiao.gDate.listKzjBj_TbZj = new List<string>();
                                GlobalQingBiao.gDate.listKzjBj_CsfHj = new List<string>();
                                GlobalQingBiao.gDate.listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>();
                                GlobalQingBiao.gDate.listKzjBj_RcjDj = new List<QingBiao_Data_KzjBj_RcjDj>();
                                GetQingBiaoTbZj(db, AreaCode);//获取投标造价 然后跟在自己手里的数据做一次比较
                                // GetQingBiaoZongHeUnitPrice catches and logs its own errors, and
                                // it calls GetQingBiaoLaborUnitPrice at its end as well.
                                GetQingBiaoZongHeUnitPrice(db, AreaCode);//获取投标单价
                                // This call is not guarded, so a missing RCJDJ or TBDJ script
                                // throws here and GetQingBiaoDate returns false. For the listed
                                // area codes it returns at once.
                                GetQingBiaoLaborUnitPrice(db, AreaCode);//获取人材机单价
                                // A new connection object is created for GetZjcs, and an empty
                                // area code is passed to it. GetZj inside still reads the
                                // gPro.AreaCode set above.
                                GetQingBiaoCsfHj(db, db.CreateConnection(), "");//获取措施费合计
                                // Set only after all four comparison steps finished without an
                                // exception reaching this method.
                                GlobalQingBiao.gPro.IsKzj = true;
                            }
                            Golobal.Log.Info("清单项成功");
                            break;
                        case "QingBiao_Date_MeasureAccordCheck":
                            GlobalQingBiao.gDate.listMeasureAccordCheck = DatabTableToList<QingBiao_Date_MeasureAccordCheck>(bsjcData);
                            GlobalQingBiao.gDate.listMeasureAccordCheck.ForEach(s => s.ErrorType = getErrType(s.ErrorType, errorTypeCodeDic));
                            Golobal.Log.Info("符合性检查成功");
                            break;
                        case "QingBiao_Date_MeasuresXMCheck":
                            GlobalQingBiao.gDate.listMeasuresXMCheck = DatabTableToList<QingBiao_Date_MeasuresXMCheck>(bsjcData);
                            Golobal.Log.Info("符合性检查成功");
                            break;
                        case "QingBiao_Date_OtherCheck":
                            GlobalQingBiao.gDate.listOtherAccordCheck = DatabTableToList<QingBiao_Date_OtherAccordCheck>(bsjcData);
                            Golobal.Log.Info("其他项符合性检查成功");
                            break;
                        case "QingBiao_Date_QuFeiCheck":    //以前清标的 费用考虑这个
                            GlobalQingBiao.gDate.listQuFeiCheck = DatabTableToList<QingBiao_Date_QuFeiCheck>(bsjcData);
                            // GuiDingFL_show starts as a copy of GuiDingFL.
                            GlobalQingBiao.gDate.listQuFeiCheck.ForEach(s => s.GuiDingFL_show = s.GuiDingFL);
                            Golobal.Log.Info("区分非成功");
                            break;
                        case "QingBiao_Date_MathErrors":
                            GlobalQingBiao.gDate.listMathErrors = DatabTableToList<QingBiao_Date_MathErrors>(bsjcData);
                            Golobal.Log.Info("计算错误成功");
                            break;
                    }
                }
                // True means that every visible ALL entry had a script and that its load finished
                // without an exception.
                return true;
            } catch (Exception ex) {
                // Message and stack trace go to the log, and callers see only false.
                Golobal.Log.Info("执行SQL语句出现异常。" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Blank or whitespace input gives "0". A value that parses to 1 through 25 is looked up by
        /// its original text: "3" returns the name stored for code "3", while "03" also parses to 3
        /// but looks up key "03". A missing key throws KeyNotFoundException, which
        /// GetQingBiaoDate's catch turns into false. Anything else, such as "26", "-1" or
        /// non-numeric text, is returned unchanged.
        /// </summary>
        private static string getErrType(string errType, Dictionary<string, string> errorTypeCodeDic) {
            string newErrType = "";
            if (!string.IsNullOrWhiteSpace(errType)) {
                int errTypeInt = 0;
                int.TryParse(errType, out errTypeInt);
                if (errTypeInt > 0 && errTypeInt < 26) {
                    newErrType = errorTypeCodeDic[errType];
                } else {
                    newErrType = errType;
                }

            } else {
                newErrType = "0";
            }
            return newErrType;
        }

        /// <summary>
        /// 获取datatable 通过sql
        /// </summary>
        /// <param name="db"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(Database db, string sql) {
            // Runs the SQL as plain text through the Enterprise Library Database and copies the
            // resulting view into a new DataTable for the caller.
            DbCommand sqlCommand = db.GetSqlStringCommand(sql);
            DataView dvDefault = db.ExecuteDataView(sqlCommand);
            return dvDefault.ToTable();
        }

        /// <summary>  
        /// DataTable数据转换为List集合  
        /// </summary>  
        /// <typeparam name="TResult"></typeparam>  
        /// <param name="dt">DataTable表</param>  
        /// <returns></returns>  
        public static List<TResult> DatabTableToList<TResult>(DataTable dt) where TResult : class, new() {
            //创建一个属性的列表
            List<PropertyInfo> prlist = new List<PropertyInfo>();
            //获取TResult的类型实例  反射的入口
            Type t = typeof(TResult);
            //获得TResult 的所有的Public 属性 并找出TResult属性和DataTable的列名称相同的属性(PropertyInfo) 并加入到属性列表 
            Array.ForEach<PropertyInfo>(t.GetProperties(), p => { if (dt.Columns.IndexOf(p.Name) != -1) prlist.Add(p); });

            // Only public properties whose name matches a column are set. Other properties keep
            // the defaults from new TResult(), and columns without a matching property are
            // ignored.
            List<TResult> listResult = new List<TResult>();
            foreach (DataRow row in dt.Rows) {
                var batch = new TResult();
                foreach (var itemProperty in prlist) {
                    // DBNull cells are skipped, so a NULL column leaves the property at its
                    // default, such as null for a string or 0 for a double.
                    if (row[itemProperty.Name] != DBNull.Value) {
                        // The raw cell value is assigned without conversion, so the property type
                        // must accept the column's CLR type. For example, a decimal column cannot
                        // be set on a double property, and SetValue then throws ArgumentException.
                        itemProperty.SetValue(batch, row[itemProperty.Name], null);
                    }
                }
                // One object is added per row, in table order, even when no column matched any
                // property.
                listResult.Add(batch);
            }
            return listResult;
        }
        /// <summary>
        /// DataTable 装在 List<>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataTable ListToDatabTable<T>(List<T> items) {
            //建立Datatable并设定名称
            DataTable dt = new DataTable(typeof(T).Name);

            //Properties按类型建立相应数量的属性
            PropertyInfo[] properties =
            typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            //将泛型类的属性写到datatable的字段里 
            foreach (PropertyInfo itemProperty in properties) {
                // Nullable value-type properties become columns of their underlying type, because
                // DataColumn does not accept Nullable<T> as a column type. Reference types are
                // kept as they are.
                dt.Columns.Add(itemProperty.Name, GetCoreType(itemProperty.PropertyType));
            }

            //把值填充到表格中
            foreach (T iTem in items) {
                //这儿的properties.length表示属性的数量 
                object[] tempValues = new object[properties.Length];

                //根据property填充object 
                for (int i = 0; i < properties.Length; i++) {
                    // Values are read in the same order the columns were added, so each array
                    // lines up with the column list.
                    tempValues[i] = properties[i].GetValue(iTem, null);
                }

                //向dt添加行记       
                dt.Rows.Add(tempValues);
            }
            return dt;
        }

        /// <summary>
        /// 获取可空类型的基础类型
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static Type GetCoreType(Type t) {
            // For example, int? gives int, string gives string and int gives int. A null type is
            // returned as null without calling IsNullable, which would throw on null.
            if (t != null && IsNullable(t)) {
                if (!t.IsValueType) {
                    return t;
                } else {
                    return Nullable.GetUnderlyingType(t);
                }
            } else {
                return t;
            }
        }

        /// <summary>
        /// 判断类型是否可为空
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static bool IsNullable(Type t) {
            // True for any reference type and for Nullable<T>. Plain value types such as int or
            // DateTime give false.
            return !t.IsValueType || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>));
        }

        /// <summary>
        /// 赞列金额
        /// </summary>
        /// <param name="db">数据库</param>
        /// <returns></returns>
        public static double GetZanLieJE(Database db) {
            // Sums rcjtotal over rows whose code contains "-026" and whose basevisible is null or
            // differs from the hidden marker, then multiplies by one rate from Sys_Set. The rate
            // key is chosen by comparing DaoChuJinE from clearcheck_date_todubxmzy with 50000000.
            double result = 0.0;
            string sql = "select  sum(rcjtotal)*(select cast(t1.SysValue as float) from ztb.dbo.Sys_Set  t1 where t1.SysKey = (select case when convert(money,DaoChuJinE) < 50000000 then 'Sys_SecBidFeiLv_Zan' else 'Sys_SecBidFeiLv_Zan_Max' end from clearcheck_date_todubxmzy)) from clearcheck_date_toubiaodan where code like '%-026%'  and(basevisible is null or  basevisible <>'隐藏')";
            DataTable dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
            foreach (DataRow dr in dt.Rows) {
                // An aggregate with no matching rows returns one NULL row, which is skipped.
                if (dr[0] != DBNull.Value) result += Double.Parse(dr[0].ToString());
            }
            // A zero total, including the case of no matching rows, runs the same query against
            // clearcheck_date_TBOldOrder. A real sum of exactly 0 also falls through to that
            // table.
            if (result == 0) {
                sql = "select  sum(rcjtotal)*(select cast(t1.SysValue as float) from ztb.dbo.Sys_Set  t1 where t1.SysKey = (select case when convert(money,DaoChuJinE) < 50000000 then 'Sys_SecBidFeiLv_Zan' else 'Sys_SecBidFeiLv_Zan_Max' end from clearcheck_date_todubxmzy)) from clearcheck_date_TBOldOrder where code like '%-026%'  and(basevisible is null or  basevisible <>'隐藏')";
                dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
                foreach (DataRow dr in dt.Rows) {
                    if (dr[0] != DBNull.Value) result += Double.Parse(dr[0].ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// 总包费
        /// </summary>
        /// <param name="db">数据库</param>
        /// <returns></returns>
        public static double GetZhuanYeGc(Database db) {
            // Sums GongChengFei over rows with isbiaodan = 1 and a NULL DataFrom. It reads
            // Arrangement first and, if that gives 0, TB_OldOrder with the same filter.
            double result = 0.0;
            string sql = @"select sum(a.GongChengFei) from Arrangement a where isbiaodan=1 and  a.DataFrom  Is null";
            DataTable dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
            foreach (DataRow dr in dt.Rows) {
                if (dr[0] != DBNull.Value) result += Double.Parse(dr[0].ToString());
            }
            if (result == 0) {
                sql = @"select sum(a.GongChengFei) from TB_OldOrder a where isbiaodan=1 and  a.DataFrom  Is null";
                dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
                foreach (DataRow dr in dt.Rows) {
                    if (dr[0] != DBNull.Value) result += Double.Parse(dr[0].ToString());
                }
            }
            return result;
        }

        /// <summary>
        ///  材料费
        /// </summary>
        /// <param name="db">数据库</param>
        /// <returns></returns>
        public static double GetCaiLiaoF(Database db) {
            // The first query unions two row sets from TB_PE_BDInforMX2: IsBiaoDan = 1 rows
            // grouped by Data.ID, and IsBiaoDan = 0 rows grouped by Code. Each value is (rcjtotal
            // - equipmentf) + nomaterialf. Equipment and material items marked as removed or
            // deleted are left out, and the second branch also keeps only items whose chuangkoubk
            // is 0 or NULL.
            double result = 0.0;
            string sql = @"select cast(sum((rcjtotal - equipmentf) + nomaterialf) as Decimal(32,3))
	                                from(
                                            -- an
                                            select ISNULL(sum(DataM.DanJia * DataM.GongChengLiang), 0)

	                                             as rcjtotal,

	                                             (select isnull(sum(MachineMoney*WorkNumber),0) from GLJXFByEquipment as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									             and isnull(item.DelFlag, 0) = 0) AS equipmentf,

	                                             ISNULL(Data.transportationf, 0) +

	                                             (select ISNULL(sum(CurrentPrice* ConsumptionQuota* WorkNumber),0)    

	                                                from GLJXFByMaterial as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									             and isnull(item.DelFlag, 0) = 0) as nomaterialf

                                             ,data.* from( select * from TB_PE_BDInforMX2  where  type='单价' and isDeleted=0 and IsBiaoDan = 1  )  as Data

                                              join( select sum(DanJia* GongChengLiang) as DanJia, FatherID from TB_PE_BDInforMX2

	                                          where  type='人材机' and isDeleted=0 group by FatherID union all

	                                          select sum(DanJia*GongChengLiang) as DanJia, rcjmxback.FatherID from TB_PE_BDInforMX2 as RCJBack

	                                          join TB_PE_BDInforMX2 as rcjmxback on RCJBack.ParentID=rcjmxback.GUID

	                                           where  RCJBack.type = '人材机'  and

		                                      RCJBack.isDeleted = 0 group by rcjmxback.FatherID ) as DataM

                                              on Data.Guid = DataM.FatherID group by Data.ID, Data.transportationf ) as a

                                              union all

	                                             -- ck

                                              select cast(sum((rcjtotal - equipmentf) + nomaterialf) as Decimal(32, 0))
	                                from(
	                                            select DataM.DanJia *isnull(DataM.GongChengLiang, 0) as rcjtotal,
	                                            ( select isnull(sum(MachineMoney* WorkNumber),0) from GLJXFByEquipment as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									            and isnull(item.DelFlag, 0) = 0 AND ( item.chuangkoubk = 0

		                                            OR item.chuangkoubk IS NULL ) ) AS equipmentf,

	                                            isnull(Data.transportationf,0)+ (select ISNULL(sum(CurrentPrice* ConsumptionQuota* WorkNumber),0)     

                                            from GLJXFByMaterial as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									            and isnull(item.DelFlag, 0) = 0 

		                                            AND( item.chuangkoubk = 0

		                                            OR item.chuangkoubk IS NULL ) ) as nomaterialf

                                            , Data.Code,data.* from( select * from TB_PE_BDInforMX2  where type ='单价' and isDeleted =0 and IsBiaoDan = 0) as Data

                                            join( select sum(DanJia*GongChengLiang) as DanJia, FatherID from TB_PE_BDInforMX2 where  type='人材机' and isDeleted=0 group by FatherID union all

                                            select sum(DanJia*GongChengLiang) as DanJia, rcjmxback.FatherID from TB_PE_BDInforMX2 as RCJBack

                                            join TB_PE_BDInforMX2 as rcjmxback on RCJBack.ParentID=rcjmxback.GUID where RCJBack.type ='人材机' and

	                                            RCJBack.isDeleted = 0 group by rcjmxback.FatherID ) as DataM

                                        on Data.Guid = DataM.FatherID ) as a
	                                group by Code
		                                ";
            DataTable dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
            // Every returned row is added, so the result totals both union branches and, in the
            // second branch, every Code group. The first branch is cast to three decimals and the
            // second to whole numbers.
            foreach (DataRow dr in dt.Rows) {
                result += Double.Parse(dr[0].ToString());
            }
            // A zero total runs a query with the same two kinds of branch in the other order, both
            // rounded to whole numbers.
            if (result == 0) {
                sql = @" select cast(sum((rcjtotal - equipmentf) + nomaterialf) as Decimal(32,0))
	                                from(
											-- lan
							                    select DataM.DanJia *isnull(DataM.GongChengLiang,0) as rcjtotal,
											                (select ISNULL(sum(MachineMoney*WorkNumber),0) from GLJXFByEquipment as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0 AND ( item.chuangkoubk = 0

		                                            OR item.chuangkoubk IS NULL ) ) AS equipmentf,

							                                isnull(Data.transportationf,0)+ (select sum(CurrentPrice*ConsumptionQuota*WorkNumber) 

										                                from GLJXFByMaterial as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0 AND ( item.chuangkoubk = 0

		                                            OR item.chuangkoubk IS NULL ) ) as nomaterialf

							                                , Data.Code,data.* from( select * from TB_PE_BDInforMX2  where type ='单价' and isDeleted =0 and IsBiaoDan = 0 )  as Data

							                                join( select sum(DanJia*GongChengLiang) as DanJia, FatherID from TB_PE_BDInforMX2

								                                where  type='人材机' and isDeleted=0 group by FatherID union all

								                                select sum(DanJia*GongChengLiang) as DanJia, rcjmxback.FatherID from TB_PE_BDInforMX2 as RCJBack

								                                join TB_PE_BDInforMX2 as rcjmxback on RCJBack.ParentID=rcjmxback.GUID where RCJBack.type ='人材机' and

									                                RCJBack.isDeleted = 0 group by rcjmxback.FatherID ) as DataM

							                                on Data.Guid = DataM.FatherID

					                                union all

                                            -- pj
							                                select ISNULL(sum(DataM.DanJia * DataM.GongChengLiang), 0)

								                                as rcjtotal,

								                                (select ISNULL(sum(MachineMoney*WorkNumber),0) from GLJXFByEquipment as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0) AS equipmentf,

								                                ISNULL(Data.transportationf, 0) +

								                                (select ISNULL(sum(CurrentPrice * ConsumptionQuota * WorkNumber),0)    

								                                from GLJXFByMaterial as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0) as nomaterialf

								                                , data.* from( select * from TB_PE_BDInforMX2  where  type ='单价' and isDeleted =0 and IsBiaoDan = 1 ) as Data

								                                join( select sum(DanJia*GongChengLiang) as DanJia, FatherID from TB_PE_BDInforMX2 where type='人材机' and isDeleted=0 group by FatherID union all

								                                select sum(DanJia*GongChengLiang) as DanJia, rcjmxback.FatherID from TB_PE_BDInforMX2 as RCJBack

								                                join TB_PE_BDInforMX2 as rcjmxback   on RCJBack.ParentID=rcjmxback.GUID

								                                where RCJBack.type ='人材机' and RCJBack.isDeleted = 0

								                                group by rcjmxback.FatherID ) as DataM

								                                on Data.Guid = DataM.FatherID

								                                group by Data.ID, Data.transportationf ) as a ";
                dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
                foreach (DataRow dr in dt.Rows) {
                    result += Double.Parse(dr[0].ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Same rate-scaled sum as GetZanLieJE, but over Data_kongzhijiaOrder with
        /// Data_KongZhiJiaCheckOrder as the zero fallback. There is no basevisible filter here.
        /// </summary>
        public static double GetKZJZanLieJE(Database db) {
            double result = 0.0;
            string sql = "select  SUM(RCJTotal)*(select cast(t1.SysValue as float) from ztb.dbo.Sys_Set  t1 where t1.SysKey = (select case when convert(money,DaoChuJinE) < 50000000 then 'Sys_SecBidFeiLv_Zan' else 'Sys_SecBidFeiLv_Zan_Max' end from clearcheck_date_todubxmzy)) from Data_kongzhijiaOrder where code like '%-026%'";
            DataTable dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
            foreach (DataRow dr in dt.Rows) {
                result += Double.Parse(dr[0].ToString());
            }

            if (result == 0) {
                sql = "select  SUM(RCJTotal)*(select cast(t1.SysValue as float) from ztb.dbo.Sys_Set  t1 where t1.SysKey = (select case when convert(money,DaoChuJinE) < 50000000 then 'Sys_SecBidFeiLv_Zan' else 'Sys_SecBidFeiLv_Zan_Max' end from clearcheck_date_todubxmzy)) from Data_KongZhiJiaCheckOrder where code like '%-026%' ";
                dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
                foreach (DataRow dr in dt.Rows) {
                    result += Double.Parse(dr[0].ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// 控制价  专业工程
        /// </summary>
        /// <param name="db">数据库</param>
        /// <returns></returns>
        public static double GetKZJZhuanYeGc(Database db) {
            // Control-price version of GetZhuanYeGc: it reads Data_KongZhiJiaOrder first, then
            // Data_KongZhiJiaCheckOrder when that gives 0.
            double result = 0.0;
            string sql = @"select sum(a.GongChengFei) from Data_KongZhiJiaOrder a where isbiaodan=1 and  a.DataFrom  Is null";
            DataTable dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
            foreach (DataRow dr in dt.Rows) {
                result += Double.Parse(dr[0].ToString());
            }

            if (result == 0) {
                sql = @"select sum(a.GongChengFei) from Data_KongZhiJiaCheckOrder a where isbiaodan=1 and  a.DataFrom  Is null";
                dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
                foreach (DataRow dr in dt.Rows) {
                    result += Double.Parse(dr[0].ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// 控制家 材料费
        /// </summary>
        /// <param name="db">数据库</param>
        /// <returns></returns>
        public static double GetKZJCaiLiaoF(Database db) {
            // Control-price version of GetCaiLiaoF. The first query reads TB_PE_BDInforMX2_KZJ and
            // the fallback reads Data_KongZhiJia_Mx. Each combines an IsBiaoDan = 0 branch with
            // the chuangkoubk filter and an IsBiaoDan = 1 branch grouped by Data.ID, both rounded
            // to whole numbers.
            double result = 0.0;
            string sql = @" select cast(sum((rcjtotal - equipmentf) + nomaterialf) as Decimal(32,0))
	                                from(
											-- kong
							                    select DataM.DanJia *isnull(DataM.GongChengLiang,0) as rcjtotal,
											                (select ISNULL(sum(MachineMoney*WorkNumber),0) from GLJXFByEquipment as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0 AND ( item.chuangkoubk = 0

		                                            OR item.chuangkoubk IS NULL ) ) AS equipmentf,

							                                isnull(Data.transportationf,0)+ (select ISNULL(sum(CurrentPrice*ConsumptionQuota*WorkNumber),0) 

										                                from GLJXFByMaterial as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0 AND ( item.chuangkoubk = 0

		                                            OR item.chuangkoubk IS NULL ) ) as nomaterialf

							                                , Data.Code,data.* from( select * from TB_PE_BDInforMX2_KZJ  where type ='单价' and isDeleted =0 and IsBiaoDan = 0 )  as Data

							                                join( select sum(DanJia*GongChengLiang) as DanJia, FatherID from TB_PE_BDInforMX2_KZJ

								                                where  type='人材机' and isDeleted=0 group by FatherID union all

								                                select sum(DanJia*GongChengLiang) as DanJia, rcjmxback.FatherID from TB_PE_BDInforMX2_KZJ as RCJBack

								                                join TB_PE_BDInforMX2_KZJ as rcjmxback on RCJBack.ParentID=rcjmxback.GUID where RCJBack.type ='人材机' 

                                                                and RCJBack.isDeleted = 0 

                                                                group by rcjmxback.FatherID ) as DataM

							                                on Data.Guid = DataM.FatherID

					                                union all

                                            -- move
							                                select ISNULL(sum(DataM.DanJia * DataM.GongChengLiang), 0)

								                                as rcjtotal,

								                                (select ISNULL(sum(MachineMoney*WorkNumber),0) from GLJXFByEquipment as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0) AS equipmentf,

								                                ISNULL(Data.transportationf, 0) +

								                                (select ISNULL(sum(CurrentPrice * ConsumptionQuota * WorkNumber),0)    

								                                from GLJXFByMaterial as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0) as nomaterialf

								                                , data.* from( select * from TB_PE_BDInforMX2_KZJ  where  type ='单价' and isDeleted =0 and IsBiaoDan = 1 ) as Data

								                                join( select sum(DanJia*GongChengLiang) as DanJia, FatherID from TB_PE_BDInforMX2_KZJ where type='人材机' and isDeleted=0 group by FatherID union all

								                                select sum(DanJia*GongChengLiang) as DanJia, rcjmxback.FatherID from TB_PE_BDInforMX2_KZJ as RCJBack

								                                join TB_PE_BDInforMX2_KZJ as rcjmxback   on RCJBack.ParentID=rcjmxback.GUID

								                                where RCJBack.type ='人材机' and RCJBack.isDeleted = 0

								                                group by rcjmxback.FatherID ) as DataM

								                                on Data.Guid = DataM.FatherID

								                                group by Data.ID, Data.transportationf ) as a ";

            DataTable dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
            foreach (DataRow dr in dt.Rows) {
                result += Double.Parse(dr[0].ToString());
            }

            // Zero from the first table, including an empty result, switches to
            // Data_KongZhiJia_Mx.
            if (result == 0) {
                sql = @" select cast(sum((rcjtotal - equipmentf) + nomaterialf) as Decimal(32,0))
	                                from(
											-- Check
							                    select DataM.DanJia *isnull(DataM.GongChengLiang,0) as rcjtotal,
											                (select ISNULL(sum(MachineMoney*WorkNumber),0) from GLJXFByEquipment as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0 AND ( item.chuangkoubk = 0

		                                            OR item.chuangkoubk IS NULL ) ) AS equipmentf,

							                                isnull(Data.transportationf,0)+ (select ISNULL(sum(CurrentPrice*ConsumptionQuota*WorkNumber),0) 

										                                from GLJXFByMaterial as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0 AND ( item.chuangkoubk = 0

		                                            OR item.chuangkoubk IS NULL ) ) as nomaterialf

							                                , Data.Code,data.* from( select * from Data_KongZhiJia_Mx  where type ='单价' and isDeleted =0 and IsBiaoDan = 0 )  as Data

							                                join( select sum(DanJia*GongChengLiang) as DanJia, FatherID from Data_KongZhiJia_Mx

								                                where  type='人材机' and isDeleted=0 group by FatherID union all

								                                select sum(DanJia*GongChengLiang) as DanJia, rcjmxback.FatherID from Data_KongZhiJia_Mx as RCJBack

								                                join Data_KongZhiJia_Mx as rcjmxback on RCJBack.ParentID=rcjmxback.GUID where RCJBack.type ='人材机' 

                                                                and RCJBack.isDeleted = 0 

                                                                group by rcjmxback.FatherID ) as DataM

							                                on Data.Guid = DataM.FatherID

					                                union all

                                            -- movp
							                                select ISNULL(sum(DataM.DanJia * DataM.GongChengLiang), 0)

								                                as rcjtotal,

								                                (select ISNULL(sum(MachineMoney*WorkNumber),0) from GLJXFByEquipment as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0) AS equipmentf,

								                                ISNULL(Data.transportationf, 0) +

								                                (select ISNULL(sum(CurrentPrice * ConsumptionQuota * WorkNumber),0)    

								                                from GLJXFByMaterial as item where item.GLJXFByGUID=Data.ID and isnull(item.Removal, 0)=0 
									                                and isnull(item.DelFlag, 0) = 0) as nomaterialf

								                                , data.* from( select * from Data_KongZhiJia_Mx  where  type ='单价' and isDeleted =0 and IsBiaoDan = 1 ) as Data

								                                join( select sum(DanJia*GongChengLiang) as DanJia, FatherID from Data_KongZhiJia_Mx where type='人材机' and isDeleted=0 group by FatherID union all

								                                select sum(DanJia*GongChengLiang) as DanJia, rcjmxback.FatherID from Data_KongZhiJia_Mx as RCJBack

								                                join Data_KongZhiJia_Mx as rcjmxback   on RCJBack.ParentID=rcjmxback.GUID

								                                where RCJBack.type ='人材机' and RCJBack.isDeleted = 0

								                                group by rcjmxback.FatherID ) as DataM

								                                on Data.Guid = DataM.FatherID

								                                group by Data.ID, Data.transportationf ) as a ";
                dt = TorveRex.Bizlogic.Helper.OldQingBiaoDataHelper.GetDataTable(db, sql);
                foreach (DataRow dr in dt.Rows) {
                    result += Double.Parse(dr[0].ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// 计算投标造价
        /// </summary>
        /// <param name="db">数据库</param>
        /// <param name="AreaCode">区域代码</param>
        public static void GetQingBiaoTbZj(Database db, string AreaCode) {
            // The TBZJ rows are loaded once, and both totals below are taken from this same list.
            List<QingBiao_Data_KzjBj_TbZj> LstTbZj = GetAllTotal(db);//投标造价
            // The "ALL" rows give the tender total and the Guid.Empty rows give the second total,
            // each selected by GetDec's OrderNum rule. If either lookup fails, GetDec returns 0.
            double dTbZj = GetDec("ALL", LstTbZj, AreaCode);
            string TbZjStr = string.IsNullOrEmpty(Convert.ToString(dTbZj)) ? "" : dTbZj.ToString();
            // This becomes entry 0 of listKzjBj_TbZj, and the second total becomes entry 1.
            GlobalQingBiao.gDate.listKzjBj_TbZj.Add(TbZjStr);

            double dZjZj = GetDec(Guid.Empty.ToString(), LstTbZj, AreaCode);
            string ZjZjStr = string.IsNullOrEmpty(Convert.ToString(dZjZj)) ? "" : dZjZj.ToString();
            GlobalQingBiao.gDate.listKzjBj_TbZj.Add(ZjZjStr);

            // A zero second total skips the division and stores "0%" as entry 2.
            if (!string.IsNullOrEmpty(Convert.ToString(dTbZj)) && !string.IsNullOrEmpty(Convert.ToString(dZjZj)) && dZjZj != 0) {

                // Relative difference formatted with "p". For example, dTbZj 110 and dZjZj 100
                // give 0.1, shown as ten percent in the current culture's percent format.
                string normalMarkUp = ((dTbZj - dZjZj) / dZjZj).ToString("p");
                // For these area codes the markup is recalculated after removing three amounts,
                // and seven entries are added instead of one. The list then holds nine entries
                // instead of three.
                if (AreaCode == "3711" || AreaCode == "3712" || AreaCode == "3709" || AreaCode == "3701"
                    || AreaCode == "3713" || AreaCode == "3705" || AreaCode == "3708" || AreaCode == "3714" || AreaCode == "3706") {
                    double zanLie = GetZanLieJE(db);
                    double zhuanYeGc = GetZhuanYeGc(db);
                    double cailiaoF = GetCaiLiaoF(db);

                    double kzjzanLie = GetKZJZanLieJE(db);
                    double kzjzhuanYeGc = GetKZJZhuanYeGc(db);
                    double kzjcailiaoF = GetKZJCaiLiaoF(db);
                    // The tender-side zanLie, zhuanYeGc and cailiaoF are subtracted from both
                    // totals, and the result is one minus their ratio. For example, dTbZj 120,
                    // dZjZj 100 and amounts summing to 20 give 1 - 100/80 = -0.25. A zero
                    // denominator yields infinity or NaN instead of an exception. The three KZJ
                    // amounts are only stored.
                    normalMarkUp = (1 - (dTbZj - zanLie - zhuanYeGc - cailiaoF) / (dZjZj - zanLie - zhuanYeGc - cailiaoF)).ToString("p");
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(normalMarkUp);
                    // Entries 3 to 8 follow in this fixed order: zanLie, cailiaoF and zhuanYeGc,
                    // then the KZJ amounts in the same order. Readers of the list depend on these
                    // positions.
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(zanLie.ToString());
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(cailiaoF.ToString());
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(zhuanYeGc.ToString());
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(kzjzanLie.ToString());
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(kzjcailiaoF.ToString());
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(kzjzhuanYeGc.ToString());
                } else {
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(normalMarkUp);
                }


            } else {
                // Also stored when dZjZj is zero, so the list always has at least three entries.
                GlobalQingBiao.gDate.listKzjBj_TbZj.Add("0%");
            }
            Golobal.Log.Info("获取到投标价");
        }

        /// <summary>
        /// 获取措施费合计
        /// </summary>
        /// <param name="db"></param>
        /// <param name="conn"></param>
        /// <param name="AreaCode"></param>
        public static void GetQingBiaoCsfHj(Database db, DbConnection conn, string AreaCode) {
            // GetZj uses the value from GetZjcs unless it is empty, in which case it runs the
            // configured query. An empty result is then treated as 0.
            string zhuanyejoin = GetZj(QingBiaoCommonHelper.GetZjcs(AreaCode, "ALL", "CSFHJ1", db, conn), db, "ALL");
            // Convert.ToDecimal throws on non-numeric text. That exception is not caught here, so
            // when called from GetQingBiaoDate it makes the load return false.
            decimal zoum = string.IsNullOrEmpty(zhuanyejoin) ? decimal.Zero : Convert.ToDecimal(zhuanyejoin);
            // Entry 0 keeps the raw string, which may be empty.
            GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(zhuanyejoin);

            // Entry 1 is the Guid.Empty value, taken from the CSFHJ2 parameter or, when that is
            // empty, from the ZYGC script in GetZj.
            string zhuanye = GetZj(QingBiaoCommonHelper.GetZjcs(AreaCode, "ALL", "CSFHJ2", db, conn), db, Guid.Empty.ToString());
            decimal zhuany = string.IsNullOrEmpty(zhuanye) ? decimal.Zero : Convert.ToDecimal(zhuanye);
            GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(zhuanye);

            // For example, 1200 and 1000 give (1200 - 1000) / 1000 = 0.2. A zero or empty second
            // value stores "0%" as entry 2.
            if (zhuany != decimal.Zero) {
                string markUp = ((zoum - zhuany) / zhuany).ToString("p");
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(markUp);
            } else {
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add("0%");
            }
            Golobal.Log.Info("获取到投标价");
        }
        /// <summary>
        /// 获取投标造价
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public static List<QingBiao_Data_KzjBj_TbZj> GetAllTotal(Database db) {
            try {
                // A missing TBZJ script is thrown and caught just below, so it yields an empty
                // list like a failing query does. GetDec then returns 0 for both totals.
                QingBiao_Sql_KZJ kzjInfo = GetKzjSqlInfo("TBZJ");
                if (kzjInfo == null) {
                    throw new Exception("获取投标造价sql语句出错。");
                }
                // string.Format with no arguments still parses the text, so literal braces must be
                // doubled. A placeholder throws FormatException, which the catch below turns into
                // an empty list.
                string sql1 = string.Format(kzjInfo.Sql);

                return DatabTableToList<QingBiao_Data_KzjBj_TbZj>(GetDataTable(db, sql1));
            } catch (Exception ex) {
                Golobal.Log.Info("查询投标造价出现异常。" + ex.Message + Environment.NewLine + ex.StackTrace);
                return new List<QingBiao_Data_KzjBj_TbZj>();
            }
        }

        /// <summary>
        /// 受orderNum 影响
        /// </summary>
        /// <param name="DanWeiGuid"></param>
        /// <param name="LstTbZj"></param>
        /// <param name="areacode"></param>
        public static double GetDec(string DanWeiGuid, List<QingBiao_Data_KzjBj_TbZj> LstTbZj, string areacode) {
            try {
                // Rows for the given DanWeiGuid are grouped by OrderNum as a double. With no
                // matching rows FirstOrDefault is null, and the resulting NullReferenceException
                // is caught and returns 0.
                List<IGrouping<double, QingBiao_Data_KzjBj_TbZj>> groupsC1 = LstTbZj.Where(o => o.DanWeiGuid == DanWeiGuid).GroupBy(o => Convert.ToDouble(o.OrderNum)).ToList();
                int count = groupsC1.FirstOrDefault().Count();
                double key = groupsC1.FirstOrDefault().Key;
                // The key of the smallest group wins, and on ties the first group keeps it. Groups
                // 1 (3 rows), 2 (1 row) and 3 (1 row) select 2.
                foreach (IGrouping<double, QingBiao_Data_KzjBj_TbZj> group in groupsC1) {
                    if (group.Count() < count) {
                        count = group.Count();
                        key = group.Key;
                    }
                }
                // For the Guid.Empty rows, the CSHJ script's Key overrides the chosen OrderNum
                // when it is set. A non-numeric Key throws and the method returns 0.
                if (DanWeiGuid == Guid.Empty.ToString()) {
                    QingBiao_Sql_KZJ kzjInfo = GetKzjSqlInfo("CSHJ");
                    key = (kzjInfo == null || string.IsNullOrEmpty(kzjInfo.Key)) ? key : Convert.ToDouble(kzjInfo.Key);
                }
                // Sums TouBiaoTotal over the rows with that DanWeiGuid and OrderNum. For example,
                // two rows with 50 and 70 give 120.
                return LstTbZj.Where(o => o.DanWeiGuid == DanWeiGuid && Convert.ToDouble(o.OrderNum) == key).Sum(o => Convert.ToDouble(o.TouBiaoTotal));
            } catch (Exception ex) {
                Golobal.Log.Info("计算投标造价出现异常。" + ex.Message + Environment.NewLine + ex.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// 获取汇总单价sql
        /// </summary>
        public static string GetZj(string zj, Database db, string DanWeiGuid) {
            // Only an empty string triggers the query. A non-empty value from GetZjcs is returned
            // unchanged, and null is returned as null.
            if (zj == "") {
                QingBiao_Sql_KZJ kongzhijiaInfo;
                // The ALL case reads the CSF script, and any other DanWeiGuid reads the ZYGC
                // script. A missing script throws to the caller.
                if (DanWeiGuid == "ALL") {
                    kongzhijiaInfo = GetKzjSqlInfo("CSF");
                    if (kongzhijiaInfo == null) {
                        throw new Exception("查询措施费合计语句失败。");
                    }
                } else {
                    kongzhijiaInfo = GetKzjSqlInfo("ZYGC");
                    if (kongzhijiaInfo == null) {
                        throw new Exception("专业工程费合计语句失败。");
                    }
                }
                // The script's Key becomes the second format argument, fyxlb.
                string fyxlb = kongzhijiaInfo.Key;
                zj = GetCSFHJ(db, DanWeiGuid, kongzhijiaInfo, fyxlb);

                // For area 3701 only, an empty result is retried once with a fixed fyxlb.
                if (GlobalQingBiao.gPro.AreaCode == "3701" && zj == "") {
                    zj = GetCSFHJ(db, DanWeiGuid, kongzhijiaInfo, "600015");
                }
            }
            return zj;
        }

        /// <summary>
        /// Fills {0} with DanWeiGuid and {1} with fyxlb in the configured script and returns the
        /// first column of the first row as text. Null, DBNull and query errors all come back as an
        /// empty string, errors after being logged.
        /// </summary>
        private static string GetCSFHJ(Database db, string DanWeiGuid, QingBiao_Sql_KZJ kzjInfo, string fyxlb) {
            string sql2 = "";
            string csfhj = "";
            try {
                sql2 = string.Format(kzjInfo.Sql, DanWeiGuid, fyxlb);
                DbCommand oracleCommand2 = db.GetSqlStringCommand(sql2);
                object csfhjObj = db.ExecuteScalar(oracleCommand2);
                csfhj = string.IsNullOrEmpty(Convert.ToString(csfhjObj)) ? "" : Convert.ToString(csfhjObj);
            } catch (Exception ex) {
                Golobal.Log.Info("措施费合计查询出现异常。" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return csfhj;
        }


        /// <summary>
        /// 获取清标综合单价
        /// </summary>
        public static void GetQingBiaoZongHeUnitPrice(Database db, string AreaCode = "") {
            // Errors in this method, including those from GetQingBiaoLaborUnitPrice at its end,
            // are logged and swallowed. listKzjBj_TbDj is left as far as it had been filled.
            try {
                QingBiao_Sql_KZJ kzjInfo = GetKzjSqlInfo("CSFDJ");
                if (kzjInfo == null) {
                    throw new Exception("获取措施费合计单价sql语句出错。");
                }
                DataTable dtn = GetDataTable(db, kzjInfo.Sql);
                // The CSFDJ rows replace listKzjBj_TbDj, and each row is then matched against the
                // TBDJ result.
                GlobalQingBiao.gDate.listKzjBj_TbDj = DatabTableToList<QingBiao_Data_KzjBj_TbDj>(dtn);
                kzjInfo = GetKzjSqlInfo("TBDJ");
                if (kzjInfo == null) {
                    throw new Exception("获取投标单价sql语句出错。");
                }
                DataTable dt = GetDataTable(db, kzjInfo.Sql);
                int row_id = 1;
                foreach (QingBiao_Data_KzjBj_TbDj totalunitprice in GlobalQingBiao.gDate.listKzjBj_TbDj) {
                    // The filter picks the TBDJ row with the same QingDanNO and DanWeiGCNO.
                    // SingleOrDefault gives null when none matches and throws when more than one
                    // does, which ends the loop in the catch.
                    DataRow dr = dt.Select("QingDanNO='" + totalunitprice.QingDanNO + "' and DanWeiGCNO='" + totalunitprice.DanWeiGCNO + "'").SingleOrDefault();
                    totalunitprice.ZongHeTotalPrice = dr == null || string.IsNullOrEmpty(Convert.ToString(dr["TbZj"])) ? "" : dr["TbZj"].ToString();
                    double zongHeTotal = string.IsNullOrEmpty(totalunitprice.ZongHeTotalPrice) ? 0 : Convert.ToDouble(totalunitprice.ZongHeTotalPrice);
                    // With ZongHeUnitPrice 105 and TbZj 100 the ratio is (105 - 100) / 100 = 0.05.
                    // A missing or zero TbZj gives 0 and "0%".
                    totalunitprice.UnitPercent = zongHeTotal == 0 ? 0 : ((Convert.ToDouble(totalunitprice.ZongHeUnitPrice) - zongHeTotal) / zongHeTotal);
                    totalunitprice.ShowUnitPercent = zongHeTotal == 0 ? "0%" : ((Convert.ToDouble(totalunitprice.ZongHeUnitPrice) - zongHeTotal) / zongHeTotal).ToString("p");
                    // Row_ID numbers the items from 1 in list order.
                    totalunitprice.Row_ID = row_id++;
                }
                Golobal.Log.Info("获取清标综合单价");
                // The labor step also runs here, so its exceptions are logged by this method's
                // catch.
                GetQingBiaoLaborUnitPrice(db, AreaCode);
            } catch (Exception ex) {
                Golobal.Log.Info("QingBiaoHelper的GetQingBiaoZongHeUnitPrice出错" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 获取清标人材机单价相关
        /// </summary>
        /// <param name="db"></param>
        /// <param name="AreaCode"></param>
        public static void GetQingBiaoLaborUnitPrice(Database db, string AreaCode = "") {
            // For these area codes the method returns at once and leaves listKzjBj_RcjDj
            // unchanged, which under GetQingBiaoDate is the empty list it set.
            if (AreaCode == "3711" || AreaCode == "3712" || AreaCode == "3709" || AreaCode == "3701"
                || AreaCode == "3713" || AreaCode == "3705" || AreaCode == "3708" || AreaCode == "3714" || AreaCode == "3706") {
                return;
            }
            QingBiao_Sql_KZJ kzjInfo = GetKzjSqlInfo("RCJDJ");
            if (kzjInfo == null) {
                // Not caught here, so callers decide whether a missing script ends their work.
                throw new Exception("获取人材机单价sql语句出错。");
            }
            DataTable dtn = GetDataTable(db, kzjInfo.Sql);
            // The list is rebuilt from the query on every call, so the ratios written below into
            // the price fields are always computed from fresh values rather than from earlier
            // ratios.
            GlobalQingBiao.gDate.listKzjBj_RcjDj = DatabTableToList<QingBiao_Data_KzjBj_RcjDj>(dtn);
            kzjInfo = GetKzjSqlInfo("TBDJ");
            if (kzjInfo == null) {
                throw new Exception("获取投标单价sql语句出错。");
            }
            DataTable dt = GetDataTable(db, kzjInfo.Sql);
            foreach (QingBiao_Data_KzjBj_RcjDj totalunitprice in GlobalQingBiao.gDate.listKzjBj_RcjDj) {
                var dr = dt.Select("QingDanNO='" + totalunitprice.QingDanNO + "' and DanWeiGCNO='" + totalunitprice.DanWeiGCNO + "'").SingleOrDefault();
                var tbcailiao = Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(totalunitprice.LaborUnitPrice)) ? "0" : Convert.ToString(totalunitprice.LaborUnitPrice));
                var tbjixie = Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(totalunitprice.MachineUnitPrice)) ? "0" : Convert.ToString(totalunitprice.MachineUnitPrice));
                var tbrengong = Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(totalunitprice.MaterialUnitPrice)) ? "0" : Convert.ToString(totalunitprice.MaterialUnitPrice));
                var tbzhijian = Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(totalunitprice.OverheadUnitPrice)) ? "0" : Convert.ToString(totalunitprice.OverheadUnitPrice));
                // A missing TBDJ row counts as 0 for all four reference values. RCJTB, JXTB, CLTB
                // and GLFTB are paired with LaborUnitPrice, MachineUnitPrice, MaterialUnitPrice
                // and OverheadUnitPrice, in that order.
                var qbcailiao = Convert.ToDouble(dr == null || string.IsNullOrEmpty(Convert.ToString(dr["RCJTB"])) ? "0" : dr["RCJTB"].ToString());
                var qbjixie = Convert.ToDouble(dr == null || string.IsNullOrEmpty(Convert.ToString(dr["JXTB"])) ? "0" : dr["JXTB"].ToString());
                var qbrengong = Convert.ToDouble(dr == null || string.IsNullOrEmpty(Convert.ToString(dr["CLTB"])) ? "0" : dr["CLTB"].ToString());
                var qbzhijian = Convert.ToDouble(dr == null || string.IsNullOrEmpty(Convert.ToString(dr["GLFTB"])) ? "0" : dr["GLFTB"].ToString());
                // Each ratio is (tender - reference) / reference, so 90 against 100 gives -0.1. A
                // zero reference gives "0%".
                totalunitprice.ShowLaborUnitPrice = qbcailiao == 0 ? "0%" : ((tbcailiao - qbcailiao) / qbcailiao).ToString("p");
                totalunitprice.ShowMachineUnitPrice = qbjixie == 0 ? "0%" : ((tbjixie - qbjixie) / qbjixie).ToString("p");
                totalunitprice.ShowMaterialUnitPrice = qbrengong == 0 ? "0%" : ((tbrengong - qbrengong) / qbrengong).ToString("p");
                totalunitprice.ShowOverheadUnitPrice = qbzhijian == 0 ? "0%" : ((tbzhijian - qbzhijian) / qbzhijian).ToString("p");
                // The four price fields are overwritten with the raw ratio as text, so after this
                // loop they no longer hold prices.
                totalunitprice.LaborUnitPrice = qbcailiao == 0 ? "0" : Convert.ToString((tbcailiao - qbcailiao) / qbcailiao);
                totalunitprice.MachineUnitPrice = qbjixie == 0 ? "0" : Convert.ToString((tbjixie - qbjixie) / qbjixie);
                totalunitprice.MaterialUnitPrice = qbrengong == 0 ? "0" : Convert.ToString((tbrengong - qbrengong) / qbrengong);
                totalunitprice.OverheadUnitPrice = qbzhijian == 0 ? "0" : Convert.ToString((tbzhijian - qbzhijian) / qbzhijian);
            }
            Golobal.Log.Info("获取清标人材机单价相关");
        }

        /// <summary>
        /// 获取清标措施汇总单价
        /// </summary>
        /// <param name="db"></param>
        public static void GetQingBiaoCSZongHeUnitPrice(Database db) {
            // Items are appended to listKzjBj_CsfDj, which is not cleared here, so a caller must
            // reset it before each run or earlier entries remain. Any exception is logged and
            // leaves the list partly updated.
            try {
                //获取措施费合计单价
                string sql = "select ProjectName '单位工程名称', OrderNum '单位工程编号',UnitName '措施费名称',clearcheck_date_MeasureSchedule.Code '措施费项目编码',clearcheck_date_MeasureSchedule.fyxlb '措施费类编号',zbXiaXian '限额（元）',Unitpricelimit '措施项目单价' from clearcheck_date_MeasureSchedule order by Row_id asc";
                DataTable dtn = GetDataTable(db, sql);
                int row_id = 1;
                // Row_ID numbers the items from 1 in query order, which is Row_id ascending.
                foreach (DataRow r in dtn.Rows) {
                    QingBiao_Data_KzjBj_CsfDj data = new QingBiao_Data_KzjBj_CsfDj();
                    data.DanWeiGCName = Convert.ToString(r["单位工程名称"]);
                    data.DanWeiGCNO = Convert.ToString(r["单位工程编号"]);
                    data.MeasureItemName = Convert.ToString(r["措施费名称"]);
                    data.MeasureItemId = Convert.ToString(r["措施费类编号"]);
                    data.Row_ID = row_id++;
                    data.Xmtz = Convert.ToString(r["限额（元）"]);
                    data.ZongHeUnitPrice = Convert.ToDouble(r["措施项目单价"]);
                    GlobalQingBiao.gDate.listKzjBj_CsfDj.Add(data);
                }
                //获取投标措施费
                sql = @"select DanWeiGCNO '单位工程编号',QingBiaoInfo.QingDanNO '单位工程清单编号', clearcheck_date_toubiao.orderNum '措施项目编号',QingBiaoInfo.errTypeNew '措施项目名',Code '措施项目编码',fyxlb '费用细类编码',  QingBiaoInfo.BaseTotalPrice '招标文件中综合单价',  QingBiaoInfo._TouBiaoTotalPrice '投标单中综合单价',  QingBiaoInfo.FloatPercent '偏差率',Flag '判断',QingBiaoInfo.Row_ID '序号', errInfo '错误信息' from( select-1 Row_ID, -1 DetailRowID, '单位工程名称' as DanWeiGCName, '99' as DanWeiGCNO, '工程量清单项目' as QingDanName, '99' as QingDanNO, unitOrderNo as OrderNum, Code, QD_TB_QingDan.Content, minus as ErrType, '' as errTypeBase, '' as errTypeNew, '' as QingDanTZ, '' as ErrInfo, fyxlb, '' as MeasureUnit,(SL1.SL1Level2) as MeasureNum, QD_TB_QingDan.Dj as BaseUnitPrice, '' as BaseTotalPrice, '' as _TouBiaoUnitPrice, '' as _TouBiaoTotalPrice, '' as FloatPercent, '' as Flag, unitOrderNo as OrderNum ,unitOrderName  from QD_TB_QingDan where code in( select code from QD_TB_QingDan where isnull(fyxlb, '') <> ''  and len(code) > 0 )  and BZNum > 0 )  as QingBiaoInfo  LEFT OUTER join clearcheck_date_toubiao on QingBiaoInfo.Code=clearcheck_date_toubiao.Code  order by QingBiaoInfo.Row_ID,OrderNum,DetailRowID";
                dtn = GetDataTable(db, sql);
                foreach (QingBiao_Data_KzjBj_CsfDj data in GlobalQingBiao.gDate.listKzjBj_CsfDj) {
                    // Each item looks up the second result by its MeasureItemId and DanWeiGCNO.
                    // When no row matches, the total is 0.
                    DataRow dr = dtn.Select("措施费类编号='" + data.MeasureItemId + "' and 单位工程编号='" + data.DanWeiGCNO + "'").SingleOrDefault();
                    var totalprice = dr == null ? "0" : dr["TbZj"].ToString();
                    data.ZongHeTotalPrice = Convert.ToDouble(totalprice);
                    // Same ratio as in GetQingBiaoZongHeUnitPrice: a unit price of 105 against a
                    // total of 100 gives 0.05, and a zero total gives 0 and "0%".
                    data.UnitPercent = data.ZongHeTotalPrice == 0 ? 0 : ((data.ZongHeUnitPrice - data.ZongHeTotalPrice) / data.ZongHeTotalPrice);
                    data.ShowUnitPercent = data.ZongHeTotalPrice == 0 ? "0%" : (((data.ZongHeUnitPrice - data.ZongHeTotalPrice) / data.ZongHeTotalPrice).ToString("p"));
                }
            } catch (Exception ex) {
                Golobal.Log.Info("QingBiaoHelper的GetQingBiaoCSZongHeUnitPrice出错,原因:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
    }
}
