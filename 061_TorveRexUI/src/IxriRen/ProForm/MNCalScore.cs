/*
 * Runs a bid-price scoring simulation. A tender or Q&A package is chosen, extracted to a temporary
 * folder, and its scoring-method XML is read to pick a baseline formula and prefill the maximum
 * and deduction fields. The user then enters simulated bid prices into a grid-bound list.
 * btnCalScore_Click first computes a baseline price (basePrice) from those prices and the formula
 * parameters. It then turns each price's percentage deviation from that baseline into a score
 * capped at maxScore and floored at zero. SelectedJZZ and SelectedDeduct, both set through
 * selector dialogs, decide which calculation branches run.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using Alvorio.ZTB.QingBiao;
using TalreNex.Controls;
using TorveRex.UI;
using TorveRex.UI.IxriRen.ProForm.Component;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TBGlobal;

namespace TorveRex.UI.IxriRen.ProForm
{
    public partial class MNCalScore : TorveRex.BaseForm
    {
        /// <summary>
        /// Chooses which baseline formula btnCalScore_Click applies, and which tabJJZ page is
        /// shown, since ShowJZZPanel builds the page name as "tab_" plus this enum's name.
        /// </summary>
        protected JZZConfig.EnumJZZ SelectedJZZ;

        /// <summary>
        /// Methods read from the loaded file whose code matched a known enum value. It is null
        /// before any load and after RestTextCtl, in which case the method selector fills it with a
        /// single default entry.
        /// </summary>
        protected List<ZBFileMethod> JZZMethodList;

        /// <summary>
        /// Chooses the scoring branch in btnCalScore_Click; DeductSelectHandler is the only place
        /// in this class that assigns it.
        /// </summary>
        protected EnumDeduct SelectedDeduct;

        /// <summary>
        /// 选中的文件路径
        /// </summary>
        protected string selFilePath = "";

        /// <summary>
        /// 解析的临时文件夹
        /// </summary>
        protected string TempPathAll = "";

        /// <summary>
        /// 标段文件包信息
        /// </summary>
        private Bizlogic.@global.ZBFileInfo zbFileInfo;

        /// <summary>
        /// Shows the selected file's name on hover, because the label text may be too long to read
        /// in full.
        /// </summary>
        private ToolTip fileNameTip = new ToolTip();

        /// <summary>
        /// Rows bound to gridFileList. Xh is kept as a 1-based sequence: adding appends Count + 1,
        /// and deleting renumbers the rows after the removed one.
        /// </summary>
        public List<ScoreInfo> ScoreList;

        /// <summary>
        /// Baseline price from the last SGHLDJF_2021 calculation, kept between clicks. If that
        /// branch has never run it stays 0, and ExecChaElv then returns 0 for every price.
        /// </summary>
        private decimal basePrice;

        /// <summary>
        /// Starts at 100 but is replaced from txtMaxScore on every calculation, before the
        /// price-count check.
        /// </summary>
        private decimal maxScore = 100;

        public MNCalScore()
        {
            InitializeComponent();
            // Shrinking the tab headers to 1×1 hides them, so tabTop and tabJJZ pages change only
            // when code sets them.
            this.tabTop.ItemSize = new System.Drawing.Size(1, 1);
            this.tabJJZ.ItemSize = new System.Drawing.Size(1, 1);
            this.tabTop.Height = 136;
        }

        public override void ShowLoad()
        {
            // Starts each load with an empty price list, and SetGridList then binds that empty
            // list.
            ScoreList = new List<ScoreInfo>();
            SetGridList();
            InitControls();
        }

        /// <summary>
        /// 设置显示列表
        /// </summary>
        private void SetGridList()
        {
            // Rebuilds the four columns from scratch, so calling this again does not duplicate
            // them.
            this.gridFileList.Columns.Clear();
            this.gridFileList.HScrollBar.Visible = false;
            this.gridFileList.HScrollBar.Height = 0;
            this.gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "序号",
                DataPropertyName = "Xh"
            });
            this.gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "模拟投标报价（元）",
                CellTemplate = typeof(GridListScoreTemplate),
                DataPropertyName = "Price"
            });
            this.gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "得分",
                DataPropertyName = "Score"
            });
            this.gridFileList.Columns.Add(new DSkinGridListColumn
            {
                Name = "操作",
                CellTemplate = typeof(TorveRex.Pro.Component.TextBtnMultiTemplate),
                DataPropertyName = "RowGuid"
            });
            RefreshGridData();
            // The width values are keyed by column index and sum to 100. pnlList_Resize reapplies
            // the same map when the list resizes.
            Bizlogic.ComFunction.SetGridListColumnsWidth(this.gridFileList, new Dictionary<int, int> { [0] = 8, [1] = 32, [2] = 30, [3] = 30 });
        }

        private void InitControls()
        {
            this.dSkinPanel1.DSkinVScrollBar.Fillet = true;
            this.dSkinPanel1.DSkinVScrollBar.ShowArrow = false;
            this.dSkinPanel1.DSkinVScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.DSkinVScrollBar.Width = 8;
            this.dSkinPanel1.DSkinVScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(186, 220, 239);
            this.dSkinPanel1.DSkinVScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.dSkinPanel1.DSkinVScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(13, 94, 250);
            DSkinNewPanel dSkinNewPanel = new DSkinNewPanel();
            dSkinNewPanel.Height = 1;
            // Adds a 1-pixel-high line at the bottom of the scroll panel, inset 20 pixels on each
            // side (width minus 40, x = 20).
            dSkinNewPanel.Width = this.dSkinPanel1.Width - 40;
            dSkinNewPanel.Location = new System.Drawing.Point(20, this.dSkinPanel1.Height);
            this.dSkinPanel1.Controls.Add(dSkinNewPanel);
            // Options for the K coefficient, 96 to 99 in steps of 0.5. The calculation divides the
            // chosen value by 100, so 97 scales the baseline by 0.97.
            ddl_SGHLDJF_2021_K.InitByList((from s in new List<decimal> { (decimal)96, (decimal)96.50, (decimal)97, (decimal)97.5, 98, (decimal)98.5, 99 }
                                           select s.ToString()).ToList());
            // Enumerable.Range(18, 10) yields the ten whole numbers 18 to 27 for the △ rate. The
            // calculation uses it as (100 − D) / 100, so 20 gives 0.80.
            ddl_SGHLDJF_2021_D.InitByList(Enumerable.Range(18, 10).Select((int s) => s.ToString()).ToList());
            // Per-1% deduction values. Settxt_HighPoint multiplies the chosen value by the
            // multiple below, and the product is shown in txt_highPoint.
            ddp_lowPoint.InitByList((from s in new List<decimal> { (decimal)0.6, (decimal)0.7, (decimal)0.8 }
                                     select s.ToString()).ToList());
            ddp_highPointMultiple.InitByList((from s in new List<decimal> { (decimal)1, 1.5m }
                                              select s.ToString()).ToList());
        }

        private void btnAddPrice_Click(object sender, EventArgs e)
        {
            // New rows start with a zero price and score. RowGuid identifies the row for deletion
            // independently of its Xh, which changes.
            ScoreList.Add(new ScoreInfo
            {
                Xh = ScoreList.Count + 1,
                RowGuid = Guid.NewGuid().ToString()
            });
            RefreshGridData();
        }

        private void gridScoreList_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            DSkinGridListRow dSkinGridListRow = (DSkinGridListRow)e.Data;
            if (e.TaskName == "删除")
            {
                // The row is found by RowGuid rather than by position, because Xh values shift
                // after each deletion.
                Component.ScoreInfo delScore = ScoreList.Find((Component.ScoreInfo s) => s.RowGuid == ((Component.ScoreInfo)dSkinGridListRow.RowData).RowGuid);
                ScoreList.Remove(delScore);
                // Closes the gap in numbering. For example, deleting row 2 of 4 turns the old rows
                // 3 and 4 into 2 and 3.
                ScoreList.Where((Component.ScoreInfo s) => s.Xh > delScore.Xh).ToList().ForEach(delegate (Component.ScoreInfo s)
                {
                    s.Xh--;
                });
                RefreshGridData();
            }
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        private void RefreshGridData()
        {
            this.gridFileList.DataSource = ScoreList;
            this.gridFileList.DataBind();
        }

        /// <summary>
        /// Returns true when the control is empty, after showing an error and focusing it;
        /// otherwise it parses the text into result. Callers chain these calls with ||, so
        /// validation stops at the first empty field.
        /// </summary>
        private bool CheckParmIsNull(System.Windows.Forms.Control txtCtl, string ctlName, out decimal result)
        {
            result = 0m;
            if (string.IsNullOrEmpty(txtCtl.Text))
            {
                MsgBox.ShowError("请填写" + ctlName + "！");
                txtCtl.Focus();
                return true;
            }
            result = decimal.Parse(txtCtl.Text);
            return false;
        }

        /// <summary>
        /// Integer variant of the check above, with the same true-means-empty contract.
        /// </summary>
        private bool CheckParmIsNull(System.Windows.Forms.Control txtCtl, string ctlName, out int result)
        {
            result = 0;
            if (string.IsNullOrEmpty(txtCtl.Text))
            {
                MsgBox.ShowError("请填写" + ctlName + "！");
                txtCtl.Focus();
                return true;
            }
            result = int.Parse(txtCtl.Text);
            return false;
        }

        /// <summary>
        /// 计算得分
        /// </summary>
        private void btnCalScore_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtMaxScore.Text))
            {
                MsgBox.ShowError("请输入总分分值！");
                this.txtMaxScore.Focus();
                return;
            }
            decimal parsedMaxScore;
            if (!decimal.TryParse(this.txtMaxScore.Text, out parsedMaxScore))
            {
                MsgBox.ShowError("请输入正确的总分分值！");
                this.txtMaxScore.Focus();
                return;
            }
            this.maxScore = parsedMaxScore;
            // At least three prices are required. The SGHLDJF_2021 branch later needs three prices
            // above the threshold, and it drops one of them when picking E.
            if (this.ScoreList.Count < 3)
            {
                MsgBox.ShowError("请添加至少3组报价！");
            }
            else
            {
                if (SelectedJZZ == JZZConfig.EnumJZZ.SGHLDJF_2021)
                {
                    // The amount read from ddl_SGHLDJF_2021_Cut is subtracted from the ceiling and
                    // from every price before they are compared or averaged.
                    if (CheckParmIsNull(ddl_SGHLDJF_2021_K, "下浮系数K值", out decimal decimalK) || CheckParmIsNull(ddl_SGHLDJF_2021_D, "下浮率△值", out decimal decimalD) || CheckParmIsNull(txt_SGHLDJF_2021_Max, "最高投标限价", out decimal decimalT) || CheckParmIsNull(ddl_SGHLDJF_2021_Cut, "扣除工程金额", out decimal cut_SGHLDJF_2021))
                    {
                        return;
                    }
                    // The threshold is 0.525 × the average net price + 0.225 × the net ceiling.
                    // These factors equal 0.7 × 0.75 and 0.3 × 0.75, the terms quoted in the error
                    // message. Example: ceiling 1,000,000, cut 0, prices 900,000, 880,000, 860,000
                    // and 700,000 (average 835,000) give 438,375 + 225,000 = 663,375. The average
                    // includes every row, not only the valid ones.
                    decimal ratedValue = this.ScoreList.Average(delegate (Component.ScoreInfo s)
                    {
                        decimal result = s.Price - cut_SGHLDJF_2021;
                        return result;
                    }) * (decimal)0.525m + (decimalT - cut_SGHLDJF_2021) * (decimal)0.225m;
                    // Only prices strictly above the threshold count as valid. A price equal to it
                    // is excluded.
                    if ((from s in this.ScoreList
                         where s.Price - cut_SGHLDJF_2021 > ratedValue
                         select s).Count() < 3)
                    {
                        MsgBox.ShowError("高于［(本次所有报价的平均值×0.7 + 本次招标项目最高投标限价 ×0.3)×0.75］的有效投标报价不足3组，请添加报价！");
                        return;
                    }
                    IEnumerable<ScoreInfo> activeScores = from s in this.ScoreList
                                                          where s.Price - cut_SGHLDJF_2021 > ratedValue
                                                          select s;
                    // B is the net ceiling reduced by D percent. For example, 1,000,000 with D =
                    // 20 gives 800,000.
                    decimal B = (decimalT - cut_SGHLDJF_2021) * (100 - decimalD) / 100;
                    // Sorting by price in descending order and taking Count − 1 drops one
                    // lowest-priced bid. The Guid ordering then picks one of the remaining bids at
                    // random, so E can differ between clicks with the same input. In the example,
                    // E is one of 900,000, 880,000 or 860,000. Because at least three bids are
                    // valid, at least two candidates remain.
                    decimal E = (from s in activeScores.OrderByDescending((ScoreInfo s) => s.Price).Take(activeScores.Count() - 1)
                                 orderby Guid.NewGuid()
                                 select s).FirstOrDefault().Price - cut_SGHLDJF_2021;
                    // J is the lowest valid net price, 700,000 in the example.
                    decimal J = activeScores.Min((ScoreInfo s) => s.Price) - cut_SGHLDJF_2021;
                    // Weighted 50/30/20 and scaled by K/100. In the example with E = 880,000 and K
                    // = 97: (400,000 + 264,000 + 140,000) × 0.97 = 779,880.
                    this.basePrice = (B * (decimal)0.5m + E * (decimal)0.3m + J * (decimal)0.2m) * (decimalK / 100);
                    // Rounded to cents with halves away from zero before any deviation is measured
                    // against it.
                    this.basePrice = Math.Round(this.basePrice, 2, MidpointRounding.AwayFromZero);
                }
                if (SelectedDeduct == EnumDeduct.SGHLDJF_2021)
                {
                    if (CheckParmIsNull(ddp_lowPoint, "扣分公式每低1%扣减分", out decimal decimal_lowPointRate) || CheckParmIsNull(ddp_highPointMultiple, "扣分公式每高1%扣减分倍数", out decimal decimal_highPointRate) || CheckParmIsNull(ddl_SGHLDJF_2021_Cut, "扣除工程金额", out decimal market))
                    {
                        return;
                    }
                    // Every row is scored, including prices below the validity threshold. Each
                    // uses its price minus the deducted amount.
                    foreach (ScoreInfo Score in this.ScoreList)
                    {
                        decimal Challengeelv = ExecChaElv(this.basePrice, Score.Price - market);
                        // At or above the baseline, each percentage point costs lowPoint ×
                        // multiple. Example: 800,000 against 779,880 gives a deviation of 2.5799;
                        // × 0.8 × 1.5 = 3.09588, rounded to 3.10, so the score is 96.90.
                        if (Challengeelv >= 0)
                        {
                            Score.Score = this.maxScore - Math.Round(Challengeelv * decimal_lowPointRate * decimal_highPointRate, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // Below the baseline the deviation is negative, so adding it times
                            // lowPoint lowers the score. Example: 760,000 gives −2.5491; × 0.8 =
                            // −2.04, so the score is 97.96. Below-baseline prices are not scaled
                            // by the multiple.
                            Score.Score = (Math.Round(Challengeelv * decimal_lowPointRate, 2, MidpointRounding.AwayFromZero)) + this.maxScore;
                        }
                        // Clamps the score at 0 so large deviations cannot give negative scores.
                        Score.Score = ((Score.Score > 0) ? Score.Score : 0);
                    }
                }
                // Rebinding also shows the newly computed Score values.
                RefreshGridData();
            }
        }


        /// <summary>
        /// 计算差额率
        /// </summary>
        /// <param name="JiZhunZhi"></param>
        /// <param name="Price"></param>
        /// <returns></returns>
        public static decimal ExecChaElv(decimal JiZhunZhi, decimal Price)
        {
            // A zero baseline yields 0 rather than dividing by zero, so every price then counts as
            // exactly on the baseline.
            decimal chaElv = 0;
            if (JiZhunZhi != 0)
            {
                // Signed percentage deviation from the baseline: positive when the price is above
                // it, negative when below.
                chaElv = 100 * (Price - JiZhunZhi) / JiZhunZhi;
            }
            // Rounded to four decimals before the per-point rates are applied. For example,
            // 2.57988… becomes 2.5799.
            chaElv = Math.Round(chaElv, 4, MidpointRounding.AwayFromZero);
            return chaElv;
        }

        /// <summary>
        /// 调整列宽
        /// </summary>
        private void pnlList_Resize(object sender, EventArgs e)
        {
            Bizlogic.ComFunction.SetGridListColumnsWidth(this.gridFileList, new Dictionary<int, int> { [0] = 8, [1] = 32, [2] = 30, [3] = 30 });
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // The filter is built from the extension types returned by GetAllFileFilter. If that
            // already contains a match-all pattern, a plain *.* filter is used instead.
            string fileFilter = base.TBContext.BasicDB.GetAllFileFilter(new string[4] { "ZF", "CF", "ZS", "CS" }, true, "");
            this.openFileDialogBox.Title = "导入文件";
            this.openFileDialogBox.Filter = (fileFilter.Contains("*.*") ? "支持文件|*.*" : ("支持文件|" + fileFilter));
            this.openFileDialogBox.FileName = "";
            // Only a confirmed choice loads the file. After a cancel, selFilePath keeps its
            // previous value.
            if (this.openFileDialogBox.ShowDialog() != DialogResult.Cancel)
            {
                this.selFilePath = this.openFileDialogBox.FileName;
                this.lblFileName.Text = "文件名称:" + this.openFileDialogBox.SafeFileName;
                this.fileNameTip.SetToolTip(this.lblFileName, this.openFileDialogBox.SafeFileName);
                this.LoadInfoByFilePath(this.selFilePath);
            }
        }

        private void ShowJZZPanel()
        {
            this.tabJJZ.SelectTab("tab_" + SelectedJZZ.ToString());
        }

        private void LoadInfoByFilePath(string FilePath)
        {
            // The previous extraction folder is deleted first, so each load leaves at most one
            // folder from this form.
            if (Directory.Exists(TempPathAll))
            {
                Bizlogic.ComFunction.DeleteFolder(TempPathAll);
            }
            // A fresh GUID-named folder under FileViewTemp keeps this extraction apart from
            // others.
            TempPathAll = TBContext.GetApplicationStartupPath() + "\\FileViewTemp\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(TempPathAll);
            zbFileInfo = Bizlogic.@global.ZBFileInfo.CreateInstance("", TempPathAll);
            try
            {
                zbFileInfo.InitFormFile(FilePath);
                zbFileInfo.SeparateZBFile();
                string pbzbPath = zbFileInfo.TmpPath + "\\ZB\\PBZB.xml";
                XmlDocument xd = new XmlDocument();
                // With no resolver, external references in the XML are not fetched while loading.
                xd.XmlResolver = null;
                xd.Load(pbzbPath);
                // Each EconomicCS node describes one economic scoring method. If there are none,
                // the form resets to the start page.
                XmlNodeList xmlNodeList = xd.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/XXPS/EconomicPS/EconomicCS");
                if (xmlNodeList == null || xmlNodeList.Count == 0)
                {
                    MsgBox.ShowInformation("该招标/答疑文件未包含算分公式数据！");
                    RestTextCtl();
                }
                else
                {
                    JZZMethodList = new List<ZBFileMethod>();
                    foreach (XmlNode xn in xmlNodeList)
                    {
                        ZBFileMethod scoreMethod = new ZBFileMethod
                        {
                            JZZGS = Bizlogic.ComFunction.GetElementValue(xn, "JZZGS"),
                            JZZGSParams = Bizlogic.ComFunction.GetElementValue(xn, "JZZGSParams"),
                            GS = Bizlogic.ComFunction.GetElementValue(xn, "GS"),
                            GSParams = Bizlogic.ComFunction.GetElementValue(xn, "GSParams"),
                            MaxDF = Bizlogic.ComFunction.GetElementValue(xn, "MaxDF"),
                            MinDF = Bizlogic.ComFunction.GetElementValue(xn, "MinDF"),
                            Psys = Bizlogic.ComFunction.GetElementValue(xn, "Psys")
                        };
                        // A method is kept only if its JZZGS code matches a configured enum entry.
                        // Unmatched methods are dropped silently.
                        IEnumerable<JZZConfig.EnumJZZ> myEnumValue = JZZConfig.Instance.GetEnumsByInfo((EnumJZZInfo j) => j.JzzCode == scoreMethod.JZZGS);
                        if (myEnumValue.Count() > 0)
                        {
                            scoreMethod.EnumJZZ = myEnumValue.First();
                            JZZMethodList.Add(scoreMethod);
                        }
                    }
                    // All methods were unrecognized, so the reset runs just as for a file with no
                    // methods.
                    if (JZZMethodList.Count == 0)
                    {
                        MsgBox.ShowInformation("该招标/答疑文件包含的算分公式暂未支持！");
                        RestTextCtl();
                    }
                    else
                    {
                        lblProjectName.Text = zbFileInfo.XiangMuMC;
                        lblJSDW.Text = zbFileInfo.JianSheDW;
                        lblBiaoDuanName.Text = zbFileInfo.BiaoDuanMC;
                        lblBiaoDuanNo.Text = zbFileInfo.BiaoDuanBM;
                        // The first recognized method is shown by default. The selector lets the
                        // user switch among the rest.
                        ShowJZZMethod(JZZMethodList.ElementAt(0));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while extracting or parsing is logged and reported. The fields
                // already filled are left as they were.
                Bizlogic.Golobal.Log.Error("模拟算分Error：" + ex.ToString());
                MsgBox.ShowError("招标/答疑文件解析失败！");
            }
        }

        private void RestTextCtl()
        {
            selFilePath = "";
            tabTop.SelectedTab = tabTop1;
            // Clearing the list makes the method selector fall back to the single default entry.
            JZZMethodList = null;
            this.txtMaxScore.Text = "";
            this.txt_highPoint.Text = "";
        }

        private void ShowJZZMethod(ZBFileMethod method)
        {
            SelectedJZZ = method.EnumJZZ;
            ShowJZZPanel();
            // Empty MaxDF and MinDF values leave the current text in place instead of blanking it.
            if (!string.IsNullOrEmpty(method.MaxDF))
            {
                this.txtMaxScore.Text = method.MaxDF;
            }
            if (!string.IsNullOrEmpty(method.MinDF))
            {
                this.txt_highPoint.Text = method.MinDF;
            }
        }

        private void whiteBlueButton1_Click(object sender, EventArgs e)
        {
            frmSelecter selectForm = new frmSelecter();
            selectForm.OKHandler += new EventHandler(JzzSelectHandler);
            selectForm.selectedMethod = (int)SelectedJZZ;
            // Without a loaded file, the selector is offered the default method list.
            if (JZZMethodList == null)
            {
                ShowAllJJZMethod();
            }
            Dictionary<int, List<string>> optionList = new Dictionary<int, List<string>>();
            JZZMethodList.ForEach(delegate (ZBFileMethod i)
            {
                // Options are keyed by enum value, so duplicate methods in the file appear only
                // once. Entries without enum info are left out.
                if (!optionList.ContainsKey((int)i.EnumJZZ) && i.EnumJZZ.GetEnumInfo() != null)
                {
                    optionList.Add((int)i.EnumJZZ, i.EnumJZZ.GetEnumInfo().JZZDescription);
                }
            });
            selectForm.OptionList = optionList;
            selectForm.ShowDialog();
        }

        private void ShowAllJJZMethod()
        {
            var AllJjz = JZZConfig.Instance;
            this.JZZMethodList = new List<ZBFileMethod> {
            new ZBFileMethod() { EnumJZZ=JZZConfig.EnumJZZ.SGHLDJF_2021 } };
        }

        private void JzzSelectHandler(object sender, EventArgs e)
        {
            // The selector passes the chosen enum value as sender. It is matched against
            // JZZMethodList to recover that method's MaxDF and MinDF.
            ZBFileMethod selectedMethod = (from i in JZZMethodList
                                           where (int)i.EnumJZZ == Convert.ToInt32(sender)
                                           select i).FirstOrDefault();
            ShowJZZMethod(selectedMethod);
        }

        private void whiteBlueButton2_Click(object sender, EventArgs e)
        {
            frmSelecter_Deduct selectForm = new frmSelecter_Deduct();
            selectForm.OKHandler += new EventHandler(DeductSelectHandler);
            selectForm.selectedMethod = (int)SelectedDeduct;
            selectForm.ShowDialog();
        }

        private void DeductSelectHandler(object sender, EventArgs e)
        {
            int idx = Convert.ToInt32(sender);
            // Whatever index is chosen, SGHLDJF_2021 is assigned as the deduction method.
            this.SelectedDeduct = EnumDeduct.SGHLDJF_2021;
        }

        #region 页面初始化

        private void picImport_Click(object sender, EventArgs e)
        {
            btnSelectFile_Click(sender, e);
            // Shows the info page only when a path is set. That path may have come from an earlier
            // load if this dialog was cancelled.
            tabTop.SelectedTab = (string.IsNullOrEmpty(selFilePath) ? tabTop1 : tabTop2);
        }
        private void Settxt_HighPoint()
        {
            // The product is written only when both drop-down texts parse. For example, 0.8 × 1.5
            // = 1.20, which decimal multiplication displays as "1.20".
            if (decimal.TryParse(Convert.ToString(ddp_lowPoint.Text), out decimal lowPoint)
            && decimal.TryParse(Convert.ToString(ddp_highPointMultiple.Text), out decimal highPointMultiple))
            {
                this.txt_highPoint.Text = (lowPoint * highPointMultiple).ToString();
            }
        }
        private void mainPanel_Resize(object sender, EventArgs e)
        {
            // Keeps the scroll panel's height tied to the main panel's height less a fixed offset.
            dSkinPanel1.Height = mainPanel.Height - 230;
        }

        private void ddp_lowPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settxt_HighPoint();
        }

        private void ddp_highPointMultiple_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settxt_HighPoint();
        }
        #endregion


        #region 内嵌空间对象

        /// <summary>
        /// Container for designer-created components. It is disposed together with the form in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DSkinPanel pnlList;

        private ContentLabel headerAll;

        private DSkinFlowLayoutPanel pnlSet;

        private NormalGridList gridFileList;

        private DSkinPanel pnlTop;

        private DSkinLabel dSkinLabel18;

        private DSkinLabel dSkinLabel19;

        private BlueButton btnCalScore;

        private DSkinLabel tip;

        private WhiteBlueButton btnAddPrice;

        private DSkinPanel panlL_Title;

        private DSkinLabel lblTitleFunIntro;

        private DSkinLabel dSkinLabel2;

        private System.Windows.Forms.OpenFileDialog openFileDialogBox;

        private DSkinNewPanel dSkinPanel1;

        private DSkinPanel panlL_Method;

        private DSkinPanel panlCalcFormula;

        private DSkinPanel dSkinPanel4;

        private NumberTextBox txt_highPoint;

        private DSkinLabel dSkinLabel10;

        private DSkinLabel dSkinLabel14;

        private DSkinLabel dSkinLabel13;

        private DSkinLabel dSkinLabel5;

        private DSkinLabel dSkinLabel12;

        private WhiteBlueButton whiteBlueButton2;

        private DSkinLabel dSkinLabel4;

        private DSkinTabControl tabJJZ;

        private DSkinTabPage tab_SGHLDJF_2021;

        private DSkinPanel panlJJZ_3855;

        private DSkinPanel dSkinPanel13;

        private DSkinLabel dSkinLabel33;

        private DSkinPanel dSkinPanel5;

        private WhiteBlueButton whiteBlueButton1;

        private DSkinLabel dSkinLabel3;

        private NumberTextBox txtMaxScore;

        private DSkinLabel dSkinLabel1;

        private DSkinTabControl tabTop;

        private DSkinTabPage tabTop1;

        private DSkinTabPage tabTop2;

        private DSkinPanel panlL_Begin;

        private DSkinPanel panlL_SelectFile;

        private DSkinTableLayoutPanel tableInfo;

        private ContentLabel lblBiaoDuanName;

        private ContentLabel lblBiaoDuanName0;

        private ContentLabel lblProjectName;

        private ContentLabel lblProjectName0;

        private ContentLabel lblJSDW;

        private ContentLabel lblJSDW0;

        private ContentLabel lblBiaoDuanNo;

        private ContentLabel lblBiaoDuanNo0;

        private DSkinLabel lblFileName;

        private BlueButton btnSelectFile;

        private DSkinPictureBox picImport;

        private ContentLabel lblNotice;

        private DSkinLabel dSkinLabel30;

        private NumberTextBox ddl_SGHLDJF_2021_Cut;

        private NumberTextBox txt_SGHLDJF_2021_Max;

        private DSkinLabel dSkinLabel8;

        private DSkinLabel dSkinLabel7;

        private DSkinLabel dSkinLabel6;

        private DropDownList ddl_SGHLDJF_2021_K;

        private DSkinLabel dSkinLabel9;

        private DropDownList ddl_SGHLDJF_2021_D;

        private DSkinLabel dSkinLabel11;

        private DSkinLabel dSkinLabel15;

        private DSkinLabel dSkinLabel16;

        private DropDownList ddp_highPointMultiple;

        private DropDownList ddp_lowPoint;

        private DSkinLabel dSkinLabel17;


        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components are released only on explicit disposal. Finalization skips them, and
            // the base form disposes the rest in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
