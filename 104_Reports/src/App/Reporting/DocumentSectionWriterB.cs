/*
 * Builds the chapter for provisionally excluded works and materials in the same way as the
 * quality-defect writer: a titled section, a line with the project and lot names, and a
 * five-column table filled from the ZYGCZG item nodes, closed by a rounded total row. The private
 * helper adds the header row through the one PDFGenerate instance that WriteDetailSection then
 * fills row by row, so the helper must run before the row loop.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.LocalDataInterface;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Reporting
{
    public class DocumentSectionWriterB
    {
        // 暂忽略工程
        private static PdfPTable ZYGCtx_CreatePDFTable(PDFGenerate o)
        {
            o.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.SHUS), 9);
            float[] width = { 1, 4, 2, 2, 3 };
            PdfPTable t = o.CreatePDFTable(5, width);

            //设置表头不分页导出
            t.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("单项工程名称");
            o.AddToCell2("单位");
            o.AddToCell2("下浮比例(%)");
            o.AddToCell2("备注");
            return t;

        }
        /// <summary>
        /// 暂忽略工程
        /// </summary>
        public static void WriteDetailSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList list;

            Section chap = pdfGenerate.CreateSection("暂忽略工程及材料设备", 1, globalCache.chap);

            pdfGenerate.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.SHUS), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂忽略工程及材料设备"), chap);

            pdfGenerate.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.SHUS), 9);

            Phrase pharse1 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "    标段名称：" + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pharse1, ck1), chap);
            // 创建表格
            PdfPTable t = ZYGCtx_CreatePDFTable(pdfGenerate);
            list = globalCache.doc_temp.SelectNodes(PathCache.SgzpXmlPath + "Page2/ZYGCZG/item");
            // 添加数据
            decimal totalPrice = 0;
            for (int i = 0; i < list.Count; i++)
            {
                XmlElement e = (XmlElement)list[i];
                pdfGenerate.AddToCell2(e.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(e.GetAttribute("规格型号或说明"), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute("单位"), 1, 1);
                // The price attribute fills the fourth column, headed 下浮比例(%), and is also added
                // to the total. An empty value counts as 0.
                totalPrice += Convert.ToDecimal(e.GetAttribute("price") == "" ? "0" : e.GetAttribute("price"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("price")), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute("备注"), 1, 1);
            }
            // 合计 spans three columns so that, with the total and the blank remark cell, the row
            // matches the five-column header.
            pdfGenerate.AddToCell2("合计", 1, 3);
            // Rounding to two places away from zero applies to the sum only. Each row passes its
            // raw price string straight to ConvertJE.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(t, chap);

            pdfGenerate.NewSectionPage(chap);
        }

    }
}
