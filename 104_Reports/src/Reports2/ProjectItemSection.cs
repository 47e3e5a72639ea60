/*
 * Writes the measure-item unit price analysis as a nine-column PDF table. ReIterate_GetRowList
 * walks the qdr tree under the measure-item con node and collects the tr rows whose QDMX_STATUS is
 * 1. WriteCsxm1 prints these rows, inserting a group row whenever the parent qdr changes and
 * numbering rows within each group. A total row closes the table, which is added to the section
 * before a new page starts.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reports2
{
    #region 成本结构

	#region 措施项目综合单价分析表
	public class ProjectItemSection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProjectItemSection()
		{
		}
		#region 表格表头
		[MethodImpl(MethodImplOptions.NoInlining)]
		static private PdfPTable CreateBbxxTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 9f);
			// Widths are relative: 120 shares in all, so each 18-share column takes 15% of the
			// table width.
			float[] widths = { 6, 18, 18, 18, 12, 12, 12, 12, 12}; 
			PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("项目编码");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("项目特征描述");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("数量");
			pdfGenerate.AddToCell2("金额");
			pdfGenerate.AddToCell2("最高限价综合单价");
			pdfGenerate.AddToCell2("备注");
			return table;
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		static public void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			XmlNode node_datasource;
			#region 措施项目综合单价分析表
			Section chap =pdfGenerate.CreateSection("措施项目综合单价分析表",1, globalCache.chap);
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 18f ,1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"措施项目综合单价分析表"), chap);
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 9f);
			Phrase ph = pdfGenerate.CreatePhrase("投标单位：");
			Chunk ch1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph,ch1),chap);
			PdfPTable table = CreateBbxxTable(pdfGenerate);

			node_datasource = globalCache.ReadNode_Temp("/data/con[@id='措施项目综合单价分析']/qdr");

			ArrayList temp_list = new ArrayList();
			ReIterate_GetRowList(pdfGenerate, globalCache, temp_list, node_datasource);
			
			// iPXH1 numbers the group rows, and iPXH2 numbers the rows within the current group.
			int iPXH1 = 1;
			int iPXH2 = 1;
			XmlNode lastnode = null;
			foreach(XmlNode node in temp_list)
			{
				XmlNode node_grandpa = null;
				// A tr's group is its parent qdr; a tr with no qdr parent gets null and prints no
				// group row.
				if((node.ParentNode != null) && (node.ParentNode.Name == "qdr"))
				{
					node_grandpa = node.ParentNode;
				}
				else
				{
					node_grandpa = null;
				}
				// Reference comparison means a group row appears only when the parent changes.
				// Rows of one qdr are consecutive in temp_list because the walk adds each node's
				// tr rows in a single loop.
				if(!object.ReferenceEquals(lastnode, node_grandpa))
				{
					lastnode = node_grandpa;
					if(lastnode != null)
					{
						// Example: the first group prints 1 with rows 1-1 and 1-2; the next group
						// resets iPXH2 and prints 2, then 2-1.
						iPXH2 = 1;
						pdfGenerate.AddToCell2((iPXH1++).ToString());
						pdfGenerate.AddToCell2(lastnode.Attributes["QDMX_BH"].Value);
						// The name spans two columns, so with five blanks the group row totals
						// nine cells.
						pdfGenerate.AddToCell2_Left(lastnode.Attributes["QDMX_NAME"].Value,1,2);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
					}
				}
				XmlElement myNodeQdr = (XmlElement)node;
				// The group row has already incremented iPXH1, hence the minus one.
				pdfGenerate.AddToCell2((iPXH1-1).ToString() + "-" + (iPXH2++).ToString());
				pdfGenerate.AddToCell2(myNodeQdr.GetAttribute("QDMX_BH"));
				pdfGenerate.AddToCell2_Left(myNodeQdr.GetAttribute("QDMX_NAME"),1,1);
				// Only the first tr child adds two cells, and two blanks stand in when there is
				// none, so the row always totals nine cells.
				bool bTrAdded = false;
				foreach(XmlNode node_child in myNodeQdr.ChildNodes)
				{
					XmlElement myNodeTr = (XmlElement)node_child;
					if(!bTrAdded && myNodeTr.LocalName == "tr")
					{
						bTrAdded = true;
						pdfGenerate.AddToCell2_Left(myNodeTr.GetAttribute("QDMX_ZJFX"),1,1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(myNodeTr.GetAttribute("QDMX_ZHDJ")),1,1);
					}
				}
				if(!bTrAdded)
				{
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
				}
				// Three blanks plus the remark give the row's last four cells, so 3 + 2 + 4 = 9.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(myNodeQdr.GetAttribute("备注"),1,1);
			}
			// The label spans five columns and four blanks follow, matching the nine columns.
			pdfGenerate.AddToCell2("合计：",1,5);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table, chap);
			pdfGenerate.NewSectionPage(chap);
			#endregion
		}

		/// <summary>
		/// Depth first: rows of nested qdr nodes are added before the node's own tr rows, so deeper
		/// groups print first. Each tr must carry QDMX_STATUS, because a missing attribute makes
		/// the indexer return null and reading Value throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static private void ReIterate_GetRowList(PDFGenerate o, GlobalCache s, ArrayList arr, XmlNode node)
		{
			foreach(XmlNode subnode in node.SelectNodes("qdr"))
			{
				ReIterate_GetRowList(o, s, arr, subnode);
			}
			foreach(XmlNode nodetr in node.SelectNodes("tr"))
			{
				if(nodetr.Attributes["QDMX_STATUS"].Value == "1")
				{
					arr.Add(nodetr);
				}
			}
		}
	}
	#endregion
	#endregion
}
