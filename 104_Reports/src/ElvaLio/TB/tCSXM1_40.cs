/*
 * Writes the priced "总价措施项目清单与计价表" section into the PDF. It opens a section with a centred title
 * and the project name, then builds a nine-column table through TableHeader. The table gets a
 * "组织措施" group row, one row per child element of Dwgcxx/Csxm/ZjCs in doc_temp, and a total row
 * whose amount comes from the Dwgcxx/Fywj/FywjMx entry whose Fyxlb is "2.2". Cells are appended
 * through pdfGenerate calls that name no table, so call order decides where each cell lands. The
 * table is then added to the section and a new page is started.
 */
using System;
using iTextSharp.text;
using System.Windows.Forms;


using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Xml;
using System.Xml.XPath;
using System.Web;
using System.Data.SqlClient;


namespace ElvaLio.TB
{
    /// <summary>
    /// 总价措施项目及计价表
    /// </summary>
    internal class tCSXM1_40
    {
        #region 总价措施项目及计价表
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            // Relative column widths summing to 23, so 序号 gets 1/23 of the table width and each of
            // the three wide columns gets 4/23.
            float[] width = new float[] { 1, 4, 4, 4, 2, 2, 2, 2, 2 };

            //pdf表格  9列
            PdfPTable table = pdfGenerate.CreatePDFTable(9, width);

            //表头重复
            table.HeaderRows = 1;

            //表头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");

            pdfGenerate.AddToCell2("计算基础");
            // The "\n" breaks the header text onto two lines inside the cell.
            pdfGenerate.AddToCell2("费率\n（%）");
            pdfGenerate.AddToCell2("金额\n（元）");

            pdfGenerate.AddToCell2("调整费率（%）");
            pdfGenerate.AddToCell2("调整后金额（元）");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

          
            //章节
            Section sec = pdfGenerate.CreateSection("总价措施项目清单与计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            //标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "总价措施项目清单与计价表"), sec);


            pdfGenerate.SetFont("宋体", 9);
            //脚注
            Phrase pGCmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk cPGCmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pGCmc, cPGCmc), sec);
           
            PdfPTable ptable = TableHeader(pdfGenerate);

            // The group row is nine cells, with only the third (项目名称) column holding the label.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("组织措施", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // SelectSingleNode returns null when the path is absent, and the loop below then
            // throws NullReferenceException on ChildNodes.
            XmlNode groupNode_Csxm = globalCache.doc_temp.SelectSingleNode("Dwgcxx/Csxm/ZjCs");
            decimal zjCs = 0;

            foreach (XmlNode node in groupNode_Csxm.ChildNodes)
            {
                // Every child must be an element; a comment or text node makes this cast throw
                // InvalidCastException.
                XmlElement ele = (XmlElement)node;
                pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                pdfGenerate.AddToCell2(ele.GetAttribute("Bm"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc"), 1, 1);

                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Solsatia"), 1, 1);
                decimal fl = 0;
                decimal.TryParse(ele.GetAttribute("Fl"), out fl);
                // Fl and Je are shown as formatted by ConvertFl and ConvertJE, and the two
                // adjustment columns after them stay blank.
                pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertFl(ele.GetAttribute("Fl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Je")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);

                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Bz"), 1, 1);
            }
            
            pdfGenerate.AddToCell2("合计", 1, 5);
            XmlNodeList fywjNodeList = globalCache.doc_temp.SelectNodes("Dwgcxx/Fywj/FywjMx");
            foreach (XmlNode zfnode in fywjNodeList)
            {
                XmlElement xe = (XmlElement)zfnode;
                // If several entries carry Fyxlb "2.2", the last one wins; with none, zjCs stays
                // 0.
                if (xe.GetAttribute("Fyxlb") == "2.2")
                {
                    // An empty Je counts as 0, but any other text that is not a decimal makes
                    // Convert.ToDecimal throw FormatException.
                    zjCs = System.Convert.ToDecimal(xe.GetAttribute("Je") == "" ? "0" : xe.GetAttribute("Je"));
                }
            }
            
            // Rounds half away from zero before formatting, so 1234.565 becomes 1234.57 rather
            // than the banker's-rounding 1234.56.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(zjCs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(ptable, sec);
            //分页
            pdfGenerate.NewSectionPage(sec);
        }
        #endregion
    }

}
