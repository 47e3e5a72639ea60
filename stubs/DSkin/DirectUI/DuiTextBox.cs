// Stands in for DSkin.DirectUI.DuiTextBox (DSkin skin library, not served): the editing is done by
// a WinForms TextBox that the element places on its holder control over its own bounds.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public class DuiTextBox : DuiBaseControl
    {
        private TextBox editor;
        private DuiScrollBar innerScrollBar;
        private bool multiline;
        private char passwordChar;
        private bool readOnly;

        public DuiTextBox()
        {
            VisibleChanged += delegate { if (editor != null) editor.Visible = Visible; };
        }

        public override string Text
        {
            get { return editor != null ? editor.Text : base.Text; }
            set { base.Text = value; if (editor != null && editor.Text != base.Text) editor.Text = base.Text; }
        }

        public bool Multiline { get { return multiline; } set { multiline = value; if (editor != null) editor.Multiline = value; } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; if (editor != null) editor.PasswordChar = value; } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; if (editor != null) editor.ReadOnly = value; } }
        public HorizontalAlignment TextAlign { get; set; }
        public string WaterText { get; set; }
        public Color WaterColor { get; set; }
        public Font WaterFont { get; set; }
        public Point WaterTextOffset { get; set; }
        public bool FocusHideWaterText { get; set; }
        public Color FocusedBorderColor { get; set; }
        public bool AllowPasteImage { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowScrollBar { get; set; }
        public System.Drawing.Text.TextRenderingHint TextRenderMode { get; set; }
        public DuiScrollBar InnerScrollBar { get { return innerScrollBar ?? (innerScrollBar = new DuiScrollBar { Visible = false }); } }

        public bool Focused { get { return editor != null && editor.Focused; } }

        public event EventHandler FocusedChanged;
        public event EventHandler<KeyEventArgs> KeyDown;

        public new bool Focus()
        {
            return editor != null && editor.Focus();
        }

        protected override void OnPaintContent(Graphics g)
        {
            Control host = HostControl;
            if (host == null) return;
            if (editor == null)
            {
                editor = new TextBox { BorderStyle = BorderStyle.None, Multiline = multiline, PasswordChar = passwordChar, ReadOnly = readOnly, TextAlign = TextAlign, Text = base.Text };
                editor.TextChanged += delegate { base.Text = editor.Text; };
                editor.KeyPress += (s, e) => OnKeyPress(e);
                editor.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
                editor.GotFocus += delegate { FocusedChanged?.Invoke(this, EventArgs.Empty); };
                editor.LostFocus += delegate { FocusedChanged?.Invoke(this, EventArgs.Empty); };
                host.Controls.Add(editor);
            }
            Rectangle r = new Rectangle(LocationToHost, Size);
            r.Inflate(-2, -2);
            if (editor.Bounds != r) editor.Bounds = r;
            editor.Font = Font;
            editor.ForeColor = ForeColor;
            editor.BackColor = BackColor.A == 255 ? BackColor : Color.White;
            editor.Enabled = Enabled;
            editor.Visible = Visible;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && editor != null) editor.Dispose();
            base.Dispose(disposing);
        }
    }
}
