/*
 * Shows a titled, collapsible list of check results: a header panel with an icon, a title and a
 * drop-down picture sits above a flow panel that holds one CheckItemControl per check. Items come
 * either from CheckList when the control loads or one at a time through CheckItemAdd.
 * CheckItemAdd, ShowResult and SetControlHeight move calls made on other threads onto the UI
 * thread with a blocking Invoke. After each addition the height is recomputed from how many items
 * fit per row, and clicking the header arrow animates the height up or down one row per step.
 * DoInvalidate is raised after height recalculation and after header clicks, so a host can lay
 * itself out again.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using AlvorioPublic;
using static TorveRex.Bizlogic.EntityPro.BSCheckEntity;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.Component.QingBiao
{
    public partial class CheckResultControl : DSkinUserControl
    {
        #region 预处理事件

        /// <summary>
        /// 重新绘制事件
        /// </summary>
        public event EventHandler<EventArgs> DoInvalidate;

        #endregion

        #region 全局参数、构造函数

        /// <summary>
        /// Only stored and returned by TitleTag; nothing else in this control reads it.
        /// </summary>
        private string _titleTag;
        /// <summary>
        /// 前置检测列表信息
        /// </summary>
        public List<CheckItem> CheckList;
        /// <summary>
        ///  前置检测列表中每一项宽度、每一行高度
        /// </summary>
        private readonly int chkItemWidth;
        /// <summary>
        /// Height of one row of items, multiplied by the line count from GetCheckItemLine to size
        /// the list area.
        /// </summary>
        private readonly int chkItemHeight;
        /// <summary>
        /// 前置检测结果列表是否展开
        /// </summary>
        private bool isDropDown;
        /// <summary>
        /// 前置检测列表 点击 展开/折叠 每一下增减高度
        /// </summary>
        public int DoEffectIndex;
        public CheckResultControl()
        {
            CheckList = new List<CheckItem>();
            // Adds 60 to the item width to cover the 30-pixel left and right margins that
            // CheckItemAdd gives each item, so the per-row count includes them.
            chkItemWidth = new CheckItemControl().Width + 60;
            chkItemHeight = new CheckItemControl().Height;//每一行高度
            // Starts expanded, matching the up-arrow image the designer sets on picDropDown.
            isDropDown = true;
            // One row height per animation step, so expanding or collapsing moves one row at a
            // time.
            DoEffectIndex = new CheckItemControl().Height;//点击 展开/折叠 每一下增减高度
            InitializeComponent();
        }
        #endregion
        #region 公有属性

        /// <summary>
        /// Counts only CheckItemControl children of the list panel, so other child controls never
        /// add rows.
        /// </summary>
        public int CurrentCheckItemCount
        {
            get
            {
                int result = 0;
                foreach (Control ctl in panCheckItemList.Controls)
                {
                    if (ctl is CheckItemControl)
                    {
                        result++;
                    }
                }
                return result;
            }
        }
        public string CheckTitle
        {
            get
            {
                return lblCheckTitle.Text;
            }
            set
            {
                // A null title is ignored and the previous text is kept.
                if (value != null)
                {
                    lblCheckTitle.Text = value;
                }
            }
        }
        public string TitleTag
        {
            get
            {
                return _titleTag;
            }
            set
            {
                _titleTag = value;
            }
        }
        public Image picTitle
        {
            get
            {
                return picCheckTitle.BackgroundImage;
            }
            set
            {
                // A null image is ignored and the current background image stays.
                if (value != null)
                {
                    picCheckTitle.BackgroundImage = value;
                }
            }
        }
        #endregion

        #region 事件处理

        #region 界面级

        /// <summary>
        /// 控件加载时，按检测列表生成检测项
        /// </summary>
        private void CheckResultControl_Load(object sender, EventArgs e)
        {
            lblCheckTitle.Text = CheckTitle;
            // Items from CheckList get only name, state and tag; unlike CheckItemAdd, no icon,
            // child items, default state or edit flag are applied.
            foreach (CheckItem item in CheckList)
            {
                CheckItemControl chkItem = new CheckItemControl();
                chkItem.Message = item.CheckName;
                chkItem.State = item.CheckState;
                chkItem.Tag = item.CheckTag;
                panCheckItemList.Controls.Add(chkItem);
            }
            ChangeResultControlHeight();
        }
        private delegate void CheckItemAddCallBack(CheckItem checkItem);
        /// <summary>
        /// 前置检测结果列表新增子项目方法
        /// </summary>
        /// <param name="checkItem"></param>
        public void CheckItemAdd(CheckItem checkItem)
        {
            //判断是不是非UI线程调用的，是的话返回true，不然返回false。
            if (panCheckItemList.InvokeRequired)
            {
                // Loops until the panel's handle exists, since Invoke needs one, and returns
                // without adding anything if the panel is being or has been disposed.
                while (!panCheckItemList.IsHandleCreated)
                {
                    if (panCheckItemList.Disposing || panCheckItemList.IsDisposed) return;
                }

                //委托用于调用自己这个方法
                CheckItemAddCallBack callback = new CheckItemAddCallBack(CheckItemAdd);
                //使用Invoke方式调用主线程，而且是阻塞式的。
                Invoke(callback, new object[] { checkItem });

            }
            else
            {
                CheckItemControl chkItem = new CheckItemControl();
                chkItem.Message = checkItem.CheckName;
                chkItem.ChildItems = checkItem.CheckChild;
                Image img = null;
                // An icon spec of the form "first;second" is split, and both parts are passed to
                // ResourceHelper.GetImage; text without ';' skips this lookup.
                if (!string.IsNullOrEmpty(checkItem.CheckIcon) && checkItem.CheckIcon.Contains(';'))
                {
                    img = ResourceHelper.GetImage(checkItem.CheckIcon.Split(';')[0], checkItem.CheckIcon.Split(';')[1]);
                }
                // With no icon found, falls back to a project resource named after CheckName, but
                // only when the name has no '.'; a name "Net" would look up
                // TorveRex.Pro.Properties.Resources.Net.
                if (img == null && !checkItem.CheckName.Contains('.'))
                {
                    img = ResourceHelper.GetImage(EFILE.EPFILE, "TorveRex.Pro.Properties.Resources." + checkItem.CheckName.Replace(".", ""));
                }
                if (img != null)
                {
                    chkItem.picCheckIcon.BackgroundImage = img;
                }
                // The new item gets the in-progress image, and the loop below clears it from every
                // item already in the panel, so only the newest shows it.
                chkItem.picChking.Image = TorveRex.Pro.Properties.Resources.chkIng;
                chkItem.State = checkItem.CheckState;
                chkItem.DefaultState = checkItem.DefaultState;
                // The same tag goes on the item and on its icon panel, state label and icon
                // picture, so each of those parts carries it.
                chkItem.Tag = checkItem.CheckTag;
                chkItem.pnlIcon.Tag = checkItem.CheckTag;
                chkItem.lblState.Tag = checkItem.CheckTag;
                chkItem.picCheckIcon.Tag = checkItem.CheckTag;
                chkItem.IfCanEdit = checkItem.CanEdit;
                chkItem.Margin = new Padding(30, 0, 30, 0);
                //将前置检测页面前面的圆圈检测中状态去掉
                foreach (Control item in panCheckItemList.Controls)
                {
                    if (item.GetType() == typeof(CheckItemControl))
                    {
                        ((CheckItemControl)item).picChking.Image = null;
                    }
                }
                panCheckItemList.Controls.Add(chkItem);
                // Recomputes the height after each addition, which also raises DoInvalidate.
                ChangeResultControlHeight();
            }
        }

        private delegate void ShowResultCallBack();
        /// <summary>
        /// 展示各检测项的状态信息
        /// </summary>
        public void ShowResult()
        {
            if (panCheckItemList.InvokeRequired)
            {
                while (!panCheckItemList.IsHandleCreated)
                {
                    if (panCheckItemList.Disposing || panCheckItemList.IsDisposed) return;
                }
                ShowResultCallBack callback = new ShowResultCallBack(ShowResult);
                Invoke(callback);
            }
            else
            {
                // Reveals the state label on every item in the panel.
                foreach (Control item in panCheckItemList.Controls)
                {
                    if (item is CheckItemControl)
                    {
                        ((CheckItemControl)item).lblState.Visible = true;//前置检测控件的状态信息
                    }
                }
            }
        }

        #endregion

        #region 工作

        /// <summary>
        /// 调用该方法，前置检测结果控件会根据前置检测项的信息重画自身控件高度
        /// </summary>
        public void ChangeResultControlHeight()
        {
            try
            {
                // Zero lines give a height of 0, hiding the header as well; otherwise the expanded
                // height is the header plus chkItemHeight per line, and the collapsed height is
                // just the header.
                int lt = GetCheckItemLine();
                int position = base.Size.Width;
                this.Size = new System.Drawing.Size(position, lt == 0 ? 0 : (isDropDown ? panCheckMsg.Height + chkItemHeight * lt : panCheckMsg.Height));
            }
            catch { }
            // Raised even if resizing threw, with a null sender and null args.
            if (DoInvalidate != null)
            {
                DoInvalidate(null, null);
            }
        }
        /// <summary>
        /// 获得前置检测 消息头部状态
        /// </summary>
        public bool IsDropDown
        {
            get { return isDropDown; }
            // Assigning runs SetControlHeight, which toggles isDropDown and animates toward the
            // resulting state.
            set
            {
                isDropDown = value;
                SetControlHeight();
            }
        }
        private delegate void SetControlHeightCallBack();
        /// <summary>
        /// 设置前置检测结果控件高度
        /// </summary>
        private void SetControlHeight()
        {
            if (this.InvokeRequired)
            {
                // Same wait as in CheckItemAdd: it needs a handle for Invoke and gives up if the
                // control is disposed.
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed) return;
                }
                SetControlHeightCallBack callback = new SetControlHeightCallBack(SetControlHeight);
                Invoke(callback);
            }
            else
            {
                // Flips the expanded state here; picDropDown_Click relies on this toggle rather
                // than changing isDropDown itself.
                isDropDown = isDropDown ? false : true;
                picDropDown.Image = isDropDown ? Properties.Resources.combox_Up : Properties.Resources.combox_Down;
                if (isDropDown)
                {
                    // Each step grows the height by DoEffectIndex and returns false once the full
                    // height for the current line count is reached, clamping to it; otherwise it
                    // returns true.
                    this.DoEffect<CheckResultControl>(10, () =>
                    {
                        this.Height += DoEffectIndex;
                        int checkItemLine = GetCheckItemLine();
                        // With no items there is nothing to expand, so the state and arrow flip
                        // back, and the check below clamps the height to the header alone.
                        if (checkItemLine == 0)
                        {
                            isDropDown = isDropDown ? false : true;
                            picDropDown.Image = isDropDown ? Properties.Resources.combox_Up : Properties.Resources.combox_Down;
                        }
                        if (this.Height >= this.panCheckMsg.Height + this.chkItemHeight * checkItemLine)
                        {
                            this.Height = this.panCheckMsg.Height + this.chkItemHeight * checkItemLine;
                            return false;
                        }
                        return true;
                    });
                }
                else
                {
                    this.DoEffect<CheckResultControl>(10, () =>
                    {
                        this.Height -= DoEffectIndex;
                        // Snaps to the header height once within one step of it, so shrinking
                        // never goes below the header.
                        if (this.Height <= this.panCheckMsg.Height + this.DoEffectIndex)
                        {
                            this.Height = this.panCheckMsg.Height;
                            return false;
                        }
                        return true;
                    });
                }
            }
        }
        /// <summary>
        /// 通过控件宽度计算 应该展示几行content
        /// </summary>
        /// <returns></returns>
        private int GetCheckItemLine()
        {
            // Example: width 1070 minus padding 50 leaves 1020, and with chkItemWidth 340 that
            // gives floor(1020/340) = 3 items per line; 7 items then need ceil(7/3) = 3 lines.
            decimal everyLineCount = Math.Floor(Convert.ToDecimal((this.Width - this.panCheckItemList.Padding.Left) * 1.000M / (chkItemWidth == 0 ? 200 : chkItemWidth)));
            // At least one item per line, even when the control is narrower than one item.
            var tv = Convert.ToInt32(everyLineCount) == 0 ? 1 : Convert.ToInt32(everyLineCount);
            decimal totalLine = Math.Ceiling(Convert.ToDecimal(this.CurrentCheckItemCount * 1.0000M / tv));
            // No items give 0 lines, which ChangeResultControlHeight turns into a height of 0.
            return this.CurrentCheckItemCount == 0 ? 0 : Convert.ToInt32(Math.Ceiling(totalLine));//总行数
        }
        #endregion
        /// <summary>
        /// 展开折叠按钮的事件处理
        /// </summary>
        private void picDropDown_Click(object sender, EventArgs e)
        {
            //切换展开/折叠状态
            SetControlHeight();
            if (!isDropDown)
            {
                // When the toggle has just collapsed the list, the header height is set at once.
                base.Height = panCheckMsg.Height;
            }
            if (DoInvalidate != null)
            {
                // Unlike ChangeResultControlHeight, this passes on the click's sender and args.
                DoInvalidate(sender, e);
            }
        }
        #endregion
    }
}
