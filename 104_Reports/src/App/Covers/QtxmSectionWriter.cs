/*
 * Builds the section for the other-items summary table. WriteQtxm writes the title and header
 * paragraphs and takes a four-column table from PdfPTableCj. It then lists each sbjd child of
 * doc_temp whose xuhao begins with 4 and sums their zj into a local total. A total row ends the
 * table before it is added to the section and a new page starts.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Covers
{
    public class QtxmSectionWriter
    {
        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            //章起始页
            Section chap00 = pdfGenerate.CreateSection("其他项目清单与计价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.BaseFont_STXihei, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目清单与计价汇总表"), chap00);
            //页码
            pdfGenerate.SetFont(PDFGenerate.BaseFont_STXihei, 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "当前/总页（/）"), chap00);
            //格式化清表编号
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "清表编号：" + globalCache.strDwgcBH), chap00);
            //格式化工程名称
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), chap00);
            //页码
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "当前/总页（/）"), chap00);
            //明细表格
            PdfPTable ptcj = PdfPTableCj(pdfGenerate);
            double math = 0;

            // starts-with matches any xuhao beginning with the character 4, e.g. "4", "4.1" or
            // "41"; an element without xuhao does not match.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("sbjd[starts-with(@xuhao,'4')]");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement childElem = (XmlElement)xmlNodeList[i];
                // Rows already labelled 本页小计 are neither printed nor summed, so only the total row
                // built after the loop carries that label.
                if (childElem.GetAttribute("jzgz") != "本页小计")
                {
                    // An empty zj counts as 0 in the total but is still printed as its own row.
                    math += Convert.ToDouble(childElem.GetAttribute("zj") == "" ? "0" : childElem.GetAttribute("zj"));

                    pdfGenerate.AddToCell2(childElem.GetAttribute("bh"));
                    pdfGenerate.AddToCell2_Left(childElem.GetAttribute("jzgz"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElem.GetAttribute("zj")), 1, 1);
                    pdfGenerate.AddToCell2(childElem.GetAttribute("bz"));
                }
            }
            // This row makes three calls against four columns, so the label's 1, 2 arguments must
            // cover the first two columns for the total to land under the zj amounts.
            pdfGenerate.AddToCell2("本页小计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(math, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(ptcj, chap00);

            pdfGenerate.NewSectionPage(chap00);
        }

        /// <summary>
        /// 明细表格
        /// </summary>
        private static PdfPTable PdfPTableCj(PDFGenerate o)
        {
            o.SetFont(PDFGenerate.BaseFont_STXihei, 9);
            // Four relative widths; each data row adds four cells. No HeaderRows is set here, so
            // unlike the nine-column tables this header is not marked to repeat.
            float[] headWidths = { 4f, 5f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(4, headWidths);

            o.AddToCell2("项目编码");
            o.AddToCell2("项目特征");
            o.AddToCell2("金额（元）");
            o.AddToCell2("备注");

            return table;
        }
    }
}
