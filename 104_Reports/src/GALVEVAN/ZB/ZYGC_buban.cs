/*
 * Builds a four-column PDF section that lists each item under root/huizongb_buban whose B_USERTYPE
 * is "第一名", numbering the rows and totalling their N_PBJG amounts. WriteZoneSection writes the
 * section heading and takes the header table from CreateHeaderTable. It then resets the shared
 * counters, lets the recursive SetRes write the rows and ends with a total row. The row number and
 * the running sum live in static fields that SetRes updates and WriteZoneSection reads, so the
 * reset must come before SetRes runs.
 */
using System;
using System.Xml;
using System.Collections;
using Alvorio.PingBiao.QingBiao.DA;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.Business;
using Alvorio.ZTB.Core.DA;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
 

namespace GALVEVAN.ZB
{
    public class ZYGC_buban
    {
       
        ///<summary>
        /// 这个是为了排序
        /// </summary>
        private static int Grxh = 1;
        /// <summary>
        /// Running total of N_PBJG over the rows written so far, rounded only when printed. Both
        /// fields are static, so every call shares them.
        /// </summary>
        private static decimal alldataIndex = 0;

        ///<summary>
        /// 第一名合格单位的表格
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <returns></returns>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 10, iTextSharp.text.Font.BOLD);
            float[] widthsStridx1 = { 2f, 4f, 2f, 2f };
            PdfPTable pdfProperty = pdfGenerate.CreatePDFTable(4, widthsStridx1);
            pdfProperty.HeaderRows = 1;    // this is the end of the table header

            pdfGenerate.AddToCell2("排序");
            pdfGenerate.AddToCell2("设备及备品备件名称");
            pdfGenerate.AddToCell2("投标总价");
            // 增加相应输入的投标价
            pdfGenerate.AddToCell2("相应输入的投标价");

            return pdfProperty;
        }

        //第一名合格单位的内容
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZoneSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // 新建章节1    
            Section sec1 = pdfGenerate.CreateSection("第一名合格中标候选人汇总表", 1, globalCache.chap);
            // 设置章节内容
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 16, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第一名合格中标候选人汇总表"), sec1);

            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 12, iTextSharp.text.Font.BOLD);
            Phrase phrase1 = pdfGenerate.CreatePhrase("     ");
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 12);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), sec1);
            PdfPTable belowtable1 = CreateHeaderTable(pdfGenerate, globalCache);

            // 设置章节内容       
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 10);

            // Resetting here makes numbering restart at 1 and the sum at zero each time the
            // section is written.
            Grxh = 1;
            alldataIndex = 0;
            ArrayList strGSMCList = new ArrayList();
            XmlNode doc = globalCache.doc_temp.SelectSingleNode("root/huizongb_buban");
            SetRes(pdfGenerate, globalCache, strGSMCList, doc);

            // The 3 passed here plus the one total cell match the four columns of the table.
            pdfGenerate.AddToCell2("合计", 1, 3);
         
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(alldataIndex, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(belowtable1, sec1);
            pdfGenerate.NewSectionPage(sec1); //新建页面
        }

        /// <summary>
        /// Walks doc depth first: an item marked "第一名" becomes a row and its children are not
        /// visited, while any other item is searched recursively. For root → A (other) → B ("第一名")
        /// → C ("第一名"), only B yields a row.
        /// </summary>
        private static void SetRes(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList strGSMCList, XmlNode doc)
        {
            foreach (XmlNode xmlNodeItem in doc.SelectNodes("item"))
            {
                XmlElement xmlElementtemp = (XmlElement)xmlNodeItem;
                if (xmlElementtemp.GetAttribute("B_USERTYPE") == "第一名")
                {

                    pdfGenerate.AddToCell2((Grxh++).ToString());

                    pdfGenerate.AddToCell2_Left(xmlElementtemp.GetAttribute("V_ZBHJMC"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElementtemp.GetAttribute("V_GSXXNR"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementtemp.GetAttribute("N_PBJG")), 1, 1);

                    // A blank N_PBJG is passed as "0.00", so it adds nothing to the total.
                    alldataIndex += PDFCommon.ToDecimal(xmlElementtemp.GetAttribute("N_PBJG") == "" ? "0.00" : xmlElementtemp.GetAttribute("N_PBJG"), decimal.Zero);
                }
                else
                {
                    //递归调用
                    SetRes(pdfGenerate, globalCache, strGSMCList, xmlNodeItem);
                }
            }
        }
    }
}
