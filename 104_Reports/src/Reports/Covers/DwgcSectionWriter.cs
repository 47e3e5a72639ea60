/*
 * Builds a PDF section that lists a member's company documents and credit records in a four-column
 * table whose header repeats on each page. WriteDWGC adds a titled section under globalCache.chap
 * and writes a line with the member name and lot number. It then walks the rows of the first
 * SubSheet in globalCache.doc_temp and adds four cells per row according to its CellID9999
 * category, with supplement rows from the OutArea or OutAreaZZZS sheets after some categories.
 * Cells are added through pdfGenerate and take the font last set on it, so each SetFont call must
 * come before the cells it styles.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
namespace Reports.Covers
{
    public class DwgcSectionWriter
    {
        private const string FontName = "NotoSansSC-Regular";

        /// <summary>
        /// Creates the four-column table with widths 1:5:2:2, so the name column takes 5 of 10
        /// parts, or half the width, and adds its bold header row. HeaderRows = 1 makes iTextSharp
        /// repeat that first row on each page the table spans, so the four header cells must go in
        /// before any data cell.
        /// </summary>
        private static PdfPTable CreateDWGC_Data_Table(PDFGenerate pdfGenerate)
        {
            float[] relativeWidths_temp = { 1, 5, 2, 2 };
            PdfPTable pdfTable_temp = pdfGenerate.CreatePDFTable(4, relativeWidths_temp);
            pdfTable_temp.HeaderRows = 1;
            
            pdfGenerate.SetFont(FontName, 10, 1);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位名称");
            pdfGenerate.AddToCell2("信用评价");
            pdfGenerate.AddToCell2("所投标段");

            return pdfTable_temp;
        }

        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region 投标文件电子清单（单位资料及工程信誉）
            // The section is created under the chapter held in globalCache.chap, so that chapter
            // must already exist when this runs.
            Section sec_dwgcxy = pdfGenerate.CreateSection("（二）单位资料及工程信誉清单", 1, globalCache.chap);
            pdfGenerate.SetFont(FontName, 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（二）单位资料及工程信誉清单"), sec_dwgcxy);

            pdfGenerate.SetFont(FontName, 12, 1);
            Phrase ph_lrdw_dwgc = pdfGenerate.CreatePhrase("联合体成员名称：");
            pdfGenerate.SetFont(FontName, 12);
            Chunk ck_lrdw_dwgc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    标段编号：" + globalCache.strDwgcBH + "      ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_lrdw_dwgc, ck_lrdw_dwgc), sec_dwgcxy);

            PdfPTable pdfTable_temp = CreateDWGC_Data_Table(pdfGenerate);

            // Switches back to regular weight after the bold header so the data cells that follow
            // are not bold.
            pdfGenerate.SetFont(FontName, 10);

            #region 营业执照、资质证书、资格证明文件（混合在一个Sheet 页面，所以在同一个 XMLDocument 中）
            // SubSheet[1] is the first SubSheet in document order, and each Row in it becomes
            // table lines. A row whose CellID9999 matches none of the five categories adds no
            // cells.
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("//Sheets/SubSheet[1]/Rows/Row");
            foreach (XmlNode n in nodes)
            {
                XmlElement n_ele = (XmlElement)n;
                if (n_ele.GetAttribute("CellID9999") == "营业执照") //营业执照
                {
                    pdfGenerate.AddToCell2("营业执照");
                    pdfGenerate.AddToCell2_Left("企业名称", 1, 1);
                    pdfGenerate.AddToCell2(n_ele.GetAttribute("CellID0001"));
                    pdfGenerate.AddToCell2(n_ele.GetAttribute("CellID0002"));
                    // The OutArea query runs again for each 营业执照 row, so if the sheet holds
                    // several such rows, each one is followed by the full list of OutArea
                    // supplements.
                    XmlNodeList nodes_son = globalCache.doc_temp.SelectNodes("//Sheets/SubSheet[@Name='OutArea']/Rows/Row");
                    // Numbering restarts at 1 for each licence row, giving the labels 补充材料1, 补充材料2
                    // and so on.
                    int i_rownum = 1;
                    foreach (XmlNode n2 in nodes_son)
                    {
                        XmlElement n2_ele = (XmlElement)n2;
                        pdfGenerate.AddToCell2(" 补充材料" + i_rownum.ToString());
                        pdfGenerate.AddToCell2_Left("标段名称：" + n2_ele.GetAttribute("CellID0001"), 1, 1);
                        // The children of each OutArea row are summed into two columns: CellID0101
                        // into the third and CellID0002 into the fourth. An empty attribute counts
                        // as 0, while other non-numeric text makes double.Parse throw. For
                        // example, CellID0101 values of 3.5 and empty give 3.5, and CellID0002
                        // values of 1.25 and 2 give 3.25.
                        double d_money_son = 0, d_money_num_son = 0;
                        foreach (XmlNode n3 in n2.ChildNodes)
                        {
                            XmlElement n3_ele = (XmlElement)n3;
                            d_money_son += double.Parse(n3_ele.GetAttribute("CellID0101") == "" ? "0" : n3_ele.GetAttribute("CellID0101"));
                            d_money_num_son += double.Parse(n3_ele.GetAttribute("CellID0002") == "" ? "0" : n3_ele.GetAttribute("CellID0002"));
                        }
                        // Rounding to two places applies only to the text written; the running
                        // sums themselves stay unrounded.
                        pdfGenerate.AddToCell2_Right(Math.Round(d_money_son, 2).ToString(), 1, 1);
                        pdfGenerate.AddToCell2_Right(Math.Round(d_money_num_son, 2).ToString(), 1, 1);
                        i_rownum++;
                    }
                   
                }
                else if (n_ele.GetAttribute("CellID9999") == "资质证书")//资质证书 
                {
                    pdfGenerate.AddToCell2("资质证书"); 
                    pdfGenerate.AddToCell2_Left("证书名称", 1, 1); 
                    pdfGenerate.AddToCell2(n_ele.GetAttribute("CellID0001"));
                    pdfGenerate.AddToCell2("  —");
                    // Only OutAreaZZZS rows whose SheetID is 资质证书 are added as supplements under a
                    // certificate. Each one adds four cells, keeping the rows aligned.
                    XmlNodeList nodes_son = globalCache.doc_temp.SelectNodes("//Sheets/SubSheet[@Name='OutAreaZZZS']/Rows/Row");
                    foreach (XmlNode n2 in nodes_son)
                    {
                        XmlElement n2_ele = (XmlElement)n2;
                        if (n2_ele.GetAttribute("SheetID") == "资质证书")
                        {
                            pdfGenerate.AddToCell2("  补充资料"); 
                            pdfGenerate.AddToCell2_Left("证书补充说明：", 1, 1); 
                            pdfGenerate.AddToCell2_Right(n2_ele.GetAttribute("CellID0001"), 1, 1);
                            pdfGenerate.AddToCell2("  —"); 
                        }
                    }
                }
                else if (n_ele.GetAttribute("CellID9999") == "资格证明")//资格证明 
                {
                    pdfGenerate.AddToCell2("资格证明");
                    pdfGenerate.AddToCell2_Left("文件名称", 1, 1);
                    pdfGenerate.AddToCell2(n_ele.GetAttribute("CellID0001"));
                    pdfGenerate.AddToCell2("  —");
                    // Unlike the certificate branch, this one accepts OutAreaZZZS rows with any of
                    // four SheetID values, and each adds the same four cells. Rows with any other
                    // SheetID are skipped.
                    XmlNodeList nodes_son = globalCache.doc_temp.SelectNodes("//Sheets/SubSheet[@Name='OutAreaZZZS']/Rows/Row");
                    foreach (XmlNode n2 in nodes_son)
                    {
                        XmlElement n2_ele = (XmlElement)n2;
                        if (n2_ele.GetAttribute("SheetID") == "营业执照")
                        {
                            pdfGenerate.AddToCell2("  补充资料");
                            pdfGenerate.AddToCell2_Left("证明补充说明：", 1, 1);
                            pdfGenerate.AddToCell2_Right(n2_ele.GetAttribute("CellID0001"), 1, 1);
                            pdfGenerate.AddToCell2("  —");
                        }
                        else if (n2_ele.GetAttribute("SheetID") == "资质证书")
                        {
                            pdfGenerate.AddToCell2("  补充资料");
                            pdfGenerate.AddToCell2_Left("证明补充说明：", 1, 1);
                            pdfGenerate.AddToCell2_Right(n2_ele.GetAttribute("CellID0001"), 1, 1);
                            pdfGenerate.AddToCell2("  —");
                        }
                        else if (n2_ele.GetAttribute("SheetID") == "资格证明")
                        {
                            pdfGenerate.AddToCell2("  补充资料");
                            pdfGenerate.AddToCell2_Left("证明补充说明：", 1, 1);
                            pdfGenerate.AddToCell2_Right(n2_ele.GetAttribute("CellID0001"), 1, 1);
                            pdfGenerate.AddToCell2("  —");
                        }
                        else if (n2_ele.GetAttribute("SheetID") == "失信记录")
                        {
                            pdfGenerate.AddToCell2("  补充资料");
                            pdfGenerate.AddToCell2_Left("证明补充说明：", 1, 1);
                            pdfGenerate.AddToCell2_Right(n2_ele.GetAttribute("CellID0001"), 1, 1);
                            pdfGenerate.AddToCell2("  —");
                        }
                    }
                }
                else if (n_ele.GetAttribute("CellID9999") == "失信记录")//失信记录
                {
                    // 失信记录 and 人员管理 rows have no supplements: each gives one table line, with its
                    // description right-aligned in the third column and a dash in the fourth.
                    pdfGenerate.AddToCell2("失信记录");
                    pdfGenerate.AddToCell2_Left("说明", 1, 1);
                    pdfGenerate.AddToCell2_Right(n_ele.GetAttribute("CellID0001"), 1, 1);
                    pdfGenerate.AddToCell2("  —");
                }
                else if (n_ele.GetAttribute("CellID9999") == "人员管理")//人员管理
                {
                    pdfGenerate.AddToCell2("人员管理");
                    pdfGenerate.AddToCell2_Left("说明", 1, 1);
                    pdfGenerate.AddToCell2_Right(n_ele.GetAttribute("CellID0001"), 1, 1);
                    pdfGenerate.AddToCell2("  —");
                }
            }
          

            #endregion
           
            // The table is placed in the section only after every row has been written, and
            // NewSectionPage is called last on this section.
            pdfGenerate.AddInSection(pdfTable_temp, sec_dwgcxy);
            pdfGenerate.NewSectionPage(sec_dwgcxy);
            #endregion
        }
    }
}
