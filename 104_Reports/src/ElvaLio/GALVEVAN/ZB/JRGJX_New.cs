/*
 * Builds the day-work construction-machinery unit-price section under globalCache.chap, laid out
 * like the materials and labour sheets. Under each QdXm child with Lb="4", only the JrgBt groups
 * with Lb="3" are read. Each of their child elements becomes a row with code, name, unit and
 * converted hour quantity, followed by empty price and total cells. A single 合计 row ends the table
 * before it is placed in the section and NewSectionPage is called.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace ElvaLio.GALVEVAN.ZB
{
    class JRGJX_New
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            // Six relative widths; the two wider entries belong to the hour-quantity and
            // hourly-price columns.
            float[] widths = { 2, 5, 2, 3, 3, 2 };
            PdfPTable mytable = pdfGenerate.CreatePDFTable(6, widths);
            mytable.HeaderRows = 1;

            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("暂定数量(小时)");
            pdfGenerate.AddToCell2("单价(元/小时)");
            pdfGenerate.AddToCell2("合价(元)");
            return mytable;
        }

        public static void WriteJrgjx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建section
            Section sec_Cachedjrgjx = pdfGenerate.CreateSection("计日工施工机械单价表", 1, globalCache.chap);

            //创建标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工施工机械单价表"), sec_Cachedjrgjx);
            //项目工程名称 和 合同号
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_Gcmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chk_Gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_Gcmc, chk_Gcmc), sec_Cachedjrgjx);

            //创建表格画放上去
            PdfPTable mypdfptable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            // The whole walk starts from this one node; a document without Dwgcxx/QdXm yields null
            // and the loop below throws.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("Dwgcxx/QdXm");
            decimal hj = 0;
            // Each child of QdXm is cast to XmlElement, so any non-element child throws
            // InvalidCastException.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                XmlElement _Node = (XmlElement)node;
                if (_Node.GetAttribute("Lb") == "4")
                {
                    foreach (XmlElement bt in node.SelectNodes("Jrg/JrgBt"))
                    {
                        // Only the group with Lb="3" is listed here; the materials sheet takes "2"
                        // and the labour sheet "1" from the same JrgBt set.
                        if (bt.GetAttribute("Lb") == "3")
                        {
                            // Rows follow the document order of JrgBt's children; a non-element
                            // child fails the implicit cast.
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
                                // The Hj parse just above counts an empty attribute as 0 and
                                // throws FormatException on other non-numeric text, in the current
                                // culture; this cell itself is left empty.
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                            }
                        }
                    }
                }
            }
            // Written unconditionally, so a document with no matching group still gets the header
            // and this closing row.
            pdfGenerate.AddToCell2("合计", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(mypdfptable1, sec_Cachedjrgjx);

            pdfGenerate.NewSectionPage(sec_Cachedjrgjx);
        }
    }
}
