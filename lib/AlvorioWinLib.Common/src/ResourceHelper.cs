using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// Images, icons and the menu file from resources (written from its callers).
    /// A resource url is "assembly;Namespace.Properties.Resources.name", e.g.
    /// "TorveRex.Pro;TorveRex.Pro.Properties.Resources.save".
    /// </summary>
    public class ResourceHelper
    {
        /// <summary>
        /// The menu file in the shape its reader reads: the calling assembly's own
        /// "&lt;assembly&gt;.Resources.MenuBar.xml" when it has one (TorveRex's: the home desks' tiles,
        /// /ConfigItems/Toolbars/AdvFuncionList/TbItem), else this library's
        /// (/Application/EpModules/EpModule nodes, one per module).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XmlDocument ReadMenuBarXml_From_Resource()
        {
            XmlDocument doc = new XmlDocument();
            Assembly caller = Assembly.GetCallingAssembly();
            using (Stream stream = caller.GetManifestResourceStream(caller.GetName().Name + ".Resources.MenuBar.xml")
                ?? typeof(ResourceHelper).Assembly.GetManifestResourceStream("AlvorioWinLib.Common.Resources.MenuBar.xml"))
            {
                doc.Load(stream);
            }
            return doc;
        }

        /// <summary>"TorveRex.Pro;TorveRex.Pro.Properties.Resources.save" gives "TorveRex.Pro.Properties.Resources".</summary>
        public static string getResouceClassNameFromResourceUrl(string url)
        {
            string full = url.Substring(url.IndexOf(';') + 1);
            return full.Substring(0, full.LastIndexOf('.'));
        }

        /// <summary>The part after the last dot: the resource's own name.</summary>
        public static string getNameFromFullName(string fullName)
        {
            return fullName.Substring(fullName.LastIndexOf('.') + 1);
        }

        public static Image getImageFromResource(string url)
        {
            if (string.IsNullOrEmpty(url) || url.IndexOf(';') < 0)
            {
                return null;
            }
            return GetImage(url.Substring(0, url.IndexOf(';')), url.Substring(url.IndexOf(';') + 1));
        }

        public static Icon getIconFromResource(string url)
        {
            if (string.IsNullOrEmpty(url) || url.IndexOf(';') < 0)
            {
                return null;
            }
            return GetObject(url.Substring(0, url.IndexOf(';')), url.Substring(url.IndexOf(';') + 1)) as Icon;
        }

        /// <summary>
        /// Image <paramref name="resourceName"/> ("Namespace.Properties.Resources.name") of assembly
        /// <paramref name="assemblyName"/>; null when the assembly or the resource is not there.
        /// </summary>
        public static Image GetImage(string assemblyName, string resourceName)
        {
            return GetObject(assemblyName, resourceName) as Image;
        }

        /// <summary>
        /// Image of the current theme: skin\&lt;themeType&gt;\&lt;name&gt; beside the program (".png" added
        /// when the name has no extension); a missing file gives a blank image.
        /// </summary>
        public static Image GetThemeResource(string name, string themeType)
        {
            string dir = Path.Combine(Path.Combine(Application.StartupPath, "skin"), themeType ?? "");
            foreach (string file in new[] { Path.Combine(dir, name), Path.Combine(dir, name + ".png") })
            {
                try
                {
                    if (File.Exists(file))
                    {
                        return Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
                    }
                }
                catch (Exception)
                {
                }
            }
            return new Bitmap(1, 1);
        }

        private static object GetObject(string assemblyName, string resourceName)
        {
            if (string.IsNullOrEmpty(assemblyName) || string.IsNullOrEmpty(resourceName) || resourceName.LastIndexOf('.') < 0)
            {
                return null;
            }
            try
            {
                Assembly assembly = FindAssembly(assemblyName);
                if (assembly == null)
                {
                    return null;
                }
                string className = resourceName.Substring(0, resourceName.LastIndexOf('.'));
                string name = getNameFromFullName(resourceName);
                // The resources class's own property first (it reads the resource), else the
                // resource set of that name.
                Type type = assembly.GetType(className);
                PropertyInfo property = type == null ? null : type.GetProperty(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (property != null)
                {
                    return property.GetValue(null, null);
                }
                return new ResourceManager(className, assembly).GetObject(name);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static Assembly FindAssembly(string assemblyName)
        {
            string name = assemblyName;
            if (name.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(0, name.Length - 4);
            }
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
            if (assembly != null)
            {
                return assembly;
            }
            foreach (string ext in new[] { ".dll", ".exe" })
            {
                string path = Path.Combine(Application.StartupPath, name + ext);
                if (File.Exists(path))
                {
                    return Assembly.LoadFrom(path);
                }
            }
            return null;
        }
    }
}
