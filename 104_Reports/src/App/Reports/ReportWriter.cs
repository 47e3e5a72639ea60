/*
 * Builds one PDF section, a compliance review summary of bill items, as a single fifteen-column
 * table filled from the temporary XML cache held in GlobalCache. CreateTable sets the 9-point font
 * and writes the header row, whose last ten columns are one nested table with its own caption row.
 * WriteFbfx1 writes the title and the project-name line, then one numbered summary row per item
 * node. Items come first from the children of the NODE_MC node, with NODE_GCLX children opened one
 * level further, and then from the elements in doc_temp matched by the fixed custom-sheet query.
 * Under each item, child elements with a non-empty yj attribute add unnumbered detail rows, and
 * the finished table is then placed in the section.
 */
using System;
using System.Linq;
using Alvorio.ZTB.Core;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;using Alvorio.PingBiao.QingBiao;
namespace App.Reports
{
    /// <summary>
    /// 清单编制符合性审查一览表
    /// </summary>
    public class ReportWriter
    {        
        /// <summary>
        /// Returns the outer table with only its header row written; WriteFbfx1 then adds the body
        /// cells through pdfGenerate.
        /// </summary>
        static iTextSharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdfGenerate,GlobalCache gCache)
        {
           
                // Setting the 9-point font here means the header text does not depend on whatever
                // font the caller left active.
                pdfGenerate.SetFont("SimSun", 9);
                // The relative widths sum to 29, so the serial column gets 1/29 of the width, the
                // short-name column 3/29 and each of the ten quantity columns 2/29. There must be
                // 15 entries to match the column count passed below.
                float[] floats = new float[] { 1f, 3f, 2f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f};
                PdfPTable ptable = pdfGenerate.CreatePDFTable(15, floats);
                // HeaderRows = 1 makes iTextSharp repeat the first row, nested header included, at
                // the top of each page the table spans.
                ptable.HeaderRows = 1;
                // These five cells fill the first five outer columns of the header row. The
                // remaining ten are filled by the nested table added at the end.
                pdfGenerate.AddToCell2("序号");
                pdfGenerate.AddToCell2("表格简称");
                pdfGenerate.AddToCell2("表格名称");
                pdfGenerate.AddToCell2("单位");
                pdfGenerate.AddToCell2("清单数量");

                // The ten equal widths line up with the last ten outer columns, which are also 2f
                // each.
                floats = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f,2f };
                PdfPTable ptable1 = pdfGenerate.CreatePDFTable(floats);
                // The caption is created with 10, the nested column count, so it can cover the
                // full width above the ten sub-headings that follow it.
                ptable1.AddCell(pdfGenerate.CreateCell2("其中固定计价公式部分清单工程量计算表", 1, 10));
                ptable1.AddCell(pdfGenerate.CreateCell2("工程名称"));
                ptable1.AddCell(pdfGenerate.CreateCell2("表号"));
                ptable1.AddCell(pdfGenerate.CreateCell2("简称"));
                ptable1.AddCell(pdfGenerate.CreateCell2("名称"));
                ptable1.AddCell(pdfGenerate.CreateCell2("单位"));
                ptable1.AddCell(pdfGenerate.CreateCell2("总价工程量"));
                ptable1.AddCell(pdfGenerate.CreateCell2("报价工程量"));
                ptable1.AddCell(pdfGenerate.CreateCell2("备注"));
                ptable1.AddCell(pdfGenerate.CreateCell2("数量"));
                ptable1.AddCell(pdfGenerate.CreateCell2("整项"));

                // The nested header is added as one outer cell with the same 1 and 10 pair, which
                // completes the fifteen-column header row (5 + 10).
                pdfGenerate.AddToCell2(ptable1,1,10);
                return ptable;
            
        }
        /// <summary>
        /// The steps run in a fixed order: the section exists before anything is added to it, the
        /// header precedes every body row, and the table joins the section only after all rows are
        /// written. Body cells are added through pdfGenerate calls that name no table, so they must
        /// stay between CreateTable and the final AddInSection.
        /// </summary>
        public static void WriteFbfx1(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            // The section is created under globalCache.chap.
            var Section = pdfGenerate.CreateSection("清单编制符合性审查一览表", 1, globalCache.chap);
            // The title uses an 18-point font, and the next SetFont drops back to 9 points for the
            // project line and the table.
            pdfGenerate.SetFont("SimSun", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "清单编制符合性审查一览表"), Section);
            pdfGenerate.SetFont("SimSun", 9);
            // The project line prints the name followed by its code in full-width parentheses; a
            // name A with code 01 gives 单项工程名称：A（01）.
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pdfGenerate.CreatePhrase("单项工程名称："), pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）")), Section);
            var ptable = CreateTable(pdfGenerate, globalCache);
            // root's direct children are the top-level items. Each child is read through an as
            // cast to XmlElement, so each is expected to be an element.
            var root = globalCache.ReadNode_Temp(TempNodeName.NODE_MC);
            decimal UnQty;
            UnQty =0;
            // sum is the serial number of the next summary row and is shared by all three
            // row-writing loops, so numbering never restarts. For example, a NODE_GCLX group of
            // two items, then one plain item, then two custom sheets are numbered 1, 2, 3, 4, 5.
            // Detail rows never advance it.
            var sum = 1;
            foreach (var outer in root.ChildNodes.Cast<XmlNode>())
            {
                var outerNode = outer as XmlElement;
                // A NODE_GCLX child is a grouping node that gets no row of its own; each of its
                // element children becomes a summary row instead. Any other child is written
                // directly by the else branch.
                if (outer.LocalName == TempNodeName.NODE_GCLX)
                {

                    foreach (var inner in outer.ChildNodes.Cast<XmlNode>())
                    {
                        var innerNode = inner as XmlElement;

                        // A summary row is exactly fifteen cells, four text cells and eleven
                        // right-aligned values, so it fills one table row. Adding or removing a
                        // cell shifts every later cell into the wrong column.
                        pdfGenerate.AddToCell2((sum++).ToString());
                        pdfGenerate.AddToCell2(innerNode.GetAttribute(TempAttrName.ATTR_mc));
                        pdfGenerate.AddToCell2(innerNode.GetAttribute(TempAttrName.ATTR_bh), 0, TempAttrName.c1634, 1, 1);
                        pdfGenerate.AddToCell2(innerNode.GetAttribute(TempAttrName.ATTR_dwbm), 1, TempAttrName.c1634, 1, 1);
                        
                        // An empty ZONGSHL is replaced by "0" before Convert.ToDecimal, so a
                        // missing value converts. Any other non-numeric text throws
                        // FormatException out of WriteFbfx1.
                        UnQty = Convert.ToDecimal(innerNode.GetAttribute(TempAttrName.ATTR_ZONGSHL)=="" ?"0" : innerNode.GetAttribute(TempAttrName.ATTR_ZONGSHL));
                        // Summary rows show ZONGSHL in this column, and detail rows use shl in the
                        // same position.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_ZONGSHL)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_gcl)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl0)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl1)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl2)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl3)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_zongj)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_danj)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_xz)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sysh)), 1, 1);

                         // Each child element of the item with a non-empty yj attribute becomes
                         // one detail row directly under that item. Children without yj add
                         // nothing.
                         foreach (var node in inner.ChildNodes.Cast<XmlNode>())
                        {
                            var fx = node as XmlElement;
                            if (fx.GetAttribute(TempAttrName.ATTR_yj)!="")
                            {
                                // This cell fills the serial column and sum is not advanced, so
                                // the row keeps the fifteen-cell count without taking a serial
                                // number.
                                pdfGenerate.AddToCell2(fx.GetAttribute(""));
                                // yj takes the second column and shlgs and shldw the next two, in
                                // the positions mc, bh and dwbm hold in a summary row.
                                pdfGenerate.AddToCell2(fx.GetAttribute(TempAttrName.ATTR_yj));
                                pdfGenerate.AddToCell2(fx.GetAttribute(TempAttrName.ATTR_shlgs), 0, TempAttrName.c1634, 1, 1);
                                pdfGenerate.AddToCell2(fx.GetAttribute(TempAttrName.ATTR_shldw), 1, TempAttrName.c1634, 1, 1);
                                // An empty shl converts as 0, in the same way as ZONGSHL in
                                // summary rows.
                                UnQty = Convert.ToDecimal(fx.GetAttribute(TempAttrName.ATTR_shl) == "" ? "0" : fx.GetAttribute(TempAttrName.ATTR_shl));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_shl)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_gcl)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl0)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl1)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl2)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl3)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_zongj)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_danj)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_xz)), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sysh)), 1, 1);
                            }     

                     }
                    }
                }
                else
                
                {

                    // A non-group child is its own item: it gets the same fifteen-cell summary
                    // row, read from outerNode, followed by its own detail rows.
                    pdfGenerate.AddToCell2((sum++).ToString());
                    pdfGenerate.AddToCell2(outerNode.GetAttribute(TempAttrName.ATTR_mc));
                    pdfGenerate.AddToCell2(outerNode.GetAttribute(TempAttrName.ATTR_bh), 0, TempAttrName.c1634, 1, 1);
                    pdfGenerate.AddToCell2(outerNode.GetAttribute(TempAttrName.ATTR_dwbm), 1, TempAttrName.c1634, 1, 1);
                    UnQty = Convert.ToDecimal(outerNode.GetAttribute(TempAttrName.ATTR_ZONGSHL)=="" ?"0": outerNode.GetAttribute(TempAttrName.ATTR_ZONGSHL));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_ZONGSHL)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_gcl)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_sl)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_sl0)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_sl1)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_sl2)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_sl3)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_zongj)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_danj)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_xz)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(outerNode.GetAttribute(TempAttrName.ATTR_sysh)), 1, 1);

                    // Here detail children are read from outer itself, one level higher than in
                    // the group branch.
                    foreach (var node in outer.ChildNodes.Cast<XmlNode>())
                    {
                        var fx = node as XmlElement;
                        if (fx.GetAttribute(TempAttrName.ATTR_yj)!="")
                        {
                            pdfGenerate.AddToCell2(fx.GetAttribute(""));
                            pdfGenerate.AddToCell2(fx.GetAttribute(TempAttrName.ATTR_yj));
                            pdfGenerate.AddToCell2(fx.GetAttribute(TempAttrName.ATTR_shlgs), 0, TempAttrName.c1634, 1, 1);
                            pdfGenerate.AddToCell2(fx.GetAttribute(TempAttrName.ATTR_shldw), 1, TempAttrName.c1634, 1, 1);
                            UnQty = Convert.ToDecimal(fx.GetAttribute(TempAttrName.ATTR_shl) == "" ? "0" : fx.GetAttribute(TempAttrName.ATTR_shl));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_shl)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_gcl)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl0)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl1)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl2)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sl3)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_zongj)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_danj)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_xz)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fx.GetAttribute(TempAttrName.ATTR_sysh)), 1, 1);
                        }

                    }
                }



            }



            // The XPath matches elements at any depth of doc_temp that have a child element
            // CUSTOM_SHEET_FLAG whose text is "1" and an isFixed attribute equal to "1". The flag
            // is tested as a child element, not as an attribute. SelectNodes returns matches in
            // document order.
            var keshiju = globalCache.doc_temp.SelectNodes("//*[CUSTOM_SHEET_FLAG=\"1\" and @isFixed=\"1\"]");
            for (int i = 0; i < keshiju.Count; i++)
            {

                // item keeps the XmlNode view used for ChildNodes, while node gives GetAttribute.
                XmlNode item = keshiju[i];
                XmlElement node = item as XmlElement;
                // Custom-sheet rows continue the serial numbers from the root loop and use the
                // same fifteen-cell layout.
                pdfGenerate.AddToCell2((sum++).ToString());
                pdfGenerate.AddToCell2(node.GetAttribute(TempAttrName.ATTR_mc));
                pdfGenerate.AddToCell2(node.GetAttribute(TempAttrName.ATTR_bh), 0, TempAttrName.c1634, 1, 1);
                pdfGenerate.AddToCell2(node.GetAttribute(TempAttrName.ATTR_dwbm), 1, TempAttrName.c1634, 1, 1);
                UnQty = Convert.ToDecimal(node.GetAttribute(TempAttrName.ATTR_ZONGSHL)=="" ? "0":  node.GetAttribute(TempAttrName.ATTR_ZONGSHL));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_ZONGSHL)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_gcl)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_sl)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_sl0)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_sl1)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_sl2)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_sl3)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_zongj)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_danj)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_xz)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node.GetAttribute(TempAttrName.ATTR_sysh)), 1, 1);
             
                // ChildNodes also includes the CUSTOM_SHEET_FLAG element that made this node
                // match. It adds a detail row only if it has a non-empty yj attribute.
                foreach (var inner in item.ChildNodes.Cast<XmlNode>())
                {
                    var innerNode = inner as XmlElement;
                    if (innerNode.GetAttribute(TempAttrName.ATTR_yj) != "")
                    {
                        pdfGenerate.AddToCell2(innerNode.GetAttribute(""));
                        pdfGenerate.AddToCell2(innerNode.GetAttribute(TempAttrName.ATTR_yj));
                        pdfGenerate.AddToCell2(innerNode.GetAttribute(TempAttrName.ATTR_shlgs), 0, TempAttrName.c1634, 1, 1);
                        pdfGenerate.AddToCell2(innerNode.GetAttribute(TempAttrName.ATTR_shldw), 1, TempAttrName.c1634, 1, 1);
                        // An empty shl becomes "0" before conversion, as in the detail rows above.
                        UnQty = Convert.ToDecimal(innerNode.GetAttribute(TempAttrName.ATTR_shl) == "" ? "0" : innerNode.GetAttribute(TempAttrName.ATTR_shl));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_shl)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_gcl)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl0)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl1)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl2)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sl3)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_zongj)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_danj)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_xz)), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(innerNode.GetAttribute(TempAttrName.ATTR_sysh)), 1, 1);
                    }

                }
            }

            // The table is added only after every row is written, so the section receives the
            // complete table. NewSectionPage is then called on the same section.
            pdfGenerate.AddInSection(ptable,Section);
            pdfGenerate.NewSectionPage(Section);
        }
    }
}
