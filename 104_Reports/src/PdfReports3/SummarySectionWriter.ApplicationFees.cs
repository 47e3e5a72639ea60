/*
 * Writes the application-fee list: a seven-column table whose amount header splits into two
 * sub-columns, one row per item under the cached xfzbfi/FBhz/FB node, and a total row. WriteSqqd
 * resets the static RowSequence and hjbhsjr, builds the header and calls WriteSqqdFB, which walks
 * FBchild title elements depth-first and writes each node's item elements. Item rows take their
 * number from RowSequence and add BJJE to hjbhsjr, which WriteSqqd prints last, so both must be
 * reset before each report.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using System.Collections;
using System.Globalization;

namespace PdfReports3
{
    /// <summary>
    /// 申请费用清单
    /// </summary>
    public partial class SummarySectionWriter
    {
        /// <summary>
        /// Item row counter that keeps counting across titles and nesting levels; only WriteSqqd
        /// sets it back to 1.
        /// </summary>
        public static int RowSequence = 1;
        static decimal hjbhsjr=0;

        private static PdfPTable CreateServiceFeeTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体",9f);

            float[] arrWidth = new float[] { 1f, 3f, 5f, 2f, 2f, 2f, 2f };
            // Seven columns with seven widths; the amount header below spans two columns
            // and two nested rows.
            PdfPTable table = pdfGenerate.CreatePDFTable(7, arrWidth);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分标编号");
            pdfGenerate.AddToCell2("分标名称");
            pdfGenerate.AddToCell2("项目负责人"); 
            pdfGenerate.AddToCell2("报价金额（元）");
            arrWidth = new float[] { 2f, 2f };
            PdfPTable t11 = pdfGenerate.CreatePDFTable(arrWidth);
            t11.AddCell(pdfGenerate.CreateCell2("报价金额（元）"  , 1, 2));
            t11.AddCell(pdfGenerate.CreateCell2("不含税金额"));
            t11.AddCell(pdfGenerate.CreateCell2("增值税"));  

            // The nested header table takes one row and two columns, so the header row fills seven
            // columns in all.
            pdfGenerate.AddToCell2(t11, 1, 2);


            return table;
        }
        /// <summary>
        /// 写入申请费用清单
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteSqqd(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        { 
             // Both fields are static, so without this reset a second report would carry on the
             // previous numbering and total.
             RowSequence = 1; hjbhsjr = 0;
             Section sxcs = pdfGenerate.CreateSection("报价单位申请费用清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "报价单位申请费用清单"), sxcs);
            //添加项目名称
            pdfGenerate.SetFont("宋体", 9f);
            var n1 = pdfGenerate.CreatePhrase("项目名称：");
            var n2 = pdfGenerate.CreateChunk( globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(n1, n2), sxcs);

            PdfPTable table = CreateServiceFeeTable(pdfGenerate);
            var xf = globalCache.ReadNode_Temp("xfzbfi/FBhz/FB");
            System.Collections.ArrayList arrXh = new ArrayList();
            WriteSqqdFB(pdfGenerate,globalCache,arrXh, xf );


              // The total row has seven cells like the others: 合计 in the name column and the
              // rounded total in the seventh column; AwayFromZero turns 10.005 into 10.01.
              pdfGenerate.SetFont("宋体", 9f);
              pdfGenerate.AddToCell2("");
              pdfGenerate.AddToCell2("");
              pdfGenerate.AddToCell2("合计");
              pdfGenerate.AddToCell2("");
              pdfGenerate.AddToCell2("");
              pdfGenerate.AddToCell2("");
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjbhsjr,  2, MidpointRounding.AwayFromZero).ToString())  ,1,1);

            pdfGenerate.AddInSection(table, sxcs);
            pdfGenerate.NewSectionPage(sxcs);
        }
        /// <summary>
        /// 写入分标申请费用清单
        /// </summary>
        /// <param name="o"></param>
        /// <param name="globalCache"></param>
        /// <param name="dylist"></param>
        /// <param name="node"></param>
        private static void WriteSqqdFB(PDFGenerate o, PdfWriterDialog.GlobalCache globalCache, System.Collections.ArrayList dylist, XmlNode node)
        {

            // Every title child, followed through recursion by its own contents, is written before
            // this node's own item elements; FBchild elements of any other type are neither
            // printed nor descended into.
            foreach (XmlNode fbchild in node.SelectNodes("FBchild"))
            {var fbchildE = (XmlElement)fbchild;
                if (fbchildE.GetAttribute("type") == "title")
                { 
                    // Titles with no child nodes are skipped so an empty heading is not printed.
                    if (!fbchildE.HasChildNodes )
                    {
                        continue;
                    }
                    o.SetFont("宋体", 9f,1);
                    // An attribute cannot have an empty name, so GetAttribute returns an empty
                    // string and these cells stay blank; only the third column carries the title's
                    // MC.
                    o.AddToCell2(fbchildE.GetAttribute(""));
                    o.AddToCell2(fbchildE.GetAttribute(""));
                    o.AddToCell2(fbchildE.GetAttribute("MC")  ,1,1  );
                      o.AddToCell2(fbchildE.GetAttribute(""));
                    o.AddToCell2(fbchildE.GetAttribute(""));
                    o.AddToCell2(fbchildE.GetAttribute(""));
                      o.AddToCell2(fbchildE.GetAttribute(""));
                     
                    //递回
                       WriteSqqdFB(o, globalCache, dylist, fbchild);
                }
            }
            //输出
            foreach (XmlNode itemnode in node.SelectNodes("item"))
            {o.SetFont("宋体", 9f);
                XmlElement ie = (XmlElement)itemnode;
                o.AddToCell2((RowSequence++).ToString());
                o.AddToCell2(ie.GetAttribute("FBBH"),1,1,1,1);
                o.AddToCell2(ie.GetAttribute("MC"), 1, 1, 1, 1);
                o.AddToCell2(ie.GetAttribute("XMFZR"), 1, 1, 1, 1);
                o.SetFont("宋体", 9f);
                //报价控制价
                o.AddToCell2_Right(PDFGenerate.ConvertJE(ie.GetAttribute("BJJE")), 1, 1);
                decimal bjje;
                // Parsing uses the invariant culture with NumberStyles.Number, so "1,234.50" adds
                // 1234.50; a value that fails to parse adds nothing, though its cell is still
                // written.
                if (decimal.TryParse(ie.GetAttribute("BJJE"), NumberStyles.Number, CultureInfo.InvariantCulture, out bjje))
                {
                    hjbhsjr += bjje;
                }
                // Two blank cells fill the 不含税金额 and 增值税 sub-columns, completing the seven-column
                // row.
                o.AddToCell2("");
                o.AddToCell2("");
            }
        }
    }
}
