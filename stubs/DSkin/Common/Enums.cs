// Stands in for DSkin's enums and small helper types (DSkin skin library, not served).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace DSkin
{
    /// <summary>Where a drop-down shows its resize grip.</summary>
    public enum ResizeGridLocation { BottomRight, LeftBottom, WinRarStyle }

    /// <summary>How a form shows its caption text.</summary>
    public enum TextShowModes { None }

    /// <summary>Image attributes for common effects.</summary>
    public static class ImageEffects
    {
        public static ImageAttributes ChangeOpacity(float opacity)
        {
            ColorMatrix m = new ColorMatrix();
            m.Matrix33 = opacity;
            ImageAttributes a = new ImageAttributes();
            a.SetColorMatrix(m, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            return a;
        }
    }
}

namespace DSkin.Common
{
    public enum RoundStyle { All, Top }

    /// <summary>FontAwesome icon characters; each value is the character's code point in the FontAwesome 4 font.</summary>
    public enum FontAwesomeChars
    {
        icon_star = 0xf005,
        icon_plus_sign = 0xf055,
        icon_angle_left = 0xf104,
        icon_circle = 0xf111,
        fa_circle = 0xf111,
        icon_wechat = 0xf1d7,
        fa_weixinG = 0xf1d7,
        IconWeixin = 0xf1d7
    }
}

namespace DSkin.DirectUI
{
    public enum BorderTypes { Solid, Dash, Dotted, Dashed, Inner, Partial, QuadWidth }
    public enum ForeImageDrawModes { Center, Stretch, StretchImageArea }
    public enum TextEffects { Bolder, GlowText, Stroke10 }

    /// <summary>Base of all DirectUI elements.</summary>
    public abstract class DuiControlBase
    {
        public abstract Color BackColor { get; set; }
    }
}

namespace DSkin.Controls
{
    public enum ePageImagePosition { Left, Right }
    public enum GridLineShowModes { None, Normal, All }
    public enum CollapsePanel { None }
    public enum ChatBoxContextMenuMode { None }

    /// <summary>One stop of a gradient.</summary>
    public class BlendColor
    {
        public Color Color { get; set; }
        public float Position { get; set; }
    }
}
