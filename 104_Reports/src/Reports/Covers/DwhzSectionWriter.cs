/*
 * Writes a chapter titled 2.（一）合作协议 containing a six-column summary table with one row per node
 * read from LHGHY/LHGHY, followed by a 合计 row of grand totals. WriteDwhz creates the chapter,
 * writes the project name and builds the header through CreateDWHZ_Data_Table. For each node it
 * then fills four amount cells from that node's info_j1, info_j3 and info_j2 rows while adding to
 * the running totals. The chapter is passed to AddInChapter only after the totals row, so every
 * row must be written before that call.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
namespace Reports.Covers
{
    public class DwhzSectionWriter
    {
        private const string FontName = "NotoSansSC-Regular";

        /// <summary>
        /// The header gives three single cells plus a nested three-column table added as one cell
        /// over three columns, for 3 + 3 = 6 columns. This matches the six widths here and the six
        /// cells that each data row and the 合计 row (2 + 4) fill.
        /// </summary>
        private static PdfPTable CreateDWHZ_Data_Table(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(FontName, 10, 1);
            float[] relativeWidths_temp = { 1, 5, 3, 2, 2, 2 };
            PdfPTable pdfTable_temp = pdfGenerate.CreatePDFTable(6, relativeWidths_temp);
            pdfTable_temp.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位名称");
            pdfGenerate.AddToCell2("材料名称");

            float[] relativeWidths_temp2 = { 2, 2, 2 };
            PdfPTable pdfTable_temp1 = pdfGenerate.CreatePDFTable(relativeWidths_temp2);
            pdfTable_temp1.AddCell(pdfGenerate.CreateCell2("承包工程", 1, 3));
            pdfTable_temp1.AddCell(pdfGenerate.CreateCell2("国内工程"));
            pdfTable_temp1.AddCell(pdfGenerate.CreateCell2("国外工程"));
            pdfTable_temp1.AddCell(pdfGenerate.CreateCell2("其中，国贸工程"));

            pdfGenerate.AddToCell2(pdfTable_temp1, 1, 3);
            return pdfTable_temp;
        }
        public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Per-member values and grand totals are declared once, outside the member loop.
            // Variables assigned with = hold the last matching row of the current member.
            // Per-member values are reset at the start of each member. Totals keep adding across
            // members.
            double d_gn = 0, d_gw = 0, d_gm = 0, d_qt = 0;
            double d_gn_total = 0, d_gw_total = 0, d_gm_total = 0, d_qt_total = 0;
            // b_gysr is reset for each member. When a member has a 供应商输入 row, that member's
            // 国内 value is read only from 供应商输入 rows.
            bool b_gysr = false;

            #region 合作协议、声明书投标文件电子汇总表
            Chapter chap_dwhzykj = pdfGenerate.CreateChapter("2.（一）合作协议");//投标文件电子清单-合作协议
            pdfGenerate.SetFont(FontName, 16, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "2.（一）合作协议"), chap_dwhzykj);

            pdfGenerate.SetFont(FontName, 12, 1);
            Phrase ph_lrxm = pdfGenerate.CreatePhrase("联合体项目名称：");
            pdfGenerate.SetFont(FontName, 12);
            Chunk ck_lrxm = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph_lrxm, ck_lrxm), chap_dwhzykj);

            PdfPTable pdfTable_temp = CreateDWHZ_Data_Table(pdfGenerate);

            pdfGenerate.SetFont(FontName, 10);
            // Each node returned is treated as one member and gets one table row; i_num numbers
            // them from 1 in the order read.
            XmlNodeList nodes = globalCache.ReadNodes("LHGHY/LHGHY");
            int i_num = 1;
            foreach (XmlNode n in nodes)
            {
                XmlElement n_ele = (XmlElement)n;
                d_gn = 0; d_gw = 0; d_gm = 0; d_qt = 0;
                b_gysr = false;
                pdfGenerate.AddToCell2(i_num.ToString());
                pdfGenerate.AddToCell2(n_ele.GetAttribute("info_lhzcymc"));
                // Only the first info_j1/row is taken, and its children are scanned twice. The
                // first pass only sets b_gysr, so the second pass knows before reading any row
                // whether a 供应商输入 row exists. For example, a member with 系统生成 50 and 供应商输入 40
                // shows 40 and adds 40 to the total.
                XmlNode node_ = n.SelectSingleNode("all_infos/info_j1/row");
                foreach (XmlNode n2 in node_.ChildNodes)
                {
                    XmlElement n2_ele = (XmlElement)n2;
                    if (n2_ele.GetAttribute("col_fygk_zyfl") == "供应商输入")
                    {
                        b_gysr = true;
                    }
                }
                foreach (XmlNode n2 in node_.ChildNodes)
                {
                    XmlElement n2_ele = (XmlElement)n2;
                    if (b_gysr)
                    {
                        if (n2_ele.GetAttribute("col_fygk_zyfl") == "供应商输入")
                        {
                            d_gn = double.Parse(n2_ele.GetAttribute("col_fygk_fyjjd") == "" ? "0" : n2_ele.GetAttribute("col_fygk_fyjjd"));
                            d_gn_total += d_gn;
                        }
                    }
                    else
                    {
                        if (n2_ele.GetAttribute("col_fygk_zyfl") == "系统生成")
                        {
                            d_gn = double.Parse(n2_ele.GetAttribute("col_fygk_fyjjd") == "" ? "0" : n2_ele.GetAttribute("col_fygk_fyjjd"));
                            d_gn_total += d_gn;
                        }
                    }
                    // These category checks run for every child, whichever 国内 source was chosen
                    // above. 失信记录 feeds the last column, and 营业执照 adds its CellID0002 to the 国外
                    // value.
                    if (n2_ele.GetAttribute("col_fygk_zyfl") == "失信记录")
                    {
                        d_qt = double.Parse(n2_ele.GetAttribute("col_fygk_fyjjd") == "" ? "0" : n2_ele.GetAttribute("col_fygk_fyjjd"));
                        d_qt_total += d_qt;
                    }
                    else if (n2_ele.GetAttribute("col_fygk_zyfl") == "营业执照")
                    {
                        d_gw += double.Parse(n2_ele.GetAttribute("CellID0002") == "" ? "0" : n2_ele.GetAttribute("CellID0002"));
                        d_gw_total += double.Parse(n2_ele.GetAttribute("CellID0002") == "" ? "0" : n2_ele.GetAttribute("CellID0002"));
                    }
                }
                pdfGenerate.AddToCell2_Right(d_gn.ToString(), 1, 1);
                // info_j3 rows with SheetID 资质证书 add to the same d_gw that already holds this
                // member's 营业执照 amounts, so the 国外 cell shows both. For example, 100 from info_j1
                // plus 20 and 5 here gives 125.
                node_ = n.SelectSingleNode("all_infos/info_j3/row");
                foreach (XmlNode n3 in node_.ChildNodes)
                {
                    XmlElement n3_ele = (XmlElement)n3;
                    if (n3_ele.GetAttribute("SheetID") == "资质证书")
                    {
                        double gw = double.Parse(n3_ele.GetAttribute("col_fygk_fyjjd") == "" ? "0" : n3_ele.GetAttribute("col_fygk_fyjjd"));
                        d_gw += gw;
                        // d_gw_total adds only this row's amount.
                        d_gw_total += gw;
                    }
                }
                pdfGenerate.AddToCell2_Right(Math.Round(d_gw, 2).ToString(), 1, 1);
                // Here every info_j2/row node is read, rather than the children of the first one.
                // For example, 营业执照 amounts of 8 then 12 show 12 in the cell while adding 20 to
                // d_gm_total.
                XmlNodeList nodes_son = n.SelectNodes("all_infos/info_j2/row");
                foreach (XmlNode n4 in nodes_son)
                {
                    XmlElement n4_ele = (XmlElement)n4;
                    if (n4_ele.GetAttribute("SheetID") == "营业执照")
                    {
                        d_gm = double.Parse(n4_ele.GetAttribute("col_fygk_fyjjd") == "" ? "0" : n4_ele.GetAttribute("col_fygk_fyjjd"));
                        d_gm_total += d_gm;
                    }
                }
                pdfGenerate.AddToCell2_Right(Math.Round(d_gm, 2).ToString(), 1, 1);
                // d_qt was set during the info_j1 scan and is written here as the sixth cell,
                // completing the member's row.
                pdfGenerate.AddToCell2_Right(Math.Round(d_qt, 2).ToString(), 1, 1);
                i_num++;
            }

            // 合计 spans two cells so the four totals line up under the four amount columns; the
            // totals are rounded only for display.
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2_Right(Math.Round(d_gn_total, 2).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(Math.Round(d_gw_total, 2).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(Math.Round(d_gm_total, 2).ToString(), 1, 1);
            pdfGenerate.AddToCell2_Right(Math.Round(d_qt_total, 2).ToString(), 1, 1);

            pdfGenerate.AddInChapter(pdfTable_temp, chap_dwhzykj);
            // Runs last, once the table holds every member row and the totals row.
            pdfGenerate.AddInChapter(chap_dwhzykj, true);
            #endregion 
        }
    }
}
