/*
 * Turns rows of three tables in the shared dataSet into XML elements under a parent node supplied
 * by the caller. Each Append method builds one container element and adds one child element per
 * qualifying row, with attributes copied from that row's columns. The container is attached to
 * parentNode only after the loop, so parentNode must belong to the same document that created the
 * nodes, or AppendChild throws. AppendCategorizedItems is the only method that nests elements:
 * header rows open a group, and later item rows attach to the most recently opened group, so the
 * order of rows in the table decides the grouping. Many text values pass through CleanOrDefault,
 * which strips fixed substrings and falls back to emptyText when nothing is left.
 */
using Alvorio.ZTB.Core;
using System;
using System.Runtime.CompilerServices;
using System.Xml;
namespace DataExport
{
  internal partial class DataSetXmlExporter
  {
    /// <summary>
    /// Walks table 20590 in row order and sorts each row by the value of its column 21510 into one
    /// of three sets of lookup values: the first opens a new group element, the second adds an item
    /// under the current group, and the third stamps an attribute onto the current group. A row
    /// whose value matches none of the sets is skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AppendCategorizedItems(string kind, XmlNode parentNode, XmlDocument document)
    {
      XmlNode xmlNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21768));
      // Holds the current group across iterations; each header row replaces it, and the other two
      // row kinds read it without resetting it.
      XmlNode xmlNode2 = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21778));
      for (int rowIndex = 0; rowIndex < this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows.Count; rowIndex = checked(rowIndex + 1))
      {
        XmlElement xmlElement;
        // The non-short-circuit | evaluates all three comparisons, and the column is re-read and
        // converted with ToString for each one.
        if (((this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString() == Resources.StringLookup.FOgKiVi1Ef(7240)) | (this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString() == Resources.StringLookup.FOgKiVi1Ef(7428)) | (this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString() == Resources.StringLookup.FOgKiVi1Ef(8002))))
        {
          xmlNode2 = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21778));
          xmlElement = (XmlElement)xmlNode2;
          xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16598), this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16598)].ToString());
          xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7692), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(7692)].ToString(), DataSetXmlExporter.emptyText));
          // Sets a default on the group; a later row of the third kind that carries a value
          // overwrites it.
          xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7700), Resources.StringLookup.FOgKiVi1Ef(6188));
          // The matched column value must parse as an int, or Convert.ToInt32 throws
          // FormatException. For example, a value of "5" stores 2 in attribute 16246.
          int num = Convert.ToInt32(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString()) - 3;
          xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16246), num.ToString());
          // The group is appended to the container at once, and XmlNode is a reference, so items
          // appended to it afterwards still appear in the output.
          xmlNode.AppendChild(xmlNode2);
        }
        else
        {
          XmlNode xmlNode3;
          string text;
          if ((this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString() == Resources.StringLookup.FOgKiVi1Ef(6712)) | (this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString() == Resources.StringLookup.FOgKiVi1Ef(6756)) | (this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString() == Resources.StringLookup.FOgKiVi1Ef(6852)))
          {
            xmlNode3 = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21792));
            xmlElement = (XmlElement)xmlNode3;
            xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16598), this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16598)].ToString());
            xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7692), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(7692)].ToString(), DataSetXmlExporter.emptyText));
            xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16018), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16018)].ToString(), DataSetXmlExporter.emptyText));
            text = Resources.StringLookup.FOgKiVi1Ef(6188);
            if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21806)].ToString()))
            {
              text = Convert.ToDouble(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21806)]).ToString();
            }
            xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(21814), PDFCommon.GetZaoJiaFormatString(text));
            // text is reset to the default before each optional column, so a blank column never
            // inherits the previous column's value.
            text = Resources.StringLookup.FOgKiVi1Ef(6188);
            if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21826)].ToString()))
            {
              text = this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21826)].ToString();
            }
            xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(17056), text);
            text = Resources.StringLookup.FOgKiVi1Ef(6188);
            if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21834)].ToString()))
            {
              text = this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21834)].ToString();
            }
            xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7844), text);
            // Goes under whichever group the nearest preceding header row created, not under the
            // container.
            xmlNode2.AppendChild(xmlNode3);
          }
          else if (this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString() == Resources.StringLookup.FOgKiVi1Ef(21842) || this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString() == Resources.StringLookup.FOgKiVi1Ef(7522) || this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21510)].ToString() == Resources.StringLookup.FOgKiVi1Ef(7996))
          {
            // Creates no element and only mutates the current group; if several such rows follow
            // one header, the last non-empty value wins.
            xmlElement = (XmlElement)xmlNode2;
            text = Resources.StringLookup.FOgKiVi1Ef(6188);
            if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21834)].ToString()))
            {
              text = this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20590)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21834)].ToString();
            }
            xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7700), text);
          }
        }
      }
      // Runs even when the table has no rows, so an empty container element is still added.
      parentNode.AppendChild(xmlNode);
    }

    /// <summary>
    /// Returns defaultValue for null or empty input. Otherwise it removes every occurrence of four
    /// looked-up substrings in a fixed order and returns what remains.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string CleanOrDefault(string value, string defaultValue)
    {
      if (string.IsNullOrEmpty(value))
      {
        return defaultValue;
      }
      // The removals run one after another, so text left joined after an earlier removal can match
      // a later pattern. A value made only of these substrings ends up empty.
      value = value.Replace(Resources.StringLookup.FOgKiVi1Ef(21848), "").Replace(Resources.StringLookup.FOgKiVi1Ef(21854), "").Replace(Resources.StringLookup.FOgKiVi1Ef(21862), "").Replace(Resources.StringLookup.FOgKiVi1Ef(21868), "");
      // This second check catches input that was non-empty but consisted entirely of removed
      // substrings, returning the default instead of an empty attribute.
      if (string.IsNullOrEmpty(value))
      {
        return defaultValue;
      }
      return value;
    }

    /// <summary>
    /// Emits one flat element per row of table 20694 without filtering. Unlike
    /// AppendCategorizedItems, it neither groups rows nor inspects a row kind.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AppendSimpleItems(string kind, XmlNode parentNode, XmlDocument document)
    {
      XmlNode xmlNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21874));
      XmlNode xmlNode2 = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21890));
      for (int rowIndex = 0; rowIndex < this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows.Count; rowIndex = checked(rowIndex + 1))
      {
        xmlNode2 = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21890));
        XmlElement xmlElement = (XmlElement)xmlNode2;
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16598), this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16598)].ToString());
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7692), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(7692)].ToString(), DataSetXmlExporter.emptyText));
        string text = Resources.StringLookup.FOgKiVi1Ef(6188);
        // Column 18708 is copied as is when present and is not passed through CleanOrDefault, so
        // its removable substrings stay in the output.
        if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(18708)].ToString()))
        {
          text = this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(18708)].ToString();
        }
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(18708), text);
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(18720), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(18720)].ToString(), DataSetXmlExporter.emptyText));
        text = Resources.StringLookup.FOgKiVi1Ef(6188);
        if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(18732)].ToString()))
        {
          text = Convert.ToDouble(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(18732)]).ToString();
        }
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(18732), PDFCommon.GetZaoJiaFormatString(text));
        text = Resources.StringLookup.FOgKiVi1Ef(6188);
        if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(7700)].ToString()))
        {
          text = this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(20694)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(7700)].ToString();
        }
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7700), text);
        // Every row yields exactly one child, so the child count equals the table's row count.
        xmlNode.AppendChild(xmlNode2);
      }
      parentNode.AppendChild(xmlNode);
    }

    /// <summary>
    /// Emits one element per row of table 21370 into a container with the same lookup name. Only
    /// this method reads kind, and it uses kind to decide how one attribute is cleaned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AppendDetailItems(string kind, XmlNode parentNode, XmlDocument document)
    {
      XmlNode xmlNode = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21370));
      XmlNode xmlNode2 = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21910));
      for (int rowIndex = 0; rowIndex < this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows.Count; rowIndex = checked(rowIndex + 1))
      {
        xmlNode2 = document.CreateElement(Resources.StringLookup.FOgKiVi1Ef(21910));
        XmlElement xmlElement = (XmlElement)xmlNode2;
        // Unlike the two other methods, the value for attribute 16598 is cleaned here and defaults
        // to emptyText when blank.
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16598), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16598)].ToString(), DataSetXmlExporter.emptyText));
        // When kind matches lookup 15396, attribute 16956 is cleaned and defaulted. For any other
        // kind, the raw string is written, which can be empty.
        if (kind == Resources.StringLookup.FOgKiVi1Ef(15396))
        {
          xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16956), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16956)].ToString(), DataSetXmlExporter.emptyText));
        }
        else
        {
          xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16956), this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16956)].ToString());
        }
        // The attribute name and the source column differ here: attribute 18936 is filled from
        // column 21718.
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(18936), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(21718)].ToString(), DataSetXmlExporter.emptyText));
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(7692), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(7692)].ToString(), DataSetXmlExporter.emptyText));
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16006), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16006)].ToString(), DataSetXmlExporter.emptyText));
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16018), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16018)].ToString(), DataSetXmlExporter.emptyText));
        // The three columns below fall back to the default 6188 when blank and are written without
        // cleaning, unlike the neighbouring cleaned attributes.
        string text = Resources.StringLookup.FOgKiVi1Ef(6188);
        if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16026)].ToString()))
        {
          text = this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16026)].ToString();
        }
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16026), text);
        text = Resources.StringLookup.FOgKiVi1Ef(6188);
        if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16034)].ToString()))
        {
          text = this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16034)].ToString();
        }
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16034), text);
        text = Resources.StringLookup.FOgKiVi1Ef(6188);
        if (!string.IsNullOrEmpty(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16042)].ToString()))
        {
          text = this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(16042)].ToString();
        }
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(16042), text);
        // This is the last attribute; each element is appended to the container only after all of
        // its attributes are set.
        xmlElement.SetAttribute(Resources.StringLookup.FOgKiVi1Ef(17678), this.CleanOrDefault(this.dataSet.Tables[Resources.StringLookup.FOgKiVi1Ef(21370)].Rows[rowIndex][Resources.StringLookup.FOgKiVi1Ef(17678)].ToString(), DataSetXmlExporter.emptyText));
        xmlNode.AppendChild(xmlNode2);
      }
      // Attached after the loop, so an empty table still produces an empty container under
      // parentNode.
      parentNode.AppendChild(xmlNode);
    }
  }
}
