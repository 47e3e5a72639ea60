/*
 * Builds the PDF section that lists each purchased item with its amount and a grand total, reading
 * groups and items from the cached XML document. WriteDetailSection opens the section and picks
 * one of two four-column headers by isYLXDE. For each FBhz group it writes a bold heading row and
 * passes every matching FB element to AddServiceItem, which recurses through FBchild elements
 * writing numbered rows. Row numbers live in the static bh_No and bh_No2, which WriteDetailSection
 * resets per group before AddServiceItem reads them.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace PdfReports3
{
    /// <summary>
    /// 已录项点文件购买费用清单
    /// </summary>
    public class DetailSectionWriter
    {
        /// <summary>
        /// 创建表格 单位数量 单位报价金额 合计金额  
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateServiceFeeTable(PDFGenerate pdfGenerate)
        {  pdfGenerate.SetFont("宋体", 9f,1);

            //创建基础表格
            float[] arrWidth = new float[] { 1f, 4f, 2f,2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, arrWidth);
            table.HeaderRows = 1; //  前几行是标题行
            //添加表头单元格
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分标名称");
            pdfGenerate.AddToCell2("分标编号");
            pdfGenerate.AddToCell2("报价控制价（元）");
            return table;
        }

        /// <summary>
        /// Same layout as CreateServiceFeeTable, and only the last header differs, so both must
        /// keep the same four columns and widths for the rows written later to line up.
        /// </summary>
        private static PdfPTable CreateServiceFeeTableysl(PDFGenerate pdfGenerate)
        {  pdfGenerate.SetFont("宋体", 9f,1);

            //创建基础表格
            float[] arrWidth = new float[] { 1f, 4f, 2f,2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, arrWidth);
            table.HeaderRows = 1; //  前几行是标题行
            //添加表头单元格
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分标名称");
            pdfGenerate.AddToCell2("分标编号");
            pdfGenerate.AddToCell2("实际报价金额（元）");
            return table;
        }

        /// <summary>
        /// 写入已录标文件购买费用清单
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteDetailSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,bool isYLXDE)
        {
             Section sxcs = pdfGenerate.CreateSection("已录项点文件购买费用清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "已录项点文件购买费用清单"), sxcs);
            //添加项目名称
            pdfGenerate.SetFont("宋体", 9f);
            var n1 = pdfGenerate.CreatePhrase("项目名称：");
            var n2 = pdfGenerate.CreateChunk( globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(n1, n2), sxcs);
           
            PdfPTable table = null;
            if (isYLXDE) table = CreateServiceFeeTableysl(pdfGenerate);
            else table = CreateServiceFeeTable(pdfGenerate);
       
            decimal dec = 0;
            // The // query collects FBhz elements at any depth, in document order; groups whose
            // pid is "0" are skipped below and get no heading.
            XmlNodeList xnlFbhzs = globalCache.doc_temp.SelectNodes("//FBhz");

            for (int i = 0; i < xnlFbhzs.Count; i++)
            {
                XmlNode xnFbhz = xnlFbhzs[i];
                XmlElement xeFbhz = (XmlElement)xnFbhz;

                if(xeFbhz.GetAttribute("pid").ToString()=="0"){ continue; }

                //写标题
                pdfGenerate.SetFont("宋体", 9f, Font.BOLD);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left( xeFbhz.GetAttribute("FBmc"), 1, 1 );
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // Numbering restarts for every group, so its first top-level row is 1; both
                // counters are static and shared with AddServiceItem.
                bh_No = 1; bh_No2 = 1;
                foreach (XmlElement xeFb in globalCache.doc_temp.SelectNodes("FBlist/FB[@rid='" + xeFbhz.GetAttribute("rid") + "']"))
                {
                    AddServiceItem(pdfGenerate, xeFb, isYLXDE);
                    // Only FB elements with pid "-1" feed the total, and an empty amount counts as
                    // zero, so the total follows these elements, not the rows AddServiceItem
                    // prints.
                    if (xeFb.GetAttribute("pid") == "-1")
                    {
                        if (isYLXDE ) dec += PdfWriterDialog.GlobalCache.ToDecimal(xeFb.GetAttribute("sjbjje") == "" ? "0" : xeFb.GetAttribute("sjbjje"));
                        else dec += PdfWriterDialog.GlobalCache.ToDecimal(xeFb.GetAttribute("bjje") == "" ? "0" : xeFb.GetAttribute("bjje"));
                    }
                } 

            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
          // AwayFromZero rounds a midpoint outward, e.g. 12.345 becomes 12.35, before ConvertJE
          // formats it.
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec,  2, MidpointRounding.AwayFromZero).ToString())  ,1,1);


            pdfGenerate.AddInSection(table, sxcs);
            pdfGenerate.NewSectionPage(sxcs);
        }
        static int bh_No = 1, bh_No2 = 1; 
        /// <summary>
        /// Writes a row only for pid "0" (top-level) or "-2" (sub-row under the last top-level
        /// number), then recurses into every FBchild either way, so children of pid "-1" elements
        /// still appear. Example: pid 0, -2, -2, 0 gives 1, 1.1, 1.2, 2; a "-2" before any "0" in a
        /// group gives 0.1.
        /// </summary>
        private static void AddServiceItem(PDFGenerate pdfGenerate, XmlElement xe,bool x)
        {
            string[] strNo = new string[] {"0", "-2"};
            if(  Array.IndexOf( strNo ,xe.GetAttribute("pid"))>=0) {

                pdfGenerate.SetFont("宋体", 9f);

                if (xe.GetAttribute("pid") == "0") { pdfGenerate.AddToCell2((bh_No++).ToString()); bh_No2 = 1; }
                else { pdfGenerate.AddToCell2((bh_No - 1).ToString() + "." + (bh_No2++).ToString()); }

                //标段名称 项目编号 控制价
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("fbmc"), 1, 1);
                // The third column stays blank; x picks sjbjje or bjje, matching the header chosen
                // by isYLXDE.
                pdfGenerate.AddToCell2("");
                if (x) pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("sjbjje")), 1, 1);
                else pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("bjje")), 1, 1);
            }
            foreach (XmlElement child in xe.SelectNodes("FBchild"))
            {
                AddServiceItem(pdfGenerate, child,x);
            }
        }
    }
}
