// Stands in for the DSkin WinForms controls that hold DirectUI elements (DSkin skin library, not served).
// Each derives from the WinForms control it resembles and forwards painting and mouse input to its
// DirectUI elements (DUIControls). Control-specific members are in the other files.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Forms
{
    public partial class DSkinForm : Form, IDuiHost
    {
        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        /// <summary>The skin draws its own background, so a transparent BackColor (set by designers) is allowed.</summary>
        public DSkinForm() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public System.Drawing.Imaging.ImageAttributes ImageAttribute { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinBaseControl : Control, IDuiHost, IDuiDesigner
    {
        /// <summary>The root element of this control's DirectUI elements (what 005's designers edit).</summary>
        [Browsable(false)]
        public DuiBaseControl InnerDuiControl { get { return DUIControls.Owner; } }

        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        /// <summary>Its skin draws over the parent: designers give it a transparent back colour.</summary>
        public DSkinBaseControl() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        private Borders borders;

        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public event EventHandler<AcceptTaskEventArgs> AcceptTask;

        public void OnAcceptTask(AcceptTaskEventArgs e) { AcceptTask?.Invoke(this, e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (borders != null) borders.Draw(e.Graphics, ClientRectangle);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinPanel : Panel, IDuiHost
    {
        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        private Borders borders;

        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public System.Drawing.Imaging.ImageAttributes ImageAttribute { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (borders != null) borders.Draw(e.Graphics, ClientRectangle);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinNewPanel : Panel, IDuiHost
    {
        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        private Borders borders;

        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (borders != null) borders.Draw(e.Graphics, ClientRectangle);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class ControlHost : Panel, IDuiHost
    {
        private DuiHost dui;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinLabel : Label, IDuiHost
    {
        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        private Borders borders;

        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public System.Drawing.Text.TextRenderingHint TextRenderMode { get; set; }

        /// <summary>Edges kept unstretched when the background image is drawn as nine parts.</summary>
        public Padding SudokuPartitionWidth { get; set; }
        public bool SudokuDrawBackImage { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (borders != null) borders.Draw(e.Graphics, ClientRectangle);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinHtmlLabel : Label, IDuiHost
    {
        private DuiHost dui;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinPictureBox : PictureBox, IDuiHost
    {
        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        private Borders borders;

        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        /// <summary>Edges kept unstretched when the background image is drawn as nine parts.</summary>
        public Padding SudokuPartitionWidth { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (borders != null) borders.Draw(e.Graphics, ClientRectangle);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinButton : Button, IDuiHost
    {
        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        private Borders borders;

        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public System.Drawing.Text.TextRenderingHint TextRenderMode { get; set; }

        /// <summary>Edges kept unstretched when the background image is drawn as nine parts.</summary>
        public Padding SudokuPartitionWidth { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (borders != null) borders.Draw(e.Graphics, ClientRectangle);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinCheckBox : CheckBox, IDuiHost
    {
        private DuiHost dui;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinRadioButton : RadioButton, IDuiHost
    {
        private DuiHost dui;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinUserControl : UserControl, IDuiHost
    {
        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        private Borders borders;

        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }

        /// <summary>Kept for the skin's cached drawing; drawing here is direct.</summary>
        public bool BitmapCache { get; set; }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (borders != null) borders.Draw(e.Graphics, ClientRectangle);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinFlowLayoutPanel : FlowLayoutPanel, IDuiHost
    {
        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        private Borders borders;

        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }

        /// <summary>Kept for the skin's cached drawing; drawing here is direct.</summary>
        public bool BitmapCache { get; set; }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (borders != null) borders.Draw(e.Graphics, ClientRectangle);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinTableLayoutPanel : TableLayoutPanel, IDuiHost
    {
        private DuiHost dui;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        /// <summary>Kept for the skin's cached drawing; drawing here is direct.</summary>
        public bool BitmapCache { get; set; }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinGroupBox : GroupBox, IDuiHost
    {
        private DuiHost dui;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        private Borders borders;

        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (borders != null) borders.Draw(e.Graphics, ClientRectangle);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinTabPage : TabPage, IDuiHost
    {
        private DuiHost dui;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}

namespace DSkin.Controls
{
    public partial class DSkinNewDatetimePicker : DateTimePicker, IDuiHost
    {
        private DuiHost dui;
        private DuiBackgroundRender duiBackgroundRender;

        private DuiHost Dui { get { return dui ?? (dui = new DuiHost(this)); } }

        [Browsable(false)]
        public DuiControlCollection DUIControls { get { return Dui.Controls; } }

        public DuiBackgroundRender DuiBackgroundRender { get { return duiBackgroundRender ?? (duiBackgroundRender = new DuiBackgroundRender(this)); } }

        /// <summary>Image for the lower right corner of the control.</summary>
        public Image RightBottom { get; set; }

        public System.Drawing.Text.TextRenderingHint TextRenderMode { get; set; }

        public void OnAcceptTask(AcceptTaskEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painted = false;
            PaintFace(e, ref painted);
            if (!painted) base.OnPaint(e);
            if (duiBackgroundRender != null) duiBackgroundRender.DrawBorder(e.Graphics);
            if (RightBottom != null) e.Graphics.DrawImage(RightBottom, Width - RightBottom.Width, Height - RightBottom.Height, RightBottom.Width, RightBottom.Height);
            if (dui != null) dui.Paint(e);
        }

        /// <summary>Own face drawing of a control (set painted to skip the base painting).</summary>
        partial void PaintFace(PaintEventArgs e, ref bool painted);

        /// <summary>Own mouse-state handling of a control: 0 enter, 1 down, 2 up, 3 leave.</summary>
        partial void SkinMouse(MouseEventArgs e, int kind);

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SkinMouse(null, 0); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (dui != null) dui.MouseMove(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SkinMouse(null, 3); if (dui != null) dui.MouseLeave(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SkinMouse(e, 1); if (dui != null) dui.MouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); SkinMouse(e, 2); if (dui != null) dui.MouseUp(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); if (dui != null) dui.MouseDoubleClick(e); }
    }
}
