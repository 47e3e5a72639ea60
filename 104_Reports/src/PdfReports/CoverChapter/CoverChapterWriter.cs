/*
 * Builds one report chapter: a section with a heading, two lines that join fixed labels to
 * addin.strDwgcBH and addin.strDwgcMC, and a six-column table. CreateTableHeader makes the table
 * and adds its header cells. WriteCoverChapter then walks the direct children of one node of
 * addin.doc_temp and adds a six-cell row for each child that passes a three-part test. Cells go
 * through i.AddToCell2 without naming a table, so body rows are added after CreateTableHeader
 * returns and before AddInSection hands that same table to the section. Of the three chapter
 * writers, only this one ends with NewSectionPage.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using System.Runtime.CompilerServices;

namespace PdfReports.CoverChapter
{
    /// <summary>
    /// 《编制附件》生成器
    /// </summary>
    class CoverChapterWriter
    {
        #region 生成器内部方法

        /// <summary>
        /// 生成器——生成《编制附件》章节表格头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateTableHeader(PDFGenerate i)
        {
            /*表格设置*/
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 9); //设置文字
            //设置 6行列宽
            float[] widths = new float[] { 2f, 4f, 3f, 2f, 2f, 2f };
            //创建 6行表格
            iTextSharp.text.pdf.PdfPTable table = i.CreatePDFTable(6, widths);
            //创建表格的添加单元格
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(762));
            // There are six header cells for the six widths, and each body row also supplies
            // exactly six cells, so these counts must stay equal for each child to fill one table
            // row.
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1390));
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(7240));
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1052));
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(115512));
            i.AddToCell2(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(782));
            //返回
            return table;
        }

        #endregion

        #region 生成器外部方法

        /// <summary>
        /// 生成器——《编制附件》章节生成，
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverChapter(PDFGenerate i, ElvaLio.GlobalCache addin)
        {
            //新建章节
            Section section = i.CreateSection(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(115520), 1, addin.chap);
            //设置字体
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 18, 1);
            //添加标题一级
            i.AddInSection(i.CreateParagraph(1, global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(115520)), section);
            //设置字体
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 9);
            //添加空行
            i.AddInSection(i.CreateParagraph(0, global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(806)), section);
            // These lines put fixed labels before the project values; in C# a null value here
            // concatenates as empty text.
            i.AddInSection(i.CreateParagraph(0, global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(812) + addin.strDwgcBH), section);
            i.AddInSection(i.CreateParagraph(0, global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(826) + addin.strDwgcMC), section);
            i.AddInSection(i.CreateParagraph(0, global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(806)), section);  //添加换行    
            //创建列表
            iTextSharp.text.pdf.PdfPTable table = CreateTableHeader(i);
            //设置字体
            i.SetFont(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(754), 9);
            XmlNode xn;
            // The node is found by a fixed path string. Only its direct children are candidate
            // rows, and this loop does not visit deeper descendants.
            xn = addin.doc_temp.SelectSingleNode(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(5632));
            // Num counts only the rows that are written, so numbering stays consecutive. For
            // example, if the second of four children is skipped, the other three get 1, 2 and 3.
            int Num = 1;
            foreach (XmlNode xn1 in xn.ChildNodes)
            {
                //转换成XmlElement类型
                XmlElement xe = (XmlElement)xn1;
                // This counts the nodes under the child that match a fixed path. A child with any
                // such node fails the test below and adds no row.
                XmlNodeList xn_explain = xn1.SelectNodes(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(115544));
                //去掉条文解释及无作者内容
                if (xe.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(3452)) == global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1318) && xe.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1216)) != global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(3740) && xn_explain.Count == 0)
                {
                    // A row is written only when the first attribute equals a fixed value, the
                    // attribute shown in the fourth column differs from another fixed value, and
                    // the select above found nothing. Num++ yields the old value, so the first row
                    // shows 1.
                    i.AddToCell2((Num++).ToString()); //添加序号       
                    i.AddToCell2(xe.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(910))); //添加名称
                    i.AddToCell2(xe.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(2448))); //添加件号
                    i.AddToCell2(xe.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1216)));  //添加编制人
                    i.AddToCell2(xe.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(1224))); //添加审核人
                    i.AddToCell2_Left(xe.GetAttribute(global::PWfrs6IpSXVQU2UNcP.StringTable.KAHCzvChHm(918)), 1, 1); //添加备注
                }
            }
            //将列表添加到章节中
            i.AddInSection(table, section);
            //下一章另起页
            i.NewSectionPage(section);
        }

        #endregion
    }
}
