/*
 * Builds a PDF appendix section that lists bill-of-quantity detail for each unit found in the temp
 * XML document. WriteReport first gathers every spmitem whose kind is "0", recursing through sei
 * children under gcfw with CollectFromScope and through each spjcyg/sezj spitem with
 * CollectFromItem, all into one shared ArrayList. For each gathered element it writes a
 * four-column header table and then a seven-column detail table built by CreateDetailTable. The
 * cell calls pass no table, so each must come right after the CreatePDFTable call it belongs to.
 * With nothing gathered, a single blank header and an empty detail table are written instead.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using Alvorio.ZTB.Core;


using iTextSharp.text;
using iTextSharp.text.pdf;


using Alvorio.PingBiao.QingBiao;


using System.Runtime.CompilerServices;





namespace PdfReports2
{
 public class DetailReportWriter
 {
 /// <summary>
 /// Creates the seven-column detail table and fills only its header row; the caller adds body cells
 /// afterwards. The name cell spans two columns, so the six header calls fill exactly 1+2+1+1+1+1 =
 /// 7 columns, and HeaderRows = 1 makes iTextSharp repeat that row on each new page.
 /// </summary>
 [MethodImpl(MethodImplOptions.NoInlining)]
 private static PdfPTable CreateDetailTable(PDFGenerate pdfGenerate)
 {
	pdfGenerate . SetFont ( "黑体" , 9 ) ;
	float[] widths ; widths = new float [ ] { 3f , 2f , 2f , 2f , 2f , 2f , 2f } ;
	PdfPTable table = pdfGenerate . CreatePDFTable ( 7 , widths ) ;
	table . HeaderRows = ( 1 ) ;
	pdfGenerate . AddToCell2 ( "PrjOrder" ) ;
	pdfGenerate . AddToCell2 ( "PrjName" , ( 1 ) , ( 2 ) ) ;
	pdfGenerate . AddToCell2 ( "PrjUnit" ) ;
	pdfGenerate . AddToCell2 ( "number" ) ;
	pdfGenerate . AddToCell2 ( "其中暂估价" ) ;
	pdfGenerate . AddToCell2 ( "备注" ) ;
	return table ;
 }

 [MethodImpl(MethodImplOptions.NoInlining)]
 public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
 {
	// The same caption is used as the section title and, in the 18-point bold paragraph below, as
	// the printed heading.
	Section qdSection = pdfGenerate . CreateSection ( "附录L:主要清单工程量计算表" , 1 , globalCache . chap ) ;
	pdfGenerate . SetFont ( "黑体" , 18 , iTextSharp . text . Font . BOLD ) ;
	pdfGenerate . AddInSection ( pdfGenerate . CreateParagraph ( 1 , "附录L:主要清单工程量计算表" ) , qdSection ) ;
	XmlNode gcfw = globalCache . ReadNode_Temp ( "//content-body/RootNode/gcfw" ) ;
	ArrayList qdnodes = new ArrayList ( ) ;
	CollectFromScope ( pdfGenerate , globalCache , qdnodes , gcfw ) ;
	// For each sezj, its spitem children are reselected by id, so if two sezj share an id, their
	// spitems are walked once per match and collected again.
	XmlNodeList glList = globalCache . doc_temp . SelectNodes ( "//content-body/RootNode/spjcyg/sezj" ) ;
	for (int i = 0 ; i < glList . Count ; i ++)
	{
		XmlNode item = glList [ i ] ;
		XmlElement e = ( XmlElement ) item ;
		foreach (XmlElement spItem in globalCache . doc_temp . SelectNodes ( "//content-body/RootNode/spjcyg/sezj[@id='" + e . GetAttribute ( "id" ) + "']/spitem" ) )
		{
			CollectFromItem ( pdfGenerate , globalCache , qdnodes , spItem ) ;
		}
	}

	// Without this branch the section would hold only the heading; the placeholder keeps the
	// layout with empty values and a detail table that has only its header row.
	if (qdnodes . Count == 0)
	{
		pdfGenerate . SetFont ( "黑体" , 9 , iTextSharp . text . Font . BOLD ) ;
		float[] width = new float [ ] { 3f , 3f , 3f , 3f } ;
		PdfPTable tb = pdfGenerate . CreatePDFTable ( 4 , width ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "工程类别：" ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( globalCache . strDwgcMC ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "本位工程名称：" ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "" ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "单位工程名称：" ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "" ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "专业：" ) ;
		PdfWriterDialog.TELLANOCreate tellaNoCreate = new PdfWriterDialog.TELLANOCreate ( ) ;
		// The header table gets its last cell from this helper rather than from pdfGenerate, with
		// an empty value in this empty case.
		tellaNoCreate . AddToCell2_NoBoard_new ( tb , "" , 0 , "" ) ;
		pdfGenerate . AddInSection ( tb , qdSection ) ;
		tb = CreateDetailTable ( pdfGenerate ) ;
		pdfGenerate . AddInSection ( tb , qdSection ) ;
	}
	else
	{
	// Numbers the units from 1 in the order they were collected, so scope items come before sezj
	// items.
	int index = 1;
	foreach (XmlNode outItem in qdnodes)
	{
		XmlElement qE = ( XmlElement ) outItem ;
		// An empty attribute is read as "0"; any other non-numeric text makes Convert.ToDecimal
		// throw and stops the report.
		decimal spjinge = Convert . ToDecimal ( qE . GetAttribute ( "jine" ) == "" ? "0" : qE . GetAttribute ( "jine" ) ) ;
		decimal spgczjf = Convert . ToDecimal ( qE . GetAttribute ( "gczjf" ) == "" ? "0" : qE . GetAttribute ( "gczjf" ) ) ;
		decimal spzgj = Convert . ToDecimal ( qE . GetAttribute ( "zgj" ) == "" ? "0" : qE . GetAttribute ( "zgj" ) ) ;
		pdfGenerate . SetFont ( "黑体" , 9 , iTextSharp . text . Font . BOLD ) ;
		float[] width = new float [ ] { 3f , 3f , 3f , 3f } ;
		PdfPTable tb = pdfGenerate . CreatePDFTable ( 4 , width ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "工程类别：" ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( globalCache . strDwgcMC ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "本位工程名称：" ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( (index++).ToString() ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "单位工程名称：" ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( qE . GetAttribute ( "chaporder" ) ) ;
		pdfGenerate . AddToCell2_NoBoard_Left ( "专业：" ) ;
		PdfWriterDialog.TELLANOCreate tellaNoCreate = new PdfWriterDialog.TELLANOCreate ( ) ;
		// The unit's PrjOrder fills the cell after the last label, which brings the four-column
		// header to a full row count.
		tellaNoCreate . AddToCell2_NoBoard_new ( tb , qE . GetAttribute ( "PrjOrder" ) , 0 , "制表格" ) ;
		pdfGenerate . AddInSection ( tb , qdSection ) ;
		tb = CreateDetailTable ( pdfGenerate ) ;
		pdfGenerate . SetFont ( "黑体" , 9f ) ;
		// Each group heading row is a blank cell, a two-column label and four blanks, which is
		// seven columns and keeps later rows aligned.
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2_Left ( "一 建筑面积" , 1 , 2 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		// Running total of the jine values of every row printed in the three groups below; the
		// fixed-fee rows later are not added to it.
		decimal zjianmj = 0 ;
		XmlNodeList childList = outItem . SelectNodes ( "spsingleitem" ) ;
		foreach (XmlNode elementItem in childList)
		{
			XmlElement jzmjZbItem = ( XmlElement ) elementItem ;
			// Each spsingleitem is printed once for every chapterconfig item whose chaporder
			// equals its PrjOrder and whose chaptype is "0". If two config items match, the row is
			// printed twice and its jine is added twice.
			foreach (XmlElement itemGcItem in globalCache . doc_temp . SelectNodes ( "//content-body/RootNode/chapterconfig/item" ) )
			{
				if (jzmjZbItem . GetAttribute ( "PrjOrder" ) == itemGcItem . GetAttribute ( "chaporder" ) && itemGcItem . GetAttribute ( "chaptype" ) == "0")
				{
					pdfGenerate . AddToCell2 ( jzmjZbItem . GetAttribute ( "PrjOrder" ) , 1 , "制表格" , 1 , 1 ) ;
					pdfGenerate . AddToCell2 ( jzmjZbItem . GetAttribute ( "PrjName" ) , 0 , "制表格" , 1 , 2 ) ;
					pdfGenerate . AddToCell2 ( jzmjZbItem . GetAttribute ( "PrjUnit" ) , 1 , "制表格" , 1 , 1 ) ;
					pdfGenerate . SetFont ( "黑体" , 9f ) ;
					pdfGenerate . AddToCell2_Right ( PDFGenerate . TrimDouble ( jzmjZbItem . GetAttribute ( "number" ) ) , 1 , 1 ) ;
					// The middle amount column comes from the matched config item's chapjine, not
					// from the row itself; the last column is the row's own jine.
					pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( itemGcItem . GetAttribute ( "chapjine" ) ) , 1 , 1 ) ;
					pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( jzmjZbItem . GetAttribute ( "jine" ) ) , 1 , 1 ) ;
					zjianmj += Convert . ToDecimal ( jzmjZbItem . GetAttribute ( "jine" ) == "" ? "0" : jzmjZbItem . GetAttribute ( "jine" ) ) ;
				}
			}
		}
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2_Left ( "二 分部分项工程" , 1 , 2 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		foreach (XmlNode item in childList)
		{
			XmlElement jzmjZbItem = ( XmlElement ) item ;
			foreach ( XmlElement e in globalCache . doc_temp . SelectNodes ( "//content-body/RootNode/chapterconfig/item" ) )
			{
				// This group takes chaptype "1", "2", "3" or an empty chaptype, so rows with
				// chaptype "0" or "4" go to the other groups. A row whose type fits no group is
				// left out of every group and out of the total.
				if (jzmjZbItem . GetAttribute ( "PrjOrder" ) == e . GetAttribute ( "chaporder" ) && ( e . GetAttribute ( "chaptype" ) == "1" || e . GetAttribute ( "chaptype" ) == "2" || e . GetAttribute ( "chaptype" ) == "3" || e . GetAttribute ( "chaptype" ) == "" ) )
				{
					pdfGenerate . AddToCell2 ( jzmjZbItem . GetAttribute ( "PrjOrder" ) , 1 , "制表格" , 1 , 1 ) ;
					pdfGenerate . AddToCell2 ( jzmjZbItem . GetAttribute ( "PrjName" ) , 0 , "制表格" , 1 , 2 ) ;
					pdfGenerate . AddToCell2 ( jzmjZbItem . GetAttribute ( "PrjUnit" ) , 1 , "制表格" , 1 , 1 ) ;
					pdfGenerate . SetFont ( "黑体" , 9f ) ;
					pdfGenerate . AddToCell2_Right ( PDFGenerate . TrimDouble ( jzmjZbItem . GetAttribute ( "number" ) ) , 1 , 1 ) ;
					pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( e . GetAttribute ( "chapjine" ) ) , 1 , 1 ) ;
					pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( jzmjZbItem . GetAttribute ( "jine" ) ) , 1 , 1 ) ;
					zjianmj += Convert . ToDecimal ( jzmjZbItem . GetAttribute ( "jine" ) == "" ? "0" : jzmjZbItem . GetAttribute ( "jine" ) ) ;
				}
			}
		}

		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2_Left ( "三 措施项目" , 1 , 2 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		foreach (XmlNode item in childList)
		{
			XmlElement jzmjZbItem = ( XmlElement ) item ;
			foreach (XmlElement e in globalCache . doc_temp . SelectNodes ( "//content-body/RootNode/chapterconfig/item" ) )
			{
				// Chaptype "4" rows form the third group, walked in the same nested way over the
				// same childList.
				if (jzmjZbItem . GetAttribute ( "PrjOrder" ) == e . GetAttribute ( "chaporder" ) && e . GetAttribute ( "chaptype" ) == "4")
				{
					pdfGenerate . AddToCell2 ( jzmjZbItem . GetAttribute ( "PrjOrder" ) , 1 , "制表格" , 1 , 1 ) ;
					pdfGenerate . AddToCell2 ( jzmjZbItem . GetAttribute ( "PrjName" ) , 0 , "制表格" , 1 , 2 ) ;
					pdfGenerate . AddToCell2 ( jzmjZbItem . GetAttribute ( "PrjUnit" ) , 1 , "制表格" , 1 , 1 ) ;
					pdfGenerate . SetFont ( "黑体" , 9f ) ;
					pdfGenerate . AddToCell2_Right ( PDFGenerate . TrimDouble ( jzmjZbItem . GetAttribute ( "number" ) ) , 1 , 1 ) ;
					pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( e . GetAttribute ( "chapjine" ) ) , 1 , 1 ) ;
					pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( jzmjZbItem . GetAttribute ( "jine" ) ) , 1 , 1 ) ;
					zjianmj += Convert . ToDecimal ( jzmjZbItem . GetAttribute ( "jine" ) == "" ? "0" : jzmjZbItem . GetAttribute ( "jine" ) ) ;
				}
			}
		}

		pdfGenerate . AddToCell2 ( "" ) ;
		// The total row has a blank cell, a two-column label and three blanks, and then the sum in
		// the last column. The sum is rounded to two places with midpoints away from zero, so
		// 12.345 becomes 12.35 and -12.345 becomes -12.35.
		pdfGenerate . AddToCell2_Left ( "合 计" , 1 , 2 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( Math . Round ( zjianmj , 2 , MidpointRounding . AwayFromZero ) . ToString ( ) ) , 1 , 1 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2_Left ( "四 规费" , 1 , 2 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		// These last three rows print the unit's own gczjf, zgj and jine attributes as raw strings
		// through ConvertJE; the decimals parsed at the top of the loop are not used here.
		pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( qE . GetAttribute ( "gczjf" ) ) , 1 , 1 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2_Left ( "五 安全文明措施费" , 1 , 2 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( qE . GetAttribute ( "zgj" ) ) , 1 , 1 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2_Left ( "六 税金" , 1 , 2 ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2 ( "" ) ;
		pdfGenerate . AddToCell2_Right ( PDFGenerate . ConvertJE ( qE . GetAttribute ( "jine" ) ) , 1 , 1 ) ;
		// The detail table is added only after all its rows are written, which places it under the
		// header table for the same unit.
		pdfGenerate . AddInSection ( tb , qdSection ) ;
	}
	}

	// Runs after either branch, so the section is ended with a new page even when no unit was
	// found.
	pdfGenerate . NewSectionPage ( qdSection ) ;
 }

 /// <summary>
 /// Depth first: every sei child's subtree is collected before the parent's own spmitem children.
 /// The list therefore holds the deepest items first, and the parent's matches come after all of
 /// them.
 /// </summary>
 [MethodImpl(MethodImplOptions.NoInlining)]
 private static void CollectFromScope(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList nodes, XmlNode parent)
 {
	foreach (XmlNode items in parent . SelectNodes ( "sei" ) )
	{
		XmlElement seiItem = ( XmlElement ) items ;
		CollectFromScope ( pdfGenerate , globalCache , nodes , items ) ;
	}
	foreach (XmlNode spitem in parent . SelectNodes ( "spmitem" ) )
	{
		XmlElement e = ( XmlElement ) spitem ;
		// Only items with kind exactly "0" are kept; a missing kind attribute reads as an empty
		// string and is skipped.
		if (e . GetAttribute ( "kind" ) == "0")
		{
			nodes . Add ( spitem ) ;
		}
	}
 }

 [MethodImpl(MethodImplOptions.NoInlining)]
 private static void CollectFromItem(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList nodes, XmlNode parent)
 {
	// Recurses through spsingeitem children before taking the parent's own kind "0" spmitem
	// children, so nested matches come before those of the parent, as in CollectFromScope.
	foreach (XmlNode items in parent . SelectNodes ( "spsingeitem" ) )
	{
		XmlElement seiItem = ( XmlElement ) items ;
		CollectFromItem ( pdfGenerate , globalCache , nodes , items ) ;
	}

	foreach (XmlNode spitem in parent . SelectNodes ( "spmitem" ) )
	{
		XmlElement spssitem = ( XmlElement ) spitem ;
		if (spssitem . GetAttribute ( "kind" ) == "0")
		{
			nodes . Add ( spitem ) ;
		}
	}
 }
}
}
