/*
 * Builds one PDF chapter containing an eight-column table of guarantee entries, read from the
 * temporary XML document held in globalCache. WriteJrg first adds a bold heading and a line built
 * from globalCache.strDwgcMC and strDwgcBH. It then calls WriteTableJRG to create the table and
 * its header row, and fills the table by walking the children of /Root/FbSectionGroup. Cells are
 * pushed through pdfGenerate's AddToCell2 family rather than onto the returned table, so call
 * order alone decides where each value lands, and every row must add up to exactly eight columns.
 * The finished table is then placed in the section.
 */
using System.Xml;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports2
{
    /// <summary>
    /// Both methods are static and work only through the PDFGenerate and GlobalCache arguments they
    /// receive.
    /// </summary>
    public class ListingReportWriter
    {
        //渲染标书金融保函序
        private static PdfPTable WriteTableJRG(PDFGenerate o)
        {
            o.SetFont(ZBCommon.song, 9);

            // Eight relative widths for eight columns, summing to 18; the name column gets 4 of
            // the 18 units and each other column gets 2.
            float[] colWidth = new float[] { 2, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(8, colWidth);

            // Marks the first row as a header, so iTextSharp repeats it at the top of every page
            // the table runs onto.
            table.HeaderRows = 1;

            // These six single cells plus the two-column nested table added below make up the
            // eight header columns.
            o.AddToCell2("分标号");
            o.AddToCell2("名称");
            o.AddToCell2("保函类型");
            o.AddToCell2("保函金额（小写）");
            o.AddToCell2("保函金额（大写）");
            o.AddToCell2("保证金到期日期");

            // colWidth is reused here for a nested table with two equal columns.
            colWidth = new float[] { 2, 2 };
            PdfPTable subTable = o.CreatePDFTable(colWidth);
            subTable.AddCell(o.CreateCell2("保函编号", 1, 2));
            subTable.AddCell(o.CreateCell2("保函机构"));
            subTable.AddCell(o.CreateCell2("保函机构代码"));
            // The nested table goes in as one cell spanning two columns, which fills columns 7 and
            // 8, since 6 + 2 = 8.
            o.AddToCell2(subTable, 1, 2);

            return table;
        }

        //创建标书金融保函序章节
        public static void WriteJrg(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // The heading, the unit line and the table below are all added to this section, which
            // is created under globalCache.chap.
            Section intro = pdfGenerate.CreateSection("标书金融保函序", 1, globalCache.chap);
            pdfGenerate.SetFont(ZBCommon.song, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "标书金融保函序"), intro);

            // The font drops back to 9 point after the 18-point bold heading, before the unit line
            // and the table cells are created.
            pdfGenerate.SetFont(ZBCommon.song, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("(单位盖章)");
            // Puts the unit name before its code in full-width parentheses; for example, a name X
            // and a code 7 give X（7）.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), intro);

            // This call must come before the loop, because it creates the table and writes the
            // header row, and the loop's cells continue after those eight header columns.
            PdfPTable table = WriteTableJRG(pdfGenerate);

            // Precondition: doc_temp must contain this node, because SelectSingleNode returns null
            // when nothing matches and the result is used without a check.
            XmlNode nodeFbxx = globalCache.doc_temp.SelectSingleNode("/Root/FbSectionGroup");

            // Only children named FbSection, FbType, FbGroup or Lxxx produce rows, and any other
            // child is skipped. Every child must be an element, because the cast is unconditional.
            foreach (XmlNode node in nodeFbxx.ChildNodes)
            {
                XmlElement ele_fb = (XmlElement)node;
                if (node.LocalName == "FbSection")
                {
                    // Group row: the group number, then the element's own name (not an attribute)
                    // as the label, then six empty cells, so 1 + 1 + 6 = 8.
                    pdfGenerate.AddToCell2(ele_fb.GetAttribute("分标号"));
                    pdfGenerate.AddToCell2_Left(node.LocalName, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // One row per child entry: number, name, fqrjbhh, the bhje amount formatted by
                    // ConvertJE and right-aligned, then four empty cells to make eight. A missing
                    // attribute reads as an empty string.
                    foreach (XmlNode bodySection in node.ChildNodes)
                    {
                        XmlElement ele_bs = (XmlElement)bodySection;
                        pdfGenerate.AddToCell2(ele_bs.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(ele_bs.GetAttribute("fbmc"), 1, 1);
                        pdfGenerate.AddToCell2(ele_bs.GetAttribute("fqrjbhh"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_bs.GetAttribute("bhje")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                    // The subtotal label spans six columns and is followed by two empty cells,
                    // which again makes eight. No amounts are added up, so the subtotal stays
                    // blank.
                    pdfGenerate.AddToCell2("本分标小计", 1, 6);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                else if (node.LocalName == "FbType")
                {
                    // Same row layout as the FbSection branch; only the alignment of some empty
                    // cells differs.
                    pdfGenerate.AddToCell2(ele_fb.GetAttribute("分标号"));
                    pdfGenerate.AddToCell2_Left(node.LocalName, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    foreach (XmlNode bodySection in node.ChildNodes)
                    {
                        XmlElement ele_bs = (XmlElement)bodySection;
                        pdfGenerate.AddToCell2(ele_bs.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(ele_bs.GetAttribute("fbmc"), 1, 1);
                        pdfGenerate.AddToCell2(ele_bs.GetAttribute("fqrjbhh"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_bs.GetAttribute("bhje")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    pdfGenerate.AddToCell2("本分标小计", 1, 6);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (node.LocalName == "FbGroup")
                {
                    // Identical to the FbType branch.
                    pdfGenerate.AddToCell2(ele_fb.GetAttribute("分标号"));
                    pdfGenerate.AddToCell2_Left(node.LocalName, 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    foreach (XmlNode bodySection in node.ChildNodes)
                    {
                        XmlElement ele_bs = (XmlElement)bodySection;
                        pdfGenerate.AddToCell2(ele_bs.GetAttribute("序号"));
                        pdfGenerate.AddToCell2_Left(ele_bs.GetAttribute("fbmc"), 1, 1);
                        pdfGenerate.AddToCell2(ele_bs.GetAttribute("fqrjbhh"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_bs.GetAttribute("bhje")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2("");
                    }
                    pdfGenerate.AddToCell2("本分标小计", 1, 6);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (node.LocalName == "Lxxx")
                {
                    // Writes a single row of fixed labels and never reads this element's children.
                    pdfGenerate.AddToCell2(ele_fb.GetAttribute("分标号"));
                    pdfGenerate.AddToCell2_Left(ele_fb.LocalName, 1, 1);
                    pdfGenerate.AddToCell2("标段（包）编号");
                    pdfGenerate.AddToCell2_Right("金额（元）", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }

            // Grand total row: a six-column span plus two cells. Like the subtotals, it carries
            // only a label.
            pdfGenerate.AddToCell2("合计", 1, 6);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table is added to the section only after every row has been written, so the
            // section receives it complete.
            pdfGenerate.AddInSection(table, intro);
            pdfGenerate.NewSectionPage(intro);
        }
    }
}
