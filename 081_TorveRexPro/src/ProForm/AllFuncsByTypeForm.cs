/*
 * Shows installable modules grouped by application type, with type buttons on the left and module
 * groups on the right. ShowLoad must run first because it fills both AllFunList and finalAppTypes.
 * It picks a module type from the parent panel's name, loads modules offline or online, and keeps
 * only that type. Online, it matches the modules' application types against the prefecture type
 * list to build ordered buttons. RefreshApplicationList rebuilds the right-hand groups from the
 * two lists, search reruns it with the typed text, and a type button scrolls to the group whose
 * title equals its text.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Component;
using LorroLin.Component;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// 全部应用类型窗口
    /// </summary>
    public partial class AllFuncsByTypeForm : BaseForm
    {
        /// <summary>
        /// 存的下载和上传到应用商店的应用列表
        /// </summary>
        List<AlvorioWinLib.Common.Entity.EpModule> AllFunList;

        /// <summary>
        /// 最终符合条件的应用类型列表
        /// </summary>
        List<PrefectureApplicationTypeList> finalAppTypes;

        public AllFuncsByTypeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only styles the scroll bars here; module data is loaded later, in ShowLoad.
        /// </summary>
        private void AllFuncsByTypeForm_Load(object sender, EventArgs e)
        {
            SetControlStyle();
        }

        /// <summary>
        /// 设置控件样式
        /// </summary>
        private void SetControlStyle()
        {
            // A height of 0 hides the horizontal bar; groups are sized 40 px narrower than the
            // panel, so only vertical scrolling is used.
            flowPnlFunList.HScrollBar.Height = 0;
            flowPnlFunList.VScrollBar.Fillet = true;
            flowPnlFunList.VScrollBar.Width = 8;
            flowPnlFunList.VScrollBar.ShowArrow = false;
            flowPnlFunList.VScrollBar.BackColor = Color.Transparent;
            flowPnlFunList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
            flowPnlFunList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
            flowPnlFunList.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);
        }

        /// <summary>
        /// 窗口显示时加载
        /// </summary>
        public override void ShowLoad()
        {
            searchApplication.txtInfo.KeyDown += TxtInfo_KeyDown;

            // The parent's name selects the module type. "pplTabUPLoad" uses MOUDLETYPEOLD, while
            // "pplTabBinding" or any other name keeps the MOUDLETYPENEW default. mainPanel must
            // already have a parent when this runs.
            string parent = mainPanel.Parent.Name;
            string moduleType = Config.MOUDLETYPENEW;
            if (parent == "pplTabBinding")
            {
                moduleType = Config.MOUDLETYPENEW;
            }
            else if (parent == "pplTabUPLoad")
            {
                //如果是工具页面就用旧类型
                moduleType = Config.MOUDLETYPEOLD;
            }
            //如果是网络可联通
            finalAppTypes = new List<PrefectureApplicationTypeList>();
            // The offline branch builds no type buttons, so finalAppTypes stays empty and
            // RefreshApplicationList shows one "全部应用" group holding every module.
            if (!ComFunction.IsNetConnectOrNoPlatform())
            {
                //离线绑定页面从离线文件中获取
                AllFunList = ModuleHelper.ResetEpModulesNoNet(TBContext, frmHomeBase);
                AllFunList = AllFunList.Where(a => a.ModuleType == moduleType).ToList();
            }
            else
            {
                AllFunList = ModuleHelper.ResetEpModulesByAppNew(TBContext, frmHomeBase, false);
                AllFunList = AllFunList.Where(a => a.ModuleType == moduleType).ToList();

                //接口中的应用类型
                var appTtypesByApp = AllFunList.GroupBy(m => m.ApplicationType).Select(k => new { Type = k.Key }).ToList();
                //应用类型列表
                List<PrefectureApplicationTypeList> applicationtypelist = TBContext.PrefectureInfo.applicationtypelist;
                //筛选出符合条件的应用类型列表
                foreach (var oneType in appTtypesByApp)
                {
                    // Each distinct ApplicationType keeps only the first matching prefecture
                    // entry. Types with no entry are dropped, so their modules appear in no group
                    // whenever at least one other type matched.
                    var temp = applicationtypelist.Where(a => a.type == oneType.Type).ToList();
                    if (temp.Count > 0)
                    {
                        finalAppTypes.Add(temp[0]);
                    }
                }

                // Sorting by orderno gives buttons and groups the same order; for example, entries
                // with orderno 3 and 1 come out as 1, then 3.
                finalAppTypes = finalAppTypes.OrderBy(a => a.orderno).ToList();

                // The counter only marks the first button, which is drawn selected (blue text,
                // light background) to match the first group shown.
                int i = 0;
                //产生应用类型按钮
                foreach (PrefectureApplicationTypeList oneType in finalAppTypes)
                {
                    DSkinButton btn = new DSkinButton();
                    // OneAppType_Click matches buttons to groups by Text against AppTypeTitle, and
                    // both are set from typename.
                    btn.Name = oneType.typename;
                    btn.Tag = oneType;
                    btn.Cursor = Cursors.Hand;
                    btn.MouseEnter += Btn_MouseEnter;
                    btn.MouseLeave += Btn_MouseLeave;
                    btn.ShowButtonBorder = false;
                    btn.Radius = 4;
                    btn.TextAlign = ContentAlignment.MiddleLeft;
                    btn.TextInnerPadding = new System.Windows.Forms.Padding(15, 12, 15, 12);
                    // Making the button 10 px narrower than the panel puts each button on its own
                    // row of the flow panel.
                    btn.Size = new Size(fpnlApplicationType.Width - 10, 40);
                    btn.BaseColor = Color.Transparent;
                    btn.HoverColor = Color.FromArgb(236, 241, 246);
                    btn.PressColor = Color.FromArgb(236, 241, 246);
                    btn.Text = oneType.typename;
                    btn.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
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
            // Empty search text lists every loaded module.
            RefreshApplicationList();
        }

        /// <summary>
        /// 回车键搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the search button.
            if (e.KeyCode == Keys.Return)
            {
                RefreshApplicationList(searchApplication.Text);
            }
        }

        /// <summary>
        /// 根据搜索框刷新应用列表
        /// </summary>
        /// <param name="searchName"></param>
        private void RefreshApplicationList(string searchName = "")
        {
            // Old groups are removed before rebuilding, so repeated searches don't stack groups.
            if (flowPnlFunList.Controls.Count > 0)
            {
                flowPnlFunList.Controls.Clear();
            }

            // This is a case-insensitive substring match, and empty text matches every module
            // because Contains("") is true. For example, "map" matches "SiteMap". ModuleName must
            // not be null.
            List<AlvorioWinLib.Common.Entity.EpModule> finalApps = AllFunList.Where(a => a.ModuleName.ToLower().Contains(searchName.ToLower())).ToList();
            List<AlvorioWinLib.Common.Entity.EpModule> TempApps = new List<AlvorioWinLib.Common.Entity.EpModule>();
            //如果接口应用类型没有合格的就生成全部应用类型
            if (finalAppTypes.Count == 0)
            {
                //其他
                FunsGroupControl oParser = new FunsGroupControl();

                oParser.AppTypeTitle = "全部应用";
                oParser.frmHomeBase = frmHomeBase;
                // The width is kept 40 px below the panel's width; flowPnlFunList_SizeChanged
                // keeps this same gap on resize.
                oParser.Width = flowPnlFunList.Width - 40;
                oParser.AppList = finalApps;
                flowPnlFunList.Controls.Add(oParser);
                flowPnlFunList.Invalidate();
            }

            //产生列表的组件
            foreach (PrefectureApplicationTypeList oneType in finalAppTypes)
            {
                // Types with no modules left after filtering get no group, so their button then
                // has nothing to scroll to.
                TempApps = finalApps.Where(a => a.ApplicationType == oneType.type).ToList();
                if (TempApps.Count == 0)
                {
                    continue;
                }
                FunsGroupControl oParser = new FunsGroupControl();
                oParser.frmHomeBase = frmHomeBase;
                oParser.Width = flowPnlFunList.Width - 40;

                oParser.AppTypeTitle = oneType.typename;
                oParser.AppList = TempApps;
                flowPnlFunList.Controls.Add(oParser);
                flowPnlFunList.Invalidate();
            }

            //如果搜索没有结果的话看是否有结果
            ShowNoResult(searchName, finalApps.Count > 0);
        }

        /// <summary>
        /// Leaving a button restores dark text even on the selected one; its light background
        /// stays.
        /// </summary>
        private void Btn_MouseLeave(object sender, EventArgs e)
        {
            ((DSkinButton)sender).ForeColor = Color.FromArgb(34, 34, 34);
        }

        private void Btn_MouseEnter(object sender, EventArgs e)
        {
            ((DSkinButton)sender).ForeColor = Color.FromArgb(13, 94, 250);
        }

        /// <summary>
        /// 点击了某个应用类型按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OneAppType_Click(object sender, EventArgs e)
        {
            // The sender is one of the buttons built in ShowLoad.
            DSkinButton deobj = (DSkinButton)sender;

            foreach (Control cont in fpnlApplicationType.Controls)
            {
                // An exact type comparison skips any non-button controls in the panel.
                if (cont.GetType() == typeof(DSkinButton))
                {
                    // Buttons are matched by text, so two types sharing a typename would both be
                    // highlighted.
                    if (deobj.Text == cont.Text)
                    {
                        cont.ForeColor = Color.FromArgb(13, 94, 250);
                        cont.BackColor = Color.FromArgb(236, 241, 246);
                    }
                    else
                    {
                        cont.ForeColor = Color.FromArgb(34, 34, 34);
                        cont.BackColor = Color.Transparent;
                    }
                }
            }

            foreach (Control control in flowPnlFunList.Controls)
            {
                if (control.GetType() == typeof(FunsGroupControl))
                {
                    FunsGroupControl funsGroupControl = (FunsGroupControl)control;
                    if (deobj.Text == funsGroupControl.AppTypeTitle)
                    {
                        // Location.Y is relative to the visible area and AutoScrollPosition.Y is
                        // zero or negative, so subtracting gives the group's offset in the full
                        // content. For example, Y=120 while scrolled 300 px
                        // (AutoScrollPosition.Y=-300) gives 420. The setter takes this positive
                        // value.
                        int scrollTop = funsGroupControl.Location.Y - flowPnlFunList.AutoScrollPosition.Y;
                        flowPnlFunList.AutoScrollPosition = new Point(0, scrollTop);
                    }
                }
            }
        }

        private void flowPnlFunList_SizeChanged(object sender, EventArgs e)
        {
            // A zero width would set each group to -40, so resizing is skipped in that case.
            if (flowPnlFunList.Width == 0)
            {
                return;
            }

            foreach (Control control in flowPnlFunList.Controls)
            {
                if (control.GetType() == typeof(FunsGroupControl))
                {
                    // Uses the same 40 px gap as RefreshApplicationList.
                    control.Width = flowPnlFunList.Width - 40;
                }
            }
        }

        private void searchApplication_SearchClick(object sender, EventArgs e)
        {
            RefreshApplicationList(searchApplication.Text);
        }

        /// <summary>
        /// 显示空结果组件
        /// </summary>
        private void ShowNoResult(string SearchName = "", bool haveResult = true)
        {
            // Only one of the list and the no-result control is visible at a time.
            if (haveResult)
            {
                flowPnlFunList.Visible = true;
                ctrNoResult1.Visible = false;
                return;
            }

            flowPnlFunList.Visible = false;
            ctrNoResult1.Visible = true;
            string text = "暂未搜索到结果";
            // Whitespace-only text counts as non-empty here, so it shows the search message with
            // empty quotes after Trim.
            if (!string.IsNullOrEmpty(SearchName))
            {
                text = "应用名称含“" + SearchName.Trim() + "”的，暂未搜索到结果";
            }
            else
            {
                text = "暂无应用";
            }
            // The notice reads "暂无应用" when there was no search text, and otherwise names the
            // searched text.
            ctrNoResult1.lblNotice.Text = text;
        }
    }
}
