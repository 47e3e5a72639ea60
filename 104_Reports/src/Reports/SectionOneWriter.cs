/*
 * Builds one PDF section holding the itemised bill table. WriteCsxm1 adds a titled section to the
 * cached chapter and writes the project name line. It then takes the nine-column table with its
 * header row from CreateTable and emits nine cells for each child element of QD_SC, keeping a
 * running total. A total row closes the table before the table goes into the section and a new
 * page starts. Cells are added through the generator with no column index, so each call's place in
 * the sequence decides its column.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace Reports
{
    //------------------------------------------------------------------
    //
    // 分部分项工程和单价措施项目清单与计价表
    //
    //------------------------------------------------------------------
    public class SectionOneWriter
    {
        //==========================================================
        //
        // 拟定表格
        //
        //==========================================================
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static private PdfPTable CreateTable(PDFGenerate oGenerate)
        {
            oGenerate.SetFont(Config.strJianTi, 9);

            // Widths are relative: out of a sum of 23, the number column gets 1/23 and each of the
            // three text columns 4/23.
            float[] widths = new float[] { 1, 4, 4, 4, 2, 2, 2, 2, 2 };
            PdfPTable oTable = oGenerate.CreatePDFTable(9, widths);
            oTable.HeaderRows = 1;  // 这一行不可少，否则无法跨页

            oGenerate.AddToCell2("编号");
            oGenerate.AddToCell2("名称");
            oGenerate.AddToCell2("项目特征");
            oGenerate.AddToCell2("工作内容");
            oGenerate.AddToCell2("计量单位");
            oGenerate.AddToCell2("工程量");
            oGenerate.AddToCell2("综合综合单价");
            oGenerate.AddToCell2("合价");
            oGenerate.AddToCell2("暂估价");

            return oTable;
        }


        //==========================================================
        //
        // 写文档: 分部分项工程和单价措施项目 (SheetCSXM_1)
        //
        //==========================================================
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section;

            section = pdfGenerate.CreateSection("分部分项工程和单价措施项目清单与计价表", 1, globalCache.chap);

            pdfGenerate.SetFont(Config.strJianTi, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程和单价措施项目清单与计价表"), section);
            pdfGenerate.SetFont(Config.strJianTi, 9);

            Phrase oPhrase = pdfGenerate.CreatePhrase("工程名称:");
            Chunk oChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " (标段: " + globalCache.strDwgcBH + ")");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(oPhrase, oChunk), section);

            PdfPTable oTable = CreateTable(pdfGenerate);

            // The node must exist and hold only element children: a missing node leaves this null,
            // and any other child kind fails the cast below.
            XmlNode xnMXQD_SC = globalCache.doc_temp.SelectSingleNode(@"//Root_Item/Project/QD_MX/QD_SC");
            decimal price = 0;
            int i = 1;
            foreach (XmlNode xmlNode in xnMXQD_SC.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;

                // Every item is listed, but only those whose F_ZGJSFYDW is not 不分摊 add to the
                // total. An empty F_ZHDJ counts as 0, while a non-numeric one makes
                // Convert.ToDecimal throw.
                if(xmlElement.GetAttribute("F_ZGJSFYDW") != "不分摊")
                    price += Convert.ToDecimal(xmlElement.GetAttribute("F_ZHDJ") == "" ? "0" : xmlElement.GetAttribute("F_ZHDJ"));

                // Post-increment numbers the rows 1, 2, 3 in document order.
                pdfGenerate.AddToCell2(i++.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("编号"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("F_XMTZ"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("GZNR"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("D_UNIT")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("F_ZHDJ")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }
            // 单张总价
            pdfGenerate.AddToCell2("合     计", 1, 5);
            // Rounding is half away from zero, so a sum of 12.345 prints as 12.35. The label and
            // the four cells after it must together fill the nine columns.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(oTable, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
