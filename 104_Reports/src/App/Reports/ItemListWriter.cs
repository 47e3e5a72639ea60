/*
 * Builds one PDF section: a title, a line with the project and lot names, and an eight-column
 * table that lists items from four groups of XML nodes in globalCache.doc_temp. No cell call takes
 * a table argument, so cells are tied to the table only through pdfGenerate's own state. The call
 * order therefore matters: InitWCTable3 creates the table and its header, and every later cell
 * follows in row order, eight per row. Each group writes one label row, then one row per node,
 * numbered from 1. The table is added to the section only after all rows are written.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Reports
{
    public class ItemListWriter
    {
        /// <summary>
        /// Creates the table with relative widths 1:3:5:4:2:3:3:3, which total 24, so the third
        /// column gets 5/24 of the width. It then writes the eight bold header cells.
        /// </summary>
        private static PdfPTable InitWCTable3(PDFGenerate pdfGenerate)
        {
            // Bold is set before the header cells so that only the header row is bold; the caller
            // switches back to regular at its next SetFont.
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            float[] widths3 = new float[] { 1f, 3f, 5f, 4f, 2f, 3f, 3f, 3f };
            PdfPTable o_tableWC = pdfGenerate.CreatePDFTable(8, widths3);
            // iText repeats this first row at the top of every page the table breaks onto.
            o_tableWC.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("设备名称");
            pdfGenerate.AddToCell2("规格型号及主要材质");
            pdfGenerate.AddToCell2("品牌及原产地");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("合价（元）");
            return o_tableWC;
        }
        /// <summary>
        /// 信息
        /// </summary>
        public static void WriteZycl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            XmlNodeList xmlNodes;

            // The section is nested at depth 1 inside the chapter held in globalCache.chap, so
            // that chapter must exist before this method runs.
            Section sec1 = pdfGenerate.CreateSection("主要材料及设备清单", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料及设备清单"), sec1);

            //段落
            pdfGenerate.SetFont("宋体", 9);
            // The phrase and the chunk join into a single line: the label, then the project name,
            // a spaced second label and the lot name.
            Phrase p_hint = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c_gcmc = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "      标段（名称、编号）：" + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_hint, c_gcmc), sec1);

            //添加表格
            PdfPTable table3 = InitWCTable3(pdfGenerate);
            // InitWCTable3 left the font bold, so the font is reset here to keep the group and
            // item rows regular weight.
            pdfGenerate.SetFont("宋体", 9);

            // The running row number within a group is reset to 1 before each group, so numbering
            // restarts per group, for example A: 1, 2, 3 and then B: 1, 2.
            int iZX = 1;
            // Selects the clsbqd children of the Tender root element. If there are none, the loop
            // is skipped and the group shows only its label row.
            xmlNodes = globalCache.doc_temp.SelectNodes("Tender/clsbqd");
            // The group label row must be exactly eight cells: the full-width letter goes in the
            // first column, the label in the third, and the rest are blank. A different count
            // would shift every following row out of its columns.
            pdfGenerate.AddToCell2("Ａ");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("主材");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            foreach (XmlNode xn in xmlNodes)
            {
                // GetAttribute returns an empty string for an absent attribute, so a missing value
                // shows as a blank cell rather than failing.
                XmlElement xe_List = (XmlElement)xn;
                // Post-increment writes the current number and then advances it.
                pdfGenerate.AddToCell2((iZX++).ToString());
                pdfGenerate.AddToCell2(xe_List.GetAttribute("MS1736"));
                // Text columns are left-aligned and the last three, numeric columns are
                // right-aligned.
                pdfGenerate.AddToCell2_Left(xe_List.GetAttribute("MS1738"),1,1);
                pdfGenerate.AddToCell2_Left(xe_List.GetAttribute("MS1740"),1,1);
                pdfGenerate.AddToCell2(xe_List.GetAttribute("MS1742"));
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1744"),1,1);
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1746"),1,1);
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1748"),1,1);
            }

            iZX = 1;
            xmlNodes = globalCache.doc_temp.SelectNodes("Tender/fzltsbqd");
            

            pdfGenerate.AddToCell2("Ｂ");
            pdfGenerate.AddToCell2("");
             pdfGenerate.AddToCell2("辅助材料");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            foreach (XmlNode xn in xmlNodes)
            {
                XmlElement xe_List = (XmlElement)xn;
                pdfGenerate.AddToCell2((iZX++).ToString());
                pdfGenerate.AddToCell2(xe_List.GetAttribute("MS1736"));
                pdfGenerate.AddToCell2_Left(xe_List.GetAttribute("MS1738"),1,1);
                pdfGenerate.AddToCell2_Left(xe_List.GetAttribute("MS1740"),1,1);
                pdfGenerate.AddToCell2(xe_List.GetAttribute("MS1742"));
                double dl = Convert.ToDouble(xe_List.GetAttribute("MS1744") == "" ? "0" : xe_List.GetAttribute("MS1744"));
                double dj = Convert.ToDouble(xe_List.GetAttribute("MS1746") == "" ? "0" : xe_List.GetAttribute("MS1746"));
                double dh = Convert.ToDouble(xe_List.GetAttribute("MS1748") == "" ? "0" : xe_List.GetAttribute("MS1748"));
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1744"),1,1);
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1746"),1,1);
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1748"),1,1);
            }
            iZX = 1;
            xmlNodes = globalCache.doc_temp.SelectNodes("Tender/lworgsbqd");
            pdfGenerate.AddToCell2("Ｃ");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("劳务");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            foreach (XmlNode xn in xmlNodes)
            {
                XmlElement xe_List = (XmlElement)xn;
                pdfGenerate.AddToCell2((iZX++).ToString());
                pdfGenerate.AddToCell2(xe_List.GetAttribute("MS1736"));
                pdfGenerate.AddToCell2_Left(xe_List.GetAttribute("MS1738"),1,1);
                pdfGenerate.AddToCell2_Left(xe_List.GetAttribute("MS1740"),1,1);
                pdfGenerate.AddToCell2(xe_List.GetAttribute("MS1742"));
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1744"),1,1);
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1746"),1,1);
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1748"),1,1);
            }
            iZX = 1;
            xmlNodes = globalCache.doc_temp.SelectNodes("Tender/blsbqd");


            pdfGenerate.AddToCell2("Ｄ");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("半零星设备");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");            
            pdfGenerate.AddToCell2("");
            foreach (XmlNode xn in xmlNodes)
            {
                XmlElement xe_List = (XmlElement)xn;
                pdfGenerate.AddToCell2((iZX++).ToString());
                pdfGenerate.AddToCell2(xe_List.GetAttribute("MS1736"));
                pdfGenerate.AddToCell2_Left(xe_List.GetAttribute("MS1738"),1,1);
                pdfGenerate.AddToCell2_Left(xe_List.GetAttribute("MS1740"),1,1);
                pdfGenerate.AddToCell2(xe_List.GetAttribute("MS1742"));
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1744"),1,1);
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1746"),1,1);
                pdfGenerate.AddToCell2_Right(xe_List.GetAttribute("MS1748"),1,1);
            }

            // The table is added only now, after all four groups are filled. A new section page is
            // then started so that later content does not continue on this page.
            pdfGenerate.AddInSection(table3, sec1);
            pdfGenerate.NewSectionPage(sec1);
        }
    }
}
