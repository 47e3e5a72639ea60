/*
 * Builds one XML document from a list of input files and saves it to outputPath. The root
 * element's attributes come either from files[0] or, when mainIndex names a main file, from that
 * file's table, which also adds a Docs child. Every other file is then loaded into the shared
 * dataSet and becomes one gaJb element, filled by a fixed sequence of Append helpers. The three
 * lookup helpers set the table's DefaultView row filter, so each call replaces the filter left by
 * the previous call.
 */
using System;
using System.Xml;
using System.Data;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data.SQLite;

namespace DataExport
{
    internal partial class DataSetXmlExporter
    {
        /// <summary>
        /// Attributes with no source value get this, so they still appear in the output with an
        /// empty value instead of being left out.
        /// </summary>
        private static string emptyText = "";
        /// <summary>
        /// Supplies QDAddCur as the fallback value for the Producer and WJOSSKEY lookups in the
        /// main-file branch.
        /// </summary>
        private ReportWriterDialog.TELLANOCreate creator;
        public DataSetXmlExporter(ReportWriterDialog.TELLANOCreate owner)
        {
            dataSet = new DataSet();
            creator = null;
            creator = owner;
        }

        /// <summary>
        /// With files = {a, b, c} and mainIndex = 1, the header and Docs come from b, and a and c
        /// become gaJb nodes. With mainIndex = -1, files[0] fills the header and is loaded again in
        /// the loop, so every file becomes a gaJb node. An empty files array throws on files[0].
        /// </summary>
        public void ExportToXml(string mode, string[] files, int mainIndex, string outputPath)
        {
            XmlDocument document = new XmlDocument();
            XmlNode declaration = document.CreateXmlDeclaration("1.0", "utf-8", null);
            document.AppendChild(declaration);
            XmlNode rootNode = document.CreateElement("Sajt");
            XmlElement element = (XmlElement)rootNode;
            if (mainIndex == -1)
            {
                LoadWorkbook1(mode, files[0] );
                element.SetAttribute("Source", emptyText);
                element.SetAttribute("kzzt", CleanOrDefault(FindValue(dataSet.Tables["gaJb"], "Title"), emptyText));
                element.SetAttribute("author", emptyText);
                element.SetAttribute("Keywords", emptyText);
                element.SetAttribute("Creator", emptyText);
                element.SetAttribute("Producer", emptyText);
                element.SetAttribute("Subject", emptyText);
                element.SetAttribute("Trapped", emptyText);
                element.SetAttribute("Version", emptyText);
                // Local time to the second, with no offset. CreationDate and ModDate each read the
                // clock, so they can differ across a second boundary.
                element.SetAttribute("CreationDate", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                element.SetAttribute("ModDate", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                document.AppendChild(rootNode);
            }
            else
            {
                FillFromOleDb(files[mainIndex] );
                element.SetAttribute("Source", emptyText);
                element.SetAttribute("kzzt", CleanOrDefault(FindFieldValue(dataSet.Tables["WTLSSY"], "Title"), emptyText));
                element.SetAttribute("author", CleanOrDefault(FindFieldValue(dataSet.Tables["WTLSSY"], "Subject"), emptyText));
                element.SetAttribute("Keywords", emptyText);
                element.SetAttribute("Creator", emptyText);
                // Falls back to the owner's QDAddCur when the Producer row is missing or its value
                // is empty.
                element.SetAttribute("ProducerAddr", (FindValueOrDefault(dataSet.Tables["WTLSSY"], "Producer", creator.QDAddCur  ) ) );
                element.SetAttribute("Producer", emptyText);
                element.SetAttribute("Company", emptyText);
                element.SetAttribute("Subject", emptyText);
                element.SetAttribute("Trapped", emptyText);
                element.SetAttribute("Version", emptyText);
                element.SetAttribute("CreationDate", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                element.SetAttribute("ModDate", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                document.AppendChild(rootNode);
                XmlNode docsNode = document.CreateElement("Docs");
                element = (XmlElement)docsNode;
                element.SetAttribute("No", FindFieldValue(dataSet.Tables["WTLSSY"], "WJLWID"));
                element.SetAttribute("BellCD", CleanOrDefault(FindValueOrDefault(dataSet.Tables["WTLSSY"], "WZFL", "6"), emptyText));
                element.SetAttribute("isPDF", CleanOrDefault(FindFieldValue(dataSet.Tables["WTLSSY"], "WJGS" ), emptyText));
                // Exact, case-sensitive match on WJGS: docx gives 6, doc 7, wps 8, et 9 and ppt
                // 10. Any other value, including empty or "DOCX", gives 6.
                if ((FindFieldValue(dataSet.Tables["WTLSSY"], "WJGS") == "docx") )
                    element.SetAttribute("WordFormat", "6");
                else if ((FindFieldValue(dataSet.Tables["WTLSSY"], "WJGS") == "doc") )
                    element.SetAttribute("WordFormat", "7");
                else if ((FindFieldValue(dataSet.Tables["WTLSSY"], "WJGS") == "wps") )
                    element.SetAttribute("WordFormat", "8");
                else if ((FindFieldValue(dataSet.Tables["WTLSSY"], "WJGS") == "et") )
                    element.SetAttribute("WordFormat", "9");
                else if ((FindFieldValue(dataSet.Tables["WTLSSY"], "WJGS") == "ppt") )
                    element.SetAttribute("WordFormat", "10");
                else
                    element.SetAttribute("WordFormat", "6");
                element.SetAttribute("WordPath", CleanOrDefault(FindValueOrDefault(dataSet.Tables["WTLSSY"], "WJDZ", emptyText), emptyText));
                element.SetAttribute("WordOSSKey", CleanOrDefault(FindValueOrDefault(dataSet.Tables["WTLSSY"], "WJOSSKEY", creator.QDAddCur ), emptyText));
                rootNode.AppendChild(docsNode);
            }
            string fileName = "";
            String groupText = "";
            // The main file is skipped in this loop because its data already went into the root
            // attributes and Docs.
            for (int index = 0; index < files.Length; index++)
            {
                if (index % 7 == 0)
                    groupText = "10";
                else
                    groupText += ",";
                if (index == mainIndex) { }
                else
                {
                    LoadWorkbook1(mode, files[ index] );
                    // Keeps the last backslash-separated segment, so "C:\in\r1.xls" yields
                    // "r1.xls". A path with no backslash is kept whole.
                    fileName = files[ index].Split('\\')[( files[ index].Split('\\')).Length - 1];
                    XmlNode attachNode = document.CreateElement("gaJb");
                    element = (XmlElement)attachNode;
                    // Maps KZNRZD keys to attributes and ignores rows with any other key. If a key
                    // appears in several rows, the last row's value wins because SetAttribute
                    // replaces the attribute.
                    for (int row = 0; row < dataSet.Tables["gaJb"].Rows.Count; row++)
                    {
                        if (dataSet.Tables["gaJb"].Rows[row]["KZNRZD"].ToString() == "KZZT")
                            element.SetAttribute("knzt", dataSet.Tables["gaJb"].Rows[row]["KZNRZ"].ToString());
                        else if (dataSet.Tables["gaJb"].Rows[row]["KZNRZD"].ToString() == "THTITLE")
                            element.SetAttribute("title", dataSet.Tables["gaJb"].Rows[row]["KZNRZ"].ToString());
                        else if (dataSet.Tables["gaJb"].Rows[row]["KZNRZD"].ToString() == "THAUTHOR")
                            element.SetAttribute("author", dataSet.Tables["gaJb"].Rows[row]["KZNRZ"].ToString());
                        else if (dataSet.Tables["gaJb"].Rows[row]["KZNRZD"].ToString() == "THSUBJECT")
                            element.SetAttribute("subject", dataSet.Tables["gaJb"].Rows[row]["KZNRZ"].ToString());
                    }
                    element.SetAttribute("WenJ", emptyText);
                    element.SetAttribute("KeyWenJ", emptyText);
                    element.SetAttribute("KeyWenJHead", "http://www.docs-portal.example/AttachHandler.ashx?path=/{");
                    element.SetAttribute("KeyWenJEnd", "}/&converthtm=true");
                    rootNode.AppendChild(attachNode);
					
					// In mode "1", one extra block runs before the common sequence and another
					// after it. Other modes run only the common sequence.
					if (mode == "1")
					{
						AppendFirstTableRows2(mode, attachNode, document);
					}
					
					AppendLeadingItems(mode, attachNode, document);
					WriteRowsToXml(mode, attachNode, document);
                    AppendPriceNodes(mode, attachNode, document);
                    AppendFirstTableRows(mode, attachNode, document);
                    AppendSecondTableRows(mode, attachNode, document);
                    AppendPriceTableRows(mode, attachNode, document);
                    AppendThirdTableRows(mode, attachNode, document);
                    AppendCategorizedItems(mode, attachNode, document);
                    AppendSimpleItems(mode, attachNode, document);
                    AppendDetailItems(mode, attachNode, document);
					
					if (mode == "1")
					{
						AppendClosingItems(mode, attachNode, document);
					}
					
                    // Lets the Windows Forms message loop handle pending events between files, so
                    // the window stays responsive during a long export.
                    Application.DoEvents();
                }
            }
            // Saving overwrites any existing file at outputPath.
            document.Save(outputPath);
        }
         
        /// <summary>
        /// Returns ZDZQZ from the first row whose ZDM equals fieldName, or "" when no row matches.
        /// A DBNull value also becomes "". The filter stays set on table.DefaultView after the
        /// method returns.
        /// </summary>
        private string FindValue(DataTable table, String fieldName)
        {
            DataView view = table.DefaultView;
            view.RowFilter = "ZDM = '" + fieldName + "'";
            if (view.Count > 0)
                return view[0]["ZDZQZ"].ToString();
            else
                return "";
        }
        private string FindFieldValue(DataTable table, String fieldName)
        {
            DataView view = table.DefaultView;
            view.RowFilter = "ZDM = '" + fieldName + "'";
            if (view.Count > 0)
                return view[0]["ZDZQZ"].ToString();
            else
                return "";
        }
        /// <summary>
        /// Uses the same lookup but returns defaultValue when the row is absent or its value is
        /// empty. For example, an empty WZFL row gives "6".
        /// </summary>
        private string FindValueOrDefault(DataTable table, String fieldName, String defaultValue)
        {
            DataView view = table.DefaultView;
            view.RowFilter = "ZDM = '" + fieldName + "'";
            String value = "";
            if (view.Count > 0)
                value = view[0]["ZDZQZ"].ToString();
            if (string.IsNullOrEmpty(value))
                value = defaultValue;
            return value;
        }
     }
}
