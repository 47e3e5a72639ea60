/*
 * Builds the unit project cost summary section: a title, the project name line, then a four-column
 * table of number, item name, RMB amount and remark. WriteDWGC walks the selected
 * bill-of-quantities tables and then the provisional-sums tables in the cached XML. It writes a
 * heading row for each table and passes its summary nodes to WriteSummaryRows. That method writes
 * a row for each recognized classification code and recurses through child rows. Cells are added
 * by AddToCell2 calls that take no table argument, between creating the table and adding it to the
 * section.
 */
using System;

using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;


namespace PdfReports
{
    public class DrawingIndexWriter
    {
        #region 单位工程费汇总表
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDWGCFHZBTable(PDFGenerate pdfGenerate)
        {
            //  表头 设置 
            float[] withs = { 1, 5, 2, 2 };
            // Column weights 1:5:2:2 give the item name half of the table width.
            PdfPTable table_Dwgc = pdfGenerate.CreatePDFTable(4, withs);
            // 设置表头行数重复
            table_Dwgc.HeaderRows = 1;

            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("人民币金额（元）");
            pdfGenerate.AddToCell2("备注说明");

            return table_Dwgc;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section sec_Dwgc_Hz = pdfGenerate.CreateSection("单位工程费汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程费汇总表"), sec_Dwgc_Hz);

            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase_dwgc_mc = pdfGenerate.CreatePhrase("单位工程名称:");
            Chunk chun_title_Mc1_dwgc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_dwgc_mc, chun_title_Mc1_dwgc), sec_Dwgc_Hz);


            #region 第100-700--单位工程费
            PdfPTable table_Dwgc = CreateDWGCFHZBTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            // Only bill tables whose 选中状态 is 'true' are listed.
            XmlNodeList alllogoXml_FbgcHz_100_700 = globalCache.doc_temp.SelectNodes("/标段报价/工程量清单计价表[@选中状态='true']");
            for (int i = 0; i < alllogoXml_FbgcHz_100_700.Count; i++)
            {
                XmlNode node = alllogoXml_FbgcHz_100_700[i];
                XmlElement ele = (XmlElement)node;
                // Each table gets a heading row of four cells, with only the name filled, so every
                // row keeps the four-column layout.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(ele.GetAttribute("名称"), 0, "left", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The path selects any descendant 汇总列 whose 名称 is the RMB amount column, under the
                // child element named by this table's 物理名称 within the selected tables.
                foreach (XmlElement item2 in globalCache.doc_temp.SelectNodes("/标段报价/工程量清单计价表[@选中状态='true']/" + ele.GetAttribute("物理名称") + "//汇总列[@名称='人民币金额（元）']"))
                {
                    WriteSummaryRows(pdfGenerate, item2);
                }
            }

            alllogoXml_FbgcHz_100_700 = globalCache.doc_temp.SelectNodes(" /标段报价/暂列金额清单计价表");
            for (int i = 0; i < alllogoXml_FbgcHz_100_700.Count; i++)
            {
                XmlNode node = alllogoXml_FbgcHz_100_700[i];
                XmlElement ele = (XmlElement)node;
                // Here the selection filter is applied by checking the attribute, not inside the
                // XPath.
                if (ele.GetAttribute("选中状态") == "true")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left("暂列金额清单计价表", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode item3 in node.ChildNodes)
                    {
                        // Every direct child is cast to XmlElement, so a non-element child such as
                        // a comment or text node throws InvalidCastException.
                        XmlElement ele1 = (XmlElement)item3;
                        WriteSummaryRows(pdfGenerate, ele1);
                    }
                }
            }

           
            // The table joins the section only after all rows are written.
            pdfGenerate.AddInSection(table_Dwgc, sec_Dwgc_Hz);

            pdfGenerate.NewSectionPage(sec_Dwgc_Hz);
            #endregion
        }

        // 解析Xml表单
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSummaryRows(PDFGenerate pdfGenerate, XmlElement ele)
        {
            // Only these nine classification codes produce a row; a node with any other code
            // writes nothing but its children are still visited.
            string[] ziChu = new string[9] { "分部分项工程量清单计价费", "措施项目清单【通用】计价表", "措施项目清单【专用】计价表", "其他项目清单计价表", "(分部分项)主材设备表", "(措施项目)主材设备表", "(其他项目)主材设备表", "暂估价材料表-材料暂估表", "【统一费用】计价表" };
            string xh = "";
            if (Array.IndexOf(ziChu, ele.GetAttribute("分类编码")) >= 0)
            {

                // Material-estimate nodes are skipped when their CID contains either marker; every
                // other listed code passes this check.
                if (ele.GetAttribute("分类编码").ToString() != "暂估价材料表-材料暂估表" ||
                    (ele.GetAttribute("CID").ToString().Contains("Tz-20130110082725685571") == false
                    && ele.GetAttribute("CID").ToString().Contains("Tz-20160527105054053616") == false))
                {
                    #region
                    // Maps the code to the value shown in the 序号 column, such as "1" for the
                    // sub-item bill.
                    switch (ele.GetAttribute("分类编码"))
                    {
                        case "分部分项工程量清单计价费":
                            xh = "1";
                            break;
                        case "措施项目清单【通用】计价表":
                            xh = "2";
                            break;
                        case "措施项目清单【专用】计价表":
                            xh = "3";
                            break;
                        case "其他项目清单计价表":
                            xh = "4";
                            break;
                        case "(分部分项)主材设备表":
                            xh = "5030";
                            break;
                        case "(措施项目)主材设备表":
                            xh = "5040";
                            break;
                        case "(其他项目)主材设备表":
                            xh = "5";
                            break;
                        case "暂估价材料表-材料暂估表":
                            xh = "6";
                            break;
                        case "【统一费用】计价表":
                            xh = "301914";
                            break;
                   
                    }
                    pdfGenerate.AddToCell2(xh);
                    // Code 301914 appends 计价表 to the name, code 6 uses a fixed label, and all
                    // others use 名称 as is.
                    if (xh == "301914")
                        pdfGenerate.AddToCell2(ele.GetAttribute("名称") + "计价表", 0, "left", 1, 1);
                    else if (xh == "6")
                        pdfGenerate.AddToCell2_Left("签证计日工材料表", 1, 1);
                    else
                        pdfGenerate.AddToCell2(ele.GetAttribute("名称"), 0, "left", 1, 1);
                    // The amount is the 所有子行人民币金额之和 attribute formatted by ConvertJE and
                    // right-aligned.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("所有子行人民币金额之和")), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("备注"), 0, "left", 1, 1);
                    #endregion
                }
            }

            // Recursion runs whether or not this node wrote a row, so nested items follow their
            // parent in depth-first order.
            foreach (XmlElement item in  ele.SelectNodes("子行项"))
            {
                WriteSummaryRows(pdfGenerate, item);
            }
        }
        #endregion
    }
}
