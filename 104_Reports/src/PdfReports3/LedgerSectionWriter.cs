/*
 * Builds the "04" part-item cost quotation section of a bid PDF: a centred title, the unit name,
 * then a five-column table filled from globalCache.doc_temp. WriteZlje picks one of two header
 * layouts. For each top-level nodetype it writes a heading row, then walks the group's
 * DataNode_ExcelData elements through the recursive ReadZLWB, which emits one numbered row for
 * each element whose WJLX is "1". The running number shuhao is static state shared by WriteZlje
 * and ReadZLWB, and it restarts at 1 for each heading. A final row holds the rounded grand total;
 * the table is then added and NewSectionPage is called on the section.
 */
using Alvorio.TBJS.datacollecter.PDFGEN;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports3
{
    public class LedgerSectionWriter
    {

        /// <summary>
        /// Row number shown in the first column. WriteZlje resets it before each top-level group
        /// and ReadZLWB post-increments it, so it lives across calls and WriteZlje must reset it
        /// before ReadZLWB runs for that group.
        /// </summary>
        private static int shuhao = 1;

       

        /// 字数汇总表的表格
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GethezbPdftable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9.0f, Font.BOLD);
            // Relative widths 1:4:2:2:3 sum to 12, so the name column gets a third of the table
            // width. The five header cells below fill the single header row that HeaderRows = 1
            // repeats on each page.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分部分项工程名称");
            pdfGenerate.AddToCell2("分部分项工程费");
            pdfGenerate.AddToCell2("其中:暂估价");
            pdfGenerate.AddToCell2("备注");
            return table;
        }




        /// 字数汇总表表格 （不含暂估价）
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable Gethez1bPdftable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9.0f, Font.BOLD);
            // Same layout as GethezbPdftable; only the fourth heading differs, and WriteZlje pairs
            // this one with the X8 amount instead of X6.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3 };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分部分项工程名称");
            pdfGenerate.AddToCell2("分部分项工程费");
            pdfGenerate.AddToCell2("招标人预估金额");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        /// 工程专业列表
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,bool isYLXDE)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("04分部分项工程费报价表", 1, globalCache.chap);

            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "04分部分项工程费报价表"), section);
 


            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9.0f);

            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase( "工程单位名称:  ");
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            
            //分部分项工程量清单表头
            PdfPTable table;
            
            // isYLXDE chooses both the header layout and whether amounts come from X8 or X6, so
            // the heading and the figures under it match.
            if (isYLXDE)
                table = Gethez1bPdftable(pdfGenerate);
            else
                table = GethezbPdftable(pdfGenerate);

            #region 写表头
            decimal jezj = 0;

            // Top-level groups are nodetype elements whose PID is 0; the loop skips any whose ID
            // is also 0.
            XmlNodeList list = globalCache.doc_temp.SelectNodes("//nodetype[@PID='0']");   //一阶的标段下面

            for (int kk = 0; kk < list.Count; kk++)                                      //多个标段循环
            {
                XmlNode node = list[kk];
                XmlElement ele = (XmlElement)node;
                if (ele.GetAttribute("ID").ToString() == "0")
                {
                    continue;
                }
                // Group heading row: five cells, with the group name in the second column and the
                // other cells blank.
                pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9, Font.BOLD);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("HZQDMC"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                shuhao = 1;
                // The "//" query matches elements with this PID anywhere in doc_temp, and ReadZLWB
                // then also prints their nested DataNode_ExcelData children.
                foreach (XmlElement ele1 in globalCache.doc_temp.SelectNodes("//DataNode_ExcelData[@PID='" + ele.GetAttribute("ID") + "']"))
                {

                    ReadZLWB(pdfGenerate, ele1, isYLXDE);
                    // Only elements matched by the PID query are summed, so nested rows printed by
                    // the recursion add to jezj only if they also match. A blank amount counts as
                    // 0; for example, X6 values "100.005" and "" give 100.005.
                    if (ele1.GetAttribute("WJLX") == "1")//在明细下面才进行合计
                    {
                        if (isYLXDE)
                            jezj += PdfWriterDialog.GlobalCache.ToDecimal(ele1.GetAttribute("X8") == "" ? "0" : ele1.GetAttribute("X8"));
                        else
                           jezj += PdfWriterDialog.GlobalCache.ToDecimal(ele1.GetAttribute("X6") == "" ? "0" : ele1.GetAttribute("X6"));
                    }
                }
            }
                            pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("投标总价");
                pdfGenerate.AddToCell2("");
                // Continuing the example, 100.005 rounds away from zero to 100.01 before ConvertJE
                // formats it for the total cell.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jezj, 2, System.MidpointRounding.AwayFromZero).ToString()),1, 1);
                pdfGenerate.AddToCell2_Right("",1, 1);
            #endregion

            // The table is attached only after every row, including the total, has been written.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }


        /// 工程清单循化写表格内容
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReadZLWB(PDFGenerate pdfGenerate, XmlElement ele1, bool isYLXDE)
        {
            // Single-entry list: an element gets a row only when its WJLX is "1"; any other
            // element only serves as a container for the recursion below.
            string[] wjlx = new string[1] { "1" };

            if (Array.IndexOf(wjlx, ele1.GetAttribute("WJLX")) >= 0)
            {
                pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9);

                // Post-increment: the first row of a group shows 1 and leaves shuhao at 2.
                pdfGenerate.AddToCell2((shuhao++).ToString());

                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("X5"), 1, 1);

                pdfGenerate.AddToCell2(ele1.GetAttribute("X7"));

                if (isYLXDE)
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("X8")),1, 1);
                else
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele1.GetAttribute("X6")), 1, 1);
                pdfGenerate.AddToCell2_Left(ele1.GetAttribute("X9"),1, 1);



            }

            // Children are visited depth-first after the parent's own row, so rows follow document
            // order; recursion ends at elements with no DataNode_ExcelData children.
            foreach (XmlElement ele2 in ele1.SelectNodes("DataNode_ExcelData"))
            {
                ReadZLWB(pdfGenerate, ele2, isYLXDE);
            }


        }


       
    }
}
