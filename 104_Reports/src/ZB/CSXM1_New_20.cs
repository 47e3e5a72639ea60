/*
 * Writes the expert-list section of the report: a centered heading, a project line, then a
 * four-column table whose header GetZBTable creates on the shared PDFGenerate object. The body
 * rows are appended to that same table by later AddToCell2 calls, so the header must be built
 * first and the table added to the section last. Each 评标专家信息 Factor element in
 * globalCache.doc_temp gives a group heading, numbered rows for its present experts and a closing
 * row.
 */
using System.Data.SqlClient;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ZB
{
    public class CSXM1_New_20
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable GetZBTable(PDFGenerate o)
        {
            o.SetFont("微软雅黑", 9, 1);
            // Relative widths 1:3:6:2 out of 12 give the name column a quarter and the group
            // column half of the width.
            float[] widths = new float[] { 1, 3, 6, 2 };
            PdfPTable table = o.CreatePDFTable(4, widths);
            // The first row, the four headers below, is repeated by iTextSharp on each page the
            // table breaks onto.
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("姓名");   //小标题
            o.AddToCell2("职务");
            o.AddToCell2("类别");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section secsx = pdfGenerate.CreateSection("专家名单", 1, globalCache.chap);
            pdfGenerate.SetFont("微软雅黑", 18, 1);  //设置字体
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "专家名单"), secsx);

            pdfGenerate.SetFont("微软雅黑", 9);  //设置字体

            //* 工程建设项目名称 *分包* 标段 专家登记表  //
            Phrase txtprase = pdfGenerate.CreatePhrase("工程建设项目名称 ");
            Chunk projectname = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " " + globalCache.strDwgcBH + " 专家登记表");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(txtprase, projectname), secsx);
            ///序号、姓名、职务、类别 //
            PdfPTable tableTitle = GetZBTable(pdfGenerate);
            pdfGenerate.SetFont("微软雅黑", 9);  //设置字体
            string xmltpye = "评标专家信息";
            // If no Factor element matches, the table keeps only its header.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("/projectInfo/Factor[@名称='" + xmltpye + "']");
            foreach (XmlNode xn in nodeList)
            {
                XmlElement xe = (XmlElement)xn;

                pdfGenerate.AddToCell2(xe.GetAttribute("评标编号") + "(专家组号)" + xe.GetAttribute("专家组名称"), 1, 4);
                // Numbers restart at 1 for each group and count only listed experts: children
                // flagged 1, 0, 1 are shown as 1 and 2.
                int num = 1;
                foreach (XmlNode xnz in xn.ChildNodes)
                {
                    XmlElement xez = (XmlElement)xnz;
                    if (xez.GetAttribute("isExists") == "1")
                    {
                        pdfGenerate.AddToCell2(num.ToString());
                        pdfGenerate.AddToCell2(xez.GetAttribute("姓名"));
                        pdfGenerate.AddToCell2_Left(xez.GetAttribute("专家组名称"), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        num++;
                    }
                }
                // Each group ends with a four-cell row: two blanks, a text cell and a blank right
                // cell.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("代表性别：  参与时间：  ");
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            // Added only after every cell is in, then the section ends on a new page.
            pdfGenerate.AddInSection(tableTitle, secsx);
            pdfGenerate.NewSectionPage(secsx);

        }
    }
}
