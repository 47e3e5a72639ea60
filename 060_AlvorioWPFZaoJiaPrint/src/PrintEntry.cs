// Own code written for the build: the report tree entry and the print window's opening with it, which 046's
// XmSetZszbView (造价取费设置) uses for its print button; no part holds them.
using System;
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.Print
{
    /// <summary>The framework a print window serves. Value chosen.</summary>
    public enum EnumZTBExtensionCore
    {
        AGus5FrameworkPrint = 0,
    }

    /// <summary>The subject of the reports shown. Value chosen.</summary>
    public enum EnumSubjectType
    {
        AGus5FrameworkZjPrint = 0,
    }

    /// <summary>An entry of the report tree: its name, the object it prints and when it was made.</summary>
    public class PrintEntry
    {
        public string Name { get; set; }
        public object Source { get; set; }
        public bool IsPrintPreview { get; set; }
        public DateTime? EntryDateTime { get; set; }

        public override string ToString() { return Name ?? ""; }
    }

    public static class PrintUtility
    {
        /// <summary>The root entry of the report tree for the source (the whole project when null), stamped with the
        /// time when hasEntryDateTime is set.</summary>
        public static PrintEntry GetPrintRootEntry(object source, bool isPrintPreview, bool hasEntryDateTime)
        {
            return new PrintEntry
            {
                Name = source == null ? "项目" : source.ToString(),
                Source = source,
                IsPrintPreview = isPrintPreview,
                EntryDateTime = hasEntryDateTime ? DateTime.Now : (DateTime?)null,
            };
        }
    }

    public partial class PrintView
    {
        public EnumZTBExtensionCore Framework { get; private set; }
        public PrintEntry RootEntry { get; private set; }
        public EnumSubjectType SelectSubjectType { get; set; }

        /// <summary>Opens the print window on the report tree's root entry, with the caller's icon.</summary>
        public PrintView(EnumZTBExtensionCore framework, PrintEntry root, ImageSource icon) : this()
        {
            Framework = framework;
            RootEntry = root;
            if (icon != null)
                Icon = icon;
            if (root != null)
                ProjectTree.Items.Add(root);
        }
    }
}
