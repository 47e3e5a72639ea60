// Own code written for the build: Commonfunction.JuyuMethodCreateLoadPath, which 089's grid views
// (ReadOnlyGridView, GridSelectionView) call to find the saved column layout of a grid, and IsZjfzPower, which
// GridSelectionView asks before a conversion row is used. No part holds them.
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

        /// <summary>
        /// Why the grid's selected row may not take the conversion method: empty when it may (a row is selected
        /// and the item has a method); else the reason, which the caller logs.
        /// </summary>
        public static string IsZjfzPower(C1.WPF.FlexGrid.C1FlexGrid grid, string gridKey, string method)
        {
            if (string.IsNullOrWhiteSpace(method)) return gridKey + ": no conversion method";
            if (grid == null || grid.SelectedItem == null) return gridKey + ": no row selected";
            return "";
        }
    }
}
