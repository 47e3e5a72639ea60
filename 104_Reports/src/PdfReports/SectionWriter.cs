/*
 * Builds the contact-information chapter of a PDF report as a table of packages and their
 * services, read from the cached XML node fbxx. Each public writer opens a section in
 * globalCache.chap, writes a title and a header phrase, gets a table whose header row its matching
 * Init helper fills, then writes the body cells row by row. Cells go to pdfGenerate rather than to
 * pdfTable, so every row must emit exactly as many cells as the table has columns: four in
 * WriteLxxm and five in WriteLxxm_WH. Each writer ends by adding the table to the section and
 * calling NewSectionPage.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using PdfWriterDialog;

namespace PdfReports
{
    public partial class SectionWriter
    {
        #region 生成PDF函数

        /// <summary>
        /// Creates the four-column table for WriteLxxm and writes its header row with a bold
        /// 9-point setting; HeaderRows marks that row to repeat when the table breaks across pages.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static PdfPTable InitSubTable2(PDFGenerate globalPDFGenerate)
        {
            globalPDFGenerate.SetFont(strHiraginoYBFont, 9f, Font.BOLD);
            // Widths are relative and total 9 units, so the service column gets 4/9 of the table
            // width and the others 1/9 or 2/9.
            float[] widths = new float[] { 1, 4, 2, 2 };
            PdfPTable pdfTable = globalPDFGenerate.CreatePDFTable(4, widths);

            //重复页眉
            pdfTable.HeaderRows = 1;

            //增加第0行
            globalPDFGenerate.AddToCell2("序号");
            globalPDFGenerate.AddToCell2("服务类型");
            globalPDFGenerate.AddToCell2("单位");
            globalPDFGenerate.AddToCell2("总价");

            return pdfTable;
        }

        /// <summary>
        /// Writes the contract case: each fb child produces a package heading row followed by one
        /// row per child service, and any other child of fbxx produces a single service row.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteLxxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode root;
            //创建章1
            Section chapter1 = pdfGenerate.CreateSection("联系信息", 1, globalCache.chap);

            //编写大标题
            pdfGenerate.SetFont(strHiraginoYBFont, 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "联系信息"), chapter1);

            pdfGenerate.SetFont(strHiraginoYBFont, 9f);

            //编写页眉
            Phrase phrase = pdfGenerate.CreatePhrase("代理机构(招标人委托) ");
            // The chunk reads name, space, number in parentheses, for example "X (Y) ", and is
            // appended to the label phrase as one header line.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " (" + globalCache.strDwgcBH + ") ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chapter1);

            //编写表格
            PdfPTable pdfTable = InitSubTable2(pdfGenerate);
            // Switches back from the bold setting made in InitSubTable2 before the body rows are
            // written.
            pdfGenerate.SetFont(strHiraginoYBFont, 9f);

            //分包信息
            root = globalCache.ReadNode_Temp("fbxxjg/fbxx");
            foreach (XmlNode node in root.ChildNodes)
            {
                // The cast assumes every child of fbxx is an element; a comment or text node here
                // makes it throw InvalidCastException.
                XmlElement fbElement = (XmlElement)node;
                if (node.LocalName == "fb")
                {
                    //合同包
                    pdfGenerate.AddToCell2(fbElement.GetAttribute("xh"));
                    pdfGenerate.AddToCell2_Left(fbElement.GetAttribute("sgbj1"), 1, 1);
                    // Two empty cells pad the package heading to four columns, leaving unit and
                    // price blank.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Every child of a package is treated as a service, whatever its element name.
                    foreach (XmlNode cnode in node.ChildNodes)
                    {
                        XmlElement fwElement = (XmlElement)cnode;
                        //合同服务
                        pdfGenerate.AddToCell2(fwElement.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(fwElement.GetAttribute("sgbj1"), 1, 1);
                        pdfGenerate.AddToCell2(fwElement.GetAttribute("dw"));
                        double dj = Convert.ToDouble(fwElement.GetAttribute("danjia") == "" ? "0" : fwElement.GetAttribute("danjia"));
                        // Rounded to three decimals first, for example 12.34567 becomes 12.346,
                        // and the string "12.346" goes to ConvertJE.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj, 3).ToString()), 1, 1);
                    }
                }
                else
                {
                    // A child that is not fb is written as a standalone service row with the same
                    // four cells a package's service gets.
                    pdfGenerate.AddToCell2(fbElement.GetAttribute("xh"));
                    pdfGenerate.AddToCell2_Left(fbElement.GetAttribute("sgbj1"), 1, 1);
                    pdfGenerate.AddToCell2(fbElement.GetAttribute("dw"));
                    double dj = Convert.ToDouble(fbElement.GetAttribute("danjia") == "" ? "0" : fbElement.GetAttribute("danjia"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj, 3).ToString()), 1, 1);
                }
            }

            //增加表格到章1
            pdfGenerate.AddInSection(pdfTable, chapter1);
            //新建页面做为结束
            pdfGenerate.NewSectionPage(chapter1);
        }
        #endregion

        #region 无合同生成PDF函数

        /// <summary>
        /// Same header as InitSubTable2 plus a fifth column, written with a regular rather than
        /// bold 9-point setting.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static PdfPTable InitSubTable2_WH(PDFGenerate globalPDFGenerate)
        {
            globalPDFGenerate.SetFont(strHiraginoYBFont, 9f);
            // Widths total 11 units, so the service column gets 4/11 and the fifth column 2/11.
            float[] widths = new float[] { 1, 4, 2, 2, 2 };
            PdfPTable pdfTable = globalPDFGenerate.CreatePDFTable(5, widths);
            //重复页眉
            pdfTable.HeaderRows = 1;

            //增加第0行
            globalPDFGenerate.AddToCell2("序号");
            globalPDFGenerate.AddToCell2("服务类型");
            globalPDFGenerate.AddToCell2("单位");
            globalPDFGenerate.AddToCell2("总价");
            globalPDFGenerate.AddToCell2("履约保证金");

            return pdfTable;
        }

        /// <summary>
        /// Variant of WriteLxxm that adds a fifth column from each xyje1 attribute, a five-cell
        /// subtotal row after each fb package's services, and a five-cell total row at the end.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteLxxm_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode root;
            //创建章1
            Section chapter1 = pdfGenerate.CreateSection("联系信息", 1, globalCache.chap);

            //编写大标题
            pdfGenerate.SetFont(strHiraginoYBFont, 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "联系信息"), chapter1);

            pdfGenerate.SetFont(strHiraginoYBFont, 9f);

            //编写页眉
            Phrase phrase = pdfGenerate.CreatePhrase("代理机构(招标人委托) ");
            // The label phrase is created before this switch and the chunk after it, so the name
            // and number can differ in font and size from the label.
            pdfGenerate.SetFont(strHiraginoFont, 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " (" + globalCache.strDwgcBH + ") ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chapter1);

            //编写表格
            PdfPTable pdfTable = InitSubTable2_WH(pdfGenerate);

            //分包信息
            root = globalCache.ReadNode_Temp("fbxxjg/fbxx");
            // zj counts fb packages from 1. The subtotal row turns 1 to 3 into a numeral cell,
            // and later packages into an empty one.
            int zj = 1;
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement fbElement = (XmlElement)node;
                if (node.LocalName == "fb")
                {
                    //合同包
                    pdfGenerate.AddToCell2(fbElement.GetAttribute("xh"));
                    pdfGenerate.AddToCell2_Left(fbElement.GetAttribute("sgbj1"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // xyje1 fills the fifth column, keeping the package heading row at five cells.
                    pdfGenerate.AddToCell2_Left(fbElement.GetAttribute("xyje1"), 1, 1);
                    foreach (XmlNode cnode in node.ChildNodes)
                    {
                        XmlElement fwElement = (XmlElement)cnode;
                        //合同服务
                        pdfGenerate.AddToCell2(fwElement.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(fwElement.GetAttribute("sgbj1"), 1, 1);
                        pdfGenerate.AddToCell2(fwElement.GetAttribute("dw"));
                        double dj = Convert.ToDouble(fwElement.GetAttribute("danjia") == "" ? "0" : fwElement.GetAttribute("danjia"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj, 3).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left(fwElement.GetAttribute("xyje1"), 1, 1);
                    }
                    // zj only advances on fb children, so standalone service rows between packages
                    // do not shift the numeral shown in the next subtotal row.
                    if (zj == 1)
                        pdfGenerate.AddToCell2("一");
                    else if (zj == 2)
                        pdfGenerate.AddToCell2("二");
                    else if (zj == 3)
                        pdfGenerate.AddToCell2("三");
                    else
                        pdfGenerate.AddToCell2("");
                    // The second cell holds the same fixed text for every package, unlike the
                    // first; the last two cells stay blank to reach five columns.
                    pdfGenerate.AddToCell2("分包一");
                    pdfGenerate.AddToCell2("节点小计:");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    zj++;
                }
                else
                {
                    pdfGenerate.AddToCell2(fbElement.GetAttribute("xh"));
                    pdfGenerate.AddToCell2_Left(fbElement.GetAttribute("sgbj1"), 1, 1);
                    pdfGenerate.AddToCell2(fbElement.GetAttribute("dw"));
                    double dj = Convert.ToDouble(fbElement.GetAttribute("danjia") == "" ? "0" : fbElement.GetAttribute("danjia"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj, 3).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left(fbElement.GetAttribute("xyje1"), 1, 1);
                }
            }

            // Closing total row, again five cells with the last two empty; it is written even when
            // fbxx has no children.
            pdfGenerate.AddToCell2("合计：");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("节点小计:");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            //增加表格到章1
            pdfGenerate.AddInSection(pdfTable, chapter1);
            //新建页面做为结束
            pdfGenerate.NewSectionPage(chapter1);
        }
        #endregion
    }
}
