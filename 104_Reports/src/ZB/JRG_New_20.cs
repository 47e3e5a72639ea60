/*
 * Builds the evaluation result section of a PDF report from the cached XML: a large title, a line
 * with the tendering unit name and the project name and number, then one seven-column table.
 * Tb_Qc_10 creates the table and writes its header row, and WriteJrg then writes every data row
 * through the same PDFGenerate object before adding the table to the section, so the order of the
 * cell calls fixes each value's column. Each selected document element gives a numbered group row,
 * one sub-numbered row per child element and a total row. A signature row ends the table.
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
    public class JRG_New_20
    {
        /// <summary>
        /// 定位 评标情况21
        /// </summary>
        private static PdfPTable Tb_Qc_10(PDFGenerate o)
        {
            // The three-argument font is set before the header cells so they use it; WriteJrg
            // switches back to the two-argument size 9 font after this returns.
            o.SetFont("simsun", 9,1);
            // Relative column widths summing to 13, so the second column takes 3/13 of the table
            // width and the fourth 1/13.
            float[] widths = { 1, 3, 2, 1, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(7, widths);
            // With one header row, iTextSharp repeats the column titles on each page the table
            // runs onto.
            table.HeaderRows = 1;		// 指定标题行
            // Exactly seven header cells; every row written in WriteJrg also adds seven, and a row
            // with another count would push all later cells into the wrong columns.
            o.AddToCell2("序号");
            o.AddToCell2("评审因素");
            o.AddToCell2("标准分值");
            o.AddToCell2("评分方式");
            o.AddToCell2("最低基准价格");
            o.AddToCell2("算法");
            o.AddToCell2("得分" );
            return table;
        }
        /// <summary>
        /// 定位 评标情况20
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache) {
            XmlNodeList nodeList;
            
            // The title, the unit line and the table are all added into this section created under
            // globalCache.chap.
            Section chap0 = pdfGenerate.CreateSection("评标结果",1,globalCache.chap);

            pdfGenerate.SetFont("simsun", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标结果"),chap0);
            pdfGenerate.SetFont("simsun", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("招标单位 ");
            // The text is the unit name, a line break, the project label with its number and a
            // closing line break, so the table begins on a new line.
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\r\n"+"项目名称及编号"+globalCache.strDwgcBH + "\r\n");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk2), chap0);
            // Created before any row, because the row cells below go through pdfGenerate and not
            // through the table variable.
            PdfPTable table = Tb_Qc_10(pdfGenerate);
            pdfGenerate.SetFont("simsun", 9);
            // Keeps only document elements for which the XPath function applied to their type
            // attribute gives "2"; with no match, only the signature row follows the header.
            nodeList = globalCache.doc_temp.SelectNodes("//document[根据评标询价标识判断(@type)=\"2\"]");
            // Group number, raised only after a matching group is written, so documents that write
            // no rows leave no gap in the numbering.
            int pxh = 1;
            for (int i = 0; i < nodeList.Count; i++) {
                XmlNode node1 = nodeList[i];
                XmlElement ele1 = (XmlElement)node1;

                // The branches for 1, 0 and 2 write the same rows; any other value, or a missing
                // attribute (read as an empty string), writes nothing and keeps pxh unchanged.
                if (ele1.GetAttribute("得出二次汇总的页面内容表格").ToString() == "1") {
                    // Group row: its number and supplier name, then five blank cells to make
                    // seven.
                    pdfGenerate.AddToCell2(pxh.ToString());
                    pdfGenerate.AddToCell2_Left(ele1.GetAttribute("供应商名称"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Restarts at 1 for each group. Example: two matching documents with two
                    // children each give rows 1, 1.1, 1.2, then 2, 2.1, 2.2.
                    int c =1;
                    foreach (XmlNode item in node1.ChildNodes)
                    {
                        // Each child must be an element, since this cast throws for a text or
                        // comment node.
                        XmlElement ele2 = (XmlElement)(item);
                        pdfGenerate.AddToCell2(pxh.ToString()+"."+c.ToString());
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("供应商名称"), 1, 1);
                        // The standard score column stays blank for child rows, and the quote goes
                        // in the fourth column.
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(ele2.GetAttribute("报价"));
                        // The score passes through ConvertJE and is right-aligned; the last two
                        // columns stay empty.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute("评分大小")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        c ++;
                    }
                    // Total row: the label sits in the second column and the other six cells are
                    // blank.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("合计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // Raised after the total row, so the next matching document starts the next
                    // number.
                    pxh ++;

                } else if (ele1.GetAttribute("得出二次汇总的页面内容表格").ToString() == "0") {
                    pdfGenerate.AddToCell2(pxh.ToString());
                    pdfGenerate.AddToCell2_Left(ele1.GetAttribute("供应商名称").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    int c =1;
                    foreach (XmlNode item in node1.ChildNodes)
                    {
                        XmlElement ele2 = (XmlElement)(item);
                        pdfGenerate.AddToCell2(pxh.ToString()+"."+c.ToString());
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("供应商名称"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(ele2.GetAttribute("报价"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute("评分大小")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        c++;
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("合计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pxh ++;

                } else if (ele1.GetAttribute("得出二次汇总的页面内容表格").ToString() == "2") {
                    pdfGenerate.AddToCell2(pxh.ToString());
                    pdfGenerate.AddToCell2_Left(ele1.GetAttribute("供应商名称").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    int c =1;
                    foreach (XmlNode item in node1.ChildNodes)
                    {
                        XmlElement ele2 = (XmlElement)(item);
                        pdfGenerate.AddToCell2(pxh.ToString()+"."+c.ToString());
                        pdfGenerate.AddToCell2_Left(ele2.GetAttribute("供应商名称"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(ele2.GetAttribute("报价"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute("评分大小")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        c ++;
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("合计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pxh ++;
                }
             }
            
            // Signature row after all groups, written even when nothing matched.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("评标委员会成员签名");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);

            // The table joins the section only after its last row, then NewSectionPage is called
            // on the section.
            pdfGenerate.AddInSection(table, chap0);
            pdfGenerate.NewSectionPage(chap0);
        }
    }
}
