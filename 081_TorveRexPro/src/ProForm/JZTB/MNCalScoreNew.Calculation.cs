/*
 * Runs the bid-pricing simulation for a form: it checks the max score and bidder rows, derives a
 * benchmark price, scores each bid against it, then ranks and redraws the grid. ShowDescribe must
 * run first, because it builds the formula-parameter textboxes and names them after the parameter
 * keys; btnCal_Click looks those boxes up by Name. The bidder table dtScoreList is converted to
 * ScoreList, changed in place, and written back before RefreshGridData. The fields basePrice and
 * maxScore carry values from the benchmark step into the scoring step. ExecChaElv turns a bid and
 * the benchmark into a percentage difference.
 */
using DSkin.Controls;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Helper;
using Alvorio.ZTB.QB.Api;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace TorveRex.Pro.ProForm.JZTB
{
    /// <summary>
    /// 模拟唱标（新）
    /// </summary>
    public partial class MNCalScoreNew : BaseForm
    {
        /// <summary>
        /// 计算得分
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void btnCal_Click(object sender, EventArgs e)
        {
            // The max score is checked first, so no other input is looked at while it is blank.
            if (string.IsNullOrEmpty(txtMaxScore.Text))
            {
                MsgBox.ShowError("请维护投标报价分数！不能为空");
                txtMaxScore.Focus();
                return;
            }
            // Text that is not a number is reported and the calculation stops.
            decimal parsedMaxScore;
            if (!decimal.TryParse(txtMaxScore.Text, out parsedMaxScore))
            {
                MsgBox.ShowError("请维护正确的投标报价分数！");
                txtMaxScore.Focus();
                return;
            }
            // maxScore is the starting score from which each bidder's deduction is subtracted in
            // the scoring step.
            maxScore = parsedMaxScore;

            // The list is rebuilt from the table on every click, so edits made in the grid since
            // the last run are picked up.
            ScoreList = ConvertDtToList(dtScoreList);

            if (ScoreList.Count < 3)
            {
                MsgBox.ShowError("投标人必须大于等于3家");
                return;
            }

            // The first bidder with a zero price or an empty tag stops the whole calculation;
            // later rows are not checked.
            foreach (var item in ScoreList)
            {
                if (item.Price == 0)
                {
                    MsgBox.ShowError("请维护投标单位的投标报价");
                    return;
                }
                if (string.IsNullOrEmpty(item.DanWeiTag))
                {
                    MsgBox.ShowError("请维护单位标识");
                    return;
                }
            }
            // Both a benchmark formula and a deduction formula must be selected, even if only one
            // of them matches a branch below.
            if (SelPBBFDetail_JZZ == null || string.IsNullOrEmpty(SelPBBFDetail_JZZ.JZZGSName))
            {
                MsgBox.ShowError("请选择建造师基准值公式");
                return;
            }
            if (SelPBBFDetail_KF == null || string.IsNullOrEmpty(SelPBBFDetail_KF.KFGSName))
            {
                MsgBox.ShowError("请选择扣分值公式");
                return;
            }

            #region 建造师基准值公式

            // basePrice is assigned only when this formula name matches exactly; otherwise it
            // keeps whatever value the field already held.
            if (SelPBBFDetail_JZZ.JZZGSName == "建造师基准值公式1（邯郸市计算）")
            {
                // These placeholders are replaced only when a box in basicTextBoxes has a matching
                // Name, and ShowDescribe sets those names from the parameter keys. If a key never
                // appeared, the empty placeholder is what gets checked.
                DSkinTextBox txt1 = new DSkinTextBox();
                DSkinTextBox txt2 = new DSkinTextBox();
                DSkinTextBox txt3 = new DSkinTextBox();
                DSkinTextBox txt4 = new DSkinTextBox();
                foreach (DSkinTextBox txt in this.basicTextBoxes)
                {
                     string controName = txt.Name;
                    switch (controName)
                    {
                        case "混凝土施工方案":
                            txt1 = txt;
                            break;
                        case "施工质量管理体系":
                            txt2 = txt;
                            break;
                        case "混凝土综合管理体系":
                            txt3 = txt;
                            break;
                        case "施工单位赵某等征地拆迁补偿款":
                            txt4 = txt;
                            break; 
                        default:
                            break;
                    }
                }
                //混凝土施工方案
                decimal param1;
                //施工质量管理体系
                decimal param2;
                //混凝土综合管理体系
                decimal param3;
                //施工单位赵某等征地拆迁补偿款
                decimal param4;
                // The || short-circuits, so once a check returns true the remaining ones are
                // skipped and the method returns. The params are used only when every check
                // returned false.
                if (CheckParmIsNull(txt1, "混凝土施工方案", out param1) || CheckParmIsNull(txt2, "施工质量管理体系", out param2) ||
                    CheckParmIsNull(txt3, "混凝土综合管理体系", out param3) || CheckParmIsNull(txt4, "施工单位赵某等征地拆迁补偿款", out param4))
                {
                    return;
                }

                decimal pingjunzhi = ScoreList.Average(s => s.Price);
                decimal xiuzhengjia = param4;


                // Example: prices 100, 110 and 120 average 110; with param3 = 100 and param4 = 0,
                // Bjz = 110 × 0.525 + 100 × 0.225 = 57.75 + 22.5 = 80.25.
                decimal Bjz = pingjunzhi * 0.525M + (param3 - xiuzhengjia) * 0.225M;


                // This is a deferred LINQ query, so each Count() or Min() on it scans ScoreList
                // again.
                var goodPriceList = ScoreList.Where(s => s.Price >= Bjz);

                // At least three bids must sit at or above Bjz. That keeps Take(Count - 1) below
                // non-empty, so FirstOrDefault() returns a row.
                if (goodPriceList.Count() < 3)
                {
                    MsgBox.ShowError("超过基准值的投标人必须大于等于3家");
                    return;
                }
                var tempdata = ScoreList.Where(s => s.Price >= Bjz);
                // Example: param3 = 100, param4 = 0 and param2 = 10 give A = 100 × 90 / 100 = 90.
                var A = (param3 - xiuzhengjia) * (100 - param2) / 100;

                // Bids at or above Bjz are sorted from highest to lowest and the last one (the
                // lowest) is dropped. The remaining bids are then ordered by RowGuid and the first is
                // taken. The chosen bid therefore depends on the random RowGuid given to each row,
                // not on its price.
                var B = tempdata.
                    OrderByDescending(s => s.Price).
                    Take(tempdata.Count() - 1).
                    OrderBy(s => s.RowGuid).
                    FirstOrDefault().Price - xiuzhengjia;

                // C is the lowest qualifying bid less the same offset (param4) that is subtracted
                // in A and B.
                var C = tempdata.Min(s => s.Price) - xiuzhengjia;

                // Example: A = 90, B = 110, C = 100 and param1 = 100 give (45 + 33 + 20) × 1 = 98.
                basePrice = (A * 0.5M + B * 0.3M + C * 0.2M) * (param1 / 100M);
                // Rounding to two places with AwayFromZero sends a midpoint such as 97.125 up to
                // 97.13 rather than to the even digit.
                basePrice = Math.Round(basePrice, 2, MidpointRounding.AwayFromZero);

            }

            #endregion


            #region 扣分计算

            // If the name does not match, no score is changed, but the list is still re-ranked by
            // its existing scores below.
            if (SelPBBFDetail_KF.KFGSName == "扣分公式1（适用统一大市场）")
            {

                // The first two values come from the deduction panel's boxes, matched by name.
                DSkinTextBox txt1 = new DSkinTextBox();
                DSkinTextBox txt2 = new DSkinTextBox();
                DSkinTextBox txt3 = new DSkinTextBox();
                foreach (DSkinTextBox txt in this.koufenTextBoxes)
                {
                    string controName = txt.Name;
                    switch (controName)
                    {
                        case "混凝土施工方案":
                            txt1 = txt;
                            break;
                        case "施工质量管理体系":
                            txt2 = txt;
                            break;
                        default:
                            break;
                    }
                }
                // The offset is read from the benchmark panel, so it shares the value the
                // benchmark step subtracted.
                foreach (DSkinTextBox txt in this.basicTextBoxes)
                {
                    string controName = txt.Name;
                    switch (controName)
                    {
                        case "施工单位赵某等征地拆迁补偿款":
                            txt3 = txt;
                            break;
                        default:
                            break;
                    }
                }
                //具体越岗单位
                decimal param1;
                //扣分w=C%*A*B/100（%）
                decimal param2;
                //施工单位赵某等征地拆迁补偿款
                decimal param3;
                // The labels passed here are those used for reporting. The boxes themselves were
                // found by the names matched above.
                if (CheckParmIsNull(txt1, "具体越岗单位", out param1) || CheckParmIsNull(txt2, "扣分w=C%*A*B/100（%）", out param2) ||
                    CheckParmIsNull(txt3, "施工单位赵某等征地拆迁补偿款", out param3)
                    )
                {
                    return;
                }
                //扣分值=（C%*A*B/100）*投标报价
                foreach (var item in ScoreList)
                {
                    // Each bid is reduced by the offset before it is compared. Example: basePrice
                    // 1000 and an adjusted bid of 1050 give temp = 5.0000 (percent).
                    var temp = ExecChaElv(basePrice, item.Price - param3);
                    // Bids at or above the benchmark are multiplied by both factors. Example:
                    // maxScore 60, temp 5, param1 1 and param2 0.5 give 60 − 2.50 = 57.5.
                    if (temp >= 0)
                    {
                        item.Score = maxScore - Math.Round((temp * param1 * param2), 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // Below the benchmark, the rounded negative product is flipped to positive
                        // and subtracted. Example: temp −2 with param1 0.5 gives 60 − 1 = 59.
                        item.Score = maxScore - Math.Round((temp * param1), 2, MidpointRounding.AwayFromZero) * -1;
                    }
                    // Scores are floored at zero, so a large deduction can never produce a
                    // negative score.
                    item.Score = item.Score > 0 ? item.Score : 0;
                }
            }

            #endregion

            #region 计算评标价、排序

            // The comparison is s2 against s1, so the sort is descending. List.Sort is not stable,
            // so bidders with equal scores can come out in any order.
            ScoreList.Sort((ScoreInfo s1, ScoreInfo s2) => s2.Score.CompareTo(s1.Score));

            // Xh is rewritten as 1…n in score order, which replaces the entry order that XH held.
            var Rank = 0;
            foreach (var item in ScoreList)
            {
                Rank++;
                item.Xh = Rank;
            }


            // The sorted list is written back to dtScoreList so that the next click and the grid
            // both see the ranked rows.
            dtScoreList = ConvertListToDt(ScoreList);

            RefreshGridData();
            #endregion


        }

        /// <summary>
        /// 基准值差额率
        /// </summary>
        /// <param name="JiZhunZhi">基准值</param>
        /// <param name="Price">投标报价</param>
        /// <returns></returns>
        public static decimal ExecChaElv(decimal JiZhunZhi, decimal Price)
        {

            // Percentage difference of Price from JiZhunZhi. A zero benchmark returns 0 instead of
            // dividing by zero.
            decimal pricePro = 0;
            if (JiZhunZhi != 0)
            {
                pricePro = (100 * (Price - JiZhunZhi)) / JiZhunZhi;
            }

            // Example: benchmark 1000 and price 980 give 100 × (−20) / 1000 = −2.0000; the result
            // is rounded to four places.
            pricePro = Math.Round(pricePro, 4, MidpointRounding.AwayFromZero);
            return pricePro;
        }








        /// <summary>
        /// 添加投标报价项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddPrice_Click(object sender, EventArgs e)
        {
            // A new row starts with price 0 and an empty tag, so btnCal_Click rejects it until
            // both are filled in.
            DataRow toInsertRow = dtScoreList.NewRow();
            toInsertRow["DanWeiTag"] = "";
            // XH is only the position at insertion time; a calculation renumbers it by rank.
            toInsertRow["XH"] = dtScoreList.Rows.Count + 1;
            // Each row gets a fresh RowGuid, which the benchmark formula also uses to choose B.
            toInsertRow["RowGuid"] = Guid.NewGuid().ToString();
            toInsertRow["Price"] = 0;
            toInsertRow["Score"] = 0;
            dtScoreList.Rows.Add(toInsertRow);

            RefreshGridData();
        }




        /// <summary>
        /// type 1 rebuilds the benchmark-formula panel and type 2 the deduction-formula panel. The
        /// description is shown as labels with one textbox wherever a parameter key appears, and
        /// each box is named after its key.
        /// </summary>
        public virtual void ShowDescribe(int type)
        {
            //建造师
            if (type == 1)
            {
                // Old controls and the box list are cleared first, so the boxes counted and named
                // below are only the new ones.
                this.pnlJZZGSDetail.Controls.Clear();
                basicTextBoxes.Clear();

                string gsdescribe = this.SelPBBFDetail_JZZ.JZZGSDescription;
                // Text before the first ★ becomes a header label, and only the part between the
                // first and second ★ is parsed for keys.
                if (this.SelPBBFDetail_JZZ.JZZGSDescription.Contains("★"))
                {
                    gsdescribe = this.SelPBBFDetail_JZZ.JZZGSDescription.Split('★')[1];
                    DSkinLabel lb = new DSkinLabel();
                    lb = MNCalScoreHelper.setTxtlabelControl(this.SelPBBFDetail_JZZ.JZZGSDescription.Split('★')[0], 18, 34, pnlJZZGSDetail.Width - 20);
                    lb.ForeColor = Color.Black;
                    lb.TextAlign = ContentAlignment.MiddleLeft;
                    lb.Font = new Font("微软雅黑", 10.5f);
                    lb.ForeColor = Color.FromArgb(92, 92, 92);
                    this.pnlJZZGSDetail.Controls.Add(lb);
                }
                // JZZGSParam is a comma-separated list of the keys that become input boxes.
                this.basicParam = this.SelPBBFDetail_JZZ.JZZGSParam.Split(',');
                SortedDictionary<int, string> keys = new SortedDictionary<int, string>();
                var lastEnd = 0;
                for (int i = 0; i < basicParam.Length; i++)
                {
                    var key = this.basicParam[i];
                    // Splitting on the key and subtracting one gives its number of occurrences; 0
                    // means the key is absent and nothing is added.
                    int length = gsdescribe.Split(new string[] { key }, StringSplitOptions.None).Length - 1;
                    if (length == 1)
                    {
                        int startJZZGS = gsdescribe.IndexOf(key);
                        keys.Add(startJZZGS, key);
                    }
                    else
                    {
                        // Each pass trims the text past the last match and adds the offset back.
                        // Example: in "aKbK", K is found at 1, the text becomes "bK", then found
                        // at 1 again, giving 1 + 1 + 1 = 3.
                        string tgsdescribe = gsdescribe;
                        int startJZZGS = 0;
                        for (int ccout = 0; ccout < length; ccout++)
                        {
                            int tstartJZZGS = tgsdescribe.IndexOf(key);
                            if (ccout == 0)
                            {
                                startJZZGS += tstartJZZGS;
                            }
                            else
                            {
                                startJZZGS += (tstartJZZGS + key.Length);
                            }


                            // The SortedDictionary orders keys by start position. Two keys
                            // starting at the same index make Add throw.
                            keys.Add(startJZZGS, key);
                            lastEnd = (tstartJZZGS + key.Length);
                            tgsdescribe = tgsdescribe.Substring(lastEnd, tgsdescribe.Length - lastEnd);
                        }

                    }

                }

                // Splitting on all keys gives the text pieces between occurrences, so there is one
                // fewer box than there are pieces.
                string[] strArr = gsdescribe.Split(basicParam, 999, StringSplitOptions.None);
                for (int i = 0; i < strArr.Length; i++)
                {
                    // Pieces with line breaks become one helper-built label per non-empty line.
                    if (strArr[i].Contains("\n"))
                    {
                        string[] tstrArr = strArr[i].Split('\n');

                        for (int tstart = 0; tstart < tstrArr.Length; tstart++)
                        {
                            if (!string.IsNullOrEmpty(tstrArr[tstart]))
                            {
                                DSkinLabel lb = new DSkinLabel();
                                lb = MNCalScoreHelper.setTxtlabelControl(tstrArr[tstart], 18, 34, pnlJZZGSDetail.Width - 5);
                                lb.ForeColor = Color.Black;
                                lb.TextAlign = ContentAlignment.MiddleLeft;
                                lb.Font = new Font("微软雅黑", 10.5f);
                                lb.ForeColor = Color.FromArgb(92, 92, 92);
                                this.pnlJZZGSDetail.Controls.Add(lb);
                            }
                        }
                    }
                    else
                    {
                        DSkinLabel lb = new DSkinLabel();
                        lb.ForeColor = Color.Black;
                        lb.TextAlign = ContentAlignment.MiddleLeft;
                        lb.Font = new Font("微软雅黑", 10.5f);

                        lb.ForeColor = Color.FromArgb(92, 92, 92);
                        lb.Name = "d_lb";
                        lb.Text = strArr[i];
                        lb.AutoSize = false;
                        // Single-line pieces get a label sized to the measured text and capped at
                        // the panel width less 10.
                        Size titleSize = TextRenderer.MeasureText(lb.CreateGraphics(), strArr[i], lb.Font);
                        lb.Height = titleSize.Height;
                        if (titleSize.Width > pnlJZZGSDetail.Width - 10)
                        {
                            lb.Width = pnlJZZGSDetail.Width - 10;
                        }
                        else
                        {
                            lb.Width = titleSize.Width;
                        }


                        this.pnlJZZGSDetail.Controls.Add(lb);
                    }


                    // A box goes after every piece except the last, so boxes follow the key
                    // occurrences in text order.
                    if (i != strArr.Length - 1)
                    {
                        DSkinTextBox txt2 = new DSkinTextBox();
                        txt2.Width = 40;
                        txt2.Margin = new Padding(0);
                        txt2.ForeColor = Color.FromArgb(92, 92, 92);
                        txt2.Font = new Font("微软雅黑", 10.5f);
                        txt2.WaterFont = new Font("微软雅黑", 8.5f);
                        txt2.DuiBackgroundRender.BorderColor = Color.FromArgb(217, 217, 217);
                        txt2.DuiBackgroundRender.Radius = 10;
                        txt2.DuiBackgroundRender.BorderWidth = 1;
                        txt2.DuiBackgroundRender.RenderBorders = true;
                        this.pnlJZZGSDetail.Controls.Add(txt2);

                    }
                }
                // Boxes are gathered in the order they were added to the panel, which is the order
                // the keys occur in the text.
                foreach (var item in this.pnlJZZGSDetail.Controls)
                {
                    if (item is DSkinTextBox)
                    {
                        basicTextBoxes.Add((DSkinTextBox)item);
                    }
                }

                if (keys != null && keys.Count > 0)
                {
                    // keys.Values is sorted by position, so the k-th box gets the k-th key
                    // occurrence as its Name and watermark.
                    List<string> newArr = new List<string>(keys.Values.ToList());

                    for (int k = 0; k < basicTextBoxes.Count; k++)
                    {
                        basicTextBoxes[k].Name = newArr[k];
                        basicTextBoxes[k].WaterText = newArr[k];
                        basicTextBoxes[k].WaterTextOffset = new Point(0, 5);

                        // A key that occurs twice gives two boxes with the same Name; this handler
                        // keeps their text equal.
                        basicTextBoxes[k].TextChanged += new EventHandler(BasicTextBoxes_TextChanged);

                        basicTextBoxes[k].Leave += new EventHandler(TextBoxes_Leave);
                    }
                }

                this.pnlJZZGSDetail.Invalidate();

            }
            else if (type == 2)
            {
                // Same steps as type 1, applied to the deduction description, its params and
                // koufenTextBoxes.
                this.pnlKFGSDetail.Controls.Clear();
                koufenTextBoxes.Clear();

                string gsdescribe = this.SelPBBFDetail_KF.KFGSDescription;
                if (this.SelPBBFDetail_KF.KFGSDescription.Contains("★"))
                {
                    gsdescribe = this.SelPBBFDetail_KF.KFGSDescription.Split('★')[1];
                    DSkinLabel lb = new DSkinLabel();
                    lb = MNCalScoreHelper.setTxtlabelControl(this.SelPBBFDetail_KF.KFGSDescription.Split('★')[0], 34, pnlKFGSDetail.Width - 10);
                    lb.ForeColor = Color.Black;
                    lb.TextAlign = ContentAlignment.MiddleLeft;
                    lb.Font = new Font("微软雅黑", 10.5f);
                    lb.ForeColor = Color.FromArgb(92, 92, 92);
                    this.pnlKFGSDetail.Controls.Add(lb);
                }
                this.koufenParam = this.SelPBBFDetail_KF.KFGSParam.Split(',');
                SortedDictionary<int, string> keys = new SortedDictionary<int, string>();
                var lastEnd = 0;
                for (int i = 0; i < koufenParam.Length; i++)
                {
                    var key = this.koufenParam[i];
                    int length = gsdescribe.Split(new string[] { key }, StringSplitOptions.None).Length - 1;
                    if (length == 1)
                    {
                        int startJZZGS = gsdescribe.IndexOf(key);
                        keys.Add(startJZZGS, key);
                    }
                    else
                    {
                        string tgsdescribe = gsdescribe;
                        int startJZZGS = 0;
                        for (int ccout = 0; ccout < length; ccout++)
                        {
                            int tstartJZZGS = tgsdescribe.IndexOf(key);
                            if (ccout == 0)
                            {
                                startJZZGS += tstartJZZGS;
                            }
                            else
                            {
                                startJZZGS += (tstartJZZGS + key.Length);
                            }


                            keys.Add(startJZZGS, key);
                            lastEnd = (tstartJZZGS + key.Length);
                            tgsdescribe = tgsdescribe.Substring(lastEnd, tgsdescribe.Length - lastEnd);
                        }

                    }

                }

                string[] strArr = gsdescribe.Split(koufenParam, 999, StringSplitOptions.None);
                for (int i = 0; i < strArr.Length; i++)
                {
                    if (strArr[i].Contains("\n"))
                    {
                        string[] tstrArr = strArr[i].Split('\n');

                        for (int tstart = 0; tstart < tstrArr.Length; tstart++)
                        {
                            if (!string.IsNullOrEmpty(tstrArr[tstart]))
                            {
                                DSkinLabel lb = new DSkinLabel();
                                lb = MNCalScoreHelper.setTxtlabelControl(tstrArr[tstart], 34, pnlKFGSDetail.Width - 10);
                                lb.ForeColor = Color.Black;
                                lb.TextAlign = ContentAlignment.MiddleLeft;
                                lb.Font = new Font("微软雅黑", 10.5f);
                                lb.ForeColor = Color.FromArgb(92, 92, 92);
                                this.pnlKFGSDetail.Controls.Add(lb);
                            }
                        }
                    }
                    else
                    {
                        DSkinLabel lb = new DSkinLabel();
                        lb.ForeColor = Color.Black;
                        lb.TextAlign = ContentAlignment.MiddleLeft;
                        lb.Font = new Font("微软雅黑", 10.5f);

                        lb.ForeColor = Color.FromArgb(92, 92, 92);
                        lb.Name = "d_lb";
                        lb.Margin = new Padding(0, 4, 0, 0);
                        lb.Text = strArr[i];
                        lb.AutoSize = false;
                        Size titleSize = TextRenderer.MeasureText(lb.CreateGraphics(), strArr[i], lb.Font);
                        lb.Height = titleSize.Height;
                        if (titleSize.Width > pnlKFGSDetail.Width - 10)
                        {
                            lb.Width = pnlKFGSDetail.Width - 10;
                        }
                        else
                        {
                            lb.Width = titleSize.Width;
                        }


                        this.pnlKFGSDetail.Controls.Add(lb);
                    }


                    if (i != strArr.Length - 1)
                    {
                        DSkinTextBox txt2 = new DSkinTextBox();
                        txt2.Width = 40;
                        txt2.Margin = new Padding(0);
                        txt2.ForeColor = Color.FromArgb(92, 92, 92);
                        txt2.Font = new Font("微软雅黑", 10.5f);
                        txt2.WaterFont = new Font("微软雅黑", 8.5f);
                        txt2.DuiBackgroundRender.BorderColor = Color.FromArgb(217, 217, 217);
                        txt2.DuiBackgroundRender.Radius = 10;
                        txt2.DuiBackgroundRender.BorderWidth = 1;
                        txt2.DuiBackgroundRender.RenderBorders = true;
                        this.pnlKFGSDetail.Controls.Add(txt2);

                    }
                }
                foreach (var item in this.pnlKFGSDetail.Controls)
                {
                    if (item is DSkinTextBox)
                    {
                        koufenTextBoxes.Add((DSkinTextBox)item);
                    }
                }
                // Unlike type 1 there is no count check, but with no keys there are also no boxes,
                // so the loop does not run.
                if (keys != null)
                {
                    List<string> newArr = new List<string>(keys.Values.ToList());

                    for (int k = 0; k < koufenTextBoxes.Count; k++)
                    {
                        koufenTextBoxes[k].Name = newArr[k];
                        koufenTextBoxes[k].WaterText = newArr[k];
                        koufenTextBoxes[k].WaterTextOffset = new Point(0, 5);

                        koufenTextBoxes[k].TextChanged += new EventHandler(KoufenTextBoxes_TextChanged);

                        koufenTextBoxes[k].Leave += new EventHandler(TextBoxes_Leave);
                    }
                }

                this.pnlKFGSDetail.Invalidate();

            }

        }


        /// <summary>
        /// 建造师基准值输入框值同步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BasicTextBoxes_TextChanged(object sender, EventArgs e)
        {
            // Copies the sender's text into every other benchmark box that has the same Name, that
            // is, the same parameter key.
            for (int i = 0; i < this.basicTextBoxes.Count; i++)
            {
                if (this.basicTextBoxes[i] != ((DSkinTextBox)sender) && this.basicTextBoxes[i].Name == ((DSkinTextBox)sender).Name)
                {
                    this.basicTextBoxes[i].Text = ((DSkinTextBox)sender).Text;
                }
            }
        }

        /// <summary>
        /// 扣分值输入框值同步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KoufenTextBoxes_TextChanged(object sender, EventArgs e)
        {
            // Same sync as for the benchmark boxes, limited to the deduction panel's boxes.
            for (int i = 0; i < this.koufenTextBoxes.Count; i++)
            {
                if (this.koufenTextBoxes[i] != ((DSkinTextBox)sender) && this.koufenTextBoxes[i].Name == ((DSkinTextBox)sender).Name)
                {
                    this.koufenTextBoxes[i].Text = ((DSkinTextBox)sender).Text;
                }
            }
        }


    }
}
