/*
 * Builds one PDF report section that lists items read from an XML node held in the report cache.
 * AppendReportSection creates the section and the six-column table, and AddItemRows then walks the
 * XML tree, appending six cells per item through oPDF. Only after that is the table placed in the
 * section and a new section page started. The rows are added between CreateReportTable and
 * AddInSection, so that order has to be kept.
 */
using System;
using System.Text;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Collections;
using System.Xml;

using LocalizedStrings;

namespace PdfReports
{
    partial class PdfReportBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateReportTable(PDFGenerate oPDF, ReportDialog.GlobalCache oC)
        {
            // 创建表
            float[] widths = { 2f, 5f, 2f, 4f, 2f, 2f };
            PdfPTable table = oPDF.CreatePDFTable(widths.Length, widths);
            TableEvent1 tableEvent = new TableEvent1(table, oPDF);
            table.TableEvent = tableEvent;

            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
            // the table spans.
            table.HeaderRows = 1;//第１行作为重复行
            table.SkipLastFooter = true;
            oPDF.SetFont(StringResources.GetString(2178), 18, 1);

            // The caption and the six column headings go into a separate table, which is passed to
            // AddToCell2_NoBorder with 1 and 6. The 6 matches the column count.
            PdfPTable oTable = oPDF.CreatePDFTable(widths);
            oTable.AddCell(oPDF.CreateCell2_NoBorder(StringResources.GetString(100138), 1, 6));

            oPDF.SetFont(StringResources.GetString(2178), 9);
            oTable.AddCell(oPDF.CreateCell2_NoBorder_Left(StringResources.GetString(99810) + oC.strXMMC + StringResources.GetString(99830) + oC.strDwgcMC, 1, 10));

            oPDF.SetFont(StringResources.GetString(2178), 9, 1);
            oTable.AddCell(oPDF.CreateCell2(StringResources.GetString(2282)));
            oTable.AddCell(oPDF.CreateCell2(StringResources.GetString(7130)));

            oTable.AddCell(oPDF.CreateCell2(StringResources.GetString(6688)));
            oTable.AddCell(oPDF.CreateCell2(StringResources.GetString(2302)));

            oTable.AddCell(oPDF.CreateCell2(StringResources.GetString(4164)));
            oTable.AddCell(oPDF.CreateCell2(StringResources.GetString(3304)));

            oPDF.AddToCell2_NoBorder(oTable, 1, 6);

            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AppendReportSection(PDFGenerate oPDF, ReportDialog.GlobalCache oC)
        {
            Section SectionFujian = oPDF.CreateSection(StringResources.GetString(98592), 1, oC.chap);
            PdfPTable Js = CreateReportTable(oPDF, oC);

            // This node is the root of the AddItemRows recursion.
            XmlNode Nodeo = oC.ReadNode_Temp(StringResources.GetString(100152));
            ArrayList wf = new ArrayList();
            AddItemRows(oPDF, oC, wf, Nodeo);

            // The table is added to the section only once every item row has been appended.
            oPDF.AddInSection(Js, SectionFujian);

            oPDF.NewSectionPage(SectionFujian);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddItemRows(PDFGenerate oPDF, 
            ReportDialog.GlobalCache oC,
            ArrayList wf, XmlNode Node1)
        {
           oPDF.SetFont(StringResources.GetString(2178), 9);

           // The walk is depth-first. Child groups selected with the same resource string as the
           // section title are processed before this node's own items, so nested rows print ahead
           // of the parent's rows.
           foreach (XmlNode Node2 in Node1.SelectNodes(StringResources.GetString(98592)))
            {
                AddItemRows(oPDF, oC, wf, Node2);
            }

            foreach (XmlNode Node2 in Node1.SelectNodes(StringResources.GetString(100200)))
            {
                XmlElement ele = (XmlElement)Node2;
                // The cells follow the header order, using the plain, Left and Right AddToCell2
                // variants for alignment.
                oPDF.AddToCell2(ele.GetAttribute(StringResources.GetString(2282)));

                oPDF.AddToCell2_Left(ele.GetAttribute(StringResources.GetString(7316)), 1, 1);

                oPDF.AddToCell2(ele.GetAttribute(StringResources.GetString(6688)));
                oPDF.AddToCell2_Left(ele.GetAttribute(StringResources.GetString(2302)), 1, 1);//要放在左边　

                double t = (Convert.ToDouble(ele.GetAttribute(
                    StringResources.GetString(8094)) == "" ? StringResources.GetString(66) : ele.GetAttribute(StringResources.GetString(8094))));
                // Halves are rounded away from zero at two decimals, so 1.125 becomes 1.13 rather
                // than 1.12. The result is then formatted with resource 99958.
                oPDF.AddToCell2_Right(Math.Round(t, 2, MidpointRounding.AwayFromZero).ToString(StringResources.GetString(99958)), 1, 1);

                oPDF.AddToCell2_Left(ele.GetAttribute(StringResources.GetString(3304)), 1, 1);
            }
        }
    }
}
