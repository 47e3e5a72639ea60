// Own code written for the build: Commonfunction.JuyuMethodCreateLoadPath, which 089's grid views
// (ReadOnlyGridView, GridSelectionView) call to find the saved column layout of a grid. No part holds it.
// The layout file of a view is the text of <group><view>…</view></group> in the main form's layout settings;
// a relative path is taken under the program's folder.
using System;
using System.IO;
using System.Xml.Linq;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class Commonfunction
    {
        /// <summary>The path of the view's saved layout; empty when the settings name none.</summary>
        public static string JuyuMethodCreateLoadPath(XElement settings, string group, string view)
        {
            string path = settings?.Element(group)?.Element(view)?.Value.Trim();
            if (string.IsNullOrEmpty(path)) return "";
            return Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }
}
