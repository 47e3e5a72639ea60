/*
 * Shows a horizontal strip of step buttons built from a StepInfo list and controls moving between
 * them. RefreshStepPanel rebuilds the items and tags each button with display type, group and
 * status, which StepStatus styles and the mouse handlers read back. A click, or SelectStepItem,
 * raises StepCheck and refuses the move while lower groups hold unfinished steps; otherwise it
 * records SelStepNum, raises StepClick and rebuilds the strip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using System.Runtime.InteropServices;
using TalreNex.Entities;
using TalreNex.Controls;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm.DocumentOptimize {
    public partial class OptStepMenu : DSkin.Controls.DSkinUserControl {

        public event EventHandler StepClick;
        /// <summary>
        /// Raised at the start of every click, before the group check and the null-sender return,
        /// so listeners run even when the move is refused.
        /// </summary>
        public event EventHandler StepCheck;
        public TBContext TBContext;

        /// <summary>
        /// Compared with NaviStepDisplayType; the matching step is drawn with status 2 on each
        /// rebuild.
        /// </summary>
        private string _selStepNum;
        /// <summary>
        /// 选中步骤标签
        /// </summary>
        public string SelStepNum {
            get { return _selStepNum; }
            set { _selStepNum = value; }
        }
        private string _selStepInfo;
        /// <summary>
        /// 选中步骤内部标签
        /// </summary>
        public string SelStepInfo {
            get { return _selStepInfo; }
            set { _selStepInfo = value; }
        }
        /// <summary>
        /// Parsed from the clicked tag; steps in lower groups must be Finished before this group
        /// opens.
        /// </summary>
        private int _selNaviGroup;

        public int SelNaviGroup {
            get { return _selNaviGroup; }
            set { _selNaviGroup = value; }
        }
        private List<TalreNex.Entities.StepInfo> _steps;
        /// <summary>
        /// 步骤列表
        /// </summary>
        public List<TalreNex.Entities.StepInfo> Steps {
            get { return _steps; }
            set { _steps = value; }
        }

        private StepType type;

        /// <summary>
        /// 刷新当前菜单
        /// </summary>
        public void RefreshStepPanel(List<StepInfo> steps) {
            Steps = steps;
            menuListBox.Items.Clear();
            // Counts added items so the last one, where it equals steps.Count, hides its arrow;
            // with three steps only the third does.
            int type = 0;
            foreach (StepInfo step in steps) {
                bool IsShowLine = false;
                StepMenuItem Item = new StepMenuItem(step.NaviStepItemsName);
                Item.btnStep.MouseClick += new EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(btnStep_MouseClick);
                Item.btnStep.MouseEnter += new EventHandler<MouseEventArgs>(btnStep_MouseEnter);
                Item.btnStep.MouseLeave += new EventHandler(btnStep_MouseLeave);
                Item.IsShowLine = IsShowLine;
                // StepStatus must run after this, since it rebuilds the tag from these two parts:
                // display type "D" in group "2" gives "D|2", then "D|2|0".
                Item.btnStep.Tag = step.NaviStepDisplayType + "|" + step.NaviStepGroup;
                StepStatus(Item, this.type, Convert.ToInt32(step.NaviStepState));
                if (step.NaviStepDisplayType == SelStepNum) {
                    StepStatus(Item, this.type, 2);//使这一步出现选中效果
                }
                type++;
                if (type == steps.Count) {
                    Item.lblArrow.Visible = false;
                }
                menuListBox.Items.Add(Item);
            }
            this.Invalidate();
            Application.DoEvents();
            this.Refresh();
        }
        public OptStepMenu() {
            InitializeComponent();
        }

        /// <summary>
        /// 选择步骤
        /// </summary>
        /// <param name="selStepNum"></param>
        public void SelectStepItem(string selStepNum) {
            // A throwaway label carries the tag so programmatic selection goes through the same
            // check and events as a real click.
            DSkin.DirectUI.DuiLabel btnStep = new DSkin.DirectUI.DuiLabel();
            // The group part after '|' is taken from the matching step so the click handler can
            // parse it.
            StepInfo selStep = Steps.Find(a => a.NaviStepDisplayType == selStepNum);
            btnStep.Tag = selStepNum + "|" + (selStep != null ? selStep.NaviStepGroup : "");
            btnStep_MouseClick(btnStep, null);
        }
        private void btnStep_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e) {
            if (StepCheck != null) {
                StepCheck(this, EventArgs.Empty);
            }
            if (sender == null) { return; }
            // The group part must parse as an integer, as must NaviStepGroup on every step for the
            // query below.
            SelNaviGroup = int.Parse(((DSkin.DirectUI.DuiLabel)sender).Tag.ToString().Split('|')[1]);
            StepInfo ss = Steps.Find(a => a.NaviStepDisplayType == ((DSkin.DirectUI.DuiLabel)sender).Tag.ToString().Split('|')[0].ToString());
            // Only steps in strictly lower groups that are not Finished block; same-group steps
            // never do. With groups 1, 2, 3 and an unfinished group-1 step, clicking an unfinished
            // group-3 step is refused.
            List<StepInfo> errorstep = Steps.Where(a => int.Parse(a.NaviStepGroup) < SelNaviGroup && a.NaviStepState != StepInfo.StepState.Finished).ToList();
            // A Finished target is always reachable; a refusal returns before SelStepNum changes
            // or StepClick is raised.
            if (ss != null && ss.NaviStepState != StepInfo.StepState.Finished && errorstep.Count > 0) {
                string error = "请先完成步骤";
                foreach (StepInfo info in errorstep) {
                    error = error + "\r\n" + info.NaviStepItemsName;

                }
                if (errorstep.Count == 1) {
                    error = error.TrimStart('\r').TrimStart('\n');
                }
                MsgBox.ShowInformation(error);
                return;
            }

            if (sender != null) {
                SelStepNum = ((DSkin.DirectUI.DuiLabel)sender).Tag.ToString().Split('|')[0];

            }
            if (StepClick != null) {
                StepClick(this, EventArgs.Empty);
            }
            Refresh();
            // Rebuilding recreates every item and its handlers, moving the highlight to the new
            // SelStepNum.
            RefreshStepPanel(this.Steps);
        }
        private void btnStep_MouseEnter(object sender, MouseEventArgs e) {
            DSkin.DirectUI.DuiButton btnStep = sender as DSkin.DirectUI.DuiButton;
            // Part 2 is the status StepStatus wrote; the current step keeps white text on hover.
            if (btnStep.Tag.ToString().Split('|')[2] != "2") {
                btnStep.ForeColor = Color.FromArgb(46, 108, 249);
            }

        }
        private void btnStep_MouseLeave(object sender, EventArgs e) {
            DSkin.DirectUI.DuiButton btnStep = sender as DSkin.DirectUI.DuiButton;
            // Restores each status's colour from StepStatus; any other status keeps the hover
            // colour.
            switch (btnStep.Tag.ToString().Split('|')[2]) {
                case "0":
                    btnStep.ForeColor = Color.FromArgb(117, 141, 172);
                    break;
                case "1":
                    btnStep.ForeColor = Color.FromArgb(56, 173, 139);
                    break;
                case "2":
                    btnStep.ForeColor = Color.White;
                    break;
            }
        }
        /// <summary>
        /// 进行颜色初始化设置
        /// </summary>
        /// <param name="os"></param>
        /// <param name="type"></param>
        /// <param name="iStatus"></param>
        public void StepStatus(StepMenuItem os, StepType type, int iStatus) {
            // Statuses 0, 1 and 2 set grey-blue, green or white text; other values leave ForeColor
            // but still name images.
            switch (iStatus) {
                case 0:
                    //值为0代表为开始没有任何操作                  
                    os.btnStep.ForeColor = Color.FromArgb(117, 141, 172);
                    break;
                case 1:
                    //值为1代表选完文件
                    os.btnStep.ForeColor = Color.FromArgb(56, 173, 139);
                    break;
                case 2:
                    //值为2当前步骤
                    os.btnStep.ForeColor = Color.White;
                    break;
            }

            Image _arrowName = GetBackgroundImage(OptStepMenu.StepType.OptArrow, iStatus);
            os.lblArrow.BackgroundImage = _arrowName;
            os.btnStep.NormalImage = GetBackgroundImage(type, iStatus);
            if (iStatus != 2) {
                os.btnStep.HoverImage = Properties.Resources.OptStepButton_Hover;
            } else {
                os.btnStep.HoverImage = null;
            }
            // Needs at least two '|' parts; an old third part is replaced, so a second call gives
            // "D|2|2", not four parts.
            os.btnStep.Tag = os.btnStep.Tag.ToString().Split('|')[0] + "|" + os.btnStep.Tag.ToString().Split('|')[1] + "|" + iStatus.ToString();
        }

        private Image GetBackgroundImage(StepType type, int index) {
            // OptStepButton with status 1 gives "OptStepButton_1"; OptArrow always gives
            // "OptArrow", whatever the status.
            string image = type == StepType.OptArrow ? type.ToString() : type.ToString() + "_" + index.ToString();
            return ResourceHelper.getImageFromResource("TorveRex.Pro;TorveRex.Pro.Properties.Resources." + image);
        }

        /// <summary>
        /// Member names go verbatim into resource names, so renaming one changes which image loads.
        /// </summary>
        public enum StepType : short {
            OptStepButton,
            OptArrow,
        }

    }
}
