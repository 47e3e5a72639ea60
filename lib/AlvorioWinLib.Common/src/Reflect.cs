using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// Loads a module's form by assembly and class name (written from its
    /// callers: the home windows' OpenCustomForm and 081's ZDYZiLiaoView).
    /// </summary>
    public class Reflect
    {
        /// <summary>
        /// The assembly of that name already loaded, else the file beside the program ("X", "X.dll"
        /// or "X.exe").
        /// </summary>
        public static Assembly LoadAssembly(string assemblyName)
        {
            string name = assemblyName;
            if (name.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(0, name.Length - 4);
            }
            Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
            if (loaded != null)
            {
                return loaded;
            }
            foreach (string file in new[] { assemblyName, name + ".dll", name + ".exe" })
            {
                string path = Path.Combine(Application.StartupPath, file);
                if (File.Exists(path))
                {
                    return Assembly.LoadFrom(path);
                }
            }
            return Assembly.Load(name);
        }

        /// <summary>
        /// A new instance of <paramref name="fullClassName"/> from that assembly, made with the
        /// constructor that takes <paramref name="args"/>.
        /// </summary>
        public static object GetFormObject(string assemblyName, string fullClassName, params object[] args)
        {
            Assembly assembly = LoadAssembly(assemblyName);
            Type type = assembly.GetType(fullClassName, true);
            return Activator.CreateInstance(type, args);
        }
    }
}
