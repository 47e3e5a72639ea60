/*
 * A user control that shows one checklist item, the CheckPoint held in Tag, as a checkbox, a
 * labelled drop-down, or a number box with a unit, depending on the item's Type. The Load handler
 * chooses which child controls are visible and binds option lists parsed from the item's JSON
 * fields. ChangeSize then picks a width from TotalWidth and the visible controls. getValue writes
 * the user's input back into the NodeValue of that same CheckPoint, as JSON or plain text, and
 * setValue does the reverse from a stored string. Tag must hold a CheckPoint before Load, and
 * TotalWidth must be set before ChangeSize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DSkin.Controls;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    public class DdlPointTemplate : DSkinUserControl
    {
        /// <summary>
        /// Width of the area the control is laid out in; ChangeSize sizes the control as a quarter,
        /// a third, two thirds or all of it, less 30 pixels.
        /// </summary>
        public int TotalWidth;
        public string ControlType;

        private System.ComponentModel.IContainer components;
        protected DSkin.Controls.DSkinCheckBox chkPoint;
        protected TalreNex.Controls.DropDownList ddlPoint;
        protected TalreNex.Controls.ContentLabel lblPoint;
        protected DSkin.Controls.ControlHost controlHost1;
        protected DSkin.Controls.DSkinChatRichTextBox txtPoint;
        protected TalreNex.Controls.DropDownList ddlUnit;
        protected TalreNex.Controls.ContentLabel lblUnit;
        protected TalreNex.Controls.NumericTextBox txtValue;
        protected DSkin.Controls.DSkinPanel pnlTxt;
        protected TalreNex.Controls.ContentLabel lblSplit;
        protected DSkin.Controls.DSkinPanel pnlButton;
        protected TalreNex.Controls.BlueButton btnReadCA;

        public DdlPointTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast needs Tag to be a CheckPoint, or it throws. A Type not listed below keeps the
        /// designer layout; the two certificate node codes are handled after the switch, whatever
        /// their Type.
        /// </summary>
        protected virtual void DdlPointTemplate_Load(object sender, EventArgs e)
        {
            CheckPoint point = (CheckPoint)Tag;
            switch (point.Type)
            {
                case "判定":
                case "短判定":
                    chkPoint.Visible = true;

                    lblPoint.Visible = false;
                    ddlPoint.Visible = false;
                    txtValue.Visible = false;
                    ddlUnit.Visible = false;

                    chkPoint.Text = point.NodeName;
                    break;
                case "选择":
                case "长选择":
                    chkPoint.Visible = false;

                    lblPoint.Visible = true;
                    ddlPoint.Visible = true;
                    txtValue.Visible = false;
                    ddlUnit.Visible = false;

                    lblPoint.Text = point.NodeName + "：";
                    ddlPoint.Tag = point;
                    ddlPoint.DisplayMember = "codeText";
                    ddlPoint.ValueMember = "codeValue";

                    // NodeValue holds a JSON array of codeText/codeValue pairs. The blank item put
                    // at index 0 is the initial selection, and getValue returns null while it is
                    // still chosen.
                    List<CodeItem> codeValueitems = JSONHelper.DeserializeObject<List<CodeItem>>(point.NodeValue);
                    CodeItem insert = new CodeItem();
                    insert.codeText = "";
                    insert.codeValue = "";
                    codeValueitems.Insert(0, insert);
                    ddlPoint.DataSource = codeValueitems;

                    ddlPoint.AutoSize = false;
                    ddlPoint.Size = new System.Drawing.Size(150, 36);
                    ddlPoint.SelectedIndex = 0;
                    break;
                case "数值":
                case "数值单位":
                    chkPoint.Visible = false;

                    lblPoint.Visible = true;
                    ddlPoint.Visible = false;
                    txtValue.Visible = true;
                    txtValue.WateText = "";

                    lblPoint.Text = point.NodeName + "：";
                    ddlPoint.Tag = point;

                    // NodeUnit holds the unit list. With several units a drop-down is shown; with
                    // exactly one, a fixed label shows its text and keeps its code in Tag, where
                    // getValue reads it as the unit code.
                    List<CodeItem> codeValue = JSONHelper.DeserializeObject<List<CodeItem>>(point.NodeUnit);
                    if (codeValue.Count > 1)
                    {

                        ddlUnit.Visible = true;
                        ddlUnit.AutoSize = false;
                        ddlUnit.Width = 55;
                        ddlUnit.DuiBackgroundRender.BorderWidth = 0;
                        ddlUnit.DisplayMember = "codeText";
                        ddlUnit.ValueMember = "codeValue";

                        // The handler is attached before binding, so the selection set just below
                        // can already resize the box to the unit text.
                        ddlUnit.SelectedValueChanged += DdlUnit_SelectedValueChanged;
                        ddlUnit.DataSource = codeValue;
                        ddlUnit.SelectedIndex = 0;
                    }
                    else  if (codeValue.Count == 1)
                    {
                        this.lblUnit.Text = codeValue[0].codeText;
                        this.lblUnit.Tag = codeValue[0].codeValue;
                        this.lblUnit.Visible = true;
                        this.ddlUnit.Visible = false;
                    }
                    break;
                case "特殊":
                    if (point.NodeCode == "SELECTPOINT")
                    {
                        lblPoint.Visible = true;
                        ddlPoint.Visible = true;
                        chkPoint.Visible = lblUnit.Visible = txtValue.Visible = ddlUnit.Visible = false;
                        lblPoint.Text = point.NodeName + "：";
                        ddlPoint.Tag = point;
                        ddlPoint.DisplayMember = "codeText";
                        ddlPoint.ValueMember = "codeValue";

                        List<CodeItem> codeValueitems1 = JSONHelper.DeserializeObject<List<CodeItem>>(point.NodeValue);
                        CodeItem insert1 = new CodeItem();
                        insert1.codeText = "";
                        insert1.codeValue = "";
                        codeValueitems1.Insert(0, insert1);
                        ddlPoint.DataSource = codeValueitems1;
                        //动态计算宽度
                        int maxlength = codeValueitems1.Select(p => Encoding.Default.GetByteCount(p.codeText)).Max();
                        ddlPoint.AutoSize = false;
                        ddlPoint.Size = new System.Drawing.Size(maxlength * 8 + 30, 36);
                        ddlPoint.SelectedIndex = 0;
                        // The handler is attached after the initial blank selection, so the number
                        // box and unit label stay hidden until the user picks an option.
                        ddlPoint.SelectedValueChanged += DdlPoint_SelectedHJ;
                    }
                    break;
            }

            // These two node codes get the tall layout with the free-text box. A global setting
            // decides whether the certificate-reading button shows.
            if (point.NodeCode == "CATYPEQZ" || point.NodeCode == "CATYPEZHY")
            {
                this.Height = 160;
                controlHost1.Visible = true;
                pnlButton.Visible = btnReadCA.Visible = BasicDB.Instance.IfReadDWForWDYH;
            }
        }

        /// <summary>
        /// 根据Text 动态设置宽度
        /// </summary>
        private void DdlUnit_SelectedValueChanged(object sender, EventArgs e)
        {
            var text = this.ddlUnit.Text;
            // For example, a 2-byte unit text gives 2 * 8 + 28 = 44 pixels.
            this.ddlUnit.Width = Encoding.Default.GetByteCount(text) * 8 + 28;
        }

        /// <summary>
        /// 控制单位显示隐藏
        /// </summary>
        private void DdlPoint_SelectedHJ(object sender, EventArgs e)
        {
            // lblUnit.Tag keeps the chosen code, which getValue stores as kvunit for this node.
            // The switch below fixes the display for each code: for 110 and GW it writes a fixed
            // text and hides the input; for 200 and 220 it shows the number box with a suffix
            // label; any other code, the blank one included, hides both.
            this.lblUnit.Tag = this.ddlPoint.SelectedValue;
            switch (this.ddlPoint.SelectedValue.ToString())
            {
                case "110":
                    this.txtValue.Text = @"≥110℃";
                    this.lblUnit.Text = @"℃";
                    this.lblUnit.Visible = this.txtValue.Visible = false;
                    break;
                case "200":
                    this.txtValue.Text = @"≥200℃";
                    this.lblUnit.Text = @"℃至";
                    this.lblUnit.Visible = this.txtValue.Visible = true;
                    break;
                case "220":
                    this.lblUnit.Text = @"℃";
                    this.lblUnit.Visible = this.txtValue.Visible = true;
                    break;
                case "GW":
                    this.txtValue.Text = @"300-700";
                    this.lblUnit.Visible = this.txtValue.Visible = false;
                    break;
                default:
                    this.lblUnit.Visible = this.txtValue.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// The shape of one option in the JSON lists of NodeValue and NodeUnit. The property names
        /// are matched against the JSON keys, so they keep their lowercase spelling.
        /// </summary>
        private class CodeItem
        {
            public string codeText { get; set; }
            public string codeValue { get; set; }
        }

        /// <summary>
        /// The JSON shape stored in NodeValue by the choice, number-with-unit and special branches:
        /// the display text, the value, and a unit or option code.
        /// </summary>
        private class NodeValueClass
        {
            public string keyname { get; set; }
            public string kvalue { get; set; }
            public string kvunit { get; set; }
        }

        /// <summary>
        /// Adds up the natural widths of the visible label, checkbox and choice drop-down, then
        /// snaps the control to a fraction of TotalWidth. With TotalWidth 900: a sum of 250 (not
        /// over 900/3 = 300) gives 270; a sum of 400 (not over 570) gives 900 * 2 / 3 - 30 = 570; a
        /// sum of 600 gives 870.
        /// </summary>
        public void ChangeSize()
        {
            int width = 0;
            if (this.lblPoint.Visible)
            {
                this.lblPoint.AutoSize = true;
                width = width + this.lblPoint.Width;
            }
            if (this.chkPoint.Visible)
            {
                this.chkPoint.AutoSize = true;
                width = width + this.chkPoint.Width;
            }
            // The certificate layout ignores the summed width and takes a full row at a fixed
            // height.
            if (this.controlHost1.Visible)
            {
                this.Size = new System.Drawing.Size((this.TotalWidth - 30), 80);
                this.controlHost1.Size = new System.Drawing.Size(450, 100);
            }
            else
            {
                if (this.ddlPoint.Visible)
                {
                    width = width + this.ddlPoint.Width;
                }
                // The two short and long types override the measured width. With TotalWidth 900,
                // 短判定 gets 900 / 4 - 30 = 195 pixels, and 长选择 gets a full row with its drop-down
                // widened to 900 * 2 / 3 + 120 = 720 pixels.
                if (((CheckPoint)Tag).Type == "短判定")
                {
                    this.Size = new System.Drawing.Size((int)(TotalWidth / 4 - 30), this.Height);
                }
                else if (((CheckPoint)Tag).Type == "长选择")
                {
                    this.Size = new System.Drawing.Size((this.TotalWidth - 30), this.Height);
                    this.ddlPoint.Size = new System.Drawing.Size((this.TotalWidth * 2 / 3 + 120), 36);
                }
                else if (width > (this.TotalWidth * 2 / 3.0 - 30))
                {
                    this.Size = new System.Drawing.Size((this.TotalWidth - 30), this.Height);
                }
                else if (width > (this.TotalWidth / 3))
                {
                    this.Size = new System.Drawing.Size((int)this.TotalWidth * 2 / 3 - 30, this.Height);
                }
                else
                {
                    this.Size = new System.Drawing.Size((int)(this.TotalWidth / 3 - 30), this.Height);
                }
            }
        }

        /// <summary>
        /// Returns the CheckPoint object from Tag itself with NodeValue overwritten, or null when
        /// nothing was entered. Type is tested before the SELECTPOINT node code. An unchecked
        /// checkbox item therefore falls through to the final null.
        /// </summary>
        public CheckPoint getValue()
        {
            CheckPoint checkpoint = (CheckPoint)Tag;
            if (checkpoint.Type == "选择" || checkpoint.Type == "长选择")
            {
                // The blank first option gives "", which means no choice was made.
                if (ddlPoint.SelectedValue.ToString() == "")
                {
                    return null;
                }
                CheckPoint cp1 = (CheckPoint)this.Tag;
                NodeValueClass nodeclass1 = new NodeValueClass();
                nodeclass1.keyname = this.ddlPoint.Text;
                nodeclass1.kvalue = this.ddlPoint.SelectedValue.ToString();
                // The stored JSON pairs the shown option text (keyname) with its code (kvalue);
                // setValue reselects by kvalue.
                cp1.NodeValue = JSONHelper.JsonSerializer(nodeclass1);
                return cp1;
            }
            else if (checkpoint.Type == "判定" && chkPoint.Checked)
            {
                // For the certificate node codes, the typed text becomes the value; other checked
                // items keep their NodeValue unchanged.
                if (checkpoint.NodeCode == "CATYPEQZ" || checkpoint.NodeCode == "CATYPEZHY")
                {
                    CheckPoint cp2 = (CheckPoint)this.Tag;
                    cp2.NodeValue = this.txtPoint.Text;
                    return cp2;
                }
                return (CheckPoint)Tag;
            }
            else if (checkpoint.Type == "短判定" && chkPoint.Checked)
            {
                return (CheckPoint)Tag;
            }
            else if (checkpoint.Type == "数值" && txtValue.Text.TrimEnd() != "")
            {
                CheckPoint cp3 = (CheckPoint)this.Tag;
                // Stored as plain text, number followed by unit: "12.5" with unit "kg" becomes
                // "12.5kg". setValue splits this again with a regular expression.
                cp3.NodeValue = this.txtValue.Text + (this.ddlUnit.Visible ? this.ddlUnit.SelectedValue : (this.lblUnit.Visible ? this.lblUnit.Text : ""))?.ToString();
                return cp3;
            }
            else if (checkpoint.Type == "数值单位" && txtValue.Text.TrimEnd() != "")
            {
                CheckPoint cp4 = (CheckPoint)this.Tag;
                NodeValueClass nodeclass2 = new NodeValueClass();
                // keyname joins the number and the unit's display text, kvalue is the number
                // alone, and kvunit is the unit code, taken from the drop-down or from the
                // single-unit label's Tag.
                nodeclass2.keyname = txtValue.Text + (this.ddlUnit.Visible ? this.ddlUnit.Text : (this.lblUnit.Visible ? this.lblUnit.Text.ToString() : ""));
                nodeclass2.kvalue = txtValue.Text;
                nodeclass2.kvunit = (this.ddlUnit.Visible ? this.ddlUnit.SelectedValue : (this.lblUnit.Visible ? this.lblUnit.Tag : "")).ToString();
                cp4.NodeValue = JSONHelper.JsonSerializer(nodeclass2);
                return cp4;
            }
            else if (checkpoint.NodeCode == "SELECTPOINT")
            {
                if (this.ddlPoint.SelectedValue.ToString() == "")
                {
                    return null;
                }
                CheckPoint cp5 = (CheckPoint)this.Tag;
                // By default the value is the typed number and the unit code comes from
                // lblUnit.Tag, which DdlPoint_SelectedHJ sets to the chosen option code.
                string keyname = "", kval = this.txtValue.Text, kvuint = (this.ddlUnit.Visible ? this.ddlUnit.SelectedValue : (this.lblUnit.Visible ? this.lblUnit.Tag : "")).ToString();
                // For 200 and 220, keyname joins the option text, the number and the suffix label.
                // For 110 and GW, the option text is stored and kvunit takes the option code,
                // which setValue uses to reselect.
                switch (this.ddlPoint.SelectedValue as string)
                {
                    case "200":
                        keyname = this.ddlPoint.Text + this.txtValue.Text + this.lblUnit.Text;
                        break;
                    case "220":
                        keyname = this.ddlPoint.Text + this.txtValue.Text + this.lblUnit.Text;
                        kval = this.txtValue.Text;
                        break;
                    case "110":
                        kval = "≥110℃";
                        keyname = this.ddlPoint.Text;
                        kvuint = this.ddlPoint.SelectedValue.ToString();
                        break;
                    case "GW":
                        keyname = kval = this.ddlPoint.Text;
                        kvuint = this.ddlPoint.SelectedValue.ToString();
                        break;
                }
                NodeValueClass nodeclass3 = new NodeValueClass();
                nodeclass3.keyname = keyname;
                nodeclass3.kvalue = kval;
                nodeclass3.kvunit = kvuint;
                cp5.NodeValue = JSONHelper.JsonSerializer(nodeclass3);
                return cp5;
            }
            return null;
        }


        /// <summary>
        /// Restores the controls from a stored NodeValue. Node codes are tested before Type, as in
        /// getValue. In the JSON branches, any exception from parsing or assigning is swallowed,
        /// and the control keeps whatever it shows at that point.
        /// </summary>
        public void setValue(string PointValue)
        {
            CheckPoint checkpoint = (CheckPoint)this.Tag;
            if (checkpoint.NodeCode == "CATYPEQZ" || checkpoint.NodeCode == "CATYPEZHY")
            {
                this.chkPoint.Checked = true;
                this.txtPoint.Text = PointValue;
            }
            else if (checkpoint.NodeCode == "SELECTPOINT")
            {
                try
                {
                    var point = JSONHelper.DeserializeObject<NodeValueClass>(PointValue);
                    // kvunit holds the option code, so this reselects the option. The number is
                    // assigned after it because the selection handler rewrites txtValue for some
                    // codes.
                    this.ddlPoint.SelectedValue = point.kvunit;
                    this.txtValue.Text = point.kvalue;
                }
                catch (Exception)
                {
                }
            }
            else if (checkpoint.Type == "选择" || checkpoint.Type == "长选择")
            {
                try
                {
                    NodeValueClass point = JSONHelper.DeserializeObject<NodeValueClass>(PointValue);
                    this.ddlPoint.SelectedValue = point.kvalue;
                }
                catch (Exception)
                {
                }
            }
            else if (checkpoint.Type == "判定" || checkpoint.Type == "短判定")
            {
                // For checkbox items, any stored value at all means the box was ticked.
                this.chkPoint.Checked = true;
            }
            else if (checkpoint.Type == "数值单位")
            {
                try
                {
                    NodeValueClass point = JSONHelper.DeserializeObject<NodeValueClass>(PointValue);
                    this.ddlUnit.SelectedValue = point.kvunit;
                    this.txtValue.Text = point.kvalue;
                }
                catch (Exception)
                {
                }
            }
            else if (checkpoint.Type == "数值")
            {
                string input = PointValue;
                // Plain number values are stored as number plus unit text; the first signed
                // decimal number is taken as the value and whatever is left becomes the selected
                // unit when the drop-down shows, or else the unit label.
                string pattern = @"((-?\d+)(\.\d+)?)";
                // For example, "36.5℃" gives the value "36.5", and "-3.2kg" gives "-3.2"; the rest
                // of the string is the unit.
                string val = System.Text.RegularExpressions.Regex.Match(input, pattern).Value;
                this.txtValue.Text = val;
                if (this.ddlUnit.Visible)
                {
                    this.ddlUnit.SelectedValue = input.Replace(val, "");
                }
                else
                {
                    this.lblUnit.Text = input.Replace(val, "");
                }
            }
        }

        /// <summary>
        /// Leaving the free-text box with text in it ticks the checkbox, so getValue takes the 判定
        /// branch and returns the text. Clearing the text does not untick it.
        /// </summary>
        private void DSkinChatRichTextBox1_Leave(object sender, EventArgs e)
        {
            if (this.txtPoint.Text != "")
            {
                chkPoint.Checked = true;
            }
        }

        private void DSkinChatRichTextBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

        }

        /// <summary>
        /// Typing also ticks the box, so the text is picked up even if focus never leaves the box.
        /// </summary>
        private void DSkinChatRichTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (this.txtPoint.Text != "")
            {
                chkPoint.Checked = true;
            }
        }

        /// <summary>
        /// Returns false only when the checkbox and the free-text box are both visible, the box is
        /// ticked and the text is blank. txtPoint counts as visible only while its host is shown,
        /// which Load does only for the certificate node codes.
        /// </summary>
        public bool SpecialCheck()
        {
            if (chkPoint.Visible && txtPoint.Visible)
            {
                if (chkPoint.Checked && txtPoint.Text.Trim() == "")
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When a certificate mode is selected, reads the certificate first; if no unit name is
        /// found, it shows a message, resets the mode and stops. It then appends the unit name to
        /// the text, adding "、" as a separator unless the text is empty or already ends in "、" or
        /// "：": "A" becomes "A、B".
        /// </summary>
        protected virtual void BtnReadCA_Click(object sender, EventArgs e)
        {
            if (TBContext.Instance.IsSelectedEntity != BasicDB.CAModeSelected.未选择)
            {
                TBContext.Instance.ZtbCaExternalProxy.GetCertInfo("ExportCaSeal", null);
                if (string.IsNullOrEmpty(TBContext.Instance.CAContext.CertUnitName))
                {
                    if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.企业数字证书)
                    {
                        MsgBox.ShowInformation("没有找到授权公司证书");
                    }
                    else
                    {
                        MsgBox.ShowInformation("没有有效的委托证书。");
                    }
                    TBContext.Instance.IsSelectedEntity = BasicDB.CAModeSelected.未选择;
                    return;
                }
            }
            if (string.IsNullOrEmpty(this.txtPoint.Text) || this.txtPoint.Text.EndsWith("、") || this.txtPoint.Text.EndsWith("："))
            {
                this.txtPoint.Text += TBContext.Instance.CAContext.CertUnitName;
            }
            else
            {
                this.txtPoint.Text += "、" + TBContext.Instance.CAContext.CertUnitName;
            }
        }

        /// <summary>
        /// Hides the base Dispose with new, so it runs only when called through this type; calls
        /// made through a base-type reference go to the base method and skip the explicit disposal
        /// of controlHost1.
        /// </summary>
        public new void Dispose()
        {
            if (this.controlHost1 != null)
            {
                this.controlHost1.Dispose();
            }
            Dispose(true);
        }

        /// <summary>
        /// Disposes the designer's component container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Every child is docked left, and the later a control is added, the
        /// further left it sits: chkPoint is added last and ends up leftmost, followed by the
        /// label, the drop-down, the split label, the number box, the unit controls, the text host
        /// and the button panel, matching their Location values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DdlPointTemplate));
            this.chkPoint = new DSkin.Controls.DSkinCheckBox();
            this.ddlPoint = new TalreNex.Controls.DropDownList();
            this.lblPoint = new TalreNex.Controls.ContentLabel();
            this.controlHost1 = new DSkin.Controls.ControlHost();
            this.pnlTxt = new DSkin.Controls.DSkinPanel();
            this.txtPoint = new DSkin.Controls.DSkinChatRichTextBox();
            this.ddlUnit = new TalreNex.Controls.DropDownList();
            this.lblUnit = new TalreNex.Controls.ContentLabel();
            this.txtValue = new TalreNex.Controls.NumericTextBox();
            this.lblSplit = new TalreNex.Controls.ContentLabel();
            this.pnlButton = new DSkin.Controls.DSkinPanel();
            this.btnReadCA = new TalreNex.Controls.BlueButton();
            ((System.ComponentModel.ISupportInitialize)(this.ddlPoint.InnerListBox)).BeginInit();
            this.controlHost1.SuspendLayout();
            this.pnlTxt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlUnit.InnerListBox)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkPoint
            // 
            this.chkPoint.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkPoint.Checked = false;
            this.chkPoint.CheckFlagColor = System.Drawing.Color.DodgerBlue;
            this.chkPoint.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.chkPoint.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.chkPoint.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.chkPoint.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.chkPoint.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
            this.chkPoint.CheckRectColor = System.Drawing.Color.Gray;
            this.chkPoint.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.chkPoint.CheckRectWidth = 14;
            this.chkPoint.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkPoint.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkPoint.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.chkPoint.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.chkPoint.InnerPaddingWidth = 3;
            this.chkPoint.InnerRectInflate = 3;
            this.chkPoint.Location = new System.Drawing.Point(20, 2);
            this.chkPoint.Name = "chkPoint";
            this.chkPoint.Size = new System.Drawing.Size(100, 26);
            this.chkPoint.SpaceBetweenCheckMarkAndText = 3;
            this.chkPoint.TabIndex = 0;
            this.chkPoint.Text = "检查点";
            this.chkPoint.TextColorDisabled = System.Drawing.Color.Gray;
            this.chkPoint.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // ddlPoint
            // 
            this.ddlPoint.AutoDrawSelecedItem = true;
            this.ddlPoint.AutoSize = true;
            this.ddlPoint.ButtonBorderWidth = 1;
            this.ddlPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlPoint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlPoint.DisplayMember = null;
            this.ddlPoint.Dock = System.Windows.Forms.DockStyle.Left;
            this.ddlPoint.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlPoint.DuiBackgroundRender.Radius = 4;
            this.ddlPoint.DuiBackgroundRender.RenderBorders = true;
            this.ddlPoint.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlPoint.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ddlPoint.HoverColor = System.Drawing.Color.White;
            this.ddlPoint.HoverImage = null;
            this.ddlPoint.Image = ((System.Drawing.Image)(resources.GetObject("ddlPoint.Image")));
            this.ddlPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlPoint.ImageOffset = new System.Drawing.Point(-10, 0);
            this.ddlPoint.InnerListBox.BackColor = System.Drawing.Color.White;
            this.ddlPoint.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.ddlPoint.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.ddlPoint.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.ddlPoint.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.ddlPoint.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.ddlPoint.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ddlPoint.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.ddlPoint.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.ddlPoint.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlPoint.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ddlPoint.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlPoint.InnerListBox.Name = "";
            this.ddlPoint.InnerListBox.ScrollBarWidth = 12;
            this.ddlPoint.InnerListBox.TabIndex = 0;
            this.ddlPoint.InnerListBox.Value = 0D;
            this.ddlPoint.IsDrawText = false;
            this.ddlPoint.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlPoint.Location = new System.Drawing.Point(197, 2);
            this.ddlPoint.Margin = new System.Windows.Forms.Padding(0);
            this.ddlPoint.Name = "ddlPoint";
            this.ddlPoint.NormalImage = null;
            this.ddlPoint.PaddingLeft = 2;
            this.ddlPoint.PressColor = System.Drawing.Color.White;
            this.ddlPoint.PressedImage = null;
            this.ddlPoint.Radius = 0;
            this.ddlPoint.SelectedIndex = -1;
            this.ddlPoint.ShowArrow = false;
            this.ddlPoint.ShowButtonBorder = false;
            this.ddlPoint.Size = new System.Drawing.Size(116, 27);
            this.ddlPoint.TabIndex = 1;
            this.ddlPoint.Text = "请选择";
            this.ddlPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlPoint.TextPadding = 3;
            this.ddlPoint.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ddlPoint.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlPoint.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ddlPoint.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ddlPoint.ToolStripDropDown.Name = "";
            this.ddlPoint.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ddlPoint.ToolStripDropDown.Resizable = false;
            this.ddlPoint.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlPoint.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlPoint.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ddlPoint.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.ddlPoint.ValueMember = null;
            // 
            // lblPoint
            // 
            this.lblPoint.AutoEllipsis = true;
            this.lblPoint.AutoSize = false;
            this.lblPoint.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPoint.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPoint.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblPoint.Location = new System.Drawing.Point(120, 2);
            this.lblPoint.Margin = new System.Windows.Forms.Padding(0);
            this.lblPoint.Name = "lblPoint";
            this.lblPoint.Size = new System.Drawing.Size(77, 27);
            this.lblPoint.TabIndex = 2;
            this.lblPoint.Text = "检查点";
            this.lblPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPoint.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // controlHost1
            // 
            this.controlHost1.BackColor = System.Drawing.Color.White;
            this.controlHost1.Controls.Add(this.pnlTxt);
            this.controlHost1.Dock = System.Windows.Forms.DockStyle.Left;
            this.controlHost1.Location = new System.Drawing.Point(517, 2);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Padding = new System.Windows.Forms.Padding(5, 2, 0, 0);
            this.controlHost1.Size = new System.Drawing.Size(175, 27);
            this.controlHost1.TabIndex = 3;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = System.Drawing.Color.Empty;
            this.controlHost1.Visible = false;
            // 
            // pnlTxt
            // 
            this.pnlTxt.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxt.Controls.Add(this.txtPoint);
            this.pnlTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTxt.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.pnlTxt.DuiBackgroundRender.Radius = 5;
            this.pnlTxt.DuiBackgroundRender.RenderBorders = true;
            this.pnlTxt.Location = new System.Drawing.Point(5, 2);
            this.pnlTxt.Name = "pnlTxt";
            this.pnlTxt.Padding = new System.Windows.Forms.Padding(1);
            this.pnlTxt.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTxt.RightBottom")));
            this.pnlTxt.Size = new System.Drawing.Size(170, 25);
            this.pnlTxt.TabIndex = 1;
            this.pnlTxt.Text = "dSkinPanel1";
            // 
            // txtPoint
            // 
            this.txtPoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPoint.ContextMenuMode = DSkin.Controls.ChatBoxContextMenuMode.None;
            this.txtPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPoint.Location = new System.Drawing.Point(1, 1);
            this.txtPoint.Margin = new System.Windows.Forms.Padding(13);
            this.txtPoint.Name = "txtPoint";
            this.txtPoint.PopoutImageWhenDoubleClick = false;
            this.txtPoint.SelectControl = null;
            this.txtPoint.SelectControlIndex = 0;
            this.txtPoint.SelectControlPoint = new System.Drawing.Point(0, 0);
            this.txtPoint.Size = new System.Drawing.Size(168, 23);
            this.txtPoint.TabIndex = 0;
            this.txtPoint.Text = "";
            this.txtPoint.TextChanged += new System.EventHandler(this.DSkinChatRichTextBox1_TextChanged);
            this.txtPoint.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DSkinChatRichTextBox1_KeyDown);
            this.txtPoint.Leave += new System.EventHandler(this.DSkinChatRichTextBox1_Leave);
            // 
            // ddlUnit
            // 
            this.ddlUnit.AutoDrawSelecedItem = true;
            this.ddlUnit.AutoSize = true;
            this.ddlUnit.ButtonBorderWidth = 1;
            this.ddlUnit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlUnit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlUnit.DisplayMember = null;
            this.ddlUnit.Dock = System.Windows.Forms.DockStyle.Left;
            this.ddlUnit.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlUnit.DuiBackgroundRender.Radius = 4;
            this.ddlUnit.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlUnit.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ddlUnit.HoverColor = System.Drawing.Color.White;
            this.ddlUnit.HoverImage = null;
            this.ddlUnit.Image = ((System.Drawing.Image)(resources.GetObject("ddlUnit.Image")));
            this.ddlUnit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlUnit.ImageOffset = new System.Drawing.Point(-10, 0);
            this.ddlUnit.InnerListBox.BackColor = System.Drawing.Color.White;
            this.ddlUnit.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.ddlUnit.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.ddlUnit.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.ddlUnit.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.ddlUnit.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.ddlUnit.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ddlUnit.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.ddlUnit.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.ddlUnit.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlUnit.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ddlUnit.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlUnit.InnerListBox.Name = "";
            this.ddlUnit.InnerListBox.ScrollBarWidth = 12;
            this.ddlUnit.InnerListBox.TabIndex = 0;
            this.ddlUnit.InnerListBox.Value = 0D;
            this.ddlUnit.IsDrawText = false;
            this.ddlUnit.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlUnit.Location = new System.Drawing.Point(367, 2);
            this.ddlUnit.Margin = new System.Windows.Forms.Padding(0);
            this.ddlUnit.Name = "ddlUnit";
            this.ddlUnit.NormalImage = null;
            this.ddlUnit.PaddingLeft = 2;
            this.ddlUnit.PressColor = System.Drawing.Color.White;
            this.ddlUnit.PressedImage = null;
            this.ddlUnit.Radius = 0;
            this.ddlUnit.SelectedIndex = -1;
            this.ddlUnit.ShowArrow = false;
            this.ddlUnit.ShowButtonBorder = false;
            this.ddlUnit.Size = new System.Drawing.Size(116, 27);
            this.ddlUnit.TabIndex = 4;
            this.ddlUnit.Text = "请选择";
            this.ddlUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlUnit.TextPadding = 3;
            this.ddlUnit.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ddlUnit.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlUnit.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ddlUnit.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ddlUnit.ToolStripDropDown.Name = "";
            this.ddlUnit.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ddlUnit.ToolStripDropDown.Resizable = false;
            this.ddlUnit.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlUnit.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlUnit.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ddlUnit.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.ddlUnit.ValueMember = null;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoEllipsis = true;
            this.lblUnit.AutoSize = false;
            this.lblUnit.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblUnit.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUnit.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblUnit.Location = new System.Drawing.Point(483, 2);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(34, 27);
            this.lblUnit.TabIndex = 1;
            this.lblUnit.Text = "单位";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUnit.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblUnit.Visible = false;
            // 
            // txtValue
            // 
            this.txtValue.BackColor = System.Drawing.Color.White;
            this.txtValue.BitmapCache = false;
            this.txtValue.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtValue.Location = new System.Drawing.Point(318, 2);
            this.txtValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtValue.MaxNumeric = 2;
            this.txtValue.Name = "txtValue";
            this.txtValue.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtValue.RightBottom")));
            this.txtValue.Size = new System.Drawing.Size(49, 27);
            this.txtValue.TabIndex = 1;
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtValue.Visible = false;
            this.txtValue.WateText = "";
            // 
            // lblSplit
            // 
            this.lblSplit.AutoEllipsis = true;
            this.lblSplit.AutoSize = false;
            this.lblSplit.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSplit.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSplit.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblSplit.Location = new System.Drawing.Point(313, 2);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(5, 27);
            this.lblSplit.TabIndex = 5;
            this.lblSplit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSplit.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.Transparent;
            this.pnlButton.Controls.Add(this.btnReadCA);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButton.Location = new System.Drawing.Point(692, 2);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlButton.RightBottom")));
            this.pnlButton.Size = new System.Drawing.Size(200, 27);
            this.pnlButton.TabIndex = 6;
            this.pnlButton.Text = "dSkinPanel1";
            // 
            // btnReadCA
            // 
            this.btnReadCA.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnReadCA.ButtonBorderWidth = 1;
            this.btnReadCA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReadCA.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReadCA.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnReadCA.DuiBackgroundRender.Radius = 4;
            this.btnReadCA.DuiBackgroundRender.RenderBorders = true;
            this.btnReadCA.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnReadCA.ForeColor = System.Drawing.Color.White;
            this.btnReadCA.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnReadCA.HoverImage = null;
            this.btnReadCA.Location = new System.Drawing.Point(5, 5);
            this.btnReadCA.Margin = new System.Windows.Forms.Padding(0);
            this.btnReadCA.Name = "btnReadCA";
            this.btnReadCA.NormalImage = null;
            this.btnReadCA.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnReadCA.PressedImage = null;
            this.btnReadCA.Radius = 4;
            this.btnReadCA.ShowButtonBorder = true;
            this.btnReadCA.Size = new System.Drawing.Size(89, 32);
            this.btnReadCA.TabIndex = 0;
            this.btnReadCA.Text = "读取CA";
            this.btnReadCA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReadCA.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnReadCA.TextPadding = 0;
            this.btnReadCA.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnReadCA.Visible = false;
            this.btnReadCA.Click += new System.EventHandler(this.BtnReadCA_Click);
            // 
            // DdlPointTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.controlHost1);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.ddlUnit);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.ddlPoint);
            this.Controls.Add(this.lblPoint);
            this.Controls.Add(this.chkPoint);
            this.Name = "DdlPointTemplate";
            this.Padding = new System.Windows.Forms.Padding(20, 2, 5, 2);
            this.Size = new System.Drawing.Size(795, 31);
            this.Load += new System.EventHandler(this.DdlPointTemplate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ddlPoint.InnerListBox)).EndInit();
            this.controlHost1.ResumeLayout(false);
            this.pnlTxt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ddlUnit.InnerListBox)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
