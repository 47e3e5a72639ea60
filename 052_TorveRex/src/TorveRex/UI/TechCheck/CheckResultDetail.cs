/*
 * Builds one collapsible result card for a single site. The constructor sets the header text and
 * status icon and sizes the title bar from the header text. On Load, BindResult lays out one label
 * per node into the automatic or manual section and records the full expanded height. Clicking the
 * arrow toggles between that height and the title-bar height with a stepped animation, so
 * TotalHeight must already be set by BindResult.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.LogicProc;
using TorveRex.UI.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.UI.TechCheck
{
    /// <summary>
    /// 检查结果-详情
    /// </summary>
    public partial class CheckResultDetail : UserControl
    {
        /// <summary>
        /// Starts empty so BindResult still runs when the site has no nodes.
        /// </summary>
        private List<QBCheckResultItemNode> ListResult = new List<QBCheckResultItemNode>();

        private string SiteName;

        public string TempPathAll;

        public string outFileName;

        public bool AfterOptimize;

        /// <summary>
        /// Starts true, so the card begins expanded and the first click collapses it.
        /// </summary>
        private bool isDropDown = true;

        /// <summary>
        /// Expanded height computed by BindResult and used as the target when expanding.
        /// </summary>
        public int TotalHeight;

        /// <summary>
        /// Pixels added or removed per animation step.
        /// </summary>
        public int DoEffectIndex = 30;
        /// <summary>
        /// 初始化
        /// </summary>
        public CheckResultDetail()
        {
            InitializeComponent();
        }

        public CheckResultDetail(QBCheckResultItem dicResult, int i, int width)
        {
            InitializeComponent();
            Width = width;
            SiteName = dicResult.sitename;
            headerSitename.Text = i.ToString() + "." + SiteName;
            picSitename.BackgroundImage = Resources.success_s;
            // The icon stays success_s unless a node matches. Any "不合格" result gives error_s,
            // which takes priority over warning_s.
            if (dicResult.nodes.Count > 0)
            {
                ListResult = dicResult.nodes;
                if (ListResult.FindAll(s => s.CheckResult == "不合格").Count > 0)
                {
                    picSitename.BackgroundImage = Resources.error_s;
                }
                else if (ListResult.Exists(s => s.isRenGong == "1") || ListResult.Exists(s => s.CheckResult.ToLower() == "checking")
                    || ListResult.Exists(s => s.CheckResult.ToLower() == "warning"))
                {
                    picSitename.BackgroundImage = Resources.warning_s;
                }
            }


            // Estimates wrapped lines by treating each character as one font-size wide. For
            // example, 30 characters at size 14 on a 942-pixel label gives 420/942, rounded up to
            // 1 line.
            double Cnt = Math.Ceiling((headerSitename.Text.Length * headerSitename.Font.Size) / headerSitename.Width);

            // Each line gets font size plus 5 pixels, so one line at size 14 is 19 pixels high.
            headerSitename.Height = Convert.ToInt32(Convert.ToInt32(headerSitename.Font.Size + 5) * Cnt);
            pnlTopTitle.Height = headerSitename.Height + 20;
        }

        /// <summary>
        /// TempPathAll and outFileName are copied into each label here. Because this runs on Load,
        /// they must be assigned before the control is shown.
        /// </summary>
        public void BindResult()
        {
            int iTotalHeight = 0;
            // Both sections wrap against the manual panel's width.
            int TableWith = pnlResultRG.Width;
            int indexX = 0;
            int indexY = 0;
            // Nodes with isRenGong "0" go to the automatic section and "1" to the manual one. Any
            // other value appears in neither.
            List<QBCheckResultItemNode> ToCheckingList = ListResult.Where(s => s.isRenGong == "0").ToList();
            if (ToCheckingList.Count > 0)
            {
                foreach (QBCheckResultItemNode item in ToCheckingList)
                {
                    CheckResultLabel ctr = new CheckResultLabel(item.NodeName, item.NodeValue,item.CheckResult, item.OptimizeResult);
                    ctr.TempPathAll = TempPathAll;
                    ctr.Tag = item;
                    ctr.Location = new System.Drawing.Point(indexX, indexY);
                    ctr.outFileName = outFileName;
                    pnlResultZD.Controls.Add(ctr);
                    // Wrapping is checked after placement. With width 1040 and 300-pixel labels,
                    // the fourth label (300 + 900 ≥ 1040) moves to x 0 on the next row, and x then
                    // becomes 300.
                    if (ctr.Width + indexX >= TableWith)
                    {
                        indexY = indexY + ctr.Height;
                        indexX = 0;
                        ctr.Location = new System.Drawing.Point(indexX, indexY);
                    }
                    indexX = indexX + ctr.Width;
                }

                // Uses the last row's top plus 40, not the sum of row heights.
                pnlResultZD.Height = indexY + 40;
                iTotalHeight = iTotalHeight + pnlResultZD.Height + pnlTopZD.Height;
            }
            else
            {
                // An empty section hides its header and body and reserves only 10 pixels.
                pnlResultZD.Visible = false;
                pnlTopZD.Visible = false;
                iTotalHeight += 10;
            }

            indexX = 0;
            indexY = 0;
            List<QBCheckResultItemNode> ListDataSort = ListResult.Where(s => s.isRenGong == "1").ToList();
            if (ListDataSort.Count > 0)
            {
                foreach (QBCheckResultItemNode item in ListDataSort)
                {
                    CheckResultLabel ctr = new CheckResultLabel(item.NodeName, item.NodeValue, item.CheckResult, item.OptimizeResult);
                    ctr.TempPathAll = TempPathAll;
                    ctr.Tag = item;
                    ctr.Location = new System.Drawing.Point(indexX, indexY);
                    ctr.outFileName = outFileName;
                    pnlResultRG.Controls.Add(ctr);
                    if (ctr.Width + indexX >= TableWith)
                    {
                        indexY = indexY + ctr.Height;
                        indexX = 0;
                        ctr.Location = new System.Drawing.Point(indexX, indexY);
                    }
                    indexX = indexX + ctr.Width;
                }
                pnlResultRG.Height = indexY + 40;
                iTotalHeight = iTotalHeight + pnlResultRG.Height + pnlTopRG.Height;
            }
            else
            {
                pnlResultRG.Visible = false;
                pnlTopRG.Visible = false;
                iTotalHeight = iTotalHeight + 10;
            }

            // Adds the title bar and 10 pixels of padding to both section heights.
            TotalHeight = iTotalHeight + this.pnlTopTitle.Height + 10;
        }

        private delegate void SetControlHeightCallBack();

        private void SetControlHeight()
        {
            // Off the UI thread, this waits in a loop until the handle exists, returns if the
            // control is being disposed, then re-invokes itself on the UI thread.
            if (this.InvokeRequired)
            {
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                    {
                        return;
                    }
                }

                SetControlHeightCallBack CallBack = SetControlHeight;

                this.Invoke(CallBack);
            }
            else
            {
                isDropDown = !isDropDown;
                picDropDown.Image = isDropDown ? Resources.combox_Up : Resources.combox_Down;
                if (isDropDown)
                {
                    // Each tick adds one step; the step returns false once TotalHeight is reached
                    // and true otherwise.
                    this.DoEffect(10, () =>
                    {
                        this.Height += DoEffectIndex;
                        if (this.Height >= TotalHeight)
                        {
                            this.Height = TotalHeight;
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
                        // Snaps once within one step of the title height. With a title of 44 and a
                        // height of 200, the height goes 170, 140, 110, 80, 50, then snaps to 44.
                        if (this.Height <= pnlTopTitle.Height + DoEffectIndex)
                        {
                            this.Height = pnlTopTitle.Height;
                            return false;
                        }
                        return true;
                    });
                }
            }
        }

        private void PicDropDown_Click(object sender, EventArgs e)
        {
            this.SetControlHeight();
        }


        private void CtrQBResult2Detail_Load(object sender, EventArgs e)
        {
            // Builds the labels only once the control loads.
            this.BindResult();
        }
    }
}
