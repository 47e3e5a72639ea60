// The design library's resources: the images are not in the sources, so each is a blank placeholder.
using System.Drawing;

namespace DSkin.Design.Properties
{
    internal static class Resources
    {
        private static Bitmap moveImage;

        /// <summary>The move glyph the tab bar designer draws in its top-left corner (blank placeholder, 15 x 15).</summary>
        internal static Bitmap move { get { return moveImage ?? (moveImage = new Bitmap(15, 15)); } }
    }
}
