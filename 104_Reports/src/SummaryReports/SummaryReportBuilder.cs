/*
 * Builds summary chapters. Each one reads rows from ReportDataSource.GetDataTable and looks up
 * three values per row with ReportDataSource.GetValue, deriving a fourth from them. It writes all
 * of these into a six-column PDF table closed by a total row. AddSummaryChapter and
 * AddRoundedSummaryChapter both use CreateSummaryTable for the two-level header and follow the
 * same order: create the chapter, add its heading and caption, fill the table through obj_pdf,
 * then add the table and the chapter. They differ in title key and rounding. The first leaves the
 * per-row evaluation figure unrounded and rounds the rest with Math.Round's default. The second
 * rounds every figure half away from zero.
 */
using System;
using System.Data;
using System.Data.OleDb;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace SummaryReports
{
    partial class SummaryReportBuilder
    {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static iTextSharp.text.pdf.PdfPTable CreateSummaryTable(Alvorio.ZTB.Core.PDFGenerate obj_pdf)
        {
            

            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 9F, 1);
            // Six widths summing to 17; the second column, at 5, is the widest.
            float[] tablewidth = new float[6] { 1f, 5f, 2f, 3f, 3f, 3f };
            iTextSharp.text.pdf.PdfPTable PDFTable = obj_pdf.CreatePDFTable(6, tablewidth);
            // iTextSharp repeats one header row per page; the three cells below and the
            // nested-table cell together form that row.
            PDFTable.HeaderRows = 1;
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(2134));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(3572));
            obj_pdf.AddToCell2(StringTable.kuGd29aLjO(2154));

            // A three-column table nested in the header. Its first cell is built with 1, 3,
            // matching its three columns, so it sits above the three sub-headings added after it.
            tablewidth = new float[3] { 1f, 1f, 1f };
            iTextSharp.text.pdf.PdfPTable PDFSubTable1 = obj_pdf.CreatePDFTable(tablewidth);
            PDFSubTable1.AddCell(obj_pdf.CreateCell2(StringTable.kuGd29aLjO(3588), 1, 3));
            PDFSubTable1.AddCell(obj_pdf.CreateCell2(StringTable.kuGd29aLjO(3602)));
            PDFSubTable1.AddCell(obj_pdf.CreateCell2(StringTable.kuGd29aLjO(3626)));
            PDFSubTable1.AddCell(obj_pdf.CreateCell2(StringTable.kuGd29aLjO(3634)));
            // Added with 1, 3 as well. Three plain header cells plus these three columns make the
            // six, and each data row later adds exactly six cells to match.
            obj_pdf.AddToCell2(PDFSubTable1, 1, 3);

            return PDFTable;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddSummaryChapter(Alvorio.ZTB.Core.PDFGenerate obj_pdf, ElvaLio.GlobalCache global_cache)
        {

            // One key names both the chapter and its heading paragraph; the heading is set at 18
            // and the body font goes back to 9.
            iTextSharp.text.Chapter chapter1 = obj_pdf.CreateChapter(StringTable.kuGd29aLjO(3644));
            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 18F, 1);
            obj_pdf.AddInChapter(obj_pdf.CreateParagraph(1,StringTable.kuGd29aLjO(3644)), chapter1);
            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 9F);


            iTextSharp.text.Phrase p1 = obj_pdf.CreatePhrase(StringTable.kuGd29aLjO(2190));
            // The caption text comes from GetValue with a fixed key rather than from a cache
            // field.
            Chunk chunk = obj_pdf.CreateChunk(ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(164424))); 
            obj_pdf.AddInChapter(obj_pdf.AddChunk(p1, chunk), chapter1);
            iTextSharp.text.pdf.PdfPTable PDFTable = CreateSummaryTable(obj_pdf);


            // The header used the three-argument SetFont; this reset gives body cells the
            // two-argument style.
            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 9F);
            // From each row, one column gives the printed label and another gives the middle part
            // of three GetValue keys built as prefix + value + suffix.
            DataTable bdt = ReportDataSource.GetDataTable(global_cache, StringTable.kuGd29aLjO(60500));

            // Count numbers printed rows from 1; dTotalMoney sums only the evaluation value, never
            // the derived columns.
            int Count = 1;
            double dTotalMoney = 0;
            double db_Evaluation_Money = 0;

            foreach (DataRow row in bdt.Rows)
            {
                string CSB_Srot_No = row[StringTable.kuGd29aLjO(3934)].ToString();
                // The same key is looked up twice, once to test for empty and once to parse. Empty
                // becomes a string-table default, while other non-numeric text makes double.Parse
                // throw under the current culture and stops the chapter.
                db_Evaluation_Money = double.Parse(ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(166226) + row[StringTable.kuGd29aLjO(7528)].ToString() + StringTable.kuGd29aLjO(166298)).ToString() == "" ? StringTable.kuGd29aLjO(628) : ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(166226) + row[StringTable.kuGd29aLjO(7528)].ToString() + StringTable.kuGd29aLjO(166298)).ToString());//评估值
                dTotalMoney += db_Evaluation_Money;
                double db_safety_Money = 0;
                string db_safety = ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(166336) + row[StringTable.kuGd29aLjO(7528)].ToString() + StringTable.kuGd29aLjO(10436));
                db_safety_Money = double.Parse(db_safety == "" ? StringTable.kuGd29aLjO(628) : db_safety);                
                double db_research_Money = 0;
                string db_research = ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(166636) + row[StringTable.kuGd29aLjO(7528)].ToString() + StringTable.kuGd29aLjO(10436));
                db_research_Money = double.Parse(db_research == "" ? StringTable.kuGd29aLjO(628) : db_research);                
                // Evaluation minus the two deductions, e.g. 1000 - 30 - 20 = 950; the result goes
                // negative when the deductions exceed the evaluation.
                double Money = db_Evaluation_Money - db_safety_Money  - db_research_Money;

                obj_pdf.AddToCell2(Count.ToString());
                obj_pdf.AddToCell2_Left(CSB_Srot_No, 1, 1);
                // Passed to ConvertJE unrounded, while the next three use Math.Round's default
                // to-even rule, under which 0.125 shows as 0.12.
                obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(db_Evaluation_Money.ToString()), 1, 1);  //评估值
                obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(db_safety_Money, 2).ToString()), 1, 1); //安全生产
                obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(db_research_Money,2).ToString()), 1, 1); //科研
                obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Money, 2).ToString()), 1, 1);  //替代人工支出
                Count++;
            }

            // Total row: an empty index cell, the label, the rounded sum and three empty cells
            // keep it at six cells. The sum is taken over unrounded values, so it can differ from
            // adding the printed figures.
            obj_pdf.AddToCell2("");
            obj_pdf.AddToCell2_Left(StringTable.kuGd29aLjO(3780), 1, 1);
            obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dTotalMoney,2).ToString()), 1, 1);
            obj_pdf.AddToCell2_Right("", 1, 1);
            obj_pdf.AddToCell2_Right("", 1, 1);
            obj_pdf.AddToCell2_Right("", 1, 1);

            // The table joins the chapter only after the total row, and the chapter goes to
            // obj_pdf after that.
            obj_pdf.AddInChapter(PDFTable, chapter1);

            obj_pdf.AddInChapter(chapter1, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddRoundedSummaryChapter(Alvorio.ZTB.Core.PDFGenerate obj_pdf, ElvaLio.GlobalCache global_cache)
        {

            // Same sequence as AddSummaryChapter, but under its own title key and with different
            // rounding.
            iTextSharp.text.Chapter chapter1 = obj_pdf.CreateChapter(StringTable.kuGd29aLjO(10852));
            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 18F, 1);
            obj_pdf.AddInChapter(obj_pdf.CreateParagraph(1, StringTable.kuGd29aLjO(10852)), chapter1);
            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 9F);


            iTextSharp.text.Phrase p1 = obj_pdf.CreatePhrase(StringTable.kuGd29aLjO(2190));
            Chunk chunk = obj_pdf.CreateChunk(ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(164424)));
            obj_pdf.AddInChapter(obj_pdf.AddChunk(p1, chunk), chapter1);
            iTextSharp.text.pdf.PdfPTable PDFTable = CreateSummaryTable(obj_pdf);


            obj_pdf.SetFont(StringTable.kuGd29aLjO(2126), 9F);
            DataTable bdt = ReportDataSource.GetDataTable(global_cache, StringTable.kuGd29aLjO(60500));

            int Count = 1;
            double dTotalMoney = 0;
            double db_Evaluation_Money = 0;

            foreach (DataRow row in bdt.Rows)
            {
                string CSB_Srot_No = row[StringTable.kuGd29aLjO(3934)].ToString();
                // Empty lookups fall back to the string-table default; other non-numeric text
                // throws and ends the chapter.
                db_Evaluation_Money = double.Parse(ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(166226) + row[StringTable.kuGd29aLjO(7528)].ToString() + StringTable.kuGd29aLjO(166298)).ToString() == "" ? StringTable.kuGd29aLjO(628) : ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(166226) + row[StringTable.kuGd29aLjO(7528)].ToString() + StringTable.kuGd29aLjO(166298)).ToString());//评估值
                dTotalMoney += db_Evaluation_Money;
                double db_safety_Money = 0;
                string db_safety = ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(166336) + row[StringTable.kuGd29aLjO(7528)].ToString() + StringTable.kuGd29aLjO(10436));
                db_safety_Money = double.Parse(db_safety == "" ? StringTable.kuGd29aLjO(628) : db_safety);
                double db_research_Money = 0;
                string db_research = ReportDataSource.GetValue(global_cache, StringTable.kuGd29aLjO(166636) + row[StringTable.kuGd29aLjO(7528)].ToString() + StringTable.kuGd29aLjO(10436));
                db_research_Money = double.Parse(db_research == "" ? StringTable.kuGd29aLjO(628) : db_research);
                // Same derivation as before: evaluation minus safety minus research, before any
                // rounding.
                double Money = db_Evaluation_Money - db_safety_Money - db_research_Money;

                obj_pdf.AddToCell2(Count.ToString());
                obj_pdf.AddToCell2_Left(CSB_Srot_No, 1, 1);
                // All four figures round half away from zero, so 0.125 prints as 0.13 where the
                // default rule gives 0.12.
                obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(db_Evaluation_Money,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);  //评估值
                obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(db_safety_Money,2,MidpointRounding.AwayFromZero).ToString()), 1, 1); //安全生产
                obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(db_research_Money,2,MidpointRounding.AwayFromZero).ToString()), 1, 1); //科研
                obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Money,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);  //替代人工支出
                Count++;
            }

            obj_pdf.AddToCell2("");
            obj_pdf.AddToCell2_Left(StringTable.kuGd29aLjO(3780), 1, 1);
            // Rounded the same way but summed from unrounded values: two rows of 0.125 each print
            // 0.13, yet the total prints 0.25.
            obj_pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dTotalMoney,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            obj_pdf.AddToCell2_Right("", 1, 1);
            obj_pdf.AddToCell2_Right("", 1, 1);
            obj_pdf.AddToCell2_Right("", 1, 1);

            // The table is attached once complete, then the chapter is handed over.
            obj_pdf.AddInChapter(PDFTable, chapter1);

            obj_pdf.AddInChapter(chapter1, true);
        }        

    }
}
