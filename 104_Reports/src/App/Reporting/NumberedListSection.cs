/*
 * Writes a section with a three-column table that lists items in two groups, each introduced by a
 * label row. The first group comes from one cached node: its entries are numbered by a running
 * counter, and only those whose type attribute matches one of two values get a row. The second
 * group comes from another node and takes each number from the element's own attribute. Both
 * groups allow one level of nesting, where a parent element writes its own row before its
 * children.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace App.Reporting
{
    public class NumberedListSection
    {
        /// <summary>
        /// 创建表格及表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        private static PdfPTable GetCsxmTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringResources.GetString(1366), 9f, 1);
            float[] widths = new float[] { 1f, 5f, 2f };
            PdfPTable CsxmTable = pdfGenerate.CreatePDFTable(3, widths);
            CsxmTable.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(1374));
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(3270));
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(7778));
            return CsxmTable;
        }

        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCsxm(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section chapter = pdfGenerate.CreateSection(StringResources.StringResources.GetString(2918), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringResources.GetString(1366), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringResources.GetString(2918)), chapter);
            pdfGenerate.SetFont(StringResources.StringResources.GetString(1366), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringResources.GetString(4042)), chapter);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringResources.GetString(1454) + globalCache.strDwgcMC), chapter);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringResources.GetString(4042)), chapter);
            PdfPTable CsxmTable = GetCsxmTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringResources.GetString(1366), 9f);
            // Every row is three cells (number, text and an empty third column), so the table
            // depends on cells arriving in threes.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(StringResources.StringResources.GetString(5186), 1, 1);

            pdfGenerate.AddToCell2("");
            XmlNode node = globalCache.ReadNode(StringResources.StringResources.GetString(5200));
            // One counter is shared by parent children and top-level entries, so numbering never
            // restarts. For example, a parent with two matching children followed by a matching
            // top-level entry numbers them 1, 2 and 3.
            int i = 1;
            foreach (XmlNode nodeChildren in node.ChildNodes)
            {
                // A child with this name is a parent: it gets a row with an empty number cell, and
                // then each of its own children is checked.
                if (nodeChildren.LocalName == StringResources.StringResources.GetString(5258))
                {
                    XmlElement eleWD = (XmlElement)nodeChildren;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(eleWD.GetAttribute(StringResources.StringResources.GetString(1528)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    foreach (XmlNode nodeDG in nodeChildren.ChildNodes)
                    {
                        // The children must be elements, because this cast throws
                        // InvalidCastException otherwise.
                        XmlElement eleDG = (XmlElement)nodeDG;
                        // Only the two listed type values produce a row, and each appends its own
                        // suffix to the name. Any other value writes nothing and does not use up a
                        // number.
                        if (eleDG.GetAttribute(StringResources.StringResources.GetString(1906)) == StringResources.StringResources.GetString(1964))
                        {
                            pdfGenerate.AddToCell2((i++).ToString());
                            pdfGenerate.AddToCell2_Left(eleDG.GetAttribute(StringResources.StringResources.GetString(1528)) + StringResources.StringResources.GetString(5276), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                        else if (eleDG.GetAttribute(StringResources.StringResources.GetString(1906)) == StringResources.StringResources.GetString(3622))
                        {
                            pdfGenerate.AddToCell2((i++).ToString());
                            pdfGenerate.AddToCell2_Left(eleDG.GetAttribute(StringResources.StringResources.GetString(1528)) + StringResources.StringResources.GetString(5310), 1, 1);
                            pdfGenerate.AddToCell2("");
                        }
                    }
                }
                else
                {
                    // Entries outside a parent get the same two-way type check and suffixes as the
                    // children of a parent.
                    XmlElement ele = (XmlElement)nodeChildren;
                    if (ele.GetAttribute(StringResources.StringResources.GetString(1906)) == StringResources.StringResources.GetString(1964))
                    {
                        pdfGenerate.AddToCell2((i++).ToString());
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringResources.GetString(1528)) + StringResources.StringResources.GetString(5276), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    else if (ele.GetAttribute(StringResources.StringResources.GetString(1906)) == StringResources.StringResources.GetString(3622))
                    {
                        pdfGenerate.AddToCell2((i++).ToString());
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringResources.GetString(1528)) + StringResources.StringResources.GetString(5310), 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                }
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(StringResources.StringResources.GetString(5324), 1, 1);
            pdfGenerate.AddToCell2("");
            // The second group is not filtered by type and uses the number stored in each
            // element's attribute instead of the counter.
            node = globalCache.ReadNode(StringResources.StringResources.GetString(5338));
            foreach (XmlNode nodeChildren in node.ChildNodes)
            {
                // The cast runs before the name check, so every direct child must be an element.
                XmlElement eleChildren = (XmlElement)nodeChildren;
                if (nodeChildren.LocalName == StringResources.StringResources.GetString(5396))
                {
                    pdfGenerate.AddToCell2(eleChildren.GetAttribute(StringResources.StringResources.GetString(1520)));
                    pdfGenerate.AddToCell2_Left(eleChildren.GetAttribute(StringResources.StringResources.GetString(1528)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // Each child of a parent element gets a row numbered from its own attribute,
                    // whatever its type.
                    foreach (XmlElement eleDG in nodeChildren.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(eleDG.GetAttribute(StringResources.StringResources.GetString(1520)));
                        pdfGenerate.AddToCell2_Left(eleDG.GetAttribute(StringResources.StringResources.GetString(1528)), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(eleChildren.GetAttribute(StringResources.StringResources.GetString(1520)));
                    pdfGenerate.AddToCell2_Left(eleChildren.GetAttribute(StringResources.StringResources.GetString(1528)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
            }
            // The table is added only after both groups are filled, and a new page follows it.
            pdfGenerate.AddInSection(CsxmTable, chapter);
            pdfGenerate.NewSectionPage(chapter);
        }
    }
}
