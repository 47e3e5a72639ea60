/*
 * Builds the bid-bond payment section of a PDF report as a six-column table read from the
 * temporary XML document in globalCache. Each data element directly under a Sheet gives a group
 * row. Its child elements give detail rows with a formatted amount, and a summary row closes each
 * group; a fixed grand-total label row ends the table. _CreateHeadTable creates the table and its
 * header before any rows are appended through pdfGenerate, and the table joins the section only at
 * the end. WriteJrgNew and WriteJrg have identical bodies.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports3
{
    /// <summary>
    /// Write the bid documents
    /// 输入参数：PDFGenerate pdfGenerate
    /// </summary>
    public class JrgReportWriter
    {

        /// <summary>
        /// Six columns with width ratio 1:4:2:2:2:2, so the name column takes 4/13 of the table
        /// width. The six bold header cells form the single header row that HeaderRows = 1 repeats
        /// across pages.
        /// </summary>
        static PdfPTable _CreateHeadTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSong_Light, 9, Font.BOLD);
            float[] widths = { 1, 4f, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标单位名称统一社会信用代码");
            pdfGenerate.AddToCell2("法定代表人 / 授权代表人身份证号");
            pdfGenerate.AddToCell2("支付事项");
            pdfGenerate.AddToCell2("金额（￥）");
            pdfGenerate.AddToCell2("到账时间");
            

            return table;
        }

        /// <summary>
        /// Write the bid documents
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteJrgNew(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("投标保证金缴纳情况", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.STSong_Light, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标保证金缴纳情况"), section);

            pdfGenerate.SetFont(BaseFont.STSong_Light, 9);
            Phrase p1 = pdfGenerate.CreatePhrase("所购买的招标文件");
            Chunk cBDMC = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      " + globalCache.strDwgcBH + "      标段招标文件");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, cBDMC), section);

            //內容1
            PdfPTable tIntro = _CreateHeadTable(pdfGenerate);
            // Back to regular 9-point text, since the header cells were written in bold.
            pdfGenerate.SetFont(BaseFont.STSong_Light, 9);

            //list:企业循环
            XmlNodeList qyNodes = globalCache.doc_temp.SelectNodes("DataGroups/DataGroup/Sheet/data");
            for (int i = 0; i < qyNodes.Count; i++)
            {
                XmlNode zbNode = qyNodes[i];
                XmlElement zbElement = (XmlElement)zbNode;
                // Group row: F_1 and left-aligned F_2, then four empty cells so the row fills all
                // six columns and the next row starts in the first column.
                pdfGenerate.AddToCell2(zbElement.GetAttribute("F_1"));
                pdfGenerate.AddToCell2_Left(zbElement.GetAttribute("F_2"), 1, 1);
                pdfGenerate.AddToCell2("");//F_3 直接忽略
                pdfGenerate.AddToCell2("");//F_6 直接忽略
                pdfGenerate.AddToCell2("");//F_7 直接忽略
                pdfGenerate.AddToCell2("");//F_8 直接忽略

                // Every child node must be an element, because each one is cast to XmlElement; a
                // comment or text node among the children would make the cast fail. Each child
                // yields one six-cell detail row.
                foreach (XmlNode xn in zbNode.ChildNodes)
                {
                    XmlElement zbsj = (XmlElement)xn;
                    pdfGenerate.AddToCell2(zbsj.GetAttribute("F_1"));
                    pdfGenerate.AddToCell2_Left(zbsj.GetAttribute("F_2"), 1, 1);
                    pdfGenerate.AddToCell2(zbsj.GetAttribute("F_3"));
                    // The F_4 amount is passed through PDFGenerate.ConvertJE and right-aligned in
                    // the fifth column.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zbsj.GetAttribute("F_4")), 1, 1);
                    pdfGenerate.AddToCell2("");//F_7 直接忽略
                    pdfGenerate.AddToCell2("");//F_8 直接忽略     

                }
               
                // Closing row for the group, labelled with the group's F_2; the empty cell after
                // it completes the row. No amount is summed here, so only the label text appears.
                pdfGenerate.AddToCell2(zbElement.GetAttribute("F_2") + "总计金额(大写)",1,5);
                pdfGenerate.AddToCell2("");
            }

            // Grand-total row holding fixed label text only; it is written once after all groups,
            // even when the XPath matched no data elements.
            pdfGenerate.AddToCell2("总计大写金额：（Chinese Capital）小写金额：（Symbols）",1,5);
            pdfGenerate.AddToCell2("");

            // Adding the table only now ensures that every group, detail and total row is already
            // in it.
            pdfGenerate.AddInSection(tIntro, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Write the bid documents
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            // Same steps as WriteJrgNew; a change to one needs the same change in the other to
            // keep both sections alike.
            Section section = pdfGenerate.CreateSection("投标保证金缴纳情况", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.STSong_Light, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标保证金缴纳情况"), section);

            pdfGenerate.SetFont(BaseFont.STSong_Light, 9);
            Phrase p1 = pdfGenerate.CreatePhrase("所购买的招标文件");
            Chunk cBDMC = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      " + globalCache.strDwgcBH + "      标段招标文件");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, cBDMC), section);

            //內容1
            PdfPTable tIntro = _CreateHeadTable(pdfGenerate);
            pdfGenerate.SetFont(BaseFont.STSong_Light, 9);

            //list:企业循环
            XmlNodeList qyNodes = globalCache.doc_temp.SelectNodes("DataGroups/DataGroup/Sheet/data");
            for (int i = 0; i < qyNodes.Count; i++)
            {
                XmlNode zbNode = qyNodes[i];
                XmlElement zbElement = (XmlElement)zbNode;
                pdfGenerate.AddToCell2(zbElement.GetAttribute("F_1"));
                pdfGenerate.AddToCell2_Left(zbElement.GetAttribute("F_2"), 1, 1);
                pdfGenerate.AddToCell2("");//F_3 直接忽略
                pdfGenerate.AddToCell2("");//F_6 直接忽略
                pdfGenerate.AddToCell2("");//F_7 直接忽略
                pdfGenerate.AddToCell2("");//F_8 直接忽略

                foreach (XmlNode xn in zbNode.ChildNodes)
                {
                    XmlElement zbsj = (XmlElement)xn;
                    pdfGenerate.AddToCell2(zbsj.GetAttribute("F_1"));
                    pdfGenerate.AddToCell2_Left(zbsj.GetAttribute("F_2"), 1, 1);
                    pdfGenerate.AddToCell2(zbsj.GetAttribute("F_3"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zbsj.GetAttribute("F_4")), 1, 1);
                    pdfGenerate.AddToCell2("");//F_7 直接忽略
                    pdfGenerate.AddToCell2("");//F_8 直接忽略     

                }
               
                pdfGenerate.AddToCell2(zbElement.GetAttribute("F_2") + "总计金额(大写)",1,5);
                pdfGenerate.AddToCell2("");
            }

            pdfGenerate.AddToCell2("总计大写金额：（Chinese Capital）小写金额：（Symbols）",1,5);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(tIntro, section);
            pdfGenerate.NewSectionPage(section);
        }

    }
}
