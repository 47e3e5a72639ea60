/*
 * A dialog for batch-processing PDF files. Files picked in a dialog or dropped on the file panel
 * are each copied into a per-session temporary folder, listed in a grid and previewed on the
 * right. A background thread posts the work back to the UI thread, which runs
 * OperatePDF.ProcOne4XObject on every copy not yet processed and writes the status into each row.
 * Successful results can then be previewed or exported to a chosen folder. FileLists and tempPath
 * are shared by every handler, and both are set only in ShowLoad, so ShowLoad must run before any
 * file is added.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using TorveRex.UI;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
	/// <summary>
	/// Relies on BaseForm for TBContext, mainPanel, panTop, maxBox, CloseBox and dSkinToolTip,
	/// which are used here but not declared.
	/// </summary>
	public class frmPDFWatermark : BaseForm
	{
		/// <summary>
		/// Signature used to re-post DoDeleteWater onto the UI thread through BeginInvoke.
		/// </summary>
		private delegate void DoDeleteWaterDlg();

		/// <summary>
		/// Bound directly as the grid's DataSource. Each entry holds the original path, its temp
		/// copy and, after success, the result path. It stays null until ShowLoad.
		/// </summary>
		public List<WaterFileInfo> FileLists;

		/// <summary>
		/// Per-session working folder, ending in a backslash because later paths are built by plain
		/// concatenation.
		/// </summary>
		private string tempPath;

		private IContainer components;

		private DSkinPanel pnlTop;

		private TalreNex.Controls.WhiteBlueButton btnDelFiles;

		private DSkinLabel tip;

		private DSkinPanel pnlBottom;

		private TalreNex.Controls.BlueButton btnStart;

		private DSkinPanel pnlFile;

		private TalreNex.Controls.ContentLabel lblImport1;

		private TalreNex.Controls.NormalGridList gridFileList;

		private TalreNex.Controls.BlueButton btnAddFiles;

		private DSkinLabel lblFilter;

		private DSkinPanel pnlAfterSelFile;

		private DSkinPanel pnlPdfShow;

		protected TorveRex.Bizlogic.Component.FileShowCtl basePdf1;

		private DSkinLabel lblPreview;

		private TalreNex.Controls.BlueButton btnExport;

		private DSkinCheckBox chkDelWater;

		public frmPDFWatermark()
		{
			tempPath = "";
			InitializeComponent();
		}

		public override void ShowLoad()
		{
			// A new GUID folder for each ShowLoad keeps the copies from separate sessions apart.
			tempPath = base.TBContext.FileTmpPath + "\\" + Guid.NewGuid().ToString() + "\\";
			DirectoryOpi.Exists(tempPath, true);
			FileLists = new List<WaterFileInfo>();
			// Gives the preview panel 45% of the width; for example, 1030 * 0.45 = 463.5, which
			// Convert.ToInt32 rounds to even, giving 464.
			pnlPdfShow.Width = Convert.ToInt32(pnlAfterSelFile.Width * 0.45);
			if (ComFunction.IsWindows7 || ComFunction.IsWindows8())
			{
				lblImport1.Location = new Point((pnlFile.Width - lblImport1.Width) / 2, lblImport1.Location.Y);
			}
			SetGridFileList();
			SetControlState();
		}

		private void SetGridFileList()
		{
			// The grid takes the remaining width: 1030 - 464 = 566.
			gridFileList.Width = pnlAfterSelFile.Width - pnlPdfShow.Width;
			gridFileList.Columns.Clear();
			gridFileList.HScrollBar.Visible = false;
			gridFileList.HScrollBar.Height = 0;
			gridFileList.Columns.Add(new DSkinGridListColumn
			{
				Name = "序号",
				DataPropertyName = "Index",
				DockStyle = DockStyle.Left
			});
			gridFileList.Columns.Add(new DSkinGridListColumn
			{
				Name = "文件名",
				DataPropertyName = "FileName"
			});
			// Both the status and operation columns bind NowState but render it through different
			// cell templates.
			gridFileList.Columns.Add(new DSkinGridListColumn
			{
				Name = "状态",
				CellTemplate = typeof(ImgTextTemplate),
				DataPropertyName = "NowState"
			});
			gridFileList.Columns.Add(new DSkinGridListColumn
			{
				Name = "操作",
				CellTemplate = typeof(TextBtnMultiTemplate),
				DataPropertyName = "NowState"
			});
			// Pins column 0 (the index column) to 50 pixels.
			ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>
			{
				{
					0,
					50
				}
			});
		}

		private void RefreshGridData()
		{
			// Rebinds the whole list and selects the first row, so the preview always has a row to
			// show after a change.
			gridFileList.DataSource = FileLists;
			gridFileList.DataBind();
			if (gridFileList.Rows.Count > 0)
			{
				gridFileList.SelectedItem = gridFileList.Rows[0];
			}
			SetGridToolTip(gridFileList);
		}

		private void SetGridToolTip(DSkinGridList gridList)
		{
			foreach (DSkinGridListRow row in gridFileList.Rows)
			{
				foreach (DSkinGridListCell cell in row.Cells)
				{
					// Only plain text cells get a tooltip, so long file names can still be read in
					// full; templated cells are left alone.
					if (cell.Template == null)
					{
						cell.CellControl.ToolTip = cell.Text;
					}
				}
			}
		}

		private void SetControlState()
		{
			// Export is enabled only by DoDeleteWaterGridFiles when there are results; this method
			// only forces it off when the list is empty.
			if (FileLists.Count > 0)
			{
				btnDelFiles.EnableClick = true;
				pnlAfterSelFile.Visible = true;
				btnStart.EnableClick = true;
			}
			else
			{
				gridFileList.Rows.Clear();
				btnDelFiles.EnableClick = false;
				pnlAfterSelFile.Visible = false;
				btnStart.EnableClick = false;
				btnExport.EnableClick = false;
			}
		}

		private void gridFileList_AcceptTask(object sender, AcceptTaskEventArgs e)
		{
			DSkinGridListRow delpic = (DSkinGridListRow)e.Data;
			if (e.TaskName == "DeleteFile")
			{
				// Matches on the original path, which is unique in FileLists because both import
				// paths reject duplicates.
				WaterFileInfo wf = FileLists.Find((WaterFileInfo s) => s.FilePath == ((WaterFileInfo)delpic.RowData).FilePath);
				FileLists.Remove(wf);
				RefreshGridData();
				SetControlState();
			}
		}

		private void btnClear_MouseClick(object sender, MouseEventArgs e)
		{
			FileLists.Clear();
			RefreshGridData();
			SetControlState();
		}

		private void btnSelect_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.FileOk += ComFunction.FileDialog_FileOk;
				dialog.Multiselect = true;
				dialog.Filter = "PDF文件|*.pdf|所有文件|*.*";
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					string[] names = dialog.FileNames;
					for (int j = 0; j < names.Length; j++)
					{
						bool isAdd = false;
						// The duplicate test is an exact, case-sensitive string comparison of full
						// paths.
						for (int i = 0; i < FileLists.Count; i++)
						{
							if (!string.IsNullOrEmpty(FileLists[i].FilePath.ToString()) && names[j].Equals(FileLists[i].FilePath.ToString()))
							{
								MsgBox.ShowInformation("文件 " + Path.GetFileName(names[j]) + " 已经导入过了，不需要重复导入！");
								isAdd = true;
							}
						}
						if (!isAdd)
						{
							string filePath = names[j];
							string filename = Path.GetFileNameWithoutExtension(filePath);
							string fileName = Path.GetFileName(filePath);
							// Rejects a name if ReplaceFileName would alter it, then if cutting it
							// to 50 characters would alter it. A rejected file only shows a
							// message, and the other selected files are still added.
							if (!ComFunction.ReplaceFileName(filename).Equals(filename))
							{
								MsgBox.ShowInformation("文件 " + fileName + " 存在特殊字符，文件上传不成功！");
							}
							else if (!ComFunction.ReplaceAndSubFileName(filename, 50).Equals(filename))
							{
								MsgBox.ShowInformation("文件 " + fileName + " 文件名称长度超过50个字符，文件上传不成功！");
							}
							else
							{
								FileLists.Add(getFileInfo(names[j]));
							}
						}
					}
					RefreshGridData();
					// Passing nulls just refreshes the preview for the newly selected first row.
					gridFileList_ItemClick(null, null);
					SetControlState();
				}
			}
		}

		/// <summary>
		/// All or nothing: every dropped name is validated first, and any non-.pdf, duplicate or
		/// bad name returns before a single file is added.
		/// </summary>
		private void gridFileList_DragDrop(object sender, DragEventArgs e)
		{
			string[] names = (string[])e.Data.GetData(DataFormats.FileDrop);
			for (int i = 0; i < names.Length; i++)
			{
				if (Path.GetExtension(names[i]).ToLower() != ".pdf")
				{
					MsgBox.ShowInformation("该插件只支持PDF格式的文件！");
					return;
				}
				for (int j = 0; j < FileLists.Count; j++)
				{
					if (names[i].Equals(FileLists[j].FilePath.ToString()))
					{
						MsgBox.ShowInformation("文件 " + Path.GetFileName(names[i]) + " 已经导入过了，不需要重复导入！");
						return;
					}
				}
				string filePath = names[i];
				string filename = Path.GetFileNameWithoutExtension(filePath);
				string fileName = Path.GetFileName(filePath);
				if (!ComFunction.ReplaceFileName(filename).Equals(filename))
				{
					MsgBox.ShowInformation("文件 " + fileName + " 存在特殊字符，文件上传不成功！");
					return;
				}
				if (!ComFunction.ReplaceAndSubFileName(filename, 50).Equals(filename))
				{
					MsgBox.ShowInformation("文件 " + fileName + " 文件名称长度超过50个字符，文件上传不成功！");
					return;
				}
			}
			// Files are added only after every dropped name has passed validation.
			for (int k = 0; k < names.Length; k++)
			{
				WaterFileInfo wf = getFileInfo(names[k]);
				FileLists.Add(wf);
			}
			RefreshGridData();
			gridFileList_ItemClick(null, null);
			SetControlState();
		}

		private void gridFileList_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Link;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Copies the source into tempPath under a 32-hex-digit GUID prefix, so equal names from
		/// different folders do not collide. FileSize is shown in MB; for example, 3,145,728 bytes
		/// gives "3.00M".
		/// </summary>
		private WaterFileInfo getFileInfo(string FilePath)
		{
			WaterFileInfo wf = new WaterFileInfo();
			wf.FilePath = FilePath;
			wf.FileName = Path.GetFileName(FilePath);
			wf.NowState = "未处理";
			FileInfo fi = new FileInfo(FilePath);
			long realSize = fi.Length;
			wf.RealSize = realSize;
			wf.FileSize = (realSize / 1024d / 1024d).ToString("f2") + "M";
			string newpath = tempPath + Guid.NewGuid().ToString("N") + "_" + wf.FileName;
			File.Copy(FilePath, newpath);
			wf.TempFilePath = newpath;
			return wf;
		}

		private void BtnStart_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The thread only posts DoDeleteWater through BeginInvoke, so the processing
				// itself runs on the UI thread.
				Thread myNewThread = new Thread(DoDeleteWater);
				myNewThread.SetApartmentState(ApartmentState.STA);
				myNewThread.IsBackground = true;
				myNewThread.Start();
			}
		}

		private void DoDeleteWater()
		{
			if (base.InvokeRequired)
			{
				DoDeleteWaterDlg d = DoDeleteWater;
				BeginInvoke(d);
			}
			else
			{
				// Start is disabled for the duration of the run, so it cannot be triggered again
				// until processing finishes.
				btnStart.EnableClick = false;
				DoDeleteWaterGridFiles();
				btnStart.EnableClick = true;
			}
		}

		/// <summary>
		/// Rows whose result file still exists count as successes and are skipped, so pressing
		/// Start again only retries the rest.
		/// </summary>
		private void DoDeleteWaterGridFiles(int startIndex = 0)
		{
			int successNum = 0;
			for (int i = startIndex; i < gridFileList.RowCount; i++)
			{
				DSkinGridListRow row = gridFileList.Rows[i];
				WaterFileInfo fi = (WaterFileInfo)row.RowData;
				if (fi.DelWaterPDFPath != null && File.Exists(fi.DelWaterPDFPath))
				{
					successNum++;
					continue;
				}
				((DuiPictureBox)row.Cells[2].CellControl.Controls[0]).Image = Resources.loading;
				row.Cells[2].CellControl.Controls[1].Text = "正在去水印...";
				row.Cells[2].CellControl.Controls[1].ForeColor = Color.FromArgb(140, 140, 140);
				fi.NowState = "正在去水印";
				// The output name comes from the original base name in tempPath; for example,
				// a.pdf becomes a_去水印.pdf.
				string FilePath = tempPath + Path.GetFileNameWithoutExtension(fi.FilePath) + "_去水印.pdf";
				if (OperatePDF.ProcOne4XObject(fi.TempFilePath, FilePath))
				{
					fi.DelWaterPDFPath = FilePath;
					fi.NowState = "去水印成功";
					((DuiPictureBox)row.Cells[2].CellControl.Controls[0]).Image = Resources.sign_success;
					row.Cells[2].CellControl.Controls[1].Text = "去水印成功";
					row.Cells[2].CellControl.Controls[1].ForeColor = Color.FromArgb(13, 178, 129);
					successNum++;
					continue;
				}
				// DelWaterPDFPath stays unset on failure, which is what lets a later run retry
				// this row.
				fi.NowState = "去水印失败";
				row.Cells[2].CellControl.Controls[1].Text = "去水印失败";
				row.Cells[2].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
				((DuiPictureBox)row.Cells[2].CellControl.Controls[0]).Image = Resources.state_error;
			}
			// After the loop the list is rebound, and export is enabled only if at least one row
			// has a result.
			RefreshGridData();
			SetControlState();
			if (successNum > 0)
			{
				btnExport.EnableClick = true;
			}
			else
			{
				btnExport.EnableClick = false;
			}
		}

		private void pnlFile_SizeChanged(object sender, EventArgs e)
		{
			// Reapplies the same 45% split as ShowLoad whenever the file panel is resized.
			pnlPdfShow.Width = Convert.ToInt32(pnlAfterSelFile.Width * 0.45);
			ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>
			{
				{
					0,
					50
				}
			});
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folder = new FolderBrowserDialog();
			folder.Description = "选择文件导出到该目录";
			if (folder.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			string dir = folder.SelectedPath;
			foreach (WaterFileInfo fi in FileLists)
			{
				// Rows without a result are skipped silently.
				if (string.IsNullOrEmpty(fi.DelWaterPDFPath))
				{
					continue;
				}
				string newp = Path.Combine(dir, Path.GetFileName(fi.DelWaterPDFPath));
				try
				{
					// If the target exists, Yes overwrites it, and No asks for another path.
					// Cancelling that dialog skips only this file.
					if (File.Exists(newp))
					{
						if (MsgBox.ShowQuestionYesNo("已存在 " + newp + ", 是否覆盖?"))
						{
							File.Copy(fi.DelWaterPDFPath, newp, true);
						}
						else
						{
							SaveFileDialog dig = new SaveFileDialog();
							dig.Title = "选择导出后的文件目录";
							dig.Filter = "pdf(*.pdf)|*.pdf";
							if (dig.ShowDialog() == DialogResult.OK)
							{
								newp = dig.FileName;
								File.Copy(fi.DelWaterPDFPath, newp, true);
							}
							else
							{
								continue;
							}
						}
					}
					else
					{
						File.Copy(fi.DelWaterPDFPath, newp);
					}
				}
				catch
				{
					// Any copy failure stops the whole export; files already copied stay, and no
					// success message or folder window is shown.
					MsgBox.ShowInformation("文件 " + Path.GetFileName(newp) + " 导出失败，这个文件可能正在被别的程序调用");
					return;
				}
			}
			// Reached even when no row had a result, in which case nothing was copied.
			MsgBox.ShowOK("导出成功");
			Process.Start("explorer", dir);
		}

		private void gridFileList_ItemClick(object sender, DSkinGridListMouseEventArgs e)
		{
			ShowFileInfo();
		}

		/// <summary>
		/// The checkbox chooses what the preview shows: unchecked shows the temp copy of the
		/// original, checked shows the result file. Nothing happens if no row is selected.
		/// </summary>
		private void ShowFileInfo()
		{
			if (gridFileList.SelectedItem == null)
			{
				return;
			}
			WaterFileInfo fi = (WaterFileInfo)gridFileList.SelectedItem.RowData;
			if (!chkDelWater.Checked)
			{
				basePdf1.CloseFile();
				lblPreview.Text = "原文档";
				basePdf1.ShowFile(fi.TempFilePath, false, "");
			}
			else if (string.IsNullOrEmpty(fi.DelWaterPDFPath) || !File.Exists(fi.DelWaterPDFPath))
			{
				// With no result to show, the box is unchecked so its state matches what can be
				// displayed.
				MsgBox.ShowInformation("没有去除水印；请点击开始去水印再查看！");
				chkDelWater.Checked = false;
			}
			else
			{
				basePdf1.CloseFile();
				lblPreview.Text = "原文档";
				basePdf1.ShowFile(fi.DelWaterPDFPath, false, "");
			}
		}

		private void chkDelWater_CheckedChanged(object sender, EventArgs e)
		{
			ShowFileInfo();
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
		/// Builds the layout and wires the events: add → btnSelect_MouseClick, clear →
		/// btnClear_MouseClick, drag and resize on pnlFile, start, export, grid click and task, and
		/// the checkbox change.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPDFWatermark));
			pnlTop = new DSkinPanel();
			btnAddFiles = new TalreNex.Controls.BlueButton();
			tip = new DSkinLabel();
			btnDelFiles = new TalreNex.Controls.WhiteBlueButton();
			pnlBottom = new DSkinPanel();
			btnExport = new TalreNex.Controls.BlueButton();
			btnStart = new TalreNex.Controls.BlueButton();
			pnlFile = new DSkinPanel();
			pnlAfterSelFile = new DSkinPanel();
			gridFileList = new TalreNex.Controls.NormalGridList();
			pnlPdfShow = new DSkinPanel();
			chkDelWater = new DSkinCheckBox();
			lblPreview = new DSkinLabel();
			basePdf1 = new TorveRex.Bizlogic.Component.FileShowCtl();
			lblFilter = new DSkinLabel();
			lblImport1 = new TalreNex.Controls.ContentLabel();
			mainPanel.SuspendLayout();
			pnlTop.SuspendLayout();
			pnlBottom.SuspendLayout();
			pnlFile.SuspendLayout();
			pnlAfterSelFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gridFileList).BeginInit();
			pnlPdfShow.SuspendLayout();
			SuspendLayout();
			panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
			panTop.Size = new System.Drawing.Size(1070, 48);
			mainPanel.Controls.Add(pnlFile);
			mainPanel.Controls.Add(pnlBottom);
			mainPanel.Controls.Add(pnlTop);
			mainPanel.Padding = new Padding(20, 0, 20, 0);
			mainPanel.Size = new System.Drawing.Size(1070, 652);
			mainPanel.Text = "";
			maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
			pnlTop.BackColor = Color.Transparent;
			pnlTop.Controls.Add(btnAddFiles);
			pnlTop.Controls.Add(tip);
			pnlTop.Controls.Add(btnDelFiles);
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Location = new System.Drawing.Point(20, 0);
			pnlTop.Margin = new Padding(0);
			pnlTop.Name = "pnlTop";
			pnlTop.RightBottom = (Image)resources.GetObject("pnlTop.RightBottom");
			pnlTop.Size = new System.Drawing.Size(1030, 60);
			pnlTop.TabIndex = 6;
			btnAddFiles.BaseColor = Color.FromArgb(46, 108, 249);
			btnAddFiles.ButtonBorderWidth = 1;
			btnAddFiles.Cursor = Cursors.Hand;
			btnAddFiles.DialogResult = System.Windows.Forms.DialogResult.None;
			btnAddFiles.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnAddFiles.DuiBackgroundRender.Radius = 4;
			btnAddFiles.DuiBackgroundRender.RenderBorders = true;
			btnAddFiles.Font = new Font("PingFang SC", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnAddFiles.ForeColor = Color.White;
			btnAddFiles.HoverColor = Color.FromArgb(72, 128, 255);
			btnAddFiles.HoverImage = null;
			btnAddFiles.Location = new System.Drawing.Point(0, 14);
			btnAddFiles.Margin = new Padding(0);
			btnAddFiles.Name = "btnAddFiles";
			btnAddFiles.NormalImage = null;
			btnAddFiles.PressColor = Color.FromArgb(72, 128, 255);
			btnAddFiles.PressedImage = null;
			btnAddFiles.Radius = 4;
			btnAddFiles.ShowButtonBorder = true;
			btnAddFiles.Size = new System.Drawing.Size(89, 32);
			btnAddFiles.TabIndex = 20;
			btnAddFiles.Text = "添加文件";
			btnAddFiles.TextAlign = ContentAlignment.MiddleCenter;
			btnAddFiles.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnAddFiles.TextPadding = 0;
			btnAddFiles.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnAddFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(btnSelect_MouseClick);
			tip.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			tip.AutoEllipsis = true;
			tip.DrawFocusRectangle = true;
			tip.Font = new Font("PingFang SC", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			tip.ForeColor = Color.Red;
			tip.Location = new System.Drawing.Point(197, 28);
			tip.Margin = new Padding(0);
			tip.Name = "tip";
			tip.Size = new System.Drawing.Size(795, 18);
			tip.TabIndex = 19;
			tip.Text = "（拖动文件或选择文件上传解析，可支持选择多个文件，但只支持pdf格式！）";
			tip.TextAlign = ContentAlignment.MiddleLeft;
			tip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			dSkinToolTip.SetToolTip(tip, "（拖动文件或选择文件上传解析，可支持选择多个文件，但只支持pdf格式！）");
			btnDelFiles.ButtonBorderWidth = 1;
			btnDelFiles.Cursor = Cursors.Hand;
			btnDelFiles.DialogResult = System.Windows.Forms.DialogResult.None;
			btnDelFiles.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnDelFiles.DuiBackgroundRender.Radius = 4;
			btnDelFiles.DuiBackgroundRender.RenderBorders = true;
			btnDelFiles.Font = new Font("PingFang SC", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnDelFiles.ForeColor = Color.FromArgb(46, 108, 249);
			btnDelFiles.HoverColor = Color.FromArgb(245, 248, 255);
			btnDelFiles.HoverImage = null;
			btnDelFiles.Location = new System.Drawing.Point(99, 14);
			btnDelFiles.Margin = new Padding(0);
			btnDelFiles.Name = "btnDelFiles";
			btnDelFiles.NormalImage = null;
			btnDelFiles.PressColor = Color.FromArgb(245, 248, 255);
			btnDelFiles.PressedImage = null;
			btnDelFiles.Radius = 4;
			btnDelFiles.ShowButtonBorder = true;
			btnDelFiles.Size = new System.Drawing.Size(89, 32);
			btnDelFiles.TabIndex = 8;
			btnDelFiles.Text = "清空文件";
			btnDelFiles.TextAlign = ContentAlignment.MiddleCenter;
			btnDelFiles.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnDelFiles.TextPadding = 0;
			btnDelFiles.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnDelFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(btnClear_MouseClick);
			pnlBottom.BackColor = Color.Transparent;
			pnlBottom.Controls.Add(btnExport);
			pnlBottom.Controls.Add(btnStart);
			pnlBottom.Dock = DockStyle.Bottom;
			pnlBottom.Location = new System.Drawing.Point(20, 552);
			pnlBottom.Margin = new Padding(0);
			pnlBottom.Name = "pnlBottom";
			pnlBottom.RightBottom = (Image)resources.GetObject("pnlBottom.RightBottom");
			pnlBottom.Size = new System.Drawing.Size(1030, 100);
			pnlBottom.TabIndex = 8;
			btnExport.Anchor = AnchorStyles.None;
			btnExport.BaseColor = Color.FromArgb(46, 108, 249);
			btnExport.ButtonBorderWidth = 1;
			btnExport.Cursor = Cursors.Hand;
			btnExport.DialogResult = System.Windows.Forms.DialogResult.None;
			btnExport.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnExport.DuiBackgroundRender.Radius = 4;
			btnExport.DuiBackgroundRender.RenderBorders = true;
			btnExport.Font = new Font("PingFang SC", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnExport.ForeColor = Color.White;
			btnExport.HoverColor = Color.FromArgb(72, 128, 255);
			btnExport.HoverImage = null;
			btnExport.Location = new System.Drawing.Point(533, 34);
			btnExport.Margin = new Padding(0);
			btnExport.Name = "btnExport";
			btnExport.NormalImage = null;
			btnExport.PressColor = Color.FromArgb(72, 128, 255);
			btnExport.PressedImage = null;
			btnExport.Radius = 4;
			btnExport.ShowButtonBorder = true;
			btnExport.Size = new System.Drawing.Size(89, 32);
			btnExport.TabIndex = 9;
			btnExport.Text = "导 出";
			btnExport.TextAlign = ContentAlignment.MiddleCenter;
			btnExport.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnExport.TextPadding = 0;
			btnExport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnExport.Click += new System.EventHandler(btnExport_Click);
			btnStart.Anchor = AnchorStyles.None;
			btnStart.BaseColor = Color.FromArgb(46, 108, 249);
			btnStart.ButtonBorderWidth = 1;
			btnStart.Cursor = Cursors.Hand;
			btnStart.DialogResult = System.Windows.Forms.DialogResult.None;
			btnStart.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnStart.DuiBackgroundRender.Radius = 4;
			btnStart.DuiBackgroundRender.RenderBorders = true;
			btnStart.Font = new Font("PingFang SC", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnStart.ForeColor = Color.White;
			btnStart.HoverColor = Color.FromArgb(72, 128, 255);
			btnStart.HoverImage = null;
			btnStart.Location = new System.Drawing.Point(435, 34);
			btnStart.Margin = new Padding(0);
			btnStart.Name = "btnStart";
			btnStart.NormalImage = null;
			btnStart.PressColor = Color.FromArgb(72, 128, 255);
			btnStart.PressedImage = null;
			btnStart.Radius = 4;
			btnStart.ShowButtonBorder = true;
			btnStart.Size = new System.Drawing.Size(89, 32);
			btnStart.TabIndex = 8;
			btnStart.Text = "开始";
			btnStart.TextAlign = ContentAlignment.MiddleCenter;
			btnStart.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnStart.TextPadding = 0;
			btnStart.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnStart.MouseClick += new System.Windows.Forms.MouseEventHandler(BtnStart_MouseClick);
			pnlFile.AllowDrop = true;
			pnlFile.BackColor = Color.Transparent;
			pnlFile.Controls.Add(pnlAfterSelFile);
			pnlFile.Controls.Add(lblFilter);
			pnlFile.Controls.Add(lblImport1);
			pnlFile.Dock = DockStyle.Fill;
			pnlFile.DuiBackgroundRender.BorderColor = Color.FromArgb(189, 190, 191);
			pnlFile.DuiBackgroundRender.BorderType = BorderTypes.Dash;
			pnlFile.DuiBackgroundRender.RenderBorders = true;
			pnlFile.Location = new System.Drawing.Point(20, 60);
			pnlFile.Margin = new Padding(0);
			pnlFile.Name = "pnlFile";
			pnlFile.RightBottom = (Image)resources.GetObject("pnlFile.RightBottom");
			pnlFile.Size = new System.Drawing.Size(1030, 492);
			pnlFile.TabIndex = 9;
			pnlFile.SizeChanged += new System.EventHandler(pnlFile_SizeChanged);
			pnlFile.DragDrop += new System.Windows.Forms.DragEventHandler(gridFileList_DragDrop);
			pnlFile.DragEnter += new System.Windows.Forms.DragEventHandler(gridFileList_DragEnter);
			pnlAfterSelFile.BackColor = Color.Transparent;
			pnlAfterSelFile.Controls.Add(gridFileList);
			pnlAfterSelFile.Controls.Add(pnlPdfShow);
			pnlAfterSelFile.Dock = DockStyle.Fill;
			pnlAfterSelFile.Location = new System.Drawing.Point(0, 0);
			pnlAfterSelFile.Margin = new Padding(0);
			pnlAfterSelFile.Name = "pnlAfterSelFile";
			pnlAfterSelFile.RightBottom = (Image)resources.GetObject("pnlAfterSelFile.RightBottom");
			pnlAfterSelFile.Size = new System.Drawing.Size(1030, 492);
			pnlAfterSelFile.TabIndex = 13;
			pnlAfterSelFile.Text = "dSkinPanel1";
			gridFileList.BackPageButton.AdaptImage = true;
			gridFileList.BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			gridFileList.BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			gridFileList.BackPageButton.Cursor = Cursors.Hand;
			gridFileList.BackPageButton.Font = new Font("PingFang SC", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			gridFileList.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			gridFileList.BackPageButton.Location = new System.Drawing.Point(462, 4);
			gridFileList.BackPageButton.Name = "BackPageButton";
			gridFileList.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
			gridFileList.BackPageButton.Radius = 0;
			gridFileList.BackPageButton.Size = new System.Drawing.Size(50, 24);
			gridFileList.BackPageButton.Text = "后5页";
			gridFileList.BackPageButton.TextAlign = ContentAlignment.MiddleCenter;
			gridFileList.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			gridFileList.Borders.AllColor = Color.FromArgb(230, 230, 230);
			gridFileList.Borders.BottomColor = Color.FromArgb(230, 230, 230);
			gridFileList.Borders.LeftColor = Color.FromArgb(230, 230, 230);
			gridFileList.Borders.RightColor = Color.FromArgb(230, 230, 230);
			gridFileList.Borders.TopColor = Color.FromArgb(230, 230, 230);
			gridFileList.ColumnHeight = 42;
			gridFileList.Dock = DockStyle.Fill;
			gridFileList.DoubleItemsBackColor = Color.Transparent;
			gridFileList.DuiBackgroundRender.BorderColor = Color.FromArgb(184, 187, 189);
			gridFileList.DuiBackgroundRender.BorderType = BorderTypes.Dash;
			gridFileList.DuiBackgroundRender.RenderBorders = true;
			gridFileList.EnabledOrder = true;
			gridFileList.EnablePage = false;
			gridFileList.FirstPageButton.AdaptImage = true;
			gridFileList.FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			gridFileList.FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			gridFileList.FirstPageButton.Cursor = Cursors.Hand;
			gridFileList.FirstPageButton.Font = new Font("PingFang SC", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			gridFileList.FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			gridFileList.FirstPageButton.Location = new System.Drawing.Point(414, 4);
			gridFileList.FirstPageButton.Name = "FirstPageButton";
			gridFileList.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
			gridFileList.FirstPageButton.Radius = 0;
			gridFileList.FirstPageButton.Size = new System.Drawing.Size(44, 24);
			gridFileList.FirstPageButton.Text = "首页";
			gridFileList.FirstPageButton.TextAlign = ContentAlignment.MiddleCenter;
			gridFileList.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			gridFileList.Font = new Font("PingFang SC", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			gridFileList.ForeColor = Color.FromArgb(102, 102, 102);
			gridFileList.GoPageButton.AdaptImage = true;
			gridFileList.GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			gridFileList.GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);
			gridFileList.GoPageButton.Cursor = Cursors.Hand;
			gridFileList.GoPageButton.Font = new Font("PingFang SC", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			gridFileList.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			gridFileList.GoPageButton.Location = new System.Drawing.Point(290, 4);
			gridFileList.GoPageButton.Name = "GoPageButton";
			gridFileList.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
			gridFileList.GoPageButton.Radius = 0;
			gridFileList.GoPageButton.Size = new System.Drawing.Size(44, 24);
			gridFileList.GoPageButton.Text = "GO";
			gridFileList.GoPageButton.TextAlign = ContentAlignment.MiddleCenter;
			gridFileList.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			gridFileList.GridLineColor = Color.FromArgb(230, 230, 230);
			gridFileList.HeaderFont = new Font("PingFang SC", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			gridFileList.HeaderForeColor = Color.Gray;
			gridFileList.HoverItemsBackColor = Color.Empty;
			gridFileList.HScrollBar.AutoSize = false;
			gridFileList.HScrollBar.BackColor = Color.Transparent;
			gridFileList.HScrollBar.Fillet = true;
			gridFileList.HScrollBar.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			gridFileList.HScrollBar.Location = new System.Drawing.Point(0, 57);
			gridFileList.HScrollBar.Maximum = 1;
			gridFileList.HScrollBar.Name = "";
			gridFileList.HScrollBar.Orientation = Orientation.Horizontal;
			gridFileList.HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
			gridFileList.HScrollBar.ScrollBarLenght = 10;
			gridFileList.HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
			gridFileList.HScrollBar.ScrollBarPartitionWidth = new Padding(5);
			gridFileList.HScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
			gridFileList.HScrollBar.Size = new System.Drawing.Size(618, 8);
			gridFileList.HScrollBar.Visible = false;
			gridFileList.LastPageButton.AdaptImage = true;
			gridFileList.LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			gridFileList.LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			gridFileList.LastPageButton.Cursor = Cursors.Hand;
			gridFileList.LastPageButton.Font = new Font("PingFang SC", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			gridFileList.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			gridFileList.LastPageButton.Location = new System.Drawing.Point(570, 4);
			gridFileList.LastPageButton.Name = "LastPageButton";
			gridFileList.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
			gridFileList.LastPageButton.Radius = 0;
			gridFileList.LastPageButton.Size = new System.Drawing.Size(44, 24);
			gridFileList.LastPageButton.Text = "末页";
			gridFileList.LastPageButton.TextAlign = ContentAlignment.MiddleCenter;
			gridFileList.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			gridFileList.Location = new System.Drawing.Point(0, 0);
			gridFileList.Margin = new Padding(0);
			gridFileList.Name = "gridFileList";
			gridFileList.NextPageButton.AdaptImage = true;
			gridFileList.NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			gridFileList.NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			gridFileList.NextPageButton.Cursor = Cursors.Hand;
			gridFileList.NextPageButton.Font = new Font("PingFang SC", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			gridFileList.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			gridFileList.NextPageButton.Location = new System.Drawing.Point(516, 4);
			gridFileList.NextPageButton.Name = "NextPageButton";
			gridFileList.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
			gridFileList.NextPageButton.Radius = 0;
			gridFileList.NextPageButton.Size = new System.Drawing.Size(50, 24);
			gridFileList.NextPageButton.Text = "后5页";
			gridFileList.NextPageButton.TextAlign = ContentAlignment.MiddleCenter;
			gridFileList.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			gridFileList.RowHeight = 40;
			gridFileList.SelectedItem = null;
			gridFileList.SelectedItemsBackColor = Color.FromArgb(242, 248, 250);
			gridFileList.Size = new System.Drawing.Size(618, 492);
			gridFileList.TabIndex = 5;
			gridFileList.VScrollBar.AutoSize = false;
			gridFileList.VScrollBar.BackColor = Color.Transparent;
			gridFileList.VScrollBar.BitmapCache = true;
			gridFileList.VScrollBar.Fillet = true;
			gridFileList.VScrollBar.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			gridFileList.VScrollBar.LargeChange = 1000;
			gridFileList.VScrollBar.Location = new System.Drawing.Point(609, 1);
			gridFileList.VScrollBar.Margin = new Padding(1);
			gridFileList.VScrollBar.Maximum = 10000;
			gridFileList.VScrollBar.Name = "";
			gridFileList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
			gridFileList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
			gridFileList.VScrollBar.ScrollBarPartitionWidth = new Padding(5);
			gridFileList.VScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
			gridFileList.VScrollBar.ShowArrow = false;
			gridFileList.VScrollBar.Size = new System.Drawing.Size(8, 447);
			gridFileList.VScrollBar.SmallChange = 500;
			gridFileList.VScrollBar.Visible = false;
			gridFileList.ItemClick += new System.EventHandler<DSkin.Controls.DSkinGridListMouseEventArgs>(gridFileList_ItemClick);
			gridFileList.AcceptTask += new System.EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(gridFileList_AcceptTask);
			pnlPdfShow.BackColor = Color.FromArgb(242, 248, 250);
			pnlPdfShow.Controls.Add(chkDelWater);
			pnlPdfShow.Controls.Add(lblPreview);
			pnlPdfShow.Controls.Add(basePdf1);
			pnlPdfShow.Dock = DockStyle.Right;
			pnlPdfShow.DuiBackgroundRender.BorderColor = Color.FromArgb(184, 187, 189);
			pnlPdfShow.DuiBackgroundRender.BorderType = BorderTypes.Dash;
			pnlPdfShow.DuiBackgroundRender.RenderBorders = true;
			pnlPdfShow.Location = new System.Drawing.Point(618, 0);
			pnlPdfShow.Margin = new Padding(0);
			pnlPdfShow.Name = "pnlPdfShow";
			pnlPdfShow.RightBottom = (Image)resources.GetObject("pnlPdfShow.RightBottom");
			pnlPdfShow.Size = new System.Drawing.Size(412, 492);
			pnlPdfShow.TabIndex = 13;
			chkDelWater.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			chkDelWater.CheckAlign = ContentAlignment.MiddleLeft;
			chkDelWater.Checked = false;
			chkDelWater.CheckedNormal = Resources.chkFlag;
			chkDelWater.CheckFlagColor = Color.White;
			chkDelWater.CheckFlagColorDisabled = Color.Gray;
			chkDelWater.CheckRectBackColorDisabled = Color.Silver;
			chkDelWater.CheckRectBackColorHighLight = Color.Empty;
			chkDelWater.CheckRectBackColorNormal = Color.FromArgb(248, 250, 253);
			chkDelWater.CheckRectBackColorPressed = Color.Empty;
			chkDelWater.CheckRectColor = Color.Empty;
			chkDelWater.CheckRectColorDisabled = Color.Gray;
			chkDelWater.CheckRectWidth = 16;
			chkDelWater.CheckState = System.Windows.Forms.CheckState.Unchecked;
			chkDelWater.Cursor = Cursors.Hand;
			chkDelWater.Font = new Font("PingFang SC", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			chkDelWater.ForeColor = Color.FromArgb(51, 51, 51);
			chkDelWater.InnerPaddingWidth = 2;
			chkDelWater.InnerRectInflate = 3;
			chkDelWater.Location = new System.Drawing.Point(316, 16);
			chkDelWater.Margin = new Padding(0);
			chkDelWater.Name = "chkDelWater";
			chkDelWater.Size = new System.Drawing.Size(77, 21);
			chkDelWater.SpaceBetweenCheckMarkAndText = 3;
			chkDelWater.TabIndex = 20;
			chkDelWater.Text = "去水印后";
			chkDelWater.TextColorDisabled = Color.Gray;
			chkDelWater.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			chkDelWater.UncheckedNormal = Resources.unChkFlag;
			chkDelWater.CheckedChanged += new System.EventHandler(chkDelWater_CheckedChanged);
			lblPreview.Font = new Font("PingFang SC", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblPreview.ForeColor = Color.FromArgb(51, 51, 51);
			lblPreview.Location = new System.Drawing.Point(19, 15);
			lblPreview.Name = "lblPreview";
			lblPreview.Size = new System.Drawing.Size(63, 21);
			lblPreview.TabIndex = 14;
			lblPreview.Text = "原文档";
			lblPreview.TextAlign = ContentAlignment.MiddleCenter;
			basePdf1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			basePdf1.BackColor = Color.Transparent;
			basePdf1.BZTCode = null;
			basePdf1.Location = new System.Drawing.Point(19, 39);
			basePdf1.Margin = new Padding(0);
			basePdf1.Name = "basePdf1";
			basePdf1.PDFViewMode = 6;
			basePdf1.Size = new System.Drawing.Size(374, 444);
			basePdf1.TabIndex = 13;
			lblFilter.Anchor = AnchorStyles.None;
			lblFilter.AutoEllipsis = true;
			lblFilter.Font = new Font("PingFang SC", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFilter.ForeColor = Color.FromArgb(115, 119, 123);
			lblFilter.Location = new System.Drawing.Point(455, 254);
			lblFilter.Name = "lblFilter";
			lblFilter.Size = new System.Drawing.Size(119, 21);
			lblFilter.TabIndex = 6;
			lblFilter.Text = "支持.pdf格式的文件";
			lblFilter.TextAlign = ContentAlignment.MiddleCenter;
			lblImport1.Anchor = AnchorStyles.None;
			lblImport1.AutoEllipsis = true;
			lblImport1.AutoSize = false;
			lblImport1.Cursor = Cursors.Default;
			lblImport1.Font = new Font("PingFang SC", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblImport1.ForeColor = Color.FromArgb(29, 31, 36);
			lblImport1.Location = new System.Drawing.Point(468, 222);
			lblImport1.Margin = new Padding(0);
			lblImport1.Name = "lblImport1";
			lblImport1.Size = new System.Drawing.Size(92, 21);
			lblImport1.TabIndex = 4;
			lblImport1.Text = "拖动文件至此";
			lblImport1.TextAlign = ContentAlignment.MiddleCenter;
			lblImport1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			AllowDrop = false;
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(1070, 700);
			CloseBox.Size = new System.Drawing.Size(45, 45);
			Name = "frmPDFWatermark";
			ShowInTaskbar = true;
			ShowMaxButton = false;
			ShowMinButton = false;
			Text = "PDF文件去水印";
			mainPanel.ResumeLayout(false);
			pnlTop.ResumeLayout(false);
			pnlTop.PerformLayout();
			pnlBottom.ResumeLayout(false);
			pnlBottom.PerformLayout();
			pnlFile.ResumeLayout(false);
			pnlFile.PerformLayout();
			pnlAfterSelFile.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)gridFileList).EndInit();
			pnlPdfShow.ResumeLayout(false);
			pnlPdfShow.PerformLayout();
			ResumeLayout(false);
		}
	}
}
