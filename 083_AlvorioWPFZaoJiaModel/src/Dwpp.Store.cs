// Own code written for the build: the unit-brand rows (单位品牌) and their store, as 044's DwppViewModel reads them
// (Dwpp.ID/Cpmc, DwppData.QueryDwpp/DeleteDwpp). No part holds the store: it is kept, in its plainest form, as
// Dwpp.xml beside the user's Config.xml (<Dwpp><Row ID=".." Cpmc=".." /></Dwpp>).
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class Dwpp
    {
        /// <summary>The stored row's id; 0 for a row not yet saved.</summary>
        public int ID { get; set; }
        /// <summary>The product name (产品名称) the search matches.</summary>
        public string Cpmc { get; set; }
    }

    public partial class DwppData
    {
        public string FilePath { get; set; } = Path.Combine(Path.GetDirectoryName(SystemPath.UserConfigPath), "Dwpp.xml");

        public ObservableCollection<Dwpp> QueryDwpp()
        {
            var rows = new ObservableCollection<Dwpp>();
            if (!File.Exists(FilePath))
                return rows;
            foreach (XElement row in XDocument.Load(FilePath).Root.Elements("Row"))
            {
                int id;
                int.TryParse((string)row.Attribute("ID"), out id);
                rows.Add(new Dwpp { ID = id, Cpmc = (string)row.Attribute("Cpmc") });
            }
            return rows;
        }

        public void DeleteDwpp(int id)
        {
            if (!File.Exists(FilePath))
                return;
            XDocument doc = XDocument.Load(FilePath);
            doc.Root.Elements("Row").Where(r => (string)r.Attribute("ID") == id.ToString()).Remove();
            doc.Save(FilePath);
        }
    }
}
