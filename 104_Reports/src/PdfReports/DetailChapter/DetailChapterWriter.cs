/*
 * Builds a report chapter holding a heading, a labelled line that joins addin.strXMMC and
 * addin.strDwgcMC with a fixed separator, and a seven-column table whose header repeats on each
 * page. WriteDetailChapter reads one node chosen by addin.strDwgcBH and walks its children. A
 * group-named child gets a three-cell row from AddSpecialtyRow. Its person-named and nested group
 * children then get seven-cell rows from AddPersonRow, and each nested group is followed by its
 * own element children. Every row helper receives the running counter iTable as both the row
 * position and the printed number, and the caller increments it after each row.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using System.Runtime.CompilerServices;

namespace PdfReports.DetailChapter
{
    /// <summary>
    /// 《工程勘察设计服务成果质量汇总表（A类）》生成器
    /// </summary>
    class DetailChapterWriter
    {
        #region 生成器内部方法

        /// <summary>
        /// 生成器——生成《工程勘察设计服务成果质量汇总表（A类）》章节表格头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateTableHeader(PDFGenerate i)
        {
            /*表格设置*/
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 9, 1);
            //设置 7行列宽
            float[] widths = new float[] { 1f, 1.5f, 5f, 1.5f, 2, 2, 2 };
            //创建 7行表格
            iTextSharp.text.pdf.PdfPTable table = i.CreatePDFTable(7, widths);
            // HeaderRows counts from the top of the table, so the header cells must be the first
            // ones added, which happens right after the table is created.
            table.HeaderRows = 1;  //设置表头自动分页时重复的行数
            //创建表格的添加单元格
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(762), 0, 0, 1, 1, 1);
            // The second argument is 0 for every header cell. The row helpers pass the running row
            // number there instead.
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
        /// 生成器——生成《工程勘察设计服务成果质量汇总表（A类）》章节表格项-人员
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddPersonRow(PDFGenerate i, XmlElement item, int ii)
        {
            // Person rows set their own font, so the setting the caller makes before reading the
            // node does not decide how these rows look.
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 10);
            // ii is printed in the first cell and also passed as the row position. The caller
            // increments it after each row, so numbers run 1, 2, 3 across both row kinds.
            i.AddToCell2(ii.ToString(), ii, 0, 1, 1, 1, 1);
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10612)), ii, 1, 1, 1, 0, 1);
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(742)), ii, 2, 1, 1, 1, 1);
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1216)), ii, 3, 1, 1, 1, 1);
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1224)), ii, 4, 1, 1, 2, 1);
            // Only the last two columns pass their attribute text through
            // PdfTextHelper.StrConvert. The others add the raw attribute, which GetAttribute
            // returns as empty text when it is missing.
            i.AddToCell2(ElvaLio.PdfTextHelper.StrConvert(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(3514))), ii, 5, 1, 1, 2, 1);
            i.AddToCell2(ElvaLio.PdfTextHelper.StrConvert(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(3140))), ii, 6, 1, 1, 2, 1);
        }

        /// <summary>
        /// 生成器——生成《工程勘察设计服务成果质量汇总表（A类）》章节表格项-专业
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddSpecialtyRow(PDFGenerate i, XmlElement item, int ii)
        {
            // Group rows use the same third font argument as the header, unlike person rows.
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 9, 1);
            i.AddToCell2(ii.ToString(), ii, 0, 1, 1, 1, 1);
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10612)), ii, 1, 1, 1, 0, 1);
            // Only three cells are added, and 5 is passed where other calls pass 1. The
            // seven-column layout leaves exactly five columns, indexes 2 to 6, after these first
            // two.
            i.AddToCell2(item.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(742)), ii, 2, 1, 5, 1, 1);
        }

        #endregion

        #region 生成器外部方法

        /// <summary>
        /// 生成器——《工程勘察设计服务成果质量汇总表（A类）》章节生成，
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailChapter(PDFGenerate i, ElvaLio.GlobalCache addin)
        {
            /*参数初始化*/
            XmlNode nodeList = null;
            // Starts at 1 because row 0 holds the header.
            int iTable = 1;
            //新建章节
            Section section = i.CreateSection(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(114), 1, addin.chap);
            //设置字体
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(926), 16, 1);
            //添加标题一级
            i.AddInSection(i.CreateParagraph(1, global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(114)), section);
            //设置字体
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(926), 12, 1);  //小三设置标题内容
            // The phrase is created before the font changes and the chunk after it, so label and
            // value are made under different font settings. AddChunk then joins them into one
            // line.
            iTextSharp.text.Phrase relword = i.CreatePhrase(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(826));
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10238), 12);
            //写入内容
            iTextSharp.text.Chunk reltext = i.CreateChunk(addin.strXMMC + global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1938) + addin.strDwgcMC);
            //将段落加入章节
            i.AddInSection(i.AddChunk(relword, reltext), section);
            /*生成表格*/
            iTextSharp.text.pdf.PdfPTable table = CreateTableHeader(i);
            //设置正文内容的文字
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 9);
            // The lookup path places addin.strDwgcBH between two fixed strings. A null result
            // skips the loop and leaves a table with only its header row.
            nodeList = addin.ReadNode(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10622) + addin.strDwgcBH + global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10688));
            //按照表中的每一行填写内容;
            if (nodeList != null)
            {
                for (int i_ChildNodes = 0; i_ChildNodes < nodeList.ChildNodes.Count; i_ChildNodes++)
                {
                    // Top-level children are matched by LocalName only, and children with neither
                    // name add no row.
                    if (nodeList.ChildNodes.Item(i_ChildNodes).LocalName == global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10696))
                    {
                        // For example, a group holding two persons followed by a top-level person
                        // gives rows numbered 1 for the group, 2 and 3 for its persons, then 4.
                        AddSpecialtyRow(i, (XmlElement)nodeList.ChildNodes.Item(i_ChildNodes), iTable);
                        iTable++;
                        foreach (XmlNode item in nodeList.ChildNodes.Item(i_ChildNodes).ChildNodes)
                        {
                            // Inside a group, person children and nested groups both become full
                            // seven-column rows, and other children are ignored.
                            if (item.LocalName == global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1204))
                            {
                                AddPersonRow(i, (XmlElement)item, iTable);
                                iTable++;
                            }
                            else if (item.LocalName == global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(10696))
                            {
                                // A nested group is written as a person row itself, then its
                                // element children follow. Deeper nesting is not walked, so a
                                // group inside it gets one row and its own children get none.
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
                        // A person outside any group gets a row in document order, placed between
                        // group blocks as they appear.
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
