/*
 * Turns a flat JSON object into a single DataRow. Json.NET deserializes the text into a
 * string-keyed dictionary, each key becomes a column of a new DataTable, and each value is stored
 * in that column of one row. The row is added to the table before it is returned, so callers can
 * read it by column name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
namespace Alvorio.FuZhu.PingBiao.Core.Json
{
    public class JsonHelper
    {
        /// <summary>
        /// Json字符串转为Datarow
        /// </summary>
        /// <param name="JsonStr">Json字符串Str</param>
        /// <returns>返回DataRow</returns>
        public static DataRow JsonToDataRow(string JsonStr)
        {
            try
            {
                Dictionary<string, object> dt = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonStr);
                DataTable table = new DataTable();
                DataRow dr = table.NewRow();
                foreach (KeyValuePair<string, object> kvp in dt)
                {
                    // A key that already names a column only sets the value again, without adding
                    // a second column.
                    if (!table.Columns.Contains(kvp.Key))
                    {
                        table.Columns.Add(kvp.Key.ToString());
                        dr[kvp.Key] = kvp.Value;
                    }
                    else
                    {
                        dr[kvp.Key] = kvp.Value;
                    }
                }
                // Adding the row attaches it to the table, and Rows[0] is that same row.
                table.Rows.Add(dr);
                return table.Rows[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
