using System;
using System.IO;
using System.Reflection;

namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>
    /// The application's compose factory: SetFactory loads it from the DLL and class named in SoftInfo
    /// (BasicInfo.DllPath / ClassName), and everything asks gComposeFactory for views and application objects.
    /// </summary>
    public static class GlobalCommon
    {
        public static global::Interface.IComposeFactory gComposeFactory;

        /// <summary>
        /// A relative DllPath is taken from the program's folder.
        /// </summary>
        public static void SetFactory(string dllPath, string className)
        {
            string path = Path.IsPathRooted(dllPath) ? dllPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllPath);
            Assembly asm = Assembly.LoadFrom(path);
            gComposeFactory = (global::Interface.IComposeFactory)Activator.CreateInstance(asm.GetType(className, true));
        }
    }
}
