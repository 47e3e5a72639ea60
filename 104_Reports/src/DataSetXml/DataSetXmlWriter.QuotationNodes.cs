/*
 * Turns the rows of the shared dataSet's LotOrGroup, Items and LotBJ tables that belong to one
 * project into XML elements under a parent node that the caller supplies. AppendQuotationNodes
 * builds one xm:fenbaos element with a LotOrGroup section and an Items section. In each section, a
 * row whose NodeType text is "0.00" opens a group, and the rows after it nest inside that group
 * until the next group row. For the "insurance50_19" type code, item attributes come from the row,
 * and items whose NodeType is "0" also get nested content from AppendRowsWithChildren and
 * AppendItemExtras; other type codes get "0.00" placeholders. AppendDetailRows writes the
 * project's LotBJ rows as one flat pihaobiaozhun list, and both methods leave their RowFilter set
 * on each table's DefaultView.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace DataSetXml
{
    /// <summary>
    /// 数据所有的处理
    /// </summary>
    internal partial class DataSetXmlWriter
    {
        //创建主要的数据
        [MethodImpl(MethodImplOptions.NoInlining)] //禁止内联方法
        private void AppendQuotationNodes(string typeCode, XmlNode parentNode, XmlDocument document, string projectId)
        {
            // The root is attached to the parent before any children exist, so everything built
            // below is already part of the document tree.
            XmlNode rootNode = document.CreateElement("xm:fenbaos");
            parentNode.AppendChild(rootNode);

            // LotOrGroup and Items are sibling sections under the root, and each one collects the
            // output of one of the two loops below.
            XmlNode lotNode = document.CreateElement("LotOrGroup");
            rootNode.AppendChild(lotNode);
            XmlNode itemsNode = document.CreateElement("Items");
            rootNode.AppendChild(itemsNode);

            // Marks where item rows go. It starts at LotOrGroup, so item rows that come before any
            // group row sit directly under that section; after a group row it points at the newest
            // b8m:taoshu.
            XmlNode currentLotParent = lotNode;
            DataView view = dataSet.Tables["LotOrGroup"].DefaultView;
            // Single quotes are doubled to keep the filter expression valid, so a'b becomes
            // ProjectID='a''b', and a null id filters on ProjectID=''. DefaultView is the table's
            // one shared view, so this replaces any filter set elsewhere.
            view.RowFilter = "ProjectID='" + (projectId ?? string.Empty).Replace("'", "''") + "'";
            XmlElement element;
            string value;
            // Rows are handled in view order, so the nesting only comes out right when each group
            // row comes before its items.
            for (int i = 0; i < view.Count; i++)
            {
                // The test compares text, not numbers: a cell that prints as "0" is not a group
                // row and goes to the item branch. DBNull cells print as empty text, which is why
                // the emptiness checks below also cover missing values.
                if (view[i]["NodeType"].ToString() == "0.00")
                {
                    XmlNode groupNode = document.CreateElement("b8m:taoshu");
                    element = (XmlElement)groupNode;
                    element.SetAttribute("flag", ValueOrDefault(view[i]["flag"].ToString(), DefaultNamespace));
                    element.SetAttribute("mc", ValueOrDefault(view[i]["mc"].ToString(), DefaultNamespace));
                    value = "0.00";
                    // An empty or DBNull tjConfig keeps the "0.00" default for leixing.
                    if (!string.IsNullOrEmpty(view[i]["tjConfig"].ToString()))
                        value = view[i]["tjConfig"].ToString();
                    element.SetAttribute("leixing", value);
                    lotNode.AppendChild(groupNode);

                    // Later item rows attach to this group until another group row appears.
                    currentLotParent = groupNode;
                }
                else
                {
                    XmlNode lotItemNode = document.CreateElement("b8m:taoItem");
                    element = (XmlElement)lotItemNode;
                    element.SetAttribute("flag", ValueOrDefault(view[i]["flag"].ToString(), DefaultNamespace));
                    element.SetAttribute("mc", ValueOrDefault(view[i]["mc"].ToString(), DefaultNamespace));
                    element.SetAttribute("BJ_ID", ValueOrDefault(view[i]["BJ_ID"].ToString(), DefaultNamespace));
                    value = "0.00";
                    if (!string.IsNullOrEmpty(view[i]["Z_BJ"].ToString()))
                        value = Convert.ToDouble(view[i]["Z_BJ"]).ToString();
                    element.SetAttribute("Z_BJ", PDFCommon.GetZaoJiaFormatString(value));
                    // Only this type code copies LX and tjConfig, and it copies them as they are,
                    // so an empty cell gives an empty attribute rather than "0.00".
                    if (typeCode == "insurance50_19")
                    {
                        element.SetAttribute("Lx", view[i]["LX"].ToString());
                        element.SetAttribute("leixing", view[i]["tjConfig"].ToString());
                    }
                    else
                    {
                        element.SetAttribute("Lx", "0.00");
                        element.SetAttribute("leixing", "0.00");
                    }
                    element.SetAttribute("isJH", view[i]["isJH"].ToString());
                    currentLotParent.AppendChild(lotItemNode);
                }
            }
            // The Items table uses the same grouping scheme: b8m:pihaos rows open a group, and the
            // b8m:pihaoItem rows after them nest in it.
            XmlNode currentItemsParent = itemsNode;
            view = dataSet.Tables["Items"].DefaultView;
            // The project filter is applied again, this time to the Items table's shared
            // DefaultView.
            view.RowFilter = "ProjectID='" + (projectId ?? string.Empty).Replace("'", "''") + "'";
            string text;
            for (int i = 0; i < view.Count; i++)
            {
                if (view[i]["NodeType"].ToString() == "0.00")
                {
                    XmlNode pihaoGroupNode = document.CreateElement("b8m:pihaos");
                    element = (XmlElement)pihaoGroupNode;
                    text = view[i]["flag"].ToString();
                    // An empty or DBNull flag is replaced with DefaultNamespace.
                    if (string.IsNullOrEmpty(text))
                        text = DefaultNamespace;
                    element.SetAttribute("flag", text);
                    element.SetAttribute("mc", ValueOrDefault(view[i]["mc"].ToString(), DefaultNamespace));
                    value = "0.00";
                    // jg fills leixing and zb fills b1, and each falls back to "0.00" when empty.
                    if (!string.IsNullOrEmpty(view[i]["jg"].ToString()))
                        value = view[i]["jg"].ToString();
                    element.SetAttribute("leixing", value);
                    value = "0.00";
                    if (!string.IsNullOrEmpty(view[i]["zb"].ToString()))
                        value = view[i]["zb"].ToString();
                    element.SetAttribute("b1", value);
                    itemsNode.AppendChild(pihaoGroupNode);

                    currentItemsParent = pihaoGroupNode;
                }
                else
                {
                    XmlNode pihaoItemNode = document.CreateElement("b8m:pihaoItem");
                    element = (XmlElement)pihaoItemNode;
                    element.SetAttribute("flag", ValueOrDefault(view[i]["flag"].ToString(), DefaultNamespace));
                    element.SetAttribute("Pihao_Flag", ValueOrDefault(view[i]["Pihao_Flag"].ToString(), DefaultNamespace));
                    element.SetAttribute("mc", ValueOrDefault(view[i]["mc"].ToString(), DefaultNamespace));
                    text = view[i]["xh"].ToString();
                    if (string.IsNullOrEmpty(text))
                        text = DefaultNamespace;
                    element.SetAttribute("xh", text);
                    text = view[i]["unit"].ToString();
                    if (string.IsNullOrEmpty(text))
                        text = DefaultNamespace;
                    element.SetAttribute("gg", text);
                    text = view[i]["unit"].ToString();
                    if (string.IsNullOrEmpty(text))
                        text = DefaultNamespace;
                    element.SetAttribute("unit", text); //单位
                    element.SetAttribute("Ljj", ValueOrDefault(view[i]["Ljj"].ToString(), DefaultNamespace));
                    element.SetAttribute("Ly", ValueOrDefault(view[i]["Ly"].ToString(), DefaultNamespace));
                    // For this type code, columns a1 to a10 and b2 are copied with a "0.00"
                    // fallback, while the b1 attribute is read from column b.
                    if (typeCode == "insurance50_19")
                    {
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a1"].ToString()))
                            value = view[i]["a1"].ToString();
                        element.SetAttribute("a1", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a2"].ToString()))
                            value = view[i]["a2"].ToString();
                        element.SetAttribute("a2", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a3"].ToString()))
                            value = view[i]["a3"].ToString();
                        element.SetAttribute("a3", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a4"].ToString()))
                            value = view[i]["a4"].ToString();
                        element.SetAttribute("a4", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a5"].ToString()))
                            value = view[i]["a5"].ToString();
                        element.SetAttribute("a5", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a6"].ToString()))
                            value = view[i]["a6"].ToString();
                        element.SetAttribute("a6", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a7"].ToString()))
                            value = view[i]["a7"].ToString();
                        element.SetAttribute("a7", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a8"].ToString()))
                            value = view[i]["a8"].ToString();
                        element.SetAttribute("a8", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a9"].ToString()))
                            value = view[i]["a9"].ToString();
                        element.SetAttribute("a9", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["a10"].ToString()))
                            value = view[i]["a10"].ToString();
                        element.SetAttribute("a10", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["b"].ToString()))
                            value = view[i]["b"].ToString();
                        element.SetAttribute("b1", value);
                        value = "0.00";
                        if (!string.IsNullOrEmpty(view[i]["b2"].ToString()))
                            value = view[i]["b2"].ToString();
                        element.SetAttribute("b2", value);
                    }
                    else
                    {
                        // Any other type code writes a fixed "0.00" into all twelve numeric
                        // attributes, so every item carries the same attribute set.
                        element.SetAttribute("a1", "0.00");
                        element.SetAttribute("a2", "0.00");
                        element.SetAttribute("a3", "0.00");
                        element.SetAttribute("a4", "0.00");
                        element.SetAttribute("a5", "0.00");
                        element.SetAttribute("a6", "0.00");
                        element.SetAttribute("a7", "0.00");
                        element.SetAttribute("a8", "0.00");
                        element.SetAttribute("a9", "0.00");
                        element.SetAttribute("a10", "0.00");
                        element.SetAttribute("b1", "0.00");
                        element.SetAttribute("b2", "0.00");
                    }
                    // The item is attached before its nested content is added, so the helpers
                    // below write into an element that is already in the tree.
                    currentItemsParent.AppendChild(pihaoItemNode);
                    // For example, with "insurance50_19" a NodeType of "0" gets nested content and
                    // "1" does not, while "0.00" never reaches this point because it was handled
                    // as a group row. The item's Pihao_Flag and the same projectId are passed to
                    // both helpers.
                    if (typeCode == "insurance50_19" && view[i]["NodeType"].ToString() == "0")
                    {
                        AppendRowsWithChildren(view[i]["Pihao_Flag"].ToString(), pihaoItemNode, document, projectId);
                        this.AppendItemExtras(view[i]["Pihao_Flag"].ToString(), pihaoItemNode, document, projectId);
                    }
                }
            }
            // rootNode is already a child of parentNode. XmlNode.AppendChild removes a node that
            // is already in the tree before inserting it, so this call moves the root to the end
            // of parentNode's children instead of adding a copy.
            parentNode.AppendChild(rootNode);
        }

        /// <summary>
        /// Writes each LotBJ row that matches the project as a pihaobiaozhun element inside one
        /// LotBJ list under parentNode. The rows are not grouped, and the list is appended even
        /// when no row matches, which gives an empty LotBJ element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] //禁止内联方法
        private void AppendDetailRows(string pihaoFlag, XmlNode parentNode, XmlDocument document, string projectId)
        {
            XmlNode listNode = document.CreateElement("LotBJ");
            XmlNode rowNode = document.CreateElement("pihaobiaozhun");
            DataView view = dataSet.Tables["LotBJ"].DefaultView;
            // The quotes are doubled the same way as in AppendQuotationNodes, and this filter
            // replaces whatever filter the LotBJ table's shared view had.
            view.RowFilter = "ProjectID='" + (projectId ?? string.Empty).Replace("'", "''") + "'"; //按项目过滤
            for (int i = 0; i < view.Count; i++)
            {
                // Each row gets a new element, and the elements are appended in view order.
                rowNode = document.CreateElement("pihaobiaozhun");
                XmlElement element = (XmlElement)rowNode;
                element.SetAttribute("flag", ValueOrDefault(view[i]["flag"].ToString(), DefaultNamespace));
                element.SetAttribute("mc", ValueOrDefault(view[i]["mc"].ToString(), DefaultNamespace));
                string text = view[i]["Ljj"].ToString();
                if (string.IsNullOrEmpty(text))
                    text = DefaultNamespace;
                element.SetAttribute("Ljj", text);
                // leixing defaults to "0.00", while Ljj and BJFlag fall back to DefaultNamespace
                // when they are empty.
                string value = "0.00";
                if (!string.IsNullOrEmpty(view[i]["leixing"].ToString()))
                    value = view[i]["leixing"].ToString();
                element.SetAttribute("leixing", value);
                // TjConfig is copied with no fallback, so an empty or DBNull cell gives
                // TjConfig="".
                element.SetAttribute("TjConfig", view[i]["TjConfig"].ToString());
                text = view[i]["BJFlag"].ToString();
                if (string.IsNullOrEmpty(text))
                    text = DefaultNamespace;
                element.SetAttribute("BJFlag", text);
                listNode.AppendChild(rowNode);
            }
            // The list is attached only after the loop, so it is built detached and enters the
            // document in a single step.
            parentNode.AppendChild(listNode);
        }
    }
}
