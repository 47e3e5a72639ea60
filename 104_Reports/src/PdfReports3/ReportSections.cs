/*
 * Renders three material-cost chapters of a PDF report with iTextSharp, each built the same way. A
 * writer opens a section under globalCache.chap, adds an 18-point title and the project-name line,
 * and asks its paired header builder for the table. It then fills rows from the list elements of
 * globalCache.doc_temp, appends two summary rows and places the finished table in the section.
 * Builders and writers share pdfGenerate's current font and the table it is filling, so the header
 * must be built before any data cell and the font reset afterwards. Each row is a flat run of
 * cells whose count matches the column count, or later cells shift into the wrong columns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using static PdfReports3.Util;

namespace PdfReports3
{
    /// <summary>
    /// Holds no state; every method works through the PDFGenerate instance it is given.
    /// </summary>
    public class ReportSections
    {
        /// <summary>
        /// Builds the twelve-column header for the 材料设备费 chapter: three plain captions, four nested
        /// two-column tables each passed to AddToCell2 with 1, 2, and 备注, which gives 3 + 4×2 + 1 =
        /// 12 columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateMaterialTable(PDFGenerate pdfGenerate)
        {
            // Leaves the bold 9-point font active on return, so callers reset it before writing
            // data rows.
            pdfGenerate.SetFont(SimHeiBaseFont, 9, Font.BOLD);
            // Twelve relative widths, one per column; the item-name column gets 5 parts and the
            // index column 1.
            float[] widths = { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            // iTextSharp repeats the first row, the caption row built below, at the top of each
            // page the table breaks onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("清单项目名称");
            pdfGenerate.AddToCell2("计量批次");

            // Each nested table is two columns wide; its first cell, made with 1, 2, heads the
            // pair of sub-captions beneath it.
            widths = new float[] { 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("合价", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("合同"));
            table1.AddCell(pdfGenerate.CreateCell2("截止当前周期累计"));
            pdfGenerate.AddToCell2(table1, 1, 2);

            widths = new float[] { 2f, 2f };
            table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("增减金额", 1, 2));
            // Data rows put htje and dqzjhj into this pair, the sixth and seventh columns of the
            // outer table.
            table1.AddCell(pdfGenerate.CreateCell2("htje"));
            table1.AddCell(pdfGenerate.CreateCell2("dqzjhj"));
            pdfGenerate.AddToCell2(table1, 1, 2);

            widths = new float[] { 2f, 2f };
            table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("索赔金额", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("htje"));
            table1.AddCell(pdfGenerate.CreateCell2("dqzjhj"));
            pdfGenerate.AddToCell2(table1, 1, 2);

            widths = new float[] { 2f, 2f };
            table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("应支付金额", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("htje"));
            table1.AddCell(pdfGenerate.CreateCell2("dqzjhj"));
            pdfGenerate.AddToCell2(table1, 1, 2);
            pdfGenerate.AddToCell2("备注");

            // The returned table is the one AddToCell2 has been filling; the writer keeps adding
            // cells without passing it back.
            return table;
        }
        /// <summary>
        /// Writes the 材料设备费 chapter: one row per list element numbered from 1, then a 分部小计 row with
        /// the rounded sum of dqzjhj and a 工反款 row with totaBCX, both amounts in the seventh
        /// column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section chapter = pdfGenerate.CreateSection("材料设备费", 1, globalCache.chap);

            pdfGenerate.SetFont(SimHeiBaseFont, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料设备费"), chapter);
            pdfGenerate.SetFont(SimHeiBaseFont, 9);
            // The project-name line is a fixed caption phrase with strDwgcMC appended as a chunk;
            // it is added before the table, so it prints above it.
            Phrase paraX = pdfGenerate.CreatePhrase("工程名称： ");
            Chunk chunkX = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(paraX, chunkX), chapter);
            PdfPTable tableX = CreateMaterialTable(pdfGenerate);

            // The header builder left the font bold; data cells need the regular 9-point font, so
            // this call must come after CreateMaterialTable.
            pdfGenerate.SetFont(SimHeiBaseFont, 9);
            // A bare name in SelectNodes matches only elements, so the cast to XmlElement below
            // holds; with no matches the loop is skipped and both summary rows still print, with a
            // total of 0.
            XmlNodeList rownodesX = globalCache.doc_temp.SelectNodes("list");
            // xhX is the displayed row number, totalXjX accumulates dqzjhj across rows, and
            // totaBCX is only read when the 工反款 row is printed.
            int xhX = 1; decimal totalXjX = 0; decimal totaBCX = 0;
            for (int i = 0; i < rownodesX.Count; i++)
            {
                XmlNode rownode = rownodesX[i];
                XmlElement ele = (XmlElement)rownode;
                // Twelve cells per row: index, name with yt appended, j1, two blank 合价 cells,
                // htje, dqzjhj, four blanks, and 备注.
                pdfGenerate.AddToCell2((xhX++).ToString());
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("name") + ele.GetAttribute("yt"), 1, 1);
                pdfGenerate.AddToCell2(ele.GetAttribute("j1"));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("htje")), 1, 1);
                // GetAttribute returns an empty string for a missing attribute, so an empty value
                // is swapped for "0.0" before ToDecimal; the next cell still prints the raw text
                // through ConvertJE.
                totalXjX += PdfWriterDialog.GlobalCache.ToDecimal(ele.GetAttribute("dqzjhj").ToString() == "" ? "0.0" : ele.GetAttribute("dqzjhj").ToString());
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("dqzjhj").ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("备注"), 1, 1);
            }
            // The first summary row runs from this blank through the fifth blank after the rounded
            // total, which lands in the seventh column, under dqzjhj.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("分部小计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds to two places away from zero: summed values 10.005 and 2.5 give 12.505,
            // printed as 12.51, where banker's rounding would give 12.50.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalXjX, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Six blanks follow the total, not five: this last one is the first cell of the 工反款
            // row, which again puts its amount in column seven.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("工反款", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totaBCX, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table goes into the section only after every header, data and summary cell has
            // been written.
            pdfGenerate.AddInSection(tableX, chapter);
            pdfGenerate.NewSectionPage(chapter);
        }
        /// <summary>
        /// Thirteen-column variant of the material header: 应支付金额 becomes a single plain column
        /// before 备注, so 3 + 4×2 + 2 = 13, and the 索赔 pair and 应支付金额 get width 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateMaterialQuotaTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(SimHeiBaseFont, 9, Font.BOLD);
            float[] widths = { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 3f, 3f, 3f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(13, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("清单项目名称");
            pdfGenerate.AddToCell2("计量批次");

            widths = new float[] { 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);
            // Under 合价 the sub-captions are 单价 and 合价; data rows leave both of these columns
            // blank.
            table1.AddCell(pdfGenerate.CreateCell2("合价", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("单价"));
            table1.AddCell(pdfGenerate.CreateCell2("合价"));
            pdfGenerate.AddToCell2(table1, 1, 2);

            widths = new float[] { 2f, 2f };
            table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("计量价（不含暂估价）", 1, 2));
            // Data rows fill this pair, columns six and seven, with htje and dqzjhj.
            table1.AddCell(pdfGenerate.CreateCell2("htje"));
            table1.AddCell(pdfGenerate.CreateCell2("dqzjhj"));
            pdfGenerate.AddToCell2(table1, 1, 2);

            widths = new float[] { 2f, 2f };
            table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("增减金额", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("htje"));
            table1.AddCell(pdfGenerate.CreateCell2("dqzjhj"));
            pdfGenerate.AddToCell2(table1, 1, 2);

            widths = new float[] { 3f, 3f };
            table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("索赔（费用）增加", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("htje"));
            table1.AddCell(pdfGenerate.CreateCell2("dqzjhj"));
            pdfGenerate.AddToCell2(table1, 1, 2);

            // A single cell here, unlike the nested pair used under this caption in
            // CreateMaterialTable.
            pdfGenerate.AddToCell2("应支付金额");
            pdfGenerate.AddToCell2("备注");

            return table;
        }
        /// <summary>
        /// Same flow as WriteClzg but against the 13-column header, so each data row and each
        /// summary row carries one more blank after dqzjhj.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg_YLXDE(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section chapter = pdfGenerate.CreateSection("材料设备费", 1, globalCache.chap);

            pdfGenerate.SetFont(SimHeiBaseFont, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料设备费"), chapter);
            pdfGenerate.SetFont(SimHeiBaseFont, 9);
            Phrase paraX = pdfGenerate.CreatePhrase("工程名称： ");
            Chunk chunkX = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(paraX, chunkX), chapter);
            // The cell counts below assume the 13 columns of CreateMaterialQuotaTable; pairing it
            // with another header would misalign every row.
            PdfPTable tableX = CreateMaterialQuotaTable(pdfGenerate);

            // Resets the bold font left by the header builder before any data cell is written.
            pdfGenerate.SetFont(SimHeiBaseFont, 9);
            XmlNodeList rownodesX = globalCache.doc_temp.SelectNodes("list");
            int xhX = 1; decimal totalXjX = 0; decimal totaBCX = 0;
            for (int i = 0; i < rownodesX.Count; i++)
            {
                XmlNode rownode = rownodesX[i];
                XmlElement ele = (XmlElement)rownode;
                // Thirteen cells per row: five blanks fall between dqzjhj and 备注, covering the
                // 增减金额 and 索赔 pairs and 应支付金额.
                pdfGenerate.AddToCell2((xhX++).ToString());
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("name") + ele.GetAttribute("yt"), 1, 1);
                pdfGenerate.AddToCell2(ele.GetAttribute("j1"));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("htje")), 1, 1);
                // Same substitution of "0.0" for an empty value as in WriteClzg, so a row without
                // dqzjhj adds nothing to the subtotal.
                totalXjX += PdfWriterDialog.GlobalCache.ToDecimal(ele.GetAttribute("dqzjhj").ToString() == "" ? "0.0" : ele.GetAttribute("dqzjhj").ToString());
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("dqzjhj").ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("备注"), 1, 1);
            }
            // The first summary row ends at the sixth blank after the total; the seventh blank
            // opens the 工反款 row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("分部小计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalXjX, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // First cell of the 工反款 row, whose amount again lands in column seven.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("工反款", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totaBCX, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(tableX, chapter);
            pdfGenerate.NewSectionPage(chapter);
        }

        /// <summary>
        /// Eight-column header for the 甲供 chapter: four plain captions, then two nested pairs,
        /// giving 4 + 2×2 = 8, with no 备注 column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateOwnerSupplyTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(SimHeiBaseFont, 9, Font.BOLD);
            float[] widths = { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("清单项目名称");
            pdfGenerate.AddToCell2("计量批次");
            // 合价 is a single column here, and data rows leave it blank.
            pdfGenerate.AddToCell2("合价");

            widths = new float[] { 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("应扣回总价", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("htje"));
            table1.AddCell(pdfGenerate.CreateCell2("dqzjhj"));
            pdfGenerate.AddToCell2(table1, 1, 2);

            widths = new float[] { 2f, 2f };
            table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("应扣退甲供材料总价", 1, 2));
            table1.AddCell(pdfGenerate.CreateCell2("htje"));
            table1.AddCell(pdfGenerate.CreateCell2("dqzjhj"));
            pdfGenerate.AddToCell2(table1, 1, 2);
            return table;
        }
        /// <summary>
        /// Writes the 材料设备甲供款 chapter over the eight-column header: htje and dqzjhj fall under
        /// 应扣回总价, and the 应扣退甲供材料总价 pair stays blank.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg_Zjht(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section chapter = pdfGenerate.CreateSection("材料设备甲供款", 1, globalCache.chap);

            pdfGenerate.SetFont(SimHeiBaseFont, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料设备甲供款"), chapter);
            pdfGenerate.SetFont(SimHeiBaseFont, 9);
            Phrase paraX = pdfGenerate.CreatePhrase("工程名称： ");
            Chunk chunkX = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(paraX, chunkX), chapter);
            PdfPTable tableX = CreateOwnerSupplyTable(pdfGenerate);

            // Nodes are selected before the font reset here, unlike in the other writers; the
            // reset still comes before every data cell, which is the order that matters.
            XmlNodeList rownodesX = globalCache.doc_temp.SelectNodes("list");
            int xhX = 1; decimal totalXjX = 0; decimal totaBCX = 0;
            pdfGenerate.SetFont(SimHeiBaseFont, 9);
            for (int i = 0; i < rownodesX.Count; i++)
            {
                XmlNode rownode = rownodesX[i];
                XmlElement ele = (XmlElement)rownode;
                // xhX is printed first and incremented at the end of the loop body, giving the
                // same 1, 2, 3 numbering as the post-increment in the other writers.
                pdfGenerate.AddToCell2(xhX.ToString());
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("name") + ele.GetAttribute("yt"), 1, 1);
                pdfGenerate.AddToCell2(ele.GetAttribute("j1"));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("htje")), 1, 1);
                totalXjX += PdfWriterDialog.GlobalCache.ToDecimal(ele.GetAttribute("dqzjhj").ToString() == "" ? "0.0" : ele.GetAttribute("dqzjhj").ToString());
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("dqzjhj").ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                xhX++;
            }
            // With eight columns, the 分部小计 total sits in column six under dqzjhj; three blanks
            // follow it, and the last of them opens the 工反款 row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("分部小计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalXjX, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("工反款", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totaBCX, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table is placed and the chapter closed the same way as in the other two writers.
            pdfGenerate.AddInSection(tableX, chapter);
            pdfGenerate.NewSectionPage(chapter);
        }
    }
}
