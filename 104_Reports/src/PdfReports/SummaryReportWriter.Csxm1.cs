/*
 * Writes the measure-items pricing table (措施项目清单计价表) as a PDF section: a title, a line with
 * project name, number and unit, then a nine-column table. Each element under Data/Form31s_1 in
 * the cached XML becomes a row, followed by one row per child element with the 编码 column left
 * blank. A running total sums LRFJ of the top-level rows whose F3X is one of three codes. The
 * final 合计 row prints that total rounded to two places.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using Newtonsoft.Json;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public partial class SummaryReportWriter
    {
        /// <summary>
        /// Header cells are written through pdfGenerate rather than to table, so every later row
        /// must supply nine cells in this order.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(FontType.Bold, 9);
            float[] widths = new float[] { 1, 4, 4, 4, 2, 2, 2, 2, 2 };

            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("编码");
            pdfGenerate.AddToCell2("名称及规格型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("综合单价（元）");
            pdfGenerate.AddToCell2("安全文明施工费（元）");
            pdfGenerate.AddToCell2("措施项目费（元）");
            pdfGenerate.AddToCell2("其中：暂估价（元）");

            return table;
        }
        public static void WriteCsxm1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section sctMain = pdfGenerate.CreateSection("措施项目清单计价表", 1, globalCache.chap);

            pdfGenerate.SetFont(FontType.Bold, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单计价表"), sctMain);
            pdfGenerate.SetFont(FontType.Bold, 9);

            //加入工程编号和名称
            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    工程编号：" + globalCache.strDwgcBH + "    单位：元。");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), sctMain);

            //创建工程表
            PdfPTable table = CreateTable(pdfGenerate);

            // SelectSingleNode returns null when the path is absent, and the loop then throws
            // NullReferenceException; only the direct children of Form31s_1 and their children are
            // read.
            XmlNode ndsPartA = globalCache.doc_temp.SelectSingleNode("Data/Form31s_1");
            decimal anquanPrice = 0;
            foreach (XmlNode node in ndsPartA.ChildNodes)
            {
                XmlElement ndPart = (XmlElement)node;

                pdfGenerate.AddToCell2(ndPart.GetAttribute("BTSBH"));
                pdfGenerate.AddToCell2(ndPart.GetAttribute("GGXH"));
                pdfGenerate.AddToCell2_Left(ndPart.GetAttribute("ITEM_NAME"));
                pdfGenerate.AddToCell2_Left(ndPart.GetAttribute("DWMC"));
                decimal l = Convert.ToDecimal(ndPart.GetAttribute("GCL")==""?"0":ndPart.GetAttribute("GCL"));

                //计算安全文明综合单价合价
                if (ndPart.GetAttribute("F3X")=="A03" || ndPart.GetAttribute("F3X")=="0" || ndPart.GetAttribute("F3X")=="1001")
                {
                    // Empty text is mapped to "0" first; Convert.ToDecimal parses with the current
                    // culture and throws FormatException on non-numeric text.
                    anquanPrice += Convert.ToDecimal(ndPart.GetAttribute("LRFJ") == "" ? "0" : ndPart.GetAttribute("LRFJ"));
                }
                    
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ndPart.GetAttribute("GCL")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ndPart.GetAttribute("LRFJ")));
                // Columns seven and eight stay empty on every row.
                pdfGenerate.AddToCell2_Right("");
                pdfGenerate.AddToCell2_Right("");
                pdfGenerate.AddToCell2_Left(ndPart.GetAttribute("BZ"));

                // The foreach casts each child to XmlElement, so a non-element child throws
                // InvalidCastException.
                foreach (XmlElement ndChild in node.ChildNodes)
                {
                    pdfGenerate.AddToCell2(ndChild.GetAttribute("BTSBH"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ndChild.GetAttribute("ITEM_NAME"));
                    pdfGenerate.AddToCell2_Left(ndChild.GetAttribute("DWMC"));
                    l = Convert.ToDecimal(ndChild.GetAttribute("GCL") == "" ? "0" : ndChild.GetAttribute("GCL"));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ndChild.GetAttribute("GCL")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ndChild.GetAttribute("LRFJ")));
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Left(ndChild.GetAttribute("BZ"));
                }
            }

            // The label is followed by four cells, so the total is the first cell after the label.
            // If the label spans five columns, the total sits in the sixth column, the one holding
            // each row's LRFJ. Rounding turns 100.125 into 100.13.
            pdfGenerate.AddToCell2("合  计：", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(anquanPrice, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right("");
            pdfGenerate.AddToCell2_Right("");
            pdfGenerate.AddToCell2_Right("");

            pdfGenerate.AddInSection(table, sctMain);
            
            //重启页码
            pdfGenerate.NewSectionPage(sctMain);
        }
    }
}
