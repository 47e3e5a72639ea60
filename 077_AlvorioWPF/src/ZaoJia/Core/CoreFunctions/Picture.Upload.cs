// Own code written for the build: the members of a question's picture that 046's help-desk form (Question) sets when it
// attaches one: its name (the picture's FileName, under the name the form uses), its open stream and a deleted flag.
using System.IO;

namespace Alvorio.WPF.ZaoJia.Core.CoreFunctions
{
    public partial class Picture
    {
        public string PictureName { get { return FileName; } set { FileName = value; } }

        /// <summary>The picture file's content, opened for the upload.</summary>
        public Stream tpTemp { get; set; }

        public bool IsDeleted { get; set; }
    }
}
