/*
 * Builds the bid-opening summary section. It starts with a large heading and the project section
 * number and name, then adds a three-column table of index, title and value. The table rows come
 * from two subtrees of globalCache.doc_temp, /base/csxm/zbrDL and then /base/csxm/ggqmDL, which
 * share one running row counter, so numbering in the second continues from the first. An element
 * named components adds no row of its own; each of its child elements becomes a row in the same
 * sequence. In the first subtree an element with isQQ="1" is numbered as a sub-item of the last
 * main number instead of advancing it.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reporting.Pdf
{
    public class ItemListWriter
    {
        /// <summary>
        /// 创建三列表格
        /// </summary>
        /// <param name="o">PDF generator</param>
        /// <returns>PdfPTable</returns>
        private static PdfPTable CreateTable6(PDFGenerate o)
        {
            o.SetFont("宋体", 10, 1);
            // Relative widths 1:10:5 give the item column about 10/16 and the content column 5/16
            // of the table width.
            float[] widths = new float[] { 1f, 10f, 5f };
            PdfPTable table = o.CreatePDFTable(3, widths);

            // With HeaderRows = 1, iTextSharp repeats the first row, made of the three header
            // cells added next, at the top of each page the table spans.
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("项          目");
            o.AddToCell2("内          容");
            return table;
        }

        /// <summary>
        /// 开标一览表
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("开标一览表",1,globalCache.chap);
            pdfGenerate.SetFont("宋体",18,1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "开标一览表"), section);
			pdfGenerate.SetFont("宋体",9);
			// An empty paragraph acts as a blank spacer line, and the same is done again after the
			// project name.
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程标段号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程标段名称："+ globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);

            PdfPTable table1 = CreateTable6(pdfGenerate);
            // Body rows are written at size 9 after the size-10 header font that CreateTable6 set.
            pdfGenerate.SetFont("宋体", 9);
            //循环添加内容
            int i = 0;
            // i is the last main row number, iCount is the sub-number under it, and iIndex is the
            // main number the current sub-numbering belongs to; all three start at 0.
            int iCount = 0;
            int iIndex = 0;

            //招标人、代理机构
            XmlNode parentNode = globalCache.doc_temp.SelectSingleNode("/base/csxm/zbrDL");
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                XmlElement xmlElmt = (XmlElement)node;
                if (node.LocalName == "components")
                {
                    foreach (XmlElement elmt in node.ChildNodes)
                    {
                        // Trace: a plain element makes i = 1 and prints "1". The next isQQ element
                        // sees iIndex 0 ≠ 1, resets iCount and prints "1.1", and a further one
                        // prints "1.2". After a plain "2", the next isQQ element resets again and
                        // prints "2.1". An isQQ element that comes before any plain one prints
                        // "0.1".
                        if (elmt.GetAttribute("isQQ") == "1")
                        {
                            if (iIndex != i) { iCount = 0; }//如果前面不是单列，而后变为单列，计数清零
                            pdfGenerate.AddToCell2(i + "." + (iCount += 1));
                            iIndex = i;
                        }
                        else { pdfGenerate.AddToCell2((i += 1).ToString()); }
                        pdfGenerate.AddToCell2_Left(elmt.GetAttribute("title"), 1, 1);
                        pdfGenerate.AddToCell2_Left(elmt.GetAttribute("value"), 1, 1);
                    }
                }
                else
                {
                    // Elements directly under zbrDL follow the same numbering rule as the nested
                    // ones above.
                    if (xmlElmt.GetAttribute("isQQ") == "1")
                    {
                        if (iIndex != i) { iCount = 0; }
                        pdfGenerate.AddToCell2(i + "." + (iCount += 1));
                        iIndex = i;
                    }
                    else { pdfGenerate.AddToCell2((i += 1).ToString()); }
                    pdfGenerate.AddToCell2_Left(xmlElmt.GetAttribute("title"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElmt.GetAttribute("value"), 1, 1);
                }
            }

            // The second subtree ignores isQQ, so every element, nested or not, advances i and
            // gets a whole number continuing after the first subtree's last one.
            parentNode = globalCache.doc_temp.SelectSingleNode("/base/csxm/ggqmDL");
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                XmlElement xmlElmt = (XmlElement)node;
                if (node.LocalName == "components")
                {
                    foreach (XmlElement elmt in node.ChildNodes)
                    {
                        pdfGenerate.AddToCell2((i += 1).ToString());
                        pdfGenerate.AddToCell2_Left(elmt.GetAttribute("title"), 1, 1);
                        pdfGenerate.AddToCell2_Left(elmt.GetAttribute("value"), 1, 1);
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2((i += 1).ToString());
                    pdfGenerate.AddToCell2_Left(xmlElmt.GetAttribute("title"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElmt.GetAttribute("value"), 1, 1);
                }
            }

            // The table joins the section only after all rows are written, and the section then
            // ends with a new page.
            pdfGenerate.AddInSection(table1, section);
            pdfGenerate.NewSectionPage(section);
            
        }

    }
}
