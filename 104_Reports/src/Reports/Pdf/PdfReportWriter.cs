/*
 * Lays out an eleven-column cost-summary table for a PDF report. One part writes the header cells
 * and the other writes one row of cells for each selected XML node. Both write cells through the
 * same PDFGenerate instance and use the same column order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace Reports.Pdf
{
    public partial class PdfReportWriter
    {
        /// <summary>
        /// Sets the font before adding any cells, so the header text uses size 9 of this font.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("仿宋_GB2312", 9, 1);

            //参数定义: 列数=11列 , width[]= 宽度
            float[] width = { 3f, 4f, 5f, 3f, 3f, 2f, 2f, 2f, 2f, 2f, 2f };
            // The width array has one entry per column, so it must keep eleven values to match the
            // column count passed here.
            iTextSharp.text.pdf.PdfPTable table20 = pdfGenerate.CreatePDFTable(11, width);
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // when the table runs across pages.
            table20.HeaderRows = 1;

            // Header labels follow the same column order as the attributes read in FbfxhzRows, so
            // a change to one order needs the same change to the other.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("小计（元）");
            pdfGenerate.AddToCell2("土建工程");
            pdfGenerate.AddToCell2("给排水工程");
            pdfGenerate.AddToCell2("暖通空调工程");
            pdfGenerate.AddToCell2("工艺管道");
            pdfGenerate.AddToCell2("电气工程");
            pdfGenerate.AddToCell2("仪表工程");

            return table20;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FbfxhzRows(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode ndModRoot)
        {
            // The XPath matches resdes children whose isxh child element, not attribute, has the
            // text 0.
            XmlNodeList ndList = ndModRoot.SelectNodes("resdes[isxh='0']");
            foreach (XmlNode ndMod in ndList)
            {
                XmlElement xeMod = (XmlElement)ndMod;
                pdfGenerate.AddToCell2(xeMod.GetAttribute("序号"));
                pdfGenerate.AddToCell2(xeMod.GetAttribute("项目名称"));
                // The code column is left-aligned.
                pdfGenerate.AddToCell2_Left(xeMod.GetAttribute("编号"), 1, 1);
                pdfGenerate.AddToCell2(xeMod.GetAttribute("单位"));
                // Amount columns are passed through ConvertJE and right-aligned.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeMod.GetAttribute("小计（元）")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeMod.GetAttribute("土建工程")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeMod.GetAttribute("给排水工程")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeMod.GetAttribute("暖通空调工程")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeMod.GetAttribute("工艺管道")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeMod.GetAttribute("电气工程")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeMod.GetAttribute("仪表工程")), 1, 1);
            }
        }
    }
}
