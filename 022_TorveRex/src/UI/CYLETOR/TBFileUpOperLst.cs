/*
 * Shows the bid file's upload history and lets the user cancel the latest upload. On load,
 * ShowData has the certificate proxy sign a validation code and checks that the certificate's unit
 * matches the bid file's unit. It then calls the upload web service with an encrypted SOAP header,
 * parses the XML reply into a DataTable and binds it to the grid, newest first. btnExp_Click
 * builds a readable cancellation statement, has it signed, sends it, reloads the history through
 * ShowData and shows the service's answer. DogNum, UseZBFileGuid and BiaoDuanNo must be set before
 * the form loads, because both paths read them.
 */
using Alvorio.CtlSkin;
using TalreNex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.CYLETOR
{
    public partial class TBFileUpOperLst : BaseForm
    {
        public String Info
        {
            get;
            set;
        }
        /// <summary>
        /// Sent as the first argument of each history and cancel call.
        /// </summary>
        public String UseZBFileGuid
        {
            get;
            set;
        }
        /// <summary>
        /// Feeds the validation code, the SOAP header's DogNum and each service call.
        /// </summary>
        public String DogNum
        {
            get;
            set;
        }
        /// <summary>
        /// 标段编号
        /// </summary>
        public String BiaoDuanNo
        { get; set; }
        /// <summary>
        /// Used as the header's PublicCert only when loading history. The cancel path leaves that
        /// header field empty and passes the certificate content as a call argument.
        /// </summary>
        public String CertContext
        {
            get;
            set;
        }
        public String SignData
        {
            get;
            set;
        }
        public string currentAction
        {
            get;
            set;
        }

        public TBFileUpOperLst()
        {
            InitializeComponent();
        }

        private void TBFileUpOperLst_Load(object sender, EventArgs e)
        {
            ShowData();
        }
        private void ShowData()
        {

            String TBFileUploadIP = TBContext.BasicDB.TBFileUploadIP;
            // This local hides the Info property. The input is "**AlvorioTool" + DogNum + "##", so
            // DogNum "123" gives "**AlvorioTool123##". That string is signed below and also sent
            // as ValidateCode.
            String Info = ComFunction.GetValidateCode(string.Format("**{0}##", "AlvorioTool" + DogNum));
            
            // The cancel path sets its own label on this shared proxy before it signs.
            TBContext.ZtbCaExternalProxy.CurrentAction = "标书上传历史";
            CaCerInfo myCertInfo =  TBContext.ZtbCaExternalProxy.GetCertInfo("SignData", new Dictionary<string, string>(){{"SignData",Info}});
            // On a proxy error the load stops and the grid stays empty. An empty signature is only
            // logged, and the user sees no message.
            if (!string.IsNullOrEmpty(myCertInfo.ErrorInfo))
            {
                MsgBox.ShowError(myCertInfo.ErrorInfo);
                return;
            }
            if (String.IsNullOrEmpty(myCertInfo.SignData))
            {
                Log.Error("获取上传历史出错，签名信息为空！");
                return;
            }

            // Both names are trimmed before comparing. The comparison uses GetCertUnitName(),
            // while the log and the message show the CertUnitName property. IsScanCode chooses
            // which kind of certificate the message names.
            if (TBContext.TBDW.Trim() != TBContext.CAContext.GetCertUnitName().Trim())
            {
                Log.Info("投标文件单位名称：" + TBContext.TBDW + "；当前证书单位名称：" + TBContext.CAContext.CertUnitName);
                MsgBox.ShowError(string.Format("此投标文件非本{0}生成，不能获取上传历史！\r\n投标文件单位名称为【" + TBContext.TBDW + "】\r\n当前证书单位名称为【" + TBContext.CAContext.CertUnitName + "】", TBContext.IsScanCode ? "手机证书" : "CA锁"));
                return;
            }
            

            WebService ws = new WebService();
            ws.Url = TBFileUploadIP;
            WebService CaWebService = ws;
            EncrySoapHeader soapHeader = new EncrySoapHeader();

            soapHeader.DogNum = DogNum;
            soapHeader.PublicCert = CertContext;
            soapHeader.SoftName = "AlvorioTool";
            soapHeader.ValidateCode = Info;

            // The same rule appears in the cancel path. BZT_CAType is used for the 中南 mode and
            // Bid_CAType for every other mode.
            if (TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity == TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.中南)
            {
                soapHeader.CaType = TBContext.BasicDB.BZT_CAType.ToString();
            }
            else
            {
                soapHeader.CaType = TBContext.BasicDB.Bid_CAType.ToString();
            }
            soapHeader.SignInfo = myCertInfo.SignData;


            CaWebService.EncrySoapHeaderValue = soapHeader;

            string historyData = "";
            DataTable dt;

            try
            {
                String ProInfo = FileUploader.ProInfoGet(TBContext);
                // A URL containing ".asmx" (any case) gets the single call. Any other URL gets the
                // _MultiBD call, which also takes BiaoDuanNo.
                if (TBFileUploadIP.ToLower().Contains(".asmx"))
                {
                    historyData = CaWebService.TBUploadLog(UseZBFileGuid, ProInfo, DogNum, "");
                }
                else
                {
                    historyData = CaWebService.TBUploadLog_MultiBD(UseZBFileGuid, BiaoDuanNo,ProInfo, DogNum, "");
                }

            }
            catch (Exception ex)
            {
                Log.Error("获取上传历史出错", ex);
                MsgBox.ShowError("服务器端异常，请稍候再试");
                // A failed call closes the form instead of showing an empty history.
                this.Close();
                return;
            }
             dt = new System.Data.DataTable();
            dt.Columns.Add("UPR_Name");
            dt.Columns.Add("TBFileName");
            // Typing this column as DateTime makes the later sort chronological rather than
            // textual. ReMark and HZ are never filled.
            dt.Columns.Add("UPR_Date", typeof(DateTime));
            dt.Columns.Add("ReMark");
            dt.Columns.Add("HZ");
            dt.Columns.Add("HuiZhiHtml");
            
            try
            {
                XmlDocument dom = new XmlDocument();
                dom.LoadXml(historyData);
                
                // Each child of the document's first node is one record. If a date value cannot be
                // converted to DateTime, assigning it throws. The empty catch below then ends the
                // loop, so that record and all later ones are dropped while earlier rows remain.
                foreach (XmlNode node in dom.ChildNodes[0].ChildNodes)
                {
                    
                    DataRow dr = dt.NewRow();
                    dr["UPR_Name"] = GetNodeValue(node, "UPR_Name");
                    // Names ending in ".EJYTF" in any case get a success prefix, so "a.ejytf" is
                    // shown as "上传成功a.ejytf". Other names are shown unchanged.
                    dr["TBFileName"] = GetNodeValue(node, "TBFileName").ToUpper().EndsWith(".EJYTF") ? "上传成功" + GetNodeValue(node, "TBFileName") : GetNodeValue(node, "TBFileName");
                    dr["UPR_Date"] = GetNodeValue(node, "UPR_Date");
                    dr["HuiZhiHtml"]=GetNodeValue(node, "HuiZhiHtml");
                    dt.Rows.Add(dr);
                }
            }
            catch
            { }
            // Sorting the DefaultView lets the grid show newest entries first without reordering
            // the table.
            dt.DefaultView.Sort = "UPR_Date desc";
            // With auto-generation off, only the designer's four columns appear, bound through
            // their DataPropertyName.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.DataSource = dt.DefaultView;
            // The button column is bound to the empty HZ field, so each button's caption is
            // written here after binding.
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                EpDataGridViewButtonCell btn = (EpDataGridViewButtonCell)dataGridView.Rows[i].Cells[colPrintHz.Index];
                btn.Value = "打印回执码";
            }


        }

        private void btnExp_Click(object sender, EventArgs e)
        {
            String Info = ComFunction.GetValidateCode(string.Format("**{0}##", "AlvorioTool" + DogNum));

            WebService ws = new WebService();
            ws.Url = TBContext.BasicDB.TBFileUploadIP;
            WebService CaWebService = ws;
            // The web service proxy counts Timeout in milliseconds, so this allows about 24 days
            // before the cancel call times out.
            CaWebService.Timeout = int.MaxValue;
            EncrySoapHeader soapHeader = new EncrySoapHeader();

            soapHeader.DogNum = DogNum;
            soapHeader.PublicCert = "";
            soapHeader.SoftName = "AlvorioTool";
            soapHeader.ValidateCode = Info;

            if (TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity == TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.中南)
            {
                soapHeader.CaType = TBContext.BasicDB.BZT_CAType.ToString();
            }
            else
            {
                soapHeader.CaType = TBContext.BasicDB.Bid_CAType.ToString();
            }
            CaWebService.EncrySoapHeaderValue = soapHeader;


            // 准备提交的数据
            CaCerInfo myCertInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName★GetCertSN★GetCertConext",new Dictionary<string,string>(){{"IsNeedRegistCert","true"}});

            // The lookup asked for unit name, serial number and certificate content, with
            // certificate registration requested.
            if (!String.IsNullOrEmpty(myCertInfo.ErrorInfo))
            {
                MsgBox.ShowError(myCertInfo.ErrorInfo);
                return;
            }

            // This readable statement names the unit, the current time and the project number and
            // name. It is signed and also sent as plain text.
            String SignInfo = myCertInfo.CertUnitName + "于" + DateTime.Now.ToString() + "撤销了[" + TBContext.ProjectFileInfo.CurrentProject.GCBH + "]" + TBContext.ProjectFileInfo.CurrentProject.GCMC + "的投标文件";
            String PublicCert = myCertInfo.CertConext;
            // An empty serial number is taken to mean no CA lock is present. The unit check below
            // runs only when a serial number exists.
            if (String.IsNullOrEmpty(myCertInfo.CertSN))
            {
                MsgBox.ShowError("未检测到CA锁，不能撤销本次投标！");
                return;
            }
            else if (TBContext.TBDW.Trim() != TBContext.CAContext.CertUnitName.Trim())
            {
                Log.Info("投标文件单位名称：" + TBContext.TBDW + "；当前证书单位名称：" + TBContext.CAContext.CertUnitName);
                MsgBox.ShowError(string.Format("此投标文件非本{0}生成，不能撤销本次投标！\r\n投标文件单位名称为【" + TBContext.TBDW + "】\r\n当前证书单位名称为【" + TBContext.CAContext.CertUnitName + "】", TBContext.IsScanCode ? "手机证书" : "CA锁"));
                return;
            }

            TBContext.ZtbCaExternalProxy.CurrentAction = "标书撤销".ToString();
            myCertInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("SignData", new Dictionary<string, string>() { { "SignData", SignInfo } });
            if (!string.IsNullOrEmpty(myCertInfo.ErrorInfo))
            {
                MsgBox.ShowError(myCertInfo.ErrorInfo);
                return;
            }
            String SignData = myCertInfo.SignData;
            // An empty signature ends the cancel silently.
            if (String.IsNullOrEmpty(SignData))
            {
                return;
            }
            String ProjectInfo = FileUploader.ProInfoGet(TBContext);
            string ret = "";
            try
            {
                if (TBContext.BasicDB.TBFileUploadIP.ToLower().Contains(".asmx"))
                {
                     ret = CaWebService.CancelLastUpload2(UseZBFileGuid, ProjectInfo, DogNum, "", SignInfo, SignData, PublicCert);
                }
                else
                {
                    ret = CaWebService.CancelLastUpload_MultiBD(UseZBFileGuid, BiaoDuanNo,ProjectInfo, DogNum, "", SignInfo, SignData, PublicCert);
                }
            }
            catch (Exception ex)
            {
                Log.Error("撤销投标出错", ex);
                MsgBox.ShowError("服务器端异常，请稍候再试");
                return;
            }
            
            // A reply containing "Success" becomes a fixed message. A reply with a Description
            // element shows that element's text: "<R><Description>Bad</Description></R>" gives
            // start 3, text from 3+13=16, length 19-3-13=3, which is "Bad". Any other reply is
            // shown as returned.
            if (ret.Contains("Success"))
            {
                ret = "撤销成功！";
            }
            else if(ret.Contains("Description"))
            {
                int strat = ret.IndexOf("<Description>");
                int end = ret.IndexOf("</Description>");
                ret = ret.Substring(strat + 13, end - strat - 13);
            }
            // Reloading before the message box means the grid already reflects the cancellation
            // when the user reads the result.
            ShowData();

            MsgBox.ShowInformation(ret);
        }
        /// <summary>
        /// Returns the inner text of the first direct child whose name matches, ignoring case. It
        /// returns "" when node is null or no child matches.
        /// </summary>
        public static String GetNodeValue(XmlNode node, String NodeName)
        {
            if (node == null)
            {
                return "";
            }
            else
            {
                foreach (XmlNode tmp in node.ChildNodes)
                {
                    if (tmp.Name.ToLower().Equals(NodeName.ToLower()))
                    {
                        return tmp.InnerText;
                    }
                }
                return "";
            }
        }
        /// <summary>
        /// 运营平台操作历史只保留 操作说、操作时间、操作人和打印回执码 四列信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks carry row index -1, and the first condition excludes them. Only clicks
            // in the button column open a receipt.
            if (e.RowIndex >= 0 && e.RowIndex <= dataGridView.Rows.Count && e.ColumnIndex == colPrintHz.Index)
            {
                string html = "";
                // The receipt HTML comes from the row's bound DataRowView, so it stays correct
                // after the view is re-sorted. It is shown in a modal PrintHZD.
                html = (dataGridView.Rows[e.RowIndex].DataBoundItem as DataRowView)["HuiZhiHtml"].ToString();
                UI.GenBiaoShu.PrintHZD printhz = new UI.GenBiaoShu.PrintHZD();
                printhz.HTML = html;
                printhz.ShowDialog();

            }

        }

        private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking a header re-sorts the bound view, and the captions are written again
            // afterwards, as ShowData does after binding.
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                EpDataGridViewButtonCell btn = (EpDataGridViewButtonCell)dataGridView.Rows[i].Cells[colPrintHz.Index];
                btn.Value = "打印回执码";
            }
        }
    }
}
