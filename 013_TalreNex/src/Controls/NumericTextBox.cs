/*
 * A bordered, rounded input that shows a grey watermark while empty and filters keystrokes down to
 * digits, backspace and, unless MaxNumeric is 0, one decimal point. The inner DuiTextBox holds the
 * real text; Text and TextAlign pass straight through to it, and WateText to the watermark label.
 * The watermark is created in the constructor but only attached to the text box, and kept in step
 * with its text, once the control loads.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class NumericTextBox : DSkinUserControl
    {
        private DuiLabel lblWate;
        public NumericTextBox()
        {
            InitializeComponent();
            // Docked to fill, so once added to the text box it covers the input area while
            // visible.
            lblWate = new DuiLabel()
            {
                Dock = DockStyle.Fill,
                ForeColor = Color.FromArgb(214, 214, 214),
                Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel),
                Text = "请输入",
                TextAlign = ContentAlignment.MiddleLeft,
                TextRenderMode = TextRenderingHint.ClearTypeGridFit,
                Virtualization = false
            };
        }

        /// <summary>
        /// 设置水印文字
        /// </summary>
        [Description("水印文字")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string WateText
        {
            get { return lblWate.Text; }
            set { lblWate.Text = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            duiTextBox1.Controls.Add(lblWate);
            duiTextBox1.TextChanged += DuiTextBox1_TextChanged;
            // Sets the starting state, because text assigned before loading raised no TextChanged
            // to this handler.
            lblWate.Visible = duiTextBox1.Text == "";
        }

        private void DuiTextBox1_TextChanged(object sender, EventArgs e)
        {
            lblWate.Visible = duiTextBox1.Text == "" ? true : false;
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        [Description("文本框内容")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string Text
        {
            get { return duiTextBox1.Text; }
            set { duiTextBox1.Text = value; }

        }

        /// <summary>
        /// 文本内容对齐展示方式
        /// </summary>
        [Description("对齐方式")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public HorizontalAlignment TextAlign
        {
            get { return this.duiTextBox1.TextAlign; }
            set { this.duiTextBox1.TextAlign = value; }
        }

        #region 限制录入
        /// <summary>
        /// 小数点后最长位数
        /// </summary>
        [Description("小数点后最长位数")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public int? MaxNumeric { set; get; } = null;

        private void EditText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With MaxNumeric 0 only the digits 0–9 (codes 48–57) and backspace (8) pass; the
            // point is refused.
            if (MaxNumeric == 0)
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                // Otherwise a key is refused when it is not a digit, backspace or point, when it
                // is a second point, or when the text already holds MaxNumeric digits after the
                // point.
                if (e.KeyChar < 48 || e.KeyChar > 57)
                {
                    if (e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                }
                if (duiTextBox1.Text.Contains(".") && e.KeyChar == '.')
                {
                    e.Handled = true;
                }
                if (duiTextBox1.Text.Contains(".") && MaxNumeric != null)
                {
                    // Counts the digits after the first point across the whole text, not at the
                    // caret: with MaxNumeric 2 and text "3.14", pressing 5 is refused while
                    // backspace still works. A null MaxNumeric skips this limit.
                    int dianNum = duiTextBox1.Text.Split('.')[1].Length;
                    if (dianNum >= MaxNumeric && e.KeyChar != 8)
                        e.Handled = true;
                }
            }
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private DSkinBaseControl dSkinBaseControl1;
        private DuiTextBox duiTextBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dSkinBaseControl1 = new DSkinBaseControl();
            this.duiTextBox1 = new DuiTextBox();
            this.SuspendLayout();

            this.dSkinBaseControl1.BackColor = System.Drawing.Color.White;
            this.dSkinBaseControl1.Borders.AllColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinBaseControl1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.dSkinBaseControl1.DuiBackgroundRender.Radius = 4;
            this.dSkinBaseControl1.DuiBackgroundRender.RenderBorders = true;
            this.dSkinBaseControl1.DUIControls.Add(this.duiTextBox1);
            this.dSkinBaseControl1.Location = new System.Drawing.Point(0, 0);
            this.dSkinBaseControl1.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinBaseControl1.Name = "dSkinBaseControl1";
            this.dSkinBaseControl1.Size = new System.Drawing.Size(550, 32);
            this.dSkinBaseControl1.TabIndex = 0;
            this.dSkinBaseControl1.Text = "dSkinBaseControl1";

            this.duiTextBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.duiTextBox1.AutoSize = false;
            this.duiTextBox1.BackColor = System.Drawing.Color.Empty;
            this.duiTextBox1.Controls.Add(this.duiTextBox1.InnerScrollBar);
            this.duiTextBox1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.duiTextBox1.FocusedBorderColor = System.Drawing.Color.Empty;
            this.duiTextBox1.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiTextBox1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.duiTextBox1.Location = new System.Drawing.Point(8, 4);
            this.duiTextBox1.Name = "duiTextBox1";
            this.duiTextBox1.Size = new System.Drawing.Size(534, 22);
            this.duiTextBox1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.duiTextBox1.WaterFont = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiTextBox1.WaterText = "";
            this.duiTextBox1.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.duiTextBox1.KeyPress += new System.EventHandler<System.Windows.Forms.KeyPressEventArgs>(this.EditText_KeyPress);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dSkinBaseControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NumericTextBox";
            this.Size = new System.Drawing.Size(550, 32);
            this.ResumeLayout(false);
        }
    }
}
