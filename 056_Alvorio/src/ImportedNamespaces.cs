// Types the plug-in files import from namespaces no part holds (SchemaCheck, XmlPdfConversion; obfuscated names in the first commit).
namespace SchemaCheck
{
    /// <summary>The bid document's edit versions (SmSign EditVersion values).</summary>
    internal static class XsdCheckType
    {
        public const string 研讨版 = "研讨版";
        public const string 终稿版 = "终稿版";
    }
}

namespace XmlPdfConversion
{
    /// <summary>Base of the XML-to-PDF converter plug-ins: the common conversion of QDCommon.</summary>
    internal abstract class XmlPdfConverterBase : Alvorio.ZTB.QingBiao.Common.PluginBase
    {
    }
}
