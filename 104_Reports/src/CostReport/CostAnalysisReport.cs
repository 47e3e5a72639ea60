/*
 * Builds the PDF chapter of unit-price analysis tables for the current single project,
 * s.strDwgcBH. AddCostSections runs one query for the chapter's items and reads each row's id,
 * code, name, method text, total cost and labour fee, treating empty cells as 0. It passes them to
 * AddCostItemSection. That method writes a header block, then runs a second query keyed by the
 * item id and the project number. It fills a twelve-column table from CreateCostItemTable with one
 * row per record and a closing total row. All cells go through the shared o, whose current font is
 * set before each group, so the order of SetFont and cell calls decides how each cell looks.
 */
using System;
using System.Linq;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Data;

namespace CostReport
{
    /// <summary>
    /// Holds no state; every method is static and works only through its o and s arguments.
    /// </summary>
    internal class CostAnalysisReport
    {
        /// <summary>
        /// Widths are relative parts summing to 21.5, so the summary column's 5 parts take about
        /// 23% of the width and each 1.5 column about 7%.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCostItemTable(PDFGenerate o)
        {
            o.SetFont("c:/windows/fonts/simhei.ttf", 9, 1);
            float[] widths = new float[] { 1f, 2f, 5, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f };
            // Header cells are added through o, not through table, so they must follow this call
            // directly and keep the order of widths, twelve cells for one row.
            PdfPTable table = o.CreatePDFTable(12, widths);

            o.AddToCell2("序号");
            o.AddToCell2("编码");
            o.AddToCell2("摘要");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");
            o.AddToCell2("人工");
            o.AddToCell2("材料");
            o.AddToCell2("机械");
            o.AddToCell2("湿地");
            o.AddToCell2("水平定向钻");
            o.AddToCell2("生物岛工艺");
            o.AddToCell2("合计");
            return table;
        }

        /// <summary>
        /// Appends the whole chapter: the heading, then one item section per row of dtALL in query
        /// order, then the page break; with no rows only the heading and break are written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddCostSections(PDFGenerate o, GlobalCache s)
        {
            #region  变量声明
            string strXMBM = "";
            string strFXGCMC = "";
            double iXMZZJ = 0;//项目总造价
            double iRGF = 0;//人工费
            double iXMID = 0;
            string strDWMC = "";
            #endregion

            #region  取数
            StringBuilder sqlbuilderALL = new StringBuilder();

            // Single quotes in the project number are doubled so the value stays inside a quoted
            // SQL literal, e.g. A'1 becomes A''1.
            sqlbuilderALL.Append(ResourceStrings.ResourceStrings.GetString(11054) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(11272));

            DataTable dtALL = DataAccess.DataQueries.GetDataTable(s, sqlbuilderALL.ToString());
            #endregion

            iTextSharp.text.Section chapter = o.CreateSection("八、综合单价分析表", 1, s.chap);
            o.SetFont("c:/windows/fonts/simhei.ttf", 18, 1);
            o.AddInSection(o.CreateParagraph(1, "八、综合单价分析表"), chapter);

            #region  添加数据

            foreach (DataRow drall in dtALL.Rows)
            {
                // An empty cell is read as "0"; any other text must parse as a double, or
                // double.Parse throws and the chapter is left part-built.
                iXMID = double.Parse(drall[ResourceStrings.ResourceStrings.GetString(11578)].ToString() == "" ? "0" : drall[ResourceStrings.ResourceStrings.GetString(11578)].ToString());
                strFXGCMC = drall[ResourceStrings.ResourceStrings.GetString(414)].ToString();       //项目名称
                strXMBM = drall[ResourceStrings.ResourceStrings.GetString(708)].ToString();         //项目编码
                // strDWMC is read from the FXGCMC column and is shown as the calculation-method
                // line of the item header.
                strDWMC = drall["FXGCMC"].ToString();
                iXMZZJ = double.Parse(drall[ResourceStrings.ResourceStrings.GetString(716)].ToString() == "" ? "0" : drall[ResourceStrings.ResourceStrings.GetString(716)].ToString());                 //项目总造价
                iRGF = double.Parse(drall[ResourceStrings.ResourceStrings.GetString(6286)].ToString() == "" ? "0" : drall[ResourceStrings.ResourceStrings.GetString(6286)].ToString());                 //人工费

                // Every call appends its own header block and table to the same chapter, so items
                // appear in row order.
                AddCostItemSection(o, s, iXMID, strXMBM, strFXGCMC, strDWMC, iXMZZJ, iRGF, chapter);
            }
            #endregion

            o.NewSectionPage(chapter);//新的一面
        }

        /// <summary>
        /// Writes one item: six borderless header cells, then the detail table built from the rows
        /// matching iXMID and the project number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddCostItemSection(PDFGenerate o, GlobalCache s, double iXMID, string strXMBM, string strFXGCMC, string strDWMC, double iZZJ, double iRGF, iTextSharp.text.Section chapter)
        {
            o.SetFont("c:/windows/fonts/simhei.ttf", 9);

            float[] widthsFXGC = new float[] { 5f, 2f };
            PdfPTable tableFXGC = o.CreatePDFTable(2, widthsFXGC);

            // Six cells in a two-column table make three rows, so each consecutive pair of these
            // calls shares a row.
            o.AddToCell2_NoBoard_Left("单项工程：" + s.strDwgcMC + "       第" + s.strDwgcBH + "章");
            o.AddToCell2_NoBoard_Left("项目编码：" + strXMBM.ToString());
            o.AddToCell2_NoBoard_Left("项目名称：" + strFXGCMC.ToString());
            o.AddToCell2_NoBoard_Left("项目总造价：" + iZZJ.ToString());
            o.AddToCell2_NoBoard_Left("工程量主要计算方法: " + strDWMC);
            o.AddToCell2_NoBoard_Left("人工费：" + PDFGenerate.ConvertJE(Math.Round(iRGF, 2).ToString()));

            o.AddInSection(tableFXGC, chapter);

            PdfPTable table = CreateCostItemTable(o);
            // CreateCostItemTable switched the font for its header row, so size 9 is set again
            // before the data rows.
            o.SetFont("c:/windows/fonts/simhei.ttf", 9);
            int i = 1;

            string strDLFXMC = "";//定率分项名称
            string strDLDW = "";//定率单位
            string strDLJDID = "";//定率节点ID
            double iDLGCL = 0;//定率工程量
            double iDLARG = 0;//定率人工
            double iDLCaile = 0;//定率材料
            double iDLJiXie = 0;//定率机械
            double iDLWidi = 0;//定率湿地
            double iDLShuiping = 0;//定率水平定向钻
            double iDLGDGY = 0;//定率生物岛工艺
            double iRGFBL = 0;//人工费百分比
            double iCLFBL = 0;//材料费百分比
            double iJXFBL = 0;//机械费百分比
            double iWidi = 0;//湿地百分比
            double iShuiping = 0;//水平定向钻百分比
            double iGDGY = 0;//生物岛工艺费百分比
            double iAll = 0;//百分比总和

            StringBuilder sqlbuilder = new StringBuilder();
            // iXMID is a double, so a whole id such as 15 is written into the query as 15 with no
            // decimal part.
            sqlbuilder.Append(ResourceStrings.ResourceStrings.GetString(11454) + iXMID.ToString() + ResourceStrings.ResourceStrings.GetString(11594) + s.strDwgcBH.Replace("'", "''") + ResourceStrings.ResourceStrings.GetString(8746));

            DataTable dt = DataAccess.DataQueries.GetDataTable(s, sqlbuilder.ToString());
            foreach (DataRow dr in dt.Rows)
            {
                strDLJDID = dr["DLJDID"].ToString();                                                        //定率节点ID
                strDLFXMC = dr["FXGCMC"].ToString();                                                        //定率分项名称
                strDLDW = dr[ResourceStrings.ResourceStrings.GetString(708)].ToString();                      //定率单位
                iDLGCL = double.Parse(dr[ResourceStrings.ResourceStrings.GetString(716)].ToString() == "" ? "0" : dr[ResourceStrings.ResourceStrings.GetString(716)].ToString());  //定率工程量
                iDLARG = double.Parse(dr["DLARG"].ToString() == "" ? "0" : dr["DLARG"].ToString());                                           //定率人工
                iDLCaile = double.Parse(dr["DLCaile"].ToString() == "" ? "0" : dr["DLCaile"].ToString());                                     //定率材料
                iDLJiXie = double.Parse(dr["DLJiXie"].ToString() == "" ? "0" : dr["DLJiXie"].ToString());                                     //定率机械
                iDLWidi = double.Parse(dr["DLWidi"].ToString() == "" ? "0" : dr["DLWidi"].ToString());                                       //定率湿地
                iDLShuiping = double.Parse(dr["DLShuiping"].ToString() == "" ? "0" : dr["DLShuiping"].ToString());                                  //定率水平定向钻
                iDLGDGY = double.Parse(dr["DLGDGY"].ToString() == "" ? "0" : dr["DLGDGY"].ToString());                                     //定率生物岛工艺

                // Each rate is a cost divided by the quantity, e.g. DLARG 120 over quantity 40
                // gives 3; a zero quantity sets every rate to 0, because dividing by zero would
                // give infinity or NaN.
                if (iDLGCL != 0)
                {
                    iRGFBL = iDLARG / iDLGCL;
                    iCLFBL = iDLCaile / iDLGCL;
                    iJXFBL = iDLJiXie / iDLGCL;
                    iWidi = iDLWidi / iDLGCL;
                    iShuiping = iDLShuiping / iDLGCL;
                    iGDGY = iDLGDGY / iDLGCL;
                }
                else
                {
                    iRGFBL = 0;
                    iCLFBL = 0;
                    iJXFBL = 0;
                    iWidi = 0;
                    iShuiping = 0;
                    iGDGY = 0;
                }

                // The row total adds the six unrounded rates and is rounded only when printed, so
                // it can differ from the shown cells, e.g. 1.004 + 1.004 shows 1.00 twice but
                // totals 2.01.
                iAll = iRGFBL + iCLFBL + iJXFBL + iWidi + iShuiping + iGDGY;

                // Twelve cells per row in header order; quantity is rounded to three decimals,
                // rates to two, with default round-half-to-even.
                o.AddToCell2(i.ToString() + "");
                o.AddToCell2(strDLJDID);
                o.AddToCell2_Left(strDLFXMC, 1, 1);
                o.AddToCell2(strDLDW);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iDLGCL, 3).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iRGFBL, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iCLFBL, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iJXFBL, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iWidi, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iShuiping, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iGDGY, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iAll, 2).ToString()), 1, 1);
                i++;
            }

            // The 11 here and the single value cell fill the twelve columns; that value is the
            // item's labour fee iRGF passed in, not a sum of the rows above.
            o.AddToCell2("合    计", 1, 11);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iRGF, 2).ToString()), 1, 1);
            // The table is added only after its total row, so the whole table enters the chapter
            // at once.
            o.AddInSection(table, chapter);
        }
    }
}
