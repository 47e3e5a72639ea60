/*
 * Writes a section with a fixed heading, a label line that joins strDwgcMC and strDwgcBH between
 * two looked-up strings, and a four-column PdfPTable filled from the temp node
 * Table_20181227113045CWSB. The AddToCell2 calls name neither a table nor a position. Each row
 * must therefore emit exactly four cells in column order for the grid to line up. Group nodes
 * expand into a heading row followed by their children, and other nodes become single rows.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.DataBases;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;
using System.Data.OleDb;
using System.Xml;

namespace PdfReports3
{
    public class LXXM_New
    {
        private static readonly string XinYiSongTiJianTi = StringResources.StringTable.kq4RYwmW3S(0);

        private static PdfPTable CreatePDFTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(XinYiSongTiJianTi, 9, 1);
            float[] widths = { 1f, 4, 2, 2f };
            PdfPTable ptable = pdfGenerate.CreatePDFTable(4, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row whenever the table breaks onto
            // a new page. This writer therefore needs none of the FitPage paging that
            // PagedRowsWriter does.
            ptable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("×、发包人委托工程造价咨询人办理该工程清标、工程变更签证、工程计量造价确认等事宜。");
            pdfGenerate.AddToCell2("合同");
            pdfGenerate.AddToCell2("备注");
            return ptable;
        }

        public static void WriteLxxm(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont(XinYiSongTiJianTi, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), section);
            pdfGenerate.SetFont(XinYiSongTiJianTi, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("招标单位：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.kq4RYwmW3S(122) + globalCache.strDwgcBH + StringResources.StringTable.kq4RYwmW3S(128));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable ptable = CreatePDFTable(pdfGenerate);
            // Resets the body font, because CreatePDFTable leaves the bold header font active.
            pdfGenerate.SetFont(XinYiSongTiJianTi, 9);
            // If ReadNode_Temp returns null, the loop throws NullReferenceException. Each child
            // must also be an element, or the cast throws.
            XmlNode temp = globalCache.ReadNode_Temp("Table_20181227113045CWSB");
            foreach (XmlNode curNode in temp.ChildNodes)
            {
                XmlElement curEle = (XmlElement)curNode;
                // A TableItem_Group becomes a heading row: its number, its name and two blank
                // cells. One row follows for each direct child. Deeper nesting is not walked.
                if (curNode.LocalName == "TableItem_Group")
                {
                    pdfGenerate.AddToCell2(curEle.GetAttribute("F_XH"));
                    pdfGenerate.AddToCell2_Left(curEle.GetAttribute("F_XMMC"),1,1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (XmlNode childNode in curNode.ChildNodes)
                    {
                        XmlElement childEle = (XmlElement)childNode;
                        pdfGenerate.AddToCell2(childEle.GetAttribute("F_XH"));
                        pdfGenerate.AddToCell2_Left(childEle.GetAttribute("F_XMMC"),1,1);
                        pdfGenerate.AddToCell2(childEle.GetAttribute("F_BZ"));
                        // Amounts are passed as strings through ConvertJE. This table computes no
                        // total.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childEle.GetAttribute("F_HTJERMB")),1,1);
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(curEle.GetAttribute("F_XH"));
                    pdfGenerate.AddToCell2_Left(curEle.GetAttribute("F_XMMC"),1,1);
                    pdfGenerate.AddToCell2(curEle.GetAttribute("F_BZ"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(curEle.GetAttribute("F_HTJERMB")),1,1);
                }
            }

            pdfGenerate.AddInSection(ptable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
