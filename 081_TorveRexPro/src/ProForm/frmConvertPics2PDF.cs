/*
 * Lets the user collect image files, converts each one to PDF, then writes either one merged PDF
 * or separate PDFs into a chosen folder. Files arrive through the add-files dialog or by dropping
 * onto pnlFile. Both routes check the base name with ComFunction before a PicFileInfo joins
 * lstFilePath. The newly accepted batch goes through lstCurSelPath to AddFilesInfo, which adds one
 * OnePicButton thumbnail for each file. btnConvert_Click converts the listed images in a fresh
 * temp folder, stores each PDF path on its PicFileInfo and builds the XML list in fileXMLInfo,
 * which merging and btnMergeOut_Click read; ShowLoad must run first because it creates both lists.
 */
using DSkin;
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Win32;
using NorvoBex;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.ConvertDoc;
using TorveRex.Bizlogic.Model;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using ComFunction = TorveRex.Bizlogic.ComFunction;

namespace TorveRex.Pro.ProForm
{
	/// <summary>
	/// BaseForm's TBContext supplies the temp folder and the progress bar that this window uses
	/// during conversion.
	/// </summary>
	public class frmConvertPics2PDF : BaseForm
	{
		/// <summary>
		/// Every accepted image; its order is the conversion order and sets the Seq numbers in
		/// fileXMLInfo. It is null until ShowLoad runs.
		/// </summary>
		public List<PicFileInfo> lstFilePath;

		/// <summary>
		/// Holds only the images accepted by the latest add or drop, so AddFilesInfo builds
		/// thumbnails for new files alone.
		/// </summary>
		public List<PicFileInfo> lstCurSelPath;

		/// <summary>
		/// XML list of the PDFs converted successfully in the last run, shaped as
		/// &lt;Infos&gt;&lt;Data Seq FileName strUrl/&gt;…&lt;/Infos&gt;.
		/// </summary>
		private string fileXMLInfo;

		/// <summary>
		/// Per-run folder: a GUID-named subfolder of TBContext.FileTmpPath, ending in a backslash
		/// so item folders can be appended.
		/// </summary>
		private string tempPath;

		private IContainer components;

		private DSkinPanel pnlTop;

		private DSkinLabel lblTip;

		private DSkinPanel pnlBottom;

		private BlueButton btnConvert;

		private DSkinPanel pnlFile;

		private ContentLabel lblImport1;

		private BlueButton btnAddFiles;

		private DSkinLabel lblFilter;

		private DropDownList ddlPageSize;

		private DSkinFlowLayoutPanel panFileList;

		private DropDownList ddlMargin;

		private DropDownList ddlPageOriention;

		private WhiteBlueButton btnDelFiles;

		private DSkinPanel pnlSet;

		protected SelectFile txtOutPath;

		private ContentLabel lblF;

		private DSkinTextBox txtOutName;

		private DSkinLabel lblPath;

		private DSkinLabel lblOutName;

		private DSkinPanel pnlSelect;

		private RadioButton unmargen;

		private RadioButton merge;

		private DSkinLabel dSkinLabel1;

		public frmConvertPics2PDF()
		{
			// Starts empty so that btnMergeOut_Click passes an empty string, not null, before any
			// conversion.
			fileXMLInfo = "";
			InitializeComponent();
		}

		public override void ShowLoad()
		{
			lstFilePath = new List<PicFileInfo>();
			lstCurSelPath = new List<PicFileInfo>();
			InitDDL();
			if (ComFunction.IsWindows7 || ComFunction.IsWindows8())
			{
				// Centres the label horizontally in pnlFile; at design size that is (1030 - 92) /
				// 2 = 469.
				lblImport1.Location = new Point((pnlFile.Width - lblImport1.Width) / 2, lblImport1.Location.Y);
			}
			ResetControls();
		}

		/// <summary>
		/// Fills the three drop-downs and selects the first entry of each; all three are created
		/// hidden in InitializeComponent.
		/// </summary>
		protected void InitDDL()
		{
			List<string> source = new List<string>
			{
				"A3 ",
				"A4",
				"A5"
			};
			ddlPageSize.InitByList(source);
			ddlPageSize.SelectedIndex = 0;
			List<string> source2 = new List<string>
			{
				"纵向",
				"横向"
			};
			ddlPageOriention.InitByList(source2);
			ddlPageOriention.SelectedIndex = 0;
			ddlPageSize.SelectedIndex = 0;
			List<string> source3 = new List<string>
			{
				"均匀",
				"适中",
				"较大"
			};
			ddlMargin.InitByList(source3);
			ddlMargin.SelectedIndex = 0;
		}

		private void AddFilesInfo()
		{
			// Only the new batch is walked, so thumbnails already in the panel are not added
			// twice.
			foreach (PicFileInfo item in lstCurSelPath)
			{
				OnePicButton onePicButton = new OnePicButton();
				// The PicFileInfo stored on the delete button is how Pic_DelClick finds the entry
				// to remove.
				onePicButton.btnDel.Tag = item;
				onePicButton.ImagePath = item.FilePath;
				onePicButton.DelClick += Pic_DelClick;
				panFileList.Controls.Add(onePicButton);
				panFileList.Refresh();
			}
			ResetControls();
		}

		private void ResetControls()
		{
			// An empty list hides panFileList, which uncovers the prompt labels beneath it in
			// pnlFile, and disables clearing and converting.
			if (lstFilePath.Count == 0)
			{
				btnDelFiles.EnableClick = false;
				lblTip.Visible = false;
				btnConvert.EnableClick = false;
				panFileList.Visible = false;
			}
			else
			{
				lblTip.Visible = true;
				btnDelFiles.EnableClick = true;
				btnConvert.EnableClick = true;
				panFileList.Visible = true;
				lblTip.Text = "共选择了" + lstFilePath.Count.ToString() + "个图片文件";
			}
		}

		private void Pic_DelClick(object sender, EventArgs e)
		{
			// The sender is a thumbnail's btnDel; its Parent is the control that gets removed from
			// panFileList as the thumbnail.
			DSkinButton dSkinButton = (DSkinButton)sender;
			if (dSkinButton.Tag == null)
			{
				return;
			}
			PicFileInfo item = (PicFileInfo)dSkinButton.Tag;
			lstFilePath.Remove(item);
			panFileList.Controls.Remove(dSkinButton.Parent);
			// Removing the control from the panel does not dispose it, so Dispose is called here.
			dSkinButton.Parent.Dispose();
			ResetControls();
		}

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
				openFileDialog.Filter = "*.jpg;*.jpeg;*.png;*.bmp;*.tiff;*.gif|*.jpg;*.jpeg;*.png;*.bmp;*.tiff;*.gif";
				if (openFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The batch is cleared only after OK, so a cancelled dialog leaves it unchanged.
				lstCurSelPath.Clear();
				string[] fileNames = openFileDialog.FileNames;
				for (int i = 0; i < fileNames.Length; i++)
				{
					bool flag = false;
					// A duplicate is an exact string match on the full path.
					for (int j = 0; j < lstFilePath.Count; j++)
					{
						if (fileNames[i].Equals(lstFilePath[j].FilePath))
						{
							MsgBox.ShowInformation("文件【" + Path.GetFileName(fileNames[i]) + "】已选择");
							flag = true;
						}
					}
					// Each file is judged on its own: duplicates and bad names get a message and
					// are skipped, and the rest of the selection is still added.
					if (!flag)
					{
						string text = fileNames[i];
						string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(text);
						string fileName = Path.GetFileName(text);
						// A name that ReplaceFileName changes is reported as containing special
						// characters; one that ReplaceAndSubFileName with 50 changes is reported
						// as longer than 50 characters.
						if (!ComFunction.ReplaceFileName(fileNameWithoutExtension).Equals(fileNameWithoutExtension))
						{
							MsgBox.ShowInformation("【" + fileName + "】包含特殊符号，\r\n文件名中包含\\/:|?<>\"*特殊符号的文件，\r\n无法通过政采云平台附件上传验证，请修改文件名后再进行上传。");
						}
						else if (!ComFunction.ReplaceAndSubFileName(fileNameWithoutExtension, 50).Equals(fileNameWithoutExtension))
						{
							MsgBox.ShowInformation("【" + fileName + "】文件名超过50字，\r\n文件名不能超过50个字符，无法通过政采云平台附件上传验证，请修改文件名后再进行上传。");
						}
						else
						{
							PicFileInfo picFileInfo = new PicFileInfo();
							picFileInfo.FilePath = text;
							picFileInfo.FileName = fileName;
							lstFilePath.Add(picFileInfo);
							lstCurSelPath.Add(picFileInfo);
						}
					}
				}
				// Runs even when nothing was accepted; ResetControls then just refreshes the
				// state.
				AddFilesInfo();
			}
		}

		private void panFileList_DragDrop(object sender, DragEventArgs e)
		{
			string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
			int num = array.Length - 1;
			// This first pass only validates. Any bad extension, duplicate or bad name shows one
			// message and rejects the whole drop, so nothing from it is added.
			for (int i = 0; i <= num; i = checked(i + 1))
			{
				// Extensions are compared lower-cased against .jpg, .jpeg, .png, .bmp and .tiff.
				if (Path.GetExtension(array[i]).ToLower() != ".jpg" && Path.GetExtension(array[i]).ToLower() != ".jpeg" && Path.GetExtension(array[i]).ToLower() != ".png" && Path.GetExtension(array[i]).ToLower() != ".bmp" && Path.GetExtension(array[i]).ToLower() != ".tiff")
				{
					MsgBox.ShowInformation("请选择图片格式文件(.jpg;*.jpeg;*.png;*.bmp;*.tiff;*.gif)");
					return;
				}
				int num2 = checked(lstFilePath.Count - 1);
				for (int j = 0; j <= num2; j = checked(j + 1))
				{
					if (array[i].Equals(lstFilePath[j].FilePath))
					{
						MsgBox.ShowInformation("文件【" + Path.GetFileName(array[i]) + "】已选择");
						return;
					}
				}
				string text = array[i];
				string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(text);
				string fileName = Path.GetFileName(text);
				if (!ComFunction.ReplaceFileName(fileNameWithoutExtension).Equals(fileNameWithoutExtension))
				{
					MsgBox.ShowInformation("【" + fileName + "】包含特殊符号，\r\n文件名中包含\\/:|?<>\"*特殊符号的文件，\r\n无法通过政采云平台附件上传验证，请修改文件名后再进行上传。");
					return;
				}
				if (!ComFunction.ReplaceAndSubFileName(fileNameWithoutExtension, 50).Equals(fileNameWithoutExtension))
				{
					MsgBox.ShowInformation("【" + fileName + "】文件名超过50字，\r\n文件名不能超过50个字符，无法通过政采云平台附件上传验证，请修改文件名后再进行上传。");
					return;
				}
			}
			// The second pass adds every dropped path, since all of them passed the checks above.
			lstCurSelPath.Clear();
			int num3 = array.Length - 1;
			for (int k = 0; k <= num3; k = checked(k + 1))
			{
				PicFileInfo picFileInfo = new PicFileInfo();
				picFileInfo.FilePath = array[k];
				picFileInfo.FileName = Path.GetFileName(picFileInfo.FilePath);
				lstFilePath.Add(picFileInfo);
				lstCurSelPath.Add(picFileInfo);
			}
			AddFilesInfo();
		}

		private void panFileList_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Files get Link and anything else gets None, so only file drops reach pnlFile's
				// DragDrop.
				e.Effect = (DragDropEffects.Link);
			}
			else
			{
				e.Effect = (DragDropEffects.None);
			}
		}

		private void btnConvert_Click(object sender, EventArgs e)
		{
			// Merge mode needs a name and a folder, and the name must pass the same two
			// ComFunction checks as the image names; separate mode needs only the folder.
			if (merge.Checked)
			{
				if (string.IsNullOrEmpty(txtOutName.Text))
				{
					MsgBox.ShowInformation("未指定合并文件的名称。");
					return;
				}
				if (string.IsNullOrEmpty(txtOutPath.Text))
				{
					MsgBox.ShowInformation("未指定合并文件的存放路径。");
					return;
				}
				if (!ComFunction.ReplaceFileName(txtOutName.Text).Equals(txtOutName.Text))
				{
					MsgBox.ShowInformation("合并文件包含特殊符号，文件名中包含\\/:|?<>\"*特殊符号的文件，无法通过政采云平台附件上传验证，请修改文件名后再进行上传。");
					return;
				}
				if (!ComFunction.ReplaceAndSubFileName(txtOutName.Text, 50).Equals(txtOutName.Text))
				{
					MsgBox.ShowInformation("文件名超过50字，文件名不能超过50个字符，无法通过政采云平台附件上传验证，请修改文件名后再进行上传。");
					return;
				}
			}
			else if (unmargen.Checked && string.IsNullOrEmpty(txtOutPath.Text))
			{
				MsgBox.ShowInformation("未指定合并文件的存放路径。");
				return;
			}
			// The button stays disabled until every image has been tried.
			btnConvert.EnableClick = (false);
			// A new GUID folder on each run means the File.Copy below cannot run into copies or
			// PDFs left by an earlier run.
			tempPath = base.TBContext.FileTmpPath + "\\" + Guid.NewGuid().ToString() + "\\";
			DirectoryOpi.Exists(tempPath, true);
			base.TBContext.FireInitProcessBar("正在把图片转换为PDF文件...", 0, 100, ProcessEventArgs.SowType.Dialog, false, "", null);
			// Rebuilt on every run, so it lists only PDFs that exist after this run.
			fileXMLInfo = "<Infos>";
			// num is the next Seq value and num2 counts successes; both rise together, so Seq runs
			// 0, 1, 2 with no gaps for failed images.
			int num = 0;
			int num2 = 0;
			int num3 = checked(lstFilePath.Count - 1);
			for (int i = 0; i <= num3; i = checked(i + 1))
			{
				PicFileInfo picFileInfo = lstFilePath[i];
				// Progress is (100 / count) * (i + 1) in integers: 3 files give 33, 66, 99, and
				// then 100 after the loop; with more than 100 files it stays at 0 until the end.
				base.TBContext.FireDoProcess("正在转换第" + (i + 1).ToString() + "文件，请稍后...", checked(100 / lstFilePath.Count * (i + 1)), "", -1, false);
				// An image whose PDF from an earlier run still exists is reused, so a second click
				// converts only failures and new files.
				if (picFileInfo.ConverPDFPath != null && File.Exists(picFileInfo.ConverPDFPath))
				{
					fileXMLInfo = fileXMLInfo + "<Data Seq=\"" + num.ToString() + "\" " + "" + "FileName=\"" + ComFunction.ReplaceZhunYiFileName(picFileInfo.FileName) + "\" " + "" + "strUrl=\"" + ComFunction.ReplaceZhunYiFileName(picFileInfo.ConverPDFPath) + "\"/>";
					num = checked(num + 1);
					num2 = checked(num2 + 1);
					ChangePicState(picFileInfo, true);
				}
				else
				{
					// The conversion reads a copy placed in its own subfolder of the temp folder.
					// The PDF is named after the source's base name.
					string itemDir = tempPath + i.ToString() + "\\";
					// The index-named folder keeps outputs apart when two images share a base
					// name, such as a.jpg and a.png, which both give a.pdf.
					Directory.CreateDirectory(itemDir);
					string text = itemDir + picFileInfo.FileName;
					string text2 = itemDir + Path.GetFileNameWithoutExtension(picFileInfo.FilePath) + ".pdf";
					File.Copy(picFileInfo.FilePath, text);
					// A null or empty return from ConvertFile2PDF counts as success; any other
					// text counts as failure.
					if (string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(text, text2, true, false, false, false, "", 6000, false, true)))
					{
						fileXMLInfo = fileXMLInfo + "<Data Seq=\"" + num.ToString() + "\" " + "" + "FileName=\"" + ComFunction.ReplaceZhunYiFileName(picFileInfo.FileName) + "\" " + "" + "strUrl=\"" + ComFunction.ReplaceZhunYiFileName(text2) + "\"/>";
						num = checked(num + 1);
						picFileInfo.ConverPDFPath = text2;
						num2 = checked(num2 + 1);
						ChangePicState(picFileInfo, true);
					}
					else
					{
						// A failed image is only marked on its thumbnail; it stays out of
						// fileXMLInfo and out of the output.
						ChangePicState(picFileInfo, false);
					}
				}
			}
			fileXMLInfo += "</Infos>";
			base.TBContext.FireDoProcess("", new decimal(100), "", -1, false);
			base.TBContext.FireProcessEnd();
			btnConvert.EnableClick = (true);
			// With no successes the method ends once the progress bar closes, and the thumbnail
			// marks are the only feedback.
			if (num2 <= 0)
			{
				return;
			}
			if (merge.Checked)
			{
				// For example, folder out and name report give out\report.pdf.
				string text3 = txtOutPath.Text + "\\" + txtOutName.Text + ".pdf";
				if (File.Exists(text3))
				{
					// An existing file that IsFileOpen reports is refused outright. Otherwise the
					// user may overwrite it or pick another path, and cancelling that dialog ends
					// without merging.
					if (ComFunction.IsFileOpen(text3))
					{
						MsgBox.ShowInformation("文件【" + text3 + "】已存在，并且你没有权限写入该文件");
						return;
					}
					if (!MsgBox.ShowQuestionYesNo("文件【" + text3 + "】已存在，请问是否覆盖？"))
					{
						SaveFileDialog val = new SaveFileDialog();
						val.Title = "另存文件";
						val.Filter = "*.pdf|*.pdf";
						if (val.ShowDialog() == DialogResult.OK)
						{
							text3 = val.FileName;
						}
						else
						{
							return;
						}
					}
				}
				// MergePDF reads the file list from fileXMLInfo and returns error text, which is
				// empty on success.
				string text4 = MergePdfFiles.MergePDF(text3, fileXMLInfo, true, false, "", "");
				if (!string.IsNullOrEmpty(text4))
				{
					MsgBox.ShowInformation("合并PDF文件失败，错误提示：" + text4);
					return;
				}
				MsgBox.ShowOK("保存合并文件成功");
				Close();
				// Explorer opens the typed folder even when the save dialog chose a different
				// path.
				Process.Start("EXPLORER.EXE", txtOutPath.Text);
			}
			else if (unmargen.Checked)
			{
				string text5 = txtOutPath.Text;
				// Entries without a ConverPDFPath never converted and are skipped.
				foreach (PicFileInfo current2 in lstFilePath)
				{
					if (string.IsNullOrEmpty(current2.ConverPDFPath))
					{
						continue;
					}
					string fileName2 = Path.GetFileName(current2.ConverPDFPath);
					// Each PDF keeps its temp name, which is the image's base name plus .pdf.
					string destFileName = text5 + "\\" + fileName2;
					try
					{
						if (File.Exists(destFileName))
						{
							if (MsgBox.ShowQuestionYesNo(fileName2 + "文件已经存在，是否覆盖"))
							{
								File.Copy(current2.ConverPDFPath, destFileName, true);
							}
							else
							{
								SaveFileDialog val2 = new SaveFileDialog();
								val2.Title = "另存文件";
								val2.Filter = "*.pdf|*.pdf";
								if (val2.ShowDialog() == DialogResult.OK)
								{
									destFileName = val2.FileName;
									File.Copy(current2.ConverPDFPath, destFileName, true);
								}
								else
								{
									// Cancelling the save dialog skips only this file.
									continue;
								}
							}
						}
						else
						{
							File.Copy(current2.ConverPDFPath, destFileName);
						}
					}
					catch
					{
						// Any copy failure ends the method, so later PDFs are not copied and the
						// form stays open.
						MsgBox.ShowInformation("文件【" + Path.GetFileName(destFileName) + "】是只读文件或它正被其它文件打开，请点击“保存”按钮另存到指定文件夹下；");
						return;
					}
				}
				MsgBox.ShowOK("保存图片转PDF成功");
				Close();
				Process.Start("EXPLORER.EXE", txtOutPath.Text);
			}
		}

		/// <summary>
		/// Marks every thumbnail whose ImagePath equals the file's path with a success or failure
		/// icon and text, then shows both.
		/// </summary>
		private void ChangePicState(PicFileInfo curFile, bool ifConvertSucess)
		{
			foreach (Control control in panFileList.Controls)
			{
				if (control.GetType() == typeof(OnePicButton) && ((OnePicButton)control).ImagePath == curFile.FilePath)
				{
					if (ifConvertSucess)
					{
						((OnePicButton)control).btnFinishConvert.BackgroundImage = (Resources.checkTitleRight);
						((OnePicButton)control).lblConvertInfo.Text = ("转换成功");
					}
					else
					{
						((OnePicButton)control).btnFinishConvert.BackgroundImage = (Resources.checkTitleError);
						((OnePicButton)control).lblConvertInfo.Text = ("转换失败");
					}
					((OnePicButton)control).btnFinishConvert.Visible = (true);
					((OnePicButton)control).lblConvertInfo.Visible = (true);
				}
			}
		}

		/// <summary>
		/// If the user agrees to convert, only conversion runs and no export dialog opens.
		/// Otherwise PdfOutSetForm gets type 015 and the whole file list.
		/// </summary>
		private void btnSingleOut_Click(object sender, EventArgs e)
		{
			if (IfHavePicsNoConvert() && MsgBox.ShowQuestionYesNo("有图片文件未转换或转换失败,请问是否转换"))
			{
				btnConvert_Click(null, null);
				return;
			}
			PdfOutSetForm pdfOutSetForm = new PdfOutSetForm();
			pdfOutSetForm.OutType = "015";
			pdfOutSetForm.LstOutFiles = lstFilePath;
			pdfOutSetForm.ShowDialog(this);
		}

		/// <summary>
		/// Works like btnSingleOut_Click but hands over fileXMLInfo with type 0E; that is the XML
		/// from the last conversion, or empty if none has run.
		/// </summary>
		private void btnMergeOut_Click(object sender, EventArgs e)
		{
			if (IfHavePicsNoConvert() && MsgBox.ShowQuestionYesNo("有图片文件未转换或转换失败,请问是否转换"))
			{
				btnConvert_Click(null, null);
				return;
			}
			PdfOutSetForm pdfOutSetForm = new PdfOutSetForm();
			pdfOutSetForm.OutType = "0E";
			pdfOutSetForm.MergeXMLInfo = fileXMLInfo;
			pdfOutSetForm.ShowDialog(this);
		}

		/// <summary>
		/// Returns true as soon as one file lacks a PDF path or its PDF no longer exists; an empty
		/// list gives false.
		/// </summary>
		private bool IfHavePicsNoConvert()
		{
			bool result = false;
			using (List<PicFileInfo>.Enumerator enumerator = lstFilePath.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PicFileInfo current = enumerator.Current;
					if (string.IsNullOrEmpty(current.ConverPDFPath) || !File.Exists(current.ConverPDFPath))
					{
						result = true;
						break;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// The data and the thumbnails are cleared together, so no delete button is left pointing
		/// at a removed entry.
		/// </summary>
		private void btnDelFiles_Click(object sender, EventArgs e)
		{
			lstFilePath.Clear();
			panFileList.Controls.Clear();
			ResetControls();
		}

		/// <summary>
		/// Acts only when merge becomes checked, because unmargen_CheckedChanged handles the
		/// opposite switch. It shows the name fields and moves the path label and box back to their
		/// design spots to the right of them.
		/// </summary>
		private void merge_CheckedChanged(object sender, EventArgs e)
		{
			if (merge.Checked)
			{
				lblOutName.Visible = true;
				txtOutName.Visible = true;
				lblF.Visible = true;
				lblPath.Location = new Point(328, 19);
				txtOutPath.Location = new Point(408, 14);
			}
		}

		/// <summary>
		/// Hides the name fields and moves the path label and box to x 10 and 93, the spots the
		/// name label and box use.
		/// </summary>
		private void unmargen_CheckedChanged(object sender, EventArgs e)
		{
			if (unmargen.Checked)
			{
				lblOutName.Visible = false;
				txtOutName.Visible = false;
				lblF.Visible = false;
				lblPath.Location = new Point(10, 19);
				txtOutPath.Location = new Point(93, 14);
			}
		}

		/// <summary>
		/// Cancelling keeps the previous folder.
		/// </summary>
		private void txtOutPath_SelectFileClick(object sender, EventArgs e)
		{
			FolderBrowserDialog val = new FolderBrowserDialog();
			val.Description = "请选择文件存放文件夹";
			if (val.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			txtOutPath.Text = val.SelectedPath;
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
		/// Panels added to mainPanel dock in reverse order of adding. pnlTop goes to the top, then
		/// pnlBottom, pnlSet and pnlSelect stack up from the bottom (y 590, 530, 499), and pnlFile
		/// fills the rest. The drop handlers are on pnlFile, and merge starts checked.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConvertPics2PDF));
			pnlTop = new DSkinPanel();
			btnDelFiles = new WhiteBlueButton();
			ddlMargin = new DropDownList();
			ddlPageOriention = new DropDownList();
			ddlPageSize = new DropDownList();
			btnAddFiles = new BlueButton();
			lblTip = new DSkinLabel();
			pnlBottom = new DSkinPanel();
			btnConvert = new BlueButton();
			pnlFile = new DSkinPanel();
			panFileList = new DSkinFlowLayoutPanel();
			lblFilter = new DSkinLabel();
			lblImport1 = new ContentLabel();
			pnlSet = new DSkinPanel();
			txtOutPath = new SelectFile();
			lblF = new ContentLabel();
			txtOutName = new DSkinTextBox();
			lblPath = new DSkinLabel();
			lblOutName = new DSkinLabel();
			pnlSelect = new DSkinPanel();
			unmargen = new RadioButton();
			merge = new RadioButton();
			dSkinLabel1 = new DSkinLabel();
			mainPanel.SuspendLayout();
			pnlTop.SuspendLayout();
			((ISupportInitialize)ddlMargin.InnerListBox).BeginInit();
			((ISupportInitialize)ddlPageOriention.InnerListBox).BeginInit();
			((ISupportInitialize)ddlPageSize.InnerListBox).BeginInit();
			pnlBottom.SuspendLayout();
			pnlFile.SuspendLayout();
			pnlSet.SuspendLayout();
			pnlSelect.SuspendLayout();
			SuspendLayout();
			panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
			panTop.Size = new Size(1070, 48);
			mainPanel.Controls.Add(pnlFile);
			mainPanel.Controls.Add(pnlSelect);
			mainPanel.Controls.Add(pnlSet);
			mainPanel.Controls.Add(pnlBottom);
			mainPanel.Controls.Add(pnlTop);
			mainPanel.Padding = new Padding(20, 0, 20, 0);
			mainPanel.Size = new Size(1070, 652);
			mainPanel.Text = "";
			maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
			pnlTop.BackColor = Color.Transparent;
			pnlTop.Controls.Add(btnDelFiles);
			pnlTop.Controls.Add(ddlMargin);
			pnlTop.Controls.Add(ddlPageOriention);
			pnlTop.Controls.Add(ddlPageSize);
			pnlTop.Controls.Add(btnAddFiles);
			pnlTop.Controls.Add(lblTip);
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Location = new Point(20, 0);
			pnlTop.Margin = new Padding(0);
			pnlTop.Name = "pnlTop";
			pnlTop.RightBottom = (Image)resources.GetObject("pnlTop.RightBottom");
			pnlTop.Size = new Size(1030, 60);
			pnlTop.TabIndex = 6;
			btnDelFiles.ButtonBorderWidth = 1;
			btnDelFiles.Cursor = Cursors.Hand;
			btnDelFiles.DialogResult = DialogResult.None;
			btnDelFiles.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnDelFiles.DuiBackgroundRender.Radius = 4;
			btnDelFiles.DuiBackgroundRender.RenderBorders = true;
			btnDelFiles.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnDelFiles.ForeColor = Color.FromArgb(46, 108, 249);
			btnDelFiles.HoverColor = Color.FromArgb(245, 248, 255);
			btnDelFiles.HoverImage = null;
			btnDelFiles.Location = new Point(99, 14);
			btnDelFiles.Margin = new Padding(0);
			btnDelFiles.Name = "btnDelFiles";
			btnDelFiles.NormalImage = null;
			btnDelFiles.PressColor = Color.FromArgb(245, 248, 255);
			btnDelFiles.PressedImage = null;
			btnDelFiles.Radius = 4;
			btnDelFiles.ShowButtonBorder = true;
			btnDelFiles.Size = new Size(89, 32);
			btnDelFiles.TabIndex = 25;
			btnDelFiles.Text = "清空文件";
			btnDelFiles.TextAlign = ContentAlignment.MiddleCenter;
			btnDelFiles.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnDelFiles.TextPadding = 0;
			btnDelFiles.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			btnDelFiles.Click += btnDelFiles_Click;
			ddlMargin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			ddlMargin.AutoDrawSelecedItem = true;
			ddlMargin.ButtonBorderWidth = 1;
			ddlMargin.Cursor = Cursors.Hand;
			ddlMargin.DialogResult = DialogResult.None;
			ddlMargin.DisplayMember = null;
			ddlMargin.DuiBackgroundRender.BorderColor = Color.FromArgb(214, 214, 214);
			ddlMargin.DuiBackgroundRender.Radius = 4;
			ddlMargin.DuiBackgroundRender.RenderBorders = true;
			ddlMargin.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			ddlMargin.ForeColor = Color.FromArgb(190, 195, 201);
			ddlMargin.HoverColor = Color.White;
			ddlMargin.HoverImage = null;
			ddlMargin.Image = (Image)resources.GetObject("ddlMargin.Image");
			ddlMargin.ImageAlign = ContentAlignment.MiddleRight;
			ddlMargin.ImageOffset = new Point(-10, 0);
			ddlMargin.InnerListBox.BackColor = Color.White;
			ddlMargin.InnerListBox.Borders.AllColor = Color.Silver;
			ddlMargin.InnerListBox.Borders.BottomColor = Color.Silver;
			ddlMargin.InnerListBox.Borders.LeftColor = Color.Silver;
			ddlMargin.InnerListBox.Borders.RightColor = Color.Silver;
			ddlMargin.InnerListBox.Borders.TopColor = Color.Silver;
			ddlMargin.InnerListBox.DuiBackgroundRender.BorderColor = Color.FromArgb(238, 238, 238);
			ddlMargin.InnerListBox.DuiBackgroundRender.Radius = 4;
			ddlMargin.InnerListBox.DuiBackgroundRender.RenderBorders = true;
			ddlMargin.InnerListBox.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			ddlMargin.InnerListBox.ForeColor = Color.FromArgb(92, 92, 92);
			ddlMargin.InnerListBox.Location = new Point(0, 0);
			ddlMargin.InnerListBox.Name = "";
			ddlMargin.InnerListBox.ScrollBarWidth = 12;
			ddlMargin.InnerListBox.TabIndex = 0;
			ddlMargin.InnerListBox.Value = 0d;
			ddlMargin.IsDrawText = false;
			ddlMargin.ItemHoverBackColor = Color.FromArgb(245, 248, 255);
			ddlMargin.Location = new Point(739, 14);
			ddlMargin.Margin = new Padding(0);
			ddlMargin.Name = "ddlMargin";
			ddlMargin.NormalImage = null;
			ddlMargin.PaddingLeft = 2;
			ddlMargin.PressColor = Color.White;
			ddlMargin.PressedImage = null;
			ddlMargin.Radius = 0;
			ddlMargin.SelectedIndex = -1;
			ddlMargin.ShowArrow = false;
			ddlMargin.ShowButtonBorder = false;
			ddlMargin.Size = new Size(80, 30);
			ddlMargin.TabIndex = 24;
			ddlMargin.Text = "";
			ddlMargin.TextAlign = ContentAlignment.MiddleLeft;
			ddlMargin.TextPadding = 3;
			ddlMargin.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			ddlMargin.ToolStripDropDown.BorderColor = Color.DarkGray;
			ddlMargin.ToolStripDropDown.LayoutStyle = ToolStripLayoutStyle.Flow;
			ddlMargin.ToolStripDropDown.MinimumSize = new Size(18, 18);
			ddlMargin.ToolStripDropDown.Name = "";
			ddlMargin.ToolStripDropDown.Padding = new Padding(0);
			ddlMargin.ToolStripDropDown.Resizable = false;
			ddlMargin.ToolStripDropDown.ResizeGridColor = Color.FromArgb(125, 125, 125);
			ddlMargin.ToolStripDropDown.ResizeGridSize = new Size(16, 16);
			ddlMargin.ToolStripDropDown.Size = new Size(18, 18);
			ddlMargin.ToolStripDropDown.WhereIsResizeGrid = ResizeGridLocation.BottomRight;
			ddlMargin.ValueMember = null;
			ddlMargin.Visible = false;
			ddlPageOriention.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			ddlPageOriention.AutoDrawSelecedItem = true;
			ddlPageOriention.ButtonBorderWidth = 1;
			ddlPageOriention.Cursor = Cursors.Hand;
			ddlPageOriention.DialogResult = DialogResult.None;
			ddlPageOriention.DisplayMember = null;
			ddlPageOriention.DuiBackgroundRender.BorderColor = Color.FromArgb(214, 214, 214);
			ddlPageOriention.DuiBackgroundRender.Radius = 4;
			ddlPageOriention.DuiBackgroundRender.RenderBorders = true;
			ddlPageOriention.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			ddlPageOriention.ForeColor = Color.FromArgb(190, 195, 201);
			ddlPageOriention.HoverColor = Color.White;
			ddlPageOriention.HoverImage = null;
			ddlPageOriention.Image = (Image)resources.GetObject("ddlPageOriention.Image");
			ddlPageOriention.ImageAlign = ContentAlignment.MiddleRight;
			ddlPageOriention.ImageOffset = new Point(-10, 0);
			ddlPageOriention.InnerListBox.BackColor = Color.White;
			ddlPageOriention.InnerListBox.Borders.AllColor = Color.Silver;
			ddlPageOriention.InnerListBox.Borders.BottomColor = Color.Silver;
			ddlPageOriention.InnerListBox.Borders.LeftColor = Color.Silver;
			ddlPageOriention.InnerListBox.Borders.RightColor = Color.Silver;
			ddlPageOriention.InnerListBox.Borders.TopColor = Color.Silver;
			ddlPageOriention.InnerListBox.DuiBackgroundRender.BorderColor = Color.FromArgb(238, 238, 238);
			ddlPageOriention.InnerListBox.DuiBackgroundRender.Radius = 4;
			ddlPageOriention.InnerListBox.DuiBackgroundRender.RenderBorders = true;
			ddlPageOriention.InnerListBox.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			ddlPageOriention.InnerListBox.ForeColor = Color.FromArgb(92, 92, 92);
			ddlPageOriention.InnerListBox.Location = new Point(0, 0);
			ddlPageOriention.InnerListBox.Name = "";
			ddlPageOriention.InnerListBox.ScrollBarWidth = 12;
			ddlPageOriention.InnerListBox.TabIndex = 0;
			ddlPageOriention.InnerListBox.Value = 0d;
			ddlPageOriention.IsDrawText = false;
			ddlPageOriention.ItemHoverBackColor = Color.FromArgb(245, 248, 255);
			ddlPageOriention.Location = new Point(669, 14);
			ddlPageOriention.Margin = new Padding(0);
			ddlPageOriention.Name = "ddlPageOriention";
			ddlPageOriention.NormalImage = null;
			ddlPageOriention.PaddingLeft = 2;
			ddlPageOriention.PressColor = Color.White;
			ddlPageOriention.PressedImage = null;
			ddlPageOriention.Radius = 0;
			ddlPageOriention.SelectedIndex = -1;
			ddlPageOriention.ShowArrow = false;
			ddlPageOriention.ShowButtonBorder = false;
			ddlPageOriention.Size = new Size(60, 30);
			ddlPageOriention.TabIndex = 23;
			ddlPageOriention.Text = "";
			ddlPageOriention.TextAlign = ContentAlignment.MiddleLeft;
			ddlPageOriention.TextPadding = 3;
			ddlPageOriention.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			ddlPageOriention.ToolStripDropDown.BorderColor = Color.DarkGray;
			ddlPageOriention.ToolStripDropDown.LayoutStyle = ToolStripLayoutStyle.Flow;
			ddlPageOriention.ToolStripDropDown.MinimumSize = new Size(18, 18);
			ddlPageOriention.ToolStripDropDown.Name = "";
			ddlPageOriention.ToolStripDropDown.Padding = new Padding(0);
			ddlPageOriention.ToolStripDropDown.Resizable = false;
			ddlPageOriention.ToolStripDropDown.ResizeGridColor = Color.FromArgb(125, 125, 125);
			ddlPageOriention.ToolStripDropDown.ResizeGridSize = new Size(16, 16);
			ddlPageOriention.ToolStripDropDown.Size = new Size(18, 18);
			ddlPageOriention.ToolStripDropDown.WhereIsResizeGrid = ResizeGridLocation.BottomRight;
			ddlPageOriention.ValueMember = null;
			ddlPageOriention.Visible = false;
			ddlPageSize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			ddlPageSize.AutoDrawSelecedItem = true;
			ddlPageSize.ButtonBorderWidth = 1;
			ddlPageSize.Cursor = Cursors.Hand;
			ddlPageSize.DialogResult = DialogResult.None;
			ddlPageSize.DisplayMember = null;
			ddlPageSize.DuiBackgroundRender.BorderColor = Color.FromArgb(214, 214, 214);
			ddlPageSize.DuiBackgroundRender.Radius = 4;
			ddlPageSize.DuiBackgroundRender.RenderBorders = true;
			ddlPageSize.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			ddlPageSize.ForeColor = Color.FromArgb(190, 195, 201);
			ddlPageSize.HoverColor = Color.White;
			ddlPageSize.HoverImage = null;
			ddlPageSize.Image = (Image)resources.GetObject("ddlPageSize.Image");
			ddlPageSize.ImageAlign = ContentAlignment.MiddleRight;
			ddlPageSize.ImageOffset = new Point(-10, 0);
			ddlPageSize.InnerListBox.BackColor = Color.White;
			ddlPageSize.InnerListBox.Borders.AllColor = Color.Silver;
			ddlPageSize.InnerListBox.Borders.BottomColor = Color.Silver;
			ddlPageSize.InnerListBox.Borders.LeftColor = Color.Silver;
			ddlPageSize.InnerListBox.Borders.RightColor = Color.Silver;
			ddlPageSize.InnerListBox.Borders.TopColor = Color.Silver;
			ddlPageSize.InnerListBox.DuiBackgroundRender.BorderColor = Color.FromArgb(238, 238, 238);
			ddlPageSize.InnerListBox.DuiBackgroundRender.Radius = 4;
			ddlPageSize.InnerListBox.DuiBackgroundRender.RenderBorders = true;
			ddlPageSize.InnerListBox.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			ddlPageSize.InnerListBox.ForeColor = Color.FromArgb(92, 92, 92);
			ddlPageSize.InnerListBox.Location = new Point(0, 0);
			ddlPageSize.InnerListBox.Name = "";
			ddlPageSize.InnerListBox.ScrollBarWidth = 12;
			ddlPageSize.InnerListBox.TabIndex = 0;
			ddlPageSize.InnerListBox.Value = 0d;
			ddlPageSize.IsDrawText = false;
			ddlPageSize.ItemHoverBackColor = Color.FromArgb(245, 248, 255);
			ddlPageSize.Location = new Point(599, 14);
			ddlPageSize.Margin = new Padding(0);
			ddlPageSize.Name = "ddlPageSize";
			ddlPageSize.NormalImage = null;
			ddlPageSize.PaddingLeft = 2;
			ddlPageSize.PressColor = Color.White;
			ddlPageSize.PressedImage = null;
			ddlPageSize.Radius = 0;
			ddlPageSize.SelectedIndex = -1;
			ddlPageSize.ShowArrow = false;
			ddlPageSize.ShowButtonBorder = false;
			ddlPageSize.Size = new Size(60, 30);
			ddlPageSize.TabIndex = 21;
			ddlPageSize.Text = "";
			ddlPageSize.TextAlign = ContentAlignment.MiddleLeft;
			ddlPageSize.TextPadding = 3;
			ddlPageSize.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			ddlPageSize.ToolStripDropDown.BorderColor = Color.DarkGray;
			ddlPageSize.ToolStripDropDown.LayoutStyle = ToolStripLayoutStyle.Flow;
			ddlPageSize.ToolStripDropDown.MinimumSize = new Size(18, 18);
			ddlPageSize.ToolStripDropDown.Name = "";
			ddlPageSize.ToolStripDropDown.Padding = new Padding(0);
			ddlPageSize.ToolStripDropDown.Resizable = false;
			ddlPageSize.ToolStripDropDown.ResizeGridColor = Color.FromArgb(125, 125, 125);
			ddlPageSize.ToolStripDropDown.ResizeGridSize = new Size(16, 16);
			ddlPageSize.ToolStripDropDown.Size = new Size(18, 18);
			ddlPageSize.ToolStripDropDown.WhereIsResizeGrid = ResizeGridLocation.BottomRight;
			ddlPageSize.ValueMember = null;
			ddlPageSize.Visible = false;
			btnAddFiles.BaseColor = Color.FromArgb(46, 108, 249);
			btnAddFiles.ButtonBorderWidth = 1;
			btnAddFiles.Cursor = Cursors.Hand;
			btnAddFiles.DialogResult = DialogResult.None;
			btnAddFiles.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnAddFiles.DuiBackgroundRender.Radius = 4;
			btnAddFiles.DuiBackgroundRender.RenderBorders = true;
			btnAddFiles.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnAddFiles.ForeColor = Color.White;
			btnAddFiles.HoverColor = Color.FromArgb(72, 128, 255);
			btnAddFiles.HoverImage = null;
			btnAddFiles.Location = new Point(0, 14);
			btnAddFiles.Margin = new Padding(0);
			btnAddFiles.Name = "btnAddFiles";
			btnAddFiles.NormalImage = null;
			btnAddFiles.PressColor = Color.FromArgb(72, 128, 255);
			btnAddFiles.PressedImage = null;
			btnAddFiles.Radius = 4;
			btnAddFiles.ShowButtonBorder = true;
			btnAddFiles.Size = new Size(89, 32);
			btnAddFiles.TabIndex = 20;
			btnAddFiles.Text = "添加文件";
			btnAddFiles.TextAlign = ContentAlignment.MiddleCenter;
			btnAddFiles.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnAddFiles.TextPadding = 0;
			btnAddFiles.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			btnAddFiles.MouseClick += btnSelect_MouseClick;
			lblTip.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblTip.ForeColor = Color.FromArgb(115, 119, 123);
			lblTip.Location = new Point(197, 25);
			lblTip.Margin = new Padding(0);
			lblTip.Name = "lblTip";
			lblTip.Size = new Size(2, 19);
			lblTip.TabIndex = 19;
			lblTip.TextAlign = ContentAlignment.MiddleLeft;
			lblTip.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			pnlBottom.BackColor = Color.Transparent;
			pnlBottom.Controls.Add(btnConvert);
			pnlBottom.Dock = DockStyle.Bottom;
			pnlBottom.Location = new Point(20, 590);
			pnlBottom.Margin = new Padding(0);
			pnlBottom.Name = "pnlBottom";
			pnlBottom.RightBottom = (Image)resources.GetObject("pnlBottom.RightBottom");
			pnlBottom.Size = new Size(1030, 62);
			pnlBottom.TabIndex = 8;
			btnConvert.Anchor = AnchorStyles.None;
			btnConvert.BaseColor = Color.FromArgb(46, 108, 249);
			btnConvert.ButtonBorderWidth = 1;
			btnConvert.Cursor = Cursors.Hand;
			btnConvert.DialogResult = DialogResult.None;
			btnConvert.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnConvert.DuiBackgroundRender.Radius = 4;
			btnConvert.DuiBackgroundRender.RenderBorders = true;
			btnConvert.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnConvert.ForeColor = Color.White;
			btnConvert.HoverColor = Color.FromArgb(72, 128, 255);
			btnConvert.HoverImage = null;
			btnConvert.Location = new Point(460, 15);
			btnConvert.Margin = new Padding(0);
			btnConvert.Name = "btnConvert";
			btnConvert.NormalImage = null;
			btnConvert.PressColor = Color.FromArgb(72, 128, 255);
			btnConvert.PressedImage = null;
			btnConvert.Radius = 4;
			btnConvert.ShowButtonBorder = true;
			btnConvert.Size = new Size(103, 32);
			btnConvert.TabIndex = 8;
			btnConvert.Text = "开始转换";
			btnConvert.TextAlign = ContentAlignment.MiddleCenter;
			btnConvert.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnConvert.TextPadding = 0;
			btnConvert.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			btnConvert.Click += btnConvert_Click;
			pnlFile.AllowDrop = true;
			pnlFile.BackColor = Color.Transparent;
			pnlFile.Controls.Add(panFileList);
			pnlFile.Controls.Add(lblFilter);
			pnlFile.Controls.Add(lblImport1);
			pnlFile.Dock = DockStyle.Fill;
			pnlFile.DuiBackgroundRender.BorderColor = Color.FromArgb(189, 190, 191);
			pnlFile.DuiBackgroundRender.BorderType = BorderTypes.Dash;
			pnlFile.DuiBackgroundRender.RenderBorders = true;
			pnlFile.Location = new Point(20, 60);
			pnlFile.Margin = new Padding(0);
			pnlFile.Name = "pnlFile";
			pnlFile.RightBottom = (Image)resources.GetObject("pnlFile.RightBottom");
			pnlFile.Size = new Size(1030, 439);
			pnlFile.TabIndex = 9;
			pnlFile.DragDrop += panFileList_DragDrop;
			pnlFile.DragEnter += panFileList_DragEnter;
			panFileList.AutoScroll = true;
			panFileList.BackColor = Color.White;
			panFileList.BitmapCache = false;
			panFileList.Dock = DockStyle.Fill;
			panFileList.DuiBackgroundRender.BorderColor = Color.FromArgb(189, 190, 191);
			panFileList.DuiBackgroundRender.BorderType = BorderTypes.Dash;
			panFileList.DuiBackgroundRender.RenderBorders = true;
			panFileList.Location = new Point(0, 0);
			panFileList.Margin = new Padding(0);
			panFileList.Name = "panFileList";
			panFileList.Padding = new Padding(20);
			panFileList.RightBottom = (Image)resources.GetObject("panFileList.RightBottom");
			panFileList.Size = new Size(1030, 439);
			panFileList.TabIndex = 15;
			panFileList.Visible = false;
			lblFilter.Anchor = AnchorStyles.None;
			lblFilter.AutoEllipsis = true;
			lblFilter.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFilter.ForeColor = Color.FromArgb(115, 119, 123);
			lblFilter.Location = new Point(361, 227);
			lblFilter.Name = "lblFilter";
			lblFilter.Size = new Size(308, 21);
			lblFilter.TabIndex = 6;
			lblFilter.Text = "可将图片文件拖拽到此区域";
			lblFilter.TextAlign = ContentAlignment.MiddleCenter;
			lblImport1.Anchor = AnchorStyles.None;
			lblImport1.AutoEllipsis = true;
			lblImport1.AutoSize = false;
			lblImport1.Cursor = Cursors.Default;
			lblImport1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblImport1.ForeColor = Color.FromArgb(29, 31, 36);
			lblImport1.Location = new Point(470, 195);
			lblImport1.Margin = new Padding(0);
			lblImport1.Name = "lblImport1";
			lblImport1.Size = new Size(92, 21);
			lblImport1.TabIndex = 4;
			lblImport1.Text = "请添加文件";
			lblImport1.TextAlign = ContentAlignment.MiddleCenter;
			lblImport1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			pnlSet.BackColor = Color.FromArgb(237, 242, 246);
			pnlSet.Controls.Add(txtOutPath);
			pnlSet.Controls.Add(lblF);
			pnlSet.Controls.Add(txtOutName);
			pnlSet.Controls.Add(lblPath);
			pnlSet.Controls.Add(lblOutName);
			pnlSet.Dock = DockStyle.Bottom;
			pnlSet.Location = new Point(20, 530);
			pnlSet.Margin = new Padding(0);
			pnlSet.Name = "pnlSet";
			pnlSet.RightBottom = (Image)resources.GetObject("pnlSet.RightBottom");
			pnlSet.Size = new Size(1030, 60);
			pnlSet.TabIndex = 11;
			txtOutPath.BackColor = Color.White;
			txtOutPath.BitmapCache = false;
			txtOutPath.Location = new Point(408, 14);
			txtOutPath.Margin = new Padding(0);
			txtOutPath.Name = "txtOutPath";
			txtOutPath.RightBottom = (Image)resources.GetObject("txtOutPath.RightBottom");
			txtOutPath.Size = new Size(450, 32);
			txtOutPath.TabIndex = 23;
			txtOutPath.ToolTip = "";
			txtOutPath.WaterText = "请选择文件存放路径";
			txtOutPath.SelectFileClick += txtOutPath_SelectFileClick;
			lblF.AutoEllipsis = true;
			lblF.AutoSize = false;
			lblF.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblF.ForeColor = Color.FromArgb(92, 92, 92);
			lblF.Location = new Point(256, 20);
			lblF.Margin = new Padding(0);
			lblF.Name = "lblF";
			lblF.Size = new Size(40, 22);
			lblF.TabIndex = 16;
			lblF.Text = ".pdf";
			lblF.TextAlign = ContentAlignment.MiddleCenter;
			lblF.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			txtOutName.BitmapCache = false;
			txtOutName.BorderStyle = BorderStyle.None;
			txtOutName.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			txtOutName.ForeColor = Color.FromArgb(51, 51, 51);
			txtOutName.Location = new Point(93, 20);
			txtOutName.Name = "txtOutName";
			txtOutName.Size = new Size(161, 19);
			txtOutName.TabIndex = 15;
			txtOutName.TransparencyKey = Color.Empty;
			txtOutName.WaterFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			txtOutName.WaterText = "";
			txtOutName.WaterTextOffset = new Point(0, 0);
			lblPath.AutoSize = false;
			lblPath.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblPath.ForeColor = Color.FromArgb(83, 85, 86);
			lblPath.Location = new Point(328, 19);
			lblPath.Name = "lblPath";
			lblPath.Size = new Size(77, 22);
			lblPath.TabIndex = 10;
			lblPath.Text = "存放路径：";
			lblPath.TextAlign = ContentAlignment.MiddleRight;
			lblOutName.AutoSize = false;
			lblOutName.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblOutName.ForeColor = Color.FromArgb(83, 85, 86);
			lblOutName.Location = new Point(10, 19);
			lblOutName.Name = "lblOutName";
			lblOutName.Size = new Size(77, 22);
			lblOutName.TabIndex = 9;
			lblOutName.Text = "文件名称：";
			lblOutName.TextAlign = ContentAlignment.MiddleRight;
			pnlSelect.BackColor = Color.White;
			pnlSelect.Controls.Add(dSkinLabel1);
			pnlSelect.Controls.Add(unmargen);
			pnlSelect.Controls.Add(merge);
			pnlSelect.Dock = DockStyle.Bottom;
			pnlSelect.Location = new Point(20, 499);
			pnlSelect.Margin = new Padding(0);
			pnlSelect.Name = "pnlSelect";
			pnlSelect.RightBottom = (Image)resources.GetObject("pnlSelect.RightBottom");
			pnlSelect.Size = new Size(1030, 31);
			pnlSelect.TabIndex = 12;
			unmargen.AutoSize = true;
			unmargen.Location = new Point(197, 8);
			unmargen.Name = "unmargen";
			unmargen.Size = new Size(71, 16);
			unmargen.TabIndex = 1;
			unmargen.Text = "单独输出";
			unmargen.UseVisualStyleBackColor = true;
			unmargen.CheckedChanged += unmargen_CheckedChanged;
			merge.AutoSize = true;
			merge.Checked = true;
			merge.Location = new Point(99, 8);
			merge.Name = "merge";
			merge.Size = new Size(71, 16);
			merge.TabIndex = 0;
			merge.TabStop = true;
			merge.Text = "合并输出";
			merge.UseVisualStyleBackColor = true;
			merge.CheckedChanged += merge_CheckedChanged;
			dSkinLabel1.AutoSize = false;
			dSkinLabel1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			dSkinLabel1.ForeColor = Color.FromArgb(83, 85, 86);
			dSkinLabel1.Location = new Point(10, 3);
			dSkinLabel1.Name = "dSkinLabel1";
			dSkinLabel1.Size = new Size(77, 22);
			dSkinLabel1.TabIndex = 10;
			dSkinLabel1.Text = "输出方式：";
			dSkinLabel1.TextAlign = ContentAlignment.MiddleRight;
			AllowDrop = false;
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(1070, 700);
			CloseBox.Size = new Size(45, 45);
			Name = "frmConvertPics2PDF";
			ShowInTaskbar = true;
			ShowMaxButton = false;
			ShowMinButton = false;
			Text = "图片转PDF";
			mainPanel.ResumeLayout(false);
			pnlTop.ResumeLayout(false);
			pnlTop.PerformLayout();
			((ISupportInitialize)ddlMargin.InnerListBox).EndInit();
			((ISupportInitialize)ddlPageOriention.InnerListBox).EndInit();
			((ISupportInitialize)ddlPageSize.InnerListBox).EndInit();
			pnlBottom.ResumeLayout(false);
			pnlBottom.PerformLayout();
			pnlFile.ResumeLayout(false);
			pnlFile.PerformLayout();
			pnlSet.ResumeLayout(false);
			pnlSet.PerformLayout();
			pnlSelect.ResumeLayout(false);
			pnlSelect.PerformLayout();
			ResumeLayout(false);
		}
	}
}
