/*
 * Owner-draws a document tree with 29-pixel rows. Each row gets a background based on selection or
 * hover, an open or closed arrow for nodes with children, and either a file icon or, when SignTree
 * is on, a status icon chosen by ImageIndex. The text is shortened and colored by hover state and
 * ForeColor. HideTreeViewScrollBar drives two cooperating steps: WndProc calls ShowScrollBar on
 * each non-client paint, and DrawNode widens the control to fit its longest row plus 20 pixels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using TalreNex.Common;
using TalreNex.Properties;
using System.ComponentModel;

namespace TalreNex.Controls
{
    public class EpTreeViewEx : TreeView
    {
        #region Fileds

        /// <summary>
        /// Set by the constructor to this same control, which is then configured through it.
        /// </summary>
        private TreeView view;
        /// <summary>
        /// Defaults to true, so scroll-bar hiding and auto-widening are on unless a caller clears
        /// this flag.
        /// </summary>
        private bool hideTreeViewScrollBar = true;
        /// <summary>
        /// When true, nodes named "3" draw a status icon chosen by their ImageIndex instead of the
        /// child-file icon.
        /// </summary>
        private bool signTree;
        /// <summary>
        /// When false, DrawNode overwrites each node's ToolTipText on every draw.
        /// </summary>
        private bool _canSetToolTip;

        #endregion

        #region Api

        /// <summary>
        /// Native user32 call; WndProc passes bar code 0 and bShow 0.
        /// </summary>
        [DllImport("user32.dll")]
        public extern static Int32 ShowScrollBar(IntPtr hwnd, Int32 wBar, Int32 bShow);

        public const int WM_NCPAINT = 0X0085;

        #endregion


        /// <summary>
        /// Performs the same device-context hand-off as EpTreeView: the Graphics handle goes in
        /// WParam to the default window procedure and is released before base.OnPaint reuses
        /// e.Graphics.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
            {
                System.Windows.Forms.Message m = new Message();
                m.HWnd = this.Handle;
                m.Msg = 0x318;
                m.WParam = e.Graphics.GetHdc();
                m.LParam = (IntPtr)4;
                this.DefWndProc(ref m);
                e.Graphics.ReleaseHdc(m.WParam);
            }
            base.OnPaint(e);
        }

        #region Prpperties

        /// <summary>隐藏TreeView滚动条</summary>
        [Localizable(true)]
        public bool HideTreeViewScrollBar
        {
            get { return hideTreeViewScrollBar; }
            set { hideTreeViewScrollBar = value; }
        }

        /// <summary>签章树</summary>
        [Category("数据"),
         Description("是否签章展示树"),
         Browsable(true)]
        public bool SignTree
        {
            get { return signTree; }
            set { signTree = value; }
        }

        /// <summary>个人设置节点提示tooltip</summary>
        [Category("数据"), Description("控制是否可以个性化设置节点的tooltip"),
         Browsable(true)]
        public bool CanSetToolTip
        {
            get { return _canSetToolTip; }
            set { _canSetToolTip = value; }
        }

        #endregion

        #region Constructor

        public EpTreeViewEx()
        {
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                     System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                     System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            //绘制treeView
            view = this;
            // 29-pixel rows fit the offsets in TreeView1_DrawNode, such as the 16-pixel status
            // icon at +6 and the 8-pixel arrow at +8.
            view.ItemHeight = 29;
            view.HotTracking = true;
            view.HideSelection = false;
            view.SelectedImageIndex = view.ImageIndex;
            view.BackColor = Color.White;
            view.BorderStyle = BorderStyle.None;
            view.FullRowSelect = true;
            view.ShowLines = false;
            view.ShowNodeToolTips = true;
            view.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            view.DrawNode += TreeView1_DrawNode;

            // Four images at indices 0–3. DrawNode paints the matching resources directly rather
            // than from this list, and in sign mode it reads ImageIndex 0–2 as a status code.
            ImageList imgList = new ImageList();
            imgList.Images.Add(Resources.treeFile);
            imgList.Images.Add(Resources.treeFile_Hover);
            imgList.Images.Add(Resources.treeSonFile);
            imgList.Images.Add(Resources.treeSonFile_Hover);
            view.ImageList = imgList;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Draws one row: background, expand arrow, icon, text, tooltip, then optional widening.
        /// Hover changes the icon and text only when the node's text is non-empty.
        /// </summary>
        private void TreeView1_DrawNode(object sender, DrawTreeNodeEventArgs arges)
        {
            // Starts at x=0 so the highlight covers the indent area as well as the label.
            Rectangle tvRect = new Rectangle(0, arges.Bounds.Top, arges.Bounds.Width, arges.Bounds.Height);

            //先绘制背景，因为后面绘制的项对背景有选择
            if (arges.Node.IsSelected)
            {
                if (Focused)
                {
                    arges.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(243, 247, 255)), tvRect);
                }
                else
                {
                    arges.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(243, 247, 255)), tvRect);
                }
            }
            else if ((arges.State & TreeNodeStates.Hot) != 0)
            {
                arges.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(229, 243, 251)), tvRect);
            }
            else
            {
                arges.Graphics.FillRectangle(Brushes.White, arges.Bounds);
            }

            #region 绘制treeView的方向菜单按钮

            // An 8x8 arrow placed 35 pixels left of the text, drawn only when the node has
            // children; a childless node shows none even when expanded.
            Rectangle lineTreeViewArrowRect = new Rectangle(arges.Node.Bounds.Left - 35, tvRect.Top + 8, 8, 8);

            //绘制树展开图标
            if (arges.Node.Nodes.Count > 0)
            {
                if (arges.Node.IsExpanded)
                {
                    arges.Graphics.DrawImage(Resources.treeArrowOpen, lineTreeViewArrowRect);
                }
                else
                {
                    arges.Graphics.DrawImage(Resources.treeArrowClose, lineTreeViewArrowRect);
                }
            }

            // 绘制树上的图标和节点文本
            Rectangle icoRect = new Rectangle(arges.Node.Bounds.X - 3 - 14, arges.Node.Bounds.Y + 7, 14, 12);
            // All three icon slots end 3 pixels left of the text: the file icon is 14x12, the
            // child-file icon is 11x13, and the sign-status icon is 16x16 and one pixel higher.
            Rectangle sonRect = new Rectangle(arges.Node.Bounds.X - 3 - 11, arges.Node.Bounds.Y + 7, 11, 13);
            Rectangle rect = new Rectangle(arges.Node.Bounds.X - 3 - 16, arges.Node.Bounds.Y + 6, 16, 16);
            //绘制文档签章节点的状态小图标+绘制到图标上
            if ((arges.State & TreeNodeStates.Hot) != 0 && arges.Node.Text != "")
            {
                // Name "3" selects the child-file look. In sign mode the status icon is drawn in
                // both hover and normal states, so hover changes only the text color.
                if (arges.Node.Name == "3")
                {
                    if (SignTree)
                    {
                        DrawSignNodeState(arges, rect);
                    }
                    else { arges.Graphics.DrawImage(Resources.treeSonFile_Hover, sonRect); }
                }
                else {
                    arges.Graphics.DrawImage(Resources.treeFile_Hover, icoRect); 
                }
            }
            else
            {
                if (arges.Node.Name == "3")
                {
                    if (SignTree)
                    {
                        DrawSignNodeState(arges,rect);
                    }
                    else { arges.Graphics.DrawImage(Resources.treeSonFile, sonRect); }
                }
                else
                {
                    arges.Graphics.DrawImage(Resources.treeFile, icoRect);
                }
            }

            //绘制nodetext根据鼠标状态--文档
            if ((arges.State & TreeNodeStates.Hot) != 0 && arges.Node.Text != "")
            {
                // Hovered text is blue regardless of ForeColor. Sign-mode "3" nodes draw one pixel
                // lower (top+4 instead of +3).
                if (SignTree && arges.Node.Name == "3")
                {
                    arges.Graphics.DrawString(Function.CutNodeText(arges.Node.Text, 12),
                                              arges.Node.TreeView.Font, new SolidBrush(Color.FromArgb(46, 108, 249)),
                                              arges.Node.Bounds.Left + 5, arges.Node.Bounds.Top + 4);
                }
                else
                {
                    arges.Graphics.DrawString(Function.CutNodeText(arges.Node.Text, 12),
                                              arges.Node.TreeView.Font, new SolidBrush(Color.FromArgb(46, 108, 249)),
                                              arges.Node.Bounds.Left + 5, arges.Node.Bounds.Top + 3);
                }
            }
            else
            {
                // Text in the unhovered state is drawn only while the node belongs to a TreeView,
                // whose Font it uses.
                if (arges.Node.TreeView != null)
                {
                    // A red ForeColor takes effect only in the unhovered state, and it wins over
                    // the sign-mode offset.
                    if (arges.Node.ForeColor == Color.Red)
                    {
                        arges.Graphics.DrawString(Function.CutNodeText(arges.Node.Text,12), arges.Node.TreeView.Font,
                                                  new SolidBrush(Color.FromArgb(255, 0, 0)), arges.Node.Bounds.Left + 5,
                                                  arges.Node.Bounds.Top + 3);
                    }
                    else if (SignTree && arges.Node.Name == "3")
                    {
                        arges.Graphics.DrawString(Function.CutNodeText(arges.Node.Text,12), arges.Node.TreeView.Font,
                                                  new SolidBrush(Color.FromArgb(92, 92, 92)), arges.Node.Bounds.Left + 5,
                                                  arges.Node.Bounds.Top + 4);
                    }
                    else
                    {
                        arges.Graphics.DrawString(Function.CutNodeText(arges.Node.Text,12), arges.Node.TreeView.Font,
                                                  new SolidBrush(Color.FromArgb(92, 92, 92)), arges.Node.Bounds.Left + 5,
                                                  arges.Node.Bounds.Top + 3);
                    }
                }
            }

            //设置tooltip提示
            if (!_canSetToolTip)
            {
                // Reassigned on every row paint, replacing any tooltip set by callers.
                arges.Node.ToolTipText = Function.CutToolTip(arges.Node.Text);
            }

            // Applies only when HideTreeViewScrollBar is true. For example, a 300-wide row at x=0
            // on a 250-wide control sets Width to 320.
            if (HideTreeViewScrollBar)
            {
                if (arges.Bounds.Width - arges.Bounds.Location.X > this.Width)
                {
                    this.Width = arges.Bounds.Width - arges.Bounds.Location.X + 20; //节点宽度-节点的X坐标  +20 最长节点提示时能显示右边箭头
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps ImageIndex 0, 1 and 2 to the right, error and warning state images; any other index
        /// leaves the slot empty.
        /// </summary>
        private void DrawSignNodeState(DrawTreeNodeEventArgs arges, Rectangle icoRect)
        {
            switch (arges.Node.ImageIndex)
            {
                case 0:
                    arges.Graphics.DrawImage(Resources.stateRight, icoRect);
                    break;
                case 1:
                    arges.Graphics.DrawImage(Resources.error, icoRect);
                    break;
                case 2:
                    arges.Graphics.DrawImage(Resources.matchFileWarn, icoRect);
                    break;
            }
        }

        /// <summary>
        /// On every WM_NCPAINT, and before default handling, calls ShowScrollBar with bar 0 and
        /// bShow 0 while HideTreeViewScrollBar is true. Every message still reaches base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCPAINT)
            {
                if (HideTreeViewScrollBar)
                {
                    ShowScrollBar(this.Handle, 0, 0);
                }
            }
            base.WndProc(ref m);
        }

        #endregion
    }
}
