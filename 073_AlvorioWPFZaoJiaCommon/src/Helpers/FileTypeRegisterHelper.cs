/*
 * Registers a file type under HKEY_CLASSES_ROOT: the key named by prefx gets Name as its default
 * value, a DefaultIcon subkey points at icon 0 of the executable, and shell\open\command starts
 * that executable with the opened file. Each key is opened for writing or created when it is
 * missing.
 */
namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    using Microsoft.Win32;

    public class FileTypeRegisterHelper
    {
        public static bool IsReged(string reg)
        {
            return false;
        }

        public static void RegFile(string prefx, string Name, object Icon, string ExePath)
        {
            RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(prefx, true);
            if (subKey == null)
            {
                subKey = Registry.ClassesRoot.CreateSubKey(prefx);
            }
            subKey.SetValue("", Name);
            RegistryKey key2 = subKey.OpenSubKey("DefaultIcon", true);
            if (key2 == null)
            {
                key2 = subKey.CreateSubKey("DefaultIcon");
            }
            // The path is plain concatenation, so ExePath needs a trailing separator: ExePath
            // "bin\" and Name "Tool" give "bin\Tool.exe" in quotes, followed by ,0.
            key2.SetValue("", "\"" + ExePath + Name + ".exe\"" + ",0");
            RegistryKey key3 = key2.OpenSubKey("shell")?.OpenSubKey("open")?.OpenSubKey("command");
            if (key3 == null)
            {
                key3 = subKey.CreateSubKey("shell\\open\\command");
            }
            // The shell replaces %1 with the path of the file being opened.
            key3.SetValue("", "\"" + ExePath + Name + ".exe\" \"%1\"");
        }
    }
}
