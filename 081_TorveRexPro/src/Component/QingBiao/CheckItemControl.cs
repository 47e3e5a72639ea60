/*
 * Shows one check item as a round icon panel, a message line, a pass/fail badge and an optional
 * edit button. Message, IfCanEdit and State must be set before the control first loads, because
 * the Load handler reads them once to size the message line and to choose the badge's text and
 * colors, while keeping the badge hidden. Later, any thread may call ShowResult to reveal the
 * badge as already styled, or SetItemState to restyle and reveal it for a given state; both first
 * move onto the UI thread. SetItemState uses only its argument and does not store it in State.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Pro.Component.QingBiao
{
    public partial class CheckItemControl : DSkinUserControl
    {
        #region 属性

        /// <summary>
        /// 校验状态
        /// </summary>
        private CheckResultState state;
        /// <summary>
        /// Read only by the Load handler, so changing it after load alters nothing on screen; use
        /// SetItemState instead.
        /// </summary>
        public CheckResultState State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// 未审查状态
        /// </summary>
        private CheckResultState defaultState;
        public CheckResultState DefaultState
        {
            get { return defaultState; }
            set { defaultState = value; }
        }

        /// <summary>
        /// 是否存在子项
        /// </summary>
        private List<BSCheckEntity.BSCheckItemChild> childItems;
        public List<BSCheckEntity.BSCheckItemChild> ChildItems
        {
            get { return childItems; }
            set { childItems = value; }
        }

        /// <summary>
        /// 校验项文字信息
        /// </summary>
        private string message;
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// 是否显示编辑按钮
        /// </summary>
        private bool ifCanEdit;

        /// <summary>
        /// When true, the message line is narrowed and shifted to make room for btnEdit. It is read
        /// by the Load handler and by every SetItemState call, so a change takes effect at the next
        /// of these.
        /// </summary>
        public bool IfCanEdit
        {
            get { return ifCanEdit; }
            set { ifCanEdit = value; }
        }

        #endregion

        public CheckItemControl()
        {
            InitializeComponent();
            this.IfCanEdit = false;
        }

        /// <summary>
        /// Copies the properties onto the child controls when the control loads. The badge is
        /// hidden here and stays hidden until ShowResult or SetItemState reveals it.
        /// </summary>
        private void CheckItemControl_Load(object sender, EventArgs e)
        {
            this.lblCheckMsg.Text = this.Message;
            this.dSkinToolTip1.SetToolTip(this.lblCheckMsg, ComFunction.CutToolTip(this.lblCheckMsg.Text)); //改变悬浮框宽度
            this.lblState.Visible = false;
            // With IfCanEdit the label is 104 wide at x 18, spanning 18 to 122, so the 16-pixel
            // btnEdit at x 122 ends at 138 inside the 140-wide control. Otherwise the label takes
            // the full 140 from x 0. The Y position is kept in both cases.
            this.lblCheckMsg.Width = this.IfCanEdit ? 104 : 140;
            this.lblCheckMsg.Location = this.IfCanEdit ? new System.Drawing.Point(18, this.lblCheckMsg.Location.Y) : new System.Drawing.Point(0, this.lblCheckMsg.Location.Y);
            this.btnEdit.Visible = this.IfCanEdit;

            // Only the three named states restyle the control; any other value keeps the
            // designer's badge look, which is hidden at this point anyway.
            switch (State)
            {
                case CheckResultState.Correct:
                    this.lblState.Text = "已通过";
                    this.lblState.BackColor = Color.FromArgb(68, 218, 111);
                    this.lblState.DuiBackgroundRender.BorderColor = Color.FromArgb(68, 218, 111);
                    this.pnlIcon.DuiBackgroundRender.BorderColor = Color.FromArgb(68, 218, 111);
                    break;
                case CheckResultState.Error:
                    this.lblState.Text = "未通过";
                    this.lblState.DuiBackgroundRender.BorderColor = Color.FromArgb(255, 154, 86);
                    this.lblState.BackColor = Color.FromArgb(255, 154, 86);
                    this.pnlIcon.DuiBackgroundRender.BorderColor = Color.FromArgb(255, 154, 86);
                    break;
                case CheckResultState.Fault:
                    this.lblState.Text = "未通过";
                    this.lblState.BackColor = Color.LightGray;
                    this.lblState.DuiBackgroundRender.BorderColor = Color.LightGray;
                    this.lblCheckMsg.ForeColor = Color.LightGray;//背景灰色，文字也灰色
                    this.pnlIcon.BackColor = Color.LightGray;
                    this.pnlIcon.DuiBackgroundRender.BorderColor = Color.LightGray;//去掉鼠标指针效果
                    this.pnlIcon.Cursor = System.Windows.Forms.Cursors.Default;
                    this.lblState.Cursor = System.Windows.Forms.Cursors.Default;
                    this.picCheckIcon.Cursor = System.Windows.Forms.Cursors.Default;
                    break;
                default:
                    
                    break;
            }
        }

        #region 显示结果 能否点击状态

        /// <summary>
        /// Delegate types used to re-run the two public methods on the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void ShowResultCallBack();

        /// <summary>
        /// 显示校验结果
        /// </summary>
        public void ShowResult()
        {
            // Called off the UI thread: wait in a loop until the badge has a window handle,
            // returning with no effect if it is being or has been disposed, then run this same
            // method synchronously on the control's thread, where the else branch does the work.
            if (this.lblState.InvokeRequired)
            {
                while (!this.lblState.IsHandleCreated)
                {
                    if (this.lblState.Disposing || this.lblState.IsDisposed)
                    {
                        return;
                    }
                }
                ShowResultCallBack showResult = new ShowResultCallBack(ShowResult);
                this.Invoke(showResult);
            }
            else
            {
                // Only reveals and repaints the badge; its text and colors are whatever the Load
                // handler or SetItemState last set.
                this.lblState.Visible = true;
                this.lblState.Invalidate();
            }
        }

        private delegate void SetItemStateCallBack(CheckResultState checkState);

        /// <summary>
        /// 设置单个校验项状态
        /// </summary>
        public void SetItemState(CheckResultState checkState)
        {
            // Same thread switching as ShowResult, with checkState passed through Invoke so the
            // re-entered call gets the same argument.
            if (this.lblState.InvokeRequired)
            {
                while (!this.lblState.IsHandleCreated)
                {
                    if (this.lblState.Disposing || this.lblState.IsDisposed)
                    {
                        return;
                    }
                }
                SetItemStateCallBack setItemState = new SetItemStateCallBack(SetItemState);
                this.Invoke(setItemState, checkState);
            }
            else
            {
                // Repeats the Load handler's layout, so an IfCanEdit change made after load is
                // applied here.
                this.lblCheckMsg.Width = this.IfCanEdit ? 104 : 140;
                this.lblCheckMsg.Location = this.IfCanEdit ? new System.Drawing.Point(18, this.lblCheckMsg.Location.Y) : new System.Drawing.Point(0, this.lblCheckMsg.Location.Y);
                this.btnEdit.Visible = this.IfCanEdit;
                this.lblState.Visible = true;
                // Clears whatever image picChking holds before the badge is styled.
                this.picChking.Image = null;

                // Unlike the Load handler, Correct and Error here also set the message color and
                // the icon background, so a later call can move an item between those two states.
                switch (checkState)
                {
                    case CheckResultState.Correct:
                        this.lblState.Text = "已通过";
                        this.lblState.BackColor = Color.FromArgb(68, 218, 111);
                        this.lblState.DuiBackgroundRender.BorderColor = Color.FromArgb(68, 218, 111);
                        this.lblCheckMsg.ForeColor = Color.FromArgb(51, 51, 51);
                        this.pnlIcon.BackColor = Color.FromArgb(68, 218, 111);
                        this.pnlIcon.DuiBackgroundRender.BorderColor = Color.FromArgb(68, 218, 111);
                        break;
                    case CheckResultState.Error:
                        this.lblState.Text = "未通过";
                        this.lblState.BackColor = Color.FromArgb(255, 154, 86);
                        this.lblState.DuiBackgroundRender.BorderColor = Color.FromArgb(255, 154, 86);
                        this.lblCheckMsg.ForeColor = Color.FromArgb(255, 154, 86);
                        this.pnlIcon.BackColor = Color.FromArgb(255, 154, 86);
                        this.pnlIcon.DuiBackgroundRender.BorderColor = Color.FromArgb(255, 154, 86);
                        break;
                    // Unlike the other two cases, this one also sets the cursors on the icon
                    // panel, its picture and the badge to Default.
                    case CheckResultState.Fault:
                        this.lblState.Text = "未通过";
                        this.lblState.BackColor = Color.LightGray;
                        this.lblState.DuiBackgroundRender.BorderColor = Color.LightGray;
                        this.lblCheckMsg.ForeColor = Color.LightGray;//背景灰色，文字也灰色
                        this.pnlIcon.BackColor = Color.LightGray;
                        this.pnlIcon.DuiBackgroundRender.BorderColor = Color.LightGray;//去掉鼠标指针效果
                        this.pnlIcon.Cursor = System.Windows.Forms.Cursors.Default;
                        this.lblState.Cursor = System.Windows.Forms.Cursors.Default;
                        this.picCheckIcon.Cursor = System.Windows.Forms.Cursors.Default;
                        break;
                    // Any other value leaves the badge visible with the text and colors it last
                    // had.
                    default:

                        break;
                }
            }
        }

        #endregion
    }
   
}
