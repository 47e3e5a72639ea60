/*
 * Imports one scanned image or PDF for the code held in curZiZhiCode, shows it as a PDF, fills a
 * two-column grid from an OCR service and stores the grid values in the ztb_construction_scanfile
 * table. ShowLoad must run first, because it sets the state the handlers share: mapScanInfo,
 * curZiZhiCode (from FileCatalog), the MultipleImport mode and fileLX. It then rebuilds the grid
 * and refills it from the stored rows. Import writes a temporary file.pdf, clears the earlier
 * files and rows, and saves the source file and the PDF under IntelligentPath. OCR, confirm and
 * delete then work on those saved files and rows. With MultipleImport on, each file gets its own
 * FileGuid subfolder, and its rows are keyed by that guid.
 */
using DSkin.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.BareTool;
using TorveRex.Bizlogic.BareTool.PersonCard;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.Entity;
using TorveRex.Bizlogic.EntityPro;
using Alvorio.Data;
using Alvorio.Data.ValueObject;
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.model;
using TalreNex.Controls;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorveRex.UI.Other
{
	/// <summary>
	/// Grid rows line up with entries by position. InitGridData, InitGridByHistoryInfo, DoSaveOcrDB
	/// and btnOCR_Click all walk mapScanInfo[OpenNodeName] in the same order and use the counter as
	/// the row index, so row n always stands for the n-th entry.
	/// </summary>
	[TBUI("88")]
	public class ScanFileUpload : BaseForm
	{
		/// <summary>
		/// Set from FileCatalog in ShowLoad. It is the folder name under IntelligentPath and the
		/// zizhicode key of the table rows.
		/// </summary>
		protected string curZiZhiCode;

		/// <summary>
		/// File-type code from ProjectFileInfo. It is mapped back to a file tag to build the
		/// GenVersion path and the OCR picture type.
		/// </summary>
		protected string fileLX;

		/// <summary>
		/// Outer key is a node name (OpenNodeName is used). The inner key is a table column name
		/// and also an OcrResultInfo property name; the inner value is the label shown in the
		/// grid's first column.
		/// </summary>
		protected Dictionary<string, Dictionary<string, string>> mapScanInfo;

		/// <summary>
		/// When true, files go to IntelligentPath\code\FileGuid\ and a row is saved right after
		/// import. When false, one file per code sits directly under IntelligentPath.
		/// </summary>
		private bool multipleImport;

		private string fileGuid;

		private string fileName;

		protected TorveRex.Bizlogic.Common.ICommonable _common;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		private DSkin.Controls.DSkinFlowLayoutPanel flowPanelTop;

		private DSkin.Controls.DSkinPanel panelMid;

		private DSkin.Controls.DSkinPanel pnlNoFile;

		private DSkin.Controls.DSkinLabel picInfo;

		private DSkin.Controls.DSkinPictureBox picBox;

		private DSkin.Controls.DSkinPanel panelMidright;

		private DSkin.Controls.DSkinPanel panelMidleft;

		private TalreNex.Controls.BlueButton btnImport;

		private TalreNex.Controls.WhiteBlueButton btnOCR;

		protected TorveRex.Bizlogic.Component.FileShowCtl fileShowCtlPdf;

		private TalreNex.Controls.BlueButton btnOK;

		private DSkin.Controls.DSkinPanel panelMidrightBtn;

		private TalreNex.Controls.OrangeLabel lblTip;

		private TalreNex.Controls.OrangeLabel lblTip1;

		protected TalreNex.Controls.NormalDataGridView dgvOcrInfo;

		private System.Windows.Forms.DataGridViewTextBoxColumn key;

		private System.Windows.Forms.DataGridViewTextBoxColumn value;

		private TalreNex.Controls.WhiteBlueButton btndel;

		public event EventHandler FileImportedHander;

		public bool MultipleImport
		{
			get
			{
				return multipleImport;
			}
			set
			{
				multipleImport = value;
			}
		}

		public string FileGuid
		{
			get
			{
				return fileGuid;
			}
			set
			{
				fileGuid = value;
			}
		}

		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		public ScanFileUpload()
		{
			curZiZhiCode = "";
			fileLX = "";
			_common = new BaseForm();
			InitializeComponent();
			SetDefaultView();
		}

		/// <summary>
		/// This constructor keeps the supplied common, which btnImport_Click uses to show the file
		/// dialog. Unlike the parameterless constructor, it does not call SetDefaultView, so grid
		/// rows keep their designer wrap mode.
		/// </summary>
		public ScanFileUpload(TorveRex.Bizlogic.Common.ICommonable common)
		{
			curZiZhiCode = "";
			fileLX = "";
			_common = new BaseForm();
			InitializeComponent();
			_common = common;
		}

		public override void ShowLoad()
		{
			// Nothing is loaded while IsOnGen is set.
			if (IsOnGen)
			{
				return;
			}
			MultipleImport = base.TBContext.BasicDB.ScanFileUploadMultipleImport;
			if (!MultipleImport)
			{
				// SetControlView, called just below, sets btndel's visibility again from whether
				// the PDF exists.
				btndel.Visible = false;
			}
			mapScanInfo = base.TBContext.ProjectFileInfo.GetScanFileInfo(false);
			curZiZhiCode = FileCatalog;
			// For example, with MultipleImport off and code ABC, the viewer looks for
			// IntelligentPath + "ABC\file.pdf"; with it on, it looks in the ABC\FileGuid\
			// subfolder.
			string text = (MultipleImport ? (base.TBContext.IntelligentPath + curZiZhiCode + "\\" + FileGuid + "\\") : (base.TBContext.IntelligentPath + curZiZhiCode + "\\")) + "file.pdf";
			bool flag = File.Exists(text);
			SetControlView(flag);
			if (flag)
			{
				fileLX = FindFileLX();
				fileShowCtlPdf.ShowFile(text, false, fileLX);
			}
			InitGridData();
			InitGridByHistoryInfo();
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
			openFileDialogEx.Title = "请选择文件";
			openFileDialogEx.Filter = "文件(*.jpg;*.jpeg;*.jpe;*.png;*.gif;*.bmp;*.jfif;*.tif;*.pdf;)|*.jpg;*.jpeg;*.jpe;*.png;*.gif;*.bmp;*.jfif;*.tif;*.pdf;";
			openFileDialogEx = _common.OpenFileDialogMock(openFileDialogEx, null);
			// An empty FileName means the dialog was cancelled.
			if (openFileDialogEx.FileName == "")
			{
				return;
			}
			DoImportFile(openFileDialogEx.FileName);
			// Raised once DoImportFile returns, including when that method stopped early on a bad
			// format or a failed conversion.
			this.FileImportedHander?.Invoke(sender, e);
		}

		private void DoImportFile(string filePath)
		{
			string text = Path.GetExtension(filePath).ToLower();
			// The temporary PDF sits in a per-node folder and is deleted first, so a failed
			// conversion cannot leave the previous file there to be saved.
			string text2 = base.TBContext.TemplateTmpPath + base.OpenNodeName + "\\file.pdf";
			FileOpi.Delete(text2);
			// The image formats listed in the dialog filter reach conversion and a pdf is copied
			// as it is; any other extension ends at the format warning below.
			if (text == ".jpg" || text == ".jpeg" || text == ".jpe" || text == ".png" || text == ".gif" || text == ".bmp" || text == ".jfif" || text == ".tif")
			{
				string text3 = base.TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + text;
				base.TBContext.FileOpi.Copy(filePath, text3, overWrite: true);
				// A non-empty result from the conversion stops the import before anything is saved
				// or deleted.
				if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(text3, text2, delOldFile: true, isImg2Text: true)))
				{
					return;
				}
			}
			else if (text == ".pdf")
			{
				base.TBContext.FileOpi.Copy(filePath, text2, overWrite: true);
			}
			else
			{
				MsgBox.ShowWarning("选择文件格式错误！（支持格式为jpg,jpeg,jpe,png,gif,bmp,jfif,tif,pdf）");
				return;
			}
			// GetSavePath may assign FileGuid and FileName. It must run before DeleteSaveFile and
			// DoSaveOcrDB, which key their rows on FileGuid.
			string savePath = GetSavePath(filePath);
			string text4 = savePath + text;
			string pdfSavepath = savePath + "\\file.pdf";
			// Old database rows, saved files named "file" and the earlier source image are cleared
			// before the new copies are written, so the fresh pdf is not deleted by this step.
			DeleteSaveFile(pdfSavepath, savePath);
			base.TBContext.FileOpi.Copy(filePath, text4, overWrite: true);
			base.TBContext.FileOpi.Copy(text2, pdfSavepath, overWrite: true);
			// The extension without its dot, for example ".png" becomes "png", is mapped to the
			// file-type code.
			fileLX = base.TBContext.ProjectFileInfo.GetFileLXByFileTag(text.Substring(1));
			SetControlView(IsImport: true);
			fileShowCtlPdf.ShowFile(text2, OnlyIsEdit: false, fileLX);
			InitGridData();
			if (MultipleImport)
			{
				// In multiple mode a row is stored at once, with empty values and an empty
				// FILETIME. This lets btnOK_Click find a row before any OCR has run.
				DoSaveOcrDB(ifOrgInfo: true);
			}
			base.TBContext.ProjectFileInfo.DeleteGenInfo();
			base.TBContext.ProjectFileInfo.UpdateStepMenuState(FileCatalog, FileTBMsg: false, FileIsPass: true);
		}

		protected virtual void btnOCR_Click(object sender, EventArgs e)
		{
			// OCR reads the GenVersion file for the current file tag, not the saved file.pdf. It
			// is refused when that file is absent.
			string text = MultipleImport ? (base.TBContext.IntelligentPath + curZiZhiCode + "\\" + FileGuid + "\\GenVersion" + base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX)) : (base.TBContext.IntelligentPath + curZiZhiCode + "\\GenVersion" + base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX));
			if (!File.Exists(text))
			{
				MsgBox.ShowInformation("文件没有上传");
				return;
			}
			string text2;
			try
			{
				text2 = DoOCR(text);
			}
			catch (Exception ex)
			{
				MsgBox.ShowInformation("OCR识别发生错误，请手动录入信息！");
				Golobal.Log.Info("调用智能审核接口发生异常：" + ex.Message);
				return;
			}
			// DoOCR returns empty when the service reports a non-zero code or returns no object;
			// the grid and rows are then left as they were.
			if (string.IsNullOrEmpty(text2))
			{
				return;
			}
			// Rows for this code and guid are removed before the new OCR values are inserted, so
			// only one row with an empty FILETIME remains.
			base.TBContext.ProjectFileInfo.ExecuteNonQuery("delete ztb_construction_scanfile where zizhicode=@zizhicode and fileguid=@fileguid", new
			{
				zizhicode = curZiZhiCode,
				fileguid = FileGuid
			});
			OcrResultInfo ocrResultInfo = JsonConvert.DeserializeObject<OcrResultInfo>(text2);
			Dictionary<string, string> dictionary = mapScanInfo[base.OpenNodeName];
			int num = 0;
			foreach (KeyValuePair<string, string> item in dictionary)
			{
				// Each inner key names an OcrResultInfo property. Its value goes into column 1 of
				// the row at the same position.
				PropertyInfo property = ((object)ocrResultInfo).GetType().GetProperty(item.Key);
				dgvOcrInfo.Rows[num].Cells[1].Value = property.GetValue(ocrResultInfo);
				num++;
			}
			DoSaveOcrDB(ifOrgInfo: true);
			base.TBContext.ProjectFileInfo.DeleteGenInfo();
			base.TBContext.ProjectFileInfo.UpdateStepMenuState(FileCatalog, FileTBMsg: false, FileIsPass: true);
		}

		private string DoOCR(string imgPath)
		{
			string result = "";
			MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
			OcrCheckRequest ocrCheckRequest = new OcrCheckRequest();
			ocrCheckRequest.setTemplatetype(curZiZhiCode);
			ocrCheckRequest.setFilepath(imgPath);
			string fileTagByFileLx = base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX);
			ocrCheckRequest.setPictype(fileTagByFileLx);
			// The request carries the code as template type, the file path, and the file tag that
			// fileLX maps to. An exception here is caught by btnOCR_Click.
			MinonorRentarenSObject minonorRentarenSObject = minonorRentarenSClient.checkOcr(ocrCheckRequest);
			Golobal.Log.Info("调用智能审核接口传入的参数：" + imgPath + "，返回内容：" + minonorRentarenSObject.getHeader().getText());
			if (minonorRentarenSObject.getHeader().getCode() != "0")
			{
				MsgBox.ShowInformation(minonorRentarenSObject.getHeader().getText() + "，请手动录入信息");
				return result;
			}
			OcrCheckObject ocrCheckObject = minonorRentarenSObject.getOcrCheckObject();
			if (ocrCheckObject != null)
			{
				result = ocrCheckObject.getScanfileinfo();
			}
			return result;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string commandText = "select rowguid from ztb_construction_scanfile where zizhicode=@zizhicode and fileguid=@fileguid";
			// At least one row for this code and guid is required. In single mode only OCR creates
			// one; in multiple mode import also creates one.
			if (base.TBContext.ProjectFileInfo.ExecuteDataView(commandText, new
			{
				zizhicode = curZiZhiCode,
				fileguid = FileGuid
			}).Count == 0)
			{
				MsgBox.ShowInformation("未导入文件");
				return;
			}
			for (int i = 0; i < dgvOcrInfo.Rows.Count; i++)
			{
				// Cells bound to the DataTable and never filled hold DBNull, whose string form is
				// empty, so such a row triggers the message naming its label from column 0.
				if (string.IsNullOrEmpty(dgvOcrInfo.Rows[i].Cells[1].Value.ToString()))
				{
					MsgBox.ShowInformation("导入文件错误，请重新导入【" + dgvOcrInfo.Rows[i].Cells[0].Value.ToString() + "】");
					return;
				}
			}
			if (!MsgBox.ShowQuestionOKCancel("已核对信息完成？"))
			{
				return;
			}
			// This inserts a further row stamped with the current time and does not delete the
			// earlier rows.
			DoSaveOcrDB(ifOrgInfo: false);
			base.TBContext.ProjectFileInfo.DeleteGenInfo();
			base.TBContext.ProjectFileInfo.UpdateStepMenuState(FileCatalog, FileTBMsg: false, FileIsPass: true);
			MsgBox.ShowOK("操作成功");
		}

		/// <summary>
		/// Builds one new row from the grid. When ifOrgInfo is true, FILETIME is left empty;
		/// otherwise it gets the current time as a string. The grid values are copied into the
		/// columns named by the inner keys, in row order.
		/// </summary>
		protected virtual void DoSaveOcrDB(bool ifOrgInfo)
		{
			CommonDataRow commonDataRow = base.TBContext.ProjectFileInfo.GetCommonDataRow("ztb_construction_scanfile");
			commonDataRow["ZIZHICODE"] = curZiZhiCode;
			commonDataRow["FILENGCODE"] = base.OpenNodeName;
			commonDataRow["FILEGUID"] = FileGuid;
			commonDataRow["FILENAME"] = FileName;
			commonDataRow["FILETIME"] = (ifOrgInfo ? "" : DateTime.Now.ToString());
			Dictionary<string, string> dictionary = mapScanInfo[base.OpenNodeName];
			int num = 0;
			foreach (KeyValuePair<string, string> item in dictionary)
			{
				commonDataRow[item.Key] = dgvOcrInfo.Rows[num].Cells[1].Value;
				num++;
			}
			commonDataRow.Insert();
		}

		/// <summary>
		/// Selects only the mapped columns. For example, inner keys A and B give "A,B," and then
		/// "A,B" after TrimEnd. Only the first row of the filetime-descending result fills the
		/// grid.
		/// </summary>
		protected virtual void InitGridByHistoryInfo()
		{
			string text = "";
			foreach (KeyValuePair<string, string> item in mapScanInfo[base.OpenNodeName])
			{
				text = text + item.Key + ",";
			}
			string commandText = $"select {text.TrimEnd(',')} from ztb_construction_scanfile where zizhicode=@zizhicode and fileguid=@fileguid order by filetime desc";
			DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView(commandText, new
			{
				zizhicode = curZiZhiCode,
				fileguid = FileGuid
			});
			if (dataView.Count != 0)
			{
				Dictionary<string, string> dictionary = mapScanInfo[base.OpenNodeName];
				int num = 0;
				foreach (KeyValuePair<string, string> item in dictionary)
				{
					dgvOcrInfo.Rows[num].Cells[1].Value = dataView[0][item.Key].ToString();
					num++;
				}
			}
		}

		/// <summary>
		/// Rebuilds the bound table with one row per inner entry of the open node, with its label
		/// in key and value left empty. Any values already typed in are lost. Column 1 is tinted to
		/// mark it as editable.
		/// </summary>
		protected virtual void InitGridData()
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add(new DataColumn("key", typeof(string)));
			dataTable.Columns.Add(new DataColumn("value", typeof(string)));
			foreach (KeyValuePair<string, Dictionary<string, string>> item in mapScanInfo)
			{
				// Only the entry whose key equals OpenNodeName is used; the loop breaks after it.
				if (!(item.Key != base.OpenNodeName))
				{
					foreach (KeyValuePair<string, string> item2 in item.Value)
					{
						DataRow dataRow = dataTable.NewRow();
						dataRow["key"] = item2.Value;
						dataTable.Rows.Add(dataRow);
					}
					break;
				}
			}
			dgvOcrInfo.DataSource = dataTable;
			for (int i = 0; i < dgvOcrInfo.Rows.Count; i++)
			{
				dgvOcrInfo.Rows[i].Cells[1].Style.BackColor = Color.FromArgb(255, 240, 225);
			}
		}

		/// <summary>
		/// Finds the saved source file by name, the code in single mode or FileGuid in multiple
		/// mode, skipping file.pdf; if several match, the last one listed wins. Its extension gives
		/// the file-type code, for example "ABC.tif" gives "tif".
		/// </summary>
		private string FindFileLX()
		{
			string text = "";
			string path = MultipleImport ? (base.TBContext.IntelligentPath + curZiZhiCode) : base.TBContext.IntelligentPath;
			string fileNameWithoutExtension = MultipleImport ? FileGuid : curZiZhiCode;
			string[] files = Directory.GetFiles(path);
			foreach (string text2 in files)
			{
				if (!text2.EndsWith("\\file.pdf") && Path.GetFileNameWithoutExtension(text2) == fileNameWithoutExtension)
				{
					text = Path.GetExtension(text2);
				}
			}
			return base.TBContext.ProjectFileInfo.GetFileLXByFileTag(text.Substring(1));
		}

		private string GetSavePath(string filePath)
		{
			string text = base.TBContext.IntelligentPath + curZiZhiCode;
			if (MultipleImport)
			{
				// An existing FileGuid is reused, so re-importing replaces that file's folder
				// contents. Otherwise a new guid is created.
				FileGuid = (string.IsNullOrEmpty(FileGuid) ? Guid.NewGuid().ToString() : FileGuid);
				FileName = Path.GetFileNameWithoutExtension(filePath);
				text = base.TBContext.IntelligentPath + curZiZhiCode + "\\" + FileGuid;
				DirectoryOpi.Exists(text + "\\", true);
			}
			return text;
		}

		/// <summary>
		/// Always deletes this code's and guid's table rows first. Then, for each path, it deletes
		/// every file in that path's folder whose name without extension matches the path's,
		/// whatever the extension; for example, "X\file.pdf" removes X\file.pdf and X\file.jpg.
		/// </summary>
		private void DeleteSaveFile(params string[] pdfSavepaths)
		{
			base.TBContext.ProjectFileInfo.ExecuteNonQuery("delete ztb_construction_scanfile where zizhicode=@zizhicode and fileguid=@fileguid", new
			{
				zizhicode = curZiZhiCode,
				fileguid = FileGuid
			});
			foreach (string pdfSavepath in pdfSavepaths)
			{
				string[] files = Directory.GetFiles(Path.GetDirectoryName(pdfSavepath));
				foreach (string text in files)
				{
					if (Path.GetFileNameWithoutExtension(text) == Path.GetFileNameWithoutExtension(pdfSavepath))
					{
						File.Delete(text);
					}
				}
			}
		}

		public override bool OnPrepareClose()
		{
			if (fileShowCtlPdf != null)
			{
				// The viewer is closed and disposed before the base close logic runs.
				fileShowCtlPdf.CloseFile();
				fileShowCtlPdf.Dispose();
			}
			return base.OnPrepareClose();
		}

		protected void SetControlView(bool IsImport)
		{
			btnImport.Text = (IsImport ? "重新导入" : "导入文件");
			fileShowCtlPdf.Visible = IsImport;
			pnlNoFile.Visible = !IsImport;
			btndel.Visible = IsImport;
		}

		protected void SetDefaultView()
		{
			dgvOcrInfo.RowsDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		}

		private void panelMid_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the viewer pane at half the width. Convert.ToInt32 rounds to even, so a width
			// of 1021 gives 510.5 and then 510.
			panelMidleft.Width = Convert.ToInt32((double)panelMid.Width * 0.5);
		}

		private void btndel_Click(object sender, EventArgs e)
		{
			string text = MultipleImport ? (base.TBContext.IntelligentPath + curZiZhiCode + "\\" + FileGuid + "\\GenVersion" + base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX)) : (base.TBContext.IntelligentPath + curZiZhiCode + "\\GenVersion" + base.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileLX));
			if (!File.Exists(text))
			{
				MsgBox.ShowInformation("文件不存在");
				return;
			}
			// DeleteSaveFile is given the GenVersion path, so it clears files named after that
			// path in its folder, plus the database rows; file.pdf and the source image follow.
			fileShowCtlPdf.CloseFile();
			DeleteSaveFile(text, Path.GetDirectoryName(text) + "\\file.pdf", Path.GetDirectoryName(text));
			ShowLoad();
			base.TBContext.ProjectFileInfo.DeleteGenInfo();
			base.TBContext.ProjectFileInfo.UpdateStepMenuState(FileCatalog, FileTBMsg: false, FileIsPass: true);
			this.FileImportedHander?.Invoke(sender, e);
			MsgBox.ShowOK("文件已删除");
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
		/// Lays out a top strip with import, OCR and delete buttons, then a middle area. Its left
		/// pane stacks the PDF viewer over a "no file" placeholder, and its right pane holds the
		/// key/value grid above the confirm button.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.UI.Other.ScanFileUpload));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.flowPanelTop = new DSkin.Controls.DSkinFlowLayoutPanel();
			this.btnImport = new TalreNex.Controls.BlueButton();
			this.btnOCR = new TalreNex.Controls.WhiteBlueButton();
			this.btndel = new TalreNex.Controls.WhiteBlueButton();
			this.panelMid = new DSkin.Controls.DSkinPanel();
			this.panelMidright = new DSkin.Controls.DSkinPanel();
			this.dgvOcrInfo = new TalreNex.Controls.NormalDataGridView();
			this.key = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.value = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lblTip1 = new TalreNex.Controls.OrangeLabel();
			this.panelMidrightBtn = new DSkin.Controls.DSkinPanel();
			this.lblTip = new TalreNex.Controls.OrangeLabel();
			this.btnOK = new TalreNex.Controls.BlueButton();
			this.panelMidleft = new DSkin.Controls.DSkinPanel();
			this.pnlNoFile = new DSkin.Controls.DSkinPanel();
			this.picBox = new DSkin.Controls.DSkinPictureBox();
			this.picInfo = new DSkin.Controls.DSkinLabel();
			this.fileShowCtlPdf = new TorveRex.Bizlogic.Component.FileShowCtl();
			this.mainPanel.SuspendLayout();
			this.flowPanelTop.SuspendLayout();
			this.panelMid.SuspendLayout();
			this.panelMidright.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvOcrInfo)).BeginInit();
			this.panelMidrightBtn.SuspendLayout();
			this.panelMidleft.SuspendLayout();
			this.pnlNoFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// panTop
			// 
			this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238,238,238);
			this.panTop.Size = new System.Drawing.Size(1021, 48);
			// 
			// mainPanel
			// 
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.panelMid);
			this.mainPanel.Controls.Add(this.flowPanelTop);
			this.mainPanel.Size = new System.Drawing.Size(1021, 566);
			this.mainPanel.Text = "";
			// 
			// maxBox
			// 
			this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			this.openFileDialog1.Filter = "图片(*.jpg;*.jpeg;*.jpe;*.png;*.gif;*.bmp;*.jfif;*.tif;*.pdf;)|*.jpg;*.jpeg;*.jpe;*.png;*.gif;*.bmp;*.jfif;*.tif;*.pdf;";
			this.openFileDialog1.Multiselect = true;
			// 
			// flowPanelTop
			// 
			this.flowPanelTop.BackColor = System.Drawing.Color.Transparent;
			this.flowPanelTop.BitmapCache = false;
			this.flowPanelTop.Borders.BottomColor = System.Drawing.Color.FromArgb(224,224,224);
			this.flowPanelTop.Controls.Add(this.btnImport);
			this.flowPanelTop.Controls.Add(this.btnOCR);
			this.flowPanelTop.Controls.Add(this.btndel);
			this.flowPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.flowPanelTop.Location = new System.Drawing.Point(0, 0);
			this.flowPanelTop.Margin = new System.Windows.Forms.Padding(0);
			this.flowPanelTop.Name = "flowPanelTop";
			this.flowPanelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPanelTop.RightBottom")));
			this.flowPanelTop.Size = new System.Drawing.Size(1021, 50);
			this.flowPanelTop.TabIndex = 13;
			// 
			// btnImport
			// 
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnImport.AutoSize = false;
			this.btnImport.BaseColor = System.Drawing.Color.FromArgb(46,108,249);
			this.btnImport.ButtonBorderWidth = 1;
			this.btnImport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImport.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnImport.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46,108,249);
			this.btnImport.DuiBackgroundRender.Radius = 4;
			this.btnImport.DuiBackgroundRender.RenderBorders = true;
			this.btnImport.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnImport.ForeColor = System.Drawing.Color.White;
			this.btnImport.HoverColor = System.Drawing.Color.FromArgb(72,128,255);
			this.btnImport.HoverImage = null;
			this.btnImport.Location = new System.Drawing.Point(10, 9);
			this.btnImport.Margin = new System.Windows.Forms.Padding(10, 9, 0, 0);
			this.btnImport.Name = "btnImport";
			this.btnImport.NormalImage = null;
			this.btnImport.PressColor = System.Drawing.Color.FromArgb(72,128,255);
			this.btnImport.PressedImage = null;
			this.btnImport.Radius = 4;
			this.btnImport.ShowButtonBorder = true;
			this.btnImport.Size = new System.Drawing.Size(90, 32);
			this.btnImport.TabIndex = 1;
			this.btnImport.Text = "导入文件";
			this.btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnImport.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnImport.TextPadding = 0;
			this.btnImport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnOCR
			// 
			this.btnOCR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOCR.AutoSize = false;
			this.btnOCR.ButtonBorderWidth = 1;
			this.btnOCR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOCR.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOCR.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46,108,249);
			this.btnOCR.DuiBackgroundRender.Radius = 4;
			this.btnOCR.DuiBackgroundRender.RenderBorders = true;
			this.btnOCR.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnOCR.ForeColor = System.Drawing.Color.FromArgb(46,108,249);
			this.btnOCR.HoverColor = System.Drawing.Color.FromArgb(245,248,255);
			this.btnOCR.HoverImage = null;
			this.btnOCR.Location = new System.Drawing.Point(110, 9);
			this.btnOCR.Margin = new System.Windows.Forms.Padding(10, 9, 0, 0);
			this.btnOCR.Name = "btnOCR";
			this.btnOCR.NormalImage = null;
			this.btnOCR.PressColor = System.Drawing.Color.FromArgb(245,248,255);
			this.btnOCR.PressedImage = null;
			this.btnOCR.Radius = 4;
			this.btnOCR.ShowButtonBorder = true;
			this.btnOCR.Size = new System.Drawing.Size(90, 32);
			this.btnOCR.TabIndex = 0;
			this.btnOCR.Text = "OCR识别";
			this.btnOCR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOCR.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnOCR.TextPadding = 0;
			this.btnOCR.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnOCR.Click += new System.EventHandler(this.btnOCR_Click);
			// 
			// btndel
			// 
			this.btndel.ButtonBorderWidth = 1;
			this.btndel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btndel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btndel.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(246,86,55);
			this.btndel.DuiBackgroundRender.Radius = 4;
			this.btndel.DuiBackgroundRender.RenderBorders = true;
			this.btndel.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btndel.ForeColor = System.Drawing.Color.FromArgb(246,86,55);
			this.btndel.HoverColor = System.Drawing.Color.FromArgb(255,246,244);
			this.btndel.HoverImage = null;
			this.btndel.Location = new System.Drawing.Point(210, 9);
			this.btndel.Margin = new System.Windows.Forms.Padding(10, 9, 0, 0);
			this.btndel.Name = "btndel";
			this.btndel.NormalImage = null;
			this.btndel.PressColor = System.Drawing.Color.FromArgb(255,246,244);
			this.btndel.PressedImage = null;
			this.btndel.Radius = 4;
			this.btndel.ShowButtonBorder = true;
			this.btndel.Size = new System.Drawing.Size(60, 32);
			this.btndel.TabIndex = 2;
			this.btndel.Text = "删除";
			this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btndel.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btndel.TextPadding = 0;
			this.btndel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btndel.Click += new System.EventHandler(this.btndel_Click);
			// 
			// panelMid
			// 
			this.panelMid.AutoScroll = true;
			this.panelMid.BackColor = System.Drawing.Color.White;
			this.panelMid.Controls.Add(this.panelMidright);
			this.panelMid.Controls.Add(this.panelMidleft);
			this.panelMid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMid.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(224,224,224);
			this.panelMid.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.QuadWidth;
			this.panelMid.Location = new System.Drawing.Point(0, 50);
			this.panelMid.Margin = new System.Windows.Forms.Padding(0);
			this.panelMid.Name = "panelMid";
			this.panelMid.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMid.RightBottom")));
			this.panelMid.Size = new System.Drawing.Size(1021, 516);
			this.panelMid.TabIndex = 14;
			this.panelMid.SizeChanged += new System.EventHandler(this.panelMid_SizeChanged);
			// 
			// panelMidright
			// 
			this.panelMidright.BackColor = System.Drawing.Color.Transparent;
			this.panelMidright.Controls.Add(this.dgvOcrInfo);
			this.panelMidright.Controls.Add(this.lblTip1);
			this.panelMidright.Controls.Add(this.panelMidrightBtn);
			this.panelMidright.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMidright.Location = new System.Drawing.Point(512, 0);
			this.panelMidright.Margin = new System.Windows.Forms.Padding(0);
			this.panelMidright.Name = "panelMidright";
			this.panelMidright.Padding = new System.Windows.Forms.Padding(15, 30, 15, 15);
			this.panelMidright.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMidright.RightBottom")));
			this.panelMidright.Size = new System.Drawing.Size(509, 516);
			this.panelMidright.TabIndex = 1;
			// 
			// dgvOcrInfo
			// 
			this.dgvOcrInfo.AllowUserToAddRows = false;
			this.dgvOcrInfo.AllowUserToDeleteRows = false;
			this.dgvOcrInfo.AlternatingCellBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			this.dgvOcrInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvOcrInfo.BackgroundColor = System.Drawing.Color.White;
			this.dgvOcrInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgvOcrInfo.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.dgvOcrInfo.ColumnFont = null;
			this.dgvOcrInfo.ColumnForeColor = System.Drawing.Color.FromArgb(92,92,92);
			this.dgvOcrInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(247,246,239);
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(92,92,92);
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(250,250,250);
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(92,92,92);
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvOcrInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvOcrInfo.ColumnHeadersHeight = 40;
			this.dgvOcrInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvOcrInfo.ColumnHeadersVisible = false;
			this.dgvOcrInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.key,
            this.value});
			this.dgvOcrInfo.ColumnSelectBackColor = System.Drawing.Color.FromArgb(243,247,255);
			this.dgvOcrInfo.ColumnSelectForeColor = System.Drawing.Color.FromArgb(92,92,92);
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(92,92,92);
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(243,247,255);
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(92,92,92);
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvOcrInfo.DefaultCellStyle = dataGridViewCellStyle3;
			this.dgvOcrInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvOcrInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dgvOcrInfo.EnableHeadersVisualStyles = false;
			this.dgvOcrInfo.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dgvOcrInfo.GridColor = System.Drawing.Color.FromArgb(232,232,232);
			this.dgvOcrInfo.HeadFont = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dgvOcrInfo.HeadForeColor = System.Drawing.Color.FromArgb(92,92,92);
			this.dgvOcrInfo.HeadSelectBackColor = System.Drawing.Color.FromArgb(250,250,250);
			this.dgvOcrInfo.HeadSelectForeColor = System.Drawing.Color.FromArgb(92,92,92);
			this.dgvOcrInfo.LineNumber = false;
			this.dgvOcrInfo.LineNumberForeColor = System.Drawing.Color.FromArgb(92,92,92);
			this.dgvOcrInfo.Location = new System.Drawing.Point(15, 30);
			this.dgvOcrInfo.MouseCellBackColor = System.Drawing.Color.FromArgb(250,250,250);
			this.dgvOcrInfo.Name = "dgvOcrInfo";
			this.dgvOcrInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvOcrInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dgvOcrInfo.RowHeadersVisible = false;
			this.dgvOcrInfo.RowHeadersWidth = 50;
			this.dgvOcrInfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(92,92,92);
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(243,247,255);
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(92,92,92);
			this.dgvOcrInfo.RowsDefaultCellStyle = dataGridViewCellStyle5;
			this.dgvOcrInfo.RowTemplate.Height = 50;
			this.dgvOcrInfo.Size = new System.Drawing.Size(479, 401);
			this.dgvOcrInfo.SkinGridColor = System.Drawing.Color.FromArgb(232,232,232);
			this.dgvOcrInfo.TabIndex = 5;
			this.dgvOcrInfo.TitleBack = null;
			this.dgvOcrInfo.TitleBackColorBegin = System.Drawing.Color.FromArgb(250,250,250);
			this.dgvOcrInfo.TitleBackColorEnd = System.Drawing.Color.FromArgb(250,250,250);
			// 
			// key
			// 
			this.key.DataPropertyName = "key";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.key.DefaultCellStyle = dataGridViewCellStyle6;
			this.key.HeaderText = "文件信息";
			this.key.Name = "key";
			this.key.ReadOnly = true;
			this.key.Width = 200;
			// 
			// value
			// 
			this.value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.value.DataPropertyName = "value";
			this.value.HeaderText = "内容";
			this.value.Name = "value";
			// 
			// lblTip1
			// 
			this.lblTip1.AutoEllipsis = true;
			this.lblTip1.AutoSize = false;
			this.lblTip1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblTip1.ForeColor = System.Drawing.Color.Red;
			this.lblTip1.Location = new System.Drawing.Point(16, 8);
			this.lblTip1.Margin = new System.Windows.Forms.Padding(0);
			this.lblTip1.Name = "lblTip1";
			this.lblTip1.Size = new System.Drawing.Size(437, 18);
			this.lblTip1.TabIndex = 4;
			this.lblTip1.Text = "文件已保存";
			this.lblTip1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTip1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// panelMidrightBtn
			// 
			this.panelMidrightBtn.BackColor = System.Drawing.Color.Transparent;
			this.panelMidrightBtn.Controls.Add(this.lblTip);
			this.panelMidrightBtn.Controls.Add(this.btnOK);
			this.panelMidrightBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelMidrightBtn.Location = new System.Drawing.Point(15, 431);
			this.panelMidrightBtn.Margin = new System.Windows.Forms.Padding(0);
			this.panelMidrightBtn.Name = "panelMidrightBtn";
			this.panelMidrightBtn.Padding = new System.Windows.Forms.Padding(10);
			this.panelMidrightBtn.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMidrightBtn.RightBottom")));
			this.panelMidrightBtn.Size = new System.Drawing.Size(479, 70);
			this.panelMidrightBtn.TabIndex = 3;
			// 
			// lblTip
			// 
			this.lblTip.AutoEllipsis = true;
			this.lblTip.AutoSize = false;
			this.lblTip.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblTip.ForeColor = System.Drawing.Color.FromArgb(252,175,49);
			this.lblTip.Location = new System.Drawing.Point(1, 10);
			this.lblTip.Margin = new System.Windows.Forms.Padding(0);
			this.lblTip.Name = "lblTip";
			this.lblTip.Size = new System.Drawing.Size(437, 18);
			this.lblTip.TabIndex = 3;
			this.lblTip.Text = "请仔细核对识别后的信息，如果多页内容不一致或多页信息不全则会影响确认或报验，可先核对信息后导入";
			this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnOK.AutoSize = false;
			this.btnOK.BaseColor = System.Drawing.Color.FromArgb(46,108,249);
			this.btnOK.ButtonBorderWidth = 1;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46,108,249);
			this.btnOK.DuiBackgroundRender.Radius = 4;
			this.btnOK.DuiBackgroundRender.RenderBorders = true;
			this.btnOK.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnOK.ForeColor = System.Drawing.Color.White;
			this.btnOK.HoverColor = System.Drawing.Color.FromArgb(72,128,255);
			this.btnOK.HoverImage = null;
			this.btnOK.Location = new System.Drawing.Point(184, 35);
			this.btnOK.Margin = new System.Windows.Forms.Padding(10, 9, 0, 0);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalImage = null;
			this.btnOK.PressColor = System.Drawing.Color.FromArgb(72,128,255);
			this.btnOK.PressedImage = null;
			this.btnOK.Radius = 4;
			this.btnOK.ShowButtonBorder = true;
			this.btnOK.Size = new System.Drawing.Size(111, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "核对完成";
			this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOK.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnOK.TextPadding = 0;
			this.btnOK.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelMidleft
			// 
			this.panelMidleft.BackColor = System.Drawing.Color.Transparent;
			this.panelMidleft.Borders.RightColor = System.Drawing.Color.FromArgb(224,224,224);
			this.panelMidleft.Controls.Add(this.pnlNoFile);
			this.panelMidleft.Controls.Add(this.fileShowCtlPdf);
			this.panelMidleft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelMidleft.Location = new System.Drawing.Point(0, 0);
			this.panelMidleft.Margin = new System.Windows.Forms.Padding(0);
			this.panelMidleft.Name = "panelMidleft";
			this.panelMidleft.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMidleft.RightBottom")));
			this.panelMidleft.Size = new System.Drawing.Size(512, 516);
			this.panelMidleft.TabIndex = 0;
			// 
			// pnlNoFile
			// 
			this.pnlNoFile.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pnlNoFile.BackColor = System.Drawing.Color.Transparent;
			this.pnlNoFile.Controls.Add(this.picBox);
			this.pnlNoFile.Controls.Add(this.picInfo);
			this.pnlNoFile.Location = new System.Drawing.Point(130, 143);
			this.pnlNoFile.Name = "pnlNoFile";
			this.pnlNoFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlNoFile.RightBottom")));
			this.pnlNoFile.Size = new System.Drawing.Size(253, 230);
			this.pnlNoFile.TabIndex = 4;
			// 
			// picBox
			// 
			this.picBox.BackgroundImage = global::TorveRex.UI.Properties.Resources.noImportFile;
			this.picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picBox.Image = null;
			this.picBox.Images = new System.Drawing.Image[] {
        null};
			this.picBox.Location = new System.Drawing.Point(0, 0);
			this.picBox.Margin = new System.Windows.Forms.Padding(0);
			this.picBox.Name = "picBox";
			this.picBox.Size = new System.Drawing.Size(253, 200);
			this.picBox.TabIndex = 0;
			// 
			// picInfo
			// 
			this.picInfo.AutoSize = false;
			this.picInfo.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.picInfo.ForeColor = System.Drawing.Color.FromArgb(133,133,133);
			this.picInfo.Location = new System.Drawing.Point(49, 203);
			this.picInfo.Margin = new System.Windows.Forms.Padding(0);
			this.picInfo.Name = "picInfo";
			this.picInfo.Size = new System.Drawing.Size(202, 23);
			this.picInfo.TabIndex = 1;
			this.picInfo.Text = "未导入文件";
			this.picInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// fileShowCtlPdf
			// 
			this.fileShowCtlPdf.BZTCode = null;
			this.fileShowCtlPdf.ControlEnabled = true;
			this.fileShowCtlPdf.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileShowCtlPdf.Location = new System.Drawing.Point(0, 0);
			this.fileShowCtlPdf.Margin = new System.Windows.Forms.Padding(0);
			this.fileShowCtlPdf.Name = "fileShowCtlPdf";
			this.fileShowCtlPdf.PDFViewMode = 6;
			this.fileShowCtlPdf.Size = new System.Drawing.Size(512, 516);
			this.fileShowCtlPdf.TabIndex = 5;
			this.fileShowCtlPdf.Visible = false;
			// 
			// ScanFileUpload
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1021, 614);
			this.CloseBox.Size = new System.Drawing.Size(45, 45);
			this.Name = "ScanFileUpload";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "扫描文件导入";
			this.mainPanel.ResumeLayout(false);
			this.flowPanelTop.ResumeLayout(false);
			this.panelMid.ResumeLayout(false);
			this.panelMidright.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvOcrInfo)).EndInit();
			this.panelMidrightBtn.ResumeLayout(false);
			this.panelMidleft.ResumeLayout(false);
			this.pnlNoFile.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
