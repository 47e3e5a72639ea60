/*
 * Writes a section with a seven-column table built from subitemList elements nested under the
 * first node matched by the RateResults path, after a title and a project-name line. Each
 * subitemList element becomes one row. DealData then recurses into that element's own subitemList
 * children, so deeper items follow their parent. A blank seven-cell row closes the table before it
 * is added to the section.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
namespace PdfReports4
{
    /// <summary>
    /// 总承包服务费，余额表数据格式
    /// </summary>
   public class SevenColumnReportWriter
    {
       /// <summary>
        /// 创建表格
       /// </summary>
       private static PdfPTable CreateTable(PDFGenerate o)
       {
           o.SetFont(BaseFont.STSONG, 9f);
           // Relative widths sum to 15, so the name column gets 4/15 and the first column 1/15.
           float[] headerwidths = { 1, 4, 2,2,2, 2, 2 };
           PdfPTable table = o.CreatePDFTable(7, headerwidths);
           table.HeaderRows = 1;
           o.AddToCell2("序 号");
           o.AddToCell2("施工单位(个人)名称");
           o.AddToCell2("总承包服务费(元)");
           o.AddToCell2("单位");
           o.AddToCell2("基础工程量");
           o.AddToCell2("基础综合单价");
           o.AddToCell2("备注");
           return table;
       }

       public static void WriteSevenColumnSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
       {
           Section Section3 = pdfGenerate.CreateSection("总承包服务费（余额表）", 1, globalCache.chap);

           pdfGenerate.SetFont(BaseFont.STSONG, 18, 1);
           pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "总承包服务费（余额表）"), Section3);

           pdfGenerate.SetFont(BaseFont.STSONG, 9);
           Phrase ph4 = pdfGenerate.CreatePhrase("工程名称: ");
           Chunk ch3 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
           pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph4, ch3), Section3);


           PdfPTable table3 = CreateTable(pdfGenerate);
           // Only the subitemList children of this node are listed, never the node itself.
           XmlNode officeNodes = globalCache.ReadNode("//RateResults_detail_village_chapters_itemList_subitemList");
           DealData(pdfGenerate, globalCache, officeNodes);

           // Seven empty cells, one per column, end the table with a blank row.
           pdfGenerate.AddToCell2("");
           pdfGenerate.AddToCell2("");
           pdfGenerate.AddToCell2("");
           pdfGenerate.AddToCell2("");
           pdfGenerate.AddToCell2("");
           pdfGenerate.AddToCell2("");
           pdfGenerate.AddToCell2("");
           pdfGenerate.AddInSection(table3, Section3);

           pdfGenerate.NewSectionPage(Section3);
       }

       private static void DealData(PDFGenerate o,GlobalCache globalCache,XmlNode XmlNodes)
       {
            
           foreach (XmlNode node in XmlNodes.SelectNodes("subitemList"))
           {
               XmlElement ele = (XmlElement)node;
               o.AddToCell2(ele.GetAttribute("itemCode"));
               o.AddToCell2_Left(ele.GetAttribute("itemName"));
               // Two columns pass through ConvertJE and are right-aligned as amounts: subitemHjje
               // under the service-fee header and subitemNum under the unit-price header.
               o.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("subitemHjje")));
               o.AddToCell2_Left(ele.GetAttribute("itemUnit"));
               o.AddToCell2_Left(ele.GetAttribute("itemJcsl"));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("subitemNum")));
                // The remarks column has no source attribute and stays empty.
                o.AddToCell2("");
               DealData(o, globalCache , node);
           }
       }
    }


}
