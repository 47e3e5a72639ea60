/*
 * Renders a PDF section holding a six-column table of unit projects read from
 * globalCache.doc_temp, under a bold title and a lead-in line built from strDwgcMC and strDwgcBH.
 * Both public methods use NewCreateTable for the header row and keep the same call order: create
 * the section, add the title and lead-in, build the table, add one row per selected element, add
 * the note row, attach the table, then call NewSectionPage. WriteFilteredRecords differs only in
 * skipping elements whose 方向 attribute matches one of five listed values.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace ElvaLio.Basic
{
    public class ProjectRecordWriter
    {
        /// <summary>
        /// Builds the table and its header row; the header cells go through pdfGenerate rather than
        /// table, so their order must match the order of the widths below. It leaves the bold font
        /// set, which is why callers set the regular font again afterwards.
        /// </summary>
        private static PdfPTable NewCreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9, iTextSharp.text.Font.BOLD);
            // Relative widths summing to 15: the name column gets 5/15, a third of the table
            // width, and the serial column 1/15.
            float[] fls = { 1f, 3f, 5f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, fls);
            // The first row is marked as the header so iText repeats it when the table breaks
            // across pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程类别");
            pdfGenerate.AddToCell2("单位工程名称");
            pdfGenerate.AddToCell2("取费表费率(%)");
            pdfGenerate.AddToCell2("纳税地点");
            pdfGenerate.AddToCell2("税率(%)");
            return table;
        }
        public static void WriteAllRecords(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程量清单取费一览表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单取费一览表"), section);

            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("　本标价依据按照");
            // The unit project name and code follow the lead-in text in one chunk, with the code
            // in parentheses and full-width spaces around them.
            Chunk chk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　(" + globalCache.strDwgcBH + ")　");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chk), section);
            PdfPTable table = NewCreateTable(pdfGenerate);
            // Resets the bold 9-point header font so that data rows use regular text.
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
            // XmlDocument.SelectNodes returns an empty list when nothing matches, so the loop is
            // skipped and the table holds only the header and the note row.
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("投标总表/数据/单位工程列表/单位工程");
            // The serial counter is kept apart from j; in this method it always equals j + 1.
            int i = 1;
            for (int j = 0; j < nodes.Count; j++)
            {
                XmlNode node = nodes[j];
                XmlElement el = (XmlElement)node;
                pdfGenerate.AddToCell2(i++.ToString());
                pdfGenerate.AddToCell2(el.GetAttribute("工程类别"));
                pdfGenerate.AddToCell2_Left(el.GetAttribute("单位工程名称"), 1, 1);
                // The last two columns, for tax place and tax rate, are written as empty cells
                // here.
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(el.GetAttribute("费率")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            // The note uses the arguments 1, 5, and the single cell after it supplies the sixth
            // column, so the six-call column count of the row is kept.
            pdfGenerate.AddToCell2("说明：工程量清单其他项目清单按照施标投[2012]29号文标准执行。", 1, 5);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            // The table is attached only after all rows are filled, then the section gets a new
            // page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        public static void WriteFilteredRecords(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程量清单取费一览表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单取费一览表"), section);

            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("　本标价依据按照");
            Chunk chk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　(" + globalCache.strDwgcBH + ")　");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chk), section);

            PdfPTable table = NewCreateTable(pdfGenerate);
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("投标总表/数据/单位工程列表/单位工程");
            // Here i only advances for rows that are kept, so numbering stays consecutive: if the
            // second element is skipped, the third is numbered 2.
            int i = 1;
            for (int j = 0; j < nodes.Count; j++)
            {
                XmlNode node = nodes[j];
                XmlElement el = (XmlElement)node;
                // GetAttribute returns an empty string when 方向 is missing, so such elements pass
                // the filter and are listed.
                string fx = el.GetAttribute("方向");
                if (fx != "特殊" && fx != "预制" && fx != "建筑材料" && fx != "预制成品" && fx != "材料款")
                {
                    pdfGenerate.AddToCell2(i++.ToString());
                    pdfGenerate.AddToCell2(el.GetAttribute("工程类别"));
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("单位工程名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(el.GetAttribute("费率")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            pdfGenerate.AddToCell2("说明：工程量清单其他项目清单按照施标投[2012]29号文标准执行。", 1, 5);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
