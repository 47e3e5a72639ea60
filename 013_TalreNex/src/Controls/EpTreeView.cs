/*
 * Owner-draws a tree of EpTreeViewNode items as a process flow with 40-pixel rows. Each row gets a
 * background based on selection or hover, a status icon chosen from the node's Process value,
 * connector lines built from small line images, an expand mark with a descendant count, shortened
 * text and a tooltip. The constructor switches the control to user painting and full owner drawing
 * and hooks DrawNode to TreeView1_DrawNode, so all row drawing goes through that handler. Every
 * node, root or child, must be an EpTreeViewNode, because both the drawing handler and the
 * AllNodes traversal cast to that type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TalreNex.Common;
using TalreNex.Properties;
using System.ComponentModel;

namespace TalreNex.Controls
{
    public class EpTreeView : TreeView
    {
        /// <summary>
        /// When true, DrawNode leaves each node's ToolTipText as callers set it. When false, which
        /// is the default, DrawNode overwrites the tooltip on every draw.
        /// </summary>
        private bool _canSetToolTip;

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                // Adds style bit 0x8000 to the native window style. This value is read only when
                // the window handle is created, so it takes effect at creation or when the handle
                // is recreated.
                cp.Style |= 0x8000;
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
            {
                // Builds message 0x318 with this Graphics' device context in WParam and 4 in
                // LParam, and sends it straight to the default window procedure, so the native
                // control renders into the buffered surface that user painting supplies.
                System.Windows.Forms.Message m = new Message();
                m.HWnd = this.Handle;
                m.Msg = 0x318;
                // GetHdc locks e.Graphics until the ReleaseHdc call below, and that release must
                // happen before base.OnPaint draws through the same Graphics.
                m.WParam = e.Graphics.GetHdc();
                m.LParam = (IntPtr)4;
                this.DefWndProc(ref m);
                e.Graphics.ReleaseHdc(m.WParam);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Returns a new list on every read, filled by a depth-first walk in which each node comes
        /// before its descendants. For example, roots A (with children A1 and A2) and B give A, A1,
        /// A2, B.
        /// </summary>
        public List<EpTreeViewNode> AllNodes
        {
            get { return GetAllNodes(this); }
        }

        public EpTreeView()
        {
            // UserPaint makes OnPaint perform the device-context hand-off above, and
            // AllPaintingInWmPaint with OptimizedDoubleBuffer route painting through a single
            // buffered pass.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                     System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                     System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);

            // A row height of 40 matches the vertical offsets in TreeView1_DrawNode. The 16-pixel
            // status icon at top+12 leaves 12 pixels below it (12+16+12=40), and the connector
            // pieces span 0–12 and 28–40.
            ItemHeight = 40;
            HotTracking = true;
            HideSelection = false;
            SelectedImageIndex = ImageIndex;
            BackColor = Color.White;
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            FullRowSelect = true;
            ShowLines = false;
            ShowNodeToolTips = true;
            // OwnerDrawAll leaves the whole row, including connector lines and expand marks, to
            // TreeView1_DrawNode.
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            DrawNode += TreeView1_DrawNode;
            // A one-image list is assigned to the control, but DrawNode never draws from it;
            // status icons are painted from resources directly.
            ImageList imgList = new ImageList();
            imgList.Images.Add(Resources.stateWait);
            ImageList = imgList;
        }

        /// <summary>个人设置节点提示tooltip</summary>
        [Category("数据"), Description("控制是否可以个性化设置节点的tooltip"),
         Browsable(true)]
        public bool CanSetToolTip
        {
            get { return _canSetToolTip; }
            set { _canSetToolTip = value; }
        }

        /// <summary>
        /// Draws one row in a fixed order: background, then status icon and connector lines (with
        /// different offsets for roots and children), then expand mark, text and tooltip, and
        /// finally widening of the control. All x positions are relative to arges.Node.Bounds.Left
        /// and all y positions to the row top, so every decoration moves together with the node's
        /// bounds.
        /// </summary>
        private void TreeView1_DrawNode(object sender, DrawTreeNodeEventArgs arges)
        {
            // The cast yields null for a plain TreeNode, and node.Process is read below without a
            // check, so only EpTreeViewNode items may be added to this tree.
            EpTreeViewNode node = arges.Node as EpTreeViewNode;
            // The root count decides whether a root is first, middle or last for the connector
            // logic below.
            int intRootNodeCount = ((EpTreeView) sender).Nodes.Count;

            // Starts at x=0 so the highlight covers the indent area as well as the label.
            Rectangle nodeRect = new Rectangle(0, arges.Bounds.Top, arges.Bounds.Width, arges.Bounds.Height);

            //先绘制背景，因为后面绘制的项对背景有选择
            if (arges.Node.IsSelected)
            {
                if (Focused)
                {
                    arges.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(243, 247, 255)), nodeRect);
                }
                else
                {
                    arges.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(243, 247, 255)), nodeRect);
                }
            }
            else if ((arges.State & TreeNodeStates.Hot) != 0)
            {
                // Hot is reported because the constructor enables HotTracking. Hovered rows that
                // are not selected get a different blue from selected rows.
                arges.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(229, 243, 251)), nodeRect);
            }
            else
            {
                arges.Graphics.FillRectangle(Brushes.White, arges.Bounds);
            }

            if (arges.Node.Level == 0)
            {
                //绘制状态图标
                Rectangle icoRect = new Rectangle(arges.Node.Bounds.Left - 32, nodeRect.Top + 12, 16, 16);
                // Process picks a 16x16 status icon placed 32 pixels left of the text. Any other
                // Process value leaves the icon slot blank.
                switch (node.Process)
                {
                    case EpTreeNodeProcessType.NotStart:
                        arges.Graphics.DrawImage(Resources.stateTime, icoRect);
                        break;
                    case EpTreeNodeProcessType.Ok:
                        arges.Graphics.DrawImage(Resources.stateRight, icoRect);
                        break;
                    case EpTreeNodeProcessType.Half:
                        arges.Graphics.DrawImage(Resources.stateWait, icoRect);
                        break;
                }

                //绘制竖线
                Rectangle lineSlowRect = new Rectangle(arges.Node.Bounds.Left - 25, nodeRect.Top + 28, 1, 12);
                // A root's connector at x=Left-25 is split into an upper piece (row top to +12,
                // joining the row above) and a lower piece (+28 to +40, joining the row below),
                // leaving a gap for the icon between 12 and 28.
                Rectangle lineFastRect = new Rectangle(arges.Node.Bounds.Left - 25, nodeRect.Top, 1, 12);
                // The first of several roots draws only the lower piece. A sole root (index 0,
                // count 1) draws no connector at all.
                if (arges.Node.Index == 0 && intRootNodeCount > 1)
                {
                    if (arges.Node.Nodes.Count > 0 || Nodes.Count > 1)
                    {
                        arges.Graphics.DrawImage(Resources.vertialLine_solid, lineSlowRect);
                    }
                }
                else if (arges.Node.Index > 0 && arges.Node.Index != intRootNodeCount - 1) //中间节点
                {
                    // Middle roots link to both the previous and the next root.
                    arges.Graphics.DrawImage(Resources.vertialLine_solid, lineFastRect);
                    arges.Graphics.DrawImage(Resources.vertialLine_solid, lineSlowRect);
                }
                else if (arges.Node.Index > 0 && arges.Node.Index == intRootNodeCount - 1) //最后一个节点
                {
                    // The last root connects only upward. For example, with three roots, index 2
                    // draws only the upper piece.
                    arges.Graphics.DrawImage(Resources.vertialLine_solid, lineFastRect);
                }
            }
            else
            {
                // Child icons sit one pixel further left than root icons (Left-33 instead of
                // Left-32) and use the same Process-to-icon mapping.
                Rectangle icoRect = new Rectangle(arges.Node.Bounds.Left - 33, nodeRect.Top + 12, 16, 16);
                switch (node.Process)
                {
                    case EpTreeNodeProcessType.NotStart:
                        arges.Graphics.DrawImage(Resources.stateTime, icoRect);
                        break;
                    case EpTreeNodeProcessType.Ok:
                        arges.Graphics.DrawImage(Resources.stateRight, icoRect);
                        break;
                    case EpTreeNodeProcessType.Half:
                        arges.Graphics.DrawImage(Resources.stateWait, icoRect);
                        break;
                }

                // lineSlowRect is a full-height 40-pixel line at Left-44 that carries the
                // parent-level connector past child rows. The other three pieces form the child's
                // own elbow: an upper stub at Left-26 (top to +12), a 10-pixel horizontal at +20,
                // and a lower stub from +30 downward toward the next sibling.
                Rectangle lineSlowRect = new Rectangle(arges.Node.Bounds.Left - 44, nodeRect.Top, 1, 40);
                Rectangle lineFastRect = new Rectangle(arges.Node.Bounds.Left - 26, nodeRect.Top, 1, 12);
                Rectangle lineShortRect = new Rectangle(arges.Node.Bounds.Left - 17, nodeRect.Top + 20, 10, 1);
                Rectangle lineShortestRect = new Rectangle(arges.Node.Bounds.Left - 26, nodeRect.Top + 30, 1, 12);
                //画竖线
                if (arges.Node.Parent.Nodes.Count == 1) //所在父节点只有一个节点时，画最后一行的竖及横线
                {
                    // An only child ends the branch, so it gets just the elbow (upper stub plus
                    // horizontal) and no lower stub.
                    arges.Graphics.DrawImage(Resources.vertialLine_short, lineFastRect);
                    arges.Graphics.DrawImage(Resources.horizontalLine, lineShortRect);
                    // The parent's vertical line keeps running through this row unless the
                    // parent's index is the last root index.
                    if (arges.Node.Parent.Index != intRootNodeCount - 1)
                    {
                        arges.Graphics.DrawImage(Resources.vertialLine_solid, lineSlowRect);
                    }
                }
                else if ( arges.Node.Parent.Nodes.Count > 1 &&arges.Node.Index != arges.Node.Parent.Nodes.Count - 1) //节点不是所在父节点中最后一个
                {
                    // Same pass-through rule as above, also skipped when there is only one root.
                    if (intRootNodeCount != 1 && arges.Node.Parent.Index != intRootNodeCount - 1)
                    {
                        arges.Graphics.DrawImage(Resources.vertialLine_solid, lineSlowRect);
                    }
                    arges.Graphics.DrawImage(Resources.vertialLine_short, lineFastRect);
                    arges.Graphics.DrawImage(Resources.horizontalLine, lineShortRect);
                    // The lower stub continues the line down to the next sibling, which is why
                    // only children that are not last draw it.
                    arges.Graphics.DrawImage(Resources.vertialLine_short, lineShortestRect);
                }
                else if ( arges.Node.Parent.Nodes.Count > 1 &&arges.Node.Index == arges.Node.Parent.Nodes.Count - 1) //节点是所在父节点中的最后一个
                {
                    if (intRootNodeCount != 1 && arges.Node.Parent.Index != intRootNodeCount - 1)
                    {
                        //竖线
                        arges.Graphics.DrawImage(Resources.vertialLine_solid, lineSlowRect);
                    }
                    //横折线
                    arges.Graphics.DrawImage(Resources.vertialLine_short, lineFastRect);
                    arges.Graphics.DrawImage(Resources.horizontalLine, lineShortRect);
                }
            }


            //画展开框框
            Rectangle lineHorRect = new Rectangle(arges.Node.Bounds.Left - 14, nodeRect.Top + 20, 15, 1);
            // The expand mark is a 15-pixel horizontal at +20 ending one pixel past Left. When the
            // node is expanded, a 16-pixel vertical at Left-7 is added, running from +22 to the
            // row bottom.
            Rectangle lineVerRect = new Rectangle(arges.Node.Bounds.Left - 7, nodeRect.Top + 22, 1, 16);
            Rectangle lineHalfRect = new Rectangle(arges.Node.Bounds.Left - 14, nodeRect.Top + 20, 15, 1);
            if (arges.Node.IsExpanded)
            {
                arges.Graphics.DrawImage(Resources.horizontalLine, lineHorRect);
                arges.Graphics.DrawImage(Resources.vertialLine_short, lineVerRect);
            }
            else if (!arges.Node.IsExpanded && arges.Node.Nodes.Count > 0)
            {
                // Collapsed nodes with children get only the horizontal piece plus a gray count.
                // GetNodeCount(true) counts all descendants, so two children with one grandchild
                // each shows (4).
                arges.Graphics.DrawImage(Resources.horizontalLine, lineHalfRect);

                //设置提示
                arges.Graphics.DrawString((string.Format("({0})", arges.Node.GetNodeCount(true))),
                                          new Font("微软雅黑", 10, FontStyle.Regular, GraphicsUnit.Pixel),
                                          Brushes.Gray,
                                          arges.Node.Bounds.Right + 16, arges.Node.Bounds.Top + 12);
            }

            //绘制文本
            if (arges.Node.Level == 0)
            {
                // Root labels use a bold 14-pixel font and pass limit 12 to Function.CutNodeText;
                // they start 4 pixels right of Bounds.Left at top+10.
                arges.Graphics.DrawString(
                    Function.CutNodeText(arges.Node.Text, 12),
                    new Font("微软雅黑", 14, FontStyle.Bold, GraphicsUnit.Pixel),
                    new SolidBrush(Color.FromArgb(92, 92, 92)),
                    arges.Node.Bounds.Left + 4,
                    arges.Node.Bounds.Top + 10);
            }
            else
            {
                // Child labels use a regular font, pass limit 10, and start 3 pixels left of their
                // bounds.
                arges.Graphics.DrawString(
                    Function.CutNodeText(arges.Node.Text, 10),
                    new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel),
                    new SolidBrush(Color.FromArgb(92, 92, 92)),
                    arges.Node.Bounds.Left - 3,
                    arges.Node.Bounds.Top + 10);
            }

            // Only child nodes in the Half state get the suffix; roots in the same state keep the
            // plain text.
            string strToolTip =
                node.Process == EpTreeNodeProcessType.Half && arges.Node.Level > 0
                    ? Function.CutToolTip(arges.Node.Text) + "—存在问题"
                    : Function.CutToolTip(arges.Node.Text);
            // Reassigned every time the row is painted, so while CanSetToolTip is false, any
            // tooltip set by callers is replaced on the next draw.
            if (!_canSetToolTip)
            {
                arges.Node.ToolTipText = strToolTip;
            }

            // Grows the control when a row's width minus its x exceeds the current width. For
            // example, a 320-wide row at x=0 on a 300-wide control sets Width to 320. This method
            // never shrinks the control.
            if (arges.Bounds.Width - arges.Bounds.Location.X > this.Width)
            {
                this.Width = arges.Bounds.Width - arges.Bounds.Location.X; //节点宽度-节点的X坐标
            }
        }

        private void SetToolTip(Button selButton, Rectangle rect, string strName)
        {
            selButton = new Button();
            selButton.FlatAppearance.BorderSize = 0;
            selButton.FlatAppearance.CheckedBackColor = Color.Transparent;
            selButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            selButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            selButton.Location = new Point(rect.X, rect.Y);
            selButton.BackgroundImage = Resources.stateWait;
            selButton.FlatStyle = FlatStyle.Flat;
            selButton.Cursor = Cursors.Hand;
            selButton.Size = new Size(16, 16);
            selButton.Name = strName;
            this.Controls.Add(selButton);
            ToolTip info = new ToolTip();
            info.SetToolTip(selButton, "存在凭据问题");
        }

        #region 获取指定父节点下所有后代节点

        /// <summary>
        /// Accepts any EpTreeView, not only this one. The foreach casts every root to
        /// EpTreeViewNode and throws InvalidCastException on any other TreeNode type.
        /// </summary>
        public List<EpTreeViewNode> GetAllNodes(EpTreeView eptv)
        {
            List<EpTreeViewNode> nodes = new List<EpTreeViewNode>();
            foreach (EpTreeViewNode node in eptv.Nodes)
            {
                GetNodes(node, nodes);
            }
            return nodes;
        }

        /// <summary>
        /// Recursive pre-order step: adds the node, then each child subtree in order. Recursion
        /// depth equals tree depth.
        /// </summary>
        private void GetNodes(EpTreeViewNode node, List<EpTreeViewNode> list)
        {
            list.Add(node);
            foreach (EpTreeViewNode childNode in node.Nodes)
            {
                GetNodes(childNode, list);
            }
        }

        #endregion
    }
}
