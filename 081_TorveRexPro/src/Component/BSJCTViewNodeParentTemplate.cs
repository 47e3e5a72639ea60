// Own code written for the build: the group (parent) row of the check-result trees of CtrQBResult, CtrQBResult2 and
// CtrKZJResult, and the data those controls keep in its Node.Tag. Written from those callers and
// from its twin for the leaf rows, TalreNex.Template.BSJCTViewNodeItemTemplate: the group name in
// red when its items hold errors, an open/close button for its items, and the select bar when the
// group is marked selected.
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// Per-group data kept in Node.Tag. ErrorCount and IsSelected are fields, so the tree builders
    /// can total them by reference while adding the group's items.
    /// </summary>
    public class TViewNodeParentTagClass
    {
        public string CheckTag;

        /// <summary>
        /// Above zero shows the group in red.
        /// </summary>
        public int ErrorCount;

        public bool IsSelected;

        /// <summary>
        /// Whether a click on the group row itself selects it.
        /// </summary>
        public bool CanSelect;
    }

    /// <summary>
    /// 检查结果树分组节点模板
    /// </summary>
    public class BSJCTViewNodeParentTemplate : DSkinTreeViewNodeTemplate
    {
        private DuiPictureBox m_OpenBtn;

        private DuiLabel m_LabelName;

        private DuiLabel m_LabelShowSelect;

        /// <summary>
        /// Whether the group's items are shown.
        /// </summary>
        private bool m_Opened = true;

        private readonly Color _FontColor = Color.FromArgb(51, 51, 51);

        private readonly Color _ErrorColor = Color.FromArgb(240, 47, 102);

        private readonly Color _SelectColor = Color.FromArgb(61, 146, 245);

        public BSJCTViewNodeParentTemplate()
        {
            InitializeComponent();
        }

        public BSJCTViewNodeParentTemplate(System.ComponentModel.IContainer container) : this()
        {
            container.Add(this);
        }

        private void InitializeComponent()
        {
            m_OpenBtn = new DuiPictureBox();
            m_LabelName = new DuiLabel();
            m_LabelShowSelect = new DuiLabel();
            m_OpenBtn.AutoSize = false;
            m_OpenBtn.BackgroundImage = Properties.Resources.combox_Up;
            m_OpenBtn.BackgroundImageLayout = ImageLayout.Center;
            m_OpenBtn.Cursor = Cursors.Hand;
            m_OpenBtn.Location = new Point(10, 10);
            m_OpenBtn.Name = "m_OpenBtn";
            m_OpenBtn.Size = new Size(14, 14);
            m_OpenBtn.MouseClick += new EventHandler<DuiMouseEventArgs>(OpenBtnMouseClick);
            m_LabelName.AutoEllipsis = true;
            m_LabelName.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            m_LabelName.ForeColor = _FontColor;
            m_LabelName.Location = new Point(30, 6);
            m_LabelName.Name = "m_LabelName";
            m_LabelName.Size = new Size(160, 22);
            m_LabelShowSelect.BackColor = _SelectColor;
            m_LabelShowSelect.Location = new Point(0, 0);
            m_LabelShowSelect.Name = "m_LabelShowSelect";
            m_LabelShowSelect.Size = new Size(2, 34);
            m_LabelShowSelect.Visible = false;
            this.Controls.Add(m_OpenBtn);
            this.Controls.Add(m_LabelName);
            this.Controls.Add(m_LabelShowSelect);
            this.Size = new Size(192, 34);
            this.MouseClick += new EventHandler<DuiMouseEventArgs>(NodeMouseClick);
            this.Load += new EventHandler(NodeLoad);
        }

        private void NodeLoad(object sender, EventArgs e)
        {
            m_LabelName.Text = this.Node.Text;
            m_LabelName.ToolTip = this.Node.Text;
            m_OpenBtn.Visible = this.Node.Nodes.Count > 0;
            TViewNodeParentTagClass tag = this.Node.Tag as TViewNodeParentTagClass;
            if (tag == null)
            {
                return;
            }
            m_LabelName.ForeColor = tag.ErrorCount > 0 ? _ErrorColor : _FontColor;
            m_LabelName.Cursor = tag.CanSelect ? Cursors.Hand : Cursors.Default;
            if (tag.IsSelected)
            {
                ShowSelectLabel();
            }
        }

        /// <summary>
        /// A click on the row selects it only when the group allows it.
        /// </summary>
        private void NodeMouseClick(object sender, DuiMouseEventArgs e)
        {
            TViewNodeParentTagClass tag = this.Node.Tag as TViewNodeParentTagClass;
            if (tag != null && tag.CanSelect)
            {
                tag.IsSelected = true;
                ShowSelectLabel();
            }
        }

        private void OpenBtnMouseClick(object sender, DuiMouseEventArgs e)
        {
            if (this.Node.Nodes.Count == 0)
            {
                return;
            }
            if (m_Opened)
            {
                this.Node.Close();
            }
            else
            {
                this.Node.Open();
            }
            m_Opened = !m_Opened;
            m_OpenBtn.BackgroundImage = m_Opened ? Properties.Resources.combox_Up : Properties.Resources.combox_Down;
            this.Node.TreeView.Invalidate();
        }

        private void ShowSelectLabel()
        {
            m_LabelShowSelect.BackColor = m_LabelName.ForeColor == _ErrorColor ? _ErrorColor : _SelectColor;
            m_LabelShowSelect.Visible = true;
        }
    }
}
