/*
 * Adds the quality-defect chapter to the PDF: a section under globalCache.chap, a line with the
 * project and lot names, and a five-column table built from the ZLJE item nodes of the cached XML,
 * ending with a rounded price total. The private helper writes the header row through the same
 * PDFGenerate instance that WriteZlje then uses for the data cells, so the helper must run before
 * any row is added.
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
    public class DocumentSectionWriterA
    {
        // 质量缺陷
        private static PdfPTable ZLJEtx_CreatePDFTable(PDFGenerate o)
        {
            o.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.SHUS), 9);
            float[] width = { 1, 4, 2, 2, 3 };
            PdfPTable t = o.CreatePDFTable(5, width);

            //设置表头不分页导出
            t.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("条款内容");
            o.AddToCell2("投标质量承诺");
            o.AddToCell2("拦标价格(元)");
            o.AddToCell2("备注");

            return t;

        }
        // 质量缺陷
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList list;

            Section chap = pdfGenerate.CreateSection("质量缺陷责任", 1, globalCache.chap);

            pdfGenerate.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.SHUS), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "质量缺陷责任"), chap);

            pdfGenerate.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.SHUS), 9);

            Phrase pharse1 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "    标段名称：" + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pharse1, ck1), chap);
            // 创建表格
            PdfPTable t = ZLJEtx_CreatePDFTable(pdfGenerate);
            list = globalCache.doc_temp.SelectNodes(PathCache.SgzpXmlPath + "Page2/ZLJE/item");
            // 添加数据
            decimal totalPrice = 0;
            for (int i = 0; i < list.Count; i++)
            {
                XmlElement e = (XmlElement)list[i];
                pdfGenerate.AddToCell2(e.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(e.GetAttribute("规格型号或说明"), 1, 1);
                pdfGenerate.AddToCell2(e.GetAttribute("投标质量承诺"));
                // GetAttribute returns an empty string for a missing price, and that is mapped to
                // 0. Any other non-numeric text makes Convert.ToDecimal throw, which stops the
                // chapter.
                totalPrice += Convert.ToDecimal(e.GetAttribute("price") == "" ? "0" : e.GetAttribute("price"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("price")), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute("备注"), 1, 1);
            }

            // The closing row has three cells for five columns, so 合计 takes three columns' width,
            // ahead of the total and an empty remark cell.
            pdfGenerate.AddToCell2("合计", 1, 3);
            // Only the sum is rounded, half away from zero: 12.345 becomes 12.35, not the 12.34
            // that default banker's rounding would give.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(t, chap);

            pdfGenerate.NewSectionPage(chap);
        }


    }
}
