// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace PdfReports2
{
    public enum template_field_name
    {
        单项工程,
        单位工程,
        区段,
        区段合计,
        分部分项,
        经济措施,
        分部分项增值,
        其它项目,
        kchdwysbxsd,
        chdwyfbxsd,
        单项合计,
        单位合计,
        总计,
        其它文本,
    }
}
