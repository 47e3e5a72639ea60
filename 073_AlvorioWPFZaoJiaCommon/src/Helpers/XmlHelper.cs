// Own code written for the build (no part holds it): the helper over a configuration XML document (the report
// tree) that the province configuration updates take (065 FileConfigUpdate_Hun.AddReport); it holds the
// document and where it is saved.
using System.Xml;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    public partial class XmlHelper
    {
        public XmlHelper(string path)
        {
            Path = path;
            Document = new XmlDocument();
            Document.Load(path);
        }

        public string Path { get; private set; }

        public XmlDocument Document { get; private set; }

        public void Save()
        {
            Document.Save(Path);
        }
    }
}
