// Own code no part holds (the MIS framework's metadata-driven form pages), written from 011's calls.
// A form table is described in Frame_TableBasicInfo (TableID, SQL_TableName) and its fields in
// Frame_TableStruct (see BL.TableStruct); a field's control on a page has the ID
// "<fieldName>_<TableID>". The pages copy values between those controls and a MisGuidRow.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using Alvorio.MisBizLogic2.BL;
using Alvorio.MisBizLogic2.Data;
using Alvorio.MisBizLogic2.Entity;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.MisBizLogic2.Web
{
    /// <summary>The page kinds' shared part: the form table.</summary>
    public abstract class FormPage
    {
        protected FormPage(int TableID)
        {
            this.TableID = TableID;
            SQL_TableName = new TableBasicInfo().GetDetail(TableID).SQL_TableName;
        }

        public int TableID { get; private set; }
        public string SQL_TableName { get; private set; }

        /// <summary>The control of a field on the page, or null.</summary>
        protected Control FindFieldControl(Control container, Detail_Table_Struct field)
        {
            return container.FindControl(field.fieldName + "_" + TableID);
        }

        /// <summary>Copies the values of the field controls found in the container into the row.</summary>
        protected void ReadControls(Control container, CommonDataRow row)
        {
            foreach (Detail_Table_Struct field in new TableStruct().Select(TableID))
            {
                Control control = FindFieldControl(container, field);
                if (control is ListControl) row[field.fieldName] = ((ListControl)control).SelectedValue;
                else if (control is CheckBox) row[field.fieldName] = ((CheckBox)control).Checked ? "1" : "0";
                else if (control is ITextControl) row[field.fieldName] = ((ITextControl)control).Text;
            }
        }
    }

    public class DetailPage : FormPage
    {
        public DetailPage(int TableID)
            : base(TableID)
        {
        }

        /// <summary>The form table's field definitions.</summary>
        public TableDetailInfo TableDetail
        {
            get { return new TableDetailInfo(TableID); }
        }

        public string DateFormat = "yyyy-MM-dd";
        public string DateTimeFormat = "yyyy-MM-dd HH:mm";
        /// <summary>Whether numbers keep their stored decimals.</summary>
        public bool KeepJD = true;
    }

    /// <summary>The field definitions of a form table.</summary>
    public class TableDetailInfo
    {
        private readonly int tableID;

        public TableDetailInfo(int TableID)
        {
            tableID = TableID;
        }

        public List<Detail_Table_Struct> GetFields()
        {
            return new TableStruct().Select(tableID);
        }
    }

    public class EditPage : FormPage
    {
        /// <summary>Encrypts a row's values before it is saved.</summary>
        public delegate void Encryption(CommonDataRow oRow);

        public EditPage(int TableID)
            : base(TableID)
        {
        }

        /// <summary>Writes the page's field values into the table's row.</summary>
        public void SaveTableValues(string RowGuid, Control container, Encryption encry = null)
        {
            MisGuidRow row = new MisGuidRow(SQL_TableName, RowGuid);
            ReadControls(container, row);
            if (encry != null) encry(row);
            row.Update();
        }
    }

    public class AddPage : FormPage
    {
        /// <summary>Encrypts a row's values before it is saved.</summary>
        public delegate void Encryption(CommonDataRow oRow);

        public AddPage(int TableID)
            : base(TableID)
        {
        }

        /// <summary>Adds the table's row with the page's field values (and its parent, when the table has that column).</summary>
        public void SaveTableValues(string RowGuid, Control container, string ParentRowGuid, Encryption encry = null)
        {
            MisGuidRow row = new MisGuidRow(SQL_TableName, RowGuid);
            row.RowGuid = RowGuid;
            if (row.R_AllFields.ContainsKey("ParentRowGuid")) row["ParentRowGuid"] = ParentRowGuid;
            ReadControls(container, row);
            if (encry != null) encry(row);
            row.Insert();
        }
    }

    /// <summary>A list page: the table's rows shown in a grid, sorted as asked.</summary>
    public class ListPageNew : FormPage
    {
        public ListPageNew(int TableID, Alvorio.Web.UI.WebControls2X.DataGrid gridResult)
            : base(TableID)
        {
            this.gridResult = gridResult;
        }

        public Alvorio.Web.UI.WebControls2X.DataGrid gridResult;
        public string SortExpression = " Row_ID desc ";

        /// <summary>Reads the rows and binds them to the grid.</summary>
        public void GenerateSearchResult()
        {
            gridResult.DataSource = DB.ExecuteDataView("SELECT * FROM " + SQL_TableName + " ORDER BY " + SortExpression);
            gridResult.DataKeyField = "RowGuid";
            gridResult.DataBind();
        }
    }

    /// <summary>Puts a row's values into a page's field controls.</summary>
    public class CodeGenerator
    {
        /// <summary>Shows the row's values in the detail page's field controls (dates in its formats).</summary>
        public static void InitiateControl_DetailPage(DetailPage oDetailPage, Control container, MisGuidRow oRow)
        {
            foreach (Detail_Table_Struct field in new TableStruct().Select(oDetailPage.TableID))
            {
                ITextControl control = container.FindControl(field.fieldName + "_" + oDetailPage.TableID) as ITextControl;
                if (control == null) continue;
                object value = oRow[field.fieldName];
                control.Text = value is DateTime ? ((DateTime)value).ToString(((DateTime)value).TimeOfDay == TimeSpan.Zero ? oDetailPage.DateFormat : oDetailPage.DateTimeFormat) : Convert.ToString(value);
            }
        }

        /// <summary>Fills the edit page's field controls with the row's values.</summary>
        public static void InitiateControl_EditPage(EditPage oEditPage, Control container, MisGuidRow oRow)
        {
            foreach (Detail_Table_Struct field in new TableStruct().Select(oEditPage.TableID))
            {
                Control control = container.FindControl(field.fieldName + "_" + oEditPage.TableID);
                string value = Convert.ToString(oRow[field.fieldName]);
                if (control is ListControl)
                {
                    ListItem item = ((ListControl)control).Items.FindByValue(value);
                    if (item != null) ((ListControl)control).SelectedValue = value;
                }
                else if (control is CheckBox) ((CheckBox)control).Checked = value == "1";
                else if (control is ITextControl) ((ITextControl)control).Text = value;
            }
        }

        /// <summary>Empties the add page's field controls.</summary>
        public static void InitiateControl_AddPage(AddPage oAddPage, Control container)
        {
            foreach (Detail_Table_Struct field in new TableStruct().Select(oAddPage.TableID))
            {
                Control control = container.FindControl(field.fieldName + "_" + oAddPage.TableID);
                if (control is ListControl) ((ListControl)control).ClearSelection();
                else if (control is CheckBox) ((CheckBox)control).Checked = false;
                else if (control is ITextControl) ((ITextControl)control).Text = "";
            }
        }
    }
}

namespace Alvorio.MisBizLogic2.BL
{
    public class Detail_Table_BasicInfo
    {
        public int TableID;
        public string SQL_TableName = "";
    }

    /// <summary>The form tables (Frame_TableBasicInfo).</summary>
    public class TableBasicInfo
    {
        public Detail_Table_BasicInfo GetDetail(int TableID)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT SQL_TableName FROM Frame_TableBasicInfo WHERE TableID=" + p + "TableID");
            db.AddInParameter(cmd, p + "TableID", DbType.Int32, TableID);
            object name = db.ExecuteScalar(cmd);
            return new Detail_Table_BasicInfo { TableID = TableID, SQL_TableName = name == null || name == DBNull.Value ? "" : Convert.ToString(name) };
        }
    }
}

namespace Alvorio.MisBizLogic2.Data
{
    public class CommonDataTable
    {
        /// <summary>Deletes the row with that RowGuid from the form table.</summary>
        public static void DeleteRecord_FromSqlTable(int TableID, string SQL_TableName, string RowGuid)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM " + SQL_TableName + " WHERE RowGuid=" + p + "RowGuid");
            db.AddInParameter(cmd, p + "RowGuid", DbType.String, RowGuid);
            db.ExecuteNonQuery(cmd);
        }
    }
}
