// Own code written for the build: the search text that 077's file dialog sets on the search box (FindText), joined
// to the box's own SearchText.
namespace Alvorio.WPF.ZaoJia.Common.Controls
{
    public partial class SearchBox
    {
        public string FindText
        {
            get { return SearchText; }
            set { SearchText = value; }
        }
    }
}
