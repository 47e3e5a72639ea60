/*
 * Builds one PDF report section from the XML held in the global cache: a heading, an introductory
 * line, and an eight-column table of items with a total. WriteRcjhz opens the section under the
 * cached chapter and writes the heading and intro line. It gets a table that already holds its
 * header row from CreateHzTable. It then walks every pj node under /tbbjb/lxhj and turns each item
 * inside six recognised group elements into one eight-cell row, keeping a running sum of each
 * row's computed amount. A closing total row is appended, the finished table is placed in the
 * section, and the section is closed with NewSectionPage.
 */
using System;
using System.Xml;
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    /// <summary>
    /// Holds no state of its own: both members are static, and everything they touch comes through
    /// the PDFGenerate and GlobalCache arguments.
    /// </summary>
    public class BillOfMaterialsWriter
    {
        /// <summary>
        /// Sets a bold 10pt font before creating the table and adds the eight header cells in
        /// column order. The widths 1:3:4:2:2:2:2:2 give the third column four of eighteen parts.
        /// The bold font stays in effect after return, so WriteRcjhz resets it before writing data
        /// rows.
        /// </summary>
        private static PdfPTable CreateHzTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("微软雅黑", 10f, iTextSharp.text.Font.BOLD);
            //数据表格
            float[] widths = { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);//表格样式

            // The first row, the eight header cells added below, is repeated by iTextSharp at the
            // top of each page the table breaks onto.
            table.HeaderRows = 1;//表头重复

            //表头,表格内容水平垂直居中
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程名称");
            pdfGenerate.AddToCell2("所在章节位置");
            pdfGenerate.AddToCell2("漏项个数");
            pdfGenerate.AddToCell2("单项金额");
            pdfGenerate.AddToCell2("最终扣除金额");
            pdfGenerate.AddToCell2("单项含税");
            pdfGenerate.AddToCell2("备注");

            return table;
        }
        /// <summary>
        /// Shares one sequence number and one running sum across all pj nodes and all six groups,
        /// so numbering never restarts between groups and the total covers every row written.
        /// </summary>
        public static void WriteRcjhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList lstCompany;
            // Every AddInSection call below targets this section, and the table joins it only
            // after all rows and the total are written.
            Section section = pdfGenerate.CreateSection("漏项合计", 1, globalCache.chap);
            pdfGenerate.SetFont("微软雅黑", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "漏项合计"), section);

            // The phrase is created under a bold 12pt font and the chunk under Times New Roman
            // 12pt; AddChunk joins them and the result is added to the section as one element.
            pdfGenerate.SetFont("微软雅黑", 12f, 1);
            iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("");
            pdfGenerate.SetFont("Times New Roman", 12f);
            iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "--" + globalCache.strDwgcBH + "，相关招标文件中关于漏(错)项部分的内容摘录如下：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);

            PdfPTable table = CreateHzTable(pdfGenerate);

            // Regular 10pt font for the data and total rows, replacing the bold header font left
            // by CreateHzTable.
            pdfGenerate.SetFont("微软雅黑", 10f);
            // SelectNodes returns an empty list when nothing matches; the table then holds only
            // the header and a total row showing 0.
            lstCompany = globalCache.doc_temp.SelectNodes("/tbbjb/lxhj/pj");

            // number feeds the first column of every row, and zcdsje is the unrounded sum of all
            // row amounts; jebzzje and dxje are per-row scratch values.
            int number = 1;
            decimal jebzzje = 0;
            decimal dxje = 0, zcdsje = 0;

            for (int num = 0; num < lstCompany.Count; num++)
            {
                XmlNode node = lstCompany[num];
                foreach (XmlNode node1 in node.ChildNodes)
                {
                    // The cast assumes every child of a pj node is an element; a text or comment
                    // child would throw InvalidCastException here.
                    XmlElement xmlEmt1 = (XmlElement)node1;

                    // The six branches accept different element names but are otherwise identical.
                    // A child with any other name produces no row and adds nothing to the total.
                    if (xmlEmt1.LocalName == "zn")
                    {
                        foreach (XmlNode node2 in node1.ChildNodes)
                        {
                            XmlElement xmlEmt2 = (XmlElement)node2;
                            // Each item yields exactly eight cells, one per column; adding or
                            // dropping a cell here shifts every later cell into the wrong column.
                            pdfGenerate.AddToCell2((number++).ToString());
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmmc")));
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("jgfxwz")), 1, 1);
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmcl")));
                            // GetAttribute returns an empty string for a missing attribute, so
                            // missing and empty both become 0. Any other non-numeric text makes
                            // Convert.ToDecimal throw FormatException, and parsing follows the
                            // current culture's decimal separator.
                            jebzzje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jebzzje") == "" ? "0" : xmlEmt2.GetAttribute("jebzzje"));
                            // Only the displayed value is rounded, to three places; the
                            // full-precision jebzzje is used in the product below.
                            pdfGenerate.AddToCell2_Right((Math.Round(jebzzje, 3)).ToString(), 1, 1);
                            // jezhj is printed exactly as stored, without parsing or rounding.
                            pdfGenerate.AddToCell2_Right((xmlEmt2.GetAttribute("jezhj")), 1, 1);
                            // Row amount = jezhj × jebzzje. For example, jezhj "2.5" and jebzzje
                            // "3.1234" give 7.8085, shown as 3.123 in the fifth column and 7.81 in
                            // the seventh.
                            dxje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jezhj") == "" ? "0" : xmlEmt2.GetAttribute("jezhj")) * jebzzje;
                            // The unrounded product is summed, so the total can differ from the
                            // sum of the printed cells: two rows of 0.004 each print 0.00, but the
                            // total prints 0.01.
                            zcdsje += dxje;
                            // Math.Round with no mode rounds midpoints to even, so 2.125 prints as
                            // 2.12 and 2.135 as 2.14.
                            pdfGenerate.AddToCell2_Right((Math.Round(dxje, 2)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("bz")), 1, 1);
                        }
                    }
                    else if (xmlEmt1.LocalName == "sbiao")
                    {
                        // Same row layout and arithmetic as the zn branch; a change to one of the
                        // six branches has to be repeated in the others to keep rows consistent.
                        foreach (XmlNode node2 in node1.ChildNodes)
                        {
                            XmlElement xmlEmt2 = (XmlElement)node2;
                            pdfGenerate.AddToCell2((number++).ToString());
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmmc")));
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("jgfxwz")), 1, 1);
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmcl")));
                            jebzzje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jebzzje") == "" ? "0" : xmlEmt2.GetAttribute("jebzzje"));
                            pdfGenerate.AddToCell2_Right((Math.Round(jebzzje, 3)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right((xmlEmt2.GetAttribute("jezhj")), 1, 1);
                            dxje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jezhj") == "" ? "0" : xmlEmt2.GetAttribute("jezhj")) * jebzzje;
                            zcdsje += dxje;
                            pdfGenerate.AddToCell2_Right((Math.Round(dxje, 2)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("bz")), 1, 1);
                        }
                    }
                    else if (xmlEmt1.LocalName == "fbfxQTZY")
                    {
                        foreach (XmlNode node2 in node1.ChildNodes)
                        {
                            XmlElement xmlEmt2 = (XmlElement)node2;
                            pdfGenerate.AddToCell2((number++).ToString());
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmmc")));
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("jgfxwz")), 1, 1);
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmcl")));
                            jebzzje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jebzzje") == "" ? "0" : xmlEmt2.GetAttribute("jebzzje"));
                            pdfGenerate.AddToCell2_Right((Math.Round(jebzzje, 3)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right((xmlEmt2.GetAttribute("jezhj")), 1, 1);
                            dxje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jezhj") == "" ? "0" : xmlEmt2.GetAttribute("jezhj")) * jebzzje;
                            zcdsje += dxje;
                            pdfGenerate.AddToCell2_Right((Math.Round(dxje, 2)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("bz")), 1, 1);
                        }
                    }
                    else if (xmlEmt1.LocalName == "fbfxJGSB")
                    {
                        foreach (XmlNode node2 in node1.ChildNodes)
                        {
                            XmlElement xmlEmt2 = (XmlElement)node2;
                            pdfGenerate.AddToCell2((number++).ToString());
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmmc")));
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("jgfxwz")), 1, 1);
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmcl")));
                            jebzzje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jebzzje") == "" ? "0" : xmlEmt2.GetAttribute("jebzzje"));
                            pdfGenerate.AddToCell2_Right((Math.Round(jebzzje, 3)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right((xmlEmt2.GetAttribute("jezhj")), 1, 1);
                            dxje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jezhj") == "" ? "0" : xmlEmt2.GetAttribute("jezhj")) * jebzzje;
                            zcdsje += dxje;
                            pdfGenerate.AddToCell2_Right((Math.Round(dxje, 2)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("bz")), 1, 1);
                        }
                    }
                    else if (xmlEmt1.LocalName == "fbfxRCYW")
                    {
                        foreach (XmlNode node2 in node1.ChildNodes)
                        {
                            XmlElement xmlEmt2 = (XmlElement)node2;
                            pdfGenerate.AddToCell2((number++).ToString());
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmmc")));
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("jgfxwz")), 1, 1);
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmcl")));
                            jebzzje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jebzzje") == "" ? "0" : xmlEmt2.GetAttribute("jebzzje"));
                            pdfGenerate.AddToCell2_Right((Math.Round(jebzzje, 3)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right((xmlEmt2.GetAttribute("jezhj")), 1, 1);
                            dxje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jezhj") == "" ? "0" : xmlEmt2.GetAttribute("jezhj")) * jebzzje;
                            zcdsje += dxje;
                            pdfGenerate.AddToCell2_Right((Math.Round(dxje, 2)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("bz")), 1, 1);
                        }
                    }
                    else if (xmlEmt1.LocalName == "fbfxZJMF")
                    {
                        foreach (XmlNode node2 in node1.ChildNodes)
                        {
                            XmlElement xmlEmt2 = (XmlElement)node2;
                            pdfGenerate.AddToCell2((number++).ToString());
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmmc")));
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("jgfxwz")), 1, 1);
                            pdfGenerate.AddToCell2((xmlEmt2.GetAttribute("xmcl")));
                            jebzzje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jebzzje") == "" ? "0" : xmlEmt2.GetAttribute("jebzzje"));
                            pdfGenerate.AddToCell2_Right((Math.Round(jebzzje, 3)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right((xmlEmt2.GetAttribute("jezhj")), 1, 1);
                            dxje = System.Convert.ToDecimal(xmlEmt2.GetAttribute("jezhj") == "" ? "0" : xmlEmt2.GetAttribute("jezhj")) * jebzzje;
                            zcdsje += dxje;
                            pdfGenerate.AddToCell2_Right((Math.Round(dxje, 2)).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Left((xmlEmt2.GetAttribute("bz")), 1, 1);
                        }
                    }
                }

            }
            // The label stands in for the first six columns, so the total falls under the seventh
            // column of per-row amounts, and the empty cell after it completes the row.
            pdfGenerate.AddToCell2("合计", 1, 6);
            pdfGenerate.AddToCell2_Right((Math.Round(zcdsje, 2)).ToString(), 1, 1);
            pdfGenerate.AddToCell2("");

            // Added only after every cell, including the total, has been written.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }


    }


}
