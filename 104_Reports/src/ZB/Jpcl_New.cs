/*
 * Builds a material price table section. WriteXpscl adds a title and a project-name line to a new
 * section of globalCache.chap and gets an 11-column table from TableHeader. It then writes one row
 * per Dwgcxx/JpCl/JpClMx element of globalCache.doc_temp, adds the table to the section and starts
 * a new page. Font and cell calls all go through the shared pdfGenerate, so their order decides
 * each cell's style.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace ZB
{
    class Jpcl_New
    {
        /// <summary>
        /// Sets a bold 9-point font and returns an 11-column table holding the column titles.
        /// HeaderRows = 1 repeats that row on every page. The widths are relative, so the name
        /// column (4) is four times as wide as the index column (1).
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            float[] w = new float[] { 1f, 4f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable jpclTableHeader = pdfGenerate.CreatePDFTable(11, w);
            jpclTableHeader.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("型号规格等\r特殊要求");
            pdfGenerate.AddToCell2("计量\r单位");
            pdfGenerate.AddToCell2("权重");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("来源");
            pdfGenerate.AddToCell2("产地");
            pdfGenerate.AddToCell2("厂家");
            pdfGenerate.AddToCell2("备注");
            return jpclTableHeader;
        }
        public static void WriteXpscl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section sec = pdfGenerate.CreateSection("需评审材料价格表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "需评审材料价格表"), sec);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phr1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr1, gcmc), sec);

            PdfPTable jpclTableHeader = TableHeader(pdfGenerate);
            // Resets to regular 9-point, because TableHeader left the font bold.
            pdfGenerate.SetFont("宋体", 9);
            XmlNodeList jpclList = globalCache.doc_temp.SelectNodes("Dwgcxx/JpCl/JpClMx");
            // Each element yields exactly 11 cells, which is one full row. With no matches the
            // table holds only its header row.
            for (int i = 0; i < jpclList.Count; i++)
            {
                XmlNode node_jpcl = jpclList[i];
                XmlElement ele_jpcl = (XmlElement)node_jpcl;
                pdfGenerate.AddToCell2(ele_jpcl.GetAttribute("Xh"));
                pdfGenerate.AddToCell2_Left(ele_jpcl.GetAttribute("Mc"), 1, 1);
                pdfGenerate.AddToCell2_Left(ele_jpcl.GetAttribute("Ggxh"), 1, 1);
                pdfGenerate.AddToCell2(ele_jpcl.GetAttribute("Dw"));
                // Numeric columns pass through ConvertJE and are right-aligned, while text columns
                // are left-aligned.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_jpcl.GetAttribute("Qz")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_jpcl.GetAttribute("Sl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele_jpcl.GetAttribute("Dj")), 1, 1);
                pdfGenerate.AddToCell2_Left(ele_jpcl.GetAttribute("Ly"), 1, 1);
                pdfGenerate.AddToCell2_Left(ele_jpcl.GetAttribute("Cd"), 1, 1);
                pdfGenerate.AddToCell2_Left(ele_jpcl.GetAttribute("Gys"), 1, 1);
                pdfGenerate.AddToCell2_Left(ele_jpcl.GetAttribute("Bz"), 1, 1);
            }
            // The table is added only after every row is written.
            pdfGenerate.AddInSection(jpclTableHeader, sec);

            pdfGenerate.NewSectionPage(sec);
        }
    }
}
