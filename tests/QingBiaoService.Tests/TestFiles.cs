using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;

namespace QingBiaoService.Tests
{
    /// <summary>Paths of the shipped area data and made bid files, and small file helpers.</summary>
    internal static class TestFiles
    {
        public static string Bin => Path.GetDirectoryName(typeof(QingBiao_Core.Controllers.ViewModel).Assembly.Location);
        public static string Area20 => Path.Combine(Bin, "Data", "qinghai", "qinghai2.0");
        public static string GoodBid => Path.Combine(Bin, "examples", "tb_qinghai2.0.xml");
        public static string BadBid => Path.Combine(Bin, "examples", "tb_qinghai2.0_bad.xml");

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "qbtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes text the way the area files are shipped: through the program's own AES.</summary>
        public static void WriteEncrypted(string path, string plain)
        {
            Type aes = typeof(DataBaseInterFace.ClassLog).Assembly.GetType("DataBaseInterFace.AES");
            object o = Activator.CreateInstance(aes, true);
            string enc = (string)aes.GetMethod("AESEncrypt", new[] { typeof(string) }).Invoke(o, new object[] { plain });
            File.WriteAllText(path, enc);
        }

        /// <summary>
        /// Handle.Init loads the three plug-in files by name (they are built by their own parts);
        /// where they are not beside the program yet, empty assemblies under those names let Init
        /// finish, for jobs that do not use the plug-ins (the xsd verb).
        /// </summary>
        public static void EnsurePluginFiles()
        {
            foreach (string name in new[] { "Alvorio.ImportDB_Core", "Alvorio.QingBiao_Core", "Alvorio.CreatePdf_Core" })
            {
                string file = name + ".dll";
                if (File.Exists(Path.Combine(Bin, file)))
                {
                    continue;
                }
                AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, Bin);
                ab.DefineDynamicModule(name, file);
                ab.Save(file);
            }
        }
    }
}
