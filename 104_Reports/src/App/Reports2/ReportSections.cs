/*
 * Builds the noise emission limit section of a PDF report from the "lxxms" XML node held in the
 * global cache, in two layouts: six columns, or seven with a remarks column. Each writer creates a
 * section under the cache's chapter, adds a title and a project line, and builds a header row with
 * its matching helper. It then walks the node's children: a child named "sheet" becomes a heading
 * row, one row per child element, and a subtotal row, while any other child becomes a single row.
 * A grand total row closes the table before it is added to the section.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using log4net;

namespace App.Reports2
{
	public class ReportSections
	{
		/// <summary>
		/// Widths 1:4:2:2:2:2 give the location column 4/13 of the table width; the last two
		/// columns are covered by a nested table rather than by single label cells.
		/// </summary>
		static PdfPTable CreateTableHeader(PDFGenerate o)
		{
			o.SetFont(SysConfig.sFontSimSun, 9, 1);
			float[] array = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
			PdfPTable pdfPTable = o.CreatePDFTable(6, array);
			// iTextSharp repeats this first row at the top of each page the table spills onto.
			pdfPTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("部 位");
            o.AddToCell2("单位");
            o.AddToCell2("临界距离(m)");
 
			// The nested two-column table holds the night label over one row and two day labels
			// beneath it; it is then placed as one cell of the outer header.
			array = new float[] { 2f, 2f };
			PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2("夜  间", 1, 2));
			pdfPTable2.AddCell(o.CreateCell2("昼  间"));
			pdfPTable2.AddCell(o.CreateCell2("昼  间"));
			o.AddToCell2(pdfPTable2, 1, 2);
 
			return pdfPTable;
		}

		/// <summary>
		/// Cells are appended in call order with no table argument, so each row below must supply
		/// exactly six cells or later rows shift into the wrong columns.
		/// </summary>
		public static  void WriteLxxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
            Section s_lxxm = pdfGenerate.CreateSection("环境噪声排放标准限值", 1, globalCache.chap);
            pdfGenerate.SetFont(SysConfig.sFontSimSun, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "环境噪声排放标准限值"), s_lxxm);

			//表
			pdfGenerate.SetFont(SysConfig.sFontSimSun, 9);
			Phrase phrase = pdfGenerate.CreatePhrase("项目：");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    单项名称：" + globalCache.strDwgcBH + "    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), s_lxxm);
 
			PdfPTable pdfPTable = CreateTableHeader(pdfGenerate);
			// The header was drawn with an extra style argument, so the body font is set again
			// here before any data cell is written.
			pdfGenerate.SetFont(SysConfig.sFontSimSun, 9);
 
			XmlNode node = globalCache.ReadNode_Temp("lxxms");
			// num is the grand total, num2 the current row's last-column value and num3 the
			// running subtotal of the current sheet.
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
 
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				// The cast means every child, and every child of a sheet, must be an element; a
				// comment or text node would throw InvalidCastException.
				XmlElement xmlElement = (XmlElement)xmlNode;
				if (xmlNode.LocalName == "sheet")
				{
                    // Sheet heading row: number and name, then four empty cells to reach six.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("cell_000"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cell_001"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
 
					// Reset per sheet so each subtotal covers only that sheet's rows.
					num3 = 0.0;
					foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
					{
						XmlElement xmlElement2 = (XmlElement)xmlNode2;
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("cell_000"));
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("cell_001"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("cell_020"));
						double num4 = Convert.ToDouble(xmlElement2.GetAttribute("cell_030") == "" ? "0" : xmlElement2.GetAttribute("cell_030"));
						double num5 = Convert.ToDouble(xmlElement2.GetAttribute("cell_050") == "" ? "0" : xmlElement2.GetAttribute("cell_050"));
						num2 = Convert.ToDouble(xmlElement2.GetAttribute("cell_055") == "" ? "0" : xmlElement2.GetAttribute("cell_055"));
						// Each leaf value goes into both totals. Sheet rows 1.5 and 2.25 plus a
						// top-level row of 3 give a subtotal of 3.75 and a grand total of 6.75.
						num3 += num2;
						num += num2;
                        // Math.Round uses banker's rounding, so 0.125 rounded to 2 places prints
                        // as 0.12; ConvertJE receives the already rounded string.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 3).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()), 1, 1);
					}
                    // Five cells plus the subtotal make six, placing the subtotal under the last
                    // column.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("小计：");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2).ToString()), 1, 1);
				}
				else
				{
                    // A row outside any sheet counts only toward the grand total.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("cell_000"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cell_001"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("cell_020"));
					double num6 = Convert.ToDouble(xmlElement.GetAttribute("cell_030") == "" ? "0" : xmlElement.GetAttribute("cell_030"));
					double num7 = Convert.ToDouble(xmlElement.GetAttribute("cell_050") == "" ? "0" : xmlElement.GetAttribute("cell_050"));
					num2 = Convert.ToDouble(xmlElement.GetAttribute("cell_055") == "" ? "0" : xmlElement.GetAttribute("cell_055"));
					num += num2;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6, 3).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7, 2).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()), 1, 1);
				}
			}

            // Grand total row, laid out like the subtotal row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计：");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2).ToString()), 1, 1);
			
            // The table enters the section only after every row is appended.
            pdfGenerate.AddInSection(pdfPTable, s_lxxm);
            pdfGenerate.NewSectionPage(s_lxxm);
		}

        /// <summary>
        /// Same header as the six-column table plus a trailing remarks cell; unlike that helper it
        /// sets the font without a style argument and the caller does not reset it.
        /// </summary>
        static PdfPTable CreateTableHeaderWithRemarks(PDFGenerate o)
        {
            o.SetFont(SysConfig.sFontSimSun, 9f);
            float[] array = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
            PdfPTable pdfPTable = o.CreatePDFTable(7, array);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("部 位");
            o.AddToCell2("单位");
            o.AddToCell2("临界距离(m)");
            array = new float[]
			{
				2f,
				2f
			};
            PdfPTable pdfPTable2 = o.CreatePDFTable(array);
            pdfPTable2.AddCell(o.CreateCell2("夜  间", 1, 2));
            pdfPTable2.AddCell(o.CreateCell2("昼  间"));
            pdfPTable2.AddCell(o.CreateCell2("昼  间"));
            o.AddToCell2(pdfPTable2, 1, 2);
            o.AddToCell2("备注");
            return pdfPTable;
        }

        /// <summary>
        /// Follows the same walk as WriteLxxm, but each row gains a remarks cell from cell_022 to
        /// fill the seventh column.
        /// </summary>
        public static void WriteLxxm_WH(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section s_lxxm = pdfGenerate.CreateSection("环境噪声排放标准限值", 1, globalCache.chap);
            pdfGenerate.SetFont(SysConfig.sFontSimSun, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "环境噪声排放标准限值"), s_lxxm);

            //表
            pdfGenerate.SetFont(SysConfig.sFontSimSun, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    单项名称：" + globalCache.strDwgcBH + "    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), s_lxxm);

            PdfPTable pdfPTable = CreateTableHeaderWithRemarks(pdfGenerate);

            XmlNode node = globalCache.ReadNode_Temp("lxxms");
            double num2 = 0.0;
            double num3 = 0.0;

            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlNode.LocalName == "sheet")
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("cell_000"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cell_001"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The sheet's own remark fills the seventh cell of its heading row.
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cell_022"), 1, 1);

                    num3 = 0.0;
                    foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
                    {
                        XmlElement xmlElement2 = (XmlElement)xmlNode2;
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("cell_000"));
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("cell_001"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement2.GetAttribute("cell_020"));
                        // Only cell_030 is parsed and rounded for display; cell_050 and cell_055
                        // are printed as stored text, though cell_055 is still parsed for the
                        // subtotal.
                        double num4 = Convert.ToDouble(xmlElement2.GetAttribute("cell_030") == "" ? "0" : xmlElement2.GetAttribute("cell_030"));

                        num3 += Convert.ToDouble(xmlElement2.GetAttribute("cell_055") == "" ? "0" : xmlElement2.GetAttribute("cell_055"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 3).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("cell_050")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("cell_055")), 1, 1);
                        pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("cell_022"), 1, 1);

                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("小计：");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The subtotal is folded into the grand total once per sheet, giving the same
                    // sum as adding each row.
                    num2 += num3;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2).ToString()), 1, 1);
                    // Empty remarks cell completes the seven-column subtotal row.
                    pdfGenerate.AddToCell2("");
                }
                else
                {
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("cell_000"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cell_001"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("cell_020"));
                    double num6 = Convert.ToDouble(xmlElement.GetAttribute("cell_030") == "" ? "0" : xmlElement.GetAttribute("cell_030"));
                    // A top-level row adds its parsed value straight to the grand total.
                    num2 += Convert.ToDouble(xmlElement.GetAttribute("cell_055") == "" ? "0" : xmlElement.GetAttribute("cell_055"));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6, 3).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("cell_050")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("cell_055")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("cell_022"), 1, 1);
                }
            }

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计：");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()), 1, 1);
            // Empty remarks cell completes the grand total row.
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(pdfPTable, s_lxxm);
            pdfGenerate.NewSectionPage(s_lxxm);
        }  
	}
}
