/*
 * Builds one section of a PDF report that lists winning bids taken from cached XML. WriteQtxm
 * creates the section with a title and a purchasing-unit line, then gets a five-column table from
 * CreateTable. It walks each UNIT node under QTXMSET, adds a row for each node whose status is in
 * an accepted list, and sums their amounts. A closing total row follows, and then the table is
 * placed in the section and the section page is finished. Cells are passed to pdfGenerate in call
 * order, so each row's calls must match the column count.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.SqlClient;
using System.Data.OleDb;

using System.Management;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.ExcelHelper.Extend;
using Alvorio.ZTB.Core.XmlParser.ZtbHtml;
using Alvorio.ZTB.Core.XmlParser.Ztb;
using Alvorio.ZTB.Core.XmlParser.Localization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core.SerialIO.Tacs4.Model;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace PdfReports2
{
    public class ReportWriter3
    {
        //构建表格
        private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFFontName.culu, 9, 1);
            // Relative column widths, one per column: the project-name column gets four of the
            // twelve parts.
            float[] widths = { 1, 4, 2, 2, 3 };

            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            // Marks the first row as the header row, so it repeats if the table spans several
            // pages.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("中标(成交)供应商名称");
            pdfGenerate.AddToCell2("中标金额（元）");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        public static void WriteQtxm(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region 去投项目
            XmlNodeList nodeList;

            Section section1 = pdfGenerate.CreateSection("去投项目", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFFontName.culu, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "去投项目"), section1);
            pdfGenerate.SetFont(PDFFontName.culu, 9);
            Phrase bb = pdfGenerate.CreatePhrase("  采购单位：");
            Chunk gg = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(bb, gg), section1);

            PdfPTable table = CreateTable(pdfGenerate);

            #region 投标金额处理

            pdfGenerate.SetFont(PDFFontName.culu, 9);

            nodeList = globalCache.doc_temp.SelectNodes(@"/ARDOCUMENT/QTXMSET/UNIT");

            // Row numbers start at 1 and only count accepted nodes, so skipped nodes leave no gaps
            // in the numbering.
            int iNumBB = 1;
            decimal sumJydw = 0;

            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode xndeJydw = nodeList[i];

                XmlElement xe = (XmlElement)xndeJydw;

                // Only these status values produce a row; any other value, including a missing
                // attribute, skips the node.
                if (xe.GetAttribute("F_ZBZT_MC") == "中标" ||
                xe.GetAttribute("F_ZBZT_MC") == "成交" ||
                xe.GetAttribute("F_ZBZT_MC") == "谈判成交" ||
                xe.GetAttribute("F_ZBZT_MC") == "推荐前三名" ||
                xe.GetAttribute("F_ZBZT_MC") == "推荐候选人" ||
                xe.GetAttribute("F_ZBZT_MC") == "推荐合同价" ||
                xe.GetAttribute("F_ZBZT_MC") == "验证通过" ||
                xe.GetAttribute("F_ZBZT_MC") == "预中标"
                )
                {
                    pdfGenerate.AddToCell2((iNumBB++).ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("F_SECTION_NAME"), 1, 1);
                    pdfGenerate.AddToCell2(xe.GetAttribute("F_CGQR_DW"));
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("F_ZBJE")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("F_ZBZT_MC"), 1, 1);
                    // Rows with status 成交 are shown but left out of the total. An empty amount
                    // counts as zero, and a non-numeric one makes Convert.ToDecimal throw.
                    if (xe.GetAttribute("F_ZBZT_MC") != "成交")
                        sumJydw += Convert.ToDecimal(xe.GetAttribute("F_ZBJE") == "" ? "0" : xe.GetAttribute("F_ZBJE"));
                }
            }

            pdfGenerate.AddToCell2("总金额（元）", 1, 3);
            // Rounds half away from zero, so 1234.565 becomes 1234.57.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sumJydw, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            #endregion

            pdfGenerate.AddInSection(table, section1);

            pdfGenerate.NewSectionPage(section1);
            #endregion
        }
    }
}
