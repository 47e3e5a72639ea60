/*
 * Writes appendix 5, a machine-consumption analysis, as a section of the chapter held in
 * globalCache.chap. The section has a bold 18-point title, a line naming the bid section by name
 * and code, and a nine-column table with one row per zCbrJxsbTmp record. CreateTable builds the
 * table and its header row first. WriteCbrZjxx then appends each record's cells through
 * pdfGenerate in column order and adds the finished table to the section.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
 

namespace PdfReports2
{
    public class BudgetDetailWriter
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("仿宋_GB2312", 9);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };//设置列宽
            PdfPTable t = pdfGenerate.CreatePDFTable(9, widths);
            // HeaderRows = 1 marks the first row, the nine labels added next, as the header row
            // that repeats when the table runs over several pages.
            t.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("机械单位");
            pdfGenerate.AddToCell2("机械消耗量");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("单位合价");
            pdfGenerate.AddToCell2("备注");
            return t;
        }

        /// <summary>
        /// 附录5 单位（子单位、分部、分项）工程施工机械消耗量分析表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCbrZjxx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region 创建章节
            Section s_Info = pdfGenerate.CreateSection("附录5 单位（子单位、分部、分项）工程施工机械消耗量分析表", 1, globalCache.chap); ;
            pdfGenerate.SetFont("仿宋_GB2312", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "附录5 单位（子单位、分部、分项）工程施工机械消耗量分析表"), s_Info);
            pdfGenerate.SetFont("仿宋_GB2312", 9);

            Phrase para1 = pdfGenerate.CreatePhrase("标段（项目）名称：");
            Chunk Pass = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(para1, Pass), s_Info);

            // i numbers the rows from 1 and is kept separate from the loop index id.
            int i = 1;
            PdfPTable t = CreateTable(pdfGenerate);
            // Each match is an Enity element whose E_TYPE is zCbrJxsbTmp; with no matches the
            // table holds only its header row.
            XmlNodeList fjllist = globalCache.doc_temp.SelectNodes("Enity[@E_TYPE='zCbrJxsbTmp']");
            for (int id = 0; id < fjllist.Count; id++)
            {
                System.Xml.XmlNode node = fjllist[id];
                System.Xml.XmlElement e = (XmlElement)node;    
                // Each record adds exactly nine cells, one per column, ending with two blank
                // cells; a different count would push every later cell into the wrong column.
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(e.GetAttribute("BH") + "  " + e.GetAttribute("MC"), 1, 1);
                pdfGenerate.AddToCell2(e.GetAttribute("R"));
                // SL, SBYSL, JE and DWJE go through ConvertJE and are right-aligned, while R is
                // written as stored.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("SL")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("SBYSL")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("JE")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("DWJE")), 1, 1);
                pdfGenerate.AddToCell2_Right("",1,1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
            };

            pdfGenerate.AddInSection(t, s_Info);
            #endregion
            #region 结束
            pdfGenerate.NewSectionPage(s_Info);
            #endregion
        }




    }
}
