/*
 * Builds a page that lists the material nodes under FileCatalog, shows each one, and later merges
 * them all into one PDF. ShowLoad fills the tree from TBFileForm rows and NetZiLiao codes.
 * Selecting a node shows an attachment PDF, an OCR scan-upload panel, an imported PDF, or an HTML
 * form. When an HTML form finishes loading, webBrowser_DocumentCompleted calls RefreshHtmlData,
 * which clones repeat blocks and fills placeholders through GetCellValue. ConvertToPDF selects
 * each child in turn, waits for isLoadComplete, renders forms to PDF, checks hashes and merges the
 * result. NodeType, SubNodeName, NodeFileCatalog, TableName, tblwhere and the data views are set
 * by selection and loading and read by the later steps, so selection must come before loading and
 * conversion.
 */
using Dapper;
using DSkin.Controls;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.lorvenia;
using TorveRex.UI.RaldaRio;
using TorveRex.UI.HyZiLiao;
using AlvorioWinLib.Common;
using mshtml;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
	[TBUI("23", true)]
	public class ZDYZiLiaoInfo : HyZiLiao.ZDYZiLiaoInfo
	{
		/// <summary>
		/// Set again for each row inside ShowLoad, but only in a Caldemex area. It keeps the value
		/// from the last row and gates the extra Caldemex attachment node.
		/// </summary>
		private bool Flag;

		/// <summary>
		/// Holds the main panel of the current ScanFileUpload. treeView_AfterSelect removes the old
		/// panel from panelRight before adding the new one, so only the latest scan panel stays
		/// there.
		/// </summary>
		private DSkinPanel scanPanel;

		/// <summary>
		/// Rebuilds the tree from scratch under one root named OpenNodeName, with one child per
		/// matching TBFileForm row plus optional attachment children. It ends by selecting the
		/// first child, which runs treeView_AfterSelect for it.
		/// </summary>
		public override void ShowLoad()
		{
			ShowSizeLimitTip();
			((Control)(object)btnEdit).Visible = SystemInfo.IsAllowEdit();
			base.TBContext.CopyTempCtyle();
			// Clearing first keeps a second ShowLoad call from adding a second root and duplicate
			// children.
			if (((TreeView)(object)treeView).Nodes.Count > 0)
			{
				((TreeView)(object)treeView).Nodes.Clear();
			}
			// The LIKE pattern takes the catalog and every catalog that starts with it. For
			// example, FileCatalog "3.2" matches "3.2", "3.2.1" and also "3.21". Rows come back in
			// the order given by GetFileCatalogOrderStr.
			DataView fileForms = base.TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType = 24 and FileCatalog like @FileCatalog order by " + base.TBContext.ProjectFileInfo.GetFileCatalogOrderStr(), new { FileCatalog = FileCatalog + "%" });
			// NetZiLiao is read once with the same prefix filter and then narrowed per row with
			// RowFilter, instead of running one query per node.
			DataView netZiLiao = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLMC like @CLMC order by ClBM", new { CLMC = FileCatalog + "%" });
			TreeNode node = ((TreeView)(object)treeView).Nodes.Add(OpenNodeName);
			foreach (DataRowView row in fileForms)
			{
				// The node code starts as the file name and is replaced by CLBM only when a
				// NetZiLiao row has exactly this catalog. A row with no match keeps its file name
				// as its code.
				string nodeCode = row["FileName"].ToString();
				// This narrows to an exact CLMC match. When several rows match, the first one in
				// CLBM order supplies the code.
				netZiLiao.RowFilter = "CLMC='" + row["FileCatalog"].ToString() + "'";
				if (netZiLiao.Count > 0)
				{
					nodeCode = netZiLiao[0]["CLBM"].ToString();
				}
				TreeNode treeNode = new TreeNode();
				treeNode.Text = row["FileName"].ToString();
				// The tag has the form code★catalog, for example "A5★3.2.1". Attachment nodes add
				// a third part, as in "A5★3.2.1★附件". Other methods split on ★ and treat a tag with
				// more than two parts as an attachment.
				treeNode.Tag = nodeCode + "★" + row["FileCatalog"].ToString();
				node.Nodes.Add(treeNode);
				if (TorveRex.Bizlogic.lorvenia.ComFunction.IsCaldeMexArea(base.TBContext.DQInfo))
				{
					// isNew is evaluated once per row here, not once per load.
					Flag = new IsNeedBSCheck(base.TBContext).isNew();
					// A Caldemex attachment node is added only when a NetZiLiao code was found (the
					// code differs from the file name) and the DQ info contains RaldaRio. The
					// listed template codes and RaldaRio8.0 are excluded.
					if (Flag && nodeCode != row["FileName"].ToString() && base.TBContext.DQInfo.ToLower().Contains("RaldaRio".ToLower()) && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSLFWZBWFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSLSGZBWFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZGDJTYSZBFBWFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZGDJTZGYSWFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZBJMHSZBFB(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZBJMYSZBFB(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZJLZGYSWJFB(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZJLYSDZZBFB(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZJLHSDZZBFB(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSGZGYSWJFB(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSGYSDZZBFB(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSGHSDZZBFB(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZKCSJZGYSFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZKCSJHSZBFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZKCSJYSZBFB" && !base.TBContext.DQInfo.Equals("RaldaRio8.0"))
					{
						TreeNode caldeMexAttachmentNode = new TreeNode();
						caldeMexAttachmentNode.Text = row["FileName"].ToString() + "附件";
						caldeMexAttachmentNode.Tag = nodeCode + "★" + row["FileCatalog"].ToString() + "★附件";
						// Image index 1 marks attachment nodes in the tree; ordinary nodes keep
						// the default image.
						caldeMexAttachmentNode.ImageIndex = 1;
						caldeMexAttachmentNode.SelectedImageIndex = 1;
						node.Nodes.Add(caldeMexAttachmentNode);
					}
				}
				// Attachment nodes also depend on a matching NetZiLiao row. In a Caldemex area this
				// can add a second attachment node for the same row.
				if (base.TBContext.IsNeedAttachmentNode() && netZiLiao.Count > 0)
				{
					TreeNode attachmentNode = new TreeNode();
					attachmentNode.Text = row["FileName"].ToString() + "附件";
					attachmentNode.Tag = nodeCode + "★" + row["FileCatalog"].ToString() + "★附件";
					attachmentNode.ImageIndex = 1;
					attachmentNode.SelectedImageIndex = 1;
					node.Nodes.Add(attachmentNode);
				}
			}
			((TreeView)(object)treeView).ExpandAll();
			// Nodes[0] is the root added above, so this tests whether no TBFileForm row matched.
			// In that case an error is shown and nothing is selected, so no node display runs.
			if (((TreeView)(object)treeView).Nodes[0].Nodes.Count == 0)
			{
				MsgBox.ShowError("招标文件中未定义该结点的材料，请联系招标代理，或等待答疑文件!");
			}
			else
			{
				((TreeView)(object)treeView).SelectedNode = ((TreeView)(object)treeView).Nodes[0].Nodes[0];
			}
		}

		/// <summary>
		/// Caldemex areas use their own branch and return early. Other areas go through the full
		/// HTML, OCR or PDF selection flow.
		/// </summary>
		protected override void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (TorveRex.Bizlogic.lorvenia.ComFunction.IsCaldeMexArea(base.TBContext.DQInfo))
			{
				// A tag with more than two ★ parts is an attachment node. Its PDF is looked up by
				// the code part of the tag, and all four action buttons are hidden so it can only
				// be viewed.
				if (e.Node.Tag != null && e.Node.Tag.ToString().Split(new char[1] { '★' }).Length > 2)
				{
					string docPath = e.Node.Tag.ToString().Split(new char[1] { '★' })[0];
					// An empty result means no attachment PDF exists yet. The viewer then gets
					// InitSubCtl("1") instead of a file.
					string pdfFile = base.TBContext.ProjectFileInfo.GetPDFFile(docPath, "0", true);
					((Control)(object)panelDoc).Visible = true;
					((Control)(object)controlHost).Visible = false;
					// The previous file is closed before either branch, so the viewer never keeps
					// showing the last node's PDF.
					fileShowCtl1.CloseFile();
					if (!string.IsNullOrEmpty(pdfFile))
					{
						fileShowCtl1.ShowFile(pdfFile, true, "");
					}
					else
					{
						fileShowCtl1.InitSubCtl("1");
						((Control)(object)fileShowCtl1).Location.Offset(0, 0);
					}
					((Control)(object)treeView).Enabled = true;
					((Control)(object)btnImportFile).Visible = false;
					((Control)(object)btnExp).Visible = false;
					((Control)(object)btnEdit).Visible = false;
					((Control)(object)btnStartImportFile).Visible = false;
				}
				else
				{
					// For the listed KS template codes, a node whose text contains 附件 gets no
					// action buttons. Every other non-attachment node gets all four buttons before
					// the base handler displays it.
					if ((base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSZGYSFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSGDJTSGWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSJTJLZGYSWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSGJSZWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSKCSJFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSJTJL" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSCKZGYS(WFB)" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSJLZB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSSGZB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSZGYS（WFB）" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSJLZBFB(WFB)" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KSSGZBFB(WFB)") && ((TreeView)(object)treeView).SelectedNode.Text.Contains("附件"))
					{
						((Control)(object)btnImportFile).Visible = false;
						((Control)(object)btnExp).Visible = false;
						((Control)(object)btnEdit).Visible = false;
						((Control)(object)btnStartImportFile).Visible = false;
					}
					else
					{
						((Control)(object)btnImportFile).Visible = true;
						((Control)(object)btnExp).Visible = true;
						((Control)(object)btnEdit).Visible = true;
						((Control)(object)btnStartImportFile).Visible = true;
					}
					// For Caldemex areas, the base handler does the display for every node that is
					// not an attachment.
					base.treeView_AfterSelect(sender, e);
				}
				// Returning here skips the general flow below, including the opaque layer and
				// SetbtnStatus.
				return;
			}
			// The general flow starts by closing any shown file and hiding both the PDF panel and
			// the browser host.
			if (fileShowCtl1 != null)
			{
				fileShowCtl1.CloseFile();
			}
			((Control)(object)controlHost).Visible = false;
			((Control)(object)panelDoc).Visible = false;
			// The overlay covers mainPanel while the node loads. Branches that finish
			// synchronously hide it themselves. The HTML branch leaves it for
			// webBrowser_DocumentCompleted to hide.
			ShowOpaqueLayer((Control)(object)mainPanel, 125, true);
			// DoEvents lets the overlay paint before the slower queries below run.
			Application.DoEvents();
			webBrowser.Url = null;
			// The root node added in ShowLoad has no tag, so selecting it only hides the overlay
			// and returns without calling SetbtnStatus.
			if (e.Node.Tag == null)
			{
				HideOpaqueLayer();
				return;
			}
			// NodeType is the code part of the tag: the NetZiLiao CLBM, or the file name when no
			// code was found.
			NodeType = e.Node.Tag.ToString().Split(new char[1] { '★' })[0];
			SubNodeName = ((TreeView)(object)treeView).SelectedNode.Text;
			string tmpPath = base.TBContext.TemplateTmpPath;
			FillCtrlValues = new Hashtable();
			// Tags built in ShowLoad always have a catalog part. The lookup chain below serves
			// only one-part tags: CLMC by code, then the TBFileForm catalog by file name, then
			// NodeType itself.
			if (((TreeView)(object)treeView).SelectedNode.Tag.ToString().Split(new char[1] { '★' }).Length > 1)
			{
				NodeFileCatalog = ((TreeView)(object)treeView).SelectedNode.Tag.ToString().Split(new char[1] { '★' })[1];
			}
			else
			{
				NodeFileCatalog = base.TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM=@CLBM", new { CLBM = NodeType });
				// ExecuteToString is compared with "" and then tested for null or empty, so both
				// an empty result and a null result fall through to the next source.
				if (NodeFileCatalog == "")
				{
					NodeFileCatalog = base.TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename=@Filename", new { Filename = NodeType });
				}
				if (string.IsNullOrEmpty(NodeFileCatalog))
				{
					NodeFileCatalog = NodeType;
				}
			}
			// The attachment branch needs all three conditions: attachment nodes are enabled, the
			// tag has three parts, and the node text contains 附件.
			if (base.TBContext.IsNeedAttachmentNode() && e.Node.Tag.ToString().Split(new char[1] { '★' }).Length > 2 && ((TreeView)(object)treeView).SelectedNode.Text.Contains("附件"))
			{
				string attachmentPath = e.Node.Tag.ToString().Split(new char[1] { '★' })[0];
				// IsDownloadAttachment2025 chooses the PDF key, either the catalog or the node
				// code. ConvertToPDF and webBrowser_DocumentCompleted make the same choice when
				// they read or save attachment PDFs.
				string catalog = (base.TBContext.IsDownloadAttachment2025() ? NodeFileCatalog : attachmentPath);
				string attachmentPdf = base.TBContext.ProjectFileInfo.GetPDFFile(catalog, "0", true);
				((Control)(object)panelDoc).Visible = true;
				((Control)(object)controlHost).Visible = false;
				// When no PDF exists, the viewer stays empty, because the file was already closed
				// above, and the warning page is left as it is.
				if (attachmentPdf != "")
				{
					HideWarningPage();
					fileShowCtl1.ShowFile(attachmentPdf, true, "");
				}
				((Control)(object)treeView).Enabled = true;
				((Control)(object)fpTopLeft).Visible = false;
				HideOpaqueLayer();
			}
			else if (!string.IsNullOrEmpty(base.TBContext.BasicDB.ZiZhiCodes) && TorveRex.Bizlogic.lorvenia.ComFunction.CheckOCRNode(base.TBContext.BasicDB.ZiZhiCodes, SubNodeName, out var zzCode))
			{
				// A fresh ScanFileUpload is built for each selection. TBContext.CurrentBaseForm is
				// switched to it, so shared context calls target the scan form while it is shown.
				ScanFileUpload scanFileUpload = new ScanFileUpload();
				scanFileUpload.frmHomeBase = base.frmHomeBase;
				scanFileUpload.TBContext = base.TBContext;
				scanFileUpload.OpenNodeName = SubNodeName;
				scanFileUpload.DisplayType = "88";
				scanFileUpload.FileCatalog = zzCode;
				base.TBContext.CurrentBaseForm = scanFileUpload;
				((Control)(object)panelRight).Controls.Remove((Control)(object)scanPanel);
				scanPanel = scanFileUpload.GetMailPanel();
				((Control)(object)panelRight).Controls.Add((Control)(object)scanPanel);
				// Each new scan form is wired so that its reset saves this page's file record
				// through ScanFileForm_ResetStatusEvent.
				scanFileUpload.ResetStatusEvent += ScanFileForm_ResetStatusEvent;
				scanFileUpload.ShowLoad();
				((Control)(object)panelDoc).Visible = false;
				((Control)(object)controlHost).Visible = false;
				HideOpaqueLayer();
			}
			else
			{
				// GetDocPath is tried first and GetHTMLPath is the fallback. The file extension of
				// the result then decides between the PDF viewer and the browser.
				string nodeDocPath = GetDocPath(tmpPath, SubNodeName, NodeType, NodeFileCatalog);
				if (string.IsNullOrEmpty(nodeDocPath))
				{
					nodeDocPath = GetHTMLPath(tmpPath, ((TreeView)(object)treeView).SelectedNode.Text, NodeType, NodeFileCatalog);
				}
				// A path that does not end in htm or html, such as an imported .pdf, is shown in
				// the PDF panel, and the overlay is hidden right away.
				if (!nodeDocPath.EndsWith("htm") && !nodeDocPath.EndsWith("html"))
				{
					((Control)(object)panelDoc).Visible = true;
					((Control)(object)controlHost).Visible = false;
					ShowPDF(nodeDocPath);
					((Control)(object)fpTopLeft).Visible = true;
					HideOpaqueLayer();
				}
				else if (nodeDocPath.EndsWith("htm") || nodeDocPath.EndsWith("html"))
				{
					((Control)(object)controlHost).Visible = true;
					((Control)(object)panelDoc).Visible = false;
					// Setting Url starts an asynchronous load. webBrowser_DocumentCompleted later
					// fills the data, shows controlHost and hides the overlay.
					webBrowser.Url = new Uri(nodeDocPath);
				}
			}
			// Reached by every non-Caldemex selection whose node has a tag.
			SetbtnStatus();
		}

		/// <summary>
		/// Saves the page's own file record, OpenNodeName under FileCatalog. It uses the same call
		/// OnPrepareClose makes when no TBFiles row exists, with the last argument fixed to true.
		/// </summary>
		private void ScanFileForm_ResetStatusEvent()
		{
			base.TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "", true);
		}

		/// <summary>
		/// Fills the loaded HTML form in four stages. It sets sys_ header fields, loads the data
		/// views named by the body attributes, expands root repeat blocks once per root row, and
		/// expands nested repeats with their own queries. Then it replaces @ placeholders and
		/// records each one in allFields and FillCtrlValues.
		/// </summary>
		protected override void RefreshHtmlData(HtmlDocument htmldoc)
		{
			// The progress bar is driven only in interactive use. During generation, IsOnGen
			// suppresses it here and at every later end point.
			if (!base.IsOnGen)
			{
				base.TBContext.FireInitProcessBar("正在加载页面", 0, 100, ProcessEventArgs.SowType.ByPercent, false, "", null);
				base.TBContext.FireDoProcess("正在加载页面...", 40m, "", -1, false);
			}
			// allFields is emptied on every load, so it describes only the current page.
			allFields.Clear();
			HTMLDocument document = htmldoc.DomDocument as HTMLDocument;
			if (webBrowser.IsDisposed || webBrowser.Document == null || webBrowser.Document.Body == null)
			{
				return;
			}
			TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ProjectName", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, false);
			// The project number shown is XiangMuBM when GCBH is empty or ProjectNoAssignXiangMuBM
			// is set. Otherwise it is GCBH.
			if (string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.GCBH) || base.TBContext.BasicDB.ProjectNoAssignXiangMuBM)
			{
				TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ProjectNo", base.TBContext.ProjectFileInfo.CurrentProject.XiangMuBM, false);
			}
			else
			{
				TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ProjectNo", base.TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
			}
			TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_ZBRName", base.TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
			TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_JSDW", base.TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
			TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_BiaoDuanName", base.TBContext.ProjectFileInfo.CurrentProject.GCMC, false);
			// The bidder unit is read from the CA certificate once and cached on TBContext. "none"
			// marks an empty result, so later loads skip the certificate call. A thrown exception
			// leaves TBDW unchanged, so the lookup runs again on the next load.
			if (string.IsNullOrEmpty(base.TBContext.TBDW) || base.TBContext.TBDW == "none")
			{
				try
				{
					CaCerInfo certInfo = base.TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName", null);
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
				// The project's own TBDW takes precedence over the unit name taken from the
				// certificate.
				TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_TBDW", (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.TBDW)) ? base.TBContext.ProjectFileInfo.CurrentProject.TBDW : base.TBContext.TBDW, false);
			}
			// A page whose body has no TableName attribute has no bound data. It ends here after
			// closing the progress bar.
			TableName = htmldoc.Body.GetAttribute("TableName");
			if (string.IsNullOrEmpty(TableName))
			{
				if (!base.IsOnGen)
				{
					base.TBContext.FireProcessEnd();
				}
				return;
			}
			// The body's where and Itemwhere attributes are prefixed with " and " so they can be
			// appended to the fixed clauses. For example, where="Type='1'" becomes " and
			// Type='1'". Item queries fall back to where when Itemwhere is absent.
			tblwhere = htmldoc.Body.GetAttribute("where");
			if (!string.IsNullOrEmpty(tblwhere))
			{
				tblwhere = " and " + tblwhere;
			}
			string itemWhere = htmldoc.Body.GetAttribute("Itemwhere");
			if (!string.IsNullOrEmpty(itemWhere))
			{
				itemWhere = " and " + itemWhere;
			}
			else
			{
				itemWhere = tblwhere;
			}
			// rootdv holds the chosen top-level rows (IsNode=0) and zhengItemdv the chosen item
			// rows (IsNode=1). PicItemdv holds the IsNode=2 file rows whose Type belongs to a
			// chosen item row. GetCellValue reads all three.
			rootdv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from " + TableName + " where IsChoose=true and IsNode=0" + tblwhere, null);
			zhengItemdv = base.TBContext.ProjectFileInfo.ExecuteDataView("select id, Guid,Type,mc from " + TableName + " where IsChoose=true and IsNode=1" + itemWhere, null);
			PicItemdv = base.TBContext.ProjectFileInfo.ExecuteDataView("select  id,Type,FileID,Guid from " + TableName + " where IsNode=2 and Type in (select Type from " + TableName + " where IsChoose=true and IsNode=1)" + itemWhere, null);
			// The first pass collects repeat templates. A div or tr marked Repeat with a non-zero
			// dataindex is a clone left from an earlier fill and is removed, so the page can be
			// rebuilt. An empty or "0" dataindex marks the template itself.
			ArrayList repeatElements = new ArrayList();
			IHTMLElementCollection divElements = document.getElementsByTagName("div");
			foreach (IHTMLElement divElement in divElements)
			{
				object myType = divElement.getAttribute("myType", 0);
				object dataIndex = divElement.getAttribute("dataindex", 0);
				if (myType != null && myType.ToString() == "Repeat")
				{
					if (dataIndex != null && dataIndex.ToString() != "" && dataIndex.ToString() != "0")
					{
						IHTMLDOMNode divNode = divElement as IHTMLDOMNode;
						divNode.parentNode.removeChild(divNode);
					}
					else
					{
						repeatElements.Add(divElement);
					}
				}
			}
			IHTMLElementCollection rowElements = document.getElementsByTagName("tr");
			foreach (IHTMLElement rowElement in rowElements)
			{
				object myType = rowElement.getAttribute("myType", 0);
				object dataIndex = rowElement.getAttribute("dataindex", 0);
				object rowWhere = rowElement.getAttribute("where", 0);
				// A tr with its own where attribute is a nested repeat. It is skipped here and
				// expanded in the per-element pass below.
				if (myType == null || myType.ToString() != "Repeat" || (rowWhere != null && rowWhere.ToString() != ""))
				{
					continue;
				}
				if (dataIndex != null && dataIndex.ToString() != "" && dataIndex.ToString() != "0")
				{
					IHTMLDOMNode rowNode = rowElement as IHTMLDOMNode;
					rowNode.parentNode.removeChild(rowNode);
				}
				else
				{
					repeatElements.Add(rowElement);
				}
			}
			// Only repeats bound to "root" are expanded here. The template keeps row 0. For each
			// later root row a deep clone is appended with dataIndex i and bracketed ids. For
			// example, with three rows an input "Name" gets clones "Name[1]" and "Name[2]".
			foreach (IHTMLElement repeatElement in repeatElements)
			{
				object bind = repeatElement.getAttribute("bind", 0);
				if (bind == null || bind.ToString() != "root")
				{
					continue;
				}
				// With block-chain support on the QyYeJiList table, the template's table gets the
				// block-chain background when the first root row has IsQKL=1. Each clone sets or
				// clears the background from its own row below.
				if (!string.IsNullOrEmpty(base.TBContext.BasicDB.BlockChainIP) && TableName == "QyYeJiList" && rootdv.Count > 0)
				{
					IHTMLElementCollection children = repeatElement.all as IHTMLElementCollection;
					foreach (IHTMLElement child in children)
					{
						if (child.tagName.ToLower() == "table" && repeatElement.getAttribute("id", 0).ToString() == "root" && rootdv[0]["IsQKL"].ToString() == "1" && child.getAttribute("style", 0) != null)
						{
							child.style.setAttribute("background", "background: url(BlockChain.png) no-repeat; no-repeat", 1);
						}
					}
				}
				for (int i = 1; i < rootdv.Count; i++)
				{
					IHTMLDOMNode sourceNode = repeatElement as IHTMLDOMNode;
					IHTMLDOMNode cloneNode = sourceNode.cloneNode(true);
					IHTMLElement cloneElement = cloneNode as IHTMLElement;
					cloneElement.getAttribute("ID", 0).ToString();
					cloneElement.setAttribute("dataIndex", i.ToString(), 1);
					IHTMLElementCollection cloneChildren = cloneElement.all as IHTMLElementCollection;
					foreach (IHTMLElement child in cloneChildren)
					{
						string tagName = child.tagName.ToLower();
						if (tagName == "input" || tagName == "select" || tagName == "textarea" || tagName == "a" || tagName == "tr")
						{
							if (child.getAttribute("ID", 0) != null)
							{
								string childId = child.getAttribute("ID", 0).ToString();
								child.removeAttribute("id", 1);
								child.setAttribute("id", childId + "[" + i + "]", 1);
							}
						}
						else if (tagName == "table" && !string.IsNullOrEmpty(base.TBContext.BasicDB.BlockChainIP) && TableName == "QyYeJiList" && repeatElement.getAttribute("id", 0).ToString() == "root" && child.getAttribute("style", 0) != null)
						{
							IHTMLStyle style = child.style;
							if (rootdv[i]["IsQKL"].ToString() == "1")
							{
								style.setAttribute("background", "background: url(BlockChain.png) no-repeat; no-repeat", 1);
							}
							else
							{
								style.setAttribute("background", "", 1);
							}
						}
					}
					// When the template has autoseparatepage="true", a newPage paragraph is
					// appended before each clone, so every extra root row starts on a new printed
					// page.
					object separatePage = ((IHTMLElement)sourceNode).getAttribute("autoseparatepage", 0);
					if (separatePage != null && separatePage.ToString().Equals("true"))
					{
						IHTMLElement pageBreak = document.createElement("p");
						pageBreak.setAttribute("class", "newPage", 1);
						pageBreak.innerHTML = "&nbsp;";
						sourceNode.parentNode.appendChild(pageBreak as IHTMLDOMNode);
					}
					// Clones are appended at the end of the parent, so they follow the template in
					// row order.
					sourceNode.parentNode.appendChild(cloneNode);
				}
			}
			ArrayList handledIds = new ArrayList();
			// Each element with an id is visited once. Its root row index is the first bracketed
			// number in the id: "Name[2]" gives 2, "Qty[1][3]" gives 1, and "Name" gives no match,
			// so TryParse fails and the index is 0.
			foreach (HtmlElement element in htmldoc.All)
			{
				string id = element.Id;
				if (string.IsNullOrEmpty(id) || handledIds.Contains(id))
				{
					continue;
				}
				int rowIndex = 0;
				if (!int.TryParse(new Regex("\\[\\d*\\]").Match(id).Value.TrimEnd(']').TrimStart('['), out rowIndex))
				{
					rowIndex = 0;
				}
				// A nested repeat is an element marked Repeat whose id does not start with "root".
				// Only its template, with an empty or "0" dataindex, is processed; its clones are
				// skipped.
				if (element.GetAttribute("mytype") == "Repeat" && !id.StartsWith("root"))
				{
					string dataIndex = element.GetAttribute("dataindex");
					if (dataIndex != null && dataIndex != "" && dataIndex != "0")
					{
						continue;
					}
					string bindTable = element.GetAttribute("bind");
					string where = element.GetAttribute("where");
					DynamicParameters parameters = new DynamicParameters();
					DataColumnCollection columns = rootdv.Table.Columns;
					// Each rootdv column named in the where text, except url, becomes a parameter
					// with the current root row's value, and its quoted form is unquoted. For
					// example, "Type='@Type'" becomes "Type=@Type", with @Type bound to that row's
					// Type.
					foreach (DataColumn column in columns)
					{
						if (!(column.ColumnName.ToLower() == "url") && where.Contains("@" + column.ColumnName))
						{
							parameters.Add("@" + column.ColumnName, GetCellValue(rootdv, zhengItemdv, rowIndex, "@root." + column.ColumnName));
							where = where.Replace("'@" + column.ColumnName + "'", "@" + column.ColumnName);
						}
					}
					// An empty where becomes " 1=1 ", so the clauses appended below still form
					// valid SQL.
					if (string.IsNullOrEmpty(where))
					{
						where = " 1=1 ";
					}
					// Every bound table except QyXinYongList is limited to the current root row's
					// DanWeiGuid.
					if (!TableName.Equals("QyXinYongList", StringComparison.CurrentCultureIgnoreCase))
					{
						parameters.Add("@DanWeiGuid", GetCellValue(rootdv, zhengItemdv, rowIndex, "@root.DanWeiGuid"));
						where += " and DanWeiGuid=@DanWeiGuid";
					}
					// With block-chain display configured, the @blockchain fragment from
					// GetCellValue adds an IsQKL condition that matches the root row.
					if (!string.IsNullOrEmpty(base.TBContext.BasicDB.BCShowZhiLiaoIP))
					{
						where += GetCellValue(rootdv, zhengItemdv, rowIndex, "@blockchain");
					}
					// For IsZhuTi, any IsNode=1 condition in the where text is switched to
					// IsNode=2.
					if (base.TBContext.IsZhuTi())
					{
						where = Regex.Replace(where, "IsNode=1", "IsNode=2", RegexOptions.IgnoreCase);
					}
					DataView subView = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from " + bindTable + " where " + where, parameters);
					IHTMLElement templateElement = document.getElementById(id);
					// Earlier clones among the template's siblings are removed first. j is
					// decremented because removing from the live collection shifts the next
					// sibling into the same slot.
					IHTMLElementCollection siblings = templateElement.parentElement.children as IHTMLElementCollection;
					for (int j = 0; j < siblings.length; j++)
					{
						IHTMLElement sibling = siblings.item(j, Type.Missing) as IHTMLElement;
						object siblingIndex = sibling.getAttribute("dataindex", 0);
						if (siblingIndex != null && siblingIndex.ToString() != "" && siblingIndex.ToString() != "0")
						{
							IHTMLDOMNode siblingNode = sibling as IHTMLDOMNode;
							siblingNode.parentNode.removeChild(siblingNode);
							j--;
						}
					}
					IHTMLDOMNode templateClone = null;
					// The template is copied before it is filled with row 0. Rows 1 and later then
					// start from an unfilled copy, not from one that already holds row 0's values.
					if (subView.Count > 1)
					{
						templateClone = (templateElement as IHTMLDOMNode).cloneNode(true);
					}
					// Row 0 fills the template in place, and each later row fills a new clone
					// appended to the parent. Ids become base[rowIndex][k] after any old bracket
					// suffix is stripped. For example, "Qty[0]" under root row 1, sub-row 2,
					// becomes "Qty[1][2]".
					for (int k = 0; k < subView.Count; k++)
					{
						IHTMLDOMNode templateNode = templateElement as IHTMLDOMNode;
						IHTMLElement targetElement = templateNode as IHTMLElement;
						IHTMLDOMNode newNode = null;
						if (k > 0)
						{
							newNode = templateClone.cloneNode(true);
							targetElement = newNode as IHTMLElement;
						}
						targetElement.getAttribute("ID", 0).ToString();
						targetElement.setAttribute("dataIndex", k.ToString(), 1);
						IHTMLElementCollection targetChildren = targetElement.all as IHTMLElementCollection;
						foreach (IHTMLElement child in targetChildren)
						{
							string tagName = child.tagName.ToLower();
							if ((tagName == "input" || tagName == "select" || tagName == "textarea" || tagName == "a" || tagName == "tr") && child.getAttribute("ID", 0) != null)
							{
								string baseId = child.getAttribute("ID", 0).ToString();
								if (baseId.Contains("["))
								{
									baseId = baseId.Substring(0, baseId.IndexOf("["));
								}
								child.removeAttribute("id", 1);
								string newId = baseId + "[" + rowIndex + "][" + k + "]";
								child.setAttribute("id", newId, 1);
								FillIHtmlElement(newId, subView, k, child);
							}
						}
						if (k > 0)
						{
							templateNode.parentNode.appendChild(newNode);
						}
					}
					// When the query returns no rows, the template's fields get a "[0]" suffix and
					// are passed to FillIHtmlElement with no data view.
					if (subView.Count != 0)
					{
						continue;
					}
					IHTMLElementCollection emptyChildren = templateElement.all as IHTMLElementCollection;
					foreach (IHTMLElement child in emptyChildren)
					{
						string tagName = child.tagName.ToLower();
						if ((tagName == "input" || tagName == "select" || tagName == "textarea" || tagName == "a" || tagName == "tr") && child.getAttribute("ID", 0) != null)
						{
							string childId = child.getAttribute("ID", 0).ToString();
							child.removeAttribute("id", 1);
							child.setAttribute("id", childId + "[0]", 1);
							FillIHtmlElement(id, null, 0, child);
						}
					}
					continue;
				}
				// For ordinary elements, a value, href or inner HTML that holds an @ expression is
				// replaced through GetCellValue. allFields keeps the first expression per id.
				// FillCtrlValues accumulates every expression per id, for example
				// "value:@root.MC;href:@root.Url;".
				string attributeValue = element.GetAttribute("value");
				if (!string.IsNullOrEmpty(attributeValue) && attributeValue.StartsWith("@"))
				{
					string cellValue = GetCellValue(rootdv, zhengItemdv, rowIndex, attributeValue);
					element.SetAttribute("value", cellValue);
					if (!allFields.ContainsKey(id))
					{
						allFields.Add(id, attributeValue);
					}
					if (!FillCtrlValues.ContainsKey(id))
					{
						FillCtrlValues.Add(id, "");
					}
					string fillValue = FillCtrlValues[id].ToString();
					fillValue = fillValue + "value:" + attributeValue + ";";
					FillCtrlValues[id] = fillValue;
				}
				attributeValue = element.GetAttribute("href");
				// One area, node and id combination keeps its href untouched. Otherwise the text
				// from the first @ is the expression, so "show.aspx?@root.Url" becomes
				// "@root.Url".
				if (!(base.TBContext.DQInfo == "DQChangZhouXin" && NodeType.Equals("A5") && id.Equals("WordJingYan")) && !string.IsNullOrEmpty(attributeValue) && attributeValue.Contains("@"))
				{
					attributeValue = attributeValue.Substring(attributeValue.IndexOf("@"));
					string hrefValue = GetCellValue(rootdv, zhengItemdv, rowIndex, attributeValue);
					// SeparateUrl can yield several URLs. The element keeps the first one, and
					// each further URL becomes a cloned link labeled 链接 plus its number, followed
					// by a space span. For example, three URLs give the original link plus two
					// clones.
					Collection<string> urls = TorveRex.Bizlogic.ComFunction.SeparateUrl(hrefValue);
					for (int l = 1; l < urls.Count; l++)
					{
						IHTMLDOMNode sourceLink = ((DispHTMLDocument)document).getElementById(element.Id) as IHTMLDOMNode;
						IHTMLDOMNode linkClone = sourceLink.cloneNode(true);
						((HTMLAnchorElementClass)(object)linkClone).IHTMLElement_set_innerText("链接" + l);
						((HTMLAnchorElementClass)(object)linkClone).href = urls[l];
						sourceLink.parentNode.appendChild(linkClone);
						IHTMLElement spacer = document.createElement("span");
						spacer.innerText = " ";
						sourceLink.parentNode.appendChild(spacer as IHTMLDOMNode);
					}
					if (urls.Count > 0)
					{
						hrefValue = urls[0];
					}
					element.SetAttribute("href", hrefValue);
					// A javascript href is set to open in the same frame.
					if (hrefValue.Contains("javascript"))
					{
						element.SetAttribute("target", "_self");
					}
					if (!allFields.ContainsKey(id))
					{
						allFields.Add(id, attributeValue);
					}
					if (!FillCtrlValues.ContainsKey(id))
					{
						FillCtrlValues.Add(id, "");
					}
					string fillHref = FillCtrlValues[id].ToString();
					fillHref = fillHref + "href:" + attributeValue + ";";
					FillCtrlValues[id] = fillHref;
				}
				// Inner HTML that starts with @ is replaced in the same way and recorded under the
				// InnerHtml key.
				attributeValue = element.InnerHtml;
				if (!string.IsNullOrEmpty(attributeValue) && attributeValue.StartsWith("@"))
				{
					string innerValue = GetCellValue(rootdv, zhengItemdv, rowIndex, attributeValue);
					element.InnerHtml = innerValue;
					if (!allFields.ContainsKey(id))
					{
						allFields.Add(id, attributeValue);
					}
					if (!FillCtrlValues.ContainsKey(id))
					{
						FillCtrlValues.Add(id, "");
					}
					string fillInner = FillCtrlValues[id].ToString();
					fillInner = fillInner + "InnerHtml:" + attributeValue + ";";
					FillCtrlValues[id] = fillInner;
				}
			}
			if (!base.IsOnGen)
			{
				base.TBContext.FireProcessEnd();
			}
		}

		/// <summary>
		/// In the two listed areas, and only for one node, a red note label is placed to the right
		/// of btnStartImportFile before the PDF is shown. The lookup of the name "lbl1" keeps
		/// repeated selections from adding a second label.
		/// </summary>
		public override void ShowPDF(string docPath)
		{
			if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQLianYunGang" || base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQLianYunGang7")
			{
				if (SubNodeName.Equals("保函支付凭证"))
				{
					Label label = new Label();
					label.Name = "lbl1";
					label.AutoSize = true;
					label.Width = ((Control)(object)panelDoc).Width - ((Control)(object)btnStartImportFile).Width - 5;
					label.Text = "使用大地保险开具的电子保函，必须上传相关的支付凭证扫描件，" + Environment.NewLine + "证明是由企业基本户实现支付的。其他情况可不上传。";
					label.ForeColor = System.Drawing.Color.Red;
					label.Font = new System.Drawing.Font("微软雅黑", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
					label.Location = new Point(((Control)(object)btnStartImportFile).Location.X + ((Control)(object)btnStartImportFile).Width + 5, ((Control)(object)btnStartImportFile).Location.Y - 8);
					if (((Control)(object)panelDoc).Controls.Find("lbl1", searchAllChildren: false).Length == 0)
					{
						((Control)(object)panelDoc).Controls.Add((Control)(object)label);
					}
				}
			}
			base.ShowPDF(docPath);
		}

		protected override string GetCellValue(DataView rootdv, DataView Itemdv, int index, string val)
		{
			if (rootdv == null)
			{
				return "";
			}
			DataRowView currentRow = null;
			// With two root rows, index 2 finds no row and the method returns "".
			if (index < rootdv.Count)
			{
				currentRow = rootdv[index];
			}
			if (currentRow == null)
			{
				return "";
			}
			if (val.StartsWith("@root"))
			{
				// A few @root names are computed rather than read from a column:
				// CommonViewNodeName returns fixed text, UrlMeterialName lists material names, url
				// builds a link, and xh is the 1-based row number, so index 0 gives "1".
				string field = val.Substring("@root.".Length);
				if (field.Equals("CommonViewNodeName"))
				{
					return "点击查看";
				}
				if (field.Equals("UrlMeterialName"))
				{
					string nodeCode = ((TreeView)(object)treeView).SelectedNode.Tag.ToString().Split(new char[1] { '★' })[0];
					// Collects the depth-2 NetZiLiao names under the selected node's code and
					// joins them with commas. For example, "A," + "B," trimmed gives "A,B".
					DataView materials = base.TBContext.ProjectFileInfo.ExecuteDataView("select CLMC,CLBM from NetZiLiao where CLBM like @CLBM and Depth=2 order by CLBM", new { CLBM = nodeCode + "%" });
					string materialNames = "";
					foreach (DataRowView material in materials)
					{
						materialNames = materialNames + material["CLMC"].ToString() + ",";
					}
					return materialNames.Trim(',');
				}
				if (field.ToLower() == "url")
				{
					// When the display address contains "mirror", the link comes from
					// ZiLiaoSelector2. It is keyed by DanWeiGuid when that column exists,
					// otherwise by Guid. IsZhuTi gives an inert javascript link, and block-chain
					// rows with IsQKL=1 get the block-chain link.
					if (base.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
					{
						DataRowView row = rootdv[index];
						string guid = row["Guid"].ToString();
						string danWeType = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
						string docPath = ((TreeView)(object)treeView).SelectedNode.Tag.ToString().Split(new char[1] { '★' })[0];
						string id = guid;
						string tableName = TableName;
						if (rootdv.Table.Columns.Contains("DanWeiGuid"))
						{
							id = row["DanWeiGuid"].ToString();
						}
						if (base.TBContext.IsZhuTi())
						{
							return "javascript:void(0);";
						}
						if (!string.IsNullOrEmpty(base.TBContext.BasicDB.BCShowZhiLiaoIP) && row.Row.Table.Columns.Contains("IsQKL") && row["IsQKL"].ToString() == "1")
						{
							return ZiLiaoSelector2.GetBlockChainMaterialLink(base.TBContext, id, guid, danWeType, docPath, "", tableName);
						}
						return ZiLiaoSelector2.GetMeterialLink(base.TBContext, id, guid, danWeType, docPath, "", tableName);
					}
					// Otherwise a query string maps each item Type of this root row to its file
					// ids from PicItemdv. For example, T1 with files 5 and 6 and T2 with none
					// gives "base?T1=5,6". This leaves RowFilter set on the shared Itemdv and
					// PicItemdv views.
					Hashtable fileIds = new Hashtable();
					Itemdv.RowFilter = "Guid='" + rootdv[index]["Guid"].ToString() + "'";
					foreach (DataRowView item in Itemdv)
					{
						string type = item["Type"].ToString();
						if (!fileIds.ContainsKey(type))
						{
							fileIds.Add(type, "");
							PicItemdv.RowFilter = "Type='" + type + "' and Guid='" + rootdv[index]["Guid"].ToString() + "'";
							foreach (DataRowView picItem in PicItemdv)
							{
								fileIds[type] = fileIds[type]?.ToString() + picItem["FileID"].ToString() + ",";
							}
						}
					}
					string query = "";
					foreach (string key in fileIds.Keys)
					{
						if (!string.IsNullOrEmpty(fileIds[key].ToString()))
						{
							query = query + key + "=" + fileIds[key].ToString().TrimEnd(',') + "&";
						}
					}
					string url = base.TBContext.BasicDB.ShowZhiLiaoIP;
					// A "?" is added unless the address already ends with one, and the trailing
					// "&" is trimmed after the last pair.
					if (!url.EndsWith("?"))
					{
						url += "?";
					}
					url += query;
					url = url.TrimEnd('&');
					return url;
				}
				if (field.ToLower() == "xh")
				{
					return Convert.ToString(index + 1);
				}
				object fieldValue = currentRow[field];
				if (fieldValue != null)
				{
					return fieldValue.ToString();
				}
				return "";
			}
			if (val.StartsWith("@projectinfor"))
			{
				string projectField = val.Substring("@projectinfor.".Length);
				// The text after "@projectinfor." is used as the selected column of the
				// projectinfor table.
				return base.TBContext.ProjectFileInfo.ExecuteToString("select " + projectField + " from projectinfor", null);
			}
			// Returns a SQL fragment, not a display value. RefreshHtmlData appends it to nested
			// where clauses: " and IsQKL='1'" for block-chain rows, " and IsQKL is null"
			// otherwise, and "" when the column is absent.
			if (val.StartsWith("@blockchain"))
			{
				DataRowView chainRow = rootdv[index];
				if (chainRow.Row.Table.Columns.Contains("IsQKL"))
				{
					if (chainRow["IsQKL"].ToString() == "1")
					{
						return " and IsQKL='1'";
					}
					return " and IsQKL is null";
				}
				return "";
			}
			// Works like @root.url in mirror mode but with the fixed document code "A5" and no
			// table name. Under IsZhuTi, the row's own Url is returned when it is not empty.
			if (val.ToLower() == "@qyyejilist.url" || val.ToLower() == "@qyxinyulist.url")
			{
				if (base.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
				{
					DataRowView row = rootdv[index];
					string guid = row["Guid"].ToString();
					string danWeType = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
					string docPath = "A5";
					string id = guid;
					if (rootdv.Table.Columns.Contains("DanWeiGuid"))
					{
						id = row["DanWeiGuid"].ToString();
					}
					if (base.TBContext.IsZhuTi())
					{
						string rowUrl = row.Row.Field<string>("Url");
						if (!string.IsNullOrEmpty(rowUrl))
						{
							return rowUrl;
						}
						return "javascript:void(0);";
					}
					if (!string.IsNullOrEmpty(base.TBContext.BasicDB.BCShowZhiLiaoIP) && row.Row.Table.Columns.Contains("IsQKL") && row["IsQKL"].ToString() == "1")
					{
						return ZiLiaoSelector2.GetBlockChainMaterialLink(base.TBContext, id, guid, danWeType, docPath, "", "");
					}
					return ZiLiaoSelector2.GetMeterialLink(base.TBContext, id, guid, danWeType, docPath, "", "");
				}
				Hashtable fileIds = new Hashtable();
				// Otherwise the file rows come straight from qyyejilist for this root Guid,
				// limited to MyType=1 and non-root rows. Empty FileIDs are skipped when building
				// each Type's list.
				DataView yeJiFiles = base.TBContext.ProjectFileInfo.ExecuteDataView("SELECT Type,FIleID from qyyejilist where guid=@guid and MyType=1 and IsNode<>0", new { guid = currentRow["Guid"] });
				// A second view over the same table lets RowFilter narrow by Type while the first
				// view is still being enumerated.
				DataView typeFiles = new DataView(yeJiFiles.Table);
				foreach (DataRowView item in yeJiFiles)
				{
					string type = item["Type"].ToString();
					if (!fileIds.ContainsKey(type))
					{
						fileIds.Add(type, "");
						typeFiles.RowFilter = "Type='" + type + "'";
						foreach (DataRowView typeFile in typeFiles)
						{
							if (!string.IsNullOrEmpty(typeFile["FileID"].ToString()))
							{
								fileIds[type] = fileIds[type]?.ToString() + typeFile["FileID"].ToString() + ",";
							}
						}
					}
				}
				string url = base.TBContext.BasicDB.ShowZhiLiaoIP;
				if (!url.EndsWith("?"))
				{
					url += "?";
				}
				foreach (string key in fileIds.Keys)
				{
					if (!string.IsNullOrEmpty(fileIds[key].ToString()))
					{
						url = url + key + "=" + fileIds[key].ToString().TrimEnd(',') + "&";
					}
				}
				url = url.TrimEnd('&');
				return url;
			}
			// Works like the other URL forms but also passes the current row's Type to the link
			// builder. Under IsZhuTi, the row's Url is returned only when it parses as an absolute
			// URI.
			if (val.ToLower() == "@currentrow.url")
			{
				if (base.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
				{
					DataRowView row = rootdv[index];
					string guid = row["Guid"].ToString();
					string danWeType = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
					string docPath = ((TreeView)(object)treeView).SelectedNode.Tag.ToString().Split(new char[1] { '★' })[0];
					string id = guid;
					string typeId = currentRow["Type"].ToString();
					string tableName = TableName;
					if (rootdv.Table.Columns.Contains("DanWeiGuid"))
					{
						id = row["DanWeiGuid"].ToString();
					}
					if (base.TBContext.IsZhuTi())
					{
						string rowUrl = row.Row.Field<string>("Url");
						if (!Uri.TryCreate(rowUrl, UriKind.Absolute, out var _))
						{
							return "javascript:void(0);";
						}
						return rowUrl;
					}
					if (!string.IsNullOrEmpty(base.TBContext.BasicDB.BCShowZhiLiaoIP) && row.Row.Table.Columns.Contains("IsQKL") && row["IsQKL"].ToString() == "1")
					{
						return ZiLiaoSelector2.GetBlockChainMaterialLink(base.TBContext, id, guid, danWeType, docPath, typeId, tableName);
					}
					return ZiLiaoSelector2.GetMeterialLink(base.TBContext, id, guid, danWeType, docPath, typeId, tableName);
				}
				// Covers only the current row's Type. For example, an address ending
				// "MirrorZiLiao.aspx" is lowercased, rewritten to "ShowZiLiao.aspx?", and then
				// "T1=5,6" is appended. With no files the result ends in "T1=".
				DataView picFiles = new DataView(PicItemdv.Table);
				string currentType = currentRow["Type"].ToString();
				picFiles.RowFilter = "Type='" + currentType + "'";
				// The root Guid comes from a nested call, so the files are limited to both this
				// Type and this root row.
				string rootGuid = GetCellValue(rootdv, Itemdv, index, "@root.Guid");
				picFiles.RowFilter = picFiles.RowFilter + " and Guid='" + rootGuid + "'";
				string typeQuery = currentType + "=";
				foreach (DataRowView picFile in picFiles)
				{
					if (!string.IsNullOrEmpty(picFile["FileID"].ToString()))
					{
						typeQuery = typeQuery + picFile["FileID"].ToString() + ",";
					}
				}
				typeQuery = typeQuery.TrimEnd(',');
				string showUrl = base.TBContext.BasicDB.ShowZhiLiaoIP;
				showUrl = showUrl.ToLower().Replace("MirrorZiLiao.aspx".ToLower(), "ShowZiLiao.aspx");
				if (!showUrl.EndsWith("?"))
				{
					showUrl += "?";
				}
				showUrl = showUrl.TrimEnd('&');
				return showUrl + typeQuery;
			}
			if (val.ToLower() == "@qyaqsclist.zhengshubm")
			{
				// Returns the certificate number of the first qyaqsclist row for the root Guid, or
				// "" when there is none.
				DataView certificates = base.TBContext.ProjectFileInfo.ExecuteDataView("SELECT ZhengShuBM from qyaqsclist where guid=@guid", new { guid = currentRow["Guid"] });
				if (certificates.Count == 0)
				{
					return "";
				}
				return certificates[0]["ZhengShuBM"].ToString();
			}
			// Any other form is read as a column of the current root row, taken from the text
			// after the first dot. For example, "@QyList.MC" reads column MC.
			string column = val.Substring(val.IndexOf(".") + 1);
			if (currentRow == null)
			{
				return "";
			}
			object columnValue = currentRow[column];
			if (columnValue != null)
			{
				return columnValue.ToString();
			}
			return "";
		}

		/// <summary>
		/// Selects each child node in turn and produces one PDF per node. Attachments use their
		/// stored PDF and OCR nodes use the confirmed scan. HTML forms are rendered to HTML and
		/// converted, and other nodes use their imported PDF. The paths are listed in a files XML,
		/// checked by hash, merged into one PDF and saved for OpenNodeName.
		/// </summary>
		public override void ConvertToPDF()
		{
			// isOnPrint makes webBrowser_DocumentCompleted skip the AddHeightList and highLight
			// scripts on the pages loaded for printing.
			isOnPrint = true;
			string tmpPath = base.TBContext.TemplateTmpPath;
			string pdfFile = "";
			string filesXml = "<files>";
			int fileIndex = 0;
			// Each child gets an equal share of the first 80 percent of progress, using integer
			// division. For example, 6 children give step 13, so progress reads 13, 26 and so on
			// up to 78.
			int step = 80;
			if (((TreeView)(object)treeView).Nodes[0].Nodes.Count > 0)
			{
				step = 80 / ((TreeView)(object)treeView).Nodes[0].Nodes.Count;
			}
			((TreeView)(object)treeView).SelectedNode = ((TreeView)(object)treeView).Nodes[0];
			if (base.IsOnGen)
			{
				treeView_AfterSelect(this, new TreeViewEventArgs(((TreeView)(object)treeView).SelectedNode));
			}
			// One row is recorded per HTML-rendered node, holding the hashes of its HTML and PDF.
			// ChecKHashTable validates the table after the loop.
			DataTable hashTable = new DataTable();
			hashTable.Columns.Add("NodeName");
			hashTable.Columns.Add("htmlHash");
			hashTable.Columns.Add("pdfHash");
			hashTable.Columns.Add("FileCatalog");
			foreach (TreeNode node in ((TreeView)(object)treeView).Nodes[0].Nodes)
			{
				string nodeName = node.Text;
				base.TBContext.FireDoProcess("合并" + nodeName, (fileIndex + 1) * step, "", -1, false);
				// A node without a catalog part keeps NodeFileCatalog from the previous node.
				if (node.Tag.ToString().Split(new char[1] { '★' }).Length > 1)
				{
					NodeFileCatalog = node.Tag.ToString().Split(new char[1] { '★' })[1];
				}
				// An attachment's stored PDF is found with the same key choice as
				// treeView_AfterSelect uses. A missing PDF stops the whole conversion.
				if (node.Tag.ToString().Split(new char[1] { '★' }).Length > 2)
				{
					pdfFile = ((!base.TBContext.IsDownloadAttachment2025()) ? base.TBContext.ProjectFileInfo.GetPDFFileReName(node.Tag.ToString().Split(new char[1] { '★' })[0], "0") : base.TBContext.ProjectFileInfo.GetPDFFileReName(NodeFileCatalog, "0"));
					if (string.IsNullOrEmpty(pdfFile))
					{
						throw new Exception("【" + SubNodeName + "附件】节点尚未生成，请检查【诚信库信息挑选】以下载扫描件！");
					}
				}
				else
				{
					// isLoadComplete is cleared before the node is selected, so the wait loop
					// below blocks until webBrowser_DocumentCompleted sets it again. That handler
					// is the only place in this code that sets it to true.
					isLoadComplete = false;
					((TreeView)(object)treeView).SelectedNode = node;
					if (base.IsOnGen)
					{
						treeView_AfterSelect(this, new TreeViewEventArgs(((TreeView)(object)treeView).SelectedNode));
					}
					// A node of file type "9" with no document path, or with IsNodeComplete false,
					// loses its file tag, so it is rendered from the HTML form instead.
					string fileLX = base.TBContext.ProjectFileInfo.GetFileLX(nodeName, NodeFileCatalog, 0);
					string fileTag = base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX);
					string docPath = GetDocPath(tmpPath, SubNodeName, NodeType, NodeFileCatalog);
					if (fileLX == "9" && (string.IsNullOrEmpty(docPath) || !base.TBContext.ProjectFileInfo.IsNodeComplete(nodeName, NodeFileCatalog, 0)))
					{
						fileTag = "";
					}
					// The loop pumps UI messages every 100 ms so the browser can finish loading on
					// this same thread.
					while (!isLoadComplete)
					{
						Application.DoEvents();
						Thread.Sleep(100);
					}
					// An OCR node's PDF lives under IntelligentPath, named after its qualification
					// code. The node needs at least one QyZiZhiOrcInfo row for that code with a
					// non-empty ModifyDate, which marks the data as confirmed.
					if (!string.IsNullOrEmpty(base.TBContext.BasicDB.ZiZhiCodes) && TorveRex.Bizlogic.lorvenia.ComFunction.CheckOCRNode(base.TBContext.BasicDB.ZiZhiCodes, SubNodeName, out var zzCode))
					{
						pdfFile = base.TBContext.IntelligentPath + zzCode + ".pdf";
						if (string.IsNullOrEmpty(pdfFile))
						{
							throw new Exception("【" + SubNodeName + "】节点文档尚未导入，请导入后再进行转换！");
						}
						if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(distinct ZiZhiCode) from QyZiZhiOrcInfo where ModifyDate!='' and ZiZhiCode=@ZiZhiCode", new { ZiZhiCode = zzCode }) == 0)
						{
							throw new Exception("【" + SubNodeName + "】节点文档尚未确认数据，请确认数据后再进行转换！");
						}
					}
					else if (string.IsNullOrEmpty(fileTag) && fileLX != "6")
					{
						if (isWebLoadError)
						{
							throw new Exception("【" + nodeName + "】加载失败，请返回确认修改！如有疑问，请联系系统管理员！");
						}
						// The body is wrapped in a fixed head that links the print stylesheet and
						// the form scripts in place of the page's own head.
						StringBuilder htmlBuilder = new StringBuilder();
						htmlBuilder.Append("<html>\r\n");
						htmlBuilder.Append("<head id=\"ctl00_Head1\">\r\n");
						htmlBuilder.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
						htmlBuilder.Append("    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" />\r\n");
						htmlBuilder.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
						htmlBuilder.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
						htmlBuilder.Append("</head>\r\n");
						htmlBuilder.Append("<body>\r\n");
						webBrowser.Document.Encoding = "utf-8";
						while (webBrowser.Document.Body == null || webBrowser.Document.Body.InnerHtml == null)
						{
							Application.DoEvents();
							Thread.Sleep(100);
						}
						string bodyHtml = webBrowser.Document.Body.InnerHtml;
						// Removes the date-picker block, from the last "<DIV" before
						// "DatePicker.htm" through the following "</DIV>". The 6 added to the
						// length is the length of "</DIV>".
						int pickerIndex = bodyHtml.IndexOf("DatePicker.htm");
						if (pickerIndex > 0)
						{
							int divStart = bodyHtml.ToUpper().LastIndexOf("<DIV", pickerIndex);
							int divEnd = bodyHtml.ToUpper().IndexOf("</DIV>", pickerIndex);
							bodyHtml = bodyHtml.Replace(bodyHtml.Substring(divStart, divEnd - divStart + 6), "");
						}
						// Textareas become spans with break-all wrapping, so their full text
						// prints instead of a scrolled box.
						Regex textareaEnd = new Regex("</textarea>", RegexOptions.IgnoreCase);
						bodyHtml = textareaEnd.Replace(bodyHtml, "</span>");
						Regex textareaStart = new Regex("<textarea [\\s\\S]*?>", RegexOptions.IgnoreCase);
						bodyHtml = textareaStart.Replace(bodyHtml, "<span style='word-warp:break-word;word-break:break-all'>");
						Regex borderCollapse = new Regex("BORDER-COLLAPSE: collapse", RegexOptions.IgnoreCase);
						bodyHtml = borderCollapse.Replace(bodyHtml, "");
						Regex inputRegex = new Regex("<input[\\s\\S]*?>", RegexOptions.IgnoreCase);
						MatchCollection inputMatches = inputRegex.Matches(bodyHtml);
						// Each input is replaced by a span holding its value. A quoted value is
						// tried first, then an unquoted one ending at whitespace or ">". For
						// example, <input type=text value="12"> becomes <span class="showtxtinfo"
						// >12</span>. Replace swaps every identical tag at once.
						foreach (Match inputMatch in inputMatches)
						{
							string inputTag = inputMatch.Value;
							Match match = new Regex("value=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(inputTag);
							if (match == null || string.IsNullOrEmpty(match.Value))
							{
								match = new Regex("value=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(inputTag);
							}
							string inputValue = "";
							if (match != null && !string.IsNullOrEmpty(match.Value))
							{
								inputValue = match.Value.Substring("value=".Length).TrimStart('"').TrimEnd('"')
									.TrimEnd('>');
							}
							match = new Regex("type=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(inputTag);
							if (match == null || string.IsNullOrEmpty(match.Value))
							{
								match = new Regex("type=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(inputTag);
							}
							string inputType = "";
							if (match != null && !string.IsNullOrEmpty(match.Value))
							{
								inputType = match.Value.Substring("type=".Length).TrimStart('"').TrimEnd('"')
									.TrimEnd('>');
							}
							inputType = inputType.ToLower();
							// Hidden, checkbox and radio inputs and inputs with empty values stay as tags.
							if (!string.IsNullOrEmpty(inputTag) && !string.IsNullOrEmpty(inputValue) && !inputType.Contains("hidden") && !inputType.Contains("checkbox") && !inputType.Contains("radio"))
							{
								bodyHtml = bodyHtml.Replace(inputTag, "<span class=\"showtxtinfo\" >" + inputValue + "</span>");
							}
						}
						// After HTML comments are removed, any remaining "@root." is an unfilled
						// placeholder and stops the conversion, except for one template code. The
						// HTML written to disk still keeps its comments.
						string htmlWithoutComments = RemoveXmlCommentsWithRegex(bodyHtml);
						if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TCJLHSGGZYNEW" && htmlWithoutComments.Contains("@root."))
						{
							throw new Exception("【" + nodeName + "】存在问题，请返回确认修改！如有疑问，请联系系统管理员！");
						}
						htmlBuilder.Append(bodyHtml);
						bool landscape = false;
						if (webBrowser.Document.Body.GetAttribute("Landscape") == "true")
						{
							landscape = true;
						}
						// The page is written to a uniquely named HTML file and converted beside
						// it with ".pdf" appended. Landscape comes from the body attribute. Both
						// hashes are recorded before the HTML file is deleted, and the PDF is kept
						// for the merge.
						string htmlFile = tmpPath + Guid.NewGuid().ToString() + ".html";
						FileStream fileStream = new FileStream(htmlFile, FileMode.CreateNew, FileAccess.Write);
						byte[] bytes = Encoding.UTF8.GetBytes(htmlBuilder.ToString());
						fileStream.Write(bytes, 0, bytes.Length);
						fileStream.Close();
						pdfFile = htmlFile + ".pdf";
						string convertError = new ZtbFileExternalProxy().ConvertFile2PDF(htmlFile, pdfFile, landscape, !base.IsOnGen);
						if (!string.IsNullOrEmpty(convertError))
						{
							throw new Exception(convertError);
						}
						string htmlHash = FileOpi.HashFile(htmlFile);
						string pdfHash = FileOpi.HashFile(pdfFile);
						AddValueToDT(hashTable, nodeName, htmlHash, pdfHash, NodeFileCatalog);
						File.Delete(htmlFile);
					}
					else
					{
						// The remaining nodes use the PDF imported for the node, looked up by name
						// and catalog.
						pdfFile = base.TBContext.ProjectFileInfo.GetPDFFileReName(SubNodeName, NodeFileCatalog);
						if (string.IsNullOrEmpty(pdfFile))
						{
							throw new Exception("【" + SubNodeName + "】节点文档尚未导入，请导入后再进行转换！");
						}
					}
				}
				// Each entry carries a running index and the node name, with the PDF path passed
				// through ReplaceZhunYiFileName. Merge order follows tree order.
				filesXml = filesXml + "<file id='" + fileIndex + "' bname='" + nodeName + "'>" + TorveRex.Bizlogic.ComFunction.ReplaceZhunYiFileName(pdfFile) + "</file>";
				fileIndex++;
			}
			filesXml += "</files>";
			// The hash check is skipped for the RaldaRio area and for the listed KS template
			// codes.
			if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "RaldaRio" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSZGYSFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSGDJTSGWFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSJTJLZGYSWFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSGJSZWFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSKCSJFB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSJTJL" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSCKZGYS(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSJLZB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSSGZB" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSZGYS（WFB）" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSJLZBFB(WFB)" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KSSGZBFB(WFB)" && !ChecKHashTable(hashTable))
			{
				throw new Exception("该菜单存在问题，请检查后生成！");
			}
			// The merged file goes to the temp folder, named after OpenNodeName, and any earlier
			// copy is deleted first. OrgPdfOpenType "204" selects the XML merge overload. The
			// project watermark path is passed to either merger.
			string mergedPdf = base.TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
			FileOpi.Delete(mergedPdf);
			base.TBContext.FireDoProcess("转PDF", 85m, "", -1, false);
			string mergeError = "";
			if (BasicDB.Instance.OrgPdfOpenType == "204")
			{
				mergeError = MergePdfFiles.MergePdfFilesOverloadXML(mergedPdf, filesXml, true, false, "", base.TBContext.ProjectFileInfo.CurrentProject.WaterPath);
			}
			else
			{
				mergeError = MergePdfFiles.MergePDF(mergedPdf, filesXml, true, false, "", base.TBContext.ProjectFileInfo.CurrentProject.WaterPath);
			}
			// A merge error sets progress to 100 and raises AlvorioMergePDFException, so the saved
			// PDF is left unchanged.
			if (!string.IsNullOrEmpty(mergeError))
			{
				base.TBContext.FireDoProcess("", 100m, "", -1, false);
				throw new AlvorioMergePDFException(mergeError);
			}
			base.TBContext.FireDoProcess("保存", 90m, "", -1, false);
			base.TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, mergedPdf);
			base.TBContext.FireDoProcess("", 100m, "", -1, false);
		}

		/// <summary>
		/// Singleline lets "." cross line breaks, so multi-line comments are removed too. The lazy
		/// match keeps text between comments: "&lt;!--a--&gt;x&lt;!--b--&gt;" becomes "x".
		/// </summary>
		public string RemoveXmlCommentsWithRegex(string xmlString)
		{
			string pattern = "<!--(.*?)-->";
			string replacement = "";
			return Regex.Replace(xmlString, pattern, replacement, RegexOptions.Singleline);
		}

		/// <summary>
		/// Saves the open node, then marks the page finished only when every sub-catalog row with a
		/// null State has its PDF on disk. The ".%" pattern limits this to rows below FileCatalog,
		/// for example "3.2.%" for "3.2". The first missing file ends the scan. The method returns
		/// true in every case.
		/// </summary>
		public override bool OnPrepareClose()
		{
			SaveCurrentNode();
			DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where FileCatalog like @FileCatalog", new { FileCatalog = FileCatalog + ".%" });
			dataView.RowFilter = "State is null";
			bool isFinish = true;
			foreach (DataRowView item in dataView)
			{
				string pdfPath = base.TBContext.TemplateSavaPath + item["FileCatalog"].ToString() + "\\" + item["FileName"].ToString() + ".pdf";
				// For an OCR node, the expected file is the scan PDF under IntelligentPath rather
				// than the saved template path.
				if (!string.IsNullOrEmpty(base.TBContext.BasicDB.ZiZhiCodes) && TorveRex.Bizlogic.lorvenia.ComFunction.CheckOCRNode(base.TBContext.BasicDB.ZiZhiCodes, SubNodeName, out var zzCode))
				{
					pdfPath = base.TBContext.IntelligentPath + zzCode + ".pdf";
				}
				if (!File.Exists(pdfPath))
				{
					isFinish = false;
					break;
				}
			}
			string fileId = base.TBContext.ProjectFileInfo.ExecuteToString("select ID from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog", new { RealName = OpenNodeName, FileCatalog = FileCatalog });
			// With no TBFiles record, one is created with the finished flag. Otherwise
			// FirstPDFFile is set to the ASCII bytes of "1" when finished, or to null when not.
			if (string.IsNullOrEmpty(fileId))
			{
				base.TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, "", "0", "", isFinish);
			}
			else
			{
				CommonDataRow commonDataRow = base.TBContext.ProjectFileInfo.GetCommonDataRow("TBFiles");
				commonDataRow.R_KeyField.FieldValue = fileId;
				commonDataRow.Init();
				commonDataRow["FirstPDFFile"] = (isFinish ? Encoding.ASCII.GetBytes("1") : null);
				commonDataRow.Update();
			}
			return true;
		}

		/// <summary>
		/// The base save runs first, then the Taizhou extraction. The base result is returned
		/// whatever the extraction does.
		/// </summary>
		protected override bool SaveCurrentNode()
		{
			bool result = base.SaveCurrentNode();
			SaveCurrentNode_TaiZhou();
			return result;
		}

		/// <summary>
		/// Runs only for the one budget-staff node under the two listed Taizhou template codes. It
		/// reads the ExpandTbl rows into Budgeteer objects and writes them as JSON to
		/// ExtInfo\Budgeteer.json under the save path, replacing any earlier file.
		/// </summary>
		protected void SaveCurrentNode_TaiZhou()
		{
			string useZBTempCode = base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
			if (!(SubNodeName != "预算编制人员组成表") && (useZBTempCode == "TZJSGCSGYQDWFBZNFZPB" || useZBTempCode == "TZJSGCSGYQDWFB"))
			{
				HtmlElement expandTable = webBrowser.Document.All["ExpandTbl"];
				if (!(expandTable == null))
				{
					List<Budgeteer> list = new List<Budgeteer>();
					// All lists every descendant of the table, so the TagName test keeps only the
					// row elements.
					foreach (HtmlElement row in expandTable.All)
					{
						if (row.TagName != "TR")
						{
							continue;
						}
						Budgeteer budgeteer = new Budgeteer();
						foreach (HtmlElement cell in row.All)
						{
							// Cells are mapped by their name attribute. S92, S93 and S84 all feed
							// Tel, so the last one found in a row wins.
							switch (cell.GetAttribute("name"))
							{
							case "S91":
								budgeteer.Name = cell.InnerText;
								break;
							case "S88":
								budgeteer.IDCode = cell.InnerText;
								break;
							case "S92":
							case "S93":
							case "S84":
								budgeteer.Tel = cell.InnerText;
								break;
							}
						}
						// Rows with no name, such as header rows, are left out of the JSON.
						if (!string.IsNullOrEmpty(budgeteer.Name))
						{
							list.Add(budgeteer);
						}
					}
					if (!Directory.Exists(base.TBContext.TemplateSavaPath + "ExtInfo"))
					{
						Directory.CreateDirectory(base.TBContext.TemplateSavaPath + "ExtInfo");
					}
					string path = base.TBContext.TemplateSavaPath + "ExtInfo\\Budgeteer.json";
					string contents = JsonConvert.SerializeObject(list);
					File.WriteAllText(path, contents);
				}
			}
		}

		/// <summary>
		/// Fills and finishes an HTML node after it loads. Frame events, and loads while the host
		/// is hidden outside generation, only release the wait in ConvertToPDF. A load that is not
		/// yet complete leaves isLoadComplete false for a later event. Errors set isWebLoadError,
		/// which ConvertToPDF checks.
		/// </summary>
		protected override void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			isLoadComplete = false;
			if (e.Url.ToString() != webBrowser.Url.ToString() || (!((Control)(object)controlHost).Visible && !base.IsOnGen))
			{
				isLoadComplete = true;
				return;
			}
			if (webBrowser.ReadyState != WebBrowserReadyState.Complete)
			{
				return;
			}
			try
			{
				((Control)(object)controlHost).Visible = false;
				isWebLoadError = false;
				RefreshHtmlData(webBrowser.Document);
				// The mismatch warning between the page and the credit-library selection is shown
				// only interactively. UpdateNetZiLiaoState then records the state using TableName
				// and tblwhere from RefreshHtmlData.
				if (!base.TBContext.ProjectFileInfo.CheckNetZiLiaoState(SubNodeName, NodeFileCatalog) && !base.IsOnGen)
				{
					MsgBox.ShowError(SubNodeName + "节点诚信库挑选存在问题，请点击【诚信库材料挑选】到诚信库挑选栏目重新挑选！");
				}
				base.TBContext.ProjectFileInfo.UpdateNetZiLiaoState(TableName, tblwhere, SubNodeName, NodeFileCatalog);
				if (webBrowser.IsDisposed || webBrowser.Document == null || webBrowser.Document.Body == null)
				{
					return;
				}
				DataView projectInforEx = base.TBContext.ProjectFileInfo.GetProjectInforEx();
				foreach (DataRowView item in projectInforEx)
				{
					// Each extra project key fills every element whose id is "sys_" plus that key.
					TorveRex.Bizlogic.ComFunction.SetHtmlValueMult(webBrowser.Document, "sys_" + item["KeyName"].ToString(), item["KeyValue"].ToString(), false);
				}
				// For two template codes, the node's own remark text is written into every element
				// whose id starts with sys_shuomingremark, ignoring case.
				if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSFJHAHS2025" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSJLHAHS2025")
				{
					string remark = base.TBContext.ProjectFileInfo.GetProjectInforEx(SubNodeName);
					if (!string.IsNullOrEmpty(remark))
					{
						foreach (HtmlElement element in webBrowser.Document.All)
						{
							if (element.Id != null && element.Id.StartsWith("sys_shuomingremark", StringComparison.OrdinalIgnoreCase))
							{
								TorveRex.Bizlogic.lorvenia.ComFunction.SetElementValue(remark, element, true);
							}
						}
					}
				}
				((Control)(object)controlHost).Visible = true;
			}
			catch (ObjectDisposedException ex)
			{
				isWebLoadError = true;
				Log.Error("控件已被释放", ex);
				HideOpaqueLayer();
				return;
			}
			catch (Exception ex2)
			{
				isWebLoadError = true;
				Log.Error("显示Html数据出错", ex2);
				MsgBox.ShowError(ex2.Message);
				HideOpaqueLayer();
				return;
			}
			if (webBrowser.IsDisposed || webBrowser.Document == null || webBrowser.Document.Body == null)
			{
				return;
			}
			// InitPage and clearOperBtn always run. The height and highlight scripts run only when
			// not printing.
			webBrowser.Document.InvokeScript("InitPage");
			if (!isOnPrint)
			{
				webBrowser.Document.InvokeScript("AddHeightList");
				webBrowser.Document.InvokeScript("highLight");
			}
			webBrowser.Document.InvokeScript("clearOperBtn");
			// The key handler is attached to the new document body after every completed load.
			webBrowser.Document.Body.KeyDown += base.Body_KeyDown;
			isLoadComplete = true;
			// The attachment PDF is created once per table: only when no PDF exists yet and
			// NetZiLiao has a depth-1 row for the table's code. Scan files are merged into a PDF,
			// using the ZhuTi variant when IsZhuTi is set. The blank document from the startup
			// folder is used when there are no scans or the merge yields nothing.
			if (base.TBContext.IsNeedAttachmentNode() && !string.IsNullOrEmpty(TableName))
			{
				string clbm = base.TBContext.HyZhiLiaoManage.GetCLBMByTableName(TableName);
				string catalog = (base.TBContext.IsDownloadAttachment2025() ? NodeFileCatalog : clbm);
				string pdfFile = base.TBContext.ProjectFileInfo.GetPDFFile(clbm, "0", true);
				int materialCount = base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where Depth='1' and CLBM=@CLBM", new { CLBM = clbm });
				if (string.IsNullOrEmpty(pdfFile) && materialCount > 0)
				{
					DataView scanFiles = base.TBContext.GetAllScanFileIDByTableName(TableName, tblwhere);
					if (scanFiles.Count > 0)
					{
						string scanPdf = ((!base.TBContext.IsZhuTi()) ? base.TBContext.GenScanFilePDF(scanFiles, !base.IsOnGen) : base.TBContext.GenScanFilePDF_ZhuTiKu(scanFiles, null));
						if (!string.IsNullOrEmpty(scanPdf))
						{
							base.TBContext.ProjectFileInfo.SavePDF(catalog, "0", scanPdf);
						}
						else
						{
							string fileName = Application.StartupPath + "\\lorvenia\\空白文档.pdf";
							base.TBContext.ProjectFileInfo.SavePDF(catalog, "0", fileName);
						}
					}
					else
					{
						string blankFileName = Application.StartupPath + "\\lorvenia\\空白文档.pdf";
						base.TBContext.ProjectFileInfo.SavePDF(catalog, "0", blankFileName);
					}
				}
			}
			// The overlay shown by treeView_AfterSelect is hidden only here, once a successful
			// load has finished.
			HideOpaqueLayer();
		}
	}
}
