// Stands in for the skin members of DSkin's form and plain controls (DSkin skin library, not
// served). The WinForms base class does each control's work; the skin colours and images are kept
// for the callers that set and read them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Forms
{
    public partial class DSkinForm
    {
        private readonly Controls.SystemButton closeBox = new Controls.SystemButton();
        private readonly Controls.SystemButton maxBox = new Controls.SystemButton();
        private readonly Controls.SystemButton minBox = new Controls.SystemButton();

        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public bool CanResize { get; set; } = true;
        public int Radius { get; set; }
        public Color CaptionColor { get; set; }
        public Font CaptionFont { get; set; }
        public int CaptionHeight { get; set; }
        public Point CaptionOffset { get; set; }
        public TextShowModes CaptionShowMode { get; set; }
        public Controls.SystemButton CloseBox { get { return closeBox; } }
        public Controls.SystemButton MaxBox { get { return maxBox; } }
        public Controls.SystemButton MinBox { get { return minBox; } }
        public bool DoubleClickMaximized { get; set; }
        public bool DrawIcon { get; set; }
        public bool EnableAnimation { get; set; }
        public Color ShadowColor { get; set; }
        public Color HaloColor { get; set; }
        public int ShadowWidth { get; set; }
        public bool ShowShadow { get; set; }
        public bool ShowSystemButtons { get; set; }
        public int SystemButtonsGap { get; set; }
        public Point SystemButtonsOffset { get; set; }
    }
}

namespace DSkin.Controls
{
    /// <summary>A caption button (close, maximise, minimise) of a DSkinForm.</summary>
    public class SystemButton
    {
        public Size Size { get; set; }
        public Size ImageSize { get; set; }
        public Color NormalColor { get; set; }
        public Color HoverBackColor { get; set; }
        public Color PressBackColor { get; set; }
        public Color PressColor { get; set; }
        public string ToolTip { get; set; }
    }

    public partial class DSkinPictureBox
    {
        /// <summary>Frames shown in turn; the first one is the picture shown.</summary>
        public Image[] Images
        {
            get { return images; }
            set { images = value; if (value != null && value.Length > 0) Image = value[0]; }
        }
        private Image[] images;
    }

    public partial class DSkinHtmlLabel
    {
        public string BaseStylesheet { get; set; }
    }

    public partial class DSkinGroupBox
    {
        public Color BorderColor { get; set; }
    }

    public partial class DSkinNewPanel
    {
        public DuiScrollBar DSkinVScrollBar { get { return vbar ?? (vbar = new DuiScrollBar()); } }
        public DuiScrollBar DSkinHScrollBar { get { return hbar ?? (hbar = new DuiScrollBar { Orientation = Orientation.Horizontal }); } }
        private DuiScrollBar vbar, hbar;
    }

    public partial class DSkinPanel
    {
        public DuiScrollBar VScrollBar { get { return vbar ?? (vbar = ScrollBarOf(VerticalScroll)); } }
        private DuiScrollBar vbar;

        private DuiScrollBar ScrollBarOf(ScrollProperties p)
        {
            DuiScrollBar b = new DuiScrollBar();
            b.ValueChanged += delegate { if (AutoScroll) AutoScrollPosition = new Point(-AutoScrollPosition.X, b.Value); };
            return b;
        }
    }

    public partial class DSkinFlowLayoutPanel
    {
        public DuiScrollBar VScrollBar { get { return vbar ?? (vbar = new DuiScrollBar()); } }
        public DuiScrollBar HScrollBar { get { return hbar ?? (hbar = new DuiScrollBar { Orientation = Orientation.Horizontal }); } }
        private DuiScrollBar vbar, hbar;
    }

    public partial class DSkinTabPage
    {
        public Image TabItemImage { get; set; }
    }

    public partial class DSkinNewDatetimePicker
    {
        /// <summary>The chosen date (the picker's Value).</summary>
        public DateTime DateTime { get { return Value; } set { Value = value; } }

        public event EventHandler DateTimeChanged;

        public bool DrawFocusRectangle { get; set; }
        public Padding TextInnerPadding { get; set; }
        public ContentAlignment TextAlign { get; set; }

        /// <summary>The display format, e.g. "yyyy-MM-dd".</summary>
        public new string Format
        {
            get { return CustomFormat; }
            set { base.Format = DateTimePickerFormat.Custom; CustomFormat = value; }
        }

        /// <summary>Shows the date alone, or date and time.</summary>
        public bool OnlyDate
        {
            get { return CustomFormat == null || !CustomFormat.Contains("H"); }
            set
            {
                base.Format = DateTimePickerFormat.Custom;
                CustomFormat = value ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss";
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            DateTimeChanged?.Invoke(this, e);
        }
    }

    public partial class DSkinTableLayoutPanel { }

    public partial class ControlHost
    {
        public Color TransparencyKey { get; set; }
    }

    public partial class DSkinTextBox
    {
        private DuiBackgroundRender render;
        public DuiBackgroundRender DuiBackgroundRender { get { return render ?? (render = new DuiBackgroundRender(this)); } }
        public bool BitmapCache { get; set; }
        public Color BorderColor { get; set; }
        public Color FocusedBorderColor { get; set; }
        public Color HoverBorderColor { get; set; }
        public Color TransparencyKey { get; set; }
        public string WaterText { get; set; }
        public Color WaterColor { get; set; }
        public Font WaterFont { get; set; }
        public Point WaterTextOffset { get; set; }
    }

    public partial class DSkinToolTip
    {
        public Color BackColor2 { get; set; }
        public Color Border { get; set; }
        public Size ImageSize { get; set; }
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
        public Color TipFore { get; set; }
        public double Opacity { get; set; } = 1;
    }

    public partial class DSkinProgressBar
    {
        private DuiBackgroundRender render;
        private Borders borders;
        public DuiBackgroundRender DuiBackgroundRender { get { return render ?? (render = new DuiBackgroundRender(this)); } }
        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }
        public Color[] ForeColors { get; set; }
        public float ForeColorsAngle { get; set; }
        public Image ForeImage { get; set; }
        public ForeImageDrawModes ForeImageDrawMode { get; set; }
        public TextEffects TextEffect { get; set; }
        public ContentAlignment TextAlign { get; set; }
    }

    public partial class DSkinNumericUpDown
    {
        private DuiBackgroundRender render;
        private Borders borders;
        public DuiBackgroundRender DuiBackgroundRender { get { return render ?? (render = new DuiBackgroundRender(this)); } }
        public Borders Borders { get { return borders ?? (borders = new Borders(this)); } }
        public Color ArrowColor { get; set; }
        public bool BitmapCache { get; set; }
        public Color ButtonBaseColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public Image RightBottom { get; set; }
    }

    public partial class DSkinTrackBar
    {
        public int InnerPadding { get; set; }
        public bool IsEllipsePointButton { get; set; }
        public Color MainLineBorderColor { get; set; }
        public int MainLineBorderWidth { get; set; }
        public Brush MainLineBrushDown { get; set; }
        public Brush MainLineBrushUp { get; set; }
        public Color MainLineColorDown { get; set; }
        public Color MainLineColorUp { get; set; }
        public int MainLineWidth { get; set; }
        public Color PointButtonBorderColor { get; set; }
        public int PointButtonBorderWidth { get; set; }
        public Color PointButtonHoverColor { get; set; }
        public Image PointButtonHoverImage { get; set; }
        public Color PointButtonNormalColor { get; set; }
        public Image PointButtonNormalImage { get; set; }
        public Color PointButtonPressColor { get; set; }
        public Image PointButtonPressImage { get; set; }
        public Size PointButtonSize { get; set; }
    }

    public partial class DSkinSplitContainer
    {
        public Color ArroColor { get; set; }
        public Color ArroHoverColor { get; set; }
        public CollapsePanel CollapsePanel { get; set; }
        public Color LineBack { get; set; }
        public Color LineBack2 { get; set; }
    }

    /// <summary>The drop-down window of DSkin's combo boxes.</summary>
    public class DSkinToolStripDropDown : ToolStripDropDown
    {
        public ResizeGridLocation WhereIsResizeGrid { get; set; }
        public Size ResizeGridSize { get; set; }
        public Color ResizeGridColor { get; set; }
        public bool Resizable { get; set; }
        public Color BorderColor { get; set; }

        /// <summary>Kept only: the drop-down holds one list, laid out by the list itself (Mono's
        /// ToolStrip layout fails when the style is set on an empty drop-down).</summary>
        public new ToolStripLayoutStyle LayoutStyle { get; set; }
    }

    public partial class DSkinComboBox
    {
        public void AddItem(string text) { Items.Add(text); }
    }

    public partial class DSkinContextMenuStrip
    {
        public Color Arrow { get; set; }
        public Color Back { get; set; }
        public int BackRadius { get; set; }
        public Color Base { get; set; }
        public Image CheckedImage { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color Fore { get; set; }
        public Color HoverFore { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public Color ItemBorder { get; set; }
        public bool ItemBorderShow { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public int ItemRadius { get; set; }
        public Common.RoundStyle ItemRadiusStyle { get; set; }
        public Color ItemSplitter { get; set; }
        public Common.RoundStyle RadiusStyle { get; set; }
        public bool SkinAllColor { get; set; }
        public bool TitleAnamorphosis { get; set; }
        public Color TitleColor { get; set; }
        public int TitleRadius { get; set; }
        public Common.RoundStyle TitleRadiusStyle { get; set; }
    }

    public partial class DSkinChatRichTextBox
    {
        public ChatBoxContextMenuMode ContextMenuMode { get; set; }
        public bool PopoutImageWhenDoubleClick { get; set; }
        public Control SelectControl { get; set; }
        public int SelectControlIndex { get; set; }
        public Point SelectControlPoint { get; set; }
    }

    /// <summary>A panel that lets the user pick a colour (a colour dialog on click).</summary>
    public partial class DSkinColorSelectPanel
    {
        private Color selected = Color.Black;

        public Color SelectedColor
        {
            get { return selected; }
            set { selected = value; BackColor = value; SelectedColorChanged?.Invoke(this, EventArgs.Empty); }
        }

        public event EventHandler SelectedColorChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog d = new ColorDialog { Color = selected })
                if (d.ShowDialog(this) == DialogResult.OK) SelectedColor = d.Color;
        }
    }

    public partial class DSkinTabControl
    {
        public bool BitmapCache { get; set; }
        public Color[] HoverBackColors { get; set; }
        public Size ImgSize { get; set; }
        public Point ImgTxtOffset { get; set; }
        public int ImgTxtSpace { get; set; }
        public Image ItemBackgroundImage { get; set; }
        public Image ItemBackgroundImageHover { get; set; }
        public Image ItemBackgroundImageSelected { get; set; }
        public Color[] NormalBackColors { get; set; }
        public Color PageDownTxtColor { get; set; }
        public ePageImagePosition PageImagePosition { get; set; }
        public Color[] SelectedBackColors { get; set; }
        public Color SelectedBottomLineColor { get; set; }
        public uint SelectedBottomLineHeight { get; set; }
        public Point TextOffset { get; set; }
        public Color UpdownBtnArrowNormalColor { get; set; }
        public Color UpdownBtnArrowPressColor { get; set; }
        public Color UpdownBtnBackColor { get; set; }
        public Color UpdownBtnBorderColor { get; set; }
    }

    /// <summary>A FontAwesome icon drawn as a label.</summary>
    public partial class DSkinIcon : DSkinLabel
    {
        private Common.FontAwesomeChars icon;

        public Common.FontAwesomeChars Icon
        {
            get { return icon; }
            set { icon = value; Text = ((char)(int)value).ToString(); }
        }

        public float IconSize
        {
            get { return Font.Size; }
            set { Font = new Font("FontAwesome", value, FontStyle.Regular, GraphicsUnit.Point); }
        }
    }

    /// <summary>A linear gradient with several colour stops.</summary>
    public class DSkinLinearGradientBrush
    {
        public List<BlendColor> Colors { get; } = new List<BlendColor>();
        public List<DSkin.DirectUI.Transform.Transform> TransformCollection { get; } = new List<DSkin.DirectUI.Transform.Transform>();
        public bool GammaCorrection { get; set; }
        public int Width { get; set; }
        public WrapMode WrapMode { get; set; }
    }

    public static class DSkinManager
    {
        public static string DefaultFontFamilyName = "微软雅黑";
    }
}

namespace DSkin.DirectUI.Transform
{
    /// <summary>A geometric transform of a brush.</summary>
    public class Transform { }

    /// <summary>A rotation of a brush by Angle degrees.</summary>
    public class RotateTransform : Transform
    {
        public float Angle { get; set; }
    }
}

namespace DSkin.DirectUI
{
    public static class DuiThemeManager
    {
        /// <summary>Checks the DirectUI theme; the stand-in has one fixed theme.</summary>
        public static void CheckThemeValid() { }
    }
}
