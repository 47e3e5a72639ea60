// Own code no part holds: the controls of the Alvorio.CtlSkin library, written from the designer code
// of their callers. Each derives from the plain WinForms control it resembles; the skin properties the
// designers set (colours, images, radius) are kept, and the colours are applied where WinForms has a
// matching property.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.CtlSkin
{
    /// <summary>A skinned push button.</summary>
    public partial class EpButton : Button
    {
        public EpButton()
        {
        }

        public EpButton(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>Background colour of the normal state (shown as BackColor unless empty).</summary>
        public Color BaseColor
        {
            get { return baseColor; }
            set
            {
                baseColor = value;
                if (!value.IsEmpty)
                {
                    BackColor = value;
                }
            }
        }
        private Color baseColor = Color.Empty;

        public Color BorderColor { get; set; }
        public Color MouseBaseColor { get; set; }
        public Color DownBaseColor { get; set; }
        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
        public bool IsDrawBorder { get; set; }
        public bool IsDrawGlass { get; set; }
        public bool FadeGlow { get; set; }
        public int Radius { get; set; }
        public Size BorderInflate { get; set; }

        /// <summary>The suite's standard button look: flat, blue, white text.</summary>
        public void SetDefaultStyle()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BaseColor = Color.FromArgb(46, 108, 249);
            ForeColor = Color.White;
        }
    }

    /// <summary>A skinned data grid.</summary>
    public class EpDataGridView : DataGridView
    {
        public Color AlternatingCellBackColor
        {
            get { return AlternatingRowsDefaultCellStyle.BackColor; }
            set { AlternatingRowsDefaultCellStyle.BackColor = value; }
        }

        public Color DefaultCellBackColor
        {
            get { return DefaultCellStyle.BackColor; }
            set { DefaultCellStyle.BackColor = value; }
        }

        public Color SkinGridColor
        {
            get { return GridColor; }
            set { GridColor = value; }
        }

        public Font HeadFont
        {
            get { return ColumnHeadersDefaultCellStyle.Font; }
            set { ColumnHeadersDefaultCellStyle.Font = value; }
        }

        public Color HeadForeColor
        {
            get { return ColumnHeadersDefaultCellStyle.ForeColor; }
            set { ColumnHeadersDefaultCellStyle.ForeColor = value; }
        }

        public Color BorderColor { get; set; }
        public Font ColumnFont { get; set; }
        public Color ColumnSelectBackColor { get; set; }
        public Color ColumnSelectForeColor { get; set; }
        public Color HeadSelectBackColor { get; set; }
        public Color HeadSelectForeColor { get; set; }
        public Color MouseCellBackColor { get; set; }
        public Image TitleBack { get; set; }
        public Color TitleBackColorBegin { get; set; }
        public Color TitleBackColorEnd { get; set; }

        /// <summary>The suite's standard grid look: whole-row selection, no row headers.</summary>
        public void SetDefaultStyle()
        {
            BackgroundColor = Color.White;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AllowUserToAddRows = false;
        }
    }

    public class EpDataGridViewButtonColumn : DataGridViewButtonColumn
    {
        public EpDataGridViewButtonColumn()
        {
            CellTemplate = new EpDataGridViewButtonCell();
        }
    }

    public class EpDataGridViewButtonCell : DataGridViewButtonCell
    {
    }

    /// <summary>A skinned progress bar.</summary>
    public partial class EpProgressBar : ProgressBar
    {
        public EpProgressBar()
        {
        }

        /// <summary>A bar its form's designer adds to the form's components.</summary>
        public EpProgressBar(System.ComponentModel.IContainer container)
        {
            container?.Add(this);
        }

        public Image Back { get; set; }
        public Image BarBack { get; set; }
        public Color TrackBack { get; set; }
        public string FormatString { get; set; }
    }

    /// <summary>A skinned tree.</summary>
    public class EpTreeView : TreeView
    {
        public void SetDefaultStyle()
        {
            FullRowSelect = true;
            HideSelection = false;
        }
    }

    /// <summary>A horizontal line.</summary>
    public class EpLine : Control
    {
        /// <summary>A line drawn over its parent's background (the designers set a transparent back colour).</summary>
        public EpLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color LineColor { get; set; } = Color.Gray;
        public int LineHeight { get; set; } = 1;

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen pen = new Pen(LineColor, LineHeight))
            {
                int y = Height / 2;
                e.Graphics.DrawLine(pen, 0, y, Width, y);
            }
            base.OnPaint(e);
        }
    }

    /// <summary>The step bar of a multi-step job: its buttons in order, the current one marked.</summary>
    public class EpStepButton : FlowLayoutPanel
    {
        /// <summary>Marks step index (0-based) as the current one.</summary>
        public void SetSelectIndex(int index)
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Font = new Font(Controls[i].Font, i == index ? FontStyle.Bold : FontStyle.Regular);
            }
        }
    }

    /// <summary>A skinned tab control.</summary>
    public class EpTabControl : TabControl
    {
        /// <summary>The suite's standard tab look: flat buttons with a fixed item size.</summary>
        public void SetDefaultStyle()
        {
            Appearance = TabAppearance.FlatButtons;
            SizeMode = TabSizeMode.Fixed;
            ItemSize = new Size(120, 28);
        }
    }
}

namespace Alvorio.Controls
{
    /// <summary>The skinned push button under the older library's namespace (034's dialogs): Alvorio.CtlSkin.EpButton, joined by derivation.</summary>
    public class EpButton : Alvorio.CtlSkin.EpButton
    {
        /// <summary>The gradient colours of the older skin (normal and hover), set by 034's designers and kept.</summary>
        public System.Drawing.Color CenterColor { get; set; }
        public System.Drawing.Color CenterColor2 { get; set; }
        public System.Drawing.Color EndColor { get; set; }
        public System.Drawing.Color EndColor2 { get; set; }
    }

    /// <summary>The grid button cell under the older library's namespace: Alvorio.CtlSkin.EpDataGridViewButtonCell, joined by derivation.</summary>
    public class EpDataGridViewButtonCell : Alvorio.CtlSkin.EpDataGridViewButtonCell
    {
    }
}
