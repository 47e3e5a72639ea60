/*
 * Copies data between DataTable rows and objects of type T by matching public property names to
 * column names. ConvertToList builds one T per row, and ListToDataTable builds one column per
 * public instance property and one row per item. IsNullable and GetCoreType strip Nullable<> off
 * property types so that they can serve as column types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// The new() constraint is what lets ConvertToList create a fresh T for every row.
    /// </summary>
    public class ConvertHelper<T> where T : new()
    {
        /// <summary>  
        /// Turn DataTable to Model  
        /// </summary>  
        /// <param name="dt">DataTable</param>  
        public static List<T> ConvertToList(DataTable dt)
        {
            List<T> modelList = new List<T>();
            string cacheColumnName = string.Empty;
            // Walk the table record  
            foreach (DataRow dataRow in dt.Rows)
            {
                // A property keeps its default value when the table has no column of that name,
                // when the property has no setter, or when the cell holds DBNull.
                T t1 = new T();
                //Get the T type all property  
                PropertyInfo[] propertyInfoT1 = t1.GetType().GetProperties();
                //Difference all the property by reflection  
                foreach (var propertyInfo1 in propertyInfoT1)
                {
                    cacheColumnName = propertyInfo1.Name;
                    if (dt.Columns.Contains(cacheColumnName) && propertyInfo1.CanWrite)
                    {
                        object objValue = dataRow[cacheColumnName];
                        if (objValue != DBNull.Value)
                        {
                            // The cell value is assigned as it is, with no conversion, so each
                            // column's type must be assignable to the property it matches.
                            propertyInfo1.SetValue(t1, objValue, null);
                        }
                    }
                }
                modelList.Add(t1);
            }
            return modelList;
        }

        /// <summary>  
        /// Will the list type of data conversion DataTable  
        /// </summary>  
        /// <param name="items">The list</param>  
        public static DataTable ListToDataTable(List<T> items)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);
            //Get all the Properties
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo propInfo in props)
            {
                // A DataColumn cannot have a Nullable<> type, so an int? property becomes an int
                // column.
                Type coltype = GetCoreType(propInfo.PropertyType);  
                //set the all property value as a DataTables Colums;
                dataTable.Columns.Add(propInfo.Name, coltype);
            }
            foreach (T item in items)
            {
                //@Output each record;
                var values = new object[props.Length];
                // Values are filled in the order of props, which is also the order in which the
                // columns were added, so each value lands in the column of the same name.
                for (int i = 0; i < props.Length; i++)
                {
                    values[i] = props[i].GetValue(item, null);
                }
                dataTable.Rows.Add(values);
            }
            return dataTable;
        } 

        /// <summary>
        /// This is true for every reference type and for Nullable&lt;&gt; value types, and false
        /// for plain value types such as int.
        /// </summary>
        public static bool IsNullable(Type t) {
            return !t.IsValueType || (t.IsGenericType &&
                t.GetGenericTypeDefinition() == typeof(Nullable<>));
        }
      
         /// <summary>
         /// For example, int? gives int, while string and int come back unchanged.
         /// </summary>
         public static Type GetCoreType(Type t) {
            if (t != null && IsNullable(t)) {
               if (!t.IsValueType) {
                  return t;
               }else {
                   return Nullable.GetUnderlyingType(t);
            }
            } else {
               return t;
            }
        }
    }
}
