/*
 * Builds the PDF section that lists employer-supplied materials and equipment as a six-column
 * table filled from the cached tender XML. Each public writer follows the same steps. It opens a
 * section in globalCache.chap and adds a large title and a project line built from the cached name
 * and number. It then calls GetTable for the header row, adds one body row per selected XML
 * element and a closing signature row, places the table in the section and starts a new page.
 * Fonts and cells are set through calls on pdfGenerate, so the order of those calls decides how
 * each cell looks.
 */
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;


namespace PdfReports
{
    public class GfsjPdfWriter
    {
        #region GetTable
        /// <summary>
        /// The relative widths 1:5:5:2:2:2 sum to 17, so the sequence column gets 1/17 of the width
        /// and each name column gets 5/17. The six header cells go through pdfGenerate rather than
        /// onto the returned table, so this must run before any body cells are added.
        /// </summary>
        private static PdfPTable GetTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimHei", 9f, 1);
            float[] array = new float[]
            {
                1f,
                5f,
                5f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, array);
            // iTextSharp repeats this first row at the top of each page the table spans.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("标段");
            pdfGenerate.AddToCell2("材料何设备名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("备注");
            return pdfPTable;
        }
        #endregion
        #region WriteGFSJNew
        public static void WriteGFSJNew(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("甲供材料设备一览表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "甲供材料设备一览表"), section);
            pdfGenerate.SetFont("SimHei", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称(招标代理机构)：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = GetTable(pdfGenerate);
            // The font is reset after GetTable so that the header font does not carry into the
            // body rows.
            pdfGenerate.SetFont("SimHei", 9f);
            // Reads ProClassList with no filter and numbers every element from 1 in document
            // order. The post-increment makes the first row show 1.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("Tenders/ProClassList/FieldItemInfo");
            int num1 = 1;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode node = xmlNodeList[i];
                XmlElement xe = (XmlElement)node;
                pdfGenerate.AddToCell2((num1++).ToString());
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("标段"), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("材料设备名称"), 1, 1);
                // The unit column and the remark column stay empty. Only the quantity goes through
                // ConvertFl.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute("数量")), 1, 1);
                pdfGenerate.AddToCell2_Right( "", 1, 1);

            }
            // Each body row adds exactly six cells. The signature cell passes 1, 5 and is followed
            // by one more cell, so the closing row also fills six columns if 5 is its span.
            pdfGenerate.AddToCell2("发包人(招标人)、招标代理机构、承包人(投标人)签字：", 1, 5);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion
        #region WriteGFSJ
        public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("甲供材料设备一览表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "甲供材料设备一览表"), section);
            pdfGenerate.SetFont("SimHei", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称(招标代理机构)：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = GetTable(pdfGenerate);
            pdfGenerate.SetFont("SimHei", 9f);
            // Reads ProSupList instead of ProClassList.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("Tenders/ProSupList/FieldItemInfo");
            int num1 = 1;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode node = xmlNodeList[i];
                XmlElement xe = (XmlElement)node;
                // Only elements whose 标段类型 is 投标标段 are listed, and num1 advances only for those.
                // If the first element is skipped, the second one shows 1, so the numbers stay
                // gapless.
                if (xe.GetAttribute("标段类型") == "投标标段")
                {
                    int num2 = num1++;
                    pdfGenerate.AddToCell2(num2.ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("标段"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("材料设备名称"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute("数量")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            pdfGenerate.AddToCell2("发包人(招标人)、招标代理机构、承包人(投标人)签字：", 1, 5);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion
    }
}
