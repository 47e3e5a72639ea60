using System.Drawing;

namespace ElvaLio.Properties
{
    /// <summary>
    /// The assembly's resources. The .resx with the watermark image is not in the repo, so the
    /// watermark is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap 水印
        {
            get { return new Bitmap(1, 1); }
        }
    }
}

namespace PdfWriterDialog.Properties
{
    /// <summary>The same resources under the name these writers use (see ElvaLio.Properties.Resources).</summary>
    internal static class Resources
    {
        internal static Bitmap 水印
        {
            get { return ElvaLio.Properties.Resources.水印; }
        }
    }
}
