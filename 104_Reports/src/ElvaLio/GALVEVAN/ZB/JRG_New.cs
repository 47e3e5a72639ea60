/*
 * Builds the day-work summary section under globalCache.chap: one row per JrgBt under every QdXm
 * child with Lb="4", whatever the JrgBt's own Lb, followed by a total row. Unlike the three
 * day-work unit-price sheets, this one prints the summed amount. The table joins the section
 * before NewSectionPage is called.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace ElvaLio.GALVEVAN.ZB
{
    class JRG_New
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            // Three widths for the name, amount and remark columns.
            float[] widths = { 4, 2, 2 };
            PdfPTable mytable = pdfGenerate.CreatePDFTable(3, widths);
            mytable.HeaderRows = 1;

            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("金额");
            pdfGenerate.AddToCell2("备注");
            return mytable;
        }
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建section
            Section sec_Cachedjrghz = pdfGenerate.CreateSection("计日工汇总表", 1, globalCache.chap);

            //创建标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工汇总表"), sec_Cachedjrghz);
            //项目工程名称 和 合同号
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_Gcmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chk_Gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_Gcmc, chk_Gcmc), sec_Cachedjrghz);

            //创建表格画放上去
            PdfPTable mypdfptable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("Dwgcxx/QdXm");
            decimal hj = 0;
            // Children of QdXm are cast to XmlElement, so a non-element child throws; a missing
            // QdXm leaves xmlNode null and the loop throws.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                XmlElement _Node = (XmlElement)node;
                if (_Node.GetAttribute("Lb") == "4")
                {
                    // All JrgBt groups are listed, in document order; no Lb filter applies at this
                    // level.
                    foreach (XmlElement bt in node.SelectNodes("Jrg/JrgBt"))
                    {
                        //名称
                        pdfGenerate.AddToCell2_Left(bt.GetAttribute("Name"), 1, 1);
                        //金额
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bt.GetAttribute("Je")), 1, 1);

                        // An empty Je counts as 0, and other non-numeric text throws
                        // FormatException. Je values "1200.50", "" and "300" sum to 1500.50.
                        hj = hj + System.Convert.ToDecimal(bt.GetAttribute("Je") == "" ? "0" : bt.GetAttribute("Je"));
                        //备注
                        pdfGenerate.AddToCell2_Left(bt.GetAttribute("Bz"), 1, 1);
                    }
                }
            }
            pdfGenerate.AddToCell2("合计");
            // hj.ToString keeps the decimal's scale and uses the current culture before ConvertJE,
            // so the example total is passed on as "1500.50".
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(hj.ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(mypdfptable1, sec_Cachedjrghz);

            pdfGenerate.NewSectionPage(sec_Cachedjrghz);
        }
    }
}
