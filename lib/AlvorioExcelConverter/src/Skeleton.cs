// Plain stand-in for the Excel-to-bill converter program (AlvorioExcelConverter) that 014's province plug-in
// (ObraVan) extends: the program is not in the repo. Only the members 014 overrides, calls or reads, with the plain
// behaviour their names give; the province's own work (OleDb import into the project file, the dialogs' checks) is
// 014's. The program's own project database, table catalogue and Excel reading are not rebuilt.
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace AlvorioExcelConverter.Bizlogic
{
    /// <summary>The converter's session: the open project file, the bid section and unit being filled, the bill kind.</summary>
    public class ConvertContext
    {
        public static ConvertContext Instance { get; set; }

        public ConvertContext() { }

        public ConvertContext(string dq) { }

        public string ProjectType { get; set; }
        public string SysType { get; set; }
        public string CurrentProjectFilePath { get; set; }
        public string BiaoDuanGuid { get; set; }
        public string DanWeiGuid { get; set; }
        public int QDType { get; set; }
        public string HouZhuizb { get; set; }
        public bool IsFromZTBTool { get; set; }

        public virtual void SaveBinFile(string TableGuid, string FilePath, string Name) { }
        public virtual void ClearData(string TableName, string DanWeiGCNo, string where) { }
        public virtual DataView GetProjectData(string TableName, string where, DataTable HeaderTbl, string DanWeiGCNo) { return new DataView(new DataTable()); }

        public virtual int ImportTable(DataTable dt, DataTable HeaderTbl, string TableName, string BiaoDuanGuid, string DanWeiGuid, string DanWeiGCNo, string DanWeiGCName, out string ErrorInfo, out int j)
        {
            ErrorInfo = "";
            j = 0;
            return 0;
        }

        public virtual int ImportPDF(string PDFPath, string TableName, string TableGuid, string BiaoDuanGuid, string DanWeiGuid, string DanWeiGCNo, string DanWeiGCName, ref string ErrorInfo)
        {
            SaveBinFile(TableGuid, PDFPath, DanWeiGCName);
            return 1;
        }

        /// <summary>The catalogue row of a report table (SaveDateTable, TableGuid, Where): the catalogue is the program's, not in the repo.</summary>
        public virtual DataView GetTableInfo(string TableGuid) { return new DataView(new DataTable()); }

        /// <summary>The column rows of a report table: the catalogue is the program's, not in the repo.</summary>
        public virtual DataView GetTableHeaderInfo(string TableGuid) { return new DataView(new DataTable()); }

        public virtual void addDataToDB(string code, string name, string unit, string projectType) { }
        public virtual void AddDataToHSDB(string code, string name, string path, string projectType) { }
        public virtual void AddGCToDB(string code, string name, string lb, string parent) { }
        public virtual void UpdateQDType(int qdType) { QDType = qdType; }
        public virtual string GetQDProjectType(byte[] data) { return ProjectType; }
        public virtual void importEco(string path, string code) { }
        public virtual void UpdateDomain(string projectType) { ProjectType = projectType; }
        public virtual void ClearDWGC() { }

        // The imported sheet's columns are F1, F2 ... (as OLE DB reads a workbook); its first row holds the titles
        // (ExcelImport.CheckData2), and a header row of the table catalogue names its column by Caption.

        /// <summary>The number after "F" of the sheet column titled as <paramref name="header"/>'s Caption, or "".</summary>
        protected string getcol(DataTable dt, DataRowView header)
        {
            string caption = header.Row.Table.Columns.Contains("Caption") ? header["Caption"].ToString() : "";
            int i = IndexOfTitle(caption, dt);
            return i < 0 ? "" : dt.Columns[i].ColumnName.Substring(1);
        }

        /// <summary>The number after "F" of the sheet column titled <paramref name="title"/>, or -1.</summary>
        protected int GetColIndex(string title, DataTable dt, DataView header)
        {
            int i = IndexOfTitle(title, dt);
            int n;
            return i >= 0 && int.TryParse(dt.Columns[i].ColumnName.Substring(1), out n) ? n : -1;
        }

        static int IndexOfTitle(string title, DataTable dt)
        {
            if (dt.Rows.Count == 0) return -1;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName.StartsWith("F") && dt.Rows[0][i].ToString().Trim() == title) return i;
            }
            return -1;
        }
    }

    public static class Common
    {
        /// <summary>The OLE DB connection string of an Access project file.</summary>
        public static string GetConnStr(string path, string password)
        {
            return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path + ";Jet OLEDB:Database Password=" + password + ";";
        }

        /// <summary>Makes the project file at <paramref name="path"/> (the program copies its empty project database there; here an empty file).</summary>
        public static void GenProjectFile(string path)
        {
            File.WriteAllBytes(path, new byte[0]);
        }
    }

    /// <summary>The program's OLE DB access to a project file.</summary>
    public class DB
    {
        public enum ProviderType { OLEDB, Access2007 }

        public OleDbConnection connection_oledb;

        public DB(string connectionString, ProviderType type)
        {
            connection_oledb = new OleDbConnection(connectionString);
            connection_oledb.Open();
        }

        public int ExecuteNonQuery(string sql)
        {
            using (OleDbCommand cmd = new OleDbCommand(sql, connection_oledb))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public DataView ExecuteDataView(string sql)
        {
            DataTable table = new DataTable();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, connection_oledb))
            {
                adapter.Fill(table);
            }
            return table.DefaultView;
        }

        public void CloseConn()
        {
            connection_oledb.Close();
        }
    }

    /// <summary>The program's workbook reader (its sheets, a sheet as a table): not rebuilt, it reads nothing.</summary>
    public class ExcelReader
    {
        public void InitWorkbook(string path) { }
        public DataTable GetExcelSheets() { DataTable t = new DataTable(); t.Columns.Add("Name"); return t; }
        public DataTable ExcelToDataTable(string sheetName) { return new DataTable(); }
    }
}

// The using lines of 014 name these two namespaces; no type of them is used (a namespace exists only through a type).
namespace AlvorioExcelConverter.Dom { internal static class NamespaceMarker { } }
namespace AlvorioExcelConverter.Service { internal static class NamespaceMarker { } }

namespace AlvorioExcelConverter.UI
{
    /// <summary>The new-project dialog: code, name, unit and the grid of single/unit projects.</summary>
    public class FormNewZB : Form
    {
        protected TextBox ItemCodesTX = new TextBox();
        protected TextBox ItemNameTX = new TextBox();
        protected TextBox JSDanWei = new TextBox();
        protected Label label1 = new Label();
        protected Label label3 = new Label();
        protected Label label4 = new Label();
        protected Button NewDX = new Button();
        protected GroupBox groupBox2 = new GroupBox();
        protected DataGridView dataGridView1 = new DataGridView();
        protected DataView dwgctbl = new DataView(new DataTable());

        public FormNewZB() { }

        public FormNewZB(string ProjectType) { this.ProjectType = ProjectType; }

        public string ProjectType { get; set; }

        public virtual void InitCombobox() { }
        public virtual void NewDW_Click(object sender, EventArgs e) { }
        public virtual void NewDX_Click(object sender, EventArgs e) { }
        public virtual bool IsEmpty() { return false; }
        public virtual void OK_Btn_Click(object sender, EventArgs e) { }

        /// <summary>The sort key of a serial number with its dots taken out ("1.2" gives "12").</summary>
        public static string RemovePoint(string xh) { return (xh ?? "").Replace(".", ""); }

        /// <summary>Selects the grid row whose serial number is <paramref name="xh"/>.</summary>
        protected void Position(double xh)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                DataRowView drv = row.DataBoundItem as DataRowView;
                if (drv != null && drv.Row.Table.Columns.Contains("xh") && Convert.ToDouble(drv["xh"]) == xh)
                {
                    dataGridView1.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }

        protected void DisplayButton() { }
        protected void ShowData() { dataGridView1.DataSource = dwgctbl; }
        protected bool CheckIsHave(DataView view) { return view.Count > 0; }
        protected bool IsCheck() { return !IsEmpty(); }
        protected bool IsRepeat() { return true; }
        protected void WriteToDB() { }
    }

    /// <summary>The open-tender-bill dialog: the bill file, the project name and the bill kind.</summary>
    public class Form_ChooseFileTB : Form
    {
        protected ComboBox comboBox1 = new ComboBox();
        protected TextBox ItemCodesTX = new TextBox();
        protected TextBox ItemNameTX = new TextBox();
        protected string FileQDName;

        public string ProjectFilePath { get; set; }

        public virtual void OK_Btn_Click(object sender, EventArgs e) { }
        public virtual void button1_Click(object sender, EventArgs e) { }

        protected bool IsRight() { return !string.IsNullOrEmpty(ItemCodesTX.Text) && !string.IsNullOrEmpty(ItemNameTX.Text); }
    }
}

namespace AlvorioExcelConverter
{
    /// <summary>The import window: a workbook's sheet shown in a grid, checked, then written to the project file.</summary>
    public class ExcelImport : Form
    {
        protected ComboBox comboBox1 = new ComboBox();
        protected Label lblTitle = new Label();
        protected DataGridView dataGridView1 = new DataGridView();
        protected Bizlogic.ExcelReader imExcel = new Bizlogic.ExcelReader();
        protected DataTable sheets;
        protected DataTable data;
        protected DataView tableInfo;
        protected DataView HeaderTbl;

        public string ExcelPath { get; set; }
        public string PDFPath { get; set; }
        public string TableGuid { get; set; }
        public string ShowType { get; set; }
        public string ProjectType { get; set; }
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string ImportInfo { get; set; }
        public bool IsBatchImport { get; set; }

        public virtual void btnImport_Click(object sender, EventArgs e) { }
        public virtual void FillData() { }
        public virtual void CheckData(DataTable dt) { }

        /// <summary>The named sheets one after another in one table.</summary>
        protected DataTable Getexcel(ArrayList sheetNames)
        {
            DataTable all = new DataTable();
            foreach (string name in sheetNames)
            {
                all.Merge(imExcel.ExcelToDataTable(name));
            }
            return all;
        }

        /// <summary>Fills <paramref name="header"/> with the column names of <paramref name="dt"/> (the header row shown first).</summary>
        protected void CheckData2(DataTable dt, DataRow header)
        {
            foreach (DataColumn col in dt.Columns)
            {
                header[col] = col.ColumnName;
            }
        }

        /// <summary>The index of the column headed <paramref name="name"/> in the header row (row 0), or -1.</summary>
        protected int GetColIndex(string name, DataTable dt)
        {
            if (dt.Rows.Count == 0) return -1;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Rows[0][i].ToString().Trim() == name) return i;
            }
            return -1;
        }

        protected void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) { }
    }
}
