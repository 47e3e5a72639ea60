/*
 * Writes a section into the chapter held in globalCache.chap. The section has a 16-point title, a
 * line that joins a label, globalCache.strXMMC, a separator and globalCache.strDwgcMC, and a
 * seven-column table. WriteSection finds a list node through a path built from
 * globalCache.strDwgcBH and walks its children. Group elements become a group row followed by rows
 * for their members, and stand-alone item elements become item rows. The shared rowIndex serves
 * both as the printed number and as the row position given to each cell, so numbering runs on
 * across groups and items.
 */
using ResourceStrings;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports
{
    internal partial class ItemSectionWriter
    {
        /// <summary>
        /// 创建表格。
        /// </summary>
        /// <returns>表格。</returns>
        #region Method
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            // Header cells use a bold 9-point font; AddItemRow and AddGroupRow each set their own
            // font, so this setting does not reach the data rows.
            pdfGenerate.SetFont
            (StringTable.WeKvfEoA11(1694), 9f, 1);
            // The widths total 15, so the third column takes 5/15, one third of the table, and the
            // first column takes 1/15.
            float[] widths = new float[]{1, 1.5f,5,1.5f,2,2,2};
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            // iTextSharp repeats this one header row at the top of each new page the table runs
            // onto.
            table.HeaderRows = 1;
            // Header cells sit at row 0 in columns 0 to 6, which is why data rows start at row 1.
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1746), 0, 0, 1, 1, 1);
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(71686), 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(71696), 0, 2, 1, 1, 1);
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2964), 0, 3, 1, 1, 1);
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(3518), 0, 4, 1, 1, 1);
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1988), 0, 5, 1, 1, 1);
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1996), 0, 6, 1, 1, 1);
            return table;
        }

        /// <summary>
        /// Writes the seven cells of one item at the given row in a 10-point regular font, with row
        /// also shown as the number; the values for the last two columns pass through
        /// JTQDPDFCreate.StrConvert first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddItemRow(PDFGenerate pdfGenerate, XmlElement element, int row)
        {
            pdfGenerate.SetFont(StringTable.
            WeKvfEoA11(1694), 10f);
            pdfGenerate.AddToCell2(row.ToString(), row, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.
            WeKvfEoA11(71466)), row, 1, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.
            WeKvfEoA11(63356)), row, 2, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.
            WeKvfEoA11(71476)), row, 3, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.
            WeKvfEoA11(71484)), row, 4, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute(StringTable.
            WeKvfEoA11(71492))), row, 5, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute(StringTable.
            WeKvfEoA11(71500))), row, 6, 1, 1, 2, 1);
        }
        /// <summary>
        /// Writes a group's number and two attributes in bold 9 points; the third cell, at column
        /// 2, takes 1, 5 where item rows pass 1, 1, and no calls are made for columns 3 to 6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddGroupRow(PDFGenerate pdfGenerate, XmlElement element, int row)
        {
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 9f, 1);
            pdfGenerate.AddToCell2(row.ToString(), row, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.WeKvfEoA11(71466)), row, 1, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringTable.WeKvfEoA11(63356)), row, 2, 1, 5, 1, 1);
        }
        #endregion

        /// <param name="pdfGenerate">类对象。</param>
        /// <param name="globalCache">公用参数。</param>
        #region Interface
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            int rowIndex = 1;
            Section section = pdfGenerate.CreateSection(StringTable.WeKvfEoA11(0), 1, globalCache.chap);
            pdfGenerate.SetFont(
            StringTable.WeKvfEoA11(3760), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.
            WeKvfEoA11(0)), section);
            pdfGenerate.SetFont(
            StringTable.WeKvfEoA11(3760), 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.WeKvfEoA11(3788));
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(71536), 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + StringTable.WeKvfEoA11(71558) + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 9f);
            // The path is a prefix, globalCache.strDwgcBH and a suffix; when no node is found, the
            // section still gets the table with only its header row.
            XmlNode listNode = globalCache.ReadNode(StringTable.WeKvfEoA11(71738) + globalCache.strDwgcBH + StringTable.WeKvfEoA11(71804));
            if (listNode != null)
            {
                int index;
                for (index = 0; index < listNode.ChildNodes.Count; index++)
                {
                    // Top-level children are sorted by local name: one name marks a group, another
                    // marks an item, and any other name is skipped.
                    if (listNode.ChildNodes.Item(index).LocalName == StringTable.WeKvfEoA11(71812))
                    {
                        AddGroupRow(pdfGenerate, (XmlElement)listNode.ChildNodes.Item(index), rowIndex);
                        // Every row written moves the counter forward by one.
                        rowIndex++;
                        foreach (XmlNode childNode in listNode.ChildNodes.Item(index).ChildNodes)
                        {
                            if (childNode.LocalName == StringTable.WeKvfEoA11(71824))
                            {
                                AddItemRow(pdfGenerate, (XmlElement)childNode, rowIndex);
                                rowIndex++;
                            }
                            else if (childNode.LocalName == StringTable.WeKvfEoA11(71812))
                            {
                                // A group nested inside a group is written with AddItemRow, not
                                // AddGroupRow, and each of its direct children follows as an item
                                // row; anything nested deeper is not written. Example: a group
                                // holding one item and a subgroup of two members, followed by a
                                // top-level item, gives rows 1 to 6.
                                AddItemRow(pdfGenerate, (XmlElement)childNode, rowIndex);
                                rowIndex++;
                                foreach (XmlNode subNode in childNode)
                                {
                                    // Every child of the subgroup is cast to XmlElement whatever
                                    // its name, so all of them are expected to be elements.
                                    AddItemRow(pdfGenerate, (XmlElement)subNode, rowIndex);
                                    rowIndex++;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (listNode.ChildNodes.Item(index).LocalName == StringTable.WeKvfEoA11(71824))
                        {
                            AddItemRow(pdfGenerate, (XmlElement)listNode.ChildNodes.Item(index), rowIndex);
                            rowIndex++;
                        }
                    }
                }
            }
            // The table goes into the section only after every row has been written.
            pdfGenerate.AddInSection(table, section);
        }
        #endregion
    }
}
