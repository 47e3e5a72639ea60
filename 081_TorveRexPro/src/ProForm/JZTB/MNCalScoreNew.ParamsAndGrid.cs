/*
 * Manages the parameter inputs and the score grid of the MNCalScoreNew form. AutoSetParams spreads
 * comma-separated name:value strings into text boxes matched by control name, and GetBasicParam
 * and GetKouFenParam build strings of the same shape back from those boxes. The grid is bound to
 * dtScoreList. Deleting a row turns the table into a ScoreInfo list, removes and renumbers the
 * entry, builds a new table and rebinds it, so dtScoreList is replaced rather than edited in
 * place. Size handlers re-center buttons and resize panels and column widths, and a tab click
 * recolors the tab bar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm.JZTB
{
    public partial class MNCalScoreNew : BaseForm
    {
        //文本输入框失去焦点时，判断输入是否为数字，不是数字则弹出提示，并清空文本输入框内容
        private void TextBoxes_Leave(object sender, EventArgs e)
        {
            // The sender must be a DSkinTextBox. An empty box only shows a message and keeps focus
            // behavior unchanged. Whitespace-only text is not empty here, so it goes on to the
            // pattern check after trimming.
            DSkinTextBox tb = (DSkinTextBox)sender;
            if (string.IsNullOrEmpty(tb.Text))
            {
                MsgBox.ShowInformation("输入框内容不允许为空");
                return;
            }
            if (!regex.IsMatch((tb.Text.Trim())))
            {
                // Non-matching text is cleared before the message, so the box never keeps an
                // invalid value.
                tb.Text = "";
                MsgBox.ShowInformation("输入内容必须为数字");
                return;
            }
        }

        /// <summary>
        /// 根据selMaxScore、selKFGSParam、selJZZGSParam不为空，设置评分相关参数的值
        /// </summary>
        public virtual void AutoSetParams()
        {
            // If selMaxScore does not parse, txtMaxScore keeps its current text. A parsed value
            // keeps its scale, so "95.50" is written back as "95.50".
            decimal outMaxScore = 0;
            if (!string.IsNullOrEmpty(selMaxScore)
                && decimal.TryParse(selMaxScore,out outMaxScore))
            {
                txtMaxScore.Text = outMaxScore.ToString();
            }

            if (!string.IsNullOrEmpty(selJZZGSParam))
            {
                Dictionary<string, string> pairs = new Dictionary<string, string>();
                // If the string lacks this looked-up marker, pairs stays empty and no box is
                // changed. Items are split on ',' and then on ':', so an item "A:1" gives key "A"
                // and value "1". A repeated key makes Dictionary.Add throw.
                if (selJZZGSParam.Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4358)))
                {
                    foreach (string item in selJZZGSParam.Split(','))
                    {
                        if (item.Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76696)))
                        {
                            pairs.Add(item.Split(':')[0], item.Split(':')[1]);
                        }
                    }
                }

                // Boxes are matched by control Name. A box with no matching key keeps its text.
                foreach (var item in basicTextBoxes)
                {
                    string outVal = "";
                    if (pairs.TryGetValue(item.Name, out outVal))
                    {
                        item.Text = outVal;
                    }
                }
            }

            if (!string.IsNullOrEmpty(selKFGSParam))
            {
                Dictionary<string, string> pairs = new Dictionary<string, string>();
                if (selKFGSParam.Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4358)))
                {
                    foreach (string item in selKFGSParam.Split(','))
                    {
                        if (item.Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76696)))
                        {
                            pairs.Add(item.Split(':')[0], item.Split(':')[1]);
                        }
                    }
                }

                foreach (var item in koufenTextBoxes)
                {
                    string outVal = "";
                    if (pairs.TryGetValue(item.Name, out outVal))
                    {
                        item.Text = outVal;
                    }
                    decimal outAveSCORE = 0;
                    decimal outStdvSCORE = 0;
                    string outAveText = "", outStdvText = "";
                    // For the one box whose name is the looked-up string 76260, a derived ratio
                    // overrides the value from pairs. The ratio is the value under key 76272
                    // divided by the value under key 76248, so 10 and 200 give 0.05. The nonzero
                    // check keeps the division from throwing.
                    if (item.Name == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76260)
                        && pairs.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76248), out outAveText)
                        && decimal.TryParse(outAveText, out outAveSCORE)
                        && pairs.TryGetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76272), out outStdvText)
                        && decimal.TryParse(outStdvText, out outStdvSCORE)
                        && outAveSCORE != 0)
                    {
                        item.Text = (outStdvSCORE / outAveSCORE).ToString();
                    }
                }
            }

        }

        /// <summary>
        /// 设置表格属性
        /// </summary>
        private void SetGridList()
        {
            // Columns are cleared first so repeated calls do not stack duplicate columns.
            gridFileList.Columns.Clear();
            gridFileList.HScrollBar.Visible = false;
            gridFileList.HScrollBar.Height = 0;
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39722), DataPropertyName = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39730), EnabledOrder = false });
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76702), CellTemplate = typeof(GridListDanWeiTagTemplate), DataPropertyName = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76602), EnabledOrder = false });
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76710), CellTemplate = typeof(GridListScoreTemplate), DataPropertyName = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39760), EnabledOrder = false });
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76730), DataPropertyName = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39782), EnabledOrder = false });
            // This last column binds the same field key (39796) that the delete handler and
            // ConvertDtToList read as RowGuid.
            gridFileList.Columns.Add(new DSkinGridListColumn { Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38066), CellTemplate = typeof(TextBtnMultiTemplate), DataPropertyName = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39796), EnabledOrder = false });
            
            // Index-to-width pairs whose values sum to 100. The same table is reapplied on resize.
            ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>() { { 0, 5 }, { 1, 25 }, { 2, 25 }, { 3, 25 }, { 4, 20 } });
            RefreshGridData();
        }

        private void RefreshGridData()
        {
            // Reassigning the source is needed because deletion replaces dtScoreList with a new
            // table.
            gridFileList.DataSource = dtScoreList;
            gridFileList.DataBind();
        }

        private void gridScoreList_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            if (e.TaskName == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(28522))
            {
                DSkinGridListRow row = (DSkinGridListRow)e.Data;
                DataRowView drvRow = (DataRowView)row.RowData;
                ScoreList = ConvertDtToList(dtScoreList);//从数据表中取出数据存储到集合中 以便其他修改操作
                // This assumes the row's guid matches one list entry. Find returns null otherwise,
                // and delScore.Xh would then throw.
                ScoreInfo delScore = ScoreList.Find(p => p.RowGuid == drvRow[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39796)].ToString());
                ScoreList.Remove(delScore);
                // Later entries close the gap in numbering, so Xh 1,2,3,4 with 2 deleted becomes
                // 1,2,3.
                ScoreList.Where(p => p.Xh > delScore.Xh).ToList().ForEach(p => p.Xh = p.Xh - 1);
                dtScoreList = ConvertListToDt(ScoreList);
                RefreshGridData();
            }
        }

        private DataTable ConvertListToDt(List<ScoreInfo> list)
        {
            // One typed column is made per public ScoreInfo property, named after the property.
            PropertyInfo[] propertys = typeof(ScoreInfo).GetProperties();
            DataTable dt = new DataTable();
            foreach (PropertyInfo pi in propertys)
            {
                dt.Columns.Add(pi.Name, pi.PropertyType);
            }
            foreach (ScoreInfo si in list)
            {
                DataRow row = dt.NewRow();
                foreach (PropertyInfo pi in propertys)
                {
                    object val = pi.GetValue(si);
                    // Null values are skipped, and so are DateTime values earlier than the date
                    // parsed from string 40350. Either case leaves the cell as DBNull, which
                    // covers a default DateTime.
                    if (val != null)
                    {
                        if (pi.PropertyType == typeof(DateTime)
                            && Convert.ToDateTime(val) < Convert.ToDateTime(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(40350)))
                        {
                            continue;
                        }
                        row[pi.Name] = val;
                    }
                }
                dt.Rows.Add(row);
            }
            return dt;
        }

        private List<ScoreInfo> ConvertDtToList(System.Data.DataTable dt)
        {
            List<ScoreInfo> list = new List<ScoreInfo>();
            foreach (DataRow row in dt.Rows)
            {
                decimal outPrice = 0, outScore = 0;
                int outXh = 0;
                // Convert.ToString turns DBNull into an empty string. A missing or non-numeric
                // cell then fails TryParse and leaves Price, Score or Xh at 0.
                ScoreInfo si = new ScoreInfo() { DanWeiTag = Convert.ToString(row[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(76602)]) };
                if (decimal.TryParse(Convert.ToString(row[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39760)]), out outPrice))
                {
                    si.Price = outPrice;
                }
                si.RowGuid = Convert.ToString(row[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39796)]); 
                if (decimal.TryParse(Convert.ToString(row[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39782)]), out outScore))
                {
                    si.Score = outScore;
                }
                if (int.TryParse(Convert.ToString(row[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39730)]), out outXh))
                {
                    si.Xh = outXh;
                }
                list.Add(si);
            }
            return list;
        }

        /// <summary>
        /// Returns true when the box is empty, after showing an error and focusing the box, so
        /// callers stop on true. Otherwise decimal.Parse runs, and non-numeric text throws instead
        /// of returning.
        /// </summary>
        private bool CheckParmIsNull(Control txtCtl, string ctlName, out decimal result)
        {
            result = 0;
            if (string.IsNullOrEmpty(txtCtl.Text))
            {
                MsgBox.ShowError(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(40178) + ctlName + ("。"));
                txtCtl.Focus();
                return true;
            }
            result = decimal.Parse(txtCtl.Text);
            return false;
        }

        /// <summary>
        /// Same as the decimal overload, but int.Parse also throws on text such as "1.5".
        /// </summary>
        private bool CheckParmIsNull(Control txtCtl, string ctlName, out int result)
        {
            result = 0;
            if (string.IsNullOrEmpty(txtCtl.Text))
            {
                MsgBox.ShowError(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(40178) + ctlName + ("。"));
                txtCtl.Focus();
                return true;
            }
            result = int.Parse(txtCtl.Text);
            return false;
        }

        //获取除了高低投标价以外的其他基准价评分参数
        public string GetBasicParam()
        {
            string retBasicParam = "";
            // Output follows basicParam order in the name:value,name:value form that AutoSetParams
            // reads. For example, boxes A="3" and B="4" give "A:3,B:4".
            if (basicParam == null || basicParam.Length == 0)
            {
                return retBasicParam;
            }
            for (int i = 0; i < basicParam.Length; i++)
            {
                foreach (var item in basicTextBoxes)
                {
                    if (item.Name == basicParam[i]
                        && !retBasicParam.Contains(basicParam[i] + ':' + item.Text))
                    {
                        retBasicParam += basicParam[i] + ':' + item.Text;
                        if (i != basicParam.Length - 1)
                        {
                            retBasicParam += (',');
                        }
                    }
                }
            }
            return retBasicParam;
        }

        //获取扣分去掉最高价参数
        public string GetKouFenParam()
        {
            string retKoufenParam = "";
            // Same assembly as GetBasicParam, driven by koufenParam and koufenTextBoxes.
            if (koufenParam == null || koufenParam.Length == 0)
            {
                return retKoufenParam;
            }
            for (int i = 0; i < koufenParam.Length; i++)
            {
                foreach (var item in koufenTextBoxes)
                {
                    if (item.Name == koufenParam[i]
                        && !retKoufenParam.Contains(koufenParam[i] + ':' + item.Text))
                    {
                        retKoufenParam += koufenParam[i] + ':' + item.Text;
                        if (i != koufenParam.Length - 1)
                        {
                            retKoufenParam += (',');
                        }
                    }
                }
            }
            return retKoufenParam;
        }

        //页面大小变化 重新更改内部控件坐标
        private void mainPanel_SizeChanged(object sender, EventArgs e)
        {
            // Centers the button in its panel, so a panel 400 wide and a button 100 wide give x =
            // 150.
            btnNextHandSel.Location = new Point((pnlBottomHandSel.Width - btnNextHandSel.Width) / 2, (pnlBottomHandSel.Height - btnNextHandSel.Height) / 2);
            // Passing nulls works because that handler does not read its arguments.
            pnlMNCalScore_SizeChanged(null, null);
            ComFunction.SetGridListColumnsWidth(gridFileList, new Dictionary<int, int>() { { 0, 5 }, { 1, 25 }, { 2, 25 }, { 3, 25 }, { 4, 20 } });
            RefreshGridData();
        }

        private void pnlMNCalScore_SizeChanged(object sender, EventArgs e)
        {
            // Half of the left panel height left after four fixed panels and 5 pixels, with
            // integer division. For example, 600-80-100-30-30-5 = 355 gives 177.
            pnlJZZGSDetail.Height = (pnlMNLeft.Height - pnlLeftTopInfo.Height - pnlBkg.Height - pnlTipTitle2.Height - pnlTipTitle3.Height - 5) / 2;

            //文件导入菜单操作页面
            pnlFromFilemain.Location = new Point((FromFileMainPanel.Width - pnlFromFilemain.Width) / 2, (FromFileMainPanel.Height - pnlFromFilemain.Height) / 2);
            btnNextFromFile.Location = new Point((pnlFromFileBottom.Width - btnNextFromFile.Width) / 2, (pnlFromFileBottom.Height - btnNextFromFile.Height) / 2);
        }

        private void tabItem_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Only the clicked tab gets white text and a blue press color. Every other tab in
            // tabBarGetPBBFSelect is reset to dark gray text and a transparent press color.
            DSkinTabItem item = (DSkinTabItem)sender;
            foreach (DSkinTabItem curItem in this.tabBarGetPBBFSelect.Items)
            {
                if (curItem == item)
                {
                    curItem.ForeColor = System.Drawing.Color.White;
                    curItem.PressColor = System.Drawing.Color.FromArgb(13, 94, 250);
                }
                else
                {
                    curItem.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                    curItem.PressColor = System.Drawing.Color.Transparent;
                }
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, before the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
