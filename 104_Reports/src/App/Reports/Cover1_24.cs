using System;
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB;
using Alvorio.ZTB.Core;

namespace App.Reports
{
public class Cover1_24
{
public Cover1_24()
{
}

/// <summary>
/// Draws the cover directly onto the page, lowering the vertical position x from 760 as each block
/// is placed, and stores the project name and filing unit in globalCache.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
{
	// 封面生成 
	Chapter chapter = pdfGenerate.CreateChapter("封面|1.");
	pdfGenerate.AddInChapter(chapter, true);
	XmlElement element = (XmlElement)globalCache.ReadNode("tb/XMJBXX");
	globalCache.strXMMC = element.GetAttribute("XMMC");
	
	PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
	cb.BeginText();
	float x = 760f;
	
	cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
	string str = element.GetAttribute("XMMC");
	const int num = 35;
	// Ceiling division: an 80-character name gives 3 rows of 35, 35 and 10 characters.
	int num2 = ((str.Length % num) == 0) ? (str.Length / num) : (str.Length / num + 1);
	string str2 = "".PadLeft(num * 2, '_');
	for (int i=0; i<num2; i++)
	{
		string s = "";
		if (i==num2-1)
		{
			s = str.Substring(i*num,(str.Length % num)!=0?(str.Length % num):num);
			// Only the last row's underline gets a dash added at each end.
			str2 = "─"+str2+"─";
		}
		else
		{
			s = str.Substring(i*num,num);
		}
		// Each row sits 25 points lower, and its text is drawn 2 points above its underline.
		cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfGenerate.GetPageSize().Width / 2f, x + 2f - i * 25, 0f);
		cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str2, pdfGenerate.GetPageSize().Width / 2f, x - i*25, 0f);
	}
	int myindex = 0;
	if (num2 > 1)
		myindex = (num2-1) * 25;
	
	cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

	int ipc_index = 0;
	
	// A name of one or two rows leaves a 100-point gap before the title; a longer name leaves 50.
	if(num2<=2)
	{
		ipc_index=100;
	}
	else
	{
		ipc_index=50;
	}

	x = x - myindex - ipc_index;


	cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "竣 工 验 收 技 术 资 料", pdfGenerate.GetPageSize().Width / 2f+18, x, 0f);
	
	element = (XmlElement)globalCache.ReadNode("tb/TZXM");
	globalCache.strTBDW = element.GetAttribute("TBDW");
	
	x = x - 180;
	// Together these two steps move x down 360 points to the seal line.
	x = x - 180;
	cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

	cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
	cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"建 设 单 位 盖 章：", 35f, x, 0f);
	
	str = globalCache.strTBDW;
	// The filing unit is wrapped at 25 characters per row and centred, with the rows stacked above
	// x.
	writeMultirow(cb,str,25,130,x, pdfGenerate);
	
	x = x - 90;
	
	cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
	
	string str1 = element.GetAttribute("BGRQ");
	if(str1.Length == 0)
	{
		str1 = "20 年 月 日 至 20 年 月 日";
	}
	else
	{
		// A value that does not parse as a date is printed as stored.
		try
		{
			str1 = Convert.ToDateTime(str1).ToString("yyyy'年'MM'月'dd'日'");
		}catch{
			str1 = element.GetAttribute("BGRQ");
		}
	}
	cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, pdfGenerate.GetPageSize().Width / 2f, x, 0f);

	cb.EndText();
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void writeMultirow(PdfContentByte cb,string strTemp,int num,float x,float y, PDFGenerate pdfGenerate)
{
	// An empty string gives zero rows, so nothing is drawn.
	int rownum = (strTemp.Length % num) ==0?(strTemp.Length / num ):(strTemp.Length / num +1 );
	for(int i=0;i<rownum;i++)
	{
		string s = "";
		if(i==rownum-1)
		{
			s = strTemp.Substring(i*num,(strTemp.Length % num)!=0?(strTemp.Length % num):num);
		}
		else
		{
			s = strTemp.Substring(i*num,num);
		}
		// Rows stack upward 18 points apart and end at y+2, so with 3 rows the first is at y+38.
		cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfGenerate.GetPageSize().Width / 2f, y + 2f + 18 * (rownum-i-1),0f);
	}
}

}
}
