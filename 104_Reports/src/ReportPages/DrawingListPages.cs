/*
 * Builds an expert-draw section from the TENDER_EXPERT_INFO node in two variants that share a
 * six-column header from CreateHeaderTable. Both variants write a title and the project number and
 * name, then one row per matching child element numbered from 1, and they add the table to the
 * section only after the loop, before NewSectionPage is called. WriteDrawingList requires a
 * RESULT_STATUS code and fills the last column from ABANDON_COUNT. WriteDrawingListBlankRemarks
 * skips the status check, excludes a different SELECT_TYPE code, and leaves the last column empty.
 */
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace ReportPages
{
    internal class DrawingListPages
    {
        //(专家抽取)
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate p)
        {
            // The header text uses regular 9pt here rather than bold, so the header and the rows
            // share one style.
            p.SetFont(FONT.SONG, 9f);

            // There are six widths totalling 15 units, one per header cell, so each data row must
            // add exactly six cells.
            var ws = new float[]{ 2F, 4F, 3F, 2F, 2F, 2F };
            var table = p.CreatePDFTable(6, ws);
            p.AddToCell2("序号");
            p.AddToCell2("专家抽取方式");
            p.AddToCell2("专家抽取代码");
            p.AddToCell2("抽取时间");
            p.AddToCell2("专家人数");
            p.AddToCell2("放弃抽取专家人数");
            return table;
        }

        //(专家抽取)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDrawingList(PDFGenerate p, GlobalCache k)
        {
            var section = p.CreateSection("专家抽取", 1, k.chap);
            {
                p.SetFont(FONT.SONG, 18f, iTextSharp.text.Font.BOLD);
                p.AddInSection(p.CreateParagraph(1, "专家抽取"), section);
                p.SetFont(FONT.SONG, 9f);
                p.AddInSection(p.CreateParagraph(0, " "), section);		// add a empty row
                p.AddInSection(p.CreateParagraph(0, "项目编号\t\t" + k.strDwgcBH), section);
                p.AddInSection(p.CreateParagraph(0, "项目名称\t\t" + k.strDwgcMC), section);
                p.AddInSection(p.CreateParagraph(0, " "), section);		// add a empty row
                var table = CreateHeaderTable(p);

                p.SetFont(FONT.SONG, 9f);
                // Each child of this node is treated as one candidate row, in document order.
                var infoNode = k.ReadNode("TENDER_EXPERT_INFO");
                // The serial counts only the rows that pass the filter, starting at 1.
                int i = 1;
                foreach (XmlNode v in infoNode.ChildNodes)
                {
                    var row = v as XmlElement;
                    // A row is listed only when RELATION_ID equals one code, SELECT_TYPE is not
                    // one excluded code, and RESULT_STATUS equals one code. Absent attributes read
                    // as empty strings and fail the equality tests.
                    if (row.GetAttribute("RELATION_ID") == "20029001" && row.GetAttribute("SELECT_TYPE") != "20044002" && row.GetAttribute("RESULT_STATUS") == "20006003")
                    {
                        p.AddToCell2((i++).ToString());
                        p.AddToCell2(row.GetAttribute("SELECT_TYPE_NAME"));
                        p.AddToCell2(row.GetAttribute("SELECT_CODE"));
                        // The fourth column, headed 抽取时间, takes the SELECT_TYPE attribute.
                        p.AddToCell2(row.GetAttribute("SELECT_TYPE"));
                        p.AddToCell2(row.GetAttribute("SELECT_COUNT"));
                        p.AddToCell2_Left(row.GetAttribute("ABANDON_COUNT"), 1, 1);
                    }
                }
                // The table is added after the loop so that the section receives all rows.
                p.AddInSection(table, section);
                p.NewSectionPage(section);
            }
        }

        //(专家抽取)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDrawingListBlankRemarks(PDFGenerate p, GlobalCache k)
        {
            var section = p.CreateSection("专家抽取", 1, k.chap);
            {
                p.SetFont(FONT.SONG, 18f, iTextSharp.text.Font.BOLD);
                p.AddInSection(p.CreateParagraph(1, "专家抽取"), section);
                p.SetFont(FONT.SONG, 9f);
                p.AddInSection(p.CreateParagraph(0, " "), section);		// add a empty row
                p.AddInSection(p.CreateParagraph(0, "项目编号\t\t" + k.strDwgcBH), section);
                p.AddInSection(p.CreateParagraph(0, "项目名称\t\t" + k.strDwgcMC), section);
                p.AddInSection(p.CreateParagraph(0, " "), section);		// add a empty row
                var table = CreateHeaderTable(p);

                p.SetFont(FONT.SONG, 9f);
                var infoNode = k.ReadNode("TENDER_EXPERT_INFO");
                int i = 1;
                foreach (XmlNode v in infoNode.ChildNodes)
                {
                    var row = v as XmlElement;
                    // Unlike WriteDrawingList, there is no RESULT_STATUS test and the excluded
                    // SELECT_TYPE code differs, so rows of any status are listed.
                    if (row.GetAttribute("RELATION_ID") == "20029001" && row.GetAttribute("SELECT_TYPE") != "20044003")
                    {
                        p.AddToCell2((i++).ToString());
                        p.AddToCell2(row.GetAttribute("SELECT_TYPE_NAME"));
                        p.AddToCell2(row.GetAttribute("SELECT_CODE"));
                        p.AddToCell2(row.GetAttribute("SELECT_TYPE"));
                        p.AddToCell2(row.GetAttribute("SELECT_COUNT"));
                        // An empty string still adds a cell, which keeps the row at six cells
                        // while leaving the abandon-count column blank.
                        p.AddToCell2("");
                    }
                }
                // The table is placed only after the loop, once every matching row has been added.
                p.AddInSection(table, section);
                p.NewSectionPage(section);
            }
        }
    }
}
