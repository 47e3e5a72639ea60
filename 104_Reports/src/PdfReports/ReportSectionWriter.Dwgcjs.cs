/*
 * Builds one report section that lists bill-of-quantities lines for a unit project as a six-column
 * table, filled from the XML held in the shared cache. WriteDWGCJS creates a titled section and
 * writes a project-name line. It then gets a table from GetWg_CJS_Table, which already carries its
 * header row, and writes one row for each cjsline element whose flag it recognises. Every heading,
 * phrase and cell goes through the same PDFGenerate object, whose current font is shared state:
 * each SetFont call governs what is created after it. The table joins the section only after all
 * rows are written, and NewSectionPage is the final step.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Data.Common;
using Newtonsoft.Json;
using System.Xml.XPath;
using Alvorio.PingBiao.QingBiao;


namespace PdfReports
{
    public partial class ReportSectionWriter
    {
        /// <summary>
        /// Creates the table and writes its six column headings, then returns it. No cell is added
        /// through the table variable; each AddToCell2 call goes through pdfGenerate. The data rows
        /// that WriteDWGCJS later adds through the same object therefore follow these headings in
        /// call order.
        /// </summary>
        private static PdfPTable GetWg_CJS_Table(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            // The six values sum to 14. As relative widths, the code and name columns each get
            // 3/14, about 21%, and the other four get 2/14, about 14% each.
            float[] widths = new float[] { 2.0f, 3.0f, 3.0f, 2.0f, 2.0f, 2.0f };
            // PdfPTable element with 6 columns.
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            //  this sets the first row as “header” and automatically shows
            //  the row on each new page created.
            table.HeaderRows = 1;

            // Sets the font before the heading cells are created. The cell calls take no font
            // argument, so the current 9-point setting is what they pick up.
            pdfGenerate.SetFont("宋体", 9);

            // The six heading cells fill exactly one row of the six-column table, and that is the
            // single row HeaderRows = 1 marks. Any further cell added here would start the second
            // row and would not be treated as a heading.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("清单编码");
            pdfGenerate.AddToCell2("清单名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");

            return table;

        }

        /// <summary>
        ///    工程量清单报价表-清单名称
        /// </summary>
        public static void WriteDWGCJS(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache,string Jsfs)
        {
            // Both branches below assign sec, so it is never null by the time content is added to
            // it.
            iTextSharp.text.Section sec = null;
            // Only the exact string "1" selects the pile variant of the title. Any other value,
            // including null or an empty string, falls through to the general title, since C#
            // string equality with null is simply false.
            if (Jsfs == "1")
            {
                // The section is built against globalCache.chap, the chapter object held in the
                // shared cache, so that chapter has to be set up before this method is called.
                sec = pdfGenerate.CreateSection("分部分项工程量清单与计价表（桩）", 1, globalCache.chap);
                // The font is raised to 18 before the title paragraph is created, so the paragraph
                // takes the larger size. It is reset to 9 further down, after both branches.
                pdfGenerate.SetFont("宋体", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单与计价表(桩)"), sec);
            }
            else
            {
                // Same steps as the pile branch; only the title text differs.
                sec = pdfGenerate.CreateSection("分部分项工程量清单与计价表", 1, globalCache.chap);
                pdfGenerate.SetFont("宋体", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单与计价表"), sec);
            }
            
            
            // Drops back to 9 points for the project-name line. GetWg_CJS_Table sets the same size
            // again for its headings.
            pdfGenerate.SetFont("宋体", 9);
            // The label phrase and the name chunk are joined by AddChunk, and the result is added
            // to the section as one element, above the table.
            Phrase p = pdfGenerate.CreatePhrase("工程名称:");
            // Joins the project name and the unit-project name with a run of spaces as a gap. For
            // example, "A" and "B" give "A", the spaces, then "B". A null field is treated as an
            // empty string by C# concatenation.
            Chunk c = pdfGenerate.CreateChunk(globalCache.strXMMC + "            " + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), sec);
            // The table is created after the heading text so that, in call order, its header row
            // comes after the project-name line.
            PdfPTable table = GetWg_CJS_Table(pdfGenerate);
            // The absolute path reads cjsline elements in document order, so rows appear in the
            // order the cache holds them. If no element matches, the loop does nothing and the
            // table is still added with only its header row.
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("/standard/data/cjs/cjsline");
            foreach (XmlNode node in nodes)
            {
                // The path ends in an element name test, so every selected node is an element and
                // the cast holds.
                XmlElement element = (XmlElement)node;
                // GetAttribute returns an empty string when the attribute is absent. Such a node
                // matches no branch below and writes no cells, so it is skipped without any
                // output.
                string flag = element.GetAttribute("flag");
                // For flags "1" to "6" the first cell shows the flag value itself, not a running
                // count. A line flagged "3" shows "3" whatever its position in the list.
                if (flag == "1")
                {
                    pdfGenerate.AddToCell2("1");
                    // Code and name are written left-aligned, in the second and third cells of the
                    // row.
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    // The fourth cell gets the feature attribute passed through ConvertFl, and the
                    // fifth gets work_amount through ConvertJE. Both are right-aligned.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    // The empty sixth cell completes the six-cell row, so the next node's cells
                    // begin again in the first column.
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "2")
                {
                    pdfGenerate.AddToCell2("2");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "3")
                {
                    pdfGenerate.AddToCell2("3");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "4")
                {
                    pdfGenerate.AddToCell2("4");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "5")
                {
                    pdfGenerate.AddToCell2("5");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "6")
                {
                    pdfGenerate.AddToCell2("6");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本页小计")
                {
                    // Summary rows such as this one print the flag text itself in the first
                    // column, where numbered rows print their flag digit.
                    pdfGenerate.AddToCell2("本页小计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    // In this branch the feature attribute is not read. ConvertFl is given an
                    // empty string, so the fourth cell holds whatever ConvertFl returns for empty
                    // input.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(""), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本页合计")
                {
                    // Apart from the label in the first cell, this and the other summary branches
                    // below write the same cells in the same order as the numbered rows.
                    pdfGenerate.AddToCell2("本页合计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本节小计")
                {
                    pdfGenerate.AddToCell2("本节小计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本节合计")
                {
                    pdfGenerate.AddToCell2("本节合计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本分部小计")
                {
                    pdfGenerate.AddToCell2("本分部小计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本分部合计")
                {
                    pdfGenerate.AddToCell2("本分部合计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本单项小计")
                {
                    pdfGenerate.AddToCell2("本单项小计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本单项合计")
                {
                    pdfGenerate.AddToCell2("本单项合计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本子项小计")
                {
                    pdfGenerate.AddToCell2("本子项小计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "本子项合计")
                {
                    pdfGenerate.AddToCell2("本子项合计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "前页小计")
                {
                    // The carried-over rows (前页, 前节, 前分部) follow the same six-cell pattern as the
                    // 本 rows above; only the first-cell label changes.
                    pdfGenerate.AddToCell2("前页小计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "前页合计")
                {
                    pdfGenerate.AddToCell2("前页合计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "前节小计")
                {
                    pdfGenerate.AddToCell2("前节小计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "前节合计")
                {
                    pdfGenerate.AddToCell2("前节合计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "前分部小计")
                {
                    pdfGenerate.AddToCell2("前分部小计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "前分部合计")
                {
                    pdfGenerate.AddToCell2("前分部合计");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_code"), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
                else if (flag == "合计")
                {
                    // The grand-total row makes five cell calls instead of six, passing extra
                    // arguments 1 and 2 to the first one. The row stays six columns wide only if
                    // those arguments make that cell cover two columns.
                    pdfGenerate.AddToCell2("合          计", 1, 2);
                    // The entry_code attribute is not written for this row. The cell that follows
                    // the label holds entry_name.
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("entry_name"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("feature")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("work_amount")), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }

            // The table is added to the section only after every row has been appended, so all
            // cells written in the loop are part of it.
            pdfGenerate.AddInSection(table, sec);

            // Called last, once both the project-name line and the table are in the section.
            pdfGenerate.NewSectionPage(sec);
        }
    }
}
