/*
 * Renders material tables into a PDF report. Each public Write method opens a section under
 * globalCache.chap and writes a large title plus a project-name line from globalCache.strDwgcMC.
 * It then asks a private builder for a table whose header row is already filled, adds one row per
 * qualifying XML item from globalCache.doc_temp, and ends with a 合计 row and a 本页小计 row. Cells are
 * appended one after another through the shared PDFGenerate instance, so each method's cell
 * sequence must match its table's column count exactly, or every later row shifts. WriteClzg and
 * WriteClzg_YLXDE filter and total rows the same way and differ only in column layout;
 * WriteClzg_Zjht has no remark column.
 */
using System;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.Xsl;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace PdfReports2
{
    /// <summary>
    /// Holds no state of its own: every method is static, and everything it reads or writes comes
    /// through the PDFGenerate and GlobalCache arguments.
    /// </summary>
    public class ReportSectionWriter5
    {
        /// <summary>
        /// Creates the 12-column table used by WriteClzg and fills its single header row. It writes
        /// three plain cells, then four two-column groups each built as a nested table (a title
        /// spanning both columns above two sub-headings), then 备注. Since 3 + 4×2 + 1 = 12, the
        /// header fills exactly one row. HeaderRows = 1 makes iTextSharp repeat that row on every
        /// page the table spans. The header font is left active, so callers must set the data font
        /// again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable BuildSupplyTableHeader(PDFGenerate pdf)
        {
            pdf.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 9f, 1);
            // Relative widths: the name column is five times as wide as the number column, and the
            // other columns are twice as wide.
            float[] array = new float[]
            {
                1f,
                5f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdf.CreatePDFTable(12, array);
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("材料名称");
            pdf.AddToCell2("单位");
            array = new float[] { 2f, 2f };
            // Each group is a small table of two equal columns; its first cell spans both columns,
            // giving a title above two sub-headings.
            PdfPTable nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("甲方供应", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("数量"));
            nestedTable.AddCell(pdf.CreateCell2("暂估价"));
            // Added with a span of two, so the group sits above the two data columns it labels
            // (columns 4–5 here).
            pdf.AddToCell2(nestedTable, 1, 2);
            array = new float[] { 2f, 2f };
            nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("市场调饬", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("（%）"));
            nestedTable.AddCell(pdf.CreateCell2("金额"));
            pdf.AddToCell2(nestedTable, 1, 2);
            array = new float[] { 2f, 2f };
            nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("不含税价（元）", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("（%）"));
            nestedTable.AddCell(pdf.CreateCell2("金额"));
            pdf.AddToCell2(nestedTable, 1, 2);
            array = new float[] { 2f, 2f };
            nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("含制价（元）", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("（%）"));
            nestedTable.AddCell(pdf.CreateCell2("金额"));
            pdf.AddToCell2(nestedTable, 1, 2);
            pdf.AddToCell2("备注");
            return pdfPTable;
        }
        /// <summary>
        /// Writes the 甲方供应材料表 section using the 12-column layout, one row per item whose a6 is "1",
        /// followed by two footer rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("甲方供应材料表", 1, globalCache.chap);
            pdfGenerate.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "甲方供应材料表"), section);
            pdfGenerate.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = BuildSupplyTableHeader(pdfGenerate);
            // Sets the plain 9pt font again after the header builder's three-argument call;
            // AddToCell2 takes no font, so data cells use whatever font was set last.
            pdfGenerate.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 9f);
            // Selects every 分部分项工程项 that has a 工料机 child, in document order. An empty result still
            // produces the header and both footer rows, each showing a sum of zero.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/标段/主体信息/工程量清单项/分部分项工程项[工料机]");
            // rowNo counts only printed rows: with three items where the second has an a6 other
            // than "1", the printed numbers are 1 and 2.
            int rowNo = 1;
            decimal total = 0m;
            // pageSubtotal feeds the 本页小计 row. It is one running sum over the whole loop, taken
            // from 金额 of items whose attribute 23 is "50".
            decimal pageSubtotal = 0m;
            // remark is assigned again for every printed row before it is used, so no value
            // carries over from one row to the next.
            string remark = "";
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                // GetAttribute returns an empty string for a missing attribute, so items without
                // a6 are skipped like any other value not equal to "1".
                if (xmlElement.GetAttribute("a6") == "1")
                {
                    if (xmlElement.GetAttribute("23") == "50")
                    {
                        // An empty 金额 is mapped to "0" before conversion; a non-empty value goes
                        // to GlobalCache.ToDecimal unchanged.
                        pageSubtotal += GlobalCache.ToDecimal((xmlElement.GetAttribute("金额") == "") ? "0" : xmlElement.GetAttribute("金额"));
                        remark = "甲";
                    }
                    else
                    {
                        remark = xmlElement.GetAttribute("备注");
                    }
                    // Twelve cells per item, in header order: number, name (a7 followed by a8),
                    // unit a9, id.1 under 数量, an empty 暂估价, then （%） and 金额 under the second
                    // group, four blanks for the last two groups, and the remark.
                    pdfGenerate.AddToCell2(rowNo.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("a7") + xmlElement.GetAttribute("a8"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("a9"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("id.1")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("（%）")), 1, 1);
                    // total sums 金额 over every printed row, while the 金额 cell shows the raw string
                    // passed through ConvertJE.
                    total += GlobalCache.ToDecimal((xmlElement.GetAttribute("金额").ToString() == "") ? "0" : xmlElement.GetAttribute("金额").ToString());
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("金额").ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left(remark, 1, 1);
                    rowNo++;
                }
            }
            // Footer: two rows of 12 cells written as one run of 24. The first row has a blank,
            // 合计, four blanks, the rounded total in column 7 (the summed 金额 column), then five
            // blanks. The sixth trailing blank opens the second row, whose 本页小计 figure also lands
            // in column 7.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("合计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds half away from zero to two places: 1234.565 becomes 1234.57, where the
            // default banker's rounding would give 1234.56.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("本页小计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(pageSubtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is placed in the section only after all of its cells, footer included,
            // have been appended.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Same header pattern with 13 columns. The fourth group uses wider 3:3 columns, and
        /// 暂估合价（元） is inserted before 备注, so 3 + 4×2 + 2 = 13. The 甲方供应 group's sub-headings here
        /// are 数量(%) and 暂估单价.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable BuildSupplyTableHeaderYlxde(PDFGenerate pdf)
        {
            pdf.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 9f, 1);
            float[] array = new float[13]
            {
                1f,
                5f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                3f,
                3f,
                3f,
                2f
            };
            PdfPTable pdfPTable = pdf.CreatePDFTable(13, array);
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("材料名称");
            pdf.AddToCell2("单位");
            array = new float[] { 2f, 2f };
            PdfPTable nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("甲方供应", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("数量(%)"));
            nestedTable.AddCell(pdf.CreateCell2("暂估单价"));
            pdf.AddToCell2(nestedTable, 1, 2);
            array = new float[] { 2f, 2f };
            nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("市场调饬", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("（%）"));
            nestedTable.AddCell(pdf.CreateCell2("金额"));
            pdf.AddToCell2(nestedTable, 1, 2);
            array = new float[] { 2f, 2f };
            nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("不含税价（元）", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("（%）"));
            nestedTable.AddCell(pdf.CreateCell2("金额"));
            pdf.AddToCell2(nestedTable, 1, 2);
            array = new float[] { 3f, 3f };
            nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("含税价（元）", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("（%）"));
            nestedTable.AddCell(pdf.CreateCell2("金额"));
            pdf.AddToCell2(nestedTable, 1, 2);
            pdf.AddToCell2("暂估合价（元）");
            pdf.AddToCell2("备注");
            return pdfPTable;
        }

        /// <summary>
        /// Same flow, filtering and sums as WriteClzg, but for the 13-column layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteClzg_YLXDE(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("甲方供应材料表", 1, globalCache.chap);
            pdfGenerate.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "甲方供应材料表"), section);
            pdfGenerate.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = BuildSupplyTableHeaderYlxde(pdfGenerate);
            pdfGenerate.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 9f);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/标段/主体信息/工程量清单项/分部分项工程项[工料机]");
            int rowNo = 1;
            decimal total = 0m;
            decimal pageSubtotal = 0m;
            string remark = "";
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlElement.GetAttribute("a6") == "1")
                {
                    if (xmlElement.GetAttribute("23") == "50")
                    {
                        pageSubtotal += GlobalCache.ToDecimal((xmlElement.GetAttribute("金额") == "") ? "0" : xmlElement.GetAttribute("金额"));
                        remark = "甲";
                    }
                    else
                    {
                        remark = xmlElement.GetAttribute("备注");
                    }
                    // Thirteen cells per item. The five blanks after 金额 cover the 不含税价 and 含税价
                    // groups and the 暂估合价 column, and the remark lands under 备注.
                    pdfGenerate.AddToCell2(rowNo.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("a7") + xmlElement.GetAttribute("a8"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("a9"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("id.1")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("（%）")), 1, 1);
                    total += GlobalCache.ToDecimal((xmlElement.GetAttribute("金额").ToString() == "") ? "0" : xmlElement.GetAttribute("金额").ToString());
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("金额").ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left(remark, 1, 1);
                    rowNo++;
                }
            }
            // Footer of 26 cells with both figures in column 7. The seven blanks after the total
            // finish the 合计 row (six) and open the 本页小计 row (one).
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("合计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("本页小计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(pageSubtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Creates the 8-column table for WriteClzg_Zjht. Here 甲方供应 is a single plain cell,
        /// followed by two two-column groups, so 3 + 1 + 2×2 = 8; there is no remark column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable BuildZjhtTableHeader(PDFGenerate pdf)
        {
            pdf.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 9f, 1);
            float[] array = new float[]
            {
                1f,
                5f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdf.CreatePDFTable(8, array);
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("材料名称");
            pdf.AddToCell2("单位");
            pdf.AddToCell2("甲方供应");
            array = new float[] { 2f, 2f };
            PdfPTable nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("不含税价（元）", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("（%）"));
            nestedTable.AddCell(pdf.CreateCell2("金额"));
            pdf.AddToCell2(nestedTable, 1, 2);
            array = new float[] { 2f, 2f };
            nestedTable = pdf.CreatePDFTable(array);
            nestedTable.AddCell(pdf.CreateCell2("含制价（元）", 1, 2));
            nestedTable.AddCell(pdf.CreateCell2("（%）"));
            nestedTable.AddCell(pdf.CreateCell2("金额"));
            pdf.AddToCell2(nestedTable, 1, 2);
            return pdfPTable;
        }

        /// <summary>
        /// Writes the 专用及甲供材料表 section with the same filtering and sums as WriteClzg, but with 8
        /// cells per row and no remark. id.1 goes under 甲方供应, （%） and 金额 go under the 不含税价 group,
        /// and two blanks fill the 含制价 group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteClzg_Zjht(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("专用及甲供材料表", 1, globalCache.chap);
            pdfGenerate.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专用及甲供材料表"), section);
            pdfGenerate.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = BuildZjhtTableHeader(pdfGenerate);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/标段/主体信息/工程量清单项/分部分项工程项[工料机]");
            int rowNo = 1;
            decimal total = 0m;
            decimal pageSubtotal = 0m;
            // The font is set after the query, but still before any data cell is appended, which
            // is all the cells depend on.
            pdfGenerate.SetFont("c:\\windows\\fonts\\simsun.ttc,1", 9f);
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlElement.GetAttribute("a6") == "1")
                {
                    if (xmlElement.GetAttribute("23") == "50")
                    {
                        pageSubtotal += GlobalCache.ToDecimal((xmlElement.GetAttribute("金额") == "") ? "0" : xmlElement.GetAttribute("金额"));
                    }
                    pdfGenerate.AddToCell2(rowNo.ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("a7") + xmlElement.GetAttribute("a8"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("a9"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("id.1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("（%）")), 1, 1);
                    total += GlobalCache.ToDecimal((xmlElement.GetAttribute("金额").ToString() == "") ? "0" : xmlElement.GetAttribute("金额").ToString());
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("金额").ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    rowNo++;
                }
            }
            // Footer: the 合计 row puts the total in column 6, the 金额 column in this layout. The
            // three blanks after it finish that row (two) and start the 本页小计 row (one), whose
            // figure also lands in column 6.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("合计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("本页小计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(pageSubtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
