/*
 * Provides a collapsible group: a 60-pixel header with a title and an arrow, above a flow panel
 * holding NewCheckItem children. Its height comes from how many NewCheckItem children there are
 * and how many fit across one row. ChangeResultControlHeight sets the height in one step.
 * SetControlHeight flips the shared isDropDown flag and animates the height by DoEffectIndex
 * pixels per step. Both height paths and the arrow click raise DoInvalidate so the owner can lay
 * out again.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.Bizlogic.EntityPro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Detection.Properties;

namespace TorveRex.Detection.Component
{
    public class NewCheckResult : DSkinUserControl
    {
        private string _GroupName;

        public NewCheckResult()
        {
            // Starts expanded, which matches the up arrow set in InitializeComponent.
            isDropDown = true;
            // Throwaway NewCheckItem instances supply the default size: each animation step is one
            // item height, and each grid cell is an item enlarged by 60 pixels in width and 55 in
            // height.
            this.DoEffectIndex = new NewCheckItem().Height;
            chkItemWidth = new NewCheckItem().Width + 60;
            chkItemHeight = new NewCheckItem().Height + 55;
            InitializeComponent();
        }

        /// <summary>
        /// 是否改变LBL的颜色
        /// </summary>
        /// <param name="ChangeTitleColor"></param>
        public NewCheckResult(bool ChangeTitleColor)
        {
            isDropDown = true;
            this.DoEffectIndex = new NewCheckItem().Height;
            chkItemWidth = new NewCheckItem().Width + 60;
            chkItemHeight = new NewCheckItem().Height + 55;
            InitializeComponent();
            if (ChangeTitleColor)
            {
                // Only a true argument changes anything, turning the title black instead of the
                // designer grey.
                lblTitle.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Only stored and returned; nothing in this class reads it.
        /// </summary>
        public string GroupName
        {
            get
            {
                return _GroupName;
            }
            set
            {
                _GroupName = value;
            }
        }

        public bool IsDropDown
        {
            get
            {
                return isDropDown;
            }
            set
            {
                isDropDown = !value;
                // The opposite is stored first because the toggle inverts it, so the stored
                // state ends equal to the value assigned.
                SetControlHeight();
            }
        }

        #region 子项检测完成事件

        public event EventHandler<EventArgs> DoInvalidate;

        #endregion

        #region 当前类型下的子检测项数目

        /// <summary>
        /// 当前类型下的子检测项数目
        /// </summary>
        public int CurrentCheckItemCount
        {
            get
            {
                int result = 0;
                // Counts only NewCheckItem children, so any other control added to
                // panCheckItemList does not affect the height.
                foreach (var item in panCheckItemList.Controls)
                {
                    if (item is NewCheckItem)
                    {
                        result++;
                    }
                }
                return result;
            }
        }

        #endregion

        #region 改变分类检测项容器的高度

        /// <summary>
        /// 改变分类检测项容器的高度
        /// </summary>
        public void ChangeResultControlHeight()
        {
            try
            {
                //计算每行能显示几个检测项
                decimal Row = Math.Floor(
                    Convert.ToDecimal((this.Width - panCheckItemList.Padding.Left) * (decimal)1 /
                                      (chkItemWidth == 0
                                           ? 200
                                           : chkItemWidth))); //每行显示几个

                //当除数为0的时候，计算会报错
                Row = Convert.ToInt32(Row) == 0 ? 1 : Convert.ToInt32(Row);

                //总行数
                decimal TotalRow =
                    Math.Ceiling(
                        Convert.ToDecimal((CurrentCheckItemCount * (decimal)1 /
                                           ((decimal)Row))));

                // With no items the whole control, header included, shrinks to height 0.
                int RowCount = CurrentCheckItemCount == 0
                                   ? 0
                                   : Convert.ToInt32(Math.Ceiling(TotalRow));

                //改变自身高度
                this.Size = new Size(this.Size.Width,
                                     RowCount == 0
                                         ? 0
                                         : panCheckMsg.Height + chkItemHeight * RowCount);
            }
            catch
            { }

            // Raised with null sender and arguments, and also after a failed calculation, because
            // the catch above swallows any exception.
            if (DoInvalidate != null)
            {
                DoInvalidate(null, null);
            }
        }
        #endregion

        public class CheckItem
        {
            public string CheckName;
            public CheckResultState CheckState;
            public CheckResultState DefaultState;
            public string CheckTag;
            public string CheckIcon;
            public List<BSCheckEntity.BSCheckItemChild> CheckChild;

            public CheckItem()
            {
            }
        }

        /// <summary>
        /// Writing this field directly changes neither the arrow image nor the height; IsDropDown
        /// and SetControlHeight update both.
        /// </summary>
        public bool isDropDown;

        public enum CheckResultState
        {
            Error = 0,
            Correct = 1,
            Fault = -1
        }

        private delegate void CheckItemAddCallBack(CheckItem checkItem);

        #region 设置容器属性，使其根据检测内容改变大小

        /// <summary>
        /// 设置Control的属性使它能够自动得到下拉面板的高度
        /// </summary>
        private delegate void SetControlHeightCallBack();

        #endregion 设置容器属性，使其根据检测内容改变大小

        //根据子检测项动态计算高度
        #region 控制下拉面板显示和隐藏

        public void SetControlHeight()
        {
            // Off the UI thread, it polls until the handle exists, returning if the control is
            // disposed meanwhile, then re-runs itself on the UI thread with a blocking Invoke.
            if (this.InvokeRequired)
            {
                while (!IsHandleCreated)
                {
                    //解决窗体关闭时出现“访问已释放句柄“的异常问题
                    if (this.Disposing || this.IsDisposed)
                    {
                        return;
                    }
                }

                SetControlHeightCallBack scb = new SetControlHeightCallBack(SetControlHeight);
                this.Invoke(scb);
            }
            else
            {
                // The flag is flipped first, so each call reverses the state, and the arrow shows
                // the new state.
                isDropDown = !isDropDown;
                this.picDropDown.Image = isDropDown ? TorveRex.Detection.Properties.Resources.up : TorveRex.Detection.Properties.Resources.down;
                if (isDropDown)
                {
                    // Each step adds one item height; when the height reaches header + rows ×
                    // chkItemHeight, the step clamps to that value and returns false, otherwise it
                    // returns true.
                    this.DoEffect(10, () =>
                    {
                        this.Height += DoEffectIndex;
                        int RowCount = CurrentCheckItemCount == 0
                                           ? 0
                                           : CurrentCheckItemCount / (this.Width / chkItemWidth) + 1;
                        if (this.Height >= panCheckMsg.Height + chkItemHeight * RowCount)
                        {
                            this.Height = panCheckMsg.Height + chkItemHeight * RowCount;
                            return false;
                        }
                        return true;
                    });
                }
                else
                {
                    this.DoEffect(10, () =>
                    {
                        this.Height -= DoEffectIndex;
                        // Stops once within one step of the header height and snaps to exactly the
                        // header height, so only panCheckMsg stays visible.
                        if (this.Height <= panCheckMsg.Height + DoEffectIndex)
                        {
                            this.Height = panCheckMsg.Height;
                            return false;
                        }
                        return true;
                    });
                }
            }
        }

        #endregion

        #region 设置title子标签

        public void setControlChildLabel(string txt)
        {
            lblTitle.Text = txt;
        }

        public string getControlChildLabel()
        {
            return lblTitle.Text;
        }

        #endregion

        private readonly int chkItemWidth;
        /// <summary>
        /// Pixels added or removed per animation step; it is public, so callers can change the
        /// animation speed.
        /// </summary>
        public int DoEffectIndex;

        private readonly int chkItemHeight;

        #region 点击向上或向下按钮切换下拉面板显示和隐藏

        /// <summary>
        /// When the click collapses the group, the height is set to the header height at once
        /// rather than waiting for the animation; the click's sender and arguments are then passed
        /// on through DoInvalidate.
        /// </summary>
        private void picDropDown_Click(object sender, EventArgs e)
        {
            SetControlHeight();
            if (isDropDown == false)
            {
                this.Height = panCheckMsg.Height;
            }
            if (this.DoInvalidate != null)
            {
                DoInvalidate(sender, e);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panCheckMsg is added last, so it docks first and takes the top 60 pixels;
        /// panCheckItemList then fills the space left below it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewCheckResult));
            this.panCheckItemList = new DSkinFlowLayoutPanel();
            this.panCheckMsg = new DSkinPanel();
            this.lblTitle = new DSkinLabel();
            this.picLine = new PictureBox();
            this.picDropDown = new DSkinPictureBox();
            this.panCheckMsg.SuspendLayout();
            ((ISupportInitialize)(this.picLine)).BeginInit();
            this.SuspendLayout();
            // 
            // panCheckItemList
            // 
            this.panCheckItemList.AutoSize = true;
            this.panCheckItemList.BackColor = Color.Transparent;
            this.panCheckItemList.BitmapCache = false;
            this.panCheckItemList.Dock = DockStyle.Fill;
            this.panCheckItemList.Location = new Point(0, 60);
            this.panCheckItemList.Margin = new Padding(0);
            this.panCheckItemList.Name = "panCheckItemList";
            this.panCheckItemList.RightBottom = (Image)resources.GetObject("panCheckItemList.RightBottom");
            this.panCheckItemList.Size = new Size(1600, 200);
            this.panCheckItemList.TabIndex = 5;
            // 
            // panCheckMsg
            // 
            this.panCheckMsg.BackColor = Color.Transparent;
            this.panCheckMsg.Controls.Add(this.lblTitle);
            this.panCheckMsg.Controls.Add(this.picLine);
            this.panCheckMsg.Controls.Add(this.picDropDown);
            this.panCheckMsg.Cursor = Cursors.Arrow;
            this.panCheckMsg.Dock = DockStyle.Top;
            this.panCheckMsg.Location = new Point(0, 0);
            this.panCheckMsg.Margin = new Padding(0);
            this.panCheckMsg.Name = "panCheckMsg";
            this.panCheckMsg.RightBottom = (Image)resources.GetObject("panCheckMsg.RightBottom");
            this.panCheckMsg.Size = new Size(1600, 60);
            this.panCheckMsg.TabIndex = 4;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font(SystemFonts.DefaultFont.FontFamily, 24F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblTitle.Location = new Point(5, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(65, 35);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "";
            // 
            // picLine
            // 
            this.picLine.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.picLine.BackColor = Color.FromArgb(240, 240, 240);
            this.picLine.Location = new Point(5, 53);
            this.picLine.Name = "picLine";
            this.picLine.Size = new Size(1575, 3);
            this.picLine.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picLine.TabIndex = 2;
            this.picLine.TabStop = false;
            // 
            // picDropDown
            // 
            this.picDropDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picDropDown.Cursor = Cursors.Hand;
            this.picDropDown.Image = Resources.up;
            this.picDropDown.Images = new Image[] { Resources.up };
            this.picDropDown.Location = new Point(1551, 20);
            this.picDropDown.Name = "picDropDown";
            this.picDropDown.Size = new Size(30, 20);
            this.picDropDown.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picDropDown.TabIndex = 3;
            this.picDropDown.Click += new EventHandler(this.picDropDown_Click);
            // 
            // NewCheckResult
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panCheckItemList);
            this.Controls.Add(this.panCheckMsg);
            this.Name = "NewCheckResult";
            this.Size = new Size(1600, 260);
            this.panCheckMsg.ResumeLayout(false);
            this.panCheckMsg.PerformLayout();
            ((ISupportInitialize)(this.picLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components = null;
        private DSkinLabel lblTitle;
        private PictureBox picLine;
        private DSkinPictureBox picDropDown;
        /// <summary>
        /// Public because its height is the collapsed height and the base of every height
        /// calculation.
        /// </summary>
        public DSkinPanel panCheckMsg;
        public DSkinFlowLayoutPanel panCheckItemList;
    }
}
