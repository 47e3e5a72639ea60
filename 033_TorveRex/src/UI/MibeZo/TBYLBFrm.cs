/*
 * Fills an HTML summary form hosted in a WebBrowser once its page has loaded. Each row of the
 * TBYiLanBiao table is added through the page script InsertRow and given its stored value.
 * Placeholder elements named sys_* are then filled from the current project, the certificate unit
 * name and the custom project properties. After the page scripts InitPage and, when not printing,
 * AddHeightList have run, every element's value is copied into the values dictionary and
 * isLoadComplete is set. The fields dv, values, isOnPrint and isLoadComplete are shared with the
 * WordShow base form.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TorveRex.Bizlogic;

namespace TorveRex.UI.MibeZo
{
	[TBUIAttribute("9", true)]
	[TBUIAttribute("19", true)]
	public class TBYLBFrm : TorveRex.UI.WordShow.TBYLBFrm
	{

		protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// DocumentCompleted also fires for frames inside the page; comparing against the main
			// Url means the form is filled only for the top-level document.
			if (e.Url.ToString() != webBrowser1.Url.ToString())
				return;
			if (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
				return;

            dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao");
			// The PYZQXETYFB template passes a fifth InsertRow argument, AttributeBeiZhu, and
			// other templates pass four; in both cases the fourth argument is true only when Type
			// is "0".
			if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("PYZQXETYFB"))
            {
                foreach (DataRowView dr in dv)
                {
                    webBrowser1.Document.InvokeScript("InsertRow", new object[] {
                    Convertstr(dr["MC"]),Convertstr(dr["ID"]),Convertstr(dr["DW"]),dr["Type"].ToString()=="0",dr["AttributeBeiZhu"].ToString()});
                    // The input id is "text" plus the row ID, so InsertRow must have created that
                    // element before its value can be set.
                    ComFunction.SetHtmlValue(webBrowser1.Document, "text" + dr["ID"].ToString(), dr["Value"].ToString());
                }
            }
            else
            {
                foreach (DataRowView dr in dv)
                {
                    webBrowser1.Document.InvokeScript("InsertRow", new object[] {
                    Convertstr(dr["MC"]),Convertstr(dr["ID"]),Convertstr(dr["DW"]),dr["Type"].ToString()=="0"});
                    ComFunction.SetHtmlValue(webBrowser1.Document, "text" + dr["ID"].ToString(), dr["Value"].ToString());
                }
            }
			
			//替换缺省项
			ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, false);
			ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
			// sys_ProjectNo first takes GCBH and falls back to XiangMuBM when GCBH is empty; a
			// non-empty XiangMuBM is written again with the last argument true.
			if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.GCBH))
				ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.XiangMuBM, false);
			if(!string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.XiangMuBM))
				ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.XiangMuBM, true);
			ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
			ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
			ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", TBContext.ProjectFileInfo.CurrentProject.GCMC, false);
			// An empty TBDW triggers a certificate lookup. "none" records a lookup that found no
			// unit name, so it is not repeated. An exception leaves TBDW empty, so the next page
			// load tries again.
			if (string.IsNullOrEmpty(TBContext.TBDW))
			{
				try
				{
					TorveRex.Bizlogic.Common.CaCerInfo cainfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName");
					TBContext.TBDW = cainfo.CertUnitName;
					if (string.IsNullOrEmpty(TBContext.TBDW))
					{
						TBContext.TBDW = "none";
					}
				}
				catch
				{
				}
			}
			// The "none" marker is never written into the page.
			if (TBContext.TBDW != "none")
			{
				ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", TBContext.TBDW, false);
			}
			ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
			
			//自定义属性
			DataView dva = TBContext.ProjectFileInfo.GetProjectInforEx();
            foreach (DataRowView dr in dva)
            {
				// Each custom property KeyName fills the elements named "sys_" plus that key.
				ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_" + dr["KeyName"].ToString(), dr["KeyValue"].ToString(), false);
            }

			// InitPage runs only after every value and placeholder has been written.
			webBrowser1.Document.InvokeScript("InitPage");

			
			if (!isOnPrint)
				webBrowser1.Document.InvokeScript("AddHeightList");

			values = new Dictionary<string, string>();
			List<string> list = ComFunction.GetHtmlAllElemnts(webBrowser1.Document).Cast<string>().ToList();
			foreach (string str in list)
			{
				string val = ComFunction.GetHtmlValue(webBrowser1.Document, str);
				// Where element names repeat, only the first value read is kept.
				if (!values.ContainsKey(str))
					values.Add(str, val);
			}

            isLoadComplete = true;

		}
	}
}
