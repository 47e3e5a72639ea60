/*
 * Renders the professional engineering provisional price section: a titled section, a heading line
 * built from the unit project name and globalCache.strDwgcBH, and a seven-column table with one
 * row per ZYGCZG_Sublist node plus a total row. WriteSection calls table6 for the header before
 * writing rows. It keeps a running sum of Z_DJ as each row is written and adds the table to the
 * section only after the total row is complete.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

using System.Xml;
namespace PdfReports
{
    public class EquipmentCostReport
    {
        //第三节 招标报价清单-专业工程暂估价
        static PdfPTable table6(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] widths22 = new float[]
                 {1,3,3,2,2,2,2 };
            // 创建表格
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(7, widths22);

            // 设置表格属性
            table.HeaderRows = 1;


            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("工作范围");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("暂估数量");
            pdfGenerate.AddToCell2("暂估单价（元）");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList nodes;
            Section chap = pdfGenerate.CreateSection("专业工程暂估价", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专业工程暂估价"), chap);

            pdfGenerate.SetFont("宋体", 9);

            Phrase phrase = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "，建设单位：" + globalCache.strDwgcBH + "，标段号：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chap);

            PdfPTable tableJe = table6(pdfGenerate);
            nodes = globalCache.doc_temp.SelectNodes("TZYGC_Info/ZYGCZG_List/ZYGCZG_Sublist");
            decimal dc = 0m;
            // Each row writes seven cells: XH, XMMC, GZFW, the Z_DJ amount in the fourth position,
            // two blank cells and BZ.
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement element1 = (XmlElement)nodes[i];

                pdfGenerate.AddToCell2(element1.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("XMMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("GZFW"), 1, 1);
                // An empty Z_DJ counts as zero, while non-numeric text makes Convert.ToDecimal
                // throw FormatException. Only the sum is rounded: "1200.505" plus "" gives
                // 1200.505, which shows as 1200.51.
                dc += Convert.ToDecimal(element1.GetAttribute("Z_DJ") == "" ? "0" : element1.GetAttribute("Z_DJ"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("Z_DJ")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("BZ"), 1, 1);
            }
            // The 1, 3 arguments on 合计 and the four cells after it must fill the seven columns,
            // keeping the total in line with the Z_DJ amounts.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dc,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
           

            pdfGenerate.AddInSection(tableJe, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
