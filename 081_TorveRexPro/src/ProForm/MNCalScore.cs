/*
 * Lets the user enter bid prices in a grid, compute a benchmark price with one of five methods,
 * then score and rank every bid against it with one of two scoring methods. The DataTable
 * dtScoreList holds the rows and is bound to gridFileList; ScoreList is a list copy converted to
 * and from it whenever rows are deleted or scored, and the result replaces the table.
 * RefreshGridData rebinds the grid and syncs the header select-all checkbox, which uses the
 * ResetCheckBox flag to avoid rewriting rows when only its display is synced. ShowLoad must run
 * before any handler, because it creates the table, the grid columns and the header checkbox.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public partial class MNCalScore : BaseForm
    {
        #region 实例化变量

        /// <summary>
        /// 价格评分表
        /// </summary>
        public List<ScoreInfo> ScoreList;

        /// <summary>
        /// Backing store bound to gridFileList; its columns are created from ScoreInfo's public
        /// properties, so the column names used here (CHK, Xh, BDMC, Price, BUTTONS) must exist as
        /// ScoreInfo properties.
        /// </summary>
        private DataTable dtScoreList;

        /// <summary>
        /// 记录下基准价算法的选择
        /// </summary>
        protected HashSet<DSkinRadioButton> JJZRdoList;
        /// <summary>
        /// 记录下基分算法的选择
        /// </summary>
        protected HashSet<DSkinRadioButton> ScoreRdoList;

        /// <summary>
        /// Select-all checkbox placed in the header of the first grid column; it stays null until
        /// SetCheckBoxView runs, and ResetCheckBoxState returns early while it is null.
        /// </summary>
        public DuiCheckBox chkAll;

        /// <summary>
        /// Set only by ResetCheckBoxState just before it changes chkAll.Checked, so that the
        /// CheckedChanged handler skips one run and does not overwrite every row's CHK value.
        /// </summary>
        private bool ResetCheckBox;

        /// <summary>
        /// Benchmark price computed in btnCalScore_Click and then used for every bid's deviation
        /// rate in the same click.
        /// </summary>
        private decimal basePrice;

        /// <summary>
        /// Full score that deviation penalties are subtracted from; replaced on each calculation by
        /// the parsed value of txtMaxScore.
        /// </summary>
        private decimal maxScore = 100.0M;

        #endregion

        #region 控件

        private System.ComponentModel.IContainer components;
        private DSkinPanel pnlList;
        private ContentLabel headerAll;
        private DSkinPanel pnlSet;
        private DSkinLabel lblTitleFunIntro;
        private DSkinLabel dSkinLabel2;
        private NumberTextBox txtMaxScore;
        private DSkinLabel lblFB;
        private DSkinLabel dSkinLabel1;
        private DSkinGroupBox raidoGroup1;
        private DSkinRadioButton rdoMode1;
        private DSkinRadioButton rdoMode3;
        private DSkinRadioButton rdoMode2;
        private DSkinRadioButton rdoMode5;
        private DSkinRadioButton rdoMode4;
        private NumberTextBox txtMode4ContrlPrice;
        private NumberTextBox txtMode5Min;
        private NumberTextBox txtMode5Max;
        private NumberTextBox txtMode5Condition;
        private DSkinTextBox txtMode5Condition2;
        private NumberTextBox txtMode4Percent;
        private NumberTextBox txtMode3Percent;
        private DSkinLabel dSkinLabel4;
        private DSkinLabel dSkinLabel7;
        private DSkinLabel dSkinLabel6;
        private DSkinLabel dSkinLabel5;
        private DSkinLabel dSkinLabel3;
        private DSkinLabel lblMode3;
        private DSkinLabel dSkinLabel8;
        private DSkinLabel dSkinLabel9;
        private DSkinGroupBox raidoGroup2;
        private DSkinRadioButton rdoScoreMode1;
        private DSkinRadioButton rdoScoreMode2;
        private DSkinLabel dSkinLabel11;
        private NumberTextBox txtScoreMode2MinScore;
        private NumberTextBox txtScoreMode1MinScore;
        private NumberTextBox txtScoreMode1LowPoint;
        private NumberTextBox txtScoreMode2HighPoint;
        private NumberTextBox txtScoreMode2LowPoint;
        private NumberTextBox txtScoreMode1HighPoint;
        private DSkinLabel dSkinLabel17;
        private DSkinLabel dSkinLabel14;
        private DSkinLabel dSkinLabel16;
        private DSkinLabel dSkinLabel13;
        private DSkinLabel dSkinLabel15;
        private DSkinLabel dSkinLabel12;
        private NormalGridList gridFileList;
        private DSkinPanel pnlTop;
        private DSkinLabel dSkinLabel18;
        private DSkinLabel dSkinLabel19;
        private BlueButton btnCalScore;
        private DSkinLabel tip;
        private WhiteBlueButton btnAddPrice;
        private DSkinLabel dSkinLabel20;
        private DSkinLabel dSkinLabel21;
        private DSkinLabel dSkinLabel10;
        private DSkinPanel pnlRandom;
        private BlueButton btnAddRandomPriceSure;
        private DSkinLabel lblRandomMaxPrice;
        private DSkinLabel lblRandomMinPrice;
        private DSkinLabel lblRandomNum;
        private BlueButton btnAddRandomPrice;
        private NumberTextBox txtRandomMaxPrice;
        private NumberTextBox txtRandomNum;
        private NumberTextBox txtRandomMinPrice;
        private BlueButton btnMultiDelBJ;

        #endregion

        #region 加载

        public MNCalScore()
        {
            InitializeComponent();
        }

        public override void ShowLoad()
        {
            // The list and table must exist before SetGridList, because SetGridList ends with
            // RefreshGridData, which binds dtScoreList.
            ScoreList = new List<ScoreInfo>();
            dtScoreList = new DataTable();
            // Each ScoreInfo property becomes a typed column, so a row can be read back into a
            // ScoreInfo by property name.
            foreach (System.Reflection.PropertyInfo pro in typeof(ScoreInfo).GetProperties())
            {
                dtScoreList.Columns.Add(pro.Name, pro.PropertyType);
            }
            SetGridList();
            JJZRdoList = new HashSet<DSkinRadioButton>
            {
                rdoMode1,
                rdoMode2,
                rdoMode3,
                rdoMode4,
                rdoMode5
            };
            ScoreRdoList = new HashSet<DSkinRadioButton>
            {
                rdoScoreMode1,
                rdoScoreMode2
            };
            // The random-price panel starts hidden; a top-panel height of 85 matches that hidden
            // state, and btnAddRandomPrice_Click switches between 85 and 130.
            pnlRandom.Visible = false;
            pnlTop.Height = 85;
        }

        /// <summary>
        /// Rebuilds the grid columns in a fixed order: checkbox, number, section, unit price and
        /// the operation buttons. The header checkbox is attached to column 0, so that column must
        /// stay first.
        /// </summary>
        private void SetGridList()
        {
            gridFileList.Columns.Clear();
            gridFileList.HScrollBar.Visible = false;
            gridFileList.HScrollBar.Height = 0;
            // First column binds CHK through a checkbox template; gridScoreList_AcceptTask
            // receives its "CHK" task, and that task re-syncs the header checkbox.
            gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "",
                CellTemplate = typeof(GridCheckTemplate),
                DataPropertyName = "CHK",
                EnabledOrder = false
            });
            gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "序号",
                DataPropertyName = "Xh",
            });
            gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "标段",
                CellTemplate = typeof(GridListScoreTemplate),
                DataPropertyName = "BDMC",
            });
            gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "单价(元)",
                DataPropertyName = "Price",
            });
            gridFileList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "操作",
                CellTemplate = typeof(TextBtnMultiTemplate),
                DataPropertyName = "BUTTONS"
            });
            // Keys are column indexes and the values add up to 100; pnlList_Resize reapplies the
            // same map, so both must change together.
            ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>
            {
                {0,6 },
                {1,8 },
                {2,32 },
                {3,27 },
                {4,27 }
            });
            SetCheckBoxView(gridFileList.Columns[0]);
            RefreshGridData();
        }

        /// <summary>
        /// 添加表头复选框
        /// </summary>
        /// <param name="checkboxCol"></param>
        private void SetCheckBoxView(DSkinGridListColumn checkboxCol)
        {
            chkAll = new DuiCheckBox();
            chkAll.Cursor = Cursors.Hand;
            chkAll.Size = new Size(21, 18);
            chkAll.CheckFlagColor = Color.White;
            chkAll.CheckRectBackColorHighLight = Color.FromArgb(46, 108, 249);
            chkAll.CheckRectBackColorNormal = Color.White;
            chkAll.CheckRectBackColorPressed = Color.FromArgb(46, 108, 249);
            chkAll.CheckRectColor = Color.FromArgb(230, 230, 230);
            chkAll.CheckRectColorDisabled = Color.FromArgb(219, 223, 227);
            chkAll.CheckRectBackColorDisabled = Color.FromArgb(235, 240, 244);
            chkAll.CheckedChanged += ChkAll_CheckedChanged;
            // Centres the 21×18 checkbox in the header cell, for example a 40-wide column gives x
            // = (40 − 21) / 2 = 9.
            chkAll.Location = new Point((checkboxCol.Width - chkAll.Width) / 2, (this.gridFileList.ColumnHeight - chkAll.Height) / 2);
            checkboxCol.Item.Controls.Add(chkAll);
        }

        /// <summary>
        /// 点击全选时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkAll_CheckedChanged(object sender, EventArgs e)
        {
            //ResetCheckBox=true时，直接return
            if (this.ResetCheckBox)
            {
                // Clearing the flag here means it suppresses exactly one CheckedChanged run, the
                // one raised by ResetCheckBoxState's own assignment.
                this.ResetCheckBox = false;
                return;
            }
            // A user click on the header checkbox writes the new state into every row's CHK and
            // recolours the box to match.
            if (chkAll.Checked)
            {
                chkAll.CheckRectBackColorNormal = Color.FromArgb(37, 144, 235);
                foreach (DataRow dr in this.dtScoreList.Rows)
                {
                    dr["CHK"] = true;
                }
            }
            else
            {
                chkAll.CheckRectBackColorNormal = Color.White;
                foreach (DataRow dr in this.dtScoreList.Rows)
                {
                    dr["CHK"] = false;
                }
            }
            // Rebinding is needed so the row checkboxes show the CHK values just written to the
            // table.
            this.gridFileList.DataSource = this.dtScoreList;
            this.gridFileList.DataBind();
        }

        /// <summary>
        /// 改变复选框的状态
        /// </summary>
        protected void ChangeChkState()
        {
            // Called when a row checkbox changes, so the header checkbox follows the rows.
            ResetCheckBoxState();
        }

        /// <summary>
        /// 重设复选框状态
        /// </summary>
        private void ResetCheckBoxState()
        {
            // Rows may be bound before the header checkbox exists, so this sync is skipped until
            // it has been created.
            if (this.chkAll == null)
                return;
            // Re-enabled first, because an empty table disabled it on an earlier call and any rows
            // now present need it usable again.
            this.chkAll.Enabled = true;
            int count1 = 0;
            // Reads the rows from the grid's current DataSource, which RefreshGridData and
            // ChkAll_CheckedChanged always set to dtScoreList.
            DataTable dt = this.gridFileList.DataSource as DataTable;
            foreach (DataRow dr in dt.Rows)
            {
                // CHK is compared through its string form, so a boolean false counts as "False".
                var s1 = dr["CHK"].ToString();
                switch (s1)
                {
                    case "False":
                        {
                            count1++;
                            break;
                        }
                }
            }
            // With no rows there is nothing to select, so the header box is unchecked and
            // disabled.
            if (dt.Rows.Count == 0)
            {
                this.chkAll.Checked = false;
                this.chkAll.Enabled = false;
                return;
            }
            // The header counts as checked only when no row is "False"; any other CHK value is
            // not counted.
            var bo1 = count1 == 0;
            // Flag is raised only when the assignment below actually changes the state, so the
            // handler that this change triggers returns instead of rewriting every row.
            if (chkAll.Checked != bo1)
                ResetCheckBox = true;
            chkAll.Checked = bo1;
            chkAll.CheckRectBackColorNormal = bo1 ? Color.FromArgb(37, 144, 235) : Color.White;
        }

        #endregion

        #region 相关事件

        private void btnAddPrice_Click(object sender, EventArgs e)
        {
            // A new bid starts unchecked with price 0; btnCalScore_Click refuses to calculate
            // while any price is still 0.
            DataRow dr = dtScoreList.NewRow();
            dr["CHK"] = false;
            // Numbers continue from the current row count; after three rows the new row gets Xh =
            // 4.
            dr["Xh"] = dtScoreList.Rows.Count + 1;
            // A fresh GUID string fills the BUTTONS column for each new row.
            dr["BUTTONS"] = Guid.NewGuid().ToString();
            dr["BDMC"] = 0;
            dr["Price"] = 0;
            dtScoreList.Rows.Add(dr);
            RefreshGridData();
        }

        /// <summary>
        /// 表格行任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridScoreList_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            if (e.TaskName == "del")
            {
                // The clicked grid row is read through its DataRowView to get the section and
                // price that identify the bid.
                DataRowView drv = (DataRowView)((DSkinGridListRow)e.Data).RowData;
                this.ScoreList = this.ConvertDtToList(dtScoreList);
                // The bid is matched by section text and price text, and Find returns the first
                // match, so with two identical rows the first one is removed.
                var delScore = this.ScoreList.Find(aa => aa.BDMC == drv["BDMC"].ToString() && aa.Price.ToString() == drv["Price"].ToString());
                this.ScoreList.Remove(delScore);
                // Numbers after the removed bid close the gap; deleting Xh 2 of 1–4 turns 3 and 4
                // into 2 and 3.
                this.ScoreList.Where(aa => aa.Xh > delScore.Xh).ToList().ForEach(aa => aa.Xh--);
                // The table is rebuilt from the list, so the grid reflects both the removal and
                // the renumbering.
                this.dtScoreList = this.ConvertListToDt(this.ScoreList);
                RefreshGridData();
            }
            else if (e.TaskName == "CHK")
            {
                // A row checkbox was toggled, so the header checkbox is recomputed from all rows.
                this.ChangeChkState();
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void RefreshGridData()
        {
            // Always rebinds dtScoreList, which may be a new table object after a delete or a
            // calculation.
            this.gridFileList.DataSource = this.dtScoreList;
            this.gridFileList.DataBind();
            // Syncs the header checkbox after every rebind so it reflects the rows now shown.
            ResetCheckBoxState();
        }

        private void btnCalScore_Click(object sender, EventArgs e)
        {
            // The full score must be present and numeric before anything else is read; both checks
            // return early without changing the grid.
            if (string.IsNullOrEmpty(txtMaxScore.Text))
            {
                MsgBox.ShowError("请填写评审满分！");
                txtMaxScore.Focus();
                return;
            }
            if (!decimal.TryParse(txtMaxScore.Text, out decimal parsedMaxScore))
            {
                MsgBox.ShowError("请填写正确的评审满分！");
                txtMaxScore.Focus();
                return;
            }
            // The parsed full score is stored in the field, so it also holds the last value used
            // for scoring.
            maxScore = parsedMaxScore;
            // Scoring works on a list copy of the table; the results are written back only at the
            // end of a successful calculation.
            ScoreList = ConvertDtToList(dtScoreList);
            if (ScoreList.Count == 0)
            {
                MsgBox.ShowError("请添加报价信息！");
                return;
            }
            // A zero price would give a deviation of −100% against any non-zero benchmark, so
            // every row must be filled in first.
            foreach (var item in ScoreList)
            {
                if (item.Price == 0)
                {
                    MsgBox.ShowError("请填写所有报价的单价！");
                    return;
                }
            }
            // Exactly one benchmark method is applied, tested in order 1 to 5.
            if (rdoMode1.Checked)
            {
                // Method 1 uses the lowest bid as the benchmark, unrounded.
                basePrice = ScoreList.Min(aa => aa.Price);
            }
            else if (rdoMode2.Checked)
            {
                // Method 2 uses the mean of all bids, rounded to 2 decimals; for 100, 101 and 103
                // the sum is 304 and the benchmark is 101.33.
                var a = ScoreList.Sum(aa => aa.Price);
                basePrice = a / ScoreList.Count;
                basePrice = doTruncate(basePrice, 2);
            }
            else if (rdoMode3.Checked)
            {
                // Method 3 needs a second-lowest bid, so at least two bids are required.
                if (ScoreList.Count < 2)
                {
                    MsgBox.ShowError("报价人数小于2家，不能采用该基准价算法！");
                    return;
                }
                if (string.IsNullOrEmpty(txtMode3Percent.Text))
                {
                    MsgBox.ShowError("相关参数不能为空！");
                    return;
                }
                // The percent is typed as a whole number; entering 95 gives a factor of 0.95.
                var per = decimal.Parse(txtMode3Percent.Text) / 100;
                // Sorting ascending and taking the last of the first two gives the second-lowest
                // bid; for 100, 120 and 150 at 95% the benchmark is 120 × 0.95 = 114.
                var last = ScoreList.OrderBy(aa => aa.Price).Take(2).Last();
                basePrice = last.Price * per;
                basePrice = doTruncate(basePrice, 2);
            }
            else if (rdoMode4.Checked)
            {
                if (string.IsNullOrEmpty(txtMode4ContrlPrice.Text))
                {
                    MsgBox.ShowError("请输入控制价！");
                    return;
                }
                if (string.IsNullOrEmpty(txtMode4Percent.Text))
                {
                    MsgBox.ShowError("相关参数不能为空！");
                    return;
                }
                // Method 4 ignores the bids and takes the entered control price times the percent;
                // 200000 at 90% gives 180000.00.
                var contrlPrice = decimal.Parse(txtMode4ContrlPrice.Text);
                var per = decimal.Parse(txtMode4Percent.Text) / 100;
                basePrice = contrlPrice * per;
                basePrice = doTruncate(basePrice, 2);
            }
            else if (rdoMode5.Checked)
            {
                if (string.IsNullOrEmpty(txtMode5Condition.Text) || string.IsNullOrEmpty(txtMode5Max.Text) || string.IsNullOrEmpty(txtMode5Min.Text))
                {
                    MsgBox.ShowError("相关参数不能为空！");
                    return;
                }
                // Method 5 reads three whole numbers: how many bids trigger trimming, how many of
                // the highest to drop and how many of the lowest to drop.
                var cond = int.Parse(txtMode5Condition.Text);
                var max = int.Parse(txtMode5Max.Text);
                var min = int.Parse(txtMode5Min.Text);
                // Requiring drops to be fewer than the threshold keeps the divisor below at 1 or
                // more whenever trimming runs.
                if (max + min >= cond)
                {
                    MsgBox.ShowError("去掉的个数需小于参与评标基准价份数！");
                    return;
                }
                var count = ScoreList.Count;
                // With fewer bids than the threshold, method 5 falls back to the plain mean of all
                // bids.
                if (ScoreList.Count >= cond)
                {
                    // Taking count − max of the ascending order drops the highest bids, then
                    // taking count − max − min of the descending order drops the lowest; for 10,
                    // 20, 30, 40 and 50 with a threshold of 5 and one dropped at each end this
                    // keeps 40, 30 and 20, giving 90 / 3 = 30.
                    var sum = ScoreList.OrderBy(aa => aa.Price).Take(count - max).OrderByDescending(aa => aa.Price).Take(count - max - min).Sum(aa => aa.Price);
                    basePrice = sum / (count - max - min);
                    basePrice = doTruncate(basePrice, 2);
                }
                else
                {
                    var sum = ScoreList.Sum(aa => aa.Price);
                    basePrice = sum / count;
                    basePrice = doTruncate(basePrice, 2);
                }
            }

            // Scoring method 1 is used when its button is checked, and method 2 in every other
            // case.
            if (rdoScoreMode1.Checked)
            {
                if (string.IsNullOrEmpty(txtScoreMode1HighPoint.Text) || string.IsNullOrEmpty(txtScoreMode1LowPoint.Text) || string.IsNullOrEmpty(txtScoreMode1MinScore.Text))
                {
                    MsgBox.ShowError("相关参数不能为空！");
                    return;
                }
                // High point is the deduction per percent above the benchmark, low point the
                // deduction per percent below, and min score the floor.
                var highPoint = decimal.Parse(txtScoreMode1HighPoint.Text);
                var lowPoint = decimal.Parse(txtScoreMode1LowPoint.Text);
                var minScore = decimal.Parse(txtScoreMode1MinScore.Text);
                foreach (ScoreInfo p in ScoreList)
                {
                    // The deviation rate is a percentage; with a benchmark of 100, a bid of 105
                    // gives 5 and a bid of 98 gives −2.
                    decimal chaElv = ExecChaElv(basePrice, p.Price);
                    if (chaElv >= 0)
                    {
                        // At or above the benchmark the penalty is the rate times the high point,
                        // rounded to 2 decimals; 5 × 1 gives 100 − 5 = 95.
                        p.Score = maxScore - (Math.Round(chaElv * highPoint, 2, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        // Below the benchmark the rounded product is negative, and multiplying by
                        // −1 turns it into a positive penalty; −2 × 0.5 = −1 gives 100 − 1 = 99.
                        p.Score = maxScore - (Math.Round(chaElv * lowPoint, 2, MidpointRounding.AwayFromZero)) * -1;
                    }
                    // Scores below the floor are raised to it, so no bid ends below min score.
                    p.Score = p.Score > minScore ? p.Score : minScore;
                }
            }
            else
            {
                // Method 2 reads its own three parameter boxes, and all of them must be filled.
                if (string.IsNullOrEmpty(txtScoreMode2HighPoint.Text) || string.IsNullOrEmpty(txtScoreMode2LowPoint.Text) || string.IsNullOrEmpty(txtScoreMode2MinScore.Text))
                {
                    MsgBox.ShowError("相关参数不能为空！");
                    return;
                }
                var highPoint = decimal.Parse(txtScoreMode2HighPoint.Text);
                var lowPoint = decimal.Parse(txtScoreMode2LowPoint.Text);
                var minScore = decimal.Parse(txtScoreMode2MinScore.Text);
                foreach (ScoreInfo p in ScoreList)
                {
                    decimal chaElv = ExecChaElv(basePrice, p.Price);
                    if (chaElv >= 0)
                    {
                        p.Score = maxScore - Math.Round(chaElv * highPoint, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // Under method 2 any bid below the benchmark loses the same fixed low
                        // point; with 3, a bid 1% or 50% below both score 97.
                        p.Score = maxScore - lowPoint;
                    }

                    p.Score = p.Score > minScore ? p.Score : minScore;
                }
            }
            // Sorting by score descending puts the best-scored bid first.
            ScoreList.Sort((x, y) => y.Score.CompareTo(x.Score));
            // Numbers are reassigned in score order, so Xh becomes the rank after a calculation.
            int nn = 0;
            foreach (ScoreInfo p in ScoreList)
            {
                nn++;
                p.Xh = nn;
            }
            // The scored list replaces the table, so the grid shows the scores in ranked order.
            this.dtScoreList = this.ConvertListToDt(ScoreList);
            RefreshGridData();
        }


        /// <summary>
        /// 保留小数点后几位，四舍五入
        /// </summary>
        /// <param name="dec">数值</param>
        /// <param name="jdCount">小数点后几位</param>
        /// <returns></returns>
        public decimal doTruncate(decimal dec, int jdCount)
        {
            // Despite the method name, this rounds half away from zero rather than truncating:
            // 12.345 gives 12.35 and −12.345 gives −12.35.
            var v = System.Math.Round(dec, jdCount, System.MidpointRounding.AwayFromZero);
            return v;
        }

        /// <summary>
        /// 计算差值率
        /// </summary>
        /// <param name="JiZhunZhi"></param>
        /// <param name="Price"></param>
        /// <returns></returns>
        public static decimal ExecChaElv(decimal JiZhunZhi, decimal Price)
        {
            decimal value;
            value = 0;
            // A zero benchmark leaves the rate at 0 instead of dividing by zero, so every bid then
            // scores as if it matched the benchmark.
            if (JiZhunZhi != 0)
            {
                // Relative deviation as a percentage: a benchmark of 200 and a price of 210 give
                // 100 × 10 / 200 = 5.
                value = 100 * (Price - JiZhunZhi) / JiZhunZhi;
            }

            // The rate is kept to 4 decimals before it is multiplied by a point value in scoring.
            value = Math.Round(value, 4, MidpointRounding.AwayFromZero);

            return value;
        }

        #endregion

        private void pnlList_Resize(object sender, EventArgs e)
        {
            // Must use the same index-to-width map as SetGridList, or the columns change
            // proportions after a resize.
            ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>
            {
                {0,6 },
                {1,8 },
                {2,32 },
                {3,27 },
                {4,27 }
            });
        }

        private void txtMode5Condition_TextValueChanged(object sender, EventArgs e)
        {
            // Mirrors the threshold into a second text box so the same value shows in two places.
            txtMode5Condition2.Text = txtMode5Condition.Text;
        }

        private void btnAddRandomPrice_Click(object sender, EventArgs e)
        {
            // The button toggles the random panel; the top panel grows to 130 while it is shown
            // and returns to 85 when it is hidden.
            if (pnlRandom.Visible)
            {
                pnlRandom.Visible = false;
                pnlTop.Height = 85;
                return;
            }
            pnlTop.Height = 130;
            pnlRandom.Visible = true;
            // Reopening the panel clears the previous count and price range.
            txtRandomNum.Text = "";
            txtRandomMaxPrice.Text = "";
            txtRandomMinPrice.Text = "";
            setPnlRandomSize();
        }
    }
}
