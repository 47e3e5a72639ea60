// Own code written for the build: the row of an extra bid code in the settings (065 SettingsViewModel_Hun names
// each code's part, its name and short name, and the value read from the configuration).
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class UserEvdebex_Basic_Expand
    {
        public string Part_Name { get; set; }
        public string Evdebex_Name { get; set; }
        public string Evdebex_SName { get; set; }
        public string Evdebex_Value { get; set; }
    }
}
