/*
 * Builds the qualification-conditions section of the PDF: a titled section with a registration
 * line, followed by a five-column table whose rows come from the children of the first 主要项目/记录
 * node in globalCache.doc_temp. CreateTable writes the header row, and WriteCsxm1 then appends one
 * row per XML item with only the number and content filled in. The finished table is added to the
 * section, and a new page is started.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
using Alvorio.PingBiao.QingBiao.SAL;

namespace GALVEVAN.ZB
{
    public class CSXM1_New
    {
        /// <summary>
        /// 新建表格
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont("宋体", 10f, 1);
            // Relative widths 1:6:2:2:2 sum to 13, so the content column gets 6/13 of the table
            // width.
            float[] temp2 = { 1f, 6f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(5, temp2);
            // With HeaderRows = 1, the first row (the five titles below) is repeated at the top of
            // each page the table runs onto.
            table.HeaderRows = 1;
            // Header cells go through o.AddToCell2 with no table argument, so they rely on being
            // called right after CreatePDFTable.
            o.AddToCell2("序号");
            o.AddToCell2("资格预审条件");
            o.AddToCell2("资格项目分档");
            o.AddToCell2("资格要求");
            o.AddToCell2("备注");
            return table;
        }
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection("资格预审条件", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "资格预审条件"), sec);
            pdfGenerate.SetFont("宋体", 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase("注册类别:");
            pdfGenerate.SetFont("宋体", 12f);
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（合同段编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), sec);
            PdfPTable table = CreateTable(pdfGenerate);//建立表格
            pdfGenerate.SetFont("宋体", 10f);
            // Only the first match is used; if the path matches nothing, node is null and
            // ChildNodes throws.
            XmlNode node = globalCache.doc_temp.SelectSingleNode("主要项目/记录");
            foreach (XmlNode node2 in node.ChildNodes)
            {
                // Every child is cast to XmlElement, so a comment or text node among the children
                // throws InvalidCastException.
                XmlElement node21 = (XmlElement)node2;
                // A 大项 group gives one row for itself and one row for each direct child; deeper
                // nesting is not walked. GetAttribute returns an empty string for a missing
                // attribute, so that cell comes out blank.
                if (node2.LocalName == "大项")
                {
                    pdfGenerate.AddToCell2(node21.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(node21.GetAttribute("内容"), 1, 1);
                    // The three trailing empty cells keep each row at the table's five columns.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlElement node22 in node2.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(node22.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(node22.GetAttribute("内容"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(node21.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(node21.GetAttribute("内容"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
            }
            // The 4 here and the single empty cell after it add up to the five columns.
            pdfGenerate.AddToCell2("说明：", 1, 4);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, sec);
            pdfGenerate.NewSectionPage(sec);
            
        }
    }
}
