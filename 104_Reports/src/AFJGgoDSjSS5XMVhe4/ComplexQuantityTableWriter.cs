/*
 * Builds one PDF section that lists quantity line items under three categories, coded A, B and C
 * in BT_Project, with a subtotal after each category and a grand total at the end.
 * WriteQuantitySection writes the title and the project line, then gets a six-column table from
 * CreateHeaderTable. It loads BT_ProjectInfo rows as parents and BT_Project rows as both headings
 * and items. A heading is a BT_Project row whose strTreeID equals a parent's strID, and its items
 * are rows whose strTreeID equals the heading's strID and that carry the same code.
 */
using DataAccess;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using StringResources;
using System;

namespace AFJGgoDSjSS5XMVhe4
{
    /// <summary>
    /// Holds no state: every member is static and works only on the pdf and cache passed in.
    /// </summary>
    internal class ComplexQuantityTableWriter
    {
        /// <summary>
        /// Sets a 9-point font with style argument 1, then creates the six-column table with
        /// relative widths 1:5:2:2:2:2, so the title column gets five of fourteen parts. Setting
        /// HeaderRows to 1 makes iTextSharp repeat the label row when the table breaks across
        /// pages. The six labels go in through pdf, not through the returned table, in the same way
        /// as every later cell.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.SHhuG63R74(0), 9f, 1);
            float[] floatParams = new float[]
			{
				1f,
				5f,
				2f,
				2f,
				2f,
				2f
			};
            PdfPTable pdfPTable = pdf.CreatePDFTable(6, floatParams);
            pdfPTable.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("分部分项工程和单价措施项目清单与计价表");
            pdf.AddToCell2("工程量");
            pdf.AddToCell2("金额");
            pdf.AddToCell2("综合单价");
            pdf.AddToCell2("合价");
            return pdfPTable;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so a'b
        /// becomes a''b. Null stays null, and the string concatenations below then treat it as an
        /// empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static void WriteQuantitySection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            Section section = pdf.CreateSection("分部分项工程和单价措施项目清单与计价表", 1, cache.chap);
            // The section title is written at 18 points, and the font drops back to 9 points for
            // the project line.
            pdf.SetFont(StringTable.SHhuG63R74(0), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "分部分项工程和单价措施项目清单与计价表"), section);
            pdf.SetFont(StringTable.SHhuG63R74(0), 9f);
            Phrase p = pdf.CreatePhrase("工程名称：");
            // The project line shows strDwgcMC, then strDwgcBH after the control-price label,
            // padded with spaces. The lowercase and uppercase amount slots are left blank.
            Chunk ck = pdf.CreateChunk(cache.strDwgcMC + "                        招标控制价合计：" + cache.strDwgcBH + "                （小写）          （大写）                      ");
            pdf.AddInSection(pdf.AddChunk(p, ck), section);
            PdfPTable table = CreateHeaderTable(pdf);
            pdf.SetFont(StringTable.SHhuG63R74(0), 9f);
            // num2, num3 and num4 collect the heading totals of categories A, B and C. i is the
            // serial number printed in the first column.
            decimal num2 = 0m, num3 = 0m, num4 = 0m, num7 = 0m;
            int i = 1;
            // The ID is escaped once and reused in all three queries.
            string projectId = EscapeSqlLiteral(cache.strDwgcBH);
            // dTable supplies the item rows, read straight from DataRow values in tree-sort order.
            var dTable = ReportQueries.GetDataTable(cache, "Select * from BT_Project where strIscal='1' and strProjectID='" + projectId + "' order by dTreeSort asc, dTreeIndexSort asc");
            // BT_ProjectInfo rows, ordered by strParent, set the order in which headings print.
            // Only their strID is read later.
            var dTable2 = ReportQueries.GetDataTable(cache, "select * from BT_ProjectInfo where strIscal='1' and strProjectID='" + projectId + "' order by strParent");
            var list = new System.Collections.Generic.List<Entity_Qtmx>();
            foreach (System.Data.DataRow row in dTable2.Rows)
            {
                var entity_Qtmx = new Entity_Qtmx();
                entity_Qtmx.ID = row["strID"].ToString();
                entity_Qtmx.dRate = Convert.ToDecimal(row["dTotal"]);
                list.Add(entity_Qtmx);
            }
            // Runs the same query as dTable, but turns the rows into entities so that headings can
            // be matched by TreeID and Code.
            var dTable3 = ReportQueries.GetDataTable(cache, "Select * from BT_Project where strIscal='1' and strProjectID='" + projectId + "' order by dTreeSort asc, dTreeIndexSort asc");
            var list3 = new System.Collections.Generic.List<Entity_Qtmx>();
            foreach (System.Data.DataRow row2 in dTable3.Rows)
            {
                var entity_Qtmx2 = new Entity_Qtmx();
                entity_Qtmx2.TreeID = row2["strTreeID"].ToString();
                entity_Qtmx2.Title = row2["strTitle"].ToString();
                entity_Qtmx2.ID = row2["strID"].ToString();
                entity_Qtmx2.Code = row2["strCode"].ToString();
                entity_Qtmx2.Unit = row2["strUnit"].ToString();
                // An empty dNumber string is swapped for "0" before Convert.ToDecimal, so "" gives
                // 0m. dRate and dTotal get the same treatment.
                entity_Qtmx2.Number = Convert.ToDecimal((!(row2["dNumber"].ToString() == "")) ? row2["dNumber"].ToString() : "0");
                entity_Qtmx2.dRate = Convert.ToDecimal((!(row2["dRate"].ToString() == "")) ? row2["dRate"].ToString() : "0");
                entity_Qtmx2.dResult = Convert.ToDecimal((!(row2["dTotal"].ToString() == "")) ? row2["dTotal"].ToString() : "0");
                list3.Add(entity_Qtmx2);
            }
            // This is the category A pass. For each parent, every entity pointing at it with code
            // A prints as a heading row of six cells with only the title filled. dTable is then
            // rescanned for that heading's A items, so the work grows with parents × headings ×
            // items.
            foreach (var entity_Qtmx3 in list)
            {
                var parentId = entity_Qtmx3.ID;
                foreach (var entity_Qtmx4 in list3)
                {
                    var itemId = entity_Qtmx4.ID;
                    if (parentId == entity_Qtmx4.TreeID && entity_Qtmx4.Code == "A")
                    {
                        pdf.AddToCell2("");
                        pdf.AddToCell2_Left(entity_Qtmx4.Title, 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        // The category subtotal comes from the heading row's own dTotal, not from
                        // summing the items. If several headings match, their totals are added
                        // together.
                        num2 += entity_Qtmx4.dResult;
                        foreach (System.Data.DataRow row3 in dTable.Rows)
                        {
                            // An item row fills all six cells: serial, title, unit, then dNumber,
                            // dRate and dTotal right-aligned after PDFGenerate.ConvertJE. These
                            // figures print as stored and are not recomputed from quantity and
                            // rate.
                            if (itemId == row3["strTreeID"].ToString() && row3["strCode"].ToString() == "A")
                            {
                                num7 = Convert.ToDecimal((!(row3["dTotal"].ToString() == "")) ? row3["dTotal"].ToString() : "0");
                                pdf.AddToCell2(Convert.ToString(i++));
                                pdf.AddToCell2(row3["strTitle"].ToString(), 0, "宋体", 1, 1);
                                pdf.AddToCell2(row3["strUnit"].ToString(), 1, "宋体", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row3["dNumber"].ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row3["dRate"].ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row3["dTotal"].ToString()), 1, 1);
                            }
                        }
                    }
                }
            }
            // Closes category A with a blank cell and the subtotal, rounded to two places away
            // from zero. 12.345 gives 12.35, where the default banker's rounding would give 12.34.
            pdf.AddToCell2("", 1, 5);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Numbering restarts here, so each category's items count from 1.
            i = 1;
            // This is the category B pass. It matches code B, adds to num3, and otherwise follows
            // the A pass step by step.
            foreach (var entity_Qtmx5 in list)
            {
                var parentId2 = entity_Qtmx5.ID;
                foreach (var entity_Qtmx6 in list3)
                {
                    var itemId2 = entity_Qtmx6.ID;
                    if (parentId2 == entity_Qtmx6.TreeID && entity_Qtmx6.Code == "B")
                    {
                        pdf.AddToCell2("");
                        pdf.AddToCell2_Left(entity_Qtmx6.Title, 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        num3 += entity_Qtmx6.dResult;
                        foreach (System.Data.DataRow row4 in dTable.Rows)
                        {
                            if (itemId2 == row4["strTreeID"].ToString() && row4["strCode"].ToString() == "B")
                            {
                                num7 = Convert.ToDecimal((!(row4["dTotal"].ToString() == "")) ? row4["dTotal"].ToString() : "0");
                                pdf.AddToCell2(Convert.ToString(i++));
                                pdf.AddToCell2(row4["strTitle"].ToString(), 0, "宋体", 1, 1);
                                pdf.AddToCell2(row4["strUnit"].ToString(), 1, "宋体", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row4["dNumber"].ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row4["dRate"].ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row4["dTotal"].ToString()), 1, 1);
                            }
                        }
                    }
                }
            }
            pdf.AddToCell2("", 1, 5);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            i = 1;
            // This is the category C pass. It matches code C, adds to num4, and otherwise follows
            // the A pass.
            foreach (var entity_Qtmx7 in list)
            {
                var parentId3 = entity_Qtmx7.ID;
                foreach (var entity_Qtmx8 in list3)
                {
                    var itemId3 = entity_Qtmx8.ID;
                    if (parentId3 == entity_Qtmx8.TreeID && entity_Qtmx8.Code == "C")
                    {
                        pdf.AddToCell2("");
                        pdf.AddToCell2_Left(entity_Qtmx8.Title, 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        num4 += entity_Qtmx8.dResult;
                        foreach (System.Data.DataRow row5 in dTable.Rows)
                        {
                            if (itemId3 == row5["strTreeID"].ToString() && row5["strCode"].ToString() == "C")
                            {
                                num7 = Convert.ToDecimal((!(row5["dTotal"].ToString() == "")) ? row5["dTotal"].ToString() : "0");
                                pdf.AddToCell2(Convert.ToString(i++));
                                pdf.AddToCell2(row5["strTitle"].ToString(), 0, "宋体", 1, 1);
                                pdf.AddToCell2(row5["strUnit"].ToString(), 1, "宋体", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row5["dNumber"].ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row5["dRate"].ToString()), 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(row5["dTotal"].ToString()), 1, 1);
                            }
                        }
                    }
                }
            }
            pdf.AddToCell2("", 1, 5);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Writes a closing heading row with only its title filled, then the grand-total row.
            pdf.AddToCell2("");
            pdf.AddToCell2_Left("总价工项", 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("", 1, 5);
            // The three unrounded subtotals are summed before one final rounding, so the total can
            // differ by a cent from the printed subtotals. With 0.005 in each category, every
            // subtotal prints 0.01, but the grand total prints 0.02.
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2 + num3 + num4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table goes into the section only now, after its last cell has been written, and
            // NewSectionPage is called last.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
