/*
 * Adds a numbered section with an eleven-column table of parent items from a database view, each
 * followed by its child items. WriteItemSection builds the header through CreateItemTableHeader.
 * For each parent record it queries the children by the parent's name, writes a parent row whose
 * first three cells span the parent row plus all child rows, and then writes one row per child.
 * All cells go through pdf between building the header and AddInSection, and the cached chapter is
 * added only after the table is in the section.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ElvaLio;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

using DataAccess;

using System.Runtime.CompilerServices;

namespace PdfTableSections
{
    class ItemTableReport
    {
        private static iTextSharp.text.pdf.PdfPTable CreateItemTableHeader(PDFGenerate pdf)
        {
            pdf.SetFont(BaseFont.IDENTITY_H, 9f, Font.BOLD);
            // The eleven relative widths cover four leading columns, six narrow columns under the
            // nested header, and a final remark column.
            float[] fs = new float[] { 1, 2, 4f, 3.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 2 };
            PdfPTable table = pdf.CreatePDFTable(11, fs);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("工作类别");
            pdf.AddToCell2("安全文明施工费");
            pdf.AddToCell2("其中:施工安全措施费");

            // The nested table spreads its title across all six columns, then adds three 内容/费用
            // pairs. Placed in one cell spanning 6 columns, it completes the header as 4 + 6 + 1 =
            // 11 columns.
            fs = new float[] { 2, 2, 2, 2, 2, 2 };
            PdfPTable table1 = pdf.CreatePDFTable(fs);
            table1.AddCell(pdf.CreateCell2("其中:施工安全措施费", 1, 6));
            table1.AddCell(pdf.CreateCell2("内容"));
            table1.AddCell(pdf.CreateCell2("费用"));
            table1.AddCell(pdf.CreateCell2("内容"));
            table1.AddCell(pdf.CreateCell2("费用"));
            table1.AddCell(pdf.CreateCell2("内容"));
            table1.AddCell(pdf.CreateCell2("费用"));
            pdf.AddToCell2(table1, 1, 6);
            pdf.AddToCell2("备注");
            return table;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static void WriteItemSection(PDFGenerate pdf, GlobalCache cache)
        {
            // index numbers parent rows from 1 and also labels each parent's amount row as (1),
            // (2) and so on.
            int index = 1; 

            Section xmgcSection = pdf.CreateSection("2、施工安全措施项目表", 1, cache.chap);
            pdf.SetFont(BaseFont.IDENTITY_H, 18f, Font.BOLD);
            pdf.AddInSection(pdf.CreateParagraph(1, "2、施工安全措施项目表"), xmgcSection);
            pdf.SetFont(BaseFont.IDENTITY_H, 9f);
            Phrase ph1 = pdf.CreatePhrase("单位工程名称：");
            Chunk chk1 = pdf.CreateChunk(cache.strDwgcMC + "    单项工程名称:" + cache.strDwgcBH + "      ");
            pdf.AddInSection(pdf.AddChunk(ph1, chk1), xmgcSection);
            PdfPTable table = CreateItemTableHeader(pdf);
            pdf.SetFont(BaseFont.IDENTITY_H, 9f);

            DataTable dt;

            // Parent records are read for the quote-escaped cached strDwgcBH, excluding deleted
            // ones, in XM_ID order.
            dt = DataTableQuery.ReadDataTable(cache, "select Name as 名称,DWGC_ID as 所属工程号,JINE as 投标金额,beizhu as 备注 " +
               "from V_CZSGF_XM_DETAIL where ISDELETE<>1 and xy_id='" + EscapeSql(cache.strDwgcBH) + "' order by XM_ID");

            foreach (DataRow dr in dt.Rows)
            {
                string xh = dr["名称"].ToString();
                string beizhu = dr["备注"].ToString();
                // Each amount is read from its named column, and a blank value is treated as 0.
                double rmbJE1 = double.Parse(dr["标化文明施工费"].ToString() == "" ? "0" : dr["标化文明施工费"].ToString());
                double rmbJE2 = double.Parse(dr["施工安全防护用具及设施的购置费用"].ToString() == "" ? "0" : dr["施工安全防护用具及设施的购置费用"].ToString());
                double rmbJE3 = double.Parse(dr["消防设施、器材"].ToString() == "" ? "0" : dr["消防设施、器材"].ToString());
                double rmbJE4 = double.Parse(dr["应急救援设施、器材"].ToString() == "" ? "0" : dr["应急救援设施、器材"].ToString());
                double rmbJE5 = double.Parse(dr["临时防护围栏"].ToString() == "" ? "0" : dr["临时防护围栏"].ToString());
                double rmbJE6 = double.Parse(dr["劳动者个人劳动防护用品"].ToString() == "" ? "0" : dr["劳动者个人劳动防护用品"].ToString());
                double rmbJE7 = double.Parse(dr["支持广东省安全生产和职业健康指数体系第六生建立及维护费用"].ToString() == "" ? "0" : dr["支持广东省安全生产和职业健康指数体系第六生建立及维护费用"].ToString());
                int xy = 1;
                // Children are found by matching ParentGCLB to this parent's name, escaped the
                // same way.
                DataTable dt2 = DataTableQuery.ReadDataTable(cache, "select DetailName as 施工类别, JINE as 投标金额,bhwmJe as 安全,ssAqcsF as 大型设备,xfSyF as 消防,yjCfgdF as 施工临时,sgAQ  " +
                    "from V_CZSGF_XM_DETAIL where ISDELETE<>1 and ParentGCLB='" + EscapeSql(xh) + "' order by XM_ID");
                                
                // xy is the row span of the first three parent cells, one for the parent row plus
                // one per child, so 2 children give 3. The parent row then holds 3 + 1 + 7 = 11
                // cells. Each child row adds 1 + 6 + 1 = 8 cells to fill the columns the spans
                // leave free.
                xy += dt2.Rows.Count;
                pdf.AddToCell2(index.ToString(), xy, 1);
                pdf.AddToCell2(xh, xy, 1);
                pdf.AddToCell2_Left(beizhu, xy, 1);
                pdf.AddToCell2("(" + int.Parse(index.ToString()) + ")");
                // Math.Round with two digits rounds midpoints to even, unlike the away-from-zero
                // rounding in the summary table.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE1, 2).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE2, 2).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE3, 2).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE4, 2).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE5, 2).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE6, 2).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE7, 2).ToString()), 1, 1);
                foreach (DataRow dr1 in dt2.Rows)
                {
                    string beizhu1 = dr1["备注"].ToString();
                    double rmbJE11 = double.Parse(dr1["标化文明施工费"].ToString() == "" ? "0" : dr1["标化文明施工费"].ToString());
                    double rmbJE12 = double.Parse(dr1["施工安全防护用具及设施的购置费用"].ToString() == "" ? "0" : dr1["施工安全防护用具及设施的购置费用"].ToString());
                    double rmbJE13 = double.Parse(dr1["消防设施、器材"].ToString() == "" ? "0" : dr1["消防设施、器材"].ToString());
                    double rmbJE14 = double.Parse(dr1["应急救援设施、器材"].ToString() == "" ? "0" : dr1["应急救援设施、器材"].ToString());
                    double rmbJE15 = double.Parse(dr1["临时防护围栏"].ToString() == "" ? "0" : dr1["临时防护围栏"].ToString());
                    double rmbJE16 = double.Parse(dr1["劳动者个人劳动防护用品"].ToString() == "" ? "0" : dr1["劳动者个人劳动防护用品"].ToString());
                    pdf.AddToCell2_Left(beizhu, 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE11, 2).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE12, 2).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE13, 2).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE14, 2).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE15, 2).ToString()), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rmbJE16, 2).ToString()), 1, 1);
                    pdf.AddToCell2("");
                }
                index++;
            }
            pdf.AddInSection(table, xmgcSection);
            // The cached chapter is added only once this section holds its table.
            pdf.AddInChapter(cache.chap, true);
        }
    }
}
