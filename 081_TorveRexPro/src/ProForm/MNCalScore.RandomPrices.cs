/*
 * Lays out and handles the random-price panel of the scoring form: it validates a count and a
 * price range, then appends rows with distinct random whole-number prices to dtScoreList and
 * refreshes the grid. Deleting checked rows converts dtScoreList into a list of ScoreInfo objects
 * and back, renumbering Xh, so both conversion helpers must agree on the CheckBox, Price, RowGuid,
 * Score and Xh columns. Resizing the main panel re-lays out the random panel when it is visible,
 * recenters the header checkbox and refreshes the grid.
 */
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Pro.Common;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public partial class MNCalScore : BaseForm
    {
        /// <summary>
        /// Places the panel's labels, text boxes and confirm button in a left-to-right chain, each
        /// control starting at the previous one's right edge, so changing one width shifts
        /// everything after it; labels sit at y 10, text boxes at y 8, the button at y 7.
        /// </summary>
        private void setPnlRandomSize()
        {
            // At 575 pixels or narrower, the three text boxes shrink to 35 pixels and no extra gap
            // goes before the price labels.
            if (pnlRandom.Width <= 575)
            {
                txtRandomMaxPrice.Width = txtRandomMinPrice.Width = txtRandomNum.Width = 35;
                lblRandomNum.Location = new Point(3, 10);
                txtRandomNum.Location = new Point(lblRandomNum.Location.X + lblRandomNum.Width, 8);
                lblRandomMinPrice.Location = new Point(txtRandomNum.Location.X + txtRandomNum.Width, 10);
                txtRandomMinPrice.Location = new Point(lblRandomMinPrice.Location.X + lblRandomMinPrice.Width, 8);
                lblRandomMaxPrice.Location = new Point(txtRandomMinPrice.Location.X + txtRandomMinPrice.Width, 10);
                txtRandomMaxPrice.Location = new Point(lblRandomMaxPrice.Location.X + lblRandomMaxPrice.Width, 8);
                btnAddRandomPriceSure.Location = new Point(txtRandomMaxPrice.Location.X + txtRandomMaxPrice.Width + 2, 7);
                return;
            }
            // Wider panels get 90-pixel boxes and a 2-pixel gap before each price label.
            txtRandomMaxPrice.Width = txtRandomMinPrice.Width = txtRandomNum.Width = 90;
            lblRandomNum.Location = new Point(3, 10);
            txtRandomNum.Location = new Point(lblRandomNum.Location.X + lblRandomNum.Width, 8);
            lblRandomMinPrice.Location = new Point(txtRandomNum.Location.X + txtRandomNum.Width + 2, 10);
            txtRandomMinPrice.Location = new Point(lblRandomMinPrice.Location.X + lblRandomMinPrice.Width, 8);
            lblRandomMaxPrice.Location = new Point(txtRandomMinPrice.Location.X + txtRandomMinPrice.Width + 2, 10);
            txtRandomMaxPrice.Location = new Point(lblRandomMaxPrice.Location.X + lblRandomMaxPrice.Width, 8);
            btnAddRandomPriceSure.Location = new Point(txtRandomMaxPrice.Location.X + txtRandomMaxPrice.Width + 2, 7);
        }

        /// <summary>
        /// Validates in order (empty fields, count, max, min, range, capacity), showing one error
        /// and stopping at the first failure, then adds the requested number of rows.
        /// </summary>
        private void btnAddRandomPriceSure_Click(object sender, EventArgs e)
        {
            int num = 0;
            int maxInt = 0;
            int minInt = 0;
            string str = "";
            if (string.IsNullOrEmpty(txtRandomNum.Text))
                str += "生成个数、";
            if (string.IsNullOrEmpty(txtRandomMaxPrice.Text))
                str += "最大价格、";
            if (string.IsNullOrEmpty(txtRandomMinPrice.Text))
                str += "最小价格、";
            if (str != "")
            {
                MsgBox.ShowError("请完善" + str.TrimEnd('，'));
                return;
            }
            if (!int.TryParse(txtRandomNum.Text.Trim(), out num))
            {
                MsgBox.ShowError("生成个数不是有效整数");
                return;
            }
            if (!decimal.TryParse(txtRandomMaxPrice.Text.Trim(), out decimal maxPrice))
            {
                MsgBox.ShowError("最大价格不是有效数字");
                return;
            }
            // Prices are narrowed inward to whole numbers: the maximum is floored and the minimum
            // is ceiled.
            maxInt = Convert.ToInt32(Math.Floor(maxPrice));
            if (!decimal.TryParse(txtRandomMinPrice.Text.Trim(), out decimal minPrice))
            {
                MsgBox.ShowError("最小价格不是有效数字");
                return;
            }
            minInt = Convert.ToInt32(Math.Ceiling(minPrice));
            if (maxPrice < minPrice)
            {
                MsgBox.ShowError("最大值不能小于最小值");
                return;
            }
            // Random.Next excludes its upper bound, so exactly maxInt - minInt distinct values
            // exist; for example min 10.2 and max 20.9 give 11 to 19, nine values, so a count of 9
            // passes and 10 is rejected.
            if (maxInt - minInt < num)
            {
                MsgBox.ShowError("随机值生成数有重复，请扩大价格区间或减小生成个数（每个随机总价为整数，价格区间的范围最小应为生成总个数：" + num + "）");
                return;
            }
            List<int> validList = new List<int>();
            // The capacity check above guarantees the retry loop can always find an unused value.
            for (int i = 0; i < num; i++)
            {
                int randomInt = new Random().Next(minInt, maxInt);
                while (validList.Contains(randomInt))
                {
                    randomInt = new Random().Next(minInt, maxInt);
                }
                validList.Add(randomInt);
                DataRow row = dtScoreList.NewRow();
                row["CheckBox"] = false;
                // Xh continues from the current row count, so new rows follow existing ones.
                row["Xh"] = dtScoreList.Rows.Count + 1;
                row["RowGuid"] = Guid.NewGuid().ToString();
                row["Price"] = randomInt;
                row["Score"] = 0;
                dtScoreList.Rows.Add(row);
            }
            pnlRandom.Visible = false;
            this.RefreshGridData();
            pnlRandom.Visible = false;
            this.pnlTop.Height = 85;
        }

        /// <summary>
        /// Re-runs the random panel layout only while that panel is shown.
        /// </summary>
        private void mainPanel_SizeChanged(object sender, EventArgs e)
        {
            if (pnlRandom.Visible)//随机价格面板是否可见
            {
                setPnlRandomSize();
            }
            if (chkAll != null)
            {
                // Centers the select-all checkbox in the first column header; for a 40-pixel
                // column and a 14-pixel checkbox, X is (40 - 14) / 2 = 13.
                this.chkAll.Location = new Point((gridFileList.Columns[0].Width - chkAll.Width) / 2, (gridFileList.ColumnHeight - chkAll.Height) / 2);
            }
            this.RefreshGridData();
        }

        /// <summary>
        /// Works on a ScoreInfo list rather than the DataTable, then replaces dtScoreList with a
        /// table rebuilt from that list.
        /// </summary>
        private void btnMultiDelBJ_Click(object sender, EventArgs e)
        {
            ScoreList = ConvertDtToList(dtScoreList);
            if (!ScoreList.Exists(s => s.CheckBox == true))
            {
                MsgBox.ShowInformation("请至少选择一项！！");
                return;
            }
            else
            { ScoreList.RemoveAll(s => s.CheckBox == true); }
            // Remaining rows are renumbered 1, 2, 3… so Xh stays contiguous after deletion.
            int index = 1;
            ScoreList.ForEach(s =>
            {
                s.Xh = index++;
            });
            dtScoreList = ConvertListToDt(ScoreList);
            RefreshGridData();
        }

        /// <summary>
        /// List与DataTable相互转换 需引用using System.Reflection;
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private DataTable ConvertListToDt(List<ScoreInfo> list)
        {
            // One column per ScoreInfo property, named and typed after it, so the table's columns
            // follow that property list.
            PropertyInfo[] propertyInfos = typeof(ScoreInfo).GetProperties();
            DataTable dt = new DataTable();
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                dt.Columns.Add(propertyInfo.Name, propertyInfo.PropertyType);
            }

            foreach (ScoreInfo info in list)
            {
                DataRow dr = dt.NewRow();
                foreach (PropertyInfo propertyInfo in propertyInfos)
                {
                    object value = propertyInfo.GetValue(info);
                    if (value != null)
                    {
                        // DateTime values before 2000-01-01 are skipped and stay DBNull, as do
                        // null values.
                        if (propertyInfo.PropertyType == typeof(DateTime) && Convert.ToDateTime(value) < Convert.ToDateTime("2000-01-01"))
                        {
                            continue;
                        }

                        dr[propertyInfo.Name] = value;
                    }

                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// List与DataTable相互转换 需引用using System.Reflection;
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<ScoreInfo> ConvertDtToList(DataTable dt)
        {
            // Reads the CheckBox, Price, RowGuid, Score and Xh columns by name, so the table must
            // contain all five; each value goes through its string form, and one that fails to
            // parse leaves the ScoreInfo default.
            List<ScoreInfo> list = new List<ScoreInfo>();
            foreach (DataRow row in dt.Rows)
            {
                ScoreInfo info = new ScoreInfo();
                if (bool.TryParse(Convert.ToString(row["CheckBox"]), out bool CheckBox))
                {
                    info.CheckBox = CheckBox;
                }
                // New random rows store Price as an int; parsing its string as decimal reads it
                // back unchanged.
                if (decimal.TryParse(Convert.ToString(row["Price"]), out decimal Price))
                {
                    info.Price = Price;
                }
                info.RowGuid = Convert.ToString(row["RowGuid"]);
                if (decimal.TryParse(Convert.ToString(row["Score"]), out decimal Score))
                {
                    info.Score = Score;
                }
                if (int.TryParse(Convert.ToString(row["Xh"]), out int Xh))
                {
                    info.Xh = Xh;
                }
                list.Add(info);
            }

            return list;
        }

        /// <summary>
        /// Disposes the designer components container only on an explicit dispose, then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
