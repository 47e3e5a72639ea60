using System.Xml;

namespace DataSetXml
{
    // Members of DataSetXmlWriter that its pieces call under names no piece declares. Each is joined to
    // the piece that does that work under another name:
    // - the value helpers (value, default) are CleanTextOrDefault (DataSetXmlWriter.PriceRows.cs);
    // - AppendItemExtras is AppendDependRows (same arguments, called right after AppendRowsWithChildren);
    // - the ten section writers SaveReportXml runs in turn are the ten section writers of pieces PriceRows and
    //   FlaggedRows that nothing else calls. Nothing names which is which: the pairing was chosen, in order.
    internal partial class DataSetXmlWriter
    {
        private string ResolveValue(string value, string defaultValue) { return CleanTextOrDefault(value, defaultValue); }
        private string ConvertValue(string value, string defaultValue) { return CleanTextOrDefault(value, defaultValue); }
        private string FormatAttributeValue(string value, string defaultValue) { return CleanTextOrDefault(value, defaultValue); }
        private string ValueOrDefault(string value, string defaultValue) { return CleanTextOrDefault(value, defaultValue); }

        private void AppendItemExtras(string packageId, XmlNode item, XmlDocument doc, string resultId) { AppendDependRows(packageId, item, doc, resultId); }

        private void AppendProjectNodes(string type, XmlNode node, XmlDocument doc, string id) { AppendBasicRows2(type, node, doc, id); }
        private void AppendItemNodes(string type, XmlNode node, XmlDocument doc, string id) { AppendPriceRows(type, node, doc, id); }
        private void AppendMeasureNodes(string type, XmlNode node, XmlDocument doc, string id) { AppendQuantityRows(type, node, doc, id); }
        private void AppendResourceNodes(string type, XmlNode node, XmlDocument doc, string id) { AppendTreeRows(type, node, doc, id); }
        private void AppendMaterialNodes(string type, XmlNode node, XmlDocument doc, string id) { AppendSummaryRows(type, node, doc, id); }
        private void AppendEquipmentNodes(string type, XmlNode node, XmlDocument doc, string id) { AppendSecuredRows(type, node, doc, id); }
        private void AppendFeeNodes(string type, XmlNode node, XmlDocument doc, string id) { AppendBasicRows(type, node, doc, id); }
        private void AppendTaxNodes(string type, XmlNode node, XmlDocument doc, string id) { AppendFlaggedRows(type, node, doc, id); }
        private void AppendOtherNodes(string type, XmlNode node, XmlDocument doc, string id) { AppendLinkedRows(type, node, doc, id); }
        private void AppendAttachmentNodes(string type, XmlNode node, XmlDocument doc, string id) { TryAppendRows(type, node, doc, id); }
    }
}
