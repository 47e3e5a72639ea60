/*
 * Builds an XML report from tables loaded out of a workbook file and saves it to disk.
 * SaveReportXml first fills the shared dataSet through LoadWorkbookTables. It then writes a
 * declaration and a root element whose attributes come mostly from DefaultNamespace or from key
 * lookups, depending on reportType. Next it adds one child per row of the Decode(9270) table and
 * passes each child, with that row's project guid, to a fixed series of Append methods. The three
 * lookup helpers filter a table's DefaultView by key and return the value column of the first
 * matching row.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace DataSetXml

{
	internal partial class DataSetXmlWriter

	{

		/// <summary>
		/// Static, so every instance shares it; it supplies most attribute values below and is the
		/// second argument of every ResolveValue call here.
		/// </summary>
		private static string DefaultNamespace;

		/// <summary>
		/// Created empty by the constructor and filled by LoadWorkbookTables. SaveReportXml and the
		/// lookup helpers read its tables by name, so LoadWorkbookTables must run before any
		/// lookup.
		/// </summary>
		private DataSet dataSet;

		/// <summary>
		/// Holds the object passed to the constructor.
		/// </summary>
		private ElvaLio.TELLANOCreate pdfCreator;



		/// <summary>
		/// Sets up an empty DataSet and keeps the given object; no tables exist until SaveReportXml
		/// loads them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataSetXmlWriter(ElvaLio.TELLANOCreate o)

		{

			dataSet=new DataSet();

			pdfCreator = null;

			pdfCreator = o;

		}

		/// <summary>
		/// Only sourceFiles[0] is read, so the array needs at least one element. The XML is built
		/// in memory and saved only at the end, so an exception anywhere before that leaves no file
		/// written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveReportXml(string reportType,string[] sourceFiles,int count,string savePath)

		{

			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

			// The declaration is appended before the root element because XmlDocument requires it
			// to be the first node.
			XmlNode node = doc.CreateXmlDeclaration(Resources.StringDecoder.Decode(9198), Resources.StringDecoder.Decode(9208), null);

			doc.AppendChild(node);

			// ka stays the root for all later AppendChild calls, while keOtherNode starts as a
			// typed view of the same element and is then reused for whichever child element is
			// being filled.
			XmlNode ka = doc.CreateElement(Resources.StringDecoder.Decode(9222));

			XmlElement keOtherNode = (XmlElement)ka;

			XmlNode xn;

			XmlNode xn1;

			// A reportType equal to Decode(6200) takes the branch whose root attributes are mostly
			// DefaultNamespace, with one looked-up value. Any other reportType takes its header
			// values from the Decode(9360) table.
			if (reportType == Resources.StringDecoder.Decode(6200))

			{

				LoadWorkbookTables(reportType, sourceFiles[0]);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9246), DefaultNamespace);

				// The value comes from the Decode(9270) table, the same table iterated below, and
				// passes through ResolveValue with DefaultNamespace.
				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(860), ResolveValue(FindRowValue(dataSet.Tables[Resources.StringDecoder.Decode(9270)], Resources.StringDecoder.Decode(9282)), DefaultNamespace));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(5628), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(940), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(950), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(2186), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(960), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(974), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(2228), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(988), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(998), DefaultNamespace);

				// Each timestamp attribute reads DateTime.Now separately, so two of them can
				// differ if the clock moves between calls and the format shows the change.
				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(2196), DateTime.Now.ToString(Resources.StringDecoder.Decode(9294)));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(2212), DateTime.Now.ToString(Resources.StringDecoder.Decode(9294)));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9318), DefaultNamespace);

				// The root is appended only after its attributes are set, and each branch does
				// this exactly once because an XmlDocument allows only one document element.
				doc.AppendChild(ka);

				// This branch adds a single Decode(9336) child under the root, holding
				// DefaultNamespace values and two timestamps.
				xn = doc.CreateElement(Resources.StringDecoder.Decode(9336));

				keOtherNode = (XmlElement)xn;

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(940), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(960), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(950), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(974), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(988), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(1008), DateTime.Now.ToString(Resources.StringDecoder.Decode(9294)));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(998), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(1020), DateTime.Now.ToString(Resources.StringDecoder.Decode(9294)));

				ka.AppendChild(xn);

			}

			else

			{

				LoadWorkbookTables(reportType, sourceFiles[0]);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9246), DefaultNamespace);

				// From here on, the header values come from the Decode(9360) table by key.
				// FindRowText yields an empty string for a missing key before ResolveValue sees
				// it.
				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(860), ResolveValue(FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9282)), DefaultNamespace));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(5628), ResolveValue(FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9376)), DefaultNamespace));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(940), ResolveValue(FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9388)), DefaultNamespace));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(950), DefaultNamespace);

				// FindRowValueOrDefault substitutes Decode(9412) when the key row is missing or
				// its value is empty.
				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(2186), FindRowValueOrDefault(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9400), Resources.StringDecoder.Decode(9412)));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(960), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(974), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(2228), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(988), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(998), DefaultNamespace);

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(2196), DateTime.Now.ToString(Resources.StringDecoder.Decode(9294)));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(2212), DateTime.Now.ToString(Resources.StringDecoder.Decode(9294)));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9318), DefaultNamespace);

				doc.AppendChild(ka);



				// In this branch, the root's first child is a Decode(9418) element built from
				// lookups instead.
				xn1 = doc.CreateElement(Resources.StringDecoder.Decode(9418));

				keOtherNode = (XmlElement)xn1;

				// Unlike its neighbours, this value is written as found, without ResolveValue, and
				// is empty when no row matches.
				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(2174), FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9440)));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9452), ResolveValue(FindRowValueOrDefault(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9460), Resources.StringDecoder.Decode(2040)), DefaultNamespace));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9468), ResolveValue(FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9480)), DefaultNamespace));

				// The same lookup is repeated for each comparison. A value matching none of the
				// five keys falls back to Decode(2040), the same value the first branch writes.
				if (FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9492)) == Resources.StringDecoder.Decode(8542))

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9504), Resources.StringDecoder.Decode(2040));

				else if (FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9492)) == Resources.StringDecoder.Decode(9516))

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9504), Resources.StringDecoder.Decode(2114));

				else if (FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9492)) == Resources.StringDecoder.Decode(9524))

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9504), Resources.StringDecoder.Decode(3388));

				else if (FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9492)) == Resources.StringDecoder.Decode(9532))

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9504), Resources.StringDecoder.Decode(3578));

				else if (FindRowText(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9492)) == Resources.StringDecoder.Decode(9540))

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9504), Resources.StringDecoder.Decode(3748));

				else

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9504), Resources.StringDecoder.Decode(2040));



				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9548), ResolveValue(FindRowValueOrDefault(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9558), Resources.StringDecoder.Decode(2040)), DefaultNamespace));

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9568), ResolveValue(FindRowValueOrDefault(dataSet.Tables[Resources.StringDecoder.Decode(9360)], Resources.StringDecoder.Decode(9580), Resources.StringDecoder.Decode(9412)), DefaultNamespace));

				ka.AppendChild(xn1);

			}

			// Each row of this table becomes one child of the root, named like the table itself.
			DataTable dt = dataSet.Tables[Resources.StringDecoder.Decode(9270)];

			for (int i = 0; i < dt.Rows.Count; i++)

			{

				// Read once so that every Append call below gets the same key for this row.
				string projectGuid = dt.Rows[i][Resources.StringDecoder.Decode(6332)].ToString();

				XmlNode xn2 = doc.CreateElement(Resources.StringDecoder.Decode(9270));

				keOtherNode = (XmlElement)xn2;

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(6332), dt.Rows[i][Resources.StringDecoder.Decode(6332)].ToString());

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(4564), dt.Rows[i][Resources.StringDecoder.Decode(4564)].ToString());

				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9620), dt.Rows[i][Resources.StringDecoder.Decode(9620)].ToString());

				// This attribute takes its value from a column named Decode(9644), which differs
				// from the attribute name, unlike the three above.
				keOtherNode.SetAttribute(Resources.StringDecoder.Decode(9632), dt.Rows[i][Resources.StringDecoder.Decode(9644)].ToString());



				// For the Decode(6200) report type, these four attributes get the constant
				// Decode(2040) instead of per-row values.
				if (reportType == Resources.StringDecoder.Decode(6200))

				{

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(4806), Resources.StringDecoder.Decode(2040));

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(3258), Resources.StringDecoder.Decode(2040));

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(4818), Resources.StringDecoder.Decode(2040));

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(4828), Resources.StringDecoder.Decode(2040));

				}

				else

				{

					// Rows are paired by position: row i of this table supplies the values for row
					// i of dt. This table therefore needs at least as many rows as dt, or Rows[i]
					// throws IndexOutOfRangeException.
					DataTable dt1 = dataSet.Tables[Resources.StringDecoder.Decode(9652)];



					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(4806), dt1.Rows[i][Resources.StringDecoder.Decode(4806)].ToString());

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(3258), dt1.Rows[i][Resources.StringDecoder.Decode(3258)].ToString());

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(4818), dt1.Rows[i][Resources.StringDecoder.Decode(4818)].ToString());

					keOtherNode.SetAttribute(Resources.StringDecoder.Decode(4828), dt1.Rows[i][Resources.StringDecoder.Decode(4828)].ToString());

				}

				// The project element is attached to the root before the Append calls, which each
				// receive it together with doc and projectGuid.
				ka.AppendChild(xn2);

				AppendProjectNodes(reportType, xn2, doc, projectGuid);

				AppendFilteredRows(reportType, xn2, doc, projectGuid);

				AppendTableNodes(reportType, xn2, doc, projectGuid);

				AppendQuotationNodes(reportType, xn2, doc, projectGuid);

				AppendDetailRows(reportType, xn2, doc, projectGuid);

				AppendItemNodes(reportType, xn2, doc, projectGuid);

				AppendMeasureNodes(reportType, xn2, doc, projectGuid);

				AppendResourceNodes(reportType, xn2, doc, projectGuid);

				AppendMaterialNodes(reportType, xn2, doc, projectGuid);

				AppendEquipmentNodes(reportType, xn2, doc, projectGuid);

				AppendFeeNodes(reportType, xn2, doc, projectGuid);

				AppendTaxNodes(reportType, xn2, doc, projectGuid);

				AppendOtherNodes(reportType, xn2, doc, projectGuid);

				AppendAttachmentNodes(reportType, xn2, doc, projectGuid);

				// Lets the Windows Forms message loop process pending messages between rows, so
				// the UI keeps responding during a long export.
				System.Windows.Forms.Application.DoEvents();

			}

			// The file is written once, after all rows; XmlDocument.Save overwrites any existing
			// file at savePath.
			doc.Save(savePath);

		}

		/// <summary>
		/// Builds a row filter by wrapping key between Decode(9670) and Decode(9682). It returns
		/// column Decode(9688) of the first matching row, or an empty string when nothing matches.
		/// When several rows match, the first row in the view wins.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FindRowValue(DataTable table, string key)

		{

			DataView view = table.DefaultView;

			// The filter is set on the table's shared DefaultView and stays in place after return.
			// Each lookup overwrites it, so a result never depends on an earlier call, but other
			// readers of DefaultView see the last filter.
			view.RowFilter = Resources.StringDecoder.Decode(9670) + key + Resources.StringDecoder.Decode(9682);

			if (view.Count > 0) return view[0][Resources.StringDecoder.Decode(9688)].ToString();

			else return "";

		}

		/// <summary>
		/// Works like FindRowValue, except that the filter starts with Decode(9702) instead of
		/// Decode(9670).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FindRowText(DataTable table, string key)

		{

			DataView view = table.DefaultView;

			view.RowFilter = Resources.StringDecoder.Decode(9702) + key + Resources.StringDecoder.Decode(9682);

			if (view.Count > 0) return view[0][Resources.StringDecoder.Decode(9688)].ToString();

			else return "";

		}

		/// <summary>
		/// Uses the FindRowText filter but returns defaultValue when no row matches or the matched
		/// cell is empty, including DBNull, whose ToString gives an empty string. Example: a
		/// missing key leaves str0 as "", so defaultValue is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FindRowValueOrDefault(DataTable table, string key, string defaultValue)

		{

			DataView view = table.DefaultView;

			view.RowFilter = Resources.StringDecoder.Decode(9702) + key + Resources.StringDecoder.Decode(9682);

			string str0 = "";

			if (view.Count > 0) str0 = view[0][Resources.StringDecoder.Decode(9688)].ToString();

			if (String.IsNullOrEmpty(str0)) str0 = defaultValue;

			return str0;

		}

	}

}
