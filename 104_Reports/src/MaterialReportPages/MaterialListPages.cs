/*
 * Builds the bid evaluation section: a title, the project number and name, and then a
 * twelve-column table with one row for every ROW under DATA_RELATION in k.doc_temp. The header
 * built by CreateHeaderTable nests two small tables so that grouped captions sit above their
 * sub-headings. Each data row must supply exactly twelve cells to fill one table row. Cells are
 * added through p, fonts are set on p before each group of cells, and the table joins the section
 * only after all rows are written, before NewSectionPage is called.
 */
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace MaterialReportPages
{
    internal class MaterialListPages
    {
        //（评标详情）
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate p)
        {
            p.SetFont(FONT.SONG, 9f, iTextSharp.text.Font.BOLD);

            // The header fills these twelve widths as five single cells, a nested table spanning
            // 5, one spanning 1, and a final single cell: 5 + 5 + 1 + 1 = 12.
            var ws = new float[]{ 2F, 4F, 2F, 2F, 4F, 2F, 2F, 2F, 2F, 2F, 2F, 3F };
            var table = p.CreatePDFTable(12, ws);
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // the table continues onto.
            table.HeaderRows = 1;
            p.AddToCell2("序号");
            p.AddToCell2("供应商名称");
            p.AddToCell2("供应商编号");
            p.AddToCell2("企业类型");
            p.AddToCell2("总报价", 1, 1);
            
            // This nested table has five columns. Its first cell spans all five as the group
            // caption, and the next five cells form the sub-heading row.
            ws = new float[]{ 2F, 2F, 2F, 2F, 2F };
            var subTable = p.CreatePDFTable(ws);
            subTable.AddCell(p.CreateCell2("分报价", 1, 5));
            subTable.AddCell(p.CreateCell2("分组名称"));
            subTable.AddCell(p.CreateCell2("评标基准价"));
            subTable.AddCell(p.CreateCell2("评标现场报价"));
            subTable.AddCell(p.CreateCell2("评标现场折扣"));
            subTable.AddCell(p.CreateCell2("评标现场报价"));
            p.AddToCell2(subTable, 1, 5);
            
            // This one-column nested table stacks a caption cell above a sub-heading cell, so the
            // column's header has the same two-level height as the group beside it.
            ws = new float[]{ 2F };
            subTable = p.CreatePDFTable(ws);
            subTable.AddCell(p.CreateCell2("是否共同投标体", 1, 1));
            subTable.AddCell(p.CreateCell2("是否共同投标体"));
            p.AddToCell2(subTable, 1, 1);
            
            p.AddToCell2("投标文件递交时间");
            
            return table;
        }
        
        //(评标详情)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteMaterialList(PDFGenerate p, GlobalCache k)
        {
        	var section = p.CreateSection("评标详情", 1, k.chap);
        	{
                p.SetFont(FONT.SONG, 18f, iTextSharp.text.Font.BOLD);
        		p.AddInSection(p.CreateParagraph(1, "评标详情"), section);
                p.SetFont(FONT.SONG, 9f);
        		p.AddInSection(p.CreateParagraph(0, " "), section);		// add a empty row
        		p.AddInSection(p.CreateParagraph(0, "项目编号\t\t" + k.strDwgcBH), section);
        		p.AddInSection(p.CreateParagraph(0, "项目名称\t\t" + k.strDwgcMC), section);
        		p.AddInSection(p.CreateParagraph(0, " "), section);		// add a empty row
                var table = CreateHeaderTable(p);
                
                p.SetFont(FONT.SONG, 9f);
                // Every ROW is listed without filtering. If none exist, the table holds only the
                // header.
                var rows = k.doc_temp.SelectNodes("DATA_RELATION/ROW");
                int i = 1;
                foreach (XmlNode v in rows)
                {
                    var row = v as XmlElement;
                    // Each row adds twelve cells, the same count as the header widths, so every
                    // iteration fills exactly one table row.
                    p.AddToCell2((i++).ToString());
                    p.AddToCell2_Left(row.GetAttribute("SELECT_TYPE_NAME"), 1, 1);
                    p.AddToCell2(row.GetAttribute("SELECT_TYPE"));
                    p.AddToCell2_Right(row.GetAttribute("ABANDON_COUNT"), 1, 1);
                    p.AddToCell2_Left(row.GetAttribute("PACKAGE_NAME"), 1, 1);
                    // ConvertJE is applied to the amount attributes and ConvertFl to the rate
                    // attributes, and both take the raw attribute text.
                    p.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("SUM_PRICE")), 1, 1);
                    p.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("CHECK_SUM_PRICE")), 1, 1);
                    p.AddToCell2_Right(PDFGenerate.ConvertFl(row.GetAttribute("CHECK_SUM_RATE")), 1, 1);
                    p.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("AVERAGE_SUM_AMOUNT")), 1, 1);
                    p.AddToCell2_Right(PDFGenerate.ConvertFl(row.GetAttribute("AVERAGE_SUM_PRICE_RATE")), 1, 1);
                    p.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("CHECK_SUM_PRICE")), 1, 1);
                    p.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("CHECK_SUM_PRICE")), 1, 1);
                }
                p.AddInSection(table, section);
                p.NewSectionPage(section);
           	}
        }
    }
}
