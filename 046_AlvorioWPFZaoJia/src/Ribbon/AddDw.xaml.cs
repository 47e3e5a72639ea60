/*
 * Collects a name, project category, region, initial status, pricing method and an optional
 * list-box entry, then creates one new record through BaseDbDefines.Mga and opens it through
 * AppViewModel. Once the window has loaded, InitData fills the combo boxes from
 * HdBudgetSettings._budgetSettings. It also fills lisbox_mb with either fee items or template
 * entries, depending on jjfs. The toggle handler and the status combo change jjfs and the enabled
 * toggles, then reload that list. OK_Click validates the inputs and uses the status index to pick
 * which record type to build and which Add and Open calls to make. The isxm flag chooses dialog
 * mode, which ends through DialogResult, or window mode, which closes the window and calls
 * ka.EnableAll; isxm also loosens or tightens several list filters.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;
using ActiproSoftware.Windows.Controls.Ribbon.Primitives;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    using App = Alvorio.WPF.ZaoJia.Core.App;
    /// <summary>
    /// AddDw.xaml 的交互逻辑
    /// </summary>
    public partial class AddDw : Window, IGetXmData
    {
        public string diqu = "";
        /// <summary>
        /// Set once by the constructor. True means dialog mode: the window ends by setting
        /// DialogResult. False means window mode: the window calls ka.EnableAll and closes itself.
        /// The flag also changes what IsProvinceItem, IsPricingMethodItem and IsGclbItem accept.
        /// </summary>
        private Boolean isxm = false;
        /// <summary>
        /// Current list mode, written by Checked. Any value other than 模板法 makes InitData fill
        /// lisbox_mb with filtered fee items; 模板法 makes it list templates. IsFeeItem also reads
        /// this value to choose which Method column to test.
        /// </summary>
        private EnumJJFF jjfs;
        private EnumCzzt czzt = EnumCzzt.预算状态;
        /// <summary>
        /// Starts as an empty MubanList, so mb is never null. OK_Click replaces it only when the
        /// list-box selection is a MubanList.
        /// </summary>
        private MubanList _mb = new MubanList();

        /// <summary>
        /// This window supplies no ModelBase through IGetXmData; the getter always returns null.
        /// </summary>
        public ModelBase XmData { get { return null; } }
        /// <summary>
        /// 如果是模板的话
        /// </summary>
        public MubanList mb { get { return _mb; } set { _mb = value; } }
        /// <summary>
        /// 选择的地区
        /// </summary>
        private string dqid;
        /// <summary>
        /// Checked in win_dw_Loaded, which writes its error stack when it is not null.
        /// </summary>
        private Error error;
        /// <summary>
        /// 构造新建单位界面
        /// </summary>
        /// <param name="isxm"></param>
        public AddDw(bool isxm)
        {
            // Must run first: win_dw is a named element that InitializeComponent creates, so
            // attaching the handler before this call would find no element.
            InitializeComponent();

            // Data loading waits for Loaded, so InitData runs after the constructor has stored
            // isxm. The filters in InitData read isxm.
            win_dw.Loaded += new RoutedEventHandler(win_dw_Loaded);

            #region 莫名其妙的问题，造价工具箱添加新工程时窗口显示不全
            this.isxm = isxm;
            #endregion
        }

        /// <summary>
        /// 加载项目省份、工程信息，同时添加模板信息（备用）
        /// </summary>
        void InitData()
        {
            // Outside isxm this keeps only items whose numeric Id is a whole multiple of 10000
            // from 10000 up to 109999. Inside isxm it keeps items whose Type1 is not "2". The
            // assignment further down replaces this source.
            this.RegionComboBox.ItemsSource = from s in HdBudgetSettings._budgetSettings.DiquList
                                              where this.IsProvinceItem(s)
                                              select s;

            //加载计税方式
            this.PricingMethodComboBox.ItemsSource = from s in HdBudgetSettings._budgetSettings.DeList
                                                     where this.IsPricingMethodItem(s)
                                                     select s;

            // This runs after the province-filtered source above and replaces it. IsRegionItem
            // accepts every item, so the region combo box lists all DiquList entries.
            this.RegionComboBox.ItemsSource = from s in HdBudgetSettings._budgetSettings.DiquList
                                              where this.IsRegionItem(s)
                                              select s;

            // In fee mode (any jjfs but 模板法), lisbox_mb holds Jjff fee items. OK_Click's "as
            // MubanList" cast gives null for those items, so they never replace mb.
            if (jjfs != EnumJJFF.模板法)
            {
                this.lisbox_mb.ItemsSource = from s in BaseDbDefines.Mga.GetQCfys()
                                             where this.IsFeeItem(s)
                                             select s;
            }
            else
            {
                // In template mode, each template row becomes a MubanList with only ID and Title
                // set. These are the items that OK_Click copies into mb when one is selected.
                this.lisbox_mb.ItemsSource = from qcmb in BaseDbDefines.Mga.GetMbmcs() select new MubanList()
                {
                    ID = qcmb.Id,
                    Title = qcmb.Mc
                };
            }

            //获得工程类别
            this.GclbComboBox.ItemsSource = from s in HdBudgetSettings._budgetSettings.dwList
                                            where this.IsGclbItem(s)
                                            select s;
        }

        /// <summary>
        /// Handles the create button: confirm, validate, build one record by status, save it, then
        /// end the window. Any early return in the validation part leaves the window open with its
        /// inputs intact.
        /// </summary>
        protected virtual void OK_Click(object sender, RoutedEventArgs e)
        {
            // If the user does not confirm, the method returns before any validation or database
            // call.
            if (EppControls.MessageBoxes.ShowMsgQuestion("您确认创建预算吗?") == false)
            {
                return;
            }

            // Validation runs in this order: name, category, region, status, pricing method. Only
            // the first failing field is reported, and the window stays open so the user can
            // correct it.
            if (txtname.Text.Trim() == "")
            {
                EppControls.MessageBoxes.ShowMsgWarning("工程名称为空，请输入！");

                return;
            }

            if (GclbComboBox.SelectedItem == null)
            {
                EppControls.MessageBoxes.ShowMsgWarning("工程类别不可为空！");

                return;
            }

            if (RegionComboBox.SelectedItem == null)
            {
                EppControls.MessageBoxes.ShowMsgWarning("地区不可为空！");
                return;
            }
            if (StatusComboBox.SelectedItem == null)
            {
                EppControls.MessageBoxes.ShowMsgWarning("初始状态不可为空！");
                return;
            }
            if (PricingMethodComboBox.SelectedItem == null)
            {
                EppControls.MessageBoxes.ShowMsgWarning("计税方式不可为空！");
                return;
            }

            // The selected index is cast straight to EnumCzzt, so the order of items in
            // StatusComboBox must follow the enum's numeric values. An index that matches no named
            // case falls to the default branch and builds a dwws record.
            EnumCzzt tzm = (EnumCzzt)StatusComboBox.SelectedIndex;

            // A fee item or an empty selection gives null here, so mb keeps its earlier value.
            // Only a selected template replaces it.
            MubanList selectedMb = lisbox_mb.SelectedItem as MubanList;
            if (selectedMb != null)
            {
                this.mb = selectedMb;
            }

            switch (tzm)
            {
                case EnumCzzt.预算状态:
                    // Each status branch follows the same steps: new GUID, fields from the form,
                    // stamps, then an Add call on BaseDbDefines.Mga. The returned Error value then
                    // selects open, warn or ignore.
                    ys yst = new ys();
                    yst.ID = Guid.NewGuid().ToString();
                    yst.Mc = txtname.Text.Trim();
                    yst.Gclx = (GclbComboBox.SelectedItem as DwList).ID;
                    // RegionComboBox and GclbComboBox are checked for null above, but the "as"
                    // casts still give null if an item is of a different type, and the .ID access
                    // would then throw.
                    yst.Sf = (RegionComboBox.SelectedItem as DiquList).ID;
                    // PricingMethodComboBox is checked above, so an item is selected here.
                    yst.Jsfs = (PricingMethodComboBox.SelectedItem as DeList).ID;
                    // The status is stored as the enum's integer value, which is the same number
                    // as the combo box index read above.
                    yst.Czzt = (int)tzm;
                    if (lisbox_mb.SelectedIndex == -1)
                    {
                        yst.Jsmb = "";
                    }
                    else
                    {
                        // The template ID comes from mb, which takes the list box selection when
                        // that selection is a template. Otherwise mb keeps its current value. The
                        // list box index only decides whether an ID is written at all. With no
                        // selection, an empty string is stored.
                        yst.Jsmb = this.mb.ID;
                    }
                    // The creating user and the last modifier are both the current user's
                    // Username, read from the App instance.
                    yst.CreateMan = (App.Current as App).UserInfo.Username;
                    yst.Modify = (App.Current as App).UserInfo.Username;
                    // Creation and modification times come from two separate DateTime.Now reads,
                    // so they can differ by a few ticks.
                    yst.CreateDate = DateTime.Now.ToLocalTime();
                    yst.ModifyDate = DateTime.Now.ToLocalTime();
                    // New records start with IsDelete = 0.
                    yst.IsDelete = 0;

                    // Only 成功, 名称重复 and 数据连接出错 get their own handling. Any other Error value goes
                    // to the empty default, and the method then continues to the shared closing
                    // step after the outer switch.
                    switch (BaseDbDefines.Mga.AddYswj(yst))
                    {
                        case Error.成功:
                            // Opens the new record through AppViewModel, passing a BillDTO that
                            // carries only the record name as Title, plus 0.
                            AppViewModel.OpenYs(new BillDTO()
                            {
                                Title = yst.Mc
                            }, 0);
                            break;
                        case Error.名称重复:
                            // On a duplicate name this sets DialogResult to false before the
                            // warning is shown.
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("已经存在此名称的公司了，请更换他名！");
                            // In dialog mode the method returns here, so the final DialogResult =
                            // true is skipped. In window mode it calls EnableAll and breaks.
                            // Execution then reaches the closing step below, which calls EnableAll
                            // again and closes the window even though nothing was saved.
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        case Error.数据连接出错:
                            // The database-error path works like the duplicate-name path:
                            // DialogResult is set to false and a warning is shown. Dialog mode
                            // returns, and window mode falls through to the closing step.
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("数据库出错，请稍后重试打开界面！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                // The 决算 branch builds a jsws record and saves it with AddJsws. The 结算 branch
                // further down builds the same type but calls AddJses and OpenJss.
                case EnumCzzt.决算状态:
                    jsws jst = new jsws();

                    jst.ID = Guid.NewGuid().ToString();
                    jst.Mc = txtname.Text.Trim();
                    jst.Gclx = (GclbComboBox.SelectedItem as DwList).ID;
                    jst.Sf = (RegionComboBox.SelectedItem as DiquList).ID;
                    jst.Jsfs = (PricingMethodComboBox.SelectedItem as DeList).ID;
                    jst.Czzt = (int)tzm;
                    if (lisbox_mb.SelectedIndex == -1)
                    {
                        jst.Jsmb = "";
                    }
                    else
                    {
                        jst.Jsmb = this.mb.ID;
                    }
                    jst.CreateMan = (App.Current as App).UserInfo.Username;
                    jst.Modify = (App.Current as App).UserInfo.Username;
                    jst.CreateDate = DateTime.Now.ToLocalTime();
                    jst.ModifyDate = DateTime.Now.ToLocalTime();
                    jst.IsDelete = 0;


                    // Saves through AddJsws and, on success, opens through OpenJses, which are
                    // different calls from the 结算 branch.
                    switch (BaseDbDefines.Mga.AddJsws(jst))
                    {
                        case Error.成功:
                            AppViewModel.OpenJses(new BillDTO()
                            {
                                Title = jst.Mc
                            }, 0);
                            break;
                        case Error.名称重复:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("已经存在此名称的公司了，请更换他名！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        case Error.数据连接出错:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("数据库出错，请稍后重试打开界面！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case EnumCzzt.估价状态:
                    // The 估价 branch sets the same fields as 预算, but through gjws, AddGjws and
                    // OpenGjs.
                    gjws gjt = new gjws();
                    gjt.ID = Guid.NewGuid().ToString();
                    gjt.Mc = txtname.Text.Trim();
                    gjt.Gclx = (GclbComboBox.SelectedItem as DwList).ID;
                    gjt.Sf = (RegionComboBox.SelectedItem as DiquList).ID;
                    gjt.Jsfs = (PricingMethodComboBox.SelectedItem as DeList).ID;
                    gjt.Czzt = (int)tzm;
                    if (lisbox_mb.SelectedIndex == -1)
                    {
                        gjt.Jsmb = "";
                    }
                    else
                    {
                        gjt.Jsmb = this.mb.ID;
                    }
                    gjt.CreateMan = (App.Current as App).UserInfo.Username;
                    gjt.Modify = (App.Current as App).UserInfo.Username;
                    gjt.CreateDate = DateTime.Now.ToLocalTime();
                    gjt.ModifyDate = DateTime.Now.ToLocalTime();
                    gjt.IsDelete = 0;

                    switch (BaseDbDefines.Mga.AddGjws(gjt))
                    {
                        case Error.成功:
                            AppViewModel.OpenGjs(new BillDTO()
                            {
                                Title = gjt.Mc
                            }, 0);
                            break;
                        case Error.名称重复:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("已经存在此名称的公司了，请更换他名！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        case Error.数据连接出错:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("数据库出错，请稍后重试打开界面！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case EnumCzzt.标底状态:
                    // The 标底, 招标 and 投标 branches set a fixed Etbfs code and do not set Gclx.
                    // Validation above still requires a category before any branch runs.
                    bdws bdt = new bdws();
                    bdt.ID = Guid.NewGuid().ToString();
                    bdt.Mc = txtname.Text.Trim();
                    // Each of these three branches writes its own literal Etbfs value: 标底 writes
                    // "12", 招标 "13" and 投标 "14".
                    bdt.Etbfs = "12";
                    bdt.Jsfs = (PricingMethodComboBox.SelectedItem as DeList).ID;
                    bdt.Czzt = (int)tzm;
                    bdt.Sf = (RegionComboBox.SelectedItem as DiquList).ID;
                    if (lisbox_mb.SelectedIndex == -1)
                    {
                        bdt.Jsmb = "";
                    }
                    else
                    {
                        bdt.Jsmb = this.mb.ID;
                    }
                    bdt.CreateMan = (App.Current as App).UserInfo.Username;
                    bdt.Modify = (App.Current as App).UserInfo.Username;
                    bdt.CreateDate = DateTime.Now.ToLocalTime();
                    bdt.ModifyDate = DateTime.Now.ToLocalTime();
                    bdt.IsDelete = 0;

                    // Saved through AddBdws; the result handling matches the other branches.
                    switch (BaseDbDefines.Mga.AddBdws(bdt))
                    {
                        case Error.成功:
                            AppViewModel.OpenBds(new BillDTO()
                            {
                                Title = bdt.Mc
                            }, 0);
                            break;
                        case Error.名称重复:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("已经存在此名称的公司了，请更换他名！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        case Error.数据连接出错:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("数据库出错，请稍后重试打开界面！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case EnumCzzt.招标状态:
                    zbws zbt = new zbws();
                    zbt.ID = Guid.NewGuid().ToString();
                    zbt.Mc = txtname.Text.Trim();
                    zbt.Etbfs = "13";
                    zbt.Jsfs = (PricingMethodComboBox.SelectedItem as DeList).ID;
                    zbt.Czzt = (int)tzm;
                    zbt.Sf = (RegionComboBox.SelectedItem as DiquList).ID;
                    if (lisbox_mb.SelectedIndex == -1)
                    {
                        zbt.Jsmb = "";
                    }
                    else
                    {
                        zbt.Jsmb = this.mb.ID;
                    }
                    zbt.CreateMan = (App.Current as App).UserInfo.Username;
                    zbt.Modify = (App.Current as App).UserInfo.Username;
                    zbt.CreateDate = DateTime.Now.ToLocalTime();
                    zbt.ModifyDate = DateTime.Now.ToLocalTime();
                    zbt.IsDelete = 0;

                    // Saved through AddZbws and, on success, opened with OpenZbs.
                    switch (BaseDbDefines.Mga.AddZbws(zbt))
                    {
                        case Error.成功:
                            AppViewModel.OpenZbs(new BillDTO()
                            {
                                Title = zbt.Mc
                            }, 0);
                            break;
                        case Error.名称重复:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("已经存在此名称的公司了，请更换他名！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        case Error.数据连接出错:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("数据库出错，请稍后重试打开界面！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case EnumCzzt.投标状态:
                    tbws tbt = new tbws();
                    tbt.ID = Guid.NewGuid().ToString();
                    tbt.Mc = txtname.Text.Trim();
                    tbt.Etbfs = "14";
                    tbt.Jsfs = (PricingMethodComboBox.SelectedItem as DeList).ID;
                    tbt.Czzt = (int)tzm;
                    tbt.Sf = (RegionComboBox.SelectedItem as DiquList).ID;
                    if (lisbox_mb.SelectedIndex == -1)
                    {
                        tbt.Jsmb = "";
                    }
                    else
                    {
                        tbt.Jsmb = this.mb.ID;
                    }
                    tbt.CreateMan = (App.Current as App).UserInfo.Username;
                    tbt.Modify = (App.Current as App).UserInfo.Username;
                    tbt.CreateDate = DateTime.Now.ToLocalTime();
                    tbt.ModifyDate = DateTime.Now.ToLocalTime();
                    tbt.IsDelete = 0;


                    // Saved through AddTbws and, on success, opened with OpenTbs.
                    switch (BaseDbDefines.Mga.AddTbws(tbt))
                    {
                        case Error.成功:
                            AppViewModel.OpenTbs(new BillDTO()
                            {
                                Title = tbt.Mc
                            }, 0);
                            break;
                        case Error.名称重复:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("已经存在此名称的公司了，请更换他名！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        case Error.数据连接出错:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("数据库出错，请稍后重试打开界面！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case EnumCzzt.结算状态:
                    // jst was declared in the 决算 section. All sections of a C# switch share one
                    // scope, so this section reuses the variable with a new jsws instance.
                    jst = new jsws();

                    jst.ID = Guid.NewGuid().ToString();
                    jst.Mc = txtname.Text.Trim();
                    jst.Gclx = (GclbComboBox.SelectedItem as DwList).ID;
                    jst.Sf = (RegionComboBox.SelectedItem as DiquList).ID;
                    jst.Jsfs = (PricingMethodComboBox.SelectedItem as DeList).ID;
                    jst.Czzt = (int)tzm;
                    if (lisbox_mb.SelectedIndex == -1)
                    {
                        jst.Jsmb = "";
                    }
                    else
                    {
                        jst.Jsmb = this.mb.ID;
                    }
                    jst.CreateMan = (App.Current as App).UserInfo.Username;
                    jst.Modify = (App.Current as App).UserInfo.Username;
                    jst.CreateDate = DateTime.Now.ToLocalTime();
                    jst.ModifyDate = DateTime.Now.ToLocalTime();
                    jst.IsDelete = 0;

                    // AddJses and OpenJss, not the AddJsws and OpenJses pair used by the 决算
                    // branch, handle this record.
                    switch (BaseDbDefines.Mga.AddJses(jst))
                    {
                        case Error.成功:
                            AppViewModel.OpenJss(new BillDTO()
                            {
                                Title = jst.Mc
                            }, 0);
                            break;
                        case Error.名称重复:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("已经存在此名称的公司了，请更换他名！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        case Error.数据连接出错:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("数据库出错，请稍后重试打开界面！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    // Reached for any status index outside the named cases. It builds a dwws
                    // record with the same fields as 预算 and saves it through AddDwws.
                    dwws dwt = new dwws();
                    dwt.ID = Guid.NewGuid().ToString();
                    dwt.Mc = txtname.Text.Trim();
                    dwt.Gclx = (GclbComboBox.SelectedItem as DwList).ID;
                    dwt.Sf = (RegionComboBox.SelectedItem as DiquList).ID;
                    dwt.Jsfs = (PricingMethodComboBox.SelectedItem as DeList).ID;
                    dwt.Czzt = (int)tzm;
                    if (lisbox_mb.SelectedIndex == -1)
                    {
                        dwt.Jsmb = "";
                    }
                    else
                    {
                        dwt.Jsmb = this.mb.ID;
                    }
                    dwt.CreateMan = (App.Current as App).UserInfo.Username;
                    dwt.Modify = (App.Current as App).UserInfo.Username;
                    dwt.CreateDate = DateTime.Now.ToLocalTime();
                    dwt.ModifyDate = DateTime.Now.ToLocalTime();
                    dwt.IsDelete = 0;

                    switch (BaseDbDefines.Mga.AddDwws(dwt))
                    {
                        case Error.成功:
                            AppViewModel.OpenDws(new BillDTO()
                            {
                                Title = dwt.Mc
                            }, 0);
                            break;
                        case Error.名称重复:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("已经存在此名称的公司了，请更换他名！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        case Error.数据连接出错:
                            DialogResult = false;
                            EppControls.MessageBoxes.ShowMsgWarning("数据库出错，请稍后重试打开界面！");
                            if (this.isxm)
                            {
                                return;
                            }
                            else
                            {
                                (App.Current as App).ka.EnableAll();
                            }
                            break;
                        default:
                            break;
                    }
                    break;
            }

            // This closing step runs after every path through the switch that did not return
            // early, whether the save succeeded or fell into the default case. In dialog mode,
            // setting DialogResult ends the modal ShowDialog call. In window mode, EnableAll runs
            // before Close.
            if (this.isxm)
            {
                DialogResult = true;
            }
            else
            {
                (App.Current as App).ka.EnableAll();
                Close();
            }
        }

        /// <summary>
        /// Cancel mirrors the closing step of OK_Click but reports false in dialog mode; nothing is
        /// saved.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (this.isxm)
            {
                DialogResult = false;
            }
            else
            {
                (App.Current as App).ka.EnableAll();
                Close();
            }
        }

        /// <summary>
        /// Status indices 0, 1, 5 and 7 allow all three list-mode toggles; every other index locks
        /// them. QdToggle08.IsEnabled acts as the current lock state. For example, going from index
        /// 2 to index 3 changes nothing, because the toggles are already disabled.
        /// </summary>
        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {


            switch (this.StatusComboBox.SelectedIndex)
            {

                case 0:
                case 1:
                case 5:
                case 7:

                    // Runs only when the toggles are currently locked, so switching between two
                    // allowed indices such as 0 and 5 does not reload the list.
                    if (QdToggle08.IsEnabled == false)
                    {
                        LoadQCfys();
                        QdToggle08.IsEnabled = QdToggle13.IsEnabled = DEXM.IsEnabled = true;

                    }
                    break;
                default:
                    if (QdToggle08.IsEnabled == true)
                    {
                        // Disables all three toggles, forces QdToggle08 on, and then reloads the
                        // fee list for the current jjfs.
                        this.QdToggle08.IsEnabled = false;
                        QdToggle13.IsEnabled = false;
                        DEXM.IsEnabled = false;
                        QdToggle08.IsChecked = true;
                        LoadQCfys();
                    }

                    break;
            }
        }

        /// <summary>
        /// Always loads fee items, whatever jjfs is. When jjfs is 模板法, IsFeeItem tests Method3
        /// here.
        /// </summary>
        private void LoadQCfys()
        {
            this.lisbox_mb.ItemsSource = from s in BaseDbDefines.Mga.GetQCfys()
                                         where this.IsFeeItem(s)
                                         select s;
        }

        /// <summary>
        /// In window mode, closing by any route (including Close in OK_Click or Cancel_Click) calls
        /// EnableAll. In dialog mode it does nothing.
        /// </summary>
        private void win_dw_Closed(object sender, EventArgs e)
        {
            if (this.isxm)
            {
            }
            else
            {
                (App.Current as App).ka.EnableAll();
            }
        }

        /// <summary>
        /// Selects the whole name when the box gets focus, so typing replaces the current text.
        /// </summary>
        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txtname.SelectAll();
        }

        /// <summary>
        /// In window mode every mouse press on the window calls EnableAll; in dialog mode nothing
        /// happens.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.isxm)
            {
            }
            else
            {
                (App.Current as App).ka.EnableAll();
            }

        }

        /// <summary>
        /// In window mode EnableAll is also called each time the window loses activation.
        /// </summary>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            if (this.isxm)
            {
            }
            else
            {
                (App.Current as App).ka.EnableAll();
            }
        }

        /// <summary>
        /// Loads all lists, then selects the first list-box entry when there is one. Because of
        /// this, OK_Click writes an ID to Jsmb unless the list is empty or the user clears the
        /// selection.
        /// </summary>
        private void win_dw_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitData();
            if (this.lisbox_mb.Items.Count > 0)
            {
                this.lisbox_mb.SelectedIndex = 0;
            }
            if (this.error != null)
            {
                this.error.WriteErrorStack();
            }
        }
        /// <summary>
        /// Maps the toggles to jjfs in order: QdToggle08 gives 规费法, else QdToggle13 gives 电价法, else
        /// 模板法. It then rebuilds every list through InitData.
        /// </summary>
        private void Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)this.QdToggle08.IsChecked)
            {
                jjfs = EnumJJFF.规费法;
            }
            else if ((bool)this.QdToggle13.IsChecked)
            {
                jjfs = EnumJJFF.电价法;
            }
            else
            {
                jjfs = EnumJJFF.模板法;
            }

            // For statuses other than 0, 1, 5 and 7, the toggles are reset to QdToggle08, but jjfs
            // is set to 模板法 rather than 规费法. InitData then lists templates. For example, at status
            // index 3 with QdToggle13 checked, the handler ends with QdToggle08 checked and
            // templates listed.
            if (StatusComboBox.SelectedIndex != 0 && StatusComboBox.SelectedIndex != 1 && StatusComboBox.SelectedIndex != 5 && StatusComboBox.SelectedIndex != 7)
            {
                QdToggle08.IsChecked = true;
                QdToggle13.IsChecked = false;
                DEXM.IsChecked = false;
                jjfs = EnumJJFF.模板法;
            }
            InitData();
        }

        /// <summary>
        /// Convert.ToInt32 throws on an Id that is not numeric. Example outside isxm: 20000 passes;
        /// 20100 fails the modulus test; 110000 fails the upper bound.
        /// </summary>
        private bool IsProvinceItem(DiquList a)
        {
            if (!this.isxm)
            {
                return Convert.ToInt32(a.Id) >= 10000 && Convert.ToInt32(a.Id) < 110000 && Convert.ToInt32(a.Id) % 10000 == 0;
            }
            return a.Type1 != "2";
        }

        /// <summary>
        /// True for every item outside isxm; in isxm mode false only when Type1 is "5".
        /// </summary>
        private bool IsPricingMethodItem(DeList a)
        {
            return !this.isxm || a.Type1 != "5";
        }

        /// <summary>
        /// Accepts every item, so the region list is not filtered.
        /// </summary>
        private bool IsRegionItem(DiquList a)
        {
            return true;
        }

        /// <summary>
        /// An item must first match dqid through Fld. Then jjfs picks the column to test: 规费法 tests
        /// Method1, 电价法 tests Mthod2, and anything else tests Method3. A non-null column keeps the
        /// item only when it converts to 1. A null column keeps it. Example with 电价法: Mthod2 "1"
        /// keeps the item, "0" drops it, null keeps it.
        /// </summary>
        private bool IsFeeItem(Jjff a)
        {
            if (!(a.Fld == this.dqid))
            {
                return false;
            }
            switch (this.jjfs)
            {
                case EnumJJFF.规费法:
                    if (a.Method1 != null)
                    {
                        return Convert.ToInt32(a.Method1) == 1;
                    }
                    break;
                case EnumJJFF.电价法:
                    if (a.Mthod2 != null)
                    {
                        return Convert.ToInt32(a.Mthod2) == 1;
                    }
                    break;
                default:
                    if (a.Method3 != null)
                    {
                        return Convert.ToInt32(a.Method3) == 1;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// True for every item outside isxm; in isxm mode only items whose IsOk is "0" pass.
        /// </summary>
        private bool IsGclbItem(ZyList a)
        {
            return !this.isxm || a.IsOk == "0";
        }
    }
}
