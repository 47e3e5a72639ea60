/*
 * Writes one report section holding a seven-column table with one row per element of a cached node
 * list. WriteCbrgycl builds the section and its heading lines, calls GetGYLTable for the header
 * row, then adds the data cells. The cell calls don't pass the table, so they rely on pdfGenerate
 * filling the table it created last. The section is given the table only after all rows are in.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace App.Reporting
{
    public class ItemListSection
    {

        #region 私有方法

        /// <summary>
        /// 创建表格及表头
        /// </summary>
        /// <param name="pdfGenerate"></param>
        private static PdfPTable GetGYLTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringResources.GetString(1366), 9f, 1);
            float[] widths = new float[] { 2f, 4f, 3f, 2f, 2f, 2f, 2f };
            PdfPTable gylTable = pdfGenerate.CreatePDFTable(7, widths);
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(1374));
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(7490));
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(4310));
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(3882));
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(3336));
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(3910));
            pdfGenerate.AddToCell2(StringResources.StringResources.GetString(5178));
            return gylTable;
        }
        #endregion

        #region 公共方法

        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCbrgycl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            // The section is created under the shared chapter in globalCache.chap, so that chapter
            // must exist before this method runs.
            Section chapter = pdfGenerate.CreateSection(StringResources.StringResources.GetString(7510), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringResources.GetString(1366), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringResources.GetString(7510)), chapter);
            pdfGenerate.SetFont(StringResources.StringResources.GetString(1366), 9f);
            // The same paragraph text is written above and below the project-name line built from
            // strDwgcMC.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringResources.GetString(4042)), chapter);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringResources.GetString(1454) + globalCache.strDwgcMC), chapter);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringResources.GetString(4042)), chapter);
            PdfPTable gylTable = GetGYLTable(pdfGenerate);
            // Body rows use the font call without the third argument that the header used.
            pdfGenerate.SetFont(StringResources.StringResources.GetString(1366), 9f);
            XmlNodeList OtherListNodes = globalCache.ReadNodes(StringResources.StringResources.GetString(7538));
            // Each element yields exactly seven cells in column order, and a different count would
            // shift every later cell. The fifth and sixth values pass through ConvertJE and go
            // into right-aligned cells, while the second, third, fourth and seventh values go into
            // left-aligned cells.
            for (int i = 0; i < OtherListNodes.Count; i++)
            {
                XmlNode nodeChild = OtherListNodes[i];
                XmlElement eleGYL = (XmlElement)nodeChild;
                pdfGenerate.AddToCell2(eleGYL.GetAttribute(StringResources.StringResources.GetString(1520)));
                pdfGenerate.AddToCell2_Left(eleGYL.GetAttribute(StringResources.StringResources.GetString(1528)), 1, 1);
                pdfGenerate.AddToCell2_Left(eleGYL.GetAttribute(StringResources.StringResources.GetString(4484)), 1, 1);
                pdfGenerate.AddToCell2_Left(eleGYL.GetAttribute(StringResources.StringResources.GetString(3492)), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleGYL.GetAttribute(StringResources.StringResources.GetString(4116))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleGYL.GetAttribute(StringResources.StringResources.GetString(5958))), 1, 1);
                pdfGenerate.AddToCell2_Left(eleGYL.GetAttribute(StringResources.StringResources.GetString(5302)), 1, 1);
            }
            // The table is added to the section only once every row has been filled.
            pdfGenerate.AddInSection(gylTable, chapter);
            pdfGenerate.NewSectionPage(chapter);
        }

        #endregion
    }
}
