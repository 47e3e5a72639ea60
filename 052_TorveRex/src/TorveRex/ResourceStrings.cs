// The string-resource designer classes of TorveRex.UI (their .resx files are not in
// the repository). A missing resource text is shown as its resource name; nothing is guessed.
namespace TorveRex
{
    public static class Res_Strings
    {
        public static string COM117 { get { return nameof(COM117); } }
        public static string COM119 { get { return nameof(COM119); } }
        public static string COM120 { get { return nameof(COM120); } }
        public static string COM121 { get { return nameof(COM121); } }
        public static string COM122 { get { return nameof(COM122); } }
        public static string COM169 { get { return nameof(COM169); } }
        public static string COM171 { get { return nameof(COM171); } }
        public static string COM365 { get { return nameof(COM365); } }
        public static string COM_PicEquipment { get { return nameof(COM_PicEquipment); } }
        public static string SmartSignTabControlGJC { get { return nameof(SmartSignTabControlGJC); } }
        public static string SmartSignTabControlGJC2 { get { return nameof(SmartSignTabControlGJC2); } }
    }
}

namespace TorveRex.UI
{
    /// <summary>Strings of the signing screens (also application codes passed to ModuleHelper).</summary>
    internal static class Res
    {
        public static string COM_PicEquipment { get { return nameof(COM_PicEquipment); } }
        public static string SmartSignPdfSign { get { return nameof(SmartSignPdfSign); } }
        public static string SmartSignSetBCANotice { get { return nameof(SmartSignSetBCANotice); } }
        public static string SmartSignTabControlGJC { get { return nameof(SmartSignTabControlGJC); } }
        public static string SmartSignTabControlGJC2 { get { return nameof(SmartSignTabControlGJC2); } }
    }
}
