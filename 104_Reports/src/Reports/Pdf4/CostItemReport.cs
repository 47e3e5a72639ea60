/*
 * Builds one PDF section holding a four-column table of cost entries read from the cached XML
 * template, with a total row at the end. WriteCsxm1 opens the section under globalCache.chap,
 * writes the title and the name/number line, then calls CreateCsxm1Table and writes cells through
 * pdfGenerate. pdfGenerate keeps the current font and table between calls, so each SetFont must
 * come before the text it styles. Amounts are summed as entries are written.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Xml;
using iTextSharp.text;
using PdfWriterDialog2;

namespace Reports.Pdf4
{
    public class CostItemReport
    {
        /// <summary>
        /// Creates a table with relative column widths 3:5:2:2 and writes its header cells. The
        /// cells go through o rather than the returned table, so the table must be created before
        /// they are added.
        /// </summary>
        private static PdfPTable CreateCsxm1Table(PDFGenerate o)
        {
            o.SetFont(PDFGenerate.HeiTi, 9f);
            float[] arrtableWithsdwgcchluwduan =new float[] { 3, 5, 2, 2 };
            PdfPTable pdfTabletableWithsdwgcchluwduan = o.CreatePDFTable(4, arrtableWithsdwgcchluwduan);
            // Marks the first row as the header, so iText repeats it on every page the table
            // spans.
            pdfTabletableWithsdwgcchluwduan.HeaderRows = 1;
            o.AddToCell2("工程子目名称");
            o.AddToCell2("");
            o.AddToCell2("合价（元）");
            o.AddToCell2("估算有关说明");
         
            return pdfTabletableWithsdwgcchluwduan;
        }
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sectionCsxm1 = pdfGenerate.CreateSection("单位工程承包项目汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.HeiTi, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程承包项目汇总表"), sectionCsxm1);
            pdfGenerate.SetFont(PDFGenerate.HeiTi, 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("  ");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  编号 " + globalCache.strDwgcBH + "  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sectionCsxm1);

            PdfPTable pdfTablesdwgcchluwduanList = CreateCsxm1Table(pdfGenerate);
            //合价
            double dtotalhejia = 0.0;


            // Each child is handled as an XmlElement. A child named row is a group whose own child
            // elements are the entries. Any other child is itself an entry, and both branches
            // write the same four cells.
            System.Xml.XmlNode node = globalCache.ReadNode_Temp("单位工程承包项目汇总表");
            foreach (XmlNode xn1 in node.ChildNodes)//遍历所有子节点
            {
                XmlElement xe = (XmlElement)xn1;//将子节点类型转换为XmlElement类型


                if (xn1.LocalName == "row")
                {
                    foreach (XmlElement xmlE1 in xn1.ChildNodes)
                    {
                        // Only entries whose isxiaoji is "否" are written and summed; any other
                        // entry neither appears nor counts. An empty zhaotoubiaosheji adds 0, so
                        // "120.5", "" and "79.5" sum to 200.
                        if (xmlE1.GetAttribute("isxiaoji") == "否")
                        {
                            dtotalhejia = dtotalhejia + Convert.ToDouble((xmlE1.GetAttribute("zhaotoubiaosheji") == "") ? "0" : xmlE1.GetAttribute("zhaotoubiaosheji"));
                            pdfGenerate.AddToCell2(xmlE1.GetAttribute("xiangmumingcheng"));
                            pdfGenerate.AddToCell2_Left(xmlE1.GetAttribute("xiahuaxian"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlE1.GetAttribute("zhaotoubiaosheji")), 1, 1);
                            pdfGenerate.AddToCell2_Left(xmlE1.GetAttribute("shuoming"), 1, 1);
                        }
                    }
                }
                else
                {
                    if (xe.GetAttribute("isxiaoji") == "否")
                    {
                        dtotalhejia = dtotalhejia + Convert.ToDouble((xe.GetAttribute("zhaotoubiaosheji") == "") ? "0" : xe.GetAttribute("zhaotoubiaosheji"));
                        pdfGenerate.AddToCell2(xe.GetAttribute("xiangmumingcheng"));
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("xiahuaxian"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("zhaotoubiaosheji")), 1, 1);
                        pdfGenerate.AddToCell2_Left(xe.GetAttribute("shuoming"), 1, 1);
                    }

                }

            }
            // The label cell's extra span lets label, amount and the blank description cell fill
            // all four columns.
            pdfGenerate.AddToCell2("合计", 1, 2);
            // Rounds away from zero rather than to even, so a sum of 0.125 shows as 0.13, not
            // 0.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dtotalhejia, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfTablesdwgcchluwduanList, sectionCsxm1);

            pdfGenerate.NewSectionPage(sectionCsxm1);
        }
    }
}
