/*
 * Builds the measure-cost analysis section, an eleven-column table in which each Csxm item with Lb
 * 2 is followed by its CsxDezj detail rows, with a totals row at the end. For every item the
 * method runs one extra query for its details. It uses the detail count to set how many rows the
 * item's index cell spans, and it adds the item's fee columns into running totals. Cells go
 * through pdfGenerate strictly left to right and top to bottom after TableHeader, so each row must
 * supply exactly the cells its columns leave open.
 */
using System;
using System.Data;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace BidReports
{
    class MeasureCostAnalysisWriter
    {
        /// <summary>
        /// Bold header row of eleven cells; the name column gets four times the width of each other
        /// column.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            PdfPTable fatherTable;
             
            float[] FWidth = { 1, 4, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            fatherTable = pdfGenerate.CreatePDFTable(11, FWidth);
            // The header row repeats on each page that the table spans.
            fatherTable.HeaderRows = 1;
             
             
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("措施项目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("人工费");
            pdfGenerate.AddToCell2("材料费");
            pdfGenerate.AddToCell2("机械费");
            pdfGenerate.AddToCell2("管理费");
            pdfGenerate.AddToCell2("利润");
            pdfGenerate.AddToCell2("风险费");
            pdfGenerate.AddToCell2("小计");
             
            return fatherTable;
        }
        /// <summary>
        /// Rounds to two decimals with banker's rounding, so 12.345 gives "12.34" and 12.355 gives
        /// "12.36". Unparsable text comes back as it was.
        /// </summary>
        private static String convert(String strNum)
        {
            try
            {
                decimal num = Convert.ToDecimal(strNum);
                num = Math.Round(num, 2);
                return num.ToString("0.00");
            }
            catch
            {
                return strNum;
            }
        }

        private static String SqlText(String value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public static void WriteCsxmFX(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Item counter for the first column; it advances once per item, never per detail row.
            int iID = 1;
            String strMC;
            Section section = pdfGenerate.CreateSection("措施项目费分析表", 1, globalCache.chap);
             
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目费分析表"), section);
             
            pdfGenerate.SetFont("宋体", 9);
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC+ "("+ globalCache.strDwgcBH+")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, ch), section);
             
            PdfPTable newFatherTable = TableHeader(pdfGenerate);
             
            pdfGenerate.SetFont("宋体", 9);
             
             
            // Only items with Lb = 2 of the current unit project code are analysed, ordered by id.
            DataTable tableXZBM_CSXM = Common.GetDataTable(globalCache,
                                "select * from Csxm where bh = '" + SqlText(globalCache.strDwgcBH)
                                + "' and Lb = 2 order by id");
            // Running totals for the final row. They sum item rows only, never detail rows, and
            // the quantity column has no total.
            decimal clf_hj = 0, rgf_hj = 0, jxf_hj = 0, glf_hj = 0, lr_hj = 0, xzFXf_hj = 0, zhhj_hj = 0;
            foreach (DataRow row_csxm in tableXZBM_CSXM.Rows)
            {
                strMC = row_csxm["Mc"].ToString();

                // zhhj is taken as stored rather than recomputed from the fee columns; it feeds
                // both the 小计 cell and its total.
                decimal zhhj = Convert.ToDecimal(row_csxm["zhhj"].ToString() == "" ? "0" : row_csxm["zhhj"].ToString());
                zhhj_hj = zhhj_hj + zhhj;
                // When the cell is not empty, the raw column object goes to Convert.ToDecimal, so
                // numeric columns convert directly. DBNull prints as "" and is replaced by 0.
                decimal sl = Convert.ToDecimal(row_csxm["sl"].ToString() == "" ? "0" : row_csxm["sl"]);
                decimal rgf = Convert.ToDecimal(row_csxm["Rgf"].ToString() == "" ? "0" : row_csxm["Rgf"]);
                decimal clf = Convert.ToDecimal(row_csxm["Clf"].ToString() == "" ? "0" : row_csxm["Clf"]);
                decimal jxf = Convert.ToDecimal(row_csxm["Jxf"].ToString() == "" ? "0" : row_csxm["Jxf"]);
                decimal glf = Convert.ToDecimal(row_csxm["Glf"].ToString() == "" ? "0" : row_csxm["Glf"]);
                decimal lr = Convert.ToDecimal(row_csxm["Lr"].ToString() == "" ? "0" : row_csxm["Lr"]);
                decimal FXf = Convert.ToDecimal(row_csxm["Fxf"].ToString() == "" ? "0" : row_csxm["Fxf"]);
                rgf_hj = rgf_hj + rgf;
                clf_hj = clf_hj + clf;
                jxf_hj = jxf_hj + jxf;
                glf_hj = glf_hj + glf;
                lr_hj = lr_hj + lr;
                xzFXf_hj = xzFXf_hj + FXf;

                int iSL = 1;
                String strDeMC = "";
                String strDeDW = "";
                // Detail rows are matched on this item's csxmid and the same unit code, with one
                // query per item.
                DataTable tableXZBM_DeCSXM = Common.GetDataTable(globalCache, "select * from CsxDezj where CsxmID = " + row_csxm["csxmid"].ToString() + " and bh='" + SqlText(globalCache.strDwgcBH) + "'");
                // Row span for the index cell is the item row plus its details, so two detail rows
                // give 3.
                iSL = iSL + tableXZBM_DeCSXM.Rows.Count;

                // The index cell covers all iSL rows, so every following row, item and detail
                // alike, supplies only ten cells.
                pdfGenerate.AddToCell2(iID.ToString(), iSL, 1);
                {
                    pdfGenerate.AddToCell2_Left(strMC, 1, 1);
                    pdfGenerate.AddToCell2(row_csxm["Dw"].ToString());
                    // Quantities keep three decimals and fees two; both round midpoints away from
                    // zero before ConvertJE formats them.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(FXf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // 小计 uses the local two-decimal convert instead of ConvertJE.
                    pdfGenerate.AddToCell2_Right(convert(zhhj.ToString()), 1, 1);

                }

                // Each detail row fills name through 风险费 and leaves 小计 blank, which gives ten
                // cells beside the spanned index.
                foreach (DataRow row_Desfgcjse in tableXZBM_DeCSXM.Rows)
                {
                    strDeMC = row_Desfgcjse["Mc"].ToString();
                    strDeDW = row_Desfgcjse["dw"].ToString();
                    decimal Desl = Convert.ToDecimal(row_Desfgcjse["sl"].ToString() == "" ? "0" : row_Desfgcjse["sl"]);
                    decimal Derg = Convert.ToDecimal(row_Desfgcjse["Rgf"].ToString() == "" ? "0" : row_Desfgcjse["Rgf"]);
                    decimal Declfg = Convert.ToDecimal(row_Desfgcjse["Clf"].ToString() == "" ? "0" : row_Desfgcjse["Clf"]);
                    decimal Dejxfg = Convert.ToDecimal(row_Desfgcjse["Jxf"].ToString() == "" ? "0" : row_Desfgcjse["Jxf"]);
                    decimal Deglf = Convert.ToDecimal(row_Desfgcjse["Glf"].ToString() == "" ? "0" : row_Desfgcjse["Glf"]);
                    decimal deLr = Convert.ToDecimal(row_Desfgcjse["Lr"].ToString() == "" ? "0" : row_Desfgcjse["Lr"]);
                    decimal Defxfg = Convert.ToDecimal(row_Desfgcjse["Fxf"].ToString() == "" ? "0" : row_Desfgcjse["Fxf"]);

                    pdfGenerate.AddToCell2_Left(strDeMC, 1, 1);
                    pdfGenerate.AddToCell2( strDeDW);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Desl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Derg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Declfg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Dejxfg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Deglf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(deLr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Defxfg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // This empty 小计 cell keeps the count at ten; dropping it would shift every
                    // later cell by one column.
                    pdfGenerate.AddToCell2("");

                }

                iID = iID + 1;
            }

            // The totals row has a blank index, the label, and blank unit and quantity cells, so
            // the seven sums line up under 人工费 through 小计.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rgf_hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(clf_hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jxf_hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(glf_hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(lr_hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(xzFXf_hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The overall 小计 is formatted like the per-item 小计, through convert.
            pdfGenerate.AddToCell2_Right(convert(zhhj_hj.ToString()), 1, 1);

            // The table is added after the totals row, so it is complete when it enters the
            // section.
            pdfGenerate.AddInSection(newFatherTable, section);

            pdfGenerate.NewSectionPage(section);

        }
    }

}
