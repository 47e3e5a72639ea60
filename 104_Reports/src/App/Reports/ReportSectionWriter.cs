/*
 * Builds one PDF section that lists the items under Root/CSXM in globalCache.doc_temp as an
 * eight-column table. WriteCsxm2 creates the section with a title and a project-name line, and
 * gets the header row from CreateHeaderTable. It then walks each child node, writing a project
 * row, one numbered row per named Stage child and a bracketed row for each of that stage's
 * children. Stage SgPrice values add up to a subtotal row per node and a grand total row. Only
 * then is the finished table placed in the section.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Reports
{
    public partial class ReportSectionWriter
    {
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(fontKai, 9f, 1);
            float[] array = new float[8] { 1f, 3f, 5f, 5f, 2f, 2f, 2f, 2f };
            // The header cells below are added through o without naming a table, so they depend on
            // the table created here; HeaderRows = 1 makes iTextSharp repeat this row on every
            // page the table spans.
            PdfPTable pdfPTable = o.CreatePDFTable(8, array);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("项目名称");
            o.AddToCell2("工作内容");
            o.AddToCell2("清单定额计");
            o.AddToCell2("结算金额");
            o.AddToCell2("备注");
            array = new float[2] { 2f, 2f };
            PdfPTable o2 = o.CreatePDFTable(array);
            // This caption spans both columns of the nested table, above its two sub-headings.
            o2.AddCell(o.CreateCell2("差别幅度(-、+)%", 1, 2));
            o2.AddCell(o.CreateCell2("核准价投标"));
            o2.AddCell(o.CreateCell2("施工合同"));
            // The nested table takes the last two columns, so together with the six single
            // headings the header row fills all eight.
            o.AddToCell2(o2, 1, 2);
            return pdfPTable;
        }

        public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap = pdfGenerate.CreateSection("农村管理综合表(二)（按项目）", 1, globalCache.chap);
            pdfGenerate.SetFont(fontKai, 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "农村管理综合表(二)（按项目）"), chap);
            pdfGenerate.SetFont(fontKai, 9f);
            Phrase element = pdfGenerate.CreatePhrase("工程名称：");
            Chunk element2 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "-" + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, element2), chap);
            PdfPTable element3 = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(fontKai, 9f);
            // num numbers stages across all projects and is never reset; num2 restarts for each
            // stage's sub-items; num4 is the subtotal for one CSXM child and num7 the grand total.
            int num = 1;
            int num2 = 1;
            decimal num4 = 0m;
            decimal num7 = 0m;
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("Root/CSXM");
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                // Because the subtotal resets here for every child, a child that is not a Project
                // still gets a 合计 row showing 0.
                num4 = 0m;
                XmlElement xmlElement = (XmlElement)childNode;
                if (childNode.LocalName == "Project")
                {
                    // One cell plus a seven-column span fills the full eight-column width.
                    pdfGenerate.AddToCell2("单位工程：");
                    pdfGenerate.AddToCell2_Center(xmlElement.GetAttribute("Name"), 1, 7);
                    XmlNode xmlNode2 = childNode.SelectSingleNode("Stage");
                    foreach (XmlElement childNode2 in xmlNode2.ChildNodes)
                    {
                        // A stage with an empty StageName is skipped along with all its children
                        // and takes no sequence number.
                        if (childNode2.GetAttribute("StageName") != "")
                        {
                            pdfGenerate.AddToCell2(num.ToString());
                            pdfGenerate.AddToCell2_Left(childNode2.GetAttribute("StageName"), 1, 1);
                            pdfGenerate.AddToCell2_Left(childNode2.GetAttribute("StgSgContent"), 1, 1);
                            pdfGenerate.AddToCell2_Left(childNode2.GetAttribute("SgContent"), 1, 1);
                            pdfGenerate.AddToCell2(childNode2.GetAttribute("StgQdPrice"));
                            pdfGenerate.AddToCell2_Right(childNode2.GetAttribute("StgSgPrice"), 1, 1);
                            pdfGenerate.AddToCell2_Right(childNode2.GetAttribute("StgBz"), 1, 1);
                            // An empty SgPrice counts as 0.00, and non-numeric text makes
                            // Convert.ToDecimal throw. For example, stages with SgPrice "120.50"
                            // and "" give a subtotal of 120.50.
                            decimal d2 = Convert.ToDecimal((childNode2.GetAttribute("SgPrice") == "") ? "0.00" : childNode2.GetAttribute("SgPrice"));
                            pdfGenerate.AddToCell2_Right(childNode2.GetAttribute("SgPrice"), 1, 1);
                            num4 = num4 + d2;
                            num2 = 1;
                            // Sub-item rows print their own SgPrice, but it is not added to num4,
                            // and their fourth column is left blank.
                            foreach (XmlElement item2 in childNode2.ChildNodes)
                            {
                                pdfGenerate.AddToCell2("(" + num2++ + ")");
                                pdfGenerate.AddToCell2_Left(item2.GetAttribute("Name"), 1, 1);
                                pdfGenerate.AddToCell2_Left(item2.GetAttribute("StgSgContent"), 1, 1);
                                pdfGenerate.AddToCell2_Left("", 1, 1);
                                pdfGenerate.AddToCell2(item2.GetAttribute("StgQdPrice"));
                                pdfGenerate.AddToCell2_Right(item2.GetAttribute("StgSgPrice"), 1, 1);
                                pdfGenerate.AddToCell2_Right(item2.GetAttribute("StgBz"), 1, 1);
                                pdfGenerate.AddToCell2_Right(item2.GetAttribute("SgPrice"), 1, 1);
                            }
                            num++;
                        }
                    }
                }
                pdfGenerate.AddToCell2("合计", 1, 7);
                pdfGenerate.AddToCell2_Right(num4.ToString(), 1, 1);
                // The grand total is the sum of every child's subtotal, including the zero rows
                // from non-Project children.
                num7 += num4;
            }
            pdfGenerate.AddToCell2("本页合计", 1, 7);
            pdfGenerate.AddToCell2_Right(num7.ToString(), 1, 1);
            // The table is attached only after every row, subtotal and total has been added.
            pdfGenerate.AddInSection(element3, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
