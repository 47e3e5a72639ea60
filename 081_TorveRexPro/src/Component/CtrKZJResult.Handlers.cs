/*
 * Filters two result grids: gridTBDJ, bound to GlobalQingBiao.gDate.listKzjBj_TbDj, and gridRCJ,
 * bound to listKzjBj_RcjDj. A click on the query button checks the type and comparison drop-downs
 * and the threshold text box. It then joins the two drop-down texts into a key, runs the matching
 * private filter method and narrows the result by the keyword box. Each filter method rebuilds its
 * grid's data source from the full global list and calls ChangeDataColor afterwards. The drop-down
 * handlers keep the type and comparison choices paired and toggle unit and hint labels, and a
 * resize reapplies the column width maps.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.EntityPro.BSCheckEntity;
using AlvorioWinLib.Common;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    using Golobal = TorveRex.Bizlogic.Golobal;
    using ComFunction = TorveRex.Bizlogic.ComFunction;
    public partial class CtrKZJResult : DSkinUserControl
    {
        /// <summary>
        /// 下风险（大于）
        /// </summary>
        /// <param name="showType">RCJ标识是按人材机查看，CX标识是按合价查看</param>
        private void XFLDY(string showType = "")
        {
            // Keeps rows whose value is strictly above the threshold. If parsing fails on a row or
            // on the text box, the exception is caught and logged before the grid is rebound, so
            // the grid keeps its previous data source. The finally block still calls
            // ChangeDataColor, even after the early returns.
            try
            {
                // Only the exact value "RCJ" selects gridRCJ. The default empty argument, which is
                // how btnTBDJ_MouseClick calls this method, and any other text filter gridTBDJ
                // instead.
                if (!string.IsNullOrEmpty(showType) && showType == "RCJ")
                {
                    List<QingBiao_Data_KzjBj_RcjDj> lists = new List<QingBiao_Data_KzjBj_RcjDj>();
                    string rcjTextBoxValue = txtRCJ.Text.Trim();
                    // An empty threshold means no filtering: the grid is bound straight to the
                    // shared global list rather than to a filtered copy.
                    if (string.IsNullOrEmpty(rcjTextBoxValue))
                    {
                        gridRCJ.DataSource = GlobalQingBiao.gDate.listKzjBj_RcjDj;
                        return;
                    }
                    foreach (var item in GlobalQingBiao.gDate.listKzjBj_RcjDj)
                    {
                        // A row is kept when any one of its four percentage strings exceeds the
                        // threshold. The "%" is stripped before parsing, so "12.5%" becomes 12.5,
                        // and with a threshold of 10 the row is kept even if the other three
                        // values are below 10.
                        if (Convert.ToDouble(item.ShowMaterialUnitPrice.Replace("%", "")) > Convert.ToDouble(rcjTextBoxValue) ||
                            Convert.ToDouble(item.ShowLaborUnitPrice.Replace("%", "")) > Convert.ToDouble(rcjTextBoxValue) ||
                            Convert.ToDouble(item.ShowMachineUnitPrice.Replace("%", "")) > Convert.ToDouble(rcjTextBoxValue) ||
                            Convert.ToDouble(item.ShowOverheadUnitPrice.Replace("%", "")) > Convert.ToDouble(rcjTextBoxValue))
                        {
                            lists.Add(item);
                        }
                    }
                    // A new list is bound, so the global list itself is left unfiltered.
                    gridRCJ.DataSource = lists;
                }
                else
                {
                    List<QingBiao_Data_KzjBj_TbDj> lists = new List<QingBiao_Data_KzjBj_TbDj>();
                    string tbTextBoxValue = txtTBDJ.Text.Trim();
                    if (string.IsNullOrEmpty(tbTextBoxValue))
                    {
                        gridTBDJ.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                        return;
                    }
                    foreach (var item in GlobalQingBiao.gDate.listKzjBj_TbDj)
                    {
                        // The same rule is applied to the single ShowUnitPercent column. For
                        // example, "-3%" against "2" gives -3 > 2, which is false, so the row is
                        // dropped.
                        if (Convert.ToDouble(item.ShowUnitPercent.Replace("%", "")) > Convert.ToDouble(tbTextBoxValue))
                        {
                            lists.Add(item);
                        }
                    }
                    gridTBDJ.DataSource = lists;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("KzjBj_XFLDY" + "方法报错！", ex);
            }
            finally {
                 ChangeDataColor();
            }
        }
        /// <summary>
        /// 下风险（小于）
        /// </summary>
        /// <param name="showType">RCJ标识是按人材机查看，CX标识是按合价查看</param>
        private void XFLXY(string showType = "")
        {
            try
            {
                if (!string.IsNullOrEmpty(showType) && showType == "RCJ")
                {
                    List<QingBiao_Data_KzjBj_RcjDj> lists = new List<QingBiao_Data_KzjBj_RcjDj>();
                    string rcjTextBoxValue = txtRCJ.Text.Trim();
                    if (string.IsNullOrEmpty(rcjTextBoxValue))
                    {
                        gridRCJ.DataSource = GlobalQingBiao.gDate.listKzjBj_RcjDj;
                        return;
                    }
                    foreach (var item in GlobalQingBiao.gDate.listKzjBj_RcjDj)
                    {
                        if (Convert.ToDouble(item.ShowMaterialUnitPrice.Replace("%", "")) < Convert.ToDouble("-" + rcjTextBoxValue) ||
                        Convert.ToDouble(item.ShowLaborUnitPrice.Replace("%", "")) < Convert.ToDouble("-" + rcjTextBoxValue) ||
                        Convert.ToDouble(item.ShowMachineUnitPrice.Replace("%", "")) < Convert.ToDouble("-" + rcjTextBoxValue) ||
                        Convert.ToDouble(item.ShowOverheadUnitPrice.Replace("%", "")) < Convert.ToDouble("-" + rcjTextBoxValue))
                        {
                            lists.Add(item);
                        }
                    }
                    gridRCJ.DataSource = lists;
                }
                else
                {
                    List<QingBiao_Data_KzjBj_TbDj> lists = new List<QingBiao_Data_KzjBj_TbDj>();
                    string tbTextBoxValue = txtTBDJ.Text.Trim();
                    if (string.IsNullOrEmpty(tbTextBoxValue))
                    {
                        gridTBDJ.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                        return;
                    }
                    foreach (var item in GlobalQingBiao.gDate.listKzjBj_TbDj)
                    {
                        // The same negated threshold is used for ShowUnitPercent. With "3" the
                        // bound is -3, so "-4%" is kept and "-3%" is not, because the comparison
                        // is strict.
                        if (Convert.ToDouble(item.ShowUnitPercent.Replace("%", "")) < Convert.ToDouble("-" + tbTextBoxValue))
                        {
                            lists.Add(item);
                        }
                    }
                    gridTBDJ.DataSource = lists;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("KzjBj_XFLXY" + "方法报错！", ex);
            }
            finally
            {
                ChangeDataColor();
            }
        }
        /// <summary>
        ///下风险（等于）
        /// </summary>
        /// <param name="showType">RCJ标识是按人材机查看，CX标识是按合价查看</param>
        private void XFLTBJDDDY(string showType = "")
        {
            try
            {
                if (!string.IsNullOrEmpty(showType) && showType == "RCJ")
                {
                    List<QingBiao_Data_KzjBj_RcjDj> lists = new List<QingBiao_Data_KzjBj_RcjDj>();
                    string rcjTextBoxValue = txtRCJ.Text.Trim();
                    if (string.IsNullOrEmpty(rcjTextBoxValue))
                    {
                        gridRCJ.DataSource = GlobalQingBiao.gDate.listKzjBj_RcjDj;
                        return;
                    }
                    foreach (var item in GlobalQingBiao.gDate.listKzjBj_RcjDj)
                    {
                        // This is exact double equality after stripping "%": "5%" matches a
                        // threshold of "5" or "5.0", but "5.001%" does not. No rounding is applied
                        // here, unlike in CETBJDDDY.
                        if (Convert.ToDouble(item.ShowMaterialUnitPrice.Replace("%", "")) == Convert.ToDouble(rcjTextBoxValue) ||
                        Convert.ToDouble(item.ShowLaborUnitPrice.Replace("%", "")) == Convert.ToDouble(rcjTextBoxValue) ||
                        Convert.ToDouble(item.ShowMachineUnitPrice.Replace("%", "")) == Convert.ToDouble(rcjTextBoxValue) ||
                        Convert.ToDouble(item.ShowOverheadUnitPrice.Replace("%", "")) == Convert.ToDouble(rcjTextBoxValue))
                        {
                            lists.Add(item);
                        }
                    }
                    gridRCJ.DataSource = lists;
                }
                else
                {
                    List<QingBiao_Data_KzjBj_TbDj> lists = new List<QingBiao_Data_KzjBj_TbDj>();
                    string tbTextBoxValue = txtTBDJ.Text.Trim();
                    if (string.IsNullOrEmpty(tbTextBoxValue))
                    {
                        gridTBDJ.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                        return;
                    }
                    foreach (var item in GlobalQingBiao.gDate.listKzjBj_TbDj)
                    {
                        // A row is kept only when ShowUnitPercent parses to exactly the same
                        // double as the text box value.
                        if (Convert.ToDouble(item.ShowUnitPercent.Replace("%", "")) == Convert.ToDouble(tbTextBoxValue))
                        {
                            lists.Add(item);
                        }
                    }
                    gridTBDJ.DataSource = lists;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("KzjBj_XFLTBJDDDY" + "方法报错！", ex);
            }
            finally
            {
                ChangeDataColor();
            }
        }
        /// <summary>
        /// 投标单价明细查询
        /// </summary>
        protected virtual void btnTBDJ_MouseClick(object sender, MouseEventArgs e)
        {
            // The keyword box is checked first, and only when it is not blank. If
            // ComFunction.IsExitOtherChar returns true, the query stops before any grid change.
            if (!string.IsNullOrEmpty(txtTBDJKey.Text.Trim())&&ComFunction.IsExitOtherChar(txtTBDJKey.Text))//当包含其它字符
            {
                MsgBox.ShowInformation("包含其它字符是无效数据！");
                return;
            }
            //上下午计算方式
            string Values = dpTypeTBDJ.Text;
            //比较方式
            string compareValue = dpCompareTBDJ.Text;
            //不限式
            if (Values == "--请选择--" || compareValue == "--请选择--" || (Values == "偏离率" && compareValue == "偏离率"))
            {
                // When either drop-down is unset, or both show "偏离率", only the keyword filter
                // applies. It keeps the rows whose ShowKey contains the trimmed keyword.
                if (!string.IsNullOrEmpty(txtTBDJKey.Text.Trim()))
                {
                    var list = new List<QingBiao_Data_KzjBj_TbDj>();
                    list.AddRange(GlobalQingBiao.gDate.listKzjBj_TbDj);
                    list = list.FindAll(ss => ss.ShowKey.Contains(txtTBDJKey.Text.Trim()));
                    gridTBDJ.DataSource = list;
                }
                else {
                    gridTBDJ.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                }
                // ChangeDataColor is called here because this path returns before any filter
                // method runs, and the filter methods otherwise make this call themselves.
                ChangeDataColor();
                return;
            }

            // These two checks stop a half-paired selection where only one drop-down shows "偏离率".
            // The case where both show it was already handled above.
            if (Values == "偏离率" && compareValue != "偏离率")
            {
                MsgBox.ShowInformation("偏离率和取值比较方式必须同时选择！");
                return;
            }
            if (Values != "偏离率" && compareValue == "偏离率")
            {
                MsgBox.ShowInformation("取值比较方式和偏离率必须同时选择！");
                return;
            }

            //精确数字
            string pattern = "^[+-]?[0-9]+(\\.[0-9]+)?$";
            //数值+%
            string pattern1 = "^(?:[+-]?(\\d*\\.\\d{1,})|((?!0\\d)\\d*(\\.\\d+)?)%)$";
            //小于0 + 数值
            string pattern2 = "^(?:-(0{0,}[\\.]{0,}0{0,})|((?!0\\d)\\d*(\\.\\d+)?))$";
            // The threshold must match one of three patterns. pattern is a plain signed number
            // such as "-12.5". pattern1 is either a signed decimal with a fraction or an unsigned
            // number followed by "%", such as "12%". pattern2 is zeros after a minus sign, or an
            // unsigned number. The second branch of pattern2 also matches empty text, so a blank
            // box passes and the filter methods then show the full list.
            if (!(System.Text.RegularExpressions.Regex.IsMatch(txtTBDJ.Text.Trim(), pattern)) &&
                !(System.Text.RegularExpressions.Regex.IsMatch(txtTBDJ.Text.Trim(), pattern2)) &&
                !(System.Text.RegularExpressions.Regex.IsMatch(txtTBDJ.Text.Trim(), pattern1)))
            {
                MsgBox.ShowInformation("文本框内容只能为精确数字和正负数！");
                return;
            }

            // In 范围值 mode, a minus sign anywhere in the text rejects the input.
            if (compareValue.Equals("范围值") && txtTBDJ.Text.Contains("-"))
            {
                MsgBox.ShowInformation("范围值比较方式下不允许输入负数！");
                return;
            }

            // The dispatch key is the type text followed by the comparison text. For example, "数字"
            // and "下风险小于" give "数字下风险小于", which runs XFLXY on gridTBDJ.
            string types = Values + compareValue;

            switch (types)
            {
                case "数字下风险":
                    XFLDY();
                    break;
                case "数字下风险小于":
                    XFLXY();
                    break;
                case "数字下风险等于":
                    XFLTBJDDDY();
                    break;
                case "偏离率下风险":
                    CEDY();
                    break;
                case "偏离率下风险小于":
                    CEXY();
                    break;
                case "偏离率下风险等于":
                    CETBJDDDY();
                    break;
                // Any other combination, such as "数字范围值", shows the full list with no numeric
                // filter.
                default:
                    gridTBDJ.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                    break;
            }
            //增加模糊查询条件
            if (!string.IsNullOrEmpty(txtTBDJKey.Text.Trim()))
            {
                // The keyword narrows whatever the switch bound, so both filters apply together.
                // For example, a numeric filter keeping 10 rows and a keyword matching 3 of them
                // leaves 3 rows.
                var list = new List<QingBiao_Data_KzjBj_TbDj>();
                list.AddRange((List<QingBiao_Data_KzjBj_TbDj>)gridTBDJ.DataSource);
                list = list.FindAll(ss => ss.ShowKey.Contains(txtTBDJKey.Text.Trim()));
                gridTBDJ.DataSource = list;
            }
            // ChangeDataColor is called again because the keyword step may have rebound the grid
            // after the filter method's own call.
            ChangeDataColor();
        }

        /// <summary>
        /// Keeps rows whose ZongHeUnitPrice minus ZongHeTotalPrice is below the negated threshold.
        /// For example, a unit price of 100, a total of 108 and a threshold of "5" give -8 &lt; -5,
        /// so the row is kept. As in XFLXY, a minus sign already in the text yields an unparsable
        /// "--" value, which is caught and logged.
        /// </summary>
        private void CEXY()
        {
            try
            {
                List<QingBiao_Data_KzjBj_TbDj> lists = new List<QingBiao_Data_KzjBj_TbDj>();
                string tbTextBoxValue = txtTBDJ.Text.Trim();
                if (string.IsNullOrEmpty(tbTextBoxValue))
                {
                    gridTBDJ.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                    return;
                }
                foreach (var item in GlobalQingBiao.gDate.listKzjBj_TbDj)
                {
                    if (Convert.ToDouble(item.ZongHeUnitPrice) - Convert.ToDouble(item.ZongHeTotalPrice) < Convert.ToDouble("-" + tbTextBoxValue))
                    {
                        lists.Add(item);
                    }
                }
                gridTBDJ.DataSource = lists;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("KzjBj_CEXY" + "方法报错！", ex);
            }
            finally {
                ChangeDataColor();
            }
        }

        /// <summary>
        /// Mirrors CEXY, but uses the raw threshold and a strict greater-than. For example, a unit
        /// price of 120, a total of 100 and a threshold of "15" give 20 &gt; 15, so the row is
        /// kept; a difference of exactly 15 is not.
        /// </summary>
        private void CEDY()
        {
            try
            {
                List<QingBiao_Data_KzjBj_TbDj> lists = new List<QingBiao_Data_KzjBj_TbDj>();
                string tbTextBoxValue = txtTBDJ.Text.Trim();
                if (string.IsNullOrEmpty(tbTextBoxValue))
                {
                    gridTBDJ.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                    return;
                }
                foreach (var item in GlobalQingBiao.gDate.listKzjBj_TbDj)
                {
                    if (Convert.ToDouble(item.ZongHeUnitPrice) - Convert.ToDouble(item.ZongHeTotalPrice) > Convert.ToDouble(tbTextBoxValue))
                    {
                        lists.Add(item);
                    }
                }
                gridTBDJ.DataSource = lists;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("KzjBj_CEDY" + "方法报错！", ex);
            }
            finally {
                ChangeDataColor();
            }
        }

        /// <summary>
        /// An equality filter on the same difference. It works in decimal and rounds both sides to
        /// two places away from zero, so digits past the second decimal place do not affect the
        /// match.
        /// </summary>
        private void CETBJDDDY()
        {
            try
            {
                List<QingBiao_Data_KzjBj_TbDj> lists = new List<QingBiao_Data_KzjBj_TbDj>();
                string tbTextBoxValue = txtTBDJ.Text.Trim();
                if (string.IsNullOrEmpty(tbTextBoxValue))
                {
                    gridTBDJ.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                    return;
                }
                foreach (var item in GlobalQingBiao.gDate.listKzjBj_TbDj)
                {
                    // For example, 10.005 minus 0 rounds to 10.01, and a typed "10.005" or "10.01"
                    // also rounds to 10.01, so the row matches. A typed "10.004" rounds to 10.00
                    // and does not match.
                    decimal numSub = Math.Round((Convert.ToDecimal(item.ZongHeUnitPrice) - Convert.ToDecimal(item.ZongHeTotalPrice)), 2, MidpointRounding.AwayFromZero);
                    decimal tbDjd = Math.Round(Convert.ToDecimal(tbTextBoxValue), 2, MidpointRounding.AwayFromZero);
                    // Both sides are decimals with two places, so their double conversions are
                    // equal whenever the decimals are equal.
                    if (Convert.ToDouble(numSub) == Convert.ToDouble(tbDjd))
                    {
                        lists.Add(item);
                    }
                }
                gridTBDJ.DataSource = lists;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("KzjBj__CETBJDDDY" + "方法报错！", ex);
            }
            finally {
                ChangeDataColor();
            }
        }

        /// <summary>
        /// 比较下拉框（投标单价明细）
        /// </summary>
        protected virtual void dpCompareTBDJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the comparison while a type is chosen also resets the type drop-down to its
            // first entry and empties the threshold, so the type is not left selected on its own.
            if (dpCompareTBDJ.Text == "--请选择--" && dpTypeTBDJ.Text != "--请选择--")
            {
                this.dpTypeTBDJ.SelectedIndex = 0;
                this.txtTBDJ.Text = "";
            }

            // lblMark is shown only for the 范围值 comparison combined with a 数字 or 偏离率 type; every
            // other combination hides it.
            if (dpTypeTBDJ.Text == "数字" || dpTypeTBDJ.Text == "偏离率")
            {
                if (dpCompareTBDJ.Text == "范围值")
                {
                    this.lblMark.Visible = true;
                    return;
                }
            }
            this.lblMark.Visible = false;
        }
        /// <summary>
        /// 比较类型下拉框(投标单价)
        /// </summary>
        protected virtual void dpTypeTBDJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the same pairing rule from the other side: clearing the type resets the
            // comparison to its first entry and empties the threshold.
            if (dpTypeTBDJ.Text == "--请选择--" && dpCompareTBDJ.Text != "--请选择--")
            {
                this.dpCompareTBDJ.SelectedIndex = 0;
                this.txtTBDJ.Text = "";
            }
            // The unit label follows the type: 元 for 数字 and % for 偏离率. Any other type leaves the
            // label as it was.
            if (dpTypeTBDJ.Text == "数字")
            {
                this.lblTBDJUnit.Text = "元";
            }
            if (dpTypeTBDJ.Text == "偏离率")
            {
                this.lblTBDJUnit.Text = "%";
            }
            // Uses the same lblMark rule as the comparison handler, so both handlers agree
            // whichever drop-down changed last.
            if (dpTypeTBDJ.Text == "数字" || dpTypeTBDJ.Text == "偏离率")
            {
                if (dpCompareTBDJ.Text == "范围值")
                {
                    this.lblMark.Visible = true;
                    return;
                }
            }
            this.lblMark.Visible = false;
        }


        #region 人材机区域
        /// <summary>
        /// 比列取值比较类型修改事件
        /// </summary>
        private void dpTypeRCJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pairs the RCJ drop-downs the same way as the bid drop-downs.
            if (dpTypeRCJ.Text == "--请选择--" && dpCompareRCJ.Text != "--请选择--")
            {
                this.dpCompareRCJ.SelectedIndex = 0;
                this.txtRCJ.Text = "";
            }
            // Unlike the bid area, the hint label here appears only for 偏离率 with 范围值, not for 数字.
            if (dpTypeRCJ.Text == "偏离率" && dpCompareRCJ.Text == "范围值")
            {
                this.lblMarkRcj.Visible = true;
            }
            else
            {
                this.lblMarkRcj.Visible = false;
            }
        }
        /// <summary>
        /// 比例取值比较方式修改事件
        /// </summary>
        private void dpCompareRCJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the type handler: clearing the comparison resets the type and empties
            // txtRCJ, and then the same hint rule is applied.
            if (dpCompareRCJ.Text == "--请选择--" && dpTypeRCJ.Text != "--请选择--")
            {
                this.dpTypeRCJ.SelectedIndex = 0;
                this.txtRCJ.Text = "";
            }
            if (dpTypeRCJ.Text == "偏离率" && dpCompareRCJ.Text == "范围值")
            {
                this.lblMarkRcj.Visible = true;
            }
            else
            {
                this.lblMarkRcj.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// Column widths are reapplied on every resize of the control.
        /// </summary>
        private void CtrKZJResult_SizeChanged(object sender, EventArgs e)
        {
            ResetGridControls();
        }
        //重新设置
        private void ResetGridControls()
        {
            #region 底部表格
            // The keys are column indexes. The values in each map add up to 100:
            // 10+10+10+20+15+15+20 for gridTBDJ's seven columns, and 8+8+9+15×5 for gridRCJ's
            // eight.
            ComFunction.SetGridListColumnsWidth(this.gridTBDJ, new Dictionary<int, int>
                {
                    {0, 10},
                    {1, 10},
                    {2, 10},
                    {3, 20},
                    {4, 15},
                    {5, 15},
                    {6, 20},
                });
            #endregion

            #region 人材机区域
            ComFunction.SetGridListColumnsWidth(this.gridRCJ, new Dictionary<int, int>
                {
                    {0, 8},
                    {1, 8},
                    {2, 9},
                    {3, 15},
                    {4, 15},
                    {5, 15},
                    {6, 15},
                    {7, 15},
                });
            #endregion
        }
        /// <summary>
        /// 判断是否显示控制项
        /// </summary>
        /// <returns></returns>
        protected bool ShowKZJCheckItem()
        {
            // Returns true only when at least one check title has IsChoose equal to "1" and
            // GlobalQingBiao.gPro.IsKzj is set. The title query is the left operand, so it runs
            // even when IsKzj is false.
            if (TBContext.CheckBSManage.GetAllCheckTitles().Where(ss => ss.IsChoose == "1").ToList().Count > 0 && GlobalQingBiao.gPro.IsKzj)
            {
                return true;
            }
            return false;
        }
    }
}
