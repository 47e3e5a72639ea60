/*
 * Builds the 分部分项工程费用表 section of a PDF report from cached XML, using the PDFGenerate helper on
 * top of iTextSharp. WriteFbfx opens a section and writes the heading and the project line. It
 * then takes a nine-column table whose header comes from CreatHeaderTable and fills it with the
 * 分部分项 items followed by the 单价措施 items. Rows are added through AddToCell2 calls that take no
 * table argument, so they reach the returned table only through state held in pdfGenerate. Every
 * row must therefore add up to exactly nine columns, counting spans. Two kinds of decimal sums run
 * alongside: group subtotals that are reset, and grand totals that span both lists.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using BaseFunction;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace TB
{
    public class tFBFX_ChangJi
    {
        /// <summary>
        /// Fills the single header row with six caption cells plus a nested table for the
        /// unit-price block, which spans three columns so the row totals 6 + 3 = 9.
        /// </summary>
        static PdfPTable CreatHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            //字体：kai 9
            pdfGenerate.SetFont(Font.KAI, 9);

            //序号
            //项目名称
            //规格型号
            //工作内容
            //单位
            //工程量

            float[] width = { 1, 3, 3, 4, 1, 2, 2, 2, 2 };
            // The relative widths sum to 20, so the 工作内容 column gets 4/20 = 20% of the table width
            // and each amount column gets 10%.
            PdfPTable table = pdfGenerate.CreatePDFTable(9, width);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table breaks onto.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("工作内容");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");

            //综合单价，包含一个子表格
            float[] subwidth = { 2, 2, 2 };
            PdfPTable subTable = pdfGenerate.CreatePDFTable(subwidth);

            //合并列
            subTable.AddCell(pdfGenerate.CreateCell2("综合单价（元）", 1, 3));
            // The span arguments are rows, then columns. 综合单价 fills one row across all three
            // columns. 其中 here covers two columns, and the empty cell beside it spans two rows.
            // That leaves room for exactly the two fee captions on the third row.
            subTable.AddCell(pdfGenerate.CreateCell2("其中", 1, 2));
            subTable.AddCell(pdfGenerate.CreateCell2("", 2, 1));
            subTable.AddCell(pdfGenerate.CreateCell2("人工费 DE"));
            subTable.AddCell(pdfGenerate.CreateCell2("材料费 DF"));

            //将subTable添加到table里，合并1行3列
            pdfGenerate.AddToCell2(subTable, 1, 3);
            return table;
        }
        #region 分部分项工程费用表 按工程量计价清单格式
        /// <summary>
        /// 分部分项工程费用表 按清单格式
        /// </summary>
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("分部分项工程费用表", 1, globalCache.chap);
            pdfGenerate.SetFont(Font.KAI, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程费用表"), section);

            pdfGenerate.SetFont(Font.KAI, 9);
            Phrase fbfxsecp = pdfGenerate.CreatePhrase("工程名称：");
            // The name and number are joined with runs of spaces to spread them across the line,
            // and the chunk is appended to the 工程名称 phrase.
            Chunk fbfxsecc = pdfGenerate.CreateChunk(globalCache.strDwgcMC +
                "                                              " +
                globalCache.strDwgcBH +
                "                                                        "
                );


            pdfGenerate.AddInSection(pdfGenerate.AddChunk(fbfxsecp, fbfxsecc), section);


            // The table is created before the loops because every row added below must follow its
            // header.
            PdfPTable table = CreatHeaderTable(pdfGenerate, globalCache);
            //取得xml节点
            XmlNode node_fbfx = globalCache.ReadNode_Temp("分部分项清单费用表");

            // temp_dblTotal_sum and tmp_TotalJE_sum are grand totals over both lists and are never
            // reset. dblzdjTotal_sum and zdjTotalJE_sum are group subtotals, zeroed after each
            // 分部合计 row. temp_dblTotal and tmp_TotalJE hold the current item's dblzdjTotal and
            // zdjTotalJE.
            decimal temp_dblTotal_sum = 0, tmp_TotalJE_sum = 0, dblzdjTotal_sum = 0, zdjTotalJE_sum = 0, temp_dblTotal = 0, tmp_TotalJE = 0;
            foreach (XmlNode newNODE in node_fbfx.ChildNodes)
            {
                // The cast throws InvalidCastException if a child is not an element.
                XmlElement _NODE = (XmlElement)newNODE;
                // A group node prints a heading row and then each item it contains; any other
                // child is printed as a single item.
                if (newNODE.LocalName == "分部分项清单费用表_分部名称")
                {
                    // Heading row: 2 blanks + the name spanning 2 + 3 blanks + 2 amounts = 9
                    // cells. The group's own stored totals are printed, not the running sums.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(_NODE.GetAttribute("gczfs"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("dblzdjTotal")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("zdjTotalJE")), 1, 1);
                    //循环分部分项清单(分项)
                    foreach (XmlNode innerNode in newNODE.ChildNodes)
                    {
                        // Item rows fill all nine columns: code, wgmc, gczfs, description and
                        // unit, then temp_dblTotal, temp_lfTJE, dblzdjTotal and zdjTotalJE.
                        XmlElement innerElement = (XmlElement)innerNode;
                        pdfGenerate.AddToCell2(innerElement.GetAttribute("code"));
                        pdfGenerate.AddToCell2(innerElement.GetAttribute("wgmc"));
                        pdfGenerate.AddToCell2_Left(innerElement.GetAttribute("gczfs"), 1, 1);
                        pdfGenerate.AddToCell2_Left(innerElement.GetAttribute("description"), 1, 1);
                        pdfGenerate.AddToCell2(innerElement.GetAttribute("unit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerElement.GetAttribute("temp_dblTotal"))  , 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerElement.GetAttribute("temp_lfTJE"))     , 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerElement.GetAttribute("dblzdjTotal"))    , 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerElement.GetAttribute("zdjTotalJE")),1 ,1 );

                        Convert.ToDecimal(innerElement.GetAttribute("temp_dblTotal")  == "" ? "0" : innerElement.GetAttribute("temp_dblTotal"));
                        // A missing attribute, for which GetAttribute returns "", counts as 0. Any
                        // other non-numeric text makes Convert.ToDecimal throw FormatException,
                        // and parsing follows the current culture.
                        temp_dblTotal = Convert.ToDecimal(innerElement.GetAttribute("dblzdjTotal") == "" ? "0" : innerElement.GetAttribute("dblzdjTotal"));
                        tmp_TotalJE = Convert.ToDecimal(innerElement.GetAttribute("zdjTotalJE")  == "" ? "0" : innerElement.GetAttribute("zdjTotalJE"));

                        // Each value feeds both the grand total and the current group subtotal.
                        temp_dblTotal_sum += temp_dblTotal;
                        tmp_TotalJE_sum += tmp_TotalJE;

                        dblzdjTotal_sum += temp_dblTotal; 
                        zdjTotalJE_sum += tmp_TotalJE;
                    }
                }
                else
                {
                    // Uses the same nine cells as a grouped item, read from the child itself.
                    pdfGenerate.AddToCell2(_NODE.GetAttribute("code"));
                    pdfGenerate.AddToCell2(_NODE.GetAttribute("wgmc"));
                    pdfGenerate.AddToCell2_Left(_NODE.GetAttribute("gczfs"), 1, 1);
                    pdfGenerate.AddToCell2_Left(_NODE.GetAttribute("description"), 1, 1);
                    pdfGenerate.AddToCell2(_NODE.GetAttribute("unit"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("temp_dblTotal")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("temp_lfTJE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("dblzdjTotal")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("zdjTotalJE")), 1, 1);

                    Convert.ToDecimal(_NODE.GetAttribute("temp_dblTotal") == "" ? "0" : _NODE.GetAttribute("temp_dblTotal"));
                    temp_dblTotal = Convert.ToDecimal(_NODE.GetAttribute("dblzdjTotal") == "" ? "0" : _NODE.GetAttribute("dblzdjTotal"));
                    tmp_TotalJE = Convert.ToDecimal(_NODE.GetAttribute("zdjTotalJE") == "" ? "0" : _NODE.GetAttribute("zdjTotalJE"));

                    temp_dblTotal_sum += temp_dblTotal;
                    tmp_TotalJE_sum += tmp_TotalJE;

                    dblzdjTotal_sum += temp_dblTotal;
                    zdjTotalJE_sum += tmp_TotalJE;
                }

                //分部合计
                pdfGenerate.AddToCell2("");
                // This subtotal row is emitted after every child of the 分部分项 node, whichever
                // branch ran.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("分部合计", 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Rounding to two places with AwayFromZero turns 12.345 into 12.35, where the
                // default banker's rounding would give 12.34.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dblzdjTotal_sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zdjTotalJE_sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Zeroing here means the next subtotal covers only the next child, and the sums
                // are 0 when the measures loop starts.
                dblzdjTotal_sum = 0;
                zdjTotalJE_sum = 0;
            }
                

            // Heading row for the second list: 2 blanks + the label spanning 2 + 5 blanks = 9
            // cells, with no amounts.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("措施项目/单价措施项目清单费用表", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            //循环单价措施项目清单费用表
            foreach (XmlNode newNODE in globalCache.ReadNode_Temp("单价措施项目清单费用表").ChildNodes)
            {
                // Uses the same row layout as the 分部分项 items, except the name comes from mc
                // instead of wgmc.
                XmlElement _NODE = (XmlElement)newNODE;
                pdfGenerate.AddToCell2(_NODE.GetAttribute("code"));
                pdfGenerate.AddToCell2(_NODE.GetAttribute("mc"));
                pdfGenerate.AddToCell2_Left(_NODE.GetAttribute("gczfs"), 1, 1);
                pdfGenerate.AddToCell2_Left(_NODE.GetAttribute("description"), 1, 1);
                pdfGenerate.AddToCell2(_NODE.GetAttribute("unit"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("temp_dblTotal")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("temp_lfTJE")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("dblzdjTotal")),1 , 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(_NODE.GetAttribute("zdjTotalJE")), 1, 1);

                Convert.ToDecimal(_NODE.GetAttribute("temp_dblTotal")       == "" ? "0" : _NODE.GetAttribute("temp_dblTotal"));
                temp_dblTotal = Convert.ToDecimal(_NODE.GetAttribute("dblzdjTotal")  == "" ? "0" : _NODE.GetAttribute("dblzdjTotal"));
                tmp_TotalJE = Convert.ToDecimal(_NODE.GetAttribute("zdjTotalJE")   == "" ? "0" : _NODE.GetAttribute("zdjTotalJE"));

                temp_dblTotal_sum += temp_dblTotal;
                tmp_TotalJE_sum += tmp_TotalJE; 

                // The grand totals keep adding onto what the first list left, so they cover both
                // lists.
                dblzdjTotal_sum += temp_dblTotal;
                zdjTotalJE_sum += tmp_TotalJE;
            }


            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("分部合计", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // This subtotal holds only the 单价措施 items, because the group sums were zeroed at the
            // end of the previous loop.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dblzdjTotal_sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zdjTotalJE_sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            //合计
            pdfGenerate.AddToCell2("合计", 1, 7);
            // 合计 spans seven columns, so these two cells fall under dblzdjTotal and zdjTotalJE.
            // For example, items of 100.00 and 50.005 sum to 150.005, which prints as 150.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(temp_dblTotal_sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tmp_TotalJE_sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table enters the section only after all rows are added, and NewSectionPage is
            // the last step.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion
    }
}
