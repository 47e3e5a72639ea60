/*
 * Renders the bill-of-quantities summary as an eight-column PDF table in its own section, with one
 * row for each Prj_Section step of the project XML. WriteQcfl writes the heading and unit-project
 * lines and has CreatePDFTableQcfl build the header row. It then adds the title, five amounts
 * formatted by ConvertJE and the tenderYLJ value for each matching step, adds the table to the
 * section and starts a new page.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports.Tables
{
    //工程量清单
    //获取单位工程标段section内容
    public class QcflSection
    {
        #region Private Methods

        /// <summary>
        /// Builds the eight-column header: number, name, a nested five-column block of amount
        /// headings, and the reserve column.
        /// </summary>
        private static PdfPTable CreatePDFTableQcfl(PDFGenerate o)
        {
            o.SetFont(Fonts.BASE_YAHEI_FONT, 10.0F, Font.BOLD);
            // The name column is five times the width of the number column. Together the last six
            // columns take 12 of the 17 width units.
            float[] widths = {1f, 5f, 2f, 2f, 2f, 2f, 2f, 2F}; //column width
            PdfPTable tableLayout = o.CreatePDFTable(8, widths); //创建pdf格
            tableLayout.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("项目名称");
            float[] widthsq = {2f, 2f, 2f, 2f, 2f};
            // The nested table carries a title row over its five sub-headings. Placed with 1, 5,
            // it has to occupy five outer columns so that 1 + 1 + 5 + 1 fills all eight.
            PdfPTable tableq = o.CreatePDFTable(widthsq);
            PdfPCell cell;
            cell = o.CreateCell2("拦标价（元）", 1, 5);
            tableq.AddCell(cell);
            tableq.AddCell(o.CreateCell2("合计"));
            tableq.AddCell(o.CreateCell2("分部分项工程费"));
            tableq.AddCell(o.CreateCell2("措施项目费"));
            tableq.AddCell(o.CreateCell2("其他项目费"));
            tableq.AddCell(o.CreateCell2("规费"));
            // The nested table fills the header cell positions between 项目名称 and 预留金, matching the
            // five amount cells that each data row writes.
            o.AddToCell2(tableq, 1, 5);
            o.AddToCell2("预留金（元）");

            return tableLayout;
        }

        #endregion

        #region Public Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteQcfl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlElement element)
        {
            //节点，大小，序号
            Section sectionQcfl = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont(Fonts.BASE_YAHEI_FONT, 18.0F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,
                "工程量清单"), sectionQcfl);
            pdfGenerate.SetFont(Fonts.BASE_YAHEI_FONT, 9.0F);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同段："), sectionQcfl);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程编码：" + globalCache.strDwgcBH), sectionQcfl);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程名称：" + globalCache.strDwgcMC), sectionQcfl);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同段："), sectionQcfl);
            PdfPTable perTable = CreatePDFTableQcfl(pdfGenerate);
            pdfGenerate.SetFont(Fonts.BASE_YAHEI_FONT, 9.0f);
            //循环获取节点
            int i = 1;
            // Only step elements directly under stepper children of element are read, so the cast
            // to XmlElement always succeeds.
            XmlNodeList xlistVj = element.SelectNodes("stepper/step");
            for (int j = 0; j < xlistVj.Count; j++)
            {
                XmlNode xn = xlistVj[j];
                //转化成xmlelement
                var xe = (XmlElement) xn;
                if (xe.GetAttribute("className") == "Prj_Section") //标段
                {
                    // Every row adds exactly eight cells to stay aligned with the eight-column
                    // header.
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("title"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("tendergDLBJJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("tendergCBMJJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("tendergDLBGLF")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("tendergJESH")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("tendergQTBGLF")), 1, 1);
                    // Unlike the five amounts, the reserve value is written as-is without
                    // ConvertJE and is left-aligned.
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("tenderYLJ"), 1, 1);
                }
            }

            // The table joins the section only after all rows have been added.
            pdfGenerate.AddInSection(perTable, sectionQcfl);
            pdfGenerate.NewSectionPage(sectionQcfl);
        }

        #endregion
    }
}
