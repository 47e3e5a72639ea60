// Types the plug-in files import from namespaces whose names are obfuscated in the first commit.
namespace rEwZbyqgGfrF5hK1HmT
{
    /// <summary>The bid document's edit versions (SmSign EditVersion values).</summary>
    internal static class XsdCheckType
    {
        public const string 研讨版 = "研讨版";
        public const string 终稿版 = "终稿版";
    }
}

namespace knoOm2pvPxfP2NdtY42
{
    /// <summary>Base of the XML-to-PDF converter plug-ins: the common conversion of QDCommon.</summary>
    internal abstract class XmlPdfConverterBase : Alvorio.ZTB.QingBiao.Common.PluginBase
    {
    }
}
