/*
 * Builds the 计日工材料单价表 section: a six-column table with one row for each entry in a Jrg/JrgBt block
 * with Lb "2", under the QdXm children that have Lb "4", closed by a grand total row. WriteJrgcl
 * writes the title, gets the table from TableHeader and appends rows through pdfGenerate while
 * summing Hj. It then adds the total row and places the table in the section before a page break.
 */
using System;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.BLL;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace ElvaLio.BillReports
{
    class tJRGCL_New
    {
        /// <summary>
        /// 设置子目表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {

            #region 设置表头
            //设置字体
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            //创建表格
            float[] fwidths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f};
            // There are six columns; the widths total 15, and the name column gets 5 of them.
            // HeaderRows = 1 repeats the six plain title cells on each page.
            PdfPTable datatable = pdfGenerate.CreatePDFTable(6, fwidths);
            datatable.HeaderRows = 1;
            //创建表头
            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("暂定数量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            
            return datatable;
            #endregion

        }
        /// <summary>
        /// 写计日工材料
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteJrgcl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 计日工材料
            Section subSection = pdfGenerate.CreateSection("计日工材料单价表", 1, globalCache.chap);
            //添加标题部分的内容
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            //标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工材料单价表"), subSection);
            pdfGenerate.SetFont("宋体", 9f);
            iTextSharp.text.Phrase forPhrase = pdfGenerate.CreatePhrase("工程名称：");
            iTextSharp.text.Chunk speChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC +"("+globalCache.strDwgcBH +")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(forPhrase, speChunk), subSection);

            PdfPTable tbheader = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            #endregion

            XmlNode node = globalCache.doc_temp.SelectSingleNode("Dwgcxx/QdXm");
            decimal all_hj= 0;
          
            // Every child of QdXm is checked, not only QdBt elements, but only those with Lb "4"
            // contribute rows.
            foreach (XmlNode jrg in node.ChildNodes)
            {
                XmlElement jrgele= (XmlElement)jrg;
                if (jrgele.GetAttribute("Lb")=="4" )
                {
                    foreach (XmlElement _jrg in jrg.SelectNodes("Jrg/JrgBt"))
                    {
                        //材料部分
                        if (_jrg.GetAttribute("Lb")=="2")
                        {
                            // Each child element of an Lb "2" block is one row; rows do not nest
                            // any deeper.
                            foreach (XmlElement clnode in _jrg.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(clnode.GetAttribute("Bh"));
                                pdfGenerate.AddToCell2_Left(clnode.GetAttribute("Name"), 1, 1);
                                pdfGenerate.AddToCell2(clnode.GetAttribute("Dw"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(clnode.GetAttribute("Sl")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(clnode.GetAttribute("Dj")), 1, 1);

                                // The total adds the raw Hj values, with an empty Hj counting as
                                // 0, and is rounded once at the end. Two rows of 0.004 sum to
                                // 0.008, which shows as 0.01.
                                all_hj = all_hj + System.Convert.ToDecimal(clnode.GetAttribute("Hj") == "" ? "0" : clnode.GetAttribute("Hj"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(clnode.GetAttribute("Hj")), 1, 1);
                            }
                        }

                    }
                }
            }
            // The label spans the first five columns, so the total lands under 合价. With no
            // matching rows the table still gets this row, with a total of 0.
            pdfGenerate.AddToCell2("合计", 1, 5);
            // AwayFromZero rounds 12.345 to 12.35, while the default rounding used for the
            // material amount in the unit price analysis gives 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(all_hj,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(tbheader, subSection);
            pdfGenerate.NewSectionPage(subSection);
        }
    }
}
