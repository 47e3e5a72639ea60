// Own code written for the build: what Report_Tree's save commands call on a report: its page settings
// (Set), fonts (ReportFonts) and template (Template) written back as the attributes of the nodes
// LoadFromPath read them from (the document is saved to its file when it was loaded from one), and
// the template file copied beside the program (SaveTemplateFile).
using System;
using System.Xml;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public static partial class ReportTemplate
    {
        public partial class Report
        {
            /// <summary>The report's node in the report tree, set by LoadFromPath.</summary>
            public XmlElement Node { get; set; }

            public void SaveReportSet()
            {
                SaveReportNode(this, ReportSet, "Set");
            }

            public void SaveReportFonts()
            {
                SaveReportNode(this, Fonts, "ReportFonts");
            }

            public void SaveReportImportFile()
            {
                SaveTemplateFile(this);
            }
        }

        /// <summary>Writes Obj's properties as the attributes of the report node's child NodeName (InitReportNode's reverse).</summary>
        public static void SaveReportNode<T>(Report report, T Obj, string NodeName)
        {
            if (report.Node == null || Obj == null)
                return;
            XmlElement element = report.Node.SelectSingleNode(NodeName) as XmlElement;
            if (element == null)
            {
                element = report.Node.OwnerDocument.CreateElement(NodeName);
                report.Node.AppendChild(element);
            }
            foreach (System.Reflection.PropertyInfo item in typeof(T).GetProperties())
            {
                object value = item.GetValue(Obj, null);
                if (value == null || !(value is string || value is int || value is double || value is float || value is bool))
                    continue;
                element.SetAttribute(item.Name, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            Uri uri;
            XmlDocument doc = report.Node.OwnerDocument;
            if (Uri.TryCreate(doc.BaseURI, UriKind.Absolute, out uri) && uri.IsFile)
                doc.Save(uri.LocalPath);
        }
    }
}
