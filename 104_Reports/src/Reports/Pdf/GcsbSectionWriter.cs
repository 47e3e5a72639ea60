/*
 * Builds the Chongqing-format equipment and material quote section of a PDF. WriteGcsb adds a
 * titled section with a project line and gets a seven-column table from WriteTBGCSB2. It then lets
 * get_clqd walk the XML under /tb/tb_clqd/tb_lylb_je and add one row per matching element. Every
 * cell goes through the shared pdfGenerate, so the header cells must be added before any body row.
 * Row numbers come from the static i_xh, which WriteGcsb resets to 1 and get_clqd increments.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace Reports.Pdf
{
	/// <summary>
	/// 规范设备材料报价表_重庆格式。
	/// </summary>
	public class GcsbSectionWriter
	{
		/// <summary>
		/// 序号。
		/// </summary>
		static int i_xh=1;
		
		/// <summary>
		/// 规范设备材料报价表表头。
		/// </summary>
		private static PdfPTable WriteTBGCSB2(PDFGenerate pdfGenerate)
		{
			// Header font; WriteGcsb sets the plain 9-point font again after this returns, before
			// any body row is written.
			pdfGenerate.SetFont(BaseFont.STSONG,9,1);
			// Seven relative widths, one per column; the name column gets 6 of the 17 parts, about
			// a third of the table width.
			float[] widths = new float[] { 1f,6f,2f,2f,2f,2f,2f };
			PdfPTable OTable = pdfGenerate.CreatePDFTable(7, widths);
			// Marks the first row as the header, so it repeats when the table runs over several
			// pages.
			OTable.HeaderRows = 1;

			// Header cells are added through pdfGenerate in column order, not on OTable; get_clqd
			// adds the body cells the same way after this returns.
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("设备材料名称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("数量");
			pdfGenerate.AddToCell2("单价(元)");
			pdfGenerate.AddToCell2("合价(元)");
			pdfGenerate.AddToCell2("备注");
			return OTable;
		}


		/// <summary>
		/// 规范设备材料报价表_重庆格式。
		/// </summary>
		public static void WriteGcsb(PDFGenerate pdfGenerate,GlobalCache globalCache)
		{
			Section s = pdfGenerate.CreateSection("三、规范设备材料报价表",1,globalCache.chap);	
			pdfGenerate.SetFont(BaseFont.STSONG,18,1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"三、规范设备材料报价表"),s);

			pdfGenerate.SetFont(BaseFont.STSONG,9);
			Phrase p1=pdfGenerate.CreatePhrase("(单项工程)");
			Chunk c1=pdfGenerate.CreateChunk(globalCache.strDwgcMC+"(标段号/包号：   "+globalCache.strDwgcBH+"　　)");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1,c1),s);

			PdfPTable OTable=WriteTBGCSB2(pdfGenerate);
			pdfGenerate.SetFont(BaseFont.STSONG,9);

			// i_xh is static and keeps its value between calls, so it is reset here to make each
			// table's numbering start at 1.
			i_xh=1;
			
			// If this node is missing, jyNode is null and no body rows are written.
			XmlNode jyNode = globalCache.doc_temp.SelectSingleNode("/tb/tb_clqd/tb_lylb_je");

			//遍历查找子类里面所包含的二级子类。
			List<object> xz_list=new List<object>();
			XmlElement mb_lb_je_element=(XmlElement)jyNode;
			if (jyNode != null)
			{
				get_clqd(pdfGenerate, globalCache, xz_list, jyNode);
			}

            // The table is placed in the section only after all rows have been added.
            pdfGenerate.AddInSection(OTable, s);
            pdfGenerate.NewSectionPage(s);

		}

        /// <summary>
        /// 拼写XML信息。
        /// </summary>
        private static void get_clqd(PDFGenerate pdfGenerate, GlobalCache globalCache, List<object> xz_list, XmlNode parentNode)
        {
            // A tb_lb_je that has tb_element_je children is written out and not searched further;
            // one without them becomes the parent for a recursive search. Example: root > A (no
            // elements) > B (two clqd elements) gives rows 1 and 2, both from B.
            foreach (XmlNode node in parentNode.SelectNodes("tb_lb_je"))
            {
                //如果包含二级子类，则特殊处理
                if (node.SelectNodes("tb_element_je").Count > 0)
                {
                    //循环二级子类。
                    foreach (XmlNode node2 in node.SelectNodes("tb_element_je"))
                    {
                        XmlElement element = (XmlElement)node2;
                        // Only elements whose lx is clqd become rows. Each row adds seven cells,
                        // matching the seven header columns.
                        if (element.GetAttribute("lx") == "clqd")
                        {
                            // Post-increment: this row shows the current number and the next row
                            // shows one more.
                            pdfGenerate.AddToCell2((i_xh++).ToString());
                            pdfGenerate.AddToCell2_Left(element.GetAttribute("cczmc"), 1, 1);
                            pdfGenerate.AddToCell2(element.GetAttribute("glgg"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("数量")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("dj")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("hj")), 1, 1);
                            pdfGenerate.AddToCell2_Left(element.GetAttribute("bz"), 1, 1);
                        }
                    }
                    
                }
                else
                {
                    get_clqd(pdfGenerate, globalCache, xz_list, node);
                }



            }
        }


	}
}
