/*
 * A rounded, bordered numeric input made of a text box hosted in a skinned base control, with a
 * label laid over it as a watermark. Its public properties forward to the inner text box or to
 * that label. OnLoad attaches the label and keeps it visible only while the text is empty.
 * Keystrokes are limited to digits and one decimal point, and on losing focus the text is either
 * rounded to two places or cleared with an error. Text changes are raised again as
 * TextValueChanged.
 */
using DSkin.DirectUI;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen.ProForm.Component
{
    public class NumberTextBox : DSkin.Controls.DSkinUserControl
    {
        private IContainer components;
        private DSkin.Controls.DSkinBaseControl dSkinBaseControl1;
        private DSkin.DirectUI.DuiTextBox duitxt;

        /// <summary>
        /// Watermark label showing WateText; it joins duitxt's controls only in OnLoad, so setting
        /// WateText before that only stores the text.
        /// </summary>
        DSkin.DirectUI.DuiLabel wate = new DSkin.DirectUI.DuiLabel()
        {
            Dock = DockStyle.Fill,
            ForeColor = System.Drawing.Color.FromArgb(214, 214, 214),
            Font = new System.Drawing.Font("微软雅黑", 14, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel),
            Text = "",
            TextAlign = System.Drawing.ContentAlignment.MiddleRight,
            TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit,
            Virtualization = false
        };


        public NumberTextBox()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Declared without override, so it hides the base Focus and runs only when called through
        /// a NumberTextBox reference.
        /// </summary>
        public bool Focus()
        {
            return duitxt.Focus();
        }


        [Description("水印文字"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string WateText
        {
            get
            {
                return wate.Text;
            }
            set
            {
                wate.Text = value;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            duitxt.Controls.Add(wate);
            duitxt.TextChanged += (ss, ee) =>
              {
                  // Visibility follows the text alone, not focus, so the watermark stays shown in
                  // a focused but empty box.
                  wate.Visible = duitxt.Text == "";
              };
            // Syncs once for text assigned before Load, since the handler above only reacts to
            // later changes.
            wate.Visible = duitxt.Text == "";
        }

        [Description("文本框内容"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return duitxt.Text;
            }
            set
            {
                duitxt.Text = value;
            }
        }
        [Description("密码显示"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public char PasswordChar
        {
            get
            {
                return duitxt.PasswordChar;
            }
            set
            {
                duitxt.PasswordChar = value;
            }
        }

        [Description("ReadOnly"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadOnly
        {
            get
            {
                return duitxt.ReadOnly;
            }
            set
            {
                duitxt.ReadOnly = value;
            }
        }
        [Description("TextAlign"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public HorizontalAlignment TextAlign
        {
            get
            {
                return duitxt.TextAlign;
            }
            set
            {
                duitxt.TextAlign = value;
            }
        }
        [Description("waterTextAlign"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.ContentAlignment waterTextAlign
        {
            get
            {
                return wate.TextAlign;
            }
            set
            {
                wate.TextAlign = value;
            }
        }

        private void duiTextBox1_FocusedChanged(object sender, EventArgs e)
        {
            if (duitxt.Focused)
            {
                // The focus colour is drawn by the base control's background render, because its
                // own Borders are all transparent.
                dSkinBaseControl1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);

            }
            else
            {
                dSkinBaseControl1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);

                // Empty text is left as it is; otherwise "3.456" becomes "3.46" and "2.345"
                // becomes "2.35" under AwayFromZero.
                if (!string.IsNullOrEmpty(duitxt.Text))
                {
                    decimal dcm;
                    if (decimal.TryParse(duitxt.Text, out dcm))
                    {
                        duitxt.Text = Math.Round(dcm, 2, MidpointRounding.AwayFromZero).ToString();
                    }
                    else
                    {
                        // A lone "." passes the key filter but fails TryParse and ends up here:
                        // the text is cleared, which also raises TextValueChanged, and focus is
                        // pulled back.
                        MsgBox.ShowError("请输入正确的数字。");
                        duitxt.Text = "";
                        duitxt.Focus();
                    }
                }
            }
        }

        private void duiTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rule as the grid cell template: digits, backspace (8), enter (13) and a single
            // point (46); a minus sign is rejected, so negative values cannot be typed.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != 13)
            {
                //小数点
                if (e.KeyChar == 46 && !duitxt.Text.Contains("."))
                {

                }
                else
                {
                    e.Handled = true;
                }
            }

        }



        [Description("TextValueChanged"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event EventHandler TextValueChanged;

        /// <summary>
        /// The sender passed on is the inner text box, not this NumberTextBox.
        /// </summary>
        private void duitxt_TextChanged(object sender, EventArgs e)
        {
            if (TextValueChanged!=null)
            {
                TextValueChanged(sender, e);
            }
        }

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
            this.dSkinBaseControl1 = new DSkin.Controls.DSkinBaseControl();
            this.duitxt = new DSkin.DirectUI.DuiTextBox();
            this.SuspendLayout();
            // 
            // dSkinBaseControl1
            // 
            this.dSkinBaseControl1.BackColor = System.Drawing.Color.White;
            this.dSkinBaseControl1.Borders.AllColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dSkinBaseControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinBaseControl1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.dSkinBaseControl1.DuiBackgroundRender.Radius = 4;
            this.dSkinBaseControl1.DuiBackgroundRender.RenderBorders = true;
            this.dSkinBaseControl1.DUIControls.Add(this.duitxt);
            this.dSkinBaseControl1.Location = new System.Drawing.Point(0, 0);
            this.dSkinBaseControl1.Margin = new System.Windows.Forms.Padding(0);
            this.dSkinBaseControl1.Name = "dSkinBaseControl1";
            this.dSkinBaseControl1.Size = new System.Drawing.Size(550, 32);
            this.dSkinBaseControl1.TabIndex = 0;
            this.dSkinBaseControl1.Text = "dSkinBaseControl1";
            // 
            // duitxt
            // 
            this.duitxt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.duitxt.AutoSize = false;
            this.duitxt.BackColor = System.Drawing.Color.Empty;
            this.duitxt.Controls.Add(this.duitxt.InnerScrollBar);
            this.duitxt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.duitxt.FocusedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.duitxt.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duitxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.duitxt.Location = new System.Drawing.Point(8, 4);
            this.duitxt.Name = "duitxt";
            this.duitxt.Size = new System.Drawing.Size(534, 22);
            this.duitxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.duitxt.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.duitxt.WaterFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duitxt.WaterText = "";
            this.duitxt.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.duitxt.TextChanged += new System.EventHandler(this.duitxt_TextChanged);
            this.duitxt.FocusedChanged += new System.EventHandler(this.duiTextBox1_FocusedChanged);
            this.duitxt.KeyPress += new System.EventHandler<System.Windows.Forms.KeyPressEventArgs>(this.duiTextBox1_KeyPress);
            // 
            // NumberTextBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dSkinBaseControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NumberTextBox";
            this.Size = new System.Drawing.Size(550, 32);
            this.ResumeLayout(false);

        }
    }
}
