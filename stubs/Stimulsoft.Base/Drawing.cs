// Stand-in for Stimulsoft.Base.Drawing (Stimulsoft Reports): brushes, borders and alignment values.
using System;
using System.Drawing;

namespace Stimulsoft.Base.Drawing
{
    [Flags]
    public enum StiBorderSides { None = 0, Top = 1, Bottom = 8 }

    public enum StiTextHorAlignment { Left, Center, Right }

    public class StiSolidBrush
    {
        public StiSolidBrush(Color color) { }
    }

    public class StiAdvancedBorder
    {
        public StiBorderSides Side { get; set; }
        public double Size { get; set; } = 1;
    }
}
