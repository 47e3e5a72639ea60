/*
 * Renders one XML subtree from the global cache as a twelve-column PDF table inside a new section.
 * WriteJSFbfx creates the section and the table through CreateTableHeader, resets the four static
 * totals, and writes one row from the root element's own attributes. It then hands the same node
 * to AddDetailsList, which writes a row for each matching child and recurses into the first group
 * of children. Each row supplies exactly twelve cells through pdfGenerate's AddToCell2 helpers,
 * matching the twelve columns, so adding or dropping a cell in one row moves every later value.
 * The static totals are shared by all calls and are only reset when WriteJSFbfx starts.
 */
using System;
using System.Collections;
using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Xml;

using Alvorio.ZTB.Core;

using System.Runtime.CompilerServices;
using ResourceStrings;
using PdfWriterDialog;

namespace App.Cover
{
    public class FbfxSectionWriter
    {
        public FbfxSectionWriter() { }

        /// <summary>
        /// Running totals filled by AddDetailsList from each second-group row; being static, they
        /// survive between calls and are shared by every caller until WriteJSFbfx zeroes them.
        /// </summary>
        static double m_dSumZZKSZC = 0; 
        static double m_dSumZZKSGC = 0;
        static double m_dSumZZSGC = 0;
        static double m_dSumZZSZC = 0;
        /// <summary>
        /// The section is created under globalCache.chap, the header is built before any body cell,
        /// and the table goes into the section only after all rows are written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void WriteJSFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建表格容器
            Section SecFS_zgjzj = pdfGenerate.CreateSection(StringTable.WeKvfEoA11(2400), 1, globalCache.chap);

            //创建PDF表格对象
            PdfPTable pdfTable = CreateTableHeader(pdfGenerate, globalCache);

            // Zeroing here keeps totals from an earlier report out of this one, since
            // AddDetailsList only adds to them.
            m_dSumZZKSZC = 0;
            m_dSumZZKSGC = 0;
            m_dSumZZSGC = 0;
            m_dSumZZSZC = 0;

            //获取Xml根节点
            XmlNode fbfxNode = globalCache.ReadNode_Temp(StringTable.WeKvfEoA11(2444));

            // The body font is set after CreateTableHeader, which leaves its own last font setting
            // active.
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 9);

            //获取结果集DataRow元素
            XmlElement cell0 = (XmlElement)fbfxNode;

            // Summary row for the root element: cells 3 + 4 + 1 + 2 + 2 = 12, one per column, with
            // the two amounts in columns 9 and 10, as in each first-group row.
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2416));
            pdfGenerate.AddToCell2_Left(cell0.GetAttribute(StringTable.WeKvfEoA11(1922)), 1, 1);

            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));

            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));

            // Amounts go to PDFGenerate.ConvertJE as raw attribute text, with no numeric parse
            // here.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cell0.GetAttribute(StringTable.WeKvfEoA11(2232))), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cell0.GetAttribute(StringTable.WeKvfEoA11(2246))), 1, 1);

            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));
            pdfGenerate.AddToCell2_Left(cell0.GetAttribute(StringTable.WeKvfEoA11(1864)), 1, 1);


            ArrayList rowList = new ArrayList();
            // The same root node is passed down, so child rows follow the summary row directly.
            AddDetailsList(pdfGenerate, globalCache, rowList, fbfxNode);

            //把表格写入Section
            pdfGenerate.AddInSection(pdfTable, SecFS_zgjzj);

            pdfGenerate.NewSectionPage(SecFS_zgjzj);
        }

        /// <summary>
        /// Depth-first walk: each first-query node writes its row and then its own subtree, and
        /// second-query rows at a level come only after all first-query subtrees there. For
        /// example, children A (first query, holding x from the second query) and b (second query)
        /// give rows A, x, b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddDetailsList(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList rowList, XmlNode fbfxNode)
        {
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 9);

            // Queries run relative to the node passed in, so the same keys find children at every
            // level of nesting.
            XmlNodeList DBnodeList = fbfxNode.SelectNodes(StringTable.WeKvfEoA11(2492));
            foreach (XmlNode node in DBnodeList)
            {
                // The cast throws InvalidCastException if a selected node is not an element.
                XmlElement cell = (XmlElement)node;

                pdfGenerate.AddToCell2(cell.GetAttribute(StringTable.WeKvfEoA11(1746)));//序号
                pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));//组价方式
                pdfGenerate.AddToCell2_Left(cell.GetAttribute(StringTable.WeKvfEoA11(1922)), 1, 1);//名称
                pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));//项目特征
                pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));//单位
                pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));//数量
                pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));//单价
                pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));


                double dSZC = Convert.ToDouble(cell.GetAttribute(StringTable.WeKvfEoA11(2246)) == "" ? StringTable.WeKvfEoA11(1930) : cell.GetAttribute(StringTable.WeKvfEoA11(2246)));
                double dSGC = Convert.ToDouble(cell.GetAttribute(StringTable.WeKvfEoA11(2232)) == "" ? StringTable.WeKvfEoA11(1930) : cell.GetAttribute(StringTable.WeKvfEoA11(2232)));

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cell.GetAttribute(StringTable.WeKvfEoA11(2232))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cell.GetAttribute(StringTable.WeKvfEoA11(2246))), 1, 1);

                pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2400));
                pdfGenerate.AddToCell2_Left(cell.GetAttribute(StringTable.WeKvfEoA11(1864)), 1, 1);//备注

                // Recursion depth follows the XML nesting, and the static totals accumulate across
                // all levels.
                AddDetailsList(pdfGenerate, globalCache, rowList, node);
            }

            // Second group of children: rows written without recursion.
            XmlNodeList DXnodeList = fbfxNode.SelectNodes(StringTable.WeKvfEoA11(2524));
            foreach (XmlNode node in DXnodeList)
            {
                XmlElement cell = (XmlElement)node;

                // Cells: five text columns, five right-aligned numbers in columns 6 to 10, then
                // two text columns, for twelve.
                pdfGenerate.AddToCell2(cell.GetAttribute(StringTable.WeKvfEoA11(1746)));//序号
                pdfGenerate.AddToCell2(cell.GetAttribute(StringTable.WeKvfEoA11(1754)));//组价方式
                pdfGenerate.AddToCell2_Left(cell.GetAttribute(StringTable.WeKvfEoA11(118)), 1, 1);//名称
                pdfGenerate.AddToCell2_Left(cell.GetAttribute(StringTable.WeKvfEoA11(1954)), 1, 1);//项目特征
                pdfGenerate.AddToCell2(cell.GetAttribute(StringTable.WeKvfEoA11(1966)));//单位

                // Each numeric field uses the same empty-to-default parse as the first group.
                double dSG= Convert.ToDouble(cell.GetAttribute(StringTable.WeKvfEoA11(1978)) == "" ? StringTable.WeKvfEoA11(1930) : cell.GetAttribute(StringTable.WeKvfEoA11(1978)));
                double dSZC= Convert.ToDouble(cell.GetAttribute(StringTable.WeKvfEoA11(2316)) == "" ? StringTable.WeKvfEoA11(1930) : cell.GetAttribute(StringTable.WeKvfEoA11(2316)));
                double dZKS= Convert.ToDouble(cell.GetAttribute(StringTable.WeKvfEoA11(2330)) == "" ? StringTable.WeKvfEoA11(1930) : cell.GetAttribute(StringTable.WeKvfEoA11(2330)));
                double dZKC= Convert.ToDouble(cell.GetAttribute(StringTable.WeKvfEoA11(2344)) == "" ? StringTable.WeKvfEoA11(1930) : cell.GetAttribute(StringTable.WeKvfEoA11(2344)));
                double dZB= Convert.ToDouble(cell.GetAttribute(StringTable.WeKvfEoA11(2358)) == "" ? StringTable.WeKvfEoA11(1930) : cell.GetAttribute(StringTable.WeKvfEoA11(2358)));
               

                // The totals are fed from the keys 2316, 2358, 2330 and 2344 in that order; the
                // cells below format the raw attribute text, not these parsed values.
                m_dSumZZSZC += dSZC;
                m_dSumZZSGC += dZB;
                m_dSumZZKSZC += dZKS;
                m_dSumZZKSGC += dZKC;

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cell.GetAttribute(StringTable.WeKvfEoA11(1978))), 1, 1);//数量
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cell.GetAttribute(StringTable.WeKvfEoA11(2330))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cell.GetAttribute(StringTable.WeKvfEoA11(2316))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cell.GetAttribute(StringTable.WeKvfEoA11(2358))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cell.GetAttribute(StringTable.WeKvfEoA11(2344))), 1, 1);

                pdfGenerate.AddToCell2(cell.GetAttribute(StringTable.WeKvfEoA11(2004)));
                pdfGenerate.AddToCell2_Left(cell.GetAttribute(StringTable.WeKvfEoA11(1864)), 1, 1);//备注
            }
        }

        /// <summary>
        /// Builds the outer twelve-column table and fills its single header row with a nested
        /// table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private PdfPTable CreateTableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Relative widths sum to 31, so column 4 gets 5/31 of the width, about 16 percent, and
            // column 1 gets 2/31, about 6 percent.
            float[] relativeWidths = { 2, 4, 3, 5, 2, 2, 2, 2, 2, 2, 3, 2 };

            //创建PDF表格对象
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(12, relativeWidths);

            // The event object receives both the table and pdfGenerate and is assigned as the
            // table's iTextSharp table event, which is called when the table is drawn.
            TableEvent1 tableEvent = new TableEvent1(pdfTable, pdfGenerate);
            pdfTable.TableEvent = tableEvent;

            // HeaderRows = 1 repeats the first row on each page; since the whole nested header
            // table is that one row, the title, project lines and headings all repeat.
            pdfTable.HeaderRows = 1;
            pdfTable.SkipLastFooter = true;


            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 18, 1);

            //创建PdfPTable对象
            PdfPTable headrtable = pdfGenerate.CreatePDFTable(relativeWidths);

            // The title cell spans all 12 columns; the next two lines append the globalCache
            // project and unit names to fixed labels.
            headrtable.AddCell(pdfGenerate.CreateCell2_NoBorder(StringTable.WeKvfEoA11(2400), 1, 12));

            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 9);

            headrtable.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(StringTable.WeKvfEoA11(1718) + globalCache.strXMMC, 1, 12));
            headrtable.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(StringTable.WeKvfEoA11(1732) + globalCache.strDwgcMC, 1, 12));

            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 9, 1);

            //构建第一行头部
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1746), 2, 1));
            // First heading row: six cells span two rows, two span two columns, and two more span
            // two rows, filling 6 + 4 + 2 = 12 columns.
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1754), 2, 1));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(118), 2, 1));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1766), 2, 1));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1782), 2, 1));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1796), 2, 1));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(2140), 1, 2));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(2154), 1, 2));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1842), 2, 1));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1864), 2, 1));

            //构建第二行头部
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(2168)));
            // Second heading row: four single cells sit under the two two-column headings, filling
            // the gaps beside the row-spanning cells.
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(2178)));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(2168)));
            headrtable.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(2178)));

            // The nested header enters the outer table as one cell spanning all 12 columns,
            // becoming the row that HeaderRows repeats.
            pdfGenerate.AddToCell2_NoBorder(headrtable, 1, 12);
            return pdfTable;
        }
    }
}
