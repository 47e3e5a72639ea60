/*
 * Holds a path string and a boolean flag as public fields, with no logic.
 */
namespace Alvorio.WPF.ZaoJia.Ribbon.Ztb.CompareKzj
{
    public class ZbkzjFilePath
    {
        public string zbkzjPath;
        public bool bolJieshou;
    }
}
