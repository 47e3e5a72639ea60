// Own code written for the build: the texts a unit work's property carries into a bid file, as the ZenbeNo
// province's bid-file view model checks them for single quotes (065 CreateZbViewModel_Hun): its name and its value.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>The property's name as the bid file shows it.</summary>
        public string Name1 { get; set; }
        /// <summary>The property's value as the bid file carries it.</summary>
        public string Value3 { get; set; }
    }
}
