/*
 * Renders a bid-opening record as one PDF section holding a ten-column table. WriteSection builds
 * the table and its heading block, writes one row from a root XML node's attributes, then walks
 * that node's children depth-first so each item and group element becomes another ten-cell row.
 * The cell calls name no table, so order matters: the table is created first, rows are written
 * next, and the table is placed in the section last. Two static totals are zeroed on each call and
 * grow as group rows are written.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Cover
{
    public class BillReportWriter
    {
        /// <summary>
        /// Totals of the TBBJ and TBGJGL attributes of group rows; being static, they are shared
        /// across calls and reset only by WriteSection.
        /// </summary>
        private static double sumBJ = 0d;
        private static double sumGJGL = 0d;

        /// <summary>
        /// 开标记录表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable GenerateTblTB(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // One weight per column, matching the ten cells each row writes; they total 27, so the
            // 4f column gets 4/27 of the width.
            float[] widths ={  2f, 3f, 3f, 4f,       2f, 2f, 3f, 3f, 3f, 2f };
            iTextSharp.text.pdf.PdfPTable tb = pdfGenerate.CreatePDFTable(10, widths);
            TableEvent1 evt = new TableEvent1(tb,  pdfGenerate);
            tb.TableEvent = evt;
            // Whatever fills the first row of tb repeats at the top of each page the table spans.
            tb.HeaderRows = 1;
            tb.SkipLastFooter = true;


            //标题
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            // Uses the same widths as tb, so the title, project lines and column captions line up
            // with the data columns.
            iTextSharp.text.pdf.PdfPTable tb_title = pdfGenerate.CreatePDFTable(widths);
            tb_title.AddCell(pdfGenerate.CreateCell2_NoBorder("开标记录表", 1, 10));

            // Each SetFont stays in force for later cells until the next call.
            pdfGenerate.SetFont("宋体", 9);
            tb_title.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称 [" + globalCache.strXMMC, 1, 10));
            tb_title.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("工程名称 [" + globalCache.strDwgcMC, 1, 10));
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            tb_title.AddCell(pdfGenerate.CreateCell2("标段（包）"));
            tb_title.AddCell(pdfGenerate.CreateCell2("投标人名称"));
            tb_title.AddCell(pdfGenerate.CreateCell2("投标保证金"));
            tb_title.AddCell(pdfGenerate.CreateCell2("投标函/撤回函返回"));
            tb_title.AddCell(pdfGenerate.CreateCell2("报价变更返回"));
            tb_title.AddCell(pdfGenerate.CreateCell2("委托书返回"));
            tb_title.AddCell(pdfGenerate.CreateCell2("报价总表返回"));
            tb_title.AddCell(pdfGenerate.CreateCell2("大写"));
            tb_title.AddCell(pdfGenerate.CreateCell2("第9列"));
            tb_title.AddCell(pdfGenerate.CreateCell2("备注"));
            // The heading table goes in as one borderless cell spanning all ten columns, becoming
            // the repeated first row.
            pdfGenerate.AddToCell2_NoBorder(tb_title, 1, 10);
            return tb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section;
            iTextSharp.text.pdf.PdfPTable tb;
            section = pdfGenerate.CreateSection("开标记录表", 1, globalCache.chap);
            tb = GenerateTblTB(pdfGenerate, globalCache);
            sumBJ = 0;
            sumGJGL = 0;
            // If this returns null, the cast yields null and the first GetAttribute call throws.
            XmlNode xmlNode = globalCache.ReadNode_Temp("ZB_TEMP_DOC_VIEW002");
            pdfGenerate.SetFont("宋体", 9);

            XmlElement rootNode = (XmlElement)xmlNode;
            // The root row fills only the number, amount and remark columns; the other seven cells
            // stay empty.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(rootNode.GetAttribute("TBBDH") , 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rootNode.GetAttribute("TBDJ")), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(rootNode.GetAttribute("备注"), 1, 1); 
            ArrayList tlist = new ArrayList();
            TraverseTreeNodesAccordingToORDId(pdfGenerate, globalCache, tlist, xmlNode);
            pdfGenerate.AddInSection(tb, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Each item row is followed by the rows of that item's children before its next sibling,
        /// and a node's item rows come before its group rows. For example, items A (holding group
        /// G) and B plus group H yield A, G, B, H. Group elements are not descended into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TraverseTreeNodesAccordingToORDId(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList treeNodeList, XmlNode selectedTreeNode)
        {
            XmlNodeList xmlNodeList;
            pdfGenerate.SetFont("宋体", 9);
            xmlNodeList = selectedTreeNode.SelectNodes("ZB_TEMP_DOC_ITEM");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                XmlElement element = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(element.GetAttribute("标段（包）"));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute("TBBDH"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                double d = Convert.ToDouble(element.GetAttribute("TBDJ") == "" ? "0" : element.GetAttribute("TBDJ"));

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("TBDJ")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"), 1, 1); 
                TraverseTreeNodesAccordingToORDId(pdfGenerate, globalCache, treeNodeList, xmlNode);
            }
            xmlNodeList = selectedTreeNode.SelectNodes("ZB_TEMP_DOC_GROUP");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                XmlElement element = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(element.GetAttribute("标段（包）"));
                pdfGenerate.AddToCell2(element.GetAttribute("投标人名称"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("投标保证金"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("TBQLX"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("TBYHZH"));
                // These parses run after five of this row's cells are written, so a bad value
                // throws partway through the row.
                double d1 = Convert.ToDouble(element.GetAttribute("TBDJ_GROUP") == "" ? "0" : element.GetAttribute("TBDJ_GROUP"));
                double d2 = Convert.ToDouble(element.GetAttribute("TBBJ") == "" ? "0" : element.GetAttribute("TBBJ"));
                double d3 = Convert.ToDouble(element.GetAttribute("TBGJGL") == "" ? "0" : element.GetAttribute("TBGJGL"));
                // Only group rows add to the totals.
                sumBJ += d2;
                sumGJGL += d3;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("TBDJ_GROUP")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("TBBJ")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("TBGJGL")), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("SFSFHG"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"), 1, 1); 
            }
        }
    }
}
