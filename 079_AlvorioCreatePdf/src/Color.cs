using iTextSharp.text;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Subclasses the iTextSharp colour so the layout classes can hold one project-local colour
    /// type.
    /// </summary>
    public class Color : iTextSharp.text.BaseColor
    {
        /// <summary>
        /// a black color
        /// </summary>
        public static Color BLACK = GetColor(iTextSharp.text.BaseColor.Black);

        /// <summary>
        /// a blue color 
        /// </summary>
        public static Color BLUE = GetColor(iTextSharp.text.BaseColor.Blue);

        /// <summary>
        /// a cyan color
        /// </summary>
        public static Color CYAN = GetColor(iTextSharp.text.BaseColor.Cyan);

        /// <summary>
        /// a grey color (75% black)
        /// </summary>
        public static Color DARK_GRAY = GetColor(iTextSharp.text.BaseColor.DarkGray);

        /// <summary>
        /// a grey color (50% black) 
        /// </summary>
        public static Color GRAY = GetColor(iTextSharp.text.BaseColor.Gray);

        /// <summary>
        /// a green color 
        /// </summary>
        public static Color GREEN = GetColor(iTextSharp.text.BaseColor.Green);

        /// <summary>
        /// a grey color 25% black 
        /// </summary>
        public static Color LIGHT_GRAY = GetColor(iTextSharp.text.BaseColor.LightGray);

        /// <summary>
        /// a magenta color
        /// </summary>
        public static Color MAGENTA = GetColor(iTextSharp.text.BaseColor.Magenta);

        /// <summary>
        /// an orange color
        /// </summary>
        public static Color ORANGE = GetColor(iTextSharp.text.BaseColor.Orange);

        /// <summary>
        /// a pink color
        /// </summary>
        public static Color PINK = GetColor(iTextSharp.text.BaseColor.Pink);

        /// <summary>
        /// a red color 
        /// </summary>
        public static Color RED = GetColor(iTextSharp.text.BaseColor.Red);

        /// <summary>
        /// a white color 
        /// </summary>
        public static Color WHITE = GetColor(iTextSharp.text.BaseColor.White);

        /// <summary>
        /// a yellow color
        /// </summary>
        public static Color YELLOW = GetColor(iTextSharp.text.BaseColor.Yellow);

        static Color GetColor(iTextSharp.text.BaseColor bc)
        {
            // Copies the library colour through its ARGB value, so each static field is a new
            // instance of this subclass with the same colour.
            return new Color(bc.ToArgb());
        }

        public Color(System.Drawing.Color color) : base(color)
        {
        }

        public Color(int argb) : base(argb)
        {
        }

        public Color(int red, int green, int blue) : base(red, green,blue)
        {
        }

        public Color(float red, float green, float blue) : base(red, green, blue)
        {
        }

        public Color(float red, float green, float blue, float alpha) : base(red,green,blue,alpha)
        {
        }

        public Color(int red, int green, int blue, int alpha) : base(red, green, blue, alpha)
        {
        }
    }
}
