/*
 * Reads fixed cell ranges from an Excel workbook through the Jet OLE DB provider into the class's
 * dataSet field, storing each range as its own named table. It then turns the rows of the
 * "MyExcelHeBing" table into DevInfo elements under a single DevInfos node. The mode string
 * decides which ranges are read and which attributes get values: "专家库" moves several ranges, and
 * "中标" reads extra sheets and fills DevNum and MarketPrice. LoadWorkbook has to run before
 * ExportToXml, because ExportToXml reads a table that only LoadWorkbook creates.
 */
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.Runtime.CompilerServices;

namespace DataExport
{
    internal partial class DataSetXmlExporter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadWorkbook(string mode, string filePath)
        {
            // Fill into a table name that already exists adds rows to that table, so a second load
            // without this clear would add the new workbook's rows to the old ones.
            if (dataSet.Tables.Count > 0)
            {
                dataSet.Tables.Clear();
            }
            // Excel 8.0 selects the .xls format. HDR=No treats the first row of each range as data
            // rather than as a header. IMEX=1 makes columns that mix numbers and text come back as
            // text.
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties=\"Excel 8.0;HDR=No;IMEX=1\"");
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            string sql = "";
            try
            {
                #region 项目信息

                // The [Sheet$A3:Q7] syntax reads only that block of cells. Fill opens the closed
                // connection itself and closes it again after each call.
                sql = "select * from [项目信息$A3:Q7]";
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, "第三部分项目信息");
                sql = "select * from [报价明细表$A1:N25]";
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, "MyExcelHeBing");
                sql = "select * from [资格审查响应表$B9:C24]";
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, "资格审查");
                sql = "select * from [大总表$A1:H10000]";
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, "大总表");
                sql = "select * from [其他设备总价表$A7:L7]";
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, "附件");
                sql = StringResources.StringResources.D04C0AQjnG(9948);
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, StringResources.StringResources.D04C0AQjnG(4346));
                // Both branches fill the same table name from different cell ranges, so later code
                // finds "硬件环境" under one name whatever the sheet layout is.
                if (mode == "专家库")
                {
                    sql = "select * from [硬件环境$C25:G29]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "硬件环境");
                }
                else
                {
                    sql = "select * from [硬件环境$C3:G7]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "硬件环境");
                }
                sql = "select * from [软件环境$C3:G5]";
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, "软件环境");
                if (mode == "专家库")
                {
                    sql = "select * from [配置清单$B4:J20]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "配置清单");
                }
                else
                {
                    sql = "select * from [配置清单$B11:J20]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "配置清单");
                }
                sql = "select * from [主要技术响应偏离表$B3:F15]";
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, "技术参数响应表");
                if (mode == "专家库")
                {
                    sql = "select * from [基本情况$B4:D15]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "基本情况");
                }
                else
                {
                    sql = "select * from [基本情况$B11:D20]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "基本情况");
                }
                // These six tables exist only in "中标" mode. Code that reads them in any other mode
                // will find them missing from dataSet.
                if (mode == "中标")
                {
                    sql = "select * from [中标通知书$P3:S3]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "中标通知书");
                    sql = "select * from [合同书$O3:R3]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "合同书");
                    sql = "select * from [配送方案$J9:T16]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "配送方案");
                    sql = "select * from [安装方案$G14:R21]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "安装方案");
                    sql = "select * from [启用方案$F12:N15]";
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, "启用方案");
                    sql = StringResources.StringResources.D04C0AQjnG(11150);
                    adapter = new OleDbDataAdapter(sql, connection);
                    adapter.Fill(dataSet, StringResources.StringResources.D04C0AQjnG(11216));
                }
                sql = "select * from [业绩资料$E4:F5]";
                adapter = new OleDbDataAdapter(sql, connection);
                adapter.Fill(dataSet, "业绩资料");
                connection.Close();
                #endregion
            }
            finally
            {
                // This covers the case where a Fill throws partway through. Tables filled before
                // the failure stay in dataSet.
                if (connection.State == ConnectionState.Open) connection.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportToXml(string mode, XmlNode parentNode, XmlDocument document)
        {
            XmlNode devInfosNode = document.CreateElement("DevInfos");
            // This needs LoadWorkbook to have run first. Without the "MyExcelHeBing" table,
            // Tables[...] returns null and the loop condition throws. Each row becomes exactly one
            // DevInfo element.
            for (int rowIndex = 0; rowIndex < dataSet.Tables["MyExcelHeBing"].Rows.Count; rowIndex++)
            {
                XmlNode devInfoNode = document.CreateElement("DevInfo");
                XmlElement devInfoElement = (XmlElement)devInfoNode;
                devInfoElement.SetAttribute("ID", dataSet.Tables["MyExcelHeBing"].Rows[rowIndex]["ID"].ToString());
                devInfoElement.SetAttribute("DevName", dataSet.Tables["MyExcelHeBing"].Rows[rowIndex]["DevName"].ToString());
                // DevNum is always written, with an empty default. Only "中标" mode replaces it, and
                // only when the cell is non-empty. For example, a cell holding "3" gives
                // DevNum="3", while an empty cell leaves DevNum="".
                devInfoElement.SetAttribute("DevNum", "");
                if (mode == "中标")
                {
                    if (dataSet.Tables["MyExcelHeBing"].Rows[rowIndex]["DevNum"].ToString() != "") devInfoElement.SetAttribute("DevNum", dataSet.Tables["MyExcelHeBing"].Rows[rowIndex]["DevNum"].ToString());
                }
                else
                {
                    devInfoElement.SetAttribute("DevNum", "");
                }
                devInfoElement.SetAttribute("Unit", dataSet.Tables["MyExcelHeBing"].Rows[rowIndex]["Unit"].ToString());
                // A DBNull cell gives "" from ToString, so in that case the UnitPrice attribute is
                // left out entirely, unlike DevNum, which is always present.
                if (dataSet.Tables["MyExcelHeBing"].Rows[rowIndex]["UnitPrice"].ToString() != "") devInfoElement.SetAttribute("UnitPrice", dataSet.Tables["MyExcelHeBing"].Rows[rowIndex]["UnitPrice"].ToString());
                if (mode == "中标")
                {
                    // In "中标" mode, a non-empty cell is passed through CleanValue with
                    // conversionKey before it is written, and an empty cell leaves MarketPrice
                    // out. Every other mode writes MarketPrice as an empty string.
                    if (dataSet.Tables["MyExcelHeBing"].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11370)].ToString() != "") devInfoElement.SetAttribute("MarketPrice", CleanValue(dataSet.Tables["MyExcelHeBing"].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11370)].ToString(), conversionKey));
                }
                else
                {
                    devInfoElement.SetAttribute("MarketPrice", "");
                }
                devInfoElement.SetAttribute("Classify", dataSet.Tables["MyExcelHeBing"].Rows[rowIndex]["Classify"].ToString());
                devInfosNode.AppendChild(devInfoNode);
            }
            // The node is attached once, after the loop, so a table with zero rows still produces
            // an empty DevInfos element under parentNode.
            parentNode.AppendChild(devInfosNode);
        }
    }
}
