/*
 * Writes a PDF section with a heading, a line built from g.strXMMC and g.strDwgcMC, and a
 * four-column table drawn from g.doc_temp. CreateItemTable adds the header row first.
 * WriteItemSection then walks the nodes of one XPath query and picks a row layout from each
 * element's HyV5tqOUGb(3638) attribute, drawing extra rows from two more queries that run once
 * before the loop. Cells go in through o in call order, and the table joins the section only once
 * every row is written.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;

namespace Cpnox3eP8pIQPha6rk
{
	internal class ItemReportWriter
	{
		#region 私有方法
		
		
		private static PdfPTable CreateItemTable(Alvorio.ZTB.Core.PDFGenerate o) {
			// Four weights, one per column, which must stay in step with the four header cells
			// added below.
			float[] dsWidth = { 1f, 5f, 2f, 2f };
			PdfPTable m_table = o.CreatePDFTable(4, dsWidth);
			// iTextSharp repeats this first row at the top of each page the table spills onto.
			m_table.HeaderRows = 1;
			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(3354));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(3362));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(3374));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(3388));
			return m_table;
		}
		#endregion
		#region 公共方法
		/// <summary>
		/// Needs g.chap, g.doc_temp, g.strXMMC and g.strDwgcMC set before the call; the section is
		/// created under g.chap.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void WriteItemSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache g) {
			Section sec = o.CreateSection(StringLookup.StringTable.HyV5tqOUGb(149178), 1, g.chap);
			// The larger font setting covers only the heading paragraph and is switched back to 9f
			// before the body text.
			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 18, 1);
			o.AddInSection(o.CreateParagraph(1, StringLookup.StringTable.HyV5tqOUGb(45380)), sec);
			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
			Phrase phr1 = o.CreatePhrase(StringLookup.StringTable.HyV5tqOUGb(3458));
			// g.strXMMC appears twice; with "A" and "B" the chunk reads A, separator 3472, B,
			// separator 3478, A.
			Chunk chu1 = o.CreateChunk(g.strXMMC + StringLookup.StringTable.HyV5tqOUGb(3472) + g.strDwgcMC + StringLookup.StringTable.HyV5tqOUGb(3478) + g.strXMMC);
			o.AddInSection(o.AddChunk(phr1, chu1), sec);
			PdfPTable m_table = CreateItemTable(o);
			XmlNodeList lst = g.doc_temp.SelectNodes(StringLookup.StringTable.HyV5tqOUGb(3500));
			XmlNodeList lst2 = g.doc_temp.SelectNodes(StringLookup.StringTable.HyV5tqOUGb(3540));
			// This query runs over the whole document rather than relative to nd, so the same
			// child rows repeat under every element that matches HyV5tqOUGb(76).
			XmlNodeList lsChildList = g.doc_temp.SelectNodes(StringLookup.StringTable.HyV5tqOUGb(3602));
			XmlElement ele;
			XmlElement childEle = null;
			foreach (XmlNode nd in lst) {
				#region 遍历节点
				ele = (XmlElement)nd;
				// Elements matching either value add no row at all, and since this test comes
				// first they never reach the branches below.
				if (ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)) == StringLookup.StringTable.HyV5tqOUGb(3652) || ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)) == StringLookup.StringTable.HyV5tqOUGb(3662)) {
				} else if (ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)) == StringLookup.StringTable.HyV5tqOUGb(76)) {
					o.AddToCell2(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)));
					o.AddToCell2_Left(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3684))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))));
					if (lsChildList != null && lsChildList.Count > 0) {
						foreach (XmlNode childNd in lsChildList) {
							childEle = (XmlElement)childNd;
							// The child label joins the parent's 3638 value, separator 3702 and
							// the child's 3708 value; the other three cells read the same
							// attribute names the parent row uses.
							o.AddToCell2(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)) + StringLookup.StringTable.HyV5tqOUGb(3702) + childEle.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3708)));
							o.AddToCell2_Left(childEle.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)));
							o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childEle.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3684))));
							o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(childEle.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))));
						}
					}
				} else if (ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)) == StringLookup.StringTable.HyV5tqOUGb(332)) {
					// One call with arguments 1 and 2 stands in for the label and name cells the
					// other branches write, followed by the usual two amount cells.
					o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(3716), 1, 2);
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3684))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))));
				} else if (ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)) == StringLookup.StringTable.HyV5tqOUGb(216)) {
					// The lst2 rows are written before the element's own row, not after it.
					if (lst2 != null && lst2.Count > 0) {
						foreach (XmlNode ichildEle in lst2) {
							o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(3732));
							o.AddToCell2_Left(StringLookup.StringTable.HyV5tqOUGb(3742));
							// Each lst2 node must carry this attribute, because the Attributes
							// indexer gives no value when it is absent.
							o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ichildEle.Attributes[StringLookup.StringTable.HyV5tqOUGb(3684)].Value));
							// A fixed string fills the last column in place of a converted amount.
							o.AddToCell2_Right(StringLookup.StringTable.HyV5tqOUGb(108));
						}
					}
					o.AddToCell2(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)));
					o.AddToCell2_Left(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3684))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))));
				} else {
					// Labels are remapped: an element whose value is 388 shows the text compared
					// in the 332 branch, 452 shows 388's text, and any other value shows as it
					// stands; the row keeps all four cells.
					if (ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)) == StringLookup.StringTable.HyV5tqOUGb(388)) o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(332)); else if (ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)) == StringLookup.StringTable.HyV5tqOUGb(452)) o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(388)); else o.AddToCell2(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3638)));
					o.AddToCell2_Left(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3684))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))));
				}
				#endregion
			}
			// Added only after the loop, so every row is already in the table.
			o.AddInSection(m_table, sec);
			o.NewSectionPage(sec);
		}
		#endregion
	}
}
