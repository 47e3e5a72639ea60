/*
 * Writes appendix 1, the composite unit price summary, as a section of the chapter in
 * globalCache.chap. It contains a title, the bid-section code and name on separate lines between
 * empty spacer paragraphs, and an eight-column table. Each AmountCJTemp record read from
 * globalCache becomes one row of eight cells, added through pdfGenerate in header order.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
 

namespace Reports.Summary
{
    public class SummarySectionWriter
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(PDFGenerate o)
        {
            // Header labels use bold 9-point type; WriteSummarySection switches back to regular
            // 9-point after creating the table so the data rows are not bold.
            o.SetFont("仿宋_GB2312", 9, 1);
           //8列表格
            float[] widths = new float[] { 2f, 3f, 3f,2f,2f,2f,2f,3f };//设置列宽
            PdfPTable t = o.CreatePDFTable(8, widths);
            o.AddToCell2("子目编号"); ;
            o.AddToCell2("子目名称");
            o.AddToCell2("合计");
            o.AddToCell2("直接费");
            o.AddToCell2("管理费");
            o.AddToCell2("利润");
            o.AddToCell2("规费");
            o.AddToCell2("人材机及定额基价");
       
            return t;
        }

        /// <summary>
        /// 附录1、单位（子单位、分部、分项）工程综合单价计算汇总表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummarySection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region 查询数据
          
            #endregion

            #region 创建章节
            Section s_Info = pdfGenerate.CreateSection("附录1 单位（子单位、分部、分项）工程综合单价计算汇总表", 1, globalCache.chap);
            #endregion

            #region 写文档-章节信息
            pdfGenerate.SetFont("仿宋_GB2312", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "附录1 单位（子单位、分部、分项）工程综合单价计算汇总表"), s_Info);
            pdfGenerate.SetFont("仿宋_GB2312", 9);
            // The empty paragraphs on either side of the code and name lines act as blank spacer
            // lines.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), s_Info);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段（项目）编号："+ globalCache.strDwgcBH), s_Info);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段（项目）名称：" + globalCache.strDwgcMC), s_Info);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), s_Info);


            PdfPTable t = CreateTable(pdfGenerate);
            pdfGenerate.SetFont("仿宋_GB2312", 9);
            // With no AmountCJTemp records the table holds only its header row.
            System.Xml.XmlNodeList amountCJtemplist = globalCache.ReadNodes("AmountCJTemp");
            for (int id = 0; id < amountCJtemplist.Count; id++)
            {
                System.Xml.XmlNode node = amountCJtemplist[id];
                System.Xml.XmlElement e = (XmlElement)node;

                // Each record adds exactly eight cells, one per column in header order: BH, MC,
                // HejiJE, ZJF, the three fees, then Q.
                pdfGenerate.AddToCell2(e.GetAttribute("BH"));
                pdfGenerate.AddToCell2(e.GetAttribute("MC"));
                // HejiJE, ZJF and Q are written as stored, while the three fee amounts go through
                // ConvertJE and are right-aligned.
                pdfGenerate.AddToCell2_Left(e.GetAttribute("HejiJE"), 1, 1);
                pdfGenerate.AddToCell2(e.GetAttribute("ZJF"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("JE")), 1, 1);//管理费
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("JE2")), 1, 1);//利润
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("JE3")), 1, 1);//规费
                pdfGenerate.AddToCell2_Left(e.GetAttribute("Q"), 1, 1);

            }


            pdfGenerate.AddInSection(t, s_Info);
            #endregion
            #region 结束
            pdfGenerate.NewSectionPage(s_Info);
            #endregion
        }

    }
}
