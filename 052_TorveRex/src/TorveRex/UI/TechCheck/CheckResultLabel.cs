/*
 * Shows one check item as a bordered label with a status icon and the item's name, optionally
 * followed by its value. The constructor builds the text and picks the icon from the two result
 * strings. The Load handler then reads a QBCheckResultItemNode from Tag. So Tag must hold that
 * node before the control loads, because both Load and the click handler read it. Clicks on the
 * icon, the panel or the text share one handler. That handler opens a TechCheckResult dialog for
 * items whose CheckResult is "不合格", passing TempPathAll and outFileName, which the caller sets
 * beforehand.
 */
using DSkin;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.UI.Properties;
using TorveRex.Pro.ProForm.QingBiao;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorveRex.UI.TechCheck
{
    public class CheckResultLabel : UserControl
    {
        private QBCheckResultItemNode node;

        public string TempPathAll;

        public string outFileName;

        public bool AfterOptimize;

        private IContainer components;

        private DSkin.Controls.DSkinPictureBox pic1;

        private DSkin.Controls.DSkinPanel pnlLabel;

        private TalreNex.Controls.ContentLabel contentLabel1;

        private DSkin.Controls.DSkinToolTip dSkinToolTip1;

        public CheckResultLabel(string CheckName, string nodeValue, string CheckResult, string OptimizeResult)
        {
            InitializeComponent();
            // The value is appended only when it is non-empty and not the literal "null" or
            // "NULL". For example, CheckName "A" with nodeValue "5" becomes "A：5".
            if (!string.IsNullOrEmpty(nodeValue) && nodeValue != "null" && nodeValue != "NULL")
            {
                // Values that look like JSON are read as a string map and only the ReqValue entry
                // is shown: {"ReqValue":"10"} gives "A：10". A parse failure or a missing ReqValue
                // key falls back to appending the raw string.
                if (nodeValue.StartsWith("{"))
                {
                    try
                    {
                        Dictionary<string, string> ReqName_Value = JSONHelper.DeserializeObject<Dictionary<string, string>>(nodeValue);
                        CheckName = CheckName + "：" + ReqName_Value["ReqValue"];
                    }
                    catch
                    {
                        CheckName = CheckName + "：" + nodeValue;
                    }
                }
                else
                {
                    CheckName = CheckName + "：" + nodeValue;
                }
            }
            contentLabel1.AutoSize = true;
            contentLabel1.Text = CheckName;
            // OptimizeResult takes precedence, and CheckResult decides only when OptimizeResult is
            // neither "合格" nor "不合格". Any CheckResult not matched below gets the wrong-result
            // icon.
            if (OptimizeResult == "合格")
            {
                pic1.Image = Resources.gou;
            }
            else if (OptimizeResult == "不合格")
            {
                pic1.Image = Resources.error;
            }
            else if (CheckResult.ToLower() == "ques" || CheckResult == "待定")
            {
                pic1.Image = Resources.checkTitleQues;
            }
            else if (CheckResult == "合格")
            {
                pic1.Image = Resources.checkTitleRight;
            }
            else
            {
                pic1.Image = Resources.checkTitleWrong;
            }
            // The width follows the auto-sized panel, measured after the text has been set, plus
            // 10 pixels.
            base.Width = pnlLabel.Width + 10;
        }

        private void Pic1_Click(object sender, EventArgs e)
        {
            if (node.CheckResult == "不合格")
            {
                TechCheckResult techCheckResult = new TechCheckResult();
                techCheckResult.TempPathAll = TempPathAll;
                techCheckResult.CheckPointCode = node.NodeCode;
                techCheckResult.Text = node.NodeName;
                techCheckResult.outFileName = outFileName;
                techCheckResult.ShowDialog();
            }
        }

        private void CtrQBResultLabel_Load(object sender, EventArgs e)
        {
            // The as-cast leaves node null when Tag holds any other type.
            node = (base.Tag as QBCheckResultItemNode);
            if (node.CheckResult == "不合格")
            {
                // The hand cursor marks exactly the items that Pic1_Click will act on.
                contentLabel1.Cursor = (pnlLabel.Cursor = (pic1.Cursor = Cursors.Hand));
            }
            else if (node.CheckResult.ToLower() == "ques" || node.CheckResult == "待定")
            {
                // The same tooltip goes on all three child controls so that hovering any part of
                // the label shows it.
                dSkinToolTip1.SetToolTip(pnlLabel, "检查项缺少依据，开启[优化]能批量修改该检查项依据");
                dSkinToolTip1.SetToolTip(pic1, "检查项缺少依据，开启[优化]能批量修改该检查项依据");
                dSkinToolTip1.SetToolTip(contentLabel1, "检查项缺少依据，开启[优化]能批量修改该检查项依据");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.UI.TechCheck.CheckResultLabel));
            this.pnlLabel = new DSkin.Controls.DSkinPanel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.pic1 = new DSkin.Controls.DSkinPictureBox();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlLabel.SuspendLayout();
            base.SuspendLayout();
            this.pnlLabel.AutoSize = true;
            this.pnlLabel.BackColor = System.Drawing.Color.Transparent;
            this.pnlLabel.Controls.Add(this.contentLabel1);
            this.pnlLabel.Controls.Add(this.pic1);
            this.pnlLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLabel.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(182, 188, 192);
            this.pnlLabel.DuiBackgroundRender.RenderBorders = true;
            this.pnlLabel.Location = new System.Drawing.Point(5, 5);
            this.pnlLabel.Name = "pnlLabel";
            this.pnlLabel.Padding = new System.Windows.Forms.Padding(5);
            this.pnlLabel.RightBottom = (System.Drawing.Image)resources.GetObject("pnlLabel.RightBottom");
            this.pnlLabel.Size = new System.Drawing.Size(94, 31);
            this.pnlLabel.TabIndex = 1;
            this.pnlLabel.Text = null;
            this.pnlLabel.Click += new System.EventHandler(this.Pic1_Click);
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.contentLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel1.Location = new System.Drawing.Point(26, 5);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(63, 21);
            this.contentLabel1.TabIndex = 1;
            this.contentLabel1.Text = "contentLabel1";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.contentLabel1.Click += new System.EventHandler(this.Pic1_Click);
            this.pic1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pic1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pic1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pic1.Image = Resources.checkTitleRight;
            this.pic1.Images = new System.Drawing.Image[1] { Resources.checkTitleRight };
            this.pic1.Location = new System.Drawing.Point(5, 5);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(21, 21);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic1.TabIndex = 0;
            this.pic1.Text = "dSkinPictureBox1";
            this.pic1.Click += new System.EventHandler(this.Pic1_Click);
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.AutoSize = true;
            base.Controls.Add(this.pnlLabel);
            base.Name = "CheckResultLabel";
            base.Padding = new System.Windows.Forms.Padding(5);
            base.Size = new System.Drawing.Size(238, 41);
            base.Load += new System.EventHandler(this.CtrQBResultLabel_Load);
            this.pnlLabel.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
