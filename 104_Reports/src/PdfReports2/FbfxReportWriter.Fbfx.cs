/*
 * Writes one PDF section holding a cost table built from the cached XML document: for each unit
 * node it adds a heading, walks the item tree and then that unit's measure trees, and adds one row
 * per leaf and a heading row per group. Leaf rows also feed static running totals, which the
 * closing summary rows add in item-plus-measure pairs and round to two places. WriteFbfx fills an
 * eight-column table; WriteFbfx_Zjht fills a seven-column one without the extendedPrice × quantity
 * figures. Counters, totals and the itemFound flag are shared static fields, so one report must
 * finish before the next starts.
 */
namespace PdfReports2
{
    public partial class FbfxReportWriter
    {
        /// <summary>
        /// Running row number for item leaves. The entry points and each unit iteration reset it to
        /// 1, and recursive WriteItems calls keep counting, so numbering runs on across nested
        /// groups within one unit.
        /// </summary>
        private static int itemIndex = 1;
        /// <summary>
        /// Running row number for measure leaves. It is reset per unit just like itemIndex, so it
        /// counts across every measure tree selected for the current unit.
        /// </summary>
        private static int measureIndex = 1;
        /// <summary>
        /// Result slot for FindItem, which only ever sets it to true. Callers clear it before each
        /// search and read it straight after, before a deeper recursion clears and reuses it.
        /// </summary>
        private static bool itemFound;
        
        /// <summary>
        /// Item-side accumulators. The amount total adds each parsed amount unrounded. Every other
        /// total adds a value already rounded to two places per row, so the printed total can
        /// differ from rounding one raw grand sum.
        /// </summary>
        private static decimal itemAmountTotal;
        private static decimal itemExtendedTotal;
        private static decimal itemFeeATotal;
        private static decimal itemDetailTotal;
        private static decimal itemFeeBTotal;
        private static decimal itemFeeCTotal;
        private static decimal itemFeeDTotal;
        private static decimal itemFeeETotal;
        
        /// <summary>
        /// SumItems adds into these two; the entry points reset them along with the other totals.
        /// </summary>
        private static decimal scanAmountTotal;
        private static decimal scanExtendedTotal;
        /// <summary>
        /// Measure-side counterparts of the item totals, filled by WriteMeasures and
        /// WriteMeasures_Zjht. Each summary row prints an item total plus its matching measure
        /// total.
        /// </summary>
        private static decimal measureAmountTotal;
        private static decimal measureExtendedTotal;
        private static decimal measureFeeATotal;
        private static decimal measureDetailTotal;
        private static decimal measureFeeBTotal;
        private static decimal measureFeeCTotal;
        private static decimal measureFeeDTotal;
        private static decimal measureFeeETotal;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateTableHeader(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Header cells use the three-argument SetFont with 1, the same call made before unit
            // and group heading rows; leaf rows use the two-argument form.
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
            // Relative widths for the eight columns; only their ratios matter, so the third column
            // is five times as wide as the first.
            float[] widths = new float[] { 1, 3, 5, 1, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            // HeaderRows = 1 marks the first row as the table header, which iTextSharp repeats at
            // the top of each page the table runs onto. This is why the header cells must be added
            // before any data row.
            table.HeaderRows = 1;
            
            // AddToCell2 names no table, and the layout relies on cells filling columns in call
            // order. The five single cells here plus the nested header cell below must make
            // exactly eight columns.
            iTextSharp.text.pdf.PdfPCell firstCell = pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1722));
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1930));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(95408));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1942));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(95434));
            
            // The last three columns share one nested header: a caption row as wide as all three,
            // over three labelled cells.
            widths = new float[] { 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
            // With 1, 3 this caption takes the full width of the three-column subtable, so the
            // next three cells form its second row.
            subTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98456), 1, 3));
            subTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.h7PEFl2pO6(95766)));
            subTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.h7PEFl2pO6(94938)));
            subTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98474)));
            // Added with 1, 3 so the nested header covers columns six to eight. The five earlier
            // cells plus these three complete the eight-cell header row.
            pdfGenerate.AddToCell2(subTable, 1, 3);
            return table;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Reset here as well as per unit, so the numbers never carry over from an earlier
            // report, even when the unit list is empty.
            itemIndex = 1;
            measureIndex = 1;
            
            // The section hangs under globalCache.chap at level 1. Everything below is added to
            // it, and the table joins it only after every row is built.
            iTextSharp.text.Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.h7PEFl2pO6(99964), 1, globalCache.chap);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 18F, 1);
            // The 18-point title paragraph uses the same looked-up text as the section title.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.h7PEFl2pO6(99964)), section);
            
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
            // A label phrase followed by a chunk carrying globalCache.strDwgcMC forms one line
            // under the title.
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.h7PEFl2pO6(1786));
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            
            // Must run before any data cells, because the header has to be the table's first row.
            iTextSharp.text.pdf.PdfPTable table = CreateTableHeader(pdfGenerate, globalCache);
            // itemRoot is the top of the item tree, which WriteItems rescans once per unit.
            // unitNodes drives the outer loop; if it is empty, only the header and summary rows
            // are written.
            System.Xml.XmlNode itemRoot = globalCache.ReadNode_Temp(ResourceStrings.StringLookup.h7PEFl2pO6(98534));
            System.Xml.XmlNodeList unitNodes = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(95586));
            
            // All totals are zeroed before the unit loop because the write methods only add to
            // them. Without this, a previous report's sums would be folded into this one.
            itemAmountTotal = 0;
            itemExtendedTotal = 0;
            itemFeeATotal = 0;
            itemDetailTotal = 0;
            itemFeeBTotal = 0;
            itemFeeCTotal = 0;
            itemFeeDTotal = 0;
            itemFeeETotal = 0;
            scanAmountTotal = 0;
            scanExtendedTotal = 0;
            measureAmountTotal = 0;
            measureExtendedTotal = 0;
            measureFeeATotal = 0;
            measureDetailTotal = 0;
            measureFeeBTotal = 0;
            measureFeeCTotal = 0;
            measureFeeDTotal = 0;
            measureFeeETotal = 0;
            
            foreach (System.Xml.XmlNode unitNode in unitNodes)
            {
                // Numbering restarts at 1 for each unit, so row numbers are unique only within a
                // unit.
                itemIndex = 1;
                measureIndex = 1;
                
                System.Xml.XmlElement unitElement = (System.Xml.XmlElement)unitNode;
                // unitCode is the filter used by the item walk, by FindItem and by the measure
                // XPath. Items whose matching attribute differs from it are left out of this
                // unit's rows.
                string unitCode = unitElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95640));
                
                // The next sixteen cells make two full eight-cell rows. The first shows an
                // attribute of the unit element in column three. The second shows a fixed
                // left-aligned label in column three and a fixed text in column four.
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(unitElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95656)), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(100000), 1, 1);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98592));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                
                // Writes this unit's item rows under its heading. It walks the whole item tree
                // from itemRoot and keeps only item elements whose unit attribute equals unitCode.
                WriteItems(pdfGenerate, globalCache, itemRoot, unitCode);
                
                // An eight-cell heading row that separates this unit's item rows from its measure
                // rows.
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(98576), 1, 1);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98592));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                
                // The XPath is built by placing unitCode between two fixed fragments, so the code
                // text becomes part of the expression. Each selected node is the root of a measure
                // tree, written in document order.
                foreach (System.Xml.XmlNode measureNode in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(95672) + unitCode + ResourceStrings.StringLookup.h7PEFl2pO6(95728)))
                {
                    WriteMeasures(pdfGenerate, globalCache, measureNode);
                }
            }
            
            // Summary block of 56 cells in seven rows of eight. The first row takes ten calls and
            // overruns by two, so each later label lands in column three and its value in column
            // seven, with column eight left blank.
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(3640));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Item and measure amounts are added first and rounded once. For example, 12.345
            // becomes 12.35 under AwayFromZero, where the default banker's rounding would give
            // 12.34.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemAmountTotal + measureAmountTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Both extended totals are already sums of values rounded to two places, so this outer
            // Round leaves the value unchanged.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemExtendedTotal + measureExtendedTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            // Each fee row follows one pattern: a looked-up label, three blanks, the
            // item-plus-measure total right-aligned in column seven, and an empty right-aligned
            // cell in column eight.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98598));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeATotal + measureFeeATotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98610));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The detail figure combines the two detail totals, each of which was built from
            // ratio-weighted detail records scaled back by quantity.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemDetailTotal + measureDetailTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98622));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeBTotal + measureFeeBTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98634));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeCTotal + measureFeeCTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98646));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeDTotal + measureFeeDTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            // The last row needs only six calls, because its first two cells came from the
            // previous row's trailing blanks. In all, 56 cells close the seventh row exactly.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(100016));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeETotal + measureFeeETotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            
            // The filled table joins the section only now, after all rows exist; the section is
            // then passed to NewSectionPage.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        
        /// <summary>
        /// Depth-first walk of the item tree for one unit. Elements with the item name become
        /// numbered eight-cell rows when their unit attribute matches. Any other element is treated
        /// as a group: it gets a heading row and is descended into only when FindItem finds a
        /// matching item below it, so groups holding none of this unit's items leave no row at all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteItems(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Xml.XmlNode parentNode, string unitCode)
        {
            // Each child is cast directly to XmlElement, so only elements may appear here; a text
            // or comment node would throw InvalidCastException.
            foreach (System.Xml.XmlNode childNode in parentNode.ChildNodes)
            {
                System.Xml.XmlElement element = (System.Xml.XmlElement)childNode;
                if (childNode.LocalName == ResourceStrings.StringLookup.h7PEFl2pO6(95858))
                {
                    // Items of other units are passed over. The continue below skips them either
                    // way, and an item's own children are never walked as groups.
                    if (element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95640)) == unitCode)
                    {
                        decimal quantity = default(decimal);
                        decimal extendedPrice = default(decimal);
                        decimal feeA = default(decimal);
                        decimal detailSum = default(decimal);
                        decimal feeB = default(decimal);
                        decimal feeC = default(decimal);
                        decimal feeD = default(decimal);
                        decimal feeE = default(decimal);
                        
                        pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
                        // Post-increment prints the current number and then advances it, so the
                        // first item of a unit shows 1.
                        pdfGenerate.AddToCell2(itemIndex++.ToString());
                        pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95830)));
                        // Two attributes joined by a fixed looked-up separator fill the wide third
                        // column.
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)) + ResourceStrings.StringLookup.h7PEFl2pO6(2302) + element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98564)), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2498)));
                        
                        pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
                        // GetAttribute returns an empty string for a missing attribute, so a fixed
                        // default string is substituted before ToDecimal. The quantity cell below
                        // still shows the raw attribute text, empty or not.
                        quantity = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434))), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95766))), 1, 1);
                        // The amount is added to its total unrounded and shown as its raw text; no
                        // product with quantity is taken.
                        itemAmountTotal = itemAmountTotal + PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)));
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796))), 1, 1);
                        extendedPrice = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95814)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95814)));
                        // The figure shown is extendedPrice × quantity rounded to two places, away
                        // from zero. For example, 1.255 × 3 = 3.765 is shown as 3.77.
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(extendedPrice * quantity, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        // The same rounded product is added, so the total equals the sum of the
                        // figures shown in this column.
                        itemExtendedTotal = itemExtendedTotal + System.Math.Round(extendedPrice * quantity, 2, System.MidpointRounding.AwayFromZero);
                        // The five fee values have no cell of their own. Each is multiplied by
                        // quantity, rounded to two places and added to its total; for example,
                        // 0.125 × 3 = 0.375 adds 0.38.
                        feeA = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95778)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95778)));
                        itemFeeATotal = itemFeeATotal + System.Math.Round(feeA * quantity, 2, System.MidpointRounding.AwayFromZero);
                        feeB = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95802)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95802)));
                        itemFeeBTotal = itemFeeBTotal + System.Math.Round(feeB * quantity, 2, System.MidpointRounding.AwayFromZero);
                        feeC = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)));
                        itemFeeCTotal = itemFeeCTotal + System.Math.Round(feeC * quantity, 2, System.MidpointRounding.AwayFromZero);
                        feeD = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)));
                        itemFeeDTotal = itemFeeDTotal + System.Math.Round(feeD * quantity, 2, System.MidpointRounding.AwayFromZero);
                        feeE = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)));
                        itemFeeETotal = itemFeeETotal + System.Math.Round(feeE * quantity, 2, System.MidpointRounding.AwayFromZero);
                        
                        // detailSum starts from zero for each item and collects the detail records
                        // selected relative to this item node.
                        detailSum = 0;
                        foreach (System.Xml.XmlNode detailNode in childNode.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(302070)))
                        {
                            System.Xml.XmlElement detailElement = (System.Xml.XmlElement)detailNode;
                            decimal detailQuantity = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                            decimal ratio = 0;
                            // Decimal division by zero throws DivideByZeroException. With a zero
                            // quantity, ratio stays 0 and every detail adds nothing.
                            if (quantity != 0)
                            {
                                // The ratio is kept to six places: a detail quantity of 1 against
                                // an item quantity of 3 gives 0.333333.
                                ratio = System.Math.Round(detailQuantity / quantity, 6, System.MidpointRounding.AwayFromZero);
                            }

                            decimal partA = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)));
                            decimal partB = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)));
                            decimal partC = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)));
                            // Each detail adds its three parts times ratio, rounded to two places.
                            // Parts summing to 10 with ratio 0.333333 add 3.33.
                            detailSum = detailSum + System.Math.Round((partA + partB + partC) * ratio, 2, System.MidpointRounding.AwayFromZero);
                        }
                        // detailSum is multiplied back by quantity and rounded. Continuing the
                        // example, 3.33 × 3 gives 9.99 rather than 10 because of the two earlier
                        // roundings.
                        itemDetailTotal = itemDetailTotal + System.Math.Round(detailSum * quantity, 2, System.MidpointRounding.AwayFromZero);
                    }
                    continue;
                }

                // Cleared first, because FindItem only ever sets the flag.
                itemFound = false;
                // FindItem scans the group's whole subtree, and the recursive call below scans
                // parts of it again, so deep trees are read several times per unit.
                FindItem(childNode, unitCode);
                // Read before the recursive call, which clears and reuses the same static flag for
                // deeper groups.
                if (itemFound)
                {
                    pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
                    // Group heading row of eight cells, with one attribute in column two and
                    // another left-aligned in column three.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(7222)));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    
                    // The recursion keeps itemIndex running, so items in nested groups continue
                    // the unit's numbering.
                    WriteItems(pdfGenerate, globalCache, childNode, unitCode);
                }
            }
        }
        
        
        /// <summary>
        /// Depth-first walk of one measure tree. Children with the group name get a heading row and
        /// are descended into without any check, unlike item groups, which need FindItem. Every
        /// other child is a leaf written as a numbered eight-cell row. No unit test is made here;
        /// the caller's XPath, built from unitCode, picks the trees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteMeasures(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Xml.XmlNode parentNode)
        {
            foreach (System.Xml.XmlNode childNode in parentNode.ChildNodes)
            {
                // Same direct cast as in WriteItems, so every child visited must be an element.
                System.Xml.XmlElement element = (System.Xml.XmlElement)childNode;
                if (childNode.LocalName == ResourceStrings.StringLookup.h7PEFl2pO6(95750))
                {
                    pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    
                    // continue keeps the group element itself from also being written as a leaf
                    // row.
                    WriteMeasures(pdfGenerate, globalCache, childNode);
                    continue;
                }

                decimal quantity = default(decimal);
                decimal extendedPrice = default(decimal);
                decimal feeA = default(decimal);
                decimal detailSum = default(decimal);
                decimal feeB = default(decimal);
                decimal feeC = default(decimal);
                decimal feeD = default(decimal);
                decimal feeE = default(decimal);
                
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
                // measureIndex counts leaves across all measure trees of the current unit, since
                // the caller resets it only per unit.
                pdfGenerate.AddToCell2(measureIndex++.ToString());
                pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95830)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)) + ResourceStrings.StringLookup.h7PEFl2pO6(2302) + element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98564)), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2498)));
                
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
                // Leaf values are parsed, shown and totalled exactly as for items, but into the
                // measure totals, so each summary row can add the two sides.
                quantity = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95766))), 1, 1);
                measureAmountTotal = measureAmountTotal + PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796))), 1, 1);
                extendedPrice = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95814)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95814)));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(extendedPrice * quantity, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                measureExtendedTotal = measureExtendedTotal + System.Math.Round(extendedPrice * quantity, 2, System.MidpointRounding.AwayFromZero);
                feeA = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95778)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95778)));
                measureFeeATotal = measureFeeATotal + System.Math.Round(feeA * quantity, 2, System.MidpointRounding.AwayFromZero);
                feeB = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95802)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95802)));
                measureFeeBTotal = measureFeeBTotal + System.Math.Round(feeB * quantity, 2, System.MidpointRounding.AwayFromZero);
                feeC = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)));
                measureFeeCTotal = measureFeeCTotal + System.Math.Round(feeC * quantity, 2, System.MidpointRounding.AwayFromZero);
                feeD = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)));
                measureFeeDTotal = measureFeeDTotal + System.Math.Round(feeD * quantity, 2, System.MidpointRounding.AwayFromZero);
                feeE = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)));
                measureFeeETotal = measureFeeETotal + System.Math.Round(feeE * quantity, 2, System.MidpointRounding.AwayFromZero);
                
                // Detail records are weighted by the same six-place ratio as items, and a zero
                // quantity makes every detail add nothing.
                detailSum = 0;
                foreach (System.Xml.XmlNode detailNode in childNode.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(302070)))
                {
                    System.Xml.XmlElement detailElement = (System.Xml.XmlElement)detailNode;
                    decimal detailQuantity = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                    decimal ratio = 0;
                    if (quantity != 0)
                    {
                        ratio = System.Math.Round(detailQuantity / quantity, 6, System.MidpointRounding.AwayFromZero);
                    }

                    decimal partA = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)));
                    decimal partB = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)));
                    decimal partC = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)));
                    detailSum = detailSum + System.Math.Round((partA + partB + partC) * ratio, 2, System.MidpointRounding.AwayFromZero);
                }
                // Scaled back by quantity after the per-detail rounding, as for items, so the same
                // small rounding drift can appear.
                measureDetailTotal = measureDetailTotal + System.Math.Round(detailSum * quantity, 2, System.MidpointRounding.AwayFromZero);
            }
        }
        
        /// <summary>
        /// Searches depth-first for an item element of the given unit anywhere below parentNode and
        /// records a hit in itemFound. break ends only the loop at the current depth, so outer
        /// levels keep iterating and recursing. Because nothing inside clears the flag, one hit is
        /// enough to leave it true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void FindItem(System.Xml.XmlNode parentNode, string unitCode)
        {
            foreach (System.Xml.XmlNode childNode in parentNode.ChildNodes)
            {
                // Same direct cast: every descendant visited must be an element.
                System.Xml.XmlElement element = (System.Xml.XmlElement)childNode;
                if (childNode.LocalName == ResourceStrings.StringLookup.h7PEFl2pO6(95858) && element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95640)) == unitCode)
                {
                    itemFound = true;
                    break;
                }

                // Item elements of another unit are searched too, so a matching item nested
                // beneath a non-matching one still sets the flag.
                FindItem(childNode, unitCode);
            }
        }
        
        /// <summary>
        /// Builds the header for the seven-column layout: the same five leading cells, then a
        /// two-column nested header instead of three, so five plus two fills the row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateTableHeader_Zjht(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
            // The same widths as the eight-column header, minus one trailing column.
            float[] widths = new float[] { 1, 3, 5, 1, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            table.HeaderRows = 1;
            
            iTextSharp.text.pdf.PdfPCell firstCell = pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1722));
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1930));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(95408));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1942));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(95434));
            
            // This nested header has one caption column fewer than the eight-column version.
            widths = new float[] { 2, 2 };
            iTextSharp.text.pdf.PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
            subTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98456), 1, 2));
            subTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.h7PEFl2pO6(95766)));
            subTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.h7PEFl2pO6(94938)));
            // With 1, 2 the nested header covers columns six and seven.
            pdfGenerate.AddToCell2(subTable, 1, 2);
            return table;
        }
        
        /// <summary>
        /// Seven-column counterpart of WriteFbfx, with the same section, title line, resets and
        /// unit loop. It calls the _Zjht helpers, which never add to the extended totals, and its
        /// summary shows only the amount and fee totals.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx_Zjht(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // As in WriteFbfx, the counters and totals are reset here because the helpers only add
            // to them.
            itemIndex = 1;
            measureIndex = 1;
            
            iTextSharp.text.Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.h7PEFl2pO6(99964), 1, globalCache.chap);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 18F, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.h7PEFl2pO6(99964)), section);
            
            
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.h7PEFl2pO6(1786));
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            
            iTextSharp.text.pdf.PdfPTable table = CreateTableHeader_Zjht(pdfGenerate, globalCache);
            System.Xml.XmlNode itemRoot = globalCache.ReadNode_Temp(ResourceStrings.StringLookup.h7PEFl2pO6(98534));
            System.Xml.XmlNodeList unitNodes = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(95586));
            
            itemAmountTotal = 0;
            itemExtendedTotal = 0;
            itemFeeATotal = 0;
            itemDetailTotal = 0;
            itemFeeBTotal = 0;
            itemFeeCTotal = 0;
            itemFeeDTotal = 0;
            itemFeeETotal = 0;
            scanAmountTotal = 0;
            scanExtendedTotal = 0;
            measureAmountTotal = 0;
            measureExtendedTotal = 0;
            measureFeeATotal = 0;
            measureDetailTotal = 0;
            measureFeeBTotal = 0;
            measureFeeCTotal = 0;
            measureFeeDTotal = 0;
            measureFeeETotal = 0;
            
            foreach (System.Xml.XmlNode unitNode in unitNodes)
            {
                // Numbering restarts for each unit, as in WriteFbfx.
                itemIndex = 1;
                measureIndex = 1;
                
                System.Xml.XmlElement unitElement = (System.Xml.XmlElement)unitNode;
                string unitCode = unitElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95640));
                
                // Fourteen cells make two seven-cell rows. The first has a unit attribute in
                // column three; the second has a fixed label and a fixed text in columns three and
                // four.
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(unitElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95656)), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(100000), 1, 1);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98592));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                
                WriteItems_Zjht(pdfGenerate, globalCache, itemRoot, unitCode);
                
                // Seven-cell heading row placed before this unit's measure rows.
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(98576), 1, 1);
                pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98592));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                
                // The same unit-filtered XPath as in WriteFbfx, with unitCode placed between the
                // two fixed fragments.
                foreach (System.Xml.XmlNode measureNode in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(95672) + unitCode + ResourceStrings.StringLookup.h7PEFl2pO6(95728)))
                {
                    WriteMeasures_Zjht(pdfGenerate, globalCache, measureNode);
                }
            }
            
            // Summary block of 49 cells in seven rows of seven. The first row takes nine calls, so
            // each later label falls in column three and its total in column seven, the last
            // column.
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(3640));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Only the amount total appears in this row's last column; this layout has no column
            // for extended totals.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemAmountTotal + measureAmountTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98598));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeATotal + measureFeeATotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98610));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemDetailTotal + measureDetailTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98622));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeBTotal + measureFeeBTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98634));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeCTotal + measureFeeCTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(98646));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeDTotal + measureFeeDTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(100016));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The closing row needs only five calls, because its first two cells came from the
            // previous row's trailing blanks.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemFeeETotal + measureFeeETotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            
            // As in WriteFbfx, the table joins the section only after every row has been added.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        
        /// <summary>
        /// Same walk, unit filter and group handling as WriteItems, but each leaf row has seven
        /// cells. The extendedPrice product is neither shown nor added to itemExtendedTotal, while
        /// the amount, fee and detail totals are built as before.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteItems_Zjht(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Xml.XmlNode parentNode, string unitCode)
        {
            foreach (System.Xml.XmlNode childNode in parentNode.ChildNodes)
            {
                System.Xml.XmlElement element = (System.Xml.XmlElement)childNode;
                if (childNode.LocalName == ResourceStrings.StringLookup.h7PEFl2pO6(95858))
                {
                    if (element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95640)) == unitCode)
                    {
                        decimal quantity = default(decimal);
                        decimal feeA = default(decimal);
                        decimal detailSum = default(decimal);
                        decimal feeB = default(decimal);
                        decimal feeC = default(decimal);
                        decimal feeD = default(decimal);
                        decimal feeE = default(decimal);
                        
                        pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
                        // Numbering continues across recursive calls, as in WriteItems.
                        pdfGenerate.AddToCell2(itemIndex++.ToString());
                        pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95830)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)) + ResourceStrings.StringLookup.h7PEFl2pO6(2302) + element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98564)), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2498)));
                        
                        pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
                        quantity = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                        // Three right-aligned cells finish the seven-cell row: the quantity text,
                        // one more attribute, and then the amount text.
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434))), 1, 1);
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95766))), 1, 1);
                        itemAmountTotal = itemAmountTotal + PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)));
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796))), 1, 1);
                        // Fee totals use per-row rounding of fee × quantity to two places, as in
                        // WriteItems.
                        feeA = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95778)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95778)));
                        itemFeeATotal = itemFeeATotal + System.Math.Round(feeA * quantity, 2, System.MidpointRounding.AwayFromZero);
                        feeB = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95802)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95802)));
                        itemFeeBTotal = itemFeeBTotal + System.Math.Round(feeB * quantity, 2, System.MidpointRounding.AwayFromZero);
                        feeC = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)));
                        itemFeeCTotal = itemFeeCTotal + System.Math.Round(feeC * quantity, 2, System.MidpointRounding.AwayFromZero);
                        feeD = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)));
                        itemFeeDTotal = itemFeeDTotal + System.Math.Round(feeD * quantity, 2, System.MidpointRounding.AwayFromZero);
                        feeE = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)));
                        itemFeeETotal = itemFeeETotal + System.Math.Round(feeE * quantity, 2, System.MidpointRounding.AwayFromZero);
                        
                        detailSum = 0;
                        foreach (System.Xml.XmlNode detailNode in childNode.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(302070)))
                        {
                            System.Xml.XmlElement detailElement = (System.Xml.XmlElement)detailNode;
                            decimal detailQuantity = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                            decimal ratio = 0;
                            // A zero quantity leaves ratio at 0, which avoids a decimal division
                            // by zero.
                            if (quantity != 0)
                            {
                                ratio = System.Math.Round(detailQuantity / quantity, 6, System.MidpointRounding.AwayFromZero);
                            }

                            decimal partA = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)));
                            decimal partB = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)));
                            decimal partC = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)));
                            detailSum = detailSum + System.Math.Round((partA + partB + partC) * ratio, 2, System.MidpointRounding.AwayFromZero);
                        }
                        // The detail total is scaled back by quantity after two roundings, as in
                        // WriteItems.
                        itemDetailTotal = itemDetailTotal + System.Math.Round(detailSum * quantity, 2, System.MidpointRounding.AwayFromZero);
                    }
                    continue;
                }

                // Cleared before FindItem, which only ever sets the flag.
                itemFound = false;
                FindItem(childNode, unitCode);
                if (itemFound)
                {
                    pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
                    // Group heading row of seven cells, written only when FindItem found a
                    // matching item below this group.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(7222)));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    
                    WriteItems_Zjht(pdfGenerate, globalCache, childNode, unitCode);
                }
            }
        }
        
        /// <summary>
        /// Seven-column counterpart of WriteMeasures. Group children get a heading row and are
        /// recursed into without a unit check. Leaves become seven-cell rows that feed the measure
        /// amount, fee and detail totals, but not measureExtendedTotal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteMeasures_Zjht(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Xml.XmlNode parentNode)
        {
            foreach (System.Xml.XmlNode childNode in parentNode.ChildNodes)
            {
                System.Xml.XmlElement element = (System.Xml.XmlElement)childNode;
                if (childNode.LocalName == ResourceStrings.StringLookup.h7PEFl2pO6(95750))
                {
                    pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Recurse, then continue, so the group element is not also written as a leaf
                    // row.
                    WriteMeasures_Zjht(pdfGenerate, globalCache, childNode);
                    continue;
                }

                decimal quantity = default(decimal);
                decimal feeA = default(decimal);
                decimal detailSum = default(decimal);
                decimal feeB = default(decimal);
                decimal feeC = default(decimal);
                decimal feeD = default(decimal);
                decimal partB = default(decimal);
                decimal feeE, partC = default(decimal);
                
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
                // Leaf numbering shares measureIndex across all trees of the current unit.
                pdfGenerate.AddToCell2(measureIndex++.ToString());
                pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95830)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)) + ResourceStrings.StringLookup.h7PEFl2pO6(2302) + element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98564)), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2498)));
                
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9F);
                // A missing attribute falls back to the fixed default string before ToDecimal, as
                // in the other walks.
                quantity = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95766))), 1, 1);
                measureAmountTotal = measureAmountTotal + PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796))), 1, 1);
                feeA = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95778)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95778)));
                measureFeeATotal = measureFeeATotal + System.Math.Round(feeA * quantity, 2, System.MidpointRounding.AwayFromZero);
                detailSum = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)));
                partB = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)));
                partC = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)));
                feeB = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95802)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95802)));
                measureFeeBTotal = measureFeeBTotal + System.Math.Round(feeB * quantity, 2, System.MidpointRounding.AwayFromZero);
                feeC = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)));
                measureFeeCTotal = measureFeeCTotal + System.Math.Round(feeC * quantity, 2, System.MidpointRounding.AwayFromZero);
                feeD = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)));
                measureFeeDTotal = measureFeeDTotal + System.Math.Round(feeD * quantity, 2, System.MidpointRounding.AwayFromZero);
                feeE = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)));
                measureFeeETotal = measureFeeETotal + System.Math.Round(feeE * quantity, 2, System.MidpointRounding.AwayFromZero);
                
                // detailSum is zeroed here, so the detail total depends only on the child detail
                // records selected below.
                detailSum = 0;
                foreach (System.Xml.XmlNode detailNode in childNode.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(302070)))
                {
                    System.Xml.XmlElement detailElement = (System.Xml.XmlElement)detailNode;
                    decimal detailQuantity = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                    decimal ratio = 0;
                    // Zero-quantity guard, as in the other walks.
                    if (quantity != 0)
                    {
                        ratio = System.Math.Round(detailQuantity / quantity, 6, System.MidpointRounding.AwayFromZero);
                    }

                    decimal detailPartA = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95790)));
                    decimal detailPartB = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95838)));
                    decimal detailPartC = PdfWriterDialog.GlobalCache.ToDecimal(detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : detailElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110784)));
                    detailSum = detailSum + System.Math.Round((detailPartA + detailPartB + detailPartC) * ratio, 2, System.MidpointRounding.AwayFromZero);
                }
                // Added after scaling by quantity, matching the item-side calculation.
                measureDetailTotal = measureDetailTotal + System.Math.Round(detailSum * quantity, 2, System.MidpointRounding.AwayFromZero);
            }
        }
        
        /// <summary>
        /// Recursively adds, for every item element under parentNode, its amount and its rounded
        /// extendedPrice × quantity into the scan totals, with no unit filter. It descends only
        /// into children whose name matches one of two fixed names, so other elements and the
        /// children of item elements are not searched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SumItems(System.Xml.XmlNode parentNode)
        {
            foreach (System.Xml.XmlNode childNode in parentNode.ChildNodes)
            {
                // Direct cast, as in the other walks.
                System.Xml.XmlElement element = (System.Xml.XmlElement)childNode;
                if (childNode.LocalName == ResourceStrings.StringLookup.h7PEFl2pO6(95858))
                {
                    // The amount is added unrounded, with a missing attribute replaced by the
                    // fixed default string.
                    scanAmountTotal = scanAmountTotal + PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110796)));
                    decimal extendedPrice = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95814)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95814)));
                    decimal quantity = PdfWriterDialog.GlobalCache.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : element.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                    // The product is rounded to two places per item before adding; for example,
                    // 0.335 × 3 = 1.005 adds 1.01.
                    scanExtendedTotal = scanExtendedTotal + System.Math.Round(extendedPrice * quantity, 2, System.MidpointRounding.AwayFromZero);
                }
                else if (childNode.LocalName == ResourceStrings.StringLookup.h7PEFl2pO6(98556) || childNode.LocalName == ResourceStrings.StringLookup.h7PEFl2pO6(95750))
                {
                    SumItems(childNode);
                }
            }
        }
    }
}
