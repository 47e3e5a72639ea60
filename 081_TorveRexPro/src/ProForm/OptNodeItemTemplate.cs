/*
 * Builds and drives one row of a skinned tree view: an expand or collapse picture button, a title
 * label and an error-count label. When the row loads, it reads the node's TemplateNodeTagClass tag
 * to pick colors, icons, the count text and the title width. Clicking a leaf row highlights it
 * among its siblings and hides the count labels of other leaf rows in its group and in
 * neighbouring groups, matching rows by Text. The isOpen flag links load and the button handler,
 * so the toggle knows whether to open or close.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin;
using DSkin.DirectUI;
using System.Drawing;
using TorveRex.Pro.Properties;

namespace TorveRex.Pro.ProForm
{
    public class OptNodeItemTemplate : DSkinTreeViewNodeTemplate
    {

        private DuiLabel lblNode;
        /// <summary>
        /// Title color for rows without errors. JudgeCheckItem compares the title's ForeColor with
        /// errColor to tell the two kinds of row apart.
        /// </summary>
        private Color rightColor = Color.FromArgb(92, 92, 92);
        private Color errColor = Color.FromArgb(240, 47, 102);
        private Color errBackColor = Color.Transparent;
        private Color rightBackColor = Color.Transparent;
        private Image rightImage = Resources.checkTitleRight;
        private DuiLabel lblCount;
        private Image errImage = Resources.checkTitleError;
        /// <summary>
        /// Starts true for an expanded node. The button handler reads it to choose Open or Close
        /// and then flips it.
        /// </summary>
        private bool isOpen = true;
        private DuiPictureBox TreeViewPictureBoxBtn;

        public OptNodeItemTemplate()
        {
            this.InitializeComponent();
        }
        public OptNodeItemTemplate(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.TreeViewPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            this.lblNode = new DSkin.DirectUI.DuiLabel();
            this.lblCount = new DSkin.DirectUI.DuiLabel();
            this.TreeViewPictureBoxBtn.AutoSize = false;
            this.TreeViewPictureBoxBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.TreeViewPictureBoxBtn.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TreeViewPictureBoxBtn.Images = null;
            this.TreeViewPictureBoxBtn.Location = new System.Drawing.Point(12, 9);
            this.TreeViewPictureBoxBtn.Name = "TreeViewPictureBoxBtn";
            this.TreeViewPictureBoxBtn.Size = new System.Drawing.Size(13, 13);
            this.TreeViewPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.TreeViewPictureBoxBtn.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.TreeViewPictureBoxBtn_MouseClick);
            this.lblNode.AutoSize = true;
            this.lblNode.DesignModeCanResize = false;
            this.lblNode.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNode.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblNode.Location = new System.Drawing.Point(31, 6);
            this.lblNode.Name = "lblTitle";
            this.lblNode.Size = new System.Drawing.Size(63, 21);
            this.lblNode.Text = "lblTitle";
            this.lblCount.AutoSize = true;
            this.lblCount.DesignModeCanResize = false;
            this.lblCount.Font = new System.Drawing.Font("微软雅黑", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCount.ForeColor = System.Drawing.Color.Red;
            this.lblCount.Location = new System.Drawing.Point(120, 6);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(44, 21);
            this.lblCount.Text = "(1)";

            this.Controls.Add(this.TreeViewPictureBoxBtn);
            this.Controls.Add(this.lblNode);
            this.Controls.Add(this.lblCount);
            this.Size = new System.Drawing.Size(187, 32);
            this.MouseClick += OptViewNodeItemTemplate_MouseClick;
            this.Load += TreeParentViewNodeTemplate_Load;

        }

        private void OptViewNodeItemTemplate_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
           

            // Rows with children act as group headers, so only leaf rows react to a click.
            if (this.Node.Nodes.Count > 0)
            {
                return;
            }
            // A sender that is not a node template gives null here, and reading Node then throws.
            DSkinTreeViewNode tmp = (sender as DSkinTreeViewNodeTemplate).Node;
            // The parent's siblings, the grandparent's children, are walked only when the parent
            // is itself a tree node.
            if (tmp.ParentNode is DSkinTreeViewNode)
            {
                //隐藏异常
                foreach (DSkinTreeViewNode cse1 in (tmp.ParentNode as DSkinTreeViewNode).ParentNode.Nodes)
                {
                    // The clicked row's own group is skipped here because the loop below handles
                    // it.
                    if (cse1.Text != (tmp.ParentNode as DSkinTreeViewNode).Text)
                    {
                        foreach (var cse2 in cse1.Nodes)
                        {
                            // Count labels are found by Name inside the first control of each
                            // node's Item, so renaming lblCount would stop them from being hidden.
                            foreach (var cse3 in (cse2 as DSkinTreeViewNode).Item.Controls[0].Controls)
                            {
                                DuiLabel lbl = cse3 as DuiLabel;
                                if (lbl != null && lbl.Name == "lblCount")
                                {
                                    lbl.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
            //给选中项
            foreach (DSkinTreeViewNode node1 in tmp.ParentNode.Nodes)
            {
                // Because rows are matched by Text, every sibling with the same text as the
                // clicked node is highlighted.
                node1.Item.Controls[0].BackColor = tmp.Text == node1.Text ? Color.FromArgb(240, 240, 240) : Color.Transparent;

                //隐藏异常项
                foreach (DSkinTreeViewNode node2 in node1.Nodes)
                {
                    // Grandchildren lose their count label unless their text equals the clicked
                    // text. In that case, this template's own background and icon are applied
                    // again.
                    if (tmp.Text != node2.Text)
                    {
                        foreach(var node3 in node2.Item.Controls[0].Controls)
                        {
                            DuiLabel lbl= node3 as DuiLabel;
                            if(lbl!=null && lbl.Name=="lblCount")
                            {
                                lbl.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        //选中每个大项
                        JudgeCheckItem();
                    }
                }
                
                //没有子集修改
                if (node1.Nodes.Count == 0)
                {
                    // A childless sibling with the clicked text applies this template's styling
                    // again. Any other childless sibling loses its count label.
                    if (tmp.Text == node1.Text)
                    {
                        JudgeCheckItem();
                    }
                    else
                    {
                        foreach(var node4 in node1.Item.Controls[0].Controls)
                        {
                            DuiLabel lbl = node4 as DuiLabel;
                            if(lbl!=null && lbl.Name == "lblCount")
                            {
                                lbl.Visible = false;
                            }
                        }
                    }
                }

                
            }
        }

        private void TreeViewPictureBoxBtn_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            // Leaf rows have nothing to expand, so the button does nothing for them.
            if (this.Node.Nodes.Count == 0)
            {
                return;
            }
            if (isOpen == false)
            {
                this.Node.Open();
            }
            else
            {
                this.Node.Close();
            }
            isOpen = !isOpen;
            // Repainting the tree shows the opened or closed children at once.
            this.Node.TreeView.Invalidate();
        }

        private void TreeParentViewNodeTemplate_Load(object sender, EventArgs e)
        {
            // Leaf rows get a hand cursor and are marked closed.
            if (this.Node.Nodes.Count == 0)
            {
                lblNode.Cursor = Cursors.Hand;
                this.isOpen = false;
            }
            this.lblNode.Text = this.Node.Text;
            if (this.Node.Tag != null)
            {
                // Tag must be null or a TemplateNodeTagClass, since any other type makes this cast
                // throw.
                TemplateNodeTagClass tagclass = (TemplateNodeTagClass)this.Node.Tag;
                if(tagclass.ShowIcon == false)
                {
                    TreeViewPictureBoxBtn.Visible = false;
                }

                if(tagclass.ShowError == false)
                {
                    lblCount.Visible = false;

                }



                //如果过长  形成省略
                int lblNodewidth;
                // A title wider than the row is cut and ended with an ellipsis. With the designer
                // size, 187 minus X 31 leaves 156 pixels, then 106 when errors exist to make room
                // for the count, or 146 when there are none.
                if (lblNode.Width > this.Width - lblNode.Location.X)
                {
                    lblNodewidth = this.Width - lblNode.Location.X;

                    if (tagclass.ErrorCount > 0)
                    {
                        lblNodewidth = lblNodewidth - 50;
                    }
                    else
                    {
                        lblNodewidth = lblNodewidth - 10;
                    }
                    lblNode.AutoEllipsis = true;
                    lblNode.Size = new Size(lblNodewidth, lblNode.Height);
                }

                this.lblNode.Tag = tagclass;
                this.TreeViewPictureBoxBtn.Tag = tagclass;

                // A positive count shows the count label even if ShowError hid it above.
                var count = tagclass.ErrorCount;
                if (count > 0)
                {
                    lblCount.Visible = true;
                    lblCount.Text = "(" + count.ToString() + ")";
                    // With a 106-pixel title at X 31, the count lands at X 147.
                    lblCount.Location = new Point(lblNode.Location.X + lblNode.Width + 10, lblNode.Location.Y);
                    lblNode.ForeColor = errColor;
                    TreeViewPictureBoxBtn.BackgroundImage = Resources.checkTitleError;
                    //划过显示全文
                    lblNode.ToolTip = this.Node.Text + this.lblCount.Text;
                    lblCount.ToolTip = this.Node.Text + this.lblCount.Text;
                }
                else
                {
                    lblCount.Visible = false;
                    lblNode.ForeColor = rightColor;
                    TreeViewPictureBoxBtn.BackgroundImage = Resources.checkTitleRight;
                }
                if (tagclass.IsSelected)
                {
                    JudgeCheckItem();
                }

            }
        }

        /// <summary>
        /// 右侧子集单击背景颜色改变
        /// </summary>
        private void JudgeCheckItem()
        {
            // The title color set during load decides the branch, so before load the no-error
            // branch is taken.
            if (lblNode.ForeColor == errColor)
            {
                this.BackColor = errBackColor;
                TreeViewPictureBoxBtn.BackgroundImage = errImage;

            }
            else
            {
                this.BackColor = rightBackColor;
                TreeViewPictureBoxBtn.BackgroundImage = rightImage;

            }
        }

    }
    /// <summary>
    /// Holds the settings a node carries in its Tag: ErrorCount drives the count, colors and icon,
    /// ShowIcon and ShowError hide the button and count, and IsSelected applies the styling again
    /// at load.
    /// </summary>
    public class TemplateNodeTagClass
    {
        public string CheckTag;
        public int ErrorCount = 0;
        public bool IsSelected = false;
        public bool ShowIcon = true;
        public object NodeTag;
        public bool ShowError = true;




    }
}
