/*
 * Shows one check result as an icon followed by text, where the text is the check name plus an
 * optional value. The constructors build the text and pick the icon from the result codes. Load
 * then reads the node from Tag, so Tag must hold a QBCheckResultItemNode before the control loads.
 * Nodes whose CheckResult is "-1" get a hand cursor, and a click opens a TechCheckResult dialog
 * that receives TempPathAll. Unconfigured nodes ("null" or "0") get a tooltip instead.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Pro.ProForm.QingBiao;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component.QingBiao
{
    public partial class CtrQBResultLabel : UserControl
    {
        QBCheckResultItemNode node;

        public string TempPathAll;

        public CtrQBResultLabel(string CheckName, string nodeValue, string CheckResult)
        {
            InitializeComponent();
            // The literal strings "null" and "NULL" count as no value, so the name is shown alone.
            if (!string.IsNullOrEmpty(nodeValue) && nodeValue != "null" && nodeValue != "NULL")
            {
                if (nodeValue.StartsWith("{"))
                {
                    try
                    {
                        // For example, CheckName "A" with nodeValue {"value":"5"} becomes "A：5".
                        var nodeObj = JSONHelper.DeserializeObject<Dictionary<string, string>>(nodeValue);
                        CheckName += "：" + nodeObj["value"];
                    }
                    catch
                    {
                        // Covers both malformed JSON and a missing "value" key, which falls back
                        // to appending the raw text.
                        CheckName += "：" + nodeValue;
                    }
                }

                else
                {
                    CheckName += "：" + nodeValue;
                }
            }
            // Autosizing lets the label grow to fit the full text, which widens pnlLabel before
            // the width is computed below.
            contentLabel1.AutoSize = true;
            contentLabel1.Text = CheckName;
            // Any casing of "null", or "0", shows the question icon; "1" shows the right icon;
            // every other code, including "-1", shows the wrong icon.
            if (CheckResult.ToLower() == "null" || CheckResult == "0")
            {
                pic1.Image = Properties.Resources.checkTitleQues;
            }
            else if (CheckResult == "1")
            {
                pic1.Image = Properties.Resources.checkTitleRight;
            }
            else
            {
                pic1.Image = Properties.Resources.checkTitleWrong;
            }
            // The extra 10 covers the control's own 5-pixel padding on the left and right.
            Width = pnlLabel.Width + 10;
        }

        public CtrQBResultLabel(string CheckName, string nodeValue, string CheckResult,string OptimizeResult)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(nodeValue) && nodeValue != "null" && nodeValue != "NULL")
            {
                if (nodeValue.StartsWith("{"))
                {
                    try
                    {
                        var nodeObj = JSONHelper.DeserializeObject<Dictionary<string, string>>(nodeValue);
                        CheckName += "：" + nodeObj["value"];
                    }
                    catch
                    {
                        CheckName += "：" + nodeValue;
                    }
                }
                else
                {
                    CheckName += "：" + nodeValue;
                }
            }
            contentLabel1.AutoSize = true;
            contentLabel1.Text = CheckName;
            // OptimizeResult takes priority: "1" shows success and "-1" shows warning. Any other
            // value falls through to the same CheckResult rules as the first constructor.
            if (OptimizeResult == "1")
            {
                pic1.Image = Properties.Resources.sign_success;
            }
            else if (OptimizeResult == "-1")
            {
                pic1.Image = Properties.Resources.sign_warning;
            }
            else if (CheckResult.ToLower() == "null" || CheckResult == "0")
            {
                pic1.Image = Properties.Resources.checkTitleQues;
            }    
            else if (CheckResult == "1")
            {
                pic1.Image = Properties.Resources.checkTitleRight;
            }
            else
            {
                pic1.Image = Properties.Resources.checkTitleWrong;
            }
            Width = pnlLabel.Width + 10;
        }

        private void Pic1_Click(object sender, EventArgs e)
        {
            // The panel, label and picture all route their clicks here, so only "-1" nodes react
            // to a click anywhere on the control.
            if (node.CheckResult == "-1")
            {
                var tech = new TechCheckResult() { TempPathAll = TempPathAll, CheckPointCode = node.NodeCode };
                tech.Text = node.NodeName;
                tech.ShowDialog();
            }
        }

        private void CtrQBResultLabel_Load(object sender, EventArgs e)
        {
            node = Tag as QBCheckResultItemNode;
            // The early return means "-1" nodes never get the tooltip.
            if (node.CheckResult == "-1")
            {
                pic1.Cursor = contentLabel1.Cursor = pnlLabel.Cursor = Cursors.Hand;
                return;
            }
            if (node.CheckResult.ToLower() == "null" || node.CheckResult == "0")
            {
                // The tooltip is set on all three controls so that it appears wherever the pointer
                // hovers.
                dSkinToolTip1.SetToolTip(pnlLabel, "该检查项未配置");
                dSkinToolTip1.SetToolTip(pic1, "该检查项未配置");
                dSkinToolTip1.SetToolTip(contentLabel1, "该检查项未配置");
            }
        }
    }
}
