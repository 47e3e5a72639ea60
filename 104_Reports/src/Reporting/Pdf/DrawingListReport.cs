/*
 * Builds one PDF section that lists a tree of XML entries as a twelve-column table. WriteFbfx
 * creates the section under globalCache.chap and writes a title and heading lines. It then takes
 * the header row from CreateHeaderTable and walks the children of one node of
 * globalCache.doc_temp. Group elements get a row of code, name, nine blank cells and one value,
 * and WriteChildNodes repeats the same walk for their children, so rows come out depth-first with
 * each group directly above its contents. Every cell is added through pdfGenerate after a font is
 * set, and the finished table is placed into the section last.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using System.Xml;
using System.Runtime.CompilerServices;
namespace Reporting.Pdf
{
    public class DrawingListReport
    {
        /// <summary>
        /// Starts the table and writes its header row: twelve label cells for twelve column widths.
        /// The table object is returned untouched while the labels go through pdfGenerate, so the
        /// label order decides which data cell in WriteFbfx and WriteChildNodes sits under which
        /// label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            PdfPTable table = pdfGenerate.CreatePDFTable(12, new float[] {
                3F, 5F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F, 2F
             });
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // when the table breaks across pages, so the labels stay visible on long lists.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(56));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(64));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(4128));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(5736));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(5746));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(15620));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(15634));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(2104));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(2114));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(15648));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(2122));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(344));
            return table;
        }
    
        /// <summary>
        /// Writes the whole section: the heading paragraphs, then the header row, then one row per
        /// child of the selected node, recursing into groups. The table is added to the section
        /// only after all rows exist, and a new section page follows it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringLookup.GetString(15660), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.GetString(15660)), section);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(2916)), section);
            // The two heading lines join a fixed lookup prefix with globalCache.strDwgcBH and
            // globalCache.strDwgcMC, and the same lookup paragraph sits before and after them.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(14726) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(242) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(2916)), section);
            // Built before any data row, so the label row is the table's first row and is the one
            // HeaderRows repeats.
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            // SelectSingleNode returns null when nothing matches, and the ChildNodes access below
            // then throws NullReferenceException, so the document must contain this node.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringLookup.GetString(10240));
            ArrayList list = new ArrayList();
            // Each child is cast to XmlElement, so a comment or text node among the children would
            // throw InvalidCastException. GetAttribute returns an empty string for a missing
            // attribute, so absent data gives an empty cell rather than an error.
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                // A child whose element name equals this lookup string is treated as a group;
                // every other child is an item row.
                if (childNode.Name == StringResources.StringLookup.GetString(10316))
                {
                    XmlElement xmlElement = (XmlElement)childNode;
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(486)));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(494)), 1, 1);
                    // The nine empty cells fill the numeric columns, keeping the group row at
                    // exactly twelve cells (code, name, nine blanks, one value) so the next row
                    // starts in the first column.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.GetString(418)), 1, 1);
                    // Called after the group's own row is written, so the group's descendants
                    // follow directly under it.
                    WriteChildNodes(pdfGenerate, globalCache, list, childNode);
                }else
                {
                    // The item row also has twelve cells: code, combined name, one centred value
                    // and nine right-aligned values.
                    XmlElement xmlElement2 = (XmlElement)childNode;
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(486)));
                    string text = xmlElement2.GetAttribute(StringResources.StringLookup.GetString(494));
                    string attribute = xmlElement2.GetAttribute(StringResources.StringLookup.GetString(7152));
                    string attribute2 = xmlElement2.GetAttribute(StringResources.StringLookup.GetString(13776));
                    // Two optional attributes are added to the name, each with its own lookup
                    // separator and only when non-empty. For example, name "A", first extra "B"
                    // and an empty second extra give "A" + separator + "B".
                    if (attribute != "")
                    {
                        text = text + StringResources.StringLookup.GetString(16418) + attribute;
                    }
                    if (attribute2 != "")
                    {
                        text = text + StringResources.StringLookup.GetString(16442) + attribute2;
                    }
                    pdfGenerate.AddToCell2_Left(text, 1, 1);
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(394)));
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(5788)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(5798)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(5808)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(15678)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(2154)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(2164)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(15692)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(2172)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(6230)), 1, 1);
                }
            }
            // Adding the table after the loop means every row, at every nesting level, is already
            // in it when it enters the section.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Writes the rows for one group's children with the same layout as WriteFbfx and calls
        /// itself for nested groups, so nesting depth is limited only by the XML and the call
        /// stack. Rows carry no depth marker, so only the order shows the hierarchy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void WriteChildNodes(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList list, XmlNode parentNode)
        {
            foreach (XmlNode childNode in parentNode.ChildNodes)
            {
                if (childNode.Name == StringResources.StringLookup.GetString(10316))
                {
                    XmlElement xmlElement = (XmlElement)childNode;
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(486)));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(494)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.GetString(418)), 1, 1);
                    // Descends before the next sibling is read: for group G holding group H
                    // holding item I, the rows come out as G, H, I, then G's next child.
                    WriteChildNodes(pdfGenerate, globalCache, list, childNode);
                }else
                {
                    XmlElement xmlElement2 = (XmlElement)childNode;
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(486)));
                    string text = xmlElement2.GetAttribute(StringResources.StringLookup.GetString(494));
                    string attribute = xmlElement2.GetAttribute(StringResources.StringLookup.GetString(7152));
                    string attribute2 = xmlElement2.GetAttribute(StringResources.StringLookup.GetString(13776));
                    if (attribute != "")
                    {
                        text = text + StringResources.StringLookup.GetString(16418) + attribute;
                    }
                    if (attribute2 != "")
                    {
                        text = text + StringResources.StringLookup.GetString(16442) + attribute2;
                    }
                    pdfGenerate.AddToCell2_Left(text, 1, 1);
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(394)));
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(5788)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(5798)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(5808)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(15678)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(2154)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(2164)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(15692)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(2172)), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement2.GetAttribute(StringResources.StringLookup.GetString(6230)), 1, 1);
                }
            }
        }
    }
}
