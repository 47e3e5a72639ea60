/*
 * Renders one function-selection tree node as an expand arrow, a file icon, a title and a check
 * box kept in step with the node's check state. On load, the row takes the tree's width, shows the
 * arrow only for nodes with children, and places the check box relative to that width. The check
 * box and Node.CheckState update each other through two change handlers. The title turns blue
 * while checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Controls;

namespace TalreNex.Template
{
    /// <summary>
    /// 功能选择树节点列表样式
    /// </summary>
    public class FuncSelTreeNodeTemplate : DSkinTreeViewNodeTemplate
    {
        private DuiLabel lblTexpand;
        private DuiLabel lblTitle;
        private DuiCheckBox FuncCheckBox;
        private DuiLabel btnFile;
        public FuncSelTreeNodeTemplate()
        {
            DuiThemeManager.CheckThemeValid();
            InitializeComponent();
        }
        private void lblTitle_MouseLeave(object sender, EventArgs e)
        {
            this.lblTitle.ForeColor = (lblTitle.Tag != null && lblTitle.Tag.ToString() == "1") ? Color.Red : Color.FromArgb(92, 92, 92);
            this.btnFile.BackgroundImage = (Node.Name == "0") ? Properties.Resources.treeSonFile : Properties.Resources.treeFile;
        }
        private void lblTitle_MouseEnter(object sender, MouseEventArgs e)
        {
            this.lblTitle.ForeColor = (lblTitle.Tag != null && lblTitle.Tag.ToString() == "1") ? Color.Red : Color.FromArgb(46, 108, 249);
            this.btnFile.BackgroundImage = (Node.Name == "0") ? Properties.Resources.treeSonFile_Hover : Properties.Resources.treeFile_Hover;
            this.ShowBorder = false;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new DuiLabel();
            this.lblTexpand = new DuiLabel();
            this.btnFile = new DuiLabel();
            this.FuncCheckBox = new DuiCheckBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Cursor = Cursors.Hand;
            this.lblTitle.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblTitle.Location = new Point(42, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(170, 21);
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTexpand
            //
            this.lblTexpand.BackgroundImage = Properties.Resources.treeNodeDown;
            this.lblTexpand.BackgroundImageLayout = ImageLayout.Center;
            this.lblTexpand.Cursor = Cursors.Hand;
            this.lblTexpand.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblTexpand.Location = new Point(1, 5);
            this.lblTexpand.Name = "lblTexpand";
            this.lblTexpand.Size = new Size(20, 20);
            this.lblTexpand.Tag = "1";
            this.lblTexpand.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTexpand.MouseClick += LblTexpand_MouseClick;
            // 
            // btnFile
            //
            this.btnFile.BackgroundImage = Properties.Resources.treeFile;
            this.btnFile.BackgroundImageLayout = ImageLayout.Center;
            this.btnFile.Cursor = Cursors.Hand;
            this.btnFile.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnFile.Location = new Point(21, 5);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new Size(20, 20);
            this.btnFile.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FuncCheckBox
            // 
            this.FuncCheckBox.Anchor = ((AnchorStyles)((AnchorStyles.Right)));
            this.FuncCheckBox.CheckAlign = ContentAlignment.MiddleLeft;
            this.FuncCheckBox.Checked = false;
            this.FuncCheckBox.CheckedNormal = Properties.Resources.chkFlag;
            this.FuncCheckBox.CheckedPressed = Properties.Resources.chkFlag;
            this.FuncCheckBox.CheckFlagColor = Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(151)))), ((int)(((byte)(2)))));
            this.FuncCheckBox.CheckFlagColorDisabled = Color.Gray;
            this.FuncCheckBox.CheckRectBackColorDisabled = Color.Silver;
            this.FuncCheckBox.CheckRectBackColorHighLight = Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.FuncCheckBox.CheckRectBackColorNormal = Color.FromArgb(246, 239, 219);
            this.FuncCheckBox.CheckRectBackColorPressed = Color.FromArgb(239, 226, 188);
            this.FuncCheckBox.CheckRectColor = Color.DodgerBlue;
            this.FuncCheckBox.CheckRectColorDisabled = Color.Gray;
            this.FuncCheckBox.CheckRectWidth = 14;
            this.FuncCheckBox.CheckState = CheckState.Unchecked;
            this.FuncCheckBox.DesignModeCanResize = false;
            this.FuncCheckBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FuncCheckBox.IndeterminateHover = Properties.Resources.unChkFlag;
            this.FuncCheckBox.IndeterminateNormal = Properties.Resources.unChkFlag;
            this.FuncCheckBox.InnerPaddingWidth = 2;
            this.FuncCheckBox.InnerRectInflate = 3;
            this.FuncCheckBox.Location = new Point(220, 7);
            this.FuncCheckBox.Name = "FuncCheckBox";
            this.FuncCheckBox.Size = new Size(21, 18);
            this.FuncCheckBox.SpaceBetweenCheckMarkAndText = 3;
            this.FuncCheckBox.TextColorDisabled = Color.Gray;
            this.FuncCheckBox.UncheckedHover = Properties.Resources.unChkFlag;
            this.FuncCheckBox.UncheckedNormal = Properties.Resources.unChkFlag;
            this.FuncCheckBox.CheckStateChanged += FuncCheckBox_CheckStateChanged;

            // 
            // FuncSelTreeNodeTemplate
            // 
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblTexpand);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.FuncCheckBox);
            this.Cursor = Cursors.Hand;
            this.Size = new Size(245, 30);
            this.Load += FuncSelTreeNodeTemplate_Load;
            this.ResumeLayout();

        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The width must be set before the check box is positioned below, because its X offset
            // is computed from this.Width.
            this.Width = this.Node.TreeView.Width;
            this.lblTitle.Text = Node.Text;
            //输入title 超过最大值后增加回车换行
            string input = Node.Text;

            // Inserts a newline every 50 characters, with the loop bound re-read as the string
            // grows, before the text is handed to CutToolTip.
            if (input.Length > 50)
            {
                for (int i = 1; i <= input.Length / 50; i++)
                {
                    input = input.Insert(50 * i, Environment.NewLine);
                }
            }
            this.lblTitle.ToolTip = Common.Function.CutToolTip(input);

            if (Node.Nodes.Count > 0)
            {
                this.lblTexpand.Visible = true;
            }
            else
            {
                this.lblTexpand.Visible = false;
            }

            this.btnFile.BackgroundImage = Properties.Resources.treeFile;
            // Nodes named "0" hide the file icon and move the check box 15 pixels further left.
            // With a 245-pixel tree, that puts it at X=190 instead of 205.
            if (Node.Name == "0")
            {
                this.btnFile.Visible = false;
                this.FuncCheckBox.Location = new System.Drawing.Point(this.Width - 55, FuncCheckBox.Location.Y);
            }
            else
            {
                this.FuncCheckBox.Location = new System.Drawing.Point(this.Width - 40, FuncCheckBox.Location.Y);
            }
            //默认节点选中且颜色为灰色
            this.SetFuncCheckBoxState();
        }

        /// <summary>
        /// Toggles the arrow on left clicks only, using lblTexpand.Tag as the state. "1" is the
        /// designer default with the down arrow; it collapses the node and shows the up arrow. "0"
        /// expands the node and restores the down arrow. Any other Tag value leaves everything
        /// unchanged.
        /// </summary>
        private void LblTexpand_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.lblTexpand.Tag.ToString() == "1")
                {
                    this.lblTexpand.BackgroundImage = Properties.Resources.treeNodeUp;
                    Node.NodesOpened = false;
                    this.lblTexpand.Tag = "0";
                }
                else if (this.lblTexpand.Tag.ToString() == "0")
                {
                    this.lblTexpand.BackgroundImage = Properties.Resources.treeNodeDown;
                    Node.NodesOpened = true;
                    this.lblTexpand.Tag = "1";
                }
            }
        }

        /// <summary>
        /// 菜单文本的颜色设置
        /// </summary>
        private void SetFuncCheckBoxState()
        {
            // Only Checked gives the blue title; Unchecked and Indeterminate both fall back to
            // gray.
            if (this.FuncCheckBox.CheckState == CheckState.Checked)
            {
                this.lblTitle.ForeColor = Color.FromArgb(13, 94, 250);
            }
            else
            {
                this.lblTitle.ForeColor = Color.FromArgb(92, 92, 92);
            }
        }

        /// <summary>
        /// 加载时菜单单选框勾选状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FuncSelTreeNodeTemplate_Load(object sender, EventArgs e)
        {
            // Copies the node's current state into the box before subscribing, so later changes
            // made to the node elsewhere are mirrored into the box.
            this.FuncCheckBox.CheckState = Node.CheckState;
            this.Node.CheckStateChanged += Node_CheckStateChanged;
        }

        /// <summary>
        /// 单选框勾选状态发生变化是赋值到节点中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Node_CheckStateChanged(object sender, EventArgs e)
        {
            this.FuncCheckBox.CheckState = Node.CheckState;
        }

        /// <summary>
        /// 节点单选框包含子节点的勾选事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FuncCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            // Pushes the box's new state into the node, which can in turn raise
            // Node.CheckStateChanged and write the same state back to the box.
            this.Node.CheckState = this.FuncCheckBox.CheckState;
            //单选框勾选状态改变时设置文本颜色
            this.SetFuncCheckBoxState();
        }
    }
}
