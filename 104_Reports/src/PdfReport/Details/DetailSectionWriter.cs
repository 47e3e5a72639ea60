/*
 * Builds one PDF section with a three-column table of item totals for the current unit project.
 * CreateTotalTable sets up the header row. WriteItemSection then queries the item rows for
 * s.strDwgcBH, looks up each row's summed price through s.GCloud.PBProj, and writes a sequence,
 * name and amount cell for each row. The table is added to the section only after all rows are
 * written.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Data;
using iTextSharp.text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iTextSharp.text.pdf;

namespace PdfReport.Details
{
    class DetailSectionWriter
    {
        #region 表格表示方法

        /// <summary>
        /// 创建投标总价表的表头
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTotalTable(PDFGenerate o)
        {
            #region 创建表头

            o.SetFont(PDFCommon.FontName, 9, 1);
            // Relative widths out of 8 units: the name column gets 5/8 of the table width.
            float[] sortWidth = new float[3] { 1f, 5f, 2f };
            PdfPTable table2 = o.CreatePDFTable(3, sortWidth);
            // Marking one header row makes iTextSharp repeat it on each page the table spans.
            table2.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("项目名称");
            o.AddToCell2("投标总价(元)");
            #endregion 创建表头

            return table2;
        }
        #endregion 表格表示方法

        #region 投标总价表

        /// <summary>
        /// 投标总价表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteItemSection(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            double je; string mc;
            int rowidx = 1;
            Section SectionTot = o.CreateSection("投标总价表", 1, s.chap);
            o.SetFont(PDFCommon.FontName, 18f, 1);
            o.AddInSection(o.CreateParagraph(1, "投标总价表"), SectionTot);
            o.SetFont(PDFCommon.FontName, 9f);
            Phrase ph_content = o.CreatePhrase("工程名称:");
            Chunk ch_content = o.CreateChunk(s.strDwgcMC + ", 标段名称:" + s.strDwgcBH + ".");
            o.AddInSection(o.AddChunk(ph_content, ch_content), SectionTot);
            PdfPTable table2 = CreateTotalTable(o);
            o.SetFont(PDFCommon.FontName, 9);
            // Doubling single quotes keeps the id inside one SQL string literal, and a null id
            // becomes an empty string.
            DataTable dt = s.GCloud.Query_Dt("select * from  tb_QT_MXLB where DWGCID ='" + (s.strDwgcBH ?? "").Replace("'", "''") + "'");
            foreach (DataRow row in dt.Rows)
            {
                mc = row["MXMC"].ToString();
                // The key is the prefix, the item name and "DWGCID = " plus the id joined
                // together. An empty result reads as 0.
                je = double.Parse(s.GCloud.PBProj.GetDWGCMXLBValue("Temp_Price_All_Sum" + row["MXMC"].ToString() + "DWGCID = " + s.strDwgcBH + "").ToString() == "" ? "0" : s.GCloud.PBProj.GetDWGCMXLBValue("Temp_Price_All_Sum" + row["MXMC"].ToString() + "DWGCID = " + s.strDwgcBH + "").ToString());
                // A "签证" row gets a blank sequence cell, but rowidx still advances, so rows A, 签证,
                // B are numbered 1, blank, 3.
                if (row["MXMC"].ToString() == "签证")
                {
                    o.AddToCell2("");
                }
                else
                {
                    o.AddToCell2(rowidx.ToString());
                }
                o.AddToCell2_Left(mc, 1, 1);
                o.AddToCell2_Right(je.ToString(), 1, 1);
                rowidx++;
            }
            o.AddInSection(table2, SectionTot);
            o.NewSectionPage(SectionTot);
        }


        #endregion 投标总价表
    }
}
