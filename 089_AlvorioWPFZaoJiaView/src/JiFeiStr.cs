// Own code written for the build: the charging-mode (计费方式) codes the two converters compare a unit
// project's mode with. Nothing gives their text: each mode's code is its number as text (chosen).
namespace Alvorio.WPF.ZaoJia.View
{
    public partial class JiFeiFlagConverter
    {
        private static string GetJiFeiStr(int flag)
        {
            return flag.ToString();
        }
    }

    public partial class DropDownButtonConverter
    {
        private static string GetJiFeiStr(int flag)
        {
            return flag.ToString();
        }
    }
}
