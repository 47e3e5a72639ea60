/*
 * Builds one PDF chapter holding a subcontractor bill-of-quantities quote table from item elements
 * read out of the global cache. WriteReportChapter writes the title and project line, then calls
 * CreateModelHeader to make the four-column table, and calls CreateModelBody once per item plus
 * once for a total row. CreateModelBody takes no table argument, so it relies on the table set up
 * through the same PDFHelper. Fonts are set on the helper before text is created, so each SetFont
 * applies to the cells and phrases that follow it.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;

namespace PdfReport
{
    class ChapterReportBuilder
    {
        /// <summary>
        /// 构建表头
        /// </summary>
        /// <param name="PDFHelper"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateModelHeader(PDFGenerate PDFHelper)
        {
            //设置表格字体
            PDFHelper.SetFont("宋体", 10, iTextSharp.text.Font.BOLD);
            //设置表格风格
            float[] widths = new float[] { 1, 4, 2, 2 };

            //设置表格数据
            PdfPTable table = PDFHelper.CreatePDFTable(4, widths);
            // The header fills row 0, one cell per column, so body rows must start at 1.
            PDFHelper.AddToCell2("序号", 0, 0, 1, 1, 1);
            PDFHelper.AddToCell2("项目名称", 0, 1, 1, 1, 1);            
            PDFHelper.AddToCell2("项目特征", 0, 2, 1, 1, 1);
            PDFHelper.AddToCell2("综合单价（元）", 0, 3, 1, 1, 1);

            return table;
        }

        /// <summary>
        ///  构建表体
        /// </summary>
        /// <param name="PDFHelper"></param>
        /// <param name="strOrder"></param>
        /// <param name="strItemName"></param>
        /// <param name="dblPrice"></param>
        /// <param name="strFeature"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateModelBody(PDFGenerate PDFHelper, string strOrder, int row,string strItemName, double dblPrice, string strFeature)
        {
            PDFHelper.SetFont("宋体", 11);
            // The row comes from the caller's counter, which starts at 1 so the header row stays
            // free.
            PDFHelper.AddToCell2(strOrder, row, 0, 1, 1, 1, 1);
            PDFHelper.AddToCell2(strItemName, row, 1, 1, 1, 0, 1);            
            PDFHelper.AddToCell2(strFeature, row, 2, 1, 1, 2, 1);
            // The price is written with default ToString formatting, for example 12.5 becomes
            // "12.5".
            PDFHelper.AddToCell2(dblPrice.ToString(), row, 3, 1, 1, 2, 1);
        }

        /// <summary>
        /// 计算统计项并构建表格
        /// </summary>
        /// <param name="PDFHelper"></param>
        /// <param name="globalcache"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapter(PDFGenerate PDFHelper, ReportWriterDialog.GlobalCache globalcache)
        {
            string strItemName;
            string strOrder;
            string strFeature = "";
            // i is the next free table row and ends one past the last item row.
            int i = 1;
            double dDanJia = 0.0;
            double dHeJi = 0.0;

            //建一张表单
            Chapter chapter = PDFHelper.CreateChapter("分包单位工程量清单报价表");
            PDFHelper.SetFont("宋体", 16, iTextSharp.text.Font.BOLD);
            PDFHelper.AddInChapter(PDFHelper.CreateParagraph(1, "分包单位工程量清单报价表"), chapter);

            PDFHelper.SetFont("宋体", 12, iTextSharp.text.Font.BOLD);
            Phrase phrase = PDFHelper.CreatePhrase("单位工程名称：");
            PDFHelper.SetFont("宋体", 12);
            Chunk chunk = PDFHelper.CreateChunk(globalcache.strDwgcMC + "    标段（或合同段）：" + globalcache.strDwgcBH + "   ");

            PDFHelper.AddInChapter(PDFHelper.AddChunk(phrase, chunk), chapter);

            PdfPTable model = CreateModelHeader(PDFHelper);

            PDFHelper.SetFont("宋体", 11);

            XmlNodeList itemNodeList = globalcache.ReadNodes("分包单位工程量清单报价表[1]");
            foreach (XmlElement el in itemNodeList)
            {
                strItemName = el.GetAttribute("Name");
                strOrder = el.GetAttribute("Order");                
                // A missing or empty Price counts as 0, while any other text double.Parse cannot
                // read throws and stops the report.
                dDanJia = double.Parse(el.GetAttribute("Price") == "" ? "0.0" : el.GetAttribute("Price"));
                strFeature = el.GetAttribute("Feature");

                // This is a running sum for the total row, for example prices 100 and 250.5 give
                // 350.5.
                dHeJi = dHeJi + dDanJia;

                CreateModelBody(PDFHelper, strOrder, i, strItemName, dDanJia, strFeature);
                i++;
            }
            //构建合计表
            CreateModelBody(PDFHelper, "", i, "合计：", dHeJi, "");

            // The table goes into the chapter only after all item rows and the total row have been
            // added.
            PDFHelper.AddInChapter(model, chapter);

            //关闭表单
            PDFHelper.AddInChapter(chapter, true);
        }
    }
}
