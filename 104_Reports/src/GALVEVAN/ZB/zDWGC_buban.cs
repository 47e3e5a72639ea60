/*
 * Builds a four-column PDF section from the items under root/pbbgb in the cached XML, with one
 * numbered row per package entry and per item. WriteDWGC writes the heading and takes the header
 * table from CreateHeaderTable. For each top item typed "分包" it first writes the item's child
 * rows, then a row for the item itself. One counter numbers both kinds of row, and no total row is
 * added.
 */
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
    public class zDWGC_buban
    {
        ///<summary>
        /// 前2名合格排名表格
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            float[] widthsStridx1 = { 1f, 2f, 3f, 2f };
            PdfPTable pdfProperty = pdfGenerate.CreatePDFTable(4, widthsStridx1);
            pdfProperty.HeaderRows = 1;    // this is the end of the table header

            // The bold font is set after the table is created but before the header cells, which
            // are the cells written in bold.
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 10, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddToCell2("排序");
            pdfGenerate.AddToCell2("项目分包");
            pdfGenerate.AddToCell2("中标供应商");
            pdfGenerate.AddToCell2("相应输入的投标价");
            return pdfProperty;
        }
        ///<summary>
        /// 前2名合格排名
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // 新建章节1    
            Section sec1 = pdfGenerate.CreateSection("前2名各包合格排名", 1, globalCache.chap);
            // 设置章节内容
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 16, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "前2名各包合格排名"), sec1);

            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 12, iTextSharp.text.Font.BOLD);
            Phrase phrase1 = pdfGenerate.CreatePhrase("     ");
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 12);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), sec1);
            PdfPTable belowtable1 = CreateHeaderTable(pdfGenerate);
            // 设置章节内容            
            pdfGenerate.SetFont(BaseFont.STSUNG_LIGHT, 10);
            // xh numbers child rows and item rows alike: a "分包" item with two children gives rows
            // 1 and 2 for the children and 3 for the item, and the next item starts at 4.
            int xh = 1;
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("root/pbbgb/item");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                // Only "分包" items contribute child rows; every top item, of any type, still gets
                // its own row after this block.
                if (xmlElement.GetAttribute("B_GSTYPE") == "分包")
                {
                    foreach (XmlNode xmlNodetemp in xmlNode.SelectNodes("item"))
                    {
                        XmlElement xmlElementtemp = (XmlElement)xmlNodetemp;
                        pdfGenerate.AddToCell2((xh++).ToString());
                        pdfGenerate.AddToCell2_Left(xmlElementtemp.GetAttribute("NEW_SXH"), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlElementtemp.GetAttribute("V_ZBHJMC"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementtemp.GetAttribute("N_PBJG")), 1, 1);
                    }
                }
                pdfGenerate.AddToCell2((xh++).ToString());
                // With a span argument of 2 on the name, the item row's three cells line up with
                // the four columns used by the child rows.
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("V_ZBHJMC"), 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("N_PBJG")), 1, 1);
            }
            pdfGenerate.AddInSection(belowtable1, sec1);
            pdfGenerate.NewSectionPage(sec1); //新建页面
        }
    }
}
