/*
 * Builds a window where the user gathers documents and images, orders them, and merges them into
 * one PDF written to a chosen folder under a chosen name. Files enter through the open dialog or
 * by dropping them on the file panel, and each becomes a MergeFileInfo in FileLists with a 1-based
 * SortNo. FileLists is the shared state: every add, delete, move or clear edits it, and
 * RefreshGridData re-sorts and rebinds it to the grid. Starting the merge validates the name and
 * path, then walks the grid rows in order. Each file is copied into a fresh temporary folder and
 * converted to PDF unless it already is one. The PDFs are joined into a temporary output file,
 * which is then copied to the destination.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using TorveRex.UI.Utility;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm
{
	public class frmMergePDF : BaseForm
	{
		public frmMergePDF()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Creates an empty FileLists before the grid is set up, because SetControlState reads its
		/// Count. On Windows 7 or 8 the drop label is centred horizontally; with the designer sizes
		/// (1030 − 92) / 2 = 469.
		/// </summary>
		public override void ShowLoad()
		{
			this.FileLists = new List<MergeFileInfo>();
			if (ComFunction.IsWindows7 || ComFunction.IsWindows8())
			{
				this.lblImport1.Location = new Point((this.pnlFile.Width - this.lblImport1.Width) / 2, this.lblImport1.Location.Y);
			}
			this.SetGridFileList();
			this.SetControlState();
		}

		/// <summary>
		/// Rebuilds the five columns with widths of 60/10/10/10/10 percent of the panel width, so
		/// 1030 gives 618 and 103 for each of the rest. Both the status and action columns bind
		/// NowState. The status column is index 3, which DoMergeGridFiles addresses directly.
		/// </summary>
		private void SetGridFileList()
		{
			this.gridFileList.Columns.Clear();
			this.gridFileList.HScrollBar.Visible = false;
			this.gridFileList.HScrollBar.Height = 0;
			this.gridFileList.Columns.Add(new DSkinGridListColumn
			{
				Name = "文件名称",
				Width = Convert.ToInt32((double)this.pnlFile.Width * 0.6),
				DataPropertyName = "FileName",
				DockStyle = DockStyle.Left
			});
			this.gridFileList.Columns.Add(new DSkinGridListColumn
			{
				Name = "文件大小",
				Width = Convert.ToInt32((double)this.pnlFile.Width * 0.1),
				DataPropertyName = "FileSize"
			});
			this.gridFileList.Columns.Add(new DSkinGridListColumn
			{
				Name = "排序",
				Width = Convert.ToInt32((double)this.pnlFile.Width * 0.1),
				CellTemplate = typeof(GridListSortTemplate),
				DataPropertyName = "SortNo"
			});
			this.gridFileList.Columns.Add(new DSkinGridListColumn
			{
				Name = "状态",
				Width = Convert.ToInt32((double)this.pnlFile.Width * 0.1),
				CellTemplate = typeof(ImgTextTemplate),
				DataPropertyName = "NowState"
			});
			this.gridFileList.Columns.Add(new DSkinGridListColumn
			{
				Name = "操作",
				Width = Convert.ToInt32((double)this.pnlFile.Width * 0.1),
				CellTemplate = typeof(TextBtnMultiTemplate),
				DataPropertyName = "NowState"
			});
		}

		/// <summary>
		/// Sorts numerically, so "10" follows "9", and replaces FileLists with the sorted copy.
		/// Tooltips are reapplied after DataBind because binding recreates the rows.
		/// </summary>
		private void RefreshGridData()
		{
			this.FileLists = (from o in this.FileLists
			orderby Convert.ToInt32(o.SortNo)
			select o).ToList<MergeFileInfo>();
			this.gridFileList.DataSource = this.FileLists;
			this.gridFileList.DataBind();
			this.SetGridToolTip(this.gridFileList);
		}

		/// <summary>
		/// Only cells without a template get a tooltip, set to their own text, so long file names
		/// stay readable.
		/// </summary>
		private void SetGridToolTip(DSkinGridList gridList)
		{
			foreach (object obj in this.gridFileList.Rows)
			{
				foreach (DSkinGridListCell dskinGridListCell in ((DSkinGridListRow)obj).Cells)
				{
					if (dskinGridListCell.Template == null)
					{
						dskinGridListCell.CellControl.ToolTip = dskinGridListCell.Text;
					}
				}
			}
		}

		/// <summary>
		/// With no files, it clears the rows and disables start and clear, so a merge can't begin
		/// on an empty list.
		/// </summary>
		private void SetControlState()
		{
			if (this.FileLists.Count > 0)
			{
				this.gridFileList.Visible = true;
				this.btnStart.EnableClick = true;
				this.btnDelFiles.EnableClick = true;
				return;
			}
			this.gridFileList.Rows.Clear();
			this.gridFileList.Visible = false;
			this.btnStart.EnableClick = false;
			this.btnDelFiles.EnableClick = false;
		}

		/// <summary>
		/// Handles the action column's tasks, which arrive as a label followed by ';' and an
		/// optional number. After a delete, the remaining items are renumbered 1..n so SortNo stays
		/// equal to list position. The move branches rely on that equality.
		/// </summary>
		private void gridFileList_AcceptTask(object sender, AcceptTaskEventArgs e)
		{
			DSkinGridListRow delpic = (DSkinGridListRow)e.Data;
			if (e.TaskName.Equals("删除;"))
			{
				// Matches by FilePath, so the item is found even if the row object is not the same
				// instance as the list item.
				MergeFileInfo objdel = this.FileLists.Find((MergeFileInfo s) => s.FilePath == ((MergeFileInfo)delpic.RowData).FilePath);
				this.FileLists.Remove(objdel);
				this.FileLists = (from o in this.FileLists
				orderby Convert.ToInt32(o.SortNo)
				select o).ToList<MergeFileInfo>();
				for (int i = 1; i <= this.FileLists.Count; i++)
				{
					this.FileLists[i - 1].SortNo = Convert.ToString(i);
				}
				this.RefreshGridData();
				this.SetControlState();
				return;
			}
			if (e.TaskName.Contains("下移;") && e.TaskName.Contains(";"))
			{
				// For the down task with number n=3, index 2 gets SortNo "2" and index 1 gets "3".
				// The re-sort in RefreshGridData then swaps those two entries.
				int num = Convert.ToInt32(e.TaskName.Split(new char[]
				{
					';'
				})[1]);
				this.FileLists[Convert.ToInt32(num - 1)].SortNo = Convert.ToString(num - 1);
				this.FileLists[Convert.ToInt32(num - 2)].SortNo = Convert.ToString(num);
				this.RefreshGridData();
				return;
			}
			if (e.TaskName.Contains("上移;") && e.TaskName.Contains(";"))
			{
				// For the up task with number n=2, index 1 gets SortNo "3" and index 2 gets "2".
				// The re-sort swaps them, giving back SortNo values that equal positions.
				int num2 = Convert.ToInt32(e.TaskName.Split(new char[]
				{
					';'
				})[1]);
				this.FileLists[Convert.ToInt32(num2 - 1)].SortNo = Convert.ToString(num2 + 1);
				this.FileLists[Convert.ToInt32(num2)].SortNo = Convert.ToString(num2);
				this.RefreshGridData();
			}
		}

		private void btnClear_MouseClick(object sender, MouseEventArgs e)
		{
			this.FileLists.Clear();
			this.RefreshGridData();
			this.SetControlState();
		}

		/// <summary>
		/// Uses the left button only. Each chosen file is checked against the list as it grows, so
		/// a file already listed shows a message and is skipped. The rest are appended with SortNo
		/// continuing from the current count.
		/// </summary>
		private void btnSelect_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.FileOk += ComFunction.FileDialog_FileOk;
				openFileDialog.Multiselect = true;
				openFileDialog.Filter = "支持的文档格式|*.pdf;*.doc;*.docx;*.ceb;*.html;*.txt;*.rtf;*.mht;*.jpg;*.png;*.bmp;*.jpeg;*.misp;*.misx;*.xls;*.xlsx;*.ppt;*.pptx;*.gb;*.xps";
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					string[] fileNames = openFileDialog.FileNames;
					int num = this.FileLists.Count;
					for (int i = 0; i < fileNames.Length; i++)
					{
						bool flag = false;
						for (int j = 0; j < this.FileLists.Count; j++)
						{
							if (!string.IsNullOrEmpty(this.FileLists[j].FilePath.ToString()) && fileNames[i].Equals(this.FileLists[j].FilePath.ToString()))
							{
								MsgBox.ShowInformation("文件'" + Path.GetFileName(fileNames[i]) + "'已在待处理列表");
								flag = true;
							}
						}
						if (!flag)
						{
							num++;
							this.FileLists.Add(this.getFileInfo(fileNames[i], num));
						}
					}
					this.RefreshGridData();
					this.SetControlState();
				}
			}
		}

		/// <summary>
		/// Works all-or-nothing: an extension outside the checked set, or a path already in the
		/// list, stops the whole drop before anything is added. Extensions are lower-cased, so
		/// ".PDF" passes.
		/// </summary>
		private void gridFileList_DragDrop(object sender, DragEventArgs e)
		{
			string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
			for (int i = 0; i < array.Length; i++)
			{
				if (Path.GetExtension(array[i]).ToLower() != ".pdf" && Path.GetExtension(array[i]).ToLower() != ".doc" && Path.GetExtension(array[i]).ToLower() != ".docx" && Path.GetExtension(array[i]).ToLower() != ".ceb" && Path.GetExtension(array[i]).ToLower() != ".html" && Path.GetExtension(array[i]).ToLower() != ".txt" && Path.GetExtension(array[i]).ToLower() != ".rtf" && Path.GetExtension(array[i]).ToLower() != ".mht" && Path.GetExtension(array[i]).ToLower() != ".jpg" && Path.GetExtension(array[i]).ToLower() != ".png" && Path.GetExtension(array[i]).ToLower() != ".bmp" && Path.GetExtension(array[i]).ToLower() != ".jpeg" && Path.GetExtension(array[i]).ToLower() != ".misp" && Path.GetExtension(array[i]).ToLower() != ".misx")
				{
					MsgBox.ShowInformation("文件类型错误只允许: 'pdf,doc,docx,ceb,html,txt,rtf,mht,jpg,png,bmp,jpeg,misp,misx,xls,xlsx,ppt,pptx,gb,xps'");
					return;
				}
				for (int j = 0; j < this.FileLists.Count; j++)
				{
					if (array[i].Equals(this.FileLists[j].FilePath.ToString()))
					{
						MsgBox.ShowInformation("文件'" + Path.GetFileName(array[i]) + "'已在待处理列表");
						return;
					}
				}
			}
			// Numbering continues from the current count, so two files dropped onto a list of 3
			// get SortNo 4 and 5.
			int num = this.FileLists.Count;
			for (int k = 0; k < array.Length; k++)
			{
				num++;
				MergeFileInfo mergeFileInfo = this.getFileInfo(array[k], num);
				this.FileLists.Add(mergeFileInfo);
			}
			this.RefreshGridData();
			this.SetControlState();
		}

		/// <summary>
		/// Link is shown only for file drops; anything else is refused before DragDrop runs.
		/// </summary>
		private void gridFileList_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Link;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Builds one list entry. FileInfo.Length throws if the path no longer exists. FileSize is
		/// megabytes to two decimals, so 1,572,864 bytes gives "1.50MB". RealSize keeps the exact
		/// byte count that the merge later checks.
		/// </summary>
		private MergeFileInfo getFileInfo(string FilePath, int fileNum)
		{
			MergeFileInfo mergeFileInfo = new MergeFileInfo
			{
				FilePath = FilePath,
				FileName = Path.GetFileName(FilePath),
				NowState = "等待转换"
			};
			FileInfo fileInfo = new FileInfo(FilePath);
			long length = fileInfo.Length;
			mergeFileInfo.RealSize = length;
			mergeFileInfo.FileSize = ((double)length / 1024.0 / 1024.0).ToString("f2") + "MB";
			mergeFileInfo.SortNo = Convert.ToString(fileNum);
			return mergeFileInfo;
		}

		/// <summary>
		/// Validation happens in this order: name present, name unchanged by ReplaceFileName, name
		/// unchanged by ReplaceAndSubFileName with limit 50, then output path present. Any failure
		/// shows a message and returns.
		/// </summary>
		private void BtnStart_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			if (string.IsNullOrEmpty(this.txtOutName.Text))
			{
				MsgBox.ShowInformation("请输入输出文件名称");
				return;
			}
			if (!ComFunction.ReplaceFileName(this.txtOutName.Text).Equals(this.txtOutName.Text))
			{
				MsgBox.ShowInformation("禁止在输出文件名中插入特殊字符：'，/，\\，|，:，?，%，<，>，空格，\"，*，换行 ");
				return;
			}
			if (!ComFunction.ReplaceAndSubFileName(this.txtOutName.Text, 50).Equals(this.txtOutName.Text))
			{
				MsgBox.ShowInformation("输出文件名过长,请缩短文件名");
				return;
			}
			if (string.IsNullOrEmpty(this.txtOutPath.Text))
			{
				MsgBox.ShowInformation("请选择输出文件路径");
				return;
			}
			// The thread is STA and a background thread, so it does not keep the process alive on
			// exit.
			Thread thread = new Thread(new ThreadStart(this.DoMerge));
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Called from the worker thread, it posts itself back to the form's thread with
		/// BeginInvoke and returns. The merge itself therefore runs on the UI thread. The start
		/// button is disabled for the length of the merge.
		/// </summary>
		private void DoMerge()
		{
			if (base.InvokeRequired)
			{
				frmMergePDF.DoMergeDlg method = new frmMergePDF.DoMergeDlg(this.DoMerge);
				base.BeginInvoke(method, new object[0]);
				return;
			}
			this.btnStart.EnableClick = false;
			this.DoMergeGridFiles(0);
			this.btnStart.EnableClick = true;
		}

		private void DoMergeGridFiles(int startIndex = 0)
		{
			string text = base.TBContext.FileTmpPath;
			text += "\\";
			text += Guid.NewGuid().ToString();
			text += "\\";
			DirectoryOpi.Exists(text, true);
			string text2 = "@|";
			int num = 0;
			for (int i = startIndex; i < this.gridFileList.RowCount; i++)
			{
				DSkinGridListRow dskinGridListRow = this.gridFileList.Rows[i];
				MergeFileInfo mergeFileInfo = (MergeFileInfo)dskinGridListRow.RowData;
				// A row converted in an earlier run, whose PDF still exists, is reused without
				// converting again.
				if (mergeFileInfo.ConverPDFPath != null && File.Exists(mergeFileInfo.ConverPDFPath))
				{
					text2 = string.Concat(new string[]
					{
						text2,
						"*||",
						num.ToString(),
						"* /**",
						ComFunction.ReplaceZhunYiFileName(mergeFileInfo.FileName),
						"*<<&",
						mergeFileInfo.ConverPDFPath,
						"*||"
					});
					num++;
				}
				else if (FileOpi.IsFileOccupied(new string[]
				{
					mergeFileInfo.FilePath
				}))
				{
					// A locked source file marks its row failed and ends the whole merge, so no
					// output is produced.
					MsgBox.ShowInformation("文件'" + mergeFileInfo.FileName + "'正在被占用");
					((DuiPictureBox)dskinGridListRow.Cells[3].CellControl.Controls[0]).Image = Resources.state_error;
					dskinGridListRow.Cells[3].CellControl.Controls[1].Text = "转换失败";
					dskinGridListRow.Cells[3].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
					mergeFileInfo.NowState = "等待转换";
					return;
				}
				else
				{
					// A zero-byte size recorded when the file was added is treated as a missing
					// file and also ends the merge.
					if (mergeFileInfo.RealSize == 0L)
					{
						MsgBox.ShowInformation("文件'" + mergeFileInfo.FileName + "'不存在");
						((DuiPictureBox)dskinGridListRow.Cells[3].CellControl.Controls[0]).Image = Resources.state_error;
						dskinGridListRow.Cells[3].CellControl.Controls[1].Text = "转换失败";
						dskinGridListRow.Cells[3].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
						mergeFileInfo.NowState = "等待转换";
						return;
					}
					((DuiPictureBox)dskinGridListRow.Cells[3].CellControl.Controls[0]).Image = Resources.loading;
					dskinGridListRow.Cells[3].CellControl.Controls[1].Text = "转换中";
					dskinGridListRow.Cells[3].CellControl.Controls[1].ForeColor = Color.FromArgb(140, 140, 140);
					mergeFileInfo.NowState = "转换中";
					// The source is copied under a GUID name with its original extension, so
					// conversion works on the copy and the user's file is left alone.
					string text3 = text + Guid.NewGuid().ToString() + Path.GetExtension(mergeFileInfo.FilePath);
					File.Copy(mergeFileInfo.FilePath, text3);
					if (Path.GetExtension(mergeFileInfo.FilePath).ToLower() == ".pdf")
					{
						text2 = string.Concat(new string[]
						{
							text2,
							"*||",
							num.ToString(),
							"* /**",
							ComFunction.ReplaceZhunYiFileName(mergeFileInfo.FileName),
							"*<<&",
							text3,
							"*||"
						});
						num++;
						mergeFileInfo.ConverPDFPath = text3;
						mergeFileInfo.NowState = "已转换";
						((DuiPictureBox)dskinGridListRow.Cells[3].CellControl.Controls[0]).Image = Resources.sign_success;
						dskinGridListRow.Cells[3].CellControl.Controls[1].Text = "已转换";
						dskinGridListRow.Cells[3].CellControl.Controls[1].ForeColor = Color.FromArgb(13, 178, 129);
					}
					else
					{
						string text4 = text + Guid.NewGuid().ToString() + ".pdf";
						// An empty return from ConvertFile2PDF means success. On failure the row
						// is marked failed and left out of the merge, but the loop continues with
						// the next file.
						if (string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(text3, text4, false, false)))
						{
							text2 = string.Concat(new string[]
							{
								text2,
								"*||",
								num.ToString(),
								"* /**",
								ComFunction.ReplaceZhunYiFileName(mergeFileInfo.FileName),
								"*<<&",
								text4,
								"*||"
							});
							num++;
							mergeFileInfo.ConverPDFPath = text4;
							mergeFileInfo.NowState = "已转换";
							((DuiPictureBox)dskinGridListRow.Cells[3].CellControl.Controls[0]).Image = Resources.sign_success;
							dskinGridListRow.Cells[3].CellControl.Controls[1].Text = "已转换";
							dskinGridListRow.Cells[3].CellControl.Controls[1].ForeColor = Color.FromArgb(13, 178, 129);
						}
						else
						{
							mergeFileInfo.NowState = "等待转换";
							dskinGridListRow.Cells[3].CellControl.Controls[1].Text = "转换失败";
							dskinGridListRow.Cells[3].CellControl.Controls[1].ForeColor = Color.FromArgb(224, 44, 44);
							((DuiPictureBox)dskinGridListRow.Cells[3].CellControl.Controls[0]).Image = Resources.state_error;
						}
					}
				}
			}
			text2 += "||@";
			if (text2.Equals("@|*||@"))
			{
				MsgBox.ShowInformation("请重新添加文件");
				return;
			}
			string text5 = this.txtOutPath.Text + "\\" + this.txtOutName.Text + ".pdf";
			string text6 = text + Guid.NewGuid().ToString() + "output.pdf";
			// A non-empty return is an error message. In that case every item is reset to the
			// waiting state and the grid is rebound, which also redraws the status cells.
			string text7 = MergePdfFiles.MergePDF(text6, text2, true, false, "", "");
			if (!string.IsNullOrEmpty(text7))
			{
				MsgBox.ShowInformation(text7);
				foreach (MergeFileInfo mer in this.FileLists)
				{
					mer.NowState = "等待转换";
				}
				this.RefreshGridData();
				this.SetControlState();
				return;
			}
			// Overwriting an existing file needs confirmation. Declining opens a Save As dialog,
			// and cancelling that returns silently. Any exception during a copy is reported as the
			// target file being locked.
			try
			{
				if (File.Exists(text5))
				{
					if (MsgBox.ShowQuestionYesNo("文件" + Path.GetFileName(text5) + "已存在，是否覆盖?"))
					{
						File.Copy(text6, text5, true);
					}
					else
					{
						SaveFileDialog saveFileDialog = new SaveFileDialog();
						saveFileDialog.Title = "另存为";
						saveFileDialog.Filter = "PDF文件(*.pdf)|*.pdf|所有文件(*.*)|*.*";
						if (saveFileDialog.ShowDialog() == DialogResult.OK)
						{
							text5 = saveFileDialog.FileName;
							File.Copy(text6, text5, true);
						}
						else
						{
							return;
						}
					}
				}
				else
				{
					File.Copy(text6, text5, true);
				}
			}
			catch
			{
				MsgBox.ShowInformation("文件" + Path.GetFileName(text5) + "被其他程序占用了，请关闭相关程序后，重新合成");
				return;
			}
			MsgBox.ShowOK("文件转换已完成，即将打开路径");
			// Opens the folder typed in txtOutPath, even when Save As picked another location.
			Process.Start("explorer", this.txtOutPath.Text);
		}

		/// <summary>
		/// Re-fits the grid columns through the shared helper whenever the panel resizes, passing
		/// column 0 with the value 60.
		/// </summary>
		private void pnlFile_SizeChanged(object sender, EventArgs e)
		{
			ComFunction.SetGridListColumnsWidth(this.gridFileList, new Dictionary<int, int>
			{
				{
					0,
					60
				}
			});
		}

		/// <summary>
		/// Cancelling the dialog leaves the current output path unchanged.
		/// </summary>
		private void txtOutPath_SelectFileClick(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = "浏览文件夹";
			if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			this.outfilePath = folderBrowserDialog.SelectedPath;
			this.txtOutPath.Text = this.outfilePath;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the form and wires its handlers: the add button opens the dialog, the clear
		/// button empties the list, and the start button begins the merge. Drag events go to
		/// pnlFile, which allows drops while the form itself does not. The grid raises AcceptTask.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmMergePDF));
			this.pnlTop = new DSkinPanel();
			this.btnAddFiles = new BlueButton();
			this.tip = new DSkinLabel();
			this.btnDelFiles = new WhiteBlueButton();
			this.pnlBottom = new DSkinPanel();
			this.btnStart = new BlueButton();
			this.pnlFile = new DSkinPanel();
			this.gridFileList = new NormalGridList();
			this.lblFilter = new DSkinLabel();
			this.lblImport1 = new ContentLabel();
			this.pnlSet = new DSkinPanel();
			this.txtOutPath = new SelectFile();
			this.lblF = new ContentLabel();
			this.txtOutName = new DSkinTextBox();
			this.lblPath = new DSkinLabel();
			this.lblOutName = new DSkinLabel();
			this.mainPanel.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlFile.SuspendLayout();
			((ISupportInitialize)this.gridFileList).BeginInit();
			this.pnlSet.SuspendLayout();
			base.SuspendLayout();
			this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
			this.panTop.Size = new Size(1070, 48);
			this.mainPanel.Controls.Add(this.pnlFile);
			this.mainPanel.Controls.Add(this.pnlSet);
			this.mainPanel.Controls.Add(this.pnlBottom);
			this.mainPanel.Controls.Add(this.pnlTop);
			this.mainPanel.Padding = new Padding(20, 0, 20, 0);
			this.mainPanel.Size = new Size(1070, 652);
			this.mainPanel.Text = "";
			this.maxBox.BackgroundImage = (Image)componentResourceManager.GetObject("maxBox.BackgroundImage");
			this.pnlTop.BackColor = Color.Transparent;
			this.pnlTop.Controls.Add(this.btnAddFiles);
			this.pnlTop.Controls.Add(this.tip);
			this.pnlTop.Controls.Add(this.btnDelFiles);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Location = new Point(20, 0);
			this.pnlTop.Margin = new Padding(0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.RightBottom = (Image)componentResourceManager.GetObject("pnlTop.RightBottom");
			this.pnlTop.Size = new Size(1030, 60);
			this.pnlTop.TabIndex = 6;
			this.btnAddFiles.BaseColor = Color.FromArgb(46, 108, 249);
			this.btnAddFiles.ButtonBorderWidth = 1;
			this.btnAddFiles.Cursor = Cursors.Hand;
			this.btnAddFiles.DialogResult = DialogResult.None;
			this.btnAddFiles.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnAddFiles.DuiBackgroundRender.Radius = 4;
			this.btnAddFiles.DuiBackgroundRender.RenderBorders = true;
			this.btnAddFiles.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnAddFiles.ForeColor = Color.White;
			this.btnAddFiles.HoverColor = Color.FromArgb(72, 128, 255);
			this.btnAddFiles.HoverImage = null;
			this.btnAddFiles.Location = new Point(0, 14);
			this.btnAddFiles.Margin = new Padding(0);
			this.btnAddFiles.Name = "btnAddFiles";
			this.btnAddFiles.NormalImage = null;
			this.btnAddFiles.PressColor = Color.FromArgb(72, 128, 255);
			this.btnAddFiles.PressedImage = null;
			this.btnAddFiles.Radius = 4;
			this.btnAddFiles.ShowButtonBorder = true;
			this.btnAddFiles.Size = new Size(89, 32);
			this.btnAddFiles.TabIndex = 20;
			this.btnAddFiles.Text = "添加文件";
			this.btnAddFiles.TextAlign = ContentAlignment.MiddleCenter;
			this.btnAddFiles.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnAddFiles.TextPadding = 0;
			this.btnAddFiles.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnAddFiles.MouseClick += this.btnSelect_MouseClick;
			this.tip.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tip.ForeColor = Color.Red;
			this.tip.Location = new Point(222, 28);
			this.tip.Margin = new Padding(0);
			this.tip.Name = "tip";
			this.tip.Size = new Size(2, 16);
			this.tip.TabIndex = 19;
			this.tip.TextAlign = ContentAlignment.MiddleLeft;
			this.tip.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.tip.Visible = false;
			this.btnDelFiles.ButtonBorderWidth = 1;
			this.btnDelFiles.Cursor = Cursors.Hand;
			this.btnDelFiles.DialogResult = DialogResult.None;
			this.btnDelFiles.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnDelFiles.DuiBackgroundRender.Radius = 4;
			this.btnDelFiles.DuiBackgroundRender.RenderBorders = true;
			this.btnDelFiles.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnDelFiles.ForeColor = Color.FromArgb(46, 108, 249);
			this.btnDelFiles.HoverColor = Color.FromArgb(245, 248, 255);
			this.btnDelFiles.HoverImage = null;
			this.btnDelFiles.Location = new Point(99, 14);
			this.btnDelFiles.Margin = new Padding(0);
			this.btnDelFiles.Name = "btnDelFiles";
			this.btnDelFiles.NormalImage = null;
			this.btnDelFiles.PressColor = Color.FromArgb(245, 248, 255);
			this.btnDelFiles.PressedImage = null;
			this.btnDelFiles.Radius = 4;
			this.btnDelFiles.ShowButtonBorder = true;
			this.btnDelFiles.Size = new Size(89, 32);
			this.btnDelFiles.TabIndex = 8;
			this.btnDelFiles.Text = "清空列表";
			this.btnDelFiles.TextAlign = ContentAlignment.MiddleCenter;
			this.btnDelFiles.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnDelFiles.TextPadding = 0;
			this.btnDelFiles.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnDelFiles.MouseClick += this.btnClear_MouseClick;
			this.pnlBottom.BackColor = Color.Transparent;
			this.pnlBottom.Controls.Add(this.btnStart);
			this.pnlBottom.Dock = DockStyle.Bottom;
			this.pnlBottom.Location = new Point(20, 552);
			this.pnlBottom.Margin = new Padding(0);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.RightBottom = (Image)componentResourceManager.GetObject("pnlBottom.RightBottom");
			this.pnlBottom.Size = new Size(1030, 100);
			this.pnlBottom.TabIndex = 8;
			this.btnStart.Anchor = AnchorStyles.None;
			this.btnStart.BaseColor = Color.FromArgb(46, 108, 249);
			this.btnStart.ButtonBorderWidth = 1;
			this.btnStart.Cursor = Cursors.Hand;
			this.btnStart.DialogResult = DialogResult.None;
			this.btnStart.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnStart.DuiBackgroundRender.Radius = 4;
			this.btnStart.DuiBackgroundRender.RenderBorders = true;
			this.btnStart.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnStart.ForeColor = Color.White;
			this.btnStart.HoverColor = Color.FromArgb(72, 128, 255);
			this.btnStart.HoverImage = null;
			this.btnStart.Location = new Point(470, 34);
			this.btnStart.Margin = new Padding(0);
			this.btnStart.Name = "btnStart";
			this.btnStart.NormalImage = null;
			this.btnStart.PressColor = Color.FromArgb(72, 128, 255);
			this.btnStart.PressedImage = null;
			this.btnStart.Radius = 4;
			this.btnStart.ShowButtonBorder = true;
			this.btnStart.Size = new Size(89, 32);
			this.btnStart.TabIndex = 8;
			this.btnStart.Text = "开始合成";
			this.btnStart.TextAlign = ContentAlignment.MiddleCenter;
			this.btnStart.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnStart.TextPadding = 0;
			this.btnStart.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnStart.MouseClick += this.BtnStart_MouseClick;
			this.pnlFile.AllowDrop = true;
			this.pnlFile.BackColor = Color.Transparent;
			this.pnlFile.Controls.Add(this.gridFileList);
			this.pnlFile.Controls.Add(this.lblFilter);
			this.pnlFile.Controls.Add(this.lblImport1);
			this.pnlFile.Dock = DockStyle.Fill;
			this.pnlFile.DuiBackgroundRender.BorderColor = Color.FromArgb(189, 190, 191);
			this.pnlFile.DuiBackgroundRender.BorderType = BorderTypes.Dashed;
			this.pnlFile.DuiBackgroundRender.RenderBorders = true;
			this.pnlFile.Location = new Point(20, 60);
			this.pnlFile.Margin = new Padding(0);
			this.pnlFile.Name = "pnlFile";
			this.pnlFile.RightBottom = (Image)componentResourceManager.GetObject("pnlFile.RightBottom");
			this.pnlFile.Size = new Size(1030, 432);
			this.pnlFile.TabIndex = 9;
			this.pnlFile.SizeChanged += this.pnlFile_SizeChanged;
			this.pnlFile.DragDrop += this.gridFileList_DragDrop;
			this.pnlFile.DragEnter += this.gridFileList_DragEnter;
			this.gridFileList.BackPageButton.AdaptImage = true;
			this.gridFileList.BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.gridFileList.BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			this.gridFileList.BackPageButton.Cursor = Cursors.Hand;
			this.gridFileList.BackPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.gridFileList.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.gridFileList.BackPageButton.Location = new Point(874, 4);
			this.gridFileList.BackPageButton.Name = "backpage";
			this.gridFileList.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.gridFileList.BackPageButton.Radius = 0;
			this.gridFileList.BackPageButton.Size = new Size(50, 24);
			this.gridFileList.BackPageButton.Text = "上页";
			this.gridFileList.BackPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.gridFileList.BackPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.gridFileList.Borders.AllColor = Color.FromArgb(230, 230, 230);
			this.gridFileList.Borders.BottomColor = Color.FromArgb(230, 230, 230);
			this.gridFileList.Borders.LeftColor = Color.FromArgb(230, 230, 230);
			this.gridFileList.Borders.RightColor = Color.FromArgb(230, 230, 230);
			this.gridFileList.Borders.TopColor = Color.FromArgb(230, 230, 230);
			this.gridFileList.ColumnHeight = 42;
			this.gridFileList.Dock = DockStyle.Fill;
			this.gridFileList.DoubleItemsBackColor = Color.Transparent;
			this.gridFileList.DuiBackgroundRender.BorderColor = Color.Empty;
			this.gridFileList.EnabledOrder = true;
			this.gridFileList.EnablePage = false;
			this.gridFileList.FirstPageButton.AdaptImage = true;
			this.gridFileList.FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.gridFileList.FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			this.gridFileList.FirstPageButton.Cursor = Cursors.Hand;
			this.gridFileList.FirstPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.gridFileList.FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.gridFileList.FirstPageButton.Location = new Point(826, 4);
			this.gridFileList.FirstPageButton.Name = "firspage";
			this.gridFileList.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.gridFileList.FirstPageButton.Radius = 0;
			this.gridFileList.FirstPageButton.Size = new Size(44, 24);
			this.gridFileList.FirstPageButton.Text = "首页";
			this.gridFileList.FirstPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.gridFileList.FirstPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.gridFileList.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.gridFileList.ForeColor = Color.FromArgb(102, 102, 102);
			this.gridFileList.GoPageButton.AdaptImage = true;
			this.gridFileList.GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.gridFileList.GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);
			this.gridFileList.GoPageButton.Cursor = Cursors.Hand;
			this.gridFileList.GoPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.gridFileList.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.gridFileList.GoPageButton.Location = new Point(290, 4);
			this.gridFileList.GoPageButton.Name = "gogopage";
			this.gridFileList.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.gridFileList.GoPageButton.Radius = 0;
			this.gridFileList.GoPageButton.Size = new Size(44, 24);
			this.gridFileList.GoPageButton.Text = "确认";
			this.gridFileList.GoPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.gridFileList.GoPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.gridFileList.GridLineColor = Color.FromArgb(230, 230, 230);
			this.gridFileList.HeaderFont = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.gridFileList.HeaderForeColor = Color.Gray;
			this.gridFileList.HoverItemsBackColor = Color.Empty;
			this.gridFileList.HScrollBar.AutoSize = false;
			this.gridFileList.HScrollBar.BackColor = Color.Transparent;
			this.gridFileList.HScrollBar.Fillet = true;
			this.gridFileList.HScrollBar.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.gridFileList.HScrollBar.Location = new Point(0, 56);
			this.gridFileList.HScrollBar.Name = "";
			this.gridFileList.HScrollBar.Orientation = Orientation.Horizontal;
			this.gridFileList.HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
			this.gridFileList.HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
			this.gridFileList.HScrollBar.ScrollBarPartitionWidth = new Padding(5);
			this.gridFileList.HScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
			this.gridFileList.HScrollBar.Size = new Size(1030, 8);
			this.gridFileList.HScrollBar.Visible = false;
			this.gridFileList.LastPageButton.AdaptImage = true;
			this.gridFileList.LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.gridFileList.LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			this.gridFileList.LastPageButton.Cursor = Cursors.Hand;
			this.gridFileList.LastPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.gridFileList.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.gridFileList.LastPageButton.Location = new Point(982, 4);
			this.gridFileList.LastPageButton.Name = "lastpage";
			this.gridFileList.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.gridFileList.LastPageButton.Radius = 0;
			this.gridFileList.LastPageButton.Size = new Size(44, 24);
			this.gridFileList.LastPageButton.Text = "末页";
			this.gridFileList.LastPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.gridFileList.LastPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.gridFileList.Location = new Point(0, 0);
			this.gridFileList.Margin = new Padding(0);
			this.gridFileList.Name = "gridFileList";
			this.gridFileList.NextPageButton.AdaptImage = true;
			this.gridFileList.NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.gridFileList.NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			this.gridFileList.NextPageButton.Cursor = Cursors.Hand;
			this.gridFileList.NextPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.gridFileList.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.gridFileList.NextPageButton.Location = new Point(928, 4);
			this.gridFileList.NextPageButton.Name = "nextpage";
			this.gridFileList.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.gridFileList.NextPageButton.Radius = 0;
			this.gridFileList.NextPageButton.Size = new Size(50, 24);
			this.gridFileList.NextPageButton.Text = "下页";
			this.gridFileList.NextPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.gridFileList.NextPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.gridFileList.RowHeight = 40;
			this.gridFileList.SelectedItem = null;
			this.gridFileList.SelectedItemsBackColor = Color.Empty;
			this.gridFileList.Size = new Size(1030, 432);
			this.gridFileList.TabIndex = 5;
			this.gridFileList.Visible = false;
			this.gridFileList.VScrollBar.AutoSize = false;
			this.gridFileList.VScrollBar.BackColor = Color.Transparent;
			this.gridFileList.VScrollBar.BitmapCache = true;
			this.gridFileList.VScrollBar.Fillet = true;
			this.gridFileList.VScrollBar.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.gridFileList.VScrollBar.LargeChange = 1000;
			this.gridFileList.VScrollBar.Location = new Point(1021, 1);
			this.gridFileList.VScrollBar.Margin = new Padding(1);
			this.gridFileList.VScrollBar.Maximum = 10000;
			this.gridFileList.VScrollBar.Name = "";
			this.gridFileList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
			this.gridFileList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
			this.gridFileList.VScrollBar.ScrollBarPartitionWidth = new Padding(5);
			this.gridFileList.VScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
			this.gridFileList.VScrollBar.ShowArrow = false;
			this.gridFileList.VScrollBar.Size = new Size(8, 387);
			this.gridFileList.VScrollBar.SmallChange = 500;
			this.gridFileList.VScrollBar.Visible = false;
			this.gridFileList.AcceptTask += this.gridFileList_AcceptTask;
			this.lblFilter.Anchor = AnchorStyles.None;
			this.lblFilter.AutoEllipsis = true;
			this.lblFilter.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblFilter.ForeColor = Color.FromArgb(115, 119, 123);
			this.lblFilter.Location = new Point(155, 224);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new Size(721, 21);
			this.lblFilter.TabIndex = 6;
			this.lblFilter.Text = "可选'pdf,doc,docx,ceb,html,txt,rtf,mht,jpg,png,bmp,jpeg,misp,misx,xls,xlsx,ppt,pptx,gb,xps'等格式";
			this.lblFilter.TextAlign = ContentAlignment.MiddleCenter;
			this.lblImport1.Anchor = AnchorStyles.None;
			this.lblImport1.AutoEllipsis = true;
			this.lblImport1.AutoSize = false;
			this.lblImport1.Cursor = Cursors.Default;
			this.lblImport1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblImport1.ForeColor = Color.FromArgb(29, 31, 36);
			this.lblImport1.Location = new Point(469, 192);
			this.lblImport1.Margin = new Padding(0);
			this.lblImport1.Name = "lblImport1";
			this.lblImport1.Size = new Size(92, 21);
			this.lblImport1.TabIndex = 4;
			this.lblImport1.Text = "拖拽上传";
			this.lblImport1.TextAlign = ContentAlignment.MiddleCenter;
			this.lblImport1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.pnlSet.BackColor = Color.FromArgb(237, 242, 246);
			this.pnlSet.Controls.Add(this.txtOutPath);
			this.pnlSet.Controls.Add(this.lblF);
			this.pnlSet.Controls.Add(this.txtOutName);
			this.pnlSet.Controls.Add(this.lblPath);
			this.pnlSet.Controls.Add(this.lblOutName);
			this.pnlSet.Dock = DockStyle.Bottom;
			this.pnlSet.Location = new Point(20, 492);
			this.pnlSet.Margin = new Padding(0);
			this.pnlSet.Name = "pnlSet";
			this.pnlSet.RightBottom = (Image)componentResourceManager.GetObject("pnlSet.RightBottom");
			this.pnlSet.Size = new Size(1030, 60);
			this.pnlSet.TabIndex = 10;
			this.txtOutPath.BackColor = Color.White;
			this.txtOutPath.BitmapCache = false;
			this.txtOutPath.Location = new Point(408, 14);
			this.txtOutPath.Margin = new Padding(0);
			this.txtOutPath.Name = "txtOutPath";
			this.txtOutPath.RightBottom = (Image)componentResourceManager.GetObject("txtOutPath.RightBottom");
			this.txtOutPath.Size = new Size(450, 32);
			this.txtOutPath.TabIndex = 23;
			this.txtOutPath.ToolTip = "";
			this.txtOutPath.WaterText = "选择输出路径";
			this.txtOutPath.SelectFileClick += this.txtOutPath_SelectFileClick;
			this.lblF.AutoEllipsis = true;
			this.lblF.AutoSize = false;
			this.lblF.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblF.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblF.Location = new Point(256, 20);
			this.lblF.Margin = new Padding(0);
			this.lblF.Name = "lblF";
			this.lblF.Size = new Size(40, 22);
			this.lblF.TabIndex = 16;
			this.lblF.Text = ".pdf";
			this.lblF.TextAlign = ContentAlignment.MiddleCenter;
			this.lblF.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.txtOutName.BitmapCache = false;
			this.txtOutName.BorderStyle = BorderStyle.None;
			this.txtOutName.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtOutName.ForeColor = Color.FromArgb(51, 51, 51);
			this.txtOutName.Location = new Point(93, 20);
			this.txtOutName.Name = "txtOutName";
			this.txtOutName.Size = new Size(161, 19);
			this.txtOutName.TabIndex = 15;
			this.txtOutName.TransparencyKey = Color.Empty;
			this.txtOutName.WaterFont = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.txtOutName.WaterText = "";
			this.txtOutName.WaterTextOffset = new Point(0, 0);
			this.lblPath.AutoSize = false;
			this.lblPath.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblPath.ForeColor = Color.FromArgb(83, 85, 86);
			this.lblPath.Location = new Point(328, 19);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new Size(77, 22);
			this.lblPath.TabIndex = 10;
			this.lblPath.Text = "输出路径";
			this.lblPath.TextAlign = ContentAlignment.MiddleRight;
			this.lblOutName.AutoSize = false;
			this.lblOutName.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblOutName.ForeColor = Color.FromArgb(83, 85, 86);
			this.lblOutName.Location = new Point(10, 19);
			this.lblOutName.Name = "lblOutName";
			this.lblOutName.Size = new Size(77, 22);
			this.lblOutName.TabIndex = 9;
			this.lblOutName.Text = "输出名称";
			this.lblOutName.TextAlign = ContentAlignment.MiddleRight;
			base.AllowDrop = false;
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(1070, 700);
			this.CloseBox.Size = new Size(45, 45);
			base.Name = "frmMergePDF";
			base.ShowInTaskbar = true;
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			this.Text = "文档合并";
			this.mainPanel.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.pnlFile.ResumeLayout(false);
			this.pnlFile.PerformLayout();
			((ISupportInitialize)this.gridFileList).EndInit();
			this.pnlSet.ResumeLayout(false);
			this.pnlSet.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Holds the files in merge order. The grid is bound to this list and is rebuilt from it
		/// after every change.
		/// </summary>
		public List<MergeFileInfo> FileLists;

		private string outfilePath;

		private IContainer components;

		private DSkinPanel pnlTop;

		private WhiteBlueButton btnDelFiles;

		private DSkinLabel tip;

		private DSkinPanel pnlBottom;

		private BlueButton btnStart;

		private DSkinPanel pnlFile;

		private ContentLabel lblImport1;

		private DSkinPanel pnlSet;

		private DSkinLabel lblOutName;

		private NormalGridList gridFileList;

		private BlueButton btnAddFiles;

		private DSkinTextBox txtOutName;

		private DSkinLabel lblFilter;

		private ContentLabel lblF;

		protected SelectFile txtOutPath;

		private DSkinLabel lblPath;

		/// <summary>
		/// Lets DoMerge be posted to the form's thread with BeginInvoke.
		/// </summary>
		private delegate void DoMergeDlg();
	}
}
