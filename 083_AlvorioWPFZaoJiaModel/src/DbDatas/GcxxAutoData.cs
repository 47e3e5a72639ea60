/*
 * Gives read and write access to one configuration table of GcxxAutoItem rows inside the current
 * project's ProjectInfo.db SQLite file. The constructor opens that file, calls
 * CreateTable.CreatGcxxAutoMeasurement, then runs UpdateDatabase to align the table's columns with
 * GcxxAutoItem. Every query builds its SQL by concatenation, passing each text value through
 * EscapeSql first. Rows are found by GUID for the existence check, update, read and delete, and by
 * Key only in GetGUID.
 */
using Alvorio.WPF.ZaoJia.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    /// <summary>
    /// [文GuidGuid]_工程信息_自动办理配置表
    /// </summary>
    public class GcxxAutoData
    {
        public DBHelper db;
        public GcxxAutoData()
        {
            string value = ProjectManager.Instance.projectItem.DBPath;
            // For a DBPath of C:/p this yields C:/p/ProjectInfo.db.
            string path = string.Concat(value, "/ProjectInfo.db");
            #region 向项目sqlite中添加表
            db = new DBHelper(path);
            ////创建工程量自动办理表
            CreateTable.CreatGcxxAutoMeasurement();

            // Runs after db is assigned, since UpdateDatabase queries through it.
            UpdateDatabase();
            #endregion
        }

        /// <summary>
        /// 更新数据表
        /// </summary>
        public void UpdateDatabase()
        {
            bool flag = false;
            if (this.db.TabExist("[文GuidGuid]_工程信息_自动办理配置表"))
            {
                flag = this.db.UpdateTableColumns("[文GuidGuid]_工程信息_自动办理配置表", typeof(GcxxAutoItem));
            }
            // Stays false when the table is missing, so the null cleanup only runs after
            // UpdateTableColumns returns true.
            if (flag)
            {
                // Replaces NULL Key and Value cells with empty strings once the column update has
                // run.
                this.db.Update("UPDATE [文GuidGuid]_工程信息_自动办理配置表 set Key='' where key IS NULL");
                this.db.Update("UPDATE [文GuidGuid]_工程信息_自动办理配置表 set Value='' where Value IS NULL");
            }
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="item"></param>
        public void Add(GcxxAutoItem item)
        {
            db.Insert(item, "[文GuidGuid]_工程信息_自动办理配置表");
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool IsExist(GcxxAutoItem item)
        {
            string sql = "select Count(1) from [文GuidGuid]_工程信息_自动办理配置表 where Guid='" + EscapeSql(item.GUID) + "'";
            return db.ExecuteScalar_Int(sql) > 0;
        }

        /// <summary>
        /// 通过key获取GUID
        /// </summary>
        public string GetGUID(GcxxAutoItem item)
        {
            string sql = "select GUID from [文GuidGuid]_工程信息_自动办理配置表 where Key= '" + EscapeSql(item.Key) + "'";
            return db.ExecuteScalar_Text(sql);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="item"></param>
        public void Update(GcxxAutoItem item)
        {
            // Only Key changes; every row with this GUID gets it, while Name and Value stay as
            // stored.
            string sql = "update [文GuidGuid]_工程信息_自动办理配置表 set key='"+EscapeSql(item.Key)+"' where Guid='"+EscapeSql(item.GUID)+"'";
            db.Update(sql);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public List<GcxxAutoItem> GetItems(string guid)
        {
            string sql = "select * from [文GuidGuid]_工程信息_自动办理配置表 where GUID='" + EscapeSql(guid) + "'";
            return (List<GcxxAutoItem>)(object)db.GetList(typeof(GcxxAutoItem), sql, "[文GuidGuid]_工程信息_自动办理配置表");
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="item"></param>
        public void Delete(GcxxAutoItem item)
        {
            string sql = "delete from [文GuidGuid]_工程信息_自动办理配置表 where Guid='" + EscapeSql(item.GUID) + "'";
            db.Delete(sql);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string text)
        {
            // O'Brien becomes O''Brien; a null stays null, which string concatenation then turns
            // into an empty literal.
            return text == null ? null : text.Replace("'", "''");
        }
    }
}
