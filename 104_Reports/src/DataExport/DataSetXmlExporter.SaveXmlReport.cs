/*
 * Builds one XML report from a list of workbook files and saves it to a path. SaveXmlReport first
 * loads a main file and fills the root element's attributes; when a main index is given, it also
 * adds a project child element. It then loads each remaining file in turn and appends one file
 * element per file, which a fixed sequence of Append methods fills with content. Every lookup
 * reads dataSet after the latest LoadWorkbook call, so each load must come before the reads that
 * depend on it. The three lookup helpers filter a table's default view by key and return the value
 * column of the first matching row.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Data.SQLite;
using ElvaLio;
using static StringResources.StringResources;

namespace DataExport
{
    internal partial class DataSetXmlExporter
    {
        /// <summary>
        /// Static, so every exporter instance shares it. It is written into many attributes and
        /// passed to every CleanValue call.
        /// </summary>
        private static string conversionKey;
        /// <summary>
        /// One DataSet per exporter, reused by every LoadWorkbook call in SaveXmlReport.
        /// </summary>
        private DataSet dataSet = new DataSet();
        private TELLANOCreate pdfCreator = null;
        public DataSetXmlExporter(TELLANOCreate creator)
        {
            pdfCreator = creator;
        }

        public void SaveXmlReport(string reportType, string[] files, int mainIndex, string outputPath)
        {
            XmlDocument doc = new XmlDocument();
            // The declaration is appended before the root, so it becomes the first node of the
            // saved document.
            XmlNode declaration = doc.CreateXmlDeclaration(D04C0AQjnG(8824), D04C0AQjnG(8834), null);
            doc.AppendChild(declaration);
            XmlNode root = doc.CreateElement(D04C0AQjnG(8848));
            XmlElement element = (XmlElement)root;
            // A mainIndex of -1 means there is no main file. The root is filled from files[0], and
            // the loop below still handles files[0], because num never equals -1. An empty files
            // array throws here.
            if (mainIndex == -1)
            {
                LoadWorkbook(reportType, files[0]);
                element.SetAttribute(D04C0AQjnG(8872), conversionKey);
                // FindCellValue yields an empty string when no row matches, and that empty string
                // still goes through CleanValue.
                element.SetAttribute(D04C0AQjnG(3408), CleanValue(FindCellValue(dataSet.Tables[D04C0AQjnG(8896)], D04C0AQjnG(8908)), conversionKey));
                element.SetAttribute(D04C0AQjnG(4422), conversionKey);
                element.SetAttribute(D04C0AQjnG(3398), conversionKey);
                element.SetAttribute(D04C0AQjnG(8920), conversionKey);
                element.SetAttribute(D04C0AQjnG(3420), conversionKey);
                element.SetAttribute(D04C0AQjnG(3434), conversionKey);
                element.SetAttribute(D04C0AQjnG(3494), conversionKey);
                element.SetAttribute(D04C0AQjnG(3504), conversionKey);
                // Each timestamp comes from its own DateTime.Now call, so the two attributes can
                // differ slightly.
                element.SetAttribute(D04C0AQjnG(3448), DateTime.Now.ToString(D04C0AQjnG(8930)));
                element.SetAttribute(D04C0AQjnG(3464), DateTime.Now.ToString(D04C0AQjnG(8930)));
                doc.AppendChild(root);
            }
            else
            {
                // The main file is loaded without reportType, and the loop skips this index, so it
                // gets no file element of its own. An index outside the array throws.
                LoadWorkbook(files[mainIndex]);
                element.SetAttribute(D04C0AQjnG(8872), conversionKey);
                element.SetAttribute(D04C0AQjnG(3408), CleanValue(FindFirstValue(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(8908)), conversionKey));
                element.SetAttribute(D04C0AQjnG(4422), CleanValue(FindFirstValue(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(8970)), conversionKey));
                element.SetAttribute(D04C0AQjnG(3398), conversionKey);
                element.SetAttribute(D04C0AQjnG(8920), conversionKey);
                // When the key is missing or its value is empty, the attribute gets the default
                // string instead of an empty one.
                element.SetAttribute(D04C0AQjnG(3388), SelectValueOrDefault(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(8982), D04C0AQjnG(8994)));
                element.SetAttribute(D04C0AQjnG(3420), conversionKey);
                element.SetAttribute(D04C0AQjnG(3480), conversionKey);
                element.SetAttribute(D04C0AQjnG(3434), conversionKey);
                element.SetAttribute(D04C0AQjnG(3494), conversionKey);
                element.SetAttribute(D04C0AQjnG(3504), conversionKey);
                element.SetAttribute(D04C0AQjnG(3448), DateTime.Now.ToString(D04C0AQjnG(8930)));
                element.SetAttribute(D04C0AQjnG(3464), DateTime.Now.ToString(D04C0AQjnG(8930)));
                doc.AppendChild(root);
                XmlNode projectNode = doc.CreateElement(D04C0AQjnG(9000));
                element = (XmlElement)projectNode;
                element.SetAttribute(D04C0AQjnG(3350), FindFirstValue(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9022)));
                element.SetAttribute(D04C0AQjnG(9034), CleanValue(SelectValueOrDefault(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9042), D04C0AQjnG(1526)), conversionKey));
                element.SetAttribute(D04C0AQjnG(9050), CleanValue(FindFirstValue(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9062)), conversionKey));
                // Each branch calls FindFirstValue again, which resets the same filter, and the
                // first equal string wins. For example, a value equal to string 9098 sets the
                // attribute to string 2738. An unmatched value falls back to 1526, the same result
                // as the first branch.
                if (FindFirstValue(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9074)) == D04C0AQjnG(7040)) element.SetAttribute(D04C0AQjnG(9086), D04C0AQjnG(1526));
                else if (FindFirstValue(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9074)) == D04C0AQjnG(9098)) element.SetAttribute(D04C0AQjnG(9086), D04C0AQjnG(2738));
                else if (FindFirstValue(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9074)) == D04C0AQjnG(9106)) element.SetAttribute(D04C0AQjnG(9086), D04C0AQjnG(2744));
                else if (FindFirstValue(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9074)) == D04C0AQjnG(9114)) element.SetAttribute(D04C0AQjnG(9086), D04C0AQjnG(2750));
                else if (FindFirstValue(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9074)) == D04C0AQjnG(9122)) element.SetAttribute(D04C0AQjnG(9086), D04C0AQjnG(2756));
                else element.SetAttribute(D04C0AQjnG(9086), D04C0AQjnG(1526));
                element.SetAttribute(D04C0AQjnG(9130), CleanValue(SelectValueOrDefault(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9140), D04C0AQjnG(1526)), conversionKey));
                element.SetAttribute(D04C0AQjnG(9150), CleanValue(SelectValueOrDefault(dataSet.Tables[D04C0AQjnG(8954)], D04C0AQjnG(9162), D04C0AQjnG(8994)), conversionKey));
                root.AppendChild(projectNode);
            }
            // Every file is visited in array order, including files[0] when mainIndex is -1.
            int num = 0;
            while (num < files.Length)
            {
                if (num != mainIndex)
                {
                    LoadWorkbook(reportType, files[num]);
                    XmlNode fileNode = doc.CreateElement(D04C0AQjnG(8896));
                    element = (XmlElement)fileNode;
                    // For each row, the code column picks which attribute receives the row's value
                    // column. If two rows share a code, the later one wins, because SetAttribute
                    // replaces an existing value.
                    for (int i = 0; i < dataSet.Tables[D04C0AQjnG(8896)].Rows.Count; i++)
                    {
                        if (dataSet.Tables[D04C0AQjnG(8896)].Rows[i][D04C0AQjnG(3932)].ToString() == D04C0AQjnG(9208)) element.SetAttribute(D04C0AQjnG(4310), dataSet.Tables[D04C0AQjnG(8896)].Rows[i][D04C0AQjnG(9220)].ToString());
                        else if (dataSet.Tables[D04C0AQjnG(8896)].Rows[i][D04C0AQjnG(3932)].ToString() == D04C0AQjnG(9234)) element.SetAttribute(D04C0AQjnG(4864), dataSet.Tables[D04C0AQjnG(8896)].Rows[i][D04C0AQjnG(9220)].ToString());
                        else if (dataSet.Tables[D04C0AQjnG(8896)].Rows[i][D04C0AQjnG(3932)].ToString() == D04C0AQjnG(9246)) element.SetAttribute(D04C0AQjnG(9258), dataSet.Tables[D04C0AQjnG(8896)].Rows[i][D04C0AQjnG(9220)].ToString());
                        else if (dataSet.Tables[D04C0AQjnG(8896)].Rows[i][D04C0AQjnG(3932)].ToString() == D04C0AQjnG(1504)) element.SetAttribute(D04C0AQjnG(9270), dataSet.Tables[D04C0AQjnG(8896)].Rows[i][D04C0AQjnG(9220)].ToString());
                    }
                    // These fixed attributes are set after the row-derived ones, so they override
                    // any row that produced the same attribute name.
                    element.SetAttribute(D04C0AQjnG(9282), conversionKey);
                    element.SetAttribute(D04C0AQjnG(9302), conversionKey);
                    element.SetAttribute(D04C0AQjnG(9320), D04C0AQjnG(9336));
                    element.SetAttribute(D04C0AQjnG(9358), D04C0AQjnG(9382));
                    // The file element is attached to root before the Append methods fill it, so
                    // they add their nodes under an element already in the tree.
                    root.AppendChild(fileNode);
                    if (reportType == D04C0AQjnG(5082))
                    {
                        // For this report type only, the plain rows come before all other content,
                        // and the converted rows come last.
                        AppendPlainRows(reportType, fileNode, doc);
                    }
                    ExportToXml(reportType, fileNode, doc);
                    AppendRowsToXml(reportType, fileNode, doc);
                    AppendTableNodes(reportType, fileNode, doc);
                    AppendGeneralRows(reportType, fileNode, doc);
                    AppendSecondaryRows(reportType, fileNode, doc);
                    AppendPriceRows(reportType, fileNode, doc);
                    AppendSimpleRows(reportType, fileNode, doc);
                    AppendItemNodes(reportType, fileNode, doc);
                    AppendSummaryNodes(reportType, fileNode, doc);
                    AppendDetailNodes(reportType, fileNode, doc);
                    if (reportType == D04C0AQjnG(5082))
                    {
                        AppendConvertedRows(reportType, fileNode, doc);
                    }
                    // Pumps pending window messages between files, so the form keeps redrawing
                    // during a long export.
                    Application.DoEvents();
                }
                num++;
            }
            // The whole document is written in one step at the end. An existing file at outputPath
            // is overwritten.
            doc.Save(outputPath);
        }

        /// <summary>
        /// The filter is built by placing key between two fixed strings, so key is inserted into
        /// the filter expression verbatim. The filter stays set on the table's shared DefaultView
        /// after this method returns.
        /// </summary>
        private string FindCellValue(DataTable table, string key)
        {
            DataView defaultView = table.DefaultView;
            defaultView.RowFilter = D04C0AQjnG(9420) + key + D04C0AQjnG(6356);
            if (defaultView.Count > 0) return defaultView[0][D04C0AQjnG(9220)].ToString(); else return "";
        }

        /// <summary>
        /// Uses the same filter-and-first-row lookup as FindCellValue and returns an empty string
        /// when no row matches.
        /// </summary>
        private string FindFirstValue(DataTable table, string key)
        {
            DataView defaultView = table.DefaultView;
            defaultView.RowFilter = D04C0AQjnG(9420) + key + D04C0AQjnG(6356);
            if (defaultView.Count > 0) return defaultView[0][D04C0AQjnG(9220)].ToString(); else return "";
        }

        /// <summary>
        /// If no row matches, or the matched value is empty (a DBNull value also gives an empty
        /// string), the default is returned. For example, a missing key with default "x" yields
        /// "x".
        /// </summary>
        private string SelectValueOrDefault(DataTable table, string key, string defaultValue)
        {
            DataView defaultView = table.DefaultView;
            defaultView.RowFilter = D04C0AQjnG(9420) + key + D04C0AQjnG(6356);
            string text = "";
            if (defaultView.Count > 0) text = defaultView[0][D04C0AQjnG(9220)].ToString();
            if (string.IsNullOrEmpty(text)) text = defaultValue;
            return text;
        }
    }
}
