/*
 * Draws one row of the check-result tree: a name label, an expand/collapse button, connector lines
 * and a coloured selection bar on the left edge. On Load it reads the node's TemplateNodeTagClass
 * tag to pick the label colour and button image from the error count, and shows the selected look
 * if the tag asks for it. Clicking a leaf row clears the bar and background of the other rows at
 * its own level and below its parent's siblings, then marks this row through ShowSelectLabel.
 * Clicking the button of a row with children opens or closes the node and flips m_OpenBtnEnabled.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Template
{
    /// <summary>
    /// 编辑器检查结果树节点项模板
    /// </summary>
    public class BSJCTViewNodeItemTemplate : DSkinTreeViewNodeTemplate
    {
        #region News

        /// <summary>
        /// 创建新的BSJCTViewNodeItemTemplate实例
        /// </summary>
        public BSJCTViewNodeItemTemplate()
        {
            InitializeComponent();
            // Rows start out treated as expanded, so the first button click closes the node; Load
            // clears this for leaves.
            m_OpenBtnEnabled = true;
            // _FontColor is the blue used for both the label text and the selection bar of rows
            // without errors.
            _FontColor = Color.FromArgb(61, 146, 245);
            // The red for rows with errors; ShowSelectLabel detects the error state by comparing
            // the label's ForeColor with this value, so the two must stay identical.
            _ErrorBtnRangeColor = Color.FromArgb(240, 47, 102);
            _ErrorBackColor = Color.FromArgb(255, 247, 249);
            _CoreBackColor = Color.FromArgb(244, 248, 255);
            _SelectBtn = Resources.TreeRightBtn;
            _ErrorBtn = Resources.TreeErrBtn;
        }

        /// <summary>
        /// init
        /// </summary>
        /// <param name="container"></param>
        public BSJCTViewNodeItemTemplate(System.ComponentModel.IContainer container) :
            this()
        {
            // Registering with the container lets the container dispose this template together
            // with its other components.
            container.Add(this);
        }
        #endregion

        #region Designer

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeComponent()
        {
            m_OpenBtn = new DuiPictureBox();
            m_LabelName = new DuiLabel();
            m_LabelShowSelect = new DuiLabel();
            ImgLine = new DuiPictureBox();
            ImgConnTop = new DuiPictureBox();
            ImgConn = new DuiPictureBox();
            // 
            // m_OpenBtn
            // 
            m_OpenBtn.AutoSize = false;
            m_OpenBtn.BackgroundImage = Resources.TreeRightBtn;
            m_OpenBtn.BackgroundImageLayout = ImageLayout.Center;
            m_OpenBtn.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            m_OpenBtn.Images = null;
            m_OpenBtn.Location = new Point(12, 9);
            m_OpenBtn.Name = "m_OpenBtn";
            m_OpenBtn.Size = new Size(13, 13);
            m_OpenBtn.SizeMode = PictureBoxSizeMode.Normal;
            m_OpenBtn.MouseClick += new EventHandler<DuiMouseEventArgs>(SDSkinButtonMouseClick);
            // 
            // m_LabelName
            // 
            m_LabelName.AutoEllipsis = true;
            m_LabelName.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            m_LabelName.ForeColor = Color.FromArgb(51, 51, 51);
            m_LabelName.Location = new Point(31, 6);
            m_LabelName.Name = "m_LabelName";
            m_LabelName.Size = new Size(162, 21);
            // 
            // m_LabelShowSelect
            // 
            m_LabelShowSelect.AutoSize = true;
            m_LabelShowSelect.BackColor = Color.FromArgb(240, 47, 102);
            m_LabelShowSelect.DesignModeCanResize = false;
            m_LabelShowSelect.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            m_LabelShowSelect.Location = new Point(0, 0);
            m_LabelShowSelect.Name = "m_LabelShowSelect";
            m_LabelShowSelect.Size = new Size(2, 34);
            m_LabelShowSelect.Visible = false;
            // 
            // ImgLine
            // 
            ImgLine.AutoSize = false;
            ImgLine.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ImgLine.Image = Resources.TransverseLine;
            ImgLine.Images = new Image[] { Resources.TransverseLine };
            ImgLine.Location = new Point(27, 18);
            ImgLine.Name = "ImgLine";
            ImgLine.Size = new Size(10, 1);
            ImgLine.SizeMode = PictureBoxSizeMode.Normal;
            // 
            // ImgConnTop
            // 
            ImgConnTop.AutoSize = false;
            ImgConnTop.BackgroundImage = Resources.VerticalLine;
            ImgConnTop.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ImgConnTop.Images = null;
            ImgConnTop.Location = new Point(19, 0);
            ImgConnTop.Name = "ImgConnTop";
            ImgConnTop.Size = new Size(1, 11);
            ImgConnTop.SizeMode = PictureBoxSizeMode.Normal;
            // 
            // ImgConn
            // 
            ImgConn.AutoSize = false;
            ImgConn.BackgroundImage = Resources.VerticalLine;
            ImgConn.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ImgConn.Images = null;
            ImgConn.Location = new Point(19, 23);
            ImgConn.Name = "ImgConn";
            ImgConn.Size = new Size(1, 11);
            ImgConn.SizeMode = PictureBoxSizeMode.Normal;
            // 
            // BSJCTViewNodeItemTemplate
            // 
            this.Controls.Add(m_OpenBtn);
            this.Controls.Add(ImgLine);
            this.Controls.Add(ImgConnTop);
            this.Controls.Add(m_LabelName);
            this.Controls.Add(ImgConn);
            this.Controls.Add(m_LabelShowSelect);
            this.Size = new Size(192, 30);
            this.MouseClick += new EventHandler<DuiMouseEventArgs>(SDSkinTreeViewNodeItemMouseClick);
            this.Load += new EventHandler(BSJCTViewNodeItemTemplateLoad);
        }
        #endregion

        #region Method

        /// <summary>
        /// 节点加载
        /// </summary>
        void BSJCTViewNodeItemTemplateLoad(object sender, EventArgs e)
        {
            // A node with no children is a leaf: it gets a hand cursor, and its button state is
            // marked closed.
            if (this.Node.Nodes.Count == 0)
            {
                m_LabelName.Cursor = Cursors.Hand;
                m_OpenBtnEnabled = false;
            }

            if (this.Node.Tag != null)
            {
                // The cast throws if the tag holds any other type, so every tagged node must carry
                // a TemplateNodeTagClass.
                TemplateNodeTagClass nodeTag = (TemplateNodeTagClass)this.Node.Tag;
                this.m_LabelName.Tag = nodeTag;
                this.m_OpenBtn.Tag = nodeTag;
                int nErrorCount = nodeTag.ErrorCount;
                // Three cases: a positive count shows red text and the error button, zero shows
                // blue text and the normal button, and a negative count keeps the blue text but
                // swaps the image only when ImageName is "QualifiedUntraversed".
                if (nErrorCount > 0)
                {
                    m_LabelName.ForeColor = _ErrorBtnRangeColor;
                    m_OpenBtn.BackgroundImage = Resources.TreeErrBtn;
                }
                else if (nErrorCount == 0)
                {
                    m_LabelName.ForeColor = _FontColor;
                    m_OpenBtn.BackgroundImage = Resources.TreeRightBtn;
                }
                else
                {
                    m_LabelName.ForeColor = _FontColor;
                    if (nodeTag.ImageName == "QualifiedUntraversed")
                    {
                        m_OpenBtn.BackgroundImage = Resources.normal;
                    }
                }
                // This must run after the colour choice above, because ShowSelectLabel branches on
                // the label's ForeColor.
                if (nodeTag.IsSelected)
                {
                    ShowSelectLabel();
                }
                // The last sibling hides its lower connector so the vertical line stops at that
                // row.
                ImgConn.Visible = !nodeTag.IsLast;
            }
            m_LabelName.Text = this.Node.Text;
            // The name and tooltip are set even when the node has no tag.
            m_LabelName.ToolTip = Common.Function.CutToolTip(this.Node.Text);
        }

        /// <summary>
        /// 鼠标单击节点
        /// </summary>
        void SDSkinTreeViewNodeItemMouseClick(object sender, DuiMouseEventArgs e)
        {
            // Only leaf rows take part in selection; clicks on parent rows change nothing here.
            if (this.Node.Nodes.Count > 0)
            {
                return;
            }
            DSkinTreeViewNode node = (sender as DSkinTreeViewNodeTemplate).Node;
            //处理树当前节点兄弟节点的高亮显示
            if (node.ParentNode is DSkinTreeViewNode)
            {
                // This walks the grandparent's children, which are the parent and its siblings. It
                // clears the selection on the children of every sibling whose text differs from
                // the parent's, and whitens all of these rows.
                foreach (DSkinTreeViewNode item2 in ((DSkinTreeViewNode)node.ParentNode).ParentNode.Nodes)
                {
                    if (item2.Text != ((DSkinTreeViewNode)node.ParentNode).Text)
                    {
                        foreach (DSkinTreeViewNode item in item2.Nodes)
                        {
                            // Controls[0] of each node item is taken to be that node's template,
                            // so the code can search it for the selection bar by name.
                            item.Item.Controls[0].BackColor = Color.White;
                            foreach (Object control in ((DuiBaseControl)(DSkinTreeViewNodeTemplate)item.Item.Controls[0]).Controls)
                            {
                                DuiLabel label = control as DuiLabel;
                                if (label != null && label.Name == "m_LabelShowSelect")
                                {
                                    label.Visible = false;
                                }
                            }
                        }
                    }
                    item2.Item.Controls[0].BackColor = Color.White;
                }
            }
            // Rows are matched by Text, so any sibling with the same text as the clicked node is
            // also treated as the clicked one.
            foreach (DSkinTreeViewNode item2 in node.ParentNode.Nodes)
            {
                // For a leaf named "B" among leaves "A", "B" and "C": A and C turn transparent and
                // then white with their bars hidden, while B turns light grey and then, in the
                // same pass, ShowSelectLabel replaces that background on this template.
                item2.Item.Controls[0].BackColor = (node.Text == item2.Text) ? Color.FromArgb(240, 240, 240) : Color.Transparent;
                foreach (DSkinTreeViewNode item in item2.Nodes)
                {
                    if (node.Text != item.Text)
                    {
                        item.Item.Controls[0].BackColor = Color.White;
                        foreach (Object control in ((DuiBaseControl)(DSkinTreeViewNodeTemplate)item.Item.Controls[0]).Controls)
                        {
                            DuiLabel label = control as DuiLabel;
                            if (label != null && label.Name == "m_LabelShowSelect")
                            {
                                label.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        // ShowSelectLabel always acts on this template, not on the matched item.
                        ShowSelectLabel();
                    }
                }
                if (item2.Nodes.Count == 0)
                {
                    if (node.Text == item2.Text)
                    {
                        ShowSelectLabel();
                    }
                    else
                    {
                        item2.Item.Controls[0].BackColor = Color.White;
                        foreach (Object control in ((DuiBaseControl)(DSkinTreeViewNodeTemplate)item2.Item.Controls[0]).Controls)
                        {
                            DuiLabel label = control as DuiLabel;
                            if (label != null && label.Name == "m_LabelShowSelect")
                            {
                                label.Visible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 手动单击点击按钮图片按钮
        /// </summary>
        private void SDSkinButtonMouseClick(object sender, DuiMouseEventArgs e)
        {
            // Leaves have nothing to expand, so their button does nothing.
            if (this.Node.Nodes.Count == 0)
            {
                return;
            }
            if (m_OpenBtnEnabled)
            {
                this.Node.Close();
            }
            else
            {
                this.Node.Open();
            }
            // The image is chosen from the state before the toggle: an expanded node that was just
            // closed gets treeclosebtn.
            m_OpenBtn.BackgroundImage = m_OpenBtnEnabled ? Resources.treeclosebtn : Resources.treeopenbtn;
            m_OpenBtnEnabled = !m_OpenBtnEnabled;
            // The whole tree is repainted because opening or closing changes the rows below this
            // one.
            this.Node.TreeView.Invalidate();
        }
        /// <summary>
        /// 设置节点选中时，左边显示一个蓝色块块
        /// </summary>
        private void ShowSelectLabel()
        {
            this.m_LabelShowSelect.Visible = true;
            // A red label means Load found a positive error count, so the selection uses the red
            // bar, pink background and error button.
            if (m_LabelName.ForeColor == _ErrorBtnRangeColor)
            {
                m_LabelShowSelect.BackColor = _ErrorBtnRangeColor;
                this.BackColor = _ErrorBackColor;
                m_OpenBtn.BackgroundImage = _ErrorBtn;
            }
            else
            {
                string imageName = ((TemplateNodeTagClass)Node.Tag).ImageName;
                m_LabelShowSelect.BackColor = _FontColor;
                this.BackColor = _CoreBackColor;
                // With no ImageName the standard selected button is used. Any other value except
                // "QualifiedUntraversed" leaves the current image unchanged.
                if (string.IsNullOrEmpty(imageName))
                {
                    m_OpenBtn.BackgroundImage = _SelectBtn;
                }
                else
                {
                    //判断完全符合标识的
                    if (imageName == "QualifiedUntraversed")
                    {
                        m_OpenBtn.BackgroundImage = Resources.normal;
                    }
                }
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// 节点名称
        /// </summary>
        DuiLabel m_LabelName;
        /// <summary>
        /// 展开/折叠按钮
        /// </summary>
        DuiPictureBox m_OpenBtn;
        /// <summary>
        /// 选中标识
        /// </summary>
        DuiLabel m_LabelShowSelect;
        /// <summary>
        /// 横向连接线
        /// </summary>
        DuiPictureBox ImgLine;
        /// <summary>
        /// 上方纵向连接线
        /// </summary>
        DuiPictureBox ImgConnTop;
        /// <summary>
        /// 下方纵向连接线
        /// </summary>
        DuiPictureBox ImgConn;
        /// <summary>
        /// 节点是否处于展开状态
        /// </summary>
        bool m_OpenBtnEnabled;
        /// <summary>
        /// 字体颜色
        /// </summary>
        Color _FontColor;
        /// <summary>
        /// 错误数量大于0的元素选中时字体和图标颜色
        /// </summary>
        Color _ErrorBtnRangeColor;
        /// <summary>
        /// 错误数量大于0的元素选中后渐变颜色
        /// </summary>
        Color _ErrorBackColor;
        /// <summary>
        /// 正确数量大于0的元素选中后渐变颜色
        /// </summary>
        Color _CoreBackColor;
        /// <summary>
        /// 错误选中按钮图片
        /// </summary>
        Image _ErrorBtn;
        /// <summary>
        /// 错误数=0的元素选中按钮图片
        /// </summary>
        Image _SelectBtn;
        #endregion
    }
}
