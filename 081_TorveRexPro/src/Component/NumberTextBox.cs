/*
 * Works as a numeric entry box: a DSkin text box sits inside a rounded, bordered base control,
 * keystrokes are filtered to digits, one dot, backspace and Enter, and losing focus rounds the
 * value to two decimals or rejects it. Text changes of the inner box are re-raised as
 * TextValueChanged. A grey watermark label is overlaid on the inner box and shown only while its
 * text is empty.
 */
using DSkin.DirectUI;
using System;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public partial class NumberTextBox: DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// 构造
        /// </summary>
        public NumberTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 焦点
        /// </summary>
        /// <returns></returns>
        public new bool Focus()
        {
            // Hides the base Focus so focus goes to the inner text box, where typing actually
            // happens.
            return duitxt.Focus();
        }

        [System.ComponentModel.Description("水印文字"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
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
            // The watermark is attached at load time, and this lambda runs alongside the
            // designer's TextChanged handler.
            duitxt.Controls.Add(wate);
            this.duitxt.TextChanged += (ss, ee) => { wate.Visible = duitxt.Text == ""; };
            // Text set before load raised no watermark update, so visibility is synced once here.
            wate.Visible = duitxt.Text == "";
        }
        /// <summary>
        /// 属性
        /// </summary>
        [System.ComponentModel.Description("文本框内容"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string Text
        {
            get
            {
                return this.duitxt.Text;
            }
            set
            {
                // Writing the inner box raises its TextChanged, so TextValueChanged fires and the
                // watermark updates.
                this.duitxt.Text = value;
            }
        }

        [System.ComponentModel.Description("密码显示"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public char PasswordChar
        {
            get
            {
                return this.duitxt.PasswordChar;
            }
            set
            {
                this.duitxt.PasswordChar = value;
            }
        }

        [System.ComponentModel.Description("ReadOnly"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool ReadOnly
        {
            get
            {
                return this.duitxt.ReadOnly;
            }
            set { this.duitxt.ReadOnly = value; }
        }

        //失去焦点保留两位小数
        private void duiTextBox1_FocusedChanged(object sender, EventArgs e)
        {
            if (duitxt.Focused)
            {
                // These two border colours match the focused and unfocused colours set in the
                // designer.
                dSkinBaseControl1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            }
            else
            {
                dSkinBaseControl1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
                if (!string.IsNullOrEmpty(duitxt.Text))
                {
                    // Rounds away from zero, so "3.145" becomes 3.15 and "2" stays "2"; a lone "."
                    // fails to parse.
                    if (decimal.TryParse(duitxt.Text, out decimal dVal))
                        duitxt.Text = Math.Round(dVal, 2, MidpointRounding.AwayFromZero).ToString();
                    else {
                        // On bad input the box is cleared, which raises TextValueChanged with
                        // empty text, and focus is pulled back.
                        AlvorioWinLib.Common.MsgBox.ShowError("只允许输入数字,小数点！");
                        duitxt.Text = "";
                        duitxt.Focus();
                    }
                }
            }
        }

        //输入规则
        private void duiTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 8 is backspace and '\r' is Enter; any other non-digit, including '-', is
            // blocked unless it is '.'.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '\r')
            {
                if (e.KeyChar != '.') e.Handled = true;     //允许出现小数
                else
                {
                    // Only one dot is allowed: a second '.' is rejected once the text already
                    // holds one.
                    if (duitxt.Text.Contains(".")) e.Handled = true;
                }
            }
        }

        //触发事件
        private void duitxt_TextChanged(object sender, EventArgs e)
        {
            // The sender passed on is the inner text box, not this control.
            this.TextValueChanged?.Invoke(sender, e);
        }
        //触发事件
        [System.ComponentModel.Description("TextValueChanged"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public event EventHandler TextValueChanged;

    }
}
