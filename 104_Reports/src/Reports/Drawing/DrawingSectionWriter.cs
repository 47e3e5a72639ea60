/*
 * Builds one PDF section that lists selected lsxmbList nodes from gc.doc_temp as rows of a
 * ten-column table. WriteDrawingSection writes the title and the two heading lines, gets the
 * header row from CreateHeaderTable, then filters the nodes and adds ten cells for each one it
 * keeps. Last, it adds the table to the section and starts a new page.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Reports.Drawing
{
    /// <summary>
    /// 清单表
    /// </summary>
    internal class DrawingSectionWriter
    {
        #region 方法
        /// <summary>
        /// Sets a bold 9-point font, then builds ten equal-width columns and fills the first row
        /// with the ten column titles. It leaves the bold font active.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pg)
        {
            pg.SetFont("STSong-Light", 9, Font.BOLD);
            float[] widths = { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table1 = pg.CreatePDFTable(10, widths);
            pg.AddToCell2("序号");
            pg.AddToCell2("名称");
            pg.AddToCell2("项目编码");
            pg.AddToCell2("单位");
            pg.AddToCell2("主项编码");
            pg.AddToCell2("数量");
            pg.AddToCell2("金额");
            pg.AddToCell2("预算数");
            pg.AddToCell2("预算金额");
            pg.AddToCell2("金额合计");
            return table1;
        }



        public static void WriteDrawingSection(PDFGenerate pg, ElvaLio.GlobalCache gc)
        {
            Section sec = pg.CreateSection("清单表", 1, gc.chap);
            pg.SetFont("STSong-Light", 18, Font.BOLD);
            pg.AddInSection(pg.CreateParagraph(1, "清单表"), sec);
            pg.SetFont("STSong-Light", 9);
            pg.AddInSection(pg.CreateParagraph(0, ""), sec);
            pg.AddInSection(pg.CreateParagraph(0, "段名称:" + gc.strDwgcBH), sec);
            pg.AddInSection(pg.CreateParagraph(0, "标段名称:" + gc.strDwgcMC), sec);
            pg.AddInSection(pg.CreateParagraph(0, ""), sec);

            // The font is reset to regular right after the header, because CreateHeaderTable
            // leaves it bold and every data cell would otherwise inherit that.
            PdfPTable table1 = CreateHeaderTable(pg);
            pg.SetFont("STSong-Light", 9);

            XmlNodeList nodeList2 = gc.doc_temp.SelectNodes("//document/lsxmbList");
            for (int i = 0; i < nodeList2.Count; i++)
            {
                XmlNode node2 = nodeList2[i];
                var currentElement2 = (XmlElement)node2;
                string ssfwjsfl = currentElement2.GetAttribute("ssfwjsfl");
                string strzs = currentElement2.GetAttribute("zs");
                string strxmbmRaw = currentElement2.GetAttribute("xmbm");
                // An empty zl or sl attribute counts as 0. Any other text goes to
                // Convert.ToDecimal, which throws on a non-numeric value.
                decimal zl = System.Convert.ToDecimal(currentElement2.GetAttribute("zl") == "" ? "0" : currentElement2.GetAttribute("zl"));
                decimal sl = System.Convert.ToDecimal(currentElement2.GetAttribute("sl") == "" ? "0" : currentElement2.GetAttribute("sl"));
                XmlNodeList objList2 = node2.SelectNodes("zxlcbhList/zxlcbh");
                // && binds tighter than ||, so a node is kept when any one of three cases holds:
                // ssfwjsfl is "Y"; or ssfwjsfl is empty and zs is non-empty; or ssfwjsfl is "S"
                // and the node has no zxlcbh children. The second and third cases also reject the
                // exact combination xmbm "O.PX.0001" with zl = 1 and sl = 1. For example, ssfwjsfl
                // "" with zs "3", xmbm "O.PX.0001", zl 1 and sl 1 is skipped.
                if (ssfwjsfl == "Y" || ssfwjsfl == "" && strzs != "" && !(strxmbmRaw == "O.PX.0001" && zl == 1 && sl == 1) || (ssfwjsfl == "S" && objList2.Count == 0 && (strxmbmRaw != "O.PX.0001" || zl != 1 || sl != 1)))
                {
                    decimal dsl = System.Convert.ToDecimal(currentElement2.GetAttribute("gcl") == "" ? "0" : currentElement2.GetAttribute("gcl"));

                    pg.AddToCell2(currentElement2.GetAttribute("xh"));
                    pg.AddToCell2_Left(currentElement2.GetAttribute("mc"), 1, 1);

                    pg.AddToCell2_Left(currentElement2.GetAttribute("lxbh"), 1, 1);
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement2.GetAttribute("zl")), 1, 1);
                    pg.AddToCell2_Right("", 1, 1);
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement2.GetAttribute("sl")), 1, 1);
                    // zl is repeated in this column only when it differs from sl. With zl 2 and sl
                    // 3 it shows 2; with both equal to 2 the cell is blank.
                    if (sl != zl)
                        pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement2.GetAttribute("zl")), 1, 1); else
                        pg.AddToCell2_Right("", 1, 1);
                    pg.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement2.GetAttribute("gcl")), 1, 1);
                    pg.AddToCell2("");
                    // The last cell is sl × gcl, rounded to two places away from zero. For
                    // example, 1.5 × 2.345 = 3.5175, which becomes 3.52.
                    pg.AddToCell2(PDFGenerate.ConvertJE(Math.Round(sl * dsl, 2, MidpointRounding.AwayFromZero).ToString()));
                }
            }
            pg.AddInSection(table1, sec);
            pg.NewSectionPage(sec);
        }
        #endregion
    }
}
