/*
 * Adds one section to a PDF report, with a title, a labelled line and a nine-column table holding
 * one row per selected XML element. WriteCbrZjxx sets the title font, builds the header through
 * this class's own CreateTableHeader, then adds cells row by row through the shared PDFGenerate
 * object, whose current font and cell order decide how each value is styled and placed. The
 * section is attached to the chapter cached in globalCache.
 */
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace PdfReports
{
    public partial class ItemSummaryReport
    {
        /// <summary>
        /// Creates a nine-column table, adds nine header labels through o and leaves the 9-point
        /// font active for the data rows. It is private, so it does not clash with the same-named
        /// method in ItemDetailReport.
        /// </summary>
        private static PdfPTable CreateTableHeader(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont("仿宋_GB2312", 9);
            float[] widths = { 1f, 4f, 2f, 2f,  
                                    2f, 2f, 2f, 2f,2f };
            PdfPTable table = o.CreatePDFTable(9, widths);
            table.HeaderRows = 1;//设置表头，第二页会打印出来  

            o.AddToCell2("序号");

            o.AddToCell2("资质型别类型");
            o.AddToCell2("业绩及奖惩情况");
            o.AddToCell2("文件对应填报行");
            o.AddToCell2("有效期起始时间");
            o.AddToCell2("有效期结束时间");
            o.AddToCell2("发证单位");
            o.AddToCell2("证书编号");
            o.AddToCell2("备注");

            return table;
        }
    

        /// <summary>
        /// 从XML请求数据并插入到doc段落
        /// </summary>
        public static void WriteCbrZjxx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string strDocStatisticsName = Localization.StringTable.sf2fZFPPWm(9270);
            Chapter strPath = globalCache.chap;
            Section chapter = pdfGenerate.CreateSection(strDocStatisticsName, 1, strPath);

            pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER,
                strDocStatisticsName), chapter);

            //基本信息的字体
            pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 9);

            Phrase ph;
            Chunk ck;

            ph = pdfGenerate.CreatePhrase(Localization.StringTable.sf2fZFPPWm(926));

            ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC
                + Localization.StringTable.sf2fZFPPWm(7136) + globalCache.strDwgcBH
                + Localization.StringTable.sf2fZFPPWm(7142));

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), chapter);
            PdfPTable table = CreateTableHeader(pdfGenerate);

            // Each node is cast to XmlElement, so the query must return only elements or the cast
            // throws; with no matches only the header row is printed.
            XmlNodeList xTemps = globalCache.doc_temp.SelectNodes(Localization.StringTable.sf2fZFPPWm(9456));
            for (int i = 0; i < xTemps.Count; ++i)
            {
                XmlNode node = xTemps[i];
                XmlElement elmTemp = (XmlElement)node;
                // Each row takes exactly nine cell calls to line up with the nine header columns;
                // a missing attribute gives an empty string and a blank cell.
                pdfGenerate.AddToCell2(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(854)));
                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(1476)) + Localization.StringTable.sf2fZFPPWm(906) + elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(9524)), 1, 1);
                pdfGenerate.AddToCell2(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(1120)));

                // These four values are passed through ConvertJE and right aligned.
                pdfGenerate.AddToCell2_Right((Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(9536)))), 1, 1);
                pdfGenerate.AddToCell2_Right((Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(9544)))), 1, 1);
                pdfGenerate.AddToCell2_Right((Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(9556)))), 1, 1);
                pdfGenerate.AddToCell2_Right((Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(9566)))), 1, 1);

                // The empty cell keeps the row at nine cells, so the eighth column stays blank and
                // the last value below lands in the ninth column.
                pdfGenerate.AddToCell2_Right("", 1, 1);

                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(874)), 1, 1);
            }

            // The table joins the section only after all rows are written, and NewSectionPage is
            // called last.
            pdfGenerate.AddInSection(table, chapter);

            pdfGenerate.NewSectionPage(chapter);
        }
    }
}
