/*
 * Builds one section of a PDF report: a centered title, a labelled line made from two cached
 * strings, and an eight-column table with one row per XML element selected from the cached
 * document. WriteFbrCl drives the flow, calling CreateTableHeader for the header row and then
 * adding data cells. Fonts and cells are set through the shared PDFGenerate object, not on the
 * table, so each SetFont and AddToCell call affects what follows it, and the order of cell calls
 * decides which column each value lands in.
 */
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace PdfReports
{
    public class ItemDetailReport
    {
        /// <summary>
        /// Creates an eight-column table with relative widths of one part for the first column and
        /// four of seventeen for the second, then adds the eight header labels through o rather
        /// than through table. It also sets the 9-point font that stays in effect for the data rows
        /// the caller adds afterwards.
        /// </summary>
        private static PdfPTable CreateTableHeader(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont("仿宋_GB2312", 9);
            float[] widths = { 1f, 4f, 2f, 2f,  
                                    2f, 2f, 2f, 2f, };
            PdfPTable table = o.CreatePDFTable(8, widths);
            table.HeaderRows = 1;//设置表头，第二页会打印出来  

            o.AddToCell2("序号");

            o.AddToCell2("工作内容");
            o.AddToCell2("业绩及奖惩情况");
            o.AddToCell2("文件对应填报行");
            o.AddToCell2("有效期起始时间");
            o.AddToCell2("有效期结束时间");
            o.AddToCell2("人员类型");
            o.AddToCell2( "备注");

            return table;
        }


        public static void WriteFbrCl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string strDocStatisticsName = Localization.StringTable.sf2fZFPPWm(11048);
            Section chapter = pdfGenerate.CreateSection(strDocStatisticsName, 1, globalCache.chap);

            pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER,
                strDocStatisticsName), chapter);

            //基本信息的字体
            pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 9);

            Phrase ph;
            Chunk ck;

            ph = pdfGenerate.CreatePhrase(Localization.StringTable.sf2fZFPPWm(926));

            // The chunk joins the two cached values with two localized separator strings, and
            // AddChunk appends it to the label phrase so both print as one line.
            ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC
                + Localization.StringTable.sf2fZFPPWm(7136) + globalCache.strDwgcBH
                + Localization.StringTable.sf2fZFPPWm(7142));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), chapter);

            PdfPTable table = CreateTableHeader(pdfGenerate);

            

            // Each selected node is cast to XmlElement, so the query must select only elements or
            // the cast throws InvalidCastException; an empty result leaves a table with only its
            // header row.
            XmlNodeList xTemps = globalCache.doc_temp.SelectNodes(Localization.StringTable.sf2fZFPPWm(11158));
            for (int i = 0; i < xTemps.Count; ++i)
            {
                XmlNode node = xTemps[i];
                XmlElement elmTemp = (XmlElement)node;
                // Eight cell calls per element match the eight columns, and removing or adding one
                // would shift every later value into the wrong column. GetAttribute returns an
                // empty string for a missing attribute, so such a cell is left blank.
                pdfGenerate.AddToCell2(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(854)));
                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(1476)) + Localization.StringTable.sf2fZFPPWm(906) + elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(9524)), 1, 1);
                pdfGenerate.AddToCell2(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(1120)));

                // The next two values go through ConvertJE and are right aligned, unlike the text
                // columns around them.
                pdfGenerate.AddToCell2_Right((Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(9536)))), 1, 1);
                pdfGenerate.AddToCell2_Right((Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(9766)))), 1, 1);
                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(11024)), 1, 1);

                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(11036)), 1, 1);
               

                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute(Localization.StringTable.sf2fZFPPWm(874)), 1, 1);
            }

            // The table is added to the section only after every row has been filled.
            pdfGenerate.AddInSection(table, chapter);


            pdfGenerate.NewSectionPage(chapter);
    }
    }
}
