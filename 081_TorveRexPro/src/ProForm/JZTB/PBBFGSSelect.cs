/*
 * Shows a picker that lists each rule detail of a given evaluation method as a clickable card and
 * hands back the one the user picks. The caller sets SelPBBFform, Title and optionally
 * SelPBBFDetail before showing the form; Title decides whether the quote-rule fields or the
 * base-price-rule fields fill each card. Load builds one outer panel per detail holding an inner
 * grey panel with a name label and a remark label, and tags each of them with that detail. A click
 * on a card writes its detail into SelPBBFDetail and recolours the inner panels, and confirm
 * closes with DialogResult.Yes only when that detail has a rule name for the current Title. A mask
 * on frmHomeBase is shown on load and hidden on closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static TorveRex.Bizlogic.EntityPro.PlatformPBBFEntity;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.MyCommon.JZTB;

namespace TorveRex.Pro.ProForm.JZTB
{
    /// <summary>
    /// 平台评标办法-规则库选择页面（基准价和报价适用）
    /// </summary>
    public partial class PBBFGSSelect : BaseForm
    {
        private PBBF m_selPBBFform;

        /// <summary>
        /// 当前选择的评标办法法
        /// </summary>
        public PBBF SelPBBFform
        {
            get { return m_selPBBFform; }
            set { m_selPBBFform = value; }
        }

        private string m_title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        private string m_selGSName;
        /// <summary>
        /// 上级节点传进来的计算名称
        /// </summary>
        public string SelGSName
        {
            get { return m_selGSName; }
            set { m_selGSName = value; }
        }

        /// <summary>
        /// Serves as both input and output: a value set before loading marks that card as chosen,
        /// and every card click overwrites it with the clicked detail.
        /// </summary>
        private PBBFDetail m_selPBBFDetail;
        /// <summary>
        /// 上级节点传进来的评标办法公式详细
        /// </summary>
        public PBBFDetail SelPBBFDetail
        {
            get { return m_selPBBFDetail; }
            set { m_selPBBFDetail = value; }
        }

        public PBBFGSSelect()
        {
            InitializeComponent();
            // Resizes the form after the designer's 800 by 450 client size, so SizeChanged fires
            // and recentres the buttons.
            Size = new Size(690, 450);
        }

        private void PBBFGSSelect_Load(object sender, EventArgs e)
        {
            // The mask shown here is removed in PBBFGSSelect_FormClosing, so the two handlers must
            // stay paired.
            if(frmHomeBase != null)
            {
                frmHomeBase.ShowMaskLayer();
            }
            if (SelPBBFform == null)
                return;
            List<PBBFDetail> list = SelPBBFform.PBBFMethodCollection;
            // An empty collection shows an error but leaves the form open with no cards to pick.
            if (list.Count <= 0)
            {
                MsgBox.ShowError("该评标办法没有配置" + Title + "规则库！");
                return;
            }
            
            int i = list.Count;
            foreach (var item in list)
            {
                string labelText = "";
                string TxtText = "";
                // Any Title other than the two listed leaves both texts empty, so the cards show
                // no name or remark.
                switch (Title)
                {
                    case "报价计算规则":
                        labelText = "【报价规则名称】：" + item.JZZGSName;
                        TxtText = item.JZZGSRemark;
                        break;
                    case "基准价计算规则":
                        labelText = "【基准价规则名称】：" + item.KFGSName;
                        TxtText = item.KFGSRemark;
                        break;
                    default:
                        break;
                }

                DSkin.Controls.DSkinLabel labName = new DSkin.Controls.DSkinLabel();
                labName.Text = labelText;
                labName.Dock = DockStyle.Top;
                labName.Font = new Font("宋体", 12, FontStyle.Bold);
                // Every control in a card carries the same detail in Tag, so whichever part is
                // clicked can recover it.
                labName.Tag = item;
                labName.Click += new EventHandler(lblBck_Click);
                labName.Cursor = Cursors.Hand;

                DSkin.Controls.DSkinLabel labTxt = new DSkin.Controls.DSkinLabel();
                labTxt = TorveRex.Bizlogic.Helper.MNCalScoreHelper.setTxtlabelControl(TxtText, 200, mainPanel.Width - 10);
                // With AutoSize off and AutoEllipsis on, a remark longer than the size from the
                // helper is cut off with an ellipsis.
                labTxt.AutoEllipsis = true;
                labTxt.AutoSize = false;
                labTxt.Dock = DockStyle.Top;
                labTxt.Font = new Font("宋体", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
                labTxt.Tag = item;
                labTxt.Click += new EventHandler(lblBck_Click);
                labTxt.Cursor = Cursors.Hand;

                DSkin.Controls.DSkinPanel panConact = new DSkin.Controls.DSkinPanel();
                panConact.Cursor = Cursors.Hand;
                panConact.Dock = DockStyle.Fill;
                panConact.BackColor = Color.FromArgb(224, 224, 224);
                panConact.Tag = item;

                DSkin.Controls.DSkinPanel pan = new DSkin.Controls.DSkinPanel();
                pan.Cursor = Cursors.Hand;
                pan.Dock = DockStyle.Top;
                pan.Padding = new Padding(5);
                pan.TabIndex = i;
                pan.Click += new EventHandler(pnlBck_Click);
                pan.Tag = item;
                // The extra 10 covers the 5-pixel padding above and below. For example, a 20-pixel
                // name and a 40-pixel remark give a 70-pixel card.
                pan.Height = labName.Height + labTxt.Height + 10;

                panConact.Controls.Add(labTxt);
                panConact.Controls.Add(labName);
                pan.Controls.Add(panConact);

                this.mainPanel.Controls.Add(pan);
            }

            if(SelPBBFDetail != null)
            {
                // A preselected detail is only highlighted when it has a rule name for the current
                // Title.
                if ((SelPBBFDetail.JZZGSName != "" && Title == "报价计算规则") ||
                (SelPBBFDetail.KFGSName != "" && Title == "基准价计算规则"))
                {
                    foreach (var pall in this.mainPanel.Controls)
                    {
                        if (pall is DSkin.Controls.DSkinPanel)
                        {
                            foreach (var pan in ((DSkin.Controls.DSkinPanel)pall).Controls)
                            {
                                if (pan is DSkin.Controls.DSkinPanel)
                                {
                                    DSkin.Controls.DSkinPanel p = (DSkin.Controls.DSkinPanel)pan;
                                    // Tag and SelPBBFDetail are compared as object references, so
                                    // only the exact detail instance passed in matches.
                                    if (p.Tag == SelPBBFDetail)
                                    {
                                        // This light blue marks the chosen card, while the grey
                                        // 224,224,224 marks the others.
                                        p.BackColor = Color.FromArgb(239, 246, 251);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles clicks on an outer card panel: it stores that card's detail and resets every
        /// inner panel to grey.
        /// </summary>
        private void pnlBck_Click(object sender, EventArgs e)
        {
            DSkin.Controls.DSkinPanel pan_Click = (DSkin.Controls.DSkinPanel)sender;
            SelPBBFDetail = (PBBFDetail)pan_Click.Tag;
            foreach (var pall in this.mainPanel.Controls)
            {
                if (pall is DSkin.Controls.DSkinPanel)
                {
                    foreach (var pan in ((DSkin.Controls.DSkinPanel)pall).Controls)
                    {
                        if (pan is DSkin.Controls.DSkinPanel)
                        {
                            ((DSkin.Controls.DSkinPanel)pan).BackColor = Color.FromArgb(224, 224, 224);
                        }
                    }
                }
            }
            pan_Click.BackColor = Color.FromArgb(224, 224, 224);
        }

        /// <summary>
        /// Handles clicks on either label: it stores that label's detail, resets every inner panel
        /// to grey, then highlights the label's parent, which is the inner panel of the same card.
        /// </summary>
        private void lblBck_Click(object sender, EventArgs e)
        {
            DSkin.Controls.DSkinLabel lbl_Click = (DSkin.Controls.DSkinLabel)sender;
            SelPBBFDetail = (PBBFDetail)lbl_Click.Tag;
            foreach (var pall in this.mainPanel.Controls)
            {
                if (pall is DSkin.Controls.DSkinPanel)
                {
                    foreach (var pan in ((DSkin.Controls.DSkinPanel)pall).Controls)
                    {
                        if (pan is DSkin.Controls.DSkinPanel)
                        {
                            ((DSkin.Controls.DSkinPanel)pan).BackColor = Color.FromArgb(224, 224, 224);
                        }
                    }
                }
            }
          
            dynamic c = lbl_Click.Parent;
            if(c is DSkin.Controls.DSkinPanel)
            {
                c.BackColor = Color.FromArgb(239, 246, 251);
            }
        }

        private void PBBFGSSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (frmHomeBase != null)
            {
                frmHomeBase.HideMaskLayer();
            }
        }

        private void PBBFGSSelect_SizeChanged(object sender, EventArgs e)
        {
            // Centres the two buttons with a 10-pixel gap between them. For a bar 690 wide and 48
            // high, confirm sits at x 280 and cancel at x 350, both at y 8.
            this.btnSure.Location = new Point((this.panBottom.Width / 2 - 5) - this.btnSure.Width, (this.panBottom.Height - this.btnSure.Height) / 2);
            this.btnCancel.Location = new Point(this.panBottom.Width / 2 + 5, (this.panBottom.Height - this.btnCancel.Height) / 2);
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // Confirm requires a pick whose rule name for the current Title is non-empty.
            if(SelPBBFDetail == null || string.IsNullOrEmpty(Title == "基准价计算规则" ? SelPBBFDetail.KFGSName : SelPBBFDetail.JZZGSName))
            {
                MsgBox.ShowError("请选择公式！");
                return;
            }
            // Confirm ends with Yes and cancel with OK, so a caller must treat only
            // DialogResult.Yes as a confirmed pick.
            this.DialogResult = DialogResult.Yes;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
