/*
 * Builds a PDF section listing award entries from /zhongbiao/Group in a six-column table, numbered
 * hierarchically, with one grand total. WriteGFSJ writes a title and an intro line, takes the
 * header table from getTable, then emits one six-cell row per Group element whose type it
 * recognises. Only rows typed h or gh_zb feed the total.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using ElvaLio;
using Alvorio.ZTB.Core;
namespace PdfReports
{
	/// <summary>
	/// 中标公示
	/// </summary>
	public class ItemizedChargeSection
	{
		/// <summary>
		/// Six header labels for six columns. The two widest columns hold the package and project
		/// names.
		/// </summary>
		private static PdfPTable getTable(PDFGenerate o)
		{
			o.SetFont(Constant.FontST, 9);
			float[] widths ={ 1f, 5f, 5f, 2f, 2f, 2f};
			PdfPTable table = o.CreatePDFTable(widths.Length, widths);
			table.HeaderRows = 1;

			o.AddToCell2("序号");
			o.AddToCell2("分包名称");
			o.AddToCell2("招标项目名称");
			o.AddToCell2("保证金");
			o.AddToCell2("服务费");
            o.AddToCell2("中标价格");

			return table;
		}
		public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section order = pdfGenerate.CreateSection("中标（成交）公示", 1, globalCache.chap);

			pdfGenerate.SetFont(Constant.FontST, 18, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "中标（成交）公示"), order);
            pdfGenerate.SetFont(Constant.FontST, 9);

            Phrase phrase = pdfGenerate.CreatePhrase("在本次公开招标中：");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（招标编号：" + globalCache.strDwgcBH + "）");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), order);            

			PdfPTable table = getTable(pdfGenerate);

            // i is the top-level number and j the sub-number. j is never reset, so sub-numbers
            // keep counting across top-level entries.
            int i = 1;
            int j = 1;
            decimal zt = 0M;
            // Groups are read in document order, and numbering depends on that order. For example,
            // the type sequence h, bh_zb, bh_zb, gh_zb, gh is numbered 1, 1.1, 1.2, 2, 2.3.
            XmlNodeList xnl = globalCache.doc_temp.SelectNodes("/zhongbiao/Group");
            for (int a = 0; a < xnl.Count; a++)
            {
                XmlElement xe = (XmlElement)xnl[a];

                // An h row uses the current i without advancing it, so it shares its number with
                // the first gh_zb only if none comes first.
                if (xe.GetAttribute("type") == "h")
                {
                    
                    pdfGenerate.AddToCell2((i).ToString());  //序号
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("BDBH"), 1, 1);  //分包名称
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("ProjectName"), 1, 1);  //招标项目名称                   
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute("Tendering_Charge")), 1, 1); //服务费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Amounttender")), 1, 1); //中标价格
                    // Amounttender must parse as a decimal here, or decimal.Parse throws. Sub-rows
                    // below are displayed but not summed.
                    zt += decimal.Parse(xe.GetAttribute("Amounttender"));
                }                
				else if (xe.GetAttribute("type") == "bh_zb" || xe.GetAttribute("type") == "gh" || xe.GetAttribute("type") == "bh_cj")
				{                    
					// j++ is post-increment, so the first sub-row gets i.1. Its project column
					// shows TIFileName instead of ProjectName.
					pdfGenerate.AddToCell2(i + "." + j++);  //序号  
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("BDBH"), 1, 1);  //分包名称
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("TIFileName"), 1, 1);  //招标项目名称     
                    pdfGenerate.AddToCell2(""); //保证金
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute("Tendering_Charge")), 1, 1); //服务费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Amounttender")), 1, 1); //中标价格
                    
				}
				else if (xe.GetAttribute("type") == "gh_zb")
				{
                    // ++i advances the top-level number before it is shown.
                    pdfGenerate.AddToCell2((++i).ToString());  //序号   
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("BDBH"), 1, 1);  //分包名称
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("ProjectName"), 1, 1);  //招标项目名称                 
                    pdfGenerate.AddToCell2("");                    
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute("Tendering_Charge")), 1, 1); //服务费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Amounttender")), 1, 1); //中标价格

                    zt += decimal.Parse(xe.GetAttribute("Amounttender"));
				}
            }
            
            // The label spans five columns and the rounded total fills the sixth.
            pdfGenerate.AddToCell2("\t\t\t\t\t合计(万元)：", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zt, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            

			pdfGenerate.AddInSection(table, order);

			pdfGenerate.NewSectionPage(order);
		}

	}
}
