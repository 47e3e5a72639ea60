/*
 * Builds a PDF section listing committee members: a bold title, a project-name line, and then a
 * five-column table with one row for each user record that has ZT "0" and a UserGUID matching a
 * CLZGQKB entry in the temporary document. getTable writes the header row first. Body cells are
 * then pushed through pdfGenerate in column order, and the filled table is added to the section
 * before a new section page starts.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace App.Pdf
{
    public class ClzgSectionWriter
    {
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section pSection1 = pdfGenerate.CreateSection("各清标委员会成员情况", 1, globalCache.chap);
            pdfGenerate.SetFont("仿宋_GB2312", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "各清标委员会成员情况"), pSection1);

            pdfGenerate.SetFont("仿宋_GB2312", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            // The project name joins strDXGCMC and strDwgcMC with two spaces between them.
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "  " + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), pSection1);


            PdfPTable zlsjTable = getTable(pdfGenerate);



            // Every CLZGQKB entry is checked against every user. A user matched by two entries
            // therefore gets two rows, and an entry with no matching active user gets none.
            XmlNodeList mBJBList = globalCache.doc_temp.SelectNodes("TABLE/CLZGQKB");
            XmlNodeList mUserList = globalCache.ReadNodes(globalCache.TABLE_USER);
            // i numbers only the rows actually written, starting at 1.
            int i = 1;
            decimal money;
            money = 0;
            for (int fi = 0; fi < mBJBList.Count; fi++)
            {
                XmlElement prices = (XmlElement)mBJBList[fi];
                foreach (XmlNode xmlnode_user in mUserList)
                {
                    XmlElement xmlelement_user = (XmlElement)xmlnode_user;
                    if (xmlelement_user.GetAttribute("ZT") == "0" && prices.GetAttribute("UserGUID") == xmlelement_user.GetAttribute("UserGUID"))
                    {
                        // Each match adds exactly five cells in header order. An extra or missing
                        // cell would shift every later row across the columns.
                        pdfGenerate.AddToCell2(i.ToString());
                        pdfGenerate.AddToCell2_Left(xmlelement_user.GetAttribute("SubCompanyName") + xmlelement_user.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2(xmlelement_user.GetAttribute("ZGType"));
                        // An empty BMZJ counts as 0, while non-numeric text makes
                        // Convert.ToDecimal throw. money is overwritten for each row rather than
                        // summed.
                        money = Convert.ToDecimal(xmlelement_user.GetAttribute("BMZJ") == "" ? "0" : xmlelement_user.GetAttribute("BMZJ"));
                        // For example, 1234.565 rounds to 1234.57 before ConvertJE formats it.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(money, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlelement_user.GetAttribute("Note"), 1, 1);
                        i++;
                    }
                }
            }
            pdfGenerate.AddInSection(zlsjTable, pSection1);
            pdfGenerate.NewSectionPage(pSection1);
        }

        private static PdfPTable getTable(PDFGenerate o)
        {
            o.SetFont("仿宋_GB2312",9);
            // These are relative widths, so the name column gets six of the thirteen parts.
            float[] widths = { 1, 6, 2f, 2, 2 };
            PdfPTable zlsjTable = o.CreatePDFTable(5, widths);
            // The first row is marked as a header, which iTextSharp repeats when the table breaks
            // across pages.
            zlsjTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("姓名");
            o.AddToCell2("身份");
            o.AddToCell2("监审保证金 (元)");
            o.AddToCell2("备注");

            return zlsjTable;
        }
      }
}
