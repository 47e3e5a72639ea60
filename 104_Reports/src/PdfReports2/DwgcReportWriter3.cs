/*
 * Renders the unit-project part of a PDF report from the XML held in the global cache. It writes a
 * section title, then a labelled line with the unit-project name, then a four-column table. The
 * table gets a title row for each cover entry, followed by that entry's field rows. It then gets
 * one more titled block for the 309001 construction data. Cells are added through pdfGenerate in
 * order, so each group of four calls fills one row. WriteFieldRow recurses into nested item
 * elements.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public class DwgcReportWriter3
    {
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The new section hangs under globalCache.chap. All later content and the table are
            // added to it, and the method ends by starting a new page.
            Section sec = pdfGenerate.CreateSection("单位工程情况", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程情况"), sec);
            pdfGenerate.SetFont("宋体", 9);

            Phrase p = pdfGenerate.CreatePhrase("所属单位工程：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            // AddChunk appends the project-name chunk after the label phrase, so both show as one
            // line in the section.
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, chunk), sec);

            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            //封面
            XmlNodeList fmxxList = globalCache.doc_temp.SelectNodes("BusinessData/singleInfo/coverInfo");
            // Each coverInfo gives a title row: a blank cell, itemName, and two blanks. After it
            // come the singleProject fieldValue elements whose tabletype equals that entry's
            // tabletype.
            for (int i = 0; i < fmxxList.Count; i++)
            {
                XmlNode f = fmxxList[i];
                XmlElement element = (XmlElement)f;
                pdfGenerate.AddToCell2(" ");
                pdfGenerate.AddToCell2(element.GetAttribute("itemName"), 0, "1", 1, 1);
                pdfGenerate.AddToCell2(" ");
                pdfGenerate.AddToCell2(" ");
                foreach (XmlElement e in globalCache.doc_temp.SelectNodes("BusinessData/singleInfo/singleProject[@tabletype='" + element.GetAttribute("tabletype") + "']/fieldValue"))
                {
                    WriteFieldRow(pdfGenerate, e);
                }
            }

            //查看其他基本数据
            fmxxList = globalCache.doc_temp.SelectNodes("BusinessData/SGKJData/SGKJInfo");
            for (int i = 0; i < fmxxList.Count; i++)
            {
                XmlNode f = fmxxList[i];
                XmlElement element = (XmlElement)f;
                // Only SGKJInfo entries with tabletype 309001 are written. Every child node is
                // cast to XmlElement, so a non-element child would throw.
                if (element.GetAttribute("tabletype") == "309001")
                {
                    pdfGenerate.AddToCell2(" ");
                    pdfGenerate.AddToCell2_Left("评标综合评分相关(单位工程信息)", 1, 1);
                    pdfGenerate.AddToCell2(" ");
                    pdfGenerate.AddToCell2(" ");
                    foreach (XmlNode node in f.ChildNodes)
                    {
                        XmlElement e = (XmlElement)node;
                        WriteFieldRow(pdfGenerate, e);
                    }
                }
            }
            // The table is attached only after all rows are written.
            pdfGenerate.AddInSection(pdfPTable, sec);
            pdfGenerate.NewSectionPage(sec);
        }

        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            //表头
            float[] heros = new float[] { 1,5,2,2};
            // The widths are relative, so 1,5,2,2 gives columns of 10%, 50%, 20% and 20% of the
            // table width.
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(4, heros);
            // With one header row, iTextSharp repeats the first row on each page the table spans.
            pdfPTable.HeaderRows = 1;

            pdfGenerate.SetFont("宋体",9);
            pdfGenerate.AddToCell2("基本需要填写");
            pdfGenerate.AddToCell2("信息");
            pdfGenerate.AddToCell2("投标人");
            pdfGenerate.AddToCell2("备注");
            return pdfPTable;
        }

        private static void WriteFieldRow(PDFGenerate pdfGenerate, XmlElement element)
        {
            // Only elements whose tabletype is in this list produce a row. For any other value,
            // IndexOf returns -1 and only the nested items are handled.
            string[] overChapter = new string[] { "1362893381", "1362893515", "1362893838", "1362897124", "309001", "309003", "309004", "309005", "315013", "315002" };
            if (System.Array.IndexOf(overChapter, element.GetAttribute("tabletype")) >= 0)
            {
                string p1 = "";
                // Fields of type 309001 whose name contains either substring produce no row.
                if (element.GetAttribute("tabletype").ToString() == "309001" && (element.GetAttribute("fieldname").ToString().Contains("单位资质等级") || element.GetAttribute("fieldname").ToString().Contains("摘要")))
                {

                }
                else
                {
                    // Type 309001 has no case here, so its rows keep an empty first cell.
                    switch (element.GetAttribute("tabletype"))
                    {
                        case "1362893381":
                            p1 = "1362893381";
                            break;
                        case "1362893515":
                            p1 = "1-1-1938";
                            break;
                        case "1362893838":
                            p1 = "1362893515";
                            break;
                        case "1362897124":
                            p1 = "1-1-1468";
                            break;
                        case "309003":
                            p1 = "1362893838";
                            break;
                        case "309004":
                            p1 = "1362897124";
                            break;
                        case "309005":
                            p1 = "309003";
                            break;
                        case "315013":
                            p1 = "评标综合评分相关(单位工程关键岗位名单)";
                            break;
                        case "315002":
                            p1 = "309004";
                            break;
                    }
                    pdfGenerate.AddToCell2(p1);
                    // For example, tabletype 315002 sets p1 to "309004", so fieldname "X" is shown
                    // as "X（元）".
                    if (p1 == "309004") pdfGenerate.AddToCell2(element.GetAttribute("fieldname") + "（元）", 0, "1", 1, 1);
                    else if (p1 == "评标综合评分相关(单位工程关键岗位名单)") pdfGenerate.AddToCell2_Left("查看关键岗位", 1, 1);
                    else pdfGenerate.AddToCell2(element.GetAttribute("fieldname"), 0, "1", 1, 1);
                    // The value is passed through ConvertJE and right-aligned. The fourth cell
                    // takes the element's 备注 attribute.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("fieldvalue")), 1, 1);
                    pdfGenerate.AddToCell2(element.GetAttribute("备注"), 0, "1", 1, 1);
                }
            }
            // Child item elements are written after their parent's row, depth first, whether or
            // not the parent produced a row.
            foreach (XmlElement e in element.SelectNodes("item"))
            {
                WriteFieldRow(pdfGenerate, e);
            }
        }
    }
}
