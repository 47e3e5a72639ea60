/*
 * Builds a three-column PDF section from root/huizongb_buban in the cached XML. Each row comes
 * from a child item typed "报价部分", "符合性评审" or "消除偏差结果" that sits directly under a top item typed
 * "废标单位". WriteJrg adds the title and number line to a new section and takes the header table from
 * CreateHeaderTable. It then writes each row's name, N_PBJG amount and V_GSXXNR text, adds a total
 * row and places the table in the section. Cells and fonts go through pdfGenerate without naming a
 * target, so the order of calls decides the layout.
 */
using System;
using System.Xml;
using Alvorio.PingBiao.QingBiao.DA;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.Business;
using Alvorio.ZTB.Core.DA;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace GALVEVAN.ZB
{
    public class JRG_buban
    {
       

        ///<summary>
        /// 进入前25名表内容/设置表格标题及表头
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 9, iTextSharp.text.Font.BOLD);
            float[] widthsStridx1 = { 4f, 2f, 2f };
            PdfPTable pdfProperty = pdfGenerate.CreatePDFTable(3, widthsStridx1);
            // The single header row is repeated at the top of every page the table spans.
            pdfProperty.HeaderRows = 1;    // this is the end of the table header     
            pdfGenerate.AddToCell2("投标单位");
            pdfGenerate.AddToCell2("相应输入的投标价");
            pdfGenerate.AddToCell2("评标结果");

            return pdfProperty;
        }
        ///<summary>
        /// 进入前25名表内容/内容
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // 新建章节1    
            Section sec1 = pdfGenerate.CreateSection("进入前25名", 1, globalCache.chap);
            // 设置章节内容
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 16, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "进入前25名"), sec1);
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 12, iTextSharp.text.Font.BOLD);
            Phrase phrase1 = pdfGenerate.CreatePhrase("招标编号：【项目编号】");
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 12);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), sec1);
            PdfPTable belowtable1 = CreateHeaderTable(pdfGenerate);
            // 设置章节内容            
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 10);
            // A missing root/huizongb_buban node leaves doc null, and the loop below would then
            // throw.
            XmlNode doc = globalCache.doc_temp.SelectSingleNode("root/huizongb_buban");
            decimal allpbje = 0;
            foreach (XmlElement xmlElementItem in doc.SelectNodes("item"))
            {
                if (xmlElementItem.GetAttribute("B_GSTYPE") == "废标单位")
                {
                    foreach (XmlElement xmlElementitem in xmlElementItem.SelectNodes("item"))
                    {
                        // Rows come only from this second level, and items nested below a matching
                        // child are not read.
                        if ((xmlElementitem.GetAttribute("B_GSTYPE") == "报价部分") || (xmlElementitem.GetAttribute("B_GSTYPE") == "符合性评审") || (xmlElementitem.GetAttribute("B_GSTYPE") == "消除偏差结果"))
                        {
                            // A blank N_PBJG adds 0.00, so amounts "500" and "" sum to 500.00.
                            allpbje += Convert.ToDecimal((xmlElementitem.GetAttribute("N_PBJG")=="") ? "0.00" : xmlElementitem.GetAttribute("N_PBJG"));
                            pdfGenerate.AddToCell2_Left(xmlElementitem.GetAttribute("V_ZBHJMC"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementitem.GetAttribute("N_PBJG")), 1, 1);
                            pdfGenerate.AddToCell2_Left(xmlElementitem.GetAttribute("V_GSXXNR"), 1, 1);
                        }
                    }
                }
            }
            // The total row is three cells (label, rounded sum and an empty cell), one for each of
            // the three columns.
            pdfGenerate.AddToCell2("合计");
          
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allpbje, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(belowtable1, sec1);
            pdfGenerate.NewSectionPage(sec1); //新建页面
        }
    }
}
