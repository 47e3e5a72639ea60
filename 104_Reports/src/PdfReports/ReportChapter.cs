/*
 * Builds a PDF chapter on bid security collection from cached XML data. It writes a title and the
 * project name, then a four-column table. The table has a header row, one row per bid security
 * node and five summary rows. Every row is written through the shared PDFGenerate object, which
 * gets its font set before each batch of cells. The row index and serial number both advance in
 * step.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using System.Windows.Forms;

using System.Xml;
using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Text;
using Alvorio.PingBiao.QingBiao;
using ElvaLio;
using ySMXVdwuukNdJCJ3Jr;

namespace PdfReports 
{
	using System;
	using System.Data;
	using System.Text;

	using Microsoft.Practices.EnterpriseLibrary.Data;

	using System.Windows.Forms;
	using System.Xml;
	using System.Data.Common;

	internal class ReportChapter
	{
		#region 绘制第一部分的表格
		[MethodImpl(MethodImplOptions.NoInlining)]
		static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringResources.GetString(1980), 9f, 1);
			// These are relative widths of 1:2:5:2, so the third column takes half of the table.
			float[] widths = { 1f,2f, 5f,2f };
			iTextSharp.text.pdf.PdfPTable pdc = o.CreatePDFTable(4, widths);
			// The header fills row 0, which is why Write starts data rows at rowIndex 1.
			o.AddToCell2("序号", 0, 0, 1, 1, 1);
			o.AddToCell2("单位名称", 0, 1, 1, 1, 1);
			o.AddToCell2("投标保证金", 0, 2, 1, 1, 1);
			o.AddToCell2("备注", 0, 3, 1, 1, 1);
			return pdc;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void AddBidderRow(PDFGenerate o,int xh,int rowIndex,string name ,string dw,double je)
		{
			o.SetFont(StringResources.GetString(1980), 9f);
			o.AddToCell2(xh.ToString(),rowIndex,0, 1, 1, 1,1);
			o.AddToCell2(dw,rowIndex, 1, 1, 1, 0,1);
			o.AddToCell2(name, rowIndex, 2, 1, 1, 0,1);
			// The amount is written with the current culture's default number format.
			o.AddToCell2(je.ToString(), rowIndex, 3, 1, 1, 2,1);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void AddSummaryRow(PDFGenerate o, int xh, int rowIndex, string name, double je)
		{
			o.SetFont(StringResources.GetString(1980), 9f);
			o.AddToCell2(xh.ToString(), rowIndex, 0, 1, 1, 1, 1);
			o.AddToCell2(name, rowIndex, 1, 1, 2, 1, 1);
			o.AddToCell2( je.ToString(), rowIndex, 3, 1, 1, 2, 1);
		}
		#endregion
		
		#region 主绘制方法
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Write(PDFGenerate o, GlobalCache g)
		{
			string name;
			string dw = "";
			string wordAll = "";
			int xh = 1;
			int rowIndex = 1;
			double tbbzj = 0;
			double hjje = 0;
			string xmMC = "";
			XmlNodeList nodelistPrjNum = g.ReadNodes("ItemInfo_EvaluationMethodClause");
			// Only the first node is used, and this line throws if the node or attribute is
			// absent.
			xmMC = nodelistPrjNum[0].Attributes["PrjName"].Value;

			XmlNodeList nodelist = g.ReadNodes("Evaluation_InvitFee");
			string rmbdx = nodelist[0].Attributes["Price"].Value;

			Chapter pChapter = o.CreateChapter("保证金收取情况");
			o.SetFont(StringResources.GetString(4118), 16, 1);
			o.AddInChapter(o.CreateParagraph(1, "保证金收取情况"), pChapter);

			o.SetFont(StringResources.GetString(4118), 12, 1);
			Phrase phrase1 = o.CreatePhrase("项目名称：");
			o.SetFont(StringResources.GetString(4126), 12);
			Chunk oChunk1 = o.CreateChunk(xmMC);
			o.AddInChapter(o.AddChunk(phrase1, oChunk1), pChapter);
			
			PdfPTable pdc = CreateHeaderTable(o);
			o.SetFont(StringResources.GetString(1980), 9f);

			XmlNodeList nodes = g.ReadNodes("Evaluation_BidSecurity");
			foreach (XmlElement node in nodes)
			{
				name = node.GetAttribute("Manufacturer");
				dw = node.GetAttribute("Unit");
				// An empty Amount counts as zero, while non-numeric text throws FormatException.
				tbbzj = Double.Parse(node.GetAttribute("Amount") == "" ? "0" : node.GetAttribute("Amount"));
				// The sentence is built only from the first row's Unit.
				if (rowIndex == 1)
					wordAll = "经本工程评标委员会核查" + dw + "投保保证金按磋商文件要求已合格提交。";
				hjje += tbbzj;
				AddBidderRow(o, xh, rowIndex, name, dw, tbbzj);
				rowIndex ++;
				xh ++;
			}
			
			XmlNode node1 = g.ReadNode("Evaluation_InvitFee");
			double zbqt = double.Parse(((XmlElement)node1).GetAttribute("Price") == "" ? "0" : ((XmlElement)node1).GetAttribute("Price"));
			double HKFY = double.Parse(((XmlElement)node1).GetAttribute("htGiveback") == "" ? "0" : ((XmlElement)node1).GetAttribute("htGiveback"));
			double JLBZFY = double.Parse(((XmlElement)node1).GetAttribute("zbjlbzMoney") == "" ? "0" : ((XmlElement)node1).GetAttribute("zbjlbzMoney"));
			double cxbz = double.Parse(((XmlElement)node1).GetAttribute("giveback") == "" ? "0" : ((XmlElement)node1).GetAttribute("giveback"));
			// By this point dw holds the last row's Unit, or "" when there were no rows.
			wordAll = wordAll + "，此款不能少于壹拾万元，招标人于" + dw + "于签订合同后两日内退还中标人履约保证金人民币";
			// For example, bidders of 5000 and 3000 plus JLBZFY 2000 give 10000.
			AddSummaryRow(o, xh, rowIndex, wordAll, hjje + JLBZFY);
			rowIndex ++;
			xh ++;
			AddSummaryRow(o, xh, rowIndex, "招标文件费", HKFY);
			rowIndex ++;
			xh ++;
			// Continuing the example, 10000 minus HKFY 500 gives 9500.
			AddSummaryRow(o, xh, rowIndex, "保证金合计", hjje + JLBZFY - HKFY);
			rowIndex ++;	
			xh ++;
			// The amount is (hjje - HKFY) * cxbz / 100, so 8000, 500 and 10 give 750. The text
			// shows the raw giveback attribute, so an empty value prints nothing.
			AddSummaryRow(o, xh, rowIndex, "备注：以上保证金合计中包含"+nodes.Count.ToString()+"宗投标保证金"+((XmlElement)node1).GetAttribute("giveback")+"元,不包含中标人履约保证金", (hjje - HKFY) * cxbz / 100);
			rowIndex ++;	
			xh ++;
			// Price uses the empty-to-zero parse of the same attribute above.
			AddSummaryRow(o, xh, rowIndex, "代招标机构招标代理服务费", zbqt);
			// The table is added only after all rows are filled.
			o.AddInChapter(pdc, pChapter);

			o.AddInChapter(pChapter, true);
		}
		#endregion
	}
}
