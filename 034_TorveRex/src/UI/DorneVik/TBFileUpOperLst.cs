/*
 * Shows the upload history of one tender file. The user picks a region, that region's upload URL
 * is read from the local Access database, and a web service is called with a signed SOAP header to
 * fetch the history as XML. Each XML entry becomes a row of a DataTable, which is bound newest
 * first to the grid inherited from the base form. DogNum and UseZBFileGuid must be set on the form
 * before ShowData runs, since both go into the header and the service call.
 */
using System;
using TorveRex.Bizlogic;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using System.Data;
using TorveRex.UI;

using System.Drawing;
using TorveRex.UI.DorneVik;
using Alvorio.Data;
using System.Web.Security;
using System.Xml;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Common;

namespace TorveRex.UI.DorneVik
{
    public class TBFileUpOperLst:UI.TBFileUpOperLst
    {
        public override void ShowData()
        {   
            btnExp.Visible = false;
            Label label1 = new Label();
            label1.Font = new System.Drawing.Font("宋体", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label1.Location = new System.Drawing.Point(138, 287);
            label1.Name = "lbl";
            label1.Size = new System.Drawing.Size(136, 39);
            label1.TabIndex = 5;
            label1.Text = "若需撤销投标文件，请登入公共资源交易网用户系统中操作。";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // Cancelling the region dialog ends ShowData with the grid left unbound.
            ChooseArea ca = new ChooseArea();
            if (ca.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string dqinfo = ca.DQInfo;
            DB dB = new DB(Connection.GetConnectionString_Access2007(Application.StartupPath + "\\BasicDB\\ZJOpenGC.accdb", "AlvorioBZBTB"),
                   ProviderType.Access);

            // Single quotes in the region name are doubled so the value stays inside the SQL
            // string literal, and a null region is queried as an empty name.
            string strUpLoadUrl = dB.ExecuteToString("select TBFileUploadIP from DQBasicInfo where SoftWare = '" + (dqinfo ?? "").Replace("'", "''") + "'");

            // An empty or null result means the region has no upload address, so the user is told
            // and nothing is fetched.
            if (string.IsNullOrEmpty(strUpLoadUrl))
            {
                MsgBox.ShowInformation(dqinfo + "未配置上传地址！");
                return;
            }
            // The validation code is the MD5 of "**AlvorioTool<DogNum>##"; the server must build
            // the same string for the header to be accepted.
            string validateCode = FormsAuthentication.HashPasswordForStoringInConfigFile(
            string.Format("**{0}##", "AlvorioTool" + DogNum), "MD5"
                );
            global::WebService ws = new global::WebService();
            ws.Url = strUpLoadUrl;
            EncrySoapHeader header = new EncrySoapHeader();
            header.DogNum = DogNum;
            header.PublicCert ="" ;
            header.SoftName = "AlvorioTool";
            header.ValidateCode = validateCode;
            ws.EncrySoapHeaderValue = header;
           

            string strReVal = "";
            try
            {
                // The third argument is passed empty. Any exception here, such as a network or
                // SOAP fault, is logged and reported, and the grid stays unbound.
                strReVal = ws.TBUploadLog(UseZBFileGuid, DogNum, "");
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("获取上传历史出错", ex);
                MessageBox.Show("服务器端异常，请稍候再试");
                return;
            }
            // These column names must match the grid's bound columns because AutoGenerateColumns
            // is turned off below. UPR_Date is typed DateTime so the later sort is chronological
            // rather than textual.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("UPR_Name");
            dataTable.Columns.Add("TBFileName");
            dataTable.Columns.Add("UPR_Date", typeof(DateTime));
            dataTable.Columns.Add("ReMark");
            dataTable.Columns.Add("HZ");
            dataTable.Columns.Add("HuiZhiHtml");

            try
            {
                XmlDocument returnXml = new XmlDocument();
                returnXml.LoadXml(strReVal);
                // Each child of the document's first node is one upload record, and ReMark is
                // never filled. If parsing fails partway, the rows added so far are kept (possibly
                // none) and the grid is still bound.
                foreach (XmlNode node in returnXml.ChildNodes[0].ChildNodes)
                {



                    DataRow dataRow = dataTable.NewRow();
                    dataRow["UPR_Name"] = GetNodeValue(node, "UPR_Name");
                    dataRow["TBFileName"] = GetNodeValue(node, "TBFileName");
                    // The string is converted to DateTime by the typed column, so text that cannot
                    // convert throws and ends the loop through the empty catch.
                    dataRow["UPR_Date"] = GetNodeValue(node, "UPR_Date");
                    dataRow["HZ"] = "打印回执码";
                    dataRow["HuiZhiHtml"] = GetNodeValue(node, "HuiZhiHtml");
                    dataTable.Rows.Add(dataRow);
                }
            }
            catch { }
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AllowUserToAddRows = false;
            // Sorting the DefaultView rather than the table keeps the row order in the table
            // unchanged while the grid shows the latest upload first.
            dataTable.DefaultView.Sort = "UPR_Date desc";
            this.dataGridView1.DataSource = dataTable.DefaultView;
            // The button text is set after binding, because grid rows exist only once DataSource
            // is assigned. The cast requires Column4 to use the library's button cell type.
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                ((Alvorio.Controls.EpDataGridViewButtonCell)row.Cells[this.Column4.Index]).Value = "打印回执码";

            }

        }
    }
}
