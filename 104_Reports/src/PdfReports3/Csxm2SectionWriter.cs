/*
 * Builds a PDF section that holds a five-column table with one bold header row, followed by one
 * numbered row for each item node gathered under a temp node that globalCache reads. CollectItems
 * gathers the items depth first, so the items of nested groups come before a group's own items.
 * WriteCsxm2 fills the table through pdfGenerate's current-table state. It then adds the table to
 * a section placed under globalCache.chap and ends by starting a new section page.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;

namespace PdfReports3
{
	public class Csxm2SectionWriter
	{
		/// <summary>
		/// Adds five header cells, which fill exactly the one row named by HeaderRows. AddToCell2
		/// takes no table argument, so the cells reach this table through pdfGenerate's state set
		/// by CreatePDFTable. They must be added before any other table is created.
		/// </summary>
		private static iTextSharp.text.pdf.PdfPTable CreateTable1(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9, iTextSharp.text.Font.BOLD);
		    var widths = new float[] {1f, 4f, 4f, 2f, 2f};
			var table1 = pdfGenerate.CreatePDFTable(5, widths);
			table1.HeaderRows = 1; // this is the end of the table header
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(16));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(29954));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(738));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(6350));
			return table1;
		}

	    public static void WriteCsxm2(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			var section = pdfGenerate.CreateSection(StringResources.StringTable.Get(29976), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 18, iTextSharp.text.Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(29976)), section);
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9);
			var phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.Get(108));
			var chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.Get(122) + globalCache.strDwgcBH + StringResources.StringTable.Get(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase,chunk), section);
			var pdfTable1 = CreateTable1(pdfGenerate);
			// Switches back to the regular 9-point font after CreateTable1 leaves the bold font
			// set, so the body cells are added in regular weight.
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9);

			var xmlNode = globalCache.ReadNode_Temp(StringResources.StringTable.Get(3728));
			var arrayList = new ArrayList();
			CollectItems(arrayList, xmlNode);
			// xh is the running row number. It starts at 1 and goes up once for each collected
			// item, whichever group the item came from.
			int xh = 1;
			XmlNode lastxmlnode = null;
			foreach (XmlNode itemnode in arrayList)
			{
				XmlNode twonode = null;
				// twonode becomes the outermost of at most two enclosing ancestors whose name
				// matches Get(3772), or null when the item's parent does not match. lastxmlnode
				// keeps the value from the previous item.
				if (itemnode.ParentNode != null && itemnode.ParentNode.Name == StringResources.StringTable.Get(3772))
				{
					if (itemnode.ParentNode.ParentNode != null && itemnode.ParentNode.ParentNode.Name == StringResources.StringTable.Get(3772))
						twonode = itemnode.ParentNode.ParentNode;
					else
						twonode = itemnode.ParentNode;
				}
				else
				{
					twonode = null;
				}
				if (lastxmlnode != twonode)
				{
					lastxmlnode = twonode;
				}

				// The cast requires every collected node to be an element; any other node type
				// throws InvalidCastException.
				var xe = (XmlElement) (itemnode);
				pdfGenerate.AddToCell2((xh++).ToString()); //序号
				pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.Get(2620)), 1, 1); //工作内容
				pdfGenerate.AddToCell2_Left(xe.GetAttribute(""), 1, 1); //备注
				pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.Get(3846))); //计量单位
				var dblRate = Convert.ToDouble((xe.GetAttribute(StringResources.StringTable.Get(3812)) == "" ? StringResources.StringTable.Get(242) : xe.GetAttribute(StringResources.StringTable.Get(3812))));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.Get(3812))), 1, 1); //取费费率(%)
			}
			//添加表格到章节
			pdfGenerate.AddInSection(pdfTable1, section);
			//新章节
			pdfGenerate.NewSectionPage(section);
		}

		//读取工程量清单层级
		private static void CollectItems(ArrayList al, XmlNode xmlNode)
		{
			// Recurses into group children first and only then appends this node's own item
			// children. For example, a group holding subgroup G (items a and b) plus its own item
			// c yields the list a, b, c. A node with no matches leaves the list unchanged.
			foreach (XmlNode itemnode in xmlNode.SelectNodes(StringResources.StringTable.Get(3772)))
			{
				CollectItems(al, itemnode);
			}
			foreach (XmlNode itemnode in xmlNode.SelectNodes(StringResources.StringTable.Get(4132)))
			{
				al.Add(itemnode);
			}
		}
	}
}
