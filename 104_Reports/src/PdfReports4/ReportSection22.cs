using System.Xml;
using System.Data.SQLite;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using System.Windows.Forms;

using System.Data.OleDb;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports4
{
    public class ReportSection22
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable PDFTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            //生成表格
            pdfGenerate.SetFont("宋体", 9);
            // These relative widths span the nine columns: 1 for the serial number, 4 each for the
            // name, location and unit columns, and 2 each for the remaining five.
            float[] widths = new float[] { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            // The first row is the header, and iTextSharp repeats it on every page the table
            // spills onto.
            table.HeaderRows = 1;
            //设置表格标题
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程名称");
            pdfGenerate.AddToCell2("建设地点");
            pdfGenerate.AddToCell2("建设单位");
            pdfGenerate.AddToCell2("建设规模");
            pdfGenerate.AddToCell2("投资(万元)");
            pdfGenerate.AddToCell2("建设年限");
            pdfGenerate.AddToCell2("其中合同\r\n工期(月)");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        /// <summary>
        /// 写入项目情况填报表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

          
            //写入章节题目
            Section section_Csxm1 = pdfGenerate.CreateSection("三　新建项目情况填报表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "三　新建项目情况填报表"), section_Csxm1);


            //写入明细表段落
            pdfGenerate.SetFont("宋体", 9);
            Phrase x_DWMCName_Csxm1 = pdfGenerate.CreatePhrase("建设单位名称：");
            Chunk x_DWMCvalue_Csxm1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(x_DWMCName_Csxm1, x_DWMCvalue_Csxm1), section_Csxm1);



            //写入明细表表头
            PdfPTable table_Csxm1 = PDFTable(pdfGenerate);

            XmlNode root_new2 = globalCache.doc_temp.SelectSingleNode("XML/DATA");


            // CATALOG children are groups whose own children each become a row. Every other child
            // is one row on its own. Groups and single projects are flattened into a single list
            // of rows.
            foreach (XmlNode nodechild in root_new2.ChildNodes)
            {
                XmlElement xenode = (XmlElement)nodechild;
                if (nodechild.LocalName == "CATALOG")
                {
                    foreach (XmlElement cy in nodechild.ChildNodes)
                    {



                        pdfGenerate.AddToCell2(cy.GetAttribute("SERIALNUMBER"));
                        pdfGenerate.AddToCell2(cy.GetAttribute("PROJECTNAME"));
                        pdfGenerate.AddToCell2_Left(cy.GetAttribute("ADDRESS"), 1, 1);
                        pdfGenerate.AddToCell2_Left(cy.GetAttribute("BUILDUNIT"), 1, 1);
                        // BUILDSCALE alone is passed through PDFGenerate.ConvertJE and
                        // right-aligned. The next three cells stay blank for investment,
                        // construction years and contract period.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cy.GetAttribute("BUILDSCALE")), 1, 1);

                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Left(cy.GetAttribute("REMARK"), 1, 1);



                    }
                }
                else
                {



                    pdfGenerate.AddToCell2(xenode.GetAttribute("SERIALNUMBER"));
                    pdfGenerate.AddToCell2(xenode.GetAttribute("PROJECTNAME"));
                    pdfGenerate.AddToCell2_Left(xenode.GetAttribute("ADDRESS"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xenode.GetAttribute("BUILDUNIT"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xenode.GetAttribute("BUILDSCALE")), 1, 1);

                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);

                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left(xenode.GetAttribute("REMARK"), 1, 1);
                }

            }

            // The 5 given with the label plus the four blank cells cover the nine columns, leaving
            // the totals row empty apart from its label.
            pdfGenerate.AddToCell2("合　　　　　计", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);


            //添加到章节        
            pdfGenerate.AddInSection(table_Csxm1, section_Csxm1);

            pdfGenerate.NewSectionPage(section_Csxm1);
        }


    }
}
