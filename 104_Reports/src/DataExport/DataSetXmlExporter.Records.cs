/*
 * Builds XML fragments from rows of the shared dataSet. Each of the three methods selects the rows
 * of one table that match a caller-supplied key and creates a group element. It adds one child
 * element per row, with column values copied into attributes, and appends the group to the given
 * parent node. The caller supplies both the XmlDocument that owns the new elements and that
 * parent. The key is concatenated into a DataTable.Select filter expression, so it must already be
 * valid filter syntax. Null or empty cells fall back to zero for numeric attributes and to the
 * resource 1526 string for text attributes.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Data.SQLite;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace DataExport
{
    internal partial class DataSetXmlExporter
    {
		/// <summary>
		/// Runs once, before the type is first used. It calls the startup initializer first and
		/// only then reads resource 8994 into conversionKey, so that lookup always happens after
		/// the initializer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static DataSetXmlExporter()
		{
			Startup.Initializer.UhY5ewGz17itj();
			conversionKey = StringResources.StringResources.D04C0AQjnG(8994);
		}
		/// <summary>
		/// Adds a resource 7252 group holding one resource 12120 element per matching row of the
		/// table of the same name. Two of its attributes are parsed as doubles and trimmed, and
		/// three are lowercased text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AppendFilteredRecords(string key, XmlNode parentNode, XmlDocument document)
		{
			var recordsNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(7252));
			var recordNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(12120));
			// The filter is resource 12066, then the key, then resource 6356, with no escaping. A
			// key that breaks the expression makes Select throw, and a missing table makes the
			// indexer return null, so nothing is appended.
			var rows = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(7252)].Select(StringResources.StringResources.D04C0AQjnG(12066) + key + StringResources.StringResources.D04C0AQjnG(6356));
			for (int i = 0; i < rows.Length; i++)
			{
				// A new element is created for every row; reusing one node would just move it and
				// leave a single child in the group.
				recordNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(12120));
				var element = recordNode;
				// This column is copied as-is with no default, so a null cell gives an attribute
				// with an empty value.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6324), rows[i][StringResources.StringResources.D04C0AQjnG(6324)].ToString());
				string text = StringResources.StringResources.D04C0AQjnG(1526);
				double number = 0;
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(12144)].ToString())) number = Convert.ToDouble(rows[i][StringResources.StringResources.D04C0AQjnG(12144)]);
				// TrimEnd removes trailing zero characters, then a decimal separator left at the end,
				// from the formatted string. For example, 12.500 becomes 12.5 and 12.000 becomes 12.
				// The trim relies on the format always producing a decimal part; otherwise zeros in
				// the integer part would be lost.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6362), number.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				number = 0;
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(12152)].ToString())) number = Convert.ToDouble(rows[i][StringResources.StringResources.D04C0AQjnG(12152)]);
				// Reads column 12152 but writes it under attribute name 6376; the source column
				// and attribute names differ here and in the matching line above.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6376), number.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(5578)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(5578)].ToString();
				// ToLower uses the current culture, so the lowercased value can vary with the
				// machine's locale.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5578), text.ToLower());
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(11976)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(11976)].ToString();
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(11976), text.ToLower());
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(5592)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(5592)].ToString();
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5592), text.ToLower());
				recordsNode.AppendChild(recordNode);
			}
			// The group is attached only after the loop, so zero matching rows still produce an
			// empty group element under parentNode.
			parentNode.AppendChild(recordsNode);
		}
		/// <summary>
		/// Adds a resource 11056 group of resource 12164 elements built from table 12186. The
		/// filter ends with the key itself, so the key supplies the end of the expression. Text
		/// attributes here keep their original case.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AppendKeyedRecords(string key, XmlNode parentNode, XmlDocument document)
		{
			var recordsNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11056));
			var recordNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(12164));
			var rows = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(12186)].Select(StringResources.StringResources.D04C0AQjnG(12204) + key);
			for (int i = 0; i < rows.Length; i++)
			{
				recordNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(12164));
				var element = recordNode;
				// Column 12082 is written under attribute name 6070, the only renamed column in
				// this method; the next two are copied raw with no default.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6070), rows[i][StringResources.StringResources.D04C0AQjnG(12082)].ToString());
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), rows[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString());
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5214), rows[i][StringResources.StringResources.D04C0AQjnG(5214)].ToString());
				string text = StringResources.StringResources.D04C0AQjnG(1526);
				double number = 0;
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(5222)].ToString())) number = Convert.ToDouble(rows[i][StringResources.StringResources.D04C0AQjnG(5222)]);
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5222), number.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				number = 0;
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(5230)].ToString())) number = Convert.ToDouble(rows[i][StringResources.StringResources.D04C0AQjnG(5230)]);
				// Unlike its neighbours, this value uses the parameterless double.ToString with no
				// format and no trimming. It therefore keeps the default current-culture
				// representation, and an empty cell gives the formatted zero.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5230), number.ToString());
				number = 0;
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(5238)].ToString())) number = Convert.ToDouble(rows[i][StringResources.StringResources.D04C0AQjnG(5238)]);
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5238), number.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				number = 0;
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(6082)].ToString())) number = Convert.ToDouble(rows[i][StringResources.StringResources.D04C0AQjnG(6082)]);
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6082), number.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(6198)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(6198)].ToString();
				// No ToLower here, unlike the text attributes in the other two methods; the stored
				// case is kept.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6198), text);
				number = 0;
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(7192)].ToString())) number = Convert.ToDouble(rows[i][StringResources.StringResources.D04C0AQjnG(7192)]);
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(7192), number.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				number = 0;
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(6092)].ToString())) number = Convert.ToDouble(rows[i][StringResources.StringResources.D04C0AQjnG(6092)]);
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6092), number.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(6102)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(6102)].ToString();
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6102), text);
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(6112)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(6112)].ToString();
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6112), text);
				number = 0;
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(6122)].ToString())) number = Convert.ToDouble(rows[i][StringResources.StringResources.D04C0AQjnG(6122)]);
				// Formatted like the attribute 5230 line above, without the format string or
				// trimming, so the two can differ in decimal places from the trimmed attributes.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6122), number.ToString());
				// Each row's element is added to the group inside the loop, keeping the row order
				// returned by Select.
				recordsNode.AppendChild(recordNode);
			}
			// As in the other methods, an empty result still attaches an empty group.
			parentNode.AppendChild(recordsNode);
		}
		/// <summary>
		/// Reads the same columns and writes the same attribute names as AppendFilteredRecords, but
		/// from table 10966. Its group element has the same name as that table.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AppendLookupRecords(string key, XmlNode parentNode, XmlDocument document)
		{
			var recordsNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(10966));
			var recordNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(12222));
			// The filter is resource 12246 followed by the key, with nothing appended, so the key
			// must complete the expression.
			var rows = dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10966)].Select(StringResources.StringResources.D04C0AQjnG(12246) + key);
			for (int i = 0; i < rows.Length; i++)
			{
				recordNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(12222));
				var element = recordNode;
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6324), rows[i][StringResources.StringResources.D04C0AQjnG(6324)].ToString());
				string text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(12144)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(12144)].ToString();
				// Column 12144 is copied as stored text rather than parsed, so no FormatException
				// can occur and no zeros are trimmed. The output may therefore differ from
				// AppendFilteredRecords for the same value.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6362), text);
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(12152)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(12152)].ToString();
				// Same as above for column 12152, written as attribute 6376 without numeric
				// conversion.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(6376), text);
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(5578)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(5578)].ToString();
				// These three text attributes are lowercased exactly as in AppendFilteredRecords,
				// with the same resource 1526 default for empty cells.
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5578), text.ToLower());
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(11976)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(11976)].ToString();
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(11976), text.ToLower());
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(rows[i][StringResources.StringResources.D04C0AQjnG(5592)].ToString())) text = rows[i][StringResources.StringResources.D04C0AQjnG(5592)].ToString();
				element.SetAttribute(StringResources.StringResources.D04C0AQjnG(5592), text.ToLower());
				recordsNode.AppendChild(recordNode);
			}
			// The parent receives the group only after all rows are processed, so an exception in
			// the loop leaves parentNode unchanged.
			parentNode.AppendChild(recordsNode);
		}
    }
}
