/*
 * Builds one PDF section that lists selected materials in a seven-column table: a centred title, a
 * project name and number line, then a header row followed by one row per qualifying material.
 * WriteClzg drives the flow, AddHead creates the table, and AddClzgChange walks the material tree
 * recursively. All three write cells through the shared pdfGenerate object. The static serialno
 * counter numbers the rows across that recursion.
 */
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
	public class PdfSectionWriter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
static PdfPTable AddHead(PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
		{
			pdfGenerate.SetFont(BaseFont.STSONG_LIGHT,9,Font.BOLD);
			// Widths are relative: the seven columns total 17 units, so the serial column gets
			// 1/17 of the width and the name column 6/17.
			float[] widths={1f,6,2,2,2,2,2};
			PdfPTable pdfTable_Head=pdfGenerate.CreatePDFTable(7,widths);
			// Marks the first row as a header, so iTextSharp repeats it on every page the table
			// spans.
			pdfTable_Head.HeaderRows=1;
			// Cells appended through pdfGenerate fill the table it just created, seven cells per
			// row.
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("材料名称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("数量");
			pdfGenerate.AddToCell2("市场单价");
			pdfGenerate.AddToCell2("预算价格(元)");
			pdfGenerate.AddToCell2("备注");
			return pdfTable_Head;
		}
		/// <summary>
		/// Static, so it is shared by every recursive AddClzgChange call and keeps counting across
		/// nested groups.
		/// </summary>
		private static int serialno=1;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void WriteClzg(PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
		{
			Section chap=pdfGenerate.CreateSection(globalCache.choosedSection.SectionName,1,globalCache.chap);
			pdfGenerate.SetFont(BaseFont.STSONG_LIGHT,18f,Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER,globalCache.choosedSection.SectionName),chap);
			pdfGenerate.SetFont(BaseFont.STSONG_LIGHT,9);
			Phrase ph=pdfGenerate.CreatePhrase("项目名称：");
			Chunk ch=pdfGenerate.CreateChunk(globalCache.strDwgcMC+"      "+"项目编号："+globalCache.strDwgcBH);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph,ch),chap);
			PdfPTable pdfTable_Head=AddHead(pdfGenerate,globalCache);
			pdfGenerate.SetFont(BaseFont.STSONG_LIGHT,9);
			// Resets the counter so that numbering starts at 1 in each section.
			serialno=1;
			XmlNode mats=globalCache.ReadNode_Temp("/根/批准的清单/MergeTree/材料信息");
			// With no materials node the method returns before the table is added, so the section
			// keeps only its title and project line.
			if (mats==null)
				return ;
			ArrayList cellList_Body=new ArrayList();
			XmlElement eleMats=(XmlElement)mats;
			
			// Only this rule value produces body rows; for any other value the table holds just
			// its header.
			if (eleMats.GetAttribute("rule")=="嘉兴计费")
			{
			
				AddClzgChange(pdfGenerate,globalCache,cellList_Body,mats);
			}
			pdfGenerate.AddInSection(pdfTable_Head,chap);
			pdfGenerate.NewSectionPage(chap);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static void AddClzgChange(PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache,ArrayList cellList_Body,XmlNode parentNode)
		{
			// Nested groups are handled first, so their rows are numbered before this level's own
			// items.
			foreach(XmlNode node  in parentNode.SelectNodes("材料信息"))
			{
				AddClzgChange(pdfGenerate,globalCache,cellList_Body,node);
			}
			foreach(XmlNode node  in parentNode.SelectNodes("父节点或单材料"))
			{
				XmlElement eleMat=(XmlElement)node;
				// An item gets a row only when both attributes match.
				if (eleMat.GetAttribute("__TYPE")=="大材料节点" && eleMat.GetAttribute("Iscb")=="是")
				{
					pdfGenerate.AddToCell2((serialno++).ToString ());
					pdfGenerate.AddToCell2_Left(eleMat.GetAttribute("材料名称"),1,1);					
					pdfGenerate.AddToCell2(eleMat.GetAttribute("单位"));
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleMat.GetAttribute("数量")),1,1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleMat.GetAttribute("市场单价")),1,1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleMat.GetAttribute("合价")),1,1);
					// The blank seventh cell completes the row, so each item fills exactly one
					// row.
					pdfGenerate.AddToCell2_Left("",1,1);					
				}
			}
		
		}
	}
}
