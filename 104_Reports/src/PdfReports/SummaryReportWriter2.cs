/*
 * Builds one PDF section containing an 11-column table of item rows read from the cached template
 * XML, along with running totals for four money columns. WriteSection is the entry point. It
 * resets the static totals, writes the title and project name, and gets the header from
 * InitFirstTable. It then lets WriteContent walk div '0_2' recursively and walks the rows of div
 * '0_4' itself, using the same per-row arithmetic. It finishes with a totals row and places the
 * table in the section. Cells are appended through pdfGenerate calls that take no table argument,
 * so the call order fixes the cell order.
 */
using System;
using System.Xml;
using System.Collections;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.SqlClient;
using System.Drawing;
using Alvorio.ZTB.Core;


namespace PdfReports
{	
	/// <summary>
	/// All members are static, so a report run shares one set of totals between WriteSection and
	/// WriteContent.
	/// </summary>
	public class SummaryReportWriter2
    {
      
      
      /// <summary>
      /// Sum of the raw J2 attribute of every item row from both XML regions. It is rounded only
      /// when the totals row is written.
      /// </summary>
      public static decimal hjAll;
      /// <summary>
      /// Sum of each item's first derived amount, shown in column 9. The amount is X3, or the
      /// rounded sum of child JAF × F9.
      /// </summary>
      public static decimal JafAll;
      /// <summary>
      /// Totals for columns 10 and 11, built like JafAll from X4/XXSE and X5/FJSE.
      /// </summary>
      public static decimal Xxse;
      public static decimal SubtotalThird;

      /// <summary>
      /// Starts the table and writes its single header row. The six plain headings fill columns
      /// 1–6, and a nested five-column table fills columns 7–11. Callers add data cells afterwards
      /// in the same left-to-right order.
      /// </summary>
      static PdfPTable InitFirstTable(PDFGenerate pdfGenerate)
      {
          // The size-9 font set here also governs the data cells that follow, until another
          // SetFont call.
          pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFGenerate.SymbolType.FangSong, 9);

          float[] widths = { 1f, 3f, 3f, 3f, 1f,2f, 2f, 2f,2f,2f,2f };
          PdfPTable table1 = pdfGenerate.CreatePDFTable(11, widths);
          // The whole header, including the nested table, is one row of the outer table, so
          // iTextSharp repeats it on each page.
          table1.HeaderRows = 1;

          PdfPCell pdfcell = pdfGenerate.AddToCell2("序号");
          pdfGenerate.AddToCell2("项目编码");
          pdfGenerate.AddToCell2("项目名称");
          pdfGenerate.AddToCell2("项目特征描述");

          pdfGenerate.AddToCell2("单位");
          pdfGenerate.AddToCell2("工程量");

          widths = new float[] { 2f, 2f, 2f, 2f, 2f };
          PdfPTable subTable2 = pdfGenerate.CreatePDFTable(widths);
          // The last two arguments act as row span and column span. "其中" spans all five columns,
          // the next two headings span two rows, and "人工费" spans the remaining three. That totals
          // 1 + 1 + 3 = 5 columns.
          subTable2.AddCell(pdfGenerate.CreateCell2("其中",1,5));
          subTable2.AddCell(pdfGenerate.CreateCell2("综合单价",2,1));
          subTable2.AddCell(pdfGenerate.CreateCell2("合价",2,1));
          subTable2.AddCell(pdfGenerate.CreateCell2("人工费",1,3));
          subTable2.AddCell(pdfGenerate.CreateCell2("人工费"));
          subTable2.AddCell(pdfGenerate.CreateCell2("机械费"));
          subTable2.AddCell(pdfGenerate.CreateCell2("管理费和利润"));

          // Six headings plus this five-column cell give the 11 columns declared above.
          pdfGenerate.AddToCell2(subTable2,1,5);

          return table1;
      }
      
      /// <summary>
      /// Produces the whole section in a fixed order: reset totals, title, header, rows from div
      /// '0_2', rows from div '0_4', totals row, then the table into the section and a page break.
      /// Running it again starts the totals from zero.
      /// </summary>
      public static void WriteSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
            // The totals are static, so without this reset a second report would add onto the
            // first one's sums.
            hjAll = new decimal();
            JafAll = new decimal();
            Xxse = new decimal();
            SubtotalThird = new decimal();

			// 写工程量清单页标题
            Section section = pdfGenerate.CreateSection("四、分部分项工程项目清单项目特征描述表", 1, globalCache.chap);
            // The title uses size 18 bold, and the font is switched back to size 9 before any
            // later text or cell.
            pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFGenerate.SymbolType.FangSong, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(PDFAlign.HALIGN_CENTER, "分部分项工程项目清单项目特征描述表"), section);
            pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFGenerate.SymbolType.FangSong, 9);
            Phrase p = pdfGenerate.CreatePhrase("工程名称:");
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strXMMC + " " + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, ch), section);

			// The header must exist before either row source writes cells, or the data would
			// precede it.
			PdfPTable first_table=InitFirstTable(pdfGenerate);

			
			// Rows from this region are written first and may be nested in level-2 groups. The
			// '0_4' rows below are flat.
			XmlNode workarea=globalCache.ReadNode_Temp("pkg_body/div[@ID='0_2']");
			
			ArrayList lst_subsections=new ArrayList();

			WriteContent(pdfGenerate, globalCache, lst_subsections, workarea);
            // Each tr is written like a level-3 node in WriteContent. The difference is that
            // children are looked up as gcgkxmjclbClmx, and column 2 comes from F3.
            XmlNodeList xn_lst_outectNode = globalCache.doc_temp.SelectNodes("pkg_body/div[@ID='0_4']/table/tbody/tr");
            for (int h = 0; h < xn_lst_outectNode.Count; h++)
            {
                decimal gcl = 0;
                decimal rgf = 0;
                decimal jxf = 0;
                XmlNode xe_outterNode = xn_lst_outectNode[h];
                // Non-element nodes in the list produce no cells and add nothing to the totals.
                if (xe_outterNode.NodeType == XmlNodeType.Element)
                {
                    XmlElement xe_element = (XmlElement)xe_outterNode;
                    pdfGenerate.AddToCell2(xe_element.GetAttribute("F2"));
                    pdfGenerate.AddToCell2(xe_element.GetAttribute("F3"));
                    pdfGenerate.AddToCell2_Left(xe_element.GetAttribute("F4"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe_element.GetAttribute("F5"), 1, 1);
                    pdfGenerate.AddToCell2(xe_element.GetAttribute("F7"));
                    // Throughout, an empty attribute is read as 0. A non-empty value that
                    // Convert.ToDecimal cannot parse under the current culture throws a
                    // FormatException and stops the section.
                    decimal decimal_glf = Convert.ToDecimal(xe_element.GetAttribute("F9") == "" ? "0" : xe_element.GetAttribute("F9"));
                    XmlNodeList childNode = xe_outterNode.SelectNodes("gcgkxmjclbClmx");
                    // Without child items, X3, X4 and X5 are taken as already-final amounts and
                    // added to the totals unrounded.
                    if (childNode.Count == 0)
                    {
                        gcl = Convert.ToDecimal(xe_element.GetAttribute("X3") == "" ? "0" : xe_element.GetAttribute("X3"));
                        rgf = Convert.ToDecimal(xe_element.GetAttribute("X4") == "" ? "0" : xe_element.GetAttribute("X4"));
                        jxf = Convert.ToDecimal(xe_element.GetAttribute("X5") == "" ? "0" : xe_element.GetAttribute("X5"));
                        JafAll += gcl;
                        Xxse += rgf;
                        SubtotalThird += jxf;
                    }
                    else
                    {
                        foreach (XmlNode xe_child in childNode)
                        {
                            XmlElement chidXE_element = (XmlElement)xe_child;
                            decimal chidClmx_gcl = Convert.ToDecimal(chidXE_element.GetAttribute("JAF") == "" ? "0" : chidXE_element.GetAttribute("JAF"));
                            decimal childClmx_rgf = Convert.ToDecimal(chidXE_element.GetAttribute("XXSE") == "" ? "0" : chidXE_element.GetAttribute("XXSE"));
                            decimal childClmx_jxf = Convert.ToDecimal(chidXE_element.GetAttribute("FJSE") == "" ? "0" : chidXE_element.GetAttribute("FJSE"));
                            decimal childClmx_Dj = Convert.ToDecimal(chidXE_element.GetAttribute("F9") == "" ? "0" : chidXE_element.GetAttribute("F9"));
                            // Each child's JAF, XXSE and FJSE is multiplied by that child's F9 and
                            // summed at full precision. The sum is rounded only once, below.
                            gcl += chidClmx_gcl * childClmx_Dj;
                            rgf += childClmx_rgf * childClmx_Dj;
                            jxf += childClmx_jxf * childClmx_Dj;
                        }
                        // Rounding happens after summing, half away from zero. For example, two
                        // children with JAF 0.335 and F9 1 sum to 0.670, so 0.67 is added here.
                        JafAll += Math.Round(gcl, 2, MidpointRounding.AwayFromZero);
                        Xxse += Math.Round(rgf, 2, MidpointRounding.AwayFromZero);
                        SubtotalThird += Math.Round(jxf, 2, MidpointRounding.AwayFromZero);
                    }
                   
                    // J2 is accumulated as read, with no rounding per row.
                    hjAll += Convert.ToDecimal(xe_element.GetAttribute("J2") == "" ? "0" : xe_element.GetAttribute("J2"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_element.GetAttribute("F9")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_element.GetAttribute("J4")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_element.GetAttribute("J2")), 1, 1);
                    // The parent shows the same rounded values that were added to the totals, so
                    // the totals row agrees with these cells.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(gcl, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(rgf, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(jxf, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                    // Child rows follow their parent row. Columns 1 and 4 are left blank, and the
                    // other nine columns are filled from the child's own attributes.
                    foreach (XmlNode child in xe_outterNode.SelectNodes("gcgkxmjclbClmx"))
                    {
                        XmlElement chidXE_element = (XmlElement)child;
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(chidXE_element.GetAttribute("F42"));
                        pdfGenerate.AddToCell2_Left(chidXE_element.GetAttribute("F4"), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(chidXE_element.GetAttribute("F7"));
                        decimal f2 = Convert.ToDecimal(chidXE_element.GetAttribute("F9") == "" ? "0" : chidXE_element.GetAttribute("F9"));
                        decimal decimal_gl = Convert.ToDecimal(chidXE_element.GetAttribute("JAF") == "" ? "0" : chidXE_element.GetAttribute("JAF"));
                        decimal decimal_rg = Convert.ToDecimal(chidXE_element.GetAttribute("XXSE") == "" ? "0" : chidXE_element.GetAttribute("XXSE"));
                        decimal decimal_jx = Convert.ToDecimal(chidXE_element.GetAttribute("FJSE") == "" ? "0" : chidXE_element.GetAttribute("FJSE"));
                       
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(chidXE_element.GetAttribute("F9")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(chidXE_element.GetAttribute("JGDJ")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(chidXE_element.GetAttribute("ALLMAX")), 1, 1);
                        // Each child product is rounded on its own. In the example above, each
                        // child shows 0.34 while the parent shows 0.67, so displayed children need
                        // not add up to the parent.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decimal_gl * f2, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decimal_rg * f2, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decimal_jx * f2, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                    }
                }
            }
            // The label spans the first seven columns, and the four sums fill columns 8–11 (7 + 4
            // = 11).
            pdfGenerate.AddToCell2("合计", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(hjAll, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(JafAll, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(Xxse, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(SubtotalThird, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            
			// The table is placed only after every row, including the totals, has been appended.
			pdfGenerate.AddInSection(first_table, section);
			
            // 新页
            pdfGenerate.NewSectionPage(section);
		}

      
      /// <summary>
      /// Recursively writes rows for the children of xn. A PARA_MLEVEL2_SECTION gives a group row
      /// and is then descended into. A PARA_MLEVEL3_SECTION gives an item row followed by one row
      /// per PARA_TEXT child. Nodes with any other name are skipped, along with everything beneath
      /// them.
      /// </summary>
      private static void WriteContent(PDFGenerate o, PdfWriterDialog.GlobalCache globalCache, ArrayList lst, XmlNode xn)
      {
          foreach (XmlNode node in xn.ChildNodes)
          {
			  if(node.LocalName == "PARA_MLEVEL2_SECTION")
			  {
				  XmlElement mlv2=(XmlElement)node;

				  o.AddToCell2("");
				  o.AddToCell2(mlv2.GetAttribute("F2"));
				  o.AddToCell2_Left(mlv2.GetAttribute("F4"), 1, 1);
				  o.AddToCell2("");
				  o.AddToCell2("");
				  o.AddToCell2("");
				  o.AddToCell2("");
				  // The group's ALLZE, JAF, XXSE and FJSE are only displayed. They are not added
				  // to the static totals, so group rows do not double-count their items.
				  o.AddToCell2_Right(PDFGenerate.ConvertJE(mlv2.GetAttribute("ALLZE")), 1, 1);
				  o.AddToCell2_Right(PDFGenerate.ConvertJE(mlv2.GetAttribute("JAF")), 1, 1);
				  o.AddToCell2_Right(PDFGenerate.ConvertJE(mlv2.GetAttribute("XXSE")), 1, 1);
				  o.AddToCell2_Right(PDFGenerate.ConvertJE(mlv2.GetAttribute("FJSE")), 1, 1);

				  // Recursion comes after the group's own row, so each group heading sits directly
				  // above its contents.
				  WriteContent(o,globalCache, lst,node);
			  }
			  else if(node.LocalName == "PARA_MLEVEL3_SECTION")
			  {
                  decimal gcl = 0;
                  decimal rgf = 0;
                  decimal jxf = 0;
				  XmlElement mlv3=(XmlElement)node;
				  o.AddToCell2(mlv3.GetAttribute("F2"));
                  // Column 2 shows NAME here, where the '0_4' rows show F3.
                  o.AddToCell2(mlv3.GetAttribute("NAME"));
                  o.AddToCell2_Left(mlv3.GetAttribute("F4"), 1, 1);
                  o.AddToCell2_Left(mlv3.GetAttribute("F5"), 1, 1);
				  o.AddToCell2(mlv3.GetAttribute("F7"));
                  decimal dc = Convert.ToDecimal(mlv3.GetAttribute("F9") == "" ? "0" : mlv3.GetAttribute("F9"));
                  // PARA_TEXT children play the role that gcgkxmjclbClmx children play in
                  // WriteSection. When there are none, X3, X4 and X5 are used directly.
                  XmlNodeList cc = node.SelectNodes("PARA_TEXT");
                  if (cc.Count == 0)
                  {
                      gcl = Convert.ToDecimal(mlv3.GetAttribute("X3") == "" ? "0" : mlv3.GetAttribute("X3"));
                      rgf = Convert.ToDecimal(mlv3.GetAttribute("X4") == "" ? "0" : mlv3.GetAttribute("X4"));
                      jxf = Convert.ToDecimal(mlv3.GetAttribute("X5") == "" ? "0" : mlv3.GetAttribute("X5"));
                      JafAll += gcl;
                      Xxse += rgf;
                      SubtotalThird += jxf;
                  }
                  else
                  {
                      foreach (XmlNode child in cc)
                      {
                          XmlElement chidXE_element = (XmlElement)child;
                          decimal chidClmx_gcl = Convert.ToDecimal(chidXE_element.GetAttribute("JAF") == "" ? "0" : chidXE_element.GetAttribute("JAF"));
                          decimal childClmx_rgf = Convert.ToDecimal(chidXE_element.GetAttribute("XXSE") == "" ? "0" : chidXE_element.GetAttribute("XXSE"));
                          decimal childClmx_jxf = Convert.ToDecimal(chidXE_element.GetAttribute("FJSE") == "" ? "0" : chidXE_element.GetAttribute("FJSE"));
                          decimal childClmx_Dj = Convert.ToDecimal(chidXE_element.GetAttribute("F9") == "" ? "0" : chidXE_element.GetAttribute("F9"));
                          gcl += chidClmx_gcl * childClmx_Dj;
                          rgf += childClmx_rgf * childClmx_Dj;
                          jxf += childClmx_jxf * childClmx_Dj;
                      }
                      JafAll += Math.Round(gcl, 2, MidpointRounding.AwayFromZero);
                      Xxse += Math.Round(rgf, 2, MidpointRounding.AwayFromZero);
                      SubtotalThird += Math.Round(jxf, 2, MidpointRounding.AwayFromZero);
                  }

                  // Level-3 rows feed the same static totals as the '0_4' rows, and this happens
                  // before WriteSection adds its own rows.
                  hjAll += Convert.ToDecimal(mlv3.GetAttribute("J2") == "" ? "0" : mlv3.GetAttribute("J2"));
                  o.AddToCell2_Right(PDFGenerate.ConvertJE(mlv3.GetAttribute("F9")), 1, 1);
                  o.AddToCell2_Right(PDFGenerate.ConvertJE(mlv3.GetAttribute("J4")), 1, 1);
                  o.AddToCell2_Right(PDFGenerate.ConvertJE(mlv3.GetAttribute("J2")), 1, 1);
                  o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(gcl, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                  o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(rgf, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                  o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(jxf, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                  // As in WriteSection, each child product is rounded separately for display, so
                  // shown child values may not add up to the parent's rounded sum.
                  foreach (XmlNode child in node.SelectNodes("PARA_TEXT"))
                  {
                      XmlElement chidXE_element = (XmlElement)child;
                      o.AddToCell2("");
                      o.AddToCell2(chidXE_element.GetAttribute("F42"));
                      o.AddToCell2_Left(chidXE_element.GetAttribute("F4"), 1, 1);
                      o.AddToCell2("");
                      o.AddToCell2(chidXE_element.GetAttribute("F7"));
                      decimal f2 = Convert.ToDecimal(chidXE_element.GetAttribute("F9") == "" ? "0" : chidXE_element.GetAttribute("F9"));
                      decimal decimal_gl = Convert.ToDecimal(chidXE_element.GetAttribute("JAF") == "" ? "0" : chidXE_element.GetAttribute("JAF"));
                      decimal decimal_rg = Convert.ToDecimal(chidXE_element.GetAttribute("XXSE") == "" ? "0" : chidXE_element.GetAttribute("XXSE"));
                      decimal decimal_jx = Convert.ToDecimal(chidXE_element.GetAttribute("FJSE") == "" ? "0" : chidXE_element.GetAttribute("FJSE"));
                      o.AddToCell2_Right(PDFGenerate.ConvertJE(chidXE_element.GetAttribute("F9")), 1, 1);
                      o.AddToCell2_Right(PDFGenerate.ConvertJE(chidXE_element.GetAttribute("JGDJ")), 1, 1);
                      o.AddToCell2_Right(PDFGenerate.ConvertJE(chidXE_element.GetAttribute("ALLMAX")), 1, 1);
                      o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decimal_gl * f2, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                      o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decimal_rg * f2, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                      o.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(decimal_jx * f2, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
                  }
              }
          }
      }

    }
}
