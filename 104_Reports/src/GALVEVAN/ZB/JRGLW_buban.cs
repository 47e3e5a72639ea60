/*
 * Builds a PDF section from the cached XML under root/huizongb_buban, showing the items three
 * levels down as rows of a six-column table. Only top items typed "废标单位" are searched, and within
 * them only children typed "报价部分". WriteJrglw writes the title and number line into a new section
 * and takes the header table from CreateHeaderTable. It then adds one body row per matching item
 * and a closing total row, and finally places the table in the section. Neither SetFont nor the
 * cell calls name a target, so fonts and cells depend on state held in pdfGenerate and on the
 * order of calls.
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
    /// <summary>
    /// 技术规格偏离表
    /// </summary>
    public class JRGLW_buban
    {
        ///<summary>
        /// 技术规格偏离表/设置表格标题及表头
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            // The bold header font set here stays in force after this method returns, until
            // WriteJrglw switches to the regular body font.
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 10, iTextSharp.text.Font.BOLD);
            float[] widthsStridx1 = { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable pdfProperty = pdfGenerate.CreatePDFTable(6, widthsStridx1);
            // HeaderRows = 1 makes iTextSharp repeat the first row, the six labels below, at the
            // top of each page the table runs onto.
            pdfProperty.HeaderRows = 1;    // this is the end of the table header
            pdfGenerate.AddToCell2("排序");
            pdfGenerate.AddToCell2("设备及备品备件名称");
            pdfGenerate.AddToCell2("设备序列号");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("产地/厂家");
            pdfGenerate.AddToCell2("相应输入的投标价");
            return pdfProperty;
        }
        ///<summary>
        /// 技术规格偏离表/内容
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrglw(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // 新建章节1    
            Section sec1 = pdfGenerate.CreateSection("技术规格偏离表", 1, globalCache.chap);
            // 设置章节内容
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 16, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "技术规格偏离表"), sec1);
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 12, iTextSharp.text.Font.BOLD);
            Phrase phrase1 = pdfGenerate.CreatePhrase("招标编号：【项目编号】");
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 12);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), sec1);
            // The header table is created here, before any body cell is written, so the rows added
            // in the loops follow the header labels in the same table.
            PdfPTable belowtable1=CreateHeaderTable(pdfGenerate);
            // 设置章节内容            
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 10);
            // SelectSingleNode returns null when the path is absent, and the loop below would then
            // throw on doc.SelectNodes.
            XmlNode doc = globalCache.doc_temp.SelectSingleNode("root/huizongb_buban");
            decimal allpbje = 0;
            foreach (XmlElement xmlElementItem in doc.SelectNodes("item"))
            {
                if (xmlElementItem.GetAttribute("B_GSTYPE") == "废标单位")
                {
                    foreach (XmlElement xmlElementitem in xmlElementItem.SelectNodes("item"))
                    {
                        if (xmlElementitem.GetAttribute("B_GSTYPE") == "报价部分")
                        {
                            foreach (XmlElement xmlElement in xmlElementitem.SelectNodes("item"))
                            {
                                // An empty N_PBJG counts as 0.00, and other text goes through
                                // Convert.ToDecimal, which throws on non-numeric values; rows with
                                // "1200.50", "" and "99.5" add up to 1300.00.
                                allpbje += Convert.ToDecimal((xmlElement.GetAttribute("N_PBJG")=="") ? "0.00" : xmlElement.GetAttribute("N_PBJG"));
                                pdfGenerate.AddToCell2(xmlElement.GetAttribute("NEW_SXH"));
                                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("V_ZBHJMC"), 1, 1);
                                pdfGenerate.AddToCell2(xmlElement.GetAttribute("V_XSTYPE"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("N_BIDDER_1")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("N_BIDDER_2")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("N_PBJG")), 1, 1);
                            }

                        }
                    }
                }
            }        
            // The 5 passed here plus the single total cell after it add up to the six column
            // widths set in CreateHeaderTable.
            pdfGenerate.AddToCell2("合计",1,5);      
            // The total is rounded to two places with midpoints away from zero, so a sum of 10.005
            // is printed from 10.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allpbje, 2, MidpointRounding.AwayFromZero).ToString()),1,1);

            pdfGenerate.AddInSection(belowtable1, sec1);
            pdfGenerate.NewSectionPage(sec1); //新建页面
        }
    }
}
