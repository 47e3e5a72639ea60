/*
 * Builds a row of link-style buttons inside one grid-list cell, based on the cell's text and its
 * column's Tag. The Load handler splits the cell value on '☆' and turns it into a caption →
 * payload dictionary. It then creates one DuiButton per entry and spaces them evenly across the
 * cell. The SizeChanged handler re-centres those same buttons whenever the cell is resized. A
 * click forwards the button caption and the owning row through SendTask.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DSkin.Controls;
using DSkin;
using DSkin.DirectUI;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Template
{
    public class GridMultiTextBtn2Template :DSkinGirdListCellTemplate
    {
        public GridMultiTextBtn2Template()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the template loads. Buttons are only built when the column Tag equals
        /// "投诉" (case-insensitive); for any other Tag the dictionary stays empty and the cell has
        /// no buttons.
        /// </summary>
        private void GridMultiTextBtn2Template_Load(object sender, EventArgs e)
        {
            // The cell's position within its row is used as the column index, so the row's Cells
            // must line up one-to-one with the grid's Columns.
            int Index = Cell.DSkinGridListRow.Cells.IndexOf(Cell);
            string Tag = DSkinGridList.Columns[Index].Tag != null ? DSkinGridList.Columns[Index].Tag.ToString() : "";
            Dictionary<string, string> btnDictionary = new Dictionary<string, string>();

            if (Tag.ToLower() == "投诉")
            {
                // The value is expected to look like "x☆state☆materials☆operation". Index 1 is
                // read unconditionally, and index 2 is also read in the "受理" branch, so those
                // parts must be present. Index 3 is optional.
                string[] stringValue = Cell.Value.ToString().Split('☆');//所有数据
                string state = stringValue[1];  //状态
                if (state == "运行" || state == "撤诉")
                {
                    btnDictionary.Add("撤回", "");
                }
                else if (state == "受理")
                {
                    // flag records whether an operation entry (part 3) was added. It decides
                    // whether part 2 is labelled "查看反馈件" instead of "查看材料", and it suppresses the
                    // "撤回" entry.
                    var flag = false;
                    if (stringValue.Length > 3 && !string.IsNullOrEmpty(stringValue[3]))
                    {
                        btnDictionary.Add("查看操作", stringValue[3].ToString());
                        flag = true;
                    }
                    // "撤回" entries are always stored with an empty payload, so the loop below
                    // always renders them disabled.
                    if (string.IsNullOrEmpty(stringValue[2]))
                    {
                        if (!flag)
                        {
                            btnDictionary.Add("撤回", "");
                        }
                    }
                    else
                    {
                        // A '|' anywhere in part 2 selects the numbered path. That path then
                        // splits on ';', so "a;b|c" yields two buttons, "查看材料1" and "查看材料2".
                        if (!stringValue[2].Contains("|"))
                        {
                            if (!flag)
                                btnDictionary.Add("查看材料", stringValue[2].ToString());
                            else
                                btnDictionary.Add("查看反馈件", stringValue[2].ToString());

                        }
                        else
                        {
                            var stringArray = stringValue[2].Split(';');
                            for (var i = 0; i < stringArray.Length; i++)
                            {
                                btnDictionary.Add("查看材料" + (i + 1), stringArray[i].ToString());
                            }
                        }
                    }
                }
                else
                {
                    // Any other state gets a single "无" button. Its payload is non-empty, so it
                    // stays enabled and clickable.
                    btnDictionary.Add("无", "无");
                }
            }
            // tempIndex is 1-based. It drives both the horizontal slot and the button Name.
            int tempIndex = 1;
            int tempLocationX = 0;

            foreach (var item in btnDictionary)
            {

                // The cell width is divided into equal slots, one per entry, using integer
                // division. With Width 120 and 2 entries, the slots are 60 px wide and the second
                // starts at x = 60. If the dictionary is empty the loop never runs, so there is no
                // division by zero.
                tempLocationX = Width / btnDictionary.Count * (tempIndex - 1);
                DuiButton btn = new DuiButton();
                btn.BaseColor = System.Drawing.Color.Transparent;
                btn.ButtonBorderColor = System.Drawing.Color.Empty;
                btn.Cursor = string.IsNullOrEmpty(item.Value)? System.Windows.Forms.Cursors.Default : System.Windows.Forms.Cursors.Hand;
                btn.AutoSize = true;
                btn.DesignModeCanMove = false;
                btn.DesignModeCanResize = false;
                btn.Font = new System.Drawing.Font("苹方-简", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(113)))), ((int)(((byte)(255)))));
                btn.HoverColor = System.Drawing.Color.Empty;
                btn.Name = "label" + tempIndex;
                btn.Text = item.Key;
                btn.Tag = item.Value;
                // The button is centred inside its slot, both horizontally and vertically. A 40
                // px-wide button in the 60 px slot starting at 60 lands at x = 60 + (60 - 40) / 2
                // = 70.
                btn.Location = new System.Drawing.Point(tempLocationX + (Width / btnDictionary.Count - btn.Width) / 2, (Height - btn.Height) / 2);
                btn.PressColor = System.Drawing.Color.Empty;
                btn.Radius = 0;
                btn.ShowBorder = false;
                btn.TextAlign = ContentAlignment.MiddleCenter;

                // Only entries with a payload get hover and click handlers. Empty-payload entries
                // are disabled and greyed, matching the default cursor chosen above.
                if (!string.IsNullOrEmpty(item.Value)) {
                    btn.MouseEnter += BtnMouseEnter;
                    btn.MouseLeave += BtnMouseLeave;
                    btn.MouseClick += BtnMouseClick;
                }
                else
                {
                    btn.Enabled = false;
                    btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
                }
                Controls.Add(btn);
                tempIndex++;
            }
        }

        private void BtnMouseEnter(object sender, MouseEventArgs e)
        {
            (sender as DuiBaseControl).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(94)))), ((int)(((byte)(250)))));
        }

        private void BtnMouseLeave(object sender, EventArgs e)
        {
            (sender as DuiBaseControl).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(113)))), ((int)(((byte)(255)))));
        }

        private void BtnMouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The button caption (not its Tag payload) and the cell's row are what SendTask
                // receives.
                this.SendTask((sender as DuiButton).Text, Cell.DSkinGridListRow);
            }
        }

        /// <summary>
        /// 屏幕大小变化后改变
        /// </summary>
        private void GridMultiTextBtn2Template_SizeChanged(object sender, EventArgs e)
        {
            int tempLocationX = 0;
            DuiControlCollection contorls = this.Controls;
            // Repeats the Load layout rule with the current size. Every child is cast to
            // DuiButton, so nothing but the buttons added in Load may be placed in Controls.
            for (int i = 1; i < contorls.Count + 1; i++)
            {
                tempLocationX = Width / contorls.Count * (i - 1);
                DuiButton itemBtn = (DuiButton)contorls[i - 1];
                itemBtn.Location = new Point(tempLocationX + (Width / contorls.Count - itemBtn.Width) / 2, (Height - itemBtn.Height) / 2);
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// descripe：初始化列（本控件）属性
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.Color.Empty;
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(120, 40);
            this.SizeChanged += new System.EventHandler(this.GridMultiTextBtn2Template_SizeChanged);
            this.Load += new System.EventHandler(this.GridMultiTextBtn2Template_Load);
        }
    }
}
