/*
 * Builds the evaluation result section of a PDF report from the cached XML: a large title, a line
 * with the tendering unit name and the project name and number, then one seven-column table.
 * CreateHeaderTable creates the table and writes its header row. WriteJrg then writes every data
 * row through the same PDFGenerate object and only afterwards adds the table to the section, so
 * the order of the cell calls decides where each value lands. Each selected document element gives
 * a group row, one row per child element and a total row, and the table ends with a signature row.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao.Core;
using Alvorio.PingBiao.QingBiao;

namespace ZB
{
    /// <summary>
    /// Has only static members and keeps no state of its own; everything it writes goes through the
    /// PDFGenerate and GlobalCache passed in.
    /// </summary>
    public class JRG_New_12
    {
        /// <summary>
        /// 定位1-12评标结果
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            // The three-argument font is set before the header cells so they use it; WriteJrg
            // switches back to the two-argument size 9 font after this returns, so data rows do
            // not keep this setting.
            o.SetFont("simsun", 9,1);
            // Relative column widths summing to 13, so the second column takes 3/13 of the table
            // width and the fourth only 1/13.
            float[] widths = { 1, 3, 2, 1, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(7, widths);
            // Setting one header row makes iTextSharp repeat the column titles at the top of each
            // page when the table breaks across pages.
            table.HeaderRows = 1;		// 指定标题行
            // Exactly seven cells fill the header row; every row written in WriteJrg also adds
            // seven cells, and a row with a different count would shift all later cells into the
            // wrong columns.
            o.AddToCell2("序号");
            o.AddToCell2("评审因素" );
            o.AddToCell2("标准分值");
            o.AddToCell2("评分方式");
            o.AddToCell2("最低基准价格");
            o.AddToCell2("算法");
            o.AddToCell2("得分");
            return table;
        }
        /// <summary>
        /// 定位1-12评标结果
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache) {
            XmlNodeList nodeList;
            
            // The section is created under globalCache.chap, and the title, the unit line and the
            // table are all added into it.
            Section chap0 = pdfGenerate.CreateSection("评标结果",1,globalCache.chap);

            pdfGenerate.SetFont("simsun", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标结果"),chap0);
            pdfGenerate.SetFont("simsun", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("招标单位 ");
            // The text is the unit name, a line break, the project label with its number, and a
            // closing line break, so the table starts on a fresh line.
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\r\n"+"项目名称及编号"+globalCache.strDwgcBH + "\r\n");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk2), chap0);
            // The table has to exist before any row is written, because the row cells below are
            // added through pdfGenerate and not through the table variable.
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("simsun", 9);
            // Keeps only document elements for which the XPath function applied to their type
            // attribute gives "2"; if none match, the loop is skipped and only the signature row
            // follows the header.
            nodeList = globalCache.doc_temp.SelectNodes("//document[根据评标询价标识判断(@type)=\"2\"]");
            for (int i = 0; i < nodeList.Count; i++) {
                XmlNode node1 = nodeList[i];
                XmlElement ele1 = (XmlElement)node1;

                // The branches for 1, 0 and 2 write the same rows; a document whose attribute has
                // any other value, or has no such attribute (GetAttribute then returns an empty
                // string), adds no rows.
                if (ele1.GetAttribute("得出二次汇总的页面内容表格").ToString() == "1") {
                    // Group row: package number and supplier name in the first two columns, then
                    // five empty cells to complete the seven.
                    pdfGenerate.AddToCell2(ele1.GetAttribute("包号"));
                    pdfGenerate.AddToCell2_Left(ele1.GetAttribute("供应商名称"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Each child must be an element, since the cast below throws for a text or
                    // comment node; each child gives one seven-cell row.
                    foreach (XmlNode item in node1.ChildNodes)
                    {
                        XmlNode item2 = item;
                        XmlElement ele2 = (XmlElement)(item2);
                        pdfGenerate.AddToCell2(ele2.GetAttribute("包号"));
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("供应商名称"), 1, 1);
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("标准分值"), 1, 1);
                        pdfGenerate.AddToCell2(ele2.GetAttribute("报价").ToString());
                        // The score passes through ConvertJE before being right-aligned; the
                        // algorithm and score columns are left empty.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute("评分大小")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    // Total row closing the group: the label sits in the second column and the
                    // other six cells stay blank.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("合计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                } else if (ele1.GetAttribute("得出二次汇总的页面内容表格").ToString() == "0") {
                    pdfGenerate.AddToCell2(ele1.GetAttribute("包号"));
                    pdfGenerate.AddToCell2_Left(ele1.GetAttribute("供应商名称").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode item in node1.ChildNodes)
                    {
                        XmlElement ele2 = (XmlElement)(item);
                        pdfGenerate.AddToCell2(ele2.GetAttribute("包号"));
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("供应商名称"), 1, 1);
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("标准分值"), 1, 1);
                        pdfGenerate.AddToCell2(ele2.GetAttribute("报价"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute("评分大小")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("合计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                } else if (ele1.GetAttribute("得出二次汇总的页面内容表格").ToString() == "2") {
                    pdfGenerate.AddToCell2(ele1.GetAttribute("包号"));
                    pdfGenerate.AddToCell2_Left(ele1.GetAttribute("供应商名称").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode item in node1.ChildNodes)
                    {
                        XmlElement ele2 = (XmlElement)(item);
                        pdfGenerate.AddToCell2(ele2.GetAttribute("包号"));
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("供应商名称"), 1, 1);
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("标准分值"), 1, 1);
                        pdfGenerate.AddToCell2(ele2.GetAttribute("报价"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute("评分大小")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("合计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }

             }
            // Signature row, written after all groups and also when no document matched.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("评标委员会成员签名");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);

            // The table is added to the section only after its last row, and NewSectionPage is
            // called on the section last.
            pdfGenerate.AddInSection(table, chap0);
            pdfGenerate.NewSectionPage(chap0);
        }
    }
}
