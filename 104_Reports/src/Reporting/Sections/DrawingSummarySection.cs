/*
 * Builds the 专业汇总表 section of a PDF report: a title, several header paragraphs and an 11-column
 * table whose header comes from CreateHeaderTable. WriteDrawingSection turns the Form2 disciplines
 * under 专业划分项 into a DataTable and walks its rows. For each 建筑工程 discipline that has xtsb/Form1
 * children, it reads the children's amounts and the discipline's own 清单类别 text and writes one
 * numbered table row. All body cells are written through o after the header table is built and
 * before that table is added to the section, and the section is then passed to NewSectionPage.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;

namespace Reporting.Sections
{
    class DrawingSummarySection
    {
        /// <summary>
        /// Writes the header cells: four single labels, a nested six-column group, then 备注. The
        /// first four widths and the last one serve the single labels, and the six width-2 columns
        /// between them serve the nested group, for 11 columns in all.
        /// </summary>
        private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {
            o.SetFont(BaseFont.STSONG, 9f, 1);
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(11, widths);
            o.AddToCell2("编码");
            o.AddToCell2("专业名称");
            o.AddToCell2("合价(元)");
            o.AddToCell2("其中：暂估价(元)");
            widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable one6 = o.CreatePDFTable(widths);
            one6.AddCell(o.CreateCell2("定额人工费", 1, 6));
            one6.AddCell(o.CreateCell2("工日单价基本工资(元/工日)"));
            one6.AddCell(o.CreateCell2("材+珍+电(元)"));
            one6.AddCell(o.CreateCell2("小计(元)"));
            one6.AddCell(o.CreateCell2("人工费(元)"));
            one6.AddCell(o.CreateCell2("机械费+管三费(元)"));
            one6.AddCell(o.CreateCell2("管三费（元）"));
            o.AddToCell2(one6, 1, 6);
            o.AddToCell2("备注");
            return table;
        }

        public static void WriteDrawingSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache p)
        {
            Section sub1 = o.CreateSection("专业汇总表", 1, p.chap);
            o.SetFont(BaseFont.STSONG, 18f, 1);
            o.AddInSection(o.CreateParagraph(1, "专业汇总表"), sub1);
            o.SetFont(BaseFont.STSONG, 9f);
            o.AddInSection(o.CreateParagraph(0, "工程名称:"), sub1);
            o.AddInSection(o.CreateParagraph(0, "工程地点:" + p.strDwgcBH), sub1);
            o.AddInSection(o.CreateParagraph(0, "工程地点:" + p.strDwgcMC), sub1);
            o.AddInSection(o.CreateParagraph(0, "工程名称:"), sub1);
            PdfPTable one3 = CreateHeaderTable(o, p);
            o.SetFont(BaseFont.STSONG, 9f);
            // Serializes the node ReadNode returns for the Form2 path into a DataSet. Its first
            // table is used twice below: as the list of disciplines and as the id lookup for each
            // child.
            DataSet ds = PDFCommon.ConvertXMLToDataSet(p.ReadNode("enjoyscm/查看投标商务标入口/专业划分项/Form2").OuterXml);
            DataTable dt = null;
            // With no tables, dt stays null and the section gets a table that holds only its
            // header.
            if (ds.Tables.Count > 0)
                dt = ds.Tables[0];
            decimal decTotalGLF = 0;
            decimal decTotalJSF = 0;
            decimal decTotalCLF = 0;
        
            decimal ZGJ = 0;
            // Row number for the 编码 column. It advances only when a row is emitted, so skipped
            // disciplines leave no gaps in the numbering.
            int i = 1;
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {

                    string IDs = dr["SEQNoUnique"].ToString();
                    string ZYHFLB = dr["专业划分类别"].ToString();
                    // Re-fetches the discipline as an XML element by matching its guid attribute
                    // to the row's SEQNoUnique. The xtsb/Form1 children and the 清单类别 and 备注
                    // attributes are read from this XML, not from the DataTable.
                    XmlNode xnDwcb = p.ReadNode("enjoyscm/查看投标商务标入口/专业划分项/Form2" + "[@guid=\"" + IDs + "\"]");
                    XmlElement xeDwcb = (XmlElement)xnDwcb;
                    XmlNodeList xnListDwcb = xnDwcb.SelectNodes("xtsb/Form1");
                    // Disciplines of any other category, or with no children, produce no row.
                    if (xnListDwcb.Count > 0 && ZYHFLB == "建筑工程")
                    {
                        decTotalGLF = 0;
                        decTotalJSF = 0;
                        decTotalCLF = 0;
                        ZGJ = 0;

                        foreach (XmlElement xeDwcbForm1 in xnListDwcb)
                        {
                            // Finds the DataTable row whose id equals the child's SEQNoUnique.
                            // That row's 清单类别 text decides which total receives the child's
                            // amount.
                            string dr2_temp = ds.Tables[0].Select("id=" + xeDwcbForm1.GetAttribute("SEQNoUnique") + " ")[0]["专业名称"].ToString();
                            string dr3_temp = ds.Tables[0].Select("id=" + xeDwcbForm1.GetAttribute("SEQNoUnique") + " ")[0]["清单类别"].ToString();
                            // An empty or missing iDWHJ counts as 0. Any other non-numeric text
                            // makes Convert.ToDecimal throw.
                            decimal total = Convert.ToDecimal(xeDwcbForm1.GetAttribute("iDWHJ") == "" ? "0" : xeDwcbForm1.GetAttribute("iDWHJ"));
                            // Each category keeps the last matching child, not a sum. The totals
                            // are reset per discipline, so a discipline with no child of a
                            // category shows 0.
                            if (dr3_temp.Contains("管理费"))
                            {
                                decTotalGLF = total;
                            }
                            else if (dr3_temp.Contains("措施项目"))
                            {
                                decTotalCLF = total;
                            }
                            else if (dr3_temp.Contains("规费"))
                            {
                                decTotalJSF = total;
                            }
                            else if (dr3_temp.Contains("分部分项") && !dr3_temp.Contains("管理费"))
                            {
                                ZGJ = total;
                            }
                        }

                        // The discipline's 清单类别 holds space-separated tokens. The first token
                        // becomes the name, a token containing 建筑面积 gives b2, and one containing
                        // 其中：暂估价(元) gives b3, each with its label removed. For "住宅 建筑面积1200", b1
                        // is 住宅, b2 is 1200 and b3 stays empty.
                        string forms1_dwgcmc = xeDwcb.GetAttribute("清单类别").ToString();
                        string[] dwgcmc_array = forms1_dwgcmc.Split(' ');
                        string b1 = dwgcmc_array[0];
                        string b2 = "";
                        string b3 = "";
                        foreach (string s1 in dwgcmc_array)
                        {
                            if (s1.Contains("建筑面积"))
                            {
                                b2 = s1.Replace("建筑面积", "");

                            }
                            else if (s1.Contains("其中：暂估价(元)"))
                            {
                                b3 = s1.Replace("其中：暂估价(元)", "");
                            }
                        }
                        o.AddToCell2((i++).ToString());
                        o.AddToCell2_Left(b1.Trim(), 1, 1);
                        o.AddToCell2_Left(b2.Trim(), 1, 1);
                        o.AddToCell2_Left(b3.Trim(), 1, 1);
                     
                        // The next six cells fill the nested group in this order: GLF, JSF, CLF,
                        // two blanks, then ZGJ. Each row therefore has 4 + 6 + 1 = 11 cells.
                        o.AddToCell2_Right(decTotalGLF.ToString(), 1, 1);
                        o.AddToCell2_Right(decTotalJSF.ToString(), 1, 1);
                        o.AddToCell2_Right(decTotalCLF.ToString(), 1, 1);
                        o.AddToCell2_Right("", 1, 1);
                        o.AddToCell2_Right("", 1, 1);
                        o.AddToCell2_Right(ZGJ.ToString(), 1, 1);
                        o.AddToCell2_Right(xeDwcb.GetAttribute("备注"), 1, 1);
                    }
                }
            }

            // The table is added only after every row has been written, so the section receives
            // the finished table.
            o.AddInSection(one3, sub1);
            o.NewSectionPage(sub1);
        }
    }
}
