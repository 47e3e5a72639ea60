/*
 * Writes a PDF section listing materials in numbered groups, with a subtotal per group and an
 * overall total at the end. WriteJrg adds a title and a unit-project line to a new section, gets
 * the header row from CreateTable, then walks every element below the gcl nodes of the cached XML
 * document. An element whose Rcj_ID is one of three codes becomes a group: a heading row, one row
 * per child material, and a subtotal row. The ZCJE values of these groups are summed for the final
 * row. All cells go through pdfGenerate, and its current font, set by SetFont, decides how later
 * cells look.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace TB
{
    public class tJRG_New_20
    {
        /// <summary>
        /// Builds the seven-column table and its single header row. The bold font is set before the
        /// header cells are written through o, so the header uses it, and the caller must reset the
        /// font afterwards.
        /// </summary>
        static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9, Font.BOLD);
            // Widths are relative and sum to 13, so the second column gets 3/13 of the table width
            // and the first and fourth columns get 1/13 each.
            float[] Widths = new float[7] { 1, 3, 2, 1, 2, 2, 2 };
            PdfPTable t = o.CreatePDFTable(7, Widths);
            // With one header row, iTextSharp repeats the first row at the top of each page the
            // table runs onto.
            t.HeaderRows = 1;
            o.AddToCell2("编码"); o.AddToCell2("名称及规格（型号）");
            o.AddToCell2("（方）数量"); o.AddToCell2("预算单价（元）");
            o.AddToCell2("预算价（元）"); o.AddToCell2("市场最高限价");
            o.AddToCell2("备注"); return t;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section _section1 = pdfGenerate.CreateSection("主要材料耗用量汇总表"/*章名*/, 1, globalCache.chap/*章*/);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料耗用量汇总表"), _section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase_ = pdfGenerate.CreatePhrase("单位工程名称：");
            // The unit project name and number follow the label, each padded with ten spaces.
            Chunk chunk_ = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "          " + globalCache.strDwgcBH + "          ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_, chunk_), _section1);

            PdfPTable table_ = CreateTable(pdfGenerate);

            // Back to the regular 9-point font, since CreateTable left the bold one active for the
            // header.
            pdfGenerate.SetFont("宋体", 9);
            #region 导入数据
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("ZTBFile/ProjectInfo/Project//PriceFile/gljdw//GCLInfo/gcl//*");
            // ixh counts only the groups printed; elements that match no branch leave it
            // unchanged.
            int ixh = 1;
            // d1jine adds up the ZCJE of each printed group for the closing total row.
            decimal d1jine = 0;

            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement ele = (XmlElement)node;
                // Each branch writes rows of exactly seven cells, so every later cell stays under
                // its column. GetAttribute returns an empty string when the attribute is absent.
                if (ele.GetAttribute("Rcj_ID").ToString() == "dbcl")//定额标单材料单价
                {
                    // Group heading row: the group number, the group name and five blank cells.
                    pdfGenerate.AddToCell2(ixh.ToString());
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("MaterialParamName"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Children are numbered under their group, so the second child of group 3
                    // shows as 3.2. Each child node is cast to XmlElement, so every child must be
                    // an element.
                    int indexChild = 1;
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        XmlElement ele1 = (XmlElement)node1;
                        pdfGenerate.AddToCell2(ixh.ToString() + "." + indexChild++);
                        pdfGenerate.AddToCell2_Left(ele1.GetAttribute("MaterialParamName"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(ele1.GetAttribute("MaterialParamUnit"));
                        // Quantity, unit price and amount are passed through ConvertJE and
                        // right-aligned.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("MaterialParamQuan")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("MaterialParamZGYSDJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("MaterialParamZCJE")), 1, 1);
                    }
                    // Subtotal row: only the last cell has content, which is the group's own ZCJE.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("ZCJE")), 1, 1);
                    // An empty ZCJE counts as 0; any other value is parsed by Convert.ToDecimal,
                    // which throws on text that is not a number. For example, groups with ZCJE
                    // 10.5 and 4.25 leave d1jine at 14.75.
                    d1jine += System.Convert.ToDecimal((ele.GetAttribute("ZCJE") == "" ? "0" : ele.GetAttribute("ZCJE")));
                    ixh++;
                }
                else if (ele.GetAttribute("Rcj_ID").ToString() == "jsbcl")//计算标单材料单价
                {
                    // Same seven-cell row layout and subtotal rule as the first branch.
                    pdfGenerate.AddToCell2(ixh.ToString());
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("MaterialParamName").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    int indexChild = 1;
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        XmlElement ele1 = (XmlElement)node1;
                        pdfGenerate.AddToCell2(ixh.ToString() + "." + indexChild++);
                        pdfGenerate.AddToCell2_Left(ele1.GetAttribute("MaterialParamName"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(ele1.GetAttribute("MaterialParamUnit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("MaterialParamQuan")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("MaterialParamZGYSDJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("MaterialParamZCJE")), 1, 1);
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("ZCJE")), 1, 1);
                    d1jine += System.Convert.ToDecimal((ele.GetAttribute("ZCJE") == "" ? "0" : ele.GetAttribute("ZCJE")));
                    ixh++;
                }
                else if (ele.GetAttribute("Rcj_ID").ToString() == "pmlcl")//评标清单材料单价
                {
                    // Same layout again; only the Rcj_ID code differs.
                    pdfGenerate.AddToCell2(ixh.ToString());
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("MaterialParamName").ToString(), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    int indexChild = 1;
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        XmlElement ele1 = (XmlElement)node1;
                        pdfGenerate.AddToCell2(ixh.ToString() + "." + indexChild++);
                        pdfGenerate.AddToCell2_Left(ele1.GetAttribute("MaterialParamName"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(ele1.GetAttribute("MaterialParamUnit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("MaterialParamQuan")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("MaterialParamZGYSDJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("MaterialParamZCJE")), 1, 1);
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("ZCJE")), 1, 1);
                    d1jine += System.Convert.ToDecimal((ele.GetAttribute("ZCJE") == "" ? "0" : ele.GetAttribute("ZCJE")));
                    ixh++;
                }
            }

            // The total row comes after all groups; when nothing matches, it still appears with
            // the converted 0.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合  计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounded to two places with midpoints away from zero, so 12.345 becomes 12.35 rather
            // than the banker's rounding of 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d1jine, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            #endregion
            // The table joins the section only after every cell, including the total row, has been
            // written.
            pdfGenerate.AddInSection(table_, _section1);
            // NewSectionPage is called last, once the section holds its title, project line and
            // table.
            pdfGenerate.NewSectionPage(_section1);
        }

    }
}
