/*
 * Builds section 7 of a PDF report: a title, a bid-section name line and a six-column table of
 * regions and their priced tables, read from an XML document. WriteGFSJ writes the header row
 * through CreateGFSJ_HeaderTable, then a row for the first REGION followed by its QD tables, which
 * writeChild adds depth-first. It then writes a row for the IS_ROOT='1' region and its IS_ROOT='0'
 * children, and finally a total row. Cells go through pdfGenerate with no table argument, so they
 * are written after the table is created and before it is placed in the section.
 */
using System;
using System.Data.SqlClient;

using System.Data.OracleClient;

using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports
{
    /// <summary>
    /// 工程数目表
    /// </summary>
    public class GfsjReportWriter
    {
        /// <summary>
        /// Static, so shared by every call; WriteGFSJ sets it back to 0 after printing the total so
        /// the next report starts from zero.
        /// </summary>
        static decimal TotalMoney = 0;


        public GfsjReportWriter()
        {
        }
        static PdfPTable CreateGFSJ_HeaderTable(PDFGenerate pdfGenerate)
        {
            /*
            序号	清单章节、细目编号	清单章节、细目名称	计量单位	工程数量
            */
            pdfGenerate.SetFont(FontSet.BLACK, 9);

            // Relative widths: the code and name columns get five parts each, the number column
            // one, the rest two.
            float[] widths = { 1, 5, 5, 2, 2, 2 };
            PdfPTable t = pdfGenerate.CreatePDFTable(6, widths);
            // The first row added, the labels below, repeats at the top of each page the table
            // spans.
            t.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("清单章节、细目编号");
            pdfGenerate.AddToCell2("清单章节、细目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("复价");
            return t;
        }
        /// <summary>
        /// 工程数目表
        /// </summary>
        /// 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        { 
            Section sctResults = pdfGenerate.CreateSection("7.工程数目表", 1, globalCache.chap);
            pdfGenerate.SetFont(FontSet.BLACK, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "7.工程数目表"), sctResults);
            pdfGenerate.SetFont(FontSet.BLACK, 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("标段名称：");
            Chunk c_prj_Name = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "         " + globalCache.strDwgcMC + "         ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, c_prj_Name), sctResults);

            PdfPTable t = CreateGFSJ_HeaderTable(pdfGenerate);

           

            int nDW = 1;
            int nXuHao = 1;
            // SelectSingleNode returns the first REGION in document order; if there is none the
            // cast gives null and GetAttribute throws. This row leaves code, scope and rate blank.
            XmlNode xmlDW = xmlDanWeiGCDoc.SelectSingleNode("//ROOT_DATA/ROW_DATA/REGION");
            XmlElement elmTempDW = (XmlElement)xmlDW;
            pdfGenerate.AddToCell2(nDW.ToString());
            pdfGenerate.AddToCell2_Left(elmTempDW.GetAttribute("REGION_NAME"), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmTempDW.GetAttribute("ALL_BIDPRICE")), 1, 1);
            // GetAttribute returns an empty string for a missing attribute, which is mapped to 0
            // here; a non-numeric value makes Convert.ToDecimal throw.
            TotalMoney += Convert.ToDecimal(elmTempDW.GetAttribute("ALL_BIDPRICE") == "" ? "0" : elmTempDW.GetAttribute("ALL_BIDPRICE"));
            // The counters are passed by ref so the recursion continues one numbering sequence,
            // e.g. 1.1, 1.2, 1.3 across nested regions.
            writeChild(pdfGenerate, globalCache, xmlDW, ref nDW, ref nXuHao);
            nDW++;
            // The second group restarts its sub-numbers: 2.1, 2.2 and so on.
            nXuHao = 1;
            xmlDW = xmlDanWeiGCDoc.SelectSingleNode("//ROOT_DATA/ROW_DATA/REGION[@IS_ROOT='1']");
            elmTempDW = (XmlElement)xmlDW;

            pdfGenerate.AddToCell2(nDW.ToString());
            pdfGenerate.AddToCell2_Left(elmTempDW.GetAttribute("REGION_NAME"), 1, 1);
            pdfGenerate.AddToCell2_Left(elmTempDW.GetAttribute("REGION_CODE"), 1, 1);
            pdfGenerate.AddToCell2_Left(elmTempDW.GetAttribute("WORK_SCOPE"), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elmTempDW.GetAttribute("BIDTOTAL_RATE")), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmTempDW.GetAttribute("ALL_BIDPRICE")), 1, 1);
            TotalMoney += Convert.ToDecimal(elmTempDW.GetAttribute("ALL_BIDPRICE") == ""?"0":elmTempDW.GetAttribute("ALL_BIDPRICE"));

            //单位工程
            XmlNodeList nodeListDW = xmlDW.SelectNodes("REGION[@IS_ROOT='0']");
            // Only direct children with IS_ROOT='0' are listed, one level deep, and their prices
            // are not added to TotalMoney.
            foreach (XmlNode xn in nodeListDW)
            {
                XmlElement elmTemp = (XmlElement)xn;
                pdfGenerate.AddToCell2(nDW + "." + (nXuHao++));
                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute("REGION_NAME"), 1, 1);
                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute("REGION_CODE"), 1, 1);
                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute("WORK_SCOPE"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elmTemp.GetAttribute("BIDTOTAL_RATE")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmTemp.GetAttribute("ALL_BIDPRICE")), 1, 1);
            }
            pdfGenerate.AddToCell2("合计",1,5);
            // AwayFromZero rounds 12.345 to 12.35, where the default banker's rounding would give
            // 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            TotalMoney = 0;
            pdfGenerate.AddInSection(t, sctResults);

            pdfGenerate.NewSectionPage(sctResults);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void writeChild(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode xmlParent, ref int nDW, ref int nXuhao)
        {
            // Child regions are visited before this node's own tables, so nested tables take the
            // lower numbers; REGION nodes get no row of their own here.
            foreach (XmlNode xmlChildDW in xmlParent.SelectNodes("REGION"))
            {
                writeChild(pdfGenerate, globalCache, xmlChildDW, ref nDW, ref nXuhao);
            }
            foreach (XmlNode xmlTZ in xmlParent.SelectNodes("TABLE[@TABLE_OBJ='QD']"))
            {
                XmlElement elmTemp = (XmlElement)xmlTZ;
                pdfGenerate.AddToCell2(nDW + "." + (nXuhao++));
                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute("REGION_NAME"), 1, 1);
                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute("REGION_CODE"), 1, 1);
                pdfGenerate.AddToCell2_Left(elmTemp.GetAttribute("WORK_SCOPE"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elmTemp.GetAttribute("BIDTOTAL_RATE")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmTemp.GetAttribute("ALL_BIDPRICE")), 1, 1);
                // Recursing into the table lets QD tables nested under it take the next numbers
                // right after it.
                writeChild(pdfGenerate, globalCache, xmlTZ, ref nDW, ref nXuhao);
            }
        }
    }
}
