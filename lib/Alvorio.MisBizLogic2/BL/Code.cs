// Own code no part holds (the MIS framework's code tables), written from 011's calls: a code
// (Frame_CodeMain: CodeID, CodeName) and its items (Frame_CodeItems: CodeID, ItemText, ItemValue,
// Bak1, OrderNumber), read from the AlvorioMis_ConnectionString database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Alvorio.MisBizLogic2.Entity;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.MisBizLogic2.BL
{
    public class CodeItem
    {
        /// <summary>The items of the named code, in order (columns ItemText, ItemValue, Bak1).</summary>
        public DataView Get_Items_By_CodeName(string CodeName)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT b.ItemText,b.ItemValue,b.Bak1 FROM Frame_CodeMain a INNER JOIN Frame_CodeItems b ON a.CodeID=b.CodeID WHERE a.CodeName=" + p + "CodeName ORDER BY b.OrderNumber DESC");
            db.AddInParameter(cmd, p + "CodeName", DbType.String, CodeName);
            return db.ExecuteDataView(cmd);
        }

        public List<Detail_Code_Item> Select(string CodeName)
        {
            List<Detail_Code_Item> items = new List<Detail_Code_Item>();
            foreach (DataRowView row in Get_Items_By_CodeName(CodeName))
                items.Add(new Detail_Code_Item { ItemText = Convert.ToString(row["ItemText"]), ItemValue = Convert.ToString(row["ItemValue"]), Bak1 = Convert.ToString(row["Bak1"]) });
            return items;
        }

        /// <summary>The text of the named code's item with that value; throws when there is none.</summary>
        public string GetCodeTextAdLev(string CodeName, string ItemValue)
        {
            foreach (Detail_Code_Item item in Select(CodeName))
                if (item.ItemValue == ItemValue) return item.ItemText;
            throw new ArgumentException("No item " + ItemValue + " in code " + CodeName);
        }

        /// <summary>The item of the named code with that value (an empty item when there is none).</summary>
        public Detail_Code_Item GetDetail(string CodeName, string ItemValue)
        {
            foreach (Detail_Code_Item item in Select(CodeName))
                if (item.ItemValue == ItemValue) return item;
            return new Detail_Code_Item();
        }
    }

    /// <summary>The levelled (tree) view of the code items.</summary>
    public class CodeItemLev
    {
    }

    public class CodeMain
    {
        private static readonly Dictionary<string, Dictionary<string, string>> Texts = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>The code of that name with its items.</summary>
        public Detail_Code_Main GetDetail(string CodeName)
        {
            return new Detail_Code_Main(CodeName, new CodeItem().Select(CodeName));
        }

        /// <summary>The text of a code's item value (cached per code name); "" when unknown.</summary>
        public string GetCodeText_FromHash(string CodeName, string ItemValue)
        {
            Dictionary<string, string> texts;
            lock (Texts)
            {
                if (!Texts.TryGetValue(CodeName, out texts))
                {
                    texts = new Dictionary<string, string>();
                    foreach (Detail_Code_Item item in new CodeItem().Select(CodeName))
                        texts[item.ItemValue] = item.ItemText;
                    Texts[CodeName] = texts;
                }
            }
            string text;
            return ItemValue != null && texts.TryGetValue(ItemValue, out text) ? text : "";
        }
    }

    /// <summary>The field definitions of a form table (Frame_TableStruct).</summary>
    public class TableStruct
    {
        private static string Text(DataRowView row, string column)
        {
            return row.Row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : "";
        }

        private static int Number(DataRowView row, string column)
        {
            return row.Row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? Convert.ToInt32(row[column]) : 0;
        }

        public List<Detail_Table_Struct> Select(int TableID)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM Frame_TableStruct WHERE TableID=" + p + "TableID ORDER BY OrderNumber DESC");
            db.AddInParameter(cmd, p + "TableID", DbType.Int32, TableID);
            List<Detail_Table_Struct> fields = new List<Detail_Table_Struct>();
            foreach (DataRowView row in db.ExecuteDataView(cmd))
            {
                fields.Add(new Detail_Table_Struct
                {
                    fieldName = Convert.ToString(row["FieldName"]),
                    fieldType = Text(row, "FieldType"),
                    fieldDisplayType = Text(row, "FieldDisplayType"),
                    DataSource_CodeName = Text(row, "DataSource_CodeName"),
                    FieldJD = Number(row, "FieldJD"),
                    GridWidth = Number(row, "GridWidth"),
                    IsForeignKey = Number(row, "IsForeignKey") == 1,
                    Bak1 = Number(row, "Bak1")
                });
            }
            return fields;
        }
    }
}
