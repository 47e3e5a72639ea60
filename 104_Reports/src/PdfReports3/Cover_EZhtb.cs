/*
 * Draws a fixed-layout cover page into a PDF: it opens a new chapter, finds a record in the cached
 * XML, and writes text straight onto the page canvas at absolute coordinates. A title attribute is
 * wrapped into centered, underlined lines near the top, and the height they take pushes a large
 * heading and a grid of labelled fields downward. Each field value is wrapped by writeMultirow,
 * which stacks lines upward from a baseline. Values longer than 150 characters switch to a smaller
 * font with more characters per line. All drawing happens inside one BeginText/EndText pair.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.XPath;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using PdfWriterDialog2;

namespace PdfReports3{
	public class Cover_EZhtb{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			string xpath="";
			XmlNode xmlNode=null;
			XmlElement xmlElement=null;

			iTextSharp.text.Chapter text2=pdfGenerate.CreateChapter(StringResources.StringTable.GetString(22618));
			pdfGenerate.AddInChapter(text2,true);
			XPathDocument xpathDocument=new XPathDocument(globalCache.strXml);
			XPathNavigator xpathNavigator=xpathDocument.CreateNavigator();

			// The XPath from resource 2532 is tried against strXml first, with 2582 as the
			// fallback when nothing matches. The chosen path also prefixes the child-node lookup
			// further down.
			XPathNodeIterator xpathNodeIterator=xpathNavigator.Select(StringResources.StringTable.GetString(2532));

			if(xpathNodeIterator.Count>0)
				xpath=StringResources.StringTable.GetString(2532);
			else
				xpath=StringResources.StringTable.GetString(2582);
			xmlNode=globalCache.ReadNode(xpath);
			xmlElement=(XmlElement)xmlNode;
			PdfContentByte directContent=pdfGenerate.Pdfwriter.DirectContent;
			// iText requires text operators such as SetFontAndSize and ShowTextAligned to sit
			// between BeginText and EndText, so every draw below stays inside this block until
			// EndText.
			directContent.BeginText();
			// text3 is the running baseline in PDF points, measured up from the bottom of the
			// page.
			float text3=760;

			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),15);
			string attribute=xmlElement.GetAttribute(StringResources.StringTable.GetString(1138));
			int num=35;
			// Ceiling division gives the number of 35-character title lines. For example, 80
			// characters gives 2 remainder 10, so 3 lines. An empty attribute gives 0 lines and
			// nothing is drawn.
			int num2=(((attribute.Length)%num)==0)?((attribute.Length)/num):(((attribute.Length)/num)+1);
			// A row of 70 underscores is drawn beneath each title line as its underline.
			string text4="".PadLeft((num*2),'_');
			for(int i=0;i<num2;i++)
			{
				string text5="";
				if(i==(num2-1))
				{
					// The last chunk takes the remainder, or a full 35 when the length divides
					// exactly, so Substring never reads past the end.
					text5=attribute.Substring((i*num),(((((attribute.Length)%num)!=0))?((attribute.Length)%num):(num)));
					// Only the final underline is wrapped with resources 1244 and 1256. Because
					// text4 changes before that row is drawn, earlier rows keep the plain
					// underline.
					text4=StringResources.StringTable.GetString(1244)+text4+StringResources.StringTable.GetString(1256);
				}
				else
				{
					text5=attribute.Substring((i*num),num);
				}
				// Each title line sits 2 points above its underline, and successive rows step down
				// by 25 points.
				directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER,text5,((pdfGenerate.GetPageSize().Width)/2),((text3+2)-(i*25)),0);
					directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER,text4,((pdfGenerate.GetPageSize().Width)/2),(text3-(i*25)),0);
			}
			// num3 is the extra height used by title lines beyond the first; 3 lines give 50.
			int num3=0;
			if(num2>1)
				num3=(num2-1)*25;

			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),26);
			int num4=0;
			// The gap below the title is 50 when the title wraps to more than two lines, otherwise
			// 100. For 3 lines the heading baseline is 760-50-50 = 660.
			if(num2>2)
				 num4=50;
			else
				 num4=100;

			text3=text3-num3-num4;
			directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER,StringResources.StringTable.GetString(28862),((pdfGenerate.GetPageSize().Width)/2)+18,text3,0);
			text3=text3-150;
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),14);

			int num5=14;
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(29206),pdfGenerate.GetPageSize().Left+20,text3,0);

			// Field values come from a child of the selected record. XmlElement.GetAttribute
			// returns an empty string for a missing attribute, which writeMultirow then draws as
			// nothing.
			xmlNode=globalCache.ReadNode(xpath+StringResources.StringTable.GetString(29746));
			xmlElement=(XmlElement)xmlNode;
			attribute=xmlElement.GetAttribute(StringResources.StringTable.GetString(2692));
			num=15;
			// A long value drops to 10-point type at 20 characters per line with 10-point spacing,
			// so it fits the same area.
			if(attribute.Length>150)
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),10);

				num=20;
				num5=10;
			}
			writeMultirow(directContent,attribute,num,pdfGenerate.GetPageSize().Left+87,text3,num5);

			// The font is reset to 14 because the long-value branch may have left it at 10.
			num5=14;
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),14);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(5210),pdfGenerate.GetPageSize().Left+290,text3+20,0);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(29776),pdfGenerate.GetPageSize().Left+290,text3,0);
			attribute=xmlElement.GetAttribute(StringResources.StringTable.GetString(29800));
			num=15;
			if(attribute.Length>150)
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),10);
				num=20;num5=10;
			}
			writeMultirow(directContent,attribute,num,pdfGenerate.GetPageSize().Left+375,text3,num5 );
			num5=14;
			// The next row of fields is placed 152 points lower.
			text3=text3-152;
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),14);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(2186),pdfGenerate.GetPageSize().Left+10,text3+20,0);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(29356),pdfGenerate.GetPageSize().Left+10,text3,0);
			attribute=xmlElement.GetAttribute(StringResources.StringTable.GetString(29852));
			num=15;
			if(attribute.Length>150)
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),10);
				num=20;num5=10;
			}
			writeMultirow(directContent,attribute,num,pdfGenerate.GetPageSize().Left+87,text3,num5);
			num5=14;
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),14);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(2186),pdfGenerate.GetPageSize().Left+290,text3+20,0);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(29428),pdfGenerate.GetPageSize().Left+290,text3,0);
			attribute=xmlElement.GetAttribute(StringResources.StringTable.GetString(29676));
			num=15;
			if(attribute.Length>150)
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),10);
				num=20;num5=10;
			}
			writeMultirow(directContent,attribute,num,pdfGenerate.GetPageSize().Left+375,text3,num5 );
			text3=text3-152;
			num5=14;
			directContent.SetFontAndSize(  pdfGenerate.SetBaseFont(),14);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(29504),pdfGenerate.GetPageSize().Left+20,text3,0);
			attribute=xmlElement.GetAttribute(StringResources.StringTable.GetString(29876));
			num=15;
			if(attribute.Length>150)
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),10);
				num=20;num5=10;
			}
			writeMultirow(directContent,attribute,num,pdfGenerate.GetPageSize().Left+87,text3,num5);

			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),14);
			num5=14;
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(29578),pdfGenerate.GetPageSize().Left+305,text3,0);
			attribute=xmlElement.GetAttribute(StringResources.StringTable.GetString(29898));
			num=15;
			if(attribute.Length>150)
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(),10);
				num=20;
				num5=10;
			}
			writeMultirow(directContent,attribute,num,pdfGenerate.GetPageSize().Left+375,text3,num5);
			directContent.SetFontAndSize(  pdfGenerate.SetBaseFont(),10);
			// This is recomputed from the same offsets as 12 points below the first field row's
			// baseline (760-num3-num4-150), so resource 1432 sits under each column. The following
			// rows step down by 152 to stay aligned with the field rows.
			text3=760-num3-num4-162;
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(1432),pdfGenerate.GetPageSize().Left+160,text3,0);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(1432),pdfGenerate.GetPageSize().Left+440,text3,0);

			text3=text3-152;
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(1432),pdfGenerate.GetPageSize().Left+130,text3,0);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(1432),pdfGenerate.GetPageSize().Left+450,text3,0);

			text3=text3-152;
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(2496),pdfGenerate.GetPageSize().Left+130,text3,0);
			directContent.ShowTextAligned( PdfContentByte.ALIGN_LEFT,StringResources.StringTable.GetString(29716),pdfGenerate.GetPageSize().Left+425,text3,0);

			directContent.EndText();

		}
		/// <summary>
		/// writeMultirow writes strTemp in chunks of num characters, left-aligned at x, using
		/// whatever font the caller last set on cb. It must run inside BeginText/EndText.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void  writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
		{
			// This uses the same ceiling division as the title, so an empty string yields zero
			// lines.
			int num2 = (((strTemp.Length) % num) == 0) ? ((strTemp.Length) / num) : (((strTemp.Length) / num) + 1);

			for (int i = 0; i < num2; i++)
			{
				string text = "";
				if (i == (num2 - 1))
				{
					text = strTemp.Substring((i * num), (((((strTemp.Length) % num) != 0)) ? ((strTemp.Length) % num) : (num)));
				}
				else
				{
					text = strTemp.Substring((i * num), (num));
				}
				// Lines stack upward, so the first chunk is highest and the last sits at y+2,
				// level with its label. For 40 characters, num 15 and lineheight 14, chunks of 15,
				// 15 and 10 land at y+30, y+16 and y+2.
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, ((x)), (y + 2 + lineheight * (num2 - i - 1)), 0);
			}


		}
	}
}
