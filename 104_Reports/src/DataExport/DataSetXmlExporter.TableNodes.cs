/*
 * Builds the table section of an XML export from two tables in the class's dataSet field and
 * writes it as one element under a caller-supplied parent node. That element holds two container
 * elements, and each container is filled from the DataTable named by the same key. Within each
 * table, a row whose column 11440 equals resource 1526 becomes a group element. Every other row
 * becomes a child of the most recent group, so the order of rows in the DataTable decides the
 * nesting. exportType decides whether a set of attributes carries real column values or resource
 * 1526. For qualifying rows of the second table, two other members of the class add records under
 * the new element.
 */
namespace DataExport
{
    internal partial class DataSetXmlExporter
    {
        /// <summary>
        /// Reads the fields dataSet and conversionKey, so both must be set before this is called.
        /// document must be the XmlDocument that owns parentNode, because XmlNode.AppendChild
        /// throws when given a node created by a different document. Nothing is returned; the
        /// result is the change to parentNode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendTableNodes(string exportType, System.Xml.XmlNode parentNode, System.Xml.XmlDocument document)
        {
            // The container elements created next use keys 9854 and 9934, the same keys the loops
            // below use to look up the DataTables, so each container mirrors one table.
            System.Xml.XmlNode rootNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11464));
            parentNode.AppendChild(rootNode);
            System.Xml.XmlNode firstTableNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(9854));
            rootNode.AppendChild(firstTableNode);
            System.Xml.XmlNode secondTableNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(9934));
            rootNode.AppendChild(secondTableNode);
            // Starting the group pointer at the container means member rows that come before any
            // group row attach directly to firstTableNode. For example, rows [group A, item 1,
            // item 2, group B, item 3] put items 1 and 2 under A and item 3 under B.
            System.Xml.XmlNode currentGroupNode = firstTableNode;
            int rowIndex = 0;
            // DataTableCollection's name indexer returns null when no table has that name, so a
            // missing table surfaces here as a NullReferenceException. The row count is read again
            // on every pass.
            for (; rowIndex < dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows.Count; rowIndex++)
            {
                // The cell is turned into text before the comparison; a DBNull cell gives an empty
                // string through ToString. The comparison with resource 1526 is ordinal and case
                // sensitive, and any other value, including empty, makes the row a member row.
                if (dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(1526))
                {
                    System.Xml.XmlNode groupNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(8690));
                    // XmlDocument.CreateElement returns an XmlElement, so this cast always
                    // succeeds.
                    System.Xml.XmlElement element = (System.Xml.XmlElement)groupNode;
                    // Attributes 5996 and 3932 copy the columns with the same keys through
                    // CleanValue, passing the class-level conversionKey. Unless noted, the
                    // attribute key matches the column key throughout.
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(5996)].ToString(), conversionKey));
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), conversionKey));
                    // Attribute 3866 defaults to resource 1526 and takes column 11476 only when
                    // that cell gives non-empty text. Null and DBNull cells both keep the default,
                    // and this value does not go through CleanValue.
                    string value = StringResources.StringResources.D04C0AQjnG(1526);
                    if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11476)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11476)].ToString();
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), value);
                    // Group elements always go directly under firstTableNode and never under an
                    // earlier group, so groups stay flat and only member rows nest.
                    firstTableNode.AppendChild(groupNode);
                    // Every following member row attaches to this group until the next group row
                    // replaces it.
                    currentGroupNode = groupNode;
                }
                else
                {
                    System.Xml.XmlNode itemNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11488));
                    System.Xml.XmlElement element = (System.Xml.XmlElement)itemNode;
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(5996)].ToString(), conversionKey));
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), conversionKey));
                    // Member rows also carry column 11358 through CleanValue; group rows do not
                    // have this attribute.
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(11358), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11358)].ToString(), conversionKey));
                    string value = StringResources.StringResources.D04C0AQjnG(1526);
                    if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(7938)].ToString())) value = System.Convert.ToDouble(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(7938)]).ToString();
                    // Either result then passes through PDFCommon.GetZaoJiaFormatString before it
                    // is stored.
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(7938), Alvorio.ZTB.Core.PDFCommon.GetZaoJiaFormatString(value));
                    // Only an exportType equal to resource 5082 copies real values. Any other
                    // value writes resource 1526 to the same two attributes, so the element has
                    // the same attributes in both modes.
                    if (exportType == StringResources.StringResources.D04C0AQjnG(5082))
                    {
                        // Column 11346 is written to attribute 11506, so here the column key and
                        // attribute key differ. Both values in this branch are written raw, with
                        // no CleanValue call and no default for an empty cell.
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(11506), dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11346)].ToString());
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11476)].ToString());
                    }
                    else
                    {
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(11506), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), StringResources.StringResources.D04C0AQjnG(1526));
                    }
                    // Attribute 4038 comes raw from column 11514 whatever the export type.
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(4038), dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9854)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11514)].ToString());
                    // The target is either the latest group element or, if no group row has
                    // appeared yet, firstTableNode itself.
                    currentGroupNode.AppendChild(itemNode);
                }
            }
            // The second table follows the same group/member pattern. rowIndex is reset and
            // reused, and the section pointer starts at the container for the same reason the
            // group pointer does.
            System.Xml.XmlNode currentSectionNode = secondTableNode;
            rowIndex = 0;
            for (; rowIndex < dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows.Count; rowIndex++)
            {
                if (dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(1526))
                {
                    System.Xml.XmlNode sectionNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(6564));
                    System.Xml.XmlElement element = (System.Xml.XmlElement)sectionNode;
                    // Unlike the first table, an empty value in column 5996 here falls back to
                    // conversionKey directly instead of going through CleanValue.
                    string text = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(5996)].ToString();
                    if (string.IsNullOrEmpty(text)) text = conversionKey;
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), text);
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), conversionKey));
                    // Attributes 3866 and 3874 take columns 11526 and 11538 when they are
                    // non-empty and otherwise resource 1526. value is reset to the default before
                    // the second read, so the first cell cannot carry over into the second.
                    string value = StringResources.StringResources.D04C0AQjnG(1526);
                    if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11526)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11526)].ToString();
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), value);
                    value = StringResources.StringResources.D04C0AQjnG(1526);
                    if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11538)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11538)].ToString();
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3874), value);
                    // As in the first table, section elements sit flat under secondTableNode, and
                    // the pointer switch routes the entry rows that follow into this section.
                    secondTableNode.AppendChild(sectionNode);
                    currentSectionNode = sectionNode;
                }
                else
                {
                    // Entry rows pass 5996 and 3932 through CleanValue, even though the section
                    // branch treats 5996 differently.
                    System.Xml.XmlNode entryNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11548));
                    System.Xml.XmlElement element = (System.Xml.XmlElement)entryNode;
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(5996)].ToString(), conversionKey));
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), conversionKey));
                    // Columns 6674, 11394 and 11418 each fall back to conversionKey when empty,
                    // and text is reused for all three. The middle one reads column 11394 but
                    // writes attribute 11406.
                    string text = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6674)].ToString();
                    if (string.IsNullOrEmpty(text)) text = conversionKey;
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6674), text);
                    text = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11394)].ToString();
                    if (string.IsNullOrEmpty(text)) text = conversionKey;
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(11406), text);
                    text = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11418)].ToString();
                    if (string.IsNullOrEmpty(text)) text = conversionKey;
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(11418), text);
                    // Columns 5214 and 5222 go through CleanValue with conversionKey like the
                    // other cleaned fields.
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5214), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(5214)].ToString(), conversionKey));
                    element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5222), CleanValue(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(5222)].ToString(), conversionKey));
                    // For export type 5082, eleven attributes copy their columns and use resource
                    // 1526 for empty or DBNull cells. Each reuses the column key as the attribute
                    // key, except that column 11430 is stored under attribute 3874.
                    if (exportType == StringResources.StringResources.D04C0AQjnG(5082))
                    {
                        string value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6424)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6424)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6424), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(3940)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(3940)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3940), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6082)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6082)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6082), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6198)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6198)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6198), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(7192)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(7192)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(7192), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6092)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6092)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6092), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6102)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6102)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6102), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6112)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6112)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6112), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6122)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6122)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6122), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11430)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11430)].ToString();
                        // Attribute 3874 is the same attribute name that section elements fill
                        // from column 11538.
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3874), value);
                        value = StringResources.StringResources.D04C0AQjnG(1526);
                        if (!string.IsNullOrEmpty(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6154)].ToString())) value = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(6154)].ToString();
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6154), value);
                    }
                    else
                    {
                        // Other export types write resource 1526 to the same eleven attributes, so
                        // both branches give entries an identical set of attribute names.
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6424), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3940), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6082), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6198), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(7192), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6092), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6102), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6112), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6122), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3874), StringResources.StringResources.D04C0AQjnG(1526));
                        element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6154), StringResources.StringResources.D04C0AQjnG(1526));
                    }
                    // The entry is attached before the nested calls below, so entryNode is already
                    // part of the document tree when they run.
                    currentSectionNode.AppendChild(entryNode);
                    // The non-short-circuit & evaluates both operands, so column 11440 is read
                    // even when exportType does not match. This branch is reached only when that
                    // column is not resource 1526, so the test against resource 2738 selects a
                    // subset of entry rows.
                    if (exportType == StringResources.StringResources.D04C0AQjnG(5082) & dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11440)].ToString() == StringResources.StringResources.D04C0AQjnG(2738))
                    {
                        // Both calls receive the same key, read from column 11566, and the same
                        // entryNode as parent. AppendKeyedRecords runs before AppendLookupRecords.
                        AppendKeyedRecords(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11566)].ToString(), entryNode, document);
                        AppendLookupRecords(dataSet.Tables[StringResources.StringResources.D04C0AQjnG(9934)].Rows[rowIndex][StringResources.StringResources.D04C0AQjnG(11566)].ToString(), entryNode, document);
                    }
                }
            }
            // rootNode is already a child of parentNode. XmlNode.AppendChild removes a node from
            // its current position before inserting it, so this call moves rootNode to the end of
            // parentNode's children and does not add a second copy.
            parentNode.AppendChild(rootNode);
        }
    }
}
