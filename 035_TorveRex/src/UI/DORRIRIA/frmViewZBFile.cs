/*
 * Shows a project's tender document and each later Q&A round as a tree, shows the selected item in
 * panContent, and imports new Q&A files into the project database. ShowLoad fills the tree and
 * gives each leaf a Tag string whose fields are joined by ★. treeView1_AfterSelect splits that Tag
 * to choose a viewer, download panel or info control, and closes the current viewer before each
 * switch. toolbtnImportDY_Click checks the chosen file against the current project and backs up
 * the database file first. It restores that backup if the import throws, then closes and reopens
 * the project; mainPanel stays disabled until it finishes.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using LorroLin;
using LorroLin.Common;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;


namespace TorveRex.UI.DORRIRIA
{
	using ZBInfor = LorroLin.ViewZBFile.ZBInfor;
	[TBUIAttribute("-104", true)]
	public class frmViewZBFile : LorroLin.frmViewZBFile
	{
		/// <summary>
		/// Builds a new info control that fills panContent and shares this form's TBContext;
		/// AfterSelect clears panContent just before calling this.
		/// </summary>
		protected override void InitZBInfor()
		{
			this.infor = new ZBInfor();
			this.infor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infor.Location = new System.Drawing.Point(0, 0);
			this.infor.Name = "infor";
			this.infor.TBContext = this.TBContext;
			this.panContent.Controls.Add(this.infor);
		}

		#region 导入答疑文件
		protected override void toolbtnImportDY_Click(object sender, EventArgs e)
		{
			// The panel stays disabled for the whole import, and every early return, the catch
			// block and the normal end turn it back on.
			this.mainPanel.Enabled = false;
			this.dlgDYFile.Title = "导入答疑文件";
			this.dlgDYFile.Filter = "答疑文件，资审澄清文件|*" + TBContext.BasicDB.FileFilter + "CQ;*" + TBContext.BasicDB.FileFilter + "CF;*" + TBContext.BasicDB.FileFilter + "CS";
			string stripFileFilter = ".ztj";	//插件接口增加的文件规则提取
			// The filter accepts the configured extension or ".ztj", each followed by CQ, CF or
			// CS, for example "*.ztjCQ".
			this.dlgDYFile.Filter = this.dlgDYFile.Filter + ";*" + stripFileFilter + "CQ" + ";*" + stripFileFilter + "CF" + ";*" + stripFileFilter + "CS";	//插件接口增加的文件规则							
			this.dlgDYFile.FileName = "";
			if (this.dlgDYFile.ShowDialog() != DialogResult.OK)
			{
				this.mainPanel.Enabled = true;
				return;
			}


			ZBFileInfo dyFileInfo = ZBFileInfo.CreateInstance(this.TBContext.Area, "");
			dyFileInfo.InitFormFile(this.dlgDYFile.FileName);
			// A file that lists several section numbers only has to contain the project's GCBH in
			// BiaoDuanBM, a substring test; a single-section file must match it exactly.
			if (dyFileInfo.MultBiaoDuanNo != null && dyFileInfo.MultBiaoDuanNo.Length > 1)
			{
				if (!dyFileInfo.BiaoDuanBM.Contains(this.TBContext.ProjectFileInfo.CurrentProject.GCBH))
				{
					MsgBox.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
					this.mainPanel.Enabled = true;
					return;
				}
			}
			else if (dyFileInfo.BiaoDuanBM != this.TBContext.ProjectFileInfo.CurrentProject.GCBH)
			{
				MsgBox.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
				this.mainPanel.Enabled = true;
				return;
			}

			string where = "select count(*) from TBFiles where FileGuid=@FileGuid";
			// The round starts at the highest stored ZBDYTimes and keeps that value on a
			// re-import; a new file gets the next round, so a maximum of 2 makes it round 3.
			int DYTime = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
			if (this.TBContext.ProjectFileInfo.ExecuteToInt(where, new { FileGuid = dyFileInfo.ZBGuid }) > 0)
			{
				if (!MsgBox.ShowQuestionOKCancel("该答疑文件已经导入过，是否重新导入？"))
				{
					this.mainPanel.Enabled = true;
					return;
				}
			}
			else
			{
				DYTime++;
			}
			// The user must confirm the comparison dialog, and its tbfilelst decides what
			// ImportDYFile receives.
			DYFileCompare frmC = new DYFileCompare();
			frmC.TBContext = this.TBContext;
			frmC.dyFileInfo = dyFileInfo;
			if (frmC.ShowDialog() != DialogResult.OK)
			{
				this.mainPanel.Enabled = true;
				return;
			}
			this.TBContext.FireInitProcessBar("导入答疑文件", 0, 100, ProcessEventArgs.SowType.None, false);
			try
			{
				this.fileShowCtl.CloseFile();

				// The .accdb database is backed up if it exists, otherwise the .db3 one, into tmp;
				// the catch block restores whichever copy it finds there.
				if (File.Exists(TBContext.GetTemplatePath() + @"\Project.accdb"))
				{
					File.Copy(TBContext.GetTemplatePath() + @"\Project.accdb", TBContext.GetTemplatePath() + @"\tmp\copy.accdb", true);
				}
				else
				{
					File.Copy(TBContext.GetTemplatePath() + @"\Project.db3", TBContext.GetTemplatePath() + @"\tmp\copy.db3", true);
				}
				this.TBContext.ProjectFileInfo.ImportDYFile(dyFileInfo, DYTime, frmC.tbfilelst);
			}
			catch (Exception exp)
			{
				this.fileShowCtl.CloseFile();
				if (File.Exists(TBContext.GetTemplatePath() + @"\tmp\copy.accdb"))
				{
					File.Copy(TBContext.GetTemplatePath() + @"\tmp\copy.accdb", TBContext.GetTemplatePath() + @"\Project.accdb", true);
					File.Delete(TBContext.GetTemplatePath() + @"\tmp\copy.accdb");
				}
				else
				{
					File.Copy(TBContext.GetTemplatePath() + @"\tmp\copy.db3", TBContext.GetTemplatePath() + @"\Project.db3", true);
					File.Delete(TBContext.GetTemplatePath() + @"\tmp\copy.db3");
				}
				this.TBContext.FireProcessEnd();
				this.mainPanel.Enabled = true;
				Golobal.Log.Error("导入答疑文件失败！", exp);
				MsgBox.ShowError("导入答疑文件失败！");
				return;
			}
			this.TBContext.FireDoProcess("导入成功", 100);
			MsgBox.ShowInformation("导入成功!");
			this.TBContext.FireProcessEnd();

			// The project is closed and opened again from the same path, so the form is loaded
			// again from the changed file.
			string path = this.TBContext.ProjectFilePathName;
			this.frmHomeBase.OpenFormByModuleCode("M_CloseProj", path);
			this.frmHomeBase.OpenFormByModuleCode("M_OpenFile", path);
			this.mainPanel.Enabled = true;
		}
		#endregion

		public override void ShowLoad()
		{
			// Outside export mode, or for a prequalification project, the export button and
			// separator are hidden and the link moves 96 pixels left into the gap.
			if (!TBContext.CanExpQD || TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
			{
				this.toolbtnExpQD.Visible = false;
				this.toolStripSeparator1.Visible = false;
				this.linkImportDY.Location = new System.Drawing.Point(this.linkImportDY.Location.X - 96, this.linkImportDY.Location.Y);
			}

			this.tvZBFile.Nodes.Clear();
			int DYTimes = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

			// A round-0 file of type 107 makes the round-0 node use the Q&A label instead of the
			// tender or prequalification label.
			bool IsChengQing = this.TBContext.ProjectFileInfo.ExecuteToInt("SELECT count(*) from tbfiles where filetype=107 and zbdytimes=0") > 0;
			// Rounds are added from newest to oldest, so DYTimes 2 gives nodes 2, 1, 0 and round 0
			// comes last.
			for (int i = DYTimes; i >= 0; i--)
			{
				string strZBName = "";
				if (i == 0)
				{
					if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
					{
						strZBName = ResourceCulture.GetString("资格预审文件");
					}
					else
					{
						strZBName = ResourceCulture.GetString("招标文件");
					}
					if (IsChengQing)
					{
						strZBName = ResourceCulture.GetString("答疑文件");
					}
				}
				else
				{
					strZBName = "答疑文件（第" + i + "次）";
				}
				TreeNode zbNode = this.tvZBFile.Nodes.Add(strZBName);
				zbNode.ImageIndex = 0;
				zbNode.Tag = i;

				TreeNode zbinforNode = new TreeNode();
				if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
				{
					zbinforNode.Text = ResourceCulture.GetString("项目基本信息");
				}
				else
				{
					zbinforNode.Text = ResourceCulture.GetString("招标基本信息");
				}
				// Tags use three or four ★ fields: "ProjectInfor★★i" has an empty middle field,
				// PBBF holds the xml name, and TbFiles adds RealName and SignatureType.
				zbinforNode.Tag = "ProjectInfor★★" + i;
				zbinforNode.ImageIndex = 1;
				zbinforNode.SelectedImageIndex = 1;
				zbNode.Nodes.Add(zbinforNode);

				if (BasicDB.Instance.IsShowPBBF != "1")
				{
					TreeNode pbbfNode = new TreeNode();
					pbbfNode.Text = ResourceCulture.GetString("评标办法");
					pbbfNode.ImageIndex = 1;
					pbbfNode.SelectedImageIndex = 1;
					pbbfNode.Tag = "PBBF" + "★" + "PBZB.xml" + "★" + i;
					zbNode.Nodes.Add(pbbfNode);
				}

				DataView dvtbfs = this.TBContext.ProjectFileInfo.GetZBFileForm(i);
				foreach (DataRowView drv in dvtbfs)
				{
					TreeNode tbfileNode = new TreeNode();
					string zbfileName = drv["FileName"].ToString();
					// XML files are skipped unless FileLX is "3"; only the text after the last dot
					// is dropped, so "a.b.pdf" shows as "a.b".
					if (zbfileName.ToLower().EndsWith(".xml") && drv["FileLX"].ToString() != "3") continue;
					if (zbfileName.Contains("."))
					{
						zbfileName = zbfileName.Substring(0, zbfileName.LastIndexOf("."));
					}
					tbfileNode.Text = zbfileName;
					tbfileNode.Tag = "TbFiles" + "★" + drv["RealName"].ToString() + "★" + i + "★" + drv["SignatureType"].ToString();
					tbfileNode.ImageIndex = 1;
					tbfileNode.SelectedImageIndex = 1;
					zbNode.Nodes.Add(tbfileNode);
				}
				DataView dvTzs = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from CADFile");
				// The depth-2 filter for this round only decides whether a drawings node is added;
				// the filter is then cleared, so BindTuZhiTree gets every CADFile row.
				dvTzs.RowFilter = "NodeDepth=2 and ZBDYTimes='" + i + "'";
				if (dvTzs.Count > 0)
				{
					TreeNode tuZhiNode = zbNode.Nodes.Add("设计图纸");
					tuZhiNode.ImageIndex = 1;
					tuZhiNode.SelectedImageIndex = 1;
					dvTzs.RowFilter = "";
					this.BindTuZhiTree(dvTzs, tuZhiNode, i);
				}
			}
			this.tvZBFile.ExpandAll();
			// The handler is attached only after the tree is built, so selecting the newest
			// round's info node runs it once for the first display.
			this.tvZBFile.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
			this.tvZBFile.SelectedNode = this.tvZBFile.Nodes[0].Nodes[0];
			if (BasicDB.Instance.T_SHOW_QUrl == "1" || ResourceCulture.GetDefaultLanguageType().Equals(ResourceCulture.LanguageType.English))
			{
				this.linkImportDY.Visible = false;
			}

			InitCultureUI(this);
			// The Test mode is switched to OpenTb before the import starts, so the mode no longer
			// reads Test afterwards.
			if (this.TBContext.OpenModel == TBContext.OCType.Test)
			{
				this.TBContext.OpenModel = TBContext.OCType.OpenTb;
				this.toolbtnImportDY_Click(null, null);
			}
		}

		protected override void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The drawings group node has no Tag; round nodes hold an int with no ★, so they
			// return at the next check with the panel already cleared.
			if (this.tvZBFile.SelectedNode.Tag == null) return;
			if (this.fileShowCtl != null)
			{
				this.fileShowCtl.CloseFile();
			}
			this.panContent.Controls.Clear();
			string strChek = this.tvZBFile.SelectedNode.Tag.ToString();
			if (!strChek.Contains("★")) return;
			// A name containing ★ gives more than four fields, so the round is read second-last
			// and the middle fields are joined again; "TbFiles★a★b★1★S" gives name "a★b" and round
			// "1". With three fields, signtype holds the round.
			int count = strChek.Split('★').Length;
			string ftype = strChek.Split('★')[0];
			string realName = strChek.Split('★')[1];
			string dytime = strChek.Split('★')[2];
			string signtype = strChek.Split('★')[count - 1];
			if (count > 4)
			{
				dytime = strChek.Split('★')[count - 2];

				for (int i = 2; i < count - 2; i++)
				{
					realName = realName + "★" + strChek.Split('★')[i];
				}
			}
			string url = "";

			if (ftype.Equals("PBBF"))
			{
				url = this.TBContext.ProjectFileInfo.GetPBZBFile(int.Parse(dytime));
			}
			else
			{
				url = this.TBContext.ProjectFileInfo.GetFile(realName, "-1", true, int.Parse(dytime));
			}

			if (ftype == "ProjectInfor")
			{
				InitZBInfor();
				return;
			}
			else if (ftype == "PBBF")
			{
				InitPBBFPanel();
				pbbf.InitData(url);
			}
			else if (ftype == "TbFiles")
			{
				// The bill-of-quantities zip is fetched again with the "102" argument.
				if (url.EndsWith("工程量清单.zip"))
				{
					url = this.TBContext.ProjectFileInfo.GetFile(realName, "-1", "102", true, int.Parse(dytime));
				}
				string filetype = ComFunction.GetFileTypeByFileName(url);
				// Types "4" and "7", or an unknown type, open the download panel with the path
				// instead of a viewer.
				if (filetype.Equals("4") || filetype.Equals("7") || string.IsNullOrEmpty(filetype))
				{
					this.InitDownLoadFile();
					downLoadFile.downFilePath = url;
					return;
				}
				// A signed file switches the shared PdfOpenType to "204" before the viewer is
				// created; other files get OrgPdfOpenType back.
				if (!string.IsNullOrEmpty(signtype))
				{
					BasicDB.Instance.PdfOpenType = "204";
				}
				else { BasicDB.Instance.PdfOpenType = BasicDB.Instance.OrgPdfOpenType; }
				this.InitFileShowCtl(filetype, "");
				this.fileShowCtl.ShowFile(url, true);
			}
			else if (ftype == "CADFileUrl")
			{
				// A URL entry only configures the viewer with realName and never calls ShowFile;
				// names containing UPLOADBIM_SHOW, in any case, use viewer "8".
				if (realName.ToUpper().Contains("UPLOADBIM_SHOW"))
				{
					this.InitFileShowCtl("8", realName);
					return;
				}
				this.InitFileShowCtl("6", realName);
			}
			else if (ftype == "CADFile")
			{
				string sql = " select BinFile from CADFile where RealName=@RealName and ZBDYTimes=@ZBDYTimes";
				DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView(sql, new { RealName = realName, ZBDYTimes = int.Parse(dytime) });
				string filePath = "";
				// With no stored binary for this name and round, the panel stays empty.
				if (dv.Count == 0) return;
				byte[] binData = dv[0]["BinFile"] as byte[];
				filePath = this.TBContext.TemplatePath + "\\" + realName;
				// A name that resolves outside TemplatePath, such as one starting with "..\", is
				// not written or shown.
				if (!IsInsideFolder(this.TBContext.TemplatePath + "\\", filePath)) return;
				// An existing file of the same name is reused only when its content matches.
				if (!File.Exists(filePath) || !File.ReadAllBytes(filePath).SequenceEqual(binData))
				{
					System.IO.File.WriteAllBytes(filePath, binData);
				}
				string Ywclasstype = ComFunction.GetFileTypeByFileName(realName);
				this.InitFileShowCtl(Ywclasstype, "");
				this.fileShowCtl.ShowFile(filePath, true);
			}
		}

		/// <summary>
		/// Both paths are made absolute, and a trailing separator is added so "C:\tpl" does not
		/// match "C:\tpl2\x". The path must be strictly longer, so the folder itself fails, and the
		/// prefix test ignores case.
		/// </summary>
		private static bool IsInsideFolder(string folder, string path)
		{
			string root = Path.GetFullPath(folder);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root = root + Path.DirectorySeparatorChar;
			}
			string full = Path.GetFullPath(path);
			return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
	}
}
