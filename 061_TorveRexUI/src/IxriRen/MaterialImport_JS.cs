/*
 * Hosts one material node of a bid project. It shows the node's PDF and turns user files (PDF,
 * OFD, images, Word, Excel and similar) into a watermarked PDF that is saved together with the
 * source file. It can also edit the stored Word file in Word and reconvert it, export the stored
 * file or a template held as base64 in a project XML, and exchange files with a material-library
 * web dialog. OnPrepareOpen resets docPath and pdfPath and computes IsTechCheckNode before
 * ShowLoad runs. Each import path ends by updating TBFiles.FileLx and showing the result in
 * fileShowCtl1. For some nodes, a checkbox replaces the document with a fixed PDF and stores that
 * choice in ProjectInforEx.
 */
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Service;
using TorveRex.UI.WordShow;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.IxriRen
{
	[TBUI("25", true)]
	[TBUI("8", true)]
	public class MaterialImport_JS : TorveRex.BaseForm
	{
		/// <summary>
		/// Every open and save dialog in this form goes through this object's OpenFileDialogMock or
		/// SaveFileDialogMock. The parameterless constructor keeps the default BaseForm, while the
		/// other constructor replaces it with the caller's implementation.
		/// </summary>
		protected ICommonable _common = new TorveRex.BaseForm();

		protected DSkin.Controls.DSkinCheckBox ckbUploadFile;

		/// <summary>
		/// Set in OnPrepareOpen. When true, the import dialog offers only .doc and .docx, and each
		/// successful conversion also stores the source document through SaveTechDoc.
		/// </summary>
		protected bool IsTechCheckNode;

		/// <summary>
		/// Source document behind the latest conversion. InitDoc2Pdf sets it to the stored node
		/// file, DoImportFile to a GUID-named temp copy, and btnEdit_Click to the renamed stored
		/// file.
		/// </summary>
		protected string docPath = "";

		/// <summary>
		/// PDF currently tied to the node. After each conversion it is reassigned to the path that
		/// MergeWithWater returns, so later steps always use the watermarked file.
		/// </summary>
		protected string pdfPath = "";

		/// <summary>
		/// Fixed progress value that c_logOutput reports. It is set to 50 before an import
		/// conversion and to 30 before an edit conversion.
		/// </summary>
		protected int convertPos;

		protected DSkin.Controls.DSkinLabel lblTip;

		protected FlowLayoutPanel fpanTip;

		protected DSkin.Controls.DSkinFlowLayoutPanel flowPanelTop;

		protected DSkin.Controls.DSkinFlowLayoutPanel fpTopLeft;

		protected PictureBox picTip;

		protected Label lblTips;

		/// <summary>
		/// Material-library dialog opened by btnFromService_Click. Web_doGetSCK closes it by
		/// setting its DialogResult.
		/// </summary>
		private WebBrowserForm webGetSCK;

		/// <summary>
		/// Written by Web_doGetSCK while the library dialog is open, then read by
		/// btnFromService_Click after the dialog closes.
		/// </summary>
		private string sckFileName;

		private IContainer components;

		protected OpenFileDialogEx openFileDialog1;

		protected ImgButton btnExp;

		protected SaveFileDialog saveFileDialog1;

		protected ImgButton btnEdit;

		protected ImgButton btnStartImportFile;

		protected SaveFileDialog saveFileDialog2;

		protected ImgButton btnImportFile;

		protected FileShowCtl fileShowCtl1;

		protected ImgButton btnFromService;

		protected ImgButton btnToService;

		/// <summary>
		/// Both constructors must run InitializeComponent before anything else touches the
		/// controls.
		/// </summary>
		public MaterialImport_JS(ICommonable common)
		{
			InitializeComponent();
			_common = common;
		}

		public MaterialImport_JS()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the loading overlay that ShowLoad later hides on its normal paths. It clears both
		/// paths so that nothing from a previous node carries over.
		/// </summary>
		public override bool OnPrepareOpen()
		{
			base.ShowOpaqueLayer(mainPanel, 125, usePic: true);
			docPath = "";
			pdfPath = "";
			// This flag has to be computed before ShowLoad, DoImportFile or btnEdit_Click run,
			// because they use it to pick file filters and to decide whether to save the tech
			// document.
			IsTechCheckNode = base.TBContext.ProjectFileInfo.IsCheckTechFileNode(base.OpenNodeName, base.FileCatalog);
			return true;
		}

		public override void ShowLoad()
		{
			// In generation mode the form does no UI setup at all.
			if (base.IsOnGen)
			{
				return;
			}
			// The "not involved" checkbox row appears only for the matching area when the node
			// name contains the given substring. A stored value of "1" means the user ticked it,
			// so import and edit stay disabled.
			if (TorveRex.Bizlogic.lorvenia.ComFunction.IsCaldeMexArea(base.TBContext.DQInfo) && base.OpenNodeName.Contains("如有"))
			{
				flowPanelTop.Visible = true;
                string a = base.TBContext.ProjectFileInfo.ExecuteToString("Select KeyValue From ProjectInforEx Where KeyName = '本单位不涉及此材料' and  ExternVal=@ExternVal", new
                {
                    ExternVal = base.FileCatalog
                });
				if ("1".Equals(a))
				{
					ckbUploadFile.Checked = true;
					btnImportFile.Enabled = false;
					btnEdit.Enabled = false;
				}
				else
				{
					ckbUploadFile.Checked = false;
					btnImportFile.Enabled = true;
					btnEdit.Enabled = true;
				}
			}
			else
			{
				// Without the checkbox row, every control moves up by the row's 50 px height. For
				// example, fileShowCtl1 moves from y=98 (designer) to y=48 and grows by 50 px,
				// fpanTip moves from y=61 to y=11, and fpTopLeft moves from y=50 to y=0.
				flowPanelTop.Visible = false;
				fileShowCtl1.Location = new Point(0, 48);
				fileShowCtl1.Size = new Size(fileShowCtl1.Size.Width, fileShowCtl1.Size.Height + 50);
				fpanTip.Location = new Point(740, 11);
				fpTopLeft.Location = new Point(0, 0);
			}
			ShowSizeLimitTip();
			// A non-empty tender company other than "belrevio" reads the template from the local
			// ZBFiles folder instead of the project's PbzbPath.
			if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司")) && base.TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司") != "belrevio")
			{
				// Both branches set the edit button's visibility and may hide the template-export
				// button. Only SetButtonView can show the material-library buttons.
				SetButtonView_GLT();
			}
			else
			{
				SetButtonView();
			}
			// For this one project name, export, edit and template export are all hidden, which
			// leaves import as the only way to change the node.
			if (global::TorveRex.Bizlogic.@global.BasicDB.Instance.ProjectName == "蔓延工具（淮安版）")
			{
				btnExp.Visible = false;
				btnEdit.Visible = false;
				btnStartImportFile.Visible = false;
			}
			// A non-empty result is a conversion error message. The form then ends the progress
			// display and stops without showing any file.
			if (!string.IsNullOrEmpty(InitDoc2Pdf(ShowLoad: true)))
			{
				base.TBContext.FireProcessEnd();
				base.HideOpaqueLayer();
				return;
			}
			// When the node is already complete, the import button is relabelled to the re-import
			// text. The PDF is shown with the stored file type.
			if (System.IO.File.Exists(pdfPath))
			{
				if (base.TBContext.ProjectFileInfo.IsNodeComplete(base.OpenNodeName, base.FileCatalog, 0))
				{
					btnImportFile.Text = "重新导入";
				}
				string fileLX = base.TBContext.ProjectFileInfo.GetFileLX(base.OpenNodeName, base.FileCatalog, 0);
				fileShowCtl1.ShowFile(pdfPath, true, fileLX);
			}
			// For the two listed areas and this one node, a red notice label is placed to the
			// right of the template button. Looking up the name "lbl1" keeps repeated ShowLoad
			// calls from adding a second copy.
			if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQLianYunGang" || base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQLianYunGang7")
			{
				if (base.OpenNodeName.Equals("保函支付凭证"))
				{
					Label label = new Label();
					label.Name = "lbl1";
					label.AutoSize = true;
					label.Width = mainPanel.Width - btnStartImportFile.Width - 5;
					label.Text = "使用大地保险开具的电子保函，必须上传相关的支付凭证扫描件，" + Environment.NewLine + "证明是由企业基本户实现支付的。其他情况可不上传。";
					label.ForeColor = Color.Red;
					label.Font = new Font("微软雅黑", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
					label.Location = new Point(btnStartImportFile.Location.X + btnStartImportFile.Width + 5, btnStartImportFile.Location.Y - 8);
					if (mainPanel.Controls.Find("lbl1", searchAllChildren: false).Length == 0)
					{
						mainPanel.Controls.Add(label);
					}
				}
			}
			base.HideOpaqueLayer();
			base.TBContext.FireProcessEnd();
		}

		/// <summary>
		/// Overrides the size limit (in MB) only for specific template-code and node-name pairs.
		/// For example, the first template code with the matching node gives 200. Any other
		/// combination leaves the caller's value unchanged.
		/// </summary>
		protected void GetCoustomSize(ref int FileSize)
		{
			if ("JSBZGCZBHSHA001java" == base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode && "方案设计文件" == base.OpenNodeName)
			{
				FileSize = 200;
			}
			else if ("YZQITAX" == base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode || "YZWBGCQITAX" == base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
			{
				if ("设计技术标（一体化项目多种评委类型需勾选）" == base.OpenNodeName)
				{
					FileSize = 220;
				}
			}
		}

		/// <summary>
		/// Builds the node's PDF from its stored source document when no PDF exists yet. It returns
		/// "" when nothing needs doing, when a warning page is shown instead, or when conversion
		/// succeeds. Otherwise it returns the converter's error text, which ShowLoad and
		/// ConvertToPDF treat as failure.
		/// </summary>
		protected virtual string InitDoc2Pdf(bool ShowLoad = false)
		{
			// pdfPath is set before any early return, so ConvertToPDF can test it even when
			// display type "66" skips conversion.
			pdfPath = base.TBContext.ProjectFileInfo.GetPDFFile(base.OpenNodeName, base.FileCatalog);
			if (base.DisplayType == "66")
			{
				btnStartImportFile.Visible = false;
				btnEdit.Visible = false;
				btnExp.Visible = false;
				return "";
			}
			if (File.Exists(pdfPath))
			{
				return "";
			}
			// Editing is disabled, or this is the ShowLoad call and ConvertOriginalFile is off. In
			// either case no conversion runs and a warning page takes the viewer's place.
			if (!SystemInfo.IsAllowEdit() || (ShowLoad && !base.TBContext.BasicDB.ConvertOriginalFile))
			{
				InitWarningPage(mainPanel, fileShowCtl1.Location, fileShowCtl1.Size, "WordTemplateQTips");
				return "";
			}
			if (!base.IsOnGen)
			{
				base.ShowOpaqueLayer(mainPanel, 125, usePic: true);
				base.TBContext.FireInitProcessBar("正在转换PDF", 0, 100, ProcessEventArgs.SowType.DoNothing, isAsyn: false, "");
			}
			docPath = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "0");
			// When the node has no source file yet, the embedded EmptyDoc resource is saved as
			// that file, so the conversion produces a blank PDF.
			if (!System.IO.File.Exists(docPath))
			{
				base.TBContext.ProjectFileInfo.SaveFileBinary(base.OpenNodeName, base.FileCatalog, global::TorveRex.Bizlogic.Properties.Resources.EmptyDoc, "");
				docPath = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "0");
			}
			// The converter works on a copy named docPath plus the GetDocprefx suffix, not on the
			// stored file. That copy is also what SaveTechDoc later stores.
			string text = docPath + ComFunction.GetDocprefx(docPath);
			base.TBContext.FileOpi.Copy(docPath, text, false);
			pdfPath = docPath + ".pdf";
			base.TBContext.FireDoProcess("", 30m, "");
			string text2 = new ZtbFileExternalProxy().ConvertFile2PDF(text, pdfPath, isKongbai: true, !base.IsOnGen);
			if (!string.IsNullOrEmpty(text2))
			{
				base.TBContext.FireProcessEnd();
				return text2;
			}
			base.TBContext.FireDoProcess("", 80m, "");
			// MergeWithWater returns the path of the watermarked PDF, and that path, not the raw
			// conversion output, is the one saved.
			pdfPath = base.TBContext.ProjectFileInfo.MergeWithWater(pdfPath, base.TBContext.ProjectFileInfo.CurrentProject.WaterPath, base.TBContext);
			base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, pdfPath);
			if (IsTechCheckNode)
			{
				base.TBContext.ProjectFileInfo.SaveTechDoc(text, base.TBContext.TemplateTechDocPath + base.OpenNodeName);
			}
            // This path always writes FileLx 1. The import and edit paths instead look the value
            // up from the file tag.
            base.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=1 where RealName=@RealName and FileCatalog=@FileCatalog", new
            {
                RealName = base.OpenNodeName,
                FileCatalog = base.FileCatalog
            });
			base.TBContext.FireDoProcess("", 100m, "");
			return "";
		}

		/// <summary>
		/// Ignores per and reports the fixed convertPos. DoEvents lets the UI repaint while a long
		/// conversion calls back into this method.
		/// </summary>
		protected void c_logOutput(string log, int per)
		{
			base.TBContext.FireDoProcess(log, convertPos);
			Application.DoEvents();
		}

		/// <summary>
		/// Exports the stored source file. The filter is .doc unless the stored file type maps to a
		/// tag and the node is complete, in which case that tag is used. The suggested name is
		/// project name plus node name, passed through ReplaceFileName. An empty FileName after the
		/// mock dialog means the user cancelled.
		/// </summary>
		protected virtual void btnExp_Click(object sender, EventArgs e)
		{
			
			string fileByFileCatalog = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "0");
			if (System.IO.File.Exists(fileByFileCatalog))
			{
				string fileLX = base.TBContext.ProjectFileInfo.GetFileLX(base.OpenNodeName, base.FileCatalog, 0);
				string fileTagByFileLx = base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX);
				if (string.IsNullOrEmpty(fileTagByFileLx) || !base.TBContext.ProjectFileInfo.IsNodeComplete(base.OpenNodeName, base.FileCatalog, 0))
				{
					saveFileDialog1.Filter = "支持文件类型(*.doc)|*.doc";
				}
				else
				{
					saveFileDialog1.Filter = "支持文件类型(*." + fileTagByFileLx + ")|*." + fileTagByFileLx;
				}
				saveFileDialog1.FileName = ComFunction.ReplaceFileName(base.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + base.OpenNodeName);
				saveFileDialog1 = _common.SaveFileDialogMock(saveFileDialog1);
				if (saveFileDialog1.FileName != "")
				{
					base.TBContext.FireInitProcessBar("正在导出，请稍等......", 0, 100, ProcessEventArgs.SowType.ProcessSuccessStep, isAsyn: false, "提取文档;文档处理;文档转换;本地保存");
					base.TBContext.FireDoProcess(GetType().Name + "|提取文档;文档处理;文档转换;本地保存", 100m);
					if (System.IO.File.Exists(saveFileDialog1.FileName))
					{
						if (MsgBox.ShowQuestionYesNo("文件已经存在，是否覆盖？"))
						{
							base.TBContext.FileOpi.Copy(fileByFileCatalog, saveFileDialog1.FileName, true);
						}
					}
					else
					{
						base.TBContext.FileOpi.Copy(fileByFileCatalog, saveFileDialog1.FileName, true);
					}
					MsgBox.ShowOK("导出成功!");
				}
			}
			else
			{
				MsgBox.ShowInformation("招标文件中未提供原始文档");
			}
		}

		/// <summary>
		/// Raised by ActivateSetProcessEvent after a successful DoImportFile, with null event args.
		/// </summary>
		public event EventHandler SetProcess;

		/// <summary>
		/// The filter is set up to three times and the last match wins: PDF and images by default,
		/// OFD added when EnableOFD is on, and Word only for tech-check nodes.
		/// </summary>
		protected virtual void btnImportFile_Click(object sender, EventArgs e)
		{
			OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
			openFileDialogEx.Title = "打开";
			openFileDialogEx.Filter = SystemInfo.GetFilter("*.pdf;*.jpg;*.bmp;*.png");
			if (base.TBContext.BasicDB.EnableOFD)
			{
				openFileDialogEx.Filter = SystemInfo.GetFilter("*.pdf;*.jpg;*.bmp;*.png;*.ofd");
			}
			if (IsTechCheckNode)
			{
				openFileDialogEx.Filter = "支持文件类型(*.doc,*.docx)|*.doc;*.docx";
			}
			openFileDialogEx = _common.OpenFileDialogMock(openFileDialogEx, null);
			if (!(openFileDialogEx.FileName == ""))
			{
				DoImportFile(openFileDialogEx.FileName);
			}
		}

		/// <summary>
		/// Full import pipeline. It checks attributes and size, then converts or copies the file to
		/// a fixed temp PDF, optionally converts it to OFD, and runs the CheckExtend hook. It then
		/// watermarks the result, saves both source and PDF, updates FileLx and shows the file.
		/// Every early exit ends the progress display and hides the overlay.
		/// </summary>
		public virtual void DoImportFile(string filePath)
		{
			if (ComFunction.CheckFileAttributes(filePath))
			{
				new MsgTips("W007").ShowDialog();
				return;
			}
			// Text after the last dot, lowercased. For example, "plan.v2.DOCX" gives "docx". A
			// name with no dot gives the whole name lowercased, which then falls through to the
			// unsupported-format branch.
			string text = filePath.Substring(filePath.LastIndexOf(".") + 1).ToLower();
			// The limit is in MB and is compared against bytes. For example, 20 becomes
			// 20*1024*1024 = 20,971,520 bytes.
			int fileSizeLimit = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, text);
			GetCoustomSize(ref fileSizeLimit);
			long length = new FileInfo(filePath).Length;
			// An oversized Word file is compressed first when EnableCompressWordImage is on. Its
			// length is then measured again, and it is rejected below only if it is still too
			// large.
			if (base.TBContext.BasicDB.EnableCompressWordImage && (text == "doc" || text == "docx") && length > fileSizeLimit * 1024 * 1024)
			{
				filePath = base.TBContext.ProjectFileInfo.CompressWord(filePath, fileSizeLimit);
				length = new FileInfo(filePath).Length;
			}
			if (length > fileSizeLimit * 1024 * 1024)
			{
				new MsgTips("W002", new Dictionary<string, string>
				{
					{
						"FileSize",
						fileSizeLimit.ToString()
					}
				}).ShowDialog();
				return;
			}
			HideWarningPage();
			base.ShowOpaqueLayer(mainPanel, 125, usePic: true);
			base.TBContext.FireInitProcessBar("准备转PDF", 0, 100, ProcessEventArgs.SowType.DoNothing, isAsyn: false, "");
			base.TBContext.FireInitProcessBar("正在导入，请稍等......", 0, 100, ProcessEventArgs.SowType.ProcessSuccessStep, isAsyn: false, "读取文档;文档检测;文档转换;加载文件");
			base.TBContext.FireDoProcess(GetType().Name + "|读取文档;文档检测;文档转换", 40m);
			// Output always goes to TemplateTmpPath + node name + ".pdf". Any earlier file there
			// is deleted first, so a failed conversion cannot leave a stale PDF to be saved.
			pdfPath = base.TBContext.TemplateTmpPath + base.OpenNodeName + ".pdf";
			TorveRex.Bizlogic.Common.FileOpi.Delete(pdfPath);
			if (text == "doc" || text == "docx" || text == "bmp" || text == "png" || text == "jpg" || text == "xls" || text == "xlsx" || text == "wps" || text == "et")
			{
				base.TBContext.FireDoProcess("转PDF中，请耐心等待", 50m);
				convertPos = 50;
				// Converting a GUID-named temp copy leaves the user's file untouched and avoids
				// name clashes with earlier imports.
				docPath = base.TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + "." + text;
				base.TBContext.FileOpi.Copy(filePath, docPath, true);
				string text2 = new ZtbFileExternalProxy().ConvertFile2PDF(docPath, pdfPath, isKongbai: true, !base.TBContext.BasicDB.ExistsWeakenedFunctionType("7"));
				if (!string.IsNullOrEmpty(text2))
				{
					base.TBContext.FireProcessEnd();
					base.HideOpaqueLayer();
					// This one refusal message from the converter shows the warning page instead
					// of leaving the viewer as it was.
					if (text2 == "用户不同意Aspose转换！")
					{
						ShowWarningPage(mainPanel);
					}
					return;
				}
			}
			else if (text == "pdf")
			{
                // The password check can throw on a damaged PDF. The catch logs the error, shows
                // the file name and aborts the import.
                try
                {
                    if (ComFunction.CheckPDFHasPassword(filePath))
                    {
                        MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                        base.TBContext.FireProcessEnd();
                        base.HideOpaqueLayer();
                        return;
                    }
                    if (ComFunction.CheckFileAttributes(filePath))
                    {
                        MsgBox.ShowInformation("该PDF设置了只读属性，可能会影响文件签章。\r\n解决方法：请先右击文件【属性】，取消【只读】勾选后导入！");
                        base.TBContext.FireProcessEnd();
                        base.HideOpaqueLayer();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("导入的PDF文档存在问题：" + ex.Message);
                    MsgBox.ShowWarning("您导入的PDF文档可能已损坏，请确保PDF能正常打开后再导入！\r\n文件名：" + Path.GetFileName(filePath));
                    base.TBContext.FireProcessEnd();
                    base.HideOpaqueLayer();
                    return;
                }
                // A valid PDF is copied unchanged. The earlier delete means the non-overwriting
                // copy does not hit an existing target.
                base.TBContext.FileOpi.Copy(filePath, pdfPath, false);
			}
			else
			{
				if (!(text == "ofd"))
				{
					MsgBox.ShowWarning("导入文件格式不支持!");
					base.TBContext.FireProcessEnd();
					base.HideOpaqueLayer();
					return;
				}
				// An OFD file is copied to the .pdf-named path as it is. Any extension not handled
				// above is rejected with a warning.
				base.TBContext.FileOpi.Copy(filePath, pdfPath, false);
			}
			// With OFD enabled, the PDF is converted in place and the tag becomes "ofd", so the
			// FileLx written below records OFD.
			if (base.TBContext.BasicDB.EnableOFD)
			{
				fileShowCtl1.ConvertPDFToOFD(pdfPath, pdfPath);
				text = "ofd";
			}
			// Extension point for derived forms. This class always returns true, and a false
			// result aborts the import before anything is saved.
			if (!CheckExtend())
			{
				base.TBContext.FireProcessEnd();
				base.HideOpaqueLayer();
				return;
			}
			base.TBContext.FireDoProcess("保存PDF", 80m, "");
			pdfPath = base.TBContext.ProjectFileInfo.MergeWithWater(pdfPath, base.TBContext.ProjectFileInfo.CurrentProject.WaterPath, base.TBContext);
			// The stored source is the file the user picked (or its compressed copy). The stored
			// PDF is the watermarked output.
			base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, filePath, "0");
			base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, pdfPath);
			if (IsTechCheckNode)
			{
				base.TBContext.ProjectFileInfo.SaveTechDoc(docPath, base.TBContext.TemplateTechDocPath + base.OpenNodeName);
			}
			string fileLX = base.TBContext.ProjectFileInfo.GetFileLXByFileTag(text);
			base.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=@FileLx where RealName=@RealName and FileCatalog=@FileCatalog", new
			{
				FileLx = fileLX,
				RealName = base.OpenNodeName,
				FileCatalog = base.FileCatalog
			});
			btnImportFile.Text = "重新导入";
			fileShowCtl1.ShowFile(pdfPath, true, fileLX);
			base.TBContext.FireDoProcess(GetType().Name + "|加载文件", 100m, "");
			base.TBContext.FireDoProcess("导入成功", 100m);
			ActivateSetProcessEvent();
			base.TBContext.FireProcessEnd();
			base.HideOpaqueLayer();
		}

		/// <summary>
		/// Edits the stored Word source in Word, then reconverts it. The stored file is renamed to
		/// carry its extension, and a modal wait dialog blocks until Word exits. If the result
		/// exceeds the size limit, the user may save a copy and the node is left unchanged.
		/// Otherwise the PDF is rebuilt, watermarked and saved, and FileLx is updated.
		/// </summary>
		protected virtual void btnEdit_Click(object sender, EventArgs e)
		{
			
			string text = SystemInfo.AllowEditMsg();
			if (!string.IsNullOrEmpty(text))
			{
				MsgBox.ShowInformation(text);
				return;
			}
			try
			{
				// If the catalog overload throws, the isMergeBak overload is tried instead.
				docPath = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "0");
			}
			catch
			{
				docPath = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, isMergeBak: false);
			}
			if (string.IsNullOrEmpty(docPath))
			{
				MsgBox.ShowInformation("请先导入文档之后再编辑");
				return;
			}
			string fileLX = base.TBContext.ProjectFileInfo.GetFileLX(base.OpenNodeName, base.FileCatalog, 0);
			string fileTagByFileLx = base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX);
			// Without a known tag, or when the node is incomplete, the file is assumed to be .doc.
			if (string.IsNullOrEmpty(fileTagByFileLx) || !base.TBContext.ProjectFileInfo.IsNodeComplete(base.OpenNodeName, base.FileCatalog, 0))
			{
				fileTagByFileLx = "doc";
			}
			if (!(fileTagByFileLx == "doc") && !(fileTagByFileLx == "docx"))
			{
				MsgBox.ShowInformation("您导入的" + fileTagByFileLx + "文档暂不支持编辑功能，\r\n只有导入Word文档才支持编辑，请自行修改后再导入。");
				return;
			}
			// The rename target is the stored path plus the tag; for example, a stored file "X"
			// with tag "doc" becomes "X.doc". An existing target is deleted first, and if that
			// fails the error is rethrown with a message saying the file is in use.
			string text2 = docPath + "." + fileTagByFileLx;
			try
			{
				if (System.IO.File.Exists(text2))
				{
					System.IO.File.Delete(text2);
				}
			}
			catch (Exception innerException)
			{
				throw new Exception("文件被占用，请重启电脑后再进行制作!", innerException);
			}
			// The stored file itself is moved, so from here on docPath names the renamed file that
			// Word edits and that SaveFile stores again.
			System.IO.File.Move(docPath, text2);
			if (!ComFunction.IsWord(text2))
			{
				MsgBox.ShowInformation("您导入的" + fileTagByFileLx + "文档暂不支持编辑功能，\r\n只有导入Word文档才支持编辑，请自行修改后再导入。");
				return;
			}
			docPath = text2;
			base.ShowOpaqueLayer(mainPanel, 125, usePic: true);
			// Modal until Word closes, so the size check below sees the edited file.
			new WaitWordExit
			{
				WordPath = docPath
			}.ShowDialog();
			int fileSizeLimit = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, fileTagByFileLx);
			GetCoustomSize(ref fileSizeLimit);
			if (new FileInfo(docPath).Length > fileSizeLimit * 1024 * 1024)
			{
				// Answering Yes to the oversize prompt only offers a save dialog for a copy.
				// Either way the method returns without reconverting, so the old PDF stays in
				// place.
				if (new MsgTips("W003", new Dictionary<string, string>
				{
					{
						"FileSize",
						fileSizeLimit.ToString()
					}
				}).ShowDialog() == DialogResult.Yes)
				{
					SaveFileDialog saveFileDialog = new SaveFileDialog();
					saveFileDialog.FileName = base.OpenNodeName;
					saveFileDialog.Filter = "支持文件类型(*." + fileTagByFileLx + ")|*." + fileTagByFileLx;
					if (saveFileDialog.ShowDialog() == DialogResult.OK)
					{
						System.IO.File.Copy(docPath, saveFileDialog.FileName, overwrite: true);
					}
				}
				base.HideOpaqueLayer();
				return;
			}
			TorveRex.Bizlogic.Common.FileOpi.Delete(pdfPath);
			base.TBContext.FireInitProcessBar("正在转换PDF", 0, 100, ProcessEventArgs.SowType.DownloadSomething, isAsyn: false, "");
			base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, docPath, "0");
			base.TBContext.FireDoProcess("", 30m, "");
			convertPos = 30;
			// pdfPath is empty only if nothing set it earlier. In that case the PDF goes next to
			// the document as docPath + ".pdf".
			if (string.IsNullOrEmpty(pdfPath))
			{
				pdfPath = docPath + ".pdf";
			}
			if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(docPath, pdfPath, isKongbai: true)))
			{
				base.TBContext.FireProcessEnd();
				base.HideOpaqueLayer();
				return;
			}
			base.TBContext.FireDoProcess("", 80m, "");
			pdfPath = base.TBContext.ProjectFileInfo.MergeWithWater(pdfPath, base.TBContext.ProjectFileInfo.CurrentProject.WaterPath, base.TBContext);
			base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, pdfPath);
			if (IsTechCheckNode)
			{
				base.TBContext.ProjectFileInfo.SaveTechDoc(docPath, base.TBContext.TemplateTechDocPath + base.OpenNodeName);
			}
			string fileLXByFileTag = base.TBContext.ProjectFileInfo.GetFileLXByFileTag(fileTagByFileLx);
			base.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=@FileLx where RealName=@RealName and FileCatalog=@FileCatalog", new
			{
				FileLx = fileLXByFileTag,
				RealName = base.OpenNodeName,
				FileCatalog = base.FileCatalog
			});
			base.TBContext.FireDoProcess("", 100m, "");
			fileShowCtl1.ShowFile(pdfPath, true, "");
			HideWarningPage();
			base.HideOpaqueLayer();
			base.TBContext.FireProcessEnd();
		}

		/// <summary>
		/// Exports the template for this node. It selects the TBFileMx element whose FileCatalog
		/// attribute equals the node's catalog, decodes its FileBase64 attribute, and suggests the
		/// element's FileName attribute as the save name. An empty decoded template is still
		/// written, after a message telling the user to write the document themselves.
		/// </summary>
		protected virtual void btnStartImportFile_Click(object sender, EventArgs e)
		{
			
			string pbzbPath = base.TBContext.ProjectFileInfo.PbzbPath;
			if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司")) && base.TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司") != "belrevio")
			{
				pbzbPath = Application.StartupPath + "\\" + global::TorveRex.Bizlogic.@global.BasicDB.Instance.SoftWareArea + "\\ZBFiles\\" + base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "-" + base.TBContext.DQInfo + "-" + base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempName + ".xml";
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(pbzbPath);
			XmlNode xmlNode = xmlDocument.SelectSingleNode("//XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@FileCatalog='" + base.FileCatalog + "']");
			byte[] array = Convert.FromBase64String(xmlNode.Attributes["FileBase64"].Value);
			saveFileDialog2.Filter = "支持文件类型(*.doc)|*.doc";
			string text2 = (saveFileDialog2.FileName = xmlNode.Attributes["FileName"].Value.ToString());
			saveFileDialog2 = _common.SaveFileDialogMock(saveFileDialog2);
			if (saveFileDialog2.FileName == "")
			{
				return;
			}
			base.TBContext.FireInitProcessBar("正在导出，请稍等......", 0, 100, ProcessEventArgs.SowType.ProcessSuccessStep, isAsyn: false, "提取模板;模板处理;文档转换;本地保存");
			base.TBContext.FireDoProcess(GetType().Name + "|提取模板;模板处理;文档转换;本地保存", 100m);
			if (array.Length == 0)
			{
				MsgBox.ShowInformation("导出的模板里是空白：因代理未设置模板，需自行根据招标/答疑文件要求编辑文档后再导入!");
			}
			// File.WriteAllBytes replaces any existing file, so both branches write the same way.
			if (System.IO.File.Exists(saveFileDialog2.FileName))
			{
				System.IO.File.WriteAllBytes(saveFileDialog2.FileName, array);
			}
			else
			{
				System.IO.File.WriteAllBytes(saveFileDialog2.FileName, array);
			}
			MsgBox.ShowOK("已成功导出模板文档!");
		}

		/// <summary>
		/// The edit button follows IsAllowEdit. The template-export button is hidden when the
		/// embedded template decodes to zero bytes. The library buttons start hidden in the
		/// designer and are shown only when ShowSCKButtons is set.
		/// </summary>
		private void SetButtonView()
		{
			btnEdit.Visible = SystemInfo.IsAllowEdit();
			string pbzbPath = base.TBContext.ProjectFileInfo.PbzbPath;
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(pbzbPath);
			if (Convert.FromBase64String(xmlDocument.SelectSingleNode("//XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@FileCatalog='" + base.FileCatalog + "']").Attributes["FileBase64"].Value).Length == 0)
			{
				btnStartImportFile.Visible = false;
			}
			if (base.TBContext.BasicDB.ShowSCKButtons)
			{
				btnFromService.Visible = true;
				btnToService.Visible = true;
			}
		}

		/// <summary>
		/// Reads the local ZBFiles template and falls back to PbzbPath when that file does not
		/// exist. The template-export button is hidden when the catalog has no matching element or
		/// its template is empty. The library buttons are never shown on this path.
		/// </summary>
		private void SetButtonView_GLT()
		{
			btnEdit.Visible = SystemInfo.IsAllowEdit();
			string pbzbPath = Application.StartupPath + "\\" + global::TorveRex.Bizlogic.@global.BasicDB.Instance.SoftWareArea + "\\ZBFiles\\" + base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "-" + base.TBContext.DQInfo + "-" + base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempName + ".xml";
			if (!System.IO.File.Exists(pbzbPath))
			{
				pbzbPath = base.TBContext.ProjectFileInfo.PbzbPath;
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(pbzbPath);
			XmlNode xmlNode = xmlDocument.SelectSingleNode("//XiangMuInfo/BiaoShu/TBFileTender/TBFileMx[@FileCatalog='" + base.FileCatalog + "']");
			if (xmlNode == null)
			{
				btnStartImportFile.Visible = false;
			}
			else if (Convert.FromBase64String(xmlNode.Attributes["FileBase64"].Value).Length == 0)
			{
				btnStartImportFile.Visible = false;
			}
		}

		/// <summary>
		/// Builds the size tip from two limits: one for PDF and one for the "ext" key. Both pass
		/// through GetCoustomSize. For example, 20 and 10 give the two-part message. If both are
		/// 20, a single-limit message is shown instead, and that message says files over the limit
		/// are compressed when EnableCompressWordImage is on.
		/// </summary>
		public virtual void ShowSizeLimitTip()
		{
			int fileSizeLimit = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, "pdf");
			int fileSizeLimit2 = base.TBContext.BasicDB.GetFileSizeLimit(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, base.DisplayType, "ext");
			GetCoustomSize(ref fileSizeLimit);
			GetCoustomSize(ref fileSizeLimit2);
			string text = "PDF请导入不大于" + fileSizeLimit + "M的文件，其他文件请导入不大于" + fileSizeLimit2 + "M的文件";
			if (fileSizeLimit == fileSizeLimit2)
			{
				text = ((!base.TBContext.BasicDB.EnableCompressWordImage) ? ("请导入不大于" + fileSizeLimit + "M的文件") : ("导入文档时如大于" + fileSizeLimit + "M工具可自行压缩"));
			}
			// The label and the picture are created only on the first call and reused afterwards.
			// fpanTip flows right to left, so the label added first ends up at the right edge.
			if (lblTips == null)
			{
				lblTips = new Label();
				lblTips.Font = new Font("微软雅黑", 11f, FontStyle.Bold, GraphicsUnit.Point, 134);
				lblTips.ForeColor = Color.FromArgb(249, 143, 36);
				lblTips.Margin = new Padding(0, 4, 5, 0);
				lblTips.AutoSize = true;
				fpanTip.Controls.Add(lblTips);
			}
			if (picTip == null)
			{
				picTip = new PictureBox();
				
				picTip.Image = global::TorveRex.UI.IxriRen.Properties.Resources.MaterialTip;
				picTip.AutoSize = true;
				fpanTip.Controls.Add(picTip);
			}
			lblTips.Text = text;
			ToolTip toolTip = new ToolTip();
			toolTip.SetToolTip(lblTips, text);
		}

		/// <summary>
		/// The viewer closes its file before it is disposed.
		/// </summary>
		public override void ControlDispose()
		{
			fileShowCtl1.CloseFile();
			fileShowCtl1.Dispose();
		}

		/// <summary>
		/// Conversion entry point used outside ShowLoad. Because ShowLoad is false here,
		/// ConvertOriginalFile is not consulted. If no PDF exists afterwards, the exception says
		/// the file was not imported when editing is disallowed; otherwise it carries the
		/// converter's error text.
		/// </summary>
		public override void ConvertToPDF()
		{
			try
			{
				base.TBContext.FireDoProcess("", 10m, "");
				string text = InitDoc2Pdf();
				if (!TorveRex.Bizlogic.Common.FileOpi.Exists(pdfPath))
				{
					if (!SystemInfo.IsAllowEdit())
					{
						throw new Exception("【" + base.OpenNodeName + "】文件未导入，请返回" + base.OpenNodeName + "导入！");
					}
					throw new Exception(text);
				}
				base.ConvertToPDF();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Raises SetProcess only when something has subscribed.
		/// </summary>
		protected void ActivateSetProcessEvent()
		{
			if (this.SetProcess != null)
			{
				this.SetProcess(this, null);
			}
		}

		protected virtual bool CheckExtend()
		{
			return true;
		}

		/// <summary>
		/// Opens the material library. Unless AdvancedLoginType is "0", a user must be logged in:
		/// the login form is offered and the check is repeated. After the modal dialog closes, a
		/// file downloaded by Web_doGetSCK is passed to DoImportFile.
		/// </summary>
		private void btnFromService_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid) && !global::TorveRex.Bizlogic.@global.BasicDB.Instance.AdvancedLoginType.Equals("0"))
			{
				if (base.frmHomeBase != null)
				{
					base.frmHomeBase.ShowLogin();
				}
				if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
				{
					MsgBox.ShowInformation("请先登录用户！");
					return;
				}
			}
			string text = base.TBContext.BasicDB.GetSCKUrl;
			// Adds winformtype=jsobj with the right separator. For example, "p" becomes
			// "p?winformtype=jsobj" and "p?a=1" becomes "p?a=1&winformtype=jsobj". A URL that
			// already has winformtype= is left alone.
			if (!text.Contains("winformtype="))
			{
				text = ((!text.Contains("?")) ? (text + "?") : (text + "&"));
				text += "winformtype=jsobj";
			}
			text = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(text);
			base.frmHomeBase.ShowMaskLayer();
			// Cleared before the dialog opens, so closing it without picking a file does not
			// import an earlier download again.
			sckFileName = "";
			webGetSCK = new WebBrowserForm("cefdialog", text, "调用素材库");
			webGetSCK.TBContext = base.TBContext;
			webGetSCK.Size = new Size(1200, 720);
			webGetSCK.doGetSCK += Web_doGetSCK;
			webGetSCK.doDownLoadSCK += Web_doDownLoadSCK;
			webGetSCK.doWeiHuSCK += Web_doWeiHuSCK;
			webGetSCK.ShowDialog(base.frmHomeBase);
			base.frmHomeBase.HideMaskLayer();
			if (!string.IsNullOrEmpty(sckFileName) && System.IO.File.Exists(sckFileName))
			{
				DoImportFile(sckFileName);
			}
		}

		/// <summary>
		/// The sender carries the URL as a string. It is passed through GetBQUrl and then opened
		/// with CallWebBrowserRun.
		/// </summary>
		private void Web_doWeiHuSCK(object sender, EventArgs e)
		{
			string text = sender.ToString();
			text = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(text);
			ComFunction.CallWebBrowserRun(text, true);
		}

		private void Web_doDownLoadSCK(object sender, EventArgs e)
		{
			string downloadURL = sender.ToString();
			ComFunction.CallWebBrowserRun(downloadURL, true);
		}

		/// <summary>
		/// Downloads the chosen library file into a new GUID-named folder under FileTmpPath. The
		/// file name is the text after "fileName=" (9 characters) in disposition, URL-decoded, with
		/// Path.GetFileName removing any folder parts. For example, "attachment;fileName=a%20b.pdf"
		/// gives "a b.pdf". Setting DialogResult closes the dialog and hands control back to
		/// btnFromService_Click.
		/// </summary>
		private void Web_doGetSCK(object sender, EventArgs e)
		{
			string subUrl = sender.ToString();
			SCKInfo sCKInfo = new Service_SCK().GetSCKInfo(subUrl);
			if (sCKInfo == null)
			{
				MsgBox.ShowInformation("未获取到素材库信息!");
				return;
			}
			byte[] array = Convert.FromBase64String(sCKInfo.content);
			string text = base.TBContext.FileTmpPath + "\\" + Guid.NewGuid().ToString() + "\\";
			TorveRex.Bizlogic.Common.DirectoryOpi.Exists(text);
			string text2 = sCKInfo.disposition.Substring(sCKInfo.disposition.IndexOf("fileName=") + 9);
			sckFileName = text + Path.GetFileName(HttpUtility.UrlDecode(text2));
			if (System.IO.File.Exists(sckFileName))
			{
				System.IO.File.Delete(sckFileName);
			}
			FileStream fileStream = new FileStream(sckFileName, FileMode.CreateNew);
			BinaryWriter binaryWriter = new BinaryWriter(fileStream);
			binaryWriter.Write(array, 0, array.Length);
			binaryWriter.Close();
			fileStream.Close();
			binaryWriter.Dispose();
			fileStream.Dispose();
			webGetSCK.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Uploads the stored source file to the material library. The login rule is the same as in
		/// btnFromService_Click. The upload name is node name + "." + tag, with the same .doc
		/// fallback as editing. The returned attachment guid is added to ImportSCKUrl before
		/// winformtype. For example, base "u" gives "u?guid=G&amp;winformtype=jsobj".
		/// </summary>
		private void btnToService_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid) && !global::TorveRex.Bizlogic.@global.BasicDB.Instance.AdvancedLoginType.Equals("0"))
			{
				if (base.frmHomeBase != null)
				{
					base.frmHomeBase.ShowLogin();
				}
				if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
				{
					MsgBox.ShowInformation("请先登录用户！");
					return;
				}
			}
			
			string fileByFileCatalog = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "0");
			if (string.IsNullOrEmpty(fileByFileCatalog))
			{
				MsgBox.ShowInformation("请先导入文档之后再编辑");
				return;
			}
			string fileLX = base.TBContext.ProjectFileInfo.GetFileLX(base.OpenNodeName, base.FileCatalog, 0);
			string fileTagByFileLx = base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX);
			if (string.IsNullOrEmpty(fileTagByFileLx) || !base.TBContext.ProjectFileInfo.IsNodeComplete(base.OpenNodeName, base.FileCatalog, 0))
			{
				fileTagByFileLx = "doc";
			}
			ImportAttachInfo attachmentGuid = new Service_SCK().GetAttachmentGuid(AdvanceTBGlobalInfo.gUser.UserGuid, base.OpenNodeName + "." + fileTagByFileLx, fileByFileCatalog);
			if (attachmentGuid == null)
			{
				MsgBox.ShowInformation("导入素材库失败！");
				return;
			}
			string text = base.TBContext.BasicDB.ImportSCKUrl;
			text = ((!text.Contains("?")) ? (text + "?") : (text + "&"));
			text = text + "guid=" + attachmentGuid.attachguid;
			if (!text.Contains("winformtype="))
			{
				text = ((!text.Contains("?")) ? (text + "?") : (text + "&"));
				text += "winformtype=jsobj";
			}
			text = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(text);
			base.frmHomeBase.ShowMaskLayer();
			new WebBrowserForm("cefdialog", text, "导入素材库")
			{
				TBContext = base.TBContext,
				Size = new Size(1200, 720)
			}.ShowDialog(base.frmHomeBase);
			base.frmHomeBase.HideMaskLayer();
		}

		/// <summary>
		/// When ticked, this installs the area's "not involved" PDF, disables import and edit, and
		/// stores "1". When cleared, it installs the area's blank PDF, re-enables them, and stores
		/// "0". The ProjectInforEx row is updated if one exists for this catalog, otherwise
		/// inserted. The chosen PDF is saved as both source and PDF, with the PDF file type.
		/// </summary>
		private void ckbUploadFile_CheckedChanged(object sender, EventArgs e)
		{
			string text = Application.StartupPath + "\\" + base.TBContext.BasicDB.SoftWareArea + "\\本单位不涉及此材料.pdf";
			string arg = "0";
			if (ckbUploadFile.Checked)
			{
				btnImportFile.Enabled = false;
				btnEdit.Enabled = false;
				arg = "1";
			}
			else
			{
				btnImportFile.Enabled = true;
				btnEdit.Enabled = true;
				text = Application.StartupPath + "\\" + base.TBContext.BasicDB.SoftWareArea + "\\空白文档.pdf";
				arg = "0";
			}
			if (base.TBContext.ProjectFileInfo.ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = '本单位不涉及此材料' and  ExternVal=@ExternVal", new
			{
				ExternVal = base.FileCatalog
			}) > 0)
			{
				base.TBContext.ProjectFileInfo.ExecuteNonQuery("Update ProjectInforEx Set KeyValue = @KeyValue Where KeyName = '本单位不涉及此材料' and ExternVal=@ExternVal", new
				{
					KeyValue = arg,
					ExternVal = base.FileCatalog
				});
			}
			else
			{
				base.TBContext.ProjectFileInfo.ExecuteNonQuery("Insert Into ProjectInforEx (KeyName,KeyValue,ExternVal) Values ('本单位不涉及此材料',@KeyValue,@ExternVal)", new
				{
					KeyValue = arg,
					ExternVal = base.FileCatalog
				});
			}
			pdfPath = base.TBContext.TemplateTmpPath + base.OpenNodeName + ".pdf";
			TorveRex.Bizlogic.Common.FileOpi.Delete(pdfPath);
			// The chosen PDF is copied to the fixed temp path first, so the shared area file is
			// never the one that gets saved or watermarked.
			base.TBContext.FileOpi.Copy(text, pdfPath, false);
			base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, pdfPath, "0");
			base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, pdfPath);
			string fileLXByFileTag = base.TBContext.ProjectFileInfo.GetFileLXByFileTag("pdf");
			base.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=@FileLx where RealName=@RealName and FileCatalog=@FileCatalog", new
			{
				FileLx = fileLXByFileTag,
				RealName = base.OpenNodeName,
				FileCatalog = base.FileCatalog
			});
			fileShowCtl1.ShowFile(pdfPath, true, "");
			base.TBContext.FireDoProcess("导入成功", 100m);
			base.TBContext.FireProcessEnd();
			base.HideOpaqueLayer();
			RefreshPage();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer layout assumes the checkbox row is visible: flowPanelTop covers y 0–50, the
		/// button strip starts at y=50 and the viewer at y=98. ShowLoad shifts these up when the
		/// row is hidden.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TorveRex.UI.IxriRen.MaterialImport_JS));
			this.fileShowCtl1 = new TorveRex.Bizlogic.Component.FileShowCtl();
			this.openFileDialog1 = new TalreNex.Controls.OpenFileDialogEx();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.btnEdit = new TalreNex.Controls.ImgButton();
			this.btnExp = new TalreNex.Controls.ImgButton();
			this.btnImportFile = new TalreNex.Controls.ImgButton();
			this.btnStartImportFile = new TalreNex.Controls.ImgButton();
			this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
			this.fpanTip = new System.Windows.Forms.FlowLayoutPanel();
			this.fpTopLeft = new DSkin.Controls.DSkinFlowLayoutPanel();
			this.btnFromService = new TalreNex.Controls.ImgButton();
			this.btnToService = new TalreNex.Controls.ImgButton();
			this.lblTip = new DSkin.Controls.DSkinLabel();
			this.ckbUploadFile = new DSkin.Controls.DSkinCheckBox();
			this.flowPanelTop = new DSkin.Controls.DSkinFlowLayoutPanel();
			this.mainPanel.SuspendLayout();
			this.fpTopLeft.SuspendLayout();
			this.flowPanelTop.SuspendLayout();
			base.SuspendLayout();
			this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.panTop.Size = new System.Drawing.Size(926, 48);
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.flowPanelTop);
			this.mainPanel.Controls.Add(this.fpTopLeft);
			this.mainPanel.Controls.Add(this.fpanTip);
			this.mainPanel.Controls.Add(this.fileShowCtl1);
			this.mainPanel.Size = new System.Drawing.Size(926, 463);
			this.maxBox.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject("maxBox.BackgroundImage");
			this.fileShowCtl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.fileShowCtl1.BZTCode = null;
			this.fileShowCtl1.ControlEnabled = true;
			this.fileShowCtl1.Location = new System.Drawing.Point(0, 98);
			this.fileShowCtl1.Margin = new System.Windows.Forms.Padding(4);
			this.fileShowCtl1.Name = "fileShowCtl1";
			this.fileShowCtl1.PDFViewMode = 6;
			this.fileShowCtl1.Size = new System.Drawing.Size(926, 365);
			this.fileShowCtl1.TabIndex = 1;
			this.openFileDialog1.FileName = "openFileDialog1";
			this.btnEdit.BaseColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnEdit.ButtonBorderWidth = 1;
			this.btnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnEdit.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnEdit.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.btnEdit.HoverColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnEdit.HoverImage = null;
			this.btnEdit.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picEdit;
			this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEdit.ImageOffset = new System.Drawing.Point(15, 0);
			this.btnEdit.Location = new System.Drawing.Point(242, 8);
			this.btnEdit.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.NormalImage = null;
			this.btnEdit.PressColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnEdit.PressedImage = null;
			this.btnEdit.Radius = 4;
			this.btnEdit.ShowButtonBorder = false;
			this.btnEdit.Size = new System.Drawing.Size(109, 32);
			this.btnEdit.TabIndex = 3;
			this.btnEdit.Text = "编辑文档";
			this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnEdit.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
			this.btnEdit.TextPadding = 0;
			this.btnEdit.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnEdit.Click += new System.EventHandler(btnEdit_Click);
			this.btnExp.BaseColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnExp.ButtonBorderWidth = 1;
			this.btnExp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnExp.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnExp.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.btnExp.HoverColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnExp.HoverImage = null;
			this.btnExp.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picExport;
			this.btnExp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExp.ImageOffset = new System.Drawing.Point(15, 0);
			this.btnExp.Location = new System.Drawing.Point(125, 8);
			this.btnExp.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.btnExp.Name = "btnExp";
			this.btnExp.NormalImage = null;
			this.btnExp.PressColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnExp.PressedImage = null;
			this.btnExp.Radius = 4;
			this.btnExp.ShowButtonBorder = false;
			this.btnExp.Size = new System.Drawing.Size(109, 32);
			this.btnExp.TabIndex = 2;
			this.btnExp.Text = "导出文档";
			this.btnExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnExp.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
			this.btnExp.TextPadding = 0;
			this.btnExp.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnExp.Click += new System.EventHandler(btnExp_Click);
			this.btnImportFile.BaseColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnImportFile.ButtonBorderWidth = 1;
			this.btnImportFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImportFile.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnImportFile.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnImportFile.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.btnImportFile.HoverColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnImportFile.HoverImage = null;
			this.btnImportFile.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picImport;
			this.btnImportFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImportFile.ImageOffset = new System.Drawing.Point(15, 0);
			this.btnImportFile.Location = new System.Drawing.Point(8, 8);
			this.btnImportFile.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.btnImportFile.Name = "btnImportFile";
			this.btnImportFile.NormalImage = null;
			this.btnImportFile.PressColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnImportFile.PressedImage = null;
			this.btnImportFile.Radius = 4;
			this.btnImportFile.ShowButtonBorder = false;
			this.btnImportFile.Size = new System.Drawing.Size(109, 32);
			this.btnImportFile.TabIndex = 0;
			this.btnImportFile.Text = "导入文档";
			this.btnImportFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnImportFile.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
			this.btnImportFile.TextPadding = 0;
			this.btnImportFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnImportFile.Click += new System.EventHandler(btnImportFile_Click);
			this.btnStartImportFile.BaseColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnStartImportFile.ButtonBorderWidth = 1;
			this.btnStartImportFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnStartImportFile.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnStartImportFile.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnStartImportFile.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.btnStartImportFile.HoverColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnStartImportFile.HoverImage = null;
			this.btnStartImportFile.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picOrgExport;
			this.btnStartImportFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnStartImportFile.ImageOffset = new System.Drawing.Point(15, 0);
			this.btnStartImportFile.Location = new System.Drawing.Point(359, 8);
			this.btnStartImportFile.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.btnStartImportFile.Name = "btnStartImportFile";
			this.btnStartImportFile.NormalImage = null;
			this.btnStartImportFile.PressColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnStartImportFile.PressedImage = null;
			this.btnStartImportFile.Radius = 4;
			this.btnStartImportFile.ShowButtonBorder = false;
			this.btnStartImportFile.Size = new System.Drawing.Size(109, 32);
			this.btnStartImportFile.TabIndex = 4;
			this.btnStartImportFile.Text = "导出模板";
			this.btnStartImportFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnStartImportFile.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
			this.btnStartImportFile.TextPadding = 0;
			this.btnStartImportFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnStartImportFile.Click += new System.EventHandler(btnStartImportFile_Click);
			this.fpanTip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.fpanTip.Location = new System.Drawing.Point(740, 61);
			this.fpanTip.Name = "fpanTip";
			this.fpanTip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.fpanTip.Size = new System.Drawing.Size(180, 25);
			this.fpanTip.TabIndex = 6;
			this.fpTopLeft.BackColor = System.Drawing.Color.Transparent;
			this.fpTopLeft.BitmapCache = false;
			this.fpTopLeft.Controls.Add(this.btnImportFile);
			this.fpTopLeft.Controls.Add(this.btnExp);
			this.fpTopLeft.Controls.Add(this.btnEdit);
			this.fpTopLeft.Controls.Add(this.btnStartImportFile);
			this.fpTopLeft.Controls.Add(this.btnFromService);
			this.fpTopLeft.Controls.Add(this.btnToService);
			this.fpTopLeft.Location = new System.Drawing.Point(0, 50);
			this.fpTopLeft.Margin = new System.Windows.Forms.Padding(0);
			this.fpTopLeft.Name = "fpTopLeft";
			this.fpTopLeft.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject("fpTopLeft.RightBottom");
			this.fpTopLeft.Size = new System.Drawing.Size(736, 48);
			this.fpTopLeft.TabIndex = 7;
			this.btnFromService.BaseColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnFromService.ButtonBorderWidth = 1;
			this.btnFromService.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnFromService.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnFromService.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnFromService.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.btnFromService.HoverColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnFromService.HoverImage = null;
			this.btnFromService.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picOrgExport;
			this.btnFromService.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnFromService.ImageOffset = new System.Drawing.Point(15, 0);
			this.btnFromService.Location = new System.Drawing.Point(476, 8);
			this.btnFromService.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.btnFromService.Name = "btnFromService";
			this.btnFromService.NormalImage = null;
			this.btnFromService.PressColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnFromService.PressedImage = null;
			this.btnFromService.Radius = 4;
			this.btnFromService.ShowButtonBorder = false;
			this.btnFromService.Size = new System.Drawing.Size(123, 32);
			this.btnFromService.TabIndex = 5;
			this.btnFromService.Text = "调用素材库";
			this.btnFromService.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnFromService.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
			this.btnFromService.TextPadding = 0;
			this.btnFromService.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnFromService.Visible = false;
			this.btnFromService.Click += new System.EventHandler(btnFromService_Click);
			this.btnToService.BaseColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnToService.ButtonBorderWidth = 1;
			this.btnToService.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnToService.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnToService.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnToService.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.btnToService.HoverColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnToService.HoverImage = null;
			this.btnToService.Image = global::TorveRex.UI.IxriRen.Properties.Resources.picOrgExport;
			this.btnToService.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnToService.ImageOffset = new System.Drawing.Point(15, 0);
			this.btnToService.Location = new System.Drawing.Point(607, 8);
			this.btnToService.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.btnToService.Name = "btnToService";
			this.btnToService.NormalImage = null;
			this.btnToService.PressColor = System.Drawing.Color.FromArgb(243, 247, 255);
			this.btnToService.PressedImage = null;
			this.btnToService.Radius = 4;
			this.btnToService.ShowButtonBorder = false;
			this.btnToService.Size = new System.Drawing.Size(123, 32);
			this.btnToService.TabIndex = 6;
			this.btnToService.Text = "导入素材库";
			this.btnToService.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnToService.TextInnerPadding = new System.Windows.Forms.Padding(33, 6, 13, 5);
			this.btnToService.TextPadding = 0;
			this.btnToService.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnToService.Visible = false;
			this.btnToService.Click += new System.EventHandler(btnToService_Click);
			this.lblTip.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblTip.ForeColor = System.Drawing.Color.Red;
			this.lblTip.Location = new System.Drawing.Point(204, 15);
			this.lblTip.Margin = new System.Windows.Forms.Padding(10, 15, 0, 3);
			this.lblTip.Name = "lblTip";
			this.lblTip.Size = new System.Drawing.Size(221, 21);
			this.lblTip.TabIndex = 15;
			this.lblTip.Text = "友情提示：取消勾选即可导入文档";
			this.ckbUploadFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ckbUploadFile.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ckbUploadFile.Checked = false;
			this.ckbUploadFile.CheckFlagColor = System.Drawing.Color.FromArgb(0, 122, 204);
			this.ckbUploadFile.CheckFlagColorDisabled = System.Drawing.Color.Gray;
			this.ckbUploadFile.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
			this.ckbUploadFile.CheckRectBackColorHighLight = System.Drawing.Color.White;
			this.ckbUploadFile.CheckRectBackColorNormal = System.Drawing.Color.White;
			this.ckbUploadFile.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
			this.ckbUploadFile.CheckRectColor = System.Drawing.Color.FromArgb(173, 173, 173);
			this.ckbUploadFile.CheckRectColorDisabled = System.Drawing.Color.Gray;
			this.ckbUploadFile.CheckRectWidth = 14;
			this.ckbUploadFile.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.ckbUploadFile.Font = new System.Drawing.Font("微软雅黑", 16f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ckbUploadFile.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.ckbUploadFile.InnerPaddingWidth = 2;
			this.ckbUploadFile.InnerRectInflate = 3;
			this.ckbUploadFile.Location = new System.Drawing.Point(16, 12);
			this.ckbUploadFile.Margin = new System.Windows.Forms.Padding(16, 12, 3, 3);
			this.ckbUploadFile.Name = "ckbUploadFile";
			this.ckbUploadFile.Size = new System.Drawing.Size(175, 27);
			this.ckbUploadFile.SpaceBetweenCheckMarkAndText = 3;
			this.ckbUploadFile.TabIndex = 16;
			this.ckbUploadFile.Text = "本单位不涉及此材料";
			this.ckbUploadFile.TextColorDisabled = System.Drawing.Color.Gray;
			this.ckbUploadFile.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.ckbUploadFile.CheckedChanged += new System.EventHandler(ckbUploadFile_CheckedChanged);
			this.flowPanelTop.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.flowPanelTop.BackColor = System.Drawing.Color.Transparent;
			this.flowPanelTop.BitmapCache = false;
			this.flowPanelTop.Borders.BottomColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.flowPanelTop.Controls.Add(this.ckbUploadFile);
			this.flowPanelTop.Controls.Add(this.lblTip);
			this.flowPanelTop.Location = new System.Drawing.Point(0, 0);
			this.flowPanelTop.Margin = new System.Windows.Forms.Padding(0);
			this.flowPanelTop.Name = "flowPanelTop";
			this.flowPanelTop.RightBottom = null;
			this.flowPanelTop.Size = new System.Drawing.Size(926, 50);
			this.flowPanelTop.TabIndex = 15;
			this.flowPanelTop.Visible = false;
			base.ClientSize = new System.Drawing.Size(926, 511);
			this.CloseBox.Size = new System.Drawing.Size(45, 45);
			base.Name = "MaterialImport_JS";
			this.mainPanel.ResumeLayout(false);
			this.fpTopLeft.ResumeLayout(false);
			this.fpTopLeft.PerformLayout();
			this.flowPanelTop.ResumeLayout(false);
			this.flowPanelTop.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
