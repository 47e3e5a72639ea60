/*
 * Renders one report page as a titled section holding a nine-column table of work items read from
 * the "Page4" XML node. WriteFbfx_WH adds the title and project line and gets the header row from
 * CreateHeaderTable. It then walks the node's children: each Record_Sub_Project becomes a heading
 * row, one row per child and a subtotal row, and any other child becomes a single item row. A
 * running serial number and grand total span both kinds, and signature and date rows close the
 * table before it joins the section.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using ElvaLio;

namespace App.Reports2
{
    public class FbfxReport
    {
        /// <summary>
        /// Creates the nine-column table with relative widths 1:4:4:4:2:2:2:2:2 and the nine header
        /// cells, repeated on each page through HeaderRows = 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont("SimSun", 9f);

            float[] widthz = { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f,2f };
            PdfPTable table = o.CreatePDFTable(9, widthz);
            table.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("分部(子分部)工程和单位(子单位)工程名称");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量清单数量");
            o.AddToCell2("综合单价分析表");
            o.AddToCell2("合价（元）");
            o.AddToCell2("税金(元)");
            o.AddToCell2("备注");
            return table;

        }


        /// <summary>
        /// Each row must fill exactly nine columns: heading rows are 1 + 2 (spanned) + 6 blanks,
        /// item rows are nine single cells, subtotal rows are 1 + 2 + 4 blanks + amount + blank,
        /// and the total row is a seven-column span plus amount and blank.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section nsection = pdfGenerate.CreateSection("总价工程量清单分部分项工程和单价措施项目清单与计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "总价工程量清单分部分项工程和单价措施项目清单与计价表"), nsection);
            pdfGenerate.SetFont("SimSun", 9f);

            Phrase phrase2 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "     标段：" + globalCache.strDwgcBH + "  ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase2, chunk2), nsection);


            PdfPTable table = CreateHeaderTable(pdfGenerate);
            XmlNode nodeProjInfo_rgc_cpzxh_Temp = globalCache.ReadNode_Temp("Page4");
            // The serial number runs across groups and loose items; heading and subtotal rows take
            // none, so a group of two items followed by a loose item is numbered 1, 2, 3.
            int intXH = 1;   //序号
            decimal decTotal = 0;

            decimal rgchj;
            // Each child node is cast to XmlElement, so a comment or text node here makes the cast
            // throw.
            foreach (XmlNode nProject_rgc in nodeProjInfo_rgc_cpzxh_Temp.ChildNodes)
            {
                // The group subtotal restarts for every top-level child.
                rgchj = 0;
                XmlElement emodelProject_rgc = (XmlElement)nProject_rgc;
                if (nProject_rgc.LocalName == "Record_Sub_Project")
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(emodelProject_rgc.GetAttribute("n_EngineeringName"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Only the group's direct children are read, and each is printed as an item
                    // row.
                    foreach (XmlNode node_rgc in nProject_rgc.ChildNodes)
                    {
                        System.Xml.XmlElement emodel_rgc = (System.Xml.XmlElement)node_rgc;
                        pdfGenerate.AddToCell2((intXH++).ToString());
                        pdfGenerate.AddToCell2(emodel_rgc.GetAttribute("n_UnitRow"));
                        pdfGenerate.AddToCell2_Left(emodel_rgc.GetAttribute("n_EngineeringName"));
                        pdfGenerate.AddToCell2_Left(emodel_rgc.GetAttribute("n_CharacteristicValue"));
                        pdfGenerate.AddToCell2(emodel_rgc.GetAttribute("n_UnitRowValue"));

                        // Empty attributes parse as 0; any other non-numeric text throws.
                        decimal v_n_ActualMaterialQuantities = Convert.ToDecimal(emodel_rgc.GetAttribute("n_ActualMaterialQuantities") == "" ? "0" : emodel_rgc.GetAttribute("n_ActualMaterialQuantities"));
                        decimal v_综合单价 = Convert.ToDecimal(emodel_rgc.GetAttribute("n_TotalPrice") == "" ? "0" : emodel_rgc.GetAttribute("n_TotalPrice"));
                        decimal v_v_r1_SpecialTest = Convert.ToDecimal(emodel_rgc.GetAttribute("v_r1_SpecialTest") == "" ? "0" : emodel_rgc.GetAttribute("v_r1_SpecialTest"));

                        // Subtotals and the grand total add only v_r1_SpecialTest, the value shown
                        // in the eighth column.
                        rgchj += v_v_r1_SpecialTest;
                        // The quantity is rounded half away from zero to three places before
                        // formatting, e.g. 2.3456 becomes 2.346.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v_n_ActualMaterialQuantities, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v_综合单价, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v_v_r1_SpecialTest, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left(emodel_rgc.GetAttribute("n_remark"));
                    }

                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("本页小计", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The unrounded subtotal goes into the grand total, so rounding happens once
                    // at the end rather than per group.
                    decTotal += rgchj;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rgchj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    // Skips the loose-item code below, so a group node is never also printed as an
                    // item.
                    continue;
                }

                pdfGenerate.AddToCell2((intXH++).ToString());
                pdfGenerate.AddToCell2(emodelProject_rgc.GetAttribute("n_UnitRow"));
                pdfGenerate.AddToCell2_Left(emodelProject_rgc.GetAttribute("n_EngineeringName"));
                pdfGenerate.AddToCell2_Left(emodelProject_rgc.GetAttribute("n_CharacteristicValue"));
                pdfGenerate.AddToCell2(emodelProject_rgc.GetAttribute("n_UnitRowValue"));

                decimal v_n_ActualMaterialQuantities1 = Convert.ToDecimal(emodelProject_rgc.GetAttribute("n_ActualMaterialQuantities") == "" ? "0" : emodelProject_rgc.GetAttribute("n_ActualMaterialQuantities"));
                decimal v_综合单价1 = Convert.ToDecimal(emodelProject_rgc.GetAttribute("n_TotalPrice") == "" ? "0" : emodelProject_rgc.GetAttribute("n_TotalPrice"));
                decimal v_v_r1_SpecialTest1 = Convert.ToDecimal(emodelProject_rgc.GetAttribute("v_r1_SpecialTest") == "" ? "0" : emodelProject_rgc.GetAttribute("v_r1_SpecialTest"));
                // A loose item adds straight to the grand total without a subtotal row.
                decTotal += v_v_r1_SpecialTest1;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v_n_ActualMaterialQuantities1, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v_综合单价1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v_v_r1_SpecialTest1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Left(emodelProject_rgc.GetAttribute("n_remark"));
            }

            pdfGenerate.AddToCell2("本表合计", 1, 7);
            // With no children in "Page4" the table still closes with a total of zero.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            // Footer rows are borderless: one empty cell plus an eight-column span for the stamp
            // label, then the same for today's long date in the current culture.
            pdfGenerate.AddToCell2_NoBoard("");
            pdfGenerate.AddToCell2_NoBoard_Left("单位（盖章）：", 1, 8);

            string strdwdbr = string.Format(DateTime.Now.ToLongDateString());
            pdfGenerate.AddToCell2_NoBoard("");
            pdfGenerate.AddToCell2_NoBoard_Left(strdwdbr, 1, 8);


            // The table is added only after all its rows exist, and then the section page is
            // closed.
            pdfGenerate.AddInSection(table, nsection);
            pdfGenerate.NewSectionPage(nsection);


        }
    }
}
