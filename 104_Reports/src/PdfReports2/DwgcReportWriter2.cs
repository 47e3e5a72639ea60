/*
 * Builds one of two PDF bill-of-quantities sections from the XML in globalCache.doc_temp: a
 * four-column table (WriteDWGC) or a five-column table that closes each group with extra rows
 * (WriteDWGC_Zjht). Each public method adds a title and a project-name line to a new section and
 * creates the table with its header row. It then writes a bold heading row for each /Content/Unit
 * and for each selected Itemsub group, and hands every item to a recursive row writer that filters
 * on ISBASICITEM. Cells are added through PDFGenerate calls, not through the returned table, so
 * each group's cells must fill whole rows and keep this order before the table is placed in the
 * section.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
    public class DwgcReportWriter2
    {
        /// <summary>
        /// Set by WriteItems to the ZHDJ of the latest item whose ISBASICITEM is "8", and reset to
        /// 0 only at the start of each Itemsub group in WriteDWGC_Zjht; being static, the value
        /// carries over between calls and between both report variants.
        /// </summary>
        private static decimal basicItemPrice;

        /// <summary>
        /// 创建表头
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDwgcTable(PDFGenerate pdfGenerate)
        {
            // Widths are relative weights: 1,5,2,2 sum to 10, so the name column gets half the
            // table width and the code column a tenth.
            float[] columnWidths = new float[] { 1, 5, 2, 2 };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(4, columnWidths);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table runs
            // onto, so the four cells added next must form exactly that first row.
            pdfTable.HeaderRows = 1;
            pdfGenerate.SetFont(Global_Base.FONT_Default, 9, 1);
            pdfGenerate.AddToCell2("Item_Code");
            pdfGenerate.AddToCell2("节");
            pdfGenerate.AddToCell2("目");
            pdfGenerate.AddToCell2("Unit");
            return pdfTable;
        }

        /// <summary>
        /// Renders the four-column variant: title, project name, one heading row per unit followed
        /// by that unit's items, then the Itemsub groups, and only then places the finished table
        /// in the section.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section themeSection = pdfGenerate.CreateSection("分部分项工程量清单与计价表", 1, globalCache.chap);
            pdfGenerate.SetFont(Global_Base.FONT_Default, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单与计价表"), themeSection);
            pdfGenerate.SetFont(Global_Base.FONT_Default, 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), themeSection);
            PdfPTable dwgcTable = CreateDwgcTable(pdfGenerate);

            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("/Content/Unit");
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                XmlElement standardElement = (XmlElement)node;
                // The font goes back to bold for each heading because WriteItemsEx switches it to
                // regular size 9; the four cells, with only the second holding the unit name, fill
                // exactly one row.
                pdfGenerate.SetFont(Global_Base.FONT_Default, 9, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(standardElement.GetAttribute("UnitName"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Items are matched to this unit by comparing their Unit_Id with the unit's
                // ID_Guid; only these top-level items start the recursion, and their nested Item
                // children are reached inside WriteItemsEx.
                XmlNodeList items = globalCache.doc_temp.SelectNodes("Content/Item[@Unit_Id='" + standardElement.GetAttribute("ID_Guid") + "']");
                foreach (XmlElement item in items)
                {
                    WriteItemsEx(pdfGenerate, item);
                }
            }

            //空单位下的分项工程量清单
            nodeList = globalCache.doc_temp.SelectNodes("/Content/Itemsub[@Unit_Id='00000000-0000-0000-0000-000000000000']");
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                XmlElement standardElement = (XmlElement)node;
                // Only an Itemsub whose ID_Guid is exactly "0" gets a heading row and has its
                // children written; any other matched Itemsub is skipped.
                if (standardElement.GetAttribute("ID_Guid") == "0")
                {
                    pdfGenerate.SetFont(Global_Base.FONT_Default, 9, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("分部分项工程量清单", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Direct children are written in document order, each with its own subtree
                    // through WriteItemsEx.
                    foreach (XmlNode childItem in node.ChildNodes)
                    {
                        XmlElement item = (XmlElement)childItem;
                        WriteItemsEx(pdfGenerate, item);
                    }
                }
            }

            // All rows are in place before the table is added to the section, and NewSectionPage
            // is called last.
            pdfGenerate.AddInSection(dwgcTable, themeSection);
            pdfGenerate.NewSectionPage(themeSection);
        }

        /// <summary>
        /// Writes one four-cell row when the item's ISBASICITEM is in priceList, then recurses into
        /// its Item children whether or not a row was written. Example: an item with ISBASICITEM
        /// "1", or with no such attribute (GetAttribute returns ""), prints nothing, but its child
        /// with "2" still prints. An "8" item prints code, price and unit beside a blank name cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteItemsEx(PDFGenerate pdfGenerate, XmlElement item)
        {
            string[] priceList = new string[] { "2", "3", "4", "6", "7", "8" };
            string jslx = "";
            if (Array.IndexOf(priceList, item.GetAttribute("ISBASICITEM")) >= 0)
            {
                if (item.GetAttribute("ISBASICITEM") == "8")
                {
                    pdfGenerate.SetFont(Global_Base.FONT_Default, 9);
                    pdfGenerate.AddToCell2(item.GetAttribute("Item_Code"));
                    pdfGenerate.AddToCell2_Left(jslx, 1, 1);
                    // ZHDJ is formatted by ConvertJE and right-aligned; it is the only
                    // right-aligned column.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("ZHDJ")), 1, 1);
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("Unit"), 1, 1);
                }
                else
                {
                    pdfGenerate.SetFont(Global_Base.FONT_Default, 9);
                    pdfGenerate.AddToCell2(item.GetAttribute("Item_Code"));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("Item_Name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("ZHDJ")), 1, 1);
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("Unit"), 1, 1);
                }
            }
            // SelectNodes("Item") returns only direct Item children, so deeper levels are reached
            // one recursive step at a time, depth-first in document order.
            XmlNodeList nodeList = item.SelectNodes("Item");
            foreach (XmlElement childItem in nodeList)
            {
                WriteItemsEx(pdfGenerate, childItem);
            }
        }

        /// <summary>
        /// Builds the five-column header; weights 1,2,3,2,2 sum to 10, so the two name columns
        /// together take half the width, the same share the name column has in the four-column
        /// table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateZjhtTable(PDFGenerate pdfGenerate)
        {
            // Five widths for five columns; the name cells below span two columns, so each row
            // fills five columns with four cells.
            float[] columnWidths = new float[] { 1, 2, 3, 2, 2 };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(5, columnWidths);
            pdfTable.HeaderRows = 1;
            pdfGenerate.SetFont(Global_Base.FONT_Default, 9, 1);
            pdfGenerate.AddToCell2("Item_Code");
            pdfGenerate.AddToCell2("节", 1, 2);
            pdfGenerate.AddToCell2("目");
            pdfGenerate.AddToCell2("Unit");
            return pdfTable;
        }

        /// <summary>
        /// Follows WriteDWGC step by step but writes rows with WriteItems and appends a block of
        /// closing rows after every unit and every qualifying Itemsub group, so each group's cells
        /// must still total whole five-column rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC_Zjht(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section themeSection = pdfGenerate.CreateSection("分部分项工程量清单与计价表", 1, globalCache.chap);
            pdfGenerate.SetFont(Global_Base.FONT_Default, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单与计价表"), themeSection);
            pdfGenerate.SetFont(Global_Base.FONT_Default, 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), themeSection);
            PdfPTable dwgcTable = CreateZjhtTable(pdfGenerate);

            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("/Content/Unit");
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                XmlElement standardElement = (XmlElement)node;
                pdfGenerate.SetFont(Global_Base.FONT_Default, 9, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(standardElement.GetAttribute("UnitName"), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Same Unit_Id lookup as in WriteDWGC; the closing rows below are written even
                // when a unit has no matching items.
                XmlNodeList items = globalCache.doc_temp.SelectNodes("Content/Item[@Unit_Id='" + standardElement.GetAttribute("ID_Guid") + "']");
                foreach (XmlElement item in items)
                {
                    WriteItems(pdfGenerate, item);
                }

                // After each unit come a subtotal row, a total row, a filler row and a remarks
                // row; the row spans here must add up to whole five-column rows or later rows shift.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("本页小计", 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // Taking the first span number as rows, the blank and "合计" cells each reach down
                // two rows. These three cells plus the next two fill row one (5 slots), and the
                // remaining three sit beside the two spanned cells in row two, so eight cells fill
                // two whole rows.
                pdfGenerate.AddToCell2("", 2, 1);
                pdfGenerate.AddToCell2_Left("合计", 2, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);

                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("备注：", 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }

            //空单位下的分项工程量清单
            nodeList = globalCache.doc_temp.SelectNodes("/Content/Itemsub[@Unit_Id='00000000-0000-0000-0000-000000000000']");
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                XmlElement standardElement = (XmlElement)node;
                if (standardElement.GetAttribute("ID_Guid") == "0")
                {
                    pdfGenerate.SetFont(Global_Base.FONT_Default, 9, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("分部分项工程量清单", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Cleared here before this group's items are written, so an "8" item inside
                    // the group sets it afresh; the per-unit loop above does not clear it.
                    basicItemPrice = 0;
                    foreach (XmlNode childItem in node.ChildNodes)
                    {
                        XmlElement item = (XmlElement)childItem;
                        WriteItems(pdfGenerate, item);
                    }

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("本页小计", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    pdfGenerate.AddToCell2("", 2, 1);
                    pdfGenerate.AddToCell2_Left("合计", 2, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("备注：", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }

            pdfGenerate.AddInSection(dwgcTable, themeSection);
            pdfGenerate.NewSectionPage(themeSection);
        }

        /// <summary>
        /// Five-column counterpart of WriteItemsEx. Its priceList lacks "3", so such items print no
        /// row, though their children still can. The name cell spans two columns, and an "8" item
        /// also stores its price in basicItemPrice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteItems(PDFGenerate pdfGenerate, XmlElement item)
        {
            string[] priceList = new string[] { "2", "4", "6", "7", "8" };
            string jslx = "";
            if (Array.IndexOf(priceList, item.GetAttribute("ISBASICITEM")) >= 0)
            {
                if (item.GetAttribute("ISBASICITEM") == "8")
                {
                    pdfGenerate.SetFont(Global_Base.FONT_Default, 9);
                    pdfGenerate.AddToCell2(item.GetAttribute("Item_Code"));
                    pdfGenerate.AddToCell2_Left(jslx, 1, 2);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("ZHDJ")), 1, 1);
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("Unit"), 1, 1);
                    // An empty or missing ZHDJ is replaced by "0" before conversion, so ToDecimal
                    // never receives an empty string here.
                    basicItemPrice = GlobalCache.ToDecimal(item.GetAttribute("ZHDJ") == "" ? "0" : item.GetAttribute("ZHDJ"));
                }
                else
                {
                    pdfGenerate.SetFont(Global_Base.FONT_Default, 9);
                    pdfGenerate.AddToCell2(item.GetAttribute("Item_Code"));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("Item_Name"), 1, 2);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("ZHDJ")), 1, 1);
                    pdfGenerate.AddToCell2_Left(item.GetAttribute("Unit"), 1, 1);
                }
            }
            // Recurses on direct Item children only, covering the whole subtree depth-first even
            // when this item printed no row.
            XmlNodeList nodeList = item.SelectNodes("Item");
            foreach (XmlElement childItem in nodeList)
            {
                WriteItems(pdfGenerate, childItem);
            }
        }
    }
}
