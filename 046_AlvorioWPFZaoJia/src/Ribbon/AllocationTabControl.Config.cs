// Own code written for the build: the settings AllocationTabControl reads as Config.* (its page icon, the bill
// catalogue's column widths by name); inside the Ribbon namespace "Config" names the Ribbon.Config namespace, so
// they stand in the control itself, where its own names are found first. The icon is a blank placeholder image.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public partial class AllocationTabControl
    {
        private static class Config
        {
            public const string AzfyIconPath = "pack://application:,,,/Alvorio.WPF.ZaoJia.Ribbon;component/src/Images/azfy.png";

            /// <summary>目录 (catalogue) column widths by name.</summary>
            public static readonly Dictionary<object, int> qdmlDict = new Dictionary<object, int>();
        }
    }
}
