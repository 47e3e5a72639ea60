/*
 * Builds the nineteenth chapter section: an eight-column table of key personnel read from an XML
 * node in the global cache rather than from the database. BuildXmlSection writes the heading and
 * intro, creates the header with CreateTitle, then walks the cached node with
 * AddXmlNodesRecursive. Group nodes become bold title rows followed by their own children, and
 * leaf nodes become data rows, so the table follows the tree in depth-first order. iRowIndex is
 * shared by reference through the recursion, so rows from every level form one sequence. The
 * section and chapter are added only when the cached node exists.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
namespace XmlReportPdf
{
    /// <summary>
    /// 主要人员情况表
    /// </summary>
    partial class XmlSectionBuilder
    {
        public static void BuildXmlSection(PDFGenerate oPdf, GlobalCache oGC)
        {
            XmlNode oNodeData;
            // Row 0 is the header, so data rows start at 1.
            int iRowIndex = 1;
            int iFitPage = 50;
            Section s = oPdf.CreateSection("十九、主要人员情况表", 1,oGC.chap);            
            oPdf.SetFont(TitleFont, 16, Font.BOLD);
            oPdf.AddInSection(oPdf.CreateParagraph(1, "十九、主要人员情况表"), s);
            oPdf.SetFont(TitleFont, 12, Font.BOLD);
            Phrase p1 = oPdf.CreatePhrase("		  ");
            oPdf.SetFont(KaiTi, 12);
            Chunk c1 = oPdf.CreateChunk(oGC.strDwgcMC + "（单位工程）" + oGC.strDwgcBH + "的主要人员承诺及情况如下：");
            oPdf.AddInSection(oPdf.AddChunk(p1, c1), s);
            PdfPTable t = CreateTitle(oPdf);
            oPdf.SetFont(TableFont, 11);
            // 循环从全局缓存获取人员数据(单位工程在标段之下)
            oNodeData = oGC.ReadNode("temp/单位工程情况/主要人员数据");
            // When the cache has no such node, nothing is put into the section and the chapter is
            // not added here.
            if (oNodeData != null)
            {				
				AddXmlNodesRecursive(	ref iRowIndex, 
								ref iFitPage, 
								ref t, 
								ref s, 
								ref oPdf, 
                                oNodeData);
                // 加到section
                oPdf.AddInSection(t, s);
                oPdf.AddInChapter(oGC.chap,true);
            }
        }
        protected static void AddXmlNodesRecursive(ref int iRowIndex,  
								            ref int iFitPage, 
								            ref PdfPTable t, 
								            ref Section s, 
								            ref PDFGenerate oPdf,
									        XmlNode node_xml_data
											)
        {														
			// Child nodes are visited in document order. Nodes with any other local name,
			// including text and comment nodes, are skipped together with their subtrees.
			foreach (XmlNode nd in node_xml_data.ChildNodes)
			{
				if (nd.LocalName == "单位工程情况数据节点")
				{
                    // 参建单位数据
					AddDataRow(ref oPdf, (XmlElement)nd, iRowIndex);
					iRowIndex++;					
				}
                else if (nd.LocalName == "单位工程情况节点")
				{
					// The group's title row is written before its children so that it sits above
					// them, and the recursion continues with the same iRowIndex. For example, a
					// group at row 3 with two leaves puts them at rows 4 and 5, and the next
					// sibling lands at row 6.
					AddTitleRow(ref oPdf,(XmlElement)nd,iRowIndex);
					iRowIndex++;										
					AddXmlNodesRecursive(ref iRowIndex,ref iFitPage,ref t,ref s,ref oPdf, nd);
			  	}
			}			
		}
		/// <summary>
        /// 建立表头
        /// </summary>
        /// <param name="oPdf"></param>
        /// <returns></returns>
        protected static PdfPTable CreateTitle(PDFGenerate oPdf)
        {
            oPdf.SetFont(TableFont, 10,Font.BOLD);
            // The relative widths total 18, so the name column takes 4/18 of the table width.
            float[] widths = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
            // This builder uses the PdfPTable path with AddToCell2, unlike the Table and AddToCell
            // calls in the two builders above.
            PdfPTable t = oPdf.CreatePDFTable(8, widths);
            oPdf.AddToCell2("序号", 0, 0, 1, 1, 1);
            oPdf.AddToCell2("单位名称", 0, 1, 1, 1, 1);
            oPdf.AddToCell2("姓名", 0, 2, 1, 1, 1);
            oPdf.AddToCell2("年龄", 0, 3, 1, 1, 1);
            oPdf.AddToCell2("岗位", 0, 4, 1, 1, 1);
            oPdf.AddToCell2("职称", 0, 5, 1, 1, 1);
            oPdf.AddToCell2("身份证号", 0, 6, 1, 1, 1);
            oPdf.AddToCell2("备注", 0, 7, 1, 1, 1);
            return t;
        }
        /// <summary>
        /// 写数据
        /// </summary>
        /// <param name="oPdf">pdf工具类</param>
        /// <param name="oe">DateRow节点</param>
        /// <param name="iRowIndex">行位置</param>
        /// <returns></returns>
        protected static void AddDataRow(ref PDFGenerate oPdf, XmlElement oe, int iRowIndex)
        {
            // The font is reset to regular size 10 on every data row, because a preceding title
            // row leaves the bold font set.
            oPdf.SetFont(TableFont, 10);
            oPdf.AddToCell2(oe.GetAttribute("序号"), iRowIndex, 0, 1, 1, 1, 1);
            oPdf.AddToCell2(oe.GetAttribute("单位名称"), iRowIndex, 1, 1, 1, 1, 1);
            oPdf.AddToCell2(oe.GetAttribute("姓名"), iRowIndex, 2, 1, 1, 0, 1);
            oPdf.AddToCell2(oe.GetAttribute("年龄"), iRowIndex, 3, 1, 1, 1, 1);
            oPdf.AddToCell2(oe.GetAttribute("岗位"), iRowIndex, 4, 1, 1, 1, 1);
            // The 职称 and 身份证号 values pass through StrConvert before they are written.
            oPdf.AddToCell2((ElvaLio.JTQDPDFCreate.StrConvert(oe.GetAttribute("职称"))), iRowIndex, 5, 1, 1, 2, 1);
            oPdf.AddToCell2((ElvaLio.JTQDPDFCreate.StrConvert(oe.GetAttribute("身份证号"))), iRowIndex, 6, 1, 1, 2, 1);
            string sTempSubmitEmpty = "";
            // GetAttribute returns an empty string for a missing attribute, so 提交情况_backup is used
            // whenever 备注 is absent or empty.
            if (String.IsNullOrEmpty(oe.GetAttribute("备注")))
                sTempSubmitEmpty = oe.GetAttribute("提交情况_backup");
            else
                sTempSubmitEmpty = oe.GetAttribute("备注");
            oPdf.AddToCell2(sTempSubmitEmpty, iRowIndex, 7, 1, 1, 2, 1);
        }
        /// <summary>
        /// 写标题在行表内(单位工程){重载}
        /// </summary>
        /// <param name="oPdf">pdf工具类</param>
        /// <param name="oe">DateRow节点</param>
        /// <param name="iRowIndex">行位置</param>
        /// <returns></returns>
		protected static void AddTitleRow(ref PDFGenerate oPdf,XmlElement oe,int iRowIndex)
		{
			// These are the same columns as AddDataRow but in bold, and 备注 is written as it is
			// with no fallback to 提交情况_backup.
			oPdf.SetFont(TableFont,10,Font.BOLD);
            oPdf.AddToCell2(oe.GetAttribute("序号"), iRowIndex, 0, 1, 1, 1, 1);
            oPdf.AddToCell2(oe.GetAttribute("单位名称"), iRowIndex, 1, 1, 1, 1, 1);
			oPdf.AddToCell2(oe.GetAttribute("姓名"),iRowIndex,2,1,1,0,1);
            oPdf.AddToCell2(oe.GetAttribute("年龄"), iRowIndex, 3, 1, 1, 1, 1);
			oPdf.AddToCell2(oe.GetAttribute("岗位"),iRowIndex,4,1,1,1,1);
            oPdf.AddToCell2((ElvaLio.JTQDPDFCreate.StrConvert(oe.GetAttribute("职称"))), iRowIndex, 5, 1, 1, 2, 1);
            oPdf.AddToCell2((ElvaLio.JTQDPDFCreate.StrConvert(oe.GetAttribute("身份证号"))), iRowIndex, 6, 1, 1, 2, 1);
			oPdf.AddToCell2(oe.GetAttribute("备注"),iRowIndex,7,1,1,2,1);            
		}    
    }
}
