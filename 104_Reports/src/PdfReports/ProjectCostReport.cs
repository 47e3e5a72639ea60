/*
 * Writes the provisional additional services section: a titled section, a heading line built from
 * the unit project name and strDwgcBH, and an eight-column table whose rows come from
 * TZJFJ_Info/ZJFJ_List nodes. Each row joins the node's own XH, XMMC and ROUND attributes with one
 * JE amount per child node and pads the rest with blanks. ROUND values are summed into all_p for
 * the closing total row, which is written before the table is added to the section.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

using System.Xml;
namespace PdfReports
{
    public class ProjectCostReport
    {
        //第三节 招标报价清单-暂计附加服务
        static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] widths22 = new float[]
                 {1,3,3,2,2,2,2,2 };
            // 创建表格
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(8, widths22);

            // 设置表格属性
            table.HeaderRows = 1;


            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("价款来源说明");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
                        XmlNodeList nodes;
            Section chap = pdfGenerate.CreateSection("暂计附加服务", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂计附加服务"), chap);

            pdfGenerate.SetFont("宋体", 9);

            Phrase phrase = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "，建设单位：" + globalCache.strDwgcBH + "，标段号：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chap);

            PdfPTable tableZjfj = CreateTable(pdfGenerate);
            nodes = globalCache.doc_temp.SelectNodes("TZJFJ_Info/ZJFJ_List");



            decimal all_p = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement element1 = (XmlElement)node;

                pdfGenerate.AddToCell2(element1.GetAttribute("XH"));
                pdfGenerate.AddToCell2(element1.GetAttribute("XMMC"));
                // 金额
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("ROUND")), 1, 1);
                // An empty ROUND counts as zero, and only the final sum is rounded: 10.005 + 0
                // shows as 10.01.
                all_p +=Convert.ToDecimal( element1.GetAttribute("ROUND") == "" ? "0" : element1.GetAttribute("ROUND"));
	
                        // Every child node is cast to XmlElement, so the list must hold only
                        // element children. Each child's JE fills the next cell after ROUND.
                        var fwmx_items = node.ChildNodes.Count; 
            foreach (XmlNode n2 in node.ChildNodes)
            {
                XmlElement element2 = (XmlElement)n2;

                 pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("JE")), 1, 1);
                    
            }
            // Pads to five trailing cells so the row reaches eight columns. With two children,
            // three blanks follow (3 + 2 + 3 = 8), and with five or more children no blank is
            // added.
            for (int i2 = fwmx_items; i2 < 5; i2++)
            {
               pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            }
            // The 1, 2 arguments on 合计, the total and the five blanks after it must fill eight
            // columns, which puts the total under the ROUND amounts.
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(all_p,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
    		pdfGenerate.AddToCell2_Right("", 1, 1);
    		pdfGenerate.AddToCell2_Right("", 1, 1);
    		pdfGenerate.AddToCell2_Right("", 1, 1);
    		pdfGenerate.AddToCell2_Right("", 1, 1);
    		pdfGenerate.AddToCell2_Right("", 1, 1);
	
            pdfGenerate.AddInSection(tableZjfj, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
