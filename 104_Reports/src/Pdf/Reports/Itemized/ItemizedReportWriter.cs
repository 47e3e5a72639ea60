/*
 * Writes a PDF section listing elements read from the cached XML under a path built from
 * gc.strDwgcBH. Each top-level element becomes an item row, or a bold group row followed by item
 * rows for its children. While writing, two decimal totals are accumulated from the item rows that
 * pass a text filter. After the loop they are rounded and appended as a closing row, and the table
 * is then put into the section. AddGroupRow and AddItemRow write the same six cells in the same
 * order and differ only in the bold flag passed to SetFont.
 */
using System;
using System.Xml;
using ElvaLio;

namespace Pdf.Reports.Itemized {
    internal class ItemizedReportWriter
    {
        private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate oDocument)
        {
            oDocument.SetFont(ResourceStrings.StringDecoder.se(278570), 10f, 1);
            // Widths sum to 16, so the columns get 1/16, 5/16, 4/16 and 2/16 each for the last
            // three.
            float[] iWidth = new float[6]
            {
                1f,
                5f,
                4f,
                2f,
                2f,
                2f
            };
            iTextSharp.text.pdf.PdfPTable table = oDocument.CreatePDFTable(6, iWidth);
            // The six titles written below form the single header row and must match the six
            // columns.
            table.HeaderRows = 1;
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(278578));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(278586));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(278598));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(278610));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(278624));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(278638));
            return table;
        }

        private static void AddGroupRow(Alvorio.ZTB.Core.PDFGenerate oDocument, System.Xml.XmlElement oEleInfo, int iRowID)
        {
            string strZJ = "";
            oDocument.SetFont(ResourceStrings.StringDecoder.se(278664), 10f, 1);
            oDocument.AddToCell2(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(278672)));
            oDocument.SetFont(ResourceStrings.StringDecoder.se(278680), 10f, 1);
            // The second cell gets extra arguments (0, a fixed string, 1, 1) that the other cells
            // lack.
            oDocument.AddToCell2(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(278688)), 0, ResourceStrings.StringDecoder.se(278696), 1, 1);
            oDocument.SetFont(ResourceStrings.StringDecoder.se(278768), 10f, 1);
            oDocument.AddToCell2_Left(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(278776)), 1, 1);
            strZJ = oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(278788));
            if (strZJ != "")
            {
                // Scaled by 100, so "0.05" becomes 5 and prints as "5", not "5.0".
                strZJ = Convert.ToString(Convert.ToDouble(strZJ) * 100.0);
            }
            oDocument.AddToCell2_Right(strZJ, 1, 1);
            oDocument.AddToCell2_Right(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(278796)), 1, 1);
            oDocument.AddToCell2_Right(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(278804)), 1, 1);
        }

        /// <summary>
        /// Same cells as AddGroupRow, but with the non-bold font.
        /// </summary>
        private static void AddItemRow(Alvorio.ZTB.Core.PDFGenerate oDocument, System.Xml.XmlElement oLXHLCNodeInfo, int iRowID)
        {
            string strZJ = "";
            oDocument.SetFont(ResourceStrings.StringDecoder.se(278822), 10f);
            oDocument.AddToCell2(oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(278830)));
            oDocument.SetFont(ResourceStrings.StringDecoder.se(278838), 10f);
            oDocument.AddToCell2(oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(278846)), 0, ResourceStrings.StringDecoder.se(278854), 1, 1);
            oDocument.SetFont(ResourceStrings.StringDecoder.se(278926), 10f);
            oDocument.AddToCell2_Left(oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(278934)), 1, 1);
            strZJ = oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(278946));
            // Same rule as the group row: empty stays empty, and a number is scaled by 100.
            if (strZJ != "")
            {
                strZJ = Convert.ToString(Convert.ToDouble(strZJ) * 100.0);
            }
            oDocument.AddToCell2_Right(strZJ, 1, 1);
            oDocument.AddToCell2_Right(oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(278954)), 1, 1);
            oDocument.AddToCell2_Right(oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(278962)), 1, 1);
        }
        public static void WriteItemizedSection(Alvorio.ZTB.Core.PDFGenerate oDocument, GlobalCache gc)
        {
            System.Xml.XmlNode xmlNode = gc.ReadNode(ResourceStrings.StringDecoder.se(278980));
            // If the node read is null, the cast gives null and the later GetAttribute call
            // throws.
            System.Xml.XmlElement oNodeInfo = (System.Xml.XmlElement)xmlNode;
            int iRowID = 1;
            iTextSharp.text.Section s = oDocument.CreateSection(ResourceStrings.StringDecoder.se(279006), 1, gc.chap);
            oDocument.SetFont(ResourceStrings.StringDecoder.se(279036), 16f, 1);
            oDocument.AddInSection(oDocument.CreateParagraph(1, ResourceStrings.StringDecoder.se(279044)), s);
            oDocument.SetFont(ResourceStrings.StringDecoder.se(279074), 12f, 1);
            iTextSharp.text.Phrase phrase = oDocument.CreatePhrase(ResourceStrings.StringDecoder.se(279082));
            oDocument.SetFont(ResourceStrings.StringDecoder.se(279096), 12f);
            // The label text comes from an attribute on the parent of the node found by the path.
            // If that attribute is missing, the indexer returns null and .Value throws a
            // NullReferenceException.
            iTextSharp.text.Chunk chunk = oDocument.CreateChunk(gc.ReadNode(ResourceStrings.StringDecoder.se(279104) + gc.strDwgcBH + ResourceStrings.StringDecoder.se(279182)).ParentNode.Attributes[ResourceStrings.StringDecoder.se(279190)].Value + ResourceStrings.StringDecoder.se(279206) + gc.strDwgcMC + ResourceStrings.StringDecoder.se(279212));
            oDocument.AddInSection(oDocument.AddChunk(phrase, chunk), s);
            oDocument.SetFont(ResourceStrings.StringDecoder.se(279218), 12f, 1);
            phrase = oDocument.CreatePhrase(ResourceStrings.StringDecoder.se(279226));
            oDocument.SetFont(ResourceStrings.StringDecoder.se(279244), 12f);
            chunk = oDocument.CreateChunk(oNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(279252)));
            oDocument.AddInSection(oDocument.AddChunk(phrase, chunk), s);
            iTextSharp.text.pdf.PdfPTable table = CreateTable(oDocument);
            // xmlNode is reused. From here it holds the node whose children make up the table
            // rows.
            xmlNode = gc.ReadNode(ResourceStrings.StringDecoder.se(279264) + gc.strDwgcBH + ResourceStrings.StringDecoder.se(279342));
            // Decimal sums avoid the binary rounding a double would add across many amounts.
            decimal iHeJFJE = 0;
            decimal iHeTZJE = 0;
            foreach (System.Xml.XmlNode oNode in xmlNode.ChildNodes)
            {
                // Cast before the name check, so every child, whitespace and comments included,
                // must be an element or an InvalidCastException is thrown.
                System.Xml.XmlElement oAEleInfo = (System.Xml.XmlElement)oNode;
                if (oNode.LocalName == ResourceStrings.StringDecoder.se(279372))
                {
                    AddItemRow(oDocument, (System.Xml.XmlElement)oNode, iRowID);
                    iRowID++;

                    // Only item rows whose checked attribute does not contain the fixed substring
                    // add to the totals. Filtered rows are still written.
                    if (oAEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279390)).IndexOf(ResourceStrings.StringDecoder.se(279402)) < 0)
                    {
                        // An empty checked attribute selects a fixed fallback string. Whatever
                        // string results must parse as decimal, or Convert.ToDecimal throws.
                        iHeJFJE = iHeJFJE + (Convert.ToDecimal(oAEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279408)) == "" ? ResourceStrings.StringDecoder.se(279424) : oAEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279416))));
                        iHeTZJE = iHeTZJE + (Convert.ToDecimal(oAEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279430)) == "" ? ResourceStrings.StringDecoder.se(279466) : oAEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279448))));
                    }
                }
                else
                {
                    // Any other top-level element counts as a group. Its own values are shown but
                    // never added to the totals.
                    AddGroupRow(oDocument, (System.Xml.XmlElement)oNode, iRowID);
                    iRowID++;
                    // Only one level below a group is read. Every child is written as an item
                    // whatever its name, and grandchildren are ignored.
                    foreach (System.Xml.XmlNode osubNode in oNode.ChildNodes)
                    {
                        System.Xml.XmlElement oXEleInfo = (System.Xml.XmlElement)osubNode;
                        AddItemRow(oDocument, (System.Xml.XmlElement)osubNode, iRowID);
                        iRowID++;

                        // The same filter and fallback as for top-level items, so grouped items
                        // count toward the same two totals.
                        if (oXEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279472)).IndexOf(ResourceStrings.StringDecoder.se(279484)) < 0)
                        {
                            iHeJFJE = iHeJFJE + (Convert.ToDecimal(oXEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279490)) == "" ? ResourceStrings.StringDecoder.se(279506) : oXEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279498))));
                            iHeTZJE = iHeTZJE + (Convert.ToDecimal(oXEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279512)) == "" ? ResourceStrings.StringDecoder.se(279548) : oXEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(279530))));
                        }
                    }
                }
            }
            // The label gets 1 and 4, and two cells follow. Since 4 + 1 + 1 = 6, the row fills the
            // table width.
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(279554), 1, 4);
            // Math.Round on a decimal uses banker's rounding by default, so 2.345 becomes 2.34 and
            // 2.355 becomes 2.36.
            oDocument.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(iHeJFJE, 2).ToString()), 1, 1);
            oDocument.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(iHeTZJE, 2).ToString()), 1, 1);
            
            // Added after the total row, so the section receives the finished table.
            // NewSectionPage is called last.
            oDocument.AddInSection(table, s);
            oDocument.NewSectionPage(s);
        }
    }
}
