/*
 * Builds one PDF section listing the lump-sum measure items. WriteCsxm2 writes the title and the
 * project line, switching font between the label and the name. It then gets an eight-column table
 * from CreateTable, whose last two header columns come from a nested two-column table. Rows come
 * from QD_ZJHJ2 in the cached XML: a Group child contributes one row per element inside it, and
 * any other child is itself one row. Both cases emit the same eight cells and add their AQWMSGF_合计
 * to the total that fills the closing row.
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
    // 总价措施项目(其中安全文明施工费)清单与计价表
    //
    //------------------------------------------------------------------
    public class SectionTwoWriter
    {
        //==========================================================
        //
        // 拟定表格
        //
        //==========================================================
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static private PdfPTable CreateTable(PDFGenerate oGenerate)
        {
            // This font applies to the header cells only; WriteCsxm2 switches to size 10 without
            // the extra argument before writing the data rows.
            oGenerate.SetFont(Config.strJianTi, 10, 1);

            float[] widths = new float[] { 1, 3, 3, 5, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable oTable = oGenerate.CreatePDFTable(8, widths);
            oTable.HeaderRows = 1;  // 这一行不可少，否则无法跨页

            oGenerate.AddToCell2("编号");
            oGenerate.AddToCell2("名称");
            oGenerate.AddToCell2("项目特征");
            oGenerate.AddToCell2("工作内容");
            oGenerate.AddToCell2("计量单位");
            oGenerate.AddToCell2("工程量");

            // The nested table supplies the last two header columns: a 其中 cell spanning both of
            // its columns sits above the two amount labels. Adding it across two outer columns
            // makes six plus two, filling the eight widths.
            float[] widths1 = new float[] { 2, 2 };
            PdfPTable datatable1 = oGenerate.CreatePDFTable(widths1);
            datatable1.AddCell(oGenerate.CreateCell2("其中", 1, 2));
            datatable1.AddCell(oGenerate.CreateCell2("暂估价(元)"));
            datatable1.AddCell(oGenerate.CreateCell2("专业工程暂估价(元)"));
            oGenerate.AddToCell2(datatable1, 1, 2);

            return oTable;
        }



        //==========================================================
        //
        // 写文档: 总价措施项目 (SheetCSXM_2)
        //
        //==========================================================
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public void WriteCsxm2(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section;

            section = pdfGenerate.CreateSection("总价措施项目(其中安全文明施工费)清单与计价表", 1, globalCache.chap);

            pdfGenerate.SetFont(Config.strJianTi, 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "总价措施项目(其中安全文明施工费)清单与计价表"), section);
            pdfGenerate.SetFont(Config.strJianTi, 12, 1);

            Phrase oPhrase = pdfGenerate.CreatePhrase("工程名称:");
            // The font changes between the phrase and the chunk, so the label and the project name
            // are set in different styles.
            pdfGenerate.SetFont(Config.strJianTi, 12);
            Chunk oChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + " (标段: " + globalCache.strDwgcBH + ")");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(oPhrase, oChunk), section);

            PdfPTable oTable = CreateTable(pdfGenerate);

            pdfGenerate.SetFont(Config.strJianTi, 10);
            XmlNode xnMXQD_SC = globalCache.doc_temp.SelectSingleNode(@"//Root_Item/Project/QD_MX/QD_ZJHJ2");
            decimal price = 0;
            foreach (XmlNode xmlNode in xnMXQD_SC.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;

                // Grouped items sit one level deeper. Both branches must write exactly eight cells
                // per item, or every later row shifts by a column.
                if (xmlNode.LocalName == "Group")  // 如果是按层分类
                {
                    // The foreach casts every child to XmlElement, so a Group must contain only
                    // elements.
                    foreach (XmlElement ChildElement in xmlNode.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(ChildElement.GetAttribute("AQWMSGF_编号"));
                        pdfGenerate.AddToCell2(ChildElement.GetAttribute("AQWMSGF_名称"));
                        pdfGenerate.AddToCell2_Left(ChildElement.GetAttribute("AQWMSGF_项目特征"), 1, 1);
                        pdfGenerate.AddToCell2_Left(ChildElement.GetAttribute("AQWMSGF_工作内容"), 1, 1);
                        pdfGenerate.AddToCell2(ChildElement.GetAttribute("AQWMSGF_计量单位"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ChildElement.GetAttribute("AQWMSGF_工程量")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ChildElement.GetAttribute("AQWMSGF_金额")), 1, 1);
                        // An empty AQWMSGF_合计 adds 0; a non-numeric value makes Convert.ToDecimal
                        // throw before the row's last cell is written.
                        price += Convert.ToDecimal(ChildElement.GetAttribute("AQWMSGF_合计") == "" ? "0" : ChildElement.GetAttribute("AQWMSGF_合计"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ChildElement.GetAttribute("AQWMSGF_合计")), 1, 1);
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("AQWMSGF_编号"));
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("AQWMSGF_名称"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("AQWMSGF_项目特征"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("AQWMSGF_工作内容"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("AQWMSGF_计量单位"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("AQWMSGF_工程量")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("AQWMSGF_金额")), 1, 1);
                    price += Convert.ToDecimal(xmlElement.GetAttribute("AQWMSGF_合计") == "" ? "0" : xmlElement.GetAttribute("AQWMSGF_合计"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("AQWMSGF_合计")), 1, 1);
                }
            }
            // The label and the single total cell after it must together fill the eight columns.
            pdfGenerate.AddToCell2("合     计", 1, 7);
            // Math.Round without a mode rounds half to even, so 12.345 becomes 12.34, unlike the
            // away-from-zero rounding used for the itemised bill.
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(Math.Round(price, 2).ToString()));

            pdfGenerate.AddInSection(oTable, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
