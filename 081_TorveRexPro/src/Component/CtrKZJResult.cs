/*
 * Displays result data held in the shared GlobalQingBiao.gDate object. Totals go into labels, and
 * two row lists go into gridTBDJ and gridRCJ. A left tree of four items switches among the four
 * pages of tabControl. On load the control builds the tree, fills the filter dropdowns, defines
 * the grid columns and then binds the data, in that order. The RCJ search button filters gridRCJ
 * either by key text alone or by a type/compare choice plus a value, handing the value comparison
 * to XFLDY, XFLXY or XFLTBJDDDY and the key matching to RcjDjFilter or RcjDjFilter2.
 */
using DSkin.Controls;
using Alvorio.QB.QingBiaoModel;
using TalreNex.Controls;
using TalreNex.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	public partial class CtrKZJResult : DSkinUserControl
	{
		/// <summary>
		/// Backing field for checkInfo; the shown code only stores and returns it, so nothing here
		/// reacts when it changes.
		/// </summary>
		private TorveRex.Bizlogic.EntityPro.BSCheckInfo checkInfoValue;

		private TorveRex.Bizlogic.@global.TBContext tbContextValue = null;

		public string TempPathAll;

		private IContainer components = null;

		private DSkinLinearGradientBrush MainHomeGradientBrush;

		public DSkinPanel pelQBResult;

		private DSkinPanel pelRight;

		private DSkinPanel pnlLeft;

		protected DSkinTreeView treeKZJ;

		protected DSkinTabControl tabControl;

		protected DSkinTabPage TabPageTBZJ;

		private DSkinTabPage TabPageTBDJ;

		protected DSkinPanel pnlXFL;

		protected DSkinPanel pnlKZJZJ;

		protected DSkinPanel pnlTBZJ;

		private DSkinTabPage TabPageRCJ;

		private DSkinTabPage TabPageCSF;

		private DSkinPanel pnlCSFxfl;

		private DSkinPanel pnlCSFkzj;

		private DSkinPanel pnlCSFZj;

		private DSkinLabel lblXFLH;

		protected DSkinLabel lblXFL;

		private DSkinLabel lblKZJZJH;

		protected DSkinLabel lblKZJZJ;

		private DSkinLabel lblTbzjH;

		protected DSkinLabel lblTbzj;

		private DSkinLabel lblCSFxflH;

		protected DSkinLabel lblCSFxfl;

		private DSkinLabel lblCSFkzjH;

		protected DSkinLabel lblCSFkzj;

		private DSkinLabel lblCSFZjH;

		protected DSkinLabel lblCSFZj;

		private DSkinPanel pnlTopRCJ;

		protected DropDownList dpCompareRCJ;

		private DSkinLabel lblRCJH;

		private DSkinLabel lblRCJUnit;

		protected DropDownList dpTypeRCJ;

		protected NormalTextBox txtRCJ;

		private BlueButton btnSerchRCJ;

		private DSkinPanel panButtom;

		protected DSkinPanel pnlTopTBDJ;

		protected DropDownList dpCompareTBDJ;

		private DSkinLabel lblTBDJH;

		protected DSkinLabel lblTBDJUnit;

		protected DropDownList dpTypeTBDJ;

		protected NormalTextBox txtTBDJ;

		private BlueButton btnTBDJ;

		protected NormalGridList gridRCJ;

		protected NormalGridList gridTBDJ;

		protected DSkinLabel lblMark;

		private DSkinLabel lblMarkRcj;

		private DSkinLabel lblTBDJKey;

		protected NormalTextBox txtTBDJKey;

		private NormalTextBox txtRCJKey;

		private DSkinLabel lblRCJKey;

		/// <summary>
		/// Plain pass-through to checkInfoValue; setting it does not reload the tree, labels or
		/// grids.
		/// </summary>
		public TorveRex.Bizlogic.EntityPro.BSCheckInfo checkInfo
		{
			get
			{
				return this.checkInfoValue;
			}
			set
			{
				this.checkInfoValue = value;
			}
		}

		/// <summary>
		/// Plain pass-through to tbContextValue with no side effects on the displayed data.
		/// </summary>
		public TorveRex.Bizlogic.@global.TBContext TBContext
		{
			get
			{
				return this.tbContextValue;
			}
			set
			{
				this.tbContextValue = value;
			}
		}

		/// <summary>
		/// Only creates the controls; the tree, dropdowns, columns and data are filled later by
		/// CtrKZJResult_Load.
		/// </summary>
		public CtrKZJResult()
		{
			this.InitializeComponent();
		}

		protected virtual void CtrKZJResult_Load(object sender, EventArgs e)
		{
			// Stops here in the designer so the designer never reads GlobalQingBiao.gDate or
			// builds tree nodes.
			if (base.DesignMode)
			{
				return;
			}
			this.lblMark.Visible = false;
			this.lblMarkRcj.Visible = false;
			// The order matters: LoadData binds the grids, so InitGridColumns runs first to make
			// the columns exist before any DataSource is set.
			this.LoadLeftTree();
			this.LoadDropDowns();
			this.InitGridColumns();
			this.LoadData();
		}

		protected virtual void InitGridColumns()
		{
			// Columns are cleared first so that running this method again replaces the columns
			// instead of adding duplicates.
			this.gridTBDJ.Columns.Clear();
			// Each DataPropertyName must match a property name on the bound row type, or that
			// column stays empty; every column uses GridCanCopyCellTemplate.
			this.gridTBDJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(101966),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(101978)
			});
			this.gridTBDJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102000),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(100940)
			});
			this.gridTBDJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102012),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102024)
			});
			this.gridTBDJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(100846),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102046)
			});
			this.gridTBDJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102074),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102086)
			});
			this.gridTBDJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102120),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102134)
			});
			this.gridTBDJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102170),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102188)
			});
			// The first four RCJ columns reuse the same name and property resources as the first
			// four TBDJ columns, so gridTBDJ ends with seven columns and gridRCJ with eight.
			this.gridRCJ.Columns.Clear();
			this.gridRCJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(101966),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(101978)
			});
			this.gridRCJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102000),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(100940)
			});
			this.gridRCJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102012),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102024)
			});
			this.gridRCJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(100846),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102046)
			});
			this.gridRCJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102222),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102238)
			});
			this.gridRCJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102278),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102294)
			});
			this.gridRCJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102340),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102356)
			});
			this.gridRCJ.Columns.Add(new DSkinGridListColumn
			{
				Name = StringResources.Get(102400),
				CellTemplate = typeof(GridCanCopyCellTemplate),
				DataPropertyName = StringResources.Get(102416)
			});
			// Called after both column sets are built so the grid-related controls start from
			// their reset state.
			this.ResetGridControls();
		}

		protected virtual void LoadLeftTree()
		{
			// The root carries a TViewNodeParentTagClass tag and cannot be selected, unlike the
			// four children, which carry TemplateNodeTagClass tags.
			TViewNodeParentTagClass tag = new TViewNodeParentTagClass
			{
				ErrorCount = 0,
				IsSelected = true,
				CanSelect = false
			};
			DSkinTreeViewNode dSkinTreeViewNode = new DSkinTreeViewNode
			{
				Text = StringResources.Get(3536),
				Tag = tag,
				Template = typeof(BSJCTViewNodeParentTemplate)
			};
			TemplateNodeTagClass templateNodeTagClass = new TemplateNodeTagClass
			{
				CheckTag = StringResources.Get(23178),
				IsLast = false,
				ErrorCount = 0
			};
			DSkinTreeViewNode dSkinTreeViewNode2 = new DSkinTreeViewNode
			{
				Text = StringResources.Get(102462),
				Tag = templateNodeTagClass,
				Template = typeof(BSJCTViewNodeItemTemplate)
			};
			dSkinTreeViewNode.Nodes.Add(dSkinTreeViewNode2);
			// Error count for the second child node, computed only when ShowKZJCheckItem returns
			// true.
			int num = 0;
			if (this.ShowKZJCheckItem())
			{
				foreach (QingBiao_Data_KzjBj_TbDj current in GlobalQingBiao.gDate.listKzjBj_TbDj)
				{
					// For example, unit price 120 and total price 100 give 20, which is above
					// zero, so num becomes 1 and the loop stops.
					double num2 = System.Convert.ToDouble(current.ZongHeUnitPrice) - System.Convert.ToDouble(current.ZongHeTotalPrice);
					if (num2 > 0.0)
					{
						num++;
						// The break leaves num at either 0 or 1, no matter how many rows have a
						// positive difference.
						break;
					}
				}
			}
			// The CheckTag values of the four children, in order, are the keys that
			// treeKZJ_SelectedNodeChanged maps to tabs 0 to 3.
			TemplateNodeTagClass templateNodeTagClass2 = new TemplateNodeTagClass
			{
				CheckTag = StringResources.Get(102474),
				IsLast = false,
				ErrorCount = num
			};
			DSkinTreeViewNode dSkinTreeViewNode3 = new DSkinTreeViewNode
			{
				Text = StringResources.Get(102074),
				Tag = templateNodeTagClass2,
				Template = typeof(BSJCTViewNodeItemTemplate)
			};
			dSkinTreeViewNode.Nodes.Add(dSkinTreeViewNode3);
			TemplateNodeTagClass templateNodeTagClass3 = new TemplateNodeTagClass
			{
				CheckTag = StringResources.Get(102486),
				IsLast = false,
				ErrorCount = 0
			};
			DSkinTreeViewNode dSkinTreeViewNode4 = new DSkinTreeViewNode
			{
				Text = StringResources.Get(102496),
				Tag = templateNodeTagClass3,
				Template = typeof(BSJCTViewNodeItemTemplate)
			};
			dSkinTreeViewNode.Nodes.Add(dSkinTreeViewNode4);
			// Only the last child has IsLast set to true.
			TemplateNodeTagClass templateNodeTagClass4 = new TemplateNodeTagClass
			{
				CheckTag = StringResources.Get(102516),
				IsLast = true,
				ErrorCount = 0
			};
			DSkinTreeViewNode dSkinTreeViewNode5 = new DSkinTreeViewNode
			{
				Text = StringResources.Get(102526),
				Tag = templateNodeTagClass4,
				Template = typeof(BSJCTViewNodeItemTemplate)
			};
			dSkinTreeViewNode.Nodes.Add(dSkinTreeViewNode5);
			this.treeKZJ.Nodes.Add(dSkinTreeViewNode);
		}

		protected virtual void LoadDropDowns()
		{
			// Every dropdown starts with the same StringResources.Get(62774) entry and selects it.
			// The RCJ search treats both RCJ dropdowns sitting on that entry as no type/compare
			// filter.
			this.dpTypeTBDJ.InitByList(new List<string>
			{
				StringResources.Get(62774),
				StringResources.Get(102540),
				StringResources.Get(102548)
			});
			this.dpTypeTBDJ.SelectedIndex = 0;
			// The RCJ type list has two entries, while the TBDJ type list has three.
			this.dpTypeRCJ.InitByList(new List<string>
			{
				StringResources.Get(62774),
				StringResources.Get(102548)
			});
			this.dpTypeRCJ.SelectedIndex = 0;
			this.dpCompareTBDJ.InitByList(new List<string>
			{
				StringResources.Get(62774),
				StringResources.Get(102558),
				StringResources.Get(102566),
				StringResources.Get(102574)
			});
			this.dpCompareTBDJ.SelectedIndex = 0;
			this.dpCompareRCJ.InitByList(new List<string>
			{
				StringResources.Get(62774),
				StringResources.Get(102558),
				StringResources.Get(102566),
				StringResources.Get(102574)
			});
			this.dpCompareRCJ.SelectedIndex = 0;
		}

		protected virtual void LoadData()
		{
			List<string> listKzjBj_TbZj = GlobalQingBiao.gDate.listKzjBj_TbZj;
			// Needs at least three entries: index 0 goes to lblTbzj, 1 to lblKZJZJ and 2 to
			// lblXFL. With fewer entries, the labels keep their current text.
			if (listKzjBj_TbZj != null && listKzjBj_TbZj.Count > 2)
			{
				this.lblTbzj.Text = GlobalQingBiao.gDate.listKzjBj_TbZj[0];
				this.lblKZJZJ.Text = GlobalQingBiao.gDate.listKzjBj_TbZj[1];
				this.lblXFL.Text = GlobalQingBiao.gDate.listKzjBj_TbZj[2];
			}
			// The grids are bound straight to the global lists rather than to filtered lists, so
			// this shows every row.
			this.gridTBDJ.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
			this.gridRCJ.DataSource = GlobalQingBiao.gDate.listKzjBj_RcjDj;
			List<string> listKzjBj_CsfHj = GlobalQingBiao.gDate.listKzjBj_CsfHj;
			if (listKzjBj_CsfHj != null && listKzjBj_CsfHj.Count > 2)
			{
				this.lblCSFZj.Text = GlobalQingBiao.gDate.listKzjBj_CsfHj[0];
				this.lblCSFkzj.Text = GlobalQingBiao.gDate.listKzjBj_CsfHj[1];
				this.lblCSFxfl.Text = GlobalQingBiao.gDate.listKzjBj_CsfHj[2];
			}
			// Runs last so the colouring sees the labels and grids after they have been filled.
			this.ChangeDataColor();
		}

		protected virtual void treeKZJ_SelectedNodeChanged(object sender, EventArgs e)
		{
			// The level-0 check has to come first, because the root's tag is a
			// TViewNodeParentTagClass and the cast below would fail on it.
			if (this.treeKZJ.SelectedNode.Level == 0)
			{
				return;
			}
			TemplateNodeTagClass templateNodeTagClass = (TemplateNodeTagClass)this.treeKZJ.SelectedNode.Tag;
			string checkTag = templateNodeTagClass.CheckTag;
			// Each child's CheckTag selects the tab at its own position: the first child gives tab
			// 0 and the fourth gives tab 3. Reordering the tree nodes or tab pages requires
			// changing both together.
			if (!(checkTag == StringResources.Get(23178)))
			{
				if (!(checkTag == StringResources.Get(102474)))
				{
					if (!(checkTag == StringResources.Get(102486)))
					{
						if (checkTag == StringResources.Get(102516))
						{
							this.tabControl.SelectTab(3);
						}
					}
					else
					{
						this.tabControl.SelectTab(2);
					}
				}
				else
				{
					this.tabControl.SelectTab(1);
				}
			}
			else
			{
				this.tabControl.SelectTab(0);
			}
			this.ResetGridControls();
		}

		protected virtual void btnSerchRCJ_MouseClick(object sender, MouseEventArgs e)
		{
			// A non-empty key is checked with IsExitOtherChar on the untrimmed text, and if that
			// returns true the search is refused before any dropdown is read.
			if (!string.IsNullOrEmpty(this.txtRCJKey.Text.Trim()) && TorveRex.Bizlogic.ComFunction.IsExitOtherChar(this.txtRCJKey.Text))
			{
				AlvorioWinLib.Common.MsgBox.ShowInformation(StringResources.Get(102582));
				return;
			}
			string text = this.dpTypeRCJ.Text;
			string text2 = this.dpCompareRCJ.Text;
			// This branch runs when either dropdown shows the StringResources.Get(25838) text, or
			// when both sit on their first entry; in those cases only the key filter applies.
			if (text == StringResources.Get(25838) || text2 == StringResources.Get(25838) || (StringResources.Get(62774) == text && StringResources.Get(62774) == text2))
			{
				if (!string.IsNullOrEmpty(this.txtRCJKey.Text.Trim()))
				{
					List<QingBiao_Data_KzjBj_RcjDj> list = new List<QingBiao_Data_KzjBj_RcjDj>();
					// The global list is copied before FindAll, so filtering never changes
					// listKzjBj_RcjDj itself.
					list.AddRange(GlobalQingBiao.gDate.listKzjBj_RcjDj);
					list = list.FindAll(new Predicate<QingBiao_Data_KzjBj_RcjDj>(this.RcjDjFilter));
					this.gridRCJ.DataSource = list;
				}
				else
				{
					this.gridRCJ.DataSource = GlobalQingBiao.gDate.listKzjBj_RcjDj;
				}
			}
			else if (text == StringResources.Get(62774) && StringResources.Get(62774) != text2)
			{
				AlvorioWinLib.Common.MsgBox.ShowInformation(StringResources.Get(102612));
			}
			else if (text != StringResources.Get(62774) && StringResources.Get(62774) == text2)
			{
				AlvorioWinLib.Common.MsgBox.ShowInformation(StringResources.Get(102632));
			}
			else
			{
				// The value in txtRCJ is accepted when its trimmed text matches any one of the
				// three patterns.
				Regex regex = new Regex(StringResources.Get(102660));
				Regex regex2 = new Regex(StringResources.Get(102698));
				Regex regex3 = new Regex(StringResources.Get(102732));
				if (!regex.IsMatch(this.txtRCJ.Text.Trim()) && !regex3.IsMatch(this.txtRCJ.Text.Trim()) && !regex2.IsMatch(this.txtRCJ.Text.Trim()))
				{
					AlvorioWinLib.Common.MsgBox.ShowInformation(StringResources.Get(102822));
				}
				else
				{
					// This checks the raw, untrimmed txtRCJ text, and only when the third compare
					// entry is selected.
					if (text2.Equals(StringResources.Get(102566)) && this.txtRCJ.Text.Contains(StringResources.Get(47046)))
					{
						AlvorioWinLib.Common.MsgBox.ShowInformation(StringResources.Get(102854));
						return;
					}
					// The type and compare texts are joined and matched against three keys. For
					// example, a joined pair that equals StringResources.Get(102896) calls XFLXY.
					// Any other pair rebinds the full list.
					string a = text + text2;
					if (!(a == StringResources.Get(102882)))
					{
						if (!(a == StringResources.Get(102896)))
						{
							if (!(a == StringResources.Get(102910)))
							{
								this.gridRCJ.DataSource = GlobalQingBiao.gDate.listKzjBj_RcjDj;
							}
							else
							{
								// All three helpers receive the same CheckTag that the third tree
								// child carries.
								this.XFLTBJDDDY(StringResources.Get(102486));
							}
						}
						else
						{
							this.XFLXY(StringResources.Get(102486));
						}
					}
					else
					{
						this.XFLDY(StringResources.Get(102486));
					}
					// The key filter runs after the value filter. The cast below requires that
					// whatever list the value filter bound is a List of QingBiao_Data_KzjBj_RcjDj.
					if (!string.IsNullOrEmpty(this.txtRCJKey.Text.Trim()))
					{
						List<QingBiao_Data_KzjBj_RcjDj> list2 = new List<QingBiao_Data_KzjBj_RcjDj>();
						list2.AddRange((List<QingBiao_Data_KzjBj_RcjDj>)this.gridRCJ.DataSource);
						// This uses RcjDjFilter2, not RcjDjFilter, because it
						// narrows the rate-filtered rows rather than the full list.
						list2 = list2.FindAll(new Predicate<QingBiao_Data_KzjBj_RcjDj>(this.RcjDjFilter2));
						this.gridRCJ.DataSource = list2;
					}
				}
			}
		}
	}
}
