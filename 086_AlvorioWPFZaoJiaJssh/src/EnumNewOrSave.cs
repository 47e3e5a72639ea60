// Own code written for the build: whether the settlement-audit file window (JiesuanShenhe) opens to make a new
// audit or to save one, as its name says; no caller names a member.
namespace Alvorio.WPF.ZaoJia.Jssh
{
    public enum EnumNewOrSave
    {
        New,
        Save,
    }
}
