/*
 * Produces the 暂列金额明细表 chapter: a section heading, a line naming the unit project and its 分部
 * number, and a seven-column table of provisional material items. Rows come from two passes over
 * the cached XML. The first pass is a recursive walk of the 工程清单 分部 tree, starting from items
 * marked as used. The second is a flat scan of the rule-applied quote list. Both passes call
 * showitem, which numbers rows from the static OrderCode, so WriteClzg resets it once before the
 * first pass and the numbering runs on across both passes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using Alvorio.ZTB.LocalDataInterface;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace Reports.Gclqd
{
    public class ItemListReport
    {
        /// <summary>
        /// Holds the next row number. Because it is static, its value persists between reports
        /// until WriteClzg resets it.
        /// </summary>
        private static int OrderCode = 1;
        #region 材料暂估明细
        //＊材料设备＊第一步：创建表格
        //材料暂估明细
        private static PdfPTable tCLZG_CreatePDFTable(PDFGenerate o, GlobalCache x)
        {
            #region 材料设备表格
            o.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.SHUS), 10, 1);
            float[] width = { 1, 6, 2, 2, 2, 2, 2 };
            PdfPTable t = o.CreatePDFTable(7, width);

            //设置表头不分页导出
            t.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("规格型号或说明");
            o.AddToCell2("单位");
            o.AddToCell2("数量");
            o.AddToCell2("总价");
            o.AddToCell2("总价中暂估价");
            o.AddToCell2("备注");
            #endregion
            return t;

        }
        // 材料暂估明细
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap = pdfGenerate.CreateSection("暂列金额明细表", 1, globalCache.chap);

            pdfGenerate.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.FSJT), 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额明细表"), chap);

            pdfGenerate.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.FSJT), 12, 1);

            Phrase pharse1 = pdfGenerate.CreatePhrase("单位工程名称：");
            // The label phrase is created under the FSJT font and the value chunk after switching
            // to BOOK, so the two parts of the line use different fonts.
            pdfGenerate.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.BOOK), 12);
            Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（第" + globalCache.strDwgcBH + "分部）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pharse1, ck1), chap);
            // 创建表格
            PdfPTable t = tCLZG_CreatePDFTable(pdfGenerate, globalCache);

            // The header cells were added at size 10 with the extra style argument. Data rows are
            // written after resetting the font to SHUS size 10 without that argument.
            pdfGenerate.SetFont(dllFunAndVar.GetFontPath(dllFunAndVar.SHUS), 10);
            OrderCode = 1;//序号
            System.Collections.ArrayList Items_Else = new System.Collections.ArrayList();
            //工程清单明细
            XmlNodeList list0 = globalCache.doc_temp.SelectNodes(PathCache.GczjXmlPath + "工程清单/分部/List/Item");
            for (int i = 0; i < list0.Count; i++)
            {
                XmlNode xmlnode = list0[i];
                XmlElement Item = (XmlElement)xmlnode;

                // Only items whose IsShiyong attribute is exactly 是 are walked. showFenbu then
                // descends from that node.
                if (Item.GetAttribute("IsShiyong") == "是")
                {
                    showFenbu(pdfGenerate, globalCache, Items_Else, xmlnode);
                }
            }
            //工程清单报价明细
            list0 = globalCache.doc_temp.SelectNodes(PathCache.GclBxByCodeAfterRulePath + "分部/List/Item");
            for (int i = 0; i < list0.Count; i++)
            {
                XmlNode xmlnode = list0[i];
                XmlElement Item = (XmlElement)xmlnode;

                // This pass reads Type and Qdfl. XML attribute lookups are case-sensitive, so Qdfl
                // is a different attribute from the qdfl tested in showFenbu.
                if (Item.GetAttribute("Type") == "清单" && Item.GetAttribute("Qdfl") == "暂估材料")
                {
                    showitem(pdfGenerate, Item);
                }
            }
            pdfGenerate.AddInSection(t, chap);

            pdfGenerate.NewSectionPage(chap);
        }

        private static void showFenbu(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList items, XmlNode fenbu)
        {
            // Nested 分部 children are walked before this node's own List/Item rows, so deeper items
            // appear earlier in the table.
            foreach (XmlNode child in fenbu.SelectNodes("分部"))
            {
                showFenbu(pdfGenerate, globalCache, items, child);
            }
            foreach (XmlNode xmlnode in fenbu.SelectNodes("List/Item"))
            {
                XmlElement Item = (XmlElement)xmlnode;
                if (Item.GetAttribute("qdfl") == "暂估材料" && Item.GetAttribute("分类") == "材料")
                {
                    showitem(pdfGenerate, Item);
                }
            }
        }

        private static void showitem(PDFGenerate pdfGenerate, XmlElement Item)
        {
            pdfGenerate.AddToCell2((OrderCode++).ToString());
            pdfGenerate.AddToCell2_Left(Item.GetAttribute("Guige"), 1, 1);
            pdfGenerate.AddToCell2(Item.GetAttribute("Unit"));

            // Quantity and Price are parsed with Convert.ToDecimal under the current culture.
            // Empty values count as 0, and any other non-numeric text throws. Example: Quantity
            // 2.5 and Price 40 give a 总价 of 100.0, which is not rounded before ConvertJE.
            decimal dtmp = Convert.ToDecimal(Item.GetAttribute("Quantity") == "" ? "0" : Item.GetAttribute("Quantity"));
            // The quantity cell shows the raw attribute string, not dtmp, so an empty quantity
            // reaches ConvertJE as an empty string.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Item.GetAttribute("Quantity")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((dtmp * Convert.ToDecimal(Item.GetAttribute("Price") == "" ? "0" : Item.GetAttribute("Price"))).ToString()), 1, 1);

            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Item.GetAttribute("zgjhj")), 1, 1);
            pdfGenerate.AddToCell2("");
        }

        #endregion
    }
}
