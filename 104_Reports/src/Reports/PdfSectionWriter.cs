/*
 * Writes one report section through the shared PDFGenerate helper, which wraps iTextSharp: a
 * section under the cached chapter, two headings, a line built from the cached number and name
 * strings, then a nine-column header table. Font settings are made on pdfGenerate itself rather
 * than on each element, so the order of SetFont calls decides which text gets which size.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao.Class;

namespace Reports
{
    public   partial class PdfSectionWriter
    {
        /// <summary>
        /// Column widths are relative: out of 19 units, the first column gets 1 (about 5%), the
        /// second gets 4 (about 21%), and each of the other seven gets 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableAppHead(PDFGenerate pdfGenerate)
        {
			// 设置字体大小
            pdfGenerate.SetFont(Resources.StringTable.GetString(48), 9);
            // 设置列宽
            float[] widths = {
				1,4,2,2,2,2,2,2,2
            };
            // 创建一个9列的 表格
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            // With one header row, iTextSharp repeats the first row at the top of each page the
            // table spans.
            table.HeaderRows = 1;

            // 添加cell内容
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(56));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(9888));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1806));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1814));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(9908));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(9928));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(9948));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(9968));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1512));

            return table;
        }
        /// <summary>
        /// The section is added under globalCache.chap, and its text comes from the cache and the
        /// string table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCbrZjxx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        {
            Section sectionWorks = pdfGenerate.CreateSection(Resources.StringTable.GetString(9994), 1, globalCache.chap);
            // Size 18 is set before the two headings and reset to 9 before the body line.
            pdfGenerate.SetFont(Resources.StringTable.GetString(48), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(10060)), sectionWorks);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(10098)), sectionWorks);
            pdfGenerate.SetFont(Resources.StringTable.GetString(48), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.GetString(236));
            // The cached number and name are joined with fixed string-table separators into one
            // chunk appended to the phrase.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + Resources.StringTable.GetString(5604) + globalCache.strDwgcMC + Resources.StringTable.GetString(10130));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sectionWorks);
            PdfPTable tabel = CreateTableAppHead(pdfGenerate);
            pdfGenerate.AddInSection(tabel, sectionWorks);
            // Called last, once the headings, text line and table are all in the section.
            pdfGenerate.NewSectionPage(sectionWorks);
        }
    }
}
