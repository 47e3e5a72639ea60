/*
 * Builds a 工程量清单 section under the chapter held in the cache, headed by the unit project name, and
 * fills a six-column table from the XML in the cache. The data is walked three levels deep:
 * childRoot nodes with DataType 200, their Child elements with DataType 500, and every child of
 * those, each of which becomes one row of six cells. Each row's Total is added to a running sum
 * that is rounded and written in the final row. CreateTable_qdjrglw must run first, because the
 * cell calls rely on the table created last.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public class SectionTotalsWriter
    {
        #region 全局方法

        public static void WriteJrglw(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {


            Section sec_jrglw = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), sec_jrglw);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            iTextSharp.text.Phrase last_DwgcMC = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk last_MC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(last_DwgcMC,last_MC), sec_jrglw);
            PdfPTable table_jrglw = CreateTable_qdjrglw(pdfGenerate);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            // A missing childRoot node makes SelectSingleNode return null, and the loop below then
            // throws.
            XmlNode doc_bdgg = globalCache.doc_temp.SelectSingleNode("childRoot");
            Decimal _total = 0;
            foreach (XmlNode doc_Child in doc_bdgg.ChildNodes)
            {
                // Any non-element child of childRoot, such as text or a comment, makes this cast
                // throw.
                XmlElement doc_Child1 = (XmlElement)doc_Child;
                if (doc_Child1.GetAttribute("DataType") == "200")
                {
                    // Only elements named Child are read at this level; at the level below, every
                    // child node is read.
                    foreach (XmlElement doc_ListGroup in doc_Child.SelectNodes("Child"))
                    {
                        if (doc_ListGroup.GetAttribute("DataType") == "500")
                        {
                            // foreach casts each node to XmlElement, so a text or comment node
                            // inside a list group throws here.
                            foreach (XmlElement doc_List in doc_ListGroup.ChildNodes)
                            {
                                // Six cells per element fill one row in header order: Index, Code,
                                // Name, Unit, Count and Total.
                                pdfGenerate.AddToCell2(doc_List.GetAttribute("Index"));
                                pdfGenerate.AddToCell2_Left(doc_List.GetAttribute("Code"), 1, 1);
                                pdfGenerate.AddToCell2(doc_List.GetAttribute("Name"));
                                pdfGenerate.AddToCell2_Right(doc_List.GetAttribute("Unit"), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(doc_List.GetAttribute("Count")), 1, 1);
                                // The raw attribute is summed before formatting; an empty Total
                                // counts as 0, and text that is not a decimal makes Decimal.Parse
                                // throw.
                                _total += Decimal.Parse(doc_List.GetAttribute("Total") == "" ? "0" : doc_List.GetAttribute("Total"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(doc_List.GetAttribute("Total")), 1, 1);
                            }

                        }
                    }
                }
            }
            pdfGenerate.AddToCell2("分部分项和措施项目计价费:", 1, 5);
            // With Totals "10.005" and "", the sum is 10.005 and AwayFromZero rounds it to 10.01
            // before it is formatted.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table_jrglw, sec_jrglw);
            pdfGenerate.NewSectionPage(sec_jrglw);
        }

        #endregion

        #region 局部方法
        private static PdfPTable CreateTable_qdjrglw(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f, Font.BOLD);
            float[] _W3_l = new float[] { 2, 5, 2, 2, 2,2 };
            PdfPTable table_jrglw = pdfGenerate.CreatePDFTable(6, _W3_l);
            // iText repeats this header row on each page the table spans.
            table_jrglw.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("定额编号");
            pdfGenerate.AddToCell2("分项工程名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("合价(元)");
            return table_jrglw;
        }

        #endregion
    }
}
