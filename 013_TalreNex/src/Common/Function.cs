using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TalreNex.Common
{
    /// <summary>
    /// Theme and text helpers of the controls (written from its callers).
    /// </summary>
    public static class Function
    {
        /// <summary>
        /// Colour from a theme setting ("#RRGGBB", a colour name or "R,G,B"); an empty or unreadable
        /// setting gives <paramref name="defaultColor"/>.
        /// </summary>
        public static Color GetThemeConfigColor(string config, Color defaultColor)
        {
            if (string.IsNullOrWhiteSpace(config)) return defaultColor;
            try
            {
                string[] parts = config.Split(',');
                if (parts.Length == 3 || parts.Length == 4)
                {
                    int[] v = Array.ConvertAll(parts, p => int.Parse(p.Trim()));
                    return v.Length == 3 ? Color.FromArgb(v[0], v[1], v[2]) : Color.FromArgb(v[0], v[1], v[2], v[3]);
                }
                return ColorTranslator.FromHtml(config.Trim());
            }
            catch (Exception)
            {
                return defaultColor;
            }
        }

        /// <summary>
        /// Image <paramref name="fileName"/> of theme <paramref name="themeType"/>, read from
        /// skin\&lt;theme&gt;\ beside the program; a missing or unreadable file gives a blank image.
        /// </summary>
        public static Image GetThemeResource(string fileName, string themeType)
        {
            string path = Path.Combine(Path.Combine(Path.Combine(Application.StartupPath, "skin"), themeType ?? ""), fileName);
            try
            {
                if (File.Exists(path)) return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            }
            catch (Exception)
            {
            }
            return new Bitmap(1, 1);
        }

        /// <summary>Text cut to <paramref name="length"/> characters, with "..." when it was longer.</summary>
        public static string CutNodeText(string text, int length)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= length) return text;
            return text.Substring(0, length) + "...";
        }

        /// <summary>Tool-tip text broken into lines of at most 30 characters.</summary>
        public static string CutToolTip(string text)
        {
            const int width = 30;
            if (string.IsNullOrEmpty(text) || text.Length <= width) return text;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < text.Length; i += width)
            {
                if (i > 0) sb.Append(Environment.NewLine);
                sb.Append(text.Substring(i, Math.Min(width, text.Length - i)));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Looks up the UI text of the controls in the current language. Only the
    /// Chinese texts exist, so the key is the text.
    /// </summary>
    public static class ResourceCultureSkin
    {
        public static string GetString(string key)
        {
            return key;
        }
    }
}
