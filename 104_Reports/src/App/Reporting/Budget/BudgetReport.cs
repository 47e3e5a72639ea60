/*
 * Builds two PDF report sections from database rows: a detail section and a summary section, each
 * a five-column table. Both public methods follow the same order. They create a section under
 * glc.chap, write an 18-point centred title and a 9-point caption joining glc.strDwgcMC and
 * glc.strDwgcBH, and build the table with its header row. They then query rows filtered by
 * glc.strDwgcBH, append five cells per row, attach the table and call NewSectionPage. SetFont
 * takes no cell or table, so the order of SetFont calls decides how header and body cells look.
 */
using System;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reporting.Budget
{
    class BudgetReport
    {
        /// <summary>
        /// Column widths are relative: 1, 4, 6, 1.5 and 2 sum to 14.5, so the third column gets
        /// 6/14.5, about 41% of the width. HeaderRows = 1 makes iText repeat the first row on each
        /// page the table spans, so these five header cells must be the first cells added after the
        /// table is created.
        /// </summary>
        static PdfPTable CreateBudgetTable(PDFGenerate o)
        {
            o.SetFont(StringResources.qt(458992), 9, Font.BOLD);
            float[] a = new float[] { 1, 4, 6, 1.5f, 2 };
            PdfPTable x4 = o.CreatePDFTable(5, a);
            x4.HeaderRows = 1;
            o.AddToCell2(StringResources.qt(459000));
            o.AddToCell2(StringResources.qt(459008));
            o.AddToCell2(StringResources.qt(459020));
            o.AddToCell2(StringResources.qt(459032));
            o.AddToCell2(StringResources.qt(459046));
            return  x4;
        }
        public static void AddBudgetSection(PDFGenerate o, ElvaLio.GlobalCache glc)
        {
            string linid;
            string danhao;
            double meiping;
            double shuliang;
            double zongjia;
           
            Section chap1 = o.CreateSection(StringResources.qt(459060), 1, glc.chap);

            o.SetFont(StringResources.qt(459084), 18, Font.BOLD);
            o.AddInSection(o.CreateParagraph(Element.ALIGN_CENTER, StringResources.qt(459092)), chap1);

            o.SetFont(StringResources.qt(459116), 9);
            Phrase phrase2 = o.CreatePhrase(StringResources.qt(459124));
            Chunk chunk2 = o.CreateChunk(glc.strDwgcMC + StringResources.qt(459138) + glc.strDwgcBH + StringResources.qt(459144));
            o.AddInSection(o.AddChunk(phrase2, chunk2), chap1);
            PdfPTable x41 = CreateBudgetTable(o);
            o.SetFont(StringResources.qt(459150), 9);
            // Single quotes in glc.strDwgcBH are doubled, the SQL literal escape, so ab'c becomes
            // ab''c; a null value becomes an empty string instead of throwing.
            DataTable linTable1 = DataAccess.GetDataTable(glc, StringResources.qt(459158) + (glc.strDwgcBH ?? "").Replace("'", "''") + StringResources.qt(459228));
            foreach (DataRow dr in linTable1.Rows)
            {
                danhao = dr[StringResources.qt(459258)].ToString();
                linid = dr[StringResources.qt(459266)].ToString();
                // An empty value, including a database null whose ToString is empty, is replaced
                // by a fallback resource string before parsing. Any other text that is not a
                // number in the current culture makes double.Parse throw and stops the whole
                // section.
                meiping = double.Parse(dr[StringResources.qt(459274)].ToString() == "" ? StringResources.qt(459290) : dr[StringResources.qt(459282)].ToString());
                shuliang = double.Parse(dr[StringResources.qt(459296)].ToString() == "" ? StringResources.qt(459312) : dr[StringResources.qt(459304)].ToString());
                zongjia = double.Parse(dr[StringResources.qt(459318)].ToString() == "" ? StringResources.qt(459334) : dr[StringResources.qt(459326)].ToString());

                // Rows whose linid equals this marker string omit unit price and quantity. The two
                // empty cells keep the row at five columns, and zongjia is printed with plain
                // ToString, unrounded.
                if (linid == StringResources.qt(459340))
                {
                    o.AddToCell2(danhao);
                    o.AddToCell2_Left(linid, 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Right(zongjia.ToString(), 1, 1);
                }
                else
                {
                    // Every row must add exactly five cells, because the table fills cells row by
                    // row and a missing cell would shift all later values into the wrong columns.
                    o.AddToCell2(danhao);
                    o.AddToCell2_Left(linid, 1, 1);
                    // Rounding uses midpoint away from zero, so 3.125 becomes 3.13 rather than the
                    // 3.12 that the default to-even rounding gives.
                    o.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(meiping, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.TrimDouble(shuliang), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zongjia, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            o.AddInSection(x41, chap1);
            o.NewSectionPage(chap1);
        }
        static PdfPTable CreateBudgetSummaryTable(PDFGenerate o)
        {
            o.SetFont(StringResources.qt(459348), 9, Font.BOLD);
            float[] a = new float[] { 1, 4, 6, 1.5f, 2 };
            PdfPTable x4 = o.CreatePDFTable(5, a);
            x4.HeaderRows = 1;
            o.AddToCell2(StringResources.qt(459356));
            o.AddToCell2(StringResources.qt(459364));
            o.AddToCell2(StringResources.qt(459376));
            o.AddToCell2(StringResources.qt(459388));
            o.AddToCell2(StringResources.qt(459402));
            return x4;
        }
        /// <summary>
        /// Repeats AddBudgetSection step for step with its own resource keys for captions, query
        /// and column names, so a layout or parsing change made in one method is not carried over
        /// to the other.
        /// </summary>
        public static void AddBudgetSummarySection(PDFGenerate o, ElvaLio.GlobalCache glc)
        {
            string linid;
            string danhao;
            double meiping;
            double shuliang;
            double zongjia;

            Section chap1 = o.CreateSection(StringResources.qt(459416), 1, glc.chap);

            o.SetFont(StringResources.qt(459440), 18, Font.BOLD);
            o.AddInSection(o.CreateParagraph(Element.ALIGN_CENTER, StringResources.qt(459448)), chap1);

            o.SetFont(StringResources.qt(459472), 9);
            Phrase phrase2 = o.CreatePhrase(StringResources.qt(459480));
            Chunk chunk2 = o.CreateChunk(glc.strDwgcMC + StringResources.qt(459494) + glc.strDwgcBH + StringResources.qt(459500));
            o.AddInSection(o.AddChunk(phrase2, chunk2), chap1);
            PdfPTable x41 = CreateBudgetSummaryTable(o);
            o.SetFont(StringResources.qt(459506), 9);
            DataTable linTable1 = DataAccess.GetDataTable(glc, StringResources.qt(459514) + (glc.strDwgcBH ?? "").Replace("'", "''") + StringResources.qt(459584));
            foreach (DataRow dr in linTable1.Rows)
            {
                danhao = dr[StringResources.qt(459614)].ToString();
                linid = dr[StringResources.qt(459622)].ToString();
                meiping = double.Parse(dr[StringResources.qt(459630)].ToString() == "" ? StringResources.qt(459646) : dr[StringResources.qt(459638)].ToString());
                shuliang = double.Parse(dr[StringResources.qt(459652)].ToString() == "" ? StringResources.qt(459668) : dr[StringResources.qt(459660)].ToString());
                zongjia = double.Parse(dr[StringResources.qt(459674)].ToString() == "" ? StringResources.qt(459690) : dr[StringResources.qt(459682)].ToString());

                if (linid == StringResources.qt(459696))
                {
                    o.AddToCell2(danhao);
                    o.AddToCell2_Left(linid, 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Right(zongjia.ToString(), 1, 1);
                }
                else
                {
                    o.AddToCell2(danhao);
                    o.AddToCell2_Left(linid, 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(meiping, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.TrimDouble(shuliang), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zongjia, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            o.AddInSection(x41, chap1);
            o.NewSectionPage(chap1);
        }
    }
}
