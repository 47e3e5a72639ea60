/*
 * Converts rows held in the shared dataSet field into XML elements, and loads a workbook into that
 * same DataSet through OLE DB. Each Append method creates one container element and adds one child
 * element per source row, with attributes copied from named columns. The container is attached to
 * the caller's parent node only after the loop, so a source with no rows still adds an empty
 * container. Two of the methods pass values through CleanValue with the conversionKey field; the
 * filtered one also parses numbers and formats them. LoadWorkbook clears every table before it
 * fills one, so it replaces what the Append methods would read.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;

namespace DataExport
{
	internal partial class DataSetXmlExporter
	{
		/// <summary>
		/// Writes one child element per row of a single table, in row order. Each element gets four
		/// attributes every time and a fifth only when its source cell has text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AppendPlainRows(string key, XmlNode parentNode, XmlDocument document)
		{
			// The container is created once, before the loop, so every row element ends up under
			// this one node.
			XmlNode xmlNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(4326));
			XmlNode xmlNode2 = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11846));
			int num = 0;
			// The table is looked up by name on each pass. A name that is not in dataSet makes the
			// indexer return null, and this line throws.
			while (num < this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11138)].Rows.Count)
			{
				// A fresh element is needed for each row. Appending one reused element again would
				// only move it, leaving a single child.
				xmlNode2 = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11846));
				XmlElement xmlElement = (XmlElement)xmlNode2;
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5996), this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11138)].Rows[num][StringResources.StringResources.D04C0AQjnG(11862)].ToString());
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11138)].Rows[num][StringResources.StringResources.D04C0AQjnG(11870)].ToString());
				string text = StringResources.StringResources.D04C0AQjnG(1526);
				// This attribute is optional: a DBNull or empty cell leaves it off the element
				// entirely. The attribute written next is different, because it falls back to the
				// default string.
				if (!string.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11138)].Rows[num][StringResources.StringResources.D04C0AQjnG(11370)].ToString()))
				{
					xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3866), this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11138)].Rows[num][StringResources.StringResources.D04C0AQjnG(11370)].ToString());
				}
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11138)].Rows[num][StringResources.StringResources.D04C0AQjnG(11538)].ToString()))
				{
					text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11138)].Rows[num][StringResources.StringResources.D04C0AQjnG(11538)].ToString();
				}
				// This attribute is always set, either from the cell text or from the default
				// string assigned above.
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3874), text);
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3836), this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11138)].Rows[num][StringResources.StringResources.D04C0AQjnG(11878)].ToString());
				xmlNode.AppendChild(xmlNode2);
				num++;
			}
			// The container is attached only after all rows are built, so the parent gains exactly
			// one container per call.
			parentNode.AppendChild(xmlNode);
		}

		/// <summary>
		/// Follows the same row-to-element pattern for another table, with fifteen attributes per
		/// row. Eight text columns go through CleanValue with conversionKey. Three keep their raw
		/// text, or the default string when blank. Four boolean columns become one of two fixed
		/// strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AppendConvertedRows(string key, XmlNode parentNode, XmlDocument document)
		{
			XmlNode xmlNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(11892));
			XmlNode xmlNode2 = document.CreateElement(StringResources.StringResources.D04C0AQjnG(3286));
			int num = 0;
			while (num < this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows.Count)
			{
				xmlNode2 = document.CreateElement(StringResources.StringResources.D04C0AQjnG(3286));
				XmlElement xmlElement = (XmlElement)xmlNode2;
				// Attribute names and column names are separate resource strings and do not always
				// match. For instance, the next attribute reads a column under a different name,
				// so renaming one side does not rename the other.
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6324), this.CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(6324)].ToString(), conversionKey));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5472), this.CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11648)].ToString(), conversionKey));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), this.CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11870)].ToString(), conversionKey));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5486), this.CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11906)].ToString(), conversionKey));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5214), this.CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11918)].ToString(), conversionKey));
				// The three attributes below skip CleanValue. They keep the raw cell text, or the
				// default string when the cell is blank or DBNull.
				string text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11746)].ToString()))
				{
					text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11746)].ToString();
				}
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5230), text);
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11726)].ToString()))
				{
					text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11726)].ToString();
				}
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5222), text);
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11754)].ToString()))
				{
					text = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11754)].ToString();
				}
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5238), text);
				// CleanValue processing resumes here for three more columns, each read under the
				// same name it is written as.
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(11926), this.CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11926)].ToString(), conversionKey));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(11934), this.CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11934)].ToString(), conversionKey));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5552), this.CleanValue(this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(5552)].ToString(), conversionKey));
				// The cell is unboxed straight to bool, so this column must hold a bool in every
				// row; a DBNull cell throws InvalidCastException. False maps to the string at 2610
				// and true to the one at 2648. The next three attributes use the same pair.
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5566), (!(bool)this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(5566)]) ? StringResources.StringResources.D04C0AQjnG(2610) : StringResources.StringResources.D04C0AQjnG(2648));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5592), (!(bool)this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11946)]) ? StringResources.StringResources.D04C0AQjnG(2610) : StringResources.StringResources.D04C0AQjnG(2648));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5578), (!(bool)this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11962)]) ? StringResources.StringResources.D04C0AQjnG(2610) : StringResources.StringResources.D04C0AQjnG(2648));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(11976), (!(bool)this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(11216)].Rows[num][StringResources.StringResources.D04C0AQjnG(11988)]) ? StringResources.StringResources.D04C0AQjnG(2610) : StringResources.StringResources.D04C0AQjnG(2648));
				xmlNode.AppendChild(xmlNode2);
				num++;
			}
			parentNode.AppendChild(xmlNode);
		}

		/// <summary>
		/// Reads a workbook file into dataSet through an OLE DB connection string. The string is
		/// built by placing filePath between a fixed prefix and a fixed suffix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadWorkbook(string filePath)
		{
			// Every table is removed, not only the one refilled below, so afterwards dataSet holds
			// just the table this method fills.
			if (this.dataSet.Tables.Count > 0)
			{
				this.dataSet.Tables.Clear();
			}
			OleDbConnection oleDbConnection = new OleDbConnection(StringResources.StringResources.D04C0AQjnG(9440) + filePath + StringResources.StringResources.D04C0AQjnG(9534));
			OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter();
			string text = "";
			// Any failure, including a missing file, a missing provider or a bad sheet name, is
			// passed on to the caller after the connection is closed.
			try
			{
				// The query text is a fixed resource string, so filePath is the only input that
				// varies between calls.
				text = StringResources.StringResources.D04C0AQjnG(12000);
				oleDbDataAdapter = new OleDbDataAdapter(text, oleDbConnection);
				// Fill opens the connection itself when it is closed and closes it again
				// afterward, so no explicit Open is needed. Rows land in the table named by the
				// string at 8954, which Fill creates if it is absent.
				oleDbDataAdapter.Fill(this.dataSet, StringResources.StringResources.D04C0AQjnG(8954));
			}
			finally
			{
				// Closes the connection if it is still open when control leaves the try block,
				// whether normally or through an exception.
				if (oleDbConnection.State == ConnectionState.Open)
				{
					oleDbConnection.Close();
				}
			}
		}

		/// <summary>
		/// Writes only the rows of one table that match a filter built from key, giving each row
		/// thirteen attributes. Among the Append methods shown, this is the only one that uses key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AppendFilteredRows(string key, XmlNode parentNode, XmlDocument document)
		{
			XmlNode xmlNode = document.CreateElement(StringResources.StringResources.D04C0AQjnG(10804));
			XmlNode xmlNode2 = document.CreateElement(StringResources.StringResources.D04C0AQjnG(12044));
			// key is placed between a fixed prefix and suffix to form a DataTable.Select
			// expression. When no rows match, Select returns an empty array, the loop is skipped
			// and an empty container is still attached.
			DataRow[] array = this.dataSet.Tables[StringResources.StringResources.D04C0AQjnG(10804)].Select(StringResources.StringResources.D04C0AQjnG(12066) + key + StringResources.StringResources.D04C0AQjnG(6356));
			for (int i = 0; i < array.Length; i++)
			{
				xmlNode2 = document.CreateElement(StringResources.StringResources.D04C0AQjnG(12044));
				XmlElement xmlElement = (XmlElement)xmlNode2;
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6070), this.CleanValue(array[i][StringResources.StringResources.D04C0AQjnG(12082)].ToString(), conversionKey));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(3932), this.CleanValue(array[i][StringResources.StringResources.D04C0AQjnG(3932)].ToString(), conversionKey));
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5214), this.CleanValue(array[i][StringResources.StringResources.D04C0AQjnG(5214)].ToString(), conversionKey));
				string text = StringResources.StringResources.D04C0AQjnG(1526);
				// num holds one numeric column at a time.
				double num = 0.0;
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(5222)].ToString()))
				{
					num = Convert.ToDouble(array[i][StringResources.StringResources.D04C0AQjnG(5222)]);
				}
				// After formatting with the shared format string, trailing zeros are trimmed. For
				// example, if the format yields "12.50", the attribute becomes "12.5". A decimal
				// separator left at the end is cut too, so "3.00" becomes "3". A whole value with
				// no decimal part, such as "10", would lose meaningful zeros and become "1".
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5222), num.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd(new char[]
				{
					'0'
				}).TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				// num is reset before every column so that a blank cell writes 0 rather than the
				// previous column's value.
				num = 0.0;
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(5230)].ToString()))
				{
					num = Convert.ToDouble(array[i][StringResources.StringResources.D04C0AQjnG(5230)]);
				}
				// With a blank cell, num is 0. If the format yields "0.00", trimming zeros gives
				// "0." and trimming the separator then gives "0".
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5230), num.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd(new char[]
				{
					'0'
				}).TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				num = 0.0;
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(5238)].ToString()))
				{
					num = Convert.ToDouble(array[i][StringResources.StringResources.D04C0AQjnG(5238)]);
				}
				// This column is written with plain ToString(), without the shared format or
				// trimming, so its text follows the current culture's default. For example, 2.5
				// gives "2.5" and a blank cell gives "0".
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(5238), num.ToString());
				num = 0.0;
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(6082)].ToString()))
				{
					num = Convert.ToDouble(array[i][StringResources.StringResources.D04C0AQjnG(6082)]);
				}
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6082), num.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd(new char[]
				{
					'0'
				}).TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				num = 0.0;
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(6198)].ToString()))
				{
					num = Convert.ToDouble(array[i][StringResources.StringResources.D04C0AQjnG(6198)]);
				}
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6198), num.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd(new char[]
				{
					'0'
				}).TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				num = 0.0;
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(7192)].ToString()))
				{
					num = Convert.ToDouble(array[i][StringResources.StringResources.D04C0AQjnG(7192)]);
				}
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(7192), num.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd(new char[]
				{
					'0'
				}).TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				num = 0.0;
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(6092)].ToString()))
				{
					num = Convert.ToDouble(array[i][StringResources.StringResources.D04C0AQjnG(6092)]);
				}
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6092), num.ToString(StringResources.StringResources.D04C0AQjnG(12098)).TrimEnd(new char[]
				{
					'0'
				}).TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()));
				// Two text columns are copied without conversion, falling back to the default
				// string when blank.
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(6102)].ToString()))
				{
					text = array[i][StringResources.StringResources.D04C0AQjnG(6102)].ToString();
				}
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6102), text);
				text = StringResources.StringResources.D04C0AQjnG(1526);
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(6112)].ToString()))
				{
					text = array[i][StringResources.StringResources.D04C0AQjnG(6112)].ToString();
				}
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6112), text);
				num = 0.0;
				if (!string.IsNullOrEmpty(array[i][StringResources.StringResources.D04C0AQjnG(6122)].ToString()))
				{
					num = Convert.ToDouble(array[i][StringResources.StringResources.D04C0AQjnG(6122)]);
				}
				// Like the earlier untrimmed column, this one uses plain ToString(), so its digits
				// and separator follow the current culture.
				xmlElement.SetAttribute(StringResources.StringResources.D04C0AQjnG(6122), num.ToString());
				xmlNode.AppendChild(xmlNode2);
			}
			// The container is attached only after every matched row is written, so a parse
			// failure partway leaves the parent unchanged.
			parentNode.AppendChild(xmlNode);
		}
	}
}
