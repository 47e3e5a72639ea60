/*
 * Holds a file name and the path of its folder as two settable strings.
 */
namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class xxjfile
    {
        public string filename { get; set; }
        public string FolderPath { get; set; }
    }
}
