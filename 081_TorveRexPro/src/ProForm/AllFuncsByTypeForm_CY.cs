/*
 * Shows the modules of one module type, grouped by application type, with a type menu on the left,
 * a search box, and a strip of home-page shortcuts. ShowLoad fills AllFunList and finalAppTypes,
 * builds the type buttons, then calls RefreshApplicationList and BindSetting. Those two methods
 * read both fields, so ShowLoad must run first. Searching, clicking a type and resizing only
 * rebuild or rearrange the right-hand panel. The shortcut strip switches between a compact row and
 * an expanded FunsSettingControl through IsConfigExpand. Saving in the settings dialog rebinds the
 * strip and asks the host form's desk control to reload its list.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using TorveRex.UI;
using LorroLin.Component;
using AlvorioWinLib.Common.Entity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public partial class AllFuncsByTypeForm_CY : BaseForm
    {
        /// <summary>
        /// Modules of moduleType only, copied from TBContext.AllModuleList in ShowLoad; searches
        /// and shortcut lookups run against this list.
        /// </summary>
        List<EpModule> AllFunList;
        /// <summary>
        /// Application types that have at least one module in AllFunList, sorted by orderno. It
        /// stays empty when the connectivity check in ShowLoad fails, which makes
        /// RefreshApplicationList fall back to a single group.
        /// </summary>
        List<PrefectureApplicationTypeList> finalAppTypes;
        /// <summary>
        /// Added to a group's Y to get the pnlRight scroll offset in OneAppType_Click: 48 + 48 +
        /// 160 = 256.
        /// </summary>
        int TopHeight = 48 + 48 + 160;
        /// <summary>
        /// Sent to the platform service as the module type, and used to filter AllFunList.
        /// </summary>
        string moduleType = "MODULE_TYPE";
        /// <summary>
        /// Starts false, so the compact shortcut row is shown first.
        /// </summary>
        bool IsConfigExpand;

        public AllFuncsByTypeForm_CY()
        {
            InitializeComponent();
        }

        private void AllFuncsByTypeFormNew_Load(object sender, EventArgs e)
        {
            // Only scrollbar styling happens on Load; the data is filled in by ShowLoad.
            SetControlStyle();
        }

        private void SetControlStyle()
        {
            // A zero height hides the horizontal scrollbar of the function list.
            flowPnlFunList.HScrollBar.Height = 0;
            flowPnlFunList.VScrollBar.Fillet = true;
            flowPnlFunList.VScrollBar.Width = 8;
            flowPnlFunList.VScrollBar.ShowArrow = false;
            flowPnlFunList.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            flowPnlFunList.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(186, 220, 239);
            flowPnlFunList.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(13, 94, 250);
            flowPnlFunList.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(13, 94, 250);
        }


        public override void ShowLoad()
        {
            // A fresh list on every call, so repeated loads never stack duplicate types; the left
            // menu is cleared for the same reason.
            finalAppTypes =
                new List<PrefectureApplicationTypeList>();
            fpnlApplicationType.Controls.Clear();

            AllFunList = new List<EpModule>(TBContext.AllModuleList);
            // The copy keeps TBContext.AllModuleList itself unfiltered.
            AllFunList = AllFunList.Where(a => a.ModuleType == moduleType).ToList();


            // When this check is false, no type buttons are built and finalAppTypes stays empty.
            if (ComFunction.IsNetConnectOrNoPlatform())
            {
                //加载应用类型
                var TempList = AllFunList.GroupBy(m => m.ApplicationType).Select(k => new { Type = k.Key }).ToList();

                // Each distinct module ApplicationType is looked up here by its type field. Types
                // with no entry are dropped, and where several entries share a type only the first
                // is kept.
                List<PrefectureApplicationTypeList> appTypes = TBContext.PrefectureInfo.applicationtypelist;


                foreach (var oneType in TempList)
                {
                    List<PrefectureApplicationTypeList> typelist = appTypes.Where(a => a.type == oneType.Type).ToList();
                    if (typelist.Count > 0)
                    {
                        finalAppTypes.Add(typelist[0]);
                    }
                }

                finalAppTypes = finalAppTypes.OrderBy(a => a.orderno).ToList();
                // Counts the buttons added; the "All" button makes it 1 before the per-type loop
                // starts.
                int i = 0;

                // The "All" button is tagged with the string "All", which OneAppType_Click checks
                // to scroll to the top instead of to a group.
                DSkinButton btnAllType = new DSkinButton
                {
                    Name = "全部",
                    Tag = "All",
                    Cursor = System.Windows.Forms.Cursors.Hand,
                };
                btnAllType.MouseEnter += Btn_MouseEnter;
                btnAllType.MouseLeave += Btn_MouseLeave;
                btnAllType.ShowButtonBorder = false;
                btnAllType.Radius = 4;
                btnAllType.TextAlign = ContentAlignment.MiddleLeft;
                btnAllType.TextInnerPadding = new Padding(15, 12, 15, 12);
                // Buttons are 10 px narrower than the menu so they fit inside it.
                btnAllType.Size = new System.Drawing.Size(fpnlApplicationType.Width - 10, 40);
                btnAllType.BaseColor = Color.Transparent;
                btnAllType.HoverColor = Color.FromArgb(236, 241, 246);
                btnAllType.PressColor = Color.FromArgb(236, 241, 246);
                btnAllType.Text = "全部";
                btnAllType.Font = new Font("微软雅黑", 15, FontStyle.Regular, GraphicsUnit.Pixel);
                btnAllType.ForeColor = Color.FromArgb(34, 34, 34);
                // Blue text and a grey back colour mark this button as selected when the menu is
                // first built.
                btnAllType.ForeColor = Color.FromArgb(13, 94, 250);
                btnAllType.BackColor = Color.FromArgb(236, 241, 246);
                btnAllType.Click += OneAppType_Click;
                fpnlApplicationType.Controls.Add(btnAllType);
                i++;


                foreach (var oneType2 in finalAppTypes)
                {
                    DSkinButton btn = new DSkinButton
                    {
                        Name = oneType2.typename,
                        Tag = oneType2,
                        Cursor = System.Windows.Forms.Cursors.Hand,
                    };
                    btn.MouseEnter += Btn_MouseEnter;
                    btn.MouseLeave += Btn_MouseLeave;
                    btn.ShowButtonBorder = false;
                    btn.Radius = 4;
                    btn.TextAlign = ContentAlignment.MiddleLeft;
                    btn.TextInnerPadding = new Padding(15, 12, 15, 12);
                    btn.Size = new System.Drawing.Size(fpnlApplicationType.Width - 10, 40);
                    btn.BaseColor = Color.Transparent;
                    btn.HoverColor = Color.FromArgb(236, 241, 246);
                    btn.PressColor = Color.FromArgb(236, 241, 246);
                    btn.Text = oneType2.typename;
                    btn.Font = new Font("微软雅黑", 15, FontStyle.Regular, GraphicsUnit.Pixel);
                    btn.ForeColor = Color.FromArgb(34, 34, 34);
                    if (i == 0)
                    {
                        btn.ForeColor = Color.FromArgb(13, 94, 250);
                        btn.BackColor = Color.FromArgb(236, 241, 246);
                    }

                    btn.Click += OneAppType_Click;
                    fpnlApplicationType.Controls.Add(btn);
                    i++;
                }
            }

            //显示功能
            RefreshApplicationList();

            BindSetting();
        }

        private void BindSetting()
        {
            //小组件
            Service_Platform service = new Service_Platform(new Dictionary<string, object>
            {
                { "userid", AdvanceTBGlobalInfo.gUser.UserGuid },
                { "moduletype",moduleType}
            });
            // The user's configured home-page apps, keyed by user GUID and module type.
            List<PrefectureApplication> allList = service.GetHomepageAppConfigWithDefault();

            int count = 0;
            //展示的集合
            List<EpModule> realAppList = new List<EpModule>();

            pnlMini.Controls.Clear();
            foreach (var app in allList)
            {
                // Configured apps that are missing from AllFunList are skipped and leave no gap,
                // because count only advances on a match.
                var foundApp = AllFunList.Find(p => p.applicationGuid == app.applicationguid);
                if (foundApp != null)
                {
                    FuncMiniControl appControl = new FuncMiniControl
                    {
                        AppInfo = foundApp
                    };
                    appControl.Size = new Size(70, 70);
                    // The tiles are 70 px wide but placed 50 px apart, so they overlap by 20 px:
                    // the third match sits at x = 100.
                    appControl.Location = new Point(count * 50, 0);
                    pnlMini.Controls.Add(appControl);
                    // Index 0 is the front of the z-order, so each later tile is drawn over the
                    // one before it.
                    pnlMini.Controls.SetChildIndex(appControl, 0);
                    count++;

                    realAppList.Add(foundApp);
                }
            }


            //主页功能展开设置
            pnlSettingExpand.Controls.Clear();

            // Gets only the matched apps in configuration order, and its two events drive the
            // dialog and the collapse back to the compact row.
            FunsSettingControl groupExpand = new FunsSettingControl()
            {
                AppTypeTitle = "全部",
                frmHomeBase = this.frmHomeBase,
                Dock = System.Windows.Forms.DockStyle.Top,
                AppList = realAppList,
                Margin = new System.Windows.Forms.Padding(0, 0, 0, 15)
            };
            //事件绑定
            groupExpand.DoOpenSetting += DoOpenSetting;
            groupExpand.DoExpand += DoExpand;
            pnlSettingExpand.Controls.Add(groupExpand);
            pnlSettingExpand.Invalidate();

            // Reapplies the current expand state, so rebinding after the dialog keeps whichever
            // view was open.
            SetControl();
        }


        private void SetControl()
        {
            if (IsConfigExpand)
            {
                // Controls.Find matches by Name, so the height only follows the settings control
                // when its Name is "FunsSettingControl". Otherwise the designer's 100 px remains.
                var findControls = pnlSettingExpand.Controls.Find("FunsSettingControl", true);
                if (findControls.Length > 0)
                {
                    pnlSettingExpand.Height = findControls[0].Height;
                }
            }

            pnlSettingMini.Visible = !IsConfigExpand;
            pnlSettingExpand.Visible = IsConfigExpand;
        }

        /// <summary>
        /// 打开首页功能设置
        /// </summary>
        private void DoOpenSetting(object sender, EventArgs e)
        {
            if (frmHomeBase != null)
            {
                // Shows the host form's mask while the modal dialog is open; the mask is hidden
                // again at the end whatever the dialog result.
                frmHomeBase.ShowLoadingMaskLayer(false, "");
            }
            frmHomeFuncsSetting newForm = new frmHomeFuncsSetting
            {
                TBContext = TBContext,
                frmHomeBase = frmHomeBase
            };
            // Owned by frmHomeBase; only an OK result triggers a rebind and a home refresh.
            var dr = newForm.ShowDialog(frmHomeBase);
            if (dr == DialogResult.OK)
            {
                BindSetting();
                //重新加载主页

                try
                {
                    if (frmHomeBase.Controls.Find(Properties.Resources.HomeDeskCtlNameNew, true).Length > 0)
                    {
                        DSkinUserControl obj = (DSkinUserControl)frmHomeBase.Controls.Find(Properties.Resources.HomeDeskCtlNameNew, true)[0];
                        // The newer desk control is not cast to a known type; its first public
                        // method named BindFuncList is called by reflection with no arguments.
                        var menods = obj.GetType().GetMethods().Where(p => p.Name == "BindFuncList").ToArray();
                        if (menods.Length > 0)
                        {
                            menods[0].Invoke(obj, new object[0] { });
                        }
                    }
                    else if (frmHomeBase.Controls.Find(Properties.Resources.HomeDeskCtlName, true).Length > 0)
                    {
                        Control obj = frmHomeBase.Controls.Find(Properties.Resources.HomeDeskCtlName, true)[0];
                        // The older desk control is reached through HomeDeskCtlBase and is
                        // refreshed only if it derives from that type.
                        if (obj is Base.HomeDeskCtlBase)
                        {
                            ((Base.HomeDeskCtlBase)obj).BindFuncList();
                        }
                    }
                }
                catch
                {
                }
            }
            // The empty catch swallows any refresh failure, so this mask removal is always
            // reached.
            if (frmHomeBase != null)
            {
                frmHomeBase.HideMaskLayer();
            }
        }



        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the search button.
            if (e.KeyCode == Keys.Return)
            {
                RefreshApplicationList(txtSearch.Text);
            }
        }

        private void RefreshApplicationList(string searchName = "")
        {
            if (flowPnlFunList.Controls.Count > 0)
            {
                flowPnlFunList.Controls.Clear();
            }

            // Case-insensitive substring match on ModuleName. An empty search text matches every
            // module.
            var realShowList = AllFunList.Where(a => a.ModuleName.ToLower().Contains(searchName.ToLower())).ToList();

            List<EpModule> appList = new List<EpModule>();

            // With no known types, every match goes into one group that is 40 px narrower than the
            // list; PnlRight_SizeChanged later widens it to full width.
            if (finalAppTypes.Count == 0)
            {
                FunsGroupControl group = new FunsGroupControl
                {
                    AppTypeTitle = "功能体验",
                    frmHomeBase = this.frmHomeBase,
                    Width = flowPnlFunList.Width - 40,
                    AppList = realShowList,
                    Margin = new System.Windows.Forms.Padding(0, 0, 0, 15)
                };
                flowPnlFunList.Controls.Add(group);
                flowPnlFunList.Invalidate();
            }

            foreach (var oneType in finalAppTypes)
            {
                // Groups follow finalAppTypes order. Types with no matches get no group, so
                // OneAppType_Click finds nothing for them.
                appList = realShowList.Where(a => a.ApplicationType == oneType.type).ToList();
                if (appList.Count != 0)
                {
                    FunsGroupControl group = new FunsGroupControl
                    {
                        frmHomeBase = this.frmHomeBase,
                        Width = flowPnlFunList.Width,
                        AppTypeTitle = oneType.typename,
                        AppList = appList,
                        Margin = new System.Windows.Forms.Padding(0, 0, 0, 15)
                    };

                    flowPnlFunList.Controls.Add(group);
                    flowPnlFunList.Invalidate();
                }
            }
            // The no-result view depends on the filtered count, not on how many groups were added.
            ShowNoResult(searchName, realShowList.Count > 0);
        }

        private void Btn_MouseLeave(object sender, EventArgs e)
        {
            DSkinButton btn = (DSkinButton)sender;
            // This also resets a selected button's text to dark grey; only its back colour keeps
            // the selection.
            btn.ForeColor = Color.FromArgb(34, 34, 34);
        }

        private void Btn_MouseEnter(object sender, EventArgs e)
        {
            DSkinButton btn = (DSkinButton)sender;
            btn.ForeColor = Color.FromArgb(13, 94, 250);
        }

        private void OneAppType_Click(object sender, EventArgs e)
        {
            DSkinButton btn = (DSkinButton)sender;

            foreach (var control in fpnlApplicationType.Controls)
            {
                if (control.GetType() == typeof(DSkinButton))
                {
                    // Selection is matched by Text, so every button sharing the clicked text turns
                    // blue and all the others are reset.
                    if (btn.Text == ((Control)control).Text)
                    {
                        ((Control)control).ForeColor = Color.FromArgb(13, 94, 250);
                        ((Control)control).BackColor = Color.FromArgb(236, 241, 246);
                    }
                    else
                    {
                        ((Control)control).ForeColor = Color.FromArgb(34, 34, 34);
                        ((Control)control).BackColor = Color.Transparent;
                    }
                }
            }

            if (btn.Tag.ToString() == "All")
            {
                // Both the scroll position and the scrollbar value are set so that they stay in
                // step.
                pnlRight.AutoScrollPosition = new Point(0, 0);
                pnlRight.VScrollBar.Value = 0;
            }
            else
            {
                foreach (var control in flowPnlFunList.Controls)
                {
                    if (control.GetType() == typeof(FunsGroupControl))
                    {
                        FunsGroupControl tempGContrl = (FunsGroupControl)control;
                        if (btn.Text == tempGContrl.AppTypeTitle)
                        {
                            // Example: a group at Y = 120 gives position 120 + 256 = 376.
                            int position = tempGContrl.Location.Y + TopHeight;
                            pnlRight.AutoScrollPosition = new Point(0, position);
                            pnlRight.VScrollBar.Value = position;
                        }
                    }
                }
            }
        }

        private void ShowNoResult(string SearchName = "", bool haveResult = true)
        {
            if (haveResult) //有搜索结果
            {
                flowPnlFunList.Visible = true;
                ctrNoResult1.Visible = false;
            }
            else//没有搜索结果
            {
                flowPnlFunList.Visible = false;
                ctrNoResult1.Visible = true;
                string message = "换个关键词试试吧~";
                if (!string.IsNullOrEmpty(SearchName))
                {
                    // The keyword is trimmed for display only; the search itself used the
                    // untrimmed text.
                    message = "没有找到包含“" + (SearchName.Trim()) + "”的功能";
                }
                else
                {
                    message = "暂时没有找到任何功能";
                }
                ctrNoResult1.lblNotice.Text = message;
            }
        }


        private void BtnSearch_Click(object sender, EventArgs e)
        {
            RefreshApplicationList(this.txtSearch.Text);
        }

        private void PnlRight_SizeChanged(object sender, EventArgs e)
        {
            // Skips resizing while the list has no width yet, so groups are never set to zero
            // width.
            if (flowPnlFunList.Width == 0)
            {
                return;
            }
            // Keeps each group as wide as the list after the panel is resized.
            foreach (var control in flowPnlFunList.Controls)
            {
                if (control.GetType() == typeof(FunsGroupControl))
                {
                    ((Control)control).Width = flowPnlFunList.Width;
                }
            }
        }

        private void LblExpand_Click(object sender, EventArgs e)
        {
            // Shows the expanded settings view; DoExpand, raised by that view, switches back to
            // the compact row.
            IsConfigExpand = true;
            SetControl();
        }

        private void DoExpand(object sender, EventArgs e)
        {
            IsConfigExpand = false;
            SetControl();
        }

        private void BtnSet_Click(object sender, EventArgs e)
        {
            // The settings button and the expanded control's DoOpenSetting event open the same
            // dialog.
            DoOpenSetting(sender, e);
        }

        private void pnlRight_Click(object sender, EventArgs e)
        {
            // Clicking empty space in the right panel takes the focus away from whichever child
            // held it.
            pnlRight.Focus();
        }
    }
}
