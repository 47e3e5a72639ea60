/*
 * Converts between entity objects and DataTables by reflection, matching column names to public
 * property names. ListToDt builds one column per property of T and loads one row per item.
 * DtToList<T>.ConvertToModel does the reverse: it creates a T for each row and copies every column
 * whose name matches a writable property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    public class Convert4DtAndList
    {
        /// <summary>
        /// 实体列表转成Datatable
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static DataTable ListToDt<T>(IEnumerable<T> collection)
        {
            // Columns are added in GetProperties order, and each row's values are gathered in that
            // same order, so every object array lines up with the columns.
            var props = typeof(T).GetProperties();
            var dt = new DataTable();
            dt.Columns.AddRange(props.Select(p => new DataColumn(p.Name, p.PropertyType)).ToArray());
            if (collection.Count() > 0)
            {
                for (int i = 0; i < collection.Count(); i++)
                {
                    ArrayList tempList = new ArrayList();
                    foreach (PropertyInfo pi in props)
                    {
                        object obj = pi.GetValue(collection.ElementAt(i), null);
                        tempList.Add(obj);
                    }
                    object[] array = tempList.ToArray();
                    // Passing true accepts the row at once, so the returned table holds no pending
                    // changes.
                    dt.LoadDataRow(array, true);
                }
            }
            return dt;
        }

        /// <summary>
        /// dt转化成实体列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public class DtToList<T> where T : new()
        {
            /// <summary>
            /// DataTable转List
            /// </summary>
            /// <param name="dt"></param>
            /// <returns></returns>
            public static List<T> ConvertToModel(DataTable dt)
            {
                List<T> ts = new List<T>();// 定义集合         
                string tempName = "";
                // An empty table gives an empty list, not null.
                foreach (DataRow dr in dt.Rows)
                {
                    T t = new T();
                    PropertyInfo[] propertys = t.GetType().GetProperties();// 获得此模型的公共属性          
                    foreach (PropertyInfo pi in propertys)
                    {
                        tempName = pi.Name;  // 检查DataTable是否包含此列                    
                        // A property with no same-named column, or with no setter, keeps whatever
                        // value T's constructor gave it.
                        if (dt.Columns.Contains(tempName) && pi.CanWrite)
                        {
                            object value = dr[tempName];
                            // DBNull cells are skipped and leave the property at its default.
                            // Other values are set as they are, so the column type must be
                            // assignable to the property type or SetValue throws.
                            if (value != DBNull.Value)
                                pi.SetValue(t, value, null);
                        }
                    }
                    ts.Add(t);
                }
                return ts;
            }
        }
    }   
}
