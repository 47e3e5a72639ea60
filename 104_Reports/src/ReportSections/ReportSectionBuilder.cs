/*
 * Builds a report section that holds a twelve-column table filled from an XML node selected from
 * the cache, breaking the table across pages as it grows. WriteSection writes a centred heading
 * and a line made from cache.strDwgcMC and cache.strDwgcBH. It then selects a node whose path
 * embeds cache.strDwgcBH. For each child element with one particular local name, AddGroupRow
 * writes a row from that element's attributes, and AddItemRow writes a row for each child of the
 * element's first child. After each row, if obj.FitPage(intHeight) returns false, the row is
 * removed, the current table is added to the section, a new section page begins, and
 * CreateHeaderTable starts a fresh table in which the row is written again.
 */
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Alvorio.PingBiao.QingBiao;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;


namespace ReportSections
{
    class ReportSectionBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private static Table CreateHeaderTable(PDFGenerate obj)
        {
            obj.SetFont(ResourceStrings.StringLookup.GetString(284402), 10, 1);
            // There are twelve widths, one for each of the 12 columns passed to CreateTable, and
            // they add up to 30.
            float[] columnWidths = new float[] { 1.5f, 3.5f, 4f, 2f, 2f, 3f, 2f, 2f, 2f, 2f, 2f, 3f };
            Table sectionTable = obj.CreateTable(12, columnWidths);
            // Columns 0–5 and 11 pass 2,1 on row 0, while column 6 passes 1,5 and row 1 then fills
            // columns 6–10 one by one. This gives a two-row header with a group heading spanning
            // columns 6–10. AddToCell takes no table argument, so cells go into whatever table obj
            // is building, which is why the table must be created first.
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284410), 0, 0, 2, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284418), 0, 1, 2, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284426), 0, 2, 2, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284444), 0, 3, 2, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284460), 0, 4, 2, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284468), 0, 5, 2, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284494), 0, 6, 1, 5, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284526), 1, 6, 1, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284536), 1, 7, 1, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284546), 1, 8, 1, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284556), 1, 9, 1, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284566), 1, 10, 1, 1, 1);
            obj.AddToCell(ResourceStrings.StringLookup.GetString(284574), 0, 11, 2, 1, 1);
            return sectionTable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private static void AddGroupRow(PDFGenerate obj, XmlElement itemAppType, int intRow)
        {
            // Writes one group row at intRow across all 12 columns, each cell taken from a named
            // attribute and passed through FormatValue; GetAttribute returns an empty string for a
            // missing attribute. For columns 1–11, the sixth argument uses the same per-column
            // values as AddItemRow, so the two kinds of row line up.
            obj.SetFont(ResourceStrings.StringLookup.GetString(284582), 8);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284590))), intRow, 0, 1, 1, 1, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284598))), intRow, 1, 1, 1, 0, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284610))), intRow, 2, 1, 1, 0, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284618))), intRow, 3, 1, 1, 1, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284626))), intRow, 4, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284634))), intRow, 5, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284646))), intRow, 6, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284656))), intRow, 7, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284666))), intRow, 8, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284676))), intRow, 9, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284686))), intRow, 10, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemAppType.GetAttribute(ResourceStrings.StringLookup.GetString(284694))), intRow, 11, 1, 1, 2, 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private static void AddItemRow(PDFGenerate obj, XmlElement itemApp, int intRow)
        {
            // Uses the same cell layout as AddGroupRow for columns 1–11 but leaves column 0 empty,
            // so item rows sit under their group row with the first column blank.
            obj.SetFont(ResourceStrings.StringLookup.GetString(284706), 8);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284714))), intRow, 1, 1, 1, 0, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284726))), intRow, 2, 1, 1, 0, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284734))), intRow, 3, 1, 1, 1, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284742))), intRow, 4, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284750))), intRow, 5, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284758))), intRow, 6, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284768))), intRow, 7, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284778))), intRow, 8, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284788))), intRow, 9, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284798))), intRow, 10, 1, 1, 2, 1);
            obj.AddToCell(DataAccess.ReportQueries.FormatValue(itemApp.GetAttribute(ResourceStrings.StringLookup.GetString(284806))), intRow, 11, 1, 1, 2, 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        public static void WriteSection(PDFGenerate obj, ElvaLio.GlobalCache cache)
        {
            // The header occupies rows 0 and 1, so data rows start at 2, and the counter returns
            // to 2 after every page break.
            int intRow = 2;
            
            // The section is created with cache.chap as its parent, so that chapter must be in the
            // cache when this runs.
            Section secSection = obj.CreateSection(ResourceStrings.StringLookup.GetString(284814), 1, cache.chap);
            // SetFont changes obj's current font, so each call must come directly before the
            // element it styles: a bold heading, a bold phrase, then regular text for the chunk.
            obj.SetFont(ResourceStrings.StringLookup.GetString(284850), 16, 1);
            obj.AddInSection(obj.CreateParagraph(Element.ALIGN_CENTER, ResourceStrings.StringLookup.GetString(284858)), secSection);
            obj.SetFont(ResourceStrings.StringLookup.GetString(284894), 12, 1);
            Phrase phrase = obj.CreatePhrase(ResourceStrings.StringLookup.GetString(284902));
            obj.SetFont(ResourceStrings.StringLookup.GetString(284916), 12);
            // The chunk joins cache.strDwgcMC and cache.strDwgcBH with resource strings between
            // them and is appended to the bold phrase as one paragraph-level item.
            Chunk chunk = obj.CreateChunk(cache.strDwgcMC + ResourceStrings.StringLookup.GetString(284924) + cache.strDwgcBH + ResourceStrings.StringLookup.GetString(284930));
            obj.AddInSection(obj.AddChunk(phrase, chunk), secSection);

            Table sectionTable = CreateHeaderTable(obj);
            
            obj.SetFont(ResourceStrings.StringLookup.GetString(284936), 8);
            XmlNode Node = DataAccess.ReportQueries.SelectNode(cache, ResourceStrings.StringLookup.GetString(284944) + cache.strDwgcBH + ResourceStrings.StringLookup.GetString(285004));
            // intHeight is the figure passed to FitPage; it starts at 50 on the first page and
            // drops to 10 after the first break, so later pages are checked against a smaller
            // value.
            int intHeight = 50;
            string sName = "";
            sName = Node.LocalName;
            // Only children whose local name matches become groups; other children, including text
            // or comment nodes, are skipped.
            foreach (XmlNode appType in Node.ChildNodes)
            {
                if (appType.LocalName == ResourceStrings.StringLookup.GetString(285022))
                {                    
                    AddGroupRow(obj, (XmlElement)appType, intRow);
                    intRow++;
                // When the row just written does not fit, it is deleted before the table is added,
                // so it does not appear twice. The table then goes into the section, a new section
                // page starts, and a new header table is begun at row 2 with the same group row
                // written again.
                if (!obj.FitPage(intHeight))
                {
                        intHeight = 10;
                    obj.DeleteLastRow();
                    intRow = 2;
                    obj.AddInSection(sectionTable, secSection);
                    obj.NewSectionPage(secSection);
                    sectionTable = CreateHeaderTable(obj);
                    AddGroupRow(obj, (XmlElement)appType, intRow);
                    intRow++;
                    
                }
                    // Items come only from the group's first child. Each of that child's children
                    // is cast to XmlElement, and the cast throws InvalidCastException if any child
                    // is not an element.
                    XmlNode nodelist = appType.FirstChild;
                    foreach (XmlNode itemApp in nodelist.ChildNodes)
                    {
                         AddItemRow(obj, (XmlElement)itemApp, intRow);
                         intRow++;
                    // Page breaks are handled as for group rows, but only the item row is repeated
                    // on the new page, not the group row above it.
                    if (!obj.FitPage(intHeight))
                    {
                            intHeight = 10;
                        obj.DeleteLastRow();
                        intRow = 2;
                        obj.AddInSection(sectionTable, secSection);
                        obj.NewSectionPage(secSection);
                        sectionTable = CreateHeaderTable(obj);
                        AddItemRow(obj, (XmlElement)itemApp, intRow);
                        intRow++;
                    }
                    }
                }
            }
            // The last table, holding the rows since the most recent break, is added here and the
            // section is closed with a new page; without this, those rows would never reach the
            // section.
            obj.AddInSection(sectionTable, secSection);
            obj.NewSectionPage(secSection);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        public ReportSectionBuilder()
        {
        }
    }
}
