/*
 * Builds the 清单变更表 in a PDF section from the BB_XPSCL_BBHT_TYDBB_GCL elements directly under the
 * root 投标文件 of globalCache.doc_temp, in two layouts. Each public writer creates a section under
 * globalCache.chap and adds a title and a line with the project and section names. It then takes a
 * table whose header a private helper has already filled, adds one row of cells per element and a
 * 合计 row, and puts the table into the section before calling NewSectionPage. WriteBBXpscl adds 单位
 * and 差异原因 to the six columns of WriteXpscl.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports3
{
    /// <summary>
    /// 清单变更
    /// </summary>
    public class BbSectionReport
    {
        /// <summary>
        /// The six widths are proportions, so 清单摘要 and 原始清单 each get four times the width of 序号.
        /// The six header cells below and every data row must match this count.
        /// </summary>
        private static PdfPTable CreateXpsclTable(PDFGenerate pdfGenerate)
        {
            // No font is passed to AddToCell2, so the font set here is what the header cells use,
            // and callers set it again before adding data rows.
            pdfGenerate.SetFont(0, 9f, 1);
            float[] columnWidths = new float[] { 1F, 4F, 4F, 1F, 2F, 2F };
            PdfPTable pTable = pdfGenerate.CreatePDFTable(4, columnWidths);
            // HeaderRows = 1 makes iTextSharp repeat the first row, the header added below, at the
            // top of each page the table runs onto.
            pTable.HeaderRows = 1;

            //表头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("清单摘要");
            pdfGenerate.AddToCell2("原始清单");
            pdfGenerate.AddToCell2("投标清单");
            pdfGenerate.AddToCell2("综合单价");
            pdfGenerate.AddToCell2("当前暂定价");

            return pTable;
        }

        public static void WriteXpscl(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("清单变更表", 1, globalCache.chap);
            pdfGenerate.SetFont(0, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "清单变更表"), section);

            pdfGenerate.SetFont(0, 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            // The second label is placed inside the chunk text, so the line reads 工程名称： and the
            // name, some spaces, then 标段名称： and the section value.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      标段名称：" + globalCache.strDwgcBH);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable pTable = CreateXpsclTable(pdfGenerate);

            pdfGenerate.SetFont(0, 9f);
            // The absolute path matches only elements with this name that are direct children of
            // the root; with none, the loop is skipped and the table holds just the header and the
            // 合计 row.
            XmlNodeList dwgcWktXmls = globalCache.doc_temp.SelectNodes("/投标文件/BB_XPSCL_BBHT_TYDBB_GCL");

            // i is the printed row number and starts at 1, so the element at index k shows as k+1;
            // three elements print as 1, 2 and 3.
            int i = 1;
            for (int k = 0; k < dwgcWktXmls.Count; k++)
            {
                XmlNode node = dwgcWktXmls[k];
                // The cast holds because the path selects elements; GetAttribute gives an empty
                // string for a missing attribute, so the text columns then show a blank cell.
                XmlElement element = (XmlElement)node;

                //序号
                pdfGenerate.AddToCell2((i++).ToString());
                //清单摘要QDZY
                pdfGenerate.AddToCell2_Left(element.GetAttribute("QDZY"));
                //原始清单YSQD
                pdfGenerate.AddToCell2_Left(element.GetAttribute("YSQD"));
                //投标清单TBQD
                pdfGenerate.AddToCell2(element.GetAttribute("TBQD"));
                //综合单价ZHDJ
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("ZHDJ")), 1, 1);
                //当前暂定价DQZDJ
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DQZDJ")), 1, 1);
            }

            // The closing row has six cells to fit the six columns, with 合计 under 清单摘要; no sums
            // are computed for the other cells.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pTable, section);

            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Same layout as CreateXpsclTable, with 单位 after 序号 and 差异原因 at the end, giving eight
        /// widths for eight header cells.
        /// </summary>
        private static PdfPTable required(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(0, 9f, 1);
            float[] columnWidths = new float[] { 1F, 4F, 4F, 4F, 1F, 2F, 2F, 2F };
            PdfPTable pTable = pdfGenerate.CreatePDFTable(4, columnWidths);
            pTable.HeaderRows = 1;

            //表头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("清单摘要");
            pdfGenerate.AddToCell2("原始清单");
            pdfGenerate.AddToCell2("投标清单");
            pdfGenerate.AddToCell2("综合单价");
            pdfGenerate.AddToCell2("当前暂定价");
            pdfGenerate.AddToCell2("差异原因");

            return pTable;
        }

        public static void WriteBBXpscl(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("清单变更表", 1, globalCache.chap);
            pdfGenerate.SetFont(0, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "清单变更表"), section);

            pdfGenerate.SetFont(0, 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      标段名称：" + globalCache.strDwgcBH);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable pTable = required(pdfGenerate);

            pdfGenerate.SetFont(0, 9f);
            // Reads the same element set as WriteXpscl, so both layouts list the same rows.
            XmlNodeList dwgcWktXmls = globalCache.doc_temp.SelectNodes("/投标文件/BB_XPSCL_BBHT_TYDBB_GCL");

            int i = 1;
            for (int k = 0; k < dwgcWktXmls.Count; k++)
            {
                XmlNode node = dwgcWktXmls[k];
                XmlElement element = (XmlElement)node;

                //序号
                pdfGenerate.AddToCell2((i++).ToString());
                //单位DW
                pdfGenerate.AddToCell2_Left(element.GetAttribute("DW"));
                //清单摘要QDZY
                pdfGenerate.AddToCell2_Left(element.GetAttribute("QDZY"));
                //原始清单YSQD
                pdfGenerate.AddToCell2_Left(element.GetAttribute("YSQD") );
                //投标清单TBQD
                pdfGenerate.AddToCell2(element.GetAttribute("TBQD"));
                //综合单价ZHDJ
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("ZHDJ")), 1, 1);
                //当前暂定价DQZDJ
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DQZDJ")), 1, 1);
                // This blank cell brings the row to eight cells, matching the header count.
                pdfGenerate.AddToCell2("");
            }

            // Eight cells for the eight columns; 合计 now falls in the third column, under 清单摘要,
            // because 单位 comes before it.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pTable, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
