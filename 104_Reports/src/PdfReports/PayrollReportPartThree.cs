/*
 * Renders a bill of quantities price table into a PDF section. WriteGclReport adds a title and a
 * project name line, takes the header table from CreateHeader, then walks the children of the
 * first ZhdjClsfb0100Data element found anywhere in the temporary document. Each Row child yields
 * a group line followed by one numbered item line per child of that Row. Cells go through
 * PDFGenerate without naming a table, so they reach the table CreateHeader returns. That table is
 * then added to the section before a new page starts.
 */
using System.Xml;
using System.Xml.Serialization;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
    public class PayrollReportPartThree
    {
        private static PdfPTable CreateHeader(PDFGenerate o)
        {
            o.SetFont("宋体", 9, Font.BOLD);
            // Eleven widths: six single header cells, then the five-column cost breakdown
            // sub-table.
            float[] x = { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable y = o.CreatePDFTable(11, x);
            y.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("工程量清单项目编码");
            o.AddToCell2("项目名称");
            o.AddToCell2("计量单位");
            o.AddToCell2("清单工程量");
            o.AddToCell2("金额(元)");
            // Five widths, one for each cost column; data lines leave all five blank.
            x =new float[] { 2f, 2f, 2f, 2f, 2f };
            PdfPTable A_0 = o.CreatePDFTable(x);
            A_0.AddCell(o.CreateCell2("其中", 1, 5));
            A_0.AddCell(o.CreateCell2("人工费"));
            A_0.AddCell(o.CreateCell2("材料费"));
            A_0.AddCell(o.CreateCell2("机械费用"));
            A_0.AddCell(o.CreateCell2("管理费"));
            A_0.AddCell(o.CreateCell2("利润"));
            // The five-column span brings the header row to eleven columns, the same count each
            // group and item line fills.
            o.AddToCell2(A_0, 1, 5);
            return y;
        }
        public static void WriteGclReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section A_1 = pdfGenerate.CreateSection("工程量清单报价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单报价表"), A_1);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC + "	 "), A_1);
            PdfPTable A_4 = CreateHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            // If no such element exists, the table holds only its header.
            XmlNode A_5 = globalCache.doc_temp.SelectSingleNode("//ZhdjClsfb0100Data");
            // Item numbering runs across all groups, so groups with 2 and 3 children give items 1
            // to 5. Group lines are not counted and show their own Value1.
            int xh = 1;
            if (A_5 != null)
            {
                foreach (XmlNode A_6 in A_5.ChildNodes)
                {
                    // The cast comes before the LocalName check, so every child of the data
                    // element must be an element; children not named Row are then skipped.
                    XmlElement A_7 = (XmlElement)A_6;
                    if (A_6.LocalName == "Row")
                    {
                        // Group line: Value1 as number, an empty code, Value2 as name, blank unit
                        // and quantity, Value8 as amount, then five blank cost cells, eleven cells
                        // in all.
                        pdfGenerate.AddToCell2(A_7.GetAttribute("Value1"));
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(A_7.GetAttribute("Value2"));
                        pdfGenerate.AddToCell2_Right("");
                        pdfGenerate.AddToCell2_Right("");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(A_7.GetAttribute("Value8")));
                        pdfGenerate.AddToCell2_Right("");
                        pdfGenerate.AddToCell2_Right("");
                        pdfGenerate.AddToCell2_Right("");
                        pdfGenerate.AddToCell2_Right("");
                        pdfGenerate.AddToCell2_Right("");
                        // Every child of a Row becomes an item line whatever its name, and the
                        // cast requires each child to be an element.
                        foreach (XmlNode A_8 in A_6.ChildNodes)
                        {
                            XmlElement A_9 = (XmlElement)A_8;
                            // Item line: running number, Value3 as code, Value4 as name, Value5 as
                            // unit, Value6 as quantity, Value8 as amount, then five blank cost
                            // cells.
                            pdfGenerate.AddToCell2((xh++).ToString());
                            pdfGenerate.AddToCell2(A_9.GetAttribute("Value3"));
                            pdfGenerate.AddToCell2_Left(A_9.GetAttribute("Value4"));
                            pdfGenerate.AddToCell2_Left(A_9.GetAttribute("Value5"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(A_9.GetAttribute("Value6")));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(A_9.GetAttribute("Value8")));
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right("");
                        }
                    }
                }
            }
            pdfGenerate.AddInSection(A_4, A_1);
            pdfGenerate.NewSectionPage(A_1);
        }
    }
}
