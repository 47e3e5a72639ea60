/*
 * Renders a PDF section with one table per item node from the cached XML document. Each table
 * shows the item's part rows scaled by a quantity ratio, subtotals, a unit-price row, a total row
 * and a material breakdown. WriteReport builds a material lookup keyed by code and gathers item
 * nodes with CollectItems. For each node it creates a 14-column table, calls WriteItem and adds
 * the table to the section; a second pass handles sub-item nodes whose total attribute is nonzero.
 * WriteItem zeroes the static running sums, WriteItemRow adds to them and WriteSubtotalRow reads
 * them, so one item must be written completely before the next starts.
 */
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;


using iTextSharp.text;
using PdfWriterDialog;

namespace TB
{
	/// <summary>
	/// Only static members; the running totals are static fields shared by every call, so item
	/// writes must not overlap.
	/// </summary>
	public class ProductReportWriter
	{
		/// <summary>
		/// Sum of labor times ratio over the current item's parts, each term rounded to 2 places
		/// before adding; zeroed at the start of WriteItem and printed by WriteSubtotalRow.
		/// </summary>
		static decimal laborSum;
		/// <summary>
		/// Same rule as laborSum, for the material column.
		/// </summary>
		static decimal materialSum;
		/// <summary>
		/// Same rule as laborSum, for the machine column.
		/// </summary>
		static decimal machineSum;
		/// <summary>
		/// Kept apart from profitSum and only added to it when the subtotal row is printed.
		/// </summary>
		static decimal managementSum;
		/// <summary>
		/// Paired with managementSum; the two share one printed subtotal cell.
		/// </summary>
		static decimal profitSum;
		/// <summary>
		/// Same rule as laborSum, for the risk column.
		/// </summary>
		static decimal riskSum;
		/// <summary>
		/// Raw attribute text copied in WriteItem before WriteTotalPriceRow prints it; it is never
		/// parsed, so it is printed exactly as stored.
		/// </summary>
		static string totalUnitPrice=string.Empty;

		/// <summary>
		/// Writes alternating label and value cells, mostly two columns wide. The first value cell
		/// comes from a different attribute depending on the node name. When the name matches
		/// neither branch, that cell is skipped and the row covers 12 of the 14 columns instead of
		/// 14.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void WriteHeaderRow(XmlElement item,PDFGenerate pdf) {pdf.AddToCell2(StringTable.Get(336),1,2);if(item.LocalName==StringTable.Get(582)){pdf.AddToCell2(item.GetAttribute(StringTable.Get(6280)),1,2);}else if(item.LocalName==StringTable.Get(9998)){pdf.AddToCell2(item.GetAttribute(StringTable.Get(5788)),1,2);}pdf.AddToCell2(StringTable.Get(614),1,2);pdf.AddToCell2(item.GetAttribute(StringTable.Get(1484)),1,2);pdf.AddToCell2(StringTable.Get(360),1,2);pdf.AddToCell2(item.GetAttribute(StringTable.Get(444)));pdf.AddToCell2(StringTable.Get(6012));
			System.Convert.ToDecimal(item.GetAttribute(StringTable.Get(452))=="" ? StringTable.Get(704) : item.GetAttribute(StringTable.Get(452)));pdf.AddToCell2(PDFGenerate.TrimDouble(item.GetAttribute(StringTable.Get(452))),1,2);
		}
		/// <summary>
		/// Four labels span two rows each. Two headings then span five columns each, and under them
		/// the same five sub-labels appear twice: 4+5+5 = 14 columns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void WriteColumnHeaders(PDFGenerate pdf) {pdf.AddToCell2(StringTable.Get(9350),2,1);pdf.AddToCell2(StringTable.Get(9364),2,1);pdf.AddToCell2(StringTable.Get(9380),2,1);pdf.AddToCell2(StringTable.Get(1508),2,1);pdf.AddToCell2(StringTable.Get(2348),1,5);pdf.AddToCell2(StringTable.Get(2356),1,5);pdf.AddToCell2(StringTable.Get(9394));pdf.AddToCell2(StringTable.Get(9404));pdf.AddToCell2(StringTable.Get(9414));pdf.AddToCell2(StringTable.Get(9424));pdf.AddToCell2(StringTable.Get(9440));pdf.AddToCell2(StringTable.Get(9394));pdf.AddToCell2(StringTable.Get(9404));pdf.AddToCell2(StringTable.Get(9414));pdf.AddToCell2(StringTable.Get(9424));pdf.AddToCell2(StringTable.Get(9440));}
		/// <summary>
		/// Writes one 14-cell part row: code, left-aligned name, unit, ratio, five per-unit values,
		/// then the same five values scaled by the ratio.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void WriteItemRow(XmlElement item,XmlElement part,PDFGenerate pdf) {pdf.AddToCell2(part.GetAttribute(StringTable.Get(10014)));pdf.AddToCell2_Left(part.GetAttribute(StringTable.Get(1484)),1,1);pdf.AddToCell2(part.GetAttribute(StringTable.Get(444)));
			// An empty quantity attribute is replaced by the StringTable.Get(704) default before
			// conversion. The ratio is part quantity over item quantity, rounded to 6 places: part
			// 3 and item 2 give 1.5. An item quantity of 0 makes the ratio 0, so the scaled
			// columns print zero instead of dividing by zero.
			decimal ratio=default(decimal);decimal partQuantity=default(decimal);decimal itemQuantity=default(decimal);itemQuantity=Convert.ToDecimal(item.GetAttribute(StringTable.Get(452))=="" ? StringTable.Get(704) : item.GetAttribute(StringTable.Get(452)));partQuantity=Convert.ToDecimal(part.GetAttribute(StringTable.Get(452))=="" ? StringTable.Get(704) : part.GetAttribute(StringTable.Get(452)));if(itemQuantity==0){ratio=0;}else{ratio=Convert.ToDecimal(Math.Round(partQuantity/itemQuantity,6,MidpointRounding.AwayFromZero).ToString());}pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ratio,6,MidpointRounding.AwayFromZero).ToString()),1,1);
			// feeSubtotal is management plus profit, rounded to 2 places; the other five amounts
			// are parsed with the same empty-attribute default.
			decimal labor=default(decimal);decimal material=default(decimal);decimal machine=default(decimal);decimal management=default(decimal);decimal profit=default(decimal);decimal risk=default(decimal);decimal feeSubtotal=default(decimal);labor=Convert.ToDecimal(part.GetAttribute(StringTable.Get(10026))=="" ? StringTable.Get(704) : part.GetAttribute(StringTable.Get(10026)));material=Convert.ToDecimal(part.GetAttribute(StringTable.Get(10036))=="" ? StringTable.Get(704) : part.GetAttribute(StringTable.Get(10036)));machine=Convert.ToDecimal(part.GetAttribute(StringTable.Get(10046))=="" ? StringTable.Get(704) : part.GetAttribute(StringTable.Get(10046)));management=Convert.ToDecimal(part.GetAttribute(StringTable.Get(10056))=="" ? StringTable.Get(704) : part.GetAttribute(StringTable.Get(10056)));profit=Convert.ToDecimal(part.GetAttribute(StringTable.Get(10066))=="" ? StringTable.Get(704) : part.GetAttribute(StringTable.Get(10066)));risk=Convert.ToDecimal(part.GetAttribute(StringTable.Get(10074))=="" ? StringTable.Get(704) : part.GetAttribute(StringTable.Get(10074)));feeSubtotal=Math.Round(management+profit,2,MidpointRounding.AwayFromZero);
			// Every per-unit cell except the fee prints the attribute text unchanged, while the
			// fee cell prints the computed sum. Scaled values round away from zero: labor 10.01 at
			// ratio 1.5 is 15.015, which prints 15.02.
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(part.GetAttribute(StringTable.Get(10026))),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(part.GetAttribute(StringTable.Get(10036))),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(part.GetAttribute(StringTable.Get(10046))),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(feeSubtotal,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(part.GetAttribute(StringTable.Get(10074))),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(labor*ratio,2,MidpointRounding.AwayFromZero).ToString()),1,1);
			// The scaled fee cell adds two separately rounded products, the same two terms that
			// the next line adds to managementSum and profitSum.
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(material*ratio,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(machine*ratio,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Math.Round(management*ratio,2,MidpointRounding.AwayFromZero)+Math.Round(profit*ratio,2,MidpointRounding.AwayFromZero)).ToString()),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(risk*ratio,2,MidpointRounding.AwayFromZero).ToString()),1,1);
			// Each sum receives the same rounded value that was printed, so a subtotal equals the
			// column total of the printed scaled cells.
			laborSum+=Math.Round(labor*ratio,2,MidpointRounding.AwayFromZero);materialSum+=Math.Round(material*ratio,2,MidpointRounding.AwayFromZero);machineSum+=Math.Round(machine*ratio,2,MidpointRounding.AwayFromZero);managementSum+=Math.Round(management*ratio,2,MidpointRounding.AwayFromZero);profitSum+=Math.Round(profit*ratio,2,MidpointRounding.AwayFromZero);riskSum+=Math.Round(risk*ratio,2,MidpointRounding.AwayFromZero);
		}
		/// <summary>
		/// Must run after every WriteItemRow call for the item. The two labels take 2 and 7 columns
		/// and the five sums fill the remaining 5.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void WriteSubtotalRow(PDFGenerate pdf) {pdf.AddToCell2(StringTable.Get(9564),1,2);pdf.AddToCell2(StringTable.Get(9576),1,7);
			// Management and profit sums are added and then rounded, giving one fee cell that
			// matches the per-row fee cells.
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(laborSum,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(materialSum,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(machineSum,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(managementSum+profitSum,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(riskSum,2,MidpointRounding.AwayFromZero).ToString()),1,1);
		}
		/// <summary>
		/// perUnit is amount divided by divisor, or amount unchanged when the divisor is 0 or
		/// empty; amount 300 with divisor 4 prints 75.00 followed by a suffix. A zero perUnit
		/// leaves its two-column cell blank. The fee total is the sum of two attributes, and the
		/// row fills 2+7+5 columns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void WriteUnitPriceRow(XmlElement item,PDFGenerate pdf) {
			decimal perUnit=default(decimal);decimal feeTotal=default(decimal);decimal divisor=Convert.ToDecimal(item.GetAttribute(StringTable.Get(10084))=="" ? StringTable.Get(704) : item.GetAttribute(StringTable.Get(10084)));decimal amount=Convert.ToDecimal(item.GetAttribute(StringTable.Get(10026))=="" ? StringTable.Get(704) : item.GetAttribute(StringTable.Get(10026)));decimal firstFee=Convert.ToDecimal(item.GetAttribute(StringTable.Get(10094))=="" ? StringTable.Get(704) : item.GetAttribute(StringTable.Get(10094)));decimal secondFee=Convert.ToDecimal(item.GetAttribute(StringTable.Get(10104))=="" ? StringTable.Get(704) : item.GetAttribute(StringTable.Get(10104)));feeTotal=firstFee+secondFee;if(divisor==0){perUnit=amount;}else{perUnit=amount/divisor;}if(perUnit!= 0){pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(perUnit,2,MidpointRounding.AwayFromZero).ToString())+StringTable.Get(9668),1,2);}else{pdf.AddToCell2_Right("",1,2);}pdf.AddToCell2(StringTable.Get(9680),1,7);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(feeTotal,2,MidpointRounding.AwayFromZero).ToString()),1,5);
		}
		/// <summary>
		/// Prints the text WriteItem captured, so it must not run before WriteItem sets
		/// totalUnitPrice; 9+5 columns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void WriteTotalPriceRow(PDFGenerate pdf) {pdf.AddToCell2(StringTable.Get(9696),1,9);pdf.AddToCell2(PDFGenerate.ConvertJE(totalUnitPrice),1,5);}
		/// <summary>
		/// Writes the material block. Its first cell spans rowSpan rows: the heading row, one row
		/// per material and the two summary rows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void WriteMaterialRows(XmlNode item,Dictionary<string,DataRow> materials,PDFGenerate pdf,GlobalCache cache) {
			// rowSpan is 3 plus the number of rows in the child node's first DataSet table that
			// pass the StringTable.Get(31704) filter; two matching rows give 5. It stays 3 when
			// the child node or the tables are missing. The span lines up only when the rows the
			// loop actually writes match that count.
			int rowSpan=3;if(item.SelectSingleNode(StringTable.Get(19416))!=null){DataSet materialData=PDFCommon.ConvertXMLToDataSet(item.SelectSingleNode(StringTable.Get(19416)).OuterXml);if(materialData.Tables.Count!=0){rowSpan=materialData.Tables[0].DefaultView.Table.Select(StringTable.Get(31704)).Length+3;}}
			// Heading row: the spanning label plus 5+1+2+1+1+1+2 columns, 14 in all.
			pdf.AddToCell2(StringTable.Get(9716),rowSpan,1);pdf.AddToCell2(StringTable.Get(9740),1,5);pdf.AddToCell2(StringTable.Get(1500));pdf.AddToCell2(StringTable.Get(1508),1,2);pdf.AddToCell2(StringTable.Get(10114));pdf.AddToCell2(StringTable.Get(398));pdf.AddToCell2(StringTable.Get(9800));pdf.AddToCell2(StringTable.Get(9818),1,2);
			// Only material nodes whose lowercased attribute matches the selector, and whose code
			// is in the lookup, get a row; all others are skipped silently. The name cell joins
			// two DataRow columns, and the quantity is rounded to 6 places.
			XmlNodeList materialNodes=item.SelectNodes(StringTable.Get(22308));decimal mainTotal=default(decimal);decimal otherTotal=default(decimal);foreach(XmlNode node in materialNodes){XmlElement materialElement=(XmlElement)node;if(materialElement.GetAttribute(StringTable.Get(11748)).ToLower()==StringTable.Get(11642)){decimal quantity=default(decimal);decimal price=default(decimal);string code=materialElement.GetAttribute(StringTable.Get(18846));string quantityText=materialElement.GetAttribute(StringTable.Get(18874));quantity=Convert.ToDecimal(quantityText==  ""? StringTable.Get(704) : quantityText);if(materials.ContainsKey(code)){DataRow row=materials[code];pdf.AddToCell2_Left(row[StringTable.Get(1484)].ToString()+row[StringTable.Get(1190)].ToString(),1,5);pdf.AddToCell2(row[StringTable.Get(444)].ToString());pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity,6,MidpointRounding.AwayFromZero).ToString()),1,2);
			// The second attribute chooses which price pair is filled. On a match, the price and
			// amount go in the first pair and the second pair is blank; otherwise the first pair
			// is blank and the second holds the unrounded price and the amount. The amount is
			// price times quantity rounded to 2 places (12.345 × 2 prints 24.69) and is added to
			// mainTotal or otherTotal.
			price=Convert.ToDecimal(row[StringTable.Get(11764)].ToString()=="" ? StringTable.Get(704) : row[StringTable.Get(11764)].ToString());if(materialElement.GetAttribute(StringTable.Get(26334)).ToLower()==StringTable.Get(19482)){pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price,2,MidpointRounding.AwayFromZero).ToString()),1,1);mainTotal+=Math.Round(price*quantity,2,MidpointRounding.AwayFromZero);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price*quantity,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2_Right("",1,1);pdf.AddToCell2_Right("",1,2);}else{pdf.AddToCell2_Right("",1,1);pdf.AddToCell2_Right("",1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()),1,1);otherTotal+=Math.Round(price*quantity,2,MidpointRounding.AwayFromZero);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price*quantity,2,MidpointRounding.AwayFromZero).ToString()),1,2);}}}}XmlElement itemElement=(XmlElement)item;decimal materialFee=default(decimal);decimal estimatedFee=default(decimal);decimal fixedFee=default(decimal);decimal quantityBase=default(decimal);decimal remainder=default(decimal);decimal otherRemainder=default(decimal);
			materialFee=Convert.ToDecimal(itemElement.GetAttribute(StringTable.Get(10036))=="" ? StringTable.Get(704) : itemElement.GetAttribute(StringTable.Get(10036)));
			estimatedFee=Convert.ToDecimal(itemElement.GetAttribute(StringTable.Get(7340))=="" ? StringTable.Get(704) : itemElement.GetAttribute(StringTable.Get(7340)));
			quantityBase=Convert.ToDecimal(itemElement.GetAttribute(StringTable.Get(452))=="" ? StringTable.Get(704) : itemElement.GetAttribute(StringTable.Get(452)));
			// estimatedFee is divided by the item quantity using Math.Round's default to-even
			// rounding, unlike the away-from-zero rounding used elsewhere; 60 over 4 gives 15. A
			// zero quantity sets it to 0.
			if(quantityBase!=0){estimatedFee=Math.Round(estimatedFee/quantityBase,2);}else{estimatedFee=0;}
			// fixedFee is materialFee minus the per-unit estimatedFee, and each remainder
			// subtracts the printed totals from its figure. With materialFee 100, estimated 15 and
			// mainTotal 80: fixed is 85 and remainder is 5.
			fixedFee=Math.Round(materialFee-estimatedFee,2,MidpointRounding.AwayFromZero);remainder=fixedFee-mainTotal;otherRemainder=estimatedFee-otherTotal;
			// Summary cells cover 8+1+1+1+2 = 13 columns; the spanned first column makes 14.
			pdf.AddToCell2(StringTable.Get(9836),1,8);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(remainder,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(otherRemainder,2,MidpointRounding.AwayFromZero).ToString()),1,2);
			// The second summary row prints fixedFee and estimatedFee themselves rather than the
			// remainders.
			pdf.AddToCell2(StringTable.Get(9858),1,8);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fixedFee,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(estimatedFee,2,MidpointRounding.AwayFromZero).ToString()),1,2);
		}
		/// <summary>
		/// Same layout and arithmetic as WriteMaterialRows, but with different node paths and one
		/// different heading label, and otherTotal is built differently (see below).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void WriteSubItemMaterialRows(XmlNode item,Dictionary<string,DataRow> materials,PDFGenerate pdf,GlobalCache cache) {
			// Same rowSpan rule as WriteMaterialRows: 3 plus the filtered row count.
			int rowSpan=3;if(item.SelectSingleNode(StringTable.Get(20976))!=null){DataSet materialData=PDFCommon.ConvertXMLToDataSet(item.SelectSingleNode(StringTable.Get(20976)).OuterXml);if(materialData.Tables.Count!=0){rowSpan=materialData.Tables[0].DefaultView.Table.Select(StringTable.Get(31704)).Length+3;}}
			pdf.AddToCell2(StringTable.Get(9716),rowSpan,1);pdf.AddToCell2(StringTable.Get(9740),1,5);pdf.AddToCell2(StringTable.Get(1500));pdf.AddToCell2(StringTable.Get(1508),1,2);pdf.AddToCell2(StringTable.Get(384));pdf.AddToCell2(StringTable.Get(398));pdf.AddToCell2(StringTable.Get(9800));pdf.AddToCell2(StringTable.Get(9818),1,2);
			XmlNodeList materialNodes=item.SelectNodes(StringTable.Get(31734));decimal mainTotal=default(decimal);decimal otherTotal=default(decimal);foreach(XmlNode node in materialNodes){XmlElement materialElement=(XmlElement)node;if(materialElement.GetAttribute(StringTable.Get(11748)).ToLower()==StringTable.Get(11642)){decimal quantity=default(decimal);decimal price=default(decimal);string code=materialElement.GetAttribute(StringTable.Get(18846));string quantityText=materialElement.GetAttribute(StringTable.Get(18874));quantity=Convert.ToDecimal(quantityText==  ""? StringTable.Get(704) : quantityText);if(materials.ContainsKey(code)){DataRow row=materials[code];pdf.AddToCell2_Left(row[StringTable.Get(1484)].ToString()+row[StringTable.Get(1190)].ToString(),1,5);pdf.AddToCell2(row[StringTable.Get(444)].ToString());pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity,6,MidpointRounding.AwayFromZero).ToString()),1,2);
			// Here otherTotal adds the unrounded product while the cell prints it rounded. Price
			// 0.333 at quantity 1 prints 0.33 but adds 0.333 to the total that otherRemainder
			// uses.
			price=Convert.ToDecimal(row[StringTable.Get(11764)].ToString()=="" ? StringTable.Get(704) : row[StringTable.Get(11764)].ToString());if(materialElement.GetAttribute(StringTable.Get(26334)).ToLower()==StringTable.Get(19482)){pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price,2,MidpointRounding.AwayFromZero).ToString()),1,1);mainTotal+=Math.Round(price*quantity,2,MidpointRounding.AwayFromZero);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price*quantity,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2_Right("",1,1);pdf.AddToCell2_Right("",1,2);}else{pdf.AddToCell2_Right("",1,1);pdf.AddToCell2_Right("",1,1);pdf.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()),1,1);otherTotal+=price*quantity;
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price*quantity,2,MidpointRounding.AwayFromZero).ToString()),1,2);}}}}XmlElement itemElement=(XmlElement)item;decimal materialFee=default(decimal);decimal estimatedFee=default(decimal);decimal fixedFee=default(decimal);decimal quantityBase=default(decimal);decimal remainder=default(decimal);decimal otherRemainder=default(decimal);
			materialFee=Convert.ToDecimal(itemElement.GetAttribute(StringTable.Get(10036))=="" ? StringTable.Get(704) : itemElement.GetAttribute(StringTable.Get(10036)));
			estimatedFee=Convert.ToDecimal(itemElement.GetAttribute(StringTable.Get(7340))=="" ? StringTable.Get(704) : itemElement.GetAttribute(StringTable.Get(7340)));
			quantityBase=Convert.ToDecimal(itemElement.GetAttribute(StringTable.Get(452))=="" ? StringTable.Get(704) : itemElement.GetAttribute(StringTable.Get(452)));
			Convert.ToDecimal(itemElement.GetAttribute(StringTable.Get(10094))=="" ? StringTable.Get(704) : itemElement.GetAttribute(StringTable.Get(10094)));

			// Same derivation as WriteMaterialRows: per-unit estimate with to-even rounding, then
			// fixed fee and the two remainders.
			if(quantityBase!=0){estimatedFee=Math.Round(estimatedFee/quantityBase,2);}else{estimatedFee=0;}fixedFee=Math.Round(materialFee-estimatedFee,2,MidpointRounding.AwayFromZero);remainder=fixedFee-mainTotal;otherRemainder=estimatedFee-otherTotal;
			pdf.AddToCell2(StringTable.Get(9836),1,8);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(remainder,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(otherRemainder,2,MidpointRounding.AwayFromZero).ToString()),1,2);
			pdf.AddToCell2(StringTable.Get(9858),1,8);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fixedFee,2,MidpointRounding.AwayFromZero).ToString()),1,1);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(estimatedFee,2,MidpointRounding.AwayFromZero).ToString()),1,2);
		}
		/// <summary>
		/// Zeroing the sums first makes each subtotal count only this item's parts. The header row
		/// goes out before the full-width label row.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static bool WriteItem(XmlNode node,Dictionary<string,DataRow> materials,PDFGenerate pdf,GlobalCache cache) {laborSum=0;materialSum=0;machineSum=0;managementSum=0;profitSum=0;riskSum=0;pdf.SetFont(StringTable.Get(320),9);XmlNode partList;XmlElement item=(XmlElement)node;WriteHeaderRow(item,pdf);
			totalUnitPrice=item.GetAttribute(StringTable.Get(9872));pdf.AddToCell2(StringTable.Get(9884),1,14);
			
			// The part list path depends on the node name; a name matching neither branch gets
			// headers and totals but no part rows. Each child is cast to XmlElement, so a comment
			// or text child throws InvalidCastException.
			WriteColumnHeaders(pdf);if(node.LocalName==StringTable.Get(582)){partList=node.SelectSingleNode(StringTable.Get(10132));if(partList!=null){foreach(XmlNode partNode in partList.ChildNodes){XmlElement part=(XmlElement)partNode;WriteItemRow(item,part,pdf);}}}else if(node.LocalName==StringTable.Get(9998)){partList=node.SelectSingleNode(StringTable.Get(10150));if(partList!=null){foreach(XmlNode partNode in partList.ChildNodes){XmlElement part=(XmlElement)partNode;WriteItemRow(item,part,pdf);}}}
			
			// Order matters: the subtotal reads sums filled by the part rows, and the total row
			// reads totalUnitPrice set above.
			WriteSubtotalRow(pdf);WriteUnitPriceRow(item,pdf);WriteTotalPriceRow(pdf);
			// The material block variant also follows the node name. The method returns true on
			// every path that does not throw.
			if(node.LocalName==StringTable.Get(582)){WriteMaterialRows(node,materials,pdf,cache);}else if(node.LocalName==StringTable.Get(9998)){WriteSubItemMaterialRows(node,materials,pdf,cache);}return true;
		}
		/// <summary>
		/// The section is created in the current chapter, which is added to the document and then
		/// replaced with a new Chapter(1). The title uses size 18 with style 1, and the body
		/// paragraph uses size 9.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void WriteReport(PDFGenerate pdfGenerate,GlobalCache globalCache) {Section section=pdfGenerate.CreateSection(StringTable.Get(9956),1,globalCache.chap);pdfGenerate.AddInChapter(globalCache.chap,true);globalCache.chap=new Chapter(1);pdfGenerate.SetFont(StringTable.Get(320),18,1);pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,StringTable.Get(9956)),section);pdfGenerate.SetFont(StringTable.Get(320),9);pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0,StringTable.Get(524)+globalCache.strDwgcMC+StringTable.Get(84)+globalCache.strDwgcBH+StringTable.Get(9974)),section);
			// Maps material code to DataRow; with duplicate codes the first row wins. If the node
			// is absent, SelectSingleNode returns null and reading OuterXml throws
			// NullReferenceException.
			DataSet materialSet=PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode(StringTable.Get(20996)).OuterXml);Dictionary<string,DataRow> materials=new Dictionary<string,DataRow>();if(materialSet.Tables.Count!=0){foreach(DataRow row in materialSet.Tables[0].Select(StringTable.Get(31704))){if(!materials.ContainsKey(row[StringTable.Get(18846)].ToString())){materials.Add(row[StringTable.Get(18846)].ToString(),row);}}}
			
			// items is filled depth-first by CollectItems; itemCount drives the periodic flush
			// below.
			int itemCount=0;XmlNode listNode=globalCache.doc_temp.SelectSingleNode(StringTable.Get(7126));System.Collections.ArrayList items=new System.Collections.ArrayList();CollectItems(pdfGenerate,globalCache,items,listNode,materials);
			// Each item gets its own table of 14 equal-width columns, created before WriteItem
			// writes cells and added to the section afterwards.
			foreach(XmlNode itemNode in items){float[]widths=new float[]{1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f};PdfPTable table=pdfGenerate.CreatePDFTable(14,widths);
			// After every 50th item (50, 100, …), the section's elements are written to the
			// document and the section is cleared. This keeps the section from holding the whole
			// report.
			WriteItem(itemNode,materials,pdfGenerate,globalCache);pdfGenerate.AddToCell2_NoBoard(StringTable.Get(9984),1,14);pdfGenerate.AddInSection(table,section);itemCount++;if(itemCount%50==0){foreach(IElement element in section){pdfGenerate.document.Add(element);}(section).Clear();GC.Collect();}}
			
			// A missing sub-item list makes the ChildNodes access throw NullReferenceException.
			listNode=globalCache.doc_temp.SelectSingleNode(StringTable.Get(8782));
			// Only sub-items whose total attribute parses to nonzero get a table; empty or zero
			// values are skipped. These tables do not count toward the 50-item flush.
			foreach(XmlNode subItemNode in listNode.ChildNodes){float[]widths=new float[]{1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f};PdfPTable table=pdfGenerate.CreatePDFTable(14,widths);XmlElement subItem=(XmlElement)subItemNode;if(Convert.ToDecimal(subItem.GetAttribute(StringTable.Get(9872))=="" ?StringTable.Get(704) : subItem.GetAttribute(StringTable.Get(9872)))!=0){WriteItem(subItemNode,materials,pdfGenerate,globalCache);pdfGenerate.AddToCell2_NoBoard(StringTable.Get(9984),1,14);pdfGenerate.AddInSection(table,section);}}
			// The placeholder table appears only when both lists are empty; if sub-items exist but
			// all are zero, nothing is drawn for them.
			if(items.Count==0&&listNode.ChildNodes.Count==0){float[]widths=new float[]{1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f};PdfPTable table=pdfGenerate.CreatePDFTable(14,widths);WriteEmptyTable(pdfGenerate);pdfGenerate.AddToCell2_NoBoard(StringTable.Get(9984),1,14);pdfGenerate.AddInSection(table,section);}
			// Final flush of whatever the section still holds after the last periodic flush.
			foreach(IElement element in section){pdfGenerate.document.Add(element);}(section).Clear();
			// Starts a new page and resets the chapter so the next section begins fresh.
			pdfGenerate.NewSectionPage(section);globalCache.chap=new Chapter(1);
		}
		/// <summary>
		/// Recurses into child groups before adding this level's item nodes, so deeper items come
		/// first. A parent with group G holding item a and its own item b yields a, b.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void CollectItems(PDFGenerate pdf,GlobalCache cache,System.Collections.ArrayList items,XmlNode parent,Dictionary<string,DataRow> materials) {foreach(XmlNode child in parent.SelectNodes(StringTable.Get(7372))){CollectItems(pdf,cache,items,child,materials);}foreach(XmlNode itemNode in parent.SelectNodes(StringTable.Get(582))){items.Add(itemNode);}}
		/// <summary>
		/// Repeats an item table's layout with blank values so an empty report still shows the
		/// columns. rowSpan 4 covers the material heading, one blank material row and the two
		/// summary rows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void WriteEmptyTable(PDFGenerate pdf) {pdf.AddToCell2(StringTable.Get(336),1,2);pdf.AddToCell2("",1,2);pdf.AddToCell2(StringTable.Get(614),1,2);pdf.AddToCell2("",1,2);pdf.AddToCell2(StringTable.Get(360),1,2);pdf.AddToCell2("");pdf.AddToCell2(StringTable.Get(6012));pdf.AddToCell2("",1,2);pdf.AddToCell2(StringTable.Get(9884),1,14);pdf.AddToCell2(StringTable.Get(9350),2,1);pdf.AddToCell2(StringTable.Get(9364),2,1);pdf.AddToCell2(StringTable.Get(9380),2,1);pdf.AddToCell2(StringTable.Get(1508),2,1);pdf.AddToCell2(StringTable.Get(2348),1,5);pdf.AddToCell2(StringTable.Get(2356),1,5);pdf.AddToCell2(StringTable.Get(9394));pdf.AddToCell2(StringTable.Get(9404));pdf.AddToCell2(StringTable.Get(9414));pdf.AddToCell2(StringTable.Get(9424));pdf.AddToCell2(StringTable.Get(9440));pdf.AddToCell2(StringTable.Get(9394));pdf.AddToCell2(StringTable.Get(9404));pdf.AddToCell2(StringTable.Get(9414));pdf.AddToCell2(StringTable.Get(9424));pdf.AddToCell2(StringTable.Get(9440));pdf.AddToCell2(StringTable.Get(9992));pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2(StringTable.Get(9564),1,2);pdf.AddToCell2(StringTable.Get(9576),1,7);pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("",1,2);pdf.AddToCell2(StringTable.Get(9680),1,7);pdf.AddToCell2("",1,5);pdf.AddToCell2(StringTable.Get(9696),1,9);pdf.AddToCell2("",1,5);int rowSpan=4;pdf.AddToCell2(StringTable.Get(9716),rowSpan,1);pdf.AddToCell2(StringTable.Get(9740),1,5);pdf.AddToCell2(StringTable.Get(1500));pdf.AddToCell2(StringTable.Get(1508),1,2);pdf.AddToCell2(StringTable.Get(9768));pdf.AddToCell2(StringTable.Get(9784));pdf.AddToCell2(StringTable.Get(9800));pdf.AddToCell2(StringTable.Get(9818),1,2);pdf.AddToCell2(StringTable.Get(9992),1,5);pdf.AddToCell2("");pdf.AddToCell2("",1,2);pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("");pdf.AddToCell2("",1,2);pdf.AddToCell2(StringTable.Get(9836),1,8);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2("");pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2("",1,2);pdf.AddToCell2(StringTable.Get(9858),1,8);pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2("");pdf.AddToCell2(StringTable.Get(9850));pdf.AddToCell2("",1,2);}
	}
}
