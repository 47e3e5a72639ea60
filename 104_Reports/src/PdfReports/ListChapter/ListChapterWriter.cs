/*
 * Builds a report chapter with a heading, a labelled line that joins addin.strDwgcMC and
 * addin.strDwgcBH with fixed text, and a seven-column table whose header repeats on each page.
 * WriteListChapter reads one node chosen by addin.strDwgcBH and turns its children into rows in
 * document order. Rows come from group-named children, their person-named and nested group
 * children, and the element children of nested groups. Every row here comes from AddPersonRow, so
 * group rows also print all seven columns from their own attributes. iTable serves as both the row
 * position and the printed number, and it is incremented after each row.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using System.Runtime.CompilerServices;


namespace PdfReports.ListChapter
{
    /// <summary>
    /// 《专业质量汇总表（B表）》生成器
    /// </summary>
    class ListChapterWriter
    {
        #region 生成器内部方法

        /// <summary>
        /// 生成器——生成《专业质量汇总表（B表）》章节表格头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateTableHeader(PDFGenerate i)
        {
            /*表格设置*/
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 9, 1);
            //设置 7行列宽
            float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f };
            //创建 7行表格
            iTextSharp.text.pdf.PdfPTable table = i.CreatePDFTable(7, widths);
            // Since HeaderRows = 1 repeats the first row, the header cells are added right after
            // the table is made and before any body row.
            table.HeaderRows = 1;  //设置表头自动分页时重复的行数
            //创建表格的添加单元格
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(762), 0, 0, 1, 1, 1);
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10582), 0, 1, 1, 1, 1);
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10592), 0, 2, 1, 1, 1);
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1398), 0, 3, 1, 1, 1);
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1406), 0, 4, 1, 1, 1);
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(6044), 0, 5, 1, 1, 1);
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10604), 0, 6, 1, 1, 1);
            //返回
            return table;
        }

        /// <summary>
        /// 生成器——生成《专业质量汇总表（B表）》章节表格项-人员
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddPersonRow(PDFGenerate i, XmlElement item, int ii)
        {
            // Each row sets its own font, which overrides the setting the caller makes before
            // reading the node.
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 10);
            // ii is both the printed sequence number and the row position passed with each cell,
            // while the header cells use 0.
            i.AddToCell2(ii.ToString(), ii, 0, 1, 1, 1, 1);
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10612)), ii, 1, 1, 1, 0, 1);
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(742)), ii, 2, 1, 1, 1, 1);
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1216)), ii, 3, 1, 1, 1, 1);
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1224)), ii, 4, 1, 1, 2, 1);
            // Only these two columns pass their text through PdfTextHelper.StrConvert. A missing
            // attribute reaches it as empty text, since GetAttribute returns an empty string.
            i.AddToCell2(ElvaLio.PdfTextHelper.StrConvert(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(3514))), ii, 5, 1, 1, 2, 1);
            i.AddToCell2(ElvaLio.PdfTextHelper.StrConvert(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(3140))), ii, 6, 1, 1, 2, 1);
        }

        #endregion

        #region 生成器外部方法

        /// <summary>
        /// 生成器——《专业质量汇总表（B表）》章节生成，
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteListChapter(PDFGenerate i, ElvaLio.GlobalCache addin)
        {
            /*参数初始化*/
            XmlNode nodeList = null;
            // Starts at 1 because row 0 holds the header.
            int iTable = 1;
            //新建章节
            Section section = i.CreateSection(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(16202), 1, addin.chap);
            //设置字体
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(926), 16, 1);
            //添加标题一级
            i.AddInSection(i.CreateParagraph(1, global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(16202)), section);
            //设置字体
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(926), 12, 1);  //小三设置标题内容
            // The phrase is made before the font switch and the chunk after it, so each keeps a
            // different setting. AddChunk then joins them into one line.
            iTextSharp.text.Phrase relword = i.CreatePhrase(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(826));
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10238), 12);
            //写入内容
            iTextSharp.text.Chunk reltext = i.CreateChunk(addin.strDwgcMC + global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10758) + addin.strDwgcBH + global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10764));
            //将段落加入章节
            i.AddInSection(i.AddChunk(relword, reltext), section);
            /*生成表格*/
            iTextSharp.text.pdf.PdfPTable table = CreateTableHeader(i);
            //设置正文内容的文字
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 9);
            // Uses the same lookup path as the other summary chapter, with addin.strDwgcBH between
            // two fixed strings. A null result leaves only the header row.
            nodeList = addin.ReadNode(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10622) + addin.strDwgcBH + global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10688));
            //按照表中的每一行填写内容;
            if (nodeList != null)
            {
                for (int i_ChildNodes = 0; i_ChildNodes < nodeList.ChildNodes.Count; i_ChildNodes++)
                {
                    // Only children named as a group or as a person produce rows, and all others
                    // are skipped.
                    if (nodeList.ChildNodes.Item(i_ChildNodes).LocalName == global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10696))
                    {
                        // Group rows also come from AddPersonRow, so any column whose attribute
                        // the group lacks shows an empty cell. For example, a group with one
                        // person and one nested group of two elements yields rows 1 to 5.
                        AddPersonRow(i, (XmlElement)nodeList.ChildNodes.Item(i_ChildNodes), iTable);
                        iTable++;
                        foreach (XmlNode item in nodeList.ChildNodes.Item(i_ChildNodes).ChildNodes)
                        {
                            if (item.LocalName == global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1204))
                            {
                                AddPersonRow(i, (XmlElement)item, iTable);
                                iTable++;
                            }
                            else if (item.LocalName == global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10696))
                            {
                                // A nested group is numbered like a person and followed by its
                                // element children. A group inside it gets one row, but that
                                // group's own children get none.
                                AddPersonRow(i, (XmlElement)item, iTable);
                                iTable++;
                                // Every element child of a nested group is written as a row; text
                                // or comment nodes there add no row.
                                foreach (XmlNode subItem in item)
                                {
                                    if (!(subItem is XmlElement))
                                    {
                                        continue;
                                    }
                                    AddPersonRow(i, (XmlElement)subItem, iTable);
                                    iTable++;
                                }
                            }
                        }
                    }
                    else if (nodeList.ChildNodes.Item(i_ChildNodes).LocalName == global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1204))
                    {
                        // Persons outside any group take the next number in document order.
                        AddPersonRow(i, (XmlElement)nodeList.ChildNodes.Item(i_ChildNodes), iTable);
                        iTable++;
                    }
                }
            }
            //将表格加入章节
            i.AddInSection(table, section);
        }

        #endregion
    }
}
