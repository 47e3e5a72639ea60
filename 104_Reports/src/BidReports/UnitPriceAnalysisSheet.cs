/*
 * Renders the composite unit-price analysis for the current project into a new PDF section. For
 * each Qdxm row with lb 1, in id order, WriteUnitPriceAnalysis writes an item row. It then runs a
 * second query for that item's QdxDezj rows and writes one sub-row per result. The item's number,
 * code, name and a blank content cell span the item row plus all its sub-rows, so each sub-row
 * supplies only the other nine of the thirteen columns. The table is then added to the section and
 * a new section page started.
 */
using System;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace BidReports
{
    class UnitPriceAnalysisSheet
    {
        /// <summary>
        /// Thirteen single heading cells, one per column. The composite unit price heading breaks
        /// onto two lines, and HeaderRows = 1 repeats the row on every page.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9.0f, Font.BOLD);

            float[] widths = { 1.0f, 4.0f, 3.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable table11 = pdfGenerate.CreatePDFTable(13, widths);
            table11.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("工程内容");
            pdfGenerate.AddToCell2("定额编号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("人工费");
            pdfGenerate.AddToCell2("材料费");
            pdfGenerate.AddToCell2("机械费");
            pdfGenerate.AddToCell2("管理费");
            pdfGenerate.AddToCell2("利润");
            pdfGenerate.AddToCell2("风险费");
            pdfGenerate.AddToCell2("综合\n单价");

            return table11;
        }
        /// <summary>
        /// Rounds to three decimals with banker's rounding, e.g. "8.0005" gives "8.000"; unparsable
        /// text is returned unchanged.
        /// </summary>
        private static String convert(String s)
        {
            try
            {
                decimal d = Convert.ToDecimal(s);
                d = Math.Round(d, 3);
                return d.ToString("0.000");
            }
            catch
            {
                return s;

            }
        }

        public static void WriteUnitPriceAnalysis(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // j numbers the items, not their sub-rows.
            int j = 1;
            String qdbm, qdmc, qdxmtz, dw;
            Double rgf, clf, jxf, glf, lr, fxf, zhdj;

            Section section = pdfGenerate.CreateSection("分部分项工程量清单综合单价分析表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单综合单价分析表"), section);
            pdfGenerate.SetFont("宋体", 9.0f);
            Phrase pr11 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk cr11 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pr11, cr11), section);

            PdfPTable table11 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9.0f);

            // Only lb 1 rows are analysed. Quotes in the project number are doubled for the SQL
            // literal, and id order is the printed order.
            DataTable dtQd = ElvaLio.Common.GetDataTable(globalCache, "select * from Qdxm where bh = '" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "' and lb=1 order by id");

            foreach (DataRow row in dtQd.Rows)
            {
                qdbm = row["Qdbm"].ToString();
                qdmc = row["Mc"].ToString();
                qdxmtz = row["Xmtz"].ToString();
                dw = row["Dw"].ToString();
                // Empty fields count as 0; non-numeric text makes Double.Parse throw.
                rgf = Double.Parse(row["Rgf"].ToString() == "" ? "0" : row["Rgf"].ToString());
                clf = Double.Parse(row["Clf"].ToString() == "" ? "0" : row["Clf"].ToString());
                jxf = Double.Parse(row["Jxf"].ToString() == "" ? "0" : row["Jxf"].ToString());
                glf = Double.Parse(row["Glf"].ToString() == "" ? "0" : row["Glf"].ToString());
                lr = Double.Parse(row["Lr"].ToString() == "" ? "0" : row["Lr"].ToString());
                fxf = Double.Parse(row["Fxf"].ToString() == "" ? "0" : row["Fxf"].ToString());
                zhdj = Double.Parse(row["Zhdj"].ToString() == "" ? "0" : row["Zhdj"].ToString());
                // i becomes the row span of the item's first four cells: its own row plus one per
                // QdxDezj row. For example, three sub-rows give a span of 4, and none gives 1.
                int i = 1;
                // Sub-rows are matched on both item code and project number, with quotes doubled
                // in each. No order by is given, so sub-rows print in whatever order the query
                // returns.
                DataTable dtQdMx = ElvaLio.Common.GetDataTable(globalCache, "select * from QdxDezj where Qdbm = '" + qdbm.Replace("'", "''") + "' and bh = '" + (globalCache.strDwgcBH ?? "").Replace("'", "''") + "'");
                i = i + dtQdMx.Rows.Count;
                pdfGenerate.AddToCell2(j.ToString(), i, 1);
                pdfGenerate.AddToCell2(qdbm, i, 1);
                pdfGenerate.AddToCell2_Left(qdmc, i, 1);
                pdfGenerate.AddToCell2_Left("", i, 1);
                // The item row fills columns 5 to 13: a blank quota code, the unit, six fees
                // rounded half away from zero to two places, and the composite price at three
                // places through convert.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(dw);
               
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(convert(zhdj.ToString()), 1, 1);

                foreach (DataRow row1 in dtQdMx.Rows)
                {
                    String qdmbm, qdmdw;
                    Double mrgf, mclf, mjxf, mglf, mlr, mfxf;
                    qdmbm = row1["dezmbm"].ToString();
                    qdmdw = row1["Dw"].ToString();
                    mrgf = Double.Parse(row1["Rgf"].ToString() == "" ? "0" : row1["Rgf"].ToString());
                    mclf = Double.Parse(row1["Clf"].ToString() == "" ? "0" : row1["Clf"].ToString());
                    mjxf = Double.Parse(row1["Jxf"].ToString() == "" ? "0" : row1["Jxf"].ToString());
                    mglf = Double.Parse(row1["Glf"].ToString() == "" ? "0" : row1["Glf"].ToString());
                    mlr = Double.Parse(row1["Lr"].ToString() == "" ? "0" : row1["Lr"].ToString());
                    mfxf = Double.Parse(row1["Fxf"].ToString() == "" ? "0" : row1["Fxf"].ToString());

                    // Each sub-row writes exactly nine cells, columns 5 to 13, because the first
                    // four are still covered by the item's row span. Adding or removing a cell
                    // here would shift every later row out of its columns.
                    pdfGenerate.AddToCell2_Left(qdmbm, 1, 1);
                    pdfGenerate.AddToCell2(qdmdw);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mrgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mclf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mjxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mglf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mlr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mfxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The composite price column stays empty on sub-rows.
                    pdfGenerate.AddToCell2("");
                }
                j++;
            }


            pdfGenerate.AddInSection(table11, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
