/*
 * Builds one chapter of a PDF cost report: a centred title, a line with the project name and
 * count, and a table whose body comes from dwgc.ListFbfx, then ends the section with a page break.
 * Entries of type dwgc add a heading row, one row per child and a subtotal row of the children's
 * yhJe amounts. SbSection entries add a single row, filtered by the level of the first IsParent
 * entry. The running totals totalje and totalje2 are shared by both branches and feed the optional
 * sum row. Cells are appended one after another, so a change to either branch's cell count shifts
 * where its rows break.
 */
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using Alvorio.CreatePdf;
using ReportModels;

namespace PdfReports
{
    partial class PdfReportWriter
    {
        

        /// <summary>
        /// Writes the chapter described by reportInfo into cptSectionCoverInfo through the wdeData
        /// helper. NoInlining stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapter3(ReportData dwgc, Chapter cptSectionCoverInfo, ReportEntry reportInfo, PdfWriting.PdfReportWriter wdeData)
        {
            wdeData.SetSectionPageNumberStyle(1);
            // Every element built below is added to this section, and the section is closed with
            // NewPage at the end.
            Section sectionCoverInfo = wdeData.AddSection2(reportInfo.ReportChapter, 1, cptSectionCoverInfo);
            // The title text and its font both come from reportInfo.ReportTitle.
            Paragraph p1 = new Paragraph(reportInfo.ReportTitle.Title, wdeData.getFontStyle(reportInfo.ReportTitle.Font, reportInfo.ReportTitle.FontSize,
                reportInfo.ReportTitle.FontStyle, reportInfo.ReportTitle.FontColor));
            p1.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            sectionCoverInfo.Add(p1);


            // One header font is built here and reused for every header cell in both the outer and
            // the nested table.
            Font tableHeaderFont = wdeData.getFontStyle(reportInfo.ReportTableHeader.Font, reportInfo.ReportTableHeader.FontSize,
                reportInfo.ReportTableHeader.FontStyle, reportInfo.ReportTableHeader.FontColor);


            // This line uses a fixed 9-point font instead of the fonts in reportInfo. Adding c31
            // to the same phrase keeps the label, dwgc.Mc and dwgc.Bh on one line.
            Phrase pprEvdebexRateCol = new Phrase("单体工程名称：", wdeData.getFontStyle("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk c31 = new Chunk(dwgc.Mc + "    建设标段数量：" + dwgc.Bh + "/",
                wdeData.getFontStyle("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            pprEvdebexRateCol.Add(c31);
            sectionCoverInfo.Add(pprEvdebexRateCol);


            // Nine relative widths that iText scales to the table width. They sum to 20, so a 4f
            // column takes 4/20, or 20%, of the table.
            float[] baojiadefratecolwidths = new float[] { 1f, 3f, 3f, 4f, 1f ,2f,2f,2f,2f};
            PdfPTable baojiadefratecoltable = wdeData.CreateTable(baojiadefratecolwidths);
            // iTextSharp repeats the first row at the top of each page the table runs onto.
            baojiadefratecoltable.HeaderRows = 1;
            //第一行
            wdeData.AddTableCell(baojiadefratecoltable, "类别", 1, 1, 1, 5, tableHeaderFont, null);
            wdeData.AddTableCell(baojiadefratecoltable, "计算专业", 1, 1, 1, 5, tableHeaderFont, null);
            wdeData.AddTableCell(baojiadefratecoltable, "分部工程", 1, 1, 1, 5, tableHeaderFont, null);
            wdeData.AddTableCell(baojiadefratecoltable, "主材+设备", 1, 1, 1, 5, tableHeaderFont, null);
            wdeData.AddTableCell(baojiadefratecoltable, "税金", 1, 1, 1, 5, tableHeaderFont, null);
            wdeData.AddTableCell(baojiadefratecoltable, "风险调整", 1, 1, 1, 5, tableHeaderFont, null);

            //--------------------------
            float[] baojiadefratecolwidths3 = new float[] {  2f, 2f, 2f };
            // A three-column inner table holds the grouped header cells. It must be complete
            // before AddElementCell below places it in the outer table.
            PdfPTable baojiadefratecoltable3 = wdeData.CreateTable(baojiadefratecolwidths3);
            wdeData.AddTableCell(baojiadefratecoltable3, "定额造价", 1, 3, 1, 5, tableHeaderFont, null);
                           //第二行
            wdeData.AddTableCell(baojiadefratecoltable3, "设备费", 2, 1, 1, 5, tableHeaderFont, null);
            wdeData.AddTableCell(baojiadefratecoltable3, "人工费", 2, 1, 1, 5, tableHeaderFont, null);
            wdeData.AddTableCell(baojiadefratecoltable3, "施工机具使用费", 1, 1, 1, 5, tableHeaderFont, null);
            wdeData.AddTableCell(baojiadefratecoltable3, "管理费", 1, 1, 1, 5, tableHeaderFont, null);

            // Places the nested header table into the outer table after the six plain header
            // cells.
            wdeData.AddElementCell(baojiadefratecoltable, baojiadefratecoltable3, 1, 3);


            Font tableContentFont = wdeData.getFontStyle(reportInfo.ReportTableContent.Font, reportInfo.ReportTableContent.FontSize,
                reportInfo.ReportTableContent.FontStyle, reportInfo.ReportTableContent.FontColor);
            // totalje adds up every yhJe amount shown in data rows from both branches. totalje2
            // adds up the unrounded (ZrFee + Managementfee) * TaxRate products, so its printed
            // total can differ from the sum of the rounded cells.
            decimal totalje = 0;
            decimal totalje2 = 0;



            // -1 means no entry is marked IsParent, and then every SbSection row is printed.
            int iCurLevel = -1;//当前级别数
            if (dwgc.ListFbfx.Any(c => c.IsParent == true))//如果有上级单项的子单项
            {
                // The Any check ensures FirstOrDefault finds a matching entry. Only the first
                // parent's Level is used, even if several entries are marked IsParent.
                iCurLevel = dwgc.ListFbfx.FirstOrDefault(c => c.IsParent == true).Level;
            }

            foreach (QingBiaoData data in dwgc.ListFbfx)
            {
                if (data.DataType == EnumDataType.dwgc)
                {
                    // Heading row for a dwgc entry, with only its MC name filled in.
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, data.DicData["MC"], 1, 2, 0, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);

                    //循环阶段
                    decimal tfbfje = 0;//分部工程计算金额
                    // Each child adds the same sequence of cells as an SbSection row, so the
                    // columns line up between the two branches.
                    foreach (QingBiaoData qbChildren in data.Children)
                    {
                        wdeData.AddTableCell(baojiadefratecoltable, qbChildren.DicData["ProjectCode"], 1, 1, 1, 5, tableContentFont, null);
                        wdeData.AddTableCell(baojiadefratecoltable, qbChildren.DicData["ProjectPlace"], 1, 1, 1, 5, tableContentFont, null);
                        wdeData.AddTableCell(baojiadefratecoltable, qbChildren.DicData["MC"], 1, 1, 0, 5, tableContentFont, null);
                        wdeData.AddTableCell(baojiadefratecoltable, qbChildren.DicData["ProjectType"], 1, 1, 0, 5, tableContentFont, null);
                        wdeData.AddTableCell(baojiadefratecoltable, qbChildren.DicData["Phase"], 1, 1, 1, 5, tableContentFont, null);
                        // The tax rate is rounded to 6 places once and then used both for display
                        // and as the multiplier below.
                        decimal a2201 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qbChildren.DicData["TaxRate"]), 6);//税率
                        wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(a2201.ToString()), 1, 1, 2, 5, tableContentFont, null);

                        decimal a2203 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qbChildren.DicData["RiskFee"]), 4);//风险调整
                        wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(a2203.ToString()), 1, 1, 2, 5, tableContentFont, null);

                        decimal a2204 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qbChildren.DicData["yhJe"]), 4);//优惠金额
                        // tfbfje belongs to the current dwgc entry and starts again at zero for
                        // each one, while totalje runs across the whole table.
                        tfbfje += a2204;
                        totalje +=a2204;
                        wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(a2204.ToString()), 1, 1, 2, 5, tableContentFont, null);
                      

                        decimal risksum = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qbChildren.DicData["ZrFee"]), 4);//责任风险金额
                        decimal Managementfee = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qbChildren.DicData["Managementfee"]), 4);//管理费
                        // Example: ZrFee 200, Managementfee 50 and TaxRate 0.09 give 250 * 0.09 =
                        // 22.5, shown as 22.50. The product goes into totalje2 but not into
                        // tfbfje.
                        decimal wjhjfbfjesum = (risksum + Managementfee) * a2201;
                        totalje2 += wjhjfbfjesum;
                        wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(WriteCommon.MathRound(wjhjfbfjesum, 2).ToString()), 1, 1, 2, 5, tableContentFont, null);

                    }
                    //结束
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "单项优惠合计：", 1, 1, 0, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    // tfbfje is printed without the 2-place rounding applied to the products and
                    // the grand totals.
                    wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(tfbfje.ToString()), 1, 1, 2, 5, tableContentFont, null);
                    wdeData.AddTableCell(baojiadefratecoltable, "", 1, 1, 1, 5, tableContentFont, null);
                    
                }

                else if (data.DataType == EnumDataType.SbSection) // 单项
                {

                    // With a parent level found, only SbSection entries at exactly that level are
                    // printed, and entries at other levels add no cells and no totals.
                    if (iCurLevel == -1 || data.Level == iCurLevel)//非上级单项的子单项
                    {
                        wdeData.AddTableCell(baojiadefratecoltable, data.DicData["ProjectCode"], 1, 1, 1, 5, tableContentFont, null);
                        wdeData.AddTableCell(baojiadefratecoltable, data.DicData["ProjectPlace"], 1, 1, 1, 5, tableContentFont, null);
                        wdeData.AddTableCell(baojiadefratecoltable, data.DicData["MC"], 1, 1, 0, 5, tableContentFont, null);
                        wdeData.AddTableCell(baojiadefratecoltable, data.DicData["ProjectType"], 1, 1, 0, 5, tableContentFont, null);
                        wdeData.AddTableCell(baojiadefratecoltable, data.DicData["Phase"], 1, 1, 1, 5, tableContentFont, null);
                        decimal a2201 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData["TaxRate"]), 6);//税率
                        wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(a2201.ToString()), 1, 1, 2, 5, tableContentFont, null);

                        decimal a2203 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData["RiskFee"]), 4);//风险调整
                        wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(a2203.ToString()), 1, 1, 2, 5, tableContentFont, null);

                        decimal a2204 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData["yhJe"]), 4);//优惠金额
                        // SbSection amounts count only toward the grand total, since these rows
                        // have no subtotal.
                        totalje += a2204;
                        wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(a2204.ToString()), 1, 1, 2, 5, tableContentFont, null);
                        
                        decimal risksum = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData["ZrFee"]), 4);//责任风险金额
                        decimal Managementfee = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData["Managementfee"]), 4);//管理费
                        decimal wjhjfbfjesum = (risksum + Managementfee) * a2201;
                        totalje2 +=wjhjfbfjesum;
                        wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(WriteCommon.MathRound(wjhjfbfjesum, 2).ToString()), 1, 1, 2, 5, tableContentFont, null);
                    }
                }
            }

            // The totals are accumulated whether or not this row prints, and IsPrint only controls
            // whether the sum row is added.
            if (reportInfo.ReportTableSum.IsPrint)
            {
                decimal totaljeToPrint1 = totalje;
                decimal totaljeToPrint2 = totalje2;
                Font tableSumFont = wdeData.getFontStyle(reportInfo.ReportTableSum.Font, reportInfo.ReportTableSum.FontSize,
                    reportInfo.ReportTableSum.FontStyle, reportInfo.ReportTableSum.FontColor);
                // Label cell for the sum row, followed by the two grand totals.
                wdeData.AddTableCell(baojiadefratecoltable, "合计（大写）", 1, 7, 1, 5, tableSumFont, null);
                // Both totals are rounded to 2 places only here, after all rows have been added.
                wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(WriteCommon.MathRound(totaljeToPrint1, 2).ToString()), 1, 1, 2, 5, tableSumFont, null);
                wdeData.AddTableCell(baojiadefratecoltable, WriteCommon.ConvertToJe(WriteCommon.MathRound(totaljeToPrint2, 2).ToString()), 1, 1, 1, 5, tableSumFont, null);
            }

            // The table joins the section only after every row is added, so the finished table is
            // placed in one step.
            wdeData.AddElementToSection(baojiadefratecoltable, sectionCoverInfo);

            // Ends the chapter so that the next content starts on a new page.
            sectionCoverInfo.NewPage();
        }

    }
}
