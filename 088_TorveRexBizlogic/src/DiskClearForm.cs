/*
 * Lists every file under a subfolder of the application's startup directory in a grid with a
 * checkbox column, and lets the user delete the checked files or move them into a folder picked in
 * a dialog. On load it builds the grid columns and a DataTable from the header dictionary, then
 * fills the table recursively. The radio buttons pick the subfolder. After each delete or move,
 * AfterClear rereads free disk space and refills the table for the checked radio button. Every
 * handler reads the table through the grid's DataSource, which Load sets.
 */
using DSkin.Controls;
using TalreNex.Controls;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Bizlogic
{
	public class DiskClearForm : BaseForm
	{
		private string exePath;

		private DataTable dtFileList;

		/// <summary>
		/// Each key is "header text-fill weight" and each value is the DataTable column the grid
		/// column binds to. For example, "文件名-200" gives header 文件名 with FillWeight 200, bound to
		/// "filename".
		/// </summary>
		private Dictionary<string, string> dicHeader;

		private NormalDataGridView dgv;

		/// <summary>
		/// Byte counts for the drive holding exePath, cast to int. The progress bar shows used
		/// space as totalSize minus freeSize.
		/// </summary>
		private int totalSize;

		private int freeSize;

		private IContainer components = null;

		private DSkinPanel panelCBottom;

		private DSkinPanel panelCTop;

		private BlueButton btnDelFile;

		private BlueButton btnMoveFile;

		private ContentLabel lblInfo;

		private DSkinCheckBox ckAll;

		private DSkinRadioButton radioBiaoShuBak;

		private DSkinRadioButton radioProjectBak;

		public DSkinProgressBar progressBar;

		private DSkinGroupBox raidoGroup;

		public DiskClearForm()
		{
			InitializeComponent();
			this.exePath = System.Windows.Forms.Application.StartupPath;
			this.dicHeader = new Dictionary<string, string>
			{
				{
					"选择-80",
					"iscon"
				},
				{
					"文件名-200",
					"filename"
				},
				{
					"文件路径-600",
					"filefullname"
				}
			};
			// Created here but added to panelCBottom only in Load, once its columns and data
			// exist.
			this.dgv = new NormalDataGridView();
			this.ckAll.CheckedChanged += this.ckAll_CheckedChanged;
		}

		private void DiskClearForm_Load(object sender, EventArgs e)
		{
			this.totalSize = (int)ComFunction.GetDiskTotalSize(this.exePath);
			this.freeSize = (int)ComFunction.GetDiskFreeSize(this.exePath);
			this.progressBar.Maximum = this.totalSize;
			this.progressBar.Minimum = 0;
			// Used space as the bar's value: total 1000 and free 400 gives 600.
			this.progressBar.Value = this.totalSize - this.freeSize;
			this.lblInfo.Text = "磁盘可用空间： " + this.freeSize.ToString() + " / " + this.totalSize.ToString() + "  单位：字节";
			DataGridViewColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
			this.dtFileList = new DataTable();
			foreach (KeyValuePair<string, string> current in this.dicHeader)
			{
				// "iscon" becomes a Boolean checkbox column; every other entry becomes a string
				// text column.
				if (current.Value == "iscon")
				{
					dataGridViewColumn = new DataGridViewCheckBoxColumn();
					this.dtFileList.Columns.Add(current.Value, System.Type.GetType("System.Boolean"));
				}
				else
				{
					dataGridViewColumn = new DataGridViewTextBoxColumn();
					this.dtFileList.Columns.Add(current.Value, System.Type.GetType("System.String"));
				}
				// Part 0 of the split key is the header; part 1 below is parsed as the fill
				// weight.
				dataGridViewColumn.HeaderText = current.Key.Split(new char[]
				{
					'-'
				})[0];
				dataGridViewColumn.DataPropertyName = current.Value;
				dataGridViewColumn.FillWeight = (float)System.Convert.ToDouble(current.Key.Split(new char[]
				{
					'-'
				})[1]);
				dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				this.dgv.Columns.Add(dataGridViewColumn);
			}
			// Fills the table before binding, so the first view shows the folder of the radio
			// button checked by default.
			this.GetGridData(this.GetRadioButtonSelected());
			this.dgv.DataSource = this.dtFileList;
			this.dgv.Dock = DockStyle.Fill;
			this.panelCBottom.Controls.Add(this.dgv);
		}

		private void GetGridData(string folderName)
		{
			this.dtFileList.Rows.Clear();
			// When no radio button is checked, folderName is "" and the whole startup directory is
			// listed.
			this.GetDirectoryInfo(System.Windows.Forms.Application.StartupPath + "\\" + folderName, ref this.dtFileList);
			this.dgv.DataSource = this.dtFileList;
		}

		private void ckAll_CheckedChanged(object sender, EventArgs e)
		{
			// Writes 1 to every row's "iscon" when checked and 0 when cleared.
			DataTable dataTable = this.dgv.DataSource as DataTable;
			if (this.ckAll.Checked)
			{
				foreach (DataRow current in dataTable.Rows)
				{
					current["iscon"] = 1;
				}
			}
			else
			{
				foreach (DataRow current2 in dataTable.Rows)
				{
					current2["iscon"] = 0;
				}
			}
		}

		/// <summary>
		/// Recurses into subdirectories before adding this directory's own files, so deeper files
		/// come first. An exception is logged and ends only the current directory's listing; rows
		/// already added stay in dt.
		/// </summary>
		public void GetDirectoryInfo(string dirPath, ref DataTable dt)
		{
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);
				DirectoryInfo[] directories = directoryInfo.GetDirectories();
				FileInfo[] files = directoryInfo.GetFiles();
				DirectoryInfo[] array = directories;
				for (int i = 0; i < array.Length; i++)
				{
					DirectoryInfo directoryInfo2 = array[i];
					this.GetDirectoryInfo(directoryInfo2.FullName, ref dt);
				}
				for (int i = 0; i < files.Length; i++)
				{
					FileInfo fileInfo = files[i];
					DataRow dataRow = dt.NewRow();
					dataRow["iscon"] = 0;
					dataRow["filename"] = fileInfo.Name;
					dataRow["filefullname"] = fileInfo.FullName;
					dt.Rows.Add(dataRow);
				}
			}
			catch (System.Exception ex)
			{
				Golobal.Log.Error("清理功能，在获取" + dirPath + "文件夹下的文件夹异常：" + ex.ToString());
			}
		}

		private void btnMoveFile_Click(object sender, EventArgs e)
		{
			DataView defaultView = (this.dgv.DataSource as DataTable).DefaultView;
			// The filter only counts checked rows. It is cleared again before the loop, so the
			// loop walks all rows and tests each one, where a true Boolean prints as
			// bool.TrueString.
			defaultView.RowFilter = "iscon = 'True'";
			if (defaultView.Count == 0)
			{
				defaultView.RowFilter = "";
				MsgBox.ShowInformation("请选择要移动的文件！");
				return;
			}
			defaultView.RowFilter = "";
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				foreach (DataRowView current in defaultView)
				{
					if (current["iscon"].ToString() == bool.TrueString)
					{
						// The target is the chosen folder plus the bare file name; the source
						// subfolder path is dropped.
						File.Move(current["filefullname"].ToString(), folderBrowserDialog.SelectedPath + "\\" + current["filename"].ToString());
					}
				}
			}
			// Runs even when the folder dialog is cancelled. The refill rebuilds every row with
			// "iscon" 0, so all checks are cleared.
			this.AfterClear();
		}

		private void btnDelFile_Click(object sender, EventArgs e)
		{
			DataView defaultView = (this.dgv.DataSource as DataTable).DefaultView;
			defaultView.RowFilter = "iscon = 'True'";
			if (defaultView.Count == 0)
			{
				defaultView.RowFilter = "";
				MsgBox.ShowInformation("请选择要删除的文件！");
				return;
			}
			defaultView.RowFilter = "";
			foreach (DataRowView current in defaultView)
			{
				if (current["iscon"].ToString() == bool.TrueString)
				{
					File.Delete(current["filefullname"].ToString());
				}
			}
			this.AfterClear();
		}

		private void AfterClear()
		{
			// Only free space is reread; totalSize keeps the value read in Load.
			this.freeSize = (int)ComFunction.GetDiskFreeSize(this.exePath);
			this.progressBar.Value = this.totalSize - this.freeSize;
			this.lblInfo.Text = "磁盘可用空间： " + this.freeSize.ToString() + " / " + this.totalSize.ToString() + "  单位：字节";
			this.GetGridData(this.GetRadioButtonSelected());
		}

		private void radio_Click(object sender, EventArgs e)
		{
			DSkinRadioButton dSkinRadioButton = (DSkinRadioButton)sender;
			// Tag holds the subfolder name, the same strings GetRadioButtonSelected returns.
			string folderName = dSkinRadioButton.Tag.ToString();
			this.GetGridData(folderName);
		}

		/// <summary>
		/// Returns "" when neither button is checked, which lists the startup directory itself.
		/// </summary>
		private string GetRadioButtonSelected()
		{
			if (this.radioProjectBak.Checked)
			{
				return "回退记录检查点";
			}
			if (this.radioBiaoShuBak.Checked)
			{
				return "BiaoShu";
			}
			return "";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DiskClearForm));
			this.panelCBottom = new DSkinPanel();
			this.panelCTop = new DSkinPanel();
			this.raidoGroup = new DSkinGroupBox();
			this.radioProjectBak = new DSkinRadioButton();
			this.radioBiaoShuBak = new DSkinRadioButton();
			this.progressBar = new DSkinProgressBar();
			this.ckAll = new DSkinCheckBox();
			this.lblInfo = new ContentLabel();
			this.btnDelFile = new BlueButton();
			this.btnMoveFile = new BlueButton();
			this.mainPanel.SuspendLayout();
			this.panelCTop.SuspendLayout();
			this.raidoGroup.SuspendLayout();
			base.SuspendLayout();
			this.panTop.Size = new System.Drawing.Size(1000, 48);
			this.mainPanel.Controls.Add(this.panelCBottom);
			this.mainPanel.Controls.Add(this.panelCTop);
			this.mainPanel.Size = new System.Drawing.Size(1000, 602);
			this.panelCBottom.BackColor = System.Drawing.Color.Transparent;
			this.panelCBottom.Dock = DockStyle.Fill;
			this.panelCBottom.Location = new System.Drawing.Point(0, 90);
			this.panelCBottom.Margin = new System.Windows.Forms.Padding(0);
			this.panelCBottom.Name = "panelCBottom";
			this.panelCBottom.RightBottom = (Image)componentResourceManager.GetObject("panelCBottom.RightBottom");
			this.panelCBottom.Size = new System.Drawing.Size(1000, 512);
			this.panelCBottom.TabIndex = 1;
			this.panelCTop.BackColor = System.Drawing.Color.Transparent;
			this.panelCTop.Controls.Add(this.raidoGroup);
			this.panelCTop.Controls.Add(this.progressBar);
			this.panelCTop.Controls.Add(this.ckAll);
			this.panelCTop.Controls.Add(this.lblInfo);
			this.panelCTop.Controls.Add(this.btnDelFile);
			this.panelCTop.Controls.Add(this.btnMoveFile);
			this.panelCTop.Dock = DockStyle.Top;
			this.panelCTop.Location = new System.Drawing.Point(0, 0);
			this.panelCTop.Margin = new System.Windows.Forms.Padding(0);
			this.panelCTop.Name = "panelCTop";
			this.panelCTop.RightBottom = (Image)componentResourceManager.GetObject("panelCTop.RightBottom");
			this.panelCTop.Size = new System.Drawing.Size(1000, 90);
			this.panelCTop.TabIndex = 0;
			this.raidoGroup.BackColor = System.Drawing.Color.Transparent;
			this.raidoGroup.BorderColor = System.Drawing.Color.Transparent;
			this.raidoGroup.Borders.AllWidth = 0;
			this.raidoGroup.Borders.BottomWidth = 0;
			this.raidoGroup.Borders.LeftWidth = 0;
			this.raidoGroup.Borders.RightWidth = 0;
			this.raidoGroup.Borders.TopWidth = 0;
			this.raidoGroup.Controls.Add(this.radioProjectBak);
			this.raidoGroup.Controls.Add(this.radioBiaoShuBak);
			this.raidoGroup.Location = new System.Drawing.Point(818, 59);
			this.raidoGroup.Margin = new System.Windows.Forms.Padding(0);
			this.raidoGroup.Name = "raidoGroup";
			this.raidoGroup.RightBottom = (Image)componentResourceManager.GetObject("raidoGroup.RightBottom");
			this.raidoGroup.Size = new System.Drawing.Size(181, 28);
			this.raidoGroup.TabIndex = 22;
			this.radioProjectBak.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.radioProjectBak.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioProjectBak.Checked = true;
			this.radioProjectBak.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.radioProjectBak.CheckFlagColorDisabled = System.Drawing.Color.Gray;
			this.radioProjectBak.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
			this.radioProjectBak.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
			this.radioProjectBak.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
			this.radioProjectBak.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
			this.radioProjectBak.CheckRectColor = System.Drawing.Color.DodgerBlue;
			this.radioProjectBak.CheckRectColorDisabled = System.Drawing.Color.Gray;
			this.radioProjectBak.CheckRectWidth = 14;
			this.radioProjectBak.CheckState = CheckState.Checked;
			this.radioProjectBak.InnerPaddingWidth = 2;
			this.radioProjectBak.InnerRectInflate = 4;
			this.radioProjectBak.Location = new System.Drawing.Point(14, 5);
			this.radioProjectBak.Name = "radioProjectBak";
			this.radioProjectBak.Size = new System.Drawing.Size(75, 19);
			this.radioProjectBak.SpaceBetweenCheckMarkAndText = 3;
			this.radioProjectBak.TabIndex = 4;
			this.radioProjectBak.Tag = "回退记录检查点";
			this.radioProjectBak.Text = "检查点";
			this.radioProjectBak.TextColorDisabled = System.Drawing.Color.Gray;
			this.radioProjectBak.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.radioProjectBak.Click += new System.EventHandler(this.radio_Click);
			this.radioBiaoShuBak.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.radioBiaoShuBak.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioBiaoShuBak.Checked = false;
			this.radioBiaoShuBak.CheckFlagColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.radioBiaoShuBak.CheckFlagColorDisabled = System.Drawing.Color.Gray;
			this.radioBiaoShuBak.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
			this.radioBiaoShuBak.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
			this.radioBiaoShuBak.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
			this.radioBiaoShuBak.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
			this.radioBiaoShuBak.CheckRectColor = System.Drawing.Color.DodgerBlue;
			this.radioBiaoShuBak.CheckRectColorDisabled = System.Drawing.Color.Gray;
			this.radioBiaoShuBak.CheckRectWidth = 14;
			this.radioBiaoShuBak.CheckState = CheckState.Unchecked;
			this.radioBiaoShuBak.InnerPaddingWidth = 2;
			this.radioBiaoShuBak.InnerRectInflate = 4;
			this.radioBiaoShuBak.Location = new System.Drawing.Point(95, 5);
			this.radioBiaoShuBak.Name = "radioBiaoShuBak";
			this.radioBiaoShuBak.Size = new System.Drawing.Size(75, 19);
			this.radioBiaoShuBak.SpaceBetweenCheckMarkAndText = 3;
			this.radioBiaoShuBak.TabIndex = 5;
			this.radioBiaoShuBak.Tag = "BiaoShu";
			this.radioBiaoShuBak.Text = "BiaoShu";
			this.radioBiaoShuBak.TextColorDisabled = System.Drawing.Color.Gray;
			this.radioBiaoShuBak.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.radioBiaoShuBak.Click += new System.EventHandler(this.radio_Click);
			this.progressBar.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.progressBar.AutoSize = false;
			this.progressBar.BackColor = System.Drawing.Color.FromArgb(234, 242, 250);
			this.progressBar.Borders.AllWidth = 0;
			this.progressBar.Borders.BottomWidth = 0;
			this.progressBar.Borders.LeftWidth = 0;
			this.progressBar.Borders.RightWidth = 0;
			this.progressBar.Borders.TopWidth = 0;
			this.progressBar.DuiBackgroundRender.BorderColor = System.Drawing.Color.WhiteSmoke;
			this.progressBar.DuiBackgroundRender.Radius = 3;
			this.progressBar.DuiBackgroundRender.RenderBorders = true;
			this.progressBar.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.progressBar.ForeColors = new System.Drawing.Color[]
			{
				System.Drawing.Color.FromArgb(89, 198, 255),
				System.Drawing.Color.FromArgb(108, 223, 253),
				System.Drawing.Color.FromArgb(134, 255, 251)
			};
			this.progressBar.ForeColorsAngle = 360f;
			this.progressBar.Location = new System.Drawing.Point(10, 20);
			this.progressBar.Margin = new System.Windows.Forms.Padding(0);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(780, 10);
			this.progressBar.TabIndex = 21;
			this.progressBar.Text = "磁盘使用情况";
			this.progressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.progressBar.TextEffect = DSkin.DirectUI.TextEffects.Stroke10;
			this.ckAll.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ckAll.Checked = false;
			this.ckAll.CheckFlagColor = System.Drawing.Color.FromArgb(93, 151, 2);
			this.ckAll.CheckFlagColorDisabled = System.Drawing.Color.Gray;
			this.ckAll.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
			this.ckAll.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(246, 239, 219);
			this.ckAll.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(246, 239, 219);
			this.ckAll.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
			this.ckAll.CheckRectColor = System.Drawing.Color.DodgerBlue;
			this.ckAll.CheckRectColorDisabled = System.Drawing.Color.Gray;
			this.ckAll.CheckRectWidth = 14;
			this.ckAll.CheckState = CheckState.Unchecked;
			this.ckAll.InnerPaddingWidth = 2;
			this.ckAll.InnerRectInflate = 3;
			this.ckAll.Location = new System.Drawing.Point(10, 65);
			this.ckAll.Name = "ckAll";
			this.ckAll.Size = new System.Drawing.Size(50, 19);
			this.ckAll.SpaceBetweenCheckMarkAndText = 3;
			this.ckAll.TabIndex = 3;
			this.ckAll.Text = "全选";
			this.ckAll.TextColorDisabled = System.Drawing.Color.Gray;
			this.ckAll.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lblInfo.AutoEllipsis = true;
			this.lblInfo.AutoSize = false;
			this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(252, 175, 49);
			this.lblInfo.Location = new System.Drawing.Point(10, 37);
			this.lblInfo.Margin = new System.Windows.Forms.Padding(0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(780, 19);
			this.lblInfo.TabIndex = 2;
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInfo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnDelFile.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnDelFile.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.btnDelFile.ButtonBorderWidth = 1;
			this.btnDelFile.Cursor = Cursors.Hand;
			this.btnDelFile.DialogResult = DialogResult.None;
			this.btnDelFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.btnDelFile.DuiBackgroundRender.Radius = 4;
			this.btnDelFile.DuiBackgroundRender.RenderBorders = true;
			this.btnDelFile.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnDelFile.ForeColor = System.Drawing.Color.White;
			this.btnDelFile.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
			this.btnDelFile.HoverImage = null;
			this.btnDelFile.Location = new System.Drawing.Point(900, 10);
			this.btnDelFile.Margin = new System.Windows.Forms.Padding(0);
			this.btnDelFile.Name = "btnDelFile";
			this.btnDelFile.NormalImage = null;
			this.btnDelFile.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
			this.btnDelFile.PressedImage = null;
			this.btnDelFile.Radius = 4;
			this.btnDelFile.ShowButtonBorder = true;
			this.btnDelFile.Size = new System.Drawing.Size(89, 32);
			this.btnDelFile.TabIndex = 0;
			this.btnDelFile.Text = "删除文件";
			this.btnDelFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnDelFile.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnDelFile.TextPadding = 0;
			this.btnDelFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnDelFile.Click += new System.EventHandler(this.btnDelFile_Click);
			this.btnMoveFile.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnMoveFile.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.btnMoveFile.ButtonBorderWidth = 1;
			this.btnMoveFile.Cursor = Cursors.Hand;
			this.btnMoveFile.DialogResult = DialogResult.None;
			this.btnMoveFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.btnMoveFile.DuiBackgroundRender.Radius = 4;
			this.btnMoveFile.DuiBackgroundRender.RenderBorders = true;
			this.btnMoveFile.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnMoveFile.ForeColor = System.Drawing.Color.White;
			this.btnMoveFile.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
			this.btnMoveFile.HoverImage = null;
			this.btnMoveFile.Location = new System.Drawing.Point(805, 10);
			this.btnMoveFile.Margin = new System.Windows.Forms.Padding(0);
			this.btnMoveFile.Name = "btnMoveFile";
			this.btnMoveFile.NormalImage = null;
			this.btnMoveFile.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
			this.btnMoveFile.PressedImage = null;
			this.btnMoveFile.Radius = 4;
			this.btnMoveFile.ShowButtonBorder = true;
			this.btnMoveFile.Size = new System.Drawing.Size(89, 32);
			this.btnMoveFile.TabIndex = 0;
			this.btnMoveFile.Text = "移动文件";
			this.btnMoveFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnMoveFile.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnMoveFile.TextPadding = 0;
			this.btnMoveFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnMoveFile.Click += new System.EventHandler(this.btnMoveFile_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			base.ClientSize = new System.Drawing.Size(1000, 650);
			this.CloseBox.Size = new System.Drawing.Size(45, 45);
			base.Name = "DiskClearForm";
			this.Text = "磁盘清理";
			base.Load += new System.EventHandler(this.DiskClearForm_Load);
			this.mainPanel.ResumeLayout(false);
			this.panelCTop.ResumeLayout(false);
			this.panelCTop.PerformLayout();
			this.raidoGroup.ResumeLayout(false);
			this.raidoGroup.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
