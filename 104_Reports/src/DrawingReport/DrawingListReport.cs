/*
 * Writes chapter six, the sub-item bill of quantities, in two layouts that run the same query for
 * the current single project. Each public method creates the section and heading and writes the
 * project name and number line. It then builds a five-column table with a repeating header from
 * its private helper, adds one row per record, and ends with a total row of the summed FXGCZJ
 * amounts. AddDrawingSection prints the quantity as stored and the total without formatting.
 * AddRoundedDrawingSection rounds every number to two decimals away from zero and formats each
 * through ConvertFl or ConvertJE.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Data;
using System.Text;

namespace DrawingReport
{
    internal class DrawingListReport
    {
        /// <summary>
        /// HeaderRows = 1 makes iTextSharp repeat the first row on each page the table runs onto,
        /// so the five header cells must be the first added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDrawingTable(PDFGenerate o)
        {
            o.SetFont("c:/windows/fonts/simhei.ttf", 9, 1);
            // Relative parts summing to 16.5; the name column takes 5.5 of them, a third of the
            // width.
            float[] widths = new float[] { 1f, 5.5f, 4, 3, 3 };
            PdfPTable table = o.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("分项工程量清单子目名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量单价 (元/方)");
            o.AddToCell2("金额 (元)");

            return table;
        }

        /// <summary>
        /// Empty cells are read as 0, and with no rows the table has only its header and a total of
        /// 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDrawingSection(PDFGenerate o, GlobalCache s)
        {
            int i = 1;

            string strFXGCMC = "";//分项工程名称
            // iGCLDanjia holds FXGCL, iGCLToTal holds FXGCDJ and iGCDanjia holds FXGCZJ, as the
            // parse lines show; go by the column, not the name.
            double iGCLDanjia = 0;//工程量
            double iGCLToTal = 0;//工程量单价
            double iGCDanjia = 0;//合价

            double iChapTotal = 0;//章节合价

            Section chapter = o.CreateSection("六、分项工程（最小单元工程）量清单", 1, s.chap);
            o.SetFont("c:/windows/fonts/simhei.ttf", 18, 1);
            o.AddInSection(o.CreateParagraph(1, "六、分项工程（最小单元工程）量清单"), chapter);//标题
            o.SetFont("c:/windows/fonts/simhei.ttf", 9);
            iTextSharp.text.Phrase phrase = o.CreatePhrase("单项工程：");
            Chunk chunk = o.CreateChunk(s.strDwgcMC + "       第" + s.strDwgcBH + "章");
            o.AddInSection(o.AddChunk(phrase, chunk), chapter);
            PdfPTable table = CreateDrawingTable(o);
            o.SetFont("c:/windows/fonts/simhei.ttf", 9);
            StringBuilder sqlbuilder = new StringBuilder();
            sqlbuilder.Append(ResourceStrings.ResourceStrings.GetString(11054) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(11120));
            DataTable dt = DataAccess.DataQueries.GetDataTable(s, sqlbuilder.ToString());
            foreach (DataRow dr in dt.Rows)
            {
                strFXGCMC = dr["FXGCMC"].ToString();                                                                //分项工程名称
                iGCLDanjia = double.Parse(dr["FXGCL"].ToString() == "" ? "0" : dr["FXGCL"].ToString());    //工程量
                iGCLToTal = double.Parse(dr["FXGCDJ"].ToString() == "" ? "0" : dr["FXGCDJ"].ToString());   //工程量单价
                iGCDanjia = double.Parse(dr["FXGCZJ"].ToString() == "" ? "0" : dr["FXGCZJ"].ToString());    //合价

                // The total adds unrounded amounts, so it can differ by a cent from the sum of the
                // rounded cells.
                iChapTotal = iChapTotal + iGCDanjia;

                o.AddToCell2(i.ToString() + "");
                o.AddToCell2_Left(strFXGCMC, 1, 1);
                // The quantity is printed with plain double.ToString and no rounding, e.g. 12.5
                // stays 12.5 while one third prints every digit.
                o.AddToCell2_Right(iGCLDanjia.ToString(), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(iGCLToTal, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iGCDanjia, 2).ToString()), 1, 1);
                i++;
            }

            // The 4 here and the one value cell fill the table's five columns.
            o.AddToCell2("合    计", 1, 4);
            // This total uses default round-half-to-even and is not passed through ConvertJE,
            // unlike the amount cells above it.
            o.AddToCell2_Right(Math.Round(iChapTotal, 2).ToString(), 1, 1);
            o.AddInSection(table, chapter);
            o.NewSectionPage(chapter);//新的一面
        }

        /// <summary>
        /// Same layout and widths as CreateDrawingTable; only the third header text differs, naming
        /// that column as quantity in cubic metres.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateRoundedDrawingTable(PDFGenerate o)
        {
            o.SetFont("c:/windows/fonts/simhei.ttf", 9, 1);
            float[] widths = new float[] { 1f, 5.5f, 4, 3, 3 };
            PdfPTable table = o.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("分项工程量清单子目名称");
            o.AddToCell2("数量 (方)");
            o.AddToCell2("工程量单价 (元/方)");
            o.AddToCell2("金额 (元)");
            return table;
        }

        /// <summary>
        /// Runs the same query as AddDrawingSection but rounds and formats every number, including
        /// the quantity and the total.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddRoundedDrawingSection(PDFGenerate o, GlobalCache s)
        {
            int i = 1;

            string strFXGCMC = "";//分项工程名称
            double iGCLDanjia = 0;//工程量
            double iGCLToTal = 0;//工程量单价
            double iGCDanjia = 0;//合价

            double iChapTotal = 0;//章节合价

            Section chapter = o.CreateSection("六、分项工程（基础及支护工程）量清单(盾构工作井、盾构陆上基础)", 1, s.chap);//标题
            o.SetFont("c:/windows/fonts/simhei.ttf", 18, 1);
            o.AddInSection(o.CreateParagraph(1, "六、分项工程（基础及支护工程）量清单(盾构工作井、盾构陆上基础)"), chapter);

            o.SetFont("c:/windows/fonts/simhei.ttf", 9);
            iTextSharp.text.Phrase phrase = o.CreatePhrase("单项工程：");
            Chunk chunk = o.CreateChunk(s.strDwgcMC + "       第" + s.strDwgcBH + "章");
            o.AddInSection(o.AddChunk(phrase, chunk), chapter);
            PdfPTable table = CreateRoundedDrawingTable(o);
            o.SetFont("c:/windows/fonts/simhei.ttf", 9);
            StringBuilder sqlbuilder = new StringBuilder();
            sqlbuilder.Append(ResourceStrings.ResourceStrings.GetString(11054) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(11120));
            DataTable dt = DataAccess.DataQueries.GetDataTable(s, sqlbuilder.ToString());
            foreach (DataRow dr in dt.Rows)
            {
                strFXGCMC = dr["FXGCMC"].ToString();                                                                //分项工程名称
                iGCLDanjia = double.Parse(dr["FXGCL"].ToString() == "" ? "0" : dr["FXGCL"].ToString());    //工程量
                iGCLToTal = double.Parse(dr["FXGCDJ"].ToString() == "" ? "0" : dr["FXGCDJ"].ToString());   //工程量单价
                iGCDanjia = double.Parse(dr["FXGCZJ"].ToString() == "" ? "0" : dr["FXGCZJ"].ToString());    //合价

                iChapTotal += iGCDanjia;

                o.AddToCell2(i.ToString() + "");
                o.AddToCell2_Left(strFXGCMC, 1, 1);
                // AwayFromZero rounds a tie upward in size, e.g. 0.125 gives 0.13, where default
                // rounding would give 0.12.
                o.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(iGCLDanjia, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(iGCLToTal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iGCDanjia, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                i++;
            }

            o.AddToCell2("合    计", 1, 4);
            // The total is rounded the same way and formatted with ConvertJE, matching the amount
            // column.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iChapTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddInSection(table, chapter);
            o.NewSectionPage(chapter);//新的一面
        }
    }
}
