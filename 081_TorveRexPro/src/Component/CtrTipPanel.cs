/*
 * A WinForms user control that draws a rounded panel with a triangular pointer sticking up from
 * its top edge. On each paint, GetTipPath builds the outline twice: once from the full client
 * rectangle, to become the control's Region, and once from a rectangle shrunk by one pixel, to
 * stroke the border in LineColor and LineWidth. The five properties only store values, and setting
 * them does not trigger a repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 指向性面板控件
    /// </summary>
    public class CtrTipPanel : DSkin.Controls.DSkinUserControl
    {
        private Point ArrowPoint;
        private int radio;
        private Size ArrowSz;
        private Color LColor;
        private int LWidth;

        private IContainer components;
        private DSkin.Controls.DSkinPanel pnlMain;

        public CtrTipPanel()
        {
            InitializeComponent();
        }

        public Point ArrowPosition
        {
            set { ArrowPoint = value; }
            get { return ArrowPoint; }
        }

        public int PanelRadius
        {
            set { radio = value; }
            get { return radio; }
        }

        public Size ArrowSize
        {
            set { ArrowSz = value; }
            get { return ArrowSz; }
        }

        public Color LineColor
        {
            set { LColor = value; }
            get { return LColor; }
        }

        public int LineWidth
        {
            set { LWidth = value; }
            get { return LWidth; }
        }

        /// <summary>
        /// 绘制边栏区域
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g;
            g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // This full-size outline becomes the Region, so the corners and the area beside the
            // arrow are clipped away.
            GraphicsPath region = GetTipPath(this.ClientRectangle);
            Rectangle rect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height);
            // Shrinking by one pixel per side keeps the stroked border inside the clip region.
            rect.Inflate(-1, -1);
            GraphicsPath path = GetTipPath(rect);
            Pen pen = new Pen(LineColor,LineWidth);
            g.DrawPath(pen, path);
            this.Region = new Region(region);
        }
        private GraphicsPath GetTipPath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();

            // For example, with Height 191 and PanelRadius 10, ydown is 181, so the bottom arcs
            // start at y = ArrowSize.Height + 171.
            int ydown = rect.Height - PanelRadius;

            path.StartFigure();
            // The body starts ArrowSize.Height below the top to leave room for the arrow, and its
            // arcs are pushed outward by LineWidth. Negative sweeps trace the corners
            // counterclockwise: top-left, bottom-left, bottom-right, top-right.
            path.AddArc(rect.X - LineWidth, rect.Y + ArrowSize.Height-LineWidth, PanelRadius, PanelRadius, 270, -90);
            path.AddArc(rect.X - LineWidth, rect.Y + ArrowSize.Height + ydown - PanelRadius, PanelRadius, PanelRadius, 180, -90);
            path.AddArc(rect.Width - PanelRadius + LineWidth , rect.Y + ArrowSize.Height + ydown - PanelRadius, PanelRadius, PanelRadius, 90, -90);
            path.AddArc(rect.Width - PanelRadius + LineWidth, rect.Y + ArrowSize.Height-LineWidth, PanelRadius, PanelRadius, 0, -90);

            // The arrow uses absolute y values and ignores rect.Y. With ArrowPosition.X 50 and
            // width 20, the base runs from x 60 to x 40 and the tip sits at (50, 0).
            path.AddLine(new Point(ArrowPosition.X + ArrowSize.Width / 2, ArrowSize.Height), new Point(ArrowPosition.X, 0));
            path.AddLine(new Point(ArrowPosition.X, 0), new Point(ArrowPosition.X - ArrowSize.Width / 2, ArrowSize.Height));
            path.CloseFigure();
            return path;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrTipPanel));
            this.pnlMain = new DSkin.Controls.DSkinPanel();
            this.SuspendLayout();
            this.pnlMain.BackColor = Color.Transparent;
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RightBottom = (Image)resources.GetObject("pnlMain.RightBottom");
            this.pnlMain.Size = new Size(353, 191);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.Text = "";
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.pnlMain);
            this.Name = "CtrTipPanel";
            this.Size = new Size(353, 191);
            this.ResumeLayout(false);
        }
    }
}
