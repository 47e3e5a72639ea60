/*
 * Builds the day-work materials unit-price section under globalCache.chap: a title, the project
 * line, and a six-column table. The table lists the child entries of every JrgBt with Lb="2" found
 * under a QdXm child with Lb="4". Rows follow document order and show code, name, unit and
 * converted quantity, with the unit-price and total cells left blank. A closing 合计 row follows,
 * then the table joins the section and NewSectionPage is called.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace ElvaLio.GALVEVAN.ZB
{
    class JRGCL_New
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            // Six widths for the six header cells written below.
            float[] widths = { 2, 5, 2, 2, 2, 2 };
            PdfPTable mytable = pdfGenerate.CreatePDFTable(6, widths);
            mytable.HeaderRows = 1;

            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("暂定数量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            return mytable;
        }

        public static void WriteJrgcl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建section
            Section sec_Cachedjrgcl = pdfGenerate.CreateSection("计日工材料单价表", 1, globalCache.chap);

            //创建标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工材料单价表"), sec_Cachedjrgcl);
            //项目工程名称 和 合同号
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_Gcmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chk_Gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_Gcmc, chk_Gcmc), sec_Cachedjrgcl);

            //创建表格画放上去
            PdfPTable mypdfptable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            // If QdXm is missing, this returns null and the ChildNodes read below throws.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("Dwgcxx/QdXm");
            decimal hj = 0;
            // Every child of QdXm is cast to XmlElement, so a comment or text node there throws
            // InvalidCastException.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                XmlElement _Node = (XmlElement)node;
                if (_Node.GetAttribute("Lb") == "4")
                {
                    foreach (XmlElement bt in node.SelectNodes("Jrg/JrgBt"))
                    {
                        // Lb="2" selects the group this sheet lists; the labour and machinery
                        // sheets use the same walk with "1" and "3".
                        if (bt.GetAttribute("Lb") == "2")
                        {
                            // The foreach casts each child to XmlElement, so a non-element child
                            // under JrgBt throws.
                            foreach (XmlElement mx in bt.ChildNodes)
                            {

                                //编号
                                pdfGenerate.AddToCell2(mx.GetAttribute("Bh"));
                                //子目名称
                                pdfGenerate.AddToCell2_Left(mx.GetAttribute("Name"), 1, 1);
                                //单位
                                pdfGenerate.AddToCell2(mx.GetAttribute("Dw"));
                                //暂定数量
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(mx.GetAttribute("Sl")), 1, 1);
                                //单价
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                //合价
                                hj = hj + System.Convert.ToDecimal(mx.GetAttribute("Hj") == "" ? "0" : mx.GetAttribute("Hj"));
                                // The Hj parse just above treats an empty attribute as 0 and
                                // throws FormatException on other non-numeric text, parsed with
                                // the current culture; the cell written here stays blank.
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                            }
                        }
                    }
                }
            }
            // This row is written even when nothing matched, so an empty sheet still shows the
            // header and 合计.
            pdfGenerate.AddToCell2("合计", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(mypdfptable1, sec_Cachedjrgcl);

            pdfGenerate.NewSectionPage(sec_Cachedjrgcl);
        }
    }
}
