/*
 * Writes the same report section as the decimal-counter variant: a heading, a caption with
 * globalCache.strDwgcMC, then an eight-column table filled from cached DataRow nodes whose fbr_bs
 * is at least 5. CreateFbrClTable sets widths and the header row, WriteFbrCl appends the data rows
 * and places the table before a page break.
 */
#pragma warning disable
using System.Runtime.CompilerServices;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports3
{
    public class ReportWriter2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateFbrClTable(PDFGenerate pdfGenerate)
        {
            // create table start
            float[] FbrCltc = new float[] { 1, 4, 2, 2, 2, 2, 2, 2 };
            pdfGenerate.SetFont("10", 9);
            // Relative widths total 17, so the second column gets 4/17 of the width and every
            // other column 1/17 or 2/17.
            PdfPTable Fbrcl_table = pdfGenerate.CreatePDFTable(8, FbrCltc);
            // The single header row is repeated by iTextSharp when the table breaks across pages.
            Fbrcl_table.HeaderRows = 1;


            // These eight labels fix the column order that the data cells below must follow.
            pdfGenerate.AddToCell2("ÎÄĽţżéşĹ");
            pdfGenerate.AddToCell2("ŔŕĐÍ");
            pdfGenerate.AddToCell2("Ę×ČÎ¸ş˝ş˛ż");
            pdfGenerate.AddToCell2("ĐÖµŰ¸ş˝ş˛ż");
            pdfGenerate.AddToCell2("Ę±Ľä");
            pdfGenerate.AddToCell2("Ňł¸ö");
            pdfGenerate.AddToCell2("ıľłÉËüţä˛ą");
            pdfGenerate.AddToCell2("±¸×˘");

            // create table end
            return Fbrcl_table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            var fujian = pdfGenerate.CreateSection("ŃůÓŮ", 1, globalCache.chap);

            pdfGenerate.SetFont("10", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "ŃůÓŮ"), fujian);
            pdfGenerate.SetFont("10", 9);
            var tPhrase = pdfGenerate.CreatePhrase("ŐűŔíąé×éşĎĽŰ¸ń±íŁ ");
            var cell = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(tPhrase, cell), fujian);

            PdfPTable Fbrcl_table = CreateFbrClTable(pdfGenerate);

            XmlNodeList Fbrclinfo_node = globalCache.ReadNodes("Business[@pid='QD_MainDataInfo']/DataRow[@fbr_bs>='5']");

            // Row counter starting at 1 and incremented after each use, so three nodes are
            // numbered 1, 2 and 3.
            int row1 = 1;
            for (int row = 0; row < Fbrclinfo_node.Count; row++)
            {
                XmlNode xmlnode = Fbrclinfo_node[row];
                XmlElement xmlelement = (XmlElement)xmlnode;
                pdfGenerate.AddToCell2((row1++).ToString());
                pdfGenerate.AddToCell2(xmlelement.GetAttribute("wjdm") + "-" + xmlelement.GetAttribute("wjmc"), 0, "1", 1, 1);
                pdfGenerate.AddToCell2(xmlelement.GetAttribute("bp_qsgh"));
                // Both amount columns are passed through ConvertJE and right-aligned, while the
                // last three columns are left-aligned.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("je_jsq")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlelement.GetAttribute("je_nonspecialized")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlelement.GetAttribute("jsq_sjnd"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlelement.GetAttribute("db_client_info_cjrq"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlelement.GetAttribute("bz_reasoninfo"), 1, 1);
            }

            // The filled table is added to the section, then NewSectionPage ends the section's
            // page.
            pdfGenerate.AddInSection(Fbrcl_table, fujian);
            pdfGenerate.NewSectionPage(fujian);
        }
    }
}
