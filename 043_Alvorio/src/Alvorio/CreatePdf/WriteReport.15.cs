using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using System.Data;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// 写分部分项工程量清单综合单价分析（国网）
        /// </summary>
        public static void WriteZyqdGlj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph t1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            t1.Alignment = Element.ALIGN_CENTER;
            section.Add(t1);

            float[] widths = new float[] { 2f, 3f, 2, 2, 3, 4 };
            PdfPTable table = null;
            var fontheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            List<QingBiaoData> zyqdlist = new List<QingBiaoData>();
            foreach (var item in gc.ListFbfx.Where(o => o.DataType == EnumDataType.SingleItem && o.DicData["Zyqd"] == "true"))
            {
                zyqdlist.Add(item);
            }
            foreach (var item in gc.ListCsxm.Where(o => o.DataType == EnumDataType.SingleItem && o.Cslb == 2 && o.DicData["Zyqd"] == "true"))
            {
                zyqdlist.Add(item);
            }

            int count = 1;
            decimal dj;
            decimal glf;
            decimal lr;
            decimal headsum;
            if (zyqdlist.Count() > 0)
            {
                foreach (var qbd in zyqdlist)
                {
                    table = pdfCommon.CreatePDFTable(widths);
                    pdfCommon.AddCellNoBoard(table, "工程名称：", fontheader, 1, 1);
                    pdfCommon.AddCellNoBoard(table, gc.Mc, fontheader, 1, 1);
                    pdfCommon.AddCellNoBoard(table, "清单序号：", fontheader, 1, 2);
                    pdfCommon.AddCellNoBoard(table, (count++).ToString(), fontheader, 1, 2);
                    pdfCommon.AddCellNoBoard(table, "清单项目编码：", fontheader, 1, 1);
                    pdfCommon.AddCellNoBoard(table, qbd.Bh, fontheader, 1, 1);
                    pdfCommon.AddCellNoBoard(table, "清单项目名称", fontheader, 1, 2);
                    pdfCommon.AddCellNoBoard(table, qbd.Mc, fontheader, 1, 2);
                    pdfCommon.AddToCell(table, "工料机编码", 1, 1, 1, 5, fontheader);
                    pdfCommon.AddToCell(table, "工料机名称", 1, 1, 1, 5, fontheader);
                    pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, fontheader);
                    pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, fontheader);
                    pdfCommon.AddToCell(table, "单价（元）", 1, 1, 1, 5, fontheader);
                    pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fontheader);

                    dj = WriteCommon.ConvertToDecimal(qbd.DicData["Dj"]);
                    glf = WriteCommon.ConvertToDecimal(qbd.DicData["Glf"]);
                    lr = WriteCommon.ConvertToDecimal(qbd.DicData["Lr"]);

                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "一、人工费", 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "",  1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    headsum = 0;
                    foreach (var item in qbd.ListRcj)
                    {
                        foreach (QingBiaoData mx in gc.ListRcjhzMx)
                        {
                            if (item.RcjId == mx.RcjId && mx.Rcjlb == "1")
                            {
                                pdfCommon.AddToCell(table, item.RcjId, 1, 1, 1, 5, fontcontent);
                                pdfCommon.AddToCell(table, item.Mc, 1, 1, 1, 5, fontcontent, "");
                                pdfCommon.AddToCell(table, item.Dw, 1, 1, 1, 5, fontcontent, "");
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, fontcontent);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Dj.ToString()), 1, 1, 2, 5, fontcontent);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fontcontent);
                                headsum += item.Hj;
                            }
                        }
                    }
                    pdfCommon.AddToCell(table, "",  1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "二、材料费", 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "",  1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    foreach (var item in qbd.ListRcj)
                    {
                        foreach (QingBiaoData mx2 in gc.ListRcjhzMx)
                        {
                            if (item.RcjId == mx2.RcjId)
                            {
                                if (mx2.Rcjlb == "2" || mx2.Rcjlb == "4" || mx2.Rcjlb == "5" || mx2.Rcjlb == "6")
                                {
                                    pdfCommon.AddToCell(table, item.RcjId, 1, 1, 1, 5, fontcontent);
                                    pdfCommon.AddToCell(table, item.Mc, 1, 1, 1, 5, fontcontent, "");
                                    pdfCommon.AddToCell(table, item.Dw, 1, 1, 1, 5, fontcontent, "");
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, fontcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Dj.ToString()), 1, 1, 2, 5, fontcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fontcontent);
                                    headsum += item.Hj;
                                }
                            }
                        }
                    }
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "三、机械费", 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "",  1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "",  1, 1, 1, 5, fontcontent);
                    foreach (var item in qbd.ListRcj)
                    {
                        foreach (QingBiaoData mx3 in gc.ListRcjhzMx)
                        {
                            if (item.RcjId == mx3.RcjId && mx3.Rcjlb == "3")
                            {
                                pdfCommon.AddToCell(table, item.RcjId, 1, 1, 1, 5, fontcontent);
                                pdfCommon.AddToCell(table, item.Mc, 1, 1, 1, 5, fontcontent, "");
                                pdfCommon.AddToCell(table, item.Dw, 1, 1, 1, 5, fontcontent, "");
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, fontcontent);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Dj.ToString()), 1, 1, 2, 5, fontcontent);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fontcontent);
                                headsum += item.Hj;
                            }
                        }
                    }
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "四、直接费小计", 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(headsum, 2).ToString(), 1, 1, 2, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "五、管理费", 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "",  1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(glf, 2).ToString(), 1, 1, 2, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "六、利润", 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "",  1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(lr, 2).ToString(), 1, 1, 2, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "综合单价", 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "",  1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(dj, 2).ToString(), 1, 1, 2, 5, fontcontent);
                    pdfCommon.AddCellNoBoard(table, "\n\n", fontcontent, 1,6);

                    pdfCommon.AddInSection(table, section);
                }
            }
            else
            {
                table = pdfCommon.CreatePDFTable(widths);
                table.HeaderRows = 1;
                pdfCommon.AddToCell(table, "工料机编码", 1, 1, 1, 5, fontheader);
                pdfCommon.AddToCell(table, "工料机名称", 1, 1, 1, 5, fontheader);
                pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, fontheader);
                pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, fontheader);
                pdfCommon.AddToCell(table, "单价（元）", 1, 1, 1, 5, fontheader);
                pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fontheader);
                pdfCommon.AddInSection(table, section);
            }
            section.NewPage();
        }

        public static void WriteZjcs_ZB_GX(Dwgc gc,Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph t1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            t1.Alignment = Element.ALIGN_CENTER;
            section.Add(t1);

            var fontheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase chunkTo = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk cArea = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            chunkTo.Add(cArea);
            section.Add(chunkTo);

            float[] widths = new float[] { 1f, 3f, 4, 2, 2, 2, 2 }; //设置七个列距
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "费率（%）或标准", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, fontheader);

            int count = 1;
            foreach (var qgfy in gc.ListJjcx)
            {
                foreach (var qfy in qgfy.Children)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, qfy.DicData["Fymc"], 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    //遍历费用项目
                    foreach (var xm in gc.ListCsxm.Where(o => o.Cslb == 1))
                    {
                        if (xm.DicData["QfID"] == qfy.DicData["Fydm"])
                        {
                            pdfCommon.AddToCell(table, (count++).ToString(), 1, 1, 1, 5, fontcontent);
                            pdfCommon.AddToCell(table, xm.Bh, 1, 1, 1, 5, fontcontent);
                            pdfCommon.AddToCell(table, xm.Mc, 1, 1, 0, 5, fontcontent, "");
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xm.Js.ToString()), 1, 1, 2, 5, fontcontent);
                            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontcontent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xm.Hj.ToString()), 1, 1, 2, 5, fontcontent);
                            pdfCommon.AddToCell(table, xm.DicData["Bz"], 1, 1, 0, 5, fontcontent);
                        }
                    }
                }
            }

            decimal qdComSUM = 0;
            foreach (var item in gc.ListDwhz.Where(o => o.Fylb == "3"))
            {
                qdComSUM = item.Hj;
            }
            if (report.ReportTableSum.IsPrint)
            {
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, fontcontent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qdComSUM.ToString()), 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        public static void WriteZjcs_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph t1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            t1.Alignment = Element.ALIGN_CENTER;
            section.Add(t1);

            var fontheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase chunkTo = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk cArea = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            chunkTo.Add(cArea);
            section.Add(chunkTo);

            float[] widths = new float[] { 1f, 3f, 4, 2, 2, 2, 2 }; //设置七个列距
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "费率（%）或标准", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, fontheader);
            decimal qdC_count = new decimal(0);
            int count;
            foreach (var qgfy in gc.ListJjcx)
            {
                foreach (var qfy in qgfy.Children)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, qfy.DicData["Fymc"], 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    count = 2;
                    foreach (var xm in gc.ListCsxm.Where(o => o.Cslb == 1))
                    {
                        if (xm.DicData["QfID"] == qfy.DicData["Fydm"])
                        {
                            if (xm.Xmlb == "1")
                            {
                                pdfCommon.AddToCell(table, "1.1".ToString(), 1, 1, 1, 5, fontcontent);
                            }
                            else if (xm.Xmlb == "2")
                            {
                                pdfCommon.AddToCell(table, "1.2".ToString(), 1, 1, 1, 5, fontcontent);
                            }
                            else if (xm.Xmlb == "3")
                            {
                                pdfCommon.AddToCell(table, "1.3".ToString(), 1, 1, 1, 5, fontcontent);
                            }
                            else if (xm.Xmlb == "4")
                            {
                                pdfCommon.AddToCell(table, "1.4".ToString(), 1, 1, 1, 5, fontcontent);
                            }
                            else if (xm.Xmlb == "5")
                            {
                                pdfCommon.AddToCell(table, "1".ToString(), 1, 1, 1, 5, fontcontent);
                            }
                            else
                            {
                                pdfCommon.AddToCell(table, (count++).ToString(), 1, 1, 1, 5, fontcontent);
                            }

                            pdfCommon.AddToCell(table, xm.Bh, 1, 1, 1, 5, fontcontent);
                            pdfCommon.AddToCell(table, xm.Mc, 1, 1, 0, 5, fontcontent, "");
                            pdfCommon.AddToCell(table, xm.DicData["Jsjc"], 1, 1, 2, 5, fontcontent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(xm.Fl.ToString()), 1, 1, 2, 5, fontcontent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xm.Hj.ToString()), 1, 1, 2, 5, fontcontent);
                            pdfCommon.AddToCell(table, xm.DicData["Bz"], 1, 1, 0, 5, fontcontent);
                            
                            if (xm.Xmlb != "1" && xm.Xmlb != "2" && xm.Xmlb != "3" && xm.Xmlb != "4")
                            {
                                qdC_count += xm.Hj;
                            }

                        }
                    }
                }
            }

            if (report.ReportTableSum.IsPrint)
            {
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qdC_count.ToString()), 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

    }
}
