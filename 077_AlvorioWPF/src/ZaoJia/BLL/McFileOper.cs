// Own code written for the build: the template-file operations that 077's SelectMobanViewModel names
// (McFileOper, TreeType), written from that caller. The template folder is the one 044's GchzMobanSetViewModel
// opens (ProgramData\筑慧造价\模板 on the program's drive); a template is read as 044 reads its templates: each
// element under the root is one row, its attributes fill the row's properties of the same name.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.BLL
{
    /// <summary>The file trees the operations work on; MB (模板, templates) is the only one the callers name (value chosen).</summary>
    public enum TreeType
    {
        MB = 0,
    }

    /// <summary>Reads the template files of one tree: the rows a template of each kind offers.</summary>
    public class McFileOper
    {
        private readonly string _root;

        public McFileOper(TreeType type)
        {
            _root = Path.Combine(Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory), "ProgramData", "筑慧造价", "模板");
        }

        /// <summary>技经措施 template rows.</summary>
        public ObservableCollection<EconomicItem> GetOptionJjcx()
        {
            return Load<EconomicItem>("技经措施.xml");
        }

        /// <summary>其他项目 template rows.</summary>
        public ObservableCollection<OtherItem> GetOptionQtxm()
        {
            return Load<OtherItem>("其他项目.xml");
        }

        /// <summary>单位工程汇总 template rows.</summary>
        public ObservableCollection<CostUnitSummary> GetOptionGchz()
        {
            return Load<CostUnitSummary>("单位工程汇总.xml");
        }

        /// <summary>A missing template file gives an empty list.</summary>
        private ObservableCollection<T> Load<T>(string fileName) where T : new()
        {
            var rows = new ObservableCollection<T>();
            string path = Path.Combine(_root, fileName);
            if (!File.Exists(path))
                return rows;
            XDocument xml;
            using (var reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                xml = XDocument.Load(reader);
            foreach (var xe in xml.Root.Elements())
            {
                var row = new T();
                foreach (XAttribute att in xe.Attributes())
                {
                    var prop = typeof(T).GetProperty(att.Name.ToString());
                    if (prop != null && prop.CanWrite)
                        prop.SetValue(row, Convert.ChangeType(att.Value, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType), null);
                }
                rows.Add(row);
            }
            return rows;
        }
    }
}
