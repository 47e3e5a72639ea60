/*
 * A WinForms user control that shows the segments read from a multi-segment info XML in a left
 * tree. A right-hand three-page tab control lets the user attach a cover PDF, an Instrucion PDF
 * and a list file to the selected segment. Selecting a tree node splits its ★-joined tag into
 * mapZBQDInfos, and every add, delete and tab-refresh handler then reads Name and Index from that
 * map; stored files are keyed by 1000 or 2000 plus that Index. Importing a zip replaces the
 * project's ZBQD records and rebuilds the tree. Importing a list also rewrites the MainXML
 * summary, whose root tbzj is the sum of the segment tbzj values. Longer file work is wrapped in
 * ShowOpaqueLayer/HideOpaqueLayer, whose events disable and re-enable the tree and the import
 * button.
 */
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.Properties;
using ElroNo.QDManage;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.QDManage
{
	public class ucMultiQD : DSkinUserControl
	{
		/// <summary>
		/// Names the three tab pages in the order they sit in tabControlImportMultiQD;
		/// SetTabPageView uses it to pick which page's viewer, placeholder and top border to
		/// toggle.
		/// </summary>
		public enum QDStep
		{
			Cover,
			Instrucion,
			Import
		}

		/// <summary>
		/// Nothing in this class assigns this field, yet the add, delete, import and summary
		/// methods call ClearGenPDF, CheckQD and the warning-page methods on it, so the host must
		/// set it before those handlers run.
		/// </summary>
		public frmXMLQD frmXMLQD;

		private TBContext tbContext;

		private string fileCatalog;

		private string openNodeName;

		private string displayType;

		private int dyNum;

		/// <summary>
		/// The currently selected segment as parsed from its tree tag, with keys DL, Name, Project,
		/// Index and FileGuid. It stays null until a node is selected, which is what the "import
		/// first" guards in the button handlers test for.
		/// </summary>
		private Dictionary<string, string> zbqdInfos;

		/// <summary>
		/// Every segment from the loaded info XML, keyed by its Name attribute. GenerateTBSumTable
		/// iterates it to build the SegInfo rows of a fresh MainXML.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> qdInfos;

		/// <summary>
		/// Created lazily by the first ShowOpaqueLayer call and reused afterwards; HideOpaqueLayer
		/// only hides it and never removes it.
		/// </summary>
		public OpaqueLayer m_OpaqueLayer;

		private IContainer components;

		private DSkinPanel dPanRight;

		private ControlHost controlHostMain;

		private DSkinPanel dMainPan;

		private DSkinPanel dpanLeftButtom;

		private DSkinPanel dpanLeft;

		private EpTreeViewEx epTvLeft;

		protected DSkinPanel dpanLeftTop;

		protected BlueButton btnImportMultiZBQD;

		protected DSkinTabControl tabControlImportMultiQD;

		protected DSkinTabPage tabPageCover;

		protected DSkinPanel pnlNoFile1;

		private DSkinLabel lblNoFileTip;

		private DSkinPictureBox picBoxNoFile;

		protected FileShowCtl basePdfCover;

		protected DSkinPanel panelTopCover;

		protected OrangeLabel tipCover;

		protected WhiteRedButton btnDelCover;

		protected BlueButton btnAddCover;

		protected DSkinTabPage tabPageInstrucion;

		protected DSkinPanel pnlNoFile2;

		private DSkinLabel lblNoFileTip2;

		private DSkinPictureBox dSkinPictureBox1;

		protected FileShowCtl basePdfInstrucion;

		protected DSkinPanel panelTopInstrucion;

		protected OrangeLabel tipInstrucion;

		protected WhiteRedButton btnDelInstrucion;

		protected BlueButton btnAddInstrucion;

		protected DSkinTabPage tabPageQD;

		protected DSkinPanel pnlNoFile3;

		private DSkinLabel lblNoFileTip4;

		private DSkinPictureBox dSkinPictureBox3;

		protected NormalGridList dgvList;

		protected DSkinPanel panelTopQD;

		protected OrangeLabel tipQD;

		protected WhiteRedButton btnDelQD;

		protected BlueButton btnAddQD;

		protected DSkinLabel lblSplit;

		private DSkinTabBar tabBarImportMultiQD;

		private DSkinTabItem tabItemCover;

		private DSkinTabItem tabItemInstrucion;

		protected DSkinTabItem tabItemQD;

		public TBContext TBContext
		{
			get
			{
				return this.tbContext;
			}
			set
			{
				this.tbContext = value;
			}
		}

		/// <summary>
		/// Catalog argument passed to every ProjectFileInfo save, get and delete call here, so all
		/// files of one control instance land in the same catalog.
		/// </summary>
		public string FileCatalog
		{
			get
			{
				return this.fileCatalog;
			}
			set
			{
				this.fileCatalog = value;
			}
		}

		/// <summary>
		/// Folder name under TemplateTmpPath where btnAddQD_Click writes its Orgecon.xml copy.
		/// </summary>
		public string OpenNodeName
		{
			get
			{
				return this.openNodeName;
			}
			set
			{
				this.openNodeName = value;
			}
		}

		/// <summary>
		/// Passed to BasicDB.GetFileFilter when choosing the Instrucion file-dialog filter.
		/// </summary>
		public string DisplayType
		{
			get
			{
				return this.displayType;
			}
			set
			{
				this.displayType = value;
			}
		}

		/// <summary>
		/// Used as the DyNum filter in the ZBQD lookups and in the SQL that deletes and updates
		/// zb_project_file_info rows.
		/// </summary>
		public int DyNum
		{
			get
			{
				return this.dyNum;
			}
			set
			{
				this.dyNum = value;
			}
		}

		public Dictionary<string, string> mapZBQDInfos
		{
			get
			{
				return this.zbqdInfos;
			}
			set
			{
				this.zbqdInfos = value;
			}
		}

		public Dictionary<string, Dictionary<string, string>> QDInfos
		{
			get
			{
				return this.qdInfos;
			}
			set
			{
				this.qdInfos = value;
			}
		}

		/// <summary>
		/// Raised by ShowOpaqueLayer. After a node has been selected, Disable is attached here, so
		/// showing the overlay disables the tree and the import button.
		/// </summary>
		public event EventHandler OnComplete;

		/// <summary>
		/// Raised by HideOpaqueLayer; Enable is attached here in epTvLeft_AfterSelect.
		/// </summary>
		public event EventHandler UnComplete;

		/// <summary>
		/// The context is assigned after InitializeComponent. That order is safe because nothing in
		/// the designer code reads TBContext; it is first used in the Load handler.
		/// </summary>
		public ucMultiQD(TBContext tBContext)
		{
			this.InitializeComponent();
			this.TBContext = tBContext;
		}

		/// <summary>
		/// Applies the hover look only to unselected items, so the highlighted style of the
		/// selected tab is not overwritten; tabItem_MouseLeave restores the normal colours under
		/// the same condition.
		/// </summary>
		private void tabItem_MouseEnter(object sender, MouseEventArgs e)
		{
			DSkinTabItem dSkinTabItem = (DSkinTabItem)sender;
			if (!dSkinTabItem.IsSelected)
			{
				dSkinTabItem.ForeColor = Color.FromArgb(46, 108, 249);
				dSkinTabItem.Borders.BottomColor = Color.White;
				dSkinTabItem.ButtonBorderColor = Color.FromArgb(224, 224, 224);
			}
		}

		private void tabItem_MouseLeave(object sender, EventArgs e)
		{
			DSkinTabItem dSkinTabItem = (DSkinTabItem)sender;
			if (!dSkinTabItem.IsSelected)
			{
				dSkinTabItem.ForeColor = Color.FromArgb(51, 51, 51);
				dSkinTabItem.Borders.BottomColor = Color.FromArgb(224, 224, 224);
				dSkinTabItem.ButtonBorderColor = Color.White;
			}
		}

		/// <summary>
		/// Resets every tab item to the normal look, then highlights the item at the tab control's
		/// SelectedIndex. This relies on the tab bar items being added in the same order as the tab
		/// pages (cover, Instrucion, list).
		/// </summary>
		public virtual void SetTabItemView()
		{
			foreach (DSkinTabItem current in this.tabBarImportMultiQD.Items)
			{
				current.ForeColor = Color.FromArgb(51, 51, 51);
				current.Borders.BottomColor = Color.FromArgb(224, 224, 224);
				current.ButtonBorderColor = Color.White;
				current.IsSelected = false;
			}
			DSkinTabItem dSkinTabItem = (DSkinTabItem)this.tabBarImportMultiQD.Items[this.tabControlImportMultiQD.SelectedIndex];
			dSkinTabItem.Borders.BottomColor = Color.White;
			dSkinTabItem.ButtonBorderColor = Color.FromArgb(224, 224, 224);
			dSkinTabItem.ForeColor = Color.FromArgb(46, 108, 249);
			dSkinTabItem.IsSelected = true;
		}

		/// <summary>
		/// Registers the tab bar and the tab control with ProjectFileInfo under a class name taken
		/// from the current stack frame's method.
		/// </summary>
		private void SetDefaultView()
		{
			this.TBContext.ProjectFileInfo.SetControl(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Name, this.tabBarImportMultiQD);
			this.TBContext.ProjectFileInfo.SetControl(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Name, this.tabControlImportMultiQD);
		}

		/// <summary>
		/// finish=true shows the page's viewer or grid, hides the "no file" placeholder and drops
		/// the top panel's bottom border to 0. For example, SetTabPageView(false, Import) shows
		/// pnlNoFile3 and restores a 1-pixel border under panelTopQD.
		/// </summary>
		public virtual void SetTabPageView(bool finish, ucMultiQD.QDStep step)
		{
			switch (step)
			{
			case ucMultiQD.QDStep.Cover:
				this.basePdfCover.Visible = finish;
				this.pnlNoFile1.Visible = !finish;
				this.panelTopCover.Borders.BottomWidth = (finish ? 0 : 1);
				return;
			case ucMultiQD.QDStep.Instrucion:
				this.basePdfInstrucion.Visible = finish;
				this.pnlNoFile2.Visible = !finish;
				this.panelTopInstrucion.Borders.BottomWidth = (finish ? 0 : 1);
				return;
			case ucMultiQD.QDStep.Import:
				this.dgvList.Visible = finish;
				this.pnlNoFile3.Visible = !finish;
				this.panelTopQD.Borders.BottomWidth = (finish ? 0 : 1);
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// The control argument is used only when the layer is first created; later calls re-show
		/// the same layer wherever it was first docked. alpha and isShowLoadingImage are not read
		/// here.
		/// </summary>
		public void ShowOpaqueLayer(Control control, int alpha = 125, bool isShowLoadingImage = true)
		{
			if (this.m_OpaqueLayer == null)
			{
				this.m_OpaqueLayer = new OpaqueLayer();
				control.Controls.Add(this.m_OpaqueLayer);
				this.m_OpaqueLayer.Dock = DockStyle.Fill;
				this.m_OpaqueLayer.BringToFront();
			}
			this.m_OpaqueLayer.Enabled = true;
			this.m_OpaqueLayer.Visible = true;
			if (this.OnComplete != null)
			{
				this.OnComplete(this, null);
			}
		}

		public void HideOpaqueLayer()
		{
			if (this.m_OpaqueLayer != null)
			{
				this.m_OpaqueLayer.Visible = false;
				this.m_OpaqueLayer.Enabled = false;
			}
			if (this.UnComplete != null)
			{
				this.UnComplete(this, null);
			}
		}

		private void Enable(object sender, EventArgs e)
		{
			this.epTvLeft.Enabled = true;
			this.btnImportMultiZBQD.Enabled = true;
		}

		private void Disable(object sender, EventArgs e)
		{
			this.epTvLeft.Enabled = false;
			this.btnImportMultiZBQD.Enabled = false;
		}

		/// <summary>
		/// Splits a tag built by LoadZBQD as DL★Name★Project★Index★FileGuid into a fresh map. For
		/// example, "A★S1★P★3★g" gives Name=S1 and Index=3. A tag without ★, such as the root
		/// node's, leaves the map empty, and the new map replaces mapZBQDInfos either way.
		/// </summary>
		private Dictionary<string, string> GetZBQDInfos(string tvTag)
		{
			this.mapZBQDInfos = new Dictionary<string, string>();
			if (tvTag.Contains("★"))
			{
				this.mapZBQDInfos.Add("DL", tvTag.Split(new char[]
				{
					'★'
				})[0]);
				this.mapZBQDInfos.Add("Name", tvTag.Split(new char[]
				{
					'★'
				})[1]);
				this.mapZBQDInfos.Add("Project", tvTag.Split(new char[]
				{
					'★'
				})[2]);
				this.mapZBQDInfos.Add("Index", tvTag.Split(new char[]
				{
					'★'
				})[3]);
				this.mapZBQDInfos.Add("FileGuid", tvTag.Split(new char[]
				{
					'★'
				})[4]);
			}
			return this.mapZBQDInfos;
		}

		/// <summary>
		/// Builds the argument set for QDContext.QDInit. ProType is the segment Name when it equals
		/// either of the first two literals and the third literal otherwise; NID is fixed at 2002.
		/// Requires mapZBQDInfos to hold a Name.
		/// </summary>
		protected Dictionary<string, string> GetQDInitInfos()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			string value;
			if (this.mapZBQDInfos["Name"].Equals("招标"))
			{
				value = "招标";
			}
			else if (this.mapZBQDInfos["Name"].Equals("投标"))
			{
				value = "投标";
			}
			else
			{
				value = "公共附件";
			}
			dictionary.Add("SHENGF", this.TBContext.DQInfo);
			dictionary.Add("ProType", value);
			dictionary.Add("ZBTempCode", this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
			dictionary.Add("BiaoDuanType", this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType);
			dictionary.Add("NID", "2002");
			return dictionary;
		}

		/// <summary>
		/// Writes the selected segment's total (tbzj) and list title into MainXML. If no MainXML
		/// exists yet, it builds one from QDInfos: one SegInfo per segment, where only the segment
		/// matching mapZBQDInfos Name gets tbzj and SegTitle, and the root tbzj copies that single
		/// value. Otherwise it updates the matching SegInfo and recomputes the root total as the
		/// sum over all segments. A save failure is logged and returns before ClearGenPDF runs.
		/// </summary>
		public virtual void GenerateTBSumTable(string tbzj, string tbqdName)
		{
			string text = this.TBContext.ProjectFileInfo.GetFile("MainXML", this.FileCatalog, "份", true, 0, true);
			if (string.IsNullOrEmpty(text))
			{
				// The new document is written to the template folder and then stored as MainXML
				// with the "份" type, so the next call finds it and takes the update branch.
				text = this.TBContext.GetTemplatePath() + "投标报价表.xml";
				XmlDocument xmlDocument = new XmlDocument();
				XmlNode newChild = xmlDocument.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8' ");
				xmlDocument.InsertBefore(newChild, xmlDocument.ChildNodes[0]);
				XmlNode xmlNode = xmlDocument.CreateElement("DocInfo");
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "Version", ""));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "tbzj", ""));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "DocType", ""));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "ProjectType", ""));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "IsEditing", ""));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "RecommendDownload", ""));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "SecretKey", ""));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "isBookmarkModify", ""));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "RevisionModify", ""));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "DocTitle", "投标报价表"));
				xmlNode.Attributes.Append(this.CreateAttrib(xmlDocument, "NumberModify", ""));
				xmlDocument.AppendChild(xmlNode);
				// Iteration follows the dictionary's enumeration order, which sets the order of
				// the SegInfo children.
				foreach (KeyValuePair<string, Dictionary<string, string>> current in this.QDInfos)
				{
					XmlNode xmlNode2 = xmlDocument.CreateElement("SegInfo");
					xmlNode2.Attributes.Append(this.CreateAttrib(xmlDocument, "Name", current.Value["Name"]));
					xmlNode2.Attributes.Append(this.CreateAttrib(xmlDocument, "Index", current.Value["Index"]));
					xmlNode2.Attributes.Append(this.CreateAttrib(xmlDocument, "DL", current.Value["DL"]));
					xmlNode2.Attributes.Append(this.CreateAttrib(xmlDocument, "Project", current.Value["Project"]));
					if (this.mapZBQDInfos["Name"].Equals(current.Key))
					{
						xmlNode2.Attributes.Append(this.CreateAttrib(xmlDocument, "tbzj", tbzj));
						xmlNode2.Attributes.Append(this.CreateAttrib(xmlDocument, "SegTitle", tbqdName));
						xmlNode.Attributes["tbzj"].Value = tbzj;
					}
					else
					{
						xmlNode2.Attributes.Append(this.CreateAttrib(xmlDocument, "tbzj", ""));
						xmlNode2.Attributes.Append(this.CreateAttrib(xmlDocument, "SegTitle", ""));
					}
					xmlNode2.Attributes.Append(this.CreateAttrib(xmlDocument, "DocPageCount", ""));
					xmlNode.AppendChild(xmlNode2);
				}
				try
				{
					xmlDocument.Save(text);
					this.TBContext.ProjectFileInfo.SaveFile("MainXML", this.FileCatalog, text, "份", "", true);
				}
				catch
				{
					Golobal.Log.Error("生成投标报价表xml出错");
					return;
				}
			}
			else
			{
				XmlDocument xmlDocument2 = new XmlDocument();
				xmlDocument2.Load(text);
				XmlNodeList xmlNodeList = xmlDocument2.SelectNodes("//SegInfo");
				// Running total over every SegInfo after the update, with empty tbzj counted as 0.
				// For example, segments with "100", "" and "250.5" give a root tbzj of 350.5.
				// Convert.ToDecimal throws on a non-numeric value, and that exception is outside
				// the try block.
				decimal d = default(decimal);
				foreach (XmlNode xmlNode3 in xmlNodeList)
				{
					if (this.mapZBQDInfos["Name"] == xmlNode3.Attributes["Name"].Value)
					{
						xmlNode3.Attributes["tbzj"].Value = tbzj;
						xmlNode3.Attributes["SegTitle"].Value = tbqdName;
					}
					d += Convert.ToDecimal(string.IsNullOrEmpty(xmlNode3.Attributes["tbzj"].Value) ? "0" : xmlNode3.Attributes["tbzj"].Value);
				}
				xmlDocument2.SelectSingleNode("DocInfo").Attributes["tbzj"].Value = d.ToString();
				try
				{
					xmlDocument2.Save(text);
					this.TBContext.ProjectFileInfo.SaveFile("MainXML", this.FileCatalog, text, "份", "", true);
				}
				catch
				{
					Golobal.Log.Error("生成投标报价表xml出错");
					return;
				}
			}
			this.frmXMLQD.ClearGenPDF();
		}

		/// <summary>
		/// Wraps attribute creation so a null value becomes an empty string rather than failing on
		/// ToString.
		/// </summary>
		protected XmlAttribute CreateAttrib(XmlDocument MainXML, string Name, object value)
		{
			XmlAttribute xmlAttribute = MainXML.CreateAttribute(Name);
			xmlAttribute.Value = ((value == null) ? "" : value.ToString());
			return xmlAttribute;
		}

		/// <summary>
		/// In the "only" multi-list mode the top panel with the zip-import button is hidden.
		/// Because the button handlers' "import first" guard tests dpanLeftTop.Visible, that guard
		/// is skipped in this mode.
		/// </summary>
		private void ucMultiQD_Load(object sender, EventArgs e)
		{
			this.SetDefaultView();
			if (this.TBContext.MQDType.Equals(TBContext.MultiQDType.only)) //只有一个界面时显示不一样
			{
				this.dpanLeftTop.Visible = false;
				this.dpanLeftButtom.Borders.TopColor = Color.Transparent;
			}
			this.LoadZBQD("");
		}

		/// <summary>
		/// Rebuilds the tree: a root node with one child per SegInfo, plus QDInfos keyed by Name.
		/// If the parameter names an existing file it is read; otherwise the stored ZBQD file for
		/// DyNum is used. When neither exists, the tree keeps just the root and QDInfos is left
		/// unchanged.
		/// </summary>
		private void LoadZBQD(string importZBQDPath = "")
		{
			this.epTvLeft.Nodes.Clear();
			TreeNode node = this.epTvLeft.Nodes.Add("审核");
			string text;
			if (System.IO.File.Exists(importZBQDPath))
			{
				text = importZBQDPath;
			}
			else
			{
				string fileDisplayType;
				text = this.TBContext.ProjectFileInfo.GetFilePathByFileType("ZBQD", out fileDisplayType, this.DyNum);
				if (string.IsNullOrEmpty(text))
				{
					return;
				}
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(text);
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//SegInfo");
			this.QDInfos = new Dictionary<string, Dictionary<string, string>>();
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				TreeNode treeNode = new TreeNode();
				treeNode.Name = "QD";
				treeNode.Text = xmlNode.Attributes["FileGuid"].Value;
				// The tag packs the five attributes in the order GetZBQDInfos expects when it
				// splits them again, so the two must change together.
				treeNode.Tag = string.Concat(new string[]
				{
					xmlNode.Attributes["DL"].Value,
					"★",
					xmlNode.Attributes["Name"].Value,
					"★",
					xmlNode.Attributes["Project"].Value,
					"★",
					xmlNode.Attributes["Index"].Value,
					"★",
					xmlNode.Attributes["FileGuid"].Value
				});
				node.Nodes.Add(treeNode);
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("DL", xmlNode.Attributes["DL"].Value);
				dictionary.Add("Name", xmlNode.Attributes["Name"].Value);
				dictionary.Add("Project", xmlNode.Attributes["Project"].Value);
				dictionary.Add("Index", xmlNode.Attributes["Index"].Value);
				dictionary.Add("FileGuid", xmlNode.Attributes["FileGuid"].Value);
				// Dictionary.Add throws on a repeated key, so segment Names must be unique within
				// the info XML.
				this.QDInfos.Add(xmlNode.Attributes["Name"].Value, dictionary);
			}
			// Selecting the first child raises AfterSelect, which loads that segment's data into
			// the tabs. This requires at least one SegInfo.
			this.epTvLeft.ExpandAll();
			this.epTvLeft.AfterSelect += new TreeViewEventHandler(this.epTvLeft_AfterSelect);
			this.epTvLeft.SelectedNode = this.epTvLeft.Nodes[0].Nodes[0];
		}

		/// <summary>
		/// Clicking the root redirects the selection to the first segment, which raises this
		/// handler again for that child. For a segment it wires Disable/Enable to the overlay
		/// events through reflection, parses the tag, forces the cover tab and calls the tab
		/// handler directly, so the pages reload for the new segment even when the index was
		/// already 0.
		/// </summary>
		public virtual void epTvLeft_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Text.Equals("审核"))
			{
				this.epTvLeft.SelectedNode = this.epTvLeft.Nodes[0].Nodes[0];
				return;
			}
			EventInfo @event = base.GetType().GetEvent("OnComplete", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (@event != null)
			{
				@event.AddEventHandler(this, new EventHandler(this.Disable));
			}
			EventInfo event2 = base.GetType().GetEvent("UnComplete", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (event2 != null)
			{
				event2.AddEventHandler(this, new EventHandler(this.Enable));
			}
			this.GetZBQDInfos(this.epTvLeft.SelectedNode.Tag.ToString());
			this.tabControlImportMultiQD.SelectedIndex = 0;
			this.tabControlImportMultiQD_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Re-imports the whole multi-segment set from a zip. If ZBQD data already exists the user
		/// must confirm. The zip is unpacked into a freshly truncated staging folder, the old ZBQD
		/// files and rows for this DyNum are removed, the info XML and each segment file are
		/// inserted, and the tree is reloaded from the staged info XML.
		/// </summary>
		private void btnImportMultiZBQD_Click(object sender, EventArgs e)
		{
			string zbqdDisplayType;
			// Only the out display type is used: a non-empty value means a ZBQD file is already
			// stored, which triggers the overwrite question.
			this.TBContext.ProjectFileInfo.GetFilePathByFileType("ZBQD", out zbqdDisplayType, this.DyNum);
			if (!string.IsNullOrEmpty(zbqdDisplayType) && !MsgBox.ShowQuestionYesNo("重新导入清单将清空之前已做的所有工作，是否确定导入？"))
			{
				return;
			}
			OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
			openFileDialogEx.Title = "请选择多清单导入文件";
			openFileDialogEx.Filter = "多清单导入文件 (*.zip)|*.zip";
			if (openFileDialogEx.ShowDialog() == DialogResult.OK)
			{
				string fileName = openFileDialogEx.FileName;
				string text = this.TBContext.GetTemplatePath() + "多清单预导入\\";
				DirectoryOpi.TruncateDirPath(text, false);
				try
				{
					this.TBContext.ZipFile.UnZipFile(fileName, text, "");
				}
				catch
				{
					MsgBox.ShowError("导入多清单文件出错");
					return;
				}
				finally
				{
					// Ends the progress display whether unzipping succeeded or threw.
					this.TBContext.FireProcessEnd();
				}
				if (System.IO.File.Exists(text + "多清单建立信息.xml"))
				{
					// Every stored ZBQD path for this DyNum is deleted from disk and from the
					// table before the new files are inserted, so segments from the previous
					// import do not remain.
					DataView dataView = this.TBContext.ProjectFileInfo.ExecuteDataView("SELECT DISTINCT PATH FROM zb_project_file_info WHERE 1=1 and DyNum=@DyNum AND FILE_TYPE like 'ZBQD%'", new
					{
						DyNum = this.DyNum
					});
					if (dataView.Count > 0)
					{
						foreach (DataRowView dataRowView in dataView)
						{
							string tabPath = this.TBContext.TemplateSavaPath + this.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "\\" + dataRowView["PATH"].ToString();
							if (System.IO.File.Exists(tabPath))
							{
								System.IO.File.Delete(tabPath);
							}
							this.TBContext.ProjectFileInfo.ExecuteNonQuery("DELETE FROM zb_project_file_info WHERE 1=1 AND PATH LIKE @PATH AND DyNum = @DyNum", new
							{
								PATH = dataRowView["PATH"].ToString(),
								DyNum = this.DyNum
							});
						}
					}
					XmlDocument xmlDocument = new XmlDocument();
					byte[] fileContext = System.IO.File.ReadAllBytes(text + "多清单建立信息.xml");
					this.TBContext.ProjectFileInfo.InsertFiles("多清单建立信息.xml", "多清单建立信息.xml", fileContext, "ZBQD", "0", "dll", this.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, this.DyNum, "");
					this.TBContext.ProjectFileInfo.ExecuteNonQuery("UPDATE zb_project_file_info SET  CODE='ZBBiao_93b7c6c4-3b65-4472-b47a-f3ee2e34f9a2'  WHERE 1=1 AND PROJECT_GUID = @PROJECT_GUID AND DyNum = @DyNum AND GUID = 'ZBQD_631530b2-25c4-41a5-8126-93c96f4ba45b'", new
					{
						PROJECT_GUID = this.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid,
						DyNum = this.DyNum
					});
					xmlDocument.Load(text + "多清单建立信息.xml");
					foreach (XmlNode xmlNode in xmlDocument.SelectNodes("//SegInfo"))
					{
						// Resolves each segment's FileGuid inside the staging folder. A name that
						// resolves outside it aborts the import with an error, after the earlier
						// deletes and inserts have already happened.
						string segFilePath = this.GetPathInFolder(text, xmlNode.Attributes["FileGuid"].Value);
						if (segFilePath == null)
						{
							MsgBox.ShowError("导入多清单文件出错");
							return;
						}
						fileContext = System.IO.File.ReadAllBytes(segFilePath);
						// Segment files are stored under file type 1000+Index; for example, Index
						// "3" gives "1003". btnAddQD_Click and the list tab later look them up
						// with the same key.
						object fid = 1000 + int.Parse(xmlNode.Attributes["Index"].Value);
						this.TBContext.ProjectFileInfo.InsertFiles(xmlNode.Attributes["FileGuid"].Value, xmlNode.Attributes["FileGuid"].Value, fileContext, fid.ToString(), "0", "dll", this.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid, this.DyNum, "");
						this.TBContext.ProjectFileInfo.ExecuteNonQuery("UPDATE zb_project_file_info SET  CODE='ZBBiao_9a2d8a52-47c8-4de7-9fec-222417ff3723'  WHERE 1=1 AND PROJECT_GUID = @PROJECT_GUID AND DyNum = @DyNum AND GUID = @GUID", new
						{
							PROJECT_GUID = this.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid,
							GUID = fid.ToString(),
							DyNum = this.DyNum
						});
					}
					this.TBContext.ProjectFileInfo.ExecuteNonQuery("UPDATE zb_relation SET Save_flag=1 WHERE PATH like @PATH", new
					{
						PATH = "%清标%" + this.FileCatalog + "清标%"
					});
					this.frmXMLQD.ClearGenPDF();
					this.LoadZBQD(text + "多清单建立信息.xml");
					return;
				}
				MsgBox.ShowError("导入失败，多清单信息文件丢失");
			}
		}

		/// <summary>
		/// Returns the full path of relativePath under baseDir, or null if normalisation leaves
		/// baseDir. The root gets a trailing separator so that C:\t does not match C:\tx\file. For
		/// example, baseDir C:\t and "..\x" resolve to C:\x, which does not start with C:\t\, so
		/// the result is null.
		/// </summary>
		private string GetPathInFolder(string baseDir, string relativePath)
		{
			string root = Path.GetFullPath(baseDir);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			string fullPath = Path.GetFullPath(baseDir + "\\" + relativePath);
			return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
		}

		/// <summary>
		/// Imports a cover for the selected segment. PDFs are copied after a password check, images
		/// are validated and converted, and Word files are converted; all of them go to
		/// TemplateTmpPath\&lt;Name&gt;\ as a PDF. The result is shown and saved under 2000+Index,
		/// and the overlay and progress bar are closed on every exit after they open.
		/// </summary>
		private void btnAddCover_Click(object sender, EventArgs e)
		{
			if (this.dpanLeftTop.Visible && this.mapZBQDInfos == null)
			{
				MsgBox.ShowInformation("请先导入多清单数据文件");
				return;
			}
			string text = "";
			OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
			openFileDialogEx.Title = "封面导入";
			string allowEditMsg = SystemInfo.AllowEditMsg();
			// The default filter includes .doc. When an edit message exists and conversion is not
			// enabled in BasicDB, the list omits .doc.
			string str = "*.pdf;*.jpg;*.doc;*.docx;*.bmp;*.png;*.jpeg";
			if (!string.IsNullOrEmpty(allowEditMsg) && !this.TBContext.BasicDB.EnableAsposeConvert)
			{
				str = "*.jpg;*.png;*.bmp;*.jpeg;*.pdf;*.docx";
			}
			openFileDialogEx.Filter = "支持的文件类型|" + str + "|所有文件(*.*)|" + str;
			if (openFileDialogEx.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			this.basePdfCover.CloseFile(); 
			string fileName = openFileDialogEx.FileName;
			byte[] array = null;
			if (System.IO.File.Exists(fileName))
			{
			    array = System.IO.File.ReadAllBytes(fileName);
				// 2097152 bytes is 2 × 1024 × 1024; larger files are rejected before the overlay
				// is shown, so no cleanup is needed on this return.
				if (array != null && array.Length > 2097152)
				{
					MsgBox.ShowWarning("导入的封面文件过大，最大支持2M的文件");
					return;
				}
			}
			this.ShowOpaqueLayer(this.dMainPan, 125, true);
			this.TBContext.FireInitProcessBar("正在处理文件...", 0, 100, ProcessEventArgs.SowType.Value, false, "", null);
			if (fileName.ToLower().EndsWith(".pdf"))
			{
				try
				{
					if (ComFunction.CheckPDFHasPassword(fileName))
					{
						MsgBox.ShowWarning("导入的PDF文件已加密，无法导入，请核对后重新导入!");
						this.TBContext.FireProcessEnd();
						this.HideOpaqueLayer();
						return;
					}
				}
				catch (Exception ex)
				{
					Golobal.Log.Error("导入封面出错:" + ex.Message);
					MsgBox.ShowWarning("文件损坏,请先修复文件完整性:" + Path.GetFileName(fileName));
					this.TBContext.FireProcessEnd();
					this.HideOpaqueLayer();
					return;
				}
				text = this.TBContext.TemplateTmpPath + this.mapZBQDInfos["Name"] + "\\清标报告_封面.pdf";
				if (System.IO.File.Exists(text))
				{
					System.IO.File.Delete(text);
				}
				System.IO.File.Copy(fileName, text, true);
			}
			else if (fileName.ToLower().EndsWith(".jpg") || fileName.ToLower().EndsWith(".jpeg") || fileName.ToLower().EndsWith(".png") || fileName.ToLower().EndsWith(".bmp"))
			{
				if (!ComFunction.IsImgOK(fileName))
				{
					MsgBox.ShowWarning("文件处理失败,请检查后重试?");
					this.TBContext.FireProcessEnd();
					this.HideOpaqueLayer();
					return;
				}
				text = this.TBContext.TemplateTmpPath + this.mapZBQDInfos["Name"] + "\\清标报告_封面.pdf";
				if (System.IO.File.Exists(text))
				{
					System.IO.File.Delete(text);
				}
				this.ShowOpaqueLayer(this.dMainPan, 125, true);
				// ConvertFile2PDF is treated as returning a non-empty string on failure; in that
				// case the view and the stored file are left unchanged.
				string text2 = new ZtbFileExternalProxy().ConvertFile2PDF(fileName, text, true, true);
				if (!string.IsNullOrEmpty(text2))
				{
					this.TBContext.FireProcessEnd();
					this.HideOpaqueLayer();
					return;
				}
			}
			else if (fileName.ToLower().EndsWith(".doc") || fileName.ToLower().EndsWith(".docx"))
			{
				text = this.TBContext.TemplateTmpPath + this.mapZBQDInfos["Name"] + "\\清标报告_封面.pdf";
				if (System.IO.File.Exists(text))
				{
					System.IO.File.Delete(text);
				}
				string text2 = new ZtbFileExternalProxy().ConvertFile2PDF(fileName, text, true, true);
				if (!string.IsNullOrEmpty(text2))
				{
					this.TBContext.FireProcessEnd();
					this.HideOpaqueLayer();
					return;
				}
			}
			this.SetTabPageView(true, ucMultiQD.QDStep.Cover);
			this.frmXMLQD.HideWarningPage();
			this.basePdfCover.ShowFile(text, true, "");
			// Stored under file type 2000+Index plus the PDF name; btnDelCover_Click and the cover
			// tab look it up with the same composed key.
			this.TBContext.ProjectFileInfo.SavePDF(this.mapZBQDInfos["Name"] + "清标报告_封面.pdf", this.FileCatalog, text, (2000 + Convert.ToInt32(this.mapZBQDInfos["Index"])).ToString() + "\\清标报告_封面.pdf", "");
			this.frmXMLQD.ClearGenPDF();
			this.TBContext.FireProcessEnd();
			this.HideOpaqueLayer();
		}

		/// <summary>
		/// Deletes the segment's cover only if a stored one is found and the user confirms. It then
		/// clears the viewer and shows the placeholder, plus a warning page when editing is not
		/// allowed.
		/// </summary>
		private void btnDelCover_Click(object sender, EventArgs e)
		{
			if (this.dpanLeftTop.Visible && this.mapZBQDInfos == null)
			{
				MsgBox.ShowInformation("请先导入多清单数据文件");
				return;
			}
			if (string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.GetPDFFile(this.mapZBQDInfos["Name"] + "清标报告_封面.pdf", this.FileCatalog, (2000 + Convert.ToInt32(this.mapZBQDInfos["Index"])).ToString() + "\\清标报告_封面.pdf", true)))
			{
				MsgBox.ShowInformation("未导入封面，无法删除");
				return;
			}
			if (MsgBox.ShowQuestionYesNo("是否确认删除封面"))
			{
				this.TBContext.ProjectFileInfo.DeleteFilesByFileType("QB_ZB" + (2000 + Convert.ToInt32(this.mapZBQDInfos["Index"])).ToString() + "\\清标报告_封面.pdf");
				this.frmXMLQD.ClearGenPDF();
				this.basePdfCover.CloseFile();
				this.SetTabPageView(false, ucMultiQD.QDStep.Cover);
				if (!SystemInfo.IsAllowEdit())
				{
					this.frmXMLQD.ShowWarningPage(this.tabPageCover);
				}
			}
		}

		/// <summary>
		/// Same flow as the cover import, for the Instrucion PDF. A template-specific filter from
		/// BasicDB replaces the default PDF filter when one exists, Excel files are also converted,
		/// and there is no size limit. The existing temporary PDF is deleted right after the
		/// dialog, before the chosen file is processed.
		/// </summary>
		private void btnAddInstrucion_Click(object sender, EventArgs e)
		{
			if (this.dpanLeftTop.Visible && this.mapZBQDInfos == null)
			{
				MsgBox.ShowInformation("请先导入多清单数据文件");
				return;
			}
			string text = "";
			OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
			openFileDialogEx.FileName = "";
			openFileDialogEx.Filter = SystemInfo.GetFilter("pdf");
			string fileFilter = this.TBContext.BasicDB.GetFileFilter(this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, this.DisplayType);
			if (!string.IsNullOrEmpty(fileFilter))
			{
				openFileDialogEx.Filter = fileFilter;
			}
			if (openFileDialogEx.ShowDialog() != DialogResult.OK)
			{
				return;
			}
				
			this.basePdfInstrucion.CloseFile();
			text = this.TBContext.TemplateTmpPath + this.mapZBQDInfos["Name"] + "\\清标报告_招标说明.pdf";
			if (System.IO.File.Exists(text))
			{
				System.IO.File.Delete(text);
			}
			string fileName = openFileDialogEx.FileName;
			this.ShowOpaqueLayer(this.dMainPan, 125, true);
			this.TBContext.FireInitProcessBar("正在处理文件...", 0, 100, ProcessEventArgs.SowType.Value, false, "", null);
			if (fileName.ToLower().EndsWith(".pdf"))
			{
				try
				{
					if (ComFunction.CheckPDFHasPassword(fileName))
					{
						MsgBox.ShowWarning("导入的PDF文件已加密，无法导入，请核对后重新导入!");
						this.TBContext.FireProcessEnd();
						this.HideOpaqueLayer();
						return;
					}
				}
				catch (Exception ex)
				{
					Golobal.Log.Error("导入封面出错:" + ex.Message);
					MsgBox.ShowWarning("文件损坏,请先修复文件完整性:" + Path.GetFileName(fileName));
					this.TBContext.FireProcessEnd();
					this.HideOpaqueLayer();
					return;
				}
				if (System.IO.File.Exists(text))
				{
					System.IO.File.Delete(text);
				}
				System.IO.File.Copy(fileName, text, true);
			}
			else if (fileName.ToLower().EndsWith(".doc") || fileName.ToLower().EndsWith(".docx") || fileName.ToLower().EndsWith(".xls") || fileName.ToLower().EndsWith(".xlsx"))
			{
				string text2 = new ZtbFileExternalProxy().ConvertFile2PDF(fileName, text, true, true);
				if (!string.IsNullOrEmpty(text2))
				{
					this.TBContext.FireProcessEnd();
					this.HideOpaqueLayer();
					return;
				}
			}
			this.SetTabPageView(true, ucMultiQD.QDStep.Instrucion);
			this.frmXMLQD.HideWarningPage();
			this.basePdfInstrucion.ShowFile(text, true, "");
			this.TBContext.ProjectFileInfo.SavePDF(this.mapZBQDInfos["Name"] + "清标报告_招标说明.pdf", this.FileCatalog, text, (2000 + Convert.ToInt32(this.mapZBQDInfos["Index"])).ToString() + "\\清标报告_招标说明.pdf", "");
			this.frmXMLQD.ClearGenPDF();
			this.HideOpaqueLayer();
			this.TBContext.FireProcessEnd();
		}

		/// <summary>
		/// Mirrors btnDelCover_Click for the Instrucion PDF, using the same 2000+Index key
		/// composition.
		/// </summary>
		private void btnDelInstrucion_Click(object sender, EventArgs e)
		{
			if (this.dpanLeftTop.Visible && this.mapZBQDInfos == null)
			{
				MsgBox.ShowInformation("请先导入多清单数据文件");
				return;
			}
			if (string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.GetPDFFile(this.mapZBQDInfos["Name"] + "清标报告_招标说明.pdf",this.FileCatalog, (2000 + Convert.ToInt32(this.mapZBQDInfos["Index"])).ToString() + "\\清标报告_招标说明.pdf", true)))
			{
				MsgBox.ShowInformation("未导入招标说明，无法删除");
				return;
			}
			if (MsgBox.ShowQuestionYesNo("是否确认删除招标说明"))
			{
				this.TBContext.ProjectFileInfo.DeleteFilesByFileType("QB_ZB" + (2000 + Convert.ToInt32(this.mapZBQDInfos["Index"])).ToString() + "\\清标报告_招标说明.pdf");
				this.frmXMLQD.ClearGenPDF();
				this.basePdfInstrucion.CloseFile();
				this.SetTabPageView(false, ucMultiQD.QDStep.Instrucion);
				if (!SystemInfo.IsAllowEdit())
				{
					this.frmXMLQD.ShowWarningPage(this.tabPageInstrucion);
				}
			}
		}

		/// <summary>
		/// Imports a list file for the selected segment. QDInit runs first with the segment's
		/// display XML (file type 1000+Index), because the dialog filter and the later checks come
		/// from QDContext. The file must pass the name-length, import and CheckQD checks and must
		/// carry an OrgName value. Then the grid is filled, MainXML's totals are updated and three
		/// copies are saved.
		/// </summary>
		public virtual void btnAddQD_Click(object sender, EventArgs e)
		{
			OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
			openFileDialogEx.Title = "请选择招标导出的要素表格";
			if (this.dpanLeftTop.Visible && this.mapZBQDInfos == null)
			{
				MsgBox.ShowInformation("请先导入多清单数据文件");
				return;
			}
			string fileDisplayType;
			string displayPath = this.TBContext.ProjectFileInfo.GetFilePathByFileType((1000 + int.Parse(this.mapZBQDInfos["Index"])).ToString(), out fileDisplayType, this.DyNum);
			this.TBContext.QDContext.QDInit(this.GetQDInitInfos(), new Dictionary<string, string>
			{
				{
					"Display_ZBTableEconXMLPath",
					displayPath
				}
			});
			string appQDFileFilter = this.TBContext.QDContext.GetEconTBFileFilter(this.TBContext.BasicDB.EconTBFileFilter, "");
			openFileDialogEx.Filter = "清单表格(*.xls,*.xlsx,*.xml)|" + appQDFileFilter + "|所有文件(*.*)|" + appQDFileFilter;
			openFileDialogEx.Multiselect = false;  //默认禁止多选
			if (openFileDialogEx.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				string fileName = openFileDialogEx.FileName;
				string fileName2 = Path.GetFileName(openFileDialogEx.FileName);
				// File names of more than 50 characters are rejected; a name of exactly 50 passes.
				if (fileName2.Length > 50)
				{
					MsgBox.ShowInformation("文件名称过长，文件名称需要小于50位");
				}
				else
				{
					// A non-empty return from QDImportCheck is an error message shown to the user,
					// and the import stops.
					string text = this.TBContext.QDContext.QDImportCheck(fileName, "");
					if (!string.IsNullOrEmpty(text))
					{
						MsgBox.ShowError(text);
					}
					else
					{
						fileName = this.TBContext.QDContext.GetOrgEconTBFile(fileName);
						// The converted file is copied to a fixed Orgecon.xml under the
						// OpenNodeName folder, and the grid is built from that copy rather than
						// from the source file.
						string text2 = this.TBContext.TemplateTmpPath + this.OpenNodeName + "\\Orgecon.xml";
						if (System.IO.File.Exists(fileName))
						{
							System.IO.File.Copy(fileName, text2, true);
						}
						if (!this.frmXMLQD.CheckQD(fileName, this.TBContext.BasicDB.Bid_TB_CheckQDType))
						{
							return;
						}
						this.InitDataGrid(text2);
						this.SetTabPageView(true, ucMultiQD.QDStep.Import);
						string attributeValueByPath = "";
						Dictionary<string, string[]> qDHashTable = this.TBContext.QDContext.GetQDHashTable("");
						if (qDHashTable.ContainsKey("OrgName"))
						{
							attributeValueByPath = this.TBContext.ProjectFileInfo.GetQDAttributeValueByPath(fileName, qDHashTable["OrgName"], "value");
						}
						// An empty OrgName clears the grid but leaves the import page in its shown
						// state and saves nothing.
						if (string.IsNullOrEmpty(attributeValueByPath))
						{
							MsgBox.ShowError("招标商名称读取丢失,请重新检查导入的文件");
							this.InitDataGrid("");
						}
						else
						{
							// Updates MainXML's totals before saving the list itself: once under
							// 2000+Index and once under each of the two fixed names.
							this.GenerateTBSumTable(this.TBContext.BiaoShuManage.GetTBZJ(fileName), fileName2);
							this.TBContext.ProjectFileInfo.SaveFile(fileName2, this.FileCatalog, fileName, (2000 + int.Parse(this.mapZBQDInfos["Index"])).ToString(), "", true);
							this.TBContext.ProjectFileInfo.SaveFile(this.mapZBQDInfos["Name"] + "清标报告_招标清单表Excel.xml", this.FileCatalog, fileName, "QB_ZB清标报告_招标清单表Excel.xml", "", true);
							this.TBContext.ProjectFileInfo.SaveFile(this.mapZBQDInfos["Name"] + "Display矩阵表格显示.xml", this.FileCatalog, openFileDialogEx.FileName, "Display矩阵表格显示.xml", "", true);
							this.frmXMLQD.ClearGenPDF();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Golobal.Log.Error("导入清标清单出错", ex);
				MsgBox.ShowError("导入清标清单出错，" + ex.Message);
			}
		}

		/// <summary>
		/// Fills dgvList from a list file. A missing file, including "", only clears the rows, and
		/// callers use this as a reset. When TalmeLia is installed, the file's OrgName must equal
		/// the logged-in company name or an exception is thrown. Failures from the generator are
		/// logged and rethrown with a generic message.
		/// </summary>
		protected virtual void InitDataGrid(string filePath)
		{
			if (!System.IO.File.Exists(filePath))
			{
				this.dgvList.Rows.Clear();
				return;
			}
			if (this.TBContext.TalmeLiaContext.IsInstallTalmeLia())
			{
				string companyName = this.TBContext.TalmeLiaContext.GetCompanyName();
				Dictionary<string, string[]> qDHashTable = this.TBContext.QDContext.GetQDHashTable("");
				if (qDHashTable.ContainsKey("OrgName"))
				{
					string orgEconXml = this.TBContext.QDContext.GetOrgEconXml(filePath);
					string qDAttributeValueByPath = this.TBContext.ProjectFileInfo.GetQDAttributeValueByPath(orgEconXml, qDHashTable["OrgName"], "value");
					if (!companyName.Equals(qDAttributeValueByPath))
					{
						throw new Exception("读取到企业名称与当前登录的企业信息不一致：" + companyName + "<>" + qDAttributeValueByPath);
					}
				}
			}
			string qDdllPath = this.TBContext.ProjectFileInfo.GetQDdllPath("QD", "value");
			if (!System.IO.File.Exists(qDdllPath))
			{
				throw new Exception("清单表的dll文件丢失，无法转换工程量清单");
			}
			try
			{
				// GenDQTable returns three ★-separated parts: the header of the first data column,
				// the header of the second, and a JSON DataTable whose columns NO, Col0 and Col1
				// the grid binds to.
				string[] array = this.TBContext.QDContext.GenDQTable(qDdllPath, filePath, this.TBContext.ProjectFileInfo.CurrentProject.XMType).Split(new char[]
				{
					'★'
				});
				this.dgvList.Rows.Clear();
				this.dgvList.Columns.Clear();
				this.dgvList.Columns.Add(new DSkinGridListColumn
				{
					Name = "cNo",
					EnabledOrder = true,
					DataPropertyName = "NO"
				});
				this.dgvList.Columns.Add(new DSkinGridListColumn
				{
					Name = array[0],
					EnabledOrder = true,
					DockStyle = DockStyle.Left,
					DataPropertyName = "Col0"
				});
				this.dgvList.Columns.Add(new DSkinGridListColumn
				{
					Name = array[1],
					EnabledOrder = true,
					DockStyle = DockStyle.Left,
					DataPropertyName = "Col1"
				});
				ComFunction.SetGridListColumnsWidth(this.dgvList, new Dictionary<int, int>
				{
					{
						0,
						4
					}
				});
				this.dgvList.DataSource = JSONHelper.DeserializeObject<DataTable>(array[2]);
			}
			catch (Exception ex)
			{
				Golobal.Log.Error("初始化清标清单主表格失败," + ex.Message, ex);
				throw new Exception("初始化清标清单主表格失败，请重新配置工作环境!");
			}
		}

		/// <summary>
		/// Deletes the segment's imported list when a non-empty file exists under 2000+Index and
		/// the user confirms. It then sets that segment's tbzj to "0" and clears its SegTitle in
		/// MainXML, recomputes the root total and resets the grid. For example, totals 100 and 250
		/// with the first one deleted give a root tbzj of 250.
		/// </summary>
		public virtual void btnDelQD_Click(object sender, EventArgs e)
		{
			if (this.dpanLeftTop.Visible && this.mapZBQDInfos == null)
			{
				MsgBox.ShowInformation("请先导入多清单数据文件");
				return;
			}
			byte[] fileByFileType = this.TBContext.ProjectFileInfo.GetFileByFileType((2000 + int.Parse(this.mapZBQDInfos["Index"])).ToString());
			if (fileByFileType == null || fileByFileType.Length == 0)
			{
				MsgBox.ShowInformation("未导入招标清单，无法删除");
				return;
			}
			if (MsgBox.ShowQuestionYesNo("是否确认删除已导入的招标清单"))
			{
				this.TBContext.ProjectFileInfo.DeleteFilesByFileType("QB_ZB" + (2000 + Convert.ToInt32(this.mapZBQDInfos["Index"])).ToString());
				this.TBContext.ProjectFileInfo.DeleteFilesByFileType("清标报告_招标清单表Excel.xml");
				this.TBContext.ProjectFileInfo.DeleteFiles(this.mapZBQDInfos["Name"] + "清标报告_招标清单表Excel.xml", this.FileCatalog, "QB_ZB清标报告_招标清单表Excel.xml");
				this.TBContext.ProjectFileInfo.DeleteFiles(this.mapZBQDInfos["Name"] + "Display矩阵表格显示.xml", this.FileCatalog, "Display矩阵表格显示.xml");
				// Unlike GenerateTBSumTable, this path has no branch for a missing MainXML and
				// loads whatever GetFile returns.
				string text = this.TBContext.ProjectFileInfo.GetFile("MainXML", this.FileCatalog, "份", true, 0, true);
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.Load(text);
				XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//SegInfo");
				decimal num = 0;
				foreach (XmlNode xmlNode in xmlNodeList)
				{
					if (this.mapZBQDInfos["Name"] == xmlNode.Attributes["Name"].Value)
					{
						xmlNode.Attributes["tbzj"].Value = "0";
						xmlNode.Attributes["SegTitle"].Value = "";
					}
					num += Convert.ToDecimal(string.IsNullOrEmpty(xmlNode.Attributes["tbzj"].Value) ? "0" : xmlNode.Attributes["tbzj"].Value);
				}
				xmlDocument.SelectSingleNode("DocInfo").Attributes["tbzj"].Value = num.ToString();
				try
				{
					xmlDocument.Save(text);
					this.TBContext.ProjectFileInfo.SaveFile("MainXML", this.FileCatalog, text, "份", "", true);
				}
				catch
				{
					Golobal.Log.Error("生成投标报价表xml出错");
					return;
				}
				this.frmXMLQD.ClearGenPDF();
				this.InitDataGrid("");
				this.SetTabPageView(false, ucMultiQD.QDStep.Import);
				return;
			}
		}

		/// <summary>
		/// Refreshes the selected page from storage for the current segment and does nothing before
		/// a segment is chosen. The cover and Instrucion pages show the stored PDF or a
		/// placeholder, plus a warning page when editing is not allowed. The list page
		/// reinitialises QDContext for the segment and rebuilds the grid when a list is stored
		/// under 2000+Index.
		/// </summary>
		public virtual void tabControlImportMultiQD_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.tabControlImportMultiQD.SelectedIndex < 0 || this.mapZBQDInfos == null)
			{
				return;
			}
			this.SetTabItemView();
			if (this.tabControlImportMultiQD.SelectedTab == this.tabPageCover)
			{
				string pDFFile = this.TBContext.ProjectFileInfo.GetPDFFile(this.mapZBQDInfos["Name"] + "清标报告_封面.pdf", this.FileCatalog, (2000 + Convert.ToInt32(this.mapZBQDInfos["Index"])).ToString() + "\\清标报告_封面.pdf", true);
				if (System.IO.File.Exists(pDFFile))
				{
					this.SetTabPageView(true, ucMultiQD.QDStep.Cover);
					this.basePdfCover.ShowFile(pDFFile, false, "");
					return;
				}
				this.SetTabPageView(false, ucMultiQD.QDStep.Cover);
				if (!SystemInfo.IsAllowEdit())
				{
					new BaseForm().InitWarningPage(this.tabPageCover, this.basePdfCover.Location, this.basePdfCover.Size, SystemInfo.AllowEditMsg());
					return;
				}
			}
			else if (this.tabControlImportMultiQD.SelectedTab == this.tabPageInstrucion)
			{
				string pDFFile2 = this.TBContext.ProjectFileInfo.GetPDFFile(this.mapZBQDInfos["Name"] + "清标报告_招标说明.pdf", this.FileCatalog, (2000 + Convert.ToInt32(this.mapZBQDInfos["Index"])).ToString() + "\\清标报告_招标说明.pdf", true);
				if (System.IO.File.Exists(pDFFile2))
				{
					this.SetTabPageView(true, ucMultiQD.QDStep.Instrucion);
					this.basePdfInstrucion.ShowFile(pDFFile2, false, "");
					return;
				}
				this.SetTabPageView(false, ucMultiQD.QDStep.Instrucion);
				if (!SystemInfo.IsAllowEdit())
				{
					new BaseForm().InitWarningPage(this.tabPageInstrucion, this.basePdfInstrucion.Location, this.basePdfInstrucion.Size, SystemInfo.AllowEditMsg());
					return;
				}
			}
			else if (this.tabControlImportMultiQD.SelectedTab == this.tabPageQD)
			{
				if (this.mapZBQDInfos == null)
				{
					return;
				}
				string text;
				string path = this.TBContext.ProjectFileInfo.GetFilePathByFileType((2000 + int.Parse(this.mapZBQDInfos["Index"])).ToString(), out text, 0);
				if (string.IsNullOrEmpty(path))
				{
					this.SetTabPageView(false, ucMultiQD.QDStep.Import);
					return;
				}
				string fileDisplayType;
				string displayPath = this.TBContext.ProjectFileInfo.GetFilePathByFileType((1000 + int.Parse(this.mapZBQDInfos["Index"])).ToString(), out fileDisplayType, this.DyNum);
				this.TBContext.QDContext.QDInit(this.GetQDInitInfos(), new Dictionary<string, string>
				{
					{
						"Display_ZBTableEconXMLPath",
						displayPath
					}
				});
				string orgEconTBFile = this.TBContext.QDContext.GetOrgEconTBFile(path);
				this.InitDataGrid(orgEconTBFile);
				this.SetTabPageView(true, ucMultiQD.QDStep.Import);
			}
		}

		/// <summary>
		/// Disposes designer-created components when called from Dispose(), then defers to the base
		/// control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The left panel holds the zip-import button above the tree, and the
		/// right panel holds a tab bar bound to a three-page tab control. Each page has a top bar
		/// with add and delete buttons and a tip, a viewer or grid, and a centred placeholder. Tab
		/// items are added in page order, which SetTabItemView relies on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ucMultiQD));
			this.dPanRight = new DSkinPanel();
			this.tabControlImportMultiQD = new DSkinTabControl();
			this.tabPageCover = new DSkinTabPage();
			this.pnlNoFile1 = new DSkinPanel();
			this.lblNoFileTip = new DSkinLabel();
			this.picBoxNoFile = new DSkinPictureBox();
			this.basePdfCover = new FileShowCtl();
			this.panelTopCover = new DSkinPanel();
			this.tipCover = new OrangeLabel();
			this.btnDelCover = new WhiteRedButton();
			this.btnAddCover = new BlueButton();
			this.tabPageInstrucion = new DSkinTabPage();
			this.pnlNoFile2 = new DSkinPanel();
			this.lblNoFileTip2 = new DSkinLabel();
			this.dSkinPictureBox1 = new DSkinPictureBox();
			this.basePdfInstrucion = new FileShowCtl();
			this.panelTopInstrucion = new DSkinPanel();
			this.tipInstrucion = new OrangeLabel();
			this.btnDelInstrucion = new WhiteRedButton();
			this.btnAddInstrucion = new BlueButton();
			this.tabPageQD = new DSkinTabPage();
			this.pnlNoFile3 = new DSkinPanel();
			this.lblNoFileTip4 = new DSkinLabel();
			this.dSkinPictureBox3 = new DSkinPictureBox();
			this.dgvList = new NormalGridList();
			this.panelTopQD = new DSkinPanel();
			this.tipQD = new OrangeLabel();
			this.btnDelQD = new WhiteRedButton();
			this.btnAddQD = new BlueButton();
			this.lblSplit = new DSkinLabel();
			this.tabBarImportMultiQD = new DSkinTabBar();
			this.tabItemCover = new DSkinTabItem();
			this.tabItemInstrucion = new DSkinTabItem();
			this.tabItemQD = new DSkinTabItem();
			this.controlHostMain = new ControlHost();
			this.dMainPan = new DSkinPanel();
			this.dpanLeft = new DSkinPanel();
			this.dpanLeftButtom = new DSkinPanel();
			this.epTvLeft = new EpTreeViewEx();
			this.dpanLeftTop = new DSkinPanel();
			this.btnImportMultiZBQD = new BlueButton();
			this.dPanRight.SuspendLayout();
			this.tabControlImportMultiQD.SuspendLayout();
			this.tabPageCover.SuspendLayout();
			this.pnlNoFile1.SuspendLayout();
			this.panelTopCover.SuspendLayout();
			this.tabPageInstrucion.SuspendLayout();
			this.pnlNoFile2.SuspendLayout();
			this.panelTopInstrucion.SuspendLayout();
			this.tabPageQD.SuspendLayout();
			this.pnlNoFile3.SuspendLayout();
			((ISupportInitialize)this.dgvList).BeginInit();
			this.panelTopQD.SuspendLayout();
			this.controlHostMain.SuspendLayout();
			this.dMainPan.SuspendLayout();
			this.dpanLeft.SuspendLayout();
			this.dpanLeftButtom.SuspendLayout();
			this.dpanLeftTop.SuspendLayout();
			base.SuspendLayout();
			this.dPanRight.BackColor = Color.Transparent;
			this.dPanRight.Controls.Add(this.tabControlImportMultiQD);
			this.dPanRight.Controls.Add(this.lblSplit);
			this.dPanRight.Controls.Add(this.tabBarImportMultiQD);
			this.dPanRight.Dock = DockStyle.Fill;
			this.dPanRight.Location = new Point(244, 0);
			this.dPanRight.Name = "dPanRight";
			this.dPanRight.RightBottom = (Image)componentResourceManager.GetObject("dPanRight.RightBottom");
			this.dPanRight.Size = new Size(841, 614);
			this.dPanRight.TabIndex = 1;
			this.dPanRight.Text = "dSkinPanel1";
			this.tabControlImportMultiQD.BitmapCache = false;
			this.tabControlImportMultiQD.Controls.Add(this.tabPageCover);
			this.tabControlImportMultiQD.Controls.Add(this.tabPageInstrucion);
			this.tabControlImportMultiQD.Controls.Add(this.tabPageQD);
			this.tabControlImportMultiQD.Dock = DockStyle.Fill;
			this.tabControlImportMultiQD.HoverBackColors = new Color[]
			{
				Color.FromArgb(224, 224, 224)
			};
			this.tabControlImportMultiQD.ImgSize = new Size(0, 0);
			this.tabControlImportMultiQD.ItemBackgroundImage = null;
			this.tabControlImportMultiQD.ItemBackgroundImageHover = null;
			this.tabControlImportMultiQD.ItemBackgroundImageSelected = null;
			this.tabControlImportMultiQD.ItemSize = new Size(1, 1);
			this.tabControlImportMultiQD.Location = new Point(0, 40);
			this.tabControlImportMultiQD.Margin = new Padding(0);
			this.tabControlImportMultiQD.Name = "tabControlImportMultiQD";
			this.tabControlImportMultiQD.NormalBackColors = new Color[]
			{
				Color.FromArgb(100, 128, 128, 128)
			};
			this.tabControlImportMultiQD.PageImagePosition = ePageImagePosition.Left;
			this.tabControlImportMultiQD.SelectedBackColors = new Color[]
			{
				Color.White
			};
			this.tabControlImportMultiQD.SelectedBottomLineColor = Color.FromArgb(64, 158, 255);
			this.tabControlImportMultiQD.SelectedBottomLineHeight = 2u;
			this.tabControlImportMultiQD.Size = new Size(841, 574);
			this.tabControlImportMultiQD.SizeMode = TabSizeMode.Fixed;
			this.tabControlImportMultiQD.TabIndex = 5;
			this.tabControlImportMultiQD.UpdownBtnArrowNormalColor = Color.Black;
			this.tabControlImportMultiQD.UpdownBtnArrowPressColor = Color.Gray;
			this.tabControlImportMultiQD.UpdownBtnBackColor = Color.White;
			this.tabControlImportMultiQD.UpdownBtnBorderColor = Color.Black;
			this.tabControlImportMultiQD.SelectedIndexChanged += new EventHandler(this.tabControlImportMultiQD_SelectedIndexChanged);
			this.tabPageCover.BackColor = Color.Transparent;
			this.tabPageCover.Controls.Add(this.pnlNoFile1);
			this.tabPageCover.Controls.Add(this.basePdfCover);
			this.tabPageCover.Controls.Add(this.panelTopCover);
			this.tabPageCover.Dock = DockStyle.Fill;
			this.tabPageCover.Location = new Point(0, 1);
			this.tabPageCover.Name = "tabPageCover";
			this.tabPageCover.Size = new Size(841, 573);
			this.tabPageCover.TabIndex = 0;
			this.tabPageCover.TabItemImage = null;
			this.tabPageCover.Visible = false;
			this.pnlNoFile1.Anchor = AnchorStyles.None;
			this.pnlNoFile1.BackColor = Color.Transparent;
			this.pnlNoFile1.Controls.Add(this.lblNoFileTip);
			this.pnlNoFile1.Controls.Add(this.picBoxNoFile);
			this.pnlNoFile1.Location = new Point(294, 176);
			this.pnlNoFile1.Name = "pnlNoFile1";
			this.pnlNoFile1.RightBottom = (Image)componentResourceManager.GetObject("pnlNoFile1.RightBottom");
			this.pnlNoFile1.Size = new Size(253, 220);
			this.pnlNoFile1.TabIndex = 4;
			this.lblNoFileTip.AutoSize = false;
			this.lblNoFileTip.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblNoFileTip.ForeColor = Color.FromArgb(133, 133, 133);
			this.lblNoFileTip.Location = new Point(60, 191);
			this.lblNoFileTip.Margin = new Padding(0);
			this.lblNoFileTip.Name = "lblNoFileTip";
			this.lblNoFileTip.Size = new Size(190, 23);
			this.lblNoFileTip.TabIndex = 1;
			this.lblNoFileTip.Text = "暂无封面";
			this.lblNoFileTip.TextAlign = ContentAlignment.MiddleCenter;
			this.picBoxNoFile.Image = Resources.noImportFile;
			this.picBoxNoFile.Images = new Image[]
			{
				Resources.noImportFile
			};
			this.picBoxNoFile.Location = new Point(0, 0);
			this.picBoxNoFile.Margin = new Padding(0);
			this.picBoxNoFile.Name = "picBoxNoFile";
			this.picBoxNoFile.Size = new Size(253, 185);
			this.picBoxNoFile.TabIndex = 0;
			this.basePdfCover.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.basePdfCover.BZTCode = null;
			this.basePdfCover.Location = new Point(0, 48);
			this.basePdfCover.Margin = new Padding(0);
			this.basePdfCover.Name = "basePdfCover";
			this.basePdfCover.PDFViewMode = 6;
			this.basePdfCover.Size = new Size(841, 525);
			this.basePdfCover.TabIndex = 3;
			this.basePdfCover.Visible = false;
			this.panelTopCover.BackColor = Color.Transparent;
			this.panelTopCover.Borders.BottomColor = Color.FromArgb(224, 224, 224);
			this.panelTopCover.Controls.Add(this.tipCover);
			this.panelTopCover.Controls.Add(this.btnDelCover);
			this.panelTopCover.Controls.Add(this.btnAddCover);
			this.panelTopCover.Dock = DockStyle.Top;
			this.panelTopCover.Location = new Point(0, 0);
			this.panelTopCover.Margin = new Padding(0);
			this.panelTopCover.Name = "panelTopCover";
			this.panelTopCover.RightBottom = (Image)componentResourceManager.GetObject("panelTopCover.RightBottom");
			this.panelTopCover.Size = new Size(841, 48);
			this.panelTopCover.TabIndex = 1;
			this.tipCover.AutoEllipsis = true;
			this.tipCover.AutoSize = false;
			this.tipCover.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tipCover.ForeColor = Color.FromArgb(252, 175, 49);
			this.tipCover.Location = new Point(150, 14);
			this.tipCover.Margin = new Padding(0);
			this.tipCover.Name = "tipCover";
			this.tipCover.Size = new Size(596, 21);
			this.tipCover.TabIndex = 1;
			this.tipCover.Text = "封面的PDF文件大小不能超过2M。";
			this.tipCover.TextAlign = ContentAlignment.MiddleLeft;
			this.tipCover.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnDelCover.ButtonBorderWidth = 1;
			this.btnDelCover.Cursor = Cursors.Hand;
			this.btnDelCover.DialogResult = DialogResult.None;
			this.btnDelCover.DuiBackgroundRender.BorderColor = Color.FromArgb(246, 86, 55);
			this.btnDelCover.DuiBackgroundRender.Radius = 4;
			this.btnDelCover.DuiBackgroundRender.RenderBorders = true;
			this.btnDelCover.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnDelCover.ForeColor = Color.FromArgb(246, 86, 55);
			this.btnDelCover.HoverColor = Color.FromArgb(255, 246, 244);
			this.btnDelCover.HoverImage = null;
			this.btnDelCover.Location = new Point(78, 8);
			this.btnDelCover.Margin = new Padding(0);
			this.btnDelCover.Name = "btnDelCover";
			this.btnDelCover.NormalImage = null;
			this.btnDelCover.PressColor = Color.FromArgb(255, 246, 244);
			this.btnDelCover.PressedImage = null;
			this.btnDelCover.Radius = 4;
			this.btnDelCover.ShowButtonBorder = true;
			this.btnDelCover.Size = new Size(60, 32);
			this.btnDelCover.TabIndex = 0;
			this.btnDelCover.Text = "删 除";
			this.btnDelCover.TextAlign = ContentAlignment.MiddleCenter;
			this.btnDelCover.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnDelCover.TextPadding = 0;
			this.btnDelCover.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnDelCover.Click += new EventHandler(this.btnDelCover_Click);
			this.btnAddCover.BaseColor = Color.FromArgb(46, 108, 249);
			this.btnAddCover.ButtonBorderWidth = 1;
			this.btnAddCover.Cursor = Cursors.Hand;
			this.btnAddCover.DialogResult = DialogResult.None;
			this.btnAddCover.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnAddCover.DuiBackgroundRender.Radius = 4;
			this.btnAddCover.DuiBackgroundRender.RenderBorders = true;
			this.btnAddCover.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnAddCover.ForeColor = Color.White;
			this.btnAddCover.HoverColor = Color.FromArgb(72, 128, 255);
			this.btnAddCover.HoverImage = null;
			this.btnAddCover.Location = new Point(10, 8);
			this.btnAddCover.Margin = new Padding(0);
			this.btnAddCover.Name = "btnAddCover";
			this.btnAddCover.NormalImage = null;
			this.btnAddCover.PressColor = Color.FromArgb(72, 128, 255);
			this.btnAddCover.PressedImage = null;
			this.btnAddCover.Radius = 4;
			this.btnAddCover.ShowButtonBorder = true;
			this.btnAddCover.Size = new Size(60, 32);
			this.btnAddCover.TabIndex = 0;
			this.btnAddCover.Text = "生成";
			this.btnAddCover.TextAlign = ContentAlignment.MiddleCenter;
			this.btnAddCover.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnAddCover.TextPadding = 0;
			this.btnAddCover.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnAddCover.Click += new EventHandler(this.btnAddCover_Click);
			this.tabPageInstrucion.BackColor = Color.Transparent;
			this.tabPageInstrucion.Controls.Add(this.pnlNoFile2);
			this.tabPageInstrucion.Controls.Add(this.basePdfInstrucion);
			this.tabPageInstrucion.Controls.Add(this.panelTopInstrucion);
			this.tabPageInstrucion.Dock = DockStyle.Fill;
			this.tabPageInstrucion.Location = new Point(0, 1);
			this.tabPageInstrucion.Name = "tabPageInstrucion";
			this.tabPageInstrucion.Size = new Size(841, 573);
			this.tabPageInstrucion.TabIndex = 1;
			this.tabPageInstrucion.TabItemImage = null;
			this.tabPageInstrucion.Visible = false;
			this.pnlNoFile2.Anchor = AnchorStyles.None;
			this.pnlNoFile2.BackColor = Color.Transparent;
			this.pnlNoFile2.Controls.Add(this.lblNoFileTip2);
			this.pnlNoFile2.Controls.Add(this.dSkinPictureBox1);
			this.pnlNoFile2.Location = new Point(294, 176);
			this.pnlNoFile2.Name = "pnlNoFile2";
			this.pnlNoFile2.RightBottom = (Image)componentResourceManager.GetObject("pnlNoFile2.RightBottom");
			this.pnlNoFile2.Size = new Size(253, 220);
			this.pnlNoFile2.TabIndex = 6;
			this.lblNoFileTip2.AutoSize = false;
			this.lblNoFileTip2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblNoFileTip2.ForeColor = Color.FromArgb(133, 133, 133);
			this.lblNoFileTip2.Location = new Point(73, 191);
			this.lblNoFileTip2.Margin = new Padding(0);
			this.lblNoFileTip2.Name = "lblNoFileTip2";
			this.lblNoFileTip2.Size = new Size(177, 23);
			this.lblNoFileTip2.TabIndex = 1;
			this.lblNoFileTip2.Text = "暂无招标说明";
			this.lblNoFileTip2.TextAlign = ContentAlignment.MiddleCenter;
			this.dSkinPictureBox1.Image = Resources.noImportFile;
			this.dSkinPictureBox1.Images = new Image[]
			{
				Resources.noImportFile
			};
			this.dSkinPictureBox1.Location = new Point(0, 0);
			this.dSkinPictureBox1.Margin = new Padding(0);
			this.dSkinPictureBox1.Name = "dSkinPictureBox1";
			this.dSkinPictureBox1.Size = new Size(253, 185);
			this.dSkinPictureBox1.TabIndex = 0;
			this.basePdfInstrucion.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.basePdfInstrucion.BZTCode = null;
			this.basePdfInstrucion.Location = new Point(0, 48);
			this.basePdfInstrucion.Margin = new Padding(0);
			this.basePdfInstrucion.Name = "basePdfInstrucion";
			this.basePdfInstrucion.PDFViewMode = 6;
			this.basePdfInstrucion.Size = new Size(841, 525);
			this.basePdfInstrucion.TabIndex = 5;
			this.basePdfInstrucion.Visible = false;
			this.panelTopInstrucion.BackColor = Color.Transparent;
			this.panelTopInstrucion.Borders.BottomColor = Color.FromArgb(224, 224, 224);
			this.panelTopInstrucion.Controls.Add(this.tipInstrucion);
			this.panelTopInstrucion.Controls.Add(this.btnDelInstrucion);
			this.panelTopInstrucion.Controls.Add(this.btnAddInstrucion);
			this.panelTopInstrucion.Dock = DockStyle.Top;
			this.panelTopInstrucion.Location = new Point(0, 0);
			this.panelTopInstrucion.Margin = new Padding(0);
			this.panelTopInstrucion.Name = "panelTopInstrucion";
			this.panelTopInstrucion.RightBottom = (Image)componentResourceManager.GetObject("panelTopInstrucion.RightBottom");
			this.panelTopInstrucion.Size = new Size(841, 48);
			this.panelTopInstrucion.TabIndex = 4;
			this.tipInstrucion.AutoEllipsis = true;
			this.tipInstrucion.AutoSize = false;
			this.tipInstrucion.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tipInstrucion.ForeColor = Color.FromArgb(252, 175, 49);
			this.tipInstrucion.Location = new Point(150, 14);
			this.tipInstrucion.Margin = new Padding(0);
			this.tipInstrucion.Name = "tipInstrucion";
			this.tipInstrucion.Size = new Size(682, 21);
			this.tipInstrucion.TabIndex = 1;
			this.tipInstrucion.Text = "支持pdf、word文件的导入。";
			this.tipInstrucion.TextAlign = ContentAlignment.MiddleLeft;
			this.tipInstrucion.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnDelInstrucion.ButtonBorderWidth = 1;
			this.btnDelInstrucion.Cursor = Cursors.Hand;
			this.btnDelInstrucion.DialogResult = DialogResult.None;
			this.btnDelInstrucion.DuiBackgroundRender.BorderColor = Color.FromArgb(246, 86, 55);
			this.btnDelInstrucion.DuiBackgroundRender.Radius = 4;
			this.btnDelInstrucion.DuiBackgroundRender.RenderBorders = true;
			this.btnDelInstrucion.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnDelInstrucion.ForeColor = Color.FromArgb(246, 86, 55);
			this.btnDelInstrucion.HoverColor = Color.FromArgb(255, 246, 244);
			this.btnDelInstrucion.HoverImage = null;
			this.btnDelInstrucion.Location = new Point(78, 8);
			this.btnDelInstrucion.Margin = new Padding(0);
			this.btnDelInstrucion.Name = "btnDelInstrucion";
			this.btnDelInstrucion.NormalImage = null;
			this.btnDelInstrucion.PressColor = Color.FromArgb(255, 246, 244);
			this.btnDelInstrucion.PressedImage = null;
			this.btnDelInstrucion.Radius = 4;
			this.btnDelInstrucion.ShowButtonBorder = true;
			this.btnDelInstrucion.Size = new Size(60, 32);
			this.btnDelInstrucion.TabIndex = 0;
			this.btnDelInstrucion.Text = "删 除";
			this.btnDelInstrucion.TextAlign = ContentAlignment.MiddleCenter;
			this.btnDelInstrucion.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnDelInstrucion.TextPadding = 0;
			this.btnDelInstrucion.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnDelInstrucion.Click += new EventHandler(this.btnDelInstrucion_Click);
			this.btnAddInstrucion.BaseColor = Color.FromArgb(46, 108, 249);
			this.btnAddInstrucion.ButtonBorderWidth = 1;
			this.btnAddInstrucion.Cursor = Cursors.Hand;
			this.btnAddInstrucion.DialogResult = DialogResult.None;
			this.btnAddInstrucion.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnAddInstrucion.DuiBackgroundRender.Radius = 4;
			this.btnAddInstrucion.DuiBackgroundRender.RenderBorders = true;
			this.btnAddInstrucion.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnAddInstrucion.ForeColor = Color.White;
			this.btnAddInstrucion.HoverColor = Color.FromArgb(72, 128, 255);
			this.btnAddInstrucion.HoverImage = null;
			this.btnAddInstrucion.Location = new Point(10, 8);
			this.btnAddInstrucion.Margin = new Padding(0);
			this.btnAddInstrucion.Name = "btnAddInstrucion";
			this.btnAddInstrucion.NormalImage = null;
			this.btnAddInstrucion.PressColor = Color.FromArgb(72, 128, 255);
			this.btnAddInstrucion.PressedImage = null;
			this.btnAddInstrucion.Radius = 4;
			this.btnAddInstrucion.ShowButtonBorder = true;
			this.btnAddInstrucion.Size = new Size(60, 32);
			this.btnAddInstrucion.TabIndex = 0;
			this.btnAddInstrucion.Text = "生成";
			this.btnAddInstrucion.TextAlign = ContentAlignment.MiddleCenter;
			this.btnAddInstrucion.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnAddInstrucion.TextPadding = 0;
			this.btnAddInstrucion.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnAddInstrucion.Click += new EventHandler(this.btnAddInstrucion_Click);
			this.tabPageQD.BackColor = Color.Transparent;
			this.tabPageQD.Controls.Add(this.pnlNoFile3);
			this.tabPageQD.Controls.Add(this.dgvList);
			this.tabPageQD.Controls.Add(this.panelTopQD);
			this.tabPageQD.Dock = DockStyle.Fill;
			this.tabPageQD.Location = new Point(0, 1);
			this.tabPageQD.Name = "tabPageQD";
			this.tabPageQD.Size = new Size(841, 573);
			this.tabPageQD.TabIndex = 2;
			this.tabPageQD.TabItemImage = null;
			this.tabPageQD.Visible = false;
			this.pnlNoFile3.Anchor = AnchorStyles.None;
			this.pnlNoFile3.BackColor = Color.Transparent;
			this.pnlNoFile3.Controls.Add(this.lblNoFileTip4);
			this.pnlNoFile3.Controls.Add(this.dSkinPictureBox3);
			this.pnlNoFile3.Location = new Point(294, 176);
			this.pnlNoFile3.Name = "pnlNoFile3";
			this.pnlNoFile3.RightBottom = (Image)componentResourceManager.GetObject("pnlNoFile3.RightBottom");
			this.pnlNoFile3.Size = new Size(253, 220);
			this.pnlNoFile3.TabIndex = 8;
			this.lblNoFileTip4.AutoSize = false;
			this.lblNoFileTip4.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblNoFileTip4.ForeColor = Color.FromArgb(133, 133, 133);
			this.lblNoFileTip4.Location = new Point(71, 191);
			this.lblNoFileTip4.Margin = new Padding(0);
			this.lblNoFileTip4.Name = "lblNoFileTip4";
			this.lblNoFileTip4.Size = new Size(179, 23);
			this.lblNoFileTip4.TabIndex = 1;
			this.lblNoFileTip4.Text = "暂无清单表";
			this.lblNoFileTip4.TextAlign = ContentAlignment.MiddleCenter;
			this.dSkinPictureBox3.Image = Resources.noImportFile;
			this.dSkinPictureBox3.Images = new Image[]
			{
				Resources.noImportFile
			};
			this.dSkinPictureBox3.Location = new Point(0, 0);
			this.dSkinPictureBox3.Margin = new Padding(0);
			this.dSkinPictureBox3.Name = "dSkinPictureBox3";
			this.dSkinPictureBox3.Size = new Size(253, 185);
			this.dSkinPictureBox3.TabIndex = 0;
			this.dgvList.BackPageButton.AdaptImage = true;
			this.dgvList.BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.dgvList.BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			this.dgvList.BackPageButton.Cursor = Cursors.Hand;
			this.dgvList.BackPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.dgvList.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.dgvList.BackPageButton.Location = new Point(685, 4);
			this.dgvList.BackPageButton.Name = "BackPageButton";
			this.dgvList.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.dgvList.BackPageButton.Radius = 0;
			this.dgvList.BackPageButton.Size = new Size(50, 24);
			this.dgvList.BackPageButton.Text = "7";
			this.dgvList.BackPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.dgvList.BackPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.dgvList.Borders.AllColor = Color.FromArgb(230, 230, 230);
			this.dgvList.Borders.BottomColor = Color.FromArgb(230, 230, 230);
			this.dgvList.Borders.LeftColor = Color.FromArgb(230, 230, 230);
			this.dgvList.Borders.RightColor = Color.FromArgb(230, 230, 230);
			this.dgvList.Borders.TopColor = Color.FromArgb(230, 230, 230);
			this.dgvList.ColumnHeight = 42;
			this.dgvList.Dock = DockStyle.Fill;
			this.dgvList.DoubleItemsBackColor = Color.Transparent;
			this.dgvList.EnabledOrder = true;
			this.dgvList.EnablePage = false;
			this.dgvList.FirstPageButton.AdaptImage = true;
			this.dgvList.FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.dgvList.FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			this.dgvList.FirstPageButton.Cursor = Cursors.Hand;
			this.dgvList.FirstPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.dgvList.FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.dgvList.FirstPageButton.Location = new Point(637, 4);
			this.dgvList.FirstPageButton.Name = "FirstPageButton";
			this.dgvList.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.dgvList.FirstPageButton.Radius = 0;
			this.dgvList.FirstPageButton.Size = new Size(44, 24);
			this.dgvList.FirstPageButton.Text = "9";
			this.dgvList.FirstPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.dgvList.FirstPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.dgvList.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.dgvList.ForeColor = Color.FromArgb(102, 102, 102);
			this.dgvList.GoPageButton.AdaptImage = true;
			this.dgvList.GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.dgvList.GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);
			this.dgvList.GoPageButton.Cursor = Cursors.Hand;
			this.dgvList.GoPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.dgvList.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.dgvList.GoPageButton.Location = new Point(290, 4);
			this.dgvList.GoPageButton.Name = "GoPageButton";
			this.dgvList.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.dgvList.GoPageButton.Radius = 0;
			this.dgvList.GoPageButton.Size = new Size(44, 24);
			this.dgvList.GoPageButton.Text = "7";
			this.dgvList.GoPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.dgvList.GoPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.dgvList.GridLineColor = Color.FromArgb(230, 230, 230);
			this.dgvList.HeaderFont = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.dgvList.HeaderForeColor = Color.Gray;
			this.dgvList.HoverItemsBackColor = Color.Empty;
			this.dgvList.HScrollBar.AutoSize = false;
			this.dgvList.HScrollBar.BackColor = Color.Transparent;
			this.dgvList.HScrollBar.Fillet = true;
			this.dgvList.HScrollBar.Font = new Font("Microsoft YaHei UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.dgvList.HScrollBar.Location = new Point(0, 56);
			this.dgvList.HScrollBar.Name = "";
			this.dgvList.HScrollBar.Orientation = Orientation.Horizontal;
			this.dgvList.HScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
			this.dgvList.HScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
			this.dgvList.HScrollBar.ScrollBarPartitionWidth = new Padding(5);
			this.dgvList.HScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
			this.dgvList.HScrollBar.Size = new Size(841, 8);
			this.dgvList.HScrollBar.Visible = false;
			this.dgvList.LastPageButton.AdaptImage = true;
			this.dgvList.LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.dgvList.LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			this.dgvList.LastPageButton.Cursor = Cursors.Hand;
			this.dgvList.LastPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.dgvList.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.dgvList.LastPageButton.Location = new Point(793, 4);
			this.dgvList.LastPageButton.Name = "LastPageButton";
			this.dgvList.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.dgvList.LastPageButton.Radius = 0;
			this.dgvList.LastPageButton.Size = new Size(44, 24);
			this.dgvList.LastPageButton.Text = ":";
			this.dgvList.LastPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.dgvList.LastPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.dgvList.Location = new Point(0, 48);
			this.dgvList.Margin = new Padding(0);
			this.dgvList.Name = "dgvList";
			this.dgvList.NextPageButton.AdaptImage = true;
			this.dgvList.NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);
			this.dgvList.NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
			this.dgvList.NextPageButton.Cursor = Cursors.Hand;
			this.dgvList.NextPageButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.dgvList.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
			this.dgvList.NextPageButton.Location = new Point(739, 4);
			this.dgvList.NextPageButton.Name = "NextPageButton";
			this.dgvList.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
			this.dgvList.NextPageButton.Radius = 0;
			this.dgvList.NextPageButton.Size = new Size(50, 24);
			this.dgvList.NextPageButton.Text = "8";
			this.dgvList.NextPageButton.TextAlign = ContentAlignment.MiddleCenter;
			this.dgvList.NextPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.dgvList.RowHeight = 42;
			this.dgvList.SelectedItem = null;
			this.dgvList.SelectedItemsBackColor = Color.Empty;
			this.dgvList.Size = new Size(841, 525);
			this.dgvList.TabIndex = 3;
			this.dgvList.VScrollBar.AutoSize = false;
			this.dgvList.VScrollBar.BackColor = Color.Transparent;
			this.dgvList.VScrollBar.BitmapCache = true;
			this.dgvList.VScrollBar.Fillet = true;
			this.dgvList.VScrollBar.Font = new Font("Microsoft YaHei UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.dgvList.VScrollBar.LargeChange = 1000;
			this.dgvList.VScrollBar.Location = new Point(832, 1);
			this.dgvList.VScrollBar.Margin = new Padding(1);
			this.dgvList.VScrollBar.Maximum = 10000;
			this.dgvList.VScrollBar.Name = "";
			this.dgvList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
			this.dgvList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
			this.dgvList.VScrollBar.ScrollBarPartitionWidth = new Padding(5);
			this.dgvList.VScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
			this.dgvList.VScrollBar.ShowArrow = false;
			this.dgvList.VScrollBar.Size = new Size(8, 480);
			this.dgvList.VScrollBar.SmallChange = 500;
			this.dgvList.VScrollBar.Visible = false;
			this.panelTopQD.BackColor = Color.Transparent;
			this.panelTopQD.Borders.BottomColor = Color.FromArgb(224, 224, 224);
			this.panelTopQD.Controls.Add(this.tipQD);
			this.panelTopQD.Controls.Add(this.btnDelQD);
			this.panelTopQD.Controls.Add(this.btnAddQD);
			this.panelTopQD.Dock = DockStyle.Top;
			this.panelTopQD.Location = new Point(0, 0);
			this.panelTopQD.Margin = new Padding(0);
			this.panelTopQD.Name = "panelTopQD";
			this.panelTopQD.RightBottom = (Image)componentResourceManager.GetObject("panelTopQD.RightBottom");
			this.panelTopQD.Size = new Size(841, 48);
			this.panelTopQD.TabIndex = 2;
			this.tipQD.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.tipQD.AutoEllipsis = true;
			this.tipQD.AutoSize = false;
			this.tipQD.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tipQD.ForeColor = Color.FromArgb(252, 175, 49);
			this.tipQD.Location = new Point(176, 14);
			this.tipQD.Margin = new Padding(0);
			this.tipQD.Name = "tipQD";
			this.tipQD.Size = new Size(419, 21);
			this.tipQD.TabIndex = 1;
			this.tipQD.Text = "导出格式的Excel/XML格式的清单表";
			this.tipQD.TextAlign = ContentAlignment.MiddleLeft;
			this.tipQD.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnDelQD.ButtonBorderWidth = 1;
			this.btnDelQD.Cursor = Cursors.Hand;
			this.btnDelQD.DialogResult = DialogResult.None;
			this.btnDelQD.DuiBackgroundRender.BorderColor = Color.FromArgb(246, 86, 55);
			this.btnDelQD.DuiBackgroundRender.Radius = 4;
			this.btnDelQD.DuiBackgroundRender.RenderBorders = true;
			this.btnDelQD.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnDelQD.ForeColor = Color.FromArgb(246, 86, 55);
			this.btnDelQD.HoverColor = Color.FromArgb(255, 246, 244);
			this.btnDelQD.HoverImage = null;
			this.btnDelQD.Location = new Point(106, 8);
			this.btnDelQD.Margin = new Padding(0);
			this.btnDelQD.Name = "btnDelQD";
			this.btnDelQD.NormalImage = null;
			this.btnDelQD.PressColor = Color.FromArgb(255, 246, 244);
			this.btnDelQD.PressedImage = null;
			this.btnDelQD.Radius = 4;
			this.btnDelQD.ShowButtonBorder = true;
			this.btnDelQD.Size = new Size(60, 32);
			this.btnDelQD.TabIndex = 0;
			this.btnDelQD.Text = "删 除";
			this.btnDelQD.TextAlign = ContentAlignment.MiddleCenter;
			this.btnDelQD.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnDelQD.TextPadding = 0;
			this.btnDelQD.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnDelQD.Click += new EventHandler(this.btnDelQD_Click);
			this.btnAddQD.BaseColor = Color.FromArgb(46, 108, 249);
			this.btnAddQD.ButtonBorderWidth = 1;
			this.btnAddQD.Cursor = Cursors.Hand;
			this.btnAddQD.DialogResult = DialogResult.None;
			this.btnAddQD.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnAddQD.DuiBackgroundRender.Radius = 4;
			this.btnAddQD.DuiBackgroundRender.RenderBorders = true;
			this.btnAddQD.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnAddQD.ForeColor = Color.White;
			this.btnAddQD.HoverColor = Color.FromArgb(72, 128, 255);
			this.btnAddQD.HoverImage = null;
			this.btnAddQD.Location = new Point(10, 8);
			this.btnAddQD.Margin = new Padding(0);
			this.btnAddQD.Name = "btnAddQD";
			this.btnAddQD.NormalImage = null;
			this.btnAddQD.PressColor = Color.FromArgb(72, 128, 255);
			this.btnAddQD.PressedImage = null;
			this.btnAddQD.Radius = 4;
			this.btnAddQD.ShowButtonBorder = true;
			this.btnAddQD.Size = new Size(89, 32);
			this.btnAddQD.TabIndex = 0;
			this.btnAddQD.Text = "导入清单";
			this.btnAddQD.TextAlign = ContentAlignment.MiddleCenter;
			this.btnAddQD.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnAddQD.TextPadding = 0;
			this.btnAddQD.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnAddQD.Click += new EventHandler(this.btnAddQD_Click);
			this.lblSplit.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblSplit.BackColor = Color.FromArgb(224, 224, 224);
			this.lblSplit.Location = new Point(0, 39);
			this.lblSplit.Margin = new Padding(0);
			this.lblSplit.Name = "lblSplit";
			this.lblSplit.Size = new Size(838, 1);
			this.lblSplit.TabIndex = 4;
			this.tabBarImportMultiQD.Cursor = Cursors.Default;
			this.tabBarImportMultiQD.Dock = DockStyle.Top;
			this.tabBarImportMultiQD.EnabledLayoutContent = true;
			this.tabBarImportMultiQD.Items.AddRange(new DuiBaseControl[]
			{
				this.tabItemCover,
				this.tabItemInstrucion,
				this.tabItemQD
			});
			this.tabBarImportMultiQD.Location = new Point(0, 0);
			this.tabBarImportMultiQD.Name = "tabBarImportMultiQD";
			this.tabBarImportMultiQD.Orientation = Orientation.Horizontal;
			this.tabBarImportMultiQD.Size = new Size(841, 40);
			this.tabBarImportMultiQD.TabControl = this.tabControlImportMultiQD;
			this.tabBarImportMultiQD.TabIndex = 3;
			this.tabItemCover.BackColor = Color.Empty;
			this.tabItemCover.BaseColor = Color.WhiteSmoke;
			this.tabItemCover.ButtonBorderColor = Color.White;
			this.tabItemCover.Cursor = Cursors.Hand;
			this.tabItemCover.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tabItemCover.ForeColor = Color.FromArgb(51, 51, 51);
			this.tabItemCover.HoverColor = Color.White;
			this.tabItemCover.Location = new Point(6, 8);
			this.tabItemCover.Margin = new Padding(6, 8, 0, 0);
			this.tabItemCover.Name = "tabItemCover";
			this.tabItemCover.PressColor = Color.White;
			this.tabItemCover.Radius = 8;
			this.tabItemCover.RoundStyle = RoundStyle.Top;
			this.tabItemCover.ShowButtonBorder = true;
			this.tabItemCover.Size = new Size(160, 32);
			this.tabItemCover.TabPage = null;
			this.tabItemCover.Text = "封面";
			this.tabItemCover.TextAlign = ContentAlignment.MiddleCenter;
			this.tabItemCover.MouseEnter += new EventHandler<MouseEventArgs>(this.tabItem_MouseEnter);
			this.tabItemCover.MouseLeave += new EventHandler(this.tabItem_MouseLeave);
			this.tabItemInstrucion.BackColor = Color.Empty;
			this.tabItemInstrucion.BaseColor = Color.WhiteSmoke;
			this.tabItemInstrucion.ButtonBorderColor = Color.White;
			this.tabItemInstrucion.Cursor = Cursors.Hand;
			this.tabItemInstrucion.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tabItemInstrucion.ForeColor = Color.FromArgb(51, 51, 51);
			this.tabItemInstrucion.HoverColor = Color.White;
			this.tabItemInstrucion.Location = new Point(172, 8);
			this.tabItemInstrucion.Margin = new Padding(6, 8, 0, 0);
			this.tabItemInstrucion.Name = "tabItemInstrucion";
			this.tabItemInstrucion.PressColor = Color.White;
			this.tabItemInstrucion.Radius = 8;
			this.tabItemInstrucion.RoundStyle = RoundStyle.Top;
			this.tabItemInstrucion.ShowButtonBorder = true;
			this.tabItemInstrucion.Size = new Size(160, 32);
			this.tabItemInstrucion.TabPage = null;
			this.tabItemInstrucion.Text = "招标说明";
			this.tabItemInstrucion.TextAlign = ContentAlignment.MiddleCenter;
			this.tabItemInstrucion.MouseEnter += new EventHandler<MouseEventArgs>(this.tabItem_MouseEnter);
			this.tabItemInstrucion.MouseLeave += new EventHandler(this.tabItem_MouseLeave);
			this.tabItemQD.BackColor = Color.Empty;
			this.tabItemQD.BaseColor = Color.WhiteSmoke;
			this.tabItemQD.ButtonBorderColor = Color.White;
			this.tabItemQD.Cursor = Cursors.Hand;
			this.tabItemQD.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tabItemQD.ForeColor = Color.FromArgb(51, 51, 51);
			this.tabItemQD.HoverColor = Color.White;
			this.tabItemQD.Location = new Point(338, 8);
			this.tabItemQD.Margin = new Padding(6, 8, 0, 0);
			this.tabItemQD.Name = "tabItemQD";
			this.tabItemQD.PressColor = Color.White;
			this.tabItemQD.Radius = 8;
			this.tabItemQD.RoundStyle = RoundStyle.Top;
			this.tabItemQD.ShowButtonBorder = true;
			this.tabItemQD.Size = new Size(160, 32);
			this.tabItemQD.TabPage = null;
			this.tabItemQD.Text = "工程清单";
			this.tabItemQD.TextAlign = ContentAlignment.MiddleCenter;
			this.tabItemQD.MouseEnter += new EventHandler<MouseEventArgs>(this.tabItem_MouseEnter);
			this.tabItemQD.MouseLeave += new EventHandler(this.tabItem_MouseLeave);
			this.controlHostMain.BackColor = Color.White;
			this.controlHostMain.Controls.Add(this.dMainPan);
			this.controlHostMain.Dock = DockStyle.Fill;
			this.controlHostMain.Location = new Point(0, 0);
			this.controlHostMain.Name = "controlHostMain";
			this.controlHostMain.Size = new Size(1085, 614);
			this.controlHostMain.TabIndex = 1;
			this.controlHostMain.Text = "controlHost1";
			this.controlHostMain.TransparencyKey = Color.Empty;
			this.dMainPan.BackColor = Color.White;
			this.dMainPan.Controls.Add(this.dPanRight);
			this.dMainPan.Controls.Add(this.dpanLeft);
			this.dMainPan.Dock = DockStyle.Fill;
			this.dMainPan.Location = new Point(0, 0);
			this.dMainPan.Name = "dMainPan";
			this.dMainPan.RightBottom = (Image)componentResourceManager.GetObject("dMainPan.RightBottom");
			this.dMainPan.Size = new Size(1085, 614);
			this.dMainPan.TabIndex = 2;
			this.dMainPan.Text = "dSkinPanel1";
			this.dpanLeft.BackColor = Color.Transparent;
			this.dpanLeft.Borders.RightColor = Color.FromArgb(224, 224, 224);
			this.dpanLeft.Controls.Add(this.dpanLeftButtom);
			this.dpanLeft.Controls.Add(this.dpanLeftTop);
			this.dpanLeft.Dock = DockStyle.Left;
			this.dpanLeft.Location = new Point(0, 0);
			this.dpanLeft.Name = "dpanLeft";
			this.dpanLeft.RightBottom = (Image)componentResourceManager.GetObject("dpanLeft.RightBottom");
			this.dpanLeft.Size = new Size(244, 614);
			this.dpanLeft.TabIndex = 0;
			this.dpanLeft.Text = "dSkinPanel1";
			this.dpanLeftButtom.BackColor = Color.Transparent;
			this.dpanLeftButtom.Borders.RightColor = Color.FromArgb(224, 224, 224);
			this.dpanLeftButtom.Borders.TopColor = Color.FromArgb(224, 224, 224);
			this.dpanLeftButtom.Controls.Add(this.epTvLeft);
			this.dpanLeftButtom.Dock = DockStyle.Fill;
			this.dpanLeftButtom.Location = new Point(0, 58);
			this.dpanLeftButtom.Name = "dpanLeftButtom";
			this.dpanLeftButtom.RightBottom = (Image)componentResourceManager.GetObject("dpanLeftButtom.RightBottom");
			this.dpanLeftButtom.Size = new Size(244, 556);
			this.dpanLeftButtom.TabIndex = 3;
			this.dpanLeftButtom.Text = "dSkinPanel1";
			this.epTvLeft.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.epTvLeft.BackColor = Color.White;
			this.epTvLeft.BorderStyle = BorderStyle.None;
			this.epTvLeft.DrawMode = TreeViewDrawMode.OwnerDrawAll;
			this.epTvLeft.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.epTvLeft.FullRowSelect = true;
			this.epTvLeft.HideSelection = false;
			this.epTvLeft.HideTreeViewScrollBar = true;
			this.epTvLeft.HotTracking = true;
			this.epTvLeft.ImageIndex = 0;
			this.epTvLeft.ItemHeight = 29;
			this.epTvLeft.Location = new Point(0, 1);
			this.epTvLeft.Name = "epTvLeft";
			this.epTvLeft.SelectedImageIndex = 0;
			this.epTvLeft.ShowLines = false;
			this.epTvLeft.ShowNodeToolTips = true;
			this.epTvLeft.SignTree = false;
			this.epTvLeft.Size = new Size(243, 555);
			this.epTvLeft.TabIndex = 1;
			this.dpanLeftTop.BackColor = Color.Transparent;
			this.dpanLeftTop.Borders.RightColor = Color.FromArgb(224, 224, 224);
			this.dpanLeftTop.Controls.Add(this.btnImportMultiZBQD);
			this.dpanLeftTop.Dock = DockStyle.Top;
			this.dpanLeftTop.Location = new Point(0, 0);
			this.dpanLeftTop.Name = "dpanLeftTop";
			this.dpanLeftTop.RightBottom = (Image)componentResourceManager.GetObject("dpanLeftTop.RightBottom");
			this.dpanLeftTop.Size = new Size(244, 58);
			this.dpanLeftTop.TabIndex = 2;
			this.dpanLeftTop.Text = "dSkinPanel1";
			this.btnImportMultiZBQD.AutoSize = false;
			this.btnImportMultiZBQD.BaseColor = Color.FromArgb(46, 108, 249);
			this.btnImportMultiZBQD.ButtonBorderWidth = 1;
			this.btnImportMultiZBQD.Cursor = Cursors.Hand;
			this.btnImportMultiZBQD.DialogResult = DialogResult.None;
			this.btnImportMultiZBQD.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnImportMultiZBQD.DuiBackgroundRender.Radius = 4;
			this.btnImportMultiZBQD.DuiBackgroundRender.RenderBorders = true;
			this.btnImportMultiZBQD.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnImportMultiZBQD.ForeColor = Color.White;
			this.btnImportMultiZBQD.HoverColor = Color.FromArgb(72, 128, 255);
			this.btnImportMultiZBQD.HoverImage = null;
			this.btnImportMultiZBQD.Location = new Point(34, 13);
			this.btnImportMultiZBQD.Margin = new Padding(0);
			this.btnImportMultiZBQD.Name = "btnImportMultiZBQD";
			this.btnImportMultiZBQD.NormalImage = null;
			this.btnImportMultiZBQD.PressColor = Color.FromArgb(72, 128, 255);
			this.btnImportMultiZBQD.PressedImage = null;
			this.btnImportMultiZBQD.Radius = 4;
			this.btnImportMultiZBQD.ShowButtonBorder = true;
			this.btnImportMultiZBQD.Size = new Size(164, 32);
			this.btnImportMultiZBQD.TabIndex = 1;
			this.btnImportMultiZBQD.Text = "请选择多清单导入文件";
			this.btnImportMultiZBQD.TextAlign = ContentAlignment.MiddleCenter;
			this.btnImportMultiZBQD.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnImportMultiZBQD.TextPadding = 0;
			this.btnImportMultiZBQD.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnImportMultiZBQD.Click += new EventHandler(this.btnImportMultiZBQD_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.Controls.Add(this.controlHostMain);
			base.Name = "ucMultiQD";
			base.Size = new Size(1085, 614);
			base.Load += new EventHandler(this.ucMultiQD_Load);
			this.dPanRight.ResumeLayout(false);
			this.dPanRight.PerformLayout();
			this.tabControlImportMultiQD.ResumeLayout(false);
			this.tabPageCover.ResumeLayout(false);
			this.pnlNoFile1.ResumeLayout(false);
			this.panelTopCover.ResumeLayout(false);
			this.panelTopCover.PerformLayout();
			this.tabPageInstrucion.ResumeLayout(false);
			this.pnlNoFile2.ResumeLayout(false);
			this.panelTopInstrucion.ResumeLayout(false);
			this.panelTopInstrucion.PerformLayout();
			this.tabPageQD.ResumeLayout(false);
			this.pnlNoFile3.ResumeLayout(false);
			((ISupportInitialize)this.dgvList).EndInit();
			this.panelTopQD.ResumeLayout(false);
			this.panelTopQD.PerformLayout();
			this.controlHostMain.ResumeLayout(false);
			this.dMainPan.ResumeLayout(false);
			this.dpanLeft.ResumeLayout(false);
			this.dpanLeftButtom.ResumeLayout(false);
			this.dpanLeftTop.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
