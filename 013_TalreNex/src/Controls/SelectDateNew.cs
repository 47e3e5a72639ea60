/*
 * Wraps a DSkin date picker with a calendar icon and a clear button, and exposes a nullable
 * starting date, a format string and the formatted text. The selDate and FormateDate values are
 * plain fields that OnLoad reads to set up the picker; from then on the picker holds the state,
 * and selDate is never written back. Clearing blanks the picker's Format and Text but leaves its
 * DateTime, and the next DateTimeChanged restores FormateDate, so empty Text is what marks "no
 * date". Clearing and picker changes both raise OnDateChanged.
 */
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    /// <summary>
    /// 日期控件
    /// </summary>
    public class SelectDateNew : DSkinUserControl
    {
        /// <summary>
        /// 默认日期
        /// </summary>
        private DateTime? defaultDate = null;

        /// <summary>
        /// 当前选择的日期
        /// </summary>
        private DateTime? _selDate = null;

        /// <summary>
        /// 格式化日期格式
        /// </summary>
        private string _formateDate = null;

        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 日期选择框
        /// </summary>
        private DSkin.Controls.DSkinNewDatetimePicker dateTimePicker;

        /// <summary>
        /// 日历图标
        /// </summary>
        private DSkin.DirectUI.DuiIcon lblcalendar;

        /// <summary>
        /// 清除按钮
        /// </summary>
        private DSkin.Controls.DSkinPictureBox btnclear;

        /// <summary>
        /// 无参数构造函数，设置控件样式
        /// </summary>
        public SelectDateNew()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 当前选择的日期
        /// </summary>
        [Description("选择的日期文本内容")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DateTime? selDate
        {
            get { return _selDate; }
            // Only stores the value; OnLoad reads it, so setting it after the control has loaded
            // does not move the picker.
            set { _selDate = value; }
        }

        /// <summary>
        /// 格式化日期格式
        /// </summary>
        [Description("日期格式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string FormateDate
        {
            get { return _formateDate; }
            set { _formateDate = value; }
        }

        /// <summary>
        /// 文本内容（格式为日期格式）
        /// </summary>
        public string DateText
        {
            get
            {
                // Empty picker text means cleared or never set, so this returns "" even though the
                // picker still holds a DateTime; otherwise the date is formatted with FormateDate,
                // and a null format gives DateTime's general format.
                return this.dateTimePicker.Text == "" ? "" : this.dateTimePicker.DateTime.ToString(this.FormateDate);
            }
        }

        /// <summary>
        /// 控件的 日期属性 发生改变时引发该事件
        /// </summary>
        public event EventHandler OnDateChanged;

        /// <summary>
        /// 重写 OnLoad 方法
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //初始化事件
            this.lblcalendar.MouseEnter += lblcalendar_MouseEnter;
            this.lblcalendar.MouseLeave += lblcalendar_MouseLeave;
            //初始化格式
            if (this.FormateDate != null)
            {
                // Without this the designer's "yyyy年MM月dd日" stays; the OnlyDate line below shows
                // time fields only when the format has an upper-case "H", e.g. "yyyy-MM-dd HH:mm"
                // gives false, while null or "yyyy-MM-dd" gives true.
                this.dateTimePicker.Format = this.FormateDate;
            }
            //根据格式化参数给是否显示时分秒赋值
            this.dateTimePicker.OnlyDate = this.FormateDate == null || !this.FormateDate.Contains("H");

            //初始化日期
            if (this.selDate != null)
                this.dateTimePicker.DateTime = this.selDate.Value;
            else
            {
                // Round-trips the current time through FormateDate so parts not in the format are
                // dropped, e.g. "yyyy-MM-dd" yields today at 00:00; the picker gets a value to
                // open on while the display is blanked next.
                this.dateTimePicker.DateTime = Convert.ToDateTime(DateTime.Now.ToString(this.FormateDate));
                this.dateTimePicker.Format = "";
                // With Format blanked first, the picker shows nothing and DateText reports ""
                // until the user picks.
                this.dateTimePicker.Text = "";
            }

            this.btnclear.Visible = this.selDate != null;

            // Attached after the DateTime assignments above, so setting the initial value does not
            // reach dateTimePicker_DateTimeChanged or raise OnDateChanged.
            this.dateTimePicker.DateTimeChanged += dateTimePicker_DateTimeChanged;
        }

        /// <summary>
        /// 删除事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.dateTimePicker.Format = "";
            // Only the shown text is cleared; DateTime keeps its old value, which DateText ignores
            // because it checks Text.
            this.dateTimePicker.Text = "";
            this.btnclear.Visible = false;

            // Subscribers get the clear button as sender here, whereas a picker change passes the
            // picker.
            OnDateChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// 日期控件 日期发生改变时引发该事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void dateTimePicker_DateTimeChanged(object sender, EventArgs e)
        {
            // Reapplies the format that clearing or the empty start blanked, so the chosen date
            // shows again.
            this.dateTimePicker.Format = this.FormateDate;
            this.btnclear.Visible = true;

            OnDateChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">bool类型：是否释放</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region SelectDateNew/Designer代码

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.dateTimePicker = new DSkin.Controls.DSkinNewDatetimePicker();
            this.lblcalendar = new DSkin.DirectUI.DuiIcon();
            this.btnclear = new DSkin.Controls.DSkinPictureBox();
            this.SuspendLayout();
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.AutoSize = false;
            this.dateTimePicker.BackColor = System.Drawing.Color.White;
            this.dateTimePicker.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dateTimePicker.DateTime = new System.DateTime(2021, 3, 10, 0, 0, 0, 0);
            this.dateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePicker.DrawFocusRectangle = true;
            this.dateTimePicker.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.dateTimePicker.DuiBackgroundRender.Radius = 4;
            this.dateTimePicker.DuiBackgroundRender.RenderBorders = true;
            this.dateTimePicker.DUIControls.Add(this.lblcalendar);
            this.dateTimePicker.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dateTimePicker.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dateTimePicker.Format = "yyyy年MM月dd日";
            this.dateTimePicker.Location = new System.Drawing.Point(0, 0);
            this.dateTimePicker.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.OnlyDate = true;
            this.dateTimePicker.Size = new System.Drawing.Size(450, 32);
            this.dateTimePicker.TabIndex = 14;
            this.dateTimePicker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dateTimePicker.TextInnerPadding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.dateTimePicker.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblcalendar
            // 
            this.lblcalendar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblcalendar.BackgroundImage = global::TalreNex.Properties.Resources.calendar;
            this.lblcalendar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lblcalendar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblcalendar.DesignModeCanResize = false;
            this.lblcalendar.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblcalendar.GraphicsUnit = System.Drawing.GraphicsUnit.Pixel;
            this.lblcalendar.Icon = DSkin.Common.FontAwesomeChars.icon_star;
            this.lblcalendar.IconSize = 1F;
            this.lblcalendar.Location = new System.Drawing.Point(426, 9);
            this.lblcalendar.Name = "lblcalendar";
            this.lblcalendar.Size = new System.Drawing.Size(14, 14);
            // 
            // btnclear
            // 
            this.btnclear.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnclear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnclear.Image = global::TalreNex.Properties.Resources.close;
            this.btnclear.Images = new System.Drawing.Image[] {
            global::TalreNex.Properties.Resources.close};
            this.btnclear.Location = new System.Drawing.Point(401, 3);
            this.btnclear.Name = "btnclear";
            this.btnclear.Size = new System.Drawing.Size(24, 24);
            this.btnclear.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnclear.TabIndex = 15;
            this.btnclear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // SelectDateNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnclear);
            this.Controls.Add(this.dateTimePicker);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SelectDateNew";
            this.Size = new System.Drawing.Size(450, 32);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 日历图标鼠标悬浮事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void lblcalendar_MouseEnter(object sender, MouseEventArgs e)
        {
            this.lblcalendar.BackgroundImage = global::TalreNex.Properties.Resources.calendar_Hover;
        }

        /// <summary>
        /// 日历图标鼠标离开事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void lblcalendar_MouseLeave(object sender, EventArgs e)
        {
            this.lblcalendar.BackgroundImage = global::TalreNex.Properties.Resources.calendar;
        }
    }
}
