// Own code written for the build: the names the province's bid-file writer (065 CreateTbViewModel20_Hun) gives a
// chosen tender file: its path on disk (the file's path), its code (Bh) and its bid section code.
namespace Alvorio.WPF.ZaoJia.Core.Model.Ztb
{
    public partial class ZtbFile
    {
        public string FilePath { get { return path; } set { path = value; } }
        public string Code { get { return Bh; } set { Bh = value; } }
        /// <summary>The bid section's code (标段编码) the file is for.</summary>
        public string BidCode { get; set; }
    }
}
