/*
 * Sets up a form for choosing a scoring method and its inputs. ShowLoad builds the file filters
 * and tip texts, gives a DataTable the same columns as ScoreInfo, and loads the platform catalogue
 * into listPlatformPBBF, adding one button per platform. When a method document is imported,
 * AddZBFile unpacks it into a new temporary folder and reads formula names and parameters from its
 * clauses XML. It then looks those names up in the catalogue to fill SelPBBFform and the two
 * detail fields. The second file slot stays blocked until strTempPathAll is non-empty, so a method
 * document has to be imported first.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.EntityPro.PlatformPBBFEntity;
using TorveRex.Pro.Commond.Helper;
using TorveRex.Pro.Commond.Min;
using TorveRex.Pro.Component;
using TorveRex.Pro.Component.Platform;
using TorveRex.Pro.Properties;
using TorveRex.Pro.UI;
using TorveRex.UI.Toc;
using LorroLin.Component;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Pro.ProForm.JZTB
{
	public partial class MNCalScoreNew : BaseForm
	{
		/// <summary>
		/// Set in the constructor to the name of FunctionCode.MNCalScore.
		/// </summary>
		protected string FuncCode;

		/// <summary>
		/// Backing field for SelPBBFform; AddZBFile sets it when a catalogue method matches the
		/// imported document.
		/// </summary>
		private PBBF us;

		/// <summary>
		/// Filter pattern list built in ShowLoad; used both as the open dialog filter and, with its
		/// dots removed, as the tip text under the first slot.
		/// </summary>
		public string AllowExtension_ZBFile;

		/// <summary>
		/// The xlsx filter, then the econBDFileFilter pattern, then "*.json", joined by semicolons.
		/// </summary>
		public string AllowExtension_QDFile;

		/// <summary>
		/// Temporary folder for the current import; null or empty means no method document is
		/// loaded. ResetZBFileControls sets it back to "".
		/// </summary>
		public string strTempPathAll;

		private ZBFileInfo zbFileinfo;

		/// <summary>
		/// Per-area catalogue path, built in ShowLoad from the startup folder and TBContext.Area.
		/// </summary>
		private string strPBZBJsonPath;

		/// <summary>
		/// Height in pixels of each platform button, set to 42 in the constructor.
		/// </summary>
		private int ButtonHeight;

		public List<PBBF> listPBBF;

		/// <summary>
		/// Catalogue loaded by LoadPlatFormInfo. AddZBFile searches it on three levels: platform,
		/// method collection, then method detail.
		/// </summary>
		public List<PlatformPBBF> listPlatformPBBF;

		public bool IsHandSel;

		private string PlatFormName;

		/// <summary>
		/// AddZBFile assigns the same matched detail here and to SelPBBFDetail_KF.
		/// </summary>
		private PBBFDetail SelPBBFDetail_JZZ;

		private PBBFDetail SelPBBFDetail_KF;

		private List<DSkinTextBox> basicTextBoxes;

		private List<DSkinTextBox> koufenTextBoxes;

		/// <summary>
		/// Its columns mirror the public properties of ScoreInfo, by name and type, and are added
		/// in ShowLoad.
		/// </summary>
		private DataTable dtScoreList;

		public List<ScoreInfo> ScoreList;

		private string[] basicParam;

		private string[] koufenParam;

		protected List<PBBFDetail> JZZMethodList;

		/// <summary>
		/// Raw parameter strings copied from the chosen XML row in AddZBFile; the constructor
		/// initialises all three to "".
		/// </summary>
		private string selKFGSParam;

		private string selJZZGSParam;

		private string selMaxScore;

		/// <summary>
		/// Software name resolved from the document's area name; stays "" when the document has
		/// none.
		/// </summary>
		private string Area;

		private decimal basePrice;

		private decimal maxScore;

		/// <summary>
		/// Accepts up to three digits with an optional dot and up to two decimals, e.g. "100",
		/// "99.5" and "12.34" but not "1000" or "1.234". Both parts are optional, so an empty
		/// string also matches.
		/// </summary>
		private Regex regex;

		private IContainer components;

		private DSkinTabPage tabControlHandSelected;

		private DSkinTabPage tabControlFromFile;

		protected DSkinTabControl tabControlSelectTypeMain;

		protected DSkinTabBar tabBarGetPBBFSelect;

		private DSkinTabItem tabItemFromFile;

		protected DSkinTabItem dSkinTabItem1;

		private DSkinTabItem tabItemHandSelect;

		private DSkinPanel FromFileMainPanel;

		private DSkinPanel pnlFromFilemain;

		private DSkinPanel pnlImportUjm;

		private ContentLabel lblFileName2;

		protected DSkinPanel pnlImportTip2;

		protected System.Windows.Forms.Label tipExtension2;

		protected ContentLabel btnAdd2;

		private DSkinPictureBox picDel2;

		private DSkinPanel pnlAdd2;

		private ContentLabel lblTop2;

		private DSkinPanel pnlImportJM;

		private ContentLabel lblFileName1;

		protected DSkinPanel pnlImportTip1;

		protected System.Windows.Forms.Label tipExtension1;

		protected ContentLabel btnAdd1;

		private DSkinPictureBox picDel1;

		private DSkinPanel pnlAdd1;

		private ContentLabel lblTop1;

		private BlueButton btnNextFromFile;

		private DSkinPanel HandSelectMainPanel;

		private DSkinPanel pnlRightHandSel;

		private DSkinPanel pnlLeftHandSel;

		private ControlHost controlHost1;

		private CtrNoResult ctrNoResult1;

		public DSkinFlowLayoutPanel flowPBBF;

		private DSkinFlowLayoutPanel flowPlatForm1;

		private DSkinPanel dSkinPanel2;

		public SearchControl searchPlatform;

		private DSkinLabel dSkinLabel3;

		private DSkinPanel pnlHandSelMain;

		private DSkinPanel pnlBottomHandSel;

		private BlueButton btnNextHandSel;

		private DSkinPanel pnlMNCalScore;

		private DSkinPanel pnlMNResult;

		private DSkinPanel pnlMNLeft;

		private DSkinPanel pnlBkg;

		private DSkinPanel pnlLeftTopInfo;

		private DSkinPictureBox pic1;

		private DSkinPictureBox pic2;

		private DSkinLabel lblPBBFOrKZJ;

		private DSkinLabel lblPlatOrZBFile;

		private DSkinPanel pnlTipTitle1;

		private WhiteBlueButton btnResetPBBF;

		private DSkinLabel lblTitle1;

		private DSkinPanel pnlRuleDetail;

		private DSkinLabel dSkinLabel19;

		private DSkinPanel pnlDetailList;

		private DSkinPanel pnlTipTitle4;

		private BlueButton btnCal;

		private DSkinLabel lblTitle4;

		private DSkinLabel dSkinLabel5;

		private DSkinPanel pnlTipTitle3;

		private WhiteBlueButton btnSelKFGS;

		private DSkinLabel lblTitle3;

		private DSkinLabel dSkinLabel4;

		private DSkinPanel pnlTipTitle2;

		private WhiteBlueButton btnSelJZZGS;

		private DSkinLabel lblTitle2;

		private DSkinLabel dSkinLabel1;

		private NormalGridList gridFileList;

		private WhiteBlueButton btnAddPrice;

		private DSkinLabel lblTitle5;

		private DSkinLabel dSkinLabel2;

		private NumberTextBox txtMaxScore;

		private DSkinFlowLayoutPanel pnlJZZGSDetail;

		private DSkinFlowLayoutPanel pnlKFGSDetail;

		private DSkinPanel dSkinPanel3;

		private DSkinLabel dSkinLabel6;

		private DSkinPanel pnlFromFileBottom;

		public PBBF SelPBBFform
		{
			get
			{
				return this.us;
			}
			set
			{
				this.us = value;
			}
		}

		public MNCalScoreNew()
		{
			this.FuncCode = FunctionCode.MNCalScore.ToString();
			this.ButtonHeight = 42;
			this.basicTextBoxes = new List<DSkinTextBox>();
			this.koufenTextBoxes = new List<DSkinTextBox>();
			this.selKFGSParam = "";
			this.selJZZGSParam = "";
			this.selMaxScore = "";
			this.Area = "";
			// Builds 100 with scale 0, so the default maximum score is the whole number 100.
			this.maxScore = new decimal(100, 0, 0, false, 0);
			this.regex = new Regex("^[0-9]{0,3}(\\.[0-9]{0,2})?$");
			// The fields above are set before the designer code runs.
			this.InitializeComponent();
		}

		private void MNCalScoreNew_Load(object sender, EventArgs e)
		{
		}

		public override void ShowLoad()
		{
			// Word documents only; the resulting pattern list feeds both the dialog filter and
			// tipExtension1.
			this.AllowExtension_ZBFile = this.TBContext.BasicDB.GetAllFileFilter(new string[2]
			{
				"doc",
				"docx"
			}, true, "");
			string econBDFileFilter = this.TBContext.BasicDB.EconBDFileFilter;
			// A bare extension gets "*." put in front, so an econBDFileFilter of "abc" adds
			// "*.abc" before the final "*.json".
			this.AllowExtension_QDFile = this.TBContext.BasicDB.GetAllFileFilter(new string[1]
			{
				"xlsx"
			}, true, "") + ";" + (econBDFileFilter.StartsWith("*.") ? econBDFileFilter : ("*." + econBDFileFilter)) + ";*.json";
			// Removes the dots and trailing semicolons, then joins entries with ", ". A filter of
			// "*.doc;*.docx;" would read "*doc, *docx".
			this.tipExtension1.Text = "支持文件类型：" + this.AllowExtension_ZBFile.Replace(".", "").TrimEnd(new char[1]
			{
				';'
			}).Replace(";", ", ") + "。";
			this.tipExtension2.Text = "支持文件类型：" + this.AllowExtension_QDFile.Replace(".", "").TrimEnd(new char[1]
			{
				';'
			}).Replace(";", ", ") + "。";
			((ToolTip)this.dSkinToolTip).SetToolTip((Control)(object)this.tipExtension1, ComFunction.CutToolTip(this.tipExtension1.Text));
			((ToolTip)this.dSkinToolTip).SetToolTip((Control)(object)this.tipExtension2, ComFunction.CutToolTip(this.tipExtension2.Text));
			// The add buttons take the width of their tip panels, centre their text, and both move
			// to x = 0 at btnAdd1's vertical position.
			this.btnAdd1.Width = this.pnlImportTip1.Width;
			this.btnAdd2.Width = this.pnlImportTip2.Width;
			ContentLabel zbAddButton = this.btnAdd1;
			ContentLabel qdAddButton = this.btnAdd2;
			ContentAlignment textAlign = ContentAlignment.MiddleCenter;
			((DSkinLabel)qdAddButton).TextAlign = textAlign;
			((DSkinLabel)zbAddButton).TextAlign = textAlign;
			ContentLabel zbAddButtonMoved = this.btnAdd1;
			ContentLabel qdAddButtonMoved = this.btnAdd2;
			Point location = new Point(0, this.btnAdd1.Location.Y);
			((Control)qdAddButtonMoved).Location = location;
			((Control)zbAddButtonMoved).Location = location;
			this.ScoreList = new List<ScoreInfo>();
			this.dtScoreList = new DataTable();
			// Reflection keeps the table in step with ScoreInfo without listing columns by hand.
			PropertyInfo[] properties = typeof(ScoreInfo).GetProperties();
			foreach (PropertyInfo property in properties)
			{
				this.dtScoreList.Columns.Add(property.Name, property.PropertyType);
			}
			this.strPBZBJsonPath = Application.StartupPath + "\\PBZBScript\\" + this.TBContext.Area + "\\PBZB.json";
			// The catalogue must be loaded here, because AddZBFile only matches methods when
			// listPlatformPBBF is not null.
			this.LoadPlatFormInfo();
			this.IfShowPBBFSelect(true);
		}

		private void PnlAdd1_MouseClick(object sender, MouseEventArgs e)
		{
			// Only a left click opens the dialog; cancelling it changes nothing.
			if (e.Button == MouseButtons.Left)
			{
				OpenFileDialogEx dialog = new OpenFileDialogEx();
				dialog.Multiselect = false;
				dialog.Title = "--请选择--";
				dialog.Filter = "--请选择--|" + this.AllowExtension_ZBFile;
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				this.AddZBFile(dialog.FileName);
			}
		}

		/// <summary>
		/// Virtual so derived forms can replace the import. Any failure while parsing ends in
		/// ResetZBFileControls, which leaves strTempPathAll empty and the second slot blocked.
		/// </summary>
		protected virtual void AddZBFile(string FilePath)
		{
			// The earlier method selection is reset before anything else, ahead of the UI changes
			// and the parse.
			resetPBBFSel();
			this.pnlImportTip1.Visible = false;
			this.lblFileName1.Visible = (this.picDel1.Visible = true);
			((Control)this.pnlAdd1).BackgroundImage = Resources.@file;
			this.lblFileName1.Tag = FilePath;
			string text = Path.GetFileName(FilePath);
			((ToolTip)this.dSkinToolTip).SetToolTip((Control)(object)this.lblFileName1, ComFunction.CutToolTip(text));
			// Names over 100 characters are cut to their first 99 plus "...", so a 120-character
			// name shows as 102 characters. The tooltip still holds the full name.
			if (text.Length > 100)
			{
				this.lblFileName1.Text = text.Substring(0, 99) + "...";
			}
			else
			{
				this.lblFileName1.Text = text;
			}
			// Any previous import folder is removed, and each import gets a fresh GUID-named
			// folder.
			if (Directory.Exists(this.strTempPathAll))
			{
				ComFunction.DeleteFolder(this.strTempPathAll);
			}
			this.strTempPathAll = this.TBContext.GetApplicationStartupPath() + "\\Data\\5ZBTemp\\" + Guid.NewGuid().ToString();
			Directory.CreateDirectory(this.strTempPathAll);
			this.zbFileinfo = ZBFileInfo.CreateInstance("", this.strTempPathAll);
			try
			{
				// The clauses XML read below comes from zbFileinfo.TmpPath after these two calls.
				this.zbFileinfo.InitFormFile(FilePath);
				this.zbFileinfo.SeparateZBFile();
				if (!string.IsNullOrEmpty(this.zbFileinfo.AreaName))
				{
					DataView dvAreaSouse = BasicDB.GetdvAreaSouse();
					this.Area = BasicDB.GetSoftWareName(this.zbFileinfo.AreaName, dvAreaSouse);
				}
				string text2 = "";
				string text3 = "";
				string tmpPath = this.zbFileinfo.TmpPath;
				string text4 = tmpPath + "\\tmpClausesContent.xml";
				XmlDocument clausesDocument = new XmlDocument();
				clausesDocument.Load(text4);
				XmlNodeList xmlNodeList = clausesDocument.SelectNodes("//root/row/Content");
				// No Content rows means the document has nothing to score from, so the slot is
				// cleared.
				if (xmlNodeList == null || xmlNodeList.Count <= 0)
				{
					MsgBox.ShowInformation("文件中找不到“经济技术评审”章节，请选择其他文件");
					this.ResetZBFileControls();
				}
				else
				{
					this.JZZMethodList = new List<PBBFDetail>();
					foreach (XmlNode item in xmlNodeList)
					{
						// Only rows whose ishy and isright attributes are both "1" are used. A row
						// without either attribute throws, and the catch below handles it.
						if (item.Attributes["ishy"].Value == "1" && item.Attributes["isright"].Value == "1")
						{
							text2 = ComFunction.GetElementValue(item, "JZZGSName");
							text3 = ComFunction.GetElementValue(item, "KFGSName");
							this.selKFGSParam = ComFunction.GetElementValue(item, "KFGSParam");
							this.selJZZGSParam = ComFunction.GetElementValue(item, "JZZGSParam");
							this.selMaxScore = ComFunction.GetElementValue(item, "MaxScore");
							// Every qualifying row overwrites the parameters. The loop stops at
							// the first row that has either formula name, so those values are the
							// ones kept.
							if (!string.IsNullOrEmpty(text2) || !string.IsNullOrEmpty(text3))
							{
								break;
							}
						}
					}
					if (string.IsNullOrEmpty(text2) && string.IsNullOrEmpty(text3))
					{
						MsgBox.ShowInformation("选择的文件无法识别到技术标信息，请修改文件或者新增章节");
						this.ResetZBFileControls();
					}
					else
					{
						// Either name matching is enough. The break only leaves the innermost
						// loop, so the outer loops keep going and the last match in catalogue
						// order wins.
						if (this.listPlatformPBBF != null)
						{
							foreach (PlatformPBBF item2 in this.listPlatformPBBF)
							{
								foreach (PBBF pBBFCollection in item2.PBBFCollection)
								{
									foreach (PBBFDetail pBBFMethodCollection in pBBFCollection.PBBFMethodCollection)
									{
										if (pBBFMethodCollection.JZZGSName == text2 || pBBFMethodCollection.KFGSName == text3)
										{
											this.SelPBBFform = pBBFCollection;
											this.SelPBBFDetail_JZZ = pBBFMethodCollection;
											this.SelPBBFDetail_KF = pBBFMethodCollection;
											break;
										}
									}
								}
							}
						}
						// No match, or a match without a PBBFName, counts as unrecognised, and the
						// slot is cleared.
						if (this.SelPBBFform == null || string.IsNullOrEmpty(this.SelPBBFform.PBBFName))
						{
							MsgBox.ShowInformation("选择的文件无法识别到技术标信息，请修改文件或者新增章节");
							this.ResetZBFileControls();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Every exception during parsing is logged, reported and followed by a reset, so a
				// half-parsed document never stays selected.
				Golobal.Log.Error("评标结果解析异常 " + ex);
				MsgBox.ShowError("智标文件解析出错...");
				this.ResetZBFileControls();
			}
		}

		private void pnlAdd2_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Blocks the second file until a method document is loaded and not deleted.
				if (string.IsNullOrEmpty(this.strTempPathAll))
				{
					MsgBox.ShowInformation("请先选择一个评标办法文档！");
					return;
				}
				OpenFileDialogEx dialog = new OpenFileDialogEx();
				dialog.Multiselect = false;
				dialog.Title = "--请选择--";
				dialog.Filter = "--请选择--|" + this.AllowExtension_QDFile;
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				this.AddQDFile(dialog.FileName);
			}
		}

		/// <summary>
		/// Only updates the display and keeps the full path in lblFileName2.Tag; the file is not
		/// read here. Long names are cut the same way as in AddZBFile.
		/// </summary>
		private void AddQDFile(string FilePath)
		{
			this.pnlImportTip2.Visible = false;
			this.lblFileName2.Visible = (this.picDel2.Visible = true);
			((Control)this.pnlAdd2).BackgroundImage = Resources.@file;
			this.lblFileName2.Tag = FilePath;
			string text = Path.GetFileName(FilePath);
			((ToolTip)this.dSkinToolTip).SetToolTip((Control)(object)this.lblFileName2, ComFunction.CutToolTip(text));
			if (text.Length > 100)
			{
				this.lblFileName2.Text = text.Substring(0, 99) + "...";
			}
			else
			{
				this.lblFileName2.Text = text;
			}
		}

		private void PicDel1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.ResetZBFileControls();
			}
		}

		private void PicDel2_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.ResetKZJFileControls();
			}
		}

		/// <summary>
		/// Clearing strTempPathAll here also blocks the second slot until another method document
		/// is imported.
		/// </summary>
		private void ResetZBFileControls()
		{
			this.picDel1.Visible = (this.lblFileName1.Visible = false);
			this.pnlImportTip1.Visible = true;
			((Control)this.pnlAdd1).BackgroundImage = Resources.addFile3;
			this.lblFileName1.Text = (this.strTempPathAll = "");
			this.lblFileName1.Tag = "";
		}

		/// <summary>
		/// Only clears the second slot; the imported method document and its temporary folder stay
		/// as they are.
		/// </summary>
		private void ResetKZJFileControls()
		{
			this.picDel2.Visible = (this.lblFileName2.Visible = false);
			this.pnlImportTip2.Visible = true;
			((Control)this.pnlAdd2).BackgroundImage = Resources.addFile3;
			this.lblFileName2.Text = "";
			this.lblFileName2.Tag = "";
		}

		private void tabItem_MouseEnter(object sender, MouseEventArgs e)
		{
			DSkinTabItem tabItem = (DSkinTabItem)sender;
			// Hover styling applies only to unselected tabs. Tabs whose PressColor is the given
			// blue keep white text.
			if (!((DuiBaseControl)tabItem).IsSelected)
			{
				((DuiBaseControl)tabItem).ForeColor=(Color.FromArgb(46, 108, 249));
				((DuiBaseControl)tabItem).Borders.BottomColor = Color.White;
				((DuiButton)tabItem).ButtonBorderColor = Color.FromArgb(224, 224, 224);
				if (((DuiButton)tabItem).PressColor == Color.FromArgb(13, 94, 250))
				{
					((DuiBaseControl)tabItem).ForeColor=(Color.White);
				}
			}
		}

		private void tabItem_MouseLeave(object sender, EventArgs e)
		{
			DSkinTabItem tabItem = (DSkinTabItem)sender;
			if (!((DuiBaseControl)tabItem).IsSelected)
			{
				((DuiBaseControl)tabItem).ForeColor=(Color.FromArgb(51, 51, 51));
				((DuiBaseControl)tabItem).Borders.BottomColor = Color.FromArgb(224, 224, 224);
				((DuiButton)tabItem).ButtonBorderColor = Color.White;
				if (((DuiButton)tabItem).PressColor == Color.FromArgb(13, 94, 250))
				{
					((DuiBaseControl)tabItem).ForeColor=(Color.White);
				}
			}
		}

		/// <summary>
		/// Styles the scrollbars of both flow panels; any exception is swallowed, so styling
		/// problems never stop the form.
		/// </summary>
		private void SetControlsStyle()
		{
			try
			{
				this.flowPlatForm1.VScrollBar.Fillet = true;
				((DuiBaseControl)this.flowPlatForm1.VScrollBar).Width = 8;
				this.flowPlatForm1.VScrollBar.ShowArrow = false;
				((DuiBaseControl)this.flowPlatForm1.VScrollBar).BackColor = Color.Transparent;
				this.flowPlatForm1.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
				this.flowPlatForm1.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
				this.flowPlatForm1.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);
				this.flowPBBF.VScrollBar.Fillet = true;
				((DuiBaseControl)this.flowPBBF.VScrollBar).Width = 8;
				this.flowPBBF.VScrollBar.ShowArrow = false;
				((DuiBaseControl)this.flowPBBF.VScrollBar).BackColor = Color.Transparent;
				this.flowPBBF.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
				this.flowPBBF.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
				this.flowPBBF.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);
			}
			catch
			{
			}
		}

		private void LoadPlatFormInfo()
		{
			string text = "";
			// A per-area JSON file on disk takes precedence over the embedded UTF-8 resource.
			if (File.Exists(this.strPBZBJsonPath))
			{
				text = File.ReadAllText(this.strPBZBJsonPath);
			}
			else
			{
				byte[] res = Resources.PlatformPBBF;
				text = Encoding.UTF8.GetString(res);
			}
			new PlatformPBBF();
			// Buttons are 35 pixels narrower than the panel, leaving room for the 8-pixel
			// scrollbar.
			Size size = new Size(((Control)this.flowPlatForm1).Width - 35, this.ButtonHeight);
			this.listPlatformPBBF = JSONHelper.DeserializeObject<List<PlatformPBBF>>(text);
			foreach (PlatformPBBF platform in this.listPlatformPBBF)
			{
				string platFormName = platform.PlatFormName;
				string platFormNo = platform.PlatFormNo;
				// Name and Tag both carry the platform number, so SButton_Click can tell which
				// platform was clicked.
				SelectButtonControl button = new SelectButtonControl();
				((Control)button).Name = "Plat_" + platFormNo;
				((Control)(object)button).Text = platFormName;
				((Control)(object)button).Size = size;
				((Control)(object)button).Click += new EventHandler(SButton_Click);
				((Control)(object)button).Tag = platFormNo;
				((Control)this.flowPlatForm1).Controls.Add((Control)(object)button);
			}
			// Called after every platform button has been added to flowPlatForm1.
			this.setDefault();
		}
	}
}
