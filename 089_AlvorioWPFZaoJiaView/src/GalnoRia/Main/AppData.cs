// Own code written for the build: what the main window's help-and-tools settings (GalnoRia.Main.AddButtonViewModel)
// reads and writes: the program's settings folder, the help folder and tools-menu file in it (names chosen:
// nothing gives them; the menu file is named after its root element ParserMenu), the files of a folder, a small
// XML reader, and the status message it reports a save with. No part holds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Alvorio.CPB.MAIN.Model.AppData
{
    public static class PublicString
    {
        /// <summary>The program's settings folder: Config beside the program (chosen).</summary>
        public static string alvorioConstructionCostIniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
    }

    public static class PublicStruct
    {
        /// <summary>The help files' folder in the settings folder (chosen).</summary>
        public const string file_help = "Help";

        /// <summary>The tools menu file in the settings folder (chosen).</summary>
        public const string file_menu = "ParserMenu.xml";
    }
}

namespace Alvorio.CPB.MAIN.Business.Method.AppData
{
    public static class DirectoryExHelper
    {
        /// <summary>The files of the folder, by name; none when the folder is missing.</summary>
        public static List<FileInfo> GetFile(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            return dir.Exists ? dir.GetFiles().OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase).ToList() : new List<FileInfo>();
        }
    }

    /// <summary>An XML file read once; a missing file reads as empty.</summary>
    public class XMLHelper
    {
        private readonly XDocument doc;

        public XMLHelper(string path)
        {
            doc = File.Exists(path) ? XDocument.Load(path) : new XDocument();
        }

        public IEnumerable<XElement> SelectElements(string xpath)
        {
            return doc.Root == null ? Enumerable.Empty<XElement>() : doc.XPathSelectElements(xpath);
        }

        /// <summary>The text of the element's child name; empty when it has none.</summary>
        public static string GetValue(XElement element, string name)
        {
            XElement child = element.Element(name);
            return child == null ? "" : child.Value;
        }
    }
}

namespace GalnoRia.Main
{
    public static class StatusMessages
    {
        /// <summary>Tells the user the outcome of a command.</summary>
        public static void StatusMessage(this Alvorio.WPF.ZaoJia.Model.ModelBase vm, string message)
        {
            MessageBox.Show(message, "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
