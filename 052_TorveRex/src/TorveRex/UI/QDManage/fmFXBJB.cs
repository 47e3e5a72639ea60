/*
 * Shows, edits, saves and exports to PDF one entry of a table-driven XML document, chosen by
 * matching the FxbjInfo row whose fxMingCheng equals FileCatalog. Init loads the per-node saved
 * XML, or falls back to PbzbPath, then builds the view from the entry's "type": "0"/"2" give one
 * grid, "1"/"3" give that grid above a tab control with one sub-grid per fxbjInfoRow_Id, and "9"
 * gives an HTML page in a WebBrowser. Save, run from OnPrepareClose, rebuilds the XML from the
 * bound DataTables and writes it to the same path Init reads first. ConvertToPDF either draws
 * iTextSharp tables from the grids or sends cleaned HTML to an external converter. The code relies
 * on these links: tab Tags and main-grid row Tags hold the same fxbjInfoRow_Id strings, and each
 * tab's Controls[0] is its grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TorveRex.UI.QDManage
{
	[TBUI("33")]
	public class fmFXBJB : BaseForm
	{

		/// <summary>
		/// Holds the whole loaded XML. DataSet.ReadXml turns each nested element level into its own
		/// table and links a child to its parent through a "&lt;Parent&gt;_Id" column, which is why
		/// every query below joins on columns such as FxbjInfo_Id and fxbjInfoRows_Id.
		/// </summary>
		protected DataSet ds = new DataSet();

		/// <summary>
		/// The entry's "type" attribute as read by GetValueByTable. The code branches only on "0",
		/// "1", "2", "3" and "9". If no FxbjInfo row matches FileCatalog, this is "".
		/// </summary>
		public string dataType;

		/// <summary>
		/// Iszjl, Jsfs and Jsl are read once in Init and written back unchanged as attributes by
		/// Save.
		/// </summary>
		public string Iszjl;

		public string Jsfs;

		public string Jsl;

		/// <summary>
		/// Main grid. For types "1"/"3" each row's Tag holds its fxbjInfoRow_Id, so a clicked row
		/// can be matched to the tab carrying the same Tag.
		/// </summary>
		protected NormalDataGridView dgvFxbj = new NormalDataGridView();

		/// <summary>
		/// One page per distinct fxbjInfoRow_Id. Each page's Tag is that id as a string, and its
		/// only control (Controls[0]) is the sub-grid that Save and ConvertToPDF read back.
		/// </summary>
		protected DSkinTabControl tabControl = new DSkinTabControl();

		/// <summary>
		/// Used only for types "1"/"3": Panel1 holds dgvFxbj and Panel2 holds the tab control, or
		/// an empty sub-grid when there are no sub-rows.
		/// </summary>
		protected SplitContainer splitContainerFXBJ = new SplitContainer();

		/// <summary>
		/// Maps field to header for the main grid. The order of its keys sets the column order of
		/// the bound table, and ConvertToPDF looks up header text here by column name. Adding a
		/// duplicate field throws.
		/// </summary>
		protected Dictionary<string, string> dicFxbjCols = new Dictionary<string, string>();

		/// <summary>
		/// Maps field to header for the sub-grids. It follows the same rules as dicFxbjCols and is
		/// filled only for types "1"/"3".
		/// </summary>
		protected Dictionary<string, string> dicZhBCols = new Dictionary<string, string>();

		private IContainer components = null;

		public fmFXBJB()
		{
			InitializeComponent();
		}

		public override void ShowLoad()
		{
			Init();
		}

		/// <summary>
		/// Save runs before the base close logic, so grid edits are written each time the form
		/// prepares to close. If Save throws, the base call is not reached.
		/// </summary>
		public override bool OnPrepareClose()
		{
			Save();
			return base.OnPrepareClose();
		}

		/// <summary>
		/// Builds the controls for the current entry from ds. ShowLoad must call it before Save,
		/// ConvertToPDF or the grid handlers are used, because those read dataType, the
		/// dictionaries and the tab pages it sets up.
		/// </summary>
		public virtual void Init()
		{
			// This is the same path Save writes to, so once the node has been saved, its own copy
			// is loaded in place of the shared PbzbPath file.
			string path = base.TBContext.TemplateSavaPath + base.FileCatalog + "\\" + base.OpenNodeName + ".xml";
			if (File.Exists(path))
			{
				ds.ReadXml(path);
			}
			else
			{
				ds.ReadXml(base.TBContext.ProjectFileInfo.PbzbPath);
			}
			// Each lookup scans FxbjInfo for the first row whose fxMingCheng equals FileCatalog
			// and returns "" when none matches.
			dataType = GetValueByTable(ds.Tables["FxbjInfo"], "fxMingCheng", base.FileCatalog, "type");
			Iszjl = GetValueByTable(ds.Tables["FxbjInfo"], "fxMingCheng", base.FileCatalog, "iszjl");
			Jsfs = GetValueByTable(ds.Tables["FxbjInfo"], "fxMingCheng", base.FileCatalog, "jsfs");
			Jsl = GetValueByTable(ds.Tables["FxbjInfo"], "fxMingCheng", base.FileCatalog, "jsl");
			// Stays an empty table when no rows are found, so the main grid still binds and shows
			// only its column headers.
			DataTable dataTable = new DataTable();
			IEnumerable<DataRow> source = null;
			if (!dataType.Equals("9"))
			{
				// Walks FxbjInfo to fxbjInfoCols to fxbjInfoCol through their relation ids. It
				// yields one column definition per fxbjInfoCol element under the matching entry.
				foreach (var item in from FxbjInfo in ds.Tables["FxbjInfo"].AsEnumerable()
					from fxbjInfoCols in ds.Tables["fxbjInfoCols"].AsEnumerable()
					from fxbjInfoCol in ds.Tables["fxbjInfoCol"].AsEnumerable()
					where FxbjInfo.Field<string>("fxMingCheng") == base.FileCatalog
					where FxbjInfo.Field<int>("FxbjInfo_Id") == fxbjInfoCols.Field<int>("FxbjInfo_Id")
					where fxbjInfoCols.Field<int>("fxbjInfoCols_Id") == fxbjInfoCol.Field<int>("fxbjInfoCols_Id")
					select new
					{
						header = fxbjInfoCol.Field<string>("header"),
						field = fxbjInfoCol.Field<string>("field"),
						align = fxbjInfoCol.Field<string>("align"),
						width = fxbjInfoCol.Field<string>("width"),
						readOnly = fxbjInfoCol.Field<string>("readOnly"),
						type = fxbjInfoCol.Field<string>("type")
					})
				{
					// The width text must parse as an Int32, and readOnly counts as true only for
					// "true" in any letter case.
					InitCol(dgvFxbj, item.header, item.field, item.align, Convert.ToInt32(item.width), (item.readOnly.ToLower() == "true") ? true : false, item.type);
					dicFxbjCols.Add(item.field, item.header);
				}
				// ReadXml creates a table only for elements that appear in the file, so an entry
				// with no rows element leaves these tables absent. In that case source stays null.
				if (ds.Tables["FxbjInfo"] != null && ds.Tables["fxbjInfoRows"] != null && ds.Tables["fxbjInfoRow"] != null)
				{
					source = from FxbjInfo in ds.Tables["FxbjInfo"].AsEnumerable()
						from fxbjInfoRows in ds.Tables["fxbjInfoRows"].AsEnumerable()
						from fxbjInfoRow in ds.Tables["fxbjInfoRow"].AsEnumerable()
						where FxbjInfo.Field<string>("fxMingCheng") == base.FileCatalog
						where FxbjInfo.Field<int>("FxbjInfo_Id") == fxbjInfoRows.Field<int>("FxbjInfo_Id")
						where fxbjInfoRows.Field<int>("fxbjInfoRows_Id") == fxbjInfoRow.Field<int>("fxbjInfoRows_Id")
						select fxbjInfoRow;
					if (source.Any())
					{
						// ToTable(true, keys) keeps only the declared fields, in dictionary order,
						// and drops rows that are identical across those fields. For example, two
						// rows with the same values in every declared column become one.
						dataTable = source.CopyToDataTable().DefaultView.ToTable(true, dicFxbjCols.Keys.ToArray());
					}
				}
				else
				{
					// Logs an info entry naming the catalog when the row tables are absent; the
					// grid stays empty.
					Golobal.Log.Info(base.FileCatalog + "取费表表头（fxbjInfoRow | fxbjInfoCol）为空");
				}
			}
			if (dataType.Equals("1") || dataType.Equals("3"))
			{
				// This query is deferred, so each of the later foreach loops runs it again against
				// ds.
				var enumerable = from FxbjInfo in ds.Tables["FxbjInfo"].AsEnumerable()
					from zhiBiaoCols in ds.Tables["zhiBiaoCols"].AsEnumerable()
					from zhiBiaoCol in ds.Tables["zhiBiaoCol"].AsEnumerable()
					where FxbjInfo.Field<string>("fxMingCheng") == base.FileCatalog
					where FxbjInfo.Field<int>("FxbjInfo_Id") == zhiBiaoCols.Field<int>("FxbjInfo_Id")
					where zhiBiaoCols.Field<int>("zhiBiaoCols_Id") == zhiBiaoCol.Field<int>("zhiBiaoCols_Id")
					select new
					{
						header = zhiBiaoCol.Field<string>("header"),
						field = zhiBiaoCol.Field<string>("field"),
						align = zhiBiaoCol.Field<string>("align"),
						width = zhiBiaoCol.Field<string>("width"),
						readOnly = zhiBiaoCol.Field<string>("readOnly"),
						type = zhiBiaoCol.Field<string>("type")
					};
				foreach (var item2 in enumerable)
				{
					dicZhBCols.Add(item2.field, item2.header);
				}
				DataTable dataTable2 = new DataTable();
				if (ds.Tables["FxbjInfo"] != null && ds.Tables["fxbjInfoRow"] != null && ds.Tables["fxbjInfoRows"] != null && ds.Tables["zhiBiaoRow"] != null)
				{
					// Sub-rows are nested inside each fxbjInfoRow, so they are linked to their
					// parent row by fxbjInfoRow_Id, one level deeper than the main rows.
					IEnumerable<DataRow> enumerable2 = from FxbjInfo in ds.Tables["FxbjInfo"].AsEnumerable()
						from fxbjInfoRow in ds.Tables["fxbjInfoRow"].AsEnumerable()
						from fxbjInfoRows in ds.Tables["fxbjInfoRows"].AsEnumerable()
						from zhiBiaoRow in ds.Tables["zhiBiaoRow"].AsEnumerable()
						where FxbjInfo.Field<string>("fxMingCheng") == base.FileCatalog
						where FxbjInfo.Field<int>("FxbjInfo_Id") == fxbjInfoRows.Field<int>("FxbjInfo_Id")
						where fxbjInfoRows.Field<int>("fxbjInfoRows_Id") == fxbjInfoRow.Field<int>("fxbjInfoRows_Id")
						where fxbjInfoRow.Field<int>("fxbjInfoRow_Id") == zhiBiaoRow.Field<int>("fxbjInfoRow_Id")
						select zhiBiaoRow;
					if (enumerable2.Count() != 0)
					{
						// No column list is given here, so fxbjInfoRow_Id stays in the table; the
						// RowFilter below needs it to split rows by parent.
						dataTable2 = enumerable2.CopyToDataTable().DefaultView
							.ToTable();
					}
				}
				else
				{
					Golobal.Log.Info(base.FileCatalog + "取费表表头（zhiBiaoRow | zhiBiaoCol | zhiBiaoInfo）为空");
				}
				if (dataTable2.Rows.Count > 0)
				{
					List<string> list = new List<string>();
					// Collects the distinct parent ids in the order they first appear. For
					// example, ids 4,4,7,9,9 give ["4","7","9"], which become three tabs numbered
					// 1 to 3.
					for (int i = 0; i < dataTable2.Rows.Count; i++)
					{
						if (!list.Contains(dataTable2.Rows[i]["fxbjInfoRow_Id"].ToString()))
						{
							list.Add(dataTable2.Rows[i]["fxbjInfoRow_Id"].ToString());
						}
					}
					for (int j = 0; j < list.Count; j++)
					{
						// Each tab gets its own grid with the same column set built from the
						// deferred query.
						TabPage tabPage = new DSkinTabPage();
						DataGridView dataGridView = new NormalDataGridView
						{
							AllowUserToAddRows = false
						};
						foreach (var item3 in enumerable)
						{
							InitCol(dataGridView, item3.header, item3.field, item3.align, Convert.ToInt32(item3.width), (item3.readOnly.ToLower() == "true") ? true : false, item3.type);
						}
						tabPage.Text = "表" + (j + 1);
						// The Tag is compared as a string with dgvFxbj row Tags in CellClick and
						// ConvertToPDF, and with the row ids from ds in Save.
						tabPage.Tag = list[j];
						DataView defaultView = dataTable2.DefaultView;
						// The id is numeric, so it is written into the filter expression without
						// quotes, for example "fxbjInfoRow_Id=7".
						defaultView.RowFilter = "fxbjInfoRow_Id=" + list[j] + "";
						// Keeps only the declared sub-fields, with duplicates removed, so
						// fxbjInfoRow_Id is dropped unless it is itself a declared field.
						dataGridView.DataSource = defaultView.ToTable(true, dicZhBCols.Keys.ToArray());
						dataGridView.Dock = DockStyle.Fill;
						dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
						tabPage.Padding = new Padding(0, 10, 0, 10);
						tabPage.Controls.Add(dataGridView);
						tabControl.Controls.Add(tabPage);
					}
					tabControl.Dock = DockStyle.Fill;
					tabControl.ItemSize = new Size(120, 40);
					tabControl.NormalBackColors = new System.Drawing.Color[1]
					{
						System.Drawing.Color.WhiteSmoke
					};
					tabControl.PageImagePosition = ePageImagePosition.Left;
					tabControl.SelectedBackColors = new System.Drawing.Color[1]
					{
						System.Drawing.Color.White
					};
					tabControl.ItemBackgroundImage = null;
					tabControl.Font = new System.Drawing.Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
					splitContainerFXBJ.Panel2.Controls.Add(tabControl);
					splitContainerFXBJ.Orientation = Orientation.Horizontal;
					splitContainerFXBJ.Dock = DockStyle.Fill;
				}
				else
				{
					// With no sub-rows there are no tabs. This grid only shows the headers, and
					// Save and ConvertToPDF find no tab to read.
					DataGridView dataGridView2 = new NormalDataGridView
					{
						AllowUserToAddRows = false
					};
					foreach (var item4 in enumerable)
					{
						InitCol(dataGridView2, item4.header, item4.field, item4.align, Convert.ToInt32(item4.width), (item4.readOnly.ToLower() == "true") ? true : false, item4.type);
					}
					dataGridView2.Dock = DockStyle.Fill;
					splitContainerFXBJ.Panel2.Controls.Add(dataGridView2);
				}
			}
			if (!dataType.Equals("9"))
			{
				dgvFxbj.DataSource = dataTable;
				dgvFxbj.Dock = DockStyle.Fill;
				dgvFxbj.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				// For types "0"/"2" the tab control has no pages, so the handler's loop body never
				// runs.
				dgvFxbj.CellClick += dgvFxbj_CellClick;
				if (dataType.Equals("0") || dataType.Equals("2"))
				{
					mainPanel.Controls.Add(dgvFxbj);
				}
				if (dataType.Equals("1") || dataType.Equals("3"))
				{
					splitContainerFXBJ.Panel1.Controls.Add(dgvFxbj);
					splitContainerFXBJ.Orientation = Orientation.Horizontal;
					splitContainerFXBJ.Height = 5;
					splitContainerFXBJ.Dock = DockStyle.Fill;
					mainPanel.Controls.Add(splitContainerFXBJ);
				}
			}
			// Row k of the bound table is paired with the k-th element of source, and its
			// fxbjInfoRow_Id becomes the Tag of grid row k. Each ToArray call re-runs the query.
			if (source != null && (dataType.Equals("1") || dataType.Equals("3")))
			{
				for (int k = 0; k < dataTable.Rows.Count; k++)
				{
					dgvFxbj.Rows[k].Tag = source.ToArray()[k]["fxbjInfoRow_Id"].ToString();
				}
			}
			if (dataType.Equals("9"))
			{
				WebBrowser webBrowser = new WebBrowser();
				// The HTML view prefers a copy already in the temp folder. Otherwise it copies the
				// file kept in the project store, and only if that is missing too does it generate
				// the page from fxbjInfoItem rows.
				string text = base.TBContext.TemplateTmpPath + base.FileCatalog + ".html";
				if (!File.Exists(text))
				{
					string file = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "HTML", true, 0, true);
					if (File.Exists(file))
					{
						base.TBContext.FileOpi.Copy(file, text, true);
					}
					else
					{
						DataTable dataTable3 = (from FxbjInfo in ds.Tables["FxbjInfo"].AsEnumerable()
							from fxbjInfoItem in ds.Tables["fxbjInfoItem"].AsEnumerable()
							where FxbjInfo.Field<string>("fxMingCheng") == base.FileCatalog
							where FxbjInfo.Field<int>("FxbjInfo_Id") == fxbjInfoItem.Field<int>("FxbjInfo_Id")
							select fxbjInfoItem).CopyToDataTable().DefaultView
							.ToTable();
						// The relation column is removed so only the item's own fields reach the
						// generated page.
						dataTable3.Columns.Remove("FxbjInfo_Id");
						// CreateNew fails if the file exists; this branch is reached only after
						// the existence check above found no file.
						FileStream fileStream = new FileStream(base.TBContext.TemplateTmpPath + base.FileCatalog + ".html", FileMode.CreateNew, FileAccess.Write);
						byte[] bytes = Encoding.UTF8.GetBytes(ExportDatatableToHtml(dataTable3));
						fileStream.Write(bytes, 0, bytes.Length);
						fileStream.Close();
						// Stores the generated page in the project store, so a later open finds it
						// through GetFile and does not regenerate it.
						base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, base.TBContext.TemplateTmpPath + base.FileCatalog + ".html", "HTML", "", true);
					}
				}
				webBrowser.Navigate(text);
				webBrowser.Dock = DockStyle.Fill;
				mainPanel.Controls.Add(webBrowser);
			}
			// Subscribed after the grid is filled, so only later changes to its cells reach the
			// handler.
			dgvFxbj.CellValueChanged += dgvFxbj_CellValueChanged;
		}

		/// <summary>
		/// Deletes the stored PDF for this node and catalog so it no longer reflects stale data.
		/// Only dgvFxbj is wired to this handler; the tab sub-grids are not.
		/// </summary>
		public virtual void dgvFxbj_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			base.TBContext.ProjectFileInfo.DeletePDF(base.OpenNodeName, base.FileCatalog);
		}

		/// <summary>
		/// Linear scan that compares each row's key cell as text and returns the result cell of the
		/// first match, or "" when nothing matches. For example, key "fxMingCheng" with value "A"
		/// returns that row's "type" text.
		/// </summary>
		public string GetValueByTable(DataTable dt, string colNameKey, string colNameValue, string colNameResult)
		{
			string text = "";
			foreach (DataRow row in dt.Rows)
			{
				if (row[colNameKey].ToString() == colNameValue)
				{
					text = row[colNameResult].ToString();
					break;
				}
			}
			return text;
		}

		/// <summary>
		/// DataPropertyName binds the column to the DataTable column named field, and Name uses the
		/// same text. An unknown align value falls back to left.
		/// </summary>
		public virtual void InitCol(DataGridView dgvFxbj, string header, string field, string align, int width, bool readOnly, string type)
		{
			DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn.HeaderText = header;
			dataGridViewTextBoxColumn.DataPropertyName = field;
			dataGridViewTextBoxColumn.Name = field;
			switch (align)
			{
			case "center":
				dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				break;
			case "left":
				dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
				break;
			case "right":
				dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				break;
			default:
				dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
				break;
			}
			dataGridViewTextBoxColumn.Width = width;
			dataGridViewTextBoxColumn.ReadOnly = readOnly;
			// The type text is kept on the column's Tag; nothing in this form reads it back.
			dataGridViewTextBoxColumn.Tag = type;
			// Sorting is turned off, so display order stays equal to DataTable row order.
			// ConvertToPDF relies on this when it pairs dataTable.Rows[i] with
			// dgvFxbj.Rows[i].Tag.
			dataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			dgvFxbj.Columns.Add(dataGridViewTextBoxColumn);
		}

		protected void dgvFxbj_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks arrive with RowIndex -1 and are ignored.
			if (e.RowIndex <= -1)
			{
				return;
			}
			object tag = dgvFxbj.Rows[e.RowIndex].Tag;
			// Selects the page whose Tag equals the clicked row's Tag; if no page matches, the
			// selection does not change.
			foreach (DSkinTabPage tabPage in tabControl.TabPages)
			{
				if (tabPage.Tag.ToString() == tag.ToString())
				{
					tabControl.SelectedTab = tabPage;
				}
			}
		}

		/// <summary>
		/// Rebuilds the entry as a new XDocument from the column definitions in ds and the grids'
		/// bound tables, then overwrites the per-node file that Init reads first. The document
		/// declares gb2312.
		/// </summary>
		public virtual void Save()
		{
			string path = base.TBContext.TemplateSavaPath + base.FileCatalog + "\\" + base.OpenNodeName + ".xml";
			DataTable dtFxbjCol = null;
			DataTable dtFxbjRow = null;
			XDocument xDocument = new XDocument();
			if (!dataType.Equals("9"))
			{
				IEnumerable<DataRow> select = from FxbjInfo in ds.Tables["FxbjInfo"].AsEnumerable()
					from fxbjInfoCols in ds.Tables["fxbjInfoCols"].AsEnumerable()
					from fxbjInfoCol in ds.Tables["fxbjInfoCol"].AsEnumerable()
					where FxbjInfo.Field<string>("fxMingCheng") == base.FileCatalog
					where FxbjInfo.Field<int>("FxbjInfo_Id") == fxbjInfoCols.Field<int>("FxbjInfo_Id")
					where fxbjInfoCols.Field<int>("fxbjInfoCols_Id") == fxbjInfoCol.Field<int>("fxbjInfoCols_Id")
					select fxbjInfoCol;
				// Column definitions come from ds, not from the grid, so they are written back as
				// they were loaded. CopyToDataTable throws InvalidOperationException when the
				// query yields no rows.
				dtFxbjCol = select.CopyToDataTable().DefaultView
					.ToTable(true, "header", "field", "align", "width", "readOnly", "type");
				// This is the table the grid is bound to, so cell edits made in the grid are
				// included.
				dtFxbjRow = (dgvFxbj.DataSource as DataTable);
			}
			if (dataType.Equals("0") || dataType.Equals("2"))
			{
				// Each DataRow becomes one element, with one attribute per column named after that
				// column. This is the shape Init reads back through ReadXml.
				xDocument = new XDocument(new XDeclaration("1.0", "gb2312", "yes"), new XElement("FxbjInfo", new XAttribute("fxMingCheng", base.FileCatalog), new XAttribute("iszjl", Iszjl), new XAttribute("jsfs", Jsfs), new XAttribute("jsl", Jsl), new XAttribute("type", dataType), new XElement("fxbjInfoCols", from row in dtFxbjCol.AsEnumerable()
							select new XElement("fxbjInfoCol", from DataColumn col in dtFxbjCol.Columns
								select new XAttribute(col.ColumnName, row[col]))), new XElement("fxbjInfoRows", from row in dtFxbjRow.AsEnumerable()
							select new XElement("fxbjInfoRow", from DataColumn col in dtFxbjRow.Columns
								select new XAttribute(col.ColumnName, row[col])))));
			}
			if (dataType.Equals("1") || dataType.Equals("3"))
			{
				IEnumerable<DataRow> select2 = from FxbjInfo in ds.Tables["FxbjInfo"].AsEnumerable()
					from zhiBiaoCols in ds.Tables["zhiBiaoCols"].AsEnumerable()
					from zhiBiaoCol in ds.Tables["zhiBiaoCol"].AsEnumerable()
					where FxbjInfo.Field<string>("fxMingCheng") == base.FileCatalog
					where FxbjInfo.Field<int>("FxbjInfo_Id") == zhiBiaoCols.Field<int>("FxbjInfo_Id")
					where zhiBiaoCols.Field<int>("zhiBiaoCols_Id") == zhiBiaoCol.Field<int>("zhiBiaoCols_Id")
					select zhiBiaoCol;
				DataTable dtZhBCol = select2.CopyToDataTable().DefaultView
					.ToTable(true, "header", "field", "align", "width", "readOnly", "type");
				// Same layout as types "0"/"2", plus a zhiBiaoCols block. Sub-rows are added into
				// each fxbjInfoRow element afterwards.
				xDocument = new XDocument(new XDeclaration("1.0", "gb2312", "yes"), new XElement("FxbjInfo", new XAttribute("fxMingCheng", base.FileCatalog), new XAttribute("iszjl", Iszjl), new XAttribute("jsfs", Jsfs), new XAttribute("jsl", Jsl), new XAttribute("type", dataType), new XElement("fxbjInfoCols", from row in dtFxbjCol.AsEnumerable()
							select new XElement("fxbjInfoCol", from DataColumn col in dtFxbjCol.Columns
								select new XAttribute(col.ColumnName, row[col]))), new XElement("zhiBiaoCols", from row in dtZhBCol.AsEnumerable()
							select new XElement("zhiBiaoCol", from DataColumn col in dtZhBCol.Columns
								select new XAttribute(col.ColumnName, row[col]))), new XElement("fxbjInfoRows", from row in dtFxbjRow.AsEnumerable()
							select new XElement("fxbjInfoRow", from DataColumn col in dtFxbjRow.Columns
								select new XAttribute(col.ColumnName, row[col])))));
				if (ds.Tables["FxbjInfo"] != null && ds.Tables["fxbjInfoRows"] != null && ds.Tables["fxbjInfoRow"] != null)
				{
					// Reads the parent ids in the order they were loaded into ds. These are paired
					// by position with the fxbjInfoRow elements just created from the grid's
					// table.
					var rowIds = from FxbjInfo in ds.Tables["FxbjInfo"].AsEnumerable()
						from fxbjInfoRows in ds.Tables["fxbjInfoRows"].AsEnumerable()
						from fxbjInfoRow in ds.Tables["fxbjInfoRow"].AsEnumerable()
						where FxbjInfo.Field<string>("fxMingCheng") == base.FileCatalog
						where FxbjInfo.Field<int>("FxbjInfo_Id") == fxbjInfoRows.Field<int>("FxbjInfo_Id")
						where fxbjInfoRows.Field<int>("fxbjInfoRows_Id") == fxbjInfoRow.Field<int>("fxbjInfoRows_Id")
						select new
						{
							fxbjInfoRow_Id = fxbjInfoRow.Field<int>("fxbjInfoRow_Id")
						};
					IEnumerable<XElement> rowElements = from xml in xDocument.Descendants("fxbjInfoRow")
						select xml;
					// Position i links the i-th loaded id to the i-th new row element, up to the
					// shorter of the two lists. For example, ids [4,7] with two elements put the
					// rows of tab "4" under the first element and those of tab "7" under the
					// second.
					for (int i = 0; i < rowIds.ToList().Count && i < rowElements.Count(); i++)
					{
						foreach (TabPage tabPage in tabControl.TabPages)
						{
							if (rowIds.ToList()[i].fxbjInfoRow_Id.ToString() == tabPage.Tag.ToString())
							{
								// Relies on Init having added exactly one grid to each tab page.
								DataGridView dataGridView = tabPage.Controls[0] as DataGridView;
								DataTable dtZhB = dataGridView.DataSource as DataTable;
								rowElements.ToList()[i].Add(from row in dtZhB.AsEnumerable()
									select new XElement("zhiBiaoRow", from DataColumn col in dtZhB.Columns
										select new XAttribute(col.ColumnName, row[col])));
							}
						}
					}
				}
			}
			if (dataType.Equals("9"))
			{
				IEnumerable<DataRow> select3 = from FxbjInfo in ds.Tables["FxbjInfo"].AsEnumerable()
					from fxbjInfoItem in ds.Tables["fxbjInfoItem"].AsEnumerable()
					where FxbjInfo.Field<string>("fxMingCheng") == base.FileCatalog
					where FxbjInfo.Field<int>("FxbjInfo_Id") == fxbjInfoItem.Field<int>("FxbjInfo_Id")
					select fxbjInfoItem;
				// Keeps only the fxMingCheng and html columns of the entry's items, with duplicate
				// pairs removed.
				DataTable dtFxbjInfoItem = select3.CopyToDataTable().DefaultView
					.ToTable(true, "fxMingCheng", "html");
				xDocument = new XDocument(new XDeclaration("1.0", "gb2312", "yes"), new XElement("FxbjInfo", new XAttribute("fxMingCheng", base.FileCatalog), new XAttribute("iszjl", Iszjl), new XAttribute("jsfs", Jsfs), new XAttribute("jsl", Jsl), new XAttribute("type", dataType), from row in dtFxbjInfoItem.AsEnumerable()
						select new XElement("fxbjInfoItem", from DataColumn col in dtFxbjInfoItem.Columns
							select new XAttribute(col.ColumnName, row[col]))));
			}
			xDocument.Save(path);
		}

		/// <summary>
		/// Types "0"–"3" are drawn directly with iTextSharp on a landscape A4 page. Type "9" loads
		/// the HTML page, cleans it and hands it to an external converter. Both paths store the
		/// result with SavePDF and report progress through FireDoProcess.
		/// </summary>
		public override void ConvertToPDF()
		{
			if (dataType.Equals("0") || dataType.Equals("1") || dataType.Equals("3") || dataType.Equals("2"))
			{
				base.TBContext.FireDoProcess("", 10m, "", -1, false);
				string text = base.TBContext.TemplateTmpPath + base.FileCatalog + ".pdf";
				// Fonts are taken from the Windows folder named by WINDIR. If that folder does not
				// exist, the fixed C:\Windows\Fonts path is used.
				string path = Environment.GetEnvironmentVariable("WINDIR") + "\\Fonts";
				if (!Directory.Exists(path))
				{
					path = "C:\\Windows\\Fonts";
				}
				base.TBContext.FireDoProcess("", 30m, "", -1, false);
				FileStream fileStream = null;
				try
				{
					// Identity-H lets the font encode any Unicode glyph, and embedded: false
					// leaves the font data out of the PDF.
					BaseFont font = BaseFont.CreateFont(path + "\\simfang.ttf", "Identity-H", embedded: false);
					Document document = new Document(PageSize.A4.Rotate());
					if (File.Exists(text))
					{
						File.Delete(text);
					}
					fileStream = new FileStream(text, FileMode.Create);
					PdfWriter.GetInstance(document, fileStream);
					document.Open();
					iTextSharp.text.Font font2 = new iTextSharp.text.Font(font, 15f);
					// In iTextSharp, alignment 1 centres the paragraph; the cells below use
					// vertical alignment 5, which is middle.
					Paragraph paragraph = new Paragraph(base.OpenNodeName, font2)
					{
						Alignment = 1
					};
					paragraph.Leading = 25f;
					document.Add(paragraph);
					PdfPTable pdfPTable = null;
					PdfPCell cell = null;
					iTextSharp.text.Font font3 = new iTextSharp.text.Font(font, 12f);
					DataTable dataTable = dgvFxbj.DataSource as DataTable;
					if (dataType.Equals("0") || dataType.Equals("2"))
					{
						List<float> list = new List<float>();
						foreach (DataColumn column in dataTable.Columns)
						{
							// Column widths are relative and scale to the locked 750-point total.
							// For example, headers of 2 and 4 characters give 50 and 100, so 250
							// and 500 points. Caption defaults to the column name, which is the
							// field key.
							list.Add(dicFxbjCols[column.Caption].Length * 25);
						}
						float[] setWidths = list.ToArray();
						pdfPTable = SetPdfPTable(dataTable, pdfPTable, 750f, bLockedWidth: true, setWidths, 30f);
						foreach (DataColumn column2 in dataTable.Columns)
						{
							cell = new PdfPCell();
							Paragraph paragraph2 = new Paragraph(dicFxbjCols[column2.Caption], font3);
							cell.UseAscender = true;
							cell.VerticalAlignment = 5;
							paragraph2.Alignment = 1;
							cell.AddElement(paragraph2);
							pdfPTable.AddCell(cell);
						}
					}
					base.TBContext.FireDoProcess("", 50m, "", -1, false);
					for (int i = 0; i < dataTable.Rows.Count; i++)
					{
						if (dataType.Equals("0") || dataType.Equals("2"))
						{
							for (int j = 0; j < dataTable.Columns.Count; j++)
							{
								// A PdfPTable wraps to a new row after each column count of cells,
								// so adding cells in row-major order rebuilds the grid.
								pdfPTable.AddCell(new Phrase(dataTable.Rows[i][j].ToString(), font3));
							}
						}
						// For types "1"/"3", each main row becomes its own small table with a
						// header, placed 30 points below the previous content, and is followed by
						// its sub-table.
						if (dataType.Equals("1") || dataType.Equals("3"))
						{
							List<float> list2 = new List<float>();
							foreach (DataColumn column3 in dataTable.Columns)
							{
								list2.Add(dicFxbjCols[column3.Caption].Length * 25);
							}
							float[] setWidths2 = list2.ToArray();
							pdfPTable = SetPdfPTable(dataTable, pdfPTable, 750f, bLockedWidth: true, setWidths2, 30f);
							foreach (DataColumn column4 in dataTable.Columns)
							{
								cell = new PdfPCell();
								Paragraph paragraph3 = new Paragraph(dicFxbjCols[column4.Caption], font3);
								cell.UseAscender = true;
								cell.VerticalAlignment = 5;
								paragraph3.Alignment = 1;
								cell.AddElement(paragraph3);
								pdfPTable.AddCell(cell);
							}
							for (int k = 0; k < dataTable.Columns.Count; k++)
							{
								pdfPTable.AddCell(new Phrase(dataTable.Rows[i][k].ToString(), font3));
							}
							document.Add(pdfPTable);
						}
						base.TBContext.FireDoProcess("", 70m, "", -1, false);
						if (dataType.Equals("1") || dataType.Equals("3"))
						{
							// Rows[i].Tag is set only for types "1"/"3" in Init; it holds the
							// parent id used to find the matching tab.
							string tag = dgvFxbj.Rows[i].Tag.ToString();
							foreach (TabPage tabPage in tabControl.TabPages)
							{
								if (tabPage.Tag.ToString() == tag)
								{
									DataGridView dataGridView = tabPage.Controls[0] as DataGridView;
									DataTable dataTable2 = dataGridView.DataSource as DataTable;
									List<float> list3 = new List<float>();
									foreach (DataColumn column5 in dataTable2.Columns)
									{
										list3.Add(dicZhBCols[column5.Caption].Length * 25);
									}
									float[] setWidths3 = list3.ToArray();
									// Spacing before is 0, so the sub-table sits directly under
									// its parent row's table.
									pdfPTable = SetPdfPTable(dataTable2, pdfPTable, 750f, bLockedWidth: true, setWidths3, 0f);
									foreach (DataColumn column6 in dataTable2.Columns)
									{
										cell = new PdfPCell();
										Paragraph paragraph4 = new Paragraph(dicZhBCols[column6.Caption], font3);
										cell.UseAscender = true;
										cell.VerticalAlignment = 5;
										paragraph4.Alignment = 1;
										cell.AddElement(paragraph4);
										pdfPTable.AddCell(cell);
									}
									for (int l = 0; l < dataTable2.Rows.Count; l++)
									{
										for (int m = 0; m < dataTable2.Columns.Count; m++)
										{
											pdfPTable.AddCell(new Phrase(dataTable2.Rows[l][m].ToString(), font3));
										}
									}
									document.Add(pdfPTable);
								}
							}
						}
					}
					// Types "0"/"2" build one table over all rows and add it once, after the loop.
					if (dataType.Equals("0") || dataType.Equals("2"))
					{
						document.Add(pdfPTable);
					}
					document.Close();
					Application.DoEvents();
					// The stream is closed only after document.Close, so the writer has finished
					// before SavePDF copies the file.
					fileStream.Close();
					base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, text);
					base.TBContext.FireDoProcess("", 100m, "", -1, false);
				}
				catch (DocumentException ex)
				{
					throw ex;
				}
				finally
				{
					Application.DoEvents();
					if (fileStream != null)
					{
						fileStream.Close();
					}
				}
			}
			if (dataType.Equals("9"))
			{
				try
				{
					WebBrowser webBrowser = new WebBrowser();
					string text2 = base.TBContext.TemplateTmpPath + base.FileCatalog + ".html";
					webBrowser.Url = new Uri(text2);
					string text3 = "";
					base.TBContext.FireDoProcess("", 10m, "", -1, false);
					// Navigation is asynchronous, so this loop pumps Windows messages every 100 ms
					// until the page body exists.
					while (webBrowser.Document.Body == null || webBrowser.Document.Body.InnerHtml == null)
					{
						Application.DoEvents();
						Thread.Sleep(100);
					}
					webBrowser.Document.Encoding = "gb2312";
					string input = getBuilder("@media print{.job-page {page-break-inside: auto;width:100mm;}.page {page-break-inside: avoid;width:150mm; box-shadow:0 0 0.5cm rgba(0, 0, 0, 0.5);}}", webBrowser).ToString();
					// Without RegexOptions.Singleline, "." does not match a newline, so only
					// script blocks that sit on one line are removed.
					input = new Regex("(<script){1}.*?(/script>){1}", RegexOptions.IgnoreCase).Replace(input, "");
					input = new Regex("(<img){1}.*?(/>){1}", RegexOptions.IgnoreCase).Replace(input, "");
					// Self-closing img tags were removed just above, so this loop sees only img
					// tags that end in a plain ">".
					foreach (Match item in new Regex("(<img){1}.*?(>){1}", RegexOptions.IgnoreCase).Matches(input))
					{
						string value = item.Value;
						Match match = new Regex("(src=){1}\\S*(\\s|\\/>|\")+", RegexOptions.IgnoreCase).Match(value);
						if (match == null || string.IsNullOrEmpty(match.Value) || value.Contains("data:image"))
						{
							match = new Regex("src=\"data:image/.+\" ", RegexOptions.IgnoreCase).Match(value);
						}
						string text4 = "";
						if (match != null && !string.IsNullOrEmpty(match.Value))
						{
							text4 = match.Value.Substring("src=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
						}
						if (value.Contains("data:image"))
						{
							text4 = text4.TrimEnd('"');
						}
						match = new Regex("(width=){1}\\S+(\\s|\\/>|>){1}", RegexOptions.IgnoreCase).Match(value);
						if (match == null || string.IsNullOrEmpty(match.Value))
						{
							match = new Regex("(width:){1}\\S+(\\s|\\/>|>){1}", RegexOptions.IgnoreCase).Match(value);
						}
						string text5 = "";
						if (match != null && !string.IsNullOrEmpty(match.Value))
						{
							// "width=" and "width:" are both six characters, so one Substring
							// covers either match. For example, "width=200>" yields "200" after
							// the trims.
							text5 = match.Value.Substring("width=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
						}
						text5 = text5.ToLower();
						match = new Regex("(height=){1}\\S+(\\s|\\/>|>){1}", RegexOptions.IgnoreCase).Match(value);
						if (match == null || string.IsNullOrEmpty(match.Value))
						{
							match = new Regex("(height:){1}\\S+(\\s|\\/>|>){1}", RegexOptions.IgnoreCase).Match(value);
						}
						string text6 = "";
						if (match != null && !string.IsNullOrEmpty(match.Value))
						{
							text6 = match.Value.Substring("height=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
						}
						text6 = text6.ToLower();
						// A tag is rewritten only when it has a src and neither size is a
						// percentage. Its src is then replaced by what ConvertHtmlControl returns,
						// and every other attribute is dropped.
						if (!(string.IsNullOrEmpty(value) || string.IsNullOrEmpty(text4) || text5.Contains("%") || text6.Contains("%")))
						{
							text4 = ComFunction.ConvertHtmlControl(text5.Trim(), value, text4);
							input = input.Replace(value, "<img src=\"" + text4 + "\" >");
						}
					}
					// The greedy pattern runs from "<img" to the last ";" on the same line.
					foreach (Match item2 in new Regex("(<img){1}.*;", RegexOptions.IgnoreCase).Matches(input))
					{
						string value2 = item2.Value;
						Match match2 = new Regex("(style=){1}\\\"{1}.+;\"", RegexOptions.IgnoreCase).Match(value2);
						if (match2 == null || string.IsNullOrEmpty(match2.Value))
						{
							match2 = new Regex("(src=){1}\\S*(\\s|\\/>|\")+", RegexOptions.IgnoreCase).Match(value2);
						}
						if (match2 == null || string.IsNullOrEmpty(match2.Value))
						{
							continue;
						}
						string text7 = "";
						Match match3 = new Regex("(src=){1}\\\".+\"", RegexOptions.IgnoreCase).Match(match2.Value);
						if (match3 != null && !string.IsNullOrEmpty(match3.Value))
						{
							text7 = match3.Value.TrimEnd('>');
						}
						string replacement = match2.Value.Replace("style=\"" + text7 + "\";", "").Replace("data:image", "");
						input = input.Replace(value2, "<img src=\"" + replacement + "\" >");
					}
					// The cleaned HTML goes to a uniquely named temporary file, so repeated
					// exports do not collide.
					string text8 = base.TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + ".html";
					FileStream fileStream2 = new FileStream(text8, FileMode.CreateNew, FileAccess.Write);
					byte[] bytes = Encoding.UTF8.GetBytes(input);
					fileStream2.Write(bytes, 0, bytes.Length);
					fileStream2.Close();
					text3 = base.TBContext.TemplateTmpPath + base.FileCatalog + ".pdf";
					base.TBContext.FireDoProcess("", 50m, "", -1, false);
					bool flag = false;
					// The page generated by ExportDatatableToHtml sets previewString to "1" from a
					// script when it loads. The result is passed to the converter as its third
					// argument.
					if (webBrowser.Document.Body.GetAttribute("previewString") == "1")
					{
						flag = true;
					}
					string text10 = new ZtbFileExternalProxy().ConvertFile2PDF(text8, text3, flag, true);
					// The converter returns an empty string on success; any other text is raised
					// as the exception message, and the temporary file is then not deleted.
					if (!string.IsNullOrEmpty(text10))
					{
						throw new Exception(text10);
					}
					File.Delete(text8);
					base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, text3);
					base.TBContext.FireDoProcess("", 80m, "", -1, false);
					base.TBContext.FireDoProcess("", 100m, "", -1, false);
					base.ConvertToPDF();
				}
				catch (Exception ex2)
				{
					throw ex2;
				}
			}
			// Reached after either branch completes without throwing.
			base.ConvertToPDF();
		}

		/// <summary>
		/// The incoming table is ignored and a new one is returned. fSetWidths must have one entry
		/// per column of dt, and every caller builds the list from those same columns.
		/// </summary>
		public PdfPTable SetPdfPTable(DataTable dt, PdfPTable pdfTable, float fTotalWidth, bool bLockedWidth, float[] fSetWidths, float fSpacingBefore)
		{
			pdfTable = new PdfPTable(dt.Columns.Count);
			pdfTable.TotalWidth = fTotalWidth;
			pdfTable.LockedWidth = bLockedWidth;
			pdfTable.SetWidths(fSetWidths);
			pdfTable.SpacingBefore = fSpacingBefore;
			return pdfTable;
		}

		/// <summary>
		/// Every cell, including data cells, is written as th, and no separate header row is
		/// produced; the first data row therefore looks the same as the rest. The node name and the
		/// values are HTML-encoded, so markup in them shows as text.
		/// </summary>
		protected string ExportDatatableToHtml(DataTable dt)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("<!DOCTYPE html> ");
			stringBuilder.Append("<html>");
			stringBuilder.Append("<head>");
			stringBuilder.Append("<meta charset='gb2312' />");
			stringBuilder.Append("<title></title>");
			stringBuilder.Append("<style type='text/css'>");
			stringBuilder.Append("table.gridtable {");
			stringBuilder.Append("    font-family: verdana,arial,sans-serif;");
			stringBuilder.Append("    font-size: 11px;");
			stringBuilder.Append("    color: #333333;");
			stringBuilder.Append("    border-collapse: collapse;");
			stringBuilder.Append("    border-width: 1px;");
			stringBuilder.Append("    border-color: #000000;");
			stringBuilder.Append("    border-style: solid;");
			stringBuilder.Append("text-align:center;");
			stringBuilder.Append("    border:1px solid #ffffff;");
			stringBuilder.Append("} ");
			stringBuilder.Append("table.gridtable th {");
			stringBuilder.Append("    border-width: 1px;");
			stringBuilder.Append("    padding: 8px;");
			stringBuilder.Append("    border-style: solid;");
			stringBuilder.Append("    border-color: #000000;");
			stringBuilder.Append("    background-color: #dedede;");
			stringBuilder.Append("} ");
			stringBuilder.Append("table.gridtable td {");
			stringBuilder.Append("    border-width: 1px;");
			stringBuilder.Append("    padding: 8px;");
			stringBuilder.Append("    border-style: solid;");
			stringBuilder.Append("    border-color: #000000;");
			stringBuilder.Append("    background-color: #ffffff;");
			stringBuilder.Append("} ");
			stringBuilder.Append("</style>");
			stringBuilder.Append("</head>");
			stringBuilder.Append("<body>");
			stringBuilder.Append("<div style='text-align:center;font-size:18px;font-weight:bold;'>" + System.Net.WebUtility.HtmlEncode(base.OpenNodeName) + "</div>");
			stringBuilder.Append("    <table class=\"gridtable\">");
			foreach (DataRow row in dt.Rows)
			{
				stringBuilder.Append("                <tr>");
				foreach (DataColumn column in dt.Columns)
				{
					stringBuilder.Append("                    <th>");
					stringBuilder.Append(System.Net.WebUtility.HtmlEncode(row[column.ColumnName].ToString()));
					stringBuilder.Append("                </th>");
				}
				stringBuilder.Append("                </tr>");
			}
			stringBuilder.Append("            </table>");
			stringBuilder.Append("                <br/>");
			stringBuilder.Append("                <br/>        ");
			// Sets the body attribute that ConvertToPDF checks, so pages built here are marked as
			// generated.
			stringBuilder.Append("<script>document.body.setAttribute(\"previewString\", '1')</script>");
			stringBuilder.Append("</body>");
			stringBuilder.Append("</html>");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Wraps the current page body in a new document whose head contains the given style text,
		/// after cutting style markup out of the body.
		/// </summary>
		private StringBuilder getBuilder(string style, WebBrowser webBrowser1)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("<!DOCTYPE html> ");
			stringBuilder.Append("<html>");
			stringBuilder.Append("<head>");
			stringBuilder.Append("<meta charset='gb2312' />");
			stringBuilder.Append("<title></title>");
			stringBuilder.Append(style);
			stringBuilder.Append("</head>");
			stringBuilder.Append("<body>");
			string outerHtml = webBrowser1.Document.Body.OuterHtml;
			// Regex.Match never returns null. On no match, Value is "" and IndexOf("") returns 0,
			// so joining the two substrings leaves the text unchanged.
			Match match = Regex.Match(outerHtml, "(<STYLE).*(/>)");
			if (match != null)
			{
				int startIndex = outerHtml.IndexOf(match.Value);
				string text = outerHtml.Substring(0, startIndex);
				string text2 = outerHtml.Substring(startIndex + match.Value.Length);
				outerHtml = text + text2;
			}
			// The lookup is case-sensitive and needs a tag after index 0. When found, a span
			// starting at that tag and reaching toward the next "</STYLE>" is cut, and Replace
			// removes every copy of that span.
			int num = outerHtml.IndexOf("<STYLE>");
			if (num > 0)
			{
				int num2 = outerHtml.ToUpper().LastIndexOf("<STYLE", num);
				int num3 = outerHtml.ToUpper().IndexOf("</STYLE>", num);
				string value = outerHtml.Substring(num2, num3 - num2 + 6);
				outerHtml = outerHtml.Replace(value, "");
			}
			stringBuilder.Append(outerHtml);
			stringBuilder.Append("</html>");
			return stringBuilder;
		}

		/// <summary>
		/// Disposes designer components before the base form releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the sizes of the panels inherited from BaseForm. mainPanel is padded 20 pixels on
		/// every side except the bottom.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(fmFXBJB));
			SuspendLayout();
			panTop.Size = new Size(800, 48);
			mainPanel.Padding = new Padding(20, 20, 20, 0);
			mainPanel.Size = new Size(800, 402);
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(800, 450);
			base.CloseBox.Size = new Size(45, 45);
			Name = "fmFXBJB";
			Text = "fmFXBJB";
			ResumeLayout(false);
		}
	}
}
