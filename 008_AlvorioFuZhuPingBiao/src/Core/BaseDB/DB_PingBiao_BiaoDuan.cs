/*
 * Stores and reads string values keyed by bid section guid and key name in
 * TB_PingBiao_BiaoDuanExt, one row per pair. Reads fall back to a default value, and writes update
 * an existing row or insert a new one.
 */
namespace Alvorio.FuZhu.PingBiao.Core.BaseDB
{
    using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;
    using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
    using Alvorio.FuZhu.PingBiao.Core.Global;
    using System;
    using System.Runtime.CompilerServices;

    public class DB_PingBiao_BiaoDuan
    {
        private DBOperateBase dbOB = new DBOperateBase();

        private static string EscapeSql(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Missing keys read as an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBiaoDuanExtValue(string BiaoDuanGuid, string keyName)
        {
            return this.GetBiaoDuanExtValue(BiaoDuanGuid, keyName, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBiaoDuanExtValue(string BiaoDuanGuid, string keyName, string DefaultValue)
        {
            string strSQL = "select KeyValue from TB_PingBiao_BiaoDuanExt where BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and KeyName='" + EscapeSql(keyName) + "'";
            string value = this.dbOB.ExecuteToString(strSQL);
            string result;
            // A stored empty value cannot be told apart from a missing key, because both return
            // DefaultValue.
            if (string.IsNullOrEmpty(value))
            {
                result = DefaultValue;
            }
            else
            {
                result = value;
            }
            return result;
        }

        /// <summary>
        /// Counts matching rows first, then updates all of them or inserts one. Existing rows keep
        /// their Guid on update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBiaoDuanExtValue(string BiaoDuanGuid, string keyName, string value)
        {
            bool flag = this.dbOB.ExecuteToInt("select count(1) from TB_PingBiao_BiaoDuanExt where BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and KeyName='" + EscapeSql(keyName) + "'") > 0;
            if (flag)
            {
                this.dbOB.ExecuteNonQuery("update TB_PingBiao_BiaoDuanExt set KeyValue='" + EscapeSql(value) + "' where BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and KeyName='" + EscapeSql(keyName) + "'");
            }
            else
            {
                // Each inserted row receives a freshly generated Guid as its key.
                this.dbOB.ExecuteNonQuery("insert into TB_PingBiao_BiaoDuanExt ([Guid],[KeyValue],[BiaoDuanGuid],[KeyName])  values ('" + Guid.NewGuid().ToString() + "','" + EscapeSql(value) + "','" + EscapeSql(BiaoDuanGuid) + "','" + EscapeSql(keyName) + "')");
            }
        }
    }
}
