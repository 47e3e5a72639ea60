/*
 * Gathers static helpers that accept an untyped container plus a scheme or value argument, along
 * with color and brush producers and a nested ColorFactory for scheme colors. The one piece of
 * shared state is a brush field that the static constructor builds once from GetDefaultColor,
 * before any member of the class is first used. Because that construction calls GetDefaultColor,
 * that method must not read the field, or it would see null.
 */
using System.Windows.Media;
using System.Windows;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Print.Models;

namespace Print.Theme
{
    internal static class ThemeHelper
    {

        public static void ApplyColorScheme(object container, ColorScheme scheme)
        {
        }



        private static LinearGradientBrush SetSimpleBackgroundBrush(Color color1, Color color2)
        {



            return null;
        }


        /// <summary>
        /// Holds the brush created in the static constructor; it is typed as object, so readers
        /// must cast it to use it as a Brush.
        /// </summary>
        private static object _cryptoGraphGround;



        /// <summary>
        /// Runs once, before the first static member access. Since default(Color) has all four
        /// channels at zero, the resulting brush is fully transparent.
        /// </summary>
        static ThemeHelper()
        {
            _cryptoGraphGround = new SolidColorBrush(GetDefaultColor());
        }

        internal static object GetSchemeBrush(ColorScheme scheme)
        {

            return null;

        }

        internal static void SetLabelText(object container, object simpleScheme)
        {
        }

        internal static void SetTooltip(object container, object simpleScheme)
        {
        }


        internal static void SetHeaderText(object container, object simpleScheme)
        {
        }

        internal static void SetCaption(object container, object simpleScheme)
        {
        }

        internal static void SetIconSource(object container, object simpleScheme)
        {
        }

        internal static void SetDataContext(object container, object simpleScheme)
        {
        }

        internal static void SetItemsSource(object container, object simpleScheme)
        {
        }

        internal static void SetSelectedItem(object container, object simpleScheme)
        {
        }

        internal static object BlendColors(Color color1, Color color2)
        {
            return null;
        }

        internal static void SetStyleKey(object container, object simpleScheme)
        {
        }

        internal static void SetTemplate(object container, object simpleScheme)
        {
        }

        internal static void SetTag(object container, object simpleScheme)
        {
        }

        internal static void SetFormat(object container, object simpleScheme)
        {
        }

        internal static void SetAlignment(object container, object simpleScheme)
        {
        }

        /// <summary>
        /// HeadersVisibility resolves to the C1.WPF.FlexGrid enum, since neither System.Windows nor
        /// System.Windows.Media declares a type by that name.
        /// </summary>
        internal static void SetHeadersVisibility(object container, HeadersVisibility headersVisibilityRow)
        {
        }

        internal static object ResolveValue(object simpleScheme)
        {
            return null;
        }

        internal static void SetBorderColor(object container, Color color)
        {
        }

        internal static void SetThickness(object container, double thickness)
        {
        }

        internal static void ApplyBinding(object container, object background)
        {
        }

        internal static void SetOffset(object container, Point margin)
        {
        }

        internal static Color GetDefaultColor()
        {
            return default(Color);
        }

        public static class ColorFactory
        {

            public static Color[] GetSchemeColors(ColorScheme scheme)
            {
                return null;
            }

            /// <summary>
            /// Takes alpha last, unlike Color.FromArgb, so callers switching between the two must
            /// reorder their arguments.
            /// </summary>
            internal static Color MakeColor(byte r, byte g, byte b, byte a)
            {
                return default(Color);
            }
        }
    }
}
