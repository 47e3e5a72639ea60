/*
 * Renders one tree-view node as a file icon plus an ellipsis-trimmed title that fills the owning
 * tree's width. OnLoad fills the title and tooltip from the bound Node and picks the icon. The
 * mouse enter and leave handlers then swap the title color and icon between hover and normal
 * variants. Every icon choice depends on whether Node.Name is "0".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Controls;
using TalreNex.Common;


namespace TalreNex.Template
{
    /// <summary>
    /// 文件操作主页面树列表节点样式
    /// </summary>
    public class FileTreeNode2Template : DSkinTreeViewNodeTemplate
    {
        public DuiLabel btnFile;
        private DuiLabel lblTitle;

        /// <summary>
        /// 节点右击单击事件
        /// </summary>
        public event EventHandler MouseRightClick;

        public FileTreeNode2Template()
        {
            DuiThemeManager.CheckThemeValid();
            InitializeComponent();

            this.MouseEnter += FileTreeNode2Template_MouseEnter;
            this.MouseLeave += FileTreeNode2Template_MouseLeave;
        }

        /// <summary>
        /// Restores the non-hover look. A title whose Tag is "1" stays red and any other title
        /// returns to gray. The icon goes back to the normal image, chosen by the same Name rule
        /// that OnLoad uses.
        /// </summary>
        void FileTreeNode2Template_MouseLeave(object sender, EventArgs e)
        {
            //颜色恢复
            lblTitle.ForeColor = ((lblTitle.Tag != null) && (lblTitle.Tag.ToString() == "1")) ? Color.Red : Color.FromArgb(92, 92, 92);
            btnFile.BackgroundImage = (Node.Name == "0") ? Properties.Resources.treeSonFile : Properties.Resources.treeFile;
        }

        /// <summary>
        /// This is the mirror of the leave handler. A title tagged "1" stays red even while
        /// hovered, other titles turn blue, and the icon switches to its hover image.
        /// </summary>
        void FileTreeNode2Template_MouseEnter(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //设置文字及背景色
            lblTitle.ForeColor = ((lblTitle.Tag != null) && (lblTitle.Tag.ToString() == "1")) ? Color.Red : Color.FromArgb(46, 108, 249);
            btnFile.BackgroundImage = (Node.Name == "0") ? Properties.Resources.treeSonFile_Hover : Properties.Resources.treeFile_Hover;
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
            this.btnFile = new DuiLabel();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Cursor = Cursors.Hand;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblTitle.Location = new System.Drawing.Point(27, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(210, 21);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnFile
            //
            this.btnFile.Anchor = AnchorStyles.Left;
            this.btnFile.BackgroundImage = Properties.Resources.treeFile;
            this.btnFile.BackgroundImageLayout = ImageLayout.Center;
            this.btnFile.Cursor = Cursors.Hand;
            this.btnFile.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnFile.Location = new Point(6, 6);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new Size(20, 20);
            this.btnFile.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FileTreeNode2Template
            // 
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnFile);
            this.Cursor = Cursors.Hand;
            this.ShowBorder = false;
            this.Size = new System.Drawing.Size(245, 30);
            this.MouseDown += FileTreeNode2Template_MouseDown;
            this.ResumeLayout();
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.Width = this.Node.TreeView.Width;
            lblTitle.Text = Node.Text;
            //输入title 超过最大值后增加回车换行
            string input = Node.Text;

            // Breaks the tooltip text every 50 characters. input.Length is re-read on each pass,
            // so each inserted newline can extend the loop. A 120-character title gets a break at
            // index 50, then another at index 100 of the already-lengthened string.
            if (input.Length > 50)
            {
                for (int i = 1; i <= input.Length / 50; i++)
                {
                    input = input.Insert(50 * i, Environment.NewLine);
                }
            }
            this.lblTitle.ToolTip = Function.CutToolTip(input);
            btnFile.BackgroundImage = (Node.Name == "0") ? Properties.Resources.treeSonFile : Properties.Resources.treeFile;
        }

        private void FileTreeNode2Template_MouseDown(object sender, DuiMouseEventArgs e)
        {
            switch (e.Button)
            {
                default:

                    break;
            }
        }
    }
}
