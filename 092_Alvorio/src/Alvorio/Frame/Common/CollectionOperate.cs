/*
 * Maps objects of T to and from ADO.NET rows by matching each public property that TypeDescriptor
 * reports to a DataTable column of the same name. Going from a list to a table, CreateTable fixes
 * the column schema and ConvertTo adds one row per item. Going from a table or a list of rows back
 * to a list, CreateItem builds a new T for each row. A null table or null row list gives an empty
 * list instead of an exception.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// CollectionOperate.
    /// </summary>
    public class CollectionOperate<T> where T : new()
    {
        /// <summary>
        /// 将泛型集合类转换成DataTable.
        /// </summary>
        /// <param name="list">集合</param>
        /// <returns>DataTable</returns>
        public static DataTable ConvertTo(IList<T> list)
        {
            #region

            AlvorioLog4Net.Info("CollectionOperate.ConvertTo<T>START", "opt=ConvertTo<T>");

            #endregion

            DataTable result = CreateTable();
            Type entityType = typeof(T);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);
            // A null list throws here; an empty list returns a table that has all its columns but
            // no rows.
            foreach (T item in list)
            {
                DataRow row = result.NewRow();
                foreach (PropertyDescriptor prop in properties)
                {
                    // A null property value becomes DBNull; a Nullable property type gets a column
                    // of its underlying type in CreateTable.
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                }

                result.Rows.Add(row);
            }

            #region

            AlvorioLog4Net.Info("CollectionOperate.ConvertTo<T>END", "opt=ConvertTo<T>");

            #endregion

            return result;
        }

        /// <summary>
        /// 将DataRow集合类转换成List.
        /// </summary>
        /// <param name="rows">集合</param>
        /// <returns>List</returns>
        public static IList<T> ConvertTo(IList<DataRow> rows)
        {
            IList<T> result = new List<T>();
            if (rows != null)
            {
                result = new List<T>();
                foreach (DataRow row in rows)
                {
                    T item = CreateItem(row);
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// 将DataTable集合类转换成List.
        /// </summary>
        /// <param name="table">集合</param>
        /// <returns>List</returns>
        public static IList<T> ConvertTo(DataTable table)
        {
            // The capacity is set to the row count, so a 50-row table fills the list without it
            // growing; a null table gives capacity 0.
            IList<T> result = new List<T>(table != null ? table.Rows.Count : 0);
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    result.Add(CreateItem(row));
                }
            }

            return result;
        }

        /// <summary>
        /// 将DataRow转为泛型集合类.
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns>泛型集合类</returns>
        public static T CreateItem(DataRow row)
        {
            T result = default(T);

            if (result == null)
            {
                result = new T();
            }

            // A null row returns the T made above, with every property at its default.
            if (row != null)
            {
                result = new T();
                Type entityType = typeof(T);
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);
                foreach (PropertyDescriptor prop in properties)
                {
                    // If one property fails, that property keeps its default and the remaining
                    // properties still load. A property can fail because the row has no column of
                    // that name, because it is read-only, or because of a type mismatch.
                    try
                    {
                        object value = row[prop.Name];
                        // Only a property of type exactly int is converted from the cell's string
                        // form by NumericOperate.ConvertToInt; int? and other types receive the
                        // raw cell object.
                        if (prop.PropertyType == typeof(int))
                        {
                            value = NumericOperate.ConvertToInt(Convert.ToString(value));// 防止int类型转换失败
                        }

                        prop.SetValue(result, value);
                    }
                    catch
                    {
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 表格创建.
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable CreateTable()
        {
            Type entityType = typeof(T);
            DataTable result = new DataTable(entityType.Name);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);
            foreach (PropertyDescriptor prop in properties)
            {
                // Example: a property of type int? becomes an Int32 column, and a string property
                // becomes a String column.
                result.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }

            return result;
        }
    }
}
