// Stand-in for Stimulsoft.Base.Drawing (Stimulsoft Reports): brushes, borders and alignment values.
using System;
using System.Drawing;

namespace Stimulsoft.Base.Drawing
{
    [Flags]
    public enum StiBorderSides { None = 0, Top = 1, Left = 2, Right = 4, Bottom = 8, All = 15 }

    public enum StiTextHorAlignment { Left, Center, Right, Width }

    public class StiSolidBrush
    {
        public StiSolidBrush() : this(Color.Transparent) { }
        public StiSolidBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class StiAdvancedBorder
    {
        public StiBorderSides Side { get; set; }
        public double Size { get; set; } = 1;
    }
}
