/*
 * Builds a PDF section that lists service fees: a titled section with the project name and number,
 * then a six-column table with a header row, one row per bill element, and a total row. Rows come
 * from bill elements under Pack elements whose export attribute is "是", inside SectionList
 * children flagged the same way. Fonts are set on o before cells are added, so call order decides
 * how each cell looks.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace PdfReports
{
    internal class ServiceFeeReport
    { 


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateFeeTable(PDFGenerate o)
        {
            o.SetFont(BaseFont.STSONG_LIGHT, 9.0f, 1);
            float[] widths = { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(6, widths);
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // the table spans.
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("服务内容");
            o.AddToCell2("数量");
            o.AddToCell2("工期");
            o.AddToCell2("中标费率");
            o.AddToCell2("中标价格");
            return table;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildSummarySection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {
            Section section5 = o.CreateSection("服务费用分析清单", 1, p.chap);
            o.SetFont(BaseFont.STSONG_LIGHT, 18.0f, 1);
            o.AddInSection(o.CreateParagraph(1, "服务费用分析清单"), section5);
            o.SetFont(BaseFont.STSONG_LIGHT, 9.0f);
            Phrase p2 = o.CreatePhrase("项目名称: ");
            Chunk chunk17 = o.CreateChunk(p.strDwgcMC + "　　　　项目编号: " + p.strDwgcBH + "　　　　");
            o.AddInSection(o.AddChunk(p2, chunk17), section5);

            PdfPTable table = CreateFeeTable(o);
            // Switches back to the 9-point regular font after the bold header, so data rows are
            // not bold.
            o.SetFont(BaseFont.STSONG_LIGHT, 9.0f);

            XmlNode xn = p.doc_temp.SelectSingleNode("//SectionList");

            decimal sum = 0;
            foreach (XmlNode node in xn.ChildNodes)
            {
                // The cast throws if a SectionList child is not an element, such as a comment
                // node.
                XmlElement item = (XmlElement)node;
                if (item.GetAttribute("需要导出") == "是")
                {
                    foreach (XmlElement pack in node.SelectNodes("Pack"))
                    {
                        if (pack.GetAttribute("需要导出") == "是")
                        {

                            foreach (XmlElement bill in pack.ChildNodes)
                            {
                                o.AddToCell2(bill.GetAttribute("序号"));
                                o.AddToCell2_Left(bill.GetAttribute("报价内容"), 1, 1);
                                o.AddToCell2(bill.GetAttribute("数量"));
                                o.AddToCell2_Right(PDFGenerate.ConvertJE(bill.GetAttribute("工期")), 1, 1);
                                o.AddToCell2_Right(PDFGenerate.ConvertJE(bill.GetAttribute("报价金额")), 1, 1);
                                // An empty amount counts as 0, but non-numeric text throws. For
                                // example, "100.5" plus "" gives a sum of 100.5.
                                sum += Convert.ToDecimal(bill.GetAttribute("合价") == "" ? "0" : bill.GetAttribute("合价"));
                                o.AddToCell2_Right(PDFGenerate.ConvertJE(bill.GetAttribute("合价")), 1, 1);

                            }
                        }
                    }

                }
            }
            // The label spans five columns, and the one-column total after it completes the
            // six-column row.
            o.AddToCell2("合计大写：", 1, 5);
            // Rounds the sum to two places with midpoint values going away from zero, so 12.345
            // becomes 12.35.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddInSection(table, section5);


            o.NewSectionPage(section5);
        }
    }
}
