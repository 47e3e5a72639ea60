/*
 * Builds the important-works float calculation section: a title, a project line and a four-column
 * table whose rows come from walking gclist trees in globalCache.doc_temp. WriteZygczg resets the
 * shared row counter, picks each gclist whose type is root, and hands it to
 * ComAddToCellLimitValue. That method recurses down to the leaf entries and writes one row per
 * leaf. The table is added to the section only after all rows are written.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Collections;
using System.Xml;

namespace App.Reports
{
    public class ZygczgReportWriter
    {
        /// <summary>
        /// Row number shared across the recursive calls. It is static, so it would carry over from
        /// one report to the next without the reset in WriteZygczg.
        /// </summary>
        private static int recordno = 1;

        private static PdfPTable getPdfPTable_ZySumTable(PDFGenerate pdfGenerate10)
        {
            pdfGenerate10.SetFont(BaseFontNameConst.HEITI, 9, Font.BOLD);
            float[] widths = { 2f, 4f, 2f, 2f };
            PdfPTable pTable = pdfGenerate10.CreatePDFTable(4, widths);
            pTable.HeaderRows = 1;
            pdfGenerate10.AddToCell2("序号");
            pdfGenerate10.AddToCell2("子项名称");
            pdfGenerate10.AddToCell2("标底价");
            pdfGenerate10.AddToCell2("投标价");
            return pTable;
        }

        public static void WriteZygczg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // create chapter Section
            Section secXps = pdfGenerate.CreateSection("重要工程浮动工作计算表", 1, globalCache.chap);
            // write xps title
            pdfGenerate.SetFont(BaseFontNameConst.HEITI, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "重要工程浮动工作计算表"), secXps);
            // write projcet info
            pdfGenerate.SetFont(BaseFontNameConst.HEITI, 9);
            Phrase phrase6Chnnl4 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunkProjectName = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase6Chnnl4, chunkProjectName), secXps);
            // create PdfPTable instance
            PdfPTable pTable = getPdfPTable_ZySumTable(pdfGenerate);
            // write PdfPTable content
            pdfGenerate.SetFont(BaseFontNameConst.HEITI, 9);
            recordno = 1;
            // //gclist matches gclist elements at any depth. The type check below keeps only
            // roots, and nested groups are reached through recursion instead.
            XmlNodeList nodeGCList = globalCache.doc_temp.SelectNodes("//gclist");
            ArrayList arrayListGroup = new ArrayList();

            foreach (XmlNode node_group in nodeGCList)
            {
                XmlElement eGroup = node_group as XmlElement;
                if (eGroup.GetAttribute("type") != "root")
                    continue;
                ComAddToCellLimitValue(pdfGenerate, ref globalCache, ref arrayListGroup, node_group);
            }
            // Insert the table section
            pdfGenerate.AddInSection(pTable, secXps);
            // Write the page num and new page
            pdfGenerate.NewSectionPage(secXps);
        }

        /// <summary>
        /// Depth-first walk over the direct gclist children. A child with ismx="true" becomes one
        /// four-cell row: number, name, unit, and ConvertJE of jzjy. Any other child is descended
        /// into. The passed node's own attributes are never printed, and a leaf's children are not
        /// visited. Example: root &gt; A (ismx not true) &gt; B, C (both ismx true) yields row 1
        /// for B and row 2 for C, in document order.
        /// </summary>
        private static void ComAddToCellLimitValue(PDFGenerate pdfGenerate,
                                                ref GlobalCache globalCache,
                                              ref ArrayList arrayGroup,
                                              XmlNode xmlGroupNode)
        {
            XmlNodeList xmlGroupChildNodeList = xmlGroupNode.SelectNodes("child::gclist");
            foreach (XmlNode xmlGroupChildNode in xmlGroupChildNodeList)
            {
                XmlElement eGroupChild = xmlGroupChildNode as XmlElement;
                if (eGroupChild.GetAttribute("ismx") == "true")
                {
                    pdfGenerate.AddToCell2((recordno++).ToString());
                    pdfGenerate.AddToCell2_Left(eGroupChild.GetAttribute("name"), 1, 1);
                    pdfGenerate.AddToCell2_Left(eGroupChild.GetAttribute("unit"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eGroupChild.GetAttribute("jzjy")), 1, 1);
                }
                else
                {
                    ComAddToCellLimitValue(pdfGenerate, ref globalCache, ref arrayGroup, xmlGroupChildNode);
                }
            }
        }
    }
}
