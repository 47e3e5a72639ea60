/*
 * Prepares and fills an HTML bid page shown in a WebBrowser, extending the WordShow form of the
 * same name. OnPrepareOpen picks the node name, finds or creates the HTML template in
 * TemplateTmpPath, and then defers to the base. When the page finishes loading, DocumentCompleted
 * inserts one row per TBYiLanBiao record through page scripts and writes project fields into sys_
 * elements. It then runs the page's init scripts and records every element value in values before
 * setting isLoadComplete.
 */
using TorveRex.Bizlogic;
using TorveRex.UI.WordShow;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
	[TBUI("9")]
	[TBUI("19")]
	public class TBYLBFrm : TorveRex.UI.WordShow.TBYLBFrm
	{
		/// <summary>
		/// Template lookup order: the cached copy in TemplateTmpPath, then the project's stored
		/// file for OpenNodeName, then TbWordFile under the area folder for the current template
		/// code, then TbWordFile without that code. If none exists, it shows an error and returns
		/// false, so opening stops.
		/// </summary>
		public override bool OnPrepareOpen()
		{
			string text;
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Contains("TZJLWFB"))
			{
				text = "投标函附录";
			}
			else
			{
				text = "开标一览表";
			}
			// A configured node name overrides both defaults.
			if (this.ExistSXFNameConfig())
			{
				text = this.OpenNodeName;
			}
			this.FilePathName = base.TBContext.ProjectFileInfo.GetFile(text, this.FileCatalog, "0", true, 0, true);
			string text2 = base.TBContext.TemplateTmpPath + text + ".html";
			if (!File.Exists(text2))
			{
				byte[] fileBinary = base.TBContext.ProjectFileInfo.GetFileBinary(this.OpenNodeName, this.FileCatalog, 0, "0");
				// Word binaries are skipped, so only non-Word content is written out as the
				// template.
				if (fileBinary != null && fileBinary.Length != 0 && !ComFunction.IsWord(fileBinary))
				{
					File.WriteAllBytes(text2, fileBinary);
				}
			}
			if (!File.Exists(text2))
			{
				string text3 = base.TBContext.GetApplicationStartupPath() + "\\" + base.TBContext.Area + "\\TbWordFile\\" + base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "\\" + text + ".html";
				if (!File.Exists(text3))
				{
					text3 = base.TBContext.GetApplicationStartupPath() + "\\" + base.TBContext.Area + "\\TbWordFile\\" + text + ".html";
				}
				if (!File.Exists(text3))
				{
					MsgBox.ShowError("该结点模板不存在，请与客服人员联系！");
					return false;
				}
				base.TBContext.FileOpi.Copy(text3, text2, false);
			}
			base.TBContext.CopyTempCtyle();
			return base.OnPrepareOpen();
		}

		protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// DocumentCompleted also fires for frames inside the page, so only the top document in
			// the Complete state proceeds.
			if (e.Url.ToString() != this.webBrowser1.Url.ToString())
			{
				return;
			}
			if (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
			{
				return;
			}
			this.dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao", null);
			// For template code SQJTZB, the 投标报价 row is left out.
			if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQJTZB")
			{
				this.dv.RowFilter = "MC <> '投标报价'";
			}
			this.SetSXFYLB();
			foreach (DataRowView dataRowView in this.dv)
			{
				// Multi-type pages get HTML for the value cell; otherwise the script receives a
				// flag that is true when Type is "0".
				if (this.IsSupportMutiType())
				{
					string valueinnerHTML = this.GetValueinnerHTML(dataRowView);
					this.webBrowser1.Document.InvokeScript("InsertRow", new object[]
					{
						base.Convertstr(dataRowView["MC"]),
						base.Convertstr(dataRowView["ID"]),
						base.Convertstr(dataRowView["DW"]),
						valueinnerHTML
					});
				}
				else
				{
					this.webBrowser1.Document.InvokeScript("InsertRow", new object[]
					{
						base.Convertstr(dataRowView["MC"]),
						base.Convertstr(dataRowView["ID"]),
						base.Convertstr(dataRowView["DW"]),
						dataRowView["Type"].ToString() == "0"
					});
				}
				// The stored Value is then written into the element named "text" plus the row ID.
				ComFunction.SetHtmlValue(this.webBrowser1.Document, "text" + dataRowView["ID"].ToString(), dataRowView["Value"].ToString());
			}
			ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_ProjectName", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, false);
			// The project number uses XiangMuBM when GCBH is empty or the ProjectNoAssignXiangMuBM
			// setting is on, and GCBH otherwise.
			if (string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.GCBH) || base.TBContext.BasicDB.ProjectNoAssignXiangMuBM)
			{
				ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_ProjectNo", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuBM, false);
			}
			else
			{
				ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_ProjectNo", base.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
			}
			ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_ZBRName", base.TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
			ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_JSDW", base.TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
			ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_BiaoDuanName", base.TBContext.ProjectFileInfo.CurrentProject.GCMC, false);
			// The bidder unit is read from the certificate. An empty name is stored as "none", so
			// later loads skip the lookup and leave sys_TBDW unset, while an exception leaves TBDW
			// empty so the lookup is retried on the next load.
			if (string.IsNullOrEmpty(base.TBContext.TBDW))
			{
				try
				{
					TorveRex.Bizlogic.Common.CaCerInfo certInfo = base.TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName", null);
					base.TBContext.TBDW = certInfo.CertUnitName;
					if (string.IsNullOrEmpty(base.TBContext.TBDW))
					{
						base.TBContext.TBDW = "none";
					}
				}
				catch
				{
				}
			}
			if (base.TBContext.TBDW != "none")
			{
				ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_TBDW", base.TBContext.TBDW, false);
			}
			ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_BiaoDuanNo", base.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
			// Every ProjectInforEx entry fills the element "sys_" plus its KeyName, so a template
			// can show any extra project field.
			foreach (DataRowView dataRowView2 in base.TBContext.ProjectFileInfo.GetProjectInforEx())
			{
				ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_" + dataRowView2["KeyName"].ToString(), dataRowView2["KeyValue"].ToString(), false);
			}
			this.webBrowser1.Document.InvokeScript("InitPage", new object[0]);
			// The height list and highlighting are added only when not printing.
			if (!this.isOnPrint)
			{
				this.webBrowser1.Document.InvokeScript("AddHeightList", new object[0]);
				this.webBrowser1.Document.InvokeScript("highLight", new object[0]);
			}
			// Snapshots every element's value after filling, and the first value wins when an id
			// repeats; isLoadComplete is set only after the snapshot exists.
			this.values = new Dictionary<string, string>();
			string[] htmlAllElemnts = ComFunction.GetHtmlAllElemnts(this.webBrowser1.Document);
			for (int i = 0; i < htmlAllElemnts.Length; i++)
			{
				string item = htmlAllElemnts[i];
				string htmlValue = ComFunction.GetHtmlValue(this.webBrowser1.Document, item);
				if (!this.values.ContainsKey(item))
				{
					this.values.Add(item, htmlValue);
				}
			}
			this.isLoadComplete = true;
		}
	}
}
